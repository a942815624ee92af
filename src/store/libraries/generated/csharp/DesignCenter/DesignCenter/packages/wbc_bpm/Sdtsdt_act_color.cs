/*
 * Holds one colour entry: an RGB string, an HTML string and a selected flag, each a property over
 * a protected field. The constructor ignores its context and only calls initialize, which sets
 * both strings to empty, so the flag starts false and neither string is null.
 */
using GeneXus.Application;
namespace GeneXus.Programs {
	public class Sdtsdt_act_color
	{
		public Sdtsdt_act_color( IGxContext context )
		{
			initialize();
		}

		public string gxTpr_Color_rgb
		{
			get {
				return gxTv_Sdtsdt_act_color_Color_rgb ;
			}

			set {
				gxTv_Sdtsdt_act_color_Color_rgb = value;
			}

		}

		public string gxTpr_Color_html
		{
			get {
				return gxTv_Sdtsdt_act_color_Color_html ;
			}

			set {
				gxTv_Sdtsdt_act_color_Color_html = value;
			}

		}

		public bool gxTpr_Color_sel
		{
			get {
				return gxTv_Sdtsdt_act_color_Color_sel ;
			}

			set {
				gxTv_Sdtsdt_act_color_Color_sel = value;
			}

		}

		public void initialize( )
		{
			gxTv_Sdtsdt_act_color_Color_rgb = "";
			gxTv_Sdtsdt_act_color_Color_html = "";
		}

		protected bool gxTv_Sdtsdt_act_color_Color_sel ;
		protected string gxTv_Sdtsdt_act_color_Color_rgb ;
		protected string gxTv_Sdtsdt_act_color_Color_html ;
	}

}
