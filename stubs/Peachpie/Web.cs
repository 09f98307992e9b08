// Stand-in for PeachPie's ASP.NET Core piece, which no registry here serves: serves /x.php by
// running the [Script("x.php")] class of the site's assembly.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Pchp.Core;

namespace Peachpie.AspNetCore.Web
{
	public static class PhpApplicationBuilderExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IApplicationBuilder UsePhp(this IApplicationBuilder app)
		{
			// Only the calling assembly is searched for scripts; PeachPie itself loads every
			// compiled script assembly the app references.
			var scripts = Assembly.GetCallingAssembly().GetTypes()
				.Where(type => type.GetCustomAttribute<ScriptAttribute>() != null)
				.ToDictionary(type => "/" + type.GetCustomAttribute<ScriptAttribute>().Path, MainRoutine);
			return app.Use(async (http, next) =>
			{
				if (!scripts.TryGetValue(http.Request.Path.Value, out var main))
				{
					await next(http);
					return;
				}
				var ctx = new Context(http);
				if (http.Request.HasFormContentType)
				{
					foreach (var field in await http.Request.ReadFormAsync()) ctx.Post.SetItemValue(new IntStringKey(field.Key), (PhpValue)field.Value.ToString());
				}
				http.Response.ContentType = "text/html; charset=UTF-8";
				try
				{
					main.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { ctx, new PhpArray(), null, main.DeclaringType.TypeHandle }, null);
				}
				catch (ScriptDiedException died)
				{
					Operators.Echo(died.Status, ctx);
				}
				await http.Response.WriteAsync(ctx.Output.ToString(), Encoding.UTF8);
			});
		}

		/// <summary>The script's main routine: (Context, PhpArray locals, object @this, RuntimeTypeHandle) returning long.</summary>
		static MethodInfo MainRoutine(Type script) => script.GetMethods(BindingFlags.Public | BindingFlags.Static).Single(method =>
			method.ReturnType == typeof(long) && method.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(Context), typeof(PhpArray), typeof(object), typeof(RuntimeTypeHandle) }));
	}
}
