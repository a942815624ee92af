/*
 * Decrypts a Base64 text with the remembered-login key through Crypto.Decrypt64. execute copies
 * the input into a field, clears the context's error code, decrypts, and hands the field out as
 * the result.
 */
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Web.Security;
using System;
namespace GeneXus.Programs {
	public class prc_seg_desencripta_fija : GXProcedure
	{
		/* The key of the remembered-login cookies: the setting GX_LLAVE_COOKIES (environment), 32 hex digits; without it no cookie decrypts. */
		public static string Llave => Environment.GetEnvironmentVariable( "GX_LLAVE_COOKIES") ?? "" ;

		public prc_seg_desencripta_fija( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_Encriptado ,
							 out string aP1_Desencriptado )
		{
			this.AV8Encriptado = aP0_Encriptado;
			this.AV9Desencriptado = "" ;
			initialize();
			executePrivate();
			aP1_Desencriptado=this.AV9Desencriptado;
		}

		private void executePrivate( )
		{
			// Llave reads the environment on every call, so a key set after the class has loaded
			// still applies to the next call.
			AV9Desencriptado = Crypto.Decrypt64( AV8Encriptado, Llave);
			cleanup();
		}

		public override void cleanup( )
		{
			exitApplication();
		}

		public override void initialize( )
		{
			context.Gx_err = 0;
		}

		private string AV8Encriptado ;
		private string AV9Desencriptado ;
	}

}
