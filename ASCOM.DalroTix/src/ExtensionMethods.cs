using System;
using System.Linq;
using System.Reflection;

namespace DalroTix
{
	/// <summary>
	/// Small helpers shared by the driver: attribute lookup and wording for settings messages.
	/// </summary>
	public static class ExtensionMethods
	{
		public static T FirstAttributeOfType<T>(this Assembly assembly) where T : Attribute
		{
			return assembly.GetCustomAttributes(typeof(T), false).OfType<T>().First();
		}

		public static string AsEnableOrDisable(this bool value)
		{
			return value ? "Enable" : "Disable";
		}
	}
}
