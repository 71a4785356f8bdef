/*
 * A menu strip named by its entry and filled with every menuitem entry whose text starts with that
 * name.
 */
using System;
using System.Windows.Forms;

public class ddMenu : MenuStrip
{
	protected string prop;
		
	public ddMenu(string p)
	{
		prop = p;
		InitializeMenu();
	}
	
	public void InitializeMenu()
	{
		string[] props;
		
		// For menu:main=File, the part before = is split on colons, so props[1] is main.
		props = prop.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0].Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		Name = props[1];
		Text = ddMemberInterface.Inst.PropertyGet("menu", Name);
		MenuItemsAdd();
	}

	public void MenuItemAdd(Object o)
	{
		Items.Add((ToolStripItem) o);
	}

	public void MenuItemsAdd()
	{		
		string[] props;
		MemAdd memAdd;
		memAdd = new MemAdd(MenuItemAdd);
		props = ddMemberInterface.Inst.PropertiesGet("menuitem");

		foreach (string ielem in props) {
			if (ielem.StartsWith(Name)) {
				// The prefix is restored so that MemberAdd routes the entry to item creation.
				ddMemberInterface.Inst.MemberAdd("menuitem:" + ielem, memAdd);
			}
		}
	}	
}
