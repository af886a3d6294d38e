/*
 * Drives the main window, which creates project folders from templates and edits those templates.
 * Parameters live as subkeys under the Parameters registry key; Module1.populateParameters returns
 * them in sorted-subkey order, and dgvProject shows one row per parameter in that same order, so a
 * row index, a parameter index and a sorted subkey index all name the same parameter. Creating a
 * project first validates and picks a destination on the UI thread, then a worker thread copies
 * the template's Files folder, renames its items, stamps their times and marshals a grid refresh
 * back through Invoke. On the Templates tab, each template is a directory with a .pht extension
 * inside the template folder, lstTemplates lists these by name, and every tvTemplateBrowser node's
 * Tag holds the full disk path it mirrors. Many handlers read and write shared values in the
 * application's settings key, such as lastTemplate, defaultTemplate and kioskMode.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Ionic.Zip;

namespace PostHaste
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Signature for the refresh block that createNewProjectOnThread passes to Control.Invoke,
        /// so that the grid and menu are changed on the UI thread that owns them.
        /// </summary>
        delegate void DelegateThreadTask();
        /// <summary>
        /// Text typed into an editable history combo cell. CellValidating stores it and
        /// CellValidated writes it into the cell and resets it to null, so the typed value survives
        /// the grid's validation and ends up as the cell's value.
        /// </summary>
        string lastComboBoxEntry = null;

        /// <summary>
        /// Only builds the controls; parameters, templates and settings are loaded later in
        /// frmMain_Load.
        /// </summary>
        public frmMain() {
            InitializeComponent();
        }

        #region Control events
        /// <summary>
        /// Checks that a template is chosen and that no required parameter is blank, finds the
        /// template folder and a destination, handles an existing project folder, and then hands
        /// the copy to a worker thread. Every failure shows a message and returns before anything
        /// is written to disk.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e) {
            object selectedObject = cboProjectTemplateSelector.SelectedItem;
            if (selectedObject == null) {
                DRLog.Log.Append("Unable to create project - no template selected");
                MessageBox.Show("Unable to create project - no template selected.");
                return;
            }
            string templatePath = Path.Combine(Module1.DRPostHasteTemplateFolder(), selectedObject.ToString());
            // The same call refreshParameters fills the grid from, so these values match what the
            // user sees in the Value column.
            DRParameter[] parameters = Module1.populateParameters(false);

            // The first parameter with cannotBeEmpty set and a null or zero-length value stops
            // creation; it is both logged and shown, and later parameters are not checked.
            for (int i = 0; i < parameters.Length; i++) {
                if (parameters[i].cannotBeEmpty == true && (parameters[i].value == null || parameters[i].value.Length == 0)) {
                    DRLog.Log.Append(String.Format("Unable to create project - the parameter \"{0}\" cannot be blank.", parameters[i].name));
                    MessageBox.Show(String.Format("Unable to create project - the parameter \"{0}\" cannot be blank.", parameters[i].name));
                    return;
                }
            }

            templatePath = Path.Combine(Module1.DRPostHasteTemplateFolder(), selectedObject.ToString());
            // Template names are kept without an extension, so "pht" is appended to get the
            // directory on disk, for example a name Film becomes Film.pht inside the template
            // folder.
            templatePath = Path.ChangeExtension(templatePath, "pht");
            if (!Directory.Exists(templatePath)) {
                MessageBox.Show(String.Format("Unable to locate the template at {0}.", templatePath), "Cannot create project");
                return;
            }

            string path = null;
            // CreateSubKey opens the settings key, or creates it when missing, so it returns a key
            // even on a profile that has never stored settings.
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
            // A fixed project directory is used only when usesFixedLocation is true and
            // projectDirectory is non-empty; in every other case the user picks a folder in a
            // dialog.
            if (Convert.ToBoolean(settings.GetValue("usesFixedLocation", false)) && settings.GetValue("projectDirectory", "").ToString().Length > 0) {
                // The stored directory passes through DRSanitizeFilename before any existence
                // check. The key is closed here because the rest of this branch no longer reads
                // it.
                path = Module1.DRSanitizeFilename(settings.GetValue("projectDirectory", "").ToString());
                settings.Close();
                // Paths longer than three characters get the parent check and are created when
                // missing. A bare drive root such as D:\ is exactly three characters, cannot be
                // created, and is only tested for existence below.
                if (path.Length > 3) {
                    // Abort if the parent directory doesn't exist (it may be a network drive or other unmounted volume)
                    try {
                        var parentPath = Directory.GetParent(path).ToString();
                        if (parentPath != null && !Directory.Exists(parentPath)) {
                            MessageBox.Show(String.Format("Unable to locate the path at {0}. It may be on a volume that is not mounted.", path), "Cannot create project");
                            return;
                        }
                    } catch (Exception) {
                        // no usable parent - go on and try the path itself
                    }
                    try {
                        // Directory.CreateDirectory also creates any missing intermediate folders;
                        // if it throws, for example on a read-only volume, creation stops with a
                        // message.
                        if (!Directory.Exists(path)) {
                            Directory.CreateDirectory(path); // try to create the directory if it doesn't exist
                        }
                    } catch (Exception) {
                        MessageBox.Show(String.Format("Unable to create directory at {0}. The path may be read-only or may be on a volume that is not mounted.", path), "Cannot create project");
                        return;
                    }
                }
                else if (!Directory.Exists(path)) {
                    MessageBox.Show(String.Format("Unable to locate the path at {0}. It may be on a volume that is not mounted.", path), "Cannot create project");
                    return;
                }
            } else {
                settings.Close();
                DRLog.Log.Append("Asking user for destination folder...");
                // Cancelling the dialog returns at once, so nothing is created and no worker
                // thread starts.
                FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                if (folderDialog.ShowDialog() != DialogResult.OK) {
                    return;
                }
                else {
                    path = folderDialog.SelectedPath;
                }
            }

            if (path != null) {
                // filenameFromParameters builds the project folder's name, which can hold
                // backslashes and so name nested folders; updateFilenamePreview splits the same
                // string on them.
                string projectName = Module1.filenameFromParameters();
                path = Path.Combine(path, projectName);

                // An empty name, or one that is only a separator, means the parameters produced no
                // text; combining it would point path at the chosen folder itself, so creation is
                // refused with a message instead.
                if (projectName != "" && projectName != "/" && projectName != "\\") {
                    // An existing project folder is only replaced after the user answers Yes; it
                    // is then removed with DRRecycleDirectory before the copy, so the new project
                    // does not merge into the old folder's contents.
                    if (Directory.Exists(path)) {
                        DRLog.Log.Append(String.Format("Directory {0} already exists - asking user to confirm overwrite...", path));
                        if (MessageBox.Show(this, String.Format("The project folder '{0}' already exists. Would you like to overwrite it?", Path.GetFileNameWithoutExtension(path)), "Project already exists", MessageBoxButtons.YesNo) != DialogResult.Yes) {
                            return;
                        }
                        Module1.DRRecycleDirectory(path);
                    }
                    // The worker reads args[0] as the template name without extension and args[1]
                    // as the full project path, in that order.
                    string[] args = new string[] { selectedObject.ToString(), path };
                    Thread workerThread = new System.Threading.Thread(createNewProjectOnThread);
                    // The apartment state is set before Start, since a thread's apartment is fixed
                    // once it runs. The handler returns right after Start while copying continues
                    // on the worker.
                    workerThread.ApartmentState = System.Threading.ApartmentState.STA;
                    workerThread.Start(args);
                }
                else {
                    MessageBox.Show("You must specify at least one parameter.", "Cannot create project");
                }
            }
        }

        /// <summary>
        /// Application.Exit closes the open forms, which raises FormClosed and so closes the log.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            Application.Exit();
        }

        /// <summary>
        /// For parameter rows that are not popups, a combo editor is switched to DropDown so the
        /// user can type text that is not in the list; popup rows keep the grid's default list-only
        /// editor. The row index of the first selected cell indexes the parameter array directly,
        /// which holds because refreshParameters adds exactly one row per parameter in array order.
        /// </summary>
        private void dgvProject_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            DRParameter[] parameters = Module1.populateParameters(false);
            DataGridViewSelectedCellCollection selectedCellCollection = dgvProject.SelectedCells;

            if (selectedCellCollection.Count > 0) {
                int n = selectedCellCollection[0].RowIndex;
                if (parameters[n].type != (int)DRParameter.DRParameterType.typePopup) {
                    if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl)) {
                        ((ComboBox)e.Control).DropDownStyle = ComboBoxStyle.DropDown;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after CellValidating. When a typed entry was remembered, it is written into the
        /// combo cell that was just validated and the field is reset, so the next validation starts
        /// clean.
        /// </summary>
        private void dgvProject_CellValidated(object sender, DataGridViewCellEventArgs e) {
            if (dgvProject.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell)) {
                DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)dgvProject.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (lastComboBoxEntry != null) {
                    combo.Value = lastComboBoxEntry;
                    lastComboBoxEntry = null;
                }
            }
        }

        /// <summary>
        /// Only a combo cell in edit mode is handled. A DataGridViewComboBoxCell only accepts
        /// values present in its Items, so text that is not yet listed is added first; the value is
        /// then set and also remembered for CellValidated.
        /// </summary>
        private void dgvProject_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            if (dgvProject.CurrentCell.IsInEditMode) {
                if (dgvProject.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell)) {
                    DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)dgvProject.CurrentCell;
                    if (!combo.Items.Contains(e.FormattedValue.ToString())) {
                        combo.Items.Add(e.FormattedValue.ToString());
                    }
                    combo.Value = e.FormattedValue.ToString();
                    lastComboBoxEntry = e.FormattedValue.ToString();
                }
            }
        }

        /// <summary>
        /// Only edits to column 1, the Value column, are handled. The parameter at the edited row
        /// is updated and, when history is enabled, new non-empty text is added to its history; for
        /// example a history of A and B becomes A, B, C after typing C, stays the same after typing
        /// A, and never gains an empty entry. The parameter is then written back to its registry
        /// subkey and the preview is rebuilt.
        /// </summary>
        private void dgvProject_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == 1) { // value changed
                DRParameter[] parameters = Module1.populateParameters(false);
                int n = e.RowIndex;
                // Guards against header-row or out-of-range indexes, such as -1, before the
                // parameter array is indexed.
                if (n >= 0 && n < parameters.Length) {
                    DRParameter p = parameters[n];
                    object value = dgvProject.Rows[n].Cells[1].Value;
                    string val;
                    // A cleared cell has a null value, which is stored as an empty string.
                    if (value == null) {
                        val = "";
                    } else {
                        val = value.ToString();
                    }
                    if (p.historyEnabled) {
                        // The history array is copied into a list only so that Contains can check
                        // for an existing entry before adding.
                        List<string> historyList = new List<string>();
                        string[] history = p.historyItems;
                        if (history != null) {
                            int i = 0;
                            if (0 < history.Length) {
                                do {
                                    historyList.Add(p.historyItems[i]);
                                    i++;
                                } while (i < p.historyItems.Length);
                            }
                        }
                        // p.historyItems is only replaced when a new entry was added, so an
                        // unchanged history keeps its existing array.
                        if ((val.Length > 0) && !historyList.Contains(val)) {
                            historyList.Add(val);
                            p.historyItems = historyList.ToArray();
                        }
                        p.value = val;
                    }
                    else {
                        p.value = val;
                    }
                    // The Parameters key is opened or created; the parameter is saved only when a
                    // subkey exists at index n, otherwise the edit stays in memory and is lost at
                    // the next populateParameters.
                    RegistryKey paramsRoot = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste\Parameters");
                    // The subkey names under Parameters are sorted as in populateParameters, so
                    // subkey n belongs to parameter n.
                    if (paramsRoot.SubKeyCount > n) {
                        string[] paramNames = paramsRoot.GetSubKeyNames();
                        Array.Sort(paramNames);
                        RegistryKey settings = paramsRoot.OpenSubKey(paramNames[n], true);
                        // SaveSettings writes the edited parameter into the subkey at the same
                        // sorted index, which the next populateParameters reads back.
                        p.SaveSettings(settings);
                        settings.Close();
                    }
                    paramsRoot.Close();
                }
                // The preview is rebuilt after every Value edit, whether or not the parameter was
                // saved.
                updateFilenamePreview();
            }
        }

        /// <summary>
        /// Selecting a template stores its name as lastTemplate, fills the tree with its files and
        /// rebuilds the New Project selector. A defaultTemplate, when set, still takes precedence
        /// over lastTemplate in refreshTemplateDropDown.
        /// </summary>
        private void lstTemplates_SelectedIndexChanged(object sender, EventArgs e) {
            ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
            if (selectedListViewItemCollection.Count == 0)
                return;
            ListViewItem item = selectedListViewItemCollection[0];
            if (item != null) {
                RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
                settings.SetValue("lastTemplate", item.Text);
                settings.Close();
                loadFilesForTemplate(item.Text);
                refreshTemplateDropDown();
            }
        }

        /// <summary>
        /// Renames the template directory on disk to match the edited label. The old name comes
        /// from the item's Tag, set when the list was built, and the new one from e.Label; both get
        /// the pht extension.
        /// </summary>
        private void lstTemplates_AfterLabelEdit(object sender, LabelEditEventArgs e) {
            try {
                ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
                if (selectedListViewItemCollection.Count == 0)
                    return;
                ListViewItem item = selectedListViewItemCollection[0];
                if (item == null || e.Label == null)  // Note that e.Label will be null if the edit was cancelled
                    return;

                string oldPath = Path.Combine(Module1.DRPostHasteTemplateFolder(), item.Tag.ToString());
                oldPath = Path.ChangeExtension(oldPath, "pht");
                string newName = e.Label;
                string newPath = Path.Combine(Module1.DRPostHasteTemplateFolder(), newName);
                newPath = Path.ChangeExtension(newPath, "pht");

                // A label equal to the current name needs no move, so the edit simply ends.
                if (oldPath == newPath)  // No change
                    return;
                
                // A directory with the new name already exists, so the edit is cancelled, a
                // message is shown and the label is reopened so the user can choose another name.
                if (Directory.Exists(newPath)) {
                    e.CancelEdit = true;
                    MessageBox.Show("Unable to rename template - this file already exists.");
                    item.BeginEdit();
                    return;
                }
                // After the move the edit is cancelled instead of applied, because
                // refreshTemplateList rebuilds every item from disk with the new Text and Tag.
                // Storing the new name as lastTemplate first makes that rebuild select the renamed
                // template again.
                Directory.Move(oldPath, newPath);
                e.CancelEdit = true;
                RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
                settings.SetValue("lastTemplate", newName);
                settings.Close();

                refreshTemplateList();
                refreshTemplateDropDown();
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error renaming template - {0}", ex.Message));
                Console.WriteLine(String.Format("Error renaming template - {0}", ex.Message));
                MessageBox.Show(String.Format("Error renaming template - {0}", ex.Message));
            }
        }

        /// <summary>
        /// DRUniqueNameForDirectory picks a free name starting from Untitled Template.pht. Creating
        /// its Files subfolder also creates the template directory itself, since CreateDirectory
        /// makes every missing parent.
        /// </summary>
        private void btnTemplateAdd_Click(object sender, EventArgs e) {
            try {
                string name = Module1.DRUniqueNameForDirectory(Path.Combine(Module1.DRPostHasteTemplateFolder(), "Untitled Template.pht"));
                Directory.CreateDirectory(Path.Combine(name, "Files"));
                // Text and Tag both hold the name without extension, matching what
                // refreshTemplateList builds.
                ListViewItem lvi = new ListViewItem(Path.GetFileNameWithoutExtension(name));
                lvi.Tag = Path.GetFileNameWithoutExtension(name);
                lstTemplates.Items.Add(lvi);
                lvi.Selected = true;
                // The new item is selected and put into label editing so the user can name it at
                // once; the rename then goes through lstTemplates_AfterLabelEdit.
                lvi.BeginEdit();
                refreshTemplateDropDown();
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error adding template - {0}", ex.Message));
                Console.WriteLine(String.Format("Error adding template - {0}", ex.Message));
                MessageBox.Show(String.Format("Error adding template - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Deletes the selected template's directory after confirmation. The path comes from the
        /// item's Tag plus the pht extension.
        /// </summary>
        private void btnTemplateRemove_Click(object sender, EventArgs e) {
            try {
                ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
                if (selectedListViewItemCollection.Count == 0)
                    return;
                ListViewItem item = selectedListViewItemCollection[0];
                if (item == null)
                    return;

                string name = Path.Combine(Module1.DRPostHasteTemplateFolder(), item.Tag.ToString());
                name = Path.ChangeExtension(name, "pht");
                if (MessageBox.Show(this, String.Format("Are you sure you wish to delete the template {0}?", Path.GetFileNameWithoutExtension(name)), "Confirm deletion", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                // The directory is recycled before the item is removed, so a failing recycle
                // throws into the catch below and leaves the item in the list.
                Module1.DRRecycleDirectory(name);
                lstTemplates.Items.Remove(item);
                refreshTemplateDropDown();
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error removing template - {0}", ex.Message));
                Console.WriteLine(String.Format("Error removing template - {0}", ex.Message));
                MessageBox.Show(String.Format("Error removing template - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Renames a file or folder in the template. The node's Tag holds its full path, and the
        /// new path stays in the same parent; for example a Tag ending in Files\Audio with the
        /// label Sound gives a path ending in Files\Sound.
        /// </summary>
        private void tvTemplateBrowser_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            try {
                if (e.Label == null)  // Note that e.Label will be null if the edit was cancelled
                    return;

                string path = e.Node.Tag.ToString();
                string newPath = Path.Combine(Path.GetDirectoryName(path), e.Label);
                if (path == newPath)  // No change
                    return;
                
                // DRIsDirectory is asked about the old path, which still exists at this point, and
                // its answer picks both the conflict check and the kind of move.
                bool isDir = Module1.DRIsDirectory(path);
                // A folder is only checked against existing folders and a file only against
                // existing files with the new name.
                if ((isDir && Directory.Exists(newPath)) || (!isDir && File.Exists(newPath))) {
                    e.CancelEdit = true;
                    MessageBox.Show("Unable to rename - this item already exists.");
                    e.Node.BeginEdit();
                    return;
                }
                if (isDir) {
                    Directory.Move(path, newPath);
                }
                else {
                    File.Move(path, newPath);
                }
                // The edit is not cancelled, so the node shows the new label, and its Tag now
                // points at the moved item.
                e.Node.Tag = newPath;
                // Children of a renamed folder still hold Tags with the old path, so they are
                // rebuilt from newPath; the selection is cleared first and drawing is suspended
                // while the children are rebuilt.
                if (isDir) {
                    tvTemplateBrowser.SelectedNode = null;
                    tvTemplateBrowser.BeginUpdate();
                    populateChildNodesForParent(e.Node, newPath);
                    tvTemplateBrowser.EndUpdate();
                }
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error renaming item - {0}", ex.Message));
                Console.WriteLine(String.Format("Error renaming item - {0}", ex.Message));
                MessageBox.Show(String.Format("Error renaming item - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Deletes the selected tree item after confirmation. Whether it is a folder is determined
        /// before deletion, while the path still exists.
        /// </summary>
        private void btnFileRemove_Click(object sender, EventArgs e) {
            try {
                TreeNode node = tvTemplateBrowser.SelectedNode;
                if (node == null)
                    return;
                string path = node.Tag.ToString();
                bool isDir = Module1.DRIsDirectory(path);
                if (MessageBox.Show(this, String.Format("Are you sure you wish to delete \"{0}\"?", Path.GetFileName(path)), "Confirm deletion", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                if (isDir) {
                    Module1.DRRecycleDirectory(path);
                }
                else {
                    Module1.DRRecycleFile(path);
                }

                // TreeNodeCollection.Remove takes the node out of whichever parent holds it, so
                // this also works for nested nodes.
                tvTemplateBrowser.Nodes.Remove(node);
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error removing item - {0}", ex.Message));
                Console.WriteLine(String.Format("Error removing item - {0}", ex.Message));
                MessageBox.Show(String.Format("Error removing item - {0}", ex.Message));
            }
        }

        /// <summary>
        /// The add menu opens 22 pixels down from the button's top-left corner, about the button's
        /// 23-pixel height, so it appears just below the button.
        /// </summary>
        private void btnFileAdd_Click(object sender, EventArgs e) {
            Point point = new Point(0, 22);
            cxtFileAddContext.Show(btnFileAdd, point);
        }

        /// <summary>
        /// Adds an empty folder to the selected template. folderForNode gives the disk target (the
        /// selected folder, a selected file's folder, or the template's Files folder when nothing
        /// is selected), and containerNodeForNode gives the matching tree node, so the new node
        /// sits where the folder sits on disk.
        /// </summary>
        private void mnuFileAddFolder_Click(object sender, EventArgs e) {
            try {
                ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
                if (selectedListViewItemCollection.Count == 0)
                    return;
                ListViewItem template = selectedListViewItemCollection[0];
                if (template == null)
                    return;

                TreeNode selection = tvTemplateBrowser.SelectedNode;
                string path = Path.Combine(folderForNode(selection, template.Tag.ToString()), "Untitled Folder");
                // A unique name keeps the new folder from landing on an existing Untitled Folder.
                path = Module1.DRUniqueNameForDirectory(path);
                DRLog.Log.Append(String.Format("Adding new folder {0} to template", path));
                Directory.CreateDirectory(path);
                TreeNode node = new TreeNode(Path.GetFileName(path));
                node.Tag = path;
                node.ImageKey = "folder";
                node.SelectedImageKey = "folder";
                TreeNode containerNode = containerNodeForNode(selection);
                if (containerNode == null) {
                    tvTemplateBrowser.Nodes.Add(node);
                }
                else {
                    containerNode.Nodes.Add(node);
                    containerNode.Expand();
                }
                node.Expand();
                tvTemplateBrowser.SelectedNode = node;
                // The new folder is put into label editing so the user can name it; that rename
                // moves it on disk through tvTemplateBrowser_AfterLabelEdit.
                node.BeginEdit();
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error adding folder - {0}", ex.Message));
                Console.WriteLine(String.Format("Error adding folder - {0}", ex.Message));
                MessageBox.Show(String.Format("Error adding folder - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Copies only the folder tree of a chosen folder into the template, with no files. The
        /// chosen folder itself is not copied: choosing a folder that holds Audio and Video creates
        /// Audio and Video in the target.
        /// </summary>
        private void importFolderStructureToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
                if (selectedListViewItemCollection.Count == 0)
                    return;
                ListViewItem template = selectedListViewItemCollection[0];
                if (template == null)
                    return;

                FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                if (folderDialog.ShowDialog() != DialogResult.OK)
                    return;

                string sourcePath = folderDialog.SelectedPath;
                TreeNode selection = tvTemplateBrowser.SelectedNode;
                string folderPath = folderForNode(selection, template.Tag.ToString());
                TreeNode containerNode = containerNodeForNode(selection);

                string[] folders = Directory.GetDirectories(sourcePath);
                for (int i = 0; i < folders.Length; i++) {
                    string path = Path.Combine(folderPath, Path.GetFileName(folders[i]));
                    path = Module1.DRUniqueNameForDirectory(path);
                    Directory.CreateDirectory(path);
                    TreeNode node = new TreeNode(Path.GetFileName(path));
                    // createSubfoldersForParent fills the node with the nested folders and returns
                    // the same node it was given.
                    node = createSubfoldersForParent(node, folders[i], path);
                    node.Tag = path;
                    node.ImageKey = "folder";
                    node.SelectedImageKey = "folder";
                    if (containerNode == null) {
                        tvTemplateBrowser.Nodes.Add(node);
                    }
                    else {
                        containerNode.Nodes.Add(node);
                        containerNode.Expand();
                    }
                    node.Expand();
                }
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error adding folder structure - {0}", ex.Message));
                Console.WriteLine(String.Format("Error adding folder structure - {0}", ex.Message));
                MessageBox.Show(String.Format("Error adding folder structure - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Recursively recreates every subfolder of sourceFolder under destFolder, each under a
        /// unique name, and adds a matching folder node under parent, or at the tree root when
        /// parent is null. Files are never copied. Returns the parent it was given.
        /// </summary>
        private TreeNode createSubfoldersForParent(TreeNode parent, string sourceFolder, string destFolder) {
            string[] folders = Directory.GetDirectories(sourceFolder);
            for (int i = 0; i < folders.Length; i++) {
                string path = Path.Combine(destFolder, Path.GetFileName(folders[i]));
                path = Module1.DRUniqueNameForDirectory(path);
                Directory.CreateDirectory(path);
                TreeNode node = new TreeNode(Path.GetFileName(path));
                node = createSubfoldersForParent(node, folders[i], path);
                node.Tag = path;
                node.ImageKey = "folder";
                node.SelectedImageKey = "folder";
                if (parent == null) {
                    tvTemplateBrowser.Nodes.Add(node);
                }
                else {
                    parent.Nodes.Add(node);
                    parent.Expand();
                }
                node.Expand();
            }
            return parent;
        }

        /// <summary>
        /// Returns the disk folder that new items should go into. With no node, template Film gives
        /// Film.pht\Files inside the template folder; a folder node gives its own Tag path; a file
        /// node gives the folder that holds the file. A null template name is treated as empty.
        /// </summary>
        private string folderForNode(TreeNode node, string templateName) {
            string folderPath;
            if (templateName == null) { templateName = ""; }
            string path = Path.Combine(Module1.DRPostHasteTemplateFolder(), templateName);
            path = Path.ChangeExtension(path, "pht");
            folderPath = Path.Combine(path, "Files");
            if (node != null) {
                string nodePath = node.Tag.ToString();
                bool isDir = Module1.DRIsDirectory(nodePath);
                if (isDir) {
                    folderPath = nodePath;
                }
                else {
                    folderPath = Path.GetDirectoryName(nodePath);
                }
            }
            return folderPath;
        }

        /// <summary>
        /// Returns the tree node that mirrors the folder from folderForNode: a folder node returns
        /// itself, a file node returns its Parent, and null in gives null out. A file at the root
        /// has no Parent, so null here means the tree's root collection.
        /// </summary>
        private TreeNode containerNodeForNode(TreeNode node) {
            bool isDir;
            if (node != null) {
                isDir = Module1.DRIsDirectory(node.Tag.ToString());
            }
            else {
                return null;
            }
            if (isDir) {
                return node;
            }
            else {
                return node.Parent;
            }
        }

        /// <summary>
        /// Copies files picked in a dialog into the target folder from folderForNode, each under a
        /// unique name, and adds a node per file under the matching container node.
        /// </summary>
        private void mnuImportFiles_Click(object sender, EventArgs e) {
            try {
                ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
                if (selectedListViewItemCollection.Count == 0)
                    return;
                ListViewItem template = selectedListViewItemCollection[0];
                if (template == null)
                    return;

                OpenFileDialog openFileDialog = new OpenFileDialog();
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, so picking files here does not change relative paths elsewhere.
                openFileDialog.InitialDirectory = "c:\\";
                openFileDialog.Filter = "All files (*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;
                openFileDialog.Multiselect = true;

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                string[] names = openFileDialog.FileNames;
                TreeNode selection = tvTemplateBrowser.SelectedNode;
                string folderPath = folderForNode(selection, template.Tag.ToString());
                TreeNode containerNode = containerNodeForNode(selection);

                for (int i = 0; i < names.Length; i++) {
                    string path = Path.Combine(folderPath, Path.GetFileName(names[i]));
                    bool isDir = Module1.DRIsDirectory(names[i]);
                    TreeNode node = new TreeNode(Path.GetFileName(path));

                    if (isDir) {
                        path = Module1.DRUniqueNameForDirectory(path);
                        Module1.DRCopyDirectory(names[i], path);
                        node = populateChildNodesForParent(node, names[i]);
                        node.ImageKey = "folder";
                        node.SelectedImageKey = "folder";
                    }
                    else {
                        path = Module1.DRUniqueNameForFile(path);
                        File.Copy(names[i], path);
                        // Each file's associated icon is stored in the image list under its
                        // extension, such as .txt, and used for the node; a file without an
                        // extension keeps the tree's default unknown_file image set by
                        // loadFilesForTemplate.
                        Icon icon = Icon.ExtractAssociatedIcon(names[i]);
                        string ext = Path.GetExtension(names[i]);
                        if (ext.Length > 0) {
                            ilTemplateFileImages.Images.Add(ext, icon);
                            node.ImageKey = ext;
                            node.SelectedImageKey = ext;
                        }
                    }
                    node.Tag = path;
                    // The node was created with the source name; it is reset to the name actually
                    // used after DRUniqueNameForFile.
                    node.Text = Path.GetFileName(path);
                    if (containerNode == null) {
                        tvTemplateBrowser.Nodes.Add(node);
                    }
                    else {
                        containerNode.Nodes.Add(node);
                        containerNode.Expand();
                    }
                    node.Expand();
                }
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error importing files - {0}", ex.Message));
                Console.WriteLine(String.Format("Error importing files - {0}", ex.Message));
                MessageBox.Show(String.Format("Error importing files - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Fires for every item in the add menu. Only the blank project file items inserted by
        /// populateBlankProjectFiles carry a Tag, holding the source file path; New Folder and the
        /// import items have none, so nothing happens here and their own Click handlers do the
        /// work.
        /// </summary>
        private void cxtFileAddContext_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            try {
                ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
                if (selectedListViewItemCollection.Count == 0)
                    return;
                ListViewItem template = selectedListViewItemCollection[0];
                if (template == null)
                    return;

                ToolStripMenuItem mi = (ToolStripMenuItem)e.ClickedItem;
                if (mi.Tag != null) {
                    string fileName = mi.Tag.ToString();
                    // The blank file is copied under a unique name into the target folder only if
                    // the source still exists; otherwise the click is ignored.
                    if (File.Exists(fileName)) {
                        TreeNode selection = tvTemplateBrowser.SelectedNode;
                        string folderPath = folderForNode(selection, template.Tag.ToString());
                        TreeNode containerNode = containerNodeForNode(selection);
                        string path = Path.Combine(folderPath, Path.GetFileName(fileName));
                        path = Module1.DRUniqueNameForFile(path);
                        File.Copy(fileName, path);
                        TreeNode node = new TreeNode(Path.GetFileName(path));
                        Icon icon = Icon.ExtractAssociatedIcon(fileName);
                        string ext = Path.GetExtension(fileName);
                        if (ext.Length > 0) {
                            ilTemplateFileImages.Images.Add(ext, icon);
                            node.ImageKey = ext;
                            node.SelectedImageKey = ext;
                        }
                        node.Tag = path;
                        if (containerNode == null) {
                            tvTemplateBrowser.Nodes.Add(node);
                        }
                        else {
                            containerNode.Nodes.Add(node);
                            containerNode.Expand();
                        }
                        node.Expand();
                    }
                }
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error adding project - {0}", ex.Message));
                Console.WriteLine(String.Format("Error adding project - {0}", ex.Message));
                MessageBox.Show(String.Format("Error adding project - {0}", ex.Message));
            }
        }
        
        /// <summary>
        /// After confirmation, deletes the whole settings key tree, including parameters, recent
        /// projects, kiosk mode and default template, then reloads the grid, the selector and the
        /// template list. Passing false to DeleteSubKeyTree means a missing subkey does not throw.
        /// </summary>
        private void resetAllSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Are you sure you wish to reset all of your settings to their defaults?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                RegistryKey ralleNia = Registry.CurrentUser.OpenSubKey(@"Software\RalleNia", true);
                ralleNia.DeleteSubKeyTree("Post Haste", false);
                ralleNia.Close();
                refreshParameters();
                refreshTemplateDropDown();
                refreshTemplateList();
            }
        }
        
        /// <summary>
        /// Copies the selected template's directory to a free name built by
        /// DRUniqueNameForDirectory, then rebuilds both template lists so the copy appears.
        /// </summary>
        private void duplicateToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
                if (selectedListViewItemCollection.Count == 0)
                    return;
                ListViewItem template = selectedListViewItemCollection[0];
                if (template == null)
                    return;
                string path = String.Format("{0}\\{1}.pht", Module1.DRPostHasteTemplateFolder(), template.Tag.ToString());
                string newPath = Module1.DRUniqueNameForDirectory(path);
                Module1.DRCopyDirectory(path, newPath);
                refreshTemplateList();
                refreshTemplateDropDown();
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error duplicating template - {0}", ex.Message));
                Console.WriteLine(String.Format("Error duplicating template - {0}", ex.Message));
                MessageBox.Show(String.Format("Error duplicating template - {0}", ex.Message));
            }
        }
        
        private void showInExplorerToolStripMenuItem_Click(object sender, EventArgs e) {
            ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
            if (selectedListViewItemCollection.Count == 0)
                return;
            ListViewItem item = selectedListViewItemCollection[0];
            if (item == null)
                return;
            // Opens the template folder that holds every template, not the selected one; a
            // selection is only required for the menu to act.
            Module1.DROpenInExplorer(Module1.DRPostHasteTemplateFolder());
        }

        /// <summary>
        /// Backspace resets the parameter on the first selected cell's row to its default value, or
        /// to empty when it has none, saves it to the subkey at the same sorted index and rebuilds
        /// the grid so the cell shows it.
        /// </summary>
        private void dgvProject_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Back) { // Backspace key
                DataGridViewSelectedCellCollection selectedCellCollection = dgvProject.SelectedCells;
                DRParameter[] parameters = Module1.populateParameters(false);
                if (selectedCellCollection.Count > 0) {
                    int index = selectedCellCollection[0].RowIndex;
                    DRParameter p = parameters[index];
                    string defaultVal = p.defaultVal;
                    p.value = defaultVal;
                    if (defaultVal == null) {
                        p.value = "";
                    }
                    RegistryKey paramsRoot = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste\Parameters");
                    if (paramsRoot.SubKeyCount > index) {
                        string[] paramNames = paramsRoot.GetSubKeyNames();
                        Array.Sort(paramNames);
                        RegistryKey settings = paramsRoot.OpenSubKey(paramNames[index], true);
                        p.SaveSettings(settings);
                        settings.Close();
                    }
                    paramsRoot.Close();
                    // Rebuilding all rows is what puts the restored value back into the visible
                    // cell.
                    refreshParameters();
                    updateFilenamePreview();
                }
            }
        }

        /// <summary>
        /// Copies dropped template folders into the template folder. Only directories whose path
        /// ends in .pht and that do not already lie inside the template folder are copied, each
        /// under a unique name; other dropped paths are skipped.
        /// </summary>
        private void lstTemplates_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // Handle FileDrop data
                string[] sourcePaths = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (sourcePaths != null) {
                    // The effect was set to Copy in lstTemplates_DragEnter for file drops, so only
                    // those get through here.
                    if (e.Effect == DragDropEffects.Copy || e.Effect == DragDropEffects.Move) {
                        string basePath = Module1.DRPostHasteTemplateFolder();
                        for (int i = 0; i < sourcePaths.Length; i++) {
                            string sourcePath = sourcePaths[i];
                            // Add only if this is a directory, has a PHT extension and is not already in here
                            if (Module1.DRIsDirectory(sourcePath) && sourcePath.EndsWith(".pht") && !sourcePath.StartsWith(basePath)) {
                                string destPath = Path.Combine(basePath, Path.GetFileName(sourcePath));
                                destPath = Module1.DRUniqueNameForDirectory(destPath);
                                Module1.DRCopyDirectory(sourcePath, destPath);
                            }
                        }
                        refreshTemplateList();
                        refreshTemplateDropDown();
                    }
                }
            }
        }

        /// <summary>
        /// Only file drops are accepted, as a copy; anything else shows the no-drop cursor and
        /// never reaches DragDrop.
        /// </summary>
        private void lstTemplates_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // Handle FileDrop data
                e.Effect = DragDropEffects.Copy;
            }
            else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// File drops are accepted as a copy and the node under the pointer is selected; a TreeNode
        /// dragged from this same tree is accepted as a move. e.X and e.Y are screen coordinates,
        /// hence PointToClient before GetNodeAt.
        /// </summary>
        private void tvTemplateBrowser_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // Handle FileDrop data
                e.Effect = DragDropEffects.Copy;
                TreeNode overNode;
                Point pt = new Point(e.X, e.Y);
                Point clientPoint = tvTemplateBrowser.PointToClient(pt);
                overNode = tvTemplateBrowser.GetNodeAt(clientPoint);
                if (overNode != null) {
                    this.tvTemplateBrowser.Focus();
                    this.tvTemplateBrowser.SelectedNode = overNode;
                }
            }
            else if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode")) {
                // The drag is a treenode
                e.Effect = DragDropEffects.Move;
            }
            else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Handles two kinds of drop: files or folders from outside are copied into the template,
        /// and a node dragged inside the tree is moved on disk and in the tree. The target is the
        /// node under the pointer, found only when a template is selected.
        /// </summary>
        private void tvTemplateBrowser_DragDrop(object sender, DragEventArgs e) {
            TreeNode overNode = null;
            string containerName = null;
            string destFolderPath = null;
            ListView.SelectedListViewItemCollection selListViewItems = lstTemplates.SelectedItems;
            ListViewItem templateItem = null;
            string templateName = null;

            if (selListViewItems.Count > 0) {
                templateItem = selListViewItems[0];
                if (templateItem == null)
                    return;
                templateName = templateItem.Tag.ToString();
                Point pt = new Point(e.X, e.Y);
                Point clientPoint = tvTemplateBrowser.PointToClient(pt);
                overNode = tvTemplateBrowser.GetNodeAt(clientPoint);
                if (overNode != null) {
                    containerName = overNode.Tag.ToString();
                }
            }

            // Dropping on a file such as Files\Audio\a.wav targets Files\Audio; dropping on empty
            // space targets the template's Files folder.
            destFolderPath = folderForNode(overNode, templateName);
            
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // Handle FileDrop data
                string[] sourcePaths = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (sourcePaths != null) {
                    if (e.Effect == DragDropEffects.Copy || e.Effect == DragDropEffects.Move) {
                        bool shouldReloadFiles = false;
                        for (int i = 0; i < sourcePaths.Length; i++) {
                            string sourcePath = sourcePaths[i];
                            // A dropped folder is copied whole and the tree is rebuilt afterwards,
                            // while a dropped file is copied and gets a single node added right
                            // away.
                            if (Module1.DRIsDirectory(sourcePath)) {
                                string destPath = Path.Combine(destFolderPath, Path.GetFileName(sourcePath));
                                destPath = Module1.DRUniqueNameForDirectory(destPath);
                                Module1.DRCopyDirectory(sourcePath, destPath);
                                shouldReloadFiles = true;
                            }
                            else {
                                string destPath = Path.Combine(destFolderPath, Path.GetFileName(sourcePath));
                                destPath = Module1.DRUniqueNameForFile(destPath);
                                File.Copy(sourcePath, destPath);
                                TreeNode node = new TreeNode(Path.GetFileName(destPath));
                                node.Tag = destPath;
                                Icon icon = Icon.ExtractAssociatedIcon(sourcePath);
                                string ext = Path.GetExtension(sourcePath);
                                if (ext.Length > 0) {
                                    ilTemplateFileImages.Images.Add(ext, icon);
                                    node.ImageKey = ext;
                                    node.SelectedImageKey = ext;
                                }
                                TreeNode containerNode = containerNodeForNode(overNode);
                                if (containerNode == null) {
                                    tvTemplateBrowser.Nodes.Add(node);
                                }
                                else {
                                    containerNode.Nodes.Add(node);
                                    containerNode.Expand();
                                }
                            }
                        }
                        // Folder copies are shown by reloading the whole template when the drop
                        // was at the root, or by rebuilding only the container node's children
                        // from the target folder.
                        if (shouldReloadFiles) {
                            if (containerNodeForNode(overNode) == null) {
                                loadFilesForTemplate(templateItem.Text);
                            }
                            else {
                                populateChildNodesForParent(containerNodeForNode(overNode), destFolderPath);
                            }
                        }
                    }
                }
            }
            else if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode")) {
                // The drag is a treenode
                TreeNode draggedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                string draggedNodePath = draggedNode.Tag.ToString();
                // For a folder node this is the node's own path; for a file node it is the folder
                // that holds the file.
                string draggedNodeFolderPath = folderForNode(draggedNode, draggedNodePath);
                // Dropping a folder onto itself, or into the folder the item already sits in (its
                // parent node's folder, or the template's Files folder at the root), does nothing.
                if (draggedNodeFolderPath == destFolderPath || folderForNode(draggedNode.Parent, templateName) == destFolderPath) {
                    return;
                }
                // Dropping onto a file moves the item beside that file, so overNode becomes the
                // file's parent; a file at the root has no parent, which sends the item to the
                // tree root.
                if (containerName != null) {
                    bool isDir = Module1.DRIsDirectory(containerName);
                    if (!isDir) {
                        overNode = overNode.Parent;
                    }
                }
                string path = Path.Combine(destFolderPath, Path.GetFileName(draggedNodePath));
                // A unique name keeps the move from colliding with an item of the same name
                // already in the target folder.
                if (Module1.DRIsDirectory(draggedNodePath)) {
                    path = Module1.DRUniqueNameForDirectory(path);
                    Directory.Move(draggedNodePath, path);
                    // The children are read again from the new place, so their tags hold the new paths.
                    populateChildNodesForParent(draggedNode, path);
                } else {
                    path = Module1.DRUniqueNameForFile(path);
                    File.Move(draggedNodePath, path);
                }
                draggedNode.Text = Path.GetFileName(path);
                draggedNode.Tag = path;
                if (overNode != null) {
                    // A node cannot belong to two collections, so a clone, which copies the node
                    // and its whole subtree, is added at the target and the original is removed.
                    overNode.Nodes.Add((TreeNode)draggedNode.Clone());
                    overNode.Expand();
                    draggedNode.Remove();
                }
                else {
                    tvTemplateBrowser.Nodes.Add((TreeNode)draggedNode.Clone());
                    draggedNode.Remove();
                }
            }
        }

        /// <summary>
        /// While dragging over the tree, the selection follows the pointer and is cleared over
        /// empty space, which shows the user where the drop will land.
        /// </summary>
        private void tvTemplateBrowser_DragOver(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent("System.Windows.Forms.TreeNode")) {
                // Handle FileDrop data
                TreeNode overNode;
                Point pt = new Point(e.X, e.Y);
                Point clientPoint = tvTemplateBrowser.PointToClient(pt);
                overNode = tvTemplateBrowser.GetNodeAt(clientPoint);
                if (overNode != null) {
                    this.tvTemplateBrowser.Focus();
                    this.tvTemplateBrowser.SelectedNode = overNode;
                }
                else {
                    this.tvTemplateBrowser.Focus();
                    this.tvTemplateBrowser.SelectedNode = null;
                }
            }
        }

        /// <summary>
        /// Starts a move drag carrying the TreeNode itself, which DragEnter and DragDrop recognize
        /// by the TreeNode data format.
        /// </summary>
        private void tvTemplateBrowser_ItemDrag(object sender, ItemDragEventArgs e) {
            tvTemplateBrowser.DoDragDrop(e.Item, DragDropEffects.Move);
        }
        
        /// <summary>
        /// Runs after each preview document loads; scrollbars and dropping are turned off so the
        /// one-line preview cannot scroll or be replaced by content dragged onto it.
        /// </summary>
        private void webFilenamePreview_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
            webFilenamePreview.ScrollBarsEnabled = false;
            webFilenamePreview.AllowWebBrowserDrop = false;
        }

        /// <summary>
        /// Stores the chosen template as lastTemplate. Setting SelectedIndex in
        /// refreshTemplateDropDown also raises this event, so a selected default template is
        /// written to lastTemplate as well.
        /// </summary>
        private void cboProjectTemplateSelector_SelectedIndexChanged(object sender, EventArgs e) {
            string selectedTemplate = (String)cboProjectTemplateSelector.SelectedItem;
            if (selectedTemplate != null) {
                RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
                settings.SetValue("lastTemplate", selectedTemplate);
                settings.Close();
            }
        }
        
        /// <summary>
        /// Toggles the default template: if the selected template is already the default, the value
        /// is deleted, otherwise it becomes the new default. Rebuilding the list moves the star
        /// image to the new default.
        /// </summary>
        private void setAsDefaultToolStripMenuItem_Click(object sender, EventArgs e) {
            ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
            if (selectedListViewItemCollection.Count == 0)
                return;
            ListViewItem item = selectedListViewItemCollection[0];
            if (item == null)
                return;
            string template = item.Text;
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
            if (settings.GetValue("defaultTemplate", "").ToString() == template) {
                settings.DeleteValue("defaultTemplate");
            } else {
                settings.SetValue("defaultTemplate", template);
            }
            settings.Close();
            refreshTemplateList();
        }

        /// <summary>
        /// Runs each time the context menu opens, so the toggle item's text matches the selected
        /// template's current state; with no selection it offers Set as Default.
        /// </summary>
        private void cxtTemplate_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            ListView.SelectedListViewItemCollection selectedListViewItemCollection = lstTemplates.SelectedItems;
            if (selectedListViewItemCollection.Count == 0) {
                setAsDefaultToolStripMenuItem.Text = "Set as &Default";
                return;
            }
            ListViewItem item = selectedListViewItemCollection[0];
            if (item == null) {
                setAsDefaultToolStripMenuItem.Text = "Set as &Default";
                return;
            }
            string template = item.Text;
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
            if (settings.GetValue("defaultTemplate", "").ToString() == template) {
                setAsDefaultToolStripMenuItem.Text = "Unset as &Default";
            }
            else {
                setAsDefaultToolStripMenuItem.Text = "Set as &Default";
            }
            settings.Close();
        }

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e) {
            // Process.Start with a web address opens it in the user's default handler.
            Process.Start("http://www.rallenia.com/documentation/Post%20Haste%20User%20Manual.pdf");
        }
        
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e) {
            // Preferences open modeless with this form as owner, so the main window stays usable.
            frmOptions prefs = new frmOptions();
            prefs.Owner = this;
            prefs.Show();
        }

        private void postHasteResourcesToolStripMenuItem_Click(object sender, EventArgs e) {
            Process.Start("http://www.rallenia.com/posthaste");
        }

        private void ralleNiaSiteToolStripMenuItem_Click(object sender, EventArgs e) {
            Process.Start("http://www.rallenia.com");
        }
        
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            frmAbout about = new frmAbout();
            about.Owner = this;
            about.Show();
        }
        
        private void reportABugToolStripMenuItem_Click(object sender, EventArgs e) {
            // Spaces in the product version are encoded for the query string, for example 1.2 beta
            // becomes 1.2%20beta, before the report page is opened.
            string appVersion = Application.ProductVersion;
            appVersion = appVersion.Replace(" ", "%20");
            Process.Start(String.Format("http://support.rallenia.com/posthaste/bugreport/?app=post_haste&version={0}&os=win7", appVersion));
        }
        
        private void suggestAFeatureToolStripMenuItem_Click(object sender, EventArgs e) {
            Process.Start("http://support.rallenia.com/posthaste/featurerequest/?app=post_haste");
        }
        
        /// <summary>
        /// The log is flushed first so pending lines are on disk, then the newest log file,
        /// numbered 1 in the logs folder under the app data directory, is opened with its
        /// associated program.
        /// </summary>
        private void viewLogToolStripMenuItem_Click(object sender, EventArgs e) {
            DRLog.Log.Flush();
            Assembly asm = Assembly.GetExecutingAssembly();
            string logPath;
            logPath = String.Format("{0}\\RalleNia\\Logs\\{1}.1.log", Module1.DRAppDataDirectory(), asm.GetName().Name);
            if (File.Exists(logPath)) {
                Process.Start(logPath);
            } else {
                MessageBox.Show("No log found");
            }
        }
        /// <summary>
        /// Zips log files numbered 1 to 5 that exist into a unique Logs.zip on the desktop.
        /// </summary>
        private void gatherLogsToolStripMenuItem_Click(object sender, EventArgs e) {
            ZipFile zip = null;
            DRLog.Log.Flush();
            Assembly asm = Assembly.GetExecutingAssembly();
            string destPath = Module1.DRUniqueNameForFile(String.Format("{0}\\{1} Logs.zip", Module1.DRDesktopDirectory(), asm.GetName().Name));
            try {
                // Mono creates no Desktop folder of its own.
                Directory.CreateDirectory(Module1.DRDesktopDirectory());
                zip = new ZipFile();
                // path is declared inside the loop body, so each entry's open delegate captures
                // its own file path and not the last one.
                for (int i = 1; i <= 5; i++) {
                    string path = String.Format("{0}\\RalleNia\\Logs\\{1}.{2}.log", Module1.DRAppDataDirectory(), asm.GetName().Name, i);
                    if (File.Exists(path)) {
                        // Each log is opened as the zip is saved and closed once it is written.
                        zip.AddEntry(Path.GetFileName(path), delegate(string name) { return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite); }, delegate(string name, Stream fs) { fs.Close(); });
                    }
                }
                zip.Save(destPath);
            }
            finally {
                if (zip != null)
                zip.Dispose();
                // The message is chosen by whether the zip exists on disk, whichever way the try
                // block ended; a thrown exception still goes on after this message.
                if (File.Exists(destPath)) {
                    MessageBox.Show("Logs were successfully placed on your Desktop.", "Post Haste");
                }
                else {
                    MessageBox.Show("Unable to gather logs.", "Post Haste");
                }
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e) {
            // Closing the main form closes the log, so later log calls run after this point.
            DRLog.Log.CloseLog();
        }
        
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e) {
            // The same update check that frmMain_Load runs, called with true instead of false.
            Module1.DRCheckForUpdates(true);
        }
        
        /// <summary>
        /// Deletes the history value under every parameter subkey; false means a parameter without
        /// history does not throw. The grid is then rebuilt so history combo lists come up empty.
        /// </summary>
        private void clearHistoryToolStripMenuItem_Click(object sender, EventArgs e) {
            int i;
            string[] paramNames;
            RegistryKey paramsRoot = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste\Parameters");
            paramNames = paramsRoot.GetSubKeyNames();
            i = 0;
            if (0 < paramNames.Length) {
                do {
                    RegistryKey paramRoot = paramsRoot.OpenSubKey(paramNames[i], true);
                    paramRoot.DeleteValue("history", false);
                    paramRoot.Close();
                    i++;
                } while (i < paramNames.Length);
            }
            paramsRoot.Close();
            refreshParameters();
            MessageBox.Show(this, "History successfully cleared. To switch history logging off entirely, go to Options and deselect Save History next to each parameter in the Parameters tab.", "Post Haste");
        }

        /// <summary>
        /// After confirmation, default templates replace same-named user templates, and both
        /// template views are rebuilt.
        /// </summary>
        private void restoreDefaultTemplatesToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Are you sure you wish to restore the default Post Haste templates? This will overwrite any modifications you have made to these files.", "Post Haste", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            restoreDefaultTemplates();
            refreshTemplateDropDown();
            refreshTemplateList();
        }

        /// <summary>
        /// Order matters here: the log is created, a missing template folder is created and filled
        /// with the defaults, parameters are renumbered and updated before the grid is filled, and
        /// the template views, the add menu, the preview and recent projects are set up before
        /// kiosk mode is applied. Any exception is only logged and written to the console, so the
        /// form still opens.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e) {
            RegistryKey settings = null;
            try {
                Module1.DRCheckForUpdates(false);
                DRLog.Log.Create("Post Haste");

                if (!Directory.Exists(Module1.DRPostHasteTemplateFolder())) {
                    Directory.CreateDirectory(Module1.DRPostHasteTemplateFolder());
                    restoreDefaultTemplates();
                }

                // The array from populateParameters(true) goes straight to renumberParameters;
                // later reads use false.
                Module1.renumberParameters(Module1.populateParameters(true));
                Module1.updateDynamicParameters();
                refreshParameters();
                refreshTemplateList();
                refreshTemplateDropDown();

                populateBlankProjectFiles();
                updateFilenamePreview();
                populateRecentProjects();

                settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
                
                // kioskMode is stored as an integer, and Convert.ToBoolean treats any non-zero
                // value as true; a missing value counts as 0.
                if (Convert.ToBoolean(settings.GetValue("kioskMode", 0))) {
                    enableKioskMode();
                } else {
                    disableKioskMode();
                }
                
                settings.Close();
            }
            catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error loading main form - {0}", ex.Message));
                Console.WriteLine(String.Format("Error loading main form - {0}", ex.Message));
            }
        }
        #endregion

        #region Project tab methods
        /// <summary>
        /// Rebuilds every grid row from the stored parameters. A history parameter gets an editable
        /// combo cell listing its history plus its current value; a popup parameter gets a
        /// list-only combo cell, replacing the history cell when both apply; any other parameter
        /// keeps the plain text cell.
        /// </summary>
        public void refreshParameters() {
            try {
                DRLog.Log.Append("Refreshing parameters...");
                dgvProject.Rows.Clear();
                DRParameter param;
                string val;
                
                DRParameter[] parameters = Module1.populateParameters(false);
                for (int i = 0; i < parameters.Length; i++) {
                    param = parameters[i];
                    dgvProject.Rows.Add();
                    dgvProject.Rows[i].Cells[0].Value = param.name;
                    if (param.historyEnabled) {
                        DataGridViewComboBoxCell historyCell = new DataGridViewComboBoxCell();
                        historyCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                        historyCell.AutoComplete = true;
                        historyCell.ReadOnly = false;
                        List<string> historyList = new List<string>();
                        if (param.historyItems != null) {
                            for (int j=0; j<param.historyItems.Length; j++) {
                                historyList.Add(param.historyItems[j]);
                            }
                        }
                        if (param.historyItems != null) {
                            historyCell.Items.AddRange(param.historyItems);
                        }
                        // The current value is added when it is missing from the history because a
                        // combo cell only accepts values found in its Items.
                        if (param.value.Length > 0 && !historyList.Contains(param.value)) {
                            historyCell.Items.Add(param.value);
                        }
                        dgvProject.Rows[i].Cells[1] = historyCell;
                    }
                    val = param.value;
                    if (val == null) {
                        val = "";
                    }
                    // A popup's defaultVal holds its choices separated by commas, so HD,4K,SD
                    // gives three items.
                    if (param.type == (int)DRParameter.DRParameterType.typePopup) {
                        DataGridViewComboBoxCell popupCell = new DataGridViewComboBoxCell();
                        char[] delimiters = new char[] { ',' };
                        string[] items = param.defaultVal.Split(delimiters);
                        if (items != null) {
                            popupCell.Items.AddRange(items);
                        }
                        if (param.defaultVal == null || param.defaultVal.Length == 0) {
                            val = "";
                        }
                        // A stored value that is no longer among the choices falls back to the
                        // first choice, for example 8K becomes HD; an empty value stays empty.
                        if (val.Length > 0 && popupCell.Items.IndexOf(val) == -1) {
                            if (popupCell.Items.Count > 0) {
                                val = popupCell.Items[0].ToString();
                            } else {
                                val = "";
                            }
                        }
                        popupCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                        dgvProject.Rows[i].Cells[1] = popupCell;
                    }
                    // Non-empty values are always written. An empty value is only written into
                    // plain text cells, since a combo cell would reject an empty string that is
                    // not in its Items.
                    if (val.Length != 0 || (!param.historyEnabled && param.type != (int)DRParameter.DRParameterType.typePopup)) {
                        dgvProject.Rows[i].Cells[1].Value = val;
                    }
                    // A locked parameter's value cell is read-only, but its name still shows.
                    if (param.locked) {
                        dgvProject.Rows[i].Cells[1].ReadOnly = true;
                    }
                }
                updateFilenamePreview();
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error loading parameters - {0}", ex.Message));
                Console.WriteLine(String.Format("Error loading parameters - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Shows the project name as a path: the name is split on backslashes and each segment is
        /// drawn after a folder icon in a small HTML page, using the grid's font. For example
        /// Client\Job gives two icon-and-text pairs.
        /// </summary>
        private void updateFilenamePreview() {
            string path = Module1.filenameFromParameters();

            string[] parts = path.Split('\\');
            if (parts != null) {
                // The icon is embedded as a data URI, so the preview needs no image file on disk.
                string icon = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAACXBIWXMAAAsTAAALEwEAmpwYAAACF0lEQVQ4EW1Tv2tUQRCe9yNHIIUgpAgJYkTBTu2sDYiV2OUPsNFSQkqxliA2Ylr/BLEQLdRCsFELkVSJXiNa+Mgll7v33r7dnfWbWZbcO5xj9sdjvm++mdnLCFb/fvo6ZHwzeCrYOQociEJGzB5nr7uc4UPcd1euPN4RnFg2/fOkwO4GZy5SvnCdmtFLMtNDGh2O6dzlDSoWBhooi+smVO1/GK5e27mQPuZLK1teL1lB7D7T0vJdOnt+m0o+ov1vH8lMKgqQxt5Qhh8UrCew7PnsRc6ufYO1IO8tMhoa/fpObFt4Td5OiQP3IKXeUHLfPHlnkc0hs4tAKBAVgf9DwJCYjAEK3CoBcwdQDiVjCi4SzMYKRktIrAJmJ6AJSgCR79S9GZMTb8dUFCX9+HTveUqoBCIzgb011DU/VbpIFhegM8fqZcnS1Pt9ApkxMgvYoWH10ZdIIGrgEXyCUk5osPao1wdtYmxUBLuuQWCjBEEVZAqUchiTEQvhtOtKIPVK5gR2BgSiSnuQk+8CssapRILTScQe4PnOglUBxiUZdZQOhK7V84Ovx1AwRxAfDaQjs4A91CAKLiONrtqxVFXdK0EVaAkzYCWQWucejZA8W3soBAdyFotNtPZdOx1ueA9p+BemF860SB5uwqIqis0TcNhVNBaJVtt7v7lqTXPLdu1tZL7xt6r36kl4cWl9+e3VO6+GKW5+/wcB48x0H7DDIgAAAABJRU5ErkJggg==";
                string imageHTML = "<html><body style=\"margin:0;padding:0\"><div style=\"font-family:Microsoft Sans Serif;font-size:8.25pt;margin:0;padding:0\">";
                for (int i = 0; i < parts.Length; i++) {
                    imageHTML = imageHTML + String.Format("<img src=\"{0}\" style=\"margin-left:5px;margin-right:2px;vertical-align:middle\"> {1}", icon, parts[i]);
                }
                imageHTML = imageHTML + "</div></body></html>";
                // Setting DocumentText loads the page asynchronously, after which
                // webFilenamePreview_DocumentCompleted runs.
                webFilenamePreview.DocumentText = imageHTML;
            }
        }

        /// <summary>
        /// Adds a menu item for each file in the program's Blank Project Files folder. Inserting at
        /// index i + 1 places them after New Folder at index 0 and before the separator; two files
        /// go to indexes 1 and 2 and push the separator to 3. Each Tag holds the full file path for
        /// cxtFileAddContext_ItemClicked.
        /// </summary>
        private void populateBlankProjectFiles() {
            string path = Path.Combine(Module1.DRProgramFilesDirectory(), @"RalleNia\Post Haste\Blank Project Files");
            if (Directory.Exists(path)) {
                string[] filenames = Directory.GetFiles(path);
                for (int i = 0; i < filenames.Length; i++) {
                    ToolStripMenuItem newFileMenuItem = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(filenames[i]));
                    newFileMenuItem.Tag = filenames[i];
                    int index = i + 1;
                    this.cxtFileAddContext.Items.Insert(index, newFileMenuItem);
                }
            }
        }
        
        /// <summary>
        /// Walks a new project's tree in two passes over each folder: folders first (j is 0), then
        /// files (j is 1). An item whose name contains template in any case is renamed by putting
        /// the template name in its place, when the renameTemplateFiles setting allows (on by
        /// default); for example Template Notes.txt in template Film becomes Film Notes.txt.
        /// </summary>
        private void renameTemplateFiles(string destPath, string templateName) {
            string[] fileNames;
            int i;
            string itemName, newName, newPath;
            RegistryKey settings = null;
            try {
                bool renameSettings;
                DRParameter[] parameters = Module1.populateParameters(false);
                
                settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
                renameSettings = Convert.ToBoolean(settings.GetValue("renameTemplateFiles", 1));
                settings.Close();
                
                for (int j = 0; j < 2; j++) {
                    if (j == 0) {
                        fileNames = Directory.GetDirectories(destPath);
                    } else {
                        fileNames = Directory.GetFiles(destPath);
                    }
                    for (i = 0; i < fileNames.Length; i++) {
                        if (j == 0) {
                            // Each folder's contents are handled before the folder itself is
                            // renamed, while its path still holds the old name.
                            renameTemplateFiles(fileNames[i], templateName);
                        }
                        itemName = Path.GetFileName(fileNames[i]);
                        if (itemName.ToLower().Contains("template") && renameSettings) {
                            newName = Regex.Replace(itemName, "template", templateName, RegexOptions.IgnoreCase);
                            newPath = Path.Combine(destPath, newName);
                            if (fileNames[i] != newPath) {
                                if (j == 0) {
                                    Directory.Move(fileNames[i], newPath);
                                } else {
                                    File.Move(fileNames[i], newPath);
                                }
                            }
                        }
                        else {
                            // Otherwise, parameter variables in the name are replaced. A changed
                            // name means a move. An empty result means the item is deleted, a
                            // folder together with its contents.
                            newName = Module1.DRReplaceVariablesInString(itemName, parameters);
                            if (newName != "") {
                                if (newName != itemName) {
                                    newPath = Path.Combine(destPath, newName);
                                    DRLog.Log.Append(String.Format("Renaming {0} to {1}...", itemName, newPath));
                                    if (j == 0) {
                                        Directory.Move(fileNames[i], newPath);
                                    } else {
                                        File.Move(fileNames[i], newPath);
                                    }
                                }
                                // Renamed or unchanged items continue here; only items renamed for
                                // the template name and items removed for a blank variable reach
                                // the Skipping file log line.
                                continue;
                            } else {
                                DRLog.Log.Append(String.Format("Variable is blank - removing {0}...", fileNames[i]));
                                if (j == 0) {
                                    Directory.Delete(fileNames[i], true);
                                }
                                else {
                                    File.Delete(fileNames[i]);
                                }
                            }
                        }
                        DRLog.Log.Append("Skipping file...");
                    }
                }
            }
            catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error replacing variables - {0}", ex.Message));
                Console.WriteLine(String.Format("Error replacing variables - {0}", ex.Message));
                MessageBox.Show(String.Format("Error replacing variables - {0}", ex.Message));
            }
        }
        
        /// <summary>
        /// Runs on the worker thread that btnCreate_Click starts, with the template's name and
        /// the project folder's path.
        /// </summary>
        private void createNewProjectOnThread(object data) {
            // Runs in a fixed order: copy the template's Files folder into the project path,
            // rename items, reset timestamps, increment the parameters, record the project as
            // recent, and finally refresh the UI.
            try {
                string[] args = (string[])data;
                string templateName = args[0];
                string projectPath = args[1];
                string templatePath = Path.ChangeExtension(Path.Combine(Module1.DRPostHasteTemplateFolder(), templateName), "pht");
                DRLog.Log.Append(String.Format("Creating project {0} from template {1}...", projectPath, templateName));
                Module1.DRCopyDirectory(Path.Combine(templatePath, "Files"), projectPath);
                renameTemplateFiles(projectPath, templateName);
                updateFileTimestamps(projectPath);
                Module1.incrementParameters();

                RegistryKey recentProjects = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste\Recent Projects");
                // The project path is both the value name and its data, so creating the same
                // project path again overwrites one entry instead of adding a second.
                recentProjects.SetValue(projectPath, projectPath);
                recentProjects.Close();

                // The grid and menu belong to the UI thread, so the refresh runs through Invoke,
                // which blocks the worker until it finishes.
                this.Invoke(new DelegateThreadTask(delegate {
                    refreshParameters();
                    populateRecentProjects();
                }));
            } catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error creating project - {0}", ex.Message));
                Console.WriteLine(String.Format("Error creating project - {0}", ex.Message));
                MessageBox.Show(String.Format("Error creating project - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Sets creation, access and write times of destPath and everything beneath it to a single
        /// DateTime.Now taken at the start, so every item shares exactly the same time. Subfolders
        /// are processed first, then this folder's files.
        /// </summary>
        private void updateFileTimestamps(string destPath) {
            int i;
            string[] dirs;
            string[] fileNames;
            DateTime today;
            
            today = DateTime.Now;
            Directory.SetCreationTime(destPath, today);
            Directory.SetLastAccessTime(destPath, today);
            Directory.SetLastWriteTime(destPath, today);
            dirs = Directory.GetDirectories(destPath);
            i = 0;
            if (0 < dirs.Length) {
                do {
                    updateFileTimestamps(dirs[i]);
                    i++;
                } while (i < dirs.Length);
            }
            fileNames = Directory.GetFiles(destPath);
            i = 0;
            if (0 < fileNames.Length) {
                do {
                    File.SetCreationTime(fileNames[i], today);
                    File.SetLastAccessTime(fileNames[i], today);
                    File.SetLastWriteTime(fileNames[i], today);
                    i++;
                } while (i < fileNames.Length);
            }
        }
        
        /// <summary>
        /// Fills the New Project selector with template names without extension. The selection
        /// prefers defaultTemplate, then lastTemplate, then the first entry; with no templates
        /// nothing is selected and btnCreate_Click refuses to create.
        /// </summary>
        public void refreshTemplateDropDown() {
            string tName;
            cboProjectTemplateSelector.Items.Clear();
            string[] templates = Module1.postHasteTemplates();
            if (templates != null) {
                for (int i = 0; i < templates.Length; i++) {
                    tName = Path.GetFileNameWithoutExtension(templates[i]);
                    cboProjectTemplateSelector.Items.Add(tName);
                }
                if (templates.Length > 0) {
                    RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
                    string defaultTemplate = settings.GetValue("defaultTemplate", "").ToString();
                    string lastTemplate = settings.GetValue("lastTemplate", "").ToString();
                    if (defaultTemplate.Length > 0 && cboProjectTemplateSelector.Items.Contains(defaultTemplate)) {
                        cboProjectTemplateSelector.SelectedIndex = cboProjectTemplateSelector.Items.IndexOf(defaultTemplate);
                    } else if (lastTemplate.Length > 0 && cboProjectTemplateSelector.Items.Contains(lastTemplate)) {
                        cboProjectTemplateSelector.SelectedIndex = cboProjectTemplateSelector.Items.IndexOf(lastTemplate);
                    } else {
                        cboProjectTemplateSelector.SelectedIndex = 0;
                    }
                    settings.Close();
                }
            }
        }
        #endregion

        #region Template tab methods
        /// <summary>
        /// Rebuilds the template list and clears the tree. The default template gets image 1 (the
        /// star) and the rest image 0. The template loaded into the tree is the default when one is
        /// set, otherwise lastTemplate, otherwise the one at index 0.
        /// </summary>
        public void refreshTemplateList() {
            DRLog.Log.Append("Refreshing templates...");
            lstTemplates.Items.Clear();
            tvTemplateBrowser.Nodes.Clear();
            string[] templates = Module1.postHasteTemplates();

            if (templates != null) {
                string name, lastTemplate, defaultTemplate;
                RegistryKey settingsRoot;
                RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
                string defaultValue = settings.GetValue("defaultTemplate", "").ToString();
                settings.Close();
                
                for (int i = 0; i < templates.Length; i++) {
                    name = Path.GetFileNameWithoutExtension(templates[i]);
                    ListViewItem item = new ListViewItem(name);
                    item.Tag = name;
                    if (name == defaultValue) {
                        item.ImageIndex = 1;
                    } else {
                        item.ImageIndex = 0;
                    }
                    lstTemplates.Items.Add(item);
                    if (templates.Length > 0) {
                        settingsRoot = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
                        defaultTemplate = settingsRoot.GetValue("defaultTemplate", "").ToString();
                        lastTemplate = settingsRoot.GetValue("lastTemplate", "").ToString();
                        // i == 0 refers to the first entry returned by postHasteTemplates, which
                        // can differ from the first row shown because the list sorts ascending.
                        if ((defaultTemplate.Length > 0 && name == defaultTemplate) || ((defaultTemplate.Length == 0 && lastTemplate.Length > 0 && name == lastTemplate))|| (defaultTemplate.Length == 0 && lastTemplate.Length == 0 && i == 0)) {
                            item.EnsureVisible();
                            item.Selected = true;
                            item.Focused = true;
                            loadFilesForTemplate(item.Text);
                        }
                        settingsRoot.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the tree with one template's Files folder: root folders first, each with its
        /// subtree, then root files, skipping .DS_Store. The image list is cleared on every call
        /// and restarted with the unknown_file default image and the folder image, both read from
        /// embedded resources.
        /// </summary>
        private void loadFilesForTemplate(string templateName) {
            string[] directories;
            string[] files;
            int i;
            string folderPath;
            try {
                folderPath = Path.Combine(Module1.DRPostHasteTemplateFolder(), templateName);
                folderPath = Path.ChangeExtension(folderPath, "pht");
                // A missing template directory returns before BeginUpdate, so the current tree
                // stays as it is.
                if (!Directory.Exists(folderPath))
                    return;
                tvTemplateBrowser.BeginUpdate();
                tvTemplateBrowser.Nodes.Clear();
                ilTemplateFileImages.Images.Clear();

                Assembly asm = Assembly.GetExecutingAssembly();
                Icon genericIcon = new Icon(asm.GetManifestResourceStream("unknown_file.ico"));
                ilTemplateFileImages.Images.Add("unknown_file", genericIcon);
                tvTemplateBrowser.ImageKey = "unknown_file";
                tvTemplateBrowser.SelectedImageKey = "unknown_file";

                Icon folderIcon = new Icon(asm.GetManifestResourceStream("folder.ico"));
                ilTemplateFileImages.Images.Add("folder", folderIcon);

                string filesPath = Path.Combine(folderPath, "Files");
                // With no Files folder the tree is left empty, and EndUpdate is called here
                // because BeginUpdate has already run.
                if (!Directory.Exists(filesPath)) {
                    tvTemplateBrowser.EndUpdate();
                    return;
                }
                directories = Directory.GetDirectories(filesPath);
                for (i = 0; i < directories.Length; i++) {
                    TreeNode node = new TreeNode(Path.GetFileName(directories[i]));
                    node = populateChildNodesForParent(node, directories[i]);
                    node.Tag = directories[i];
                    node.ImageKey = "folder";
                    node.SelectedImageKey = "folder";
                    tvTemplateBrowser.Nodes.Add(node);
                }
                files = Directory.GetFiles(filesPath);
                for (i = 0; i < files.Length; i++) {
                    string fileName = Path.GetFileName(files[i]);
                    if (fileName == ".DS_Store")
                        continue;
                    TreeNode node = new TreeNode(fileName);
                    node.Tag = files[i];
                    Icon icon = Icon.ExtractAssociatedIcon(files[i]);
                    string ext = Path.GetExtension(files[i]);
                    if (ext.Length > 0) {
                        ilTemplateFileImages.Images.Add(ext, icon);
                        node.ImageKey = ext;
                        node.SelectedImageKey = ext;
                    }
                    tvTemplateBrowser.Nodes.Add(node);
                }
                tvTemplateBrowser.EndUpdate();
                // ExpandAll runs after EndUpdate so the whole tree opens in one visible step.
                tvTemplateBrowser.ExpandAll();
            }
            catch (Exception ex) {
                // Drawing is resumed even after a failure, and the error is only logged and
                // written to the console.
                tvTemplateBrowser.EndUpdate();
                DRLog.Log.Append(String.Format("Error populating template files - {0}", ex.Message));
                Console.WriteLine(String.Format("Error populating template files - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Replaces parent's children with what is on disk under path: folders first, each filled
        /// recursively, then files, skipping .DS_Store. Every child's Tag is set to its full path,
        /// and parent is expanded and returned; a null parent returns null without reading the
        /// disk.
        /// </summary>
        private TreeNode populateChildNodesForParent(TreeNode parent, string path) {
            if (parent == null) {
                return null;
            }
            parent.Nodes.Clear();
            string[] directories = Directory.GetDirectories(path);
            for (int i = 0; i < directories.Length; i++) {
                TreeNode node = new TreeNode(Path.GetFileName(directories[i]));
                node = populateChildNodesForParent(node, directories[i]);
                node.Tag = directories[i];
                node.ImageKey = "folder";
                node.SelectedImageKey = "folder";
                parent.Nodes.Add(node);
            }
            string[] files = Directory.GetFiles(path);
            for (int i = 0; i < files.Length; i++) {
                string fileName = Path.GetFileName(files[i]);
                if (fileName == ".DS_Store")
                    continue;
                TreeNode node = new TreeNode(fileName);
                node.Tag = files[i];
                Icon icon = Icon.ExtractAssociatedIcon(files[i]);
                string ext = Path.GetExtension(files[i]);
                if (ext.Length > 0) {
                    ilTemplateFileImages.Images.Add(ext, icon);
                    node.ImageKey = ext;
                    node.SelectedImageKey = ext;
                }
                parent.Nodes.Add(node);
            }
            parent.Expand();
            return parent;
        }
        #endregion

        #region Recent projects methods
        /// <summary>
        /// Rebuilds the Recent Projects menu when showRecentProjects is on, which it is by default.
        /// Entries are added from the last value name to the first, and a separator plus a Clear
        /// item follow when any exist; otherwise the menu stays disabled.
        /// </summary>
        private void populateRecentProjects() {
            recentProjectsToolStripMenuItem.DropDownItems.Clear();
            recentProjectsToolStripMenuItem.Enabled = false;
            int i;
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
            if (Convert.ToBoolean(settings.GetValue("showRecentProjects", 1))) {
                RegistryKey recentProjectsRoot = settings.OpenSubKey("Recent Projects");
                string[] valueNames = recentProjectsRoot != null ? recentProjectsRoot.GetValueNames() : null;
                if (valueNames != null) {
                    i = valueNames.Length - 1;
                    if (i >= 0) {
                        do {
                            string path = recentProjectsRoot.GetValue(valueNames[i]).ToString();
                            // A missing value would throw at ToString before this check, so the
                            // check only passes on non-null strings.
                            if (path != null) {
                                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                                menuItem.Text = Path.GetFileName(path);
                                menuItem.Tag = path;
                                menuItem.Click += new EventHandler(this.recentProjectClick);
                                recentProjectsToolStripMenuItem.DropDownItems.Add(menuItem);
                            }
                            i--;
                        } while (i >= 0);
                    }
                }
                if (recentProjectsRoot != null) {
                    recentProjectsRoot.Close();
                }
                if (recentProjectsToolStripMenuItem.DropDownItems.Count > 0) {
                    ToolStripSeparator sep = new ToolStripSeparator();
                    recentProjectsToolStripMenuItem.DropDownItems.Add(sep);
                    ToolStripMenuItem clearMenuItem = new ToolStripMenuItem();
                    clearMenuItem.Text = "&Clear";
                    clearMenuItem.Click += new EventHandler(this.clearRecentProjectsClick);
                    recentProjectsToolStripMenuItem.DropDownItems.Add(clearMenuItem);
                    recentProjectsToolStripMenuItem.Enabled = true;
                }
            }
            settings.Close();
        }
        
        /// <summary>
        /// Opens a recent project's folder in Explorer only if the folder still exists; otherwise
        /// the click does nothing.
        /// </summary>
        private void recentProjectClick(object sender, EventArgs e) {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            string path = menuItem.Tag.ToString();
            if (path != null) {
                if (Directory.Exists(path)) {
                    Module1.DROpenInExplorer(path);
                }
            }
        }

        /// <summary>
        /// Empties the menu and deletes the Recent Projects key. The Clear item is only added when
        /// entries were read from that key, so the key exists here.
        /// </summary>
        private void clearRecentProjectsClick(object sender, EventArgs e) {
            recentProjectsToolStripMenuItem.DropDownItems.Clear();
            recentProjectsToolStripMenuItem.Enabled = false;
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
            settings.DeleteSubKeyTree("Recent Projects");
            settings.Close();
        }
        #endregion

        #region Template methods
        /// <summary>
        /// Copies every .pht directory from the program's Default Templates folder into the user's
        /// template folder, first recycling a user template with the same name. User templates with
        /// other names are left alone, and a missing source folder is only logged.
        /// </summary>
        private void restoreDefaultTemplates() {
            try {
                string defaultPath = Path.Combine(Module1.DRProgramFilesDirectory(), @"RalleNia\Post Haste\Default Templates");
                if (Directory.Exists(defaultPath)) {
                    string[] templatePaths = Directory.GetDirectories(defaultPath, "*.pht");
                    for (int i = 0; i < templatePaths.Length; i++) {
                        string destPath = Path.Combine(Module1.DRPostHasteTemplateFolder(), Path.GetFileName(templatePaths[i]));
                        if (Directory.Exists(destPath)) {
                            Module1.DRRecycleDirectory(destPath);
                        }
                        Module1.DRCopyDirectory(templatePaths[i], destPath);
                    }
                }
                else {
                    DRLog.Log.Append("Unable to find default template path");
                }
            }
            catch (Exception ex) {
                DRLog.Log.Append(String.Format("Error restoring templates - {0}", ex.Message));
                Console.WriteLine(String.Format("Error restoring templates - {0}", ex.Message));
                MessageBox.Show(String.Format("Error restoring templates - {0}", ex.Message));
            }
        }
        #endregion

        #region Kiosk mode methods
        /// <summary>
        /// Toggles kiosk mode and stores the new state as 1 or 0 so frmMain_Load applies it at the
        /// next start.
        /// </summary>
        private void kioskModeToolStripMenuItem_Click(object sender, EventArgs e) {
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
            if (!Convert.ToBoolean(settings.GetValue("kioskMode", 0))) {
                enableKioskMode();
                settings.SetValue("kioskMode", 1);
            } else {
                disableKioskMode();
                settings.SetValue("kioskMode", 0);
            }
            settings.Close();
        }

        /// <summary>
        /// Switches to the New Project tab, removes the Templates tab and disables preferences,
        /// history clearing and template restore, leaving only project creation available. The
        /// Contains check makes repeated calls harmless.
        /// </summary>
        private void enableKioskMode() {
            this.tabControl.SelectTab(0);
            if (this.tabControl.TabPages.Contains(this.tabTemplate)) {
                this.tabControl.TabPages.Remove(this.tabTemplate);
            }
            preferencesToolStripMenuItem.Enabled = false;
            clearHistoryToolStripMenuItem.Enabled = false;
            restoreDefaultTemplatesToolStripMenuItem.Enabled = false;
            kioskModeToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// Puts the Templates tab back at the end of the tab list, re-enables the disabled menu
        /// items and clears the checkmark; the Contains check prevents adding the tab twice.
        /// </summary>
        private void disableKioskMode() {
            if (!this.tabControl.TabPages.Contains(this.tabTemplate)) {
                this.tabControl.TabPages.Add(this.tabTemplate);
            }
            preferencesToolStripMenuItem.Enabled = true;
            clearHistoryToolStripMenuItem.Enabled = true;
            restoreDefaultTemplatesToolStripMenuItem.Enabled = true;
            kioskModeToolStripMenuItem.Checked = false;
        }
        #endregion

        /// <summary>
        /// Shows the welcome message once, on the first run, then sets firstRun to 0. The preview
        /// is rebuilt again, and the first row's Value cell is put into edit mode so the user can
        /// type straight away.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e) {
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
            if (Convert.ToBoolean(settings.GetValue("firstRun", 1)) == true) {
                MessageBox.Show("Simplify your creative workflows by organizing your assets before you start. Post Haste makes it easy to create customized folder structures for each project.\n\nModify the included templates to meet your needs or create your own from scratch.","Welcome to Post Haste");
                settings.SetValue("firstRun", 0);
            }
            settings.Close();

            updateFilenamePreview();

            if (dgvProject.Rows.Count > 0) {
                dgvProject.CurrentCell = dgvProject.Rows[0].Cells[1];
                dgvProject.BeginEdit(true);
            }
        }
    }
}
