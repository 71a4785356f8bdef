/*
 * Checks the SetupDict singleton: AppNo switches which application's name, description, ID and
 * variables are read and written, and the executable's paths and settings file determine the
 * database connections. The instance is shared, so values set in one test persist into later ones.
 */
using System;
using cyteRen.Utils.Config;
using Xunit;

// SetupDict reads section [Tests] of Tests.exe.ini; its connection needs the server that the test command starts.
public class SetupDictTests
{
	[Fact]
	public void EachApplicationKeepsItsOwnSettings()
	{
		SetupDict oSetup = SetupDict.GetInstance;
		oSetup.AppNo = 1;
		oSetup.AppName = "one";
		oSetup.AppDescript = "first";
		oSetup.AppID = "A1";
		oSetup.PutVar("Colour", "red");
		oSetup.AppNo = 2;
		// A number that has not been used yet starts with empty settings.
		Assert.Equal("", oSetup.AppName);
		oSetup.AppName = "two";
		oSetup.AppDescript = "second";
		oSetup.AppID = "A2";
		oSetup.AppNo = 1;
		// Switching back to 1 restores its values, and variable names match regardless of case
		// ("Colour" and "colour").
		Assert.Equal(new[] { "one", "first", "A1", "red" }, new[] { oSetup.AppName, oSetup.AppDescript, oSetup.AppID, oSetup.GetVar("colour") });
		oSetup.AppNo = 2;
		// A variable stored under application 1 is invisible under application 2.
		Assert.Equal(new[] { "two", "second", "A2", "" }, new[] { oSetup.AppName, oSetup.AppDescript, oSetup.AppID, oSetup.GetVar("colour") });
	}

	[Fact]
	public void OpensTheSystemConnectionFromTheSettingsFile()
	{
		SetupDict oSetup = SetupDict.GetInstance;
		Assert.Equal("Tests", oSetup.ExeName);
		Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, oSetup.ExePath);
		Assert.Equal(oSetup.ExeFullName + ".ini", oSetup.SystemIni);
		Assert.Equal("zennotix", oSetup.UserID);
		var oConn = oSetup.ConnectionGet("System");
		Assert.NotNull(oConn);
		// Connection names ignore case, and a repeated request returns the same object.
		Assert.Same(oConn, oSetup.ConnectionGet("system"));
		Assert.Null(oSetup.ConnectionGet("other"));
	}

	[Fact]
	public void CommentedEntriesStayOutOfTheConnectionString()
	{
		// The expected string lists keys in alphabetical order, each followed by ";".
		Assert.Equal("Database=zennotix;Host=127.0.0.1;Password=zennotix;Port=54329;User Id=zennotix;", SetupDict.GetInstance.ConnectionStringGet("System"));
	}
}
