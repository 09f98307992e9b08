/*
 * Renders the public offer page that lists every row of the ps5 table, with no session check.
 * Execute writes the header and navigation, connects to the gry database, runs the query and
 * writes one link per row, then closes the connection and the markup. Connection settings, the
 * connection, the result and the current row are all kept in the locals array under their PHP
 * variable names, so each step depends on the keys set before it. A failed connection ends the
 * script with a message. ExecuteValue forwards to Execute and returns its result as a PhpValue.
 */
using System;
using Pchp.Core;
using Pchp.Library;
using Peachpie.Library.MySql.MySqli;

#pragma warning disable 1591, 0162, 0219

namespace Scripts
{
	/// <summary>
	/// Registers this class as the handler for the script path ps5.php.
	/// </summary>
	[Script("ps5.php", 637908867721546490L)]
	public abstract class ps5_php
	{

		public static long Execute(Context ctx, PhpArray locals, object @this, System.RuntimeTypeHandle self)
		{
			ctx.OnInclude<ps5_php>();
			// The navigation targets the anonymous pages: logowanie.php, rejestracja.php and
			// panel.php instead of a logout link.
			Operators.Echo("<!DOCTYPE html>\n<html>\n<head>\n    <title>Oferta</title>\n    <link rel=\"stylesheet" +
				"\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\"" +
				" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\"" +
				" crossorigin=\"anonymous\">\n\n<style>\n        body {\n            background-color: #" +
				"F0F8FF;\n        }\n    </style>\n\n</head>\n<body>\n   <header>\n        <nav clas" +
				"s=\"navbar navbar-expand-sm navbar-toggleable-sm navbar-primary border-bottom box-sh" +
				"adow mb-3\">\n            <div class=\"container\">\n                <a class=\"navba" +
				"r-brand\" asp-area=\"\" href=\"index.php\">GAMERS_STORE</a>\n                <button" +
				" class=\"navbar-toggler\" type=\"button\" data-toggle=\"collapse\" data-target=\"" +
				".navbar-collapse\" aria-controls=\"navbarSupportedContent\"\n                       " +
				" aria-expanded=\"false\" aria-label=\"Toggle navigation\">\n                    <span" +
				" class=\"navbar-toggler-icon\"></span>\n                </button>\n                <" +
				"div class=\"navbar-collapse collapse d-sm-inline-flex justify-content-between\">\n  " +
				"                  <ul class=\"navbar-nav flex-grow-1\">\n                        <l" +
				"i class=\"nav-item\">\n                            <a class=\"nav-link text-dark\" asp" +
				"-area=\"\" href=\"oferta.php\">Oferta</a>\n                        </li>\n              " +
				"          <li class=\"nav-item\">\n                            <a class=\"nav-link te" +
				"xt-dark\" asp-area=\"\" href=\"onas.php\">O nas</a>\n                        </li>\n       " +
				"                 <li class=\"nav-item\">\n                            <a class=\"nav-l" +
				"ink text-dark\" asp-area=\"\" href=\"kontakt.php\">Kontakt</a>\n                       " +
				" </li>\n\n                    </ul>\n                    <ul class=\"nav justify-cont" +
				"ent-end\">\n                        <li class=\"nav-item\">\n                            <" +
				"a class=\"nav-link text-dark\" asp-area=\"\" href=\"logowanie.php\">Zaloguj się</a>\n " +
				"                       </li>\n                        <li class=\"nav-item\">\n             " +
				"               <a class=\"nav-link text-dark\" asp-area=\"\" href=\"rejestracja.php\">Rej" +
				"estracja</a>\n                        </li>\n                        <li class=\"nav-item" +
				"\">\n                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"" +
				"panel.php\">Panek administracyjny</a>\n                        </li>\n                " +
				"    </ul>\n                </div>\n            </div>\n        </nav>\n    </header>\n\n " +
				"   ", ctx);
			// Stored as PHP variables so later steps can read them from locals by key.
			locals.SetItemValue(new IntStringKey("servername"), ((PhpValue)"localhost"));
			locals.SetItemValue(new IntStringKey("username"), ((PhpValue)"root"));
			locals.SetItemValue(new IntStringKey("password"), ((PhpValue)""));
			locals.SetItemValue(new IntStringKey("dbname"), ((PhpValue)"gry"));
			// The connection object is created here and reused for the query and for the close
			// call at the end.
			locals.SetItemValue(new IntStringKey("conn"), PhpValue.FromClass(new mysqli(ctx, ((PhpHashtable)locals)[new IntStringKey("servername")].AsString(ctx), ((PhpHashtable)locals)[new IntStringKey("username")].AsString(ctx), ((PhpHashtable)locals)[new IntStringKey("password")].AsString(ctx), ((PhpHashtable)locals)[new IntStringKey("dbname")].AsString(ctx), -1, null, 0)));
			// A null or empty connect_error means the connection succeeded; any message text is
			// truthy and triggers the die below.
			if (Pchp.Core.Convert.ToBoolean(((mysqli)((PhpHashtable)locals)[new IntStringKey("conn")].Object).connect_error))
			{
				// Stops with "Connection failed: " plus the driver message; nothing after this
				// point runs, including the closing markup.
				throw new ScriptDiedException((PhpValue)string.Concat("Connection failed: ", ((mysqli)((PhpHashtable)locals)[new IntStringKey("conn")].Object).connect_error));
			}
			locals.SetItemValue(new IntStringKey("sql"), ((PhpValue)"SELECT * FROM ps5"));
			// The result is either a mysqli_result or false when the query fails; both are kept
			// under the same locals key.
			locals.SetItemValue(CommonPhpArrayKeys.result, PhpValue.FromClr(((mysqli)((PhpHashtable)locals)[new IntStringKey("conn")].Object).query(((PhpHashtable)locals)[new IntStringKey("sql")].AsString(ctx))));

			// If the stored value is false, the cast yields null and null > 0 is false, so a
			// failed query takes the "0 results" branch just like an empty table. With three rows,
			// num_rows is 3 and the loop runs.
			if ((((PhpHashtable)locals)[CommonPhpArrayKeys.result].Object as mysqli_result)?.num_rows > 0)
			{
				for (; ; )
				{
					// fetch_assoc advances one row per call and returns null after the last row,
					// which makes the check below break out.
					locals.SetItemValue(new IntStringKey("row"), PhpValue.FromClr(((mysqli_result)((PhpHashtable)locals)[CommonPhpArrayKeys.result].Object).fetch_assoc()));
					if (!((PhpHashtable)locals)[new IntStringKey("row")].ToBoolean())
						break;
					// All rows link to kup.php without any row data in the href. The title,
					// publisher and year columns are HTML-encoded so their text cannot add markup.
					Operators.Echo(string.Concat("<a name='submit' href='kup.php'>", "Tytuł gry: ", System.Net.WebUtility.HtmlEncode(Operators.GetItemValue(((PhpHashtable)locals)[new IntStringKey("row")], ((PhpValue)"tytuł"), false).ToString(ctx)), " || Wydawca:  ", System.Net.WebUtility.HtmlEncode(Operators.GetItemValue(((PhpHashtable)locals)[new IntStringKey("row")], ((PhpValue)"wydawca"), false).ToString(ctx)), " || Rok premiery:  ", System.Net.WebUtility.HtmlEncode(Operators.GetItemValue(((PhpHashtable)locals)[new IntStringKey("row")], ((PhpValue)"rok_premiery"), false).ToString(ctx)), "<br>"), ctx);
				}
			}
			else
			{
				// Shown when the table is empty or when the query failed.
				Operators.Echo("0 results", ctx);
			}
			((mysqli)((PhpHashtable)locals)[new IntStringKey("conn")].Object).close();
			// Written after the connection is closed, so it appears whichever branch ran.
			Operators.Echo(" \n  </div>\n\n</div>", ctx);
			// Returns 1 as the include result.
			return 1L;
		}

		/// <summary>
		/// Same behaviour as Execute, with the long result boxed as a PhpValue.
		/// </summary>
		public static PhpValue ExecuteValue(Context ctx, PhpArray locals, object @this, System.RuntimeTypeHandle self) => Execute(ctx, locals, @this, self);
	}
}
