// Stand-in for the PeachPie runtime (Pchp.Library), which no registry here serves: only the PHP
// functions and classes that the site calls.
using System;
using System.Collections.Concurrent;
using System.Text;
using Microsoft.AspNetCore.Http;
using Pchp.Core;

namespace Pchp.Library
{
	public static class Session
	{
		const string CookieName = "PHPSESSID";

		static readonly ConcurrentDictionary<string, PhpArray> Sessions = new ConcurrentDictionary<string, PhpArray>();

		/// <summary>Resumes the session that the request's cookie names, or starts a new one and sends its cookie.</summary>
		public static bool session_start(Context ctx, PhpArray options = null)
		{
			var id = ctx.HttpContext.Request.Cookies[CookieName];
			if (id == null)
			{
				id = Guid.NewGuid().ToString("N");
				ctx.HttpContext.Response.Cookies.Append(CookieName, id, new CookieOptions { Path = "/" });
			}
			ctx.SessionId = id;
			ctx.Session = Sessions.GetOrAdd(id, _ => new PhpArray());
			return true;
		}

		/// <summary>Drops the stored session; a later request with the same cookie starts an empty one.</summary>
		public static bool session_destroy(Context ctx) => ctx.SessionId != null && Sessions.TryRemove(ctx.SessionId, out _);
	}

	public static class Web
	{
		/// <summary>Sends a header; "Location:" answers 302 unless a 3xx status is already set.</summary>
		public static void header(Context ctx, PhpString str, bool replace = true, long http_response_code = 0)
		{
			var line = str.ToString();
			var colon = line.IndexOf(':');
			if (colon <= 0) return;
			var name = line.Substring(0, colon).Trim();
			var value = line.Substring(colon + 1).Trim();
			var response = ctx.HttpContext.Response;
			if (replace) response.Headers[name] = value;
			else response.Headers.Append(name, value);
			if (http_response_code > 0) response.StatusCode = (int)http_response_code;
			else if (name.Equals("Location", StringComparison.OrdinalIgnoreCase) && (response.StatusCode < 300 || response.StatusCode > 399)) response.StatusCode = 302;
		}
	}

	public static class StringsCore
	{
		/// <summary>Length in bytes, as PHP counts it.</summary>
		public static long strlen(PhpString x) => Encoding.UTF8.GetByteCount(x.ToString());
	}

	public static class Strings
	{
		public static string htmlspecialchars(string str)
			=> str.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("'", "&#039;").Replace("<", "&lt;").Replace(">", "&gt;");
	}
}

namespace Pchp.Library.Spl
{
	public interface Throwable { }

	public class Exception : System.Exception, Throwable
	{
		public Exception(string message = "", long code = 0, Throwable previous = null) : base(message) { }
	}
}
