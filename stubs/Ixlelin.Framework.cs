// Stand-in for the Ixlelin framework's services, which cannot be had: session, rights, data
// authority, settings, defaults, captions, custom fields and stored queries, read from the
// framework's tables (stubs/ixlelin.sql).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	public class VContexts
	{
		private Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string getValue(string key)
		{
			string value;
			return _Values.TryGetValue(key, out value) ? value : "";
		}

		public int getInteger(string key)
		{
			int value;
			int.TryParse(getValue(key), out value);
			return value;
		}

		public bool getBoolean(string key)
		{
			return getValue(key) == "YES" || getValue(key) == "1";
		}

		internal static List<VContexts> Select(StreamContext trans, string sql, params object[] args)
		{
			List<VContexts> rows = new List<VContexts>();
			trans.Read(sql, args, record =>
			{
				VContexts row = new VContexts();
				for (int i = 0; i < record.FieldCount; i++) row._Values[record.GetName(i)] = Convert.ToString(record.GetValue(i), CultureInfo.InvariantCulture);
				rows.Add(row);
			});
			return rows;
		}

		internal static VContexts First(StreamContext trans, string sql, params object[] args)
		{
			return Select(trans, sql, args).FirstOrDefault() ?? new VContexts();
		}
	}

	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();

		public string DbName { get; set; }

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}

		public VContexts this[string block]
		{
			get { return VContexts.First(new StreamContext(DbName), "SELECT LOGON_ID, LOGON_LANG FROM ZZLIVE WHERE LIVE_BLOCK = @p0", block); }
		}
	}

	public class ZZDocsPermission
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; }

		public bool AccessRight(string uid, string logon, string right)
		{
			return VContexts.Select(Trans, "SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", uid, logon, right).Count > 0;
		}
	}

	public class ZZDataPermission
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; }
		public string ZZLOGON_ID { get; set; }
		public string TABLE_NAME { get; set; }
		public VContexts ACCESS_AUTH = new VContexts();

		private VContexts Authority()
		{
			return VContexts.First(Trans, "SELECT * FROM ZZDATAAUTH WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME);
		}

		public void DataAccessRight()
		{
			ACCESS_AUTH = Authority();
		}

		// Limits the condition to the security codes the user has on the current TABLE_NAME.
		public void AccessCondition(Condition objCondition)
		{
			VContexts authority = Authority();
			for (int n = 1; n <= 6; n++)
			{
				string code = authority.getValue("SECURITY_CODE" + n);
				if (code != "") objCondition.Equals("ZSECURITY_CODE" + n, code);
			}
		}

		public void UpdateCondition(Condition objCondition) { AccessCondition(objCondition); }
		public void DeleteCondition(Condition objCondition) { AccessCondition(objCondition); }
	}

	public class ZZSetting
	{
		public StreamContext Trans { get; set; }
		public string ZZLOGON_ID { get; set; }

		public bool getBoolean(string code, string dflt)
		{
			string value = VContexts.First(Trans, "SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", code).getValue("SETTING_VALUE");
			return (value != "" ? value : dflt) == "YES";
		}
	}

	public class ZZDefault
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; }
		public string ZZLOGON_ID { get; set; }
		public string UID_CODE { get; set; }

		private string Value(string column)
		{
			return VContexts.First(Trans, "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, column).getValue("DEFAULT_VALUE");
		}

		public string getDefault(string column, string value)
		{
			string dflt = string.IsNullOrEmpty(value) ? Value(column) : "";
			return dflt != "" ? dflt : value;
		}

		public decimal getDefault(string column, decimal value)
		{
			return value == 0 ? new XConvert().ToDecimal(Value(column)) : value;
		}
	}

	public class ZZCaptions
	{
		private Dictionary<string, string> _Captions = new Dictionary<string, string>();

		public string DbName { get; set; }

		public void LoadCaption()
		{
			foreach (VContexts row in VContexts.Select(new StreamContext(DbName), "SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
			{
				_Captions[row.getValue("UID_CODE") + "." + row.getValue("LABEL_ID")] = row.getValue("CAPTION");
			}
		}

		public string Caption(string uid, string label)
		{
			string caption;
			return _Captions.TryGetValue(uid + "." + label, out caption) ? caption : label;
		}
	}

	public class ZZCDF
	{
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; }
		public List<VContexts> ZZCDFS = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = VContexts.Select(Trans, "SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}

	public class ZZSQLStatement
	{
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; }
		public string ZZLiveBlock { get; set; }
		public int Restrict { get; set; }
		public ZZQLite oZZQLite;

		public void Process(string code)
		{
			oZZQLite = new ZZQLite(VContexts.First(Trans, "SELECT SQL_TEXT FROM ZZUSQL WHERE USQL_CODE = @p0", code).getValue("SQL_TEXT"), Restrict);
		}
	}

	// A stored query "SELECT T.C, ... FROM T", its columns and the where clauses added to it.
	public class ZZQLite
	{
		private string _Select;
		private int _Restrict;
		private List<string> _Where = new List<string>();

		public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
		public string SQLStatement = "";

		internal ZZQLite(string sql, int restrict)
		{
			_Select = sql;
			_Restrict = restrict;
			foreach (string item in Regex.Match(sql, @"^\s*SELECT\s+(.*?)\s+FROM\s", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value.Split(','))
			{
				string[] names = item.Trim().Split('.');
				AttributeMappings.Add(new AttributeMapping { TableName = names[0], ColumnName = names[1], Name = names[1] });
			}
		}

		// The query's own column for COLUMN or TABLE.COLUMN, else null.
		private string Column(string column)
		{
			return AttributeMappings.Where(a => column == a.ColumnName || column == a.TableName + "." + a.ColumnName)
				.Select(a => a.TableName + "." + a.ColumnName).FirstOrDefault();
		}

		private static string Quote(string value)
		{
			return "'" + value.Replace("'", "''") + "'";
		}

		public void AddXWhereClause(string kind, string columns, string value)
		{
			if (string.IsNullOrEmpty(columns) || string.IsNullOrEmpty(value)) return;
			List<string> any = (kind == "ZZLOOKUP_ANY_COLUMN" ? columns.Split(';') : new[] { columns })
				.Select(Column).Where(c => c != null)
				.Select(c => "instr(lower(" + c + "), lower(" + Quote(value) + ")) > 0").ToList();
			if (any.Count > 0) _Where.Add("(" + string.Join(" OR ", any) + ")");
		}

		internal void AddEqualClause(string column, string value)
		{
			string name = Column(column);
			if (name != null && !string.IsNullOrEmpty(value)) _Where.Add(name + " = " + Quote(value));
		}

		public void Make()
		{
			SQLStatement = _Select + (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "") + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
		}
	}

	public class ZZCOLUMN
	{
		public StreamContext Trans { get; set; }
		public bool PK_COLUMN_BIT;

		public void getDefault(string table, string column)
		{
			PK_COLUMN_BIT = Trans.Keys(table).Contains(column);
		}
	}

	public class XConvert
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; }

		public string ToString(object value)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
		}

		public decimal ToDecimal(string value)
		{
			decimal number;
			decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
			return number;
		}

		public string ToDateTimeString(DateTime value)
		{
			return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss");
		}
	}

	public class ZZHDKeyLib
	{
		public StreamContext Trans { get; set; }
	}

	public class XOption
	{
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; }
	}

	// This stand-in knows no field dependencies: Depends stays empty.
	public class XDepend
	{
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; }
		public List<VContexts> Depends = new List<VContexts>();

		public void Process() { }
	}
}
