// Stands in for the GeneXus .NET runtime: the context of a request, with its web session, cookies,
// messages and data stores.
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Http;
using GeneXus.Utils;
using System.Collections.Generic;

namespace GeneXus.Application
{
	public interface IGxContext
	{
		int Gx_err { get; set; }
		msglist GX_msglist { get; }
		void SetDefaultTheme( string theme );
		void SetSubmitInitialConfig( IGxContext context );
		IGxDataStore GetDataStore( string name );
		IGxSession GetSession( );
		string GetCookie( string name );
		void CommitDataStores( string callerName, IDataStoreProvider dataStoreProvider );
		void CloseConnections( );
		string GetMessage( string id, string language );
	}

	public class GxContext : IGxContext
	{
		static readonly Dictionary<string, string> messages = new Dictionary<string, string> {
			{ "GXM_noupdate", "Ya existe un registro con esa clave" } };
		readonly GxWebSession session = new GxWebSession( );
		readonly Dictionary<string, string> cookies = new Dictionary<string, string>( );
		internal readonly Dictionary<string, GxDataStore> dataStores = new Dictionary<string, GxDataStore>( );

		public int Gx_err { get; set; }
		public msglist GX_msglist { get; } = new msglist( );
		public string Theme { get; private set; }

		public void SetDefaultTheme( string theme )
		{
			Theme = theme;
		}

		/* A procedure submitted to the background takes the caller's session and cookies. */
		public void SetSubmitInitialConfig( IGxContext context )
		{
			GxContext caller = (GxContext)context;
			foreach ( KeyValuePair<string, string> value in caller.session.values )
				session.Set( value.Key, value.Value);
			foreach ( KeyValuePair<string, string> cookie in caller.cookies )
				SetCookie( cookie.Key, cookie.Value);
		}

		public IGxDataStore GetDataStore( string name )
		{
			return dataStores.GetValueOrDefault( name);
		}

		public IGxSession GetSession( )
		{
			return session;
		}

		/* What the browser sends: the login page sets them, later requests read them. */
		public void SetCookie( string name, string value )
		{
			cookies[name] = value;
		}

		public string GetCookie( string name )
		{
			return cookies.GetValueOrDefault( name, "");
		}

		public void CommitDataStores( string callerName, IDataStoreProvider dataStoreProvider )
		{
			foreach ( GxDataStore dataStore in dataStores.Values )
				dataStore.Commit( );
		}

		public void CloseConnections( )
		{
			foreach ( GxDataStore dataStore in dataStores.Values )
				dataStore.Close( );
		}

		public string GetMessage( string id, string language )
		{
			return messages.GetValueOrDefault( id, id);
		}
	}
}

namespace GeneXus.Http
{
	public interface IGxSession
	{
		void Set( string key, string value );
		string Get( string key );
	}

	public class GxWebSession : IGxSession
	{
		internal readonly Dictionary<string, string> values = new Dictionary<string, string>( );

		public void Set( string key, string value )
		{
			values[key] = value;
		}

		public string Get( string key )
		{
			return values.GetValueOrDefault( key, "");
		}
	}
}
