/*
 * Serves the signed-in version of the about page. It starts the session and sends any visitor
 * whose session lacks the "zalogowany" key to logowanie.php. Otherwise it writes one fixed HTML
 * page. Only the key's presence is tested, so any stored value lets the page through. The page's
 * menu links point to the *_zalogowany.php pages and logout.php, which keeps the visitor inside
 * the signed-in set of pages. The session is only read, never changed.
 */
using System;
using Pchp.Core;

namespace GamersStore
{
	/// <summary>
	/// Generated from:onas_zalogowany.php (637915752081611693).
	/// </summary>
	[Script("onas_zalogowany.php", 637915752081611693L)]
	public abstract class onas_zalogowany_php
	{
		/// <returns>long</returns>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self)
		{
			// Records in the context that this script has been included; it runs before the
			// session or any output is touched.
			ctx.OnInclude<onas_zalogowany_php>();
			// session_start has to run before any Echo because it may send a cookie header, and
			// headers cannot follow body output; it also loads the data that ctx.Session is
			// checked against below.
			global::Pchp.Library.Session.session_start(ctx);
			// The check only asks whether the key exists, so a stored false or 0 under
			// "zalogowany" still counts as signed in.
			if (!global::Pchp.Core.Operators.offsetExists(ctx.Session, "zalogowany"))
			{
				// The script ends after the redirect header, so no page body is written.
				global::Pchp.Library.Web.header(ctx, "Location: logowanie.php");
				// Throwing unwinds straight out of Main, and the runtime treats it as PHP's exit,
				// a normal end of the script rather than an error.
				throw new ScriptDiedException();
			}
			// The whole page is one constant string written by a single Echo, so any change to the
			// content or menu is an edit to this literal. The header block repeats the menu markup
			// also written by other pages.
			Operators.Echo("<!DOCTYPE html>\n<html>\n<head>\n    <title>Strona główna</title>\n" +
				"    <link rel=\"stylesheet\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\" crossorigin=\"anonymous\">\n" +
				"<style>\nbody{\n  background-color: #F0F8FF;\n}\n\np1 {\ntext-align: center;\n}\n</style>\n</head>\n<body>\n" +
				"   <header>\n" +
				"        <nav class=\"navbar navbar-expand-sm navbar-toggleable-sm navbar-primary border-bottom box-shadow mb-3\">\n" +
				"            <div class=\"container\">\n" +
				"                <a class=\"navbar-brand\" asp-area=\"\" href=\"index_zalogowany.php\">GAMERS_STORE</a>\n" +
				"                <button class=\"navbar-toggler\" type=\"button\" data-toggle=\"collapse\" data-target=\".navbar-collapse\" aria-controls=\"navbarSupportedContent\"\n" +
				"                        aria-expanded=\"false\" aria-label=\"Toggle navigation\">\n" +
				"                    <span class=\"navbar-toggler-icon\"></span>\n" +
				"                </button>\n" +
				"                <div class=\"navbar-collapse collapse d-sm-inline-flex justify-content-between\">\n" +
				"                    <ul class=\"navbar-nav flex-grow-1\">\n" +
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"oferta_zalogowany.php\">Oferta</a>\n" +
				"                        </li>\n" +
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"onas_zalogowany.php\">O nas</a>\n" +
				"                        </li>\n" +
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"kontakt_zalogowany.php\">Kontakt</a>\n" +
				"                        </li>\n" +
				"\n" +
				"                    </ul>\n" +
				"                    <ul class=\"nav justify-content-end\">\n" +
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"logout.php\">Wyloguj się</a>\n" +
				"                        </li>\n" +
				"                    </ul>\n" +
				"                </div>\n" +
				"            </div>\n" +
				"        </nav>\n" +
				"\n" +
				"        \n" +
				"    </header>\n" +
				"\n" +
				"<center><p style=\"font-size:25px;\">Posiadamy gry na każdą platformę! Mamy najnowsze premiery, na najnowsze konsole, ale również fani retro-gamingu znajdą coś dla siebie! Zapraszamy do zakupów!</p></center>\n" +
				"<br />\n<br/>\n\n" +
				"<p style=\"font-size:30px;\">Dojazd do naszego biura:</p>\n" +
				"<div class=\"row\">\n" +
				"  <div class=\"column\">\n" +
				"    <iframe src=\"https://www.google.com/maps/embed?pb=MAP_EMBED_PLACEHOLDER\" width=\"600\" height=\"450\" style=\"border:0;\" allowfullscreen=\"\" loading=\"lazy\" referrerpolicy=\"no-referrer-when-downgrade\"></iframe>\n" +
				"  </div>\n" +
				"  <div class=\"column\">\n" +
				"    <img src=\"grafiki/sklep.jpg\" width=\"600\" height=\"450\" float:right;>\n" +
				"  </div>\n" +
				"  <div class=\"column\">\n" +
				"    <img src=\"grafiki/office.jpg\" width=\"600\" height=\"450\" float:right;>\n" +
				"  </div>\n" +
				"</div><p>Dane kontaktowe: Jan Kowalski <br/> E-mail: kontakt@mail.example Tel. +48 000 000 000 <br/> ul. Przykładowa 1 00-000 Miasto </p>\n" +
				"<br></br>\n<br></br>\n<br /><br />\n" +
				"<footer class=\"border-top footer text-muted\">\n" +
				"        <div class=\"container\">\n" +
				"            Jan Kowalski Komunikacja człowiek-komputer\n" +
				"        </div>\n" +
				"    </footer>\n" +
				"\n" +
				"    </section>\n</body>\n</html>", ctx);
			// Returns 1, the value PHP gives a completed include when the script has no return
			// statement of its own.
			return 1;
		}

		/// <summary>
		/// Adapts Main for callers that expect a PhpValue: Main's long result of 1 becomes an
		/// integer PhpValue of 1.
		/// </summary>
		public static PhpValue MainValue(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self) => Main(ctx, locals, @this, __self);
	}
}
