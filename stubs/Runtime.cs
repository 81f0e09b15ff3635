// A stand-in for the parts of UnityScript.Lang and Boo.Lang that the scripts in src/ call, not those
// libraries themselves.
using System;
using System.Reflection;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array array) => array.Length;
	}

	public static class UnityRuntimeServices
	{
		/// <summary>
		/// Reads the public property or field of target called name.
		/// </summary>
		public static object GetProperty(object target, string name)
		{
			PropertyInfo property = target.GetType().GetProperty(name);
			return property != null ? property.GetValue(target) : target.GetType().GetField(name).GetValue(target);
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);

		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
