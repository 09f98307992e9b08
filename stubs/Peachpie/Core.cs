// Stand-in for the PeachPie runtime (Pchp.Core), which no registry here serves: only the members
// that the site's compiled scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.Http;

namespace Pchp.Core
{
	/// <summary>Marks a class as the compiled script of the PHP file at <see cref="Path"/>.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ScriptAttribute : Attribute
	{
		public ScriptAttribute(string path, long lastWriteTicks) { Path = path; }

		public string Path { get; }
	}

	/// <summary>One request's PHP state: the output, $_POST, $_SESSION and the scripts included so far.</summary>
	public class Context
	{
		readonly HashSet<Type> _included = new HashSet<Type>();

		internal Context(HttpContext httpContext) { HttpContext = httpContext; }

		internal HttpContext HttpContext { get; }

		internal StringBuilder Output { get; } = new StringBuilder();

		public PhpArray Post { get; } = new PhpArray();

		public PhpArray Session { get; set; } = new PhpArray();

		internal string SessionId { get; set; }

		public void OnInclude<TScript>() => _included.Add(typeof(TScript));

		/// <summary>Whether include_once should still run the script.</summary>
		public bool CheckIncludeOnce<TScript>() => !_included.Contains(typeof(TScript));
	}

	/// <summary>Array key: PHP keys here are strings.</summary>
	public readonly record struct IntStringKey(string Key);

	public static class CommonPhpArrayKeys
	{
		public static readonly IntStringKey result = new IntStringKey("result");
	}

	/// <summary>Ordered PHP hash table; a missing key reads as null.</summary>
	public class PhpHashtable
	{
		readonly OrderedDictionary<IntStringKey, PhpValue> _items = new OrderedDictionary<IntStringKey, PhpValue>();

		internal int Count => _items.Count;

		public PhpValue this[IntStringKey key] => _items.TryGetValue(key, out var value) ? value : PhpValue.Null;

		public PhpValue this[string key] => this[new IntStringKey(key)];

		public void SetItemValue(IntStringKey key, PhpValue value) => _items[key] = value;

		public void UnsetValue(IntStringKey key) => _items.Remove(key);

		internal PhpArray DeepCopy()
		{
			var copy = new PhpArray();
			foreach (var item in _items) copy.SetItemValue(item.Key, item.Value.DeepCopy());
			return copy;
		}
	}

	public class PhpArray : PhpHashtable { }

	/// <summary>A PHP value: null, bool, long, double, string, array or object.</summary>
	public readonly struct PhpValue : IEquatable<PhpValue>
	{
		readonly object _value;

		PhpValue(object value) { _value = value; }

		public static readonly PhpValue Null = default;
		public static readonly PhpValue True = new PhpValue(true);

		public static PhpValue FromClass(object obj) => new PhpValue(obj);

		public static PhpValue FromClr(object value) => value switch
		{
			PhpValue v => v,
			int i => new PhpValue((long)i),
			PhpString s => new PhpValue(s.ToString()),
			_ => new PhpValue(value),
		};

		/// <summary>The class instance held, or null.</summary>
		public object Object => _value is bool || _value is long || _value is double || _value is string || _value is PhpArray ? null : _value;

		internal PhpArray Array => _value as PhpArray;

		internal bool IsNull => _value == null;

		public string AsString(Context ctx) => ToString(ctx);

		public string ToString(Context ctx) => _value switch
		{
			null => "",
			bool b => b ? "1" : "",
			long l => l.ToString(CultureInfo.InvariantCulture),
			double d => d.ToString(CultureInfo.InvariantCulture),
			PhpArray => "Array",
			_ => _value.ToString(),
		};

		public override string ToString() => ToString(null);

		/// <summary>PHP truthiness.</summary>
		public bool ToBoolean() => _value switch
		{
			null => false,
			bool b => b,
			long l => l != 0,
			double d => d != 0,
			string s => s.Length != 0 && s != "0",
			PhpArray a => a.Count != 0,
			_ => true,
		};

		internal double ToDouble() => _value switch
		{
			bool b => b ? 1 : 0,
			long l => l,
			double d => d,
			string s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0,
			_ => ToBoolean() ? 1 : 0,
		};

		public PhpValue GetValue() => this;

		public PhpValue DeepCopy() => _value is PhpArray a ? new PhpValue(a.DeepCopy()) : this;

		public static implicit operator PhpValue(string value) => new PhpValue(value);
		public static implicit operator PhpValue(bool value) => new PhpValue(value);
		public static implicit operator PhpValue(long value) => new PhpValue(value);
		public static implicit operator PhpValue(PhpString value) => new PhpValue(value.ToString());

		/// <summary>Same type and same value.</summary>
		public bool Equals(PhpValue other) => Equals(_value, other._value);
		public override bool Equals(object obj) => obj is PhpValue other && Equals(other);
		public override int GetHashCode() => _value?.GetHashCode() ?? 0;
		public static bool operator ==(PhpValue a, PhpValue b) => a.Equals(b);
		public static bool operator !=(PhpValue a, PhpValue b) => !a.Equals(b);
	}

	/// <summary>A PHP string; its length in PHP is counted in UTF-8 bytes.</summary>
	public readonly struct PhpString
	{
		readonly string _value;

		public PhpString(string value) { _value = value; }

		public PhpString(Blob blob) { _value = blob.ToString(); }

		public override string ToString() => _value ?? "";

		public static implicit operator PhpString(string value) => new PhpString(value);

		/// <summary>A string being built piece by piece.</summary>
		public sealed class Blob
		{
			readonly StringBuilder _builder;

			public Blob(int capacity) { _builder = new StringBuilder(capacity * 16); }

			public void Add(string value) => _builder.Append(value);

			public void Add(PhpValue value, Context ctx) => _builder.Append(value.ToString(ctx));

			public override string ToString() => _builder.ToString();
		}
	}

	/// <summary>A variable of the script's locals, passed on by name.</summary>
	public readonly struct IndirectLocal
	{
		readonly PhpArray _locals;
		readonly IntStringKey _name;

		public IndirectLocal(PhpArray locals, string name) { _locals = locals; _name = new IntStringKey(name); }

		public PhpValue Value => _locals[_name];
	}

	/// <summary>Thrown by die() and exit: the script stops, and a given value is written out.</summary>
	public class ScriptDiedException : Exception
	{
		public ScriptDiedException() : this(PhpValue.Null) { }

		public ScriptDiedException(PhpValue status) { Status = status; }

		public PhpValue Status { get; }
	}

	public static class Operators
	{
		public static void Echo(string value, Context ctx) => ctx.Output.Append(value);

		public static void Echo(PhpValue value, Context ctx) => ctx.Output.Append(value.ToString(ctx));

		/// <summary>isset($array[key]): the key is there and its value is not null.</summary>
		public static bool offsetExists(PhpArray array, string key) => !array[key].IsNull;

		/// <summary>$value[key]; null when the value is no array or lacks the key.</summary>
		public static PhpValue GetItemValue(PhpValue value, PhpValue key, bool quiet) => value.Array?[key.ToString()] ?? PhpValue.Null;
	}

	public static class Comparison
	{
		/// <summary>PHP's loose comparison of a value with a number.</summary>
		public static int Compare(PhpValue x, long y) => x.ToDouble().CompareTo((double)y);
	}

	public static class Convert
	{
		public static bool ToBoolean(string value) => ((PhpValue)value).ToBoolean();

		public static PhpString ToPhpString(PhpValue value, Context ctx) => new PhpString(value.ToString(ctx));
	}
}

namespace Pchp.Core.Utilities
{
	public static class Helpers
	{
		public static readonly RuntimeTypeHandle EmptyRuntimeTypeHandle = default;
	}
}

namespace Pchp.CodeAnalysis.Semantics
{
	[Flags]
	public enum AccessMask
	{
		Read = 1,
	}
}
