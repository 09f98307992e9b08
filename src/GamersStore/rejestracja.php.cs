/*
 * Shows the registration form and, when it is posted, validates both fields and inserts the pair
 * into uzytkownicy. Field errors are kept in the session under e_login and e_haslo and printed
 * under their fields by EchoError in the same response. A successful insert sets udanarejestracja
 * and redirects to register.php; a failed one throws with the connection's error text.
 */
using System;
using Pchp.Core;
using Peachpie.Library.MySql.MySqli;

namespace GamersStore
{
	/// <summary>
	/// Generated from:rejestracja.php.
	/// </summary>
	[Script("rejestracja.php", 0L)]
	public abstract class rejestracja_php
	{
		/// <returns>long</returns>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self)
		{
			ctx.OnInclude<rejestracja_php>();
			global::Pchp.Library.Session.session_start(ctx);
			if (global::Pchp.Core.Operators.offsetExists(ctx.Post, "login"))
			{
				var wszystko_OK = true;
				// Each field takes 1 to 100 characters; an error is kept in the session and
				// printed under its field.
				foreach (var pole in new[] { "login", "haslo" })
				{
					// A missing field reads as null and converts to an empty string of length 0.
					// strlen counts UTF-8 bytes, so "hasło" measures 6, and 60 copies of "ł" (120
					// bytes) fail the check.
					var dlugosc = global::Pchp.Library.StringsCore.strlen(global::Pchp.Core.Convert.ToPhpString(ctx.Post[pole], ctx));
					if (dlugosc < 1 || dlugosc > 100)
					{
						wszystko_OK = false;
						ctx.Session.SetItemValue(new IntStringKey("e_" + pole), (PhpValue)"Pole nie może być puste!");
					}
				}
				// The connection is opened even when a field failed; only the insert depends on
				// wszystko_OK.
				if (ctx.CheckIncludeOnce<Scripts.connect_uzyt_php>()) Scripts.connect_uzyt_php.Main(ctx, locals, @this, __self);
				var polaczenie = new mysqli(ctx, locals["host"].AsString(ctx), locals["db_login"].AsString(ctx), locals["db_haslo"].AsString(ctx), locals["db_name"].AsString(ctx), -1, null, 0);
				if (wszystko_OK)
				{
					// Values go in column order: NULL for the first column, then login and haslo
					// as bound parameters.
					var zapytanie = polaczenie.prepare("INSERT INTO uzytkownicy VALUES (NULL, ?, ?)");
					zapytanie.bind_param("ss", ctx.Post["login"], ctx.Post["haslo"]);
					if (zapytanie.execute())
					{
						ctx.Session.SetItemValue(new IntStringKey("udanarejestracja"), PhpValue.True);
						// Execution continues after the header, so the form is still echoed into
						// the body.
						global::Pchp.Library.Web.header(ctx, "Location: register.php");
					}
					else
					{
						// The exception leaves Main, so close and the form output below are
						// skipped.
						throw new global::Pchp.Library.Spl.Exception(polaczenie.error);
					}
				}
				polaczenie.close();
			}
			Operators.Echo("\n<!DOCTYPE HTML>\n" +
				"<link rel=\"stylesheet\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\" crossorigin=\"anonymous\">\n" +
				"<html lang=\"pl\">\n<head>\n" +
				"\t<meta charset=\"utf-8\" />\n" +
				"\t<title>Rejestracja</title>\n" +
				"</head>\n<style>\n\nbody{\n  background-color: #F0F8FF;\n}\n.error\n{\ncolor:red;\nmargin-top: 10px;\nmargin-bottom: 10px;\n}\n</style>\n<body>\n" +
				"\t<form method=\"post\"> \n" +
				"\t<center><h1 class=\"display-4\">Zarejestruj się!</h1></center>\n" +
				"<br/><br/><br/>\n" +
				"<center>Login: <br/> <input type=\"text\" name=\"login\"/></center> <br/>\n", ctx);
			EchoError(ctx, "e_login");
			Operators.Echo("<center>Hasło: <br/> <input type=\"password\" name=\"haslo\"/></center> <br/><br/>\n", ctx);
			EchoError(ctx, "e_haslo");
			Operators.Echo("<center><input type=\"submit\" value=\"Zarejestruj się\"/></center>\n" +
				"</form>\n</body>\n</html>", ctx);
			return 1;
		}

		/// <summary>Prints a field's error under it once, then removes it from the session.</summary>
		static void EchoError(Context ctx, string klucz)
		{
			if (global::Pchp.Core.Operators.offsetExists(ctx.Session, klucz))
			{
				// Capacity 3 reserves 48 characters in the builder (3 × 16); longer messages just
				// grow it.
				var error = new PhpString.Blob(3);
				error.Add("<div class=\"error\">");
				error.Add(ctx.Session[klucz], ctx);
				error.Add("</div>");
				Operators.Echo(new PhpString(error), ctx);
				ctx.Session.UnsetValue(new IntStringKey(klucz));
			}
		}

		public static PhpValue MainValue(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self) => Main(ctx, locals, @this, __self);
	}
}
