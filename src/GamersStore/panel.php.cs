/*
 * Renders the administrator sign-in form, unless the session already marks an administrator as
 * signed in; in that case it redirects to index_admin.php. The form posts the fields login and
 * haslo to login_admin.php. After the form, any message stored under the session key "blad" is
 * written, and then the page is closed. The message is not removed here, so a reload shows it
 * again for as long as it stays in the session.
 */
using System;
using Pchp.Core;

namespace GamersStore
{
	/// <summary>
	/// Generated from:panel.php (637915248579215330).
	/// </summary>
	[Script("panel.php", 637915248579215330L)]
	public abstract class panel_php
	{
		/// <returns>long</returns>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self)
		{
			ctx.OnInclude<panel_php>();
			// Started first so that both session reads below see this request's stored data, and
			// so the redirect header can still be sent before any output.
			global::Pchp.Library.Session.session_start(ctx);
			// The redirect needs both tests: the key must exist and its value must compare equal
			// to PhpValue.True. Because && short-circuits, the indexer is reached only when the
			// key is present.
			if (global::Pchp.Core.Operators.offsetExists(ctx.Session, "zalogowany_admin") && (((PhpHashtable)ctx.Session)["zalogowany_admin"] == PhpValue.True))
			{
				global::Pchp.Library.Web.header(ctx, "Location: index_admin.php");
				// Stops the script right after the Location header, so an administrator who is
				// already signed in is not also sent the form.
				throw new ScriptDiedException();
			}
			// The input names login and haslo become the keys of the POST data sent to
			// login_admin.php. The whole header, the form and its links are one fixed string.
			Operators.Echo("\n<!DOCTYPE HTML>\n" +
				"<link rel=\"stylesheet\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\" crossorigin=\"anonymous\">\n" +
				"<html lang=\"pl\">\n<head>\n" +
				"\t<meta charset=\"utf-8\" />\n" +
				"\t<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge,chrome=1\" />\n" +
				"\t<title>Admin - logowanie</title>\n" +
				"</head>\n<style>\n\nbody{\n  background-color: #F0F8FF;\n}\n</style>\n<body>\n" +
				"   <header>\n" +
				"        <nav class=\"navbar navbar-expand-sm navbar-toggleable-sm navbar-primary border-bottom box-shadow mb-3\">\n" +
				"            <div class=\"container\">\n" +
				"                <a class=\"navbar-brand\" asp-area=\"\" href=\"index.php\">GAMERS_STORE</a>\n" +
				"                <button class=\"navbar-toggler\" type=\"button\" data-toggle=\"collapse\" data-target=\".navbar-collapse\" aria-controls=\"navbarSupportedContent\"\n" +
				"                        aria-expanded=\"false\" aria-label=\"Toggle navigation\">\n" +
				"                    <span class=\"navbar-toggler-icon\"></span>\n" +
				"                </button>\n" +
				"                <div class=\"navbar-collapse collapse d-sm-inline-flex justify-content-between\">\n" +
				"                    <ul class=\"navbar-nav flex-grow-1\">\n" +
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"oferta.php\">Oferta</a>\n" +
				"                        </li>\n" +
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"onas.php\">O nas</a>\n" +
				"                        </li>\n" +
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"kontakt.php\">Kontakt</a>\n" +
				"                        </li>\n" +
				"\n" +
				"                    </ul>\n" +
				"                    <ul class=\"nav justify-content-end\">\n" +
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"logowanie.php\">Zaloguj się</a>\n" +
				"                        </li>\n" +
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"rejestracja.php\">Rejestracja</a>\n" +
				"                        </li>\n" +
				"                    </ul>\n" +
				"                </div>\n" +
				"            </div>\n" +
				"        </nav>\n" +
				"    </header>\n" +
				"\t\n\t\n" +
				"\t<form action=\"login_admin.php\" method=\"post\"> \n" +
				"\t<center><h1 class=\"display-4\">Zaloguj się!</h1></center>\n" +
				"<br/><br/><br/>\n" +
				"<center>Login: <br/> <input type=\"text\" name=\"login\"/></center> <br/>\n" +
				"<center>Hasło: <br/> <input type=\"password\" name=\"haslo\"/></center> <br/><br/>\n" +
				"<center><input type=\"submit\" value=\"Zaloguj się\"/></center>\n" +
				"<br/>\n" +
				"<center><a href=\"rejestracja.php\">Nie masz konta? Zarejestruj się!</a></center>\n" +
				"</form>\n\t\n", ctx);
			// The message is written only when the key exists, so a first visit shows just the
			// form. When present, it appears after the form and before the closing body tag.
			if (global::Pchp.Core.Operators.offsetExists(ctx.Session, "blad"))
			{
				Operators.Echo(ctx.Session["blad"], ctx);
			}
			// The closing tags come last so that the optional message stays inside the body
			// element.
			Operators.Echo("\n</body>\n</html>", ctx);
			// Returns 1, the default result of a PHP script that ends without a return statement.
			return 1;
		}

		public static PhpValue MainValue(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self) => Main(ctx, locals, @this, __self);
	}
}
