// Stand-in for the Ixlelin framework's business layer, which cannot be had:
// the action class the portal drives, the logic base, event arguments, a grid and the trace.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	public class BaseAction
	{
		public StreamContext Trans { get; set; }
		public string DbName { get; set; }
		public string ZZEventArgs { get; set; }
		public string ZZVIEW_STATUS_CODE { get; set; }

		public virtual void OnInit(HttpContext objHttpContext) { }
		public virtual void Render(HtmlTextWriter objTextWriter) { }
		public virtual void OnRetrieve(string cDefined_Code) { }
		public virtual void OnDefault() { }
		public virtual void OnAddNew() { }
		public virtual void OnUpdate() { }
		public virtual void OnDelete() { }
		public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

		// ZZEventArgs is "ACTION" or "ACTION,CODE".
		public virtual void Process()
		{
			string[] args = (ZZEventArgs ?? "").Split(new[] { ',' }, 2);
			string code = args.Length > 1 ? args[1] : "";
			switch (args[0])
			{
				case "": break;
				case "RETRIEVE": OnRetrieve(code); break;
				case "DEFAULT": OnDefault(); break;
				case "ADDNEW": OnAddNew(); break;
				case "UPDATE": OnUpdate(); break;
				case "DELETE": OnDelete(); break;
				default: OnUserDef(args[0], code); break;
			}
		}
	}

	public class BLogic
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; }
		public string ZZLOGON_ID { get; set; }
	}

	public class XEventArgs
	{
		public string UDEF_CODE = "";
		public string Events = "";
		public string STATUS_CODE = "";
		public string Sender = "";
		public int Top;
		public NameValueCollection Data = new NameValueCollection();
	}

	public class Wxf
	{
		private Dictionary<string, object> _Row;

		public List<string> Columns = new List<string>();
		public List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
		public string PK_DATA { get; set; }

		public void XDeclareStart() { Columns.Clear(); }
		public void XDeclare(AttributeMapping attribute) { Columns.Add(attribute.Name); }
		public void XDeclareFinal() { }
		public void AddNew() { _Row = new Dictionary<string, object>(); }

		public object this[string name]
		{
			get { return _Row[name]; }
			set { _Row[name] = value; }
		}

		public void Update()
		{
			_Row["PK_DATA"] = PK_DATA;
			Rows.Add(_Row);
		}
	}

	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG;

		public static void Debug(string file, string message)
		{
			if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(file + ": " + message);
		}

		public static void Error(string file, object error)
		{
			Console.Error.WriteLine(file + ": " + error);
		}
	}
}
