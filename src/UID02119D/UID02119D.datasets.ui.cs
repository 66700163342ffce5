/*
 * Builds and renders the UID02119D web screen: a data-entry form over BPNRTBM columns plus a paged
 * grid driven by the QID02119D query. UID02119DV holds every control as a field, and OnInit must
 * run first, because it loads request state into _STATUS_DATA, creates the StreamContext that all
 * helpers share through Trans, lays out the form, appends custom fields and security captions, and
 * attaches form and grid to one Window. setValue copies control text into the UID02119DE entity,
 * and getValue copies entity values back onto the controls. Render then builds the toolbar,
 * applies the grid's filters from the panels and the quick-search text, and writes the Window's
 * HTML.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
namespace Ixlelin.UserPanel
{
	/// <summary>
	/// این کلاس برای تعریف رابط کاربری موجودیت اطلاعاتی نرم افزار تولید شده است
	/// 
	/// این کلاس به عنوان یک موجودیت شی گرا  توسط ژنراتور ایجاد شده است
	///  و زمینه های لازم را برای ایجاد تجهیزات بصری 
	/// در رابط کاربری در اختیار برنامه نویس قرار می دهد 
	/// Trace : Algorithm
	/// Created : 2018-01-13 23:50:20
	/// NameSpace : Ixlelin.UserPanel
	/// Class : UID02119DV
	/// UQL_CODE : QID02119D
	/// UID_CODE : UID02119D
	/// </summary>
	public class UID02119DV
	{
		/// <summary>
		/// Source name passed to the ZZTrace calls made from this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02119DV";
		/// <summary>
		/// Edition code given to the grid panel as ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";
		private XForm oXForm = null;
		private WebPanels objWebPanels = new WebPanels();
		private XEventArgs objXEventArgs = new XEventArgs();
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Shared StreamContext; null until OnInit creates it from DbName, after which the same
		/// instance is handed to the converter, permissions, setting, lookup, option, dependency,
		/// custom-field, window, toolbar and grid objects.
		/// </summary>
		private StreamContext Trans = null;
		/// <summary>
		/// Request status values; OnInit loads it from the HttpContext and seeds ZZXUID_CODE and
		/// ZZUSQL_CODE, and Render writes the view status and stage back and gives the whole object
		/// to the window.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus();
		private WebLookup _WebLookup = new WebLookup();
		private WebOption _WebOption = new WebOption();
		private Window oWindow = new Window();
		private WebBTNS objWebBTNS = new WebBTNS();
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		/// <summary>
		/// Captions for the six security codes, the security right, the stage and the UZADD/UZCHG
		/// date and user; OnInit places them on the form only after the SECURITY_CODE access check
		/// succeeds, while getValue fills their text either way.
		/// </summary>
		private WebCaption objBPNRTBM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objBPNRTBM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objBPNRTBM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objBPNRTBM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objBPNRTBM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objBPNRTBM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objBPNRTBM_UZADD_DATE = new WebCaption();
		private WebCaption objBPNRTBM_UZADD_USER = new WebCaption();
		private WebCaption objBPNRTBM_UZCHG_DATE = new WebCaption();
		private WebCaption objBPNRTBM_UZCHG_USER = new WebCaption();
		private WebCaption objBPNRTBM_USECURITY_RIGHT = new WebCaption();
		private WebCaption objBPNRTBM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Registered in OnInit with STATUS_CODE HIDDEN and Index 102002, for every user.
		/// </summary>
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		private WebCaption objBPNRTBM_XUID_CODE = new WebCaption();
		private WebTextBox objBPNRTBM_BPN_CODE = new WebTextBox();
		private WebTextBox objBPNRTBM_ABBR_NAME = new WebTextBox();
		private WebTextBox objBPNRTBM_ALIAS_NAME = new WebTextBox();
		private WebTextBox objBPNRTBM_BPN_NAME01 = new WebTextBox();
		private WebTextBox objBPNRTBM_BPN_TERM = new WebTextBox();
		/// <summary>
		/// Each lookup text box has a paired WebBrowser field; OnInit links the two through the
		/// box's Browser property.
		/// </summary>
		private WebBrowser objBPNRTBM_BPN_TERMBrw = new WebBrowser();
		private WebTextBox objBPNRTBM_SVIA_CODE = new WebTextBox();
		private WebBrowser objBPNRTBM_SVIA_CODEBrw = new WebBrowser();
		private WebTextBox objBPNRTBM_CCY_CODE = new WebTextBox();
		private WebBrowser objBPNRTBM_CCY_CODEBrw = new WebBrowser();
		private WebFloatBox objBPNRTBM_XCHG_RATE = new WebFloatBox();
		private WebTextBox objBPNRTBM_FORW_CODE = new WebTextBox();
		private WebBrowser objBPNRTBM_FORW_CODEBrw = new WebBrowser();

		/// <summary>
		/// Controls built from custom-field rows in OnInit; each is also added to the form, and
		/// this list keeps them reachable after the loop ends.
		/// </summary>
		private List<AComponent> _ZZCDFElect = new List<AComponent>();
		/// <summary>
		/// Error list that Render hands, as the same object, to the window before rendering.
		/// </summary>
		public List<Dot.StreamObject.LogisticException> Exceptions = new List<Dot.StreamObject.LogisticException>();

		private string _ATVT_CODE = "";
		private string UID_CODE="UID02119D";
		private string _DbName = "";
		/// <summary>
		/// Starts as NONE and is exposed through the DATA_STATUS_CODE property.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";
		private string _LOGON_LANG = "";
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";
		private XConvert _Convert = new XConvert();
		private ZZCaptions _Captions = new ZZCaptions();

		/// <summary>
		/// Entity the controls are copied to and from; it can be replaced through the Entity
		/// property, and Render reads its DATA_STATUS_CODE and PK_DATA.
		/// </summary>
		private UID02119DE _UID02119DEntity = new UID02119DE();

		public UID02119DV()
		{

		}

		/// <summary>
		/// Copies each editable control's text into the entity through XConvert: XCHG_RATE through
		/// ToDecimal, the other eight through ToString. The controls are the ones OnInit registers
		/// with the form and window, so call this after OnInit.
		/// </summary>
		public void setValue()
		{
			_UID02119DEntity.BPN_CODE = _Convert.ToString( objBPNRTBM_BPN_CODE.Text );
			// On a request whose IsPostBack status is empty, a non-empty lnk_BPNRTBM_BPN_CODE
			// request value replaces the text-box value: text box "A" with link value "B" gives
			// BPN_CODE "B", while an empty link value leaves "A". On any other request the text
			// box value stays.
			if (_STATUS_DATA["IsPostBack"] == "") 
			{
				if (ZZGeneral.XRequest("lnk_BPNRTBM_BPN_CODE") != "")
				{
					_UID02119DEntity.BPN_CODE = ZZGeneral.XRequest("lnk_BPNRTBM_BPN_CODE");
				}
			}
			_UID02119DEntity.ABBR_NAME = _Convert.ToString( objBPNRTBM_ABBR_NAME.Text );
			_UID02119DEntity.ALIAS_NAME = _Convert.ToString( objBPNRTBM_ALIAS_NAME.Text );
			_UID02119DEntity.BPN_NAME01 = _Convert.ToString( objBPNRTBM_BPN_NAME01.Text );
			_UID02119DEntity.BPN_TERM = _Convert.ToString( objBPNRTBM_BPN_TERM.Text );
			_UID02119DEntity.SVIA_CODE = _Convert.ToString( objBPNRTBM_SVIA_CODE.Text );
			_UID02119DEntity.CCY_CODE = _Convert.ToString( objBPNRTBM_CCY_CODE.Text );
			_UID02119DEntity.XCHG_RATE = _Convert.ToDecimal( objBPNRTBM_XCHG_RATE.Text );
			_UID02119DEntity.FORW_CODE = _Convert.ToString( objBPNRTBM_FORW_CODE.Text );
		}
		/// <summary>
		/// Reverse of setValue for the nine editable fields, turning each into text through
		/// ToString so the decimal XCHG_RATE is displayed as a string; it also fills the security,
		/// stage-free UZADD/UZCHG and right captions straight from the entity, whether or not
		/// OnInit placed them on the form.
		/// </summary>
		public void getValue()
		{
			objBPNRTBM_BPN_CODE.Text = _Convert.ToString( _UID02119DEntity.BPN_CODE );
			objBPNRTBM_ABBR_NAME.Text = _Convert.ToString( _UID02119DEntity.ABBR_NAME );
			objBPNRTBM_ALIAS_NAME.Text = _Convert.ToString( _UID02119DEntity.ALIAS_NAME );
			objBPNRTBM_BPN_NAME01.Text = _Convert.ToString( _UID02119DEntity.BPN_NAME01 );
			objBPNRTBM_BPN_TERM.Text = _Convert.ToString( _UID02119DEntity.BPN_TERM );
			objBPNRTBM_SVIA_CODE.Text = _Convert.ToString( _UID02119DEntity.SVIA_CODE );
			objBPNRTBM_CCY_CODE.Text = _Convert.ToString( _UID02119DEntity.CCY_CODE );
			objBPNRTBM_XCHG_RATE.Text = _Convert.ToString( _UID02119DEntity.XCHG_RATE );
			objBPNRTBM_FORW_CODE.Text = _Convert.ToString( _UID02119DEntity.FORW_CODE );
			objBPNRTBM_USECURITY_CODE1.Text = _UID02119DEntity.USECURITY_CODE1;
			objBPNRTBM_USECURITY_CODE2.Text = _UID02119DEntity.USECURITY_CODE2;
			objBPNRTBM_USECURITY_CODE3.Text = _UID02119DEntity.USECURITY_CODE3;
			objBPNRTBM_USECURITY_CODE4.Text = _UID02119DEntity.USECURITY_CODE4;
			objBPNRTBM_USECURITY_CODE5.Text = _UID02119DEntity.USECURITY_CODE5;
			objBPNRTBM_USECURITY_CODE6.Text = _UID02119DEntity.USECURITY_CODE6;
			objBPNRTBM_USECURITY_RIGHT.Text = _UID02119DEntity.USECURITY_RIGHT.ToString();
			objBPNRTBM_UZADD_DATE.Text = _UID02119DEntity.UZADD_DATE;
			objBPNRTBM_UZADD_USER.Text = _UID02119DEntity.UZADD_USER;
			objBPNRTBM_UZCHG_DATE.Text = _UID02119DEntity.UZCHG_DATE;
			objBPNRTBM_UZCHG_USER.Text = _UID02119DEntity.UZCHG_USER;
		}
		/// <summary>
		/// Builds the whole screen for one request, and its order matters: DbName, ZZLiveBlock and
		/// Trans are set before the helpers that copy them, captions are loaded before the first
		/// Caption lookup, every control is on the form before the form goes to the window, and the
		/// window's own OnInit runs last.
		/// </summary>
		public void OnInit(System.Web.HttpContext objHttpContext)
		{
			UID_CODE = "UID02119D";
			// DbName comes from ZZGeneral here, overwriting any value assigned through the DbName
			// property before OnInit.
			DbName = ZZGeneral.DbName();
			_STATUS_DATA.OnInit(objHttpContext);
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02119D";
			// These values are read only after _STATUS_DATA has loaded the request;
			// ZZVIEW_STATUS_CODE and ZZVIEW_STAGEU_CODE are the keys Render writes back at the
			// end.
			ZZEventOpts =_STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock =_STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG =_STATUS_DATA["LOGON_LANG"];
			ZZEventStatus =_STATUS_DATA["ZZEventStatus"];
			ZZEventStage =_STATUS_DATA["ZZEventStage"];
			ZZEventArgs =_STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE =_STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE =_STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
			XLiveManagement objXLiveManagement = XLiveManagement.getInstance();
			objXLiveManagement.DbName = DbName;
        	// The logon id comes from the live block named by ZZLiveBlock; the logon language is
        	// taken from there only when the status data left it empty, so a language in the
        	// status data takes precedence.
        	ZZLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
        	if (LOGON_LANG == "")
        	{
        		LOGON_LANG = objXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
        	}        	
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			// A fresh ZZCaptions replaces the one created with the field so that it gets this
			// request's DbName; LoadCaption runs further down, before any Caption lookup.
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;
			// dbTab builds the panel set for this UID_CODE and replaces objWebPanels, so a value
			// assigned through ZZPanels before OnInit does not survive.
			dbTab objdbTab = new dbTab();
			objdbTab.UID_CODE = UID_CODE;
			objdbTab.Trans = Trans;
			objdbTab.Create();
			objWebPanels = objdbTab.Panels;
			oWindow.AddPanels(objWebPanels);			
			oWindow.Trans = Trans; 
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			//-------------------------------------------------------------------
			ZZSetting objZZSetting = new ZZSetting();
			objZZSetting.Trans = this.Trans;
			//-------------------------	Quick_Search	-------------------------
			_Captions.LoadCaption();
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			// When getBoolean returns true for ZZLOOKUP_ANY_COLUMN, an any-column choice is added
			// first and the option's STATUS_CODE and VIEW_STAGEU_CODE become HIDDEN instead of
			// VIEW.
			bool ZZLOOKUP_ANY_COLUMN_YES = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
			if(ZZLOOKUP_ANY_COLUMN_YES)
			{
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
				this._WebOption.STATUS_CODE  = "HIDDEN";
				this._WebOption.VIEW_STAGEU_CODE  = "HIDDEN";
			}
			// Each option key is a table.column name; Render passes the chosen key unchanged to
			// AddXWhereClause as the column to filter on.
			_WebOption.Add("BPNRTBM.BPN_CODE", _Captions.Caption(UID_CODE, "lbl_BPN_CODE"));
			_WebOption.Add("BPNRTBM.ABBR_NAME", _Captions.Caption(UID_CODE, "lbl_ABBR_NAME"));
			_WebOption.Add("BPNRTBM.ALIAS_NAME", _Captions.Caption(UID_CODE, "lbl_ALIAS_NAME"));
			_WebOption.Add("BPNRTBM.BPN_NAME01", _Captions.Caption(UID_CODE, "lbl_BPN_NAME01"));
			_WebOption.Add("BPNRTBM.BPN_TERM", _Captions.Caption(UID_CODE, "lbl_BPN_TERM"));
			_WebOption.Add("BPNRTBM.SVIA_CODE", _Captions.Caption(UID_CODE, "lbl_SVIA_CODE"));
			_WebOption.Add("BPNRTBM.CCY_CODE", _Captions.Caption(UID_CODE, "lbl_CCY_CODE"));
			_WebOption.Add("BPNRTBM.FORW_CODE", _Captions.Caption(UID_CODE, "lbl_FORW_CODE"));
			// The lookup uses QDD02119D and the option list above; its Text and the option's Text
			// are what ZZLookup and ZZWebOption expose, and Render reads both.
			_WebLookup.UGET_CODE = "QDD02119D";
			_WebLookup.Trans = this.Trans;
			_WebLookup.DbName = this.DbName;
			_WebLookup.XWebOption = _WebOption;
			//-------------------------	Quick_Search	-------------------------
			//-------------------------	ZZCDF	-------------------------------
			XOption objXOption = new XOption();
			objXOption.UID_CODE = this.UID_CODE;
			objXOption.Trans = this.Trans;
			//-------------------------	XDepend	-------------------------------
			XDepend objXDepend = new XDepend();
			objXDepend.UID_CODE = this.UID_CODE;
			objXDepend.Trans = this.Trans;
			//-------------------------	ZZCDFs	-------------------------------
			ZZCDF objZZCDF = new ZZCDF();
			// Custom-field definitions are loaded later by objZZCDF.Process(), after all fixed
			// controls are on the form.
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;
			//-------------------------------------------------------------------
			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = this.DbName;
			//-------------------------	BPN_CODE	-------------------------------
			objBPNRTBM_BPN_CODE.Name = "Txt_BPNRTBM_BPN_CODE";
			// The fixed boxes share one pattern: Name, Length, Caption, an Index that orders them,
			// then AddObject. These first four are 8, 12, 20 and 40 long, with Index stepping by
			// 1000 from 102000 to 105000.
			objBPNRTBM_BPN_CODE.OnBlurEvents = ""; 
			objBPNRTBM_BPN_CODE.Length = 8;
			objBPNRTBM_BPN_CODE.Height = 0;
			objBPNRTBM_BPN_CODE.Decimal_Point = 0;
			objBPNRTBM_BPN_CODE.STATUS_CODE = "";
			objBPNRTBM_BPN_CODE.Compulsory = false;
			objBPNRTBM_BPN_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_BPN_CODE");
			objBPNRTBM_BPN_CODE.COLSPAN = 1;
			objBPNRTBM_BPN_CODE.ROWSPAN = 1;
			objBPNRTBM_BPN_CODE.Index = 102000;
			objBPNRTBM_BPN_CODE.NEW_LINE = true;
			objBPNRTBM_BPN_CODE.NEW_CELL = true;
			objBPNRTBM_BPN_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objBPNRTBM_BPN_CODE);
			//-------------------------	ABBR_NAME	-------------------------------
			objBPNRTBM_ABBR_NAME.Name = "Txt_BPNRTBM_ABBR_NAME";
			objBPNRTBM_ABBR_NAME.OnBlurEvents = ""; 
			objBPNRTBM_ABBR_NAME.Length = 12;
			objBPNRTBM_ABBR_NAME.Height = 0;
			objBPNRTBM_ABBR_NAME.Decimal_Point = 0;
			objBPNRTBM_ABBR_NAME.STATUS_CODE = "";
			objBPNRTBM_ABBR_NAME.Compulsory = false;
			objBPNRTBM_ABBR_NAME.Caption = _Captions.Caption(UID_CODE, "lbl_ABBR_NAME");
			objBPNRTBM_ABBR_NAME.COLSPAN = 1;
			objBPNRTBM_ABBR_NAME.ROWSPAN = 1;
			objBPNRTBM_ABBR_NAME.Index = 103000;
			objBPNRTBM_ABBR_NAME.NEW_LINE = true;
			objBPNRTBM_ABBR_NAME.NEW_CELL = true;
			objBPNRTBM_ABBR_NAME.LINE_REVEAL = false;
			oXForm.AddObject(objBPNRTBM_ABBR_NAME);
			//-------------------------	ALIAS_NAME	-------------------------------
			objBPNRTBM_ALIAS_NAME.Name = "Txt_BPNRTBM_ALIAS_NAME";
			objBPNRTBM_ALIAS_NAME.OnBlurEvents = ""; 
			objBPNRTBM_ALIAS_NAME.Length = 20;
			objBPNRTBM_ALIAS_NAME.Height = 0;
			objBPNRTBM_ALIAS_NAME.Decimal_Point = 0;
			objBPNRTBM_ALIAS_NAME.STATUS_CODE = "";
			objBPNRTBM_ALIAS_NAME.Compulsory = false;
			objBPNRTBM_ALIAS_NAME.Caption = _Captions.Caption(UID_CODE, "lbl_ALIAS_NAME");
			objBPNRTBM_ALIAS_NAME.COLSPAN = 1;
			objBPNRTBM_ALIAS_NAME.ROWSPAN = 1;
			objBPNRTBM_ALIAS_NAME.Index = 104000;
			objBPNRTBM_ALIAS_NAME.NEW_LINE = true;
			objBPNRTBM_ALIAS_NAME.NEW_CELL = true;
			objBPNRTBM_ALIAS_NAME.LINE_REVEAL = false;
			oXForm.AddObject(objBPNRTBM_ALIAS_NAME);
			//-------------------------	BPN_NAME01	-------------------------------
			objBPNRTBM_BPN_NAME01.Name = "Txt_BPNRTBM_BPN_NAME01";
			objBPNRTBM_BPN_NAME01.OnBlurEvents = ""; 
			objBPNRTBM_BPN_NAME01.Length = 40;
			objBPNRTBM_BPN_NAME01.Height = 0;
			objBPNRTBM_BPN_NAME01.Decimal_Point = 0;
			objBPNRTBM_BPN_NAME01.STATUS_CODE = "";
			objBPNRTBM_BPN_NAME01.Compulsory = false;
			objBPNRTBM_BPN_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_BPN_NAME01");
			objBPNRTBM_BPN_NAME01.COLSPAN = 1;
			objBPNRTBM_BPN_NAME01.ROWSPAN = 1;
			objBPNRTBM_BPN_NAME01.Index = 105000;
			objBPNRTBM_BPN_NAME01.NEW_LINE = true;
			objBPNRTBM_BPN_NAME01.NEW_CELL = true;
			objBPNRTBM_BPN_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objBPNRTBM_BPN_NAME01);
			//-------------------------	BPN_TERM	-------------------------------
			objBPNRTBM_BPN_TERM.Name = "Txt_BPNRTBM_BPN_TERM";
			objBPNRTBM_BPN_TERM.OnBlurEvents = ""; 
			objBPNRTBM_BPN_TERM.Length = 8;
			objBPNRTBM_BPN_TERM.Height = 0;
			objBPNRTBM_BPN_TERM.Decimal_Point = 0;
			// From BPN_TERM onward the boxes carry STATUS_CODE ADDNEW,UPDATE, while the four above
			// carry an empty code; BPN_TERM is also the only fixed box with LINE_REVEAL true.
			objBPNRTBM_BPN_TERM.STATUS_CODE = "ADDNEW,UPDATE";
			objBPNRTBM_BPN_TERM.Compulsory = false;
			objBPNRTBM_BPN_TERM.Caption = _Captions.Caption(UID_CODE, "lbl_BPN_TERM");
			objBPNRTBM_BPN_TERM.COLSPAN = 1;
			objBPNRTBM_BPN_TERM.ROWSPAN = 1;
			objBPNRTBM_BPN_TERM.Index = 109000;
			objBPNRTBM_BPN_TERM.NEW_LINE = true;
			objBPNRTBM_BPN_TERM.NEW_CELL = true;
			objBPNRTBM_BPN_TERM.LINE_REVEAL = true;
			oXForm.AddObject(objBPNRTBM_BPN_TERM);
			// The browser is linked after AddObject; its UGET_CODE and ACTIVE_FIELD define the
			// lookup, and the blur script names the same UGET_CODE and this box's Name, so
			// renaming either means editing the script string as well.
			objBPNRTBM_BPN_TERM.Browser = objBPNRTBM_BPN_TERMBrw;
				objBPNRTBM_BPN_TERMBrw.UGET_CODE = "PAY_CODE";
				objBPNRTBM_BPN_TERMBrw.Data_Viewer = "";
				objBPNRTBM_BPN_TERMBrw.ACTIVE_FIELD = "PMTCDTM.PMT_CODE";
			// Replaces the empty OnBlurEvents set at the top of this block with a RefreshData call
			// in XREF mode for this box.
			objBPNRTBM_BPN_TERM.OnBlurEvents = "RefreshData('PAY_CODE','XREF','Txt_BPNRTBM_BPN_TERM');";
			objBPNRTBM_BPN_TERM.UGET_CODE = "PAY_CODE";
			//-------------------------	SVIA_CODE	-------------------------------
			objBPNRTBM_SVIA_CODE.Name = "Txt_BPNRTBM_SVIA_CODE";
			objBPNRTBM_SVIA_CODE.OnBlurEvents = ""; 
			objBPNRTBM_SVIA_CODE.Length = 8;
			objBPNRTBM_SVIA_CODE.Height = 0;
			objBPNRTBM_SVIA_CODE.Decimal_Point = 0;
			objBPNRTBM_SVIA_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objBPNRTBM_SVIA_CODE.Compulsory = false;
			objBPNRTBM_SVIA_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_SVIA_CODE");
			objBPNRTBM_SVIA_CODE.COLSPAN = 1;
			objBPNRTBM_SVIA_CODE.ROWSPAN = 1;
			objBPNRTBM_SVIA_CODE.Index = 110000;
			objBPNRTBM_SVIA_CODE.NEW_LINE = true;
			objBPNRTBM_SVIA_CODE.NEW_CELL = true;
			objBPNRTBM_SVIA_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objBPNRTBM_SVIA_CODE);
			objBPNRTBM_SVIA_CODE.Browser = objBPNRTBM_SVIA_CODEBrw;
				objBPNRTBM_SVIA_CODEBrw.UGET_CODE = "SVIA_CODE";
				objBPNRTBM_SVIA_CODEBrw.Data_Viewer = "";
				objBPNRTBM_SVIA_CODEBrw.ACTIVE_FIELD = "SVIATBM.SVIA_CODE";
			objBPNRTBM_SVIA_CODE.OnBlurEvents = "RefreshData('SVIA_CODE','XREF','Txt_BPNRTBM_SVIA_CODE');";
			objBPNRTBM_SVIA_CODE.UGET_CODE = "SVIA_CODE";
			//-------------------------	CCY_CODE	-------------------------------
			objBPNRTBM_CCY_CODE.Name = "Txt_BPNRTBM_CCY_CODE";
			objBPNRTBM_CCY_CODE.OnBlurEvents = ""; 
			objBPNRTBM_CCY_CODE.Length = 3;
			objBPNRTBM_CCY_CODE.Height = 0;
			objBPNRTBM_CCY_CODE.Decimal_Point = 0;
			objBPNRTBM_CCY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objBPNRTBM_CCY_CODE.Compulsory = false;
			objBPNRTBM_CCY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CCY_CODE");
			objBPNRTBM_CCY_CODE.COLSPAN = 1;
			objBPNRTBM_CCY_CODE.ROWSPAN = 1;
			objBPNRTBM_CCY_CODE.Index = 111000;
			objBPNRTBM_CCY_CODE.NEW_LINE = true;
			objBPNRTBM_CCY_CODE.NEW_CELL = true;
			objBPNRTBM_CCY_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objBPNRTBM_CCY_CODE);
			objBPNRTBM_CCY_CODE.Browser = objBPNRTBM_CCY_CODEBrw;
				objBPNRTBM_CCY_CODEBrw.UGET_CODE = "BXD20314A";
				objBPNRTBM_CCY_CODEBrw.Data_Viewer = "";
				objBPNRTBM_CCY_CODEBrw.ACTIVE_FIELD = "CCYRTBM.CCY_CODE";
			objBPNRTBM_CCY_CODE.OnBlurEvents = "RefreshData('BXD20314A','XREF','Txt_BPNRTBM_CCY_CODE');";
			objBPNRTBM_CCY_CODE.OnBlurEvents = "RefreshData('BXD20314A','VIEW','Txt_BPNRTBM_CCY_CODE');";
			objBPNRTBM_CCY_CODE.UGET_CODE = "BXD20314A";
			//-------------------------	XCHG_RATE	-------------------------------
			objBPNRTBM_XCHG_RATE.Name = "Txt_BPNRTBM_XCHG_RATE";
			objBPNRTBM_XCHG_RATE.OnBlurEvents = ""; 
			// Length 15 with Decimal_Point 7 makes XCHG_RATE the only fixed box with decimals, in
			// line with the ToDecimal conversion in setValue.
			objBPNRTBM_XCHG_RATE.Length = 15;
			objBPNRTBM_XCHG_RATE.Height = 0;
			objBPNRTBM_XCHG_RATE.Decimal_Point = 7;
			objBPNRTBM_XCHG_RATE.STATUS_CODE = "ADDNEW,UPDATE";
			objBPNRTBM_XCHG_RATE.Compulsory = false;
			objBPNRTBM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE, "lbl_XCHG_RATE");
			objBPNRTBM_XCHG_RATE.COLSPAN = 1;
			objBPNRTBM_XCHG_RATE.ROWSPAN = 1;
			objBPNRTBM_XCHG_RATE.Index = 112000;
			objBPNRTBM_XCHG_RATE.NEW_LINE = true;
			objBPNRTBM_XCHG_RATE.NEW_CELL = true;
			objBPNRTBM_XCHG_RATE.LINE_REVEAL = false;
			oXForm.AddObject(objBPNRTBM_XCHG_RATE);
			//-------------------------	FORW_CODE	-------------------------------
			objBPNRTBM_FORW_CODE.Name = "Txt_BPNRTBM_FORW_CODE";
			objBPNRTBM_FORW_CODE.OnBlurEvents = ""; 
			objBPNRTBM_FORW_CODE.Length = 8;
			objBPNRTBM_FORW_CODE.Height = 0;
			objBPNRTBM_FORW_CODE.Decimal_Point = 0;
			objBPNRTBM_FORW_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objBPNRTBM_FORW_CODE.Compulsory = false;
			objBPNRTBM_FORW_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_FORW_CODE");
			objBPNRTBM_FORW_CODE.COLSPAN = 1;
			objBPNRTBM_FORW_CODE.ROWSPAN = 1;
			objBPNRTBM_FORW_CODE.Index = 113000;
			objBPNRTBM_FORW_CODE.NEW_LINE = true;
			objBPNRTBM_FORW_CODE.NEW_CELL = true;
			objBPNRTBM_FORW_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objBPNRTBM_FORW_CODE);
			objBPNRTBM_FORW_CODE.Browser = objBPNRTBM_FORW_CODEBrw;
				objBPNRTBM_FORW_CODEBrw.UGET_CODE = "FORW_CODE";
				objBPNRTBM_FORW_CODEBrw.Data_Viewer = "";
				objBPNRTBM_FORW_CODEBrw.ACTIVE_FIELD = "FORWTBM.FORW_CODE";
			objBPNRTBM_FORW_CODE.OnBlurEvents = "RefreshData('FORW_CODE','XREF','Txt_BPNRTBM_FORW_CODE');";
			objBPNRTBM_FORW_CODE.UGET_CODE = "FORW_CODE";
			//-------------------------------------------------------------------
			objZZCDF.Process();
			// objZZCDF.Process() loads the custom-field rows, so it has to run before ZZCDFS is
			// enumerated here.
			AComponent objAComponent;
			foreach(VContexts row in objZZCDF.ZZCDFS)
			{
				//-----------------
				if(row.getValue("CDF_TP_CODE") == "D")
				{
					// CDF_TP_CODE D gives a date box, L a check box, N a float box, and any other
					// code, empty included, a text box.
					objAComponent = new WebDateBox();
				}
				//-----------------
				else if(row.getValue("CDF_TP_CODE") == "L")
				{
					objAComponent = new WebCheckBox();
				}
				//-----------------
				else if(row.getValue("CDF_TP_CODE") == "N")
				{
					objAComponent = new WebFloatBox();
				}
				//-----------------
				else
				{
					objAComponent = new WebTextBox();
				}
				//-----------------
				objAComponent.Name = "Txt_CDF_" + row.getValue("CDF_CODE");
				// Each control is named Txt_CDF_ plus CDF_CODE, e.g. CDF_CODE A1 gives Txt_CDF_A1,
				// so two rows with the same code produce two controls with the same Name.
				objAComponent.Length = row.getInteger("CDF_LENGTH");
				objAComponent.Height = 1;
				objAComponent.Decimal_Point = row.getInteger("DECIMAL_POINT");
				objAComponent.STATUS_CODE =  row.getValue("STATUS_CODE");
				// Compulsory is the inverse of COLUMN_NULLABLE, so a non-nullable column becomes a
				// required field.
				objAComponent.Compulsory =  !row.getBoolean("COLUMN_NULLABLE");
				// A non-empty LABEL_ID is looked up as a caption for this screen; otherwise the
				// row's CDF_NAME01 is shown as it is.
				if(row.getValue("LABEL_ID") != "")
				{
					objAComponent.Caption = _Captions.Caption(UID_CODE, row.getValue("LABEL_ID"));
				}
				else
				{
					objAComponent.Caption = row.getValue("CDF_NAME01");
				}
				objAComponent.COLSPAN = 1;
				objAComponent.ROWSPAN = 1;
				// ORDINAL places each custom field among the fixed boxes, whose Index values run
				// from 102000 to 113000.
				objAComponent.Index = row.getInteger("ORDINAL");
				objAComponent.NEW_LINE = true;
				objAComponent.NEW_CELL = true;
				objAComponent.LINE_REVEAL = false;
				_ZZCDFElect.Add(objAComponent);
				oXForm.AddObject(objAComponent);
			}

			// Security and UZADD/UZCHG captions are attached with AuthObject only when AccessRight
			// grants SECURITY_CODE to the logged-on id; NEW_LINE is set true on codes 1, 3 and 5,
			// on the right, UZADD_DATE and UZCHG_DATE, and false on the stage caption.
			if(_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
			{
				objBPNRTBM_USECURITY_CODE1.NEW_LINE = true;
				objBPNRTBM_USECURITY_CODE1.Name = "Txt_BPNRTBM_USECURITY_CODE1";
				objBPNRTBM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
				oXForm.AuthObject(objBPNRTBM_USECURITY_CODE1);
				objBPNRTBM_USECURITY_CODE2.Name = "Txt_BPNRTBM_USECURITY_CODE2";
				objBPNRTBM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
				oXForm.AuthObject(objBPNRTBM_USECURITY_CODE2);
				objBPNRTBM_USECURITY_CODE3.NEW_LINE = true;
				objBPNRTBM_USECURITY_CODE3.Name = "Txt_BPNRTBM_USECURITY_CODE3";
				objBPNRTBM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
				oXForm.AuthObject(objBPNRTBM_USECURITY_CODE3);
				objBPNRTBM_USECURITY_CODE4.Name = "Txt_BPNRTBM_USECURITY_CODE4";
				objBPNRTBM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
				oXForm.AuthObject(objBPNRTBM_USECURITY_CODE4);
				objBPNRTBM_USECURITY_CODE5.NEW_LINE = true;
				objBPNRTBM_USECURITY_CODE5.Name = "Txt_BPNRTBM_USECURITY_CODE5";
				objBPNRTBM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
				oXForm.AuthObject(objBPNRTBM_USECURITY_CODE5);
				objBPNRTBM_USECURITY_CODE6.Name = "Txt_BPNRTBM_USECURITY_CODE6";
				objBPNRTBM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
				oXForm.AuthObject(objBPNRTBM_USECURITY_CODE6);
				objBPNRTBM_USECURITY_RIGHT.NEW_LINE = true;
				objBPNRTBM_USECURITY_RIGHT.Name = "Txt_BPNRTBM_USECURITY_RIGHT";
				objBPNRTBM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objBPNRTBM_USECURITY_RIGHT);
				objBPNRTBM_USTAGE_CODE.NEW_LINE = false;
				objBPNRTBM_USTAGE_CODE.Name = "Txt_BPNRTBM_USTAGE_CODE";
				objBPNRTBM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
				oXForm.AuthObject(objBPNRTBM_USTAGE_CODE);
				objBPNRTBM_UZADD_DATE.NEW_LINE = true;
				objBPNRTBM_UZADD_DATE.Name = "Txt_BPNRTBM_UZADD_DATE";
				objBPNRTBM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
				oXForm.AuthObject(objBPNRTBM_UZADD_DATE);
				objBPNRTBM_UZADD_USER.Name = "Txt_BPNRTBM_UZADD_USER";
				objBPNRTBM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
				oXForm.AuthObject(objBPNRTBM_UZADD_USER);
				objBPNRTBM_UZCHG_DATE.NEW_LINE = true;
				objBPNRTBM_UZCHG_DATE.Name = "Txt_BPNRTBM_UZCHG_DATE";
				objBPNRTBM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
				oXForm.AuthObject(objBPNRTBM_UZCHG_DATE);
				objBPNRTBM_UZCHG_USER.Name = "Txt_BPNRTBM_UZCHG_USER";
				objBPNRTBM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
				oXForm.AuthObject(objBPNRTBM_UZCHG_USER);
			}

			// The hidden box is added with AddObject for every user, and the XUID caption, whose
			// Text is UID_CODE, is added with AuthObject outside the permission check.
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			objBPNRTBM_XUID_CODE.NEW_LINE = true;
			objBPNRTBM_XUID_CODE.Name = "Txt_BPNRTBM_XUID_CODE";
			objBPNRTBM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			objBPNRTBM_XUID_CODE.Text = UID_CODE;
			oXForm.AuthObject(objBPNRTBM_XUID_CODE);
			// Dependencies are processed and attached only after every fixed and custom control is
			// on the form.
			objXDepend.Process();
			oXForm.AddXDepend(objXDepend.Depends);
			//-------------------------------------------------------------------
			oWindow.AddWebForm(oXForm);
			//-------------------------------------------------------------------
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			// Grid panel for QID02119D in VIEW status, 15 rows per page; its OnInit gets the
			// request context before WxfLook_Up is set, and it is added to the window only when
			// USQL_CODE is non-empty.
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02119D";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			if(_WebCellsPanel.USQL_CODE != "")
			{
				oWindow.AddWxfPanel(_WebCellsPanel);
			}
			// The window's OnInit comes last, after the form and the grid panel have been added to
			// it.
			oWindow.DbName = DbName;
			oWindow.OnInit(objHttpContext);
		}
		/// <summary>
		/// Produces the screen's HTML and needs OnInit to have run, since it uses Trans, the
		/// window, the panels and the grid. It builds the toolbar from the entity's
		/// DATA_STATUS_CODE, stores the view status and stage, applies the grid filters, processes
		/// the grid and renders the window.
		/// </summary>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			// Records the grid's view status and the current stage on this screen's panel entries.
			objWebPanels.setValue( "UID02119D", "view_status", _WebCellsPanel.VIEW_STATUS );
			objWebPanels["UID02119D", "stage"] = ZZVIEW_STAGEU_CODE;
			// dbToolbar with BTNS_CODE UPDATE_ONE; supplies the buttons that AddToolBar puts on
			// the window.
			dbToolbar objBTNS = new dbToolbar();
			objBTNS.BTNS_CODE = "UPDATE_ONE;";
			objBTNS.UID_CODE = UID_CODE;
			objBTNS.Trans = Trans;
			objBTNS.DATA_STATUS_CODE = _UID02119DEntity.DATA_STATUS_CODE;
			objBTNS.Process();
			objWebBTNS = objBTNS.XWebBTNS;
			
			// Function and print button sets are processed with the same UID_CODE, Trans and
			// entity DATA_STATUS_CODE as the toolbar.
			ZZBTNS objFUNS = new ZZBTNS();
			objFUNS.BTNS_CODE = "UID02119D_FUNS;Basic_VFS";
			objFUNS.UID_CODE = UID_CODE;
			objFUNS.BTN_CLASS_CODE = "FUNS";
			objFUNS.Trans = Trans;
			objFUNS.DATA_STATUS_CODE = _UID02119DEntity.DATA_STATUS_CODE;
			objFUNS.Process();
			if (objFUNS.BTNS != null)
			{
			}
			
			ZZBTNS objPRINTS = new ZZBTNS();
            objPRINTS.BTNS_CODE = "ADVANCE;UID02119D";
			objPRINTS.UID_CODE = UID_CODE;
			objPRINTS.BTN_CLASS_CODE = "PRINT";
			objPRINTS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			objPRINTS.Trans = Trans;
			objPRINTS.DATA_STATUS_CODE = _UID02119DEntity.DATA_STATUS_CODE;
			objPRINTS.Process();
			if (objPRINTS.BTNS != null)
			{
			}
			oWindow.AddToolBar(objWebBTNS);
			objBPNRTBM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			// Writes the view status and stage back under the keys OnInit reads them from;
			// _STATUS_DATA then reaches the window as WindowsStatus.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			_WebCellsPanel.Pointer_Value = _UID02119DEntity.PK_DATA;
			if(_WebCellsPanel.USQL_CODE != "")
			{
				// The grid is narrowed to BPNRTBM.BPN_CODE equal to the XBPN_CODE entry stored
				// under UID02119A in the panels.
				_WebCellsPanel.AddSimpleWhereClause("BPNRTBM", "BPN_CODE", objWebPanels["UID02119A","XBPN_CODE"]);
				// Quick search applies only when both the chosen option and the search text are
				// non-empty.
				if (_WebOption.Text != "" && _WebLookup.Text != "")
				{
					// Column list for the any-column choice, built with a leading semicolon:
					// ";BPNRTBM.BPN_CODE;BPNRTBM.ABBR_NAME;…;BPNRTBM.FORW_CODE", eight columns in
					// all.
					string ZZLOOKUP_ANY_COLUMN = "";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";BPNRTBM.BPN_CODE";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";BPNRTBM.ABBR_NAME";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";BPNRTBM.ALIAS_NAME";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";BPNRTBM.BPN_NAME01";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";BPNRTBM.BPN_TERM";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";BPNRTBM.SVIA_CODE";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";BPNRTBM.CCY_CODE";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";BPNRTBM.FORW_CODE";
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
					// Three cases: option text containing ';' is passed on as a column list, the
					// ZZLOOKUP_ANY_COLUMN key is expanded to the list above, and any other text is
					// one column, e.g. option BPNRTBM.CCY_CODE with search text X gives
					// AddXWhereClause("", "BPNRTBM.CCY_CODE", "X").
					if( _WebOption.Text.IndexOf(";") >= 0)
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
					}
					else if(_WebOption.Text == "ZZLOOKUP_ANY_COLUMN" )
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", ZZLOOKUP_ANY_COLUMN, _WebLookup.Text);
					}
					else
					{
						_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
					}
				}
			}
			// The grid is processed only after all of its filters have been added.
			_WebCellsPanel.Process();
			// The window receives the status, UID_CODE, an empty template, Trans and the
			// Exceptions list before it renders into objTextWriter.
			oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = UID_CODE;
            oWindow.Template = "";
			oWindow.Trans = this.Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}

		/// <summary>
		/// Swapping the entity changes what setValue fills, what getValue shows, and the
		/// DATA_STATUS_CODE and PK_DATA that Render uses.
		/// </summary>
		public UID02119DE Entity
		{
			set{_UID02119DEntity = value;}
			get{return _UID02119DEntity;}
		}
		/// <summary>
		/// Quick-search text stored on _WebLookup; it takes part in the grid filter when set before
		/// Render together with ZZWebOption.
		/// </summary>
		public string ZZLookup
		{
			set{_WebLookup.Text = value;}
			get{return _WebLookup.Text;}
		}
		/// <summary>
		/// Chosen quick-search key on _WebOption: a table.column name, ZZLOOKUP_ANY_COLUMN, or a
		/// ';'-separated column list.
		/// </summary>
		public string ZZWebOption
		{
			set{_WebOption.Text = value;}
			get{return _WebOption.Text;}
		}
		/// <summary>
		/// OnInit replaces this with the dbTab panels, so a value assigned before OnInit does not
		/// survive.
		/// </summary>
		public WebPanels ZZPanels
		{
			set{objWebPanels = value;}
			get{return objWebPanels;}
		}
		/// <summary>
		/// OnInit overwrites this with ZZGeneral.DbName() before creating Trans from it.
		/// </summary>
		public string DbName
		{
			get {return _DbName;}
			set {_DbName = value;}
		}
		/// <summary>
		/// OnInit reloads this and the event and view properties below from _STATUS_DATA, so values
		/// assigned before OnInit are overwritten.
		/// </summary>
		public string ZZLiveBlock
		{
			get {return _ZZLiveBlock;}
			set {_ZZLiveBlock = value;}
		}
		/// <summary>
		/// Set by OnInit from the live block's LOGON_ID and used there for the SECURITY_CODE access
		/// check.
		/// </summary>
		public string ZZLOGON_ID
		{
			get {return _ZZLOGON_ID;}
			set {_ZZLOGON_ID = value;}
		}
		public string ZZEventOpts
		{
			get {return _ZZEventOpts;}
			set {_ZZEventOpts = value;}
		}
		public string ZZVIEW_STATUS_CODE
		{
			get {return _ZZVIEW_STATUS_CODE;}
			set {_ZZVIEW_STATUS_CODE = value;}
		}
		public string ZZVIEW_STAGEU_CODE
		{
			get {return _ZZVIEW_STAGEU_CODE;}
			set {_ZZVIEW_STAGEU_CODE = value;}
		}
		public string ZZEventStatus
		{
			get {return _ZZEventStatus;}
			set {_ZZEventStatus = value;}
		}
		public string ZZEventStage
		{
			get {return _ZZEventStage;}
			set {_ZZEventStage = value;}
		}
		public string ZZEventArgs
		{
			get {return _ZZEventArgs;}
			set {_ZZEventArgs = value;}
		}
		public string LOGON_LANG
		{
			get {return _LOGON_LANG;}
			set {_LOGON_LANG = value;}
		}
		public string ATVT_CODE
		{
			get {return _ATVT_CODE;}
			set {_ATVT_CODE = value;}
		}
		/// <summary>
		/// Backed by _DATA_STATUS_CODE, which starts as NONE.
		/// </summary>
		public string DATA_STATUS_CODE
		{
			get {return _DATA_STATUS_CODE;}
			set {_DATA_STATUS_CODE = value;}
		}
	}
}
