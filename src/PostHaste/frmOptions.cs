using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PostHaste
{
    public partial class frmOptions : Form
    {
        DRParameter[] parameters;
        bool loading = false;

        public frmOptions() {
            InitializeComponent();
            // Made before any edit: under Mono the grid ends its edit, saving an empty type, when
            // the first type list it shows makes the form's binding context.
            BindingContext = new BindingContext();
        }

        #region General tab
        private void frmOptions_Load(object sender, EventArgs e) {
            loading = true;
            txtTemplateDirectory.Text = Module1.DRPostHasteTemplateFolder();
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
            // Each control shows the default that the setting's reader uses when it is missing.
            chkUsesFixedLocation.Checked = Convert.ToBoolean(settings.GetValue("usesFixedLocation", false));
            txtProjectDirectory.Text = settings.GetValue("projectDirectory", "").ToString();
            txtSeparatorChar.Text = settings.GetValue("separatorChar", "_").ToString();
            chkStrictNaming.Checked = Convert.ToBoolean(settings.GetValue("strictNaming", 0));
            txtDateFormat.Text = settings.GetValue("dateFormat", "yyyy-MM-dd").ToString();
            chkRenameTemplateFiles.Checked = Convert.ToBoolean(settings.GetValue("renameTemplateFiles", 1));
            chkShowRecentProjects.Checked = Convert.ToBoolean(settings.GetValue("showRecentProjects", 1));
            settings.Close();
            loading = false;
            refreshParameterList();
        }

        /// <summary>
        /// Saves the changed control under the value name in its Tag: a check box as 1 or 0, any
        /// other control as its text.
        /// </summary>
        private void setting_Changed(object sender, EventArgs e) {
            if (loading)
                return;
            Control control = (Control)sender;
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
            if (control is CheckBox) {
                settings.SetValue(control.Tag.ToString(), ((CheckBox)control).Checked ? 1 : 0);
            } else {
                settings.SetValue(control.Tag.ToString(), control.Text);
            }
            settings.Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e) {
            TextBox target = (sender == btnTemplateDirectory) ? txtTemplateDirectory : txtProjectDirectory;
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.SelectedPath = target.Text;
            if (folderDialog.ShowDialog() == DialogResult.OK) {
                // In Windows form, as the rest of the program keeps paths: a chosen project folder
                // passes through DRSanitizeFilename, which drops "/".
                target.Text = folderDialog.SelectedPath.Replace('/', '\\');
            }
        }

        private void frmOptions_FormClosed(object sender, FormClosedEventArgs e) {
            // Saves a cell still in its edit: under Mono a ticked box or typed text is committed
            // only when the edit ends.
            dgvParameters.EndEdit();
            Module1.updateDynamicParameters();
            frmMain owner = (frmMain)Owner;
            owner.refreshParameters();
            owner.refreshTemplateList();
            owner.refreshTemplateDropDown();
        }
        #endregion

        #region Parameters tab
        /// <summary>
        /// Rows are in parameter order, so row n is parameter n.
        /// </summary>
        private void refreshParameterList() {
            loading = true;
            parameters = Module1.populateParameters(false);
            dgvParameters.Rows.Clear();
            for (int i = 0; i < parameters.Length; i++) {
                DRParameter p = parameters[i];
                dgvParameters.Rows.Add(p.name, colType.Items[p.type], p.defaultVal, p.prefix, p.suffix, p.folderBreak, p.historyEnabled, p.useInPath, p.locked, p.cannotBeEmpty);
            }
            loading = false;
        }

        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (loading || e.RowIndex < 0)
                return;
            DataGridViewCellCollection cells = dgvParameters.Rows[e.RowIndex].Cells;
            DRParameter p = parameters[e.RowIndex];
            p.name = Convert.ToString(cells[0].Value);
            p.type = colType.Items.IndexOf(cells[1].Value);
            p.defaultVal = Convert.ToString(cells[2].Value);
            p.prefix = Convert.ToString(cells[3].Value);
            p.suffix = Convert.ToString(cells[4].Value);
            p.folderBreak = Convert.ToBoolean(cells[5].Value);
            p.historyEnabled = Convert.ToBoolean(cells[6].Value);
            p.useInPath = Convert.ToBoolean(cells[7].Value);
            p.locked = Convert.ToBoolean(cells[8].Value);
            p.cannotBeEmpty = Convert.ToBoolean(cells[9].Value);
            Module1.renumberParameters(parameters);
        }

        /// <summary>
        /// Check boxes and the type list are committed at once, so that each click is saved.
        /// </summary>
        private void dgvParameters_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            if (dgvParameters.CurrentCell is DataGridViewCheckBoxCell || dgvParameters.CurrentCell is DataGridViewComboBoxCell) {
                dgvParameters.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Under Mono the type list neither takes the focus nor hands a clicked choice to the cell:
        /// the grid would take the arrow keys to move on, and a click would not be saved.
        /// </summary>
        private void dgvParameters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            ComboBox typeList = e.Control as ComboBox;
            if (typeList == null)
                return;
            typeList.SelectionChangeCommitted -= typeList_SelectionChangeCommitted;
            typeList.SelectionChangeCommitted += typeList_SelectionChangeCommitted;
            BeginInvoke(new MethodInvoker(delegate { typeList.Focus(); }));
        }

        private void typeList_SelectionChangeCommitted(object sender, EventArgs e) {
            dgvParameters.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void btnParamAdd_Click(object sender, EventArgs e) {
            DRParameter p = new DRParameter();
            p.name = "Untitled Parameter";
            p.value = "";
            p.defaultVal = "";
            p.prefix = "";
            p.suffix = "";
            p.useInPath = true;
            Array.Resize(ref parameters, parameters.Length + 1);
            parameters[parameters.Length - 1] = p;
            Module1.renumberParameters(parameters);
            refreshParameterList();
            dgvParameters.CurrentCell = dgvParameters.Rows[parameters.Length - 1].Cells[0];
        }

        private void btnParamRemove_Click(object sender, EventArgs e) {
            if (dgvParameters.CurrentRow == null)
                return;
            Module1.removeParameterAtIndex(dgvParameters.CurrentRow.Index);
            refreshParameterList();
        }

        private void btnParamMove_Click(object sender, EventArgs e) {
            if (dgvParameters.CurrentRow == null)
                return;
            int index = dgvParameters.CurrentRow.Index;
            int newIndex = (sender == btnParamMoveUp) ? index - 1 : index + 1;
            if (newIndex < 0 || newIndex >= parameters.Length)
                return;
            DRParameter p = parameters[index];
            parameters[index] = parameters[newIndex];
            parameters[newIndex] = p;
            Module1.renumberParameters(parameters);
            refreshParameterList();
            dgvParameters.CurrentCell = dgvParameters.Rows[newIndex].Cells[0];
        }
        #endregion
    }
}
