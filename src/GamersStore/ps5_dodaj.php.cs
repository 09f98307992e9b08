/*
 * Serves an admin-only form for adding a row to the ps5 table and handles its own submission.
 * After the same session gate as the listing page, a POST carrying wydawca is checked field by
 * field. Each failed field sets wszystko_OK to false and leaves an error text in the session under
 * e_tytuł, e_wydawca or e_rok. Connection settings come from the included connect_gry_php script
 * through the shared @locals. Only when every field passes is an INSERT built from escaped values
 * and run: success sets udanedodanie in the session and redirects to pododaniu.php, failure
 * throws. Unless an exception was thrown, the form is then echoed, and each error key in the
 * session is shown once and removed.
 */
#pragma warning disable 1591, 0169, 0219, 0414, 0649
namespace GamersStore
{
    #region ps5_dodaj_php

    /// <summary>
    /// A class representing a compiled PHP script file "ps5_dodaj.php".
    /// </summary>
    [global::Pchp.Core.ScriptAttribute(@"ps5_dodaj.php", 637915745354055040L)]
    public abstract class ps5_dodaj_php
    {

        /// <summary>
        /// A static method representing a global PHP script "ps5_dodaj.php".
        /// </summary>
        /// <param name="@ctx"><see cref="global::Pchp.Core.Context"/> used to lookup symbols declared in the script.</param>
        /// <param name="@locals">Script-level variables. It can be passed to other functions in order to access the variables collectively. Cannot be <B>null</B> reference.</param>
        /// <param name="@this">Reference to <c>this</c> instance, if the script is executed in an object context. Otherwise <B>null</B> reference.</param>
        /// <param name="@self">An enclosing type context handle for static methods. Used for late static binding.</param>
        public static long/*!*/Main(global::Pchp.Core.Context @ctx, global::Pchp.Core.PhpArray/*!*/@locals, object @this, global::System.RuntimeTypeHandle @self)
        {
            // Registers this script with the context as included, as the listing script does.
            @ctx.OnInclude<global::GamersStore.ps5_dodaj_php>();

            // The session is started before the admin check and before any e_* error key below is
            // set or read.
            global::Pchp.Library.Session.session_start(@ctx);
            // The gate tests only the key's presence; without it the request is redirected to
            // panel.php.
            if (!global::Pchp.Core.Operators.offsetExists(@ctx.Session, "zalogowany_admin"))
            {
                // Must come before any output; this script's HTML starts only after the submission
                // handling.
                global::Pchp.Library.Web.header(@ctx, "Location: panel.php", true, 0);
                // Stops here like exit, so requests without the admin key neither validate input
                // nor write to the database.
                throw new global::Pchp.Core.ScriptDiedException(global::Pchp.Core.PhpValue.Null);
            }
            // The presence of wydawca in POST marks a submission; a request without it goes
            // straight to rendering the form. tytuł and rok are read below without their own
            // presence test.
            if (global::Pchp.Core.Operators.offsetExists(@ctx.Post, "wydawca"))
            {
                // Starts as true, and each failed check below only ever sets it to false. One bad
                // field therefore blocks the insert, while the other fields are still checked and
                // get their own errors.
                @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"wszystko_OK"), (global::Pchp.Core.PhpValue)true);
                // Copied out of the POST array into $tytuł; DeepCopy gives the local its own
                // value, as a PHP assignment does.
                @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"tytuł"), ((global::Pchp.Core.PhpHashtable)@ctx.Post)[@"tytuł"].GetValue().DeepCopy());
                // Accepts lengths from 1 to 100 inclusive: an empty title (length 0) or one of 101
                // characters fails.
                if (global::Pchp.Library.StringsCore.strlen(global::Pchp.Core.Convert.ToPhpString(((global::Pchp.Core.PhpHashtable)@locals)[@"tytuł"], @ctx)) < 1 || global::Pchp.Library.StringsCore.strlen(global::Pchp.Core.Convert.ToPhpString(((global::Pchp.Core.PhpHashtable)@locals)[@"tytuł"], @ctx)) > 100)
                {
                    @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"wszystko_OK"), (global::Pchp.Core.PhpValue)false);
                    // The error text goes to the session rather than a local, so the rendering
                    // section below finds it under the same key and removes it once shown.
                    @ctx.Session.SetItemValue(new global::Pchp.Core.IntStringKey(@"e_tytuł"), (global::Pchp.Core.PhpValue)"Pole nie może być puste!");
                }
                // Same copy and the same 1 to 100 length rule for wydawca.
                @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"wydawca"), ((global::Pchp.Core.PhpHashtable)@ctx.Post)[@"wydawca"].GetValue().DeepCopy());
                if (global::Pchp.Library.StringsCore.strlen(global::Pchp.Core.Convert.ToPhpString(((global::Pchp.Core.PhpHashtable)@locals)[@"wydawca"], @ctx)) < 1 || global::Pchp.Library.StringsCore.strlen(global::Pchp.Core.Convert.ToPhpString(((global::Pchp.Core.PhpHashtable)@locals)[@"wydawca"], @ctx)) > 100)
                {
                    @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"wszystko_OK"), (global::Pchp.Core.PhpValue)false);
                    // Same message text as for the title.
                    @ctx.Session.SetItemValue(new global::Pchp.Core.IntStringKey(@"e_wydawca"), (global::Pchp.Core.PhpValue)"Pole nie może być puste!");
                }
                // The year field, copied the same way.
                @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"rok"), ((global::Pchp.Core.PhpHashtable)@ctx.Post)[@"rok"].GetValue().DeepCopy());
                // The length must be exactly 4: "2020" passes, while "202" and "20201" fail. Only
                // the length is tested, not which characters are used.
                if (global::Pchp.Library.StringsCore.strlen(global::Pchp.Core.Convert.ToPhpString(((global::Pchp.Core.PhpHashtable)@locals)[@"rok"], @ctx)) < 4 || global::Pchp.Library.StringsCore.strlen(global::Pchp.Core.Convert.ToPhpString(((global::Pchp.Core.PhpHashtable)@locals)[@"rok"], @ctx)) > 4)
                {
                    @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"wszystko_OK"), (global::Pchp.Core.PhpValue)false);
                    // Set whenever the length is not 4, with the same message text as the other
                    // fields.
                    @ctx.Session.SetItemValue(new global::Pchp.Core.IntStringKey(@"e_rok"), (global::Pchp.Core.PhpValue)"Pole nie może być puste!");
                }
                // Has include_once behaviour: the connection script runs only the first time in
                // this context and writes into the same @locals the four settings are read from
                // below. If it has already run in this request, those keys must already be present
                // in @locals.
                if (@ctx.CheckIncludeOnce<global::Scripts.connect_gry_php>()) global::Scripts.connect_gry_php.Main(@ctx, @locals, @this, @self);
                // host2, db_login2, db_haslo2 and db_name are expected from the included script;
                // each is turned into a .NET string for the constructor.
                string host = ((global::Pchp.Core.PhpHashtable)@locals)[@"host2"].AsString(@ctx);
                string user = ((global::Pchp.Core.PhpHashtable)@locals)[@"db_login2"].AsString(@ctx);
                string password = ((global::Pchp.Core.PhpHashtable)@locals)[@"db_haslo2"].AsString(@ctx);
                string dbName = ((global::Pchp.Core.PhpHashtable)@locals)[@"db_name"].AsString(@ctx);
                // The connection is opened whether or not validation passed. It is kept as
                // $polaczenie for the escape calls and the insert.
                @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"polaczenie"), global::Pchp.Core.PhpValue.FromClass(new global::Peachpie.Library.MySql.MySqli.mysqli(@ctx, host, user, password, dbName, -1, null, 0)));
                @locals.SetItemValue(new global::Pchp.Core.IntStringKey(@"wynik"), querySite.Target(querySite, ((global::Pchp.Core.PhpHashtable)@locals)[@"polaczenie"], @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self), "SELECT * FROM ps5"));
                // Loose PHP comparison with true; wszystko_OK holds only true or false here, so
                // this acts as a plain flag test.
                if (((global::Pchp.Core.PhpHashtable)@locals)[@"wszystko_OK"] == (global::Pchp.Core.PhpValue)true)
                {
                    // The connection is read once and reused for the three escape calls and the
                    // insert.
                    global::Pchp.Core.PhpValue polaczenie = ((global::Pchp.Core.PhpHashtable)@locals)[@"polaczenie"];
                    // Capacity 7 matches the seven pieces appended below.
                    global::Pchp.Core.PhpString.Blob insert = new global::Pchp.Core.PhpString.Blob(7);
                    // There is no column list, so the values must match the table's columns in
                    // order: NULL first, then title, wydawca and year as quoted strings. The
                    // result looks like INSERT INTO ps5 VALUES (NULL, 'Title', 'Pub', '2020').
                    insert.Add("INSERT INTO ps5 VALUES (NULL, '");
                    // real_escape_string escapes characters that are special inside the quotes, so
                    // a title such as O'Brien is sent as O\'Brien and stays within its literal.
                    insert.Add(realEscapeStringSite.Target(realEscapeStringSite, polaczenie, @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self), ((global::Pchp.Core.PhpHashtable)@locals)[@"tytuł"]), @ctx);
                    insert.Add("', '");
                    // Same escaping for wydawca; the separators on either side close one quoted
                    // value and open the next.
                    insert.Add(realEscapeStringSite.Target(realEscapeStringSite, polaczenie, @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self), ((global::Pchp.Core.PhpHashtable)@locals)[@"wydawca"]), @ctx);
                    insert.Add("', '");
                    // The year is escaped the same way, though the length rule above already
                    // limits it to four characters.
                    insert.Add(realEscapeStringSite.Target(realEscapeStringSite, polaczenie, @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self), ((global::Pchp.Core.PhpHashtable)@locals)[@"rok"]), @ctx);
                    insert.Add("')");
                    // Calls the same query method as querySite, but through a site bound to a bool
                    // return: a successful INSERT yields true and a failed one false.
                    if (insertSite.Target(insertSite, polaczenie, @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self), new global::Pchp.Core.PhpString(insert)))
                    {
                        // Flag left in the session for pododaniu.php to read after the redirect.
                        @ctx.Session.SetItemValue(new global::Pchp.Core.IntStringKey(@"udanedodanie"), (global::Pchp.Core.PhpValue)true);
                        // The redirect header can still be sent because nothing has been output
                        // yet in this request.
                        global::Pchp.Library.Web.header(@ctx, "Location: pododaniu.php", true, 0);
                    }
                    else
                    {
                        // Throws a PHP Exception carrying the connection's error text, code 0 and
                        // no previous exception. It leaves Main, so the close call and the form
                        // below are skipped.
                        throw new global::Pchp.Library.Spl.Exception(errorSite.Target(errorSite, ((global::Pchp.Core.PhpHashtable)@locals)[@"polaczenie"], @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self)), 0, (global::Pchp.Library.Spl.Throwable)null);
                    }
                    // Reached only after a successful insert.
                    closeSite.Target(closeSite, ((global::Pchp.Core.PhpHashtable)@locals)[@"polaczenie"], @ctx, new global::Pchp.Core.Dynamic.CallerTypeParam(@self));
                }
            }
            // The form posts back to this same script, since it has no action attribute. Its input
            // names tytuł, wydawca and rok match the POST keys read above, and the title error, if
            // any, is shown right below its input.
            global::Pchp.Core.Operators.Echo("\r\n<!DOCTYPE HTML>\r\n<html lang=\"pl\">\r\n<link rel=\"stylesheet\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\" crossorigin=\"anonymous\">\r\n<head>\r\n<title>Dodaj płytę</title>\r\n<meta charset=\"utf-8\" />\r\n<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge,chrome=1\" />\r\n<title>Rejestracja</title>\r\n<style>\r\nbody{\r\n  background-color: #F0F8FF;\r\n}\r\n.error\r\n{\r\ncolor:red;\r\nmargin-top: 10px;\r\nmargin-bottom: 10px;\r\n}\r\n\r\n</style>\r\n\r\n\r\n</head>\r\n\r\n<body>\r\n<header>\r\n        <nav class=\"navbar navbar-expand-sm navbar-toggleable-sm navbar-primary border-bottom box-shadow mb-3\">\r\n            <div class=\"container\">\r\n                <a class=\"navbar-brand\" asp-area=\"\" href=\"index_admin.php\">GAMERS_STORE</a>\r\n                <button class=\"navbar-toggler\" type=\"button\" data-toggle=\"collapse\" data-target=\".navbar-collapse\" aria-controls=\"navbarSupportedContent\"\r\n                        aria-expanded=\"false\" aria-label=\"Toggle navigation\">\r\n                    <span class=\"navbar-toggler-icon\"></span>\r\n                </button>\r\n                \r\n                    <ul class=\"nav justify-content-end\">\r\n                        <li class=\"nav-item\">\r\n                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"logout.php\">Wyloguj się</a>\r\n                        </li>\r\n                    </ul>\r\n                </div>\r\n            </div>\r\n        </nav>\r\n    </header>\r\n\r\n<form method=\"post\">\r\n\r\n<center>Tytuł: <br /> <input type=\"text\" name=\"tytuł\"/></center><br/>\r\n\r\n", @ctx);
            // The error is echoed as stored; this script sets these keys only to its fixed message
            // texts.
            if (global::Pchp.Core.Operators.offsetExists(@ctx.Session, "e_tytuł"))
            {
                global::Pchp.Core.PhpString.Blob error = new global::Pchp.Core.PhpString.Blob(3);
                error.Add("<div class=\"error\">");
                error.Add(((global::Pchp.Core.PhpHashtable)@ctx.Session)[@"e_tytuł"], @ctx);
                error.Add("</div>");
                global::Pchp.Core.Operators.Echo(new global::Pchp.Core.PhpString(error), @ctx);
                // Removed after display, so the message appears once and a later request with no
                // new failure shows no error.
                @ctx.Session.UnsetValue(new global::Pchp.Core.IntStringKey(@"e_tytuł"));
            }
            // The wydawca field, followed by its own error.
            global::Pchp.Core.Operators.Echo("<center>Wydawca: <br /> <input type=\"text\" name=\"wydawca\"/></center><br/>\r\n\r\n", @ctx);
            if (global::Pchp.Core.Operators.offsetExists(@ctx.Session, "e_wydawca"))
            {
                global::Pchp.Core.PhpString.Blob error = new global::Pchp.Core.PhpString.Blob(3);
                error.Add("<div class=\"error\">");
                error.Add(((global::Pchp.Core.PhpHashtable)@ctx.Session)[@"e_wydawca"], @ctx);
                error.Add("</div>");
                global::Pchp.Core.Operators.Echo(new global::Pchp.Core.PhpString(error), @ctx);
                // Same one-time removal for the wydawca error.
                @ctx.Session.UnsetValue(new global::Pchp.Core.IntStringKey(@"e_wydawca"));
            }
            // The year field, followed by its own error.
            global::Pchp.Core.Operators.Echo("\r\n<center>Rok premiery: <br /> <input type=\"integer\" name=\"rok\"/></center><br/>\r\n", @ctx);
            if (global::Pchp.Core.Operators.offsetExists(@ctx.Session, "e_rok"))
            {
                global::Pchp.Core.PhpString.Blob error = new global::Pchp.Core.PhpString.Blob(3);
                error.Add("<div class=\"error\">");
                error.Add(((global::Pchp.Core.PhpHashtable)@ctx.Session)[@"e_rok"], @ctx);
                error.Add("</div>");
                global::Pchp.Core.Operators.Echo(new global::Pchp.Core.PhpString(error), @ctx);
                // Same one-time removal for the year error.
                @ctx.Session.UnsetValue(new global::Pchp.Core.IntStringKey(@"e_rok"));
            }
            // The submit button closes the form; clicking it sends the three fields back to this
            // script.
            global::Pchp.Core.Operators.Echo("\r\n\r\n<center><input type=\"submit\" value=\"Dodaj\"/></center>\r\n\r\n</form>", @ctx);

            // Returns 1, as an include without its own return does.
            return 1;
        }
        /// <summary>
        /// Call sites are static readonly, bound once per type and reused by every request. This
        /// one calls query with a plain string and returns a PhpValue.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, string, global::Pchp.Core.PhpValue>> querySite = global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, string, global::Pchp.Core.PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction(@"query", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(global::Pchp.Core.PhpValue).TypeHandle));

        /// <summary>
        /// Binds the same query method with a PhpString argument and a bool return, so the INSERT
        /// outcome can be tested directly in the if. A site's argument and return types are fixed,
        /// which is why query has two sites here.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpString, bool>> insertSite = global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpString, bool>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction(@"query", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(bool).TypeHandle));
        /// <summary>
        /// Reads the connection's error member as a string; that text becomes the message of the
        /// thrown exception.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, string>> errorSite = global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, string>>.Create(global::Pchp.Core.Dynamic.BinderFactory.GetField(@"error", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(string).TypeHandle, global::Pchp.CodeAnalysis.Semantics.AccessMask.Read));
        /// <summary>
        /// Calls close with no return value.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Action<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam>> closeSite = global::System.Runtime.CompilerServices.CallSite<global::System.Action<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction(@"close", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(void).TypeHandle));
        /// <summary>
        /// Calls real_escape_string with one PhpValue argument and returns the escaped value as a
        /// PhpValue, which is appended to the INSERT text.
        /// </summary>
        static readonly global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpValue, global::Pchp.Core.PhpValue>> realEscapeStringSite = global::System.Runtime.CompilerServices.CallSite<global::System.Func<global::System.Runtime.CompilerServices.CallSite, global::Pchp.Core.PhpValue, global::Pchp.Core.Context, global::Pchp.Core.Dynamic.CallerTypeParam, global::Pchp.Core.PhpValue, global::Pchp.Core.PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction(@"real_escape_string", global::Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(global::Pchp.Core.PhpValue).TypeHandle));



        /// <summary>
        /// A PHP delegate representing a global PHP script "ps5_dodaj.php".
        /// </summary>
        /// <param name="@ctx"><see cref="global::Pchp.Core.Context"/> used to lookup symbols declared in the script.</param>
        /// <param name="@locals">Script-level variables. It can be passed to other functions in order to access the variables collectively. Cannot be <B>null</B> reference.</param>
        /// <param name="@this">Reference to <c>this</c> instance, if the script is executed in an object context. Otherwise <B>null</B> reference.</param>
        /// <param name="@self">An enclosing type context handle for static methods. Used for late static binding.</param>
        public static global::Pchp.Core.PhpValue Main_delegate_ps5_dodaj_php(global::Pchp.Core.Context @ctx, global::Pchp.Core.PhpArray/*!*/@locals, object @this, global::System.RuntimeTypeHandle @self) => (global::Pchp.Core.PhpValue)Main(@ctx, @locals, @this, @self);

    }

    #endregion
}
