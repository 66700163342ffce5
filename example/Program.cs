// The host's part of the portal: serves UID02119D on 127.0.0.1 as the portal drives an action class.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.UI;
using Ixlelin.UserPanel;

namespace Ixlelin.Host
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string prefix = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8080") + "/";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("Listening on " + prefix);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				byte[] page = Encoding.UTF8.GetBytes(Page(context.Request.Url.AbsolutePath, context.Request.Url.Query.TrimStart('?'), body));
				context.Response.ContentType = "text/html; charset=utf-8";
				context.Response.OutputStream.Write(page, 0, page.Length);
				context.Response.Close();
			}
		}

		// One request: a System.Web context from the query string and the urlencoded form body,
		// then the action class's OnInit, Process and Render.
		public static string Page(string path, string query, string body)
		{
			string values = query + (query != "" && body != "" ? "&" : "") + body;
			StringWriter output = new StringWriter();
			HttpContext context = new HttpContext(new HttpRequest("", "http://127.0.0.1" + path, values), new HttpResponse(output));
			HttpContext.Current = context;
			UID02119DUI action = new UID02119DUI();
			action.OnInit(context);
			action.Process();
			action.Render(new HtmlTextWriter(output));
			return output.ToString();
		}
	}
}
