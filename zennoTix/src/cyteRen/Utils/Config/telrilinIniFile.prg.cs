using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Vulcan;

namespace cyteRen.Utils.Config
{

	/// <summary>
	/// telrilin ini file object
	/// </summary>
	public class telrilinIniFile
	{
		/// <summary>
		/// The s file
		/// </summary>
		protected string sFile;
		/// <summary>
		/// The a sections
		/// </summary>
		protected SortedList<string, object> aSections;
		/// <summary>
		/// the OOP Constructor,
		/// </summary>
		public telrilinIniFile()
		{
			InitializeIni("");
		}
		/// <summary>
		/// The Constructor
		/// </summary>
		/// <param name="cF">The c F.</param>
		public telrilinIniFile(string cF)
		{
			InitializeIni(cF);
			string ext = Path.GetExtension(cF).ToLower();
			// Any other extension leaves the object empty.
			if (ext.Contains(".ini"))
				ReadIni();
			else
			    if (ext.Contains(".config"))
                    ReadXml();
		}
		/// <summary>
		/// clears this instance.
		/// </summary>
		public void Clear()
		{
			aSections = new SortedList<string, object>();
		}
		/// <summary>
		/// Gets the logic value.
		/// </summary>
		/// <param name="sSection">The s section.</param>
		/// <param name="sEntry">The s entry.</param>
		/// <returns>bool.</returns>
		public bool GetLogic(string sSection, string sEntry)
		{
			string cTemp = this.GetString(sSection, sEntry).ToUpper();
			// Only TRUE, YES or ON (any case) count as true; an empty or missing value gives
			// false.
			return "_TRUE_YES_ON_".Contains("_" + cTemp + "_");
		}

		/// <summary>
		/// Initializes Dictionary.
		/// </summary>
		/// <param name="cF">The c F.</param>
		private void InitializeIni(string cF)
		{
			this.sFile = cF;
			this.Clear();
		}
		/// <summary>
		/// Gets or sets the file name.
		/// </summary>
		/// <value>The name of the file.</value>
		public string FileName
		{ 
			get
			{
				return this.sFile;
			}
			set
			{
				this.sFile = value;
			}
		}
		/// <summary>
		/// Gets the DWord value.
		/// </summary>
		/// <param name="sSection">The s section.</param>
		/// <param name="sEntry">The s entry.</param>
		/// <returns>System.UInt32.</returns>
		public uint GetDWord(__Usual sSection, string sEntry)
		{
			string cTemp = this.GetString((string)sSection, sEntry);
			uint result;
			try
			{
				// A missing, negative or non-numeric value gives 0, which cannot be told apart
				// from a stored 0.
				result = uint.Parse(cTemp);
			}
			catch
			{
				result = 0;
			}
			return result;
		}
		/// <summary>
		/// Gets the int value.
		/// </summary>
		/// <param name="sSection">The s section.</param>
		/// <param name="sEntry">The s entry.</param>
		/// <returns>number.</returns>
		public int GetInt(__Usual sSection, string sEntry)
		{
			string cTemp = this.GetString((string)sSection, sEntry);
			int result;
			try
			{
				result = int.Parse(cTemp);
			}
			catch
			{
				result = 0;
			}
			return result;
		}
		/// <summary>
		/// Gets the string value.
		/// </summary>
		/// <param name="sSection">The s section.</param>
		/// <param name="sEntry">The s entry.</param>
		/// <returns>string.</returns>
		public string GetString(string sSection, string sEntry)
		{
			string result;
			if (this.aSections.TryGetValue(sSection.ToLower(), out object oSection))
			{
				telrilinSectionItems jItems = (telrilinSectionItems)oSection;
				// Missing sections and entries both give "" rather than null.
				result = jItems.GetItem(sEntry).Trim();
			}
			else
			{
				result = "";
			}
			return result;
		}
		/// <summary>
		/// Gets the string value in upper case.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <param name="sEntry">entry name.</param>
		/// <returns>string.</returns>
		public string GetStringUpper(string sSection, string sEntry)
		{
			return this.GetString(sSection, sEntry).ToUpper();
		}
		/// <summary>
		/// Reads the XML for a new application
		/// </summary>
        public void ReadXml()
        {
            // The path is forced to the .config extension whatever the stored file name is.
            var file = this.sFile.Replace(Path.GetExtension(this.sFile), ".config");
            if (!File.Exists(file))
                return;
            XmlReader reader;
            var readerSettings = new XmlReaderSettings();
            readerSettings.IgnoreWhitespace = true;
            reader = XmlReader.Create(file, readerSettings);
            try
            {
                reader.MoveToContent();
                string section = null;
                if (reader.Name == "configuration")
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.EndElement)
                            continue;
                        // Entries take the most recent section element; an entry before any section
                        // has a null section and SetString throws.
                        if (reader.Name == "section")
                            section = reader["name"];
                        else
                            if (reader.Name == "entry")
                            {
                                var entryName = reader["name"];
                                var entryValue = reader["value"];
                                this.SetString(section, entryName, entryValue);
                            }
                    }
                }
            }
            finally
            {
                reader.Close();
            }
	    }
		/// <summary>
		/// Flushes the Object to an XML File (.config extension)
		/// </summary>
        public void FlushXml()
        {
            var file = this.sFile.Replace(Path.GetExtension(this.sFile), ".config");
            // The previous file is kept as .bak, overwriting an older backup.
            if (File.Exists(file))
                File.Copy(file, file + ".bak", true);
            var writer = new XmlTextWriter(file, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("configuration");
            foreach (var section in this.GetSectionNames())
            {
                writer.WriteStartElement("section");
                writer.WriteAttributeString("name", section);
                var aItems = this.GetItemNames(section);
                foreach (var cItem in aItems)
                {
                    var cStr = this.GetString(section, cItem);
                    writer.WriteStartElement("entry");
                    writer.WriteAttributeString("name", cItem);
                    writer.WriteAttributeString("value", cStr);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndDocument();
            writer.Close();
        }

	/// <summary>
	/// deletes a section.
	/// </summary>
	/// <param name="sSection">The section name.</param>
	/// <returns>bool.</returns>
		public bool DeleteSection(string sSection)
		{
			if (this.aSections.TryGetValue(sSection.ToLower(), out object oSection))
			{
				this.aSections.Remove(sSection.ToLower());
				this.aSections.TrimExcess();
			}
			return true;
		}

		/// <summary>
		/// sets key value.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <param name="sEntry">entry name.</param>
		/// <param name="sString">string value.</param>
		/// <returns>bool.</returns>
		public bool SetString(string sSection, string sEntry, string sString)
		{
			telrilinSectionItems jItems;
			if (this.aSections.TryGetValue(sSection.ToLower(), out object oSection))
			{
				jItems = (telrilinSectionItems)oSection;
				jItems.PutItem(sEntry, sString);
			}
			else
			{
				// A new section lower-cases the entry name here; PutItem lower-cases it anyway.
				this.aSections.Add(sSection.ToLower(), jItems = new telrilinSectionItems());
				jItems.PutItem(sEntry.ToLower(), sString);
			}
			return true;
		}
		/// <summary>
		/// comments the Section.
		/// </summary>
		/// <param name="sSection">section name.</param>
		public void CommentSection(string sSection)
		{
			sSection = sSection.ToLower();
			if (this.IsSection(sSection))
			{
				// Throws if a ";" section of the same name already exists.
				this.aSections.Add(";" + sSection, this.aSections[sSection]);
				this.DeleteSection(sSection);
			}
		}
		/// <summary>
		/// comments an entry.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <param name="sEntry">entry name.</param>
		public void CommentEntry(string sSection, string sEntry)
		{
			sSection = sSection.ToLower();
			sEntry = sEntry.ToLower();
			if (this.IsEntry(sSection, sEntry))
			{
				var cStr = this.GetString(sSection, sEntry);
				this.SetString(sSection, ";" + sEntry, cStr);
				this.DeleteEntry(sSection, sEntry);
			}
		}
		/// <summary>
		/// Flushes the ini.
		/// </summary>
        public void FlushIni()
        {
            var nSectLen = this.aSections.Count;
            var aSections = this.GetSectionNames();
            var output = new StringBuilder();
            for (int i = 0; i <= nSectLen - 1; i++)
            {
                output.AppendLine("[" + aSections[i] + "]");
                var aSect = this.GetSection(aSections[i]);
                var ncount = aSect.Length;
                for (int n = 0; n <= ncount - 1; n++)
                {
                    output.AppendLine(aSect[n]);
                }
                output.AppendLine();
            }
            // Writes to the .ini beside the stored file name, in UTF-8 without a byte order mark,
            // which ReadIni reads back.
            var cF = this.sFile.Replace(Path.GetExtension(this.sFile), ".ini");
            if (File.Exists(cF))
                File.Copy(cF, cF + ".bak", true);
            var oFile = new StreamWriter(cF, false, new UTF8Encoding(false));
            oFile.Write(output.ToString());
            oFile.Close();
            oFile.Dispose();
        }
        /// <summary>
		/// determines if an entry exists for a section.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <param name="sEntry">entry name.</param>
		/// <returns>bool.</returns>
		public bool IsEntry(string sSection, string sEntry)
		{
			telrilinSectionItems jItems;
			sSection = sSection.ToLower();
			var lResult = this.IsSection(sSection);
			if (lResult)
			{
				jItems = (telrilinSectionItems)this.aSections[sSection];
				lResult = jItems.IsEntry(sEntry);
			}
			return lResult;
		}
		/// <summary>
		/// deletes an entry.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <param name="sEntry">entry name.</param>
		/// <returns>bool.</returns>
		public bool DeleteEntry(string sSection, string sEntry)
		{
			if (this.aSections.TryGetValue(sSection.ToLower(), out object oSection))
				((telrilinSectionItems)oSection).Items.Remove(sEntry.ToLower());
			return true;
		}

		/// <summary>
		/// uncomments an entry.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <param name="sEntry">entry name.</param>
		public void UnCommentEntry(string sSection, string sEntry)
		{
			if (this.IsEntry(sSection, ";" + sEntry))
			{
				var cStr = this.GetString(sSection, ";" + sEntry);
				this.SetString(sSection, sEntry, cStr);
				this.DeleteEntry(sSection, ";" + sEntry);
			}
		}
		/// <summary>
		/// returns section names
		/// </summary>
		/// <returns>collection.</returns>
		public string[] GetSectionNames()
		{
			var aList = new string[this.aSections.Count];
			for (int i = 0; i <= aList.Length - 1; i++)
				aList[i] = this.aSections.Keys[i];
			return aList;
		}
		/// <summary>
		/// sets a boolean entry.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <param name="sEntry">entry name.</param>
		/// <param name="lValue">value.</param>
		/// <returns>bool.</returns>
		public bool SetLogic(string sSection, string sEntry, bool lValue)
		{
			return this.SetString(sSection, sEntry, lValue.ToString());
		}

		/// <summary>
		/// Sets a dword entry.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <param name="sEntry">entry name.</param>
		/// <param name="nInt">value.</param>
		/// <returns>bool.</returns>
		public bool SetDWord(string sSection, string sEntry, uint nInt)
		{
			return this.SetString(sSection, sEntry, nInt.ToString());
		}
		/// <summary>
		/// sets a int entry.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <param name="sEntry">name of entry.</param>
		/// <param name="nInt">value to store.</param>
		/// <returns>bool.</returns>
		public bool SetInt(string sSection, string sEntry, int nInt)
		{
			return this.SetString(sSection, sEntry, nInt.ToString());
		}
		/// <summary>
		/// returns all entries of a section
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <returns>collection.</returns>
		public string[] GetItemNames(string sSection)
		{
			string[] aResult;
			telrilinSectionItems jItems;
			if (this.aSections.TryGetValue(sSection.ToLower(), out object oSection))
			{
				jItems = (telrilinSectionItems)oSection;
				aResult = new string[jItems.GetItems().Length];
				for (int i = 0; i <= aResult.Length - 1; i++)
					aResult[i] = jItems.GetItems()[i].Substring(0, jItems.GetItems()[i].IndexOf("="));

			}
			else
			{
				aResult = new string[0];
			}
			return aResult;
		}
		/// <summary>
		/// returns all items a a section.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <returns>array.</returns>
		public string[] GetSection(string sSection)
		{
			string[] aResult;
			telrilinSectionItems jItems;
			if (this.aSections.TryGetValue(sSection.ToLower(), out object oSection))
			{
				jItems = (telrilinSectionItems)oSection;
				aResult = jItems.GetItems();
			}
			else
			{
				aResult = new string[0];
			}
			return aResult;
		}
		/// <summary>
		/// determines is a section exists.
		/// </summary>
		/// <param name="sSection">section name.</param>
		/// <returns><c>true</c> if [is section] [the specified s section]; otherwise, <c>false</c>.</returns>
		public bool IsSection(string sSection)
		{
			return this.aSections.IndexOfKey(sSection.ToLower()) >= 0;

		}

        /// <summary>
        /// Reads the ini contents brute force
        /// </summary>
        public void ReadIni()
        {
            var file = this.sFile.Replace(Path.GetExtension(this.sFile), ".ini");
            if (File.Exists(file))
            {
                var oSr = new StreamReader(file, true);
                var cTemp = new StringBuilder();
                string cIn;
                while ((cIn = oSr.ReadLine()) != null)
                    cTemp.AppendLine(cIn);
                oSr.Close();
                oSr.Dispose();
                cIn = cTemp.ToString();
                // A section starts at a line whose first non-blank character is "["; a "[" inside a
                // value stays in it.
                string[] aTemp = Regex.Split("\n" + cIn, @"\n[ \t]*\[");
                foreach (string cPart in aTemp)
                {
                    string[] aSect = cPart.Split(@"]".ToCharArray(), 2);
                    string cSection = aSect[0].ToLower();
                    string cEntries = "";
                    if (aSect.Length > 1)
                        for (int n = 1; n <= aSect.Length - 1; n++)
                            cEntries += aSect[n];
                    string[] aItems = cEntries.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string cItem in aItems)
                    {
                        // The name ends at the first "="; the value keeps any further "=" signs.
                        var aStr = cItem.Split("=".ToCharArray(), 2);
                        var cName = aStr[0];
                        var cValue = "";
                        for (int n = 1; n <= aStr.Length - 1; n++)
                            cValue += aStr[n];
                        this.SetString(cSection, cName, cValue);
                    }

                }
            }
        }
		/// <summary>
		/// uncomments a section.
		/// </summary>
		/// <param name="sSection">section name.</param>
		public void UnCommentSection(string sSection)
		{
			sSection = sSection.ToLower();
			if (this.IsSection(";" + sSection))
			{
				this.aSections.Add(sSection, this.aSections[";" + sSection]);
				this.DeleteSection(";" + sSection);
			}
		}
	}
	public sealed class telrilinSectionItems
	{
		/// <summary>
		/// The a items
		/// </summary>
		protected SortedList<string, string> aItems;
		/// <summary>
		/// Initializes a new instance of the <see cref="telrilinSectionItems" /> class.
		/// </summary>
		public telrilinSectionItems()
		{
			aItems = new SortedList<string, string>();
		}
		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <param name="cName">Name of the c.</param>
		/// <returns>string.</returns>
		public string GetItem(string cName)
		{
			if (!this.aItems.TryGetValue(cName.ToLower(),out string cValue))
			{
				cValue = "";
			}
			return cValue;
		}
		/// <summary>
		/// Puts the item.
		/// </summary>
		/// <param name="cName">Name of the c.</param>
		/// <param name="cValue">The c value.</param>
		public void PutItem(string cName, string cValue)
		{
			cName = cName.ToLower();
			if (this.aItems.TryGetValue(cName,out string cExisting))
			{
				this.aItems[cName] = cValue;
			}
			else
			{
				this.aItems.Add(cName, cValue);
			}
		}
		/// <summary>
		/// Determines whether the specified s entry is entry.
		/// </summary>
		/// <param name="sEntry">The s entry.</param>
		/// <returns><c>true</c> if the specified s entry is entry; otherwise, <c>false</c>.</returns>
		public bool IsEntry(string sEntry)
		{
			return this.aItems.IndexOfKey(sEntry.ToLower()) >= 0;
		}
		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <value>The get items.</value>
		public SortedList<string, string> Items
		{
            get{return aItems;}
		}
		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <returns>string[].</returns>
		public string[] GetItems()
		{
			string[] aList = new string[this.aItems.Count];
			for (int i = 0; i <= this.aItems.Count - 1; i++)
				aList[i] = this.aItems.Keys[i] + "=" + this.aItems.Values[i];
			return aList;
		}
	}

}
