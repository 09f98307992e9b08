/*
 * Serves an admin-only page that lists every row of the ps5 table, one HTML line per row. Main
 * first starts the session and redirects to panel.php unless the session holds the
 * zalogowany_admin key. It then echoes the page header, opens a MySQL connection and runs the
 * SELECT, and writes out rows until fetch_assoc yields a falsy value. The connection settings, the
 * connection, the query text, the result and the current row all live in the shared @locals array,
 * as PHP script variables do. The static call sites at the bottom resolve the mysqli members at
 * run time.
 */
#pragma warning disable 1591, 0169, 0219, 0414, 0649
namespace GamersStore
{
    #region ps5_admin_php

    /// <summary>
    /// A class representing a compiled PHP script file "ps5_admin.php".
    /// </summary>
    [global::Pchp.Core.ScriptAttribute(@"ps5_admin.php", 637909006262097459L)]
    public abstract class ps5_admin_php
    {

        /// <summary>
        /// A static method representing a global PHP script "ps5_admin.php".
        /// </summary>
        /// <param name="@ctx"><see cref="global::Pchp.Core.Context"/> used to lookup symbols declared in the script.</param>
        /// <param name="@locals">Script-level variables. It can be passed to other functions in order to access the variables collectively. Cannot be <B>null</B> reference.</param>
        /// <param name="@this">Reference to <c>this</c> instance, if the script is executed in an object context. Otherwise <B>null</B> reference.</param>
        /// <param name="@self">An enclosing type context handle for static methods. Used for late static binding.</param>
        public static long/*!*/Main(global::Pchp.Core.Context @ctx, global::Pchp.Core.PhpArray/*!*/@locals, object @this, global::System.RuntimeTypeHandle @self)
        {
            // Registers this script with the context as included, so a later include_once of it in
            // the same request can see it has already run.
            @ctx.OnInclude<global::GamersStore.ps5_admin_php>();

            // The session must be started before @ctx.Session is read on the next line, or the
            // stored login key would not be visible to the check.
            global::Pchp.Library.Session.session_start(@ctx);
            // Only the presence of the zalogowany_admin key is tested; its stored value is not
            // inspected.
            if (!global::Pchp.Core.Operators.offsetExists(@ctx.Session, "zalogowany_admin"))
            {
                // Sends a Location header that replaces any earlier one; with code 0, PHP's header
                // picks a redirect status itself. It must run before any body output, which is why
                // this check comes before the HTML echo below.
                global::Pchp.Library.Web.header(@ctx, "Location: panel.php", true, 0);
                // Ends the script the way PHP exit does, so requests without the admin key get no
                // page body and cause no database work.
                throw new global::Pchp.Core.ScriptDiedException(global::Pchp.Core.PhpValue.Null);
            }

            // Page head and navigation bar. This is the first output of the request, so it must
            // stay after the redirect check, which needs headers still unsent.
            global::Pchp.Core.Operators.Echo("\n<!DOCTYPE html>\n<html>\n<head>\n    <title>Oferta</title>\n    <link rel=\"stylesheet\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\" crossorigin=\"anonymous\">\n\n<style>\n        body {\n            background-color: #F0F8FF;\n        }\n    </style>\n\n</head>\n<body>\n   <header>\n        <nav class=\"navbar navbar-expand-sm navbar-toggleable-sm navbar-primary border-bottom box-shadow mb-3\">\n            <div class=\"container\">\n                <a class=\"navbar-brand\" asp-area=\"\" href=\"index_admin.php\">GAMERS_STORE</a>\n                <button class=\"navbar-toggler\" type=\"button\" data-toggle=\"collapse\" data-target=\".navbar-collapse\" aria-controls=\"navbarSupportedContent\"\n                        aria-expanded=\"false\" aria-label=\"Toggle navigation\">\n                    <span class=\"navbar-toggler-icon\"></span>\n                </button>\n                \n                    <ul class=\"nav justify-content-end\">\n                        <li class=\"nav-item\">\n                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"logout.php\">Wyloguj się</a>\n                        </li>\n                    </ul>\n                </div>\n            </div>\n        </nav>\n    </header>\n\n    ", @ctx);

            // Settings are first stored as script variables in @locals and then read back, so any
            // code sharing @locals sees $servername, $username, $password and $dbname just as PHP
            // would.
            @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"servername"), (global::Pchp.Core.PhpValue)"localhost");
            @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"username"), (global::Pchp.Core.PhpValue)"root");
            @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"password"), (global::Pchp.Core.PhpValue)"");
            @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"dbname"), (global::Pchp.Core.PhpValue)"gry");
            // AsString turns each stored value into a .NET string for the mysqli constructor.
            string servername = ((global::Pchp.Core.PhpHashtable)@locals)[@"servername"].AsString(@ctx);
            string username = ((global::Pchp.Core.PhpHashtable)@locals)[@"username"].AsString(@ctx);
            string password = ((global::Pchp.Core.PhpHashtable)@locals)[@"password"].AsString(@ctx);
            string dbname = ((global::Pchp.Core.PhpHashtable)@locals)[@"dbname"].AsString(@ctx);
            // The connection is opened by the constructor itself. The object is kept as $conn in
            // @locals, where the call sites below read it from.
            @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"conn"), global::Pchp.Core.PhpValue.FromClass(new global::Peachpie.Library.MySql.MySqli.mysqli(@ctx, servername, username, password, dbname, -1, null, 0)));
            // connect_error is read converted to bool. A null or empty error converts to false and
            // the page continues, while an error message converts to true and the script stops.
            if (connectErrorFlag.Target(connectErrorFlag, ((global::Pchp.Core.PhpHashtable)@locals)[@"conn"], @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self)))
            {
                // Two-part buffer holding the fixed prefix and the error text. The text is read
                // again through the PhpValue-typed site, because the bool site above gives only
                // truthiness.
                global::Pchp.Core.PhpString.Blob message = new global::Pchp.Core.PhpString.Blob(2);
                message.Add("Connection failed: ");
                message.Add(connectErrorValue.Target(connectErrorValue, ((global::Pchp.Core.PhpHashtable)@locals)[@"conn"], @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self)), @ctx);
                // Dies with the joined message as exit status. PHP prints a string exit status, so
                // the text appears after the header already echoed.
                throw new global::Pchp.Core.ScriptDiedException((global::Pchp.Core.PhpValue)new global::Pchp.Core.PhpString(message));
            }
            // Kept as $sql in @locals because the query call below receives it as an IndirectLocal
            // naming this entry.
            @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"sql"), (global::Pchp.Core.PhpValue)@"SELECT * FROM ps5");
            // Stored under the shared result key, that is $result. For a successful SELECT it is
            // the result object that num_rows and fetch_assoc are read from.
            @locals.SetItemValue(global::Pchp.Core.CommonPhpArrayKeys.result, querySite.Target(querySite, ((global::Pchp.Core.PhpHashtable)@locals)[@"conn"], @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self), new global::Pchp.Core.IndirectLocal(@locals, @"sql")));
            // num_rows is compared with 0 by PHP rules, so only a count above zero enters the row
            // loop. With 0 rows, for example an empty table, "0 results" is printed instead.
            if (global::Pchp.Core.Comparison.Compare(numRowsSite.Target(numRowsSite, ((global::Pchp.Core.PhpHashtable)@locals)[global::Pchp.Core.CommonPhpArrayKeys.result], @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self)), 0L) > 0)
            {
                // The loop ends only through the break below, when fetch_assoc returns a falsy
                // value after the last row.
                while (true)
                {
                    // Each call advances the result by one row and returns it as an array keyed by
                    // column name, or a falsy value once the rows run out.
                    global::Pchp.Core.PhpValue row = fetchAssocSite.Target(fetchAssocSite, ((global::Pchp.Core.PhpHashtable)@locals)[global::Pchp.Core.CommonPhpArrayKeys.result], @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self));
                    // Stored as $row before the test, so after the loop $row holds the final falsy
                    // value, as with PHP's while ($row = ...).
                    @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"row"), row);
                    // A fetched row is a non-empty array and converts to true; only the
                    // end-of-rows value stops the loop.
                    if (!row.ToBoolean()) break;

                    // Capacity 8 matches the eight pieces appended below for one row.
                    global::Pchp.Core.PhpString.Blob line = new global::Pchp.Core.PhpString.Blob(8);
                    line.Add("<a name='submit' >");

                    // The labels are fixed text; only the three column values come from the
                    // database.
                    line.Add(@"Tytuł gry: ");
                    // Values are HTML-encoded before output, so stored markup shows as text: a
                    // title of A<B & C is written as A&lt;B &amp; C. The key must match the column
                    // name exactly, including its non-ASCII letter.
                    line.Add(global::System.Net.WebUtility.HtmlEncode(global::Pchp.Core.Operators.GetItemValue(((global::Pchp.Core.PhpHashtable)@locals)[@"row"], (global::Pchp.Core.PhpValue)"tytuł", false).ToString(@ctx)));

                    line.Add(" || Wydawca:  ");
                    // Same lookup and encoding for the wydawca column.
                    line.Add(global::System.Net.WebUtility.HtmlEncode(global::Pchp.Core.Operators.GetItemValue(((global::Pchp.Core.PhpHashtable)@locals)[@"row"], (global::Pchp.Core.PhpValue)"wydawca", false).ToString(@ctx)));

                    line.Add(" || Rok premiery:  ");
                    // Same for rok_premiery; a numeric value goes through ToString first, so 2020
                    // prints as 2020.
                    line.Add(global::System.Net.WebUtility.HtmlEncode(global::Pchp.Core.Operators.GetItemValue(((global::Pchp.Core.PhpHashtable)@locals)[@"row"], (global::Pchp.Core.PhpValue)"rok_premiery", false).ToString(@ctx)));
                    // One <br> per row, so each row shows as its own line in the browser.
                    line.Add("<br>");
                    // Each row is echoed as soon as it is built, instead of being collected for
                    // the whole table.
                    global::Pchp.Core.Operators.Echo(new global::Pchp.Core.PhpString(line), @ctx);
                }
            }
            else
            {
                // Printed as plain text in place of any rows.
                global::Pchp.Core.Operators.Echo(@"0 results", @ctx);
            }
            // Closed after both branches, once every fetch is done; dying on a connection error
            // above skips this call.
            closeSite.Target(closeSite, ((global::Pchp.Core.PhpHashtable)@locals)[@"conn"], @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self));
            // Link to the add form, echoed after the rows or after the "0 results" text.
            global::Pchp.Core.Operators.Echo(" <a class=\"btn btn-outline-primary my-2 my-sm-0\" href=\"ps5_dodaj.php\">Dodaj grę do oferty!</a>\n  </div>\n\n</div>", @ctx);

            // Returns 1, the value a PHP include of a script without its own return yields.
            return 1;
        }
        /// <summary>
        /// Call sites are static readonly, so each is created once per type and reused by every
        /// request; the run-time binding of a member is cached in the site instead of being worked
        /// out on every call. This one reads connect_error converted to bool for the if test.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, bool>> connectErrorFlag = global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, bool>>.Create(global::Pchp.Core.Dynamic.BinderFactory.GetField(@"connect_error", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(bool).TypeHandle, global::Pchp.CodeAnalysis.Semantics.AccessMask.Read));

        /// <summary>
        /// Reads the same connect_error member but keeps it as a PhpValue, so the message text
        /// itself can be appended.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpValue>> connectErrorValue = global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.GetField(@"connect_error", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(global::Pchp.Core.PhpValue).TypeHandle, global::Pchp.CodeAnalysis.Semantics.AccessMask.Read));
        /// <summary>
        /// Reads num_rows from whatever $result holds, returning a PhpValue for the PHP comparison
        /// with 0.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpValue>> numRowsSite = global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.GetField(@"num_rows", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(global::Pchp.Core.PhpValue).TypeHandle, global::Pchp.CodeAnalysis.Semantics.AccessMask.Read));

        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.IndirectLocal, global::Pchp.Core.PhpValue>> querySite = global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.IndirectLocal, global::Pchp.Core.PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction(@"query", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(global::Pchp.Core.PhpValue).TypeHandle));

        /// <summary>
        /// Calls fetch_assoc on $result, returning the next row or a falsy value.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpValue>> fetchAssocSite = global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction(@"fetch_assoc", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(global::Pchp.Core.PhpValue).TypeHandle));
        /// <summary>
        /// Calls close on $conn. It is bound with a void return, so the site is an Action and
        /// nothing is read back.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Action<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam>> closeSite = global::System.Runtime.CompilerServices.CallSite<global::System.Action<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction(@"close", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(void).TypeHandle));




        /// <summary>
        /// A PHP delegate representing a global PHP script "ps5_admin.php".
        /// </summary>
        /// <param name="@ctx"><see cref="global::Pchp.Core.Context"/> used to lookup symbols declared in the script.</param>
        /// <param name="@locals">Script-level variables. It can be passed to other functions in order to access the variables collectively. Cannot be <B>null</B> reference.</param>
        /// <param name="@this">Reference to <c>this</c> instance, if the script is executed in an object context. Otherwise <B>null</B> reference.</param>
        /// <param name="@self">An enclosing type context handle for static methods. Used for late static binding.</param>
        public static global::Pchp.Core.PhpValue Main_delegate_ps5_admin_php(global::Pchp.Core.Context @ctx, global::Pchp.Core.PhpArray/*!*/@locals, object @this, global::System.RuntimeTypeHandle @self) => (global::Pchp.Core.PhpValue)Main(@ctx, @locals, @this, @self);

    }

    #endregion
}
