namespace PostHaste
{
    partial class frmOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.lblTemplateDirectory = new System.Windows.Forms.Label();
            this.txtTemplateDirectory = new System.Windows.Forms.TextBox();
            this.btnTemplateDirectory = new System.Windows.Forms.Button();
            this.chkUsesFixedLocation = new System.Windows.Forms.CheckBox();
            this.txtProjectDirectory = new System.Windows.Forms.TextBox();
            this.btnProjectDirectory = new System.Windows.Forms.Button();
            this.lblSeparatorChar = new System.Windows.Forms.Label();
            this.txtSeparatorChar = new System.Windows.Forms.TextBox();
            this.chkStrictNaming = new System.Windows.Forms.CheckBox();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.txtDateFormat = new System.Windows.Forms.TextBox();
            this.chkRenameTemplateFiles = new System.Windows.Forms.CheckBox();
            this.chkShowRecentProjects = new System.Windows.Forms.CheckBox();
            this.tabParameters = new System.Windows.Forms.TabPage();
            this.dgvParameters = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDefaultVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSuffix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFolderBreak = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colHistoryEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUseInPath = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colLocked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCannotBeEmpty = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnParamAdd = new System.Windows.Forms.Button();
            this.btnParamRemove = new System.Windows.Forms.Button();
            this.btnParamMoveUp = new System.Windows.Forms.Button();
            this.btnParamMoveDown = new System.Windows.Forms.Button();
            this.tabOptions.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // tabOptions
            // 
            this.tabOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabOptions.Controls.Add(this.tabGeneral);
            this.tabOptions.Controls.Add(this.tabParameters);
            this.tabOptions.Location = new System.Drawing.Point(12, 12);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.Size = new System.Drawing.Size(560, 396);
            this.tabOptions.TabIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.lblTemplateDirectory);
            this.tabGeneral.Controls.Add(this.txtTemplateDirectory);
            this.tabGeneral.Controls.Add(this.btnTemplateDirectory);
            this.tabGeneral.Controls.Add(this.chkUsesFixedLocation);
            this.tabGeneral.Controls.Add(this.txtProjectDirectory);
            this.tabGeneral.Controls.Add(this.btnProjectDirectory);
            this.tabGeneral.Controls.Add(this.lblSeparatorChar);
            this.tabGeneral.Controls.Add(this.txtSeparatorChar);
            this.tabGeneral.Controls.Add(this.chkStrictNaming);
            this.tabGeneral.Controls.Add(this.lblDateFormat);
            this.tabGeneral.Controls.Add(this.txtDateFormat);
            this.tabGeneral.Controls.Add(this.chkRenameTemplateFiles);
            this.tabGeneral.Controls.Add(this.chkShowRecentProjects);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(552, 370);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // lblTemplateDirectory
            // 
            this.lblTemplateDirectory.AutoSize = true;
            this.lblTemplateDirectory.Location = new System.Drawing.Point(8, 12);
            this.lblTemplateDirectory.Name = "lblTemplateDirectory";
            this.lblTemplateDirectory.Size = new System.Drawing.Size(110, 17);
            this.lblTemplateDirectory.TabIndex = 0;
            this.lblTemplateDirectory.Text = "Template folder:";
            // 
            // txtTemplateDirectory
            // 
            this.txtTemplateDirectory.Location = new System.Drawing.Point(124, 9);
            this.txtTemplateDirectory.Name = "txtTemplateDirectory";
            this.txtTemplateDirectory.Size = new System.Drawing.Size(330, 20);
            this.txtTemplateDirectory.TabIndex = 1;
            this.txtTemplateDirectory.Tag = "templateDirectory";
            this.txtTemplateDirectory.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // btnTemplateDirectory
            // 
            this.btnTemplateDirectory.Location = new System.Drawing.Point(460, 7);
            this.btnTemplateDirectory.Name = "btnTemplateDirectory";
            this.btnTemplateDirectory.Size = new System.Drawing.Size(75, 23);
            this.btnTemplateDirectory.TabIndex = 2;
            this.btnTemplateDirectory.Text = "Browse...";
            this.btnTemplateDirectory.UseVisualStyleBackColor = true;
            this.btnTemplateDirectory.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // chkUsesFixedLocation
            // 
            this.chkUsesFixedLocation.AutoSize = true;
            this.chkUsesFixedLocation.Location = new System.Drawing.Point(8, 38);
            this.chkUsesFixedLocation.Name = "chkUsesFixedLocation";
            this.chkUsesFixedLocation.Size = new System.Drawing.Size(116, 17);
            this.chkUsesFixedLocation.TabIndex = 3;
            this.chkUsesFixedLocation.Tag = "usesFixedLocation";
            this.chkUsesFixedLocation.Text = "Create projects in:";
            this.chkUsesFixedLocation.UseVisualStyleBackColor = true;
            this.chkUsesFixedLocation.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // txtProjectDirectory
            // 
            this.txtProjectDirectory.Location = new System.Drawing.Point(124, 38);
            this.txtProjectDirectory.Name = "txtProjectDirectory";
            this.txtProjectDirectory.Size = new System.Drawing.Size(330, 20);
            this.txtProjectDirectory.TabIndex = 4;
            this.txtProjectDirectory.Tag = "projectDirectory";
            this.txtProjectDirectory.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // btnProjectDirectory
            // 
            this.btnProjectDirectory.Location = new System.Drawing.Point(460, 36);
            this.btnProjectDirectory.Name = "btnProjectDirectory";
            this.btnProjectDirectory.Size = new System.Drawing.Size(75, 23);
            this.btnProjectDirectory.TabIndex = 5;
            this.btnProjectDirectory.Text = "Browse...";
            this.btnProjectDirectory.UseVisualStyleBackColor = true;
            this.btnProjectDirectory.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblSeparatorChar
            // 
            this.lblSeparatorChar.AutoSize = true;
            this.lblSeparatorChar.Location = new System.Drawing.Point(8, 70);
            this.lblSeparatorChar.Name = "lblSeparatorChar";
            this.lblSeparatorChar.Size = new System.Drawing.Size(110, 17);
            this.lblSeparatorChar.TabIndex = 6;
            this.lblSeparatorChar.Text = "Separator:";
            // 
            // txtSeparatorChar
            // 
            this.txtSeparatorChar.Location = new System.Drawing.Point(124, 67);
            this.txtSeparatorChar.Name = "txtSeparatorChar";
            this.txtSeparatorChar.Size = new System.Drawing.Size(40, 20);
            this.txtSeparatorChar.TabIndex = 7;
            this.txtSeparatorChar.Tag = "separatorChar";
            this.txtSeparatorChar.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // chkStrictNaming
            // 
            this.chkStrictNaming.AutoSize = true;
            this.chkStrictNaming.Location = new System.Drawing.Point(8, 96);
            this.chkStrictNaming.Name = "chkStrictNaming";
            this.chkStrictNaming.Size = new System.Drawing.Size(400, 17);
            this.chkStrictNaming.TabIndex = 8;
            this.chkStrictNaming.Tag = "strictNaming";
            this.chkStrictNaming.Text = "Strict naming (only letters, digits, hyphens and underscores)";
            this.chkStrictNaming.UseVisualStyleBackColor = true;
            this.chkStrictNaming.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.AutoSize = true;
            this.lblDateFormat.Location = new System.Drawing.Point(8, 128);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new System.Drawing.Size(110, 17);
            this.lblDateFormat.TabIndex = 9;
            this.lblDateFormat.Text = "Date format:";
            // 
            // txtDateFormat
            // 
            this.txtDateFormat.Location = new System.Drawing.Point(124, 125);
            this.txtDateFormat.Name = "txtDateFormat";
            this.txtDateFormat.Size = new System.Drawing.Size(150, 20);
            this.txtDateFormat.TabIndex = 10;
            this.txtDateFormat.Tag = "dateFormat";
            this.txtDateFormat.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // chkRenameTemplateFiles
            // 
            this.chkRenameTemplateFiles.AutoSize = true;
            this.chkRenameTemplateFiles.Location = new System.Drawing.Point(8, 154);
            this.chkRenameTemplateFiles.Name = "chkRenameTemplateFiles";
            this.chkRenameTemplateFiles.Size = new System.Drawing.Size(400, 17);
            this.chkRenameTemplateFiles.TabIndex = 11;
            this.chkRenameTemplateFiles.Tag = "renameTemplateFiles";
            this.chkRenameTemplateFiles.Text = "Replace \"Template\" in item names with the template's name";
            this.chkRenameTemplateFiles.UseVisualStyleBackColor = true;
            this.chkRenameTemplateFiles.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // chkShowRecentProjects
            // 
            this.chkShowRecentProjects.AutoSize = true;
            this.chkShowRecentProjects.Location = new System.Drawing.Point(8, 180);
            this.chkShowRecentProjects.Name = "chkShowRecentProjects";
            this.chkShowRecentProjects.Size = new System.Drawing.Size(400, 17);
            this.chkShowRecentProjects.TabIndex = 12;
            this.chkShowRecentProjects.Tag = "showRecentProjects";
            this.chkShowRecentProjects.Text = "Show recent projects";
            this.chkShowRecentProjects.UseVisualStyleBackColor = true;
            this.chkShowRecentProjects.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // tabParameters
            // 
            this.tabParameters.Controls.Add(this.dgvParameters);
            this.tabParameters.Controls.Add(this.btnParamAdd);
            this.tabParameters.Controls.Add(this.btnParamRemove);
            this.tabParameters.Controls.Add(this.btnParamMoveUp);
            this.tabParameters.Controls.Add(this.btnParamMoveDown);
            this.tabParameters.Location = new System.Drawing.Point(4, 22);
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tabParameters.Size = new System.Drawing.Size(552, 370);
            this.tabParameters.TabIndex = 1;
            this.tabParameters.Text = "Parameters";
            this.tabParameters.UseVisualStyleBackColor = true;
            // 
            // dgvParameters
            // 
            this.dgvParameters.AllowUserToAddRows = false;
            this.dgvParameters.AllowUserToDeleteRows = false;
            this.dgvParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colType,
            this.colDefaultVal,
            this.colPrefix,
            this.colSuffix,
            this.colFolderBreak,
            this.colHistoryEnabled,
            this.colUseInPath,
            this.colLocked,
            this.colCannotBeEmpty});
            this.dgvParameters.Location = new System.Drawing.Point(6, 6);
            this.dgvParameters.MultiSelect = false;
            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.RowHeadersVisible = false;
            this.dgvParameters.Size = new System.Drawing.Size(540, 326);
            this.dgvParameters.TabIndex = 0;
            this.dgvParameters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellValueChanged);
            this.dgvParameters.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvParameters_CurrentCellDirtyStateChanged);
            this.dgvParameters.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvParameters_EditingControlShowing);
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.Width = 70;
            // 
            // colType
            // 
            this.colType.HeaderText = "Type";
            this.colType.Items.AddRange(new object[] {
            "Manual",
            "Incremental",
            "Date",
            "User",
            "Popup",
            "Counter"});
            this.colType.Name = "colType";
            this.colType.Width = 70;
            // 
            // colDefaultVal
            // 
            this.colDefaultVal.HeaderText = "Default Value";
            this.colDefaultVal.Name = "colDefaultVal";
            this.colDefaultVal.Width = 70;
            // 
            // colPrefix
            // 
            this.colPrefix.HeaderText = "Prefix";
            this.colPrefix.Name = "colPrefix";
            this.colPrefix.Width = 70;
            // 
            // colSuffix
            // 
            this.colSuffix.HeaderText = "Suffix";
            this.colSuffix.Name = "colSuffix";
            this.colSuffix.Width = 70;
            // 
            // colFolderBreak
            // 
            this.colFolderBreak.HeaderText = "Folder Break";
            this.colFolderBreak.Name = "colFolderBreak";
            this.colFolderBreak.Width = 50;
            // 
            // colHistoryEnabled
            // 
            this.colHistoryEnabled.HeaderText = "Save History";
            this.colHistoryEnabled.Name = "colHistoryEnabled";
            this.colHistoryEnabled.Width = 50;
            // 
            // colUseInPath
            // 
            this.colUseInPath.HeaderText = "Use in Path";
            this.colUseInPath.Name = "colUseInPath";
            this.colUseInPath.Width = 50;
            // 
            // colLocked
            // 
            this.colLocked.HeaderText = "Locked";
            this.colLocked.Name = "colLocked";
            this.colLocked.Width = 50;
            // 
            // colCannotBeEmpty
            // 
            this.colCannotBeEmpty.HeaderText = "Cannot Be Empty";
            this.colCannotBeEmpty.Name = "colCannotBeEmpty";
            this.colCannotBeEmpty.Width = 50;
            // 
            // btnParamAdd
            // 
            this.btnParamAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParamAdd.Location = new System.Drawing.Point(6, 338);
            this.btnParamAdd.Name = "btnParamAdd";
            this.btnParamAdd.Size = new System.Drawing.Size(75, 23);
            this.btnParamAdd.TabIndex = 1;
            this.btnParamAdd.Text = "Add";
            this.btnParamAdd.UseVisualStyleBackColor = true;
            this.btnParamAdd.Click += new System.EventHandler(this.btnParamAdd_Click);
            // 
            // btnParamRemove
            // 
            this.btnParamRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParamRemove.Location = new System.Drawing.Point(87, 338);
            this.btnParamRemove.Name = "btnParamRemove";
            this.btnParamRemove.Size = new System.Drawing.Size(75, 23);
            this.btnParamRemove.TabIndex = 2;
            this.btnParamRemove.Text = "Remove";
            this.btnParamRemove.UseVisualStyleBackColor = true;
            this.btnParamRemove.Click += new System.EventHandler(this.btnParamRemove_Click);
            // 
            // btnParamMoveUp
            // 
            this.btnParamMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParamMoveUp.Location = new System.Drawing.Point(168, 338);
            this.btnParamMoveUp.Name = "btnParamMoveUp";
            this.btnParamMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btnParamMoveUp.TabIndex = 3;
            this.btnParamMoveUp.Text = "Move Up";
            this.btnParamMoveUp.UseVisualStyleBackColor = true;
            this.btnParamMoveUp.Click += new System.EventHandler(this.btnParamMove_Click);
            // 
            // btnParamMoveDown
            // 
            this.btnParamMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParamMoveDown.Location = new System.Drawing.Point(249, 338);
            this.btnParamMoveDown.Name = "btnParamMoveDown";
            this.btnParamMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btnParamMoveDown.TabIndex = 4;
            this.btnParamMoveDown.Text = "Move Down";
            this.btnParamMoveDown.UseVisualStyleBackColor = true;
            this.btnParamMoveDown.Click += new System.EventHandler(this.btnParamMove_Click);
            // 
            // frmOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 420);
            this.Controls.Add(this.tabOptions);
            this.Name = "frmOptions";
            this.Text = "Preferences";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOptions_FormClosed);
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.tabOptions.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabOptions;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.Label lblTemplateDirectory;
        private System.Windows.Forms.TextBox txtTemplateDirectory;
        private System.Windows.Forms.Button btnTemplateDirectory;
        private System.Windows.Forms.CheckBox chkUsesFixedLocation;
        private System.Windows.Forms.TextBox txtProjectDirectory;
        private System.Windows.Forms.Button btnProjectDirectory;
        private System.Windows.Forms.Label lblSeparatorChar;
        private System.Windows.Forms.TextBox txtSeparatorChar;
        private System.Windows.Forms.CheckBox chkStrictNaming;
        private System.Windows.Forms.Label lblDateFormat;
        private System.Windows.Forms.TextBox txtDateFormat;
        private System.Windows.Forms.CheckBox chkRenameTemplateFiles;
        private System.Windows.Forms.CheckBox chkShowRecentProjects;
        private System.Windows.Forms.TabPage tabParameters;
        private System.Windows.Forms.DataGridView dgvParameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDefaultVal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrefix;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSuffix;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colFolderBreak;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colHistoryEnabled;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUseInPath;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colLocked;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCannotBeEmpty;
        private System.Windows.Forms.Button btnParamAdd;
        private System.Windows.Forms.Button btnParamRemove;
        private System.Windows.Forms.Button btnParamMoveUp;
        private System.Windows.Forms.Button btnParamMoveDown;
    }
}
