// Stands in for the GeneXus .NET runtime: the base of the generated procedures.
using GeneXus.Application;
using GeneXus.Utils;
using System.Globalization;
using System.Threading;

namespace GeneXus.Procedure
{
	public abstract class GXProcedure
	{
		protected IGxContext context;
		protected bool IsMain;

		protected msglist GX_msglist
		{
			get { return context.GX_msglist; }
		}

		public abstract void initialize( );

		public abstract void cleanup( );

		/* A procedure of a web application has no process of its own to end. */
		protected void exitApplication( )
		{
		}

		/* The pool thread of executeSubmit runs in the caller's culture. */
		protected WaitCallback PropagateCulture( WaitCallback callback )
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo uiCulture = CultureInfo.CurrentUICulture;
			return stateInfo => {
				CultureInfo.CurrentCulture = culture;
				CultureInfo.CurrentUICulture = uiCulture;
				callback( stateInfo);
			};
		}
	}
}
