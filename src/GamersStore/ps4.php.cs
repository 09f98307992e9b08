/*
 * Lists every row of the ps4 table in the gry database, one line per row, below a fixed page
 * header; there is no session check. The header is written first. Then a mysqli connection is
 * opened, and the script stops with the connection error if opening it failed. Next it runs the
 * query and either loops over fetch_assoc until no row is returned or prints "0 results". Finally
 * it closes the connection. Property reads and method calls on the connection and result go
 * through the static CallSite fields, which bind each member by name at run time to the object
 * held in locals.
 */
using System;
using System.Runtime.CompilerServices;
using Pchp.Core;
using Pchp.Core.Dynamic;
using Peachpie.Library.MySql.MySqli;

namespace GamersStore
{
	/// <summary>
	/// Generated from:ps4.php (637909036412095753).
	/// </summary>
	[Script("ps4.php", 637909036412095753L)]
	public abstract class ps4_php
	{
		/// <returns>long</returns>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self)
		{
			ctx.OnInclude<ps4_php>();
			// The header goes out before the database is touched, so if the connection fails, the
			// die message appears after this markup.
			Operators.Echo("<!DOCTYPE html>\n<html>\n<head>\n    <title>Oferta</title>\n" +
				"    <link rel=\"stylesheet\" href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.2/css/bootstrap.min.css\" integrity=\"sha384-JcKb8q3iqJ61gNV9KGb8thSsNjpSL0n8PARn9HuZOnIxN0hoP+VmmDGMN5t9UJ0Z\" crossorigin=\"anonymous\">\n" +
				"\n<style>\n        body {\n            background-color: #F0F8FF;\n        }\n    </style>\n\n</head>\n<body>\n" +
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
				"                        <li class=\"nav-item\">\n" +
				"                            <a class=\"nav-link text-dark\" asp-area=\"\" href=\"panel.php\">Panek administracyjny</a>\n" +
				"                        </li>\n" +
				"                    </ul>\n" +
				"                </div>\n" +
				"            </div>\n" +
				"        </nav>\n" +
				"    </header>\n" +
				"\n    ", ctx);
			// The four connection settings are stored as script variables in locals and are read
			// back as strings when the connection is built below.
			locals.SetItemValue(new IntStringKey(@"servername"), (PhpValue)(@"localhost"));
			locals.SetItemValue(new IntStringKey(@"username"), (PhpValue)(@"root"));
			locals.SetItemValue(new IntStringKey(@"password"), (PhpValue)(@""));
			locals.SetItemValue(new IntStringKey(@"dbname"), (PhpValue)(@"gry"));
			// The mysqli object is stored under conn, and every later binder call (connect_error,
			// query, close) acts on that entry.
			locals.SetItemValue(new IntStringKey(@"conn"), PhpValue.FromClass(new mysqli(ctx, locals[@"servername"].AsString(ctx), locals[@"username"].AsString(ctx), locals[@"password"].AsString(ctx), locals[@"dbname"].AsString(ctx), -1, null, 0)));
			// connect_error is read converted to bool: no error text converts to false, and any
			// message converts to true. The script continues only when no error text is present.
			if (ps4_php.ConnectErrorBinder.Target(ps4_php.ConnectErrorBinder, locals[@"conn"], ctx, new CallerTypeParam(__self)))
			{
				// A second binder reads the same property as a PhpValue so its text can be
				// appended to "Connection failed: "; throwing with that value writes the text and
				// ends the script.
				throw new ScriptDiedException((PhpValue)("Connection failed: " + ps4_php.ConnectErrorValueBinder.Target(ps4_php.ConnectErrorValueBinder, locals[@"conn"], ctx, new CallerTypeParam(__self)).ToString(ctx)));
			}
			locals.SetItemValue(new IntStringKey(@"sql"), (PhpValue)(@"SELECT * FROM ps4"));
			// IndirectLocal points the query call at the sql entry in locals. The returned result
			// object is stored under the common result key, which the row count and fetch calls
			// then read.
			locals.SetItemValue(CommonPhpArrayKeys.result, ps4_php.QueryBinder.Target(ps4_php.QueryBinder, locals[@"conn"], ctx, new CallerTypeParam(__self), new IndirectLocal(locals, @"sql")));
			// num_rows is compared with 0 using PHP comparison, so only a positive count enters
			// the loop; a count of 0 takes the else branch and prints "0 results".
			if (Comparison.Compare(ps4_php.NumRowsBinder.Target(ps4_php.NumRowsBinder, locals[CommonPhpArrayKeys.result], ctx, new CallerTypeParam(__self)), 0L) > 0)
			{
				// fetch_assoc returns the next row as an array keyed by column name, and a value
				// that converts to false once rows run out. For example, with 3 rows, three lines
				// are written and the fourth fetch ends the loop.
				while (true)
				{
					locals.SetItemValue(new IntStringKey(@"row"), ps4_php.FetchAssocBinder.Target(ps4_php.FetchAssocBinder, locals[CommonPhpArrayKeys.result], ctx, new CallerTypeParam(__self)));
					if (!locals[@"row"].ToBoolean()) break;
					// Each of the tytuł, wydawca and rok_premiery columns passes through
					// htmlspecialchars, so characters such as < and & in stored data show as text.
					// The keys must match the table's column names exactly, including the accented
					// tytuł. Every line links to kup1.php without any row-specific data.
					Operators.Echo(@"<a name='submit' href='kup1.php'>" + @"Tytuł gry: " + global::Pchp.Library.Strings.htmlspecialchars(Operators.GetItemValue(locals[@"row"], (PhpValue)@"tytuł", false).ToString(ctx)) + @" || Wydawca:  " + global::Pchp.Library.Strings.htmlspecialchars(Operators.GetItemValue(locals[@"row"], (PhpValue)@"wydawca", false).ToString(ctx)) + @" || Rok premiery:  " + global::Pchp.Library.Strings.htmlspecialchars(Operators.GetItemValue(locals[@"row"], (PhpValue)@"rok_premiery", false).ToString(ctx)) + @"<br>", ctx);
				}
			}
			else
			{
				Operators.Echo(@"0 results", ctx);
			}
			// The connection is closed on both branches, only after all rows have been read.
			ps4_php.CloseBinder.Target(ps4_php.CloseBinder, locals[@"conn"], ctx, new CallerTypeParam(__self));
			Operators.Echo(" \n  </div>\n\n</div>", ctx);
			return 1;
		}

		/// <summary>
		/// Each CallSite is created once per class and caches its binding of a named property or
		/// method on whatever object the PhpValue holds. The type handle sets the result type, for
		/// example bool here for the failure test.
		/// </summary>
		private static readonly CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, bool>> ConnectErrorBinder = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, bool>>.Create(global::Pchp.Core.Dynamic.BinderFactory.GetField("connect_error", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(bool).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));
		/// <summary>
		/// Reads the same property as above, but as a PhpValue, so the error text can be
		/// concatenated into the message.
		/// </summary>
		private static readonly CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>> ConnectErrorValueBinder = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.GetField("connect_error", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(PhpValue).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));
		/// <summary>
		/// Binds query with one extra argument, passed as an IndirectLocal.
		/// </summary>
		private static readonly CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, IndirectLocal, PhpValue>> QueryBinder = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, IndirectLocal, PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction("query", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(PhpValue).TypeHandle));
		private static readonly CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>> NumRowsBinder = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.GetField("num_rows", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(PhpValue).TypeHandle, Pchp.CodeAnalysis.Semantics.AccessMask.Read));
		private static readonly CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>> FetchAssocBinder = CallSite<Func<CallSite, PhpValue, Context, CallerTypeParam, PhpValue>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction("fetch_assoc", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(PhpValue).TypeHandle));
		/// <summary>
		/// Uses an Action with a void result because the value returned by close is not needed.
		/// </summary>
		private static readonly CallSite<Action<CallSite, PhpValue, Context, CallerTypeParam>> CloseBinder = CallSite<Action<CallSite, PhpValue, Context, CallerTypeParam>>.Create(global::Pchp.Core.Dynamic.BinderFactory.InstanceFunction("close", Pchp.Core.Utilities.Helpers.EmptyRuntimeTypeHandle, typeof(void).TypeHandle));

		/// <summary>
		/// Adapts Main for callers that expect a PhpValue; Main's result of 1 becomes an integer
		/// PhpValue.
		/// </summary>
		public static PhpValue MainValue(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self) => Main(ctx, locals, @this, __self);
	}
}
