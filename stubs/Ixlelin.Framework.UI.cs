// Stand-in for the Ixlelin framework's screen, which cannot be had: the page state, the
// components, the form, the toolbar and the list, written as plain HTML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	// The page's status values: request values, "" when absent; the Window writes them back.
	public class XStatus
	{
		internal Dictionary<string, string> Values = new Dictionary<string, string>();

		public void OnInit(HttpContext objHttpContext) { }

		public string this[string key]
		{
			get
			{
				string value;
				if (!Values.TryGetValue(key, out value)) Values[key] = value = ZZGeneral.XRequest(key);
				return value;
			}
			set { Values[key] = value ?? ""; }
		}
	}

	// Values shared between the tabs of a window, posted as PANEL.KEY.
	public class WebPanels
	{
		internal Dictionary<string, string> Values = new Dictionary<string, string>();
		private Dictionary<string, VContexts> _Contexts = new Dictionary<string, VContexts>();

		public string this[string panel, string key]
		{
			get { string value; return Values.TryGetValue(panel + "." + key, out value) ? value : ""; }
			set { Values[panel + "." + key] = value ?? ""; }
		}

		public void setValue(string panel, string key, VContexts value) { _Contexts[panel + "." + key] = value; }

		public VContexts getVContexts(string panel, string key)
		{
			VContexts value;
			return _Contexts.TryGetValue(panel + "." + key, out value) ? value : new VContexts();
		}
	}

	public class dbTab
	{
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; }
		public WebPanels Panels = new WebPanels();

		public void Create()
		{
			HttpRequest request = HttpContext.Current.Request;
			foreach (string key in request.QueryString.AllKeys.Concat(request.Form.AllKeys))
			{
				if (key != null && key.Contains(".")) Panels.Values[key] = ZZGeneral.XRequest(key);
			}
		}
	}

	public class WebBrowser
	{
		public string UGET_CODE = "";
		public string Data_Viewer = "";
		public string ACTIVE_FIELD = "";
	}

	public class AComponent
	{
		private string _Text;

		public string Name = "";
		public string Caption = "";
		public string STATUS_CODE = "";
		public string OnBlurEvents = "";
		public string UGET_CODE = "";
		public WebBrowser Browser;
		public int Length, Height, Decimal_Point, COLSPAN, ROWSPAN, Index;
		public bool Compulsory, NEW_LINE, NEW_CELL, LINE_REVEAL;

		// Until set, the request's value of Name.
		public string Text
		{
			get { return _Text ?? ZZGeneral.XRequest(Name); }
			set { _Text = value; }
		}
	}

	public class WebTextBox : AComponent { }
	public class WebFloatBox : AComponent { }
	public class WebDateBox : AComponent { }
	public class WebCheckBox : AComponent { }
	public class WebCaption : AComponent { }
	public class WebHideBox : AComponent { }

	public class WebOption : AComponent
	{
		internal List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();

		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";

		public void Add(string value, string caption) { Options.Add(new KeyValuePair<string, string>(value, caption)); }
	}

	public class WebLookup : AComponent
	{
		public StreamContext Trans;
		public string DbName = "";
		public WebOption XWebOption;

		public WebLookup() { Name = "Txt_Quick_Lookup"; }
	}

	internal static class Html
	{
		internal static string Enc(string text) { return HttpUtility.HtmlAttributeEncode(text ?? ""); }

		internal static void Hidden(HtmlTextWriter w, string name, string value)
		{
			w.WriteLine("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", Enc(name), Enc(value));
		}

		// A submit button that posts ZZEventArgs and the view status that follows the event.
		internal static void Button(HtmlTextWriter w, string args, string status, string caption, string formaction)
		{
			w.Write("<button type=\"submit\" name=\"ZZEventArgs\" value=\"{0}\" onclick=\"this.form.ZZEventStatus.value='{1}'\"{2}>{3}</button>",
				Enc(args), Enc(status), formaction == null ? "" : " formaction=\"" + Enc(formaction) + "\"", HttpUtility.HtmlEncode(caption));
		}
	}

	public class XForm
	{
		private List<AComponent> _Objects = new List<AComponent>();
		private List<AComponent> _Auths = new List<AComponent>();

		public string UID_CODE = "";
		public string DbName = "";

		public void AddObject(AComponent objComponent) { _Objects.Add(objComponent); }
		public void AuthObject(AComponent objComponent) { _Auths.Add(objComponent); }
		public void AddXDepend(List<VContexts> depends) { }

		internal void Render(HtmlTextWriter w, string viewStatus)
		{
			w.WriteLine("<table class=\"form\">");
			foreach (AComponent o in _Objects.Where(o => o.STATUS_CODE != "HIDDEN").OrderBy(o => o.Index))
			{
				bool editable = viewStatus != "" && o.STATUS_CODE.Split(',').Contains(viewStatus);
				w.WriteLine("<tr><th>{0}</th><td><input class=\"{1}\" type=\"{2}\" name=\"{3}\" value=\"{4}\"{5}></td></tr>", HttpUtility.HtmlEncode(o.Caption), o.GetType().Name,
					o is WebDateBox ? "date" : o is WebCheckBox ? "checkbox" : "text", Html.Enc(o.Name), Html.Enc(o.Text), editable ? "" : " readonly");
			}
			foreach (AComponent o in _Auths)
			{
				w.WriteLine("<tr><th>{0}</th><td id=\"{1}\">{2}</td></tr>", HttpUtility.HtmlEncode(o.Caption), Html.Enc(o.Name), HttpUtility.HtmlEncode(o.Text));
			}
			w.WriteLine("</table>");
			_Objects.Where(o => o.STATUS_CODE == "HIDDEN").ToList().ForEach(o => Html.Hidden(w, o.Name, o.Text));
		}
	}

	public class WebBTNS
	{
		internal List<string[]> Buttons = new List<string[]>();
	}

	public class dbToolbar
	{
		public StreamContext Trans { get; set; }
		public string BTNS_CODE = "";
		public string UID_CODE = "";
		public string DATA_STATUS_CODE = "";
		public WebBTNS XWebBTNS = new WebBTNS();

		// Each button: the event it posts, the view status that follows it, its caption.
		public void Process()
		{
			XWebBTNS.Buttons = new List<string[]>
			{
				new[] { "RETRIEVE,FIRST", "VIEW", "First" }, new[] { "RETRIEVE,PREV", "VIEW", "Previous" },
				new[] { "RETRIEVE,NEXT", "VIEW", "Next" }, new[] { "RETRIEVE,LAST", "VIEW", "Last" },
				new[] { "DEFAULT", "ADDNEW", "New" }, new[] { "ADDNEW", "VIEW", "Save new" },
				new[] { "EDIT", "UPDATE", "Edit" }, new[] { "UPDATE", "VIEW", "Save" }, new[] { "DELETE", "VIEW", "Delete" },
			};
		}
	}

	// Function and print buttons: this stand-in has none, BTNS stays null.
	public class ZZBTNS
	{
		public StreamContext Trans { get; set; }
		public string BTNS_CODE = "";
		public string UID_CODE = "";
		public string BTN_CLASS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public string DATA_STATUS_CODE = "";
		public WebBTNS BTNS;

		public void Process() { }
	}

	// The list of a stored query, with the quick-search bar.
	public class WebCellsPanel
	{
		private List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();
		private List<AttributeMapping> _Columns = new List<AttributeMapping>();
		private List<KeyValuePair<string, string[]>> _Rows = new List<KeyValuePair<string, string[]>>();
		private string _LookupColumn = "";
		private string _LookupValue = "";

		public StreamContext Trans;
		public string ZZMUKI_EDITION = "", Name = "", UID_CODE = "", USQL_CODE = "", STATUS_CODE = "", DbName = "";
		public string VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "", ZZEventArgs = "", Pointer_Value = "";
		public bool IsRender, WxfLook_Up;
		public int PageSize;
		public VContexts VIEW_STATUS = new VContexts();

		public void OnInit(HttpContext objHttpContext)
		{
			_LookupColumn = ZZGeneral.XRequest("Txt_Quick_Field");
			_LookupValue = ZZGeneral.XRequest("Txt_Quick_Lookup");
		}

		public void AddSimpleWhereClause(string table, string column, string value)
		{
			_Clauses.Add(q => q.AddEqualClause(table + "." + column, value));
		}

		public void AddXWhereClause(string kind, string columns, string value)
		{
			_Clauses.Add(q => q.AddXWhereClause(kind, columns, value));
			_LookupColumn = kind != "" ? kind : columns;
			_LookupValue = value;
		}

		public void Process()
		{
			ZZSQLStatement statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE, Restrict = PageSize };
			statement.Process(USQL_CODE);
			ZZQLite query = statement.oZZQLite;
			_Clauses.ForEach(clause => clause(query));
			query.Make();
			_Columns = query.AttributeMappings;

			ZZCOLUMN objColumn = new ZZCOLUMN { Trans = Trans };
			List<bool> keys = _Columns.Select(a => { objColumn.getDefault(a.TableName, a.ColumnName); return objColumn.PK_COLUMN_BIT; }).ToList();
			QueryRows rows = new QueryRows(Trans) { CommandText = query.SQLStatement, Top = PageSize };
			rows.Open();
			for (_Rows.Clear(); !rows.EOF; rows.MoveNext())
			{
				string pk = "";
				string[] cells = new string[_Columns.Count];
				for (int u = 0; u < cells.Length; u++)
				{
					cells[u] = Convert.ToString(rows[u], CultureInfo.InvariantCulture);
					if (keys[u]) pk += (pk == "" ? "" : "|") + ZZGeneral.Base64Encoder(_Columns[u].ColumnName + "=" + rows[u]);
				}
				_Rows.Add(new KeyValuePair<string, string[]>(pk, cells));
			}
			rows.Close();
		}

		internal void Render(HtmlTextWriter w)
		{
			if (WxfLook_Up)
			{
				w.Write("<div class=\"lookup\"><input type=\"text\" name=\"Txt_Quick_Lookup\" value=\"{0}\"><select name=\"Txt_Quick_Field\">", Html.Enc(_LookupValue));
				foreach (string option in new[] { "ZZLOOKUP_ANY_COLUMN" }.Concat(_Columns.Select(a => a.TableName + "." + a.ColumnName)))
				{
					w.Write("<option{0}>{1}</option>", option == _LookupColumn ? " selected" : "", Html.Enc(option));
				}
				w.Write("</select>");
				Html.Button(w, "RETRIEVE,LOOKUP", "VIEW", "Search", null);
				w.WriteLine("</div>");
			}
			w.WriteLine("<table class=\"list\" id=\"{0}\"><tr>{1}<th></th></tr>", Html.Enc(Name), string.Concat(_Columns.Select(a => "<th>" + Html.Enc(a.Name) + "</th>")));
			foreach (KeyValuePair<string, string[]> row in _Rows)
			{
				w.Write("<tr{0}>{1}<td>", row.Key == Pointer_Value ? " class=\"current\"" : "", string.Concat(row.Value.Select(c => "<td>" + HttpUtility.HtmlEncode(c) + "</td>")));
				Html.Button(w, "RETRIEVE,PICKUP", "VIEW", "Pick up", "?ZZEventOpts=" + HttpUtility.UrlEncode(row.Key));
				w.WriteLine("</td></tr>");
			}
			w.WriteLine("</table>");
		}
	}

	public class Window
	{
		private WebPanels _Panels = new WebPanels();
		private XForm _Form;
		private WebCellsPanel _WxfPanel;
		private WebBTNS _ToolBar;
		private string _Path = "";

		public StreamContext Trans;
		public string ZZLiveBlock = "", LOGON_LANG = "", DbName = "", UID_CODE = "", Template = "";
		public string VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "";
		public XStatus WindowsStatus = new XStatus();
		public List<LogisticException> Exceptions = new List<LogisticException>();

		public void AddPanels(WebPanels objWebPanels) { _Panels = objWebPanels; }
		public void AddWebForm(XForm objXForm) { _Form = objXForm; }
		public void AddWxfPanel(WebCellsPanel objWebCellsPanel) { _WxfPanel = objWebCellsPanel; }
		public void AddToolBar(WebBTNS objWebBTNS) { _ToolBar = objWebBTNS; }
		public void OnInit(HttpContext objHttpContext) { _Path = objHttpContext.Request.Path; }

		public void Render(HtmlTextWriter w)
		{
			w.WriteLine("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{0}</title></head><body>", Html.Enc(UID_CODE));
			w.WriteLine("<form method=\"post\" action=\"{0}\">", Html.Enc(_Path));
			if (_ToolBar != null)
			{
				w.Write("<div class=\"toolbar\">");
				_ToolBar.Buttons.ForEach(b => Html.Button(w, b[0], b[1], b[2], null));
				w.WriteLine("</div>");
			}
			w.WriteLine("<ul class=\"messages\">");
			Exceptions.ForEach(e => w.WriteLine("<li>{0}</li>", HttpUtility.HtmlEncode((e.Name + " " + e.Logistic + " " + e.Refx).Trim())));
			w.WriteLine("</ul>");
			if (_Form != null) _Form.Render(w, VIEW_STATUS_CODE);
			if (_WxfPanel != null) _WxfPanel.Render(w);
			// ZZEventArgs and ZZEventOpts come from the button pressed: a hidden twin would be joined to it.
			foreach (KeyValuePair<string, string> status in WindowsStatus.Values)
			{
				if (status.Key != "ZZEventArgs" && status.Key != "ZZEventOpts" && status.Key != "IsPostBack") Html.Hidden(w, status.Key, status.Value);
			}
			Html.Hidden(w, "IsPostBack", "YES");
			foreach (KeyValuePair<string, string> panel in _Panels.Values) Html.Hidden(w, panel.Key, panel.Value);
			w.WriteLine("</form></body></html>");
		}
	}
}
