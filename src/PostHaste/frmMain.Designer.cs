namespace PostHaste
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabProject = new System.Windows.Forms.TabPage();
            this.webFilenamePreview = new System.Windows.Forms.WebBrowser();
            this.label1 = new System.Windows.Forms.Label();
            this.cboProjectTemplateSelector = new System.Windows.Forms.ComboBox();
            this.lblProjectTemplate = new System.Windows.Forms.Label();
            this.btnCreate = new System.Windows.Forms.Button();
            this.dgvProject = new System.Windows.Forms.DataGridView();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabTemplate = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lstTemplates = new System.Windows.Forms.ListView();
            this.cxtTemplate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.duplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAsDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showInExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ilTemplateIcons = new System.Windows.Forms.ImageList(this.components);
            this.btnTemplateRemove = new System.Windows.Forms.Button();
            this.btnTemplateAdd = new System.Windows.Forms.Button();
            this.btnFileRemove = new System.Windows.Forms.Button();
            this.tvTemplateBrowser = new System.Windows.Forms.TreeView();
            this.ilTemplateFileImages = new System.Windows.Forms.ImageList(this.components);
            this.btnFileAdd = new System.Windows.Forms.Button();
            this.cxtFileAddContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFileAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImportFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportFolderStructure = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentProjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kioskModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDefaultTemplatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postHasteResourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportABugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.suggestAFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gatherLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAllSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ralleNiaSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl.SuspendLayout();
            this.tabProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).BeginInit();
            this.tabTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.cxtTemplate.SuspendLayout();
            this.cxtFileAddContext.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabProject);
            this.tabControl.Controls.Add(this.tabTemplate);
            this.tabControl.Location = new System.Drawing.Point(12, 32);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(607, 432);
            this.tabControl.TabIndex = 0;
            // 
            // tabProject
            // 
            this.tabProject.Controls.Add(this.webFilenamePreview);
            this.tabProject.Controls.Add(this.label1);
            this.tabProject.Controls.Add(this.cboProjectTemplateSelector);
            this.tabProject.Controls.Add(this.lblProjectTemplate);
            this.tabProject.Controls.Add(this.btnCreate);
            this.tabProject.Controls.Add(this.dgvProject);
            this.tabProject.Location = new System.Drawing.Point(4, 22);
            this.tabProject.Name = "tabProject";
            this.tabProject.Padding = new System.Windows.Forms.Padding(3);
            this.tabProject.Size = new System.Drawing.Size(599, 406);
            this.tabProject.TabIndex = 0;
            this.tabProject.Text = "New Project";
            this.tabProject.UseVisualStyleBackColor = true;
            // 
            // webFilenamePreview
            // 
            this.webFilenamePreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webFilenamePreview.IsWebBrowserContextMenuEnabled = false;
            this.webFilenamePreview.Location = new System.Drawing.Point(96, 346);
            this.webFilenamePreview.MinimumSize = new System.Drawing.Size(20, 20);
            this.webFilenamePreview.Name = "webFilenamePreview";
            this.webFilenamePreview.ScriptErrorsSuppressed = true;
            this.webFilenamePreview.Size = new System.Drawing.Size(497, 20);
            this.webFilenamePreview.TabIndex = 6;
            this.webFilenamePreview.TabStop = false;
            this.webFilenamePreview.WebBrowserShortcutsEnabled = false;
            this.webFilenamePreview.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webFilenamePreview_DocumentCompleted);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 347);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Filename Preview:";
            // 
            // cboProjectTemplateSelector
            // 
            this.cboProjectTemplateSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProjectTemplateSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProjectTemplateSelector.FormattingEnabled = true;
            this.cboProjectTemplateSelector.Location = new System.Drawing.Point(67, 6);
            this.cboProjectTemplateSelector.Name = "cboProjectTemplateSelector";
            this.cboProjectTemplateSelector.Size = new System.Drawing.Size(526, 21);
            this.cboProjectTemplateSelector.TabIndex = 3;
            this.cboProjectTemplateSelector.SelectedIndexChanged += new System.EventHandler(this.cboProjectTemplateSelector_SelectedIndexChanged);
            // 
            // lblProjectTemplate
            // 
            this.lblProjectTemplate.AutoSize = true;
            this.lblProjectTemplate.Location = new System.Drawing.Point(7, 8);
            this.lblProjectTemplate.Name = "lblProjectTemplate";
            this.lblProjectTemplate.Size = new System.Drawing.Size(54, 13);
            this.lblProjectTemplate.TabIndex = 2;
            this.lblProjectTemplate.Text = "Template:";
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCreate.Location = new System.Drawing.Point(253, 373);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(104, 23);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "Create Project";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // dgvProject
            // 
            this.dgvProject.AllowUserToAddRows = false;
            this.dgvProject.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.dgvProject.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProject.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProject.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProject.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.name,
            this.val});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProject.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProject.Location = new System.Drawing.Point(6, 33);
            this.dgvProject.Name = "dgvProject";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProject.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvProject.Size = new System.Drawing.Size(587, 307);
            this.dgvProject.TabIndex = 0;
            this.dgvProject.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProject_CellValidated);
            this.dgvProject.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvProject_CellValidating);
            this.dgvProject.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProject_CellValueChanged);
            this.dgvProject.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvProject_EditingControlShowing);
            this.dgvProject.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvProject_KeyUp);
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.name.HeaderText = "Parameter Name";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            // 
            // val
            // 
            this.val.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.val.HeaderText = "Value";
            this.val.Name = "val";
            // 
            // tabTemplate
            // 
            this.tabTemplate.Controls.Add(this.splitContainer1);
            this.tabTemplate.Location = new System.Drawing.Point(4, 22);
            this.tabTemplate.Name = "tabTemplate";
            this.tabTemplate.Padding = new System.Windows.Forms.Padding(3);
            this.tabTemplate.Size = new System.Drawing.Size(599, 406);
            this.tabTemplate.TabIndex = 1;
            this.tabTemplate.Text = "Templates";
            this.tabTemplate.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(3, 6);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lstTemplates);
            this.splitContainer1.Panel1.Controls.Add(this.btnTemplateRemove);
            this.splitContainer1.Panel1.Controls.Add(this.btnTemplateAdd);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnFileRemove);
            this.splitContainer1.Panel2.Controls.Add(this.tvTemplateBrowser);
            this.splitContainer1.Panel2.Controls.Add(this.btnFileAdd);
            this.splitContainer1.Size = new System.Drawing.Size(590, 394);
            this.splitContainer1.SplitterDistance = 196;
            this.splitContainer1.TabIndex = 0;
            // 
            // lstTemplates
            // 
            this.lstTemplates.AllowDrop = true;
            this.lstTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTemplates.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lstTemplates.ContextMenuStrip = this.cxtTemplate;
            this.lstTemplates.FullRowSelect = true;
            this.lstTemplates.HideSelection = false;
            this.lstTemplates.LabelEdit = true;
            this.lstTemplates.Location = new System.Drawing.Point(3, 3);
            this.lstTemplates.MultiSelect = false;
            this.lstTemplates.Name = "lstTemplates";
            this.lstTemplates.ShowGroups = false;
            this.lstTemplates.Size = new System.Drawing.Size(190, 359);
            this.lstTemplates.SmallImageList = this.ilTemplateIcons;
            this.lstTemplates.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstTemplates.TabIndex = 1;
            this.lstTemplates.UseCompatibleStateImageBehavior = false;
            this.lstTemplates.View = System.Windows.Forms.View.List;
            this.lstTemplates.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstTemplates_AfterLabelEdit);
            this.lstTemplates.SelectedIndexChanged += new System.EventHandler(this.lstTemplates_SelectedIndexChanged);
            this.lstTemplates.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstTemplates_DragDrop);
            this.lstTemplates.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstTemplates_DragEnter);
            // 
            // cxtTemplate
            // 
            this.cxtTemplate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.duplicateToolStripMenuItem,
            this.setAsDefaultToolStripMenuItem,
            this.showInExplorerToolStripMenuItem});
            this.cxtTemplate.Name = "cxtTemplate";
            this.cxtTemplate.Size = new System.Drawing.Size(162, 70);
            this.cxtTemplate.Opening += new System.ComponentModel.CancelEventHandler(this.cxtTemplate_Opening);
            // 
            // duplicateToolStripMenuItem
            // 
            this.duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
            this.duplicateToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.duplicateToolStripMenuItem.Text = "&Duplicate";
            this.duplicateToolStripMenuItem.Click += new System.EventHandler(this.duplicateToolStripMenuItem_Click);
            // 
            // setAsDefaultToolStripMenuItem
            // 
            this.setAsDefaultToolStripMenuItem.Name = "setAsDefaultToolStripMenuItem";
            this.setAsDefaultToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.setAsDefaultToolStripMenuItem.Text = "Set as &Default";
            this.setAsDefaultToolStripMenuItem.Click += new System.EventHandler(this.setAsDefaultToolStripMenuItem_Click);
            // 
            // showInExplorerToolStripMenuItem
            // 
            this.showInExplorerToolStripMenuItem.Name = "showInExplorerToolStripMenuItem";
            this.showInExplorerToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.showInExplorerToolStripMenuItem.Text = "Show in &Explorer";
            this.showInExplorerToolStripMenuItem.Click += new System.EventHandler(this.showInExplorerToolStripMenuItem_Click);
            // 
            // ilTemplateIcons
            // 
            this.ilTemplateIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTemplateIcons.ImageStream")));
            this.ilTemplateIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTemplateIcons.Images.SetKeyName(0, "PHT-icon.png");
            this.ilTemplateIcons.Images.SetKeyName(1, "star.png");
            // 
            // btnTemplateRemove
            // 
            this.btnTemplateRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTemplateRemove.Location = new System.Drawing.Point(63, 368);
            this.btnTemplateRemove.Name = "btnTemplateRemove";
            this.btnTemplateRemove.Size = new System.Drawing.Size(56, 23);
            this.btnTemplateRemove.TabIndex = 2;
            this.btnTemplateRemove.Text = "Remove";
            this.btnTemplateRemove.UseVisualStyleBackColor = true;
            this.btnTemplateRemove.Click += new System.EventHandler(this.btnTemplateRemove_Click);
            // 
            // btnTemplateAdd
            // 
            this.btnTemplateAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTemplateAdd.Location = new System.Drawing.Point(3, 368);
            this.btnTemplateAdd.Name = "btnTemplateAdd";
            this.btnTemplateAdd.Size = new System.Drawing.Size(56, 23);
            this.btnTemplateAdd.TabIndex = 1;
            this.btnTemplateAdd.Text = "Add";
            this.btnTemplateAdd.UseVisualStyleBackColor = true;
            this.btnTemplateAdd.Click += new System.EventHandler(this.btnTemplateAdd_Click);
            // 
            // btnFileRemove
            // 
            this.btnFileRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFileRemove.Location = new System.Drawing.Point(63, 368);
            this.btnFileRemove.Name = "btnFileRemove";
            this.btnFileRemove.Size = new System.Drawing.Size(56, 23);
            this.btnFileRemove.TabIndex = 4;
            this.btnFileRemove.Text = "Remove";
            this.btnFileRemove.UseVisualStyleBackColor = true;
            this.btnFileRemove.Click += new System.EventHandler(this.btnFileRemove_Click);
            // 
            // tvTemplateBrowser
            // 
            this.tvTemplateBrowser.AllowDrop = true;
            this.tvTemplateBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvTemplateBrowser.ImageIndex = 0;
            this.tvTemplateBrowser.ImageList = this.ilTemplateFileImages;
            this.tvTemplateBrowser.LabelEdit = true;
            this.tvTemplateBrowser.Location = new System.Drawing.Point(3, 3);
            this.tvTemplateBrowser.Name = "tvTemplateBrowser";
            this.tvTemplateBrowser.SelectedImageIndex = 0;
            this.tvTemplateBrowser.Size = new System.Drawing.Size(384, 362);
            this.tvTemplateBrowser.TabIndex = 0;
            this.tvTemplateBrowser.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvTemplateBrowser_AfterLabelEdit);
            this.tvTemplateBrowser.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvTemplateBrowser_ItemDrag);
            this.tvTemplateBrowser.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvTemplateBrowser_DragDrop);
            this.tvTemplateBrowser.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvTemplateBrowser_DragEnter);
            this.tvTemplateBrowser.DragOver += new System.Windows.Forms.DragEventHandler(this.tvTemplateBrowser_DragOver);
            // 
            // ilTemplateFileImages
            // 
            this.ilTemplateFileImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilTemplateFileImages.ImageSize = new System.Drawing.Size(16, 16);
            this.ilTemplateFileImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnFileAdd
            // 
            this.btnFileAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFileAdd.ContextMenuStrip = this.cxtFileAddContext;
            this.btnFileAdd.Location = new System.Drawing.Point(3, 368);
            this.btnFileAdd.Name = "btnFileAdd";
            this.btnFileAdd.Size = new System.Drawing.Size(56, 23);
            this.btnFileAdd.TabIndex = 3;
            this.btnFileAdd.Text = "Add";
            this.btnFileAdd.UseVisualStyleBackColor = true;
            this.btnFileAdd.Click += new System.EventHandler(this.btnFileAdd_Click);
            // 
            // cxtFileAddContext
            // 
            this.cxtFileAddContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileAddFolder,
            this.toolStripMenuItem1,
            this.mnuImportFiles,
            this.mnuImportFolderStructure});
            this.cxtFileAddContext.Name = "contextMenuStrip1";
            this.cxtFileAddContext.Size = new System.Drawing.Size(207, 76);
            this.cxtFileAddContext.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cxtFileAddContext_ItemClicked);
            // 
            // mnuFileAddFolder
            // 
            this.mnuFileAddFolder.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileAddFolder.Image")));
            this.mnuFileAddFolder.Name = "mnuFileAddFolder";
            this.mnuFileAddFolder.Size = new System.Drawing.Size(206, 22);
            this.mnuFileAddFolder.Text = "New Folder";
            this.mnuFileAddFolder.Click += new System.EventHandler(this.mnuFileAddFolder_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(203, 6);
            // 
            // mnuImportFiles
            // 
            this.mnuImportFiles.Name = "mnuImportFiles";
            this.mnuImportFiles.Size = new System.Drawing.Size(206, 22);
            this.mnuImportFiles.Text = "Import Files...";
            this.mnuImportFiles.Click += new System.EventHandler(this.mnuImportFiles_Click);
            // 
            // mnuImportFolderStructure
            // 
            this.mnuImportFolderStructure.Name = "mnuImportFolderStructure";
            this.mnuImportFolderStructure.Size = new System.Drawing.Size(206, 22);
            this.mnuImportFolderStructure.Text = "Import Folder Structure...";
            this.mnuImportFolderStructure.Click += new System.EventHandler(this.importFolderStructureToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(631, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recentProjectsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // recentProjectsToolStripMenuItem
            // 
            this.recentProjectsToolStripMenuItem.Name = "recentProjectsToolStripMenuItem";
            this.recentProjectsToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.recentProjectsToolStripMenuItem.Text = "Recent Projects";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(152, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.preferencesToolStripMenuItem.Text = "&Preferences...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kioskModeToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // kioskModeToolStripMenuItem
            // 
            this.kioskModeToolStripMenuItem.Name = "kioskModeToolStripMenuItem";
            this.kioskModeToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.kioskModeToolStripMenuItem.Text = "&Kiosk Mode";
            this.kioskModeToolStripMenuItem.Click += new System.EventHandler(this.kioskModeToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearHistoryToolStripMenuItem,
            this.restoreDefaultTemplatesToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // clearHistoryToolStripMenuItem
            // 
            this.clearHistoryToolStripMenuItem.Name = "clearHistoryToolStripMenuItem";
            this.clearHistoryToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.clearHistoryToolStripMenuItem.Text = "Clear &History";
            this.clearHistoryToolStripMenuItem.Click += new System.EventHandler(this.clearHistoryToolStripMenuItem_Click);
            // 
            // restoreDefaultTemplatesToolStripMenuItem
            // 
            this.restoreDefaultTemplatesToolStripMenuItem.Name = "restoreDefaultTemplatesToolStripMenuItem";
            this.restoreDefaultTemplatesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.restoreDefaultTemplatesToolStripMenuItem.Text = "&Restore Default Templates...";
            this.restoreDefaultTemplatesToolStripMenuItem.Click += new System.EventHandler(this.restoreDefaultTemplatesToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userManualToolStripMenuItem,
            this.postHasteResourcesToolStripMenuItem,
            this.reportABugToolStripMenuItem,
            this.suggestAFeatureToolStripMenuItem,
            this.troubleshootingToolStripMenuItem,
            this.toolStripMenuItem2,
            this.checkForUpdatesToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.ralleNiaSiteToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // userManualToolStripMenuItem
            // 
            this.userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
            this.userManualToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.userManualToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.userManualToolStripMenuItem.Text = "User Manual";
            this.userManualToolStripMenuItem.Click += new System.EventHandler(this.userManualToolStripMenuItem_Click);
            // 
            // postHasteResourcesToolStripMenuItem
            // 
            this.postHasteResourcesToolStripMenuItem.Name = "postHasteResourcesToolStripMenuItem";
            this.postHasteResourcesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.postHasteResourcesToolStripMenuItem.Text = "Post Haste Resources";
            this.postHasteResourcesToolStripMenuItem.Click += new System.EventHandler(this.postHasteResourcesToolStripMenuItem_Click);
            // 
            // reportABugToolStripMenuItem
            // 
            this.reportABugToolStripMenuItem.Name = "reportABugToolStripMenuItem";
            this.reportABugToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.reportABugToolStripMenuItem.Text = "Report a Bug";
            this.reportABugToolStripMenuItem.Click += new System.EventHandler(this.reportABugToolStripMenuItem_Click);
            // 
            // suggestAFeatureToolStripMenuItem
            // 
            this.suggestAFeatureToolStripMenuItem.Name = "suggestAFeatureToolStripMenuItem";
            this.suggestAFeatureToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.suggestAFeatureToolStripMenuItem.Text = "Suggest a Feature";
            this.suggestAFeatureToolStripMenuItem.Click += new System.EventHandler(this.suggestAFeatureToolStripMenuItem_Click);
            // 
            // troubleshootingToolStripMenuItem
            // 
            this.troubleshootingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewLogToolStripMenuItem,
            this.gatherLogsToolStripMenuItem,
            this.resetAllSettingsToolStripMenuItem});
            this.troubleshootingToolStripMenuItem.Name = "troubleshootingToolStripMenuItem";
            this.troubleshootingToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.troubleshootingToolStripMenuItem.Text = "&Troubleshooting";
            // 
            // viewLogToolStripMenuItem
            // 
            this.viewLogToolStripMenuItem.Name = "viewLogToolStripMenuItem";
            this.viewLogToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.viewLogToolStripMenuItem.Text = "View Log";
            this.viewLogToolStripMenuItem.Click += new System.EventHandler(this.viewLogToolStripMenuItem_Click);
            // 
            // gatherLogsToolStripMenuItem
            // 
            this.gatherLogsToolStripMenuItem.Name = "gatherLogsToolStripMenuItem";
            this.gatherLogsToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.gatherLogsToolStripMenuItem.Text = "Gather Logs";
            this.gatherLogsToolStripMenuItem.Click += new System.EventHandler(this.gatherLogsToolStripMenuItem_Click);
            // 
            // resetAllSettingsToolStripMenuItem
            // 
            this.resetAllSettingsToolStripMenuItem.Name = "resetAllSettingsToolStripMenuItem";
            this.resetAllSettingsToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.resetAllSettingsToolStripMenuItem.Text = "&Reset All Settings...";
            this.resetAllSettingsToolStripMenuItem.Click += new System.EventHandler(this.resetAllSettingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(183, 6);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates...";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.aboutToolStripMenuItem.Text = "About Post Haste...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // ralleNiaSiteToolStripMenuItem
            // 
            this.ralleNiaSiteToolStripMenuItem.Name = "ralleNiaSiteToolStripMenuItem";
            this.ralleNiaSiteToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.ralleNiaSiteToolStripMenuItem.Text = "RalleNia Site";
            this.ralleNiaSiteToolStripMenuItem.Click += new System.EventHandler(this.ralleNiaSiteToolStripMenuItem_Click);
            // 
            // frmMain
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 476);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "Post Haste";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.tabControl.ResumeLayout(false);
            this.tabProject.ResumeLayout(false);
            this.tabProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).EndInit();
            this.tabTemplate.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.cxtTemplate.ResumeLayout(false);
            this.cxtFileAddContext.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabProject;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.DataGridView dgvProject;
        private System.Windows.Forms.TabPage tabTemplate;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn val;
        private System.Windows.Forms.Label lblProjectTemplate;
        private System.Windows.Forms.ComboBox cboProjectTemplateSelector;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvTemplateBrowser;
        private System.Windows.Forms.ImageList ilTemplateFileImages;
        private System.Windows.Forms.Button btnTemplateAdd;
        private System.Windows.Forms.Button btnTemplateRemove;
        private System.Windows.Forms.ListView lstTemplates;
        private System.Windows.Forms.Button btnFileRemove;
        private System.Windows.Forms.Button btnFileAdd;
        private System.Windows.Forms.ContextMenuStrip cxtFileAddContext;
        private System.Windows.Forms.ToolStripMenuItem mnuFileAddFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuImportFiles;
        private System.Windows.Forms.ToolStripMenuItem mnuImportFolderStructure;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem troubleshootingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetAllSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem suggestAFeatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportABugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gatherLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreDefaultTemplatesToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cxtTemplate;
        private System.Windows.Forms.ToolStripMenuItem duplicateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showInExplorerToolStripMenuItem;
        private System.Windows.Forms.ImageList ilTemplateIcons;
        private System.Windows.Forms.ToolStripMenuItem setAsDefaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postHasteResourcesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ralleNiaSiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kioskModeToolStripMenuItem;
        private System.Windows.Forms.WebBrowser webFilenamePreview;
        private System.Windows.Forms.ToolStripMenuItem recentProjectsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;

    }
}
