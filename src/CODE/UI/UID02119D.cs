/*
 * Handles one screen's record, keyed by BPN_CODE and mapped to BPNRTBM columns, by moving an
 * entity between a view object (_UID02119DV) and a model object (_UID02119DM). OnInit must run
 * first: it initialises the view from the HttpContext and copies the database name, event
 * arguments, view status and logon id into the base class and the model. Process then opens a
 * writeable StreamContext on that DbName, gives it to the model and calls base.Process. The
 * retrieve, default, update, add, delete and user-defined handlers each send the view's entity to
 * the model and copy the result back. Update, add, default and delete commit the transaction only
 * when the result carries no exceptions, and Process rolls back on a thrown exception and closes
 * the transaction in every case. Render pulls values from the view with getValue and then lets the
 * view write the HTML.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Screen controller; every handler reads its input from _UID02119DV and writes its result,
	/// status, stage and exceptions back to it.
	/// </summary>
	public class UID02119DUI : BaseAction
    {
        /// <summary>
        /// Tag passed as the first argument of every ZZTrace call in this class.
        /// </summary>
        private const string     ZFILE_NAME       = "UID02119DC";

        /// <summary>
        /// Held as a field, so UDEF_CODE, Events and Data entries set by one handler are still
        /// present when a later handler on the same instance passes these arguments to the model.
        /// </summary>
        private XEventArgs       _XEventArgs      = new XEventArgs();
        private UID02119DM       _UID02119DM      = new UID02119DM();

        private Framework.UI.WebLookup   objWebLookup     = new Framework.UI.WebLookup();
        private Framework.UI.WebOption   objWebOption     = new Framework.UI.WebOption();
        private Framework.UI.WebCellsPanel  oWebWxfPanel  = new Framework.UI.WebCellsPanel();
        private Framework.ZZCaptions     _Captions        = new Framework.ZZCaptions();
        
        private const string             IXLELIN_EDITION      = "MIN";

        private UID02119DV               _UID02119DV      = new UID02119DV();

        public UID02119DUI()
        {
        }

        /// <summary>
        /// cDefined_Code chooses how the request is prepared: LOOKUP, PICKUP or ACTIVETAB, while
        /// any other code, such as "NEXT" from OnDelete, goes straight to the retrieve.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;

            UID02119DE oUID02119DE = _UID02119DV.Entity;

            string LOOKUP_COLUMN_NAME;
            Framework.Util.Spliter Split;

            // For LOOKUP, ZZWebOption picks the search column: an empty value searches BPN_CODE,
            // "ZZLOOKUP_ANY_COLUMN" searches a fixed column list, and any other value is used as
            // the column name itself. Each case saves the lookup text and column under panel
            // "UID02119D" so that ACTIVETAB can restore them.
            if (cDefined_Code == "LOOKUP")
            {
				if (_UID02119DV.ZZWebOption != "")
				{
	                if (_UID02119DV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
                        _XEventArgs.Data["LOOKUP_DATA"]         = _UID02119DV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"]  = _UID02119DV.ZZWebOption;

                        _UID02119DV.ZZPanels["UID02119D",  "lookup"]  =  _UID02119DV.ZZLookup;
                        _UID02119DV.ZZPanels["UID02119D",  "column"]  =  _UID02119DV.ZZWebOption;
					}
					else
					{
						// Each name is prefixed with ';', so the result starts with the separator:
						// ";BPNRTBM.BPN_CODE;BPNRTBM.ABBR_NAME;…", ending with the eighth column,
						// FORW_CODE.
						LOOKUP_COLUMN_NAME    =   "";
						LOOKUP_COLUMN_NAME    +=  ";BPNRTBM.BPN_CODE";
						LOOKUP_COLUMN_NAME    +=  ";BPNRTBM.ABBR_NAME";
						LOOKUP_COLUMN_NAME    +=  ";BPNRTBM.ALIAS_NAME";
						LOOKUP_COLUMN_NAME    +=  ";BPNRTBM.BPN_NAME01";
						LOOKUP_COLUMN_NAME    +=  ";BPNRTBM.BPN_TERM";
						LOOKUP_COLUMN_NAME    +=  ";BPNRTBM.SVIA_CODE";
						LOOKUP_COLUMN_NAME    +=  ";BPNRTBM.CCY_CODE";
						LOOKUP_COLUMN_NAME    +=  ";BPNRTBM.FORW_CODE";

                        _XEventArgs.Data["LOOKUP_DATA"]         = _UID02119DV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"]  = LOOKUP_COLUMN_NAME;

                        _UID02119DV.ZZPanels["UID02119D",  "lookup"]  =  _UID02119DV.ZZLookup;
                        // The panel keeps the marker rather than the expanded list, so after
                        // ACTIVETAB restores it into ZZWebOption, the next LOOKUP builds the list
                        // again.
                        _UID02119DV.ZZPanels["UID02119D",  "column"]  =  "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
                    _XEventArgs.Data["LOOKUP_DATA"]         = _UID02119DV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"]  = "BPN_CODE";

                    _UID02119DV.ZZPanels["UID02119D",  "lookup"]  =  _UID02119DV.ZZLookup;
                    // ZZWebOption is empty in this branch, so the panel saves an empty column
                    // while the request itself searches BPN_CODE.
                    _UID02119DV.ZZPanels["UID02119D",  "column"]  =  _UID02119DV.ZZWebOption;
	            }
        	}   
        	else if (cDefined_Code == "PICKUP")
        	{
        		// ZZEventOpts holds name=value pairs separated by '|' and is read with
        		// DecodeBase64 set, and Split() runs before any key is read from the indexer.
        		Split   =   new Framework.Util.Spliter(_UID02119DV.ZZEventOpts);
                Split.Separator     =   '|';
                Split.Separatorb    =   '=';
                Split.DecodeBase64  =   true;

                Split.Split();               

                oUID02119DE.BPN_CODE          =   Split["BPN_CODE"];

			}
            else if (cDefined_Code == "ACTIVETAB")
			{
				// Restores the lookup text, column, stage and view status that earlier requests
				// saved under panel "UID02119D".
				_UID02119DV.ZZLookup               =   _UID02119DV.ZZPanels["UID02119D", "lookup"];
				_UID02119DV.ZZWebOption            =  _UID02119DV.ZZPanels["UID02119D", "column"];
				_UID02119DV.ZZEventStage           =  _UID02119DV.ZZPanels["UID02119D", "stage"];
				oWebWxfPanel.VIEW_STATUS           =  _UID02119DV.ZZPanels.getVContexts("UID02119D", "view_status");
				

                oUID02119DE.BPN_CODE          =  _UID02119DV.ZZPanels["UID02119A", "XBPN_CODE"];
			}

			// Whichever branch ran, the key sent to the retrieve is the XBPN_CODE value stored
			// under panel "UID02119A".
			oUID02119DE.BPN_CODE            =   _UID02119DV.ZZPanels["UID02119A", "XBPN_CODE"];
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // The model receives the event arguments (UDEF_CODE plus any lookup data) together
            // with the entity, and the returned entity's DATA_STATUS_CODE and Exceptions decide
            // what happens next.
            oUID02119DE = _UID02119DM.Retrieves(_XEventArgs, oUID02119DE);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02119DE.DATA_STATUS_CODE);
    		// Traces each returned exception's Name, Logistic and Refx, then the count.
    		foreach (LogisticException objLogisticException in oUID02119DE.Exceptions)
	    	{
	    		ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objLogisticException.Name + " - " + objLogisticException.Logistic + " - " + objLogisticException.Refx);
	    	}
	    	ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02119DE.Exceptions.Count);

			ZZTrace.Debug(ZFILE_NAME, oUID02119DE.BPN_CODE);
            // For every code, only a result whose DATA_STATUS_CODE equals "Verified" replaces the
            // view's entity and copies the event status and stage into the view status and stage;
            // any other value, including the entity default "Unproven", leaves the previous entity
            // on screen.
            if (cDefined_Code == "LOOKUP")
            {
                if (oUID02119DE.DATA_STATUS_CODE == "Verified")
                {
                    _UID02119DV.Entity                 =   oUID02119DE;
                    _UID02119DV.ZZVIEW_STATUS_CODE         =   _UID02119DV.ZZEventStatus;
                    _UID02119DV.ZZVIEW_STAGEU_CODE         =   _UID02119DV.ZZEventStage;
                }
            }
            else
			{
                if (oUID02119DE.DATA_STATUS_CODE == "Verified")
                {
                    _UID02119DV.Entity                 =   oUID02119DE;
                    _UID02119DV.ZZVIEW_STATUS_CODE         =   _UID02119DV.ZZEventStatus;
                    _UID02119DV.ZZVIEW_STAGEU_CODE         =   _UID02119DV.ZZEventStage;
                }
            }
            // Always runs, so a result that is not Verified still shows its exceptions while the
            // view keeps its earlier entity.
            _UID02119DV.Exceptions  = oUID02119DE.Exceptions;
        }

        /// <summary>
        /// Asks the model for a defaulted copy of the view's entity, commits and accepts it only
        /// when it carries no exceptions, and passes its exceptions on either way; base.Trans is
        /// the same transaction Process opened.
        /// </summary>
        public override void OnDefault()
        {
            UID02119DE oUID02119DE = _UID02119DM.Default(_UID02119DV.Entity);
            if (oUID02119DE.Exceptions.Count == 0)
			{
                base.Trans.Commit();
                _UID02119DV.Entity             =  oUID02119DE;
                _UID02119DV.ZZVIEW_STATUS_CODE     =  _UID02119DV.ZZEventStatus;
                _UID02119DV.ZZVIEW_STAGEU_CODE     =  _UID02119DV.ZZEventStage;
            }
            _UID02119DV.Exceptions                 =  oUID02119DE.Exceptions;
        }

        /// <summary>
        /// Sends the edited entity to the model's Update and traces the outcome. With no exceptions
        /// it commits and accepts the returned entity; otherwise the view keeps its entity and
        /// shows the errors.
        /// </summary>
        public override void OnUpdate()
        {
        	UID02119DE  oUID02119DE    =  _UID02119DM.Update(_UID02119DV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02119DE.DATA_STATUS_CODE);
            foreach (LogisticException objLogisticException in oUID02119DE.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objLogisticException.Name + " - " + objLogisticException.Logistic + " - " + objLogisticException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02119DE.Exceptions.Count);
            if (oUID02119DE.Exceptions.Count == 0)
			{
                Trans.Commit();
                _UID02119DV.Entity             =   oUID02119DE;
                _UID02119DV.ZZVIEW_STATUS_CODE     =   _UID02119DV.ZZEventStatus;
                _UID02119DV.ZZVIEW_STAGEU_CODE     =   _UID02119DV.ZZEventStage;
            }
            _UID02119DV.Exceptions                 =   oUID02119DE.Exceptions;
        }

        /// <summary>
        /// Same flow as OnUpdate, but through the model's AddNew, so a new record is committed only
        /// when the returned entity has an empty exception list.
        /// </summary>
        public override void OnAddNew()
        {
        	UID02119DE  oUID02119DE    =   _UID02119DM.AddNew(_UID02119DV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02119DE.DATA_STATUS_CODE);
            foreach (LogisticException objLogisticException in oUID02119DE.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objLogisticException.Name + " - " + objLogisticException.Logistic + " - " + objLogisticException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02119DE.Exceptions.Count);
            if (oUID02119DE.Exceptions.Count == 0)
			{
                Trans.Commit();

                _UID02119DV.Entity                  =  oUID02119DE;
                _UID02119DV.ZZVIEW_STATUS_CODE      =  _UID02119DV.ZZEventStatus;
                _UID02119DV.ZZVIEW_STAGEU_CODE      =  _UID02119DV.ZZEventStage;
            }
            _UID02119DV.Exceptions                  =  oUID02119DE.Exceptions;
        }

        /// <summary>
        /// After a delete with no exceptions, this commits and then calls OnRetrieve("NEXT"). That
        /// code matches none of the named branches, so it retrieves by the XBPN_CODE stored under
        /// panel "UID02119A" inside the same open transaction.
        /// </summary>
        public override void OnDelete()
        {
            UID02119DE oUID02119DE = _UID02119DM.Delete(_UID02119DV.Entity);
            if (oUID02119DE.Exceptions.Count == 0)
			{
            	Trans.Commit();
            	OnRetrieve("NEXT");
            	_UID02119DV.ZZVIEW_STATUS_CODE  =  _UID02119DV.ZZEventStatus;
            	_UID02119DV.ZZVIEW_STAGEU_CODE  =  _UID02119DV.ZZEventStage;
			}
			// The delete result's exceptions replace whatever list the follow-up retrieve placed
			// on the view.
			_UID02119DV.Exceptions              =  oUID02119DE.Exceptions;
        }

        /// <summary>
        /// Runs a custom action without committing. The event arguments carry the action, the
        /// defined code, the current view status and the sender "UID02119D", and the entity and
        /// status are accepted only when no exceptions come back.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
			_XEventArgs.UDEF_CODE     =  cDefined_Code;
			_XEventArgs.Events        =  cAction_Code;
        	_XEventArgs.STATUS_CODE   =  _UID02119DV.ZZVIEW_STATUS_CODE;
        	_XEventArgs.Sender        =  "UID02119D";

	        UID02119DE       oUID02119DE      =  _UID02119DM.UserDefine(_XEventArgs, _UID02119DV.Entity);
            if (oUID02119DE.Exceptions.Count == 0)
			{
                _UID02119DV.Entity             =  oUID02119DE;
                _UID02119DV.ZZVIEW_STATUS_CODE     =  _UID02119DV.ZZEventStatus;
                _UID02119DV.ZZVIEW_STAGEU_CODE     =  _UID02119DV.ZZEventStage;

                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02119DV.Exceptions                 =  oUID02119DE.Exceptions;
        }

        /// <summary>
        /// DbName must already be set by OnInit. The model needs both the transaction and
        /// ZZLiveBlock before Initialize, and all of this happens before base.Process runs.
        /// </summary>
        public override void Process()
        {
            try
            {
            	Trans                               = new StreamContext(DbName);
            	Trans.Writeable                     = true;

                _UID02119DM.Trans                   = Trans;
                _UID02119DM.ZZLiveBlock             = _UID02119DV.ZZLiveBlock;
                _UID02119DM.Initialize();

                base.Process();

                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException objLogisticException)
            {
                // A LogisticException is shown to the user unchanged before the rollback is tried.
                _UID02119DV.Exceptions.Add(objLogisticException);
                ZZTrace.Error(ZFILE_NAME, objLogisticException);
                // A rollback failure is only traced, so the user sees the original error and not
                // the rollback error.
                try
                {
                    Trans.RollBack();
                }
                catch (Exception exc)
                {
                    ZZTrace.Error(ZFILE_NAME, exc);
                }
            }
            catch (Exception exc)
            {
                // Any other exception is wrapped as a LogisticException with sender "UID02119D",
                // name "Exception" and the original message, so the view deals with a single
                // exception type.
                _UID02119DV.Exceptions.Add(new LogisticException("UID02119D", "Exception", exc.Message));
                ZZTrace.Error(ZFILE_NAME, exc);
                try
                {
                    Trans.RollBack();
                }
                catch (Exception objRollBackException)
                {
                    ZZTrace.Error(ZFILE_NAME, objRollBackException);
                }
            }
            finally
            {
            	// Runs on success and on failure, so every path through Process ends with the
            	// transaction closed, including after a commit made by a handler.
            	Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }
        
        /// <summary>
        /// The view must initialise from the request first, because the values copied into the base
        /// class and the model come from it. setValue runs last, after those values are in place.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext)
        {
            _UID02119DV.OnInit(objHttpContext);
            base.DbName                     = _UID02119DV.DbName;
            base.ZZEventArgs                = _UID02119DV.ZZEventArgs;
            base.ZZVIEW_STATUS_CODE         = _UID02119DV.ZZVIEW_STATUS_CODE;
            _UID02119DM.ZZLOGON_ID          = _UID02119DV.ZZLOGON_ID;

            _UID02119DV.setValue();
        }

        /// <summary>
        /// getValue runs before the view renders the HTML.
        /// </summary>
        public override void Render(HtmlTextWriter objTextWriter)
        {
            _UID02119DV.getValue();
            _UID02119DV.Render(objTextWriter);
        }
    }
    
	public partial class UID02119DE
    {
        private string	_BPN_CODE = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="BPN_CODE")]
        public string BPN_CODE
        {
            get { return _BPN_CODE; }
            set { _BPN_CODE = value; }
        }

        private string	_ABBR_NAME = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ABBR_NAME")]
        public string ABBR_NAME
        {
            get { return _ABBR_NAME; }
            set { _ABBR_NAME = value; }
        }

        private string	_ALIAS_NAME = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ALIAS_NAME")]
        public string ALIAS_NAME
        {
            get { return _ALIAS_NAME; }
            set { _ALIAS_NAME = value; }
        }

        private string	_BPN_NAME01 = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="BPN_NAME01")]
        public string BPN_NAME01
        {
            get { return _BPN_NAME01; }
            set { _BPN_NAME01 = value; }
        }

        private string	_BPN_TERM = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="BPN_TERM")]
        public string BPN_TERM
        {
            get { return _BPN_TERM; }
            set { _BPN_TERM = value; }
        }

        private string	_SVIA_CODE = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="SVIA_CODE")]
        public string SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }

        private string	_CCY_CODE = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="CCY_CODE")]
        public string CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        /// <summary>
        /// The only numeric mapped column, and it is not among the eight columns in the any-column
        /// lookup list.
        /// </summary>
        private decimal	_XCHG_RATE = 0;
		[AttributeMapping(TableName="BPNRTBM", ColumnName="XCHG_RATE")]
        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }

        private string	_FORW_CODE = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="FORW_CODE")]
        public string FORW_CODE
        {
            get { return _FORW_CODE; }
            set { _FORW_CODE = value; }
        }

        /// <summary>
        /// Public field that starts as an empty list, so the handlers' Count checks work on a newly
        /// created entity; the controller copies this list straight into the view.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        

        private string   _DATA_ATVT_CODE = "";
        public string DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }

        /// <summary>
        /// Starts as "Unproven"; OnRetrieve accepts a result only when this reads "Verified".
        /// </summary>
        private string   _DATA_STATUS_CODE = "Unproven";
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        private string   _ATVT_CODE = "";
        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        private string   _P_DATA = "";
        public string P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }

        private Wxf 		_Wxf = new Wxf();
        public Wxf Wxf
        {
        	  get { return _Wxf; }
            set { _Wxf = value; }
        }
        
        /// <summary>
        /// Recomputed on each read and has no setter. For example, BPN_CODE "A1" returns the Base64
        /// form of the text "BPN_CODE=A1", which changes whenever BPN_CODE changes.
        /// </summary>
        public string PK_DATA
    	{
        	get { return  Ixlelin.Framework.Util.ZZGeneral.Base64Encoder("BPN_CODE=" + BPN_CODE) ; }
        }
        
        private string   _USECURITY_CODE1 = "";
        public string USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }

        private string   _USECURITY_CODE2 = "";
        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }

        private string   _USECURITY_CODE3 = "";
        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }

        private string   _USECURITY_CODE4 = "";
        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }

        private string   _USECURITY_CODE5 = "";
        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }

        private string   _USECURITY_CODE6 = "";
        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }

        private int       _USECURITY_RIGHT = 50;
        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }

        private string       _UZADD_DATE = "";
        public string UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }

        private string       _UZADD_USER = "";
        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }

        private string       _UZCHG_DATE = "";
        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }

        private string       _UZCHG_USER = "";
        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }

   	}
}
