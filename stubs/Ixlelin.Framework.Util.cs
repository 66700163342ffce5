// Stand-in for the Ixlelin framework's utilities, which cannot be had.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
	public static class ZZGeneral
	{
		public static string Base64Encoder(string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
		}

		// The current request's value of name, or "".
		public static string XRequest(string name)
		{
			HttpContext context = HttpContext.Current;
			return context == null ? "" : context.Request.QueryString[name] ?? context.Request.Form[name] ?? "";
		}

		public static string DbName()
		{
			return Environment.GetEnvironmentVariable("IXLELIN_DB") ?? "ixlelin.db";
		}
	}

	// Splits "piece|piece" (each base64 when DecodeBase64) into KEY=VALUE pairs.
	public class Spliter
	{
		private string _Data;
		private Dictionary<string, string> _Values = new Dictionary<string, string>();

		public char Separator = '|';
		public char Separatorb = '=';
		public bool DecodeBase64;

		public Spliter(string data)
		{
			_Data = data ?? "";
		}

		public void Split()
		{
			foreach (string item in _Data.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
			{
				string piece = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(item)) : item;
				string[] pair = piece.Split(new[] { Separatorb }, 2);
				_Values[pair[0]] = pair.Length > 1 ? pair[1] : "";
			}
		}

		public string this[string key]
		{
			get { string value; return _Values.TryGetValue(key, out value) ? value : ""; }
		}
	}

	public static class Util
	{
		public static bool IsNullOrEmpty(string value)
		{
			return string.IsNullOrEmpty(value);
		}
	}
}
