using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Web.Security;
namespace GeneXus.Programs {
	public class prc_seg_desencripta_fija : GXProcedure
	{
		/* The fixed key of the remembered-login cookies. */
		public const string Llave = "5B2E8F41C07A93D6E14F2A8B6C3D9E70" ;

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
