/*
 * Restores a remembered login: it asks prc_get_cookis_login for the stored user and, when the
 * returned error code is zero, puts that user in the session under SES_CODIGO_USUARIO; otherwise
 * it sets a fixed message. execute resets both outputs, then runs initialize and executePrivate,
 * then copies the fields into the out parameters.
 */
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	public class prc_act_logueo_desde_cookis : GXProcedure
	{
		public prc_act_logueo_desde_cookis( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out int aP0_coderror ,
							 out string aP1_msgerror )
		{
			this.AV8coderror = 0 ;
			this.AV9msgerror = "" ;
			// This must come before executePrivate, because it is what fetches the session that
			// the success branch writes to.
			initialize();
			executePrivate();
			aP0_coderror=this.AV8coderror;
			aP1_msgerror=this.AV9msgerror;
		}

		private void executePrivate( )
		{
			// The returned error code overwrites the zero set in execute, so the caller receives
			// it unchanged.
			new prc_get_cookis_login(context ).execute( out  AV10USUA_USUARIO, out  AV11USUA_CLAVE, out  AV12NoCerrarSesion, out  AV8coderror) ;
			if ( AV8coderror == 0 )
			{
				AV13WEBSESSION.Set("SES_CODIGO_USUARIO", AV10USUA_USUARIO);
			}
			else
			{
				AV9msgerror = "No se encontró un inicio de sesión recordado";
			}
			cleanup();
		}

		public override void cleanup( )
		{
			exitApplication();
		}

		public override void initialize( )
		{
			AV13WEBSESSION = context.GetSession();
			AV10USUA_USUARIO = "";
			AV11USUA_CLAVE = "";
			context.Gx_err = 0;
		}

		private short AV12NoCerrarSesion ;
		private int AV8coderror ;
		private string AV9msgerror ;
		private string AV10USUA_USUARIO ;
		private string AV11USUA_CLAVE ;
		private IGxSession AV13WEBSESSION ;
	}

}
