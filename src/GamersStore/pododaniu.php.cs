/*
 * Shows a one-time confirmation that a game was added. Without the session flag "udanedodanie",
 * the visitor is sent to ps5_dodaj.php. When the flag is present, it is removed before the page is
 * written, so a reload redirects instead of confirming again. Any "blad" message in the session
 * follows the return link.
 */
using System;
using Pchp.Core;

namespace GamersStore
{
	/// <summary>
	/// Generated from:pododaniu.php (637909016814254015).
	/// </summary>
	[Script("pododaniu.php", 637909016814254015L)]
	public abstract class pododaniu_php
	{
		/// <returns>long</returns>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self)
		{
			ctx.OnInclude<pododaniu_php>();
			global::Pchp.Library.Session.session_start(ctx);
			if (!global::Pchp.Core.Operators.offsetExists(ctx.Session, "udanedodanie"))
			{
				global::Pchp.Library.Web.header(ctx, "Location: ps5_dodaj.php");
				throw new ScriptDiedException();
			}
			ctx.Session.UnsetValue(new IntStringKey(@"udanedodanie"));
			Operators.Echo("\n<!DOCTYPE HTML>\n<html lang=\"pl\">\n<head>\n<meta charset=\"utf-8\" />\n<meta http-equ" +
				"iv=\"X-UA-Compatible\" content=\"IE=edge,chrome=1\" />\n<title>Dodano</title>\n</head>\n\n<bod" +
				"y>\nDodano grę!\n\n<a href=index_admin.php>Powrót!</a>\n\n\n\n\n", ctx);
			// Unlike the flag, this message is left in the session after it is shown.
			if (global::Pchp.Core.Operators.offsetExists(ctx.Session, "blad"))
			{
				Operators.Echo(ctx.Session["blad"], ctx);
			}
			return 1;
		}

		public static PhpValue MainValue(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self) => Main(ctx, locals, @this, __self);
	}
}
