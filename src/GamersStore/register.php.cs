/*
 * Shows a one-time registration confirmation page. Main starts the session and, unless the
 * "udanarejestracja" key is set, redirects to logowanie.php and stops. Otherwise it removes that
 * key, echoes the thank-you page and then any "blad" session value.
 */
using Pchp.Core;
using System;
using System.Runtime.CompilerServices;

namespace GamersStore
{
    #region \register.php

    [ScriptAttribute(@"register.php", 637909027036965373L)]
    abstract public class register_php
    {
        #region _statics

        public static long Main(Pchp.Core.Context ctx, Pchp.Core.PhpArray locals, object @this, RuntimeTypeHandle self)
        {
            ctx.OnInclude<register_php>();

            Pchp.Library.Session.session_start(ctx);
            // Without the key the visitor is redirected to the login page; ScriptDiedException
            // ends the script so nothing else is echoed.
            if (!Pchp.Core.Operators.offsetExists(ctx.Session, "udanarejestracja"))
            {
                Pchp.Library.Web.header(ctx, "Location: logowanie.php");
                throw new Pchp.Core.ScriptDiedException();
            }
            else
            {
                // The key is removed as soon as it is seen, so a reload of this page is redirected
                // and the confirmation shows once per registration.
                ctx.Session.UnsetValue(new Pchp.Core.IntStringKey("udanarejestracja"));
            }

            Pchp.Core.Operators.Echo("\n<!DOCTYPE HTML>\n<html lang=\"pl\">\n<head>\n<meta charset=\"utf-8\" />\n<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge,chrome=1\" />\n<title>Zarejestrowano</title>\n</head>\n\n<body>\nDziekujemy za rejestracje\n\n<a href=logowanie.php>Zaloguj się!</a>\n\n\n\n\n", ctx);

            // A "blad" value, if present, is echoed as stored after the page body; it is not
            // removed from the session here.
            if (Pchp.Core.Operators.offsetExists(ctx.Session, "blad"))
            {
                Pchp.Core.Operators.Echo(((Pchp.Core.PhpHashtable)ctx.Session)["blad"], ctx);
            }

            return 1L;
        }

        /// <summary>
        /// Returns the same result as Main, wrapped as a PhpValue.
        /// </summary>
        public static Pchp.Core.PhpValue MainValue(Pchp.Core.Context ctx, Pchp.Core.PhpArray locals, object @this, RuntimeTypeHandle self) => (Pchp.Core.PhpValue)Main(ctx, locals, @this, self);

        #endregion _statics

    } // register_php

    #endregion \register.php
}
