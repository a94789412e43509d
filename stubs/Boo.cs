// Stand-in for Boo's runtime library (Boo.Lang), which UnityScript's compiled code calls for its
// late-bound work: done here by reflection on properties and fields, with numeric conversion.
using System;
using System.Reflection;

namespace Boo.Lang
{
	public sealed class DuckTypedAttribute : Attribute {}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public;

		public static object SetProperty(object target, string name, object value)
		{
			PropertyInfo p = target.GetType().GetProperty(name, Members);
			FieldInfo f = p == null ? target.GetType().GetField(name, Members) : null;
			if (p != null) p.SetValue(target, Coerce(value, p.PropertyType));
			else f.SetValue(target, Coerce(value, f.FieldType));
			return value;
		}

		public static object Invoke(object target, string name, object[] args)
		{
			return target.GetType().InvokeMember(name, BindingFlags.InvokeMethod | Members, null, target, args);
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return toType.IsEnum ? Enum.ToObject(toType, value) : Convert.ChangeType(value, toType);
		}
	}
}
