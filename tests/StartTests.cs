/*
 * Checks what a start does with empty and with existing settings, and that an unhandled UI
 * exception is shown and logged. Parameters are read back through Module1.populateParameters or
 * written as registry subkeys named 0001, 0002 and 0003.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using PostHaste;
using Xunit;

public class StartTests : Harness
{
	[Fact]
	public void FirstStartLoadsDefaultParametersAndTemplate()
	{
		OnUI(() => {
			frmMain main = StartMain();
			Assert.Equal(new[] { "Project Number", "Client", "Project Name", "Date", "User" }, GridColumn(Get<DataGridView>(main, "dgvProject"), 0));
			Assert.True(Directory.Exists(Path.Combine(TemplateFolder, "Standard Project.pht/Files/Documents")));
			Assert.Equal("Standard Project", Get<ComboBox>(main, "cboProjectTemplateSelector").SelectedItem);
			Get<TabControl>(main, "tabControl").SelectedIndex = 1;
			Assert.Equal("Standard Project", Get<ListView>(main, "lstTemplates").SelectedItems[0].Text);
			// The template tree shows three top-level folders.
			Assert.Equal(3, Get<TreeView>(main, "tvTemplateBrowser").Nodes.Count);
		});
	}

	[Fact]
	public void SecondStartResetsParametersWithoutHistory()
	{
		OnUI(() => {
			// The first start writes the default parameters that the subkeys below change.
			StartMain().Close();
			RegistryKey parameters = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste\Parameters");
			parameters.CreateSubKey("0001").SetValue("value", "0042");
			parameters.CreateSubKey("0002").SetValue("value", "Acme");
			parameters.CreateSubKey("0002").SetValue("historyEnabled", false);
			parameters.CreateSubKey("0003").SetValue("value", "Promo");
			parameters.Close();

			// At this start Client, whose history is off, goes back to its default value. Project
			// Number and Project Name keep their stored values.
			StartMain().Close();
			DRParameter[] stored = Module1.populateParameters(false);
			Assert.Equal("0042", stored[0].value);
			Assert.Equal("Client", stored[1].value);
			Assert.Equal("Promo", stored[2].value);
		});
	}

	[Fact]
	public void UnhandledExceptionIsLogged()
	{
		OnUI(() => {
			// Module1.Main hooks the handler so, unless -debug is given.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(App.OnUnhandled);
			try {
				frmMain main = StartMain();
				PaintEventHandler fault = null;
				// The handler removes itself before throwing, so the fault fires at one paint
				// only.
				fault = (s, e) => { main.Paint -= fault; throw new InvalidOperationException("test fault"); };
				main.Paint += fault;
				main.Invalidate();
				// The error box is recorded by the harness timer, so the test pumps until it
				// arrives.
				PumpUntil(() => Boxes.Count > 0);
			} finally {
				// Unhooked in finally so the handler does not reach later tests, even if the wait
				// times out.
				Application.ThreadException -= App.OnUnhandled;
			}
			Assert.Equal("Unhandled exception - test fault", Boxes[0]);
			// Flushed so the message is in the file before it is read. The log is written as
			// UTF-16.
			DRLog.Log.Flush();
			string log = File.ReadAllText(Path.Combine(Home, ".config/RalleNia/Logs/Post Haste.1.log"), Encoding.Unicode);
			Assert.Contains("Unhandled exception - test fault", log);
		});
	}
}
