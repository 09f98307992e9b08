/*
 * Checks a posted login and password against the admini table. A match sets zalogowany_admin,
 * clears blad and redirects to index_admin.php; otherwise an HTML error goes into blad and the
 * browser is sent to panel.php.
 */
using System;
using Pchp.Core;
using Peachpie.Library.MySql.MySqli;

namespace GamersStore
{
	/// <summary>
	/// Generated from:login_admin.php.
	/// </summary>
	[Script("login_admin.php", 0L)]
	public abstract class login_admin_php
	{
		/// <returns>long</returns>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self)
		{
			ctx.OnInclude<login_admin_php>();
			global::Pchp.Library.Session.session_start(ctx);
			// Runs connect_admin_php once per request on the shared locals, which must then hold
			// host1, db_login1, db_haslo1 and db_name1; a missing entry reads as an empty string.
			if (ctx.CheckIncludeOnce<Scripts.connect_admin_php>()) Scripts.connect_admin_php.Main(ctx, locals, @this, __self);
			var polaczenie = new mysqli(ctx, locals["host1"].AsString(ctx), locals["db_login1"].AsString(ctx), locals["db_haslo1"].AsString(ctx), locals["db_name1"].AsString(ctx), -1, null, 0);
			// The posted pair is looked up as parameters, never pasted into the SQL text.
			var zapytanie = polaczenie.prepare("SELECT * FROM admini WHERE login = ? AND haslo = ?");
			zapytanie.bind_param("ss", ctx.Post["login"], ctx.Post["haslo"]);
			zapytanie.execute();
			// If get_result() gives null, null > 0 is false, so that counts as a failure too.
			if (zapytanie.get_result()?.num_rows > 0)
			{
				ctx.Session.SetItemValue(new IntStringKey("zalogowany_admin"), PhpValue.True);
				ctx.Session.UnsetValue(new IntStringKey("blad"));
				global::Pchp.Library.Web.header(ctx, "Location: index_admin.php");
			}
			else
			{
				ctx.Session.SetItemValue(new IntStringKey("blad"), (PhpValue)"<center><span style=\"color:red\">Nieprawidłowy login lub hasło!</span></center>");
				global::Pchp.Library.Web.header(ctx, "Location: panel.php");
			}
			polaczenie.close();
			return 1;
		}

		public static PhpValue MainValue(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self) => Main(ctx, locals, @this, __self);
	}
}
