/*
 * Drives the panel through the host with posts and checks the rendered fields, messages and list
 * rows against the seed rows of Panel. It then calls UID02119DM directly for Search, Verify and
 * Default. Each post names its event in ZZEventArgs, such as RETRIEVE,FIRST or ADDNEW, and its
 * mode in ZZVIEW_STATUS_CODE. Rows a test adds to ZZDEFAULT, ZZDATAAUTH, ZZSETTING or ZZCDF, or
 * removes from ZZDOCSRIGHT, live only in that test's database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02119D.Tests
{
	// The panel's events through UID02119DUI as the host drives it, then the rules they rest on.
	public class UID02119DTests : Panel
	{
		/// <summary>
		/// Works on the same database file as the posts, in session S1 with the given logon;
		/// Initialize runs before the object is handed out.
		/// </summary>
		private UID02119DM Logic(string logon)
		{
			UID02119DM logic = new UID02119DM { Trans = new StreamContext(Db), ZZLiveBlock = "S1", ZZLOGON_ID = logon };
			logic.Initialize();
			return logic;
		}

		[Fact]
		public void ShowsTheTabOfThePartnerChosenInTabA()
		{
			// With no event, posting only tab A's partner renders the list limited to B2 and the
			// browse button, and writes no hidden event field.
			string page = Post("UID02119A.XBPN_CODE=B2");
			Assert.Contains("<th>Payment term</th>", page);
			Assert.Contains("<th>Security code 1</th>", page);
			Assert.Contains("value=\"RETRIEVE,FIRST\"", page);
			Assert.Equal(new[] { "B2" }, Rows(page));
			Assert.Empty(Messages(page));
			Assert.DoesNotContain("type=\"hidden\" name=\"ZZEventArgs\"", page);
		}

		[Fact]
		public void BrowsesToThePartnerOfTabA()
		{
			// FIRST lands on B2, the partner chosen in tab A, not on A1, the first code.
			string page = Post("ZZEventArgs=RETRIEVE,FIRST&ZZEventStatus=VIEW&UID02119A.XBPN_CODE=B2");
			Assert.Equal("B2", Field(page, "Txt_BPNRTBM_BPN_CODE"));
			Assert.Equal("P60", Field(page, "Txt_BPNRTBM_BPN_TERM"));
			Assert.Equal("0.9", Field(page, "Txt_BPNRTBM_XCHG_RATE"));
			Assert.Equal("VIEW", Field(page, "ZZVIEW_STATUS_CODE"));
			Assert.Contains("<tr class=\"current\"><td>B2</td>", page);
			Assert.False(ZZTrace.IXLELIN_DEBUG_LOG);
		}

		/// <summary>
		/// Without a partner, FIRST gives A1 (ALPHA) and LAST gives C3 (GAMMA). With B2 chosen the
		/// browse holds one row, so NEXT and PREV report EOF and BOF and keep the posted UPDATE
		/// mode. The unknown Z9 gives DataBlank, CANCEL returns to VIEW with empty fields, and a
		/// code as the argument retrieves that partner.
		/// </summary>
		[Theory]
		[InlineData("FIRST", "", "ALPHA", "", "VIEW")]
		[InlineData("LAST", "", "GAMMA", "", "VIEW")]
		[InlineData("NEXT", "B2", "", "BPN_CODE DataEOF DataEOF", "UPDATE")]
		[InlineData("PREV", "B2", "", "BPN_CODE DataBOF DataBOF", "UPDATE")]
		[InlineData("FIRST", "Z9", "", "BPN_CODE DataBlank DataBlank", "UPDATE")]
		[InlineData("CANCEL", "Z9", "", "", "VIEW")]
		[InlineData("C3", "C3", "GAMMA", "", "VIEW")]
		public void BrowsesByTheCode(string code, string partner, string abbreviation, string message, string status)
		{
			string page = Post("ZZEventArgs=RETRIEVE," + code + "&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=UPDATE&UID02119A.XBPN_CODE=" + partner);
			Assert.Equal(abbreviation, Field(page, "Txt_BPNRTBM_ABBR_NAME"));
			Assert.Equal(message, string.Join(";", Messages(page)));
			Assert.Equal(status, Field(page, "ZZVIEW_STATUS_CODE"));
		}

		/// <summary>
		/// The any-column lookup finds p60 in B2's term; the ABBR_NAME column finds bet in BETA but
		/// not p60, which leaves the form and list empty. With no column, c3 loads C3 while the
		/// list keeps all three rows; both inputs are echoed into the hidden panel fields.
		/// </summary>
		[Theory]
		[InlineData("ZZLOOKUP_ANY_COLUMN", "p60", "B2", "B2")]
		[InlineData("BPNRTBM.ABBR_NAME", "bet", "B2", "B2")]
		[InlineData("BPNRTBM.ABBR_NAME", "p60", "", "")]
		[InlineData("", "c3", "C3", "A1,B2,C3")]
		public void LooksUpByTheChosenColumns(string field, string text, string code, string rows)
		{
			string page = Post("ZZEventArgs=RETRIEVE,LOOKUP&ZZEventStatus=VIEW&Txt_Quick_Lookup=" + text + "&Txt_Quick_Field=" + field);
			Assert.Equal(code, Field(page, "Txt_BPNRTBM_BPN_CODE"));
			Assert.Equal(rows, string.Join(",", Rows(page)));
			Assert.Equal(text, Field(page, "UID02119D.lookup"));
			Assert.Equal(field, Field(page, "UID02119D.column"));
		}

		[Fact]
		public void PicksUpAListRow()
		{
			string list = Post("UID02119A.XBPN_CODE=B2");
			// The row button carries the row's options in its formaction query, and PICKUP with
			// them loads that row, B2.
			string opts = Regex.Match(list, "formaction=\"\\?(ZZEventOpts=[^\"]*)\"").Groups[1].Value;
			string page = Ixlelin.Host.Program.Page("/UID02119D", opts, "ZZLiveBlock=S1&ZZEventArgs=RETRIEVE,PICKUP&ZZEventStatus=VIEW&UID02119A.XBPN_CODE=B2");
			Assert.Equal("BETA", Field(page, "Txt_BPNRTBM_ABBR_NAME"));
			Assert.Equal("VIEW", Field(page, "ZZVIEW_STATUS_CODE"));
		}

		[Fact]
		public void ComesBackToTheTabWhereItWasLeft()
		{
			string left = Post("ZZEventArgs=RETRIEVE,LOOKUP&ZZEventStatus=VIEW&ZZEventStage=S2&Txt_Quick_Lookup=gam&Txt_Quick_Field=BPNRTBM.ABBR_NAME");
			// Coming back from another tab posts the window's panel values only.
			string panels = string.Join("&", Regex.Matches(left, "type=\"hidden\" name=\"(\\w+\\.\\w+)\" value=\"([^\"]*)\"").Cast<Match>()
				.Select(m => m.Groups[1].Value + "=" + Uri.EscapeDataString(m.Groups[2].Value)));
			// Posting back only the hidden panel values restores the gam lookup, so the list again
			// holds only C3, along with stage S2.
			string page = Post(panels + "&ZZEventArgs=RETRIEVE,ACTIVETAB");
			Assert.Equal(new[] { "C3" }, Rows(page));
			Assert.Equal("gam", Field(page, "Txt_Quick_Lookup"));
			Assert.Equal("S2", Field(page, "ZZVIEW_STAGEU_CODE"));
		}

		[Fact]
		public void DefaultsFillEmptyFieldsAndTheRate()
		{
			// The posted P60 beats the P30 default, the empty currency takes USD, and the rate
			// follows USD's 0.9 from CCYRTBM.
			Exec("INSERT INTO ZZDEFAULT VALUES ('UID02119D', 'CCY_CODE', 'USD'), ('UID02119D', 'BPN_TERM', 'P30')");
			string page = Post("ZZEventArgs=DEFAULT&ZZEventStatus=ADDNEW&Txt_BPNRTBM_BPN_TERM=P60");
			Assert.Equal("P60", Field(page, "Txt_BPNRTBM_BPN_TERM"));
			Assert.Equal("USD", Field(page, "Txt_BPNRTBM_CCY_CODE"));
			Assert.Equal("0.9", Field(page, "Txt_BPNRTBM_XCHG_RATE"));
			Assert.True(Editable(page, "Txt_BPNRTBM_CCY_CODE"));
		}

		[Fact]
		public void AddsAPartnerWithItsStamps()
		{
			// The rate is not posted and comes from USD, 0.9; the adding user and today's date are
			// stamped on the row.
			string page = Post("ZZEventArgs=ADDNEW&ZZEventStatus=VIEW&Txt_BPNRTBM_BPN_CODE=D4&Txt_BPNRTBM_BPN_TERM=P30"
				+ "&Txt_BPNRTBM_SVIA_CODE=SEA&Txt_BPNRTBM_CCY_CODE=USD&Txt_BPNRTBM_FORW_CODE=DHL");
			Assert.Empty(Messages(page));
			Assert.Equal("0.9", Field(page, "Txt_BPNRTBM_XCHG_RATE"));
			Assert.Contains("<td id=\"Txt_BPNRTBM_UZADD_USER\">U1</td>", page);
			Assert.Equal("P30|SEA|USD|DHL|U1", Scalar("SELECT BPN_TERM||'|'||SVIA_CODE||'|'||CCY_CODE||'|'||FORW_CODE||'|'||ZADD_USER FROM BPNRTBM WHERE BPN_CODE = 'D4'"));
			Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), Scalar("SELECT ZADD_DATE FROM BPNRTBM WHERE BPN_CODE = 'D4'"));
		}

		[Fact]
		public void AddNewRefusesUnknownReferencesAndAnExistingCode()
		{
			// Each unknown reference gives its own DataNotFd in field order, an existing code
			// gives DataExist, and the count stays at the seeded 3.
			string page = Post("ZZEventArgs=ADDNEW&Txt_BPNRTBM_BPN_CODE=D4&Txt_BPNRTBM_BPN_TERM=X1&Txt_BPNRTBM_SVIA_CODE=X2&Txt_BPNRTBM_CCY_CODE=X3&Txt_BPNRTBM_FORW_CODE=X4");
			Assert.Equal(new[] { "BPN_TERM DataNotFd X1", "SVIA_CODE DataNotFd X2", "CCY_CODE DataNotFd X3", "FORW_CODE DataNotFd X4" }, Messages(page));
			Assert.Equal(new[] { "BPN_CODE DataExist B2" }, Messages(Post("ZZEventArgs=ADDNEW&Txt_BPNRTBM_BPN_CODE=B2")));
			Assert.Equal("3", Scalar("SELECT COUNT(*) FROM BPNRTBM"));
		}

		[Fact]
		public void UpdatesTheTradeTerms()
		{
			// ABBR_NAME is not posted yet stays GAMMA, and the posted rate 0.95 is kept rather
			// than replaced by USD's 0.9.
			string page = Post("ZZEventArgs=UPDATE&ZZEventStatus=VIEW&Txt_BPNRTBM_BPN_CODE=C3&Txt_BPNRTBM_BPN_TERM=P60&Txt_BPNRTBM_SVIA_CODE=SEA"
				+ "&Txt_BPNRTBM_CCY_CODE=USD&Txt_BPNRTBM_XCHG_RATE=0.95&Txt_BPNRTBM_FORW_CODE=DHL");
			Assert.Empty(Messages(page));
			Assert.Contains("<td id=\"Txt_BPNRTBM_UZCHG_USER\">U1</td>", page);
			Assert.Equal("GAMMA|P60|SEA|USD|0.95|DHL|U1", Scalar("SELECT ABBR_NAME||'|'||BPN_TERM||'|'||SVIA_CODE||'|'||CCY_CODE||'|'||XCHG_RATE||'|'||FORW_CODE||'|'||ZCHG_USER FROM BPNRTBM WHERE BPN_CODE = 'C3'"));
			// A database error is shown, not taken for a saved update.
			Exec("CREATE TRIGGER CLOSED BEFORE UPDATE ON BPNRTBM BEGIN SELECT RAISE(ABORT, 'closed'); END");
			Assert.Matches("<li>UID02119D Exception [^<]*closed</li>", Post("ZZEventArgs=UPDATE&Txt_BPNRTBM_BPN_CODE=C3&Txt_BPNRTBM_BPN_TERM=P30"));
			Exec("DROP TRIGGER CLOSED");
			// Checking the payment term must not take the update out of the user's data authority on BPNRTBM.
			Exec("INSERT INTO ZZDATAAUTH VALUES ('U1', 'BPNRTBM', 'NORTH', '', '', '', '', '', 0)");
			// A1 carries no NORTH security code, so it falls outside U1's authority, is reported
			// not found and keeps P30.
			Assert.Equal(new[] { "BPN_CODE DataNotFd" }, Messages(Post("ZZEventArgs=UPDATE&Txt_BPNRTBM_BPN_CODE=A1&Txt_BPNRTBM_BPN_TERM=P60")));
			Assert.Equal("P30", Scalar("SELECT BPN_TERM FROM BPNRTBM WHERE BPN_CODE = 'A1'"));
		}

		[Fact]
		public void DeletesAPartner()
		{
			// The list is rebuilt after the delete and no longer shows B2.
			string page = Post("ZZEventArgs=DELETE&ZZEventStatus=VIEW&Txt_BPNRTBM_BPN_CODE=B2");
			Assert.Empty(Messages(page));
			Assert.Equal(new[] { "A1", "C3" }, Rows(page));
		}

		[Fact]
		public void UpdateAndDeleteNeedAnExistingCode()
		{
			// No code gives DataMiss and an unknown code gives DataNotFd, for both UPDATE and
			// DELETE.
			Assert.Equal(new[] { "BPN_CODE DataMiss" }, Messages(Post("ZZEventArgs=UPDATE")));
			Assert.Equal(new[] { "BPN_CODE DataNotFd" }, Messages(Post("ZZEventArgs=UPDATE&Txt_BPNRTBM_BPN_CODE=Z9")));
			Assert.Equal(new[] { "BPN_CODE DataMiss" }, Messages(Post("ZZEventArgs=DELETE")));
			Assert.Equal(new[] { "BPN_CODE DataNotFd" }, Messages(Post("ZZEventArgs=DELETE&Txt_BPNRTBM_BPN_CODE=Z9")));
		}

		[Fact]
		public void AUserDefinedEventOpensTheTermsForEditing()
		{
			// In VIEW the term is read-only; EDIT switches to UPDATE and opens the term while the
			// key stays read-only.
			Assert.False(Editable(Post("ZZVIEW_STATUS_CODE=VIEW"), "Txt_BPNRTBM_BPN_TERM"));
			string page = Post("ZZEventArgs=EDIT&ZZEventStatus=UPDATE&ZZVIEW_STATUS_CODE=VIEW&Txt_BPNRTBM_BPN_CODE=B2");
			Assert.Equal("UPDATE", Field(page, "ZZVIEW_STATUS_CODE"));
			Assert.True(Editable(page, "Txt_BPNRTBM_BPN_TERM"));
			Assert.False(Editable(page, "Txt_BPNRTBM_BPN_CODE"));
		}

		[Fact]
		public void SearchesTheQueryIntoAGrid()
		{
			// Term p30 matches A1 and C3, and mm in ABBR_NAME matches only GAMMA, so exactly C3
			// remains; PK_DATA is its key encoded in Base64.
			XEventArgs args = new XEventArgs { Top = 5 };
			args.Data["T1"] = "BPNRTBM.BPN_TERM";
			args.Data["V1"] = "p30";
			args.Data["T2"] = "ABBR_NAME";
			args.Data["V2"] = "mm";
			Dictionary<string, object> row = Logic("U1").Search(args, new UID02119DE()).Wxf.Rows.Single();
			Assert.Equal("C3", row["BPN_CODE"]);
			Assert.Equal(ZZGeneral.Base64Encoder("BPN_CODE=C3"), row["PK_DATA"]);
			// U2 has no ZZDOCSRIGHT rows, so its search returns an exception instead of rows.
			Assert.Equal("NotAccessRight", Logic("U2").Search(args, new UID02119DE()).Exceptions.Single().Logistic);
		}

		[Fact]
		public void VerifiesAndDefaultsAListOfPartners()
		{
			Exec("INSERT INTO ZZDEFAULT VALUES ('UID02119D', 'CCY_CODE', 'USD')");
			UID02119DM logic = Logic("U1");
			// Only X1 is missing from PMTCDTM, so the second entity gets the single exception.
			List<UID02119DE> verified = logic.Verify(new List<UID02119DE> { new UID02119DE { BPN_TERM = "P30" }, new UID02119DE { BPN_TERM = "X1" } });
			Assert.Equal(new[] { 0, 1 }, verified.Select(e => e.Exceptions.Count));
			// The empty entity takes the USD default and its rate 0.9, while EUR is kept with rate
			// 1.
			List<UID02119DE> defaulted = logic.Default(new List<UID02119DE> { new UID02119DE(), new UID02119DE { CCY_CODE = "EUR" } });
			Assert.Equal(new[] { 0.9m, 1m }, defaulted.Select(e => e.XCHG_RATE));
		}

		[Theory]
		[InlineData("ACCESS", "RETRIEVE,FIRST", "UID02119D NotAccessRight")]
		[InlineData("ADDNEW", "ADDNEW", "UID02119D NotAddnewRight")]
		[InlineData("UPDATE", "UPDATE", "UID02119D NotUpdateRight")]
		[InlineData("DELETE", "DELETE", "UID02119D NotDeleteRight")]
		public void RefusesAnEventWithoutItsRight(string right, string args, string message)
		{
			Exec("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = '" + right + "'");
			// With one right removed, the event is refused, the mode stays the posted UPDATE, and
			// no row is added.
			string page = Post("ZZEventArgs=" + args + "&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=UPDATE&Txt_BPNRTBM_BPN_CODE=D4&Txt_BPNRTBM_BPN_TERM=P30");
			Assert.Equal(new[] { message }, Messages(page));
			Assert.Equal("UPDATE", Field(page, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("3", Scalar("SELECT COUNT(*) FROM BPNRTBM"));
		}

		[Fact]
		public void OrderByAscNoReversesBrowsing()
		{
			// Reversed order puts C3 first and A1 last. With no current code, PREV lands on A1 and
			// NEXT reports DataEOF.
			Exec("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");
			Assert.Equal("C3", Field(Post("ZZEventArgs=RETRIEVE,FIRST"), "Txt_BPNRTBM_BPN_CODE"));
			Assert.Equal("A1", Field(Post("ZZEventArgs=RETRIEVE,LAST"), "Txt_BPNRTBM_BPN_CODE"));
			Assert.Equal("ALPHA", Field(Post("ZZEventArgs=RETRIEVE,PREV"), "Txt_BPNRTBM_ABBR_NAME"));
			Assert.Equal(new[] { "BPN_CODE DataEOF DataEOF" }, Messages(Post("ZZEventArgs=RETRIEVE,NEXT")));
		}

		[Fact]
		public void DataAuthorityStampsNewPartnersAndLimitsRetrieval()
		{
			// U1's authority carries NORTH, K6 and 30, and C3 is given the same codes while A1 and
			// B2 are not.
			Exec("INSERT INTO ZZDATAAUTH VALUES ('U1', 'BPNRTBM', 'NORTH', '', '', '', '', 'K6', 30);"
				+ "UPDATE BPNRTBM SET ZSECURITY_CODE1 = 'NORTH', ZSECURITY_CODE6 = 'K6' WHERE BPN_CODE = 'C3'");
			string page = Post("ZZEventArgs=ADDNEW&Txt_BPNRTBM_BPN_CODE=B1");
			Assert.Contains("<td id=\"Txt_BPNRTBM_USECURITY_CODE1\">NORTH</td>", page);
			Assert.Equal("NORTH|K6|30", Scalar("SELECT ZSECURITY_CODE1||'|'||ZSECURITY_CODE6||'|'||ZSECURITY_RIGHT FROM BPNRTBM WHERE BPN_CODE = 'B1'"));
			// Retrieval now sees only B1 and C3, so FIRST gives B1 instead of A1.
			Assert.Equal("B1", Field(Post("ZZEventArgs=RETRIEVE,FIRST"), "Txt_BPNRTBM_BPN_CODE"));
			Assert.Equal("C3", Field(Post("ZZEventArgs=RETRIEVE,LAST"), "Txt_BPNRTBM_BPN_CODE"));
		}

		[Fact]
		public void ShowsCustomFieldsByTypeAndSecurityOnlyWithItsRight()
		{
			// D, L, N and T render date, checkbox, float and text boxes. DUE, with UPDATE in its
			// eighth column, stays editable in UPDATE mode, while OK does not. NOTE takes its
			// label from lbl_BPN_TERM. Removing SECURITY_CODE hides the security and stamp rows.
			Exec("INSERT INTO ZZCDF VALUES ('UID02119D', 'DUE', 'D', 'Due', '', 10, 0, 'UPDATE', 'YES', 1), ('UID02119D', 'OK', 'L', 'Ok', '', 1, 0, '', 'YES', 2),"
				+ "('UID02119D', 'QTY', 'N', 'Qty', '', 8, 2, '', 'YES', 3), ('UID02119D', 'NOTE', 'T', 'Note', 'lbl_BPN_TERM', 20, 0, '', 'YES', 4);"
				+ "DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'SECURITY_CODE'");
			string page = Post("ZZVIEW_STATUS_CODE=UPDATE");
			Assert.Contains("<th>Due</th><td><input class=\"WebDateBox\" type=\"date\" name=\"Txt_CDF_DUE\" value=\"\"></td>", page);
			Assert.Contains("<th>Ok</th><td><input class=\"WebCheckBox\" type=\"checkbox\" name=\"Txt_CDF_OK\" value=\"\" readonly>", page);
			Assert.Contains("<th>Qty</th><td><input class=\"WebFloatBox\" type=\"text\" name=\"Txt_CDF_QTY\"", page);
			Assert.Contains("<th>Payment term</th><td><input class=\"WebTextBox\" type=\"text\" name=\"Txt_CDF_NOTE\"", page);
			Assert.DoesNotContain("Security code 1", page);
			Assert.DoesNotContain("Added by", page);
		}

		[Fact]
		public void TheListShowsAPageAndTheLinkedPartnerOnAFirstLoad()
		{
			// Twenty more partners, X10 to X29, make 23 rows. A first load via the query shows a
			// page of 15 rows with the linked B2 current, while a postback carrying the same link
			// loads no partner.
			Exec(string.Concat(Enumerable.Range(10, 20).Select(i => "INSERT INTO BPNRTBM (BPN_CODE) VALUES ('X" + i + "');")));
			string page = Ixlelin.Host.Program.Page("/UID02119D", "ZZLiveBlock=S1&lnk_BPNRTBM_BPN_CODE=B2", "");
			Assert.Equal(15, Rows(page).Count);
			Assert.Equal("B2", Field(page, "Txt_BPNRTBM_BPN_CODE"));
			Assert.Contains("<tr class=\"current\"><td>B2</td>", page);
			Assert.Equal("", Field(Post("lnk_BPNRTBM_BPN_CODE=B2"), "Txt_BPNRTBM_BPN_CODE"));
		}
	}
}
