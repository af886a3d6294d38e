/*
 * Opens Preferences from the main window, edits the frmOptions controls through reflection and
 * checks where each change lands: the registry, Module1.populateParameters, the main window's
 * grid, or the folder and name of the next project created. Most tests close the options window
 * and pump before checking, so they also cover what is kept on close. The parameter tests edit the
 * dgvParameters grid cell by cell, giving each column a meaning through the value it receives.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PostHaste;
using Xunit;

public class OptionsTests : Harness
{
	static frmOptions OpenPreferences(frmMain main)
	{
		// The click returns to the test with the options window still open, and Single expects
		// exactly one such window.
		Click(main, "preferencesToolStripMenuItem");
		return Application.OpenForms.OfType<frmOptions>().Single();
	}

	static DataGridView OpenParameters(frmOptions options)
	{
		// Tab 1 holds the parameter grid. The pump lets the tab switch be processed before the
		// grid is used.
		Get<TabControl>(options, "tabOptions").SelectedIndex = 1;
		Application.DoEvents();
		return Get<DataGridView>(options, "dgvParameters");
	}

	[Fact]
	public void GeneralSettingsReachRegistryAndNextProject()
	{
		OnUI(() => {
			frmMain main = StartMain();
			frmOptions options = OpenPreferences(main);
			// The default separator is _.
			Assert.Equal("_", Get<TextBox>(options, "txtSeparatorChar").Text);
			Get<TextBox>(options, "txtSeparatorChar").Text = "-";
			Get<TextBox>(options, "txtDateFormat").Text = "yyyyMMdd";
			Get<CheckBox>(options, "chkUsesFixedLocation").Checked = true;
			// Projects is in Windows form, matching how the program keeps paths.
			Get<TextBox>(options, "txtProjectDirectory").Text = Projects;
			options.Close();
			Application.DoEvents();

			RegistryKey settings = Registry.CurrentUser.OpenSubKey(@"Software\RalleNia\Post Haste");
			Assert.Equal("-", settings.GetValue("separatorChar"));
			Assert.Equal(1, settings.GetValue("usesFixedLocation"));
			settings.Close();
			CreateProject(main);
			// Both new settings show up in the name: - as the separator and yyyyMMdd as the date,
			// for example 0001-Client-Project-<yyyyMMdd>-<user>.
			Assert.True(Directory.Exists(Path.Combine(Projects, "0001-Client-Project-" + DateTime.Now.ToString("yyyyMMdd") + "-" + Environment.UserName)));
		});
	}

	[Fact]
	public void ProjectFolderChosenWithBrowseIsUsed()
	{
		OnUI(() => {
			frmMain main = StartMain();
			frmOptions options = OpenPreferences(main);
			string chosen = Path.Combine(Home, "work/chosen");
			Directory.CreateDirectory(chosen);
			Get<CheckBox>(options, "chkUsesFixedLocation").Checked = true;
			// The harness timer fills the folder browser with this path and clicks OK while the
			// dialog's loop runs. The Click below therefore returns only after the path is chosen.
			Choose(chosen);
			Click(options, "btnProjectDirectory");
			options.Close();
			Application.DoEvents();
			CreateProject(main);
			// The only folder under chosen is the new project.
			Assert.Single(Directory.GetDirectories(chosen));
		});
	}

	[Fact]
	public void ParametersAreAddedEditedMovedAndRemoved()
	{
		OnUI(() => {
			frmMain main = StartMain();
			frmOptions options = OpenPreferences(main);
			DataGridView grid = OpenParameters(options);

			// The five default parameters fill rows 0 to 4, so the added row is row 5.
			Click(options, "btnParamAdd");
			grid.Rows[5].Cells[0].Value = "Status";
			grid.Rows[5].Cells[1].Value = "Popup";
			grid.Rows[5].Cells[2].Value = "Draft,Final";
			// Column 6 is history enabled for Client; the assert on historyEnabled shows this.
			grid.Rows[1].Cells[6].Value = false;
			grid.CurrentCell = grid.Rows[5].Cells[0];
			// Moving Status up swaps it with User, so Status sits in row 4 and User in row 5.
			Click(options, "btnParamMoveUp");
			grid.CurrentCell = grid.Rows[5].Cells[0];
			// Row 5 now holds User, so User is the one removed, not Status.
			Click(options, "btnParamRemove");

			DRParameter[] stored = Module1.populateParameters(false);
			Assert.Equal(new[] { "Project Number", "Client", "Project Name", "Date", "Status" }, stored.Select(p => p.name).ToArray());
			Assert.Equal((int)DRParameter.DRParameterType.typePopup, stored[4].type);
			Assert.Equal("Draft,Final", stored[4].defaultVal);
			Assert.False(stored[1].historyEnabled);

			options.Close();
			Application.DoEvents();
			DataGridView projectGrid = Get<DataGridView>(main, "dgvProject");
			Assert.Equal(new[] { "Project Number", "Client", "Project Name", "Date", "Status" }, GridColumn(projectGrid, 0));
			Assert.Equal(new object[] { "Draft", "Final" }, ((DataGridViewComboBoxCell)projectGrid.Rows[4].Cells[1]).Items.Cast<object>().ToArray());
			// With history off, Client's value cell is a plain text box cell instead of a combo
			// box.
			Assert.IsType<DataGridViewTextBoxCell>(projectGrid.Rows[1].Cells[1]);
		});
	}

	[Fact]
	public void TypeChosenInItsListIsSaved()
	{
		OnUI(() => {
			frmMain main = StartMain();
			frmOptions options = OpenPreferences(main);
			DataGridView grid = OpenParameters(options);
			grid.CurrentCell = grid.Rows[1].Cells[1];
			grid.BeginEdit(true);
			Application.DoEvents();
			ComboBox list = (ComboBox)grid.EditingControl;
			Assert.True(list.Focused);
			// The list's item order matches the parameter type enum, so the enum value works as
			// the index.
			list.SelectedIndex = (int)DRParameter.DRParameterType.typePopup;
			// What a click on the item in the open list raises.
			Raise(list, "OnSelectionChangeCommitted", EventArgs.Empty);
			// The type is stored as soon as the choice is committed, while the options window is
			// still open.
			Assert.Equal((int)DRParameter.DRParameterType.typePopup, Module1.populateParameters(false)[1].type);
		});
	}

	[Fact]
	public void BoxTickedLastBeforeClosingIsSaved()
	{
		OnUI(() => {
			frmMain main = StartMain();
			frmOptions options = OpenPreferences(main);
			DataGridView grid = OpenParameters(options);
			// Column 9 is Cannot be empty, and row 2 is Project Name.
			grid.CurrentCell = grid.Rows[2].Cells[9];
			// What a click on Project Name's Cannot be empty box does.
			Call(grid.CurrentCell, "OnContentClick", new DataGridViewCellEventArgs(9, 2));
			// The window closes straight after the click, so the tick must be kept even though
			// nothing else moved the focus.
			options.Close();
			Application.DoEvents();
			Assert.True(Module1.populateParameters(false)[2].cannotBeEmpty);
		});
	}
}
