/*
 * A menu item built from one menuitem entry of the form name=key:value;... that sets its text and
 * wires click handlers. For eventtype menu, it recursively pulls in child entries whose text
 * starts with its eventid as a drop-down.
 */
using System;
using System.Windows.Forms;

public class ddMenuItem : ToolStripMenuItem
{
	private string prop;
	public ddMenuItem(string p)
	{
		prop = p;
		InitializeMenuItem();
	}
	
	public void InitializeMenuItem()
	{
		string[] props;
		string[] kvprop;
		string[] menuitems;
		// The limit of 2 keeps any later = inside the value, and an entry without = leaves
		// props[1] out of range.
		props = prop.Split("=".ToCharArray(), 2);
		Name = props[0];
		props = props[1].Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		foreach(string item in props) {
			kvprop = item.Split(":".ToCharArray());
			if (kvprop[0].Length > 0 && kvprop[1].Length > 0) {
				if (kvprop[0] == "text") Text = kvprop[1];
				else if (kvprop[0] == "eventid" && prop.Contains("eventtype:menu")) {
						menuitems = ddMemberInterface.Inst.PropertiesGet("menuitem");
						foreach (string item2 in menuitems) {
							if (item2.StartsWith(kvprop[1])) {
								ddMemberInterface.Inst.MemberAdd("menuitem:" + item2, new MemAdd(MenuItemDropDownAdd));
							}
						}										
				} else if (kvprop[0] == "eventtype" && kvprop[1] == "eventclick") {
					Click += MenuItemClick;						
				} else if (kvprop[0] == "eventtype" && kvprop[1] == "eventclose") {
					Click += MenuClose;
				}
			}
		}			
	}
	
	public void MenuClose(Object o, System.EventArgs e)
	{
		// Application.Exit closes the forms, so Application.Run in Start returns.
		MessageBox.Show("Thank you for using the application\nHope to see you soon again\n\n" + Text.Replace("&", ""));
		Application.Exit();
	}
	
	public void MenuItemClick(Object o, System.EventArgs e)
	{
		MessageBox.Show(Text.Replace("&", ""));
	}
	
	public void MenuItemDropDownAdd(Object o)
	{
		DropDown.Items.Add((ToolStripItem) o);
	}
}

/// <summary>
/// The callback MemberAdd uses to hand each created object to its container.
/// </summary>
public delegate void MemAdd(Object o);
