/*
 * Drives the main window through its private controls, with every test running inside OnUI on the
 * harness's single UI thread after the base constructor has emptied settings and folders. Each
 * test acts on a control and then checks the screen, Module1.populateParameters(false) or the
 * registry. Several tests close the window and start a new one to show that a value outlasts a
 * restart. Message boxes are answered by the harness timer: replies queued with Answer come first,
 * otherwise No, or the box's first button when it has no No. Boxes records the text of each box.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Win32;
using PostHaste;
using Xunit;

public class MainWindowTests : Harness
{
	/// <summary>Types a value into a grid cell as a user does: edit, type, move on.</summary>
	static void Type(DataGridView grid, int row, string text)
	{
		// Column 1 holds each parameter's value and column 0 its name.
		grid.CurrentCell = grid.Rows[row].Cells[1];
		grid.BeginEdit(true);
		// The editing control only exists once the edit has started, so the pump runs before its
		// text is set.
		Application.DoEvents();
		grid.EditingControl.Text = text;
		// Moving to another row ends the edit and commits the text, as leaving the cell would. Row
		// 0 moves to row 1 and any other row moves to row 0, so the target is never the edited
		// row.
		grid.CurrentCell = grid.Rows[row == 0 ? 1 : 0].Cells[0];
		Application.DoEvents();
	}

	[Fact]
	public void TypedValuesAreSavedAndJoinHistory()
	{
		OnUI(() => {
			frmMain main = StartMain();
			DataGridView grid = Get<DataGridView>(main, "dgvProject");
			Type(grid, 0, "0042");
			Type(grid, 1, "Acme");
			// These values are read back from stored settings while the window is still open, so
			// typing alone saved them.
			DRParameter[] stored = Module1.populateParameters(false);
			Assert.Equal("0042", stored[0].value);
			Assert.Equal("Acme", stored[1].value);
			Assert.Contains("Acme", stored[1].historyItems);
			main.Close();

			// Each new window reads the stored parameters again, so the second start adds Bolt to
			// the history that already holds Acme.
			main = StartMain();
			Type(Get<DataGridView>(main, "dgvProject"), 1, "Bolt");
			main.Close();
			main = StartMain();
			// The cast only succeeds if the Client value cell is a combo box cell. Its items are
			// the history, so both past values should be offered.
			DataGridViewComboBoxCell client = (DataGridViewComboBoxCell)Get<DataGridView>(main, "dgvProject").Rows[1].Cells[1];
			Assert.Contains("Acme", client.Items.Cast<object>());
			Assert.Contains("Bolt", client.Items.Cast<object>());
		});
	}

	[Fact]
	public void PopupOffersChoicesAndLockedParameterIsReadOnly()
	{
		OnUI(() => {
			Module1.populateParameters(false);
			// A popup parameter's choices come from defaultVal split at commas. The stored value
			// Other is not one of them, so the grid is expected to show the first choice, Draft.
			SetParameter(2, p => { p.type = (int)DRParameter.DRParameterType.typePopup; p.defaultVal = "Draft,Final"; p.value = "Other"; });
			// Locking Client should make only its value cell read-only. Row 0 is checked as the
			// unlocked case.
			SetParameter(1, p => p.locked = true);
			frmMain main = StartMain();
			DataGridView grid = Get<DataGridView>(main, "dgvProject");
			DataGridViewComboBoxCell popup = (DataGridViewComboBoxCell)grid.Rows[2].Cells[1];
			Assert.Equal(new object[] { "Draft", "Final" }, popup.Items.Cast<object>().ToArray());
			Assert.Equal("Draft", popup.Value);
			Assert.True(grid.Rows[1].Cells[1].ReadOnly);
			Assert.False(grid.Rows[0].Cells[1].ReadOnly);
		});
	}

	[Fact]
	public void BackspaceResetsSelectedParameter()
	{
		OnUI(() => {
			frmMain main = StartMain();
			DataGridView grid = Get<DataGridView>(main, "dgvProject");
			Type(grid, 2, "Promo");
			// The name cell of row 2 is made current, with no edit open, before Backspace is
			// raised on the grid.
			grid.CurrentCell = grid.Rows[2].Cells[0];
			Raise(grid, "OnKeyUp", new KeyEventArgs(Keys.Back));
			// Project is the default value of Project Name, as the reset settings elsewhere show.
			Assert.Equal("Project", Module1.populateParameters(false)[2].value);
			Assert.Equal("Project", grid.Rows[2].Cells[1].Value);
		});
	}

	[Fact]
	public void KioskModeHidesTemplatesAndIsRemembered()
	{
		OnUI(() => {
			frmMain main = StartMain();
			// Kiosk mode removes the Templates tab, leaving one page, and disables three menu
			// items.
			Click(main, "kioskModeToolStripMenuItem");
			Assert.Equal(1, Get<TabControl>(main, "tabControl").TabPages.Count);
			Assert.False(Get<ToolStripMenuItem>(main, "preferencesToolStripMenuItem").Enabled);
			Assert.False(Get<ToolStripMenuItem>(main, "clearHistoryToolStripMenuItem").Enabled);
			Assert.False(Get<ToolStripMenuItem>(main, "restoreDefaultTemplatesToolStripMenuItem").Enabled);
			main.Close();

			main = StartMain();
			// After a restart the menu item is still checked, so the mode was stored.
			Assert.True(Get<ToolStripMenuItem>(main, "kioskModeToolStripMenuItem").Checked);
			Assert.Equal(1, Get<TabControl>(main, "tabControl").TabPages.Count);
			// A second click turns the mode off again and brings back the second tab.
			Click(main, "kioskModeToolStripMenuItem");
			Assert.Equal(2, Get<TabControl>(main, "tabControl").TabPages.Count);
			Assert.True(Get<ToolStripMenuItem>(main, "preferencesToolStripMenuItem").Enabled);
		});
	}

	[Fact]
	public void ClearHistoryRemovesEveryHistory()
	{
		OnUI(() => {
			Module1.populateParameters(false);
			SetParameter(1, p => p.historyItems = new[] { "Acme", "Bolt" });
			SetParameter(2, p => p.historyItems = new[] { "Promo" });
			frmMain main = StartMain();
			Click(main, "clearHistoryToolStripMenuItem");
			// The grid's refresh gives each parameter its current value back as history.
			DRParameter[] stored = Module1.populateParameters(false);
			Assert.Equal(new[] { "Client" }, stored[1].historyItems);
			Assert.Equal(new[] { "Project" }, stored[2].historyItems);
			// The clear shows exactly one message box. No answer was queued, so the harness
			// answered it by default.
			Assert.Single(Boxes);
		});
	}

	[Fact]
	public void RestoreDefaultTemplatesReplacesUserCopyAfterYes()
	{
		OnUI(() => {
			frmMain main = StartMain();
			string files = Path.Combine(TemplateFolder, "Standard Project.pht/Files");
			// The user's copy of the template differs from the default in two ways: Media is gone
			// and mine.txt is added.
			Directory.Delete(Path.Combine(files, "Media"), true);
			File.WriteAllText(Path.Combine(files, "mine.txt"), "");
			// No answer is queued, so the confirmation gets No and the user's copy must stay as it
			// is.
			Click(main, "restoreDefaultTemplatesToolStripMenuItem");
			Assert.True(File.Exists(Path.Combine(files, "mine.txt")));

			Answer(DialogResult.Yes);
			Click(main, "restoreDefaultTemplatesToolStripMenuItem");
			// After Yes the folder is rebuilt, so the extra file is gone and Media/readme.txt is
			// back.
			Assert.False(File.Exists(Path.Combine(files, "mine.txt")));
			Assert.True(File.Exists(Path.Combine(files, "Media/readme.txt")));
		});
	}

	[Fact]
	public void ResetAllSettingsRestoresDefaultsAfterYes()
	{
		OnUI(() => {
			frmMain main = StartMain();
			SetSetting("separatorChar", "-");
			SetParameter(1, p => p.name = "Customer");
			Answer(DialogResult.Yes);
			Click(main, "resetAllSettingsToolStripMenuItem");
			// The expected name uses the default separator _, the yyyy-MM-dd date and the user
			// name, for example 0001_Client_Project_<today>_<user>.
			Assert.Equal("0001_Client_Project_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Environment.UserName, Module1.filenameFromParameters());
			Assert.Equal(new[] { "Project Number", "Client", "Project Name", "Date", "User" }, GridColumn(Get<DataGridView>(main, "dgvProject"), 0));
			// The reset removes the separatorChar value from the registry rather than writing _
			// back.
			Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\RalleNia\Post Haste").GetValue("separatorChar"));
		});
	}

	[Fact]
	public void GatherLogsZipsRotatedLogsOntoDesktop()
	{
		OnUI(() => {
			// The first start and close come before the measured start, so that two numbered logs
			// exist for the zip.
			StartMain().Close();
			frmMain main = StartMain();
			Click(main, "gatherLogsToolStripMenuItem");
			// Exactly one message box is expected, and it reports success.
			Assert.Equal(new[] { "Logs were successfully placed on your Desktop." }, Boxes);
			using (ZipFile zip = ZipFile.Read(Path.Combine(Home, "Desktop/Post Haste Logs.zip"))) {
				Assert.Contains("Post Haste.1.log", zip.EntryFileNames);
				Assert.Contains("Post Haste.2.log", zip.EntryFileNames);
			}
		});
	}

	[Fact]
	public void AboutShowsNameVersionAndIcon()
	{
		OnUI(() => {
			frmMain main = StartMain();
			Click(main, "aboutToolStripMenuItem");
			// Single fails if the About window did not open or opened twice.
			frmAbout about = Application.OpenForms.OfType<frmAbout>().Single();
			Assert.Equal("Post Haste", Get<Label>(about, "lblAppName").Text);
			Assert.Equal("1.0.0", Get<Label>(about, "lblVersion").Text);
			Assert.Equal(48, Get<PictureBox>(about, "picIcon").Image.Width);
		});
	}

	[Fact]
	public void WelcomeShowsAtFirstStartOnly()
	{
		OnUI(() => {
			// The harness sets firstRun to 0. Deleting the value makes the next start behave as a
			// first run.
			Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste").DeleteValue("firstRun");
			StartMain().Close();
			// The welcome box is only recorded when the harness timer ticks, so the test pumps
			// until one has been seen.
			PumpUntil(() => Boxes.Count > 0);
			StartMain().Close();
			// The second start adds no box, so the welcome showed only once.
			Assert.Single(Boxes);
			Assert.StartsWith("Simplify your creative workflows", Boxes[0]);
		});
	}
}
