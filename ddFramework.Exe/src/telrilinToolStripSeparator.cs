using System.Windows.Forms;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
public class telrilinToolStripSeparator : ToolStripSeparator
{
	protected string prop;

	/// <summary>
	/// The settings string is only stored; the separator has no caption or events.
	/// </summary>
	public telrilinToolStripSeparator(string p)
	{
		prop = p;
	}
}
