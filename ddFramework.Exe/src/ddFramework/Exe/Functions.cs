/*
 * Entry point that initializes the runtime and enables visual styles before any control exists. It
 * then runs the ini-built form until it closes, forces a collection and returns 0.
 */
using System;
using System.Windows.Forms;

namespace ddFramework.Exe
{
	internal sealed class Functions
	{
		private Functions()
		{
		}

		[STAThread]
		public static int Main(string[] asCmdLine)
		{
			return Start(asCmdLine);
		}

		[STAThread]
		public static int Start(string[] asCmdLine)
		{
			Module1.InitVulcanModuleAssembly();
			Application.EnableVisualStyles();
			Application.DoEvents();
			
			int nRetCode = 0;

			var oAppForm = new ddAppForm();
			Application.Run(oAppForm);
			oAppForm = null;
			GC.Collect();
			GC.WaitForPendingFinalizers();

			return nRetCode;
		}
	}
}
