/*
 * Renders a page for logged-in users that lists every row of the ps5 table as links. Main first
 * starts the session and, if the session has no "zalogowany" key, redirects to logowanie.php and
 * stops. Otherwise it echoes the page header and navigation, opens a mysqli connection, runs the
 * query, writes one escaped line per row, and finally closes the connection. The static call sites
 * below resolve mysqli properties and methods at run time; each is created once and reused by
 * every call. Script variables live in the locals array, mirroring PHP script scope, so later
 * reads see the values written there.
 */
using Pchp.Core;
using System;
using System.Runtime.CompilerServices;

namespace GamersStore
{
    #region \ps5_zalogowany.php

    /// <summary>
    /// The attribute ties this class to the ps5_zalogowany.php script path.
    /// </summary>
    [ ScriptAttribute(@"ps5_zalogowany.php", 637908873481307847L) ]
    abstract public class ps5_zalogowany_php
    {
        #region _statics

        /// <summary>
        /// Main runs the whole script for one request and returns 1. It ends early by throwing
        /// ScriptDiedException on a missing login or a connection failure, so nothing after those
        /// points runs in those cases.
        /// </summary>
        public static long Main(Pchp.Core.Context ctx, Pchp.Core.PhpArray locals, object @this, RuntimeTypeHandle self)
        {
            // Records in the context that this script has been included.
            ctx.OnInclude<ps5_zalogowany_php>();
            // session_start must run before ctx.Session is read, or the login check below would
            // not see stored session data.
            Pchp.Library.Session.session_start(ctx);

            // Only the presence of the "zalogowany" key is tested; its value is not checked.
            if (!Pchp.Core.Operators.offsetExists(ctx.Session, "zalogowany"))
            {
                Pchp.Library.Web.header(ctx, "Location: logowanie.php");
                // Throwing ScriptDiedException acts as PHP exit, so no HTML is echoed after the
                // redirect header.
                throw new Pchp.Core.ScriptDiedException();
            }

            // The page head and navigation bar are echoed before any database work, so they are
            // sent even if the connection later fails.
            Pchp.Core.Operators.Echo("<!DOCTYPE html>\n<html>\n<head>\n    <title>Oferta</title>\n    <link rel=\"stylesheet\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\" crossorigin=\"anonymous\">\n\n<style>\n        body {\n            background-color: #F0F8FF;\n        }\n    </style>\n\n</head>\n<body>\n   <header>\n        <nav class=\"navbar navbar-expand-sm navbar-toggleable-sm navbar-primary border-bottom box-shadow mb-3\">\n            <div class=\"container\">\n                <a class=\"navbar-brand\" asp-area=\"\" href=\"index_zalogowany.php\">GAMERS_STORE</a>\n                <button class=\"navbar-toggler\" type=\"button\" data-toggle=\"collapse\" data-target=\".navbar-collapse\" aria-controls=\"navbarSupportedContent\"\n                        aria-expanded=\"false\" aria-label=\"Toggle navigation\">\n                    <span class=\"navbar-toggler-icon\"></span>\n                </button>\n                <div class=\"navbar-collapse collapse d-sm-inline-flex justify-content-between\">\n                    <ul class=\"navbar-nav flex-grow-1\">\n                        <li class=\"nav-item\">\n                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"oferta_zalogowany.php\">Oferta</a>\n                        </li>\n                        <li class=\"nav-item\">\n                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"onas_zalogowany.php\">O nas</a>\n                        </li>\n                        <li class=\"nav-item\">\n                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"kontakt_zalogowany.php\">Kontakt</a>\n                        </li>\n\n                    </ul>\n                    <ul class=\"nav justify-content-end\">\n                        <li class=\"nav-item\">\n                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"logout.php\">Wyloguj się</a>\n                        </li>\n                    </ul>\n                </div>\n            </div>\n        </nav>\n    </header>\n\n    ", ctx);
            // Connection settings are stored as PHP variables in locals and read back as strings
            // for the mysqli constructor.
            locals.SetItemValue(new Pchp.Core.IntStringKey("servername"), (Pchp.Core.PhpValue)"localhost");
            locals.SetItemValue(new Pchp.Core.IntStringKey("username"), (Pchp.Core.PhpValue)"root");
            locals.SetItemValue(new Pchp.Core.IntStringKey("password"), (Pchp.Core.PhpValue)"");
            locals.SetItemValue(new Pchp.Core.IntStringKey("dbname"), (Pchp.Core.PhpValue)"gry");
            Pchp.Core.PhpValue value = ((Pchp.Core.PhpHashtable)locals)["servername"];
            string servername = value.AsString(ctx);
            value = ((Pchp.Core.PhpHashtable)locals)["username"];
            string username = value.AsString(ctx);
            value = ((Pchp.Core.PhpHashtable)locals)["password"];
            string password = value.AsString(ctx);
            value = ((Pchp.Core.PhpHashtable)locals)["dbname"];
            // The remaining constructor arguments are fixed values. The new object is stored as
            // $conn so the call sites below can reach it.
            locals.SetItemValue(new Pchp.Core.IntStringKey("conn"), PhpValue.FromClass(new Peachpie.Library.MySql.MySqli.mysqli(ctx, servername, username, password, value.AsString(ctx), -1, null, 0)));
            // connect_error is read through a call site that converts it to bool, so any error
            // message counts as true and null as false. For example, a failed connection with
            // message X ends the script with "Connection failed: X".
            if (connectErrorFlag.Target(connectErrorFlag, ((Pchp.Core.PhpHashtable)locals)["conn"], ctx, new Pchp.Core.Dynamic.CallerTypeParam(self)))
            {
                // A two-part blob joins the fixed prefix and the error text, and that combined
                // message becomes the script's final output.
                Pchp.Core.PhpString.Blob message = new Pchp.Core.PhpString.Blob(2);
                message.Add("Connection failed: ");
                message.Add(connectErrorValue.Target(connectErrorValue, ((Pchp.Core.PhpHashtable)locals)["conn"], ctx, new Pchp.Core.Dynamic.CallerTypeParam(self)), ctx);
                throw new Pchp.Core.ScriptDiedException((Pchp.Core.PhpValue)(new Pchp.Core.PhpString(message)));
            }

            // The query text is stored in $sql and handed to query as an IndirectLocal, a
            // reference into locals rather than a copied value.
            locals.SetItemValue(new Pchp.Core.IntStringKey("sql"), (Pchp.Core.PhpValue)"SELECT * FROM ps5");
            // The query result is kept under the shared result key so the num_rows and fetch_assoc
            // sites can read it.
            locals.SetItemValue(Pchp.Core.CommonPhpArrayKeys.result, querySite.Target(querySite, ((Pchp.Core.PhpHashtable)locals)["conn"], ctx, new Pchp.Core.Dynamic.CallerTypeParam(self), new Pchp.Core.IndirectLocal(locals, "sql")));
            // num_rows is compared with 0 using PHP comparison rules. Only a positive count enters
            // the loop; otherwise "0 results" is printed.
            if (Pchp.Core.Comparison.Compare(numRowsSite.Target(numRowsSite, ((Pchp.Core.PhpHashtable)locals)[Pchp.Core.CommonPhpArrayKeys.result], ctx, new Pchp.Core.Dynamic.CallerTypeParam(self)), 0L) > 0)
            {
                while (true)
                {
                    // fetch_assoc returns the next row as an associative array and null after the
                    // last one. The assignment stores that value in both $row and value, so a
                    // falsy value ends the loop; with 2 rows, the third call breaks.
                    locals.SetItemValue(new Pchp.Core.IntStringKey("row"), value = fetchAssocSite.Target(fetchAssocSite, ((Pchp.Core.PhpHashtable)locals)[Pchp.Core.CommonPhpArrayKeys.result], ctx, new Pchp.Core.Dynamic.CallerTypeParam(self)));
                    if (!value.ToBoolean())
                    {
                        break;
                    }

                    // The capacity of 8 matches the eight fragments added for one line.
                    Pchp.Core.PhpString.Blob line = new Pchp.Core.PhpString.Blob(8);
                    // Every row links to the same kup.php address; no value from the row is added
                    // to the link.
                    line.Add("<a name='submit' href='kup.php'>");
                    line.Add("Tytuł gry: ");
                    // The key names "tytuł", "wydawca" and "rok_premiery" must match the table's
                    // column names. Each value is converted to a string and passed through
                    // htmlspecialchars, so markup in the data is shown as text.
                    line.Add(Pchp.Library.Strings.htmlspecialchars(Pchp.Core.Operators.GetItemValue(((Pchp.Core.PhpHashtable)locals)["row"], (Pchp.Core.PhpValue)"tytuł", false).ToString(ctx)));
                    line.Add(" || Wydawca:  ");
                    line.Add(Pchp.Library.Strings.htmlspecialchars(Pchp.Core.Operators.GetItemValue(((Pchp.Core.PhpHashtable)locals)["row"], (Pchp.Core.PhpValue)"wydawca", false).ToString(ctx)));
                    line.Add(" || Rok premiery:  ");
                    line.Add(Pchp.Library.Strings.htmlspecialchars(Pchp.Core.Operators.GetItemValue(((Pchp.Core.PhpHashtable)locals)["row"], (Pchp.Core.PhpValue)"rok_premiery", false).ToString(ctx)));
                    line.Add("<br>");
                    Pchp.Core.Operators.Echo(new Pchp.Core.PhpString(line), ctx);
                }
            }
            else
            {
                // Reached when num_rows is zero or less.
                Pchp.Core.Operators.Echo("0 results", ctx);
            }

            // close runs after both branches, so the connection is released whether or not rows
            // were found.
            closeSite.Target(closeSite, ((Pchp.Core.PhpHashtable)locals)["conn"], ctx, new Pchp.Core.Dynamic.CallerTypeParam(self));
            Pchp.Core.Operators.Echo(" \n  </div>\n\n</div>", ctx);
            return 1L;
        }

        /// <summary>
        /// connect_error is bound twice because each call site has one fixed return type: this one
        /// returns bool for the test, and the next returns PhpValue for the message text.
        /// </summary>
        static readonly CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, bool>> connectErrorFlag = CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, bool>>.Create(Pchp.Core.Dynamic.BinderFactory.GetField("connect_error", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(bool).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));
        static readonly CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, Pchp.Core.PhpValue>> connectErrorValue = CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, Pchp.Core.PhpValue>>.Create(Pchp.Core.Dynamic.BinderFactory.GetField("connect_error", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(Pchp.Core.PhpValue).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));
        /// <summary>
        /// Binds the query method, which takes one argument passed as an indirect local.
        /// </summary>
        static readonly CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, Pchp.Core.IndirectLocal, Pchp.Core.PhpValue>> querySite = CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, Pchp.Core.IndirectLocal, Pchp.Core.PhpValue>>.Create(Pchp.Core.Dynamic.BinderFactory.InstanceFunction("query", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(Pchp.Core.PhpValue).TypeHandle));
        static readonly CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, Pchp.Core.PhpValue>> numRowsSite = CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, Pchp.Core.PhpValue>>.Create(Pchp.Core.Dynamic.BinderFactory.GetField("num_rows", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(Pchp.Core.PhpValue).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));
        static readonly CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, Pchp.Core.PhpValue>> fetchAssocSite = CallSite<Func<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam, Pchp.Core.PhpValue>>.Create(Pchp.Core.Dynamic.BinderFactory.InstanceFunction("fetch_assoc", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(Pchp.Core.PhpValue).TypeHandle));
        /// <summary>
        /// close has no return value, so this site is an Action rather than a Func.
        /// </summary>
        static readonly CallSite<Action<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam>> closeSite = CallSite<Action<CallSite, Pchp.Core.PhpValue, Context, Pchp.Core.Dynamic.CallerTypeParam>>.Create(Pchp.Core.Dynamic.BinderFactory.InstanceFunction("close", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(void).TypeHandle));

        /// <summary>
        /// Returns the same result as Main, wrapped as a PhpValue.
        /// </summary>
        public static Pchp.Core.PhpValue MainValue(Pchp.Core.Context ctx, Pchp.Core.PhpArray locals, object @this, RuntimeTypeHandle self) => (Pchp.Core.PhpValue)Main(ctx, locals, @this, self);

        #endregion _statics

    } // ps5_zalogowany_php

    #endregion \ps5_zalogowany.php
}
