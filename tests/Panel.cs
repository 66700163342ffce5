/*
 * Each test gets its own SQLite file in the temp folder, built from the two .sql scripts plus the
 * seed rows. The constructor points the process-wide IXLELIN_DB variable at that file before the
 * panel is used, and Dispose deletes the file. Exec and Scalar open a new connection for each
 * call. Post sends a postback through the host's Page in session S1, and the static helpers read
 * the returned HTML with regular expressions. Because the run is serial, no test can repoint the
 * variable while another test is using it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02119D.Tests
{
	// A temporary database made from the .sql files and the tests' own rows, and the panel
	// driven through the example host's Page, as the host drives it.
	public abstract class Panel : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so a new GUID gives every test a separate
		/// file.
		/// </summary>
		protected readonly string Db = Path.Combine(Path.GetTempPath(), "uid02119d-" + Guid.NewGuid().ToString("N") + ".db");

		/// <summary>
		/// CallerFilePath fills in this source file's compile-time path, so the root is one folder
		/// above tests whatever the working directory is.
		/// </summary>
		private static string Root([CallerFilePath] string source = "")
		{
			return Path.Combine(Path.GetDirectoryName(source), "..");
		}

		protected Panel()
		{
			string root = Root();
			Environment.SetEnvironmentVariable("IXLELIN_DB", Db);
			// Seeds user U1 in session S1 with all five rights on the panel, and three partners,
			// where C3 has an empty currency and a zero rate.
			Exec(File.ReadAllText(Path.Combine(root, "stubs", "ixlelin.sql")) + File.ReadAllText(Path.Combine(root, "src", "UID02119D", "UID02119D.sql")) + @"
				INSERT INTO ZZLIVE VALUES ('S1', 'U1', 'EN');
				INSERT INTO ZZDOCSRIGHT VALUES ('UID02119D', 'U1', 'ACCESS'), ('UID02119D', 'U1', 'ADDNEW'), ('UID02119D', 'U1', 'UPDATE'),
					('UID02119D', 'U1', 'DELETE'), ('UID02119D', 'U1', 'SECURITY_CODE');
				INSERT INTO PMTCDTM VALUES ('P30'), ('P60');
				INSERT INTO SVIATBM VALUES ('SEA');
				INSERT INTO CCYRTBM VALUES ('EUR', 1), ('USD', 0.9);
				INSERT INTO FORWTBM VALUES ('DHL');
				INSERT INTO BPNRTBM (BPN_CODE, ABBR_NAME, BPN_TERM, CCY_CODE, XCHG_RATE) VALUES
					('A1', 'ALPHA', 'P30', 'EUR', 1), ('B2', 'BETA', 'P60', 'USD', 0.9), ('C3', 'GAMMA', 'P30', '', 0);");
		}

		public void Dispose()
		{
			// Pooled connections could still hold the file open, and File.Delete could then fail.
			SqliteConnection.ClearAllPools();
			File.Delete(Db);
		}

		protected void Exec(string sql)
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + Db))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand(sql, connection)) command.ExecuteNonQuery();
			}
		}

		protected string Scalar(string sql)
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + Db))
			{
				connection.Open();
				// Convert.ToString turns a null or DBNull result into an empty string.
				using (SqliteCommand command = new SqliteCommand(sql, connection)) return Convert.ToString(command.ExecuteScalar());
			}
		}

		// A post of the live session S1, like the page's own form.
		protected string Post(string values)
		{
			return Ixlelin.Host.Program.Page("/UID02119D", "", "ZZLiveBlock=S1&IsPostBack=YES&" + values);
		}

		protected static string Field(string page, string name)
		{
			// The value attribute must follow the name directly; a missing field fails the test
			// instead of returning null.
			Match match = Regex.Match(page, "name=\"" + Regex.Escape(name) + "\" value=\"([^\"]*)\"");
			Assert.True(match.Success, name + " is not on the page");
			return match.Groups[1].Value;
		}

		protected static bool Editable(string page, string name)
		{
			// A field that is absent from the page also counts as editable.
			return !Regex.IsMatch(page, "name=\"" + Regex.Escape(name) + "\" value=\"[^\"]*\" readonly");
		}

		protected static List<string> Messages(string page)
		{
			return Regex.Matches(page, "<li>(.*?)</li>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
		}

		// The first cell of each row of the list.
		protected static List<string> Rows(string page)
		{
			// The optional class group shifts the cell text to group 2; the current row is matched
			// too.
			return Regex.Matches(page, "<tr( class=\"current\")?><td>(.*?)</td>").Cast<Match>().Select(m => m.Groups[2].Value).ToList();
		}
	}
}
