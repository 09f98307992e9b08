/*
 * Writes the signed-in version of the platform page, but only for a session that holds zalogowany;
 * any other visitor is redirected to logowanie.php before any of the page is produced. The flag is
 * the one logowanie.php sets on a successful sign-in and logout.php removes by destroying the
 * session. The grid and styling match oferta.php, and only the links differ. The brand goes to
 * index_zalogowany.php, the menu to onas_zalogowany.php, kontakt_zalogowany.php and logout.php,
 * and the PS5 and PS4 images to ps5_zalogowany.php and ps4_zalogowany.php. The Oferta menu entry
 * still points to the public oferta.php.
 */
using System;
using Pchp.Core;

namespace GamersStore
{
	/// <summary>
	/// Generated from:oferta_zalogowany.php.
	/// </summary>
	[Script("oferta_zalogowany.php", 0L)]
	public abstract class oferta_zalogowany_php
	{
		/// <returns>long</returns>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self)
		{
			// Marks this script as included so a later include_once of it in the same request is
			// skipped.
			ctx.OnInclude<oferta_zalogowany_php>();
			// Resumes the session named by the PHPSESSID cookie, or creates an empty one and sets
			// the cookie; sessions are held in a static in-memory dictionary keyed by that id.
			global::Pchp.Library.Session.session_start(ctx);
			// As on index_zalogowany.php, a session without "zalogowany" is sent to the sign-in form.
			if (!global::Pchp.Core.Operators.offsetExists(ctx.Session, "zalogowany"))
			{
				// Reached only when the key is absent or null; isset ignores the value, so even a
				// stored false would let the page through. Location makes the response a 302
				// unless a 3xx status is already set.
				global::Pchp.Library.Web.header(ctx, "Location: logowanie.php");
				// Stops the script at once with a null status, so none of the page below is
				// echoed; the exception is left to whatever called Main.
				throw new ScriptDiedException();
			}
			// The signed-in menu as index_zalogowany.php has it, then index_admin.php's platform
			// choice leading to the signed-in lists.
			Operators.Echo("<!DOCTYPE html>\n<html>\n<head>\n" +
				"    <title>Oferta</title>\n" +
				"    <link rel=\"stylesheet\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\" crossorigin=\"anonymous\">\n" +
				"\n<style>\ndiv1 {\n  margin-left: 250px;\n}\n        body {\n            background-color: #F0F8FF;\n        }\n    </style>\n\n</head>\n<body>\n" +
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
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"oferta.php\">Oferta</a>\n" +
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
				"    </header>\n" +
				"\n\n<p class=\"display-4\">Wybierz platformę:</p>\n\n" +
				"<div1 class=\"row\">\n" +
				"  <div1 class=\"column\">\n" +
				"    <a href=\"ps5_zalogowany.php\"><img src=\"grafiki/ps5.jpg\" width=\"300\" height=\"168\" alt=\"PS5\"></a>\n" +
				"    </div1>\n" +
				"  <div1 class=\"column\">\n" +
				"    <a href=\"ps4_zalogowany.php\"><img src=\"grafiki/ps4.jpg\" width=\"300\" height=\"168\" alt=\"PS4\"></a>\n" +
				"  </div1>\n" +
				"  <div1 class=\"column\">\n" +
				"    <a onclick=\"myFunction()\"><img src=\"grafiki/ps3.jpg\" width=\"300\" height=\"168\" alt=\"PS3\"></a>\n" +
				"  </div1>\n" +
				"  </div1>\n" +
				"  <div1 class=\"row\">\n" +
				"  <div1 class=\"column\">\n" +
				"    <a onclick=\"myFunction()\"><img src=\"grafiki/xboxseries.jpg\" width=\"300\" height=\"168\" alt=\"XBOX SERIES S/X\"></a>\n" +
				"    </div1>\n" +
				"  <div1 class=\"column\">\n" +
				"    <a onclick=\"myFunction()\"><img src=\"grafiki/xboxone.jpg\" width=\"300\" height=\"168\" alt=\"XBOX ONE\"></a>\n" +
				"  </div1>\n" +
				"  <div1 class=\"column\">\n" +
				"    <a onclick=\"myFunction()\"><img src=\"grafiki/xbox360.jpg\" width=\"300\" height=\"168\" alt=\"XBOX 360\"></a>\n" +
				"  </div1>\n" +
				"  </div1>\n" +
				"  <div1 class=\"row\">\n" +
				"  <div1 class=\"column\">\n" +
				"    <a onclick=\"myFunction()\"><img src=\"grafiki/pc.jpg\" width=\"300\" height=\"168\" alt=\"PC\"></a>\n" +
				"    </div1>\n" +
				"  <div1 class=\"column\">\n" +
				"    <a onclick=\"myFunction()\"><img src=\"grafiki/nintendo.jpg\" width=\"300\" height=\"168\" alt=\"NINTENDO SWITCH\"></a>\n" +
				"  </div1>\n" +
				"  <div1 class=\"column\">\n" +
				"    <a onclick=\"myFunction()\"><img src=\"grafiki/retro.jpg\" width=\"300\" height=\"168\" alt=\"RETRO\"></a>\n" +
				"  </div1>\n" +
				"  </div1>\n" +
				"\n\n\n<br></br>\n<br></br>\n<br></br>\n<br></br>\n<br></br>\n\n" +
				"<footer class=\"border-top footer text-muted\">\n" +
				"        <div class=\"container\">\n" +
				"            Jan Nowak 10000 Komunikacja człowiek-komputer\n" +
				"        </div>\n" +
				"    </footer>\n" +
				"</body>\n</html>", ctx);
			// 1 is what an include of this script yields, as the page has no return statement of
			// its own.
			return 1;
		}

		/// <summary>
		/// Same result as a PhpValue, converted from the long by PhpValue's implicit operator.
		/// </summary>
		public static PhpValue MainValue(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self) => Main(ctx, locals, @this, __self);
	}
}
