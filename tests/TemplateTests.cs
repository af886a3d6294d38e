/*
 * Works the Templates tab: the template list, with its add, rename, duplicate, default, remove and
 * drop actions, and the file tree of the selected template, with new, import, rename, remove, drop
 * and move actions. Each test checks the template folder on disk and what the list, combo box or
 * tree shows. The helpers find items by text. Node looks only at the tree's top level and fails
 * unless exactly one node matches, so a bare call to it serves as an assertion. Drop builds drag
 * arguments in screen coordinates from a point given in the target's own coordinates.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PostHaste;
using Xunit;

public class TemplateTests : Harness
{
	static readonly string Work = Path.Combine(Home, "work");
	static readonly string Files = Path.Combine(TemplateFolder, "Standard Project.pht/Files");

	static string[] Listed(frmMain main)
	{
		return Get<ListView>(main, "lstTemplates").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
	}

	static void Select(frmMain main, string template)
	{
		Get<ListView>(main, "lstTemplates").Items.Cast<ListViewItem>().Single(i => i.Text == template).Selected = true;
		Application.DoEvents();
	}

	static TreeNode Node(frmMain main, string name)
	{
		return Get<TreeView>(main, "tvTemplateBrowser").Nodes.Cast<TreeNode>().Single(n => n.Text == name);
	}

	static DragEventArgs Drop(IDataObject data, Control target, System.Drawing.Point clientPoint)
	{
		System.Drawing.Point screen = target.PointToScreen(clientPoint);
		// DragEventArgs carries screen coordinates, so the point is converted before use.
		return new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Copy);
	}

	[Fact]
	public void AddedTemplatesGetUniqueNames()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			Click(main, "btnTemplateAdd");
			Click(main, "btnTemplateAdd");
			Assert.True(Directory.Exists(Path.Combine(TemplateFolder, "Untitled Template.pht/Files")));
			// The second add finds Untitled Template taken and gets " 2".
			Assert.True(Directory.Exists(Path.Combine(TemplateFolder, "Untitled Template 2.pht/Files")));
			Assert.Contains("Untitled Template 2", Get<ComboBox>(main, "cboProjectTemplateSelector").Items.Cast<string>());
		});
	}

	[Fact]
	public void LabelEditRenamesTemplateUnlessNameIsTaken()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			// The duplicate of Standard Project is named Standard Project 2.
			Click(main, "duplicateToolStripMenuItem");
			ListView list = Get<ListView>(main, "lstTemplates");
			Select(main, "Standard Project 2");
			// Raising the event with the new label acts as a finished label edit.
			Raise(list, "OnAfterLabelEdit", new LabelEditEventArgs(list.SelectedIndices[0], "Promo"));
			Assert.True(Directory.Exists(Path.Combine(TemplateFolder, "Promo.pht/Files")));
			// The list is in name order, so Promo comes first.
			Assert.Equal(new[] { "Promo", "Standard Project" }, Listed(main));

			Select(main, "Promo");
			// The name of an existing template is refused with a box, and the folder keeps its
			// name.
			Raise(list, "OnAfterLabelEdit", new LabelEditEventArgs(list.SelectedIndices[0], "Standard Project"));
			Assert.Equal(new[] { "Unable to rename template - this file already exists." }, Boxes);
			Assert.True(Directory.Exists(Path.Combine(TemplateFolder, "Promo.pht")));
		});
	}

	[Fact]
	public void AddedTemplateTakesTypedName()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			Click(main, "btnTemplateAdd");
			ListView list = Get<ListView>(main, "lstTemplates");
			// Mono's label editor, as BeginEdit shows it for typing.
			TextBox editor = Get<TextBox>(Get<Control>(list, "item_control"), "edit_text_box");
			editor.Text = "Photo Shoot";
			// Enter ends the edit and keeps the typed name.
			Raise(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			Assert.Equal(new[] { "Photo Shoot", "Standard Project" }, Listed(main));
		});
	}

	[Fact]
	public void RefreshSelectsDefaultAmongAlikeNames()
	{
		OnUI(() => {
			Directory.CreateDirectory(Path.Combine(TemplateFolder, "Wedding.pht/Files/Ceremony"));
			Directory.CreateDirectory(Path.Combine(TemplateFolder, "Wedding 2.pht/Files/Reception"));
			SetSetting("defaultTemplate", "Wedding");
			frmMain main = StartOnTemplates();
			// The list is refreshed once more after the start. The default must still be Wedding,
			// not Wedding 2, whose name starts the same way.
			main.refreshTemplateList();
			Assert.Equal("Wedding", Get<ListView>(main, "lstTemplates").SelectedItems[0].Text);
			// Only Wedding has Ceremony, so finding it shows the tree holds the default's files.
			Node(main, "Ceremony");
		});
	}

	[Fact]
	public void TemplateIsRemovedOnlyAfterYes()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			// No answer is queued, so the confirmation gets No and the template stays.
			Click(main, "btnTemplateRemove");
			Assert.True(Directory.Exists(Path.Combine(TemplateFolder, "Standard Project.pht")));
			Answer(DialogResult.Yes);
			Click(main, "btnTemplateRemove");
			Assert.False(Directory.Exists(Path.Combine(TemplateFolder, "Standard Project.pht")));
			// After removal both the list and the combo box are empty.
			Assert.Empty(Listed(main));
			Assert.Empty(Get<ComboBox>(main, "cboProjectTemplateSelector").Items);
		});
	}

	[Fact]
	public void DuplicateCopiesTemplate()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			Click(main, "duplicateToolStripMenuItem");
			Assert.True(File.Exists(Path.Combine(TemplateFolder, "Standard Project 2.pht/Files/Documents/Template Notes.txt")));
			Assert.Equal(new[] { "Standard Project", "Standard Project 2" }, Listed(main));
		});
	}

	[Fact]
	public void DefaultTemplateIsStarredAndSelectedAtNextLoad()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			Click(main, "duplicateToolStripMenuItem");
			Select(main, "Standard Project 2");
			Click(main, "setAsDefaultToolStripMenuItem");
			// Image index 1 marks the default template, and 0 marks every other one.
			Assert.Equal(new[] { 0, 1 }, Get<ListView>(main, "lstTemplates").Items.Cast<ListViewItem>().Select(i => i.ImageIndex).ToArray());
			// Another template is selected before closing, so the next start has to prefer the
			// default over that selection.
			Select(main, "Standard Project");
			main.Close();

			main = StartOnTemplates();
			Assert.Equal("Standard Project 2", Get<ComboBox>(main, "cboProjectTemplateSelector").SelectedItem);
			Assert.Equal("Standard Project 2", Get<ListView>(main, "lstTemplates").SelectedItems[0].Text);
			// Clicking again on the default clears it: both icons go back to 0 and the registry
			// value is removed.
			Click(main, "setAsDefaultToolStripMenuItem");
			Assert.Equal(new[] { 0, 0 }, Get<ListView>(main, "lstTemplates").Items.Cast<ListViewItem>().Select(i => i.ImageIndex).ToArray());
			Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\RalleNia\Post Haste").GetValue("defaultTemplate"));
		});
	}

	[Fact]
	public void DroppedTemplateFoldersAreCopiedIn()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			Directory.CreateDirectory(Path.Combine(Work, "Extra.pht/Files/Stills"));
			Directory.CreateDirectory(Path.Combine(Work, "Not a template"));
			ListView list = Get<ListView>(main, "lstTemplates");
			// Only Extra.pht has the .pht ending. The other folder is expected to be left out.
			DataObject data = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(Work, "Extra.pht"), Path.Combine(Work, "Not a template") });
			Raise(list, "OnDragDrop", Drop(data, list, new System.Drawing.Point(5, 5)));
			Assert.True(Directory.Exists(Path.Combine(TemplateFolder, "Extra.pht/Files/Stills")));
			Assert.Equal(new[] { "Extra", "Standard Project" }, Listed(main));
		});
	}

	[Fact]
	public void NewFolderGoesIntoTemplateRoot()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			// With no node selected, new items go to the template's root.
			Get<TreeView>(main, "tvTemplateBrowser").SelectedNode = null;
			Click(main, "mnuFileAddFolder");
			Assert.True(Directory.Exists(Path.Combine(Files, "Untitled Folder")));
			Node(main, "Untitled Folder");
		});
	}

	[Fact]
	public void ImportFilesCopiesChosenFiles()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			Get<TreeView>(main, "tvTemplateBrowser").SelectedNode = Node(main, "Media");
			File.WriteAllText(Path.Combine(Work, "cue.txt"), "cue");
			File.WriteAllText(Path.Combine(Work, "readme.txt"), "new");
			// Both paths go to one dialog. The harness quotes them and joins them with a space.
			Choose(Path.Combine(Work, "cue.txt"), Path.Combine(Work, "readme.txt"));
			Click(main, "mnuImportFiles");
			Assert.Equal("cue", File.ReadAllText(Path.Combine(Files, "Media/cue.txt")));
			// Media already holds readme.txt, so the import is given a unique name, readme 2.txt.
			Assert.Equal("new", File.ReadAllText(Path.Combine(Files, "Media/readme 2.txt")));
			// Existing nodes come first and imported ones follow in the chosen order, without
			// sorting.
			Assert.Equal(new[] { "readme.txt", "cue.txt", "readme 2.txt" }, Node(main, "Media").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
		});
	}

	[Fact]
	public void ImportFolderStructureCopiesFoldersOnly()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			Get<TreeView>(main, "tvTemplateBrowser").SelectedNode = null;
			Directory.CreateDirectory(Path.Combine(Work, "Old Job/Audio/Stems"));
			File.WriteAllText(Path.Combine(Work, "Old Job/Audio/mix.wav"), "");
			Choose(Path.Combine(Work, "Old Job"));
			Click(main, "mnuImportFolderStructure");
			Assert.True(Directory.Exists(Path.Combine(Files, "Audio/Stems")));
			// Only the folders are rebuilt: mix.wav is not copied.
			Assert.Empty(Directory.GetFiles(Path.Combine(Files, "Audio")));
			Assert.Equal("Stems", Node(main, "Audio").Nodes[0].Text);
		});
	}

	[Fact]
	public void BlankProjectFileIsAddedFromAddMenu()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			Get<TreeView>(main, "tvTemplateBrowser").SelectedNode = null;
			ContextMenuStrip menu = Get<ContextMenuStrip>(main, "cxtFileAddContext");
			// Raising ItemClicked with the Blank Document item acts as a click on that menu entry.
			Raise(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Blank Document")));
			Assert.True(File.Exists(Path.Combine(Files, "Blank Document.txt")));
			Node(main, "Blank Document.txt");
		});
	}

	/// <summary>Types the new name into the node's label editor and ends the edit.</summary>
	static void Rename(TreeView tree, TreeNode node, string label)
	{
		// BeginEdit shows a text box inside the tree. The pump lets it appear before it is looked
		// up.
		node.BeginEdit();
		Application.DoEvents();
		tree.Controls.OfType<TextBox>().Single().Text = label;
		// false means the edit is ended and kept, not cancelled.
		node.EndEdit(false);
		Application.DoEvents();
	}

	[Fact]
	public void LabelEditRenamesTemplateItem()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			TreeView tree = Get<TreeView>(main, "tvTemplateBrowser");
			TreeNode media = Node(main, "Media");
			Rename(tree, media, "Footage");
			Assert.True(File.Exists(Path.Combine(Files, "Footage/readme.txt")));
			// The child node's Tag follows the rename to the new path.
			Assert.Equal(Path.Combine(Files, "Footage/readme.txt"), media.Nodes[0].Tag);

			// Documents is a sibling that already exists, so the rename is refused with a box.
			Rename(tree, media, "Documents");
			Assert.Equal(new[] { "Unable to rename - this item already exists." }, Boxes);
		});
	}

	[Fact]
	public void TemplateItemIsRemovedOnlyAfterYes()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			Get<TreeView>(main, "tvTemplateBrowser").SelectedNode = Node(main, "Media");
			// No answer is queued, so the confirmation gets No and Media stays.
			Click(main, "btnFileRemove");
			Assert.True(Directory.Exists(Path.Combine(Files, "Media")));
			Answer(DialogResult.Yes);
			Click(main, "btnFileRemove");
			Assert.False(Directory.Exists(Path.Combine(Files, "Media")));
			Assert.DoesNotContain("Media", Get<TreeView>(main, "tvTemplateBrowser").Nodes.Cast<TreeNode>().Select(n => n.Text));
		});
	}

	[Fact]
	public void DroppedFilesAndFoldersAreCopiedIntoTemplate()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			TreeView tree = Get<TreeView>(main, "tvTemplateBrowser");
			File.WriteAllText(Path.Combine(Work, "logo.png"), "");
			Directory.CreateDirectory(Path.Combine(Work, "Graphics/Lower Thirds"));
			DataObject data = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(Work, "logo.png"), Path.Combine(Work, "Graphics") });
			// The point near the bottom of the tree lies below every node, so the drop goes to the
			// template root.
			Raise(tree, "OnDragDrop", Drop(data, tree, new System.Drawing.Point(5, tree.ClientSize.Height - 5)));
			Assert.True(File.Exists(Path.Combine(Files, "logo.png")));
			Assert.True(Directory.Exists(Path.Combine(Files, "Graphics/Lower Thirds")));
			Assert.Equal("Lower Thirds", Node(main, "Graphics").Nodes[0].Text);
			Node(main, "logo.png");
		});
	}

	[Fact]
	public void DraggedItemMovesIntoFolder()
	{
		OnUI(() => {
			frmMain main = StartOnTemplates();
			TreeView tree = Get<TreeView>(main, "tvTemplateBrowser");
			TreeNode documents = Node(main, "Documents");
			System.Drawing.Rectangle target = documents.Bounds;
			// A point inside the Documents label, halfway down its row.
			System.Drawing.Point onDocuments = new System.Drawing.Point(target.X + 2, target.Y + target.Height / 2);
			// Node drags use the TreeNode type name as the data format, unlike file drops.
			Action<TreeNode, System.Drawing.Point> drag = (node, at) => Raise(tree, "OnDragDrop", Drop(new DataObject("System.Windows.Forms.TreeNode", node), tree, at));
			drag(Node(main, "Media"), onDocuments);
			Assert.True(File.Exists(Path.Combine(Files, "Documents/Media/readme.txt")));
			TreeNode media = documents.Nodes.Cast<TreeNode>().Single(n => n.Text == "Media");
			// The moved child's Tag points to where the file now is.
			Assert.True(File.Exists(media.Nodes[0].Tag.ToString()));

			// Dropped where they already sit, at the root or onto their own folder, items stay.
			drag(Node(main, "[Client] Deliverables"), new System.Drawing.Point(5, tree.ClientSize.Height - 5));
			drag(media, onDocuments);
			// After the two drops the folder set is unchanged: Media sits inside Documents, and
			// the top-level folder did not move.
			Assert.Equal(new[] { "Documents", "Media", "[Client] Deliverables" }, Directory.GetDirectories(Files, "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
		});
	}
}
