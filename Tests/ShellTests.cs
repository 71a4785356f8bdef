/*
 * Drives the ddAppForm shell on the test thread. Run lets a timer close each message box and
 * record its text. Start calls the assembly's entry point so that the full start-up and message
 * loop run. The tests check the window, the menus built from settings, click captions, the exit
 * message and the reporting of unknown types. Parallel runs are disabled because every test shares
 * Application.OpenForms and the message loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShellTests
{
	// Runs act while a timer on this thread closes each message box (Mono's MessageBoxForm), keeping its text,
	// and hands the shown main form to onForm once.
	static List<string> Run(Action act, Action<ddAppForm> onForm = null)
	{
		var aTexts = new List<string>();
		int nTicks = 0;
		// A Windows Forms timer ticks through this thread's message loop, so it fires only while
		// act runs one, such as a message box or Application.Run.
		var oTimer = new Timer { Interval = 50 };
		oTimer.Tick += (o, e) => {
			// After ten seconds a test that left its window open ends instead of hanging.
			if (++nTicks == 200)
				Application.Exit();
			foreach (Form oForm in Application.OpenForms) {
				// The message box form is matched by type name and its text is read from a private
				// field through reflection.
				if (oForm.GetType().Name == "MessageBoxForm") {
					aTexts.Add((string)oForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm));
					oForm.Close();
					// Only one box is handled per tick; any others are closed on later ticks.
					return;
				}
				if (oForm is ddAppForm oApp && oApp.Visible && onForm != null) {
					// Posted, so that this tick ends before a message box of its own opens.
					oApp.BeginInvoke(onForm, oApp);
					// Clearing onForm makes sure it is called no more than once per Run.
					onForm = null;
					return;
				}
			}
		};
		oTimer.Start();
		try {
			act();
		} finally {
			// Stopping the timer in finally keeps it from ticking into the next test when act
			// throws.
			oTimer.Stop();
		}
		return aTexts;
	}

	static int Start(Action<ddAppForm> onForm, out List<string> aTexts)
	{
		int nRet = -1;
		// Main is called with no arguments, and its result is cast to int; nRet stays -1 if the
		// call never returns a value.
		aTexts = Run(() => nRet = (int)typeof(ddAppForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }), onForm);
		return nRet;
	}

	static ddMenuItem FileMenu(ddAppForm oForm)
	{
		// This relies on the menu being the form's first control and File its first item.
		return (ddMenuItem)((ddMenu)oForm.Controls[0]).Items[0];
	}

	[Fact]
	public void StartOpensTheWindowNamedInTheSettings()
	{
		string cName = null, cText = null;
		// Closing the form ends the message loop, so Start should return 0.
		Assert.Equal(0, Start(oForm => { cName = oForm.Name; cText = oForm.Text; oForm.Close(); }, out List<string> aTexts));
		Assert.Equal("ddAppForm", cName);
		Assert.Equal("ddFramework", cText);
		Assert.Same(typeof(ddAppForm).Module, Vulcan.Runtime.State.AppModule);
		Assert.Empty(aTexts);
	}

	[Fact]
	public void MenusComeFromTheSettings()
	{
		var oForm = new ddAppForm();
		var oMenu = Assert.IsType<ddMenu>(Assert.Single(oForm.Controls.Cast<Control>()));
		Assert.Equal("Main", oMenu.Text);
		Assert.Equal(new[] { "&File", "&Help" }, oMenu.Items.Cast<ToolStripItem>().Select(o => o.Text));
		var aItems = FileMenu(oForm).DropDownItems;
		Assert.Equal(new[] { "&Open", "&Save", "E&xit" }, aItems.OfType<ddMenuItem>().Select(o => o.Text));
		// The separator at index 2 puts Exit at index 3 of DropDownItems, which ExitSaysFarewell
		// relies on.
		Assert.IsType<telrilinToolStripSeparator>(aItems[2]);
		Assert.Equal("&About", ((ddMenuItem)oMenu.Items[1]).DropDownItems[0].Text);
	}

	[Fact]
	public void ClickShowsTheCaption()
	{
		var oOpen = FileMenu(new ddAppForm()).DropDownItems[0];
		Assert.Equal(new[] { "Open" }, Run(() => oOpen.PerformClick()));
		// MemberAdd builds the item from a descriptor string; its text "a=b" becomes the caption
		// shown on click.
		var oItem = (ToolStripItem)ddMemberInterface.Inst.MemberAdd("menuitem:x=text:a=b;eventtype:eventclick", o => { });
		Assert.Equal(new[] { "a=b" }, Run(() => oItem.PerformClick()));
	}

	[Fact]
	public void ExitSaysFarewellAndStartReturnsZero()
	{
		Assert.Equal(0, Start(oForm => FileMenu(oForm).DropDownItems[3].PerformClick(), out List<string> aTexts));
		Assert.Equal(new[] { "Thank you for using the application\nHope to see you soon again\n\nExit" }, aTexts);
	}

	[Fact]
	public void UnknownControlTypeIsReported()
	{
		object o = new object();
		bool lAdded = false;
		// "toolbar" is not a known type, so MemberAdd shows a message box, returns null and never
		// calls the callback.
		Assert.Equal(new[] { "Unknown object type : toolbar:main=x" }, Run(() => o = ddMemberInterface.Inst.MemberAdd("toolbar:main=x", x => lAdded = true)));
		Assert.Null(o);
		Assert.False(lAdded);
	}
}
