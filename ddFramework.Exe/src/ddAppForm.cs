/*
 * A Windows form that builds itself from the ini settings. It reads its name and title from the
 * applicationform section, then creates each listed control through ddMemberInterface, which hands
 * every new object back through the ControlAdd callback.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

public class ddAppForm : Form
{
	public ddAppForm()
	{
		InitializeForm();
	}
	public void ControlsAdd()
	{
		string appctrls;
		string[] props, pair;
		MemAdd memAdd;
		string propval;
		SortedList<string, string> ctrl_pro;
		ddMemberInterface ddMemInter = ddMemberInterface.Inst;

		appctrls = ddMemInter.PropertyGet("applicationform", "controls");
		// Entries look like type:name, so menu:main becomes key menu with value main; two entries
		// with the same type make Add throw.
		props = appctrls.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		ctrl_pro = new SortedList<string, string>();
		foreach (string item in props) {
			pair = item.Split(":".ToCharArray());
			if (pair.Length > 1 && pair[1].Length > 0)
				ctrl_pro.Add(pair[0], pair[1]);
		}
		memAdd = new MemAdd(ControlAdd);
		// Sorting Sequence Done So Menus Getting Created Before
		foreach (string ctrl in ctrl_pro.Keys) {
			propval = ddMemInter.PropertyGet(ctrl, ctrl_pro[ctrl]);
			ddMemInter.MemberAdd(ctrl + ":" + ctrl_pro[ctrl] + "=" + propval, memAdd);
		}
	}
	
	public void InitializeForm()
	{
		string[] strprop;
		string[] p;
		ddMemberInterface ddMemInter = ddMemberInterface.Inst;
		strprop = ddMemInter.PropertyGet("applicationform", "properties").Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		foreach (string item in strprop) {
			p = item.Split(":".ToCharArray());
			// Each entry must contain a colon, or p[1] is out of range.
			if (p[0].Length > 0 && p[1].Length > 0) {
				if (p[0] == "name") Name = p[1];
				else if (p[0] == "text") Text = p[1];
			}
		}
		this.SuspendLayout();
		ControlsAdd();		
		this.ResumeLayout();
		
	}
	
	public void ControlAdd(Object o)
	{
		Controls.Add((Control) o); 
	}
}
