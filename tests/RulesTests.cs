/*
 * Covers Module1's static helpers directly: variable replacement in names, number counting, unique
 * file and folder names, and directory copying. It also covers which template is selected at
 * start. The helper tests build DRParameter objects by hand and run on the test thread, but the
 * harness constructor has still emptied the work folder they use.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using PostHaste;
using Xunit;

public class RulesTests : Harness
{
	[Fact]
	public void VariablesInNamesAreReplaced()
	{
		DRParameter client = new DRParameter { name = "Client", value = "Acme" };
		DRParameter project = new DRParameter { name = "Project Name", value = "Promo" };
		DRParameter[] parameters = { client, project };
		Assert.Equal("Acme Deliverables", Module1.DRReplaceVariablesInString("[Client] Deliverables", parameters));
		// Variable names match regardless of case, so [client] finds Client.
		Assert.Equal("Notes for Acme - Promo.txt", Module1.DRReplaceVariablesInString("Notes for [client] - [Project Name].txt", parameters));
		Assert.Equal("No variables", Module1.DRReplaceVariablesInString("No variables", parameters));
		// An unknown variable is replaced by nothing, leaving the text around it.
		Assert.Equal(" x", Module1.DRReplaceVariablesInString("[Unknown] x", parameters));
		client.value = "";
		Assert.Equal("", Module1.DRReplaceVariablesInString("[Client]", parameters));
		Assert.Equal(" Deliverables", Module1.DRReplaceVariablesInString("[Client] Deliverables", parameters));
	}

	[Fact]
	public void NumbersIncrementKeepingTheirPadding()
	{
		// The width is kept (0009 becomes 0010) but can grow (99 becomes 100). A12 comes back
		// unchanged.
		Assert.Equal("0010", Module1.DRAutoIncrementNumber("0009"));
		Assert.Equal("100", Module1.DRAutoIncrementNumber("99"));
		Assert.Equal("A12", Module1.DRAutoIncrementNumber("A12"));
	}

	[Fact]
	public void UniqueNamesCountUpBeforeTheExtension()
	{
		string work = Path.Combine(Home, "work");
		string file = Path.Combine(work, "cue.txt");
		Assert.Equal(file, Module1.DRUniqueNameForFile(file));
		File.WriteAllText(file, "");
		// The counter goes before the extension: cue.txt becomes cue 2.txt, and then cue 3.txt
		// once cue 2.txt exists.
		Assert.Equal(Path.Combine(work, "cue 2.txt"), Module1.DRUniqueNameForFile(file));
		File.WriteAllText(Path.Combine(work, "cue 2.txt"), "");
		Assert.Equal(Path.Combine(work, "cue 3.txt"), Module1.DRUniqueNameForFile(file));

		string folder = Path.Combine(work, "Promo.pht");
		Assert.Equal(folder, Module1.DRUniqueNameForDirectory(folder));
		Directory.CreateDirectory(folder);
		// Folders follow the same rule, with .pht treated as the extension.
		Assert.Equal(Path.Combine(work, "Promo 2.pht"), Module1.DRUniqueNameForDirectory(folder));
	}

	[Fact]
	public void CopyOfFolderFailsWhenASubfolderFails()
	{
		string work = Path.Combine(Home, "work");
		Directory.CreateDirectory(Path.Combine(work, "Source/Media"));
		File.WriteAllText(Path.Combine(work, "Source/Media/readme.txt"), "new");
		Directory.CreateDirectory(Path.Combine(work, "Dest/Media"));
		File.WriteAllText(Path.Combine(work, "Dest/Media/readme.txt"), "old");
		// Media/readme.txt already exists in the destination, and that failure inside the
		// subfolder makes the whole copy return false.
		Assert.False(Module1.DRCopyDirectory(Path.Combine(work, "Source"), Path.Combine(work, "Dest")));
	}

	static void AssertSelected(string template)
	{
		frmMain main = StartOnTemplates();
		Assert.Equal(template, Get<ComboBox>(main, "cboProjectTemplateSelector").SelectedItem);
		Assert.Equal(template, Get<ListView>(main, "lstTemplates").SelectedItems[0].Text);
		main.Close();
	}

	[Fact]
	public void TemplateSelectionPrefersDefaultThenLastUsedThenFirst()
	{
		OnUI(() => {
			// The first start creates Standard Project, which the copies below are made from.
			StartMain().Close();
			Module1.DRCopyDirectory(Path.Combine(TemplateFolder, "Standard Project.pht"), Path.Combine(TemplateFolder, "Gamma.pht"));
			Module1.DRCopyDirectory(Path.Combine(TemplateFolder, "Standard Project.pht"), Path.Combine(TemplateFolder, "Beta.pht"));
			RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
			// With no default and no last template set, the first name in order, Beta, is
			// expected.
			settings.DeleteValue("lastTemplate");
			settings.Close();
			AssertSelected("Beta");
			SetSetting("lastTemplate", "Gamma");
			AssertSelected("Gamma");
			// lastTemplate is written again, so the next check does not depend on what the
			// previous start and close left there.
			SetSetting("lastTemplate", "Gamma");
			// A default template wins over the last one used.
			SetSetting("defaultTemplate", "Standard Project");
			AssertSelected("Standard Project");
		});
	}
}
