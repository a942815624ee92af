/*
 * Saves a label for a table ID in TBCNFTAB30, either inserting a new label or updating an existing
 * one, and reports the outcome as an integer error code. executePrivate first resolves the user
 * from the web session, falling back to a cookie-based login. It then runs S111, which validates
 * through S121 and dispatches to S131 (insert, when the label ID is 0) or S141 (update). The SQL
 * lives in the prc_act_guardar_etiqueta__default helper, whose four cursors pr_default addresses
 * by index 0 to 3. Cleanup commits the work.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Http;
using GeneXus.Mime;
using GeneXus.Procedure;
using GeneXus.Search;
using GeneXus.Services;
using GeneXus.Storage;
using GeneXus.Utils;
using GeneXus.Web.Security;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading;
namespace GeneXus.Programs {
	public class prc_act_guardar_etiqueta : GXProcedure
	{
		/// <summary>
		/// Owning constructor: creates a context, loads its data stores and looks up the AFPrivado
		/// and Default stores; IsMain true makes cleanup close the connections.
		/// </summary>
		public prc_act_guardar_etiqueta( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsAFPrivado = context.GetDataStore("AFPrivado");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("TemaAdminLTE");
		}

		/// <summary>
		/// Borrowing constructor for calls from another program; the caller keeps ownership of the
		/// connections.
		/// </summary>
		public prc_act_guardar_etiqueta( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsAFPrivado = context.GetDataStore("AFPrivado");
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		public void execute( long aP0_TABL_ID ,
							 long aP1_TABL_ETIQUETA_ID ,
							 string aP2_TABL_ETIQUETA_NOM ,
							 string aP3_TABL_ETIQUETA_COL ,
							 out int aP4_coderror )
		{
			this.AV8TABL_ID = aP0_TABL_ID;
			this.AV9TABL_ETIQUETA_ID = aP1_TABL_ETIQUETA_ID;
			this.AV10TABL_ETIQUETA_NOM = aP2_TABL_ETIQUETA_NOM;
			this.AV11TABL_ETIQUETA_COL = aP3_TABL_ETIQUETA_COL;
			// The code starts at 0, and a failing step overwrites it: 1 to 3 from validation, 4
			// from an insert exception, 5 from an update exception, 6 when no label is found, or
			// whatever the cookie login returns.
			this.AV15coderror = 0 ;
			initialize();
			executePrivate();
			aP4_coderror=this.AV15coderror;
		}

		/// <summary>
		/// Same steps as execute, but hands back the error code as the return value.
		/// </summary>
		public int executeUdp( long aP0_TABL_ID ,
							   long aP1_TABL_ETIQUETA_ID ,
							   string aP2_TABL_ETIQUETA_NOM ,
							   string aP3_TABL_ETIQUETA_COL )
		{
			this.AV8TABL_ID = aP0_TABL_ID;
			this.AV9TABL_ETIQUETA_ID = aP1_TABL_ETIQUETA_ID;
			this.AV10TABL_ETIQUETA_NOM = aP2_TABL_ETIQUETA_NOM;
			this.AV11TABL_ETIQUETA_COL = aP3_TABL_ETIQUETA_COL;
			this.AV15coderror = 0 ;
			initialize();
			executePrivate();
			aP4_coderror=this.AV15coderror;
			return AV15coderror ;
		}

		/// <summary>
		/// Runs the save on a thread-pool worker with a fresh instance that gets the arguments and
		/// is configured from this context through SetSubmitInitialConfig; the call returns without
		/// waiting for the worker.
		/// </summary>
		public void executeSubmit( long aP0_TABL_ID ,
								   long aP1_TABL_ETIQUETA_ID ,
								   string aP2_TABL_ETIQUETA_NOM ,
								   string aP3_TABL_ETIQUETA_COL ,
								   out int aP4_coderror )
		{
			prc_act_guardar_etiqueta objprc_act_guardar_etiqueta;
			objprc_act_guardar_etiqueta = new prc_act_guardar_etiqueta();
			objprc_act_guardar_etiqueta.AV8TABL_ID = aP0_TABL_ID;
			objprc_act_guardar_etiqueta.AV9TABL_ETIQUETA_ID = aP1_TABL_ETIQUETA_ID;
			objprc_act_guardar_etiqueta.AV10TABL_ETIQUETA_NOM = aP2_TABL_ETIQUETA_NOM;
			objprc_act_guardar_etiqueta.AV11TABL_ETIQUETA_COL = aP3_TABL_ETIQUETA_COL;
			objprc_act_guardar_etiqueta.AV15coderror = 0 ;
			objprc_act_guardar_etiqueta.context.SetSubmitInitialConfig(context);
			objprc_act_guardar_etiqueta.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objprc_act_guardar_etiqueta);
			aP4_coderror=this.AV15coderror;
		}

		/// <summary>
		/// Worker entry point: an exception is written to the event log under "Design" and
		/// rethrown.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((prc_act_guardar_etiqueta)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw e ;
			}
		}

		private void executePrivate( )
		{
			// The session key is cleared before any check, so it is emptied even when the save
			// later fails.
			AV12WEBSESSION.Set("ses_sdt_act_etiqueta_xsel", "");
			AV13USUARIO = AV12WEBSESSION.Get("SES_CODIGO_USUARIO");
			// A user code that is empty after right trim counts as no session user.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV13USUARIO)) )
			{
				S111 ();
				if (returnInSub) return;
			}
			else
			{
				// No user in the session, so a cookie-based login is tried; it writes its own code
				// and message into AV15coderror and AV16msgerror, and on code 0 the user code is
				// read from the session again.
				new prc_act_logueo_desde_cookis(context ).execute(  out  AV15coderror, out  AV16msgerror) ;
				if ( AV15coderror == 0 )
				{
					AV13USUARIO = AV12WEBSESSION.Get("SES_CODIGO_USUARIO");
					S111 ();
					if (returnInSub) return;
				}
				else
				{
					// The cookie login failed: the message is queued and the nonzero code from the
					// login call is returned unchanged.
					GX_msglist.addItem("Se perdió la sesión del usuario, por favor vuelva a conectarse "+"[[danger]]");
				}
			}
			// Commits and closes through cleanup.
			cleanup();
		}

		/// <summary>
		/// Any nonzero code from S121 skips both the insert and the update; a label ID of 0 selects
		/// the insert.
		/// </summary>
		protected void S111( )
		{
			S121 ();
			if (returnInSub) return;
			if ( AV15coderror == 0 )
			{
				if ( (0==AV9TABL_ETIQUETA_ID) )
				{
					S131 ();
					if (returnInSub) return;
				}
				else
				{
					S141 ();
					if (returnInSub) return;
				}
			}
		}

		/// <summary>
		/// Each validation failure overwrites the code, so the last failing check wins; for
		/// example, an empty color plus a name already used by another label gives 3, not 2.
		/// </summary>
		protected void S121( )
		{
			/* 'VALIDAR' Routine */
			AV15coderror = 0;
			if ( String.IsNullOrEmpty(StringUtil.RTrim( AV10TABL_ETIQUETA_NOM)) )
			{
				GX_msglist.addItem("Ingrese el nombre de la etiqueta"+"[[danger]]");
				AV15coderror = 1;
			}
			if ( String.IsNullOrEmpty(StringUtil.RTrim( AV11TABL_ETIQUETA_COL)) )
			{
				GX_msglist.addItem("Selecione el color de la etiqueta "+"[[danger]]");
				AV15coderror = 2;
			}
			/* Using cursor P003B2 */
			pr_default.execute(0, new Object[] {AV8TABL_ID, AV10TABL_ETIQUETA_NOM, AV9TABL_ETIQUETA_ID});
			// Status 101 means no row; one match is enough, so the loop breaks after the first
			// row.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A79TABL_ETIQUETA_NOM = P003B2_A79TABL_ETIQUETA_NOM[0];
				n79TABL_ETIQUETA_NOM = P003B2_n79TABL_ETIQUETA_NOM[0];
				A78TABL_ETIQUETA_ID = P003B2_A78TABL_ETIQUETA_ID[0];
				A71TABL_ID = P003B2_A71TABL_ID[0];
				GX_msglist.addItem("El nombre de la etiqueta ya se encuentra registrado "+"[[danger]]");
				AV15coderror = 3;
				/* Exiting from a For First loop. */
				break;
			}
			// Cursor 0 is closed whether or not a row was found.
			pr_default.close(0);
		}

		/// <summary>
		/// Update path: overwrites name, color and user of the row matching table ID and label ID,
		/// while the database sets the date itself with GETUTCDATE().
		/// </summary>
		protected void S141( )
		{
			try
			{
				AV20GXLvl49 = 0;
				/* Using cursor P003B3 */
				pr_default.execute(1, new Object[] {n553TABL_ETIQUETA_USU, AV13USUARIO, n551TABL_ETIQUETA_COL, AV11TABL_ETIQUETA_COL, n79TABL_ETIQUETA_NOM, AV10TABL_ETIQUETA_NOM, AV8TABL_ID, AV9TABL_ETIQUETA_ID});
				// A status other than 101 is taken as a row having been updated; 101 leaves the
				// flag at 0, which leads to code 6.
				if ( (pr_default.getStatus(1) != 101) )
				{
					AV20GXLvl49 = 1;
				}
				pr_default.close(1);
				// Marks TBCNFTAB30 as changed in the Default store's smart cache.
				dsDefault.SmartCacheProvider.SetUpdated("TBCNFTAB30");
				if ( AV20GXLvl49 == 0 )
				{
					AV15coderror = 6;
					GX_msglist.addItem("Etiqueta no encontrada "+"[[danger]]");
				}
			}
			catch ( Exception e )
			{
				// Any exception from the update becomes code 5, and its message is queued for the
				// user.
				AV16msgerror = e.Message;
				GX_msglist.addItem(AV16msgerror+"[[danger]]");
				AV15coderror = 5;
			}
		}

		/// <summary>
		/// Insert path: the new label ID is one more than the highest existing ID for the table,
		/// read with a TOP 1 query sorted descending. For example, IDs 1, 2 and 5 give 6, and a
		/// table with no labels gives 1 because the counter starts at 0.
		/// </summary>
		protected void S131( )
		{
			/* 'INGRESARNUEVO' Routine */
			try
			{
				Gx_TABL_ETIQUETA_ID = 0;
				/* Using cursor P003B4 */
				pr_default.execute(2, new Object[] {AV8TABL_ID});
				while ( (pr_default.getStatus(2) != 101) )
				{
					A71TABL_ID = P003B4_A71TABL_ID[0];
					A78TABL_ETIQUETA_ID = P003B4_A78TABL_ETIQUETA_ID[0];
					Gx_TABL_ETIQUETA_ID = A78TABL_ETIQUETA_ID;
					/* Exiting from a For First loop. */
					break;
				}
				pr_default.close(2);
				Gx_TABL_ETIQUETA_ID = Gx_TABL_ETIQUETA_ID+1;

				/*
					INSERT RECORD ON TABLE TBCNFTAB30

				 */
				A71TABL_ID = AV8TABL_ID;
				A78TABL_ETIQUETA_ID = Gx_TABL_ETIQUETA_ID;
				A79TABL_ETIQUETA_NOM = AV10TABL_ETIQUETA_NOM;
				// Each n-flag set to false makes the insert bind the value instead of NULL.
				n79TABL_ETIQUETA_NOM = false;
				A551TABL_ETIQUETA_COL = AV11TABL_ETIQUETA_COL;
				n551TABL_ETIQUETA_COL = false;
				A553TABL_ETIQUETA_USU = AV13USUARIO;
				n553TABL_ETIQUETA_USU = false;
				// The date comes from the server clock through the data store, and new labels get
				// status "A".
				A552TABL_ETIQUETA_FCH = DateTimeUtil.ServerNow( context, pr_default);
				n552TABL_ETIQUETA_FCH = false;
				A80TABL_ETIQUETA_EST = "A";
				n80TABL_ETIQUETA_EST = false;
				/* Using cursor P003B5 */
				pr_default.execute(3, new Object[] {A71TABL_ID, A78TABL_ETIQUETA_ID, n79TABL_ETIQUETA_NOM, A79TABL_ETIQUETA_NOM, n551TABL_ETIQUETA_COL, A551TABL_ETIQUETA_COL, n553TABL_ETIQUETA_USU, A553TABL_ETIQUETA_USU, n552TABL_ETIQUETA_FCH, A552TABL_ETIQUETA_FCH, n80TABL_ETIQUETA_EST, A80TABL_ETIQUETA_EST});
				pr_default.close(3);
				dsDefault.SmartCacheProvider.SetUpdated("TBCNFTAB30");
				// Status 1 from the insert sets the context error and the GXM_noupdate message;
				// AV15coderror is left as it was on this branch.
				if ( (pr_default.getStatus(3) == 1) )
				{
					context.Gx_err = 1;
					Gx_emsg = context.GetMessage( "GXM_noupdate", "");
				}
				else
				{
					context.Gx_err = 0;
					Gx_emsg = "";
				}
			}
			catch ( Exception e )
			{
				// Any exception during the ID lookup or the insert becomes code 4.
				AV16msgerror = e.Message;
				GX_msglist.addItem(AV16msgerror+"[[danger]]");
				AV15coderror = 4;
			}
		}

		/// <summary>
		/// The commit through pr_default runs before the connections close, so an insert or update
		/// only becomes durable here.
		/// </summary>
		public override void cleanup( )
		{
			context.CommitDataStores("prc_act_guardar_etiqueta",pr_default);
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
		/// Creates the session handle and the one-element buffers that cursors 0 and 2 fill; their
		/// order matches the order in which getResults writes them.
		/// </summary>
		public override void initialize( )
		{
			AV12WEBSESSION = context.GetSession();
			AV13USUARIO = "";
			AV16msgerror = "";
			scmdbuf = "";
			P003B2_A79TABL_ETIQUETA_NOM = new string[] {""} ;
			P003B2_n79TABL_ETIQUETA_NOM = new bool[] {false} ;
			P003B2_A78TABL_ETIQUETA_ID = new long[1] ;
			P003B2_A71TABL_ID = new long[1] ;
			A79TABL_ETIQUETA_NOM = "";
			A553TABL_ETIQUETA_USU = "";
			A551TABL_ETIQUETA_COL = "";
			P003B4_A71TABL_ID = new long[1] ;
			P003B4_A78TABL_ETIQUETA_ID = new long[1] ;
			A552TABL_ETIQUETA_FCH = DateTime.MinValue;
			A80TABL_ETIQUETA_EST = "";
			Gx_emsg = "";
			// The outer array is indexed by cursor number: 0 and 2 are selects with result
			// buffers, while 1 (update) and 3 (insert) have none.
			pr_default = new DataStoreProvider(context, new prc_act_guardar_etiqueta__default(),
				new Object[][] {
					new Object[] {
					P003B2_A79TABL_ETIQUETA_NOM, P003B2_n79TABL_ETIQUETA_NOM, P003B2_A78TABL_ETIQUETA_ID, P003B2_A71TABL_ID
					}
					, new Object[] {
					}
					, new Object[] {
					P003B4_A71TABL_ID, P003B4_A78TABL_ETIQUETA_ID
					}
					, new Object[] {
					}
				}
			);
			context.Gx_err = 0;
		}

		/// <summary>
		/// Set to 1 when the update reports a row; still 0 afterwards means the label was not
		/// found.
		/// </summary>
		private short AV20GXLvl49 ;
		private int AV15coderror ;
		private int GX_INS32 ;
		private long AV8TABL_ID ;
		private long AV9TABL_ETIQUETA_ID ;
		private long A78TABL_ETIQUETA_ID ;
		private long A71TABL_ID ;
		/// <summary>
		/// Next label ID, computed only on the insert path.
		/// </summary>
		private long Gx_TABL_ETIQUETA_ID ;
		private string scmdbuf ;
		private string Gx_emsg ;
		private DateTime A552TABL_ETIQUETA_FCH ;
		private bool returnInSub ;
		private bool n79TABL_ETIQUETA_NOM ;
		private bool n553TABL_ETIQUETA_USU ;
		private bool n551TABL_ETIQUETA_COL ;
		private bool n552TABL_ETIQUETA_FCH ;
		private bool n80TABL_ETIQUETA_EST ;
		private string AV10TABL_ETIQUETA_NOM ;
		private string AV11TABL_ETIQUETA_COL ;
		private string AV13USUARIO ;
		private string AV16msgerror ;
		private string A79TABL_ETIQUETA_NOM ;
		private string A553TABL_ETIQUETA_USU ;
		private string A551TABL_ETIQUETA_COL ;
		private string A80TABL_ETIQUETA_EST ;
		private GeneXus.Data.IGxDataStore dsAFPrivado ;
		private GeneXus.Data.IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private string[] P003B2_A79TABL_ETIQUETA_NOM ;
		private bool[] P003B2_n79TABL_ETIQUETA_NOM ;
		private long[] P003B2_A78TABL_ETIQUETA_ID ;
		private long[] P003B2_A71TABL_ID ;
		private long[] P003B4_A71TABL_ID ;
		private long[] P003B4_A78TABL_ETIQUETA_ID ;
		private int aP4_coderror ;
		private IGxSession AV12WEBSESSION ;
	}

	/// <summary>
	/// Holds the SQL text and parameter metadata for the four cursors and moves values between the
	/// driver and the procedure's buffers.
	/// </summary>
	public class prc_act_guardar_etiqueta__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			// Cursor kinds follow the definitions (select, update, select, insert), so the index
			// passed to pr_default must match this order.
			return new Cursor[] {
			 new ForEachCursor(def[0])
			,new UpdateCursor(def[1])
			,new ForEachCursor(def[2])
			,new UpdateCursor(def[3])
			};
		}

		/// <summary>
		/// Static and built on first use, then shared by every instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP003B2 ;
				// Each parameter entry gives its name, SQL type, length and scale; the 10-digit
				// decimals carry the long IDs.
				prmP003B2 = new Object[] {
				new Object[] {"@AV8TABL_ID",SqlDbType.Decimal,10,0} ,
				new Object[] {"@AV10TABL_ETIQUETA_NOM",SqlDbType.NVarChar,30,0} ,
				new Object[] {"@AV9TABL_ETIQUETA_ID",SqlDbType.Decimal,10,0}
				} ;
				Object[] prmP003B3 ;
				prmP003B3 = new Object[] {
				new Object[] {"@TABL_ETIQUETA_USU",SqlDbType.NVarChar,20,0} ,
				new Object[] {"@TABL_ETIQUETA_COL",SqlDbType.NVarChar,10,0} ,
				new Object[] {"@TABL_ETIQUETA_NOM",SqlDbType.NVarChar,30,0} ,
				new Object[] {"@AV8TABL_ID",SqlDbType.Decimal,10,0} ,
				new Object[] {"@AV9TABL_ETIQUETA_ID",SqlDbType.Decimal,10,0}
				} ;
				Object[] prmP003B4 ;
				prmP003B4 = new Object[] {
				new Object[] {"@AV8TABL_ID",SqlDbType.Decimal,10,0}
				} ;
				Object[] prmP003B5 ;
				prmP003B5 = new Object[] {
				new Object[] {"@TABL_ID",SqlDbType.Decimal,10,0} ,
				new Object[] {"@TABL_ETIQUETA_ID",SqlDbType.Decimal,10,0} ,
				new Object[] {"@TABL_ETIQUETA_NOM",SqlDbType.NVarChar,30,0} ,
				new Object[] {"@TABL_ETIQUETA_COL",SqlDbType.NVarChar,10,0} ,
				new Object[] {"@TABL_ETIQUETA_USU",SqlDbType.NVarChar,20,0} ,
				new Object[] {"@TABL_ETIQUETA_FCH",SqlDbType.DateTime,8,5} ,
				new Object[] {"@TABL_ETIQUETA_EST",SqlDbType.NVarChar,1,0}
				} ;
				def= new CursorDef[] {
					new CursorDef("P003B2", "SELECT [TABL_ETIQUETA_NOM], [TABL_ETIQUETA_ID], [TABL_ID] FROM [TBCNFTAB30] WHERE ([TABL_ID] = @AV8TABL_ID and [TABL_ETIQUETA_NOM] = @AV10TABL_ETIQUETA_NOM) AND ([TABL_ETIQUETA_ID] <> @AV9TABL_ETIQUETA_ID) ORDER BY [TABL_ID], [TABL_ETIQUETA_NOM] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP003B2,1, GxCacheFrequency.ALMOST_NEVER ,false,true )
					,new CursorDef("P003B3", "UPDATE [TBCNFTAB30] SET [TABL_ETIQUETA_FCH]=GETUTCDATE(), [TABL_ETIQUETA_USU]=@TABL_ETIQUETA_USU, [TABL_ETIQUETA_COL]=@TABL_ETIQUETA_COL, [TABL_ETIQUETA_NOM]=@TABL_ETIQUETA_NOM  WHERE [TABL_ID] = @AV8TABL_ID and [TABL_ETIQUETA_ID] = @AV9TABL_ETIQUETA_ID", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP003B3)
					,new CursorDef("P003B4", "SELECT TOP 1 [TABL_ID], [TABL_ETIQUETA_ID] FROM [TBCNFTAB30] WHERE [TABL_ID] = @AV8TABL_ID ORDER BY [TABL_ID], [TABL_ETIQUETA_ID] DESC ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP003B4,1, GxCacheFrequency.ALMOST_NEVER ,false,true )
					,new CursorDef("P003B5", "INSERT INTO [TBCNFTAB30]([TABL_ID], [TABL_ETIQUETA_ID], [TABL_ETIQUETA_NOM], [TABL_ETIQUETA_COL], [TABL_ETIQUETA_USU], [TABL_ETIQUETA_FCH], [TABL_ETIQUETA_EST]) VALUES(@TABL_ID, @TABL_ETIQUETA_ID, @TABL_ETIQUETA_NOM, @TABL_ETIQUETA_COL, @TABL_ETIQUETA_USU, @TABL_ETIQUETA_FCH, @TABL_ETIQUETA_EST)", GxErrorMask.GX_NOMASK,prmP003B5)
				};
			}
		}

		/// <summary>
		/// Copies the current row into the one-element buffers; result columns are 1-based while
		/// buffer slots are 0-based, and cursor 0 also records whether the name was NULL.
		/// </summary>
		public void getResults( int cursor ,
								 IFieldGetter rslt ,
								 Object[] buf )
		{
			switch ( cursor )
			{
					case 0 :
					((string[]) buf[0])[0] = rslt.getVarchar(1);
					((bool[]) buf[1])[0] = rslt.wasNull(1);
					((long[]) buf[2])[0] = rslt.getLong(2);
					((long[]) buf[3])[0] = rslt.getLong(3);
					return;
					case 2 :
					((long[]) buf[0])[0] = rslt.getLong(1);
					((long[]) buf[1])[0] = rslt.getLong(2);
					return;
			}
		}

		/// <summary>
		/// Binds parameters by 1-based position. Each nullable value in parms is preceded by its
		/// bool flag, and a true flag binds NULL of the column type instead; for example, cursor 1
		/// binds parms[0] and parms[1] to position 1.
		/// </summary>
		public void setParameters( int cursor ,
									IFieldSetter stmt ,
									Object[] parms )
		{
			switch ( cursor )
			{
					case 0 :
					stmt.SetParameter(1, (long)parms[0]);
					stmt.SetParameter(2, (string)parms[1]);
					stmt.SetParameter(3, (long)parms[2]);
					return;
					case 1 :
					if ( (bool)parms[0] )
					{
						stmt.setNull( 1 , SqlDbType.NVarChar );
					}
					else
					{
						stmt.SetParameter(1, (string)parms[1]);
					}
					if ( (bool)parms[2] )
					{
						stmt.setNull( 2 , SqlDbType.NVarChar );
					}
					else
					{
						stmt.SetParameter(2, (string)parms[3]);
					}
					if ( (bool)parms[4] )
					{
						stmt.setNull( 3 , SqlDbType.NVarChar );
					}
					else
					{
						stmt.SetParameter(3, (string)parms[5]);
					}
					// The table ID and label ID of the WHERE clause are always bound as values,
					// never NULL.
					stmt.SetParameter(4, (long)parms[6]);
					stmt.SetParameter(5, (long)parms[7]);
					return;
					case 2 :
					stmt.SetParameter(1, (long)parms[0]);
					return;
					case 3 :
					stmt.SetParameter(1, (long)parms[0]);
					stmt.SetParameter(2, (long)parms[1]);
					if ( (bool)parms[2] )
					{
						stmt.setNull( 3 , SqlDbType.NVarChar );
					}
					else
					{
						stmt.SetParameter(3, (string)parms[3]);
					}
					if ( (bool)parms[4] )
					{
						stmt.setNull( 4 , SqlDbType.NVarChar );
					}
					else
					{
						stmt.SetParameter(4, (string)parms[5]);
					}
					if ( (bool)parms[6] )
					{
						stmt.setNull( 5 , SqlDbType.NVarChar );
					}
					else
					{
						stmt.SetParameter(5, (string)parms[7]);
					}
					if ( (bool)parms[8] )
					{
						stmt.setNull( 6 , SqlDbType.DateTime );
					}
					else
					{
						// The date is bound with the datetime setter rather than SetParameter.
						stmt.SetParameterDatetime(6, (DateTime)parms[9]);
					}
					if ( (bool)parms[10] )
					{
						stmt.setNull( 7 , SqlDbType.NVarChar );
					}
					else
					{
						stmt.SetParameter(7, (string)parms[11]);
					}
					return;
			}
		}

	}

}
