/*
 * Shared helpers and procedure tests that need no table rows. Contexto builds a request context
 * with the Default data store and, if given, a logged-in user. Recordar plants the three encrypted
 * remembered-login cookies. The static constructor stores a random 16-byte key (32 hex digits) in
 * GX_LLAVE_COOKIES before either helper is first used, so each run encrypts and decrypts with a
 * new key.
 */
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using GeneXus.Utils;
using GeneXus.Web.Security;
using System;
using System.Linq;
using System.Security.Cryptography;
using Xunit;

namespace DesignCenter.Tests
{
	public class ProceduresTests
	{
		/* The context of a web panel's request, with what the login page left in the session. */
		internal static GxContext Contexto( string usuario = null )
		{
			GxContext context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			if ( usuario != null )
				context.GetSession( ).Set( "SES_CODIGO_USUARIO", usuario);
			return context;
		}

		/* The web application's own key, in the setting GX_LLAVE_COOKIES. */
		static readonly string Llave = Convert.ToHexString( RandomNumberGenerator.GetBytes( 16));

		static ProceduresTests( )
		{
			// prc_seg_desencripta_fija rereads this setting on every call, so it only has to be
			// set before a procedure runs.
			Environment.SetEnvironmentVariable( "GX_LLAVE_COOKIES", Llave);
		}

		/* The cookies that the login page sets when "no cerrar sesión" is ticked. */
		internal static void Recordar( GxContext context, string usuario, string clave )
		{
			// "1" encrypted marks the box as ticked; all three cookies use the same key that the
			// procedures decrypt with.
			context.SetCookie( "ID_CERRAR_SESION", Crypto.Encrypt64( "1", Llave));
			context.SetCookie( "ID_USER", Crypto.Encrypt64( usuario, Llave));
			context.SetCookie( "ID_CLAVE", Crypto.Encrypt64( clave, Llave));
		}

		[Fact]
		public void Palette_lists_the_colours_in_order_and_selects_the_given_one( )
		{
			// The colour is given in lower case; in the expected list it appears upper-cased in
			// ninth place.
			new prc_act_llenar_colores( Contexto( )).execute( "ff5733", out GXBaseCollection<Sdtsdt_act_color> colores);

			Assert.Equal( new[] { "00c0ef", "dd4b39", "00a65a", "f39c12", "3c8dbc", "39cccc", "222222", "605ca8", "FF5733",
				"9E9E0A", "ff78cb", "f2d600", "d81b60", "c377e0", "001f3f", "c37474", "a9c374", "b3bec4" }, colores.Select( c => c.gxTpr_Color_rgb));
			// Exactly one colour is selected, and only that one has the check mark in its HTML.
			Assert.Equal( new[] { "FF5733" }, colores.Where( c => c.gxTpr_Color_sel).Select( c => c.gxTpr_Color_rgb));
			Assert.Equal( new[] { "FF5733" }, colores.Where( c => c.gxTpr_Color_html.Contains( "fa-check")).Select( c => c.gxTpr_Color_rgb));
			// Item is 1-based, so Item(1) is the first colour, 00c0ef.
			Assert.Equal( "<div class=\"act_sele_color\" style=\"background-color:#00c0ef;\"></div>", colores.Item( 1).gxTpr_Color_html);
		}

		[Fact]
		public void Completar_datos_runs_and_returns( )
		{
			GxContext context = Contexto( );
			new prc_completardatos( context).execute( );
			Assert.Equal( 0, context.Gx_err);
			Assert.Empty( context.GX_msglist);
		}

		[Fact]
		public void Remembered_login_reads_the_cookies_back_and_needs_them( )
		{
			GxContext context = Contexto( );
			Recordar( context, "jperez", "s3creto");
			new prc_get_cookis_login( context).execute( out string usuario, out string clave, out short noCerrar, out int codError);
			// With all three cookies present, the flag comes back as 1 and the error code as 0.
			Assert.Equal( ("jperez", "s3creto", (short)1, 0), (usuario, clave, noCerrar, codError));

			// A context without cookies gives empty user and password, flag 0 and error code 1.
			new prc_get_cookis_login( Contexto( )).execute( out usuario, out clave, out noCerrar, out codError);
			Assert.Equal( ("", "", (short)0, 1), (usuario, clave, noCerrar, codError));
		}
	}
}
