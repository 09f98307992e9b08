// Stand-in for the PeachPie runtime (Pchp.Core.Dynamic), which no registry here serves: the call-site
// binders with which the compiled scripts read a property or call a method of an object by name.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Pchp.Core.Dynamic
{
	/// <summary>The class from which a dynamic call is made.</summary>
	public readonly struct CallerTypeParam
	{
		public CallerTypeParam(RuntimeTypeHandle type) { }
	}

	public static class BinderFactory
	{
		public static CallSiteBinder GetField(string name, RuntimeTypeHandle classContext, RuntimeTypeHandle returnType, Pchp.CodeAnalysis.Semantics.AccessMask access)
			=> new MemberBinder(name, false);

		public static CallSiteBinder InstanceFunction(string name, RuntimeTypeHandle classContext, RuntimeTypeHandle returnType)
			=> new MemberBinder(name, true);
	}

	/// <summary>
	/// Binds a site of the form (site, target, ctx, caller, args...) to a reading of the property
	/// <c>name</c> or a call of the method <c>name</c> on the object inside target, and gives the
	/// result back as the type the site returns.
	/// </summary>
	sealed class MemberBinder : CallSiteBinder
	{
		readonly string _name;
		readonly bool _isMethod;

		public MemberBinder(string name, bool isMethod) { _name = name; _isMethod = isMethod; }

		public override Expression Bind(object[] args, System.Collections.ObjectModel.ReadOnlyCollection<ParameterExpression> parameters, LabelTarget returnLabel)
			=> throw new NotSupportedException();

		public override T BindDelegate<T>(CallSite<T> site, object[] args)
		{
			var invoke = typeof(T).GetMethod("Invoke");
			var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			var callArgs = Expression.NewArrayInit(typeof(object), parameters.Skip(4).Select(p => Expression.Convert(p, typeof(object))));
			Expression call = Expression.Call(typeof(MemberBinder).GetMethod(nameof(Invoke), BindingFlags.NonPublic | BindingFlags.Static),
				Expression.Constant(_name), Expression.Constant(_isMethod), parameters[1], parameters[2], callArgs);
			if (invoke.ReturnType != typeof(void))
			{
				call = Expression.Call(typeof(MemberBinder).GetMethod(nameof(ConvertResult), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(invoke.ReturnType), call, parameters[2]);
			}
			return Expression.Lambda<T>(call, parameters).Compile();
		}

		static object Invoke(string name, bool isMethod, PhpValue target, Context ctx, object[] args)
		{
			var obj = target.Object;
			if (obj == null) return null;
			if (!isMethod) return obj.GetType().GetProperty(name)?.GetValue(obj);
			var method = obj.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length >= args.Length);
			var values = method.GetParameters().Select((p, i) => i < args.Length ? ConvertArgument(args[i], p.ParameterType, ctx) : p.DefaultValue).ToArray();
			return method.Invoke(obj, values);
		}

		static object ConvertArgument(object arg, Type type, Context ctx)
		{
			var value = arg switch
			{
				IndirectLocal local => local.Value,
				_ => PhpValue.FromClr(arg),
			};
			return type == typeof(PhpValue) ? value : (object)value.ToString(ctx);
		}

		static TResult ConvertResult<TResult>(object result, Context ctx)
		{
			var value = PhpValue.FromClr(result);
			if (typeof(TResult) == typeof(bool)) return (TResult)(object)value.ToBoolean();
			if (typeof(TResult) == typeof(string)) return (TResult)(object)value.ToString(ctx);
			return (TResult)(object)value;
		}
	}
}
