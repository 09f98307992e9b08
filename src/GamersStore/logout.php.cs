/*
 * Ends the visitor's session and sends them back to the sign-in page.
 */
using System;
using Pchp.Core;

namespace GamersStore
{
	/// <summary>
	/// Generated from:logout.php.
	/// </summary>
	[Script("logout.php", 0L)]
	public abstract class logout_php
	{
		/// <returns>long</returns>
		public static long Main(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self)
		{
			ctx.OnInclude<logout_php>();
			// Needed first so the session id is set; destroying drops only the stored array, so
			// the same cookie later starts an empty session.
			global::Pchp.Library.Session.session_start(ctx);
			global::Pchp.Library.Session.session_destroy(ctx);
			global::Pchp.Library.Web.header(ctx, "Location: logowanie.php");
			return 1;
		}

		public static PhpValue MainValue(Context ctx, PhpArray locals, object @this, RuntimeTypeHandle __self) => Main(ctx, locals, @this, __self);
	}
}
