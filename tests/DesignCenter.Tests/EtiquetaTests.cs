/*
 * Tests label saving (prc_act_guardar_etiqueta) against a SQLite file that the static constructor
 * creates once and fills from the TBCNFTAB30.sql script. Every test writes under its own TABL_ID
 * (10, 20, 30, 40/41, 50), so tests that share the one database file see only their own rows.
 * Guardar runs the procedure and then closes the context's connections. Filas reads back through a
 * separate connection. Contexto and Recordar come from ProceduresTests through the using static
 * line.
 */
using GeneXus.Application;
using GeneXus.Programs;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;
using static DesignCenter.Tests.ProceduresTests;

namespace DesignCenter.Tests
{
	public class EtiquetaTests
	{
		/// <summary>
		/// The Guid makes a new database file for each test run, so ids start from 1 for every
		/// TABL_ID.
		/// </summary>
		static readonly string conexion = "Data Source=" + Path.Combine( Path.GetTempPath( ), "DesignCenter.Tests." + Guid.NewGuid( ) + ".db");

		static EtiquetaTests( )
		{
			// This must be set before any Contexto call, because LoadDataStores reads the setting
			// when each context is built.
			Environment.SetEnvironmentVariable( "GX_CONNECTION_DEFAULT", conexion);
			using SqliteConnection connection = new SqliteConnection( conexion);
			connection.Open( );
			new SqliteCommand( File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "TBCNFTAB30.sql")), connection).ExecuteNonQuery( );
		}

		static (int coderror, List<string> mensajes) Guardar( GxContext context, long tablId, long etiquetaId, string nombre, string color )
		{
			new prc_act_guardar_etiqueta( context).execute( tablId, etiquetaId, nombre, color, out int coderror);
			// Closing disposes the data store's transaction and connection, so a change the
			// procedure did not commit is rolled back before Filas looks.
			context.CloseConnections( );
			// The context is usually new for each call, so the messages are those of this save
			// only.
			return (coderror, context.GX_msglist);
		}

		/* The rows of a TABL_ID, read from a connection of their own: id|name|colour|user|estado. */
		static List<string> Filas( long tablId )
		{
			using SqliteConnection connection = new SqliteConnection( conexion);
			connection.Open( );
			SqliteCommand command = new SqliteCommand( "SELECT TABL_ETIQUETA_ID, TABL_ETIQUETA_NOM, TABL_ETIQUETA_COL, TABL_ETIQUETA_USU, TABL_ETIQUETA_EST, TABL_ETIQUETA_FCH FROM TBCNFTAB30 WHERE TABL_ID = " + tablId + " ORDER BY TABL_ETIQUETA_ID", connection);
			List<string> filas = new List<string>( );
			using SqliteDataReader reader = command.ExecuteReader( );
			while ( reader.Read( ) )
			{
				// The date column is not in the returned text; it is only checked to be within a
				// day of now.
				Assert.True( Math.Abs( (DateTime.Now - reader.GetDateTime( 5)).TotalDays) < 1);
				filas.Add( string.Join( "|", reader.GetInt64( 0), reader.GetString( 1), reader.GetString( 2), reader.GetString( 3), reader.GetString( 4)));
			}
			return filas;
		}

		[Fact]
		public void Insert_takes_the_next_id_of_the_table( )
		{
			// Table 11's row does not take an id from table 10's sequence, as the expected ids 1
			// and 2 show.
			Assert.Equal( 0, Guardar( Contexto( "ana"), 10, 0, "Urgente", "dd4b39").coderror);
			Assert.Equal( 0, Guardar( Contexto( "ana"), 10, 0, "Revisar", "00a65a").coderror);
			Assert.Equal( 0, Guardar( Contexto( "ana"), 11, 0, "Otra tabla", "222222").coderror);
			Assert.Equal( new[] { "1|Urgente|dd4b39|ana|A", "2|Revisar|00a65a|ana|A" }, Filas( 10));
		}

		[Fact]
		public void Update_changes_name_colour_and_user( )
		{
			Guardar( Contexto( "ana"), 20, 0, "Urgente", "dd4b39");
			// Label 1 is updated in place, and the user becomes the one saving it now, luis.
			Assert.Equal( 0, Guardar( Contexto( "luis"), 20, 1, "Pendiente", "f39c12").coderror);
			Assert.Equal( new[] { "1|Pendiente|f39c12|luis|A" }, Filas( 20));
		}

		[Fact]
		public void Validations_refuse_and_write_nothing( )
		{
			Guardar( Contexto( "ana"), 30, 0, "Urgente", "dd4b39");
			Guardar( Contexto( "ana"), 30, 0, "Revisar", "00a65a");

			(int coderror, List<string> mensajes) = Guardar( Contexto( "ana"), 30, 0, " ", "dd4b39");
			Assert.Equal( 1, coderror);
			Assert.Contains( "Ingrese el nombre de la etiqueta[[danger]]", mensajes);
			// Code 2 is an empty colour. Code 3 is a name already used in the table, both on
			// insert and when renaming label 2 to label 1's name.
			Assert.Equal( 2, Guardar( Contexto( "ana"), 30, 0, "Nueva", "").coderror);
			Assert.Equal( 3, Guardar( Contexto( "ana"), 30, 0, "Urgente", "3c8dbc").coderror);
			Assert.Equal( 3, Guardar( Contexto( "ana"), 30, 2, "Urgente", "3c8dbc").coderror);
			(coderror, mensajes) = Guardar( Contexto( "ana"), 30, 9, "Nueva", "3c8dbc");
			Assert.Equal( 6, coderror);
			Assert.Contains( "Etiqueta no encontrada [[danger]]", mensajes);
			// None of the refused calls changed the two rows saved at the start.
			Assert.Equal( new[] { "1|Urgente|dd4b39|ana|A", "2|Revisar|00a65a|ana|A" }, Filas( 30));
		}

		[Fact]
		public void Without_a_session_the_remembered_login_saves_else_the_session_is_lost( )
		{
			GxContext context = Contexto( );
			// No session user is set, so only the cookies identify marta. After the save she is
			// also in the session.
			Recordar( context, "marta", "clave");
			Assert.Equal( 0, Guardar( context, 40, 0, "Desde cookies", "605ca8").coderror);
			Assert.Equal( "marta", context.GetSession( ).Get( "SES_CODIGO_USUARIO"));
			Assert.Equal( new[] { "1|Desde cookies|605ca8|marta|A" }, Filas( 40));

			(int coderror, List<string> mensajes) = Guardar( Contexto( ), 41, 0, "Sin sesión", "605ca8");
			Assert.NotEqual( 0, coderror);
			Assert.Contains( mensajes, m => m.StartsWith( "Se perdió la sesión del usuario"));
			Assert.Empty( Filas( 41));
		}

		[Fact]
		public void Submit_saves_in_the_background_with_the_callers_session( )
		{
			// executeSubmit returns before the row exists, so the loop polls up to 100 times, 100
			// ms apart (about 10 seconds). The row carries pedro, the user of the calling
			// context's session.
			new prc_act_guardar_etiqueta( Contexto( "pedro")).executeSubmit( 50, 0, "En segundo plano", "c377e0", out int coderror);
			for ( int intento = 0; intento < 100 && Filas( 50).Count == 0; intento++ )
				Thread.Sleep( 100);
			Assert.Equal( new[] { "1|En segundo plano|c377e0|pedro|A" }, Filas( 50));
		}
	}
}
