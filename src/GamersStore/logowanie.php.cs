/*
 * Shows the user sign-in form and, when it is posted, checks the pair against the uzytkownicy
 * table. A match stores zalogowany and the posted login in the session and redirects to
 * index_zalogowany.php. A miss stores an HTML error under blad, which the same request then prints
 * below the form.
 */
using System;
using Pchp.Core;
using Peachpie.Library.MySql.MySqli;

namespace GamersStore
{
	/// <summary>
	/// Generated from:logowanie.php.
	/// </summary>
	[Script("logowanie.php", 0L)]
	public abstract class logowanie_php
	{
		/// <returns>long</returns>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self)
		{
			ctx.OnInclude<logowanie_php>();
			global::Pchp.Library.Session.session_start(ctx);
			// isset: a plain GET skips the check, but an empty posted login is not null and still
			// runs the query.
			if (global::Pchp.Core.Operators.offsetExists(ctx.Post, "login"))
			{
				// The included script must leave host, db_login, db_haslo and db_name in locals;
				// these differ from the keys the admin sign-in reads.
				if (ctx.CheckIncludeOnce<Scripts.connect_uzyt_php>()) Scripts.connect_uzyt_php.Main(ctx, locals, @this, __self);
				var polaczenie = new mysqli(ctx, locals["host"].AsString(ctx), locals["db_login"].AsString(ctx), locals["db_haslo"].AsString(ctx), locals["db_name"].AsString(ctx), -1, null, 0);
				var zapytanie = polaczenie.prepare("SELECT * FROM uzytkownicy WHERE login = ? AND haslo = ?");
				zapytanie.bind_param("ss", ctx.Post["login"], ctx.Post["haslo"]);
				zapytanie.execute();
				if (zapytanie.get_result()?.num_rows > 0)
				{
					ctx.Session.SetItemValue(new IntStringKey("zalogowany"), PhpValue.True);
					ctx.Session.SetItemValue(new IntStringKey("login"), ctx.Post["login"]);
					ctx.Session.UnsetValue(new IntStringKey("blad"));
					// Execution goes on after the header, so the form is still written to the body
					// while the 302 status sends the browser away.
					global::Pchp.Library.Web.header(ctx, "Location: index_zalogowany.php");
				}
				else
				{
					// blad is not removed after printing, so it shows on later visits too, until a
					// successful sign-in unsets it.
					ctx.Session.SetItemValue(new IntStringKey("blad"), (PhpValue)"<center><span style=\"color:red\">Nieprawidłowy login lub hasło!</span></center>");
				}
				polaczenie.close();
			}
			Operators.Echo("\n<!DOCTYPE HTML>\n" +
				"<link rel=\"stylesheet\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\" crossorigin=\"anonymous\">\n" +
				"<html lang=\"pl\">\n<head>\n" +
				"\t<meta charset=\"utf-8\" />\n" +
				"\t<title>Logowanie</title>\n" +
				"</head>\n<style>\n\nbody{\n  background-color: #F0F8FF;\n}\n</style>\n<body>\n" +
				"\t<form method=\"post\"> \n" +
				"\t<center><h1 class=\"display-4\">Zaloguj się!</h1></center>\n" +
				"<br/><br/><br/>\n" +
				"<center>Login: <br/> <input type=\"text\" name=\"login\"/></center> <br/>\n" +
				"<center>Hasło: <br/> <input type=\"password\" name=\"haslo\"/></center> <br/><br/>\n" +
				"<center><input type=\"submit\" value=\"Zaloguj się\"/></center>\n" +
				"<br/>\n" +
				"<center><a href=\"rejestracja.php\">Nie masz konta? Zarejestruj się!</a></center>\n" +
				"</form>\n\t\n", ctx);
			if (global::Pchp.Core.Operators.offsetExists(ctx.Session, "blad"))
			{
				// The stored message is HTML and is echoed as it stands.
				Operators.Echo(ctx.Session["blad"], ctx);
			}
			Operators.Echo("\n</body>\n</html>", ctx);
			return 1;
		}

		public static PhpValue MainValue(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self) => Main(ctx, locals, @this, __self);
	}
}
