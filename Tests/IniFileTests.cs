/*
 * Exercises telrilinIniFile on files written into fresh temporary directories. The tests cover
 * reading values case-insensitively with empty-string defaults, converting values to bool and
 * numbers, listing sections and entries, and editing, commenting and deleting both. They also save
 * as INI or XML and expect the previous file content to remain beside it as a ".bak".
 */
using System.IO;
using cyteRen.Utils.Config;
using Xunit;

public class IniFileTests
{
	static string Write(string cName, string cText)
	{
		// A new random directory per call keeps each test's files, including the ".bak" copies,
		// apart from every other test.
		string cDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(cDir);
		string cFile = Path.Combine(cDir, cName);
		File.WriteAllText(cFile, cText);
		return cFile;
	}

	[Fact]
	public void ReadsAnIniFile()
	{
		// The text holds a padded value " Tix ", a non-numeric "4x", and a value "[x=1]" that
		// looks like a section header but sits after "=" on an entry line.
		var oIni = new telrilinIniFile(Write("x.ini", "[Main]\nName= Tix \nFlag=on\nCount=42\nBad=4x\n[Other]\nA=[x=1]\n"));
		Assert.Equal("Tix", oIni.GetString("MAIN", "name"));
		Assert.Equal("", oIni.GetString("main", "missing"));
		Assert.Equal("", oIni.GetString("missing", "name"));
		Assert.Equal("TIX", oIni.GetStringUpper("main", "Name"));
		Assert.True(oIni.GetLogic("main", "flag"));
		// "on" reads as true, while a non-boolean value such as "Tix" reads as false rather than
		// failing.
		Assert.False(oIni.GetLogic("main", "name"));
		Assert.Equal(42, oIni.GetInt("main", "count"));
		Assert.Equal(42u, oIni.GetDWord("main", "count"));
		// "4x" does not parse, so GetInt falls back to 0.
		Assert.Equal(0, oIni.GetInt("main", "bad"));
		Assert.Equal(new[] { "main", "other" }, oIni.GetSectionNames());
		// Item names come back lower-cased and sorted (bad, count, flag, name), not in file order
		// (name, flag, count, bad).
		Assert.Equal(new[] { "bad", "count", "flag", "name" }, oIni.GetItemNames("Main"));
		// A section's lines come back as "name=value" with the name lower-cased, the value
		// untouched, and a bracketed value kept whole.
		Assert.Equal(new[] { "a=[x=1]" }, oIni.GetSection("OTHER"));
		Assert.True(oIni.IsSection("Other"));
		Assert.False(oIni.IsSection("none"));
		Assert.True(oIni.IsEntry("other", "A"));
		Assert.False(oIni.IsEntry("other", "B"));
	}

	[Fact]
	public void EditsAndSavesAsIni()
	{
		string cFile = Write("y.ini", "[a]\nold=1\n");
		var oIni = new telrilinIniFile(cFile);
		oIni.SetLogic("a", "l", true);
		oIni.SetInt("a", "i", -5);
		oIni.SetDWord("a", "d", 7);
		oIni.DeleteEntry("a", "old");
		// A non-ASCII character checks that saving and reloading keep the text encoding intact.
		oIni.SetString("b", "x", "\u00e9");
		oIni.CommentEntry("b", "x");
		oIni.SetString("c", "y", "2");
		oIni.CommentSection("c");
		oIni.SetString("d", "z", "3");
		// The section is created and then deleted, so "d" must not appear after saving.
		oIni.DeleteSection("d");
		string cOther = Path.Combine(Path.GetDirectoryName(cFile), "z.ini");
		oIni.FileName = cOther;
		oIni.FlushIni();
		oIni.FileName = cFile;
		oIni.FlushIni();
		// Saving to z.ini first and then to cFile still leaves cFile's original text in its
		// ".bak".
		Assert.Equal("[a]\nold=1\n", File.ReadAllText(cFile + ".bak"));
		var oBack = new telrilinIniFile(cFile);
		// A commented section is stored under ";c", which sorts ahead of "a".
		Assert.Equal(new[] { ";c", "a", "b" }, oBack.GetSectionNames());
		// "old" is gone, entries are sorted, and the boolean is written as "True".
		Assert.Equal(new[] { "d=7", "i=-5", "l=True" }, oBack.GetSection("a"));
		Assert.Equal(new[] { ";x=\u00e9" }, oBack.GetSection("b"));
		Assert.Equal(File.ReadAllText(cFile), File.ReadAllText(cOther));
		oBack.UnCommentEntry("b", "x");
		oBack.UnCommentSection("c");
		Assert.Equal("\u00e9", oBack.GetString("b", "x"));
		Assert.Equal("2", oBack.GetString("c", "y"));
		oBack.Clear();
		Assert.Empty(oBack.GetSectionNames());
	}

	[Fact]
	public void ReadsAndWritesXmlSettings()
	{
		// Sections and entries are held as name and value attributes inside a configuration
		// element.
		string cText = "<configuration><section name=\"Db\"><entry name=\"Host\" value=\"h\"/><entry name=\"Port\" value=\"5\"/></section></configuration>";
		string cFile = Write("s.config", cText);
		var oXml = new telrilinIniFile(cFile);
		Assert.Equal("h", oXml.GetString("db", "host"));
		oXml.SetString("db", "port", "6");
		oXml.FlushXml();
		Assert.Equal(cText, File.ReadAllText(cFile + ".bak"));
		// After FlushXml, a fresh load sees the changed port and lower-cased names.
		Assert.Equal(new[] { "host=h", "port=6" }, new telrilinIniFile(cFile).GetSection("db"));
	}
}
