/*
 * Renders an offer page that lists every row of the ps4 table, but only for a session holding a
 * "zalogowany" entry. Any other visitor is redirected to logowanie.php before anything is written.
 * Execute runs straight through: session check, static header and navigation markup, database
 * connection, query, one link per fetched row, then closing tags. Every PHP-level variable lives
 * in the locals array, so each step reads back by key what an earlier step stored. ExecuteValue is
 * the same entry point with its result wrapped as a PhpValue.
 */
using System;
using Pchp.Core;
using Pchp.Library;
using Peachpie.Library.MySql.MySqli;

#pragma warning disable 1591, 0162, 0219

namespace Scripts
{
	[Script("ps4_zalogowany.php", 637909039642877282L)]
	public abstract class ps4_zalogowany_php
	{

		public static long Execute(Context ctx, PhpArray locals, object @this, System.RuntimeTypeHandle self)
		{
			ctx.OnInclude<ps4_zalogowany_php>();
			// The session has to be started before ctx.Session is read and before any echo,
			// because session and header data cannot be sent once body output has begun.
			Pchp.Library.Session.session_start(ctx);
			// Only the key's presence is tested, so an entry holding false or an empty value still
			// passes the check.
			if (!Operators.offsetExists(ctx.Session, "zalogowany")) 
				{
					// The Location header is set while no body has been written yet; the die on
					// the next line stops the script so none of the page follows the redirect.
					Pchp.Library.Web.header(ctx, "Location: logowanie.php", true, 0);
					// Ends the request the way PHP exit does with no message.
					throw new ScriptDiedException(PhpValue.Null);
				};
			// The navigation links point to the *_zalogowany pages and logout.php, which matches
			// the logged-in state checked above.
			Operators.Echo("<!DOCTYPE html>\n<html>\n<head>\n    <title>Oferta</title>\n    <link rel=\"stylesheet" +
				"\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\"" +
				" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\"" +
				" crossorigin=\"anonymous\">\n\n<style>\n        body {\n            background-color: #" +
				"F0F8FF;\n        }\n    </style>\n\n</head>\n<body>\n   <header>\n        <nav clas" +
				"s=\"navbar navbar-expand-sm navbar-toggleable-sm navbar-primary border-bottom box-sh" +
				"adow mb-3\">\n            <div class=\"container\">\n                <a class=\"navba" +
				"r-brand\" asp-area=\"\" href=\"index_zalogowany.php\">GAMERS_STORE</a>\n            " +
				"    <button class=\"navbar-toggler\" type=\"button\" data-toggle=\"collapse\" data-" +
				"target=\".navbar-collapse\" aria-controls=\"navbarSupportedContent\"\n            " +
				"            aria-expanded=\"false\" aria-label=\"Toggle navigation\">\n             " +
				"       <span class=\"navbar-toggler-icon\"></span>\n                </button>\n      " +
				"          <div class=\"navbar-collapse collapse d-sm-inline-flex justify-content-betw" +
				"een\">\n                    <ul class=\"navbar-nav flex-grow-1\">\n                  " +
				"      <li class=\"nav-item\">\n                            <a class=\"nav-link text-da" +
				"rk\" asp-area=\"\" href=\"oferta_zalogowany.php\">Oferta</a>\n                        </l" +
				"i>\n                        <li class=\"nav-item\">\n                            <a cl" +
				"ass=\"nav-link text-dark\" asp-area=\"\" href=\"onas_zalogowany.php\">O nas</a>\n       " +
				"                 </li>\n                        <li class=\"nav-item\">\n               " +
				"             <a class=\"nav-link text-dark\" asp-area=\"\" href=\"kontakt_zalogowany.ph" +
				"p\">Kontakt</a>\n                        </li>\n\n                    </ul>\n           " +
				"         <ul class=\"nav justify-content-end\">\n                        <li class=\"" +
				"nav-item\">\n                            <a class=\"nav-link text-dark\" asp-area=\"\" h" +
				"ref=\"logout.php\">Wyloguj się</a>\n                        </li>\n                   " +
				" </ul>\n                </div>\n            </div>\n        </nav>\n    </header>\n\n    " +
				"", ctx);
			// These settings are stored as PHP variables in locals, and the mysqli constructor
			// below reads them back by key.
			locals.SetItemValue(new IntStringKey("servername"), ((PhpValue)"localhost"));
			locals.SetItemValue(new IntStringKey("username"), ((PhpValue)"root"));
			locals.SetItemValue(new IntStringKey("password"), ((PhpValue)""));
			locals.SetItemValue(new IntStringKey("dbname"), ((PhpValue)"gry"));
			locals.SetItemValue(new IntStringKey("conn"), PhpValue.FromClass(new mysqli(ctx, ((PhpHashtable)locals)[new IntStringKey("servername")].AsString(ctx), ((PhpHashtable)locals)[new IntStringKey("username")].AsString(ctx), ((PhpHashtable)locals)[new IntStringKey("password")].AsString(ctx), ((PhpHashtable)locals)[new IntStringKey("dbname")].AsString(ctx), -1, null, 0)));
			// A null or empty connect_error converts to false; any error text converts to true and
			// aborts the page.
			if (Pchp.Core.Convert.ToBoolean(((mysqli)((PhpHashtable)locals)[new IntStringKey("conn")].Object).connect_error))
			{
				// Writes "Connection failed: " plus the driver message and stops, so the query and
				// the closing markup are never reached.
				throw new ScriptDiedException((PhpValue)string.Concat("Connection failed: ", ((mysqli)((PhpHashtable)locals)[new IntStringKey("conn")].Object).connect_error));
			}
			locals.SetItemValue(new IntStringKey("sql"), ((PhpValue)"SELECT * FROM ps4"));
			// A SELECT that succeeds yields a mysqli_result; on failure query yields false, and
			// that value is stored under the same key.
			locals.SetItemValue(CommonPhpArrayKeys.result, PhpValue.FromClr(((mysqli)((PhpHashtable)locals)[new IntStringKey("conn")].Object).query(((PhpHashtable)locals)[new IntStringKey("sql")].AsString(ctx))));

			// When query returned false, the as cast gives null, the lifted comparison null > 0 is
			// false, and control falls to the "0 results" branch. For example, a missing ps4 table
			// prints "0 results".
			if ((((PhpHashtable)locals)[CommonPhpArrayKeys.result].Object as mysqli_result)?.num_rows > 0)
			{
				for (; ; )
				{
					// fetch_assoc returns the next row keyed by column name, or null once the rows
					// are used up; that null is falsy and ends the loop below.
					locals.SetItemValue(new IntStringKey("row"), PhpValue.FromClr(((mysqli_result)((PhpHashtable)locals)[CommonPhpArrayKeys.result].Object).fetch_assoc()));
					if (!((PhpHashtable)locals)[new IntStringKey("row")].ToBoolean())
						break;
					// Every row links to the same kup1.php with no row identifier in the href.
					// Each column value is HTML-encoded before it is written.
					Operators.Echo(string.Concat("<a name='submit' href='kup1.php'>", "Tytuł gry: ", System.Net.WebUtility.HtmlEncode(Operators.GetItemValue(((PhpHashtable)locals)[new IntStringKey("row")], ((PhpValue)"tytuł"), false).ToString(ctx)), " || Wydawca:  ", System.Net.WebUtility.HtmlEncode(Operators.GetItemValue(((PhpHashtable)locals)[new IntStringKey("row")], ((PhpValue)"wydawca"), false).ToString(ctx)), " || Rok premiery:  ", System.Net.WebUtility.HtmlEncode(Operators.GetItemValue(((PhpHashtable)locals)[new IntStringKey("row")], ((PhpValue)"rok_premiery"), false).ToString(ctx)), "<br>"), ctx);
				}
			}
			else
			{
				// Printed both for an empty table and for a failed query.
				Operators.Echo("0 results", ctx);
			}
			((mysqli)((PhpHashtable)locals)[new IntStringKey("conn")].Object).close();
			// Writes the closing tags after the connection has been closed.
			Operators.Echo(" \n  </div>\n\n</div>", ctx);
			// Returns 1 as the script's include result.
			return 1L;
		}

		public static PhpValue ExecuteValue(Context ctx, PhpArray locals, object @this, System.RuntimeTypeHandle self) => Execute(ctx, locals, @this, self);
	}
}
