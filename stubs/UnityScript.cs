// Stand-in for UnityScript's runtime library (UnityScript.Lang): its dynamic Array and the
// late-bound property read, done here by reflection on properties and fields.
using System;
using System.Collections;
using System.Reflection;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public Array() {}
		public Array(params object[] items) : base(items) {}
		public int Push(object value) { Add(value); return Count; }

		/// <summary>A typed array of the elements.</summary>
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, Count);
			CopyTo(result);
			return result;
		}
	}

	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			PropertyInfo p = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
			return p != null ? p.GetValue(target) : target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public).GetValue(target);
		}
	}
}
