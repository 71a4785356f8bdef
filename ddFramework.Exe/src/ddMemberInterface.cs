/*
 * A single shared access point to the settings file beside the executable, such as app.exe.ini,
 * and a factory for menu objects.
 */
using System;
using cyteRen.Utils.Config;
using System.Windows.Forms;

public sealed class ddMemberInterface
{
	private static ddMemberInterface _inst;
	private telrilinIniFile oIni;


	static ddMemberInterface()
	{
		_inst = new ddMemberInterface();
	}
	
	private ddMemberInterface()
	{
		oIni = new telrilinIniFile(Application.ExecutablePath + ".ini");
	}
	
	public static ddMemberInterface Inst
	{
		get
		{
			return _inst;
		}
	}

	public object MemberAdd(string mbrdet, MemAdd memadd)
	{
		object o = null;
		// Routes on prefix: menu entries become a ddMenu, and menuitem entries become a separator
		// or a ddMenuItem with the prefix removed. Each new object goes to the caller's callback,
		// while unknown input shows a message and returns null.
		if (mbrdet.StartsWith("menu:")) {
			o = new ddMenu(mbrdet);
			memadd(o);
		} else if (mbrdet.StartsWith("menuitem:")) {
			if (mbrdet.Contains("eventtype:separator")) {
				o = new telrilinToolStripSeparator(mbrdet.Replace("menuitem:",""));
			} else {
				o = new ddMenuItem(mbrdet.Replace("menuitem:",""));
			}
			memadd(o);			
		} else {
			MessageBox.Show("Unknown object type : " + mbrdet, "ddMemberInterface");
		}
		return o;
	}
	
	public string PropertyGet(string owner, string prop)
	{
		return oIni.GetString(owner, prop);
	}
	
	public string[] PropertiesGet(string owner)
	{
		return oIni.GetSection(owner);
	}
}
