// Does the part of the application's web panels that call the procedures, and no more.
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Programs;
using GeneXus.Utils;
using GeneXus.Web.Security;
using Microsoft.Data.Sqlite;
using System;
using System.IO;

// A console driver that loads the data stores into one shared context and, by the first argument,
// runs one procedure and prints its outputs. The "cookies" and "etiqueta" commands can first write
// encrypted login cookies through Recordar, and "etiqueta" creates its table before saving.
// Unknown or badly counted arguments print usage and return 2 before the connections are closed.
GxContext context = new GxContext( );
DataStoreUtil.LoadDataStores( context);
// With no arguments the switch sees an empty string, which matches no case and lands on the usage
// message.
switch ( args.Length > 0 ? args[0] : "" )
{
	// The when guard means "colores" with any count other than two also falls through to usage.
	case "colores" when args.Length == 2:
		new prc_act_llenar_colores( context).execute( args[1], out GXBaseCollection<Sdtsdt_act_color> colores);
		foreach ( Sdtsdt_act_color color in colores )
			Console.WriteLine( color.gxTpr_Color_rgb + " " + (color.gxTpr_Color_sel ? "seleccionado" : "-"));
		break;
	case "cookies":
		// Giving only a user stores an empty password in the cookie.
		if ( args.Length > 1 )
			Recordar( args[1], args.Length > 2 ? args[2] : "");
		new prc_get_cookis_login( context).execute( out string usuario, out string clave, out short noCerrarSesion, out int codError);
		Console.WriteLine( $"usuario={usuario} clave={clave} noCerrarSesion={noCerrarSesion} codError={codError}");
		break;
	case "etiqueta" when args.Length == 6 || args.Length == 7:
		// Seven arguments put the user and password into cookies, while six put the user code
		// straight into the session.
		if ( args.Length == 7 )
			Recordar( args[5], args[6]);
		else
			context.GetSession( ).Set( "SES_CODIGO_USUARIO", args[5]);
		CrearTabla( );
		// long.Parse throws on non-numeric ids, ending the run before the connections close.
		new prc_act_guardar_etiqueta( context).execute( long.Parse( args[1]), long.Parse( args[2]), args[3], args[4], out int coderror);
		Console.WriteLine( "coderror=" + coderror);
		context.GX_msglist.ForEach( Console.WriteLine);
		break;
	case "completardatos":
		new prc_completardatos( context).execute( );
		Console.WriteLine( "prc_completardatos: Gx_err=" + context.Gx_err);
		break;
	default:
		Console.Error.WriteLine( "uso: colores HEX | cookies [USUARIO CLAVE] | etiqueta TABL_ID ETIQUETA_ID NOMBRE COLOR USUARIO [CLAVE] | completardatos");
		return 2;
}
context.CloseConnections( );
return 0;

/* What the login page sets when "no cerrar sesión" is ticked. */
void Recordar( string usuario, string clave )
{
	// All three cookies are encrypted with the same key, and the no-close flag is always written
	// as "1".
	context.SetCookie( "ID_CERRAR_SESION", Crypto.Encrypt64( "1", prc_seg_desencripta_fija.Llave));
	context.SetCookie( "ID_USER", Crypto.Encrypt64( usuario, prc_seg_desencripta_fija.Llave));
	context.SetCookie( "ID_CLAVE", Crypto.Encrypt64( clave, prc_seg_desencripta_fija.Llave));
}

/* TBCNFTAB30 from the schema file, when the database of GX_CONNECTION_DEFAULT does not have it. */
void CrearTabla( )
{
	using SqliteConnection connection = new SqliteConnection( ((GxDataStore)context.GetDataStore( "Default")).ConnectionString);
	connection.Open( );
	// Only when sqlite_master has no entry with this name is TBCNFTAB30.sql, read from the
	// application directory, executed, so repeated runs leave an existing table alone.
	if ( (long)new SqliteCommand( "SELECT count(*) FROM sqlite_master WHERE name = 'TBCNFTAB30'", connection).ExecuteScalar( ) == 0 )
		new SqliteCommand( File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "TBCNFTAB30.sql")), connection).ExecuteNonQuery( );
}
