// A caller of zennoTix: prints its own settings file, keeps an application's settings in SetupDict and asks
// the "system" database connection for the server's version.
using System;
using cyteRen.Utils.Config;
using Npgsql;

static class Program
{
	static int Main(string[] asCmdLine)
	{
		SetupDict oSetup = SetupDict.GetInstance;
		telrilinIniFile oIni = new telrilinIniFile(oSetup.SystemIni);
		foreach (string cSection in oIni.GetSectionNames())
		{
			Console.WriteLine("[" + cSection + "]");
			foreach (string cItem in oIni.GetSection(cSection))
				Console.WriteLine(cItem);
		}
		oSetup.AppNo = 1;
		oSetup.AppName = "zennoTix example";
		Console.WriteLine("application " + oSetup.AppNo + ": " + oSetup.AppName);
		NpgsqlConnection oConn = oSetup.ConnectionGet("System");
		oConn.Open();
		using (NpgsqlCommand oCmd = new NpgsqlCommand("SELECT version()", oConn))
			Console.WriteLine("server: " + oCmd.ExecuteScalar());
		oConn.Close();
		return 0;
	}
}
