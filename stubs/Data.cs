// Stands in for the GeneXus .NET runtime: the data layer. The data store "Default" is SQLite, through
// Microsoft.Data.Sqlite, and the cursors run their SQL Server text as written, but for SELECT TOP n.
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace GeneXus.Data
{
	public interface IGxDataStore
	{
		GxSmartCacheProvider SmartCacheProvider { get; }
	}

	public class GxSmartCacheProvider
	{
		readonly Dictionary<string, DateTime> updated = new Dictionary<string, DateTime>( );

		public void SetUpdated( string table )
		{
			updated[table] = DateTime.UtcNow;
		}
	}
}

namespace GeneXus.Data.NTier
{
	public static class DataStoreUtil
	{
		/* The setting GX_CONNECTION_DEFAULT (environment) is the connection string of "Default". */
		public static void LoadDataStores( IGxContext context )
		{
			((GxContext)context).dataStores.TryAdd( "Default", new GxDataStore( Environment.GetEnvironmentVariable( "GX_CONNECTION_DEFAULT") ?? "Data Source=DesignCenter.db"));
		}
	}

	public interface IDataStoreProvider
	{
		void execute( int cursor, Object[] parms );
		int getStatus( int cursor );
		void close( int cursor );
	}

	public class DataStoreProvider : IDataStoreProvider
	{
		readonly GxDataStore dataStore;
		readonly IDataStoreHelper helper;
		readonly ICursor[] cursors;
		readonly Object[][] buffers;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			dataStore = (GxDataStore)context.GetDataStore( "Default");
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors( );
		}

		public void execute( int cursor, Object[] parms )
		{
			cursors[cursor].execute( dataStore, helper, cursor, parms, buffers[cursor]);
		}

		/* 0 a row read or rows touched, 101 none, 1 a duplicate key. */
		public int getStatus( int cursor )
		{
			return cursors[cursor].Status;
		}

		public void close( int cursor )
		{
			cursors[cursor].close( );
		}
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors( );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
		void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
	}

	public abstract class DataStoreHelperBase
	{
	}

	public interface IFieldGetter
	{
		string getVarchar( int id );
		bool wasNull( int id );
		long getLong( int id );
	}

	public interface IFieldSetter
	{
		void SetParameter( int id, long value );
		void SetParameter( int id, string value );
		void setNull( int id, SqlDbType type );
		void SetParameterDatetime( int id, DateTime value );
	}

	[Flags]
	public enum GxErrorMask
	{
		GX_NOMASK = 0,
		GX_MASKLOOPLOCK = 1
	}

	public enum GxCacheFrequency
	{
		ALMOST_NEVER
	}

	public class CursorDef
	{
		public readonly string Statement;
		public readonly Object[] ParmBinds;

		public CursorDef( string name, string stmt, bool hasNested, GxErrorMask errMask, bool isForFirst, IDataStoreHelper parent, Object[] parmBinds, int blockSize, GxCacheFrequency cacheFrequency, bool hasDynamicParms, bool isSmartCached ) : this( name, stmt, errMask, parmBinds)
		{
		}

		public CursorDef( string name, string stmt, GxErrorMask errMask, Object[] parmBinds )
		{
			Statement = Regex.Replace( stmt, @"^SELECT TOP (\d+) (.*)$", "SELECT $2 LIMIT $1", RegexOptions.Singleline);
			ParmBinds = parmBinds;
		}
	}

	public interface ICursor
	{
		int Status { get; }
		void execute( GxDataStore dataStore, IDataStoreHelper helper, int cursor, Object[] parms, Object[] buffers );
		void close( );
	}

	public abstract class Cursor : ICursor
	{
		readonly CursorDef def;
		protected SqliteCommand command;

		protected Cursor( CursorDef def )
		{
			this.def = def;
		}

		public int Status { get; protected set; }

		public abstract void execute( GxDataStore dataStore, IDataStoreHelper helper, int cursor, Object[] parms, Object[] buffers );

		protected void prepare( GxDataStore dataStore, IDataStoreHelper helper, int cursor, Object[] parms )
		{
			command = dataStore.Command( def.Statement);
			helper.setParameters( cursor, new GxParameters( command, def.ParmBinds), parms);
		}

		public virtual void close( )
		{
			command?.Dispose( );
			command = null;
		}
	}

	public class ForEachCursor : Cursor
	{
		SqliteDataReader reader;

		public ForEachCursor( CursorDef def ) : base( def)
		{
		}

		public override void execute( GxDataStore dataStore, IDataStoreHelper helper, int cursor, Object[] parms, Object[] buffers )
		{
			prepare( dataStore, helper, cursor, parms);
			reader = command.ExecuteReader( );
			Status = reader.Read( ) ? 0 : 101;
			if ( Status == 0 )
				helper.getResults( cursor, new GxRow( reader), buffers);
		}

		public override void close( )
		{
			reader?.Dispose( );
			reader = null;
			base.close( );
		}
	}

	public class UpdateCursor : Cursor
	{
		public UpdateCursor( CursorDef def ) : base( def)
		{
		}

		public override void execute( GxDataStore dataStore, IDataStoreHelper helper, int cursor, Object[] parms, Object[] buffers )
		{
			prepare( dataStore, helper, cursor, parms);
			try
			{
				Status = command.ExecuteNonQuery( ) > 0 ? 0 : 101;
			}
			catch ( SqliteException e ) when ( e.SqliteExtendedErrorCode == SQLitePCL.raw.SQLITE_CONSTRAINT_PRIMARYKEY || e.SqliteExtendedErrorCode == SQLitePCL.raw.SQLITE_CONSTRAINT_UNIQUE )
			{
				Status = 1;
			}
		}
	}
}

namespace GeneXus.Data.NTier.ADO
{
	/* One connection a context, in a transaction from its first command to CommitDataStores. */
	public class GxDataStore : IGxDataStore
	{
		SqliteConnection connection;
		SqliteTransaction transaction;

		public GxDataStore( string connectionString )
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; }
		public GxSmartCacheProvider SmartCacheProvider { get; } = new GxSmartCacheProvider( );

		internal SqliteCommand Command( string sql )
		{
			if ( connection == null )
			{
				connection = new SqliteConnection( ConnectionString);
				connection.Open( );
				connection.CreateFunction( "GETUTCDATE", ( ) => DateTime.UtcNow);
			}
			transaction ??= connection.BeginTransaction( );
			SqliteCommand command = connection.CreateCommand( );
			command.CommandText = sql;
			command.Transaction = transaction;
			return command;
		}

		internal void Commit( )
		{
			transaction?.Commit( );
			transaction = null;
		}

		internal void Close( )
		{
			transaction?.Dispose( );
			transaction = null;
			connection?.Dispose( );
			connection = null;
		}
	}

	/* Binds a cursor's parameters by the names in its parameter list (1-based). */
	class GxParameters : IFieldSetter
	{
		readonly SqliteCommand command;
		readonly Object[] parmBinds;

		internal GxParameters( SqliteCommand command, Object[] parmBinds )
		{
			this.command = command;
			this.parmBinds = parmBinds;
		}

		void bind( int id, object value )
		{
			command.Parameters.AddWithValue( (string)((Object[])parmBinds[id - 1])[0], value);
		}

		public void SetParameter( int id, long value ) => bind( id, value);
		public void SetParameter( int id, string value ) => bind( id, value);
		public void setNull( int id, SqlDbType type ) => bind( id, DBNull.Value);
		public void SetParameterDatetime( int id, DateTime value ) => bind( id, value);
	}

	/* The row a cursor read (columns 1-based). */
	class GxRow : IFieldGetter
	{
		readonly SqliteDataReader reader;

		internal GxRow( SqliteDataReader reader )
		{
			this.reader = reader;
		}

		public string getVarchar( int id ) => reader.IsDBNull( id - 1) ? "" : reader.GetString( id - 1);
		public bool wasNull( int id ) => reader.IsDBNull( id - 1);
		public long getLong( int id ) => reader.IsDBNull( id - 1) ? 0 : reader.GetInt64( id - 1);
	}
}
