namespace PageGen
{
    partial class publishPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(publishPage));
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("index.html");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("WebRoot", new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnIwantto = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnPublishselected = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGenerateAll = new System.Windows.Forms.ToolStripMenuItem();
            this.generateModifiedItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateNewItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageTemplatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnUploadPages = new System.Windows.Forms.ToolStripMenuItem();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnUploadPagesToWeb = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnEditPrivacy = new System.Windows.Forms.Button();
            this.btnEditAbout = new System.Windows.Forms.Button();
            this.btnEditTemplate = new System.Windows.Forms.Button();
            this.chkSkipEmpty = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.txtLimit = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCols = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkSitemap = new System.Windows.Forms.CheckBox();
            this.chkPrivacy = new System.Windows.Forms.CheckBox();
            this.chkAbout = new System.Windows.Forms.CheckBox();
            this.trvPageTree = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.previewInBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progress = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtTemplate = new System.Windows.Forms.RichTextBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.txtCatalogT = new System.Windows.Forms.RichTextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnIwantto,
            this.btnHelp,
            this.btnUploadPagesToWeb});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1159, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnIwantto
            // 
            this.btnIwantto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPublishselected,
            this.btnGenerateAll,
            this.generateModifiedItemsToolStripMenuItem,
            this.generateNewItemsToolStripMenuItem,
            this.manageTemplatesToolStripMenuItem,
            this.btnUploadPages});
            this.btnIwantto.Enabled = false;
            this.btnIwantto.Image = ((System.Drawing.Image)(resources.GetObject("btnIwantto.Image")));
            this.btnIwantto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnIwantto.Name = "btnIwantto";
            this.btnIwantto.Size = new System.Drawing.Size(92, 22);
            this.btnIwantto.Text = "I want to...";
            this.btnIwantto.Click += new System.EventHandler(this.btnIwantto_Click);
            // 
            // btnPublishselected
            // 
            this.btnPublishselected.Name = "btnPublishselected";
            this.btnPublishselected.Size = new System.Drawing.Size(260, 22);
            this.btnPublishselected.Text = "Genereate Selected Page";
            this.btnPublishselected.Click += new System.EventHandler(this.publishSelectedItemToolStripMenuItem_Click);
            // 
            // btnGenerateAll
            // 
            this.btnGenerateAll.Name = "btnGenerateAll";
            this.btnGenerateAll.Size = new System.Drawing.Size(260, 22);
            this.btnGenerateAll.Text = "Generate All Pages";
            this.btnGenerateAll.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // generateModifiedItemsToolStripMenuItem
            // 
            this.generateModifiedItemsToolStripMenuItem.Name = "generateModifiedItemsToolStripMenuItem";
            this.generateModifiedItemsToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.generateModifiedItemsToolStripMenuItem.Text = "Generate Modified Items";
            // 
            // generateNewItemsToolStripMenuItem
            // 
            this.generateNewItemsToolStripMenuItem.Name = "generateNewItemsToolStripMenuItem";
            this.generateNewItemsToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.generateNewItemsToolStripMenuItem.Text = "Generate New Items";
            this.generateNewItemsToolStripMenuItem.Click += new System.EventHandler(this.generateNewItemsToolStripMenuItem_Click);
            // 
            // manageTemplatesToolStripMenuItem
            // 
            this.manageTemplatesToolStripMenuItem.Name = "manageTemplatesToolStripMenuItem";
            this.manageTemplatesToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.manageTemplatesToolStripMenuItem.Text = "Manage Templates";
            // 
            // btnUploadPages
            // 
            this.btnUploadPages.Name = "btnUploadPages";
            this.btnUploadPages.Size = new System.Drawing.Size(260, 22);
            this.btnUploadPages.Text = "Upload Generated Pages to WebSite";
            this.btnUploadPages.Click += new System.EventHandler(this.btnUploadPages_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(48, 22);
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnUploadPagesToWeb
            // 
            this.btnUploadPagesToWeb.Enabled = false;
            this.btnUploadPagesToWeb.Image = ((System.Drawing.Image)(resources.GetObject("btnUploadPagesToWeb.Image")));
            this.btnUploadPagesToWeb.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUploadPagesToWeb.Name = "btnUploadPagesToWeb";
            this.btnUploadPagesToWeb.Size = new System.Drawing.Size(202, 22);
            this.btnUploadPagesToWeb.Text = "Upload Generated Pages to WebSite";
            this.btnUploadPagesToWeb.ToolTipText = "Upload generated pages to website.";
            this.btnUploadPagesToWeb.Click += new System.EventHandler(this.btnUploadPagesToWeb_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnEditPrivacy);
            this.groupBox1.Controls.Add(this.btnEditAbout);
            this.groupBox1.Controls.Add(this.btnEditTemplate);
            this.groupBox1.Controls.Add(this.chkSkipEmpty);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.txtLimit);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtCols);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.chkSitemap);
            this.groupBox1.Controls.Add(this.chkPrivacy);
            this.groupBox1.Controls.Add(this.chkAbout);
            this.groupBox1.Location = new System.Drawing.Point(956, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(199, 386);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Page Generation Options";
            // 
            // btnEditPrivacy
            // 
            this.btnEditPrivacy.Enabled = false;
            this.btnEditPrivacy.Location = new System.Drawing.Point(18, 294);
            this.btnEditPrivacy.Name = "btnEditPrivacy";
            this.btnEditPrivacy.Size = new System.Drawing.Size(169, 23);
            this.btnEditPrivacy.TabIndex = 13;
            this.btnEditPrivacy.Text = "Edit Privacy Policy";
            this.btnEditPrivacy.UseVisualStyleBackColor = true;
            // 
            // btnEditAbout
            // 
            this.btnEditAbout.Enabled = false;
            this.btnEditAbout.Location = new System.Drawing.Point(18, 233);
            this.btnEditAbout.Name = "btnEditAbout";
            this.btnEditAbout.Size = new System.Drawing.Size(169, 23);
            this.btnEditAbout.TabIndex = 12;
            this.btnEditAbout.Text = "Edit About Page";
            this.btnEditAbout.UseVisualStyleBackColor = true;
            // 
            // btnEditTemplate
            // 
            this.btnEditTemplate.Enabled = false;
            this.btnEditTemplate.Location = new System.Drawing.Point(18, 158);
            this.btnEditTemplate.Name = "btnEditTemplate";
            this.btnEditTemplate.Size = new System.Drawing.Size(169, 23);
            this.btnEditTemplate.TabIndex = 10;
            this.btnEditTemplate.Text = "Edit Template";
            this.btnEditTemplate.UseVisualStyleBackColor = true;
            this.btnEditTemplate.Click += new System.EventHandler(this.btnEditTemplate_Click);
            // 
            // chkSkipEmpty
            // 
            this.chkSkipEmpty.AutoSize = true;
            this.chkSkipEmpty.Checked = true;
            this.chkSkipEmpty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSkipEmpty.Enabled = false;
            this.chkSkipEmpty.Location = new System.Drawing.Point(18, 87);
            this.chkSkipEmpty.Name = "chkSkipEmpty";
            this.chkSkipEmpty.Size = new System.Drawing.Size(142, 17);
            this.chkSkipEmpty.TabIndex = 9;
            this.chkSkipEmpty.Text = "Skip Empty Departments";
            this.chkSkipEmpty.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Location = new System.Drawing.Point(15, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Template Styles";
            // 
            // comboBox1
            // 
            this.comboBox1.Enabled = false;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(18, 131);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(169, 21);
            this.comboBox1.TabIndex = 7;
            // 
            // txtLimit
            // 
            this.txtLimit.Location = new System.Drawing.Point(115, 50);
            this.txtLimit.Name = "txtLimit";
            this.txtLimit.Size = new System.Drawing.Size(23, 20);
            this.txtLimit.TabIndex = 6;
            this.txtLimit.Text = "8";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Items / Page";
            // 
            // txtCols
            // 
            this.txtCols.Location = new System.Drawing.Point(115, 24);
            this.txtCols.Name = "txtCols";
            this.txtCols.Size = new System.Drawing.Size(23, 20);
            this.txtCols.TabIndex = 4;
            this.txtCols.Text = "2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Columns / Page";
            // 
            // chkSitemap
            // 
            this.chkSitemap.AutoSize = true;
            this.chkSitemap.Enabled = false;
            this.chkSitemap.Location = new System.Drawing.Point(18, 332);
            this.chkSitemap.Name = "chkSitemap";
            this.chkSitemap.Size = new System.Drawing.Size(139, 17);
            this.chkSitemap.TabIndex = 2;
            this.chkSitemap.Text = "Generate Sitemap Page";
            this.chkSitemap.UseVisualStyleBackColor = true;
            this.chkSitemap.CheckedChanged += new System.EventHandler(this.chkSitemap_CheckedChanged);
            // 
            // chkPrivacy
            // 
            this.chkPrivacy.AutoSize = true;
            this.chkPrivacy.Enabled = false;
            this.chkPrivacy.Location = new System.Drawing.Point(18, 271);
            this.chkPrivacy.Name = "chkPrivacy";
            this.chkPrivacy.Size = new System.Drawing.Size(167, 17);
            this.chkPrivacy.TabIndex = 1;
            this.chkPrivacy.Text = "Generate Privacy Policy Page";
            this.chkPrivacy.UseVisualStyleBackColor = true;
            this.chkPrivacy.CheckedChanged += new System.EventHandler(this.chkPrivacy_CheckedChanged);
            // 
            // chkAbout
            // 
            this.chkAbout.AutoSize = true;
            this.chkAbout.Enabled = false;
            this.chkAbout.Location = new System.Drawing.Point(18, 210);
            this.chkAbout.Name = "chkAbout";
            this.chkAbout.Size = new System.Drawing.Size(129, 17);
            this.chkAbout.TabIndex = 0;
            this.chkAbout.Text = "Generate About Page";
            this.chkAbout.UseVisualStyleBackColor = true;
            this.chkAbout.CheckedChanged += new System.EventHandler(this.chkAbout_CheckedChanged);
            // 
            // trvPageTree
            // 
            this.trvPageTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.trvPageTree.Location = new System.Drawing.Point(12, 50);
            this.trvPageTree.Name = "trvPageTree";
            treeNode2.Name = "indexNode";
            treeNode2.Text = "index.html";
            treeNode3.Name = "rootNode";
            treeNode3.Text = "WebRoot";
            this.trvPageTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3});
            this.trvPageTree.Size = new System.Drawing.Size(256, 381);
            this.trvPageTree.TabIndex = 15;
            this.trvPageTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.trvPageTree_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previewInBrowserToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(177, 26);
            // 
            // previewInBrowserToolStripMenuItem
            // 
            this.previewInBrowserToolStripMenuItem.Name = "previewInBrowserToolStripMenuItem";
            this.previewInBrowserToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.previewInBrowserToolStripMenuItem.Text = "Preview in Browser";
            this.previewInBrowserToolStripMenuItem.Click += new System.EventHandler(this.previewInBrowserToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Site Pages";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progress,
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 448);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1159, 22);
            this.statusStrip1.TabIndex = 17;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progress
            // 
            this.progress.Margin = new System.Windows.Forms.Padding(11, 3, 1, 3);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(150, 16);
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(94, 17);
            this.lblStatus.Text = "Current Task: Idle";
            // 
            // txtTemplate
            // 
            this.txtTemplate.Location = new System.Drawing.Point(484, 52);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(447, 161);
            this.txtTemplate.TabIndex = 19;
            this.txtTemplate.Text = resources.GetString("txtTemplate.Text");
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(989, 63);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(100, 96);
            this.richTextBox1.TabIndex = 22;
            this.richTextBox1.Text = "";
            this.richTextBox1.Visible = false;
            // 
            // txtCatalogT
            // 
            this.txtCatalogT.Location = new System.Drawing.Point(484, 231);
            this.txtCatalogT.Name = "txtCatalogT";
            this.txtCatalogT.Size = new System.Drawing.Size(447, 161);
            this.txtCatalogT.TabIndex = 23;
            this.txtCatalogT.Text = resources.GetString("txtCatalogT.Text");
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(291, 58);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(162, 346);
            this.textBox1.TabIndex = 24;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // publishPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1159, 470);
            this.Controls.Add(this.txtCatalogT);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.txtTemplate);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trvPageTree);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "publishPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Publish Static Store Pages";
            this.Load += new System.EventHandler(this.publishPage_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.BackgroundWorker bworker;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton btnIwantto;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkPrivacy;
        private System.Windows.Forms.CheckBox chkAbout;
        private System.Windows.Forms.CheckBox chkSitemap;
        private System.Windows.Forms.TreeView trvPageTree;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLimit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCols;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar progress;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.RichTextBox txtTemplate;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem previewInBrowserToolStripMenuItem;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ToolStripMenuItem btnGenerateAll;
        private System.Windows.Forms.RichTextBox txtCatalogT;
        private System.Windows.Forms.ToolStripMenuItem btnPublishselected;
        private System.Windows.Forms.ToolStripMenuItem generateModifiedItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateNewItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageTemplatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnUploadPages;
        private System.Windows.Forms.CheckBox chkSkipEmpty;
        private System.Windows.Forms.Button btnEditPrivacy;
        private System.Windows.Forms.Button btnEditAbout;
        private System.Windows.Forms.Button btnEditTemplate;
        private System.Windows.Forms.ToolStripButton btnUploadPagesToWeb;
        private System.Windows.Forms.TextBox textBox1;



    }
}
