/*
 * Two admin pages for a games catalog, each run through Main with a request Context and a locals
 * array that holds the script's variables. Both start the session first and send the visitor to
 * panel.php unless the session holds the key "zalogowany_admin". The listing page opens a MySQL
 * connection, echoes one HTML-encoded line per row of table ps4, closes the connection and links
 * to the add page. The add page checks the posted title, publisher and year and stores an error
 * message in the session for each field that fails. When all three pass, it inserts a row with
 * escaped values and sets a redirect. It then renders the form, printing and removing any stored
 * errors.
 */
using Pchp.Core;
using Peachpie.Library.MySql.MySqli;
using Pchp.Library;
using Pchp.Core.Dynamic;
using System;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace GamersStore
{
	// The Script attribute registers this class under the script path ps4_admin.php, and its Main
	// is the page body.
	[Script("ps4_admin.php", 637909042282584890L)]
	#nullable disable
	public abstract class ps4_admin_php
	{
		/// <summary>
		/// Returns 1, as a PHP script without its own return does; the two early exits leave
		/// through ScriptDiedException instead of returning.
		/// </summary>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle @static)
		{
			// Marks this script as included in the context, so include-once checks elsewhere in
			// the request see it as already run.
			ctx.OnInclude<ps4_admin_php>();

			// The session has to be started before ctx.Session is read, or the gate below would
			// find no key and always redirect.
			Session.session_start(ctx);

			// Access gate: the page goes on only when the admin key is present in the session.
			if (!Operators.offsetExists(ctx.Session, "zalogowany_admin"))
			{
				// header only queues the Location header; the throw on the next line is what stops
				// the script, so no HTML or database work follows a redirect.
				Pchp.Library.Web.header(ctx, "Location: panel.php", true);
				throw new ScriptDiedException(PhpValue.Null);
			}

			// After the page head is echoed, the connection settings are stored in locals as
			// script variables and the mysqli object is kept as "conn" for the dynamic calls
			// below.
			Operators.Echo(@"
<!DOCTYPE html>
<html>
<head>
    <title>Oferta</title>
    <link rel=""stylesheet"" href=""https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css"" integrity=""sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z"" crossorigin=""anonymous"">

<style>
        body {
            background-color: #F0F8FF;
        }
    </style>

</head>
<body>
   <header>
        <nav class=""navbar navbar-expand-sm navbar-toggleable-sm navbar-primary border-bottom box-shadow mb-3"">
            <div class=""container"">
                <a class=""navbar-brand"" asp-area="""" href=""index_admin.php"">GAMERS_STORE</a>
                <button class=""navbar-toggler"" type=""button"" data-toggle=""collapse"" data-target="".navbar-collapse"" aria-controls=""navbarSupportedContent""
                        aria-expanded=""false"" aria-label=""Toggle navigation"">
                    <span class=""navbar-toggler-icon""></span>
                </button>
                
                    <ul class=""nav justify-content-end"">
                        <li class=""nav-item"">
                            <a class=""nav-link text-dark"" asp-area="""" href=""logout.php"">Wyloguj się</a>
                        </li>
                    </ul>
                </div>
            </div>
        </nav>
    </header>

    ", ctx); locals.SetItemValue(new IntStringKey("servername"), (PhpValue)"localhost"); locals.SetItemValue(new IntStringKey("username"), (PhpValue)"root"); locals.SetItemValue(new IntStringKey("password"), (PhpValue)""); locals.SetItemValue(new IntStringKey("dbname"), (PhpValue)"gry"); locals.SetItemValue(new IntStringKey("conn"), PhpValue.FromClass(new mysqli(ctx, ((PhpHashtable)locals)["servername"].AsString(ctx), ((PhpHashtable)locals)["username"].AsString(ctx), ((PhpHashtable)locals)["password"].AsString(ctx), ((PhpHashtable)locals)["dbname"].AsString(ctx), -1, null, 0)));

			// connect_error is read through a call site that converts it to bool, so any non-empty
			// message counts as a failed connection.
			if (cs_field_connect_error.Target(cs_field_connect_error, ((PhpHashtable)locals)["conn"], ctx, new CallerTypeParam(@static)))
			{
				// The die message is built from two pieces: the fixed prefix and the connection's
				// error text, read again here as a plain value.
				var message = new PhpString.Blob(2);
				message.Add("Connection failed: ");
				message.Add(cs_field_connect_error_value.Target(cs_field_connect_error_value, ((PhpHashtable)locals)["conn"], ctx, new CallerTypeParam(@static)), ctx);
				throw new ScriptDiedException((PhpValue)new PhpString(message));
			}

			// The SQL text is passed as an IndirectLocal that points at the "sql" entry in locals,
			// and the query result is stored under the shared result key.
			locals.SetItemValue(new IntStringKey("sql"), (PhpValue)"SELECT * FROM ps4"); locals.SetItemValue(CommonPhpArrayKeys.result, cs_method_query.Target(cs_method_query, ((PhpHashtable)locals)["conn"], ctx, new CallerTypeParam(@static), new IndirectLocal(locals, "sql")));
			// PHP comparison of num_rows with 0: only a positive count enters the loop, while 0
			// falls through to the "0 results" text.
			if (Pchp.Core.Comparison.Compare(cs_field_num_rows.Target(cs_field_num_rows, ((PhpHashtable)locals)[CommonPhpArrayKeys.result], ctx, new CallerTypeParam(@static)), 0L) > 0)
			{
				while (true)
				{
					// Each fetch_assoc call advances the result by one row and returns it as an
					// associative array; after the last row it returns a falsy value, which ends
					// the loop.
					PhpValue row = cs_method_fetch_assoc.Target(cs_method_fetch_assoc, ((PhpHashtable)locals)[CommonPhpArrayKeys.result], ctx, new CallerTypeParam(@static));
					locals.SetItemValue(new IntStringKey("row"), row);
					if (!row.ToBoolean()) break;

					// The blob is sized for the eight pieces added below. For a row with tytuł
					// "Halo", wydawca "X" and rok_premiery 2020, the line reads "Tytuł gry: Halo
					// || Wydawca:  X || Rok premiery:  2020<br>".
					var line = new PhpString.Blob(8);
					line.Add("<a name='submit' >");
					line.Add("Tytuł gry: ");
					// Every column value passes through HtmlText, so markup stored in the table is
					// shown as text rather than interpreted.
					line.Add(HtmlText(ctx, Operators.GetItemValue(row, (PhpValue)"tytuł", false)));
					line.Add(" || Wydawca:  ");
					line.Add(HtmlText(ctx, Operators.GetItemValue(row, (PhpValue)"wydawca", false)));
					line.Add(" || Rok premiery:  ");
					line.Add(HtmlText(ctx, Operators.GetItemValue(row, (PhpValue)"rok_premiery", false)));
					line.Add("<br>");
					Operators.Echo(new PhpString(line), ctx);
				}
			}
			else
			{
				Operators.Echo("0 results", ctx);
			}

			// The connection is closed once all rows are printed, before the closing markup, which
			// needs no database access.
			cs_method_close.Target(cs_method_close, ((PhpHashtable)locals)["conn"], ctx, new CallerTypeParam(@static));

			Operators.Echo(@" <a class=""btn btn-outline-primary my-2 my-sm-0"" href=""ps4_dodaj.php"">Dodaj grę do oferty!</a>
  </div>

</div>", ctx);

			return 1L;
		}

		/// <summary>
		/// Converts the value to a string with the context's rules, then encodes it with
		/// htmlspecialchars; for example "A &amp; &lt;B&gt;" becomes "A &amp;amp;
		/// &amp;lt;B&amp;gt;".
		/// </summary>
		private static string HtmlText(Context ctx, PhpValue value)
			=> Pchp.Library.Strings.htmlspecialchars(value.ToString(ctx));

		/// <summary>Called from Main.</summary>
		static CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, bool>> cs_field_connect_error = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, bool>>.Create(BinderFactory.GetField("connect_error", new RuntimeTypeHandle(), typeof(bool).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));

		/// <summary>Called from Main.</summary>
		static CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>> cs_field_connect_error_value = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>>.Create(BinderFactory.GetField("connect_error", new RuntimeTypeHandle(), typeof(Pchp.Core.PhpValue).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));

		/// <summary>Called from Main.</summary>
		static CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, IndirectLocal, PhpValue>> cs_method_query = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, IndirectLocal, PhpValue>>.Create(BinderFactory.InstanceFunction("query", new RuntimeTypeHandle(), typeof(Pchp.Core.PhpValue).TypeHandle));

		/// <summary>Called from Main.</summary>
		static CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>> cs_field_num_rows = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>>.Create(BinderFactory.GetField("num_rows", new RuntimeTypeHandle(), typeof(Pchp.Core.PhpValue).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));

		/// <summary>Called from Main.</summary>
		static CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>> cs_method_fetch_assoc = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>>.Create(BinderFactory.InstanceFunction("fetch_assoc", new RuntimeTypeHandle(), typeof(Pchp.Core.PhpValue).TypeHandle));

		/// <summary>Called from Main.</summary>
		static CallSite<Action<CallSite, PhpValue, Context, CallerTypeParam>> cs_method_close = CallSite<Action<CallSite, PhpValue, Context, CallerTypeParam>>.Create(BinderFactory.InstanceFunction("close", new RuntimeTypeHandle(), typeof(void).TypeHandle));

		#region Main

		/// <summary>
		/// Wraps Main's long result in a PhpValue, giving the runtime the script entry point in the
		/// form it calls.
		/// </summary>
		public static PhpValue __Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle @static) => (PhpValue)Main(ctx, locals, @this, @static);

		#endregion
	}
}

namespace GamersStore
{
	// Registered under ps4_dodaj.php, the target of the listing page's add button.
	[Script("ps4_dodaj.php", 637915744101428704L)]
	#nullable disable
	public abstract class ps4_dodaj_php
	{
		/// <summary>
		/// One pass serves both a plain visit, which only renders the form, and a submitted form,
		/// which is validated and possibly inserted before the same form is rendered.
		/// </summary>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle @static)
		{
			ctx.OnInclude<ps4_dodaj_php>();

			Session.session_start(ctx);

			if (!Operators.offsetExists(ctx.Session, "zalogowany_admin"))
			{
				Pchp.Library.Web.header(ctx, "Location: panel.php", true);
				throw new ScriptDiedException(PhpValue.Null);
			}

			// A posted "wydawca" key is taken as the sign that the form was sent; the other two
			// fields are read without their own presence check.
			if (Operators.offsetExists(ctx.Post, "wydawca"))
			{
				// wszystko_OK starts true and any failing check clears it; the insert runs only if
				// it is still true after all three checks.
				locals.SetItemValue(new IntStringKey("wszystko_OK"), (PhpValue)true);

				// DeepCopy gives the local its own value, so later changes to it do not touch the
				// POST array.
				locals.SetItemValue(new IntStringKey("tytuł"), ((PhpHashtable)ctx.Post)["tytuł"].GetValue().DeepCopy());

				// strlen counts bytes, not characters, so the limit of 1 to 100 applies to the
				// encoded length. "" fails the first test, "Zelda" (5) passes, and a title of 60
				// two-byte letters (120) fails.
				if ((Pchp.Library.StringsCore.strlen(Pchp.Core.Convert.ToPhpString(((PhpHashtable)locals)["tytuł"], ctx)) < 1L) || (Pchp.Library.StringsCore.strlen(Pchp.Core.Convert.ToPhpString(((PhpHashtable)locals)["tytuł"], ctx)) > 100L)) {
					locals.SetItemValue(new IntStringKey("wszystko_OK"), (PhpValue)false);
					// The message goes into the session rather than a local, so the form below can
					// print it and then remove it.
					ctx.Session.SetItemValue(new IntStringKey("e_tytuł"), (PhpValue)"Pole nie może być puste!");
				}

				locals.SetItemValue(new IntStringKey("wydawca"), ((PhpHashtable)ctx.Post)["wydawca"].GetValue().DeepCopy());

				// Same 1 to 100 byte rule as the title, with its own session error key.
				if ((Pchp.Library.StringsCore.strlen(Pchp.Core.Convert.ToPhpString(((PhpHashtable)locals)["wydawca"], ctx)) < 1L) || (Pchp.Library.StringsCore.strlen(Pchp.Core.Convert.ToPhpString(((PhpHashtable)locals)["wydawca"], ctx)) > 100L)) {
					locals.SetItemValue(new IntStringKey("wszystko_OK"), (PhpValue)false);
					ctx.Session.SetItemValue(new IntStringKey("e_wydawca"), (PhpValue)"Pole nie może być puste!");
				}

				locals.SetItemValue(new IntStringKey("rok"), ((PhpHashtable)ctx.Post)["rok"].GetValue().DeepCopy());

				// Only the length is tested and it must be exactly 4: "2020" passes, while "99"
				// and "20201" fail.
				if ((Pchp.Library.StringsCore.strlen(Pchp.Core.Convert.ToPhpString(((PhpHashtable)locals)["rok"], ctx)) < 4L) || (Pchp.Library.StringsCore.strlen(Pchp.Core.Convert.ToPhpString(((PhpHashtable)locals)["rok"], ctx)) > 4L)) {
					locals.SetItemValue(new IntStringKey("wszystko_OK"), (PhpValue)false);
					ctx.Session.SetItemValue(new IntStringKey("e_rok"), (PhpValue)"Pole nie może być puste!");
				}

				// Runs the connection script once per request with this page's locals, which is
				// how host2, db_login2, db_haslo2 and db_name become available to the next line;
				// it must come before the mysqli call.
				if (ctx.CheckIncludeOnce<Scripts.connect_gry_php>()) Scripts.connect_gry_php.Main(ctx, locals, @this, @static);

				locals.SetItemValue(new IntStringKey("polaczenie"), PhpValue.FromClass(new mysqli(ctx, ((PhpHashtable)locals)["host2"].AsString(ctx), ((PhpHashtable)locals)["db_login2"].AsString(ctx), ((PhpHashtable)locals)["db_haslo2"].AsString(ctx), ((PhpHashtable)locals)["db_name"].AsString(ctx), -1, null, 0)));

				locals.SetItemValue(new IntStringKey("wynik"), cs_method_query.Target(cs_method_query, ((PhpHashtable)locals)["polaczenie"], ctx, new CallerTypeParam(@static), "SELECT * FROM ps4"));

				if (((PhpHashtable)locals)["wszystko_OK"] == (PhpValue)true) {
					// The insert sends NULL for the first column and the three quoted values after
					// it, in the table's column order. The blob holds the seven pieces added
					// below.
					PhpValue connection = ((PhpHashtable)locals)["polaczenie"];
					var insert = new PhpString.Blob(7);
					insert.Add("INSERT INTO ps4 VALUES (NULL, '");
					// Each value is escaped on the same open connection before it is placed
					// between quotes, so a title such as O'Brien becomes O\'Brien inside the SQL.
					insert.Add(EscapeSql(ctx, connection, ((PhpHashtable)locals)["tytuł"], @static), ctx);
					insert.Add("', '");
					insert.Add(EscapeSql(ctx, connection, ((PhpHashtable)locals)["wydawca"], @static), ctx);
					insert.Add("', '");
					insert.Add(EscapeSql(ctx, connection, ((PhpHashtable)locals)["rok"], @static), ctx);
					insert.Add("')");
					// The query result is bound as bool here, and true means the insert succeeded.
					if (cs_method_query_insert.Target(cs_method_query_insert, connection, ctx, new CallerTypeParam(@static), new PhpString(insert))) {
						ctx.Session.SetItemValue(new IntStringKey("udanedodanie"), (PhpValue)true);
						// header only queues the redirect, so the script keeps running and still
						// echoes the form below.
						Pchp.Library.Web.header(ctx, "Location: pododaniu.php", true);
					} else {
						// On failure an exception carrying the connection's error text and code 0
						// is thrown, which also skips the close call that follows.
						throw new Pchp.Library.Spl.Exception(cs_field_error.Target(cs_field_error, ((PhpHashtable)locals)["polaczenie"], ctx, new CallerTypeParam(@static)), 0L, (Pchp.Library.Spl.Throwable)null);
					}

					cs_method_close.Target(cs_method_close, ((PhpHashtable)locals)["polaczenie"], ctx, new CallerTypeParam(@static));
				}
			}

			// The form posts back to this same page, and each input is followed by a check for
			// that field's stored error.
			Operators.Echo(@"
<!DOCTYPE HTML>
<html lang=""pl"">
<link rel=""stylesheet"" href=""https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css"" integrity=""sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z"" crossorigin=""anonymous"">
<head>
<title>Dodaj płytę</title>
<meta charset=""utf-8"" />
<meta http-equiv=""X-UA-Compatible"" content=""IE=edge,chrome=1"" />
<title>Rejestracja</title>
<style>
body{
  background-color: #F0F8FF;
}
.error
{
color:red;
margin-top: 10px;
margin-bottom: 10px;
}

</style>


</head>

<body>
<header>
        <nav class=""navbar navbar-expand-sm navbar-toggleable-sm navbar-primary border-bottom box-shadow mb-3"">
            <div class=""container"">
                <a class=""navbar-brand"" asp-area="""" href=""index_admin.php"">GAMERS_STORE</a>
                <button class=""navbar-toggler"" type=""button"" data-toggle=""collapse"" data-target="".navbar-collapse"" aria-controls=""navbarSupportedContent""
                        aria-expanded=""false"" aria-label=""Toggle navigation"">
                    <span class=""navbar-toggler-icon""></span>
                </button>
                
                    <ul class=""nav justify-content-end"">
                        <li class=""nav-item"">
                            <a class=""nav-link text-dark"" asp-area="""" href=""logout.php"">Wyloguj się</a>
                        </li>
                    </ul>
                </div>
            </div>
        </nav>
    </header>

<form method=""post"">

<center>Tytuł: <br /> <input type=""text"" name=""tytuł""/></center><br/>

", ctx); if (Operators.offsetExists(ctx.Session, "e_tytuł")) {
				// The error is printed once and then removed from the session, so it appears only
				// on the page rendered right after the failed submit.
				var error = new PhpString.Blob(3);
				error.Add("<div class=\"error\">");
				error.Add(((PhpHashtable)ctx.Session)["e_tytuł"], ctx);
				error.Add("</div>");
				Operators.Echo(new PhpString(error), ctx);
				ctx.Session.UnsetValue(new IntStringKey("e_tytuł"));
			}

			Operators.Echo(@"<center>Wydawca: <br /> <input type=""text"" name=""wydawca""/></center><br/>

", ctx); if (Operators.offsetExists(ctx.Session, "e_wydawca")) {
				var error = new PhpString.Blob(3);
				error.Add("<div class=\"error\">");
				error.Add(((PhpHashtable)ctx.Session)["e_wydawca"], ctx);
				error.Add("</div>");
				Operators.Echo(new PhpString(error), ctx);
				ctx.Session.UnsetValue(new IntStringKey("e_wydawca"));
			}

			Operators.Echo(@"
<center>Rok premiery: <br /> <input type=""integer"" name=""rok""/></center><br/>
", ctx); if (Operators.offsetExists(ctx.Session, "e_rok")) {
				var error = new PhpString.Blob(3);
				error.Add("<div class=\"error\">");
				error.Add(((PhpHashtable)ctx.Session)["e_rok"], ctx);
				error.Add("</div>");
				Operators.Echo(new PhpString(error), ctx);
				ctx.Session.UnsetValue(new IntStringKey("e_rok"));
			}

			Operators.Echo(@"

<center><input type=""submit"" value=""Dodaj""/></center>

</form>", ctx);

			// Returns 1 on every path that reaches the end, including after a successful insert,
			// because the redirect did not end the script.
			return 1L;
		}

		/// <summary>
		/// real_escape_string is called on the given connection, so the caller has to pass the open
		/// mysqli object that will also run the query.
		/// </summary>
		static PhpValue EscapeSql(Context ctx, PhpValue connection, PhpValue value, RuntimeTypeHandle @static)
			=> cs_method_real_escape_string.Target(cs_method_real_escape_string, connection, ctx, new CallerTypeParam(@static), value);

		/// <summary>Called from Main.</summary>
		static CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, string, PhpValue>> cs_method_query = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, string, PhpValue>>.Create(BinderFactory.InstanceFunction("query", new RuntimeTypeHandle(), typeof(Pchp.Core.PhpValue).TypeHandle));

		/// <summary>Called from Main.</summary>
		static CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpString, bool>> cs_method_query_insert = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpString, bool>>.Create(BinderFactory.InstanceFunction("query", new RuntimeTypeHandle(), typeof(bool).TypeHandle));

		/// <summary>Called from Main.</summary>
		static CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue, PhpValue>> cs_method_real_escape_string = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue, PhpValue>>.Create(BinderFactory.InstanceFunction("real_escape_string", new RuntimeTypeHandle(), typeof(Pchp.Core.PhpValue).TypeHandle));

		/// <summary>Called from Main.</summary>
		static CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, string>> cs_field_error = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, string>>.Create(BinderFactory.GetField("error", new RuntimeTypeHandle(), typeof(string).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));

		/// <summary>Called from Main.</summary>
		static CallSite<Action<CallSite, PhpValue, Context, CallerTypeParam>> cs_method_close = CallSite<Action<CallSite, PhpValue, Context, CallerTypeParam>>.Create(BinderFactory.InstanceFunction("close", new RuntimeTypeHandle(), typeof(void).TypeHandle));

		#region Main

		/// <summary>
		/// Same entry-point wrapper as the listing page, returning Main's 1 as a PhpValue.
		/// </summary>
		public static PhpValue __Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle @static) => (PhpValue)Main(ctx, locals, @this, @static);

		#endregion
	}
}
