/*
 * A menu separator that keeps its entry string without reading it.
 */
using System.Windows.Forms;

public class telrilinToolStripSeparator : ToolStripSeparator
{
	protected string prop;

	public telrilinToolStripSeparator(string p)
	{
		prop = p;
	}
}
