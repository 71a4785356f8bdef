/*
 * Module.RunInitProcs forwards to Functions.RunInit, whose body is empty, so the call does
 * nothing.
 */
using Vulcan;
class Module
{
	public static void RunInitProcs()
	{
		zennoTix.Functions.RunInit();
	}

}
namespace zennoTix
{
	public sealed class Functions
	{
		/// <summary>
		/// The private constructor stops instances being made; Functions is used only through
		/// static members.
		/// </summary>
		private Functions()
		{
		}
		public static void RunInit()
		{
		}
	}
}
