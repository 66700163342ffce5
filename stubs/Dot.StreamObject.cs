// Stand-in for the Ixlelin framework's Dot.StreamObject data layer, which cannot be had:
// entities mapped by AttributeMapping, read and written in SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	public class EntityObject
	{
		public bool Verified { get; set; }
	}

	public class VFormat
	{
		public string Language = "";
		public string User = "";
		public string CqlFile = "";
	}

	public class VConfig : EntityObject
	{
		public VFormat Format = new VFormat();
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string TableName { get; set; }
		public string ColumnName { get; set; }
		public string Name { get; set; }
	}

	public class LogisticException : Exception
	{
		public string Name { get; private set; }
		public string Logistic { get; private set; }
		public string Refx { get; private set; }

		public LogisticException(string Name, string Logistic, string Refx) : base(Name + " " + Logistic + " " + Refx)
		{
			this.Name = Name;
			this.Logistic = Logistic;
			this.Refx = Refx;
		}
	}

	internal static class Mapping
	{
		internal static List<KeyValuePair<PropertyInfo, AttributeMapping>> Of(Type type)
		{
			return type.GetProperties()
				.Select(p => new KeyValuePair<PropertyInfo, AttributeMapping>(p, p.GetCustomAttribute<AttributeMapping>()))
				.Where(p => p.Value != null).ToList();
		}

		// The mapped column for COLUMN or TABLE.COLUMN, null for an empty or unmapped one.
		internal static string Column(Type type, string column)
		{
			if (string.IsNullOrEmpty(column)) return null;
			int dot = column.IndexOf('.');
			string table = dot >= 0 ? column.Substring(0, dot) : null;
			column = column.Substring(dot + 1);
			return Of(type).Any(p => p.Value.ColumnName == column && (table == null || p.Value.TableName == table)) ? column : null;
		}
	}

	public class Condition
	{
		private Type _EntityType;
		private List<KeyValuePair<string, object>> _Terms = new List<KeyValuePair<string, object>>();
		private List<Condition> _Children = new List<Condition>();

		internal Condition(Type type)
		{
			_EntityType = type;
		}

		private void Add(string column, string template, object value)
		{
			string name = Mapping.Column(_EntityType, column);
			if (name != null) _Terms.Add(new KeyValuePair<string, object>(template.Replace("#", name), value ?? ""));
		}

		public void Equals(string column, string value) { Add(column, "# = {0}", value); }
		public void GreaterThan(string column, string value) { Add(column, "# > {0}", value); }
		public void LessThan(string column, string value) { Add(column, "# < {0}", value); }
		public void Expression(string column, string text) { Add(column, "instr(lower(#), lower({0})) > 0", text); }

		public Condition NewCondition()
		{
			Condition child = new Condition(_EntityType);
			_Children.Add(child);
			return child;
		}

		internal string Sql(List<object> args)
		{
			List<string> parts = new List<string>();
			foreach (KeyValuePair<string, object> term in _Terms)
			{
				parts.Add(string.Format(term.Key, "@p" + args.Count));
				args.Add(term.Value);
			}
			List<string> any = _Children.Select(c => c.Sql(args)).Where(s => s != "").ToList();
			if (any.Count > 0) parts.Add("(" + string.Join(" OR ", any) + ")");
			return parts.Count == 0 ? "" : "(" + string.Join(" AND ", parts) + ")";
		}
	}

	public class CriteriaRetrieve
	{
		internal Type EntityType;
		internal List<Condition> Conditions = new List<Condition>();
		internal List<string> Orders = new List<string>();

		public int Top { get; set; }

		public CriteriaRetrieve(Type type)
		{
			EntityType = type;
		}

		public Condition NewCondition()
		{
			Condition condition = new Condition(EntityType);
			Conditions.Add(condition);
			return condition;
		}

		public void OrderBy(string column, bool ascending)
		{
			string name = Mapping.Column(EntityType, column);
			if (name != null) Orders.Add(name + (ascending ? " ASC" : " DESC"));
		}
	}

	public class StreamContext
	{
		private string _DbName;
		private SqliteConnection _Connection;
		private SqliteTransaction _Transaction;

		public bool Writeable { get; set; }

		public StreamContext(string dbName)
		{
			_DbName = dbName;
		}

		private T Use<T>(string sql, IList<object> args, Func<SqliteCommand, T> work)
		{
			SqliteConnection connection = _Connection;
			if (connection == null)
			{
				connection = new SqliteConnection("Data Source=" + _DbName);
				connection.Open();
				if (Writeable) _Connection = connection;
			}
			if (Writeable && _Transaction == null) _Transaction = connection.BeginTransaction();
			try
			{
				using (SqliteCommand command = connection.CreateCommand())
				{
					command.CommandText = sql;
					command.Transaction = _Transaction;
					for (int i = 0; i < args.Count; i++) command.Parameters.Add(new SqliteParameter("@p" + i, Value(args[i])));
					return work(command);
				}
			}
			finally
			{
				if (connection != _Connection) connection.Dispose();
			}
		}

		private static object Value(object value)
		{
			if (value is DateTime) return (DateTime)value == DateTime.MinValue ? (object)DBNull.Value : ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
			if (value is decimal) return (double)(decimal)value;
			return value ?? DBNull.Value;
		}

		internal void Read(string sql, IList<object> args, Action<IDataRecord> row)
		{
			Use(sql, args, command =>
			{
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					while (reader.Read()) row(reader);
				}
				return 0;
			});
		}

		internal int Execute(string sql, IList<object> args)
		{
			return Use(sql, args, command => command.ExecuteNonQuery());
		}

		internal List<string> Keys(string table)
		{
			List<string> keys = new List<string>();
			Read("SELECT name FROM pragma_table_info(@p0) WHERE pk > 0 ORDER BY pk", new object[] { table }, r => keys.Add(r.GetString(0)));
			return keys;
		}

		private List<EntityObject> Select(Type type, string where, List<object> args, string order, int top, EntityObject into)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> map = Mapping.Of(type);
			string sql = "SELECT " + string.Join(", ", map.Select(m => m.Value.ColumnName)) + " FROM " + map[0].Value.TableName
				+ (where != "" ? " WHERE " + where : "") + order + (top > 0 ? " LIMIT " + top : "");
			List<EntityObject> entitys = new List<EntityObject>();
			Read(sql, args, record =>
			{
				EntityObject entity = into ?? (EntityObject)Activator.CreateInstance(type);
				for (int i = 0; i < map.Count; i++)
				{
					if (!record.IsDBNull(i)) map[i].Key.SetValue(entity, Convert.ChangeType(record.GetValue(i), map[i].Key.PropertyType, CultureInfo.InvariantCulture));
				}
				entity.Verified = true;
				entitys.Add(entity);
			});
			return entitys;
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
		{
			List<object> args = new List<object>();
			string where = string.Join(" AND ", criteria.Conditions.Select(c => c.Sql(args)).Where(s => s != ""));
			string order = criteria.Orders.Count > 0 ? " ORDER BY " + string.Join(", ", criteria.Orders) : "";
			return Select(criteria.EntityType, where, args, order, criteria.Top, null);
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
		{
			return RetrieveEntitys(criteria).Cast<T>().ToList();
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
		{
			return RetrieveEntitys(criteria).FirstOrDefault();
		}

		// The WHERE clause on the table's primary key, with the entity's values.
		private string KeyWhere(EntityObject entity, List<object> args)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> map = Mapping.Of(entity.GetType());
			List<string> keys = Keys(map[0].Value.TableName);
			return string.Join(" AND ", map.Where(m => keys.Contains(m.Value.ColumnName)).Select(m =>
			{
				args.Add(m.Key.GetValue(entity));
				return m.Value.ColumnName + " = @p" + (args.Count - 1);
			}));
		}

		public void RetrieveEntity(EntityObject entity)
		{
			List<object> args = new List<object>();
			Select(entity.GetType(), KeyWhere(entity, args), args, "", 1, entity);
		}

		public void SaveChanges(EntityObject entity)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> map = Mapping.Of(entity.GetType());
			List<object> args = map.Select(m => m.Key.GetValue(entity)).ToList();
			string table = map[0].Value.TableName;
			if (entity.Verified)
			{
				string set = string.Join(", ", map.Select((m, i) => m.Value.ColumnName + " = @p" + i));
				Execute("UPDATE " + table + " SET " + set + " WHERE " + KeyWhere(entity, args), args);
			}
			else
			{
				Execute("INSERT INTO " + table + " (" + string.Join(", ", map.Select(m => m.Value.ColumnName)) + ") VALUES ("
					+ string.Join(", ", map.Select((m, i) => "@p" + i)) + ")", args);
			}
			entity.Verified = true;
		}

		public void DeleteEntity(EntityObject entity)
		{
			List<object> args = new List<object>();
			Execute("DELETE FROM " + Mapping.Of(entity.GetType())[0].Value.TableName + " WHERE " + KeyWhere(entity, args), args);
		}

		public void Commit()
		{
			if (_Transaction != null) _Transaction.Commit();
			_Transaction = null;
		}

		public void RollBack()
		{
			if (_Transaction != null) _Transaction.Rollback();
			_Transaction = null;
		}

		public void Close()
		{
			RollBack();
			if (_Connection != null) _Connection.Dispose();
			_Connection = null;
		}
	}

	public class QueryRows
	{
		private StreamContext _Trans;
		private List<object[]> _Rows = new List<object[]>();
		private int _Index;

		public string CommandText { get; set; }
		public int Top { get; set; }

		public QueryRows(StreamContext trans)
		{
			_Trans = trans;
		}

		public void Open()
		{
			_Rows.Clear();
			_Index = 0;
			_Trans.Read(CommandText, new object[0], record =>
			{
				object[] values = new object[record.FieldCount];
				record.GetValues(values);
				if (Top <= 0 || _Rows.Count < Top) _Rows.Add(values);
			});
		}

		public bool EOF { get { return _Index >= _Rows.Count; } }
		public void MoveNext() { _Index++; }
		public object this[int index] { get { return _Rows[_Index][index]; } }
		public void Close() { _Rows.Clear(); }
	}
}
