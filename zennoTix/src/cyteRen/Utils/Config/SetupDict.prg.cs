using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using Vulcan;
using VulcanRTFuncs;
namespace cyteRen.Utils.Config
{
	/// <summary>
	/// System Set up class and instance
	/// Singleton pattern
	/// Contains App configuration and connections to back end data base
	/// </summary>
	public class SetupDict
	{
		/// <summary>
		/// initialization of the single instance of the setup dictionary class
		/// </summary>
		private static SetupDict inst;
		/// <summary>
		/// Initializes the <see cref="SetupDict" /> class.
		/// </summary>
		static SetupDict()
		{
			// The instance is built when the class is first touched, so the settings file is read
			// once, then, and any failure there surfaces as a type initializer exception.
			SetupDict.inst = new SetupDict();
		}

		/// <summary>
		/// sorted list of application settings
		/// </summary>
		protected SortedList<string, object> aSetup;
		/// <summary>
		/// The n application no
		/// </summary>
		protected int nAppNo;
		/// <summary>
		/// The a application setup
		/// </summary>
		protected SortedList<int, telrilinParameterCollection> aAppSetup;
		/// <summary>
		/// The a connection strings
		/// </summary>
		protected SortedList<string, string> aConnStrings;
		/// <summary>
		/// The a connections
		/// </summary>
		protected SortedList<string, NpgsqlConnection> aConnections;
		/// <summary>
		/// The c user ID
		/// </summary>
		protected string cUserID;
		/// <summary>
		///	user id for back end connection
		/// </summary>
		public string UserID
		{
			get { return cUserID; }
			set { cUserID = value;}
		}
		/// <summary>
		/// The c password
		/// </summary>
		protected string cPassword;
		/// <summary>
		///	password for backend connection
		/// </summary>
		public string Password
		{
			get { return cPassword; }
			set { cPassword = value; }
		}
		/// <summary>
		/// The c user name
		/// </summary>
		protected string cUserName;
		/// <summary>
		///returns the application name
		/// </summary>
		public string AppName
		{
			get { return this.GetVar("appname");}
			set { this.PutVar("appname",value);}
		}
		/// <summary>
		///returns the application description
		/// </summary>
		public string AppDescript
		{
			get { return this.GetVar("appdescript"); }
			set { this.PutVar("appdescript", value); }
		}
		/// <summary>
		///gets a setting of the current application
		/// </summary>
		/// <param name="sName">Setting Name</param>
		/// <returns>
		/// string
		/// </returns>
		public string GetVar(string sName)
		{
			// Throws if AppNo was never set to a number that has a collection; only the AppNo
			// setter adds entries.
			return this.aAppSetup[this.nAppNo].GetParameter(sName.ToLower());
		}
		/// <summary>
		///Stores a setting for an application
		/// </summary>
		/// <param name="sName">Setting Name</param>
		/// <param name="sVal">values of setting</param>
		/// <returns>
		/// string
		/// </returns>
		public string PutVar(string sName, string sVal)
		{
			return this.aAppSetup[this.nAppNo].PutParameter(sName, sVal);
		}
		/// <summary>
		///This is the private permission indicator.
		/// </summary>
		protected bool lPermission;
		/// <summary>
		///The application no for setting purposes.
		///This is set by the shell so that each 
		///application keeps it's own settings.
		/// </summary>
		public int AppNo
		{
			get { return this.nAppNo;}
			set
			{
				// Switching to a new number creates an empty collection, so earlier applications
				// keep their own settings.
				if (!this.aAppSetup.TryGetValue(value,out telrilinParameterCollection oExisting))
				{
					this.aAppSetup.Add(value, new telrilinParameterCollection());
				}
				this.nAppNo = value;
			}
		}
		/// <summary>
		/// application startup path
		/// </summary>
		public string StartPath
		{
			get { return Application.StartupPath; }
		}
		/// <summary>
		/// Connections the get.
		/// </summary>
		/// <param name="sConn">The s conn.</param>
		/// <returns>NpgsqlConnection.</returns>
		public NpgsqlConnection ConnectionGet(string sConn)
		{
			NpgsqlConnection result;
			sConn = sConn.ToLower();
			// Connection names are lower-cased before lookup, so "System" and "system" share one
			// cached connection.
			if (!aConnections.TryGetValue(sConn,out result))
			{
				string sConnectStr = this.ConnectionStringGet(sConn);
				if (!string.IsNullOrEmpty(sConnectStr))
				{
					result = new NpgsqlConnection(sConnectStr);
					// Opening and closing once checks the string before it is cached; a bad string
					// throws here and nothing is added.
					result.Open();
					result.Close();
					aConnections.Add(sConn, result);
				}
			}
			// Returns null when no connection string is stored under the name or the stored string
			// is empty.
			return result;
		}
		/// <summary>
		/// application executable name
		/// </summary>
		public string ExeName
		{
			get
			{
				// With "C:\App\Tool.exe" this gives "Tool"; every occurrence of the extension text
				// in the file name is removed, not only the last one.
				return System.IO.Path.GetFileName(this.ExeFullName).Replace(System.IO.Path.GetExtension(this.ExeFullName), "");
			}
		}
		/// <summary>
		/// application executable path
		/// </summary>
		public string ExePath
		{
			get
			{
				// Cuts at the last occurrence of the exe name, so "C:\Tool\Tool.exe" gives
				// "C:\Tool\".
				return this.ExeFullName.Substring(0, this.ExeFullName.LastIndexOf(this.ExeName));
			}
		}
		/// <summary>
		/// Gets the full name of the executable.
		/// </summary>
		/// <value>The full name of the executable.</value>
		public string ExeFullName
		{
			get { return Application.ExecutablePath; }
		}
		/// <summary>
		///Gets or sets the app id.
		///The appid is unique for each application.
		/// </summary>
		public string AppID
		{
			get { return this.GetVar("appid"); }
			set { this.PutVar("appid", value); }
		}
		/// <summary>
		///hidden private constructor
		/// </summary>
		private SetupDict()
		{
			this.aSetup = new SortedList<string, object>();
			this.aAppSetup = new SortedList<int, telrilinParameterCollection>();
			this.aConnStrings = new SortedList<string, string>();
			this.aConnections = new SortedList<string, NpgsqlConnection>();
			this.InitializeDict();
		}

		/// <summary>
		/// Gets the connection string.
		/// </summary>
		/// <param name="sConn">The s conn.</param>
		/// <returns>string.</returns>
		public string ConnectionStringGet(string sConn)
		{
			string result;
			this.aConnStrings.TryGetValue(sConn.ToLower(), out result);
			return result;
		}

		/// <summary>
		/// Gets the instance of the setup dictionary class.
		/// There should be only one of these.
		/// </summary>
		/// <value>The get instance.</value>
		public static SetupDict GetInstance
		{
			get { return inst; }
		}

		/// <summary>
		/// Connections the string put.
		/// </summary>
		/// <param name="sConn">The s conn.</param>
		/// <param name="sStr">The s STR.</param>
		public void ConnectionStringPut(string sConn, string sStr)
		{
			sConn = sConn.ToLower();
			// Keys are stored lower-cased; a second put under the same name replaces the value.
			if (!this.aConnStrings.TryGetValue(sConn,out string cExisting))
			{
				this.aConnStrings.Add(sConn, sStr);
			}
			else
			{
				this.aConnStrings[sConn] = sStr;
			}
		}


		/// <summary>
		/// Initializes the dictionary.
		/// Gets data from ini file to get the net connect string
		/// </summary>
		private void InitializeDict()
		{
			string cConnStr = null;
			// The .config file wins when both it and the .ini exist.
			telrilinIniFile jIni = new telrilinIniFile(this.SystemIni);
			// The section read is the exe name without extension.
			string cSection = this.ExeName;
			string[] aItems = jIni.GetItemNames(cSection);
			for (int I = 0; I <= aItems.Length - 1; I++)
			{
				// Items starting with ";" are commented out and stay out of the connection string.
				if (!aItems[I].StartsWith(";"))
				{
					// Each item becomes "Name=value;", so items "host" and "port" give
					// "Host=db;Port=5432;". cConnStr stays null when the section is missing or
					// empty.
					cConnStr += (VulcanRTFuncs.Functions.Proper(aItems[I]) + "=") + jIni.GetString(cSection, aItems[I]) + ";";
				}
			}
			this.ConnectionStringPut("system", cConnStr);
			this.cUserID = jIni.GetString(cSection, "User ID");
			this.cPassword = jIni.GetString(cSection, "Password");
		}

		/// <summary>
		/// application settings ini file
		/// </summary>
		public string SystemIni
		{
			get 
            {
                string result = this.ExeFullName + ".config";
                if (!File.Exists(result))
                {
                    result = this.ExeFullName + ".ini";
                }
            return result;}
		}

	}
}
