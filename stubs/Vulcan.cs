// Stand-in for the Vulcan runtime (Vulcan, Vulcan.Runtime, VulcanRTFuncs), which no registry serves:
// only the members that this project calls.
using System;
using System.Globalization;
using System.Reflection;

namespace Vulcan
{
	/// <summary>
	/// A Vulcan USUAL value; here it holds a string.
	/// </summary>
	public struct __Usual
	{
		private object oValue;

		public static implicit operator __Usual(string cValue)
		{
			return new __Usual { oValue = cValue };
		}

		public static explicit operator string(__Usual uValue)
		{
			return (string)uValue.oValue;
		}
	}
}

namespace Vulcan.Runtime
{
	/// <summary>
	/// Runtime state, set by the application at start-up.
	/// </summary>
	public static class State
	{
		public static Module AppModule { get; set; }
		public static bool CompilerOptionVO11 { get; set; }
	}
}

namespace VulcanRTFuncs
{
	public static class Functions
	{
		/// <summary>
		/// Runs the init procedures (static Module.RunInitProcs) of the libraries that the application module's
		/// assembly references.
		/// </summary>
		public static void __InitStatics()
		{
			foreach (AssemblyName oName in Vulcan.Runtime.State.AppModule.Assembly.GetReferencedAssemblies())
			{
				Type oModule = Assembly.Load(oName).GetType("Module");
				oModule?.GetMethod("RunInitProcs", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.Invoke(null, null);
			}
		}

		/// <summary>
		/// First letter of each word upper case, the rest lower case.
		/// </summary>
		public static string Proper(string cString)
		{
			return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(cString.ToLower());
		}
	}
}
