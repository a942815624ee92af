/*
 * Builds the color choices for a label from a fixed palette of 18 hex colors. Each entry becomes
 * an item that carries the hex code, an HTML swatch and a selected flag. The color passed in is
 * compared to each palette entry ignoring case. The matching entry gets a check icon and a true
 * flag; with no match, every item is unselected. The list comes back through the out parameter or,
 * for executeUdp, as the return value.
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
using System.Linq;
using System.Threading;
namespace GeneXus.Programs {
	public class prc_act_llenar_colores : GXProcedure
	{
		public prc_act_llenar_colores( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("TemaAdminLTE");
		}

		public prc_act_llenar_colores( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_hex ,
							 out GXBaseCollection<Sdtsdt_act_color> aP1_sdt_color )
		{
			this.AV12hex = aP0_hex;
			// A fresh collection for each call, so items from earlier calls never carry over.
			this.AV10sdt_color = new GXBaseCollection<Sdtsdt_act_color>( context, "sdt_act_color", "Intranetu8") ;
			initialize();
			executePrivate();
			aP1_sdt_color=this.AV10sdt_color;
		}

		public GXBaseCollection<Sdtsdt_act_color> executeUdp( string aP0_hex )
		{
			this.AV12hex = aP0_hex;
			this.AV10sdt_color = new GXBaseCollection<Sdtsdt_act_color>( context, "sdt_act_color", "Intranetu8") ;
			initialize();
			executePrivate();
			aP1_sdt_color=this.AV10sdt_color;
			return AV10sdt_color ;
		}

		/// <summary>
		/// Runs on a worker thread with a fresh instance and returns without waiting.
		/// </summary>
		public void executeSubmit( string aP0_hex ,
								   out GXBaseCollection<Sdtsdt_act_color> aP1_sdt_color )
		{
			prc_act_llenar_colores objprc_act_llenar_colores;
			objprc_act_llenar_colores = new prc_act_llenar_colores();
			objprc_act_llenar_colores.AV12hex = aP0_hex;
			objprc_act_llenar_colores.AV10sdt_color = new GXBaseCollection<Sdtsdt_act_color>( context, "sdt_act_color", "Intranetu8") ;
			objprc_act_llenar_colores.context.SetSubmitInitialConfig(context);
			objprc_act_llenar_colores.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objprc_act_llenar_colores);
			aP1_sdt_color=this.AV10sdt_color;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((prc_act_llenar_colores)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw e ;
			}
		}

		private void executePrivate( )
		{
			// The order of these entries is the order of the returned items.
			AV8Colores.Add("00c0ef", 0);
			AV8Colores.Add("dd4b39", 0);
			AV8Colores.Add("00a65a", 0);
			AV8Colores.Add("f39c12", 0);
			AV8Colores.Add("3c8dbc", 0);
			AV8Colores.Add("39cccc", 0);
			AV8Colores.Add("222222", 0);
			AV8Colores.Add("605ca8", 0);
			AV8Colores.Add("FF5733", 0);
			AV8Colores.Add("9E9E0A", 0);
			AV8Colores.Add("ff78cb", 0);
			AV8Colores.Add("f2d600", 0);
			AV8Colores.Add("d81b60", 0);
			AV8Colores.Add("c377e0", 0);
			AV8Colores.Add("001f3f", 0);
			AV8Colores.Add("c37474", 0);
			AV8Colores.Add("a9c374", 0);
			AV8Colores.Add("b3bec4", 0);
			// The palette is read with 1-based indexes, from 1 up to Count.
			AV15GXV1 = 1;
			while ( AV15GXV1 <= AV8Colores.Count )
			{
				AV9Color = AV8Colores.Item(AV15GXV1);
				// A new item on each pass, so every entry added is a separate object.
				AV11sdt_color_item = new Sdtsdt_act_color(context);
				AV11sdt_color_item.gxTpr_Color_rgb = AV9Color;
				// Both sides are upper-cased before the comparison, so "ff5733" selects the
				// "FF5733" swatch; the hex is stored without a leading #, which the style adds.
				AV11sdt_color_item.gxTpr_Color_html = "<div class=\"act_sele_color\" style=\"background-color:#"+AV9Color+";\">"+(StringUtil.StrCmp(StringUtil.Upper( AV9Color), StringUtil.Upper( AV12hex))==0 ? "<span><i class=\"act_icon_color fa fa-check\" aria-hidden=\"true\"></i></span>" : "")+"</div>";
				// Uses the same comparison as the HTML, so the flag and the check icon always
				// agree.
				AV11sdt_color_item.gxTpr_Color_sel = (StringUtil.StrCmp(StringUtil.Upper( AV9Color), StringUtil.Upper( AV12hex))==0);
				AV10sdt_color.Add(AV11sdt_color_item, 0);
				AV15GXV1 = AV15GXV1+1;
			}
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

		/// <summary>
		/// Prepares the empty palette that executePrivate fills.
		/// </summary>
		public override void initialize( )
		{
			AV8Colores = new GxSimpleCollection<string>();
			AV9Color = "";
			AV11sdt_color_item = new Sdtsdt_act_color(context);
			context.Gx_err = 0;
		}

		private int AV15GXV1 ;
		private string AV12hex ;
		private string AV9Color ;
		private GXBaseCollection<Sdtsdt_act_color> aP1_sdt_color ;
		private GxSimpleCollection<string> AV8Colores ;
		private GXBaseCollection<Sdtsdt_act_color> AV10sdt_color ;
		private Sdtsdt_act_color AV11sdt_color_item ;
	}

}
