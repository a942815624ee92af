/*
 * Runs a procedure whose body does no work: execute resets the context error code and goes
 * straight to cleanup. Cleanup closes connections only when the instance created its own context,
 * then exits. executeSubmit does the same on a thread-pool worker with a fresh instance, and
 * writes any exception to the event log before rethrowing it.
 */
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Mime;
using GeneXus.Procedure;
using GeneXus.Search;
using GeneXus.Services;
using GeneXus.Storage;
using GeneXus.Utils;
using GeneXus.Web.Security;
using System;
using System.Data.SqlTypes;
using System.Threading;
namespace GeneXus.Programs {
	public class prc_completardatos : GXProcedure
	{
		/// <summary>
		/// Standalone use: creates and owns a new context, so IsMain is true and cleanup closes its
		/// connections.
		/// </summary>
		public prc_completardatos( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("TemaAdminLTE");
		}

		/// <summary>
		/// Nested use: borrows the caller's context, and IsMain false keeps cleanup from closing
		/// the caller's connections.
		/// </summary>
		public prc_completardatos( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( )
		{
			initialize();
			executePrivate();
		}

		public void executeSubmit( )
		{
			prc_completardatos objprc_completardatos;
			objprc_completardatos = new prc_completardatos();
			objprc_completardatos.context.SetSubmitInitialConfig(context);
			objprc_completardatos.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objprc_completardatos);
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((prc_completardatos)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw e ;
			}
		}

		private void executePrivate( )
		{
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors()
		{
		}

		public override void initialize( )
		{
			context.Gx_err = 0;
		}

	}

}
