/*
 * Creates projects from the Standard Project template into a fixed project folder and checks the
 * folders made, how the name is built from the parameters, the number counting up and the
 * recent-projects list. StartWithFixedLocation writes the location settings before the window
 * starts. Some tests set a parameter through SetParameter and call Module1.filenameFromParameters
 * directly to trace the naming rules one setting at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PostHaste;
using Xunit;

public class ProjectTests : Harness
{
	/// <summary>
	/// Read once, and in the default yyyy-MM-dd date format, so it matches the date part of the
	/// expected names.
	/// </summary>
	static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");

	static frmMain StartWithFixedLocation()
	{
		SetSetting("usesFixedLocation", 1);
		SetSetting("projectDirectory", Projects);
		return StartMain();
	}

	[Fact]
	public void CreatesProjectFromTemplateAndRecordsIt()
	{
		OnUI(() => {
			frmMain main = StartWithFixedLocation();
			CreateProject(main);

			// Default parameters joined with _, for example 0001_Client_Project_<today>_<user>.
			string project = Path.Combine(Projects, "0001_Client_Project_" + Today + "_" + Environment.UserName);
			Assert.True(File.Exists(Path.Combine(project, "Documents/Standard Project Notes.txt")));
			Assert.True(File.Exists(Path.Combine(project, "Client Deliverables/readme.txt")));
			Assert.True(File.Exists(Path.Combine(project, "Media/readme.txt")));
			// Creating a project moves the number from 0001 to 0002, both in stored settings and
			// in the grid.
			Assert.Equal("0002", Module1.populateParameters(false)[0].value);
			Assert.Equal("0002", GridColumn(Get<DataGridView>(main, "dgvProject"), 1)[0]);

			ToolStripMenuItem recent = Get<ToolStripMenuItem>(main, "recentProjectsToolStripMenuItem");
			Assert.Equal(project, recent.DropDownItems[0].Tag);
			// The last drop-down item clears the list: the menu becomes disabled and the Recent
			// Projects key is removed.
			recent.DropDownItems.Cast<ToolStripItem>().Last().PerformClick();
			Assert.False(recent.Enabled);
			Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\RalleNia\Post Haste\Recent Projects"));
		});
	}

	[Fact]
	public void BlankVariableRemovesFolderWithContentsAndRenamingGoesOn()
	{
		OnUI(() => {
			frmMain main = StartWithFixedLocation();
			string files = Path.Combine(TemplateFolder, "Standard Project.pht/Files");
			Directory.CreateDirectory(Path.Combine(files, "[Client]"));
			File.WriteAllText(Path.Combine(files, "[Client]/brief.txt"), "");
			Directory.CreateDirectory(Path.Combine(files, "[Project Name] Edit"));
			SetParameter(1, p => p.value = "");
			CreateProject(main);

			// The empty Client drops out of the name along with its separator.
			string project = Path.Combine(Projects, "0001_Project_" + Today + "_" + Environment.UserName);
			// [Client] is removed together with brief.txt, "[Client] Deliverables" keeps only its
			// leading space, and "[Project Name] Edit" becomes "Project Edit". Ordinal order puts
			// the space first.
			Assert.Equal(new[] { " Deliverables", "Documents", "Media", "Project Edit" },
				Directory.GetDirectories(project).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
			Assert.True(File.Exists(Path.Combine(project, "Documents/Standard Project Notes.txt")));
		});
	}

	[Fact]
	public void ProjectNameFollowsSeparatorBreaksAffixesAndStrictNaming()
	{
		OnUI(() => {
			Module1.populateParameters(false);
			SetParameter(1, p => { p.value = "Acme & Co"; p.prefix = "c-"; p.suffix = "-[Project Number]"; });
			SetParameter(2, p => p.folderBreak = true);
			SetParameter(4, p => p.useInPath = false);
			SetSetting("separatorChar", ".");
			// Trace with separator ".": 0001, then c- + Acme & Co + -0001 from the suffix's
			// variable, then a backslash for Project Name's folder break, then Project, then the
			// date. User is left out because useInPath is off.
			Assert.Equal("0001.c-Acme & Co-0001\\Project." + Today, Module1.filenameFromParameters());

			SetSetting("strictNaming", 1);
			// With strict naming, " & " disappears from the client value, giving AcmeCo, while the
			// rest of the name is unchanged.
			Assert.Equal("0001.c-AcmeCo-0001\\Project." + Today, Module1.filenameFromParameters());

			// An empty parameter with a folder break still starts a new folder for the next one.
			SetParameter(2, p => p.value = "");
			// Date has no break of its own, so the backslash before the date comes from the empty
			// Project Name.
			SetParameter(3, p => p.folderBreak = false);
			Assert.Equal("0001.c-AcmeCo-0001\\" + Today, Module1.filenameFromParameters());
		});
	}

	[Fact]
	public void BlankRequiredParameterStopsCreation()
	{
		OnUI(() => {
			frmMain main = StartWithFixedLocation();
			SetParameter(1, p => { p.value = ""; p.cannotBeEmpty = true; });
			Click(main, "btnCreate");
			Assert.Equal(new[] { "Unable to create project - the parameter \"Client\" cannot be blank." }, Boxes);
			// Not even the parent folder is created when a required parameter is blank.
			Assert.False(Directory.Exists(Projects));
		});
	}

	[Fact]
	public void ExistingProjectIsReplacedOnlyAfterYes()
	{
		OnUI(() => {
			frmMain main = StartWithFixedLocation();
			// The folder has the exact name the next project would get, so creation runs into it.
			string project = Path.Combine(Projects, Module1.filenameFromParameters());
			Directory.CreateDirectory(project);
			File.WriteAllText(Path.Combine(project, "mine.txt"), "");

			Answer(DialogResult.No);
			Click(main, "btnCreate");
			Assert.True(File.Exists(Path.Combine(project, "mine.txt")));
			// After No, the number stays 0001, so a declined creation does not count.
			Assert.Equal("0001", Module1.populateParameters(false)[0].value);

			Answer(DialogResult.Yes);
			CreateProject(main);
			Assert.False(File.Exists(Path.Combine(project, "mine.txt")));
			Assert.True(Directory.Exists(Path.Combine(project, "Media")));
			// One box for each attempt, each asking about the existing folder.
			Assert.Equal(2, Boxes.Count);
		});
	}
}
