namespace CynoTia.UI {
    partial class generatePages {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(generatePages));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.generateAllPagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnGenerateAll = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnESitemap = new System.Windows.Forms.Button();
            this.btnPSiteMap = new System.Windows.Forms.Button();
            this.btnEAbout = new System.Windows.Forms.Button();
            this.btnPAbout = new System.Windows.Forms.Button();
            this.btnETemp = new System.Windows.Forms.Button();
            this.btnPPriv = new System.Windows.Forms.Button();
            this.btnEIndex = new System.Windows.Forms.Button();
            this.btnPIndex = new System.Windows.Forms.Button();
            this.chkIndex = new System.Windows.Forms.CheckBox();
            this.chkSitemap = new System.Windows.Forms.CheckBox();
            this.chkPrivacy = new System.Windows.Forms.CheckBox();
            this.chkAbout = new System.Windows.Forms.CheckBox();
            this.radPublishAll = new System.Windows.Forms.RadioButton();
            this.cmbProductName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radPublishSpecPage = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.radPublishSpecCat = new System.Windows.Forms.RadioButton();
            this.btnCatalogEdit = new System.Windows.Forms.Button();
            this.btnCatalogExample = new System.Windows.Forms.Button();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnGetProducts = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripSeparator3,
            this.btnHelp,
            this.btnGenerateAll});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(507, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateAllPagesToolStripMenuItem});
            this.toolStripDropDownButton1.Enabled = false;
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(92, 22);
            this.toolStripDropDownButton1.Text = "I want to...";
            // 
            // generateAllPagesToolStripMenuItem
            // 
            this.generateAllPagesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("generateAllPagesToolStripMenuItem.Image")));
            this.generateAllPagesToolStripMenuItem.Name = "generateAllPagesToolStripMenuItem";
            this.generateAllPagesToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.generateAllPagesToolStripMenuItem.Text = "Generate Pages";
            this.generateAllPagesToolStripMenuItem.Click += new System.EventHandler(this.generateAllPagesToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(48, 22);
            this.btnHelp.Text = "Help";
            this.btnHelp.Visible = false;
            // 
            // btnGenerateAll
            // 
            this.btnGenerateAll.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerateAll.Image")));
            this.btnGenerateAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGenerateAll.Name = "btnGenerateAll";
            this.btnGenerateAll.Size = new System.Drawing.Size(104, 22);
            this.btnGenerateAll.Text = "Generate Pages";
            this.btnGenerateAll.Click += new System.EventHandler(this.btnGenerateAll_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnESitemap);
            this.groupBox1.Controls.Add(this.btnPSiteMap);
            this.groupBox1.Controls.Add(this.btnEAbout);
            this.groupBox1.Controls.Add(this.btnPAbout);
            this.groupBox1.Controls.Add(this.btnETemp);
            this.groupBox1.Controls.Add(this.btnPPriv);
            this.groupBox1.Controls.Add(this.btnEIndex);
            this.groupBox1.Controls.Add(this.btnPIndex);
            this.groupBox1.Controls.Add(this.chkIndex);
            this.groupBox1.Controls.Add(this.chkSitemap);
            this.groupBox1.Controls.Add(this.chkPrivacy);
            this.groupBox1.Controls.Add(this.chkAbout);
            this.groupBox1.Location = new System.Drawing.Point(284, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(213, 324);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Extra Page Generation Options";
            // 
            // btnESitemap
            // 
            this.btnESitemap.Location = new System.Drawing.Point(106, 291);
            this.btnESitemap.Name = "btnESitemap";
            this.btnESitemap.Size = new System.Drawing.Size(87, 21);
            this.btnESitemap.TabIndex = 32;
            this.btnESitemap.Text = "Edit Template";
            this.btnESitemap.UseVisualStyleBackColor = true;
            this.btnESitemap.Click += new System.EventHandler(this.btnESitemap_Click);
            // 
            // btnPSiteMap
            // 
            this.btnPSiteMap.Location = new System.Drawing.Point(13, 291);
            this.btnPSiteMap.Name = "btnPSiteMap";
            this.btnPSiteMap.Size = new System.Drawing.Size(87, 21);
            this.btnPSiteMap.TabIndex = 31;
            this.btnPSiteMap.Text = "Preview";
            this.btnPSiteMap.UseVisualStyleBackColor = true;
            this.btnPSiteMap.Click += new System.EventHandler(this.btnPSiteMap_Click);
            // 
            // btnEAbout
            // 
            this.btnEAbout.Location = new System.Drawing.Point(106, 124);
            this.btnEAbout.Name = "btnEAbout";
            this.btnEAbout.Size = new System.Drawing.Size(87, 21);
            this.btnEAbout.TabIndex = 30;
            this.btnEAbout.Text = "Edit Template";
            this.btnEAbout.UseVisualStyleBackColor = true;
            this.btnEAbout.Click += new System.EventHandler(this.btnEAbout_Click);
            // 
            // btnPAbout
            // 
            this.btnPAbout.Location = new System.Drawing.Point(13, 124);
            this.btnPAbout.Name = "btnPAbout";
            this.btnPAbout.Size = new System.Drawing.Size(87, 21);
            this.btnPAbout.TabIndex = 29;
            this.btnPAbout.Text = "Preview";
            this.btnPAbout.UseVisualStyleBackColor = true;
            this.btnPAbout.Click += new System.EventHandler(this.btnPAbout_Click);
            // 
            // btnETemp
            // 
            this.btnETemp.Location = new System.Drawing.Point(106, 202);
            this.btnETemp.Name = "btnETemp";
            this.btnETemp.Size = new System.Drawing.Size(87, 21);
            this.btnETemp.TabIndex = 28;
            this.btnETemp.Text = "Edit Template";
            this.btnETemp.UseVisualStyleBackColor = true;
            this.btnETemp.Click += new System.EventHandler(this.btnETemp_Click);
            // 
            // btnPPriv
            // 
            this.btnPPriv.Location = new System.Drawing.Point(13, 202);
            this.btnPPriv.Name = "btnPPriv";
            this.btnPPriv.Size = new System.Drawing.Size(87, 21);
            this.btnPPriv.TabIndex = 27;
            this.btnPPriv.Text = "Preview";
            this.btnPPriv.UseVisualStyleBackColor = true;
            this.btnPPriv.Click += new System.EventHandler(this.btnPPriv_Click);
            // 
            // btnEIndex
            // 
            this.btnEIndex.Location = new System.Drawing.Point(106, 50);
            this.btnEIndex.Name = "btnEIndex";
            this.btnEIndex.Size = new System.Drawing.Size(87, 21);
            this.btnEIndex.TabIndex = 26;
            this.btnEIndex.Text = "Edit Template";
            this.btnEIndex.UseVisualStyleBackColor = true;
            this.btnEIndex.Click += new System.EventHandler(this.btnEIndex_Click);
            // 
            // btnPIndex
            // 
            this.btnPIndex.Location = new System.Drawing.Point(13, 50);
            this.btnPIndex.Name = "btnPIndex";
            this.btnPIndex.Size = new System.Drawing.Size(87, 21);
            this.btnPIndex.TabIndex = 25;
            this.btnPIndex.Text = "Preview";
            this.btnPIndex.UseVisualStyleBackColor = true;
            this.btnPIndex.Click += new System.EventHandler(this.btnPIndex_Click);
            // 
            // chkIndex
            // 
            this.chkIndex.AutoSize = true;
            this.chkIndex.Checked = true;
            this.chkIndex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIndex.Location = new System.Drawing.Point(15, 27);
            this.chkIndex.Name = "chkIndex";
            this.chkIndex.Size = new System.Drawing.Size(127, 17);
            this.chkIndex.TabIndex = 6;
            this.chkIndex.Text = "Generate Index Page";
            this.chkIndex.UseVisualStyleBackColor = true;
            // 
            // chkSitemap
            // 
            this.chkSitemap.AutoSize = true;
            this.chkSitemap.Checked = true;
            this.chkSitemap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSitemap.Location = new System.Drawing.Point(13, 268);
            this.chkSitemap.Name = "chkSitemap";
            this.chkSitemap.Size = new System.Drawing.Size(139, 17);
            this.chkSitemap.TabIndex = 5;
            this.chkSitemap.Text = "Generate Sitemap Page";
            this.chkSitemap.UseVisualStyleBackColor = true;
            // 
            // chkPrivacy
            // 
            this.chkPrivacy.AutoSize = true;
            this.chkPrivacy.Checked = true;
            this.chkPrivacy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrivacy.Location = new System.Drawing.Point(13, 179);
            this.chkPrivacy.Name = "chkPrivacy";
            this.chkPrivacy.Size = new System.Drawing.Size(167, 17);
            this.chkPrivacy.TabIndex = 4;
            this.chkPrivacy.Text = "Generate Privacy Policy Page";
            this.chkPrivacy.UseVisualStyleBackColor = true;
            // 
            // chkAbout
            // 
            this.chkAbout.AutoSize = true;
            this.chkAbout.Checked = true;
            this.chkAbout.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAbout.Location = new System.Drawing.Point(13, 101);
            this.chkAbout.Name = "chkAbout";
            this.chkAbout.Size = new System.Drawing.Size(129, 17);
            this.chkAbout.TabIndex = 3;
            this.chkAbout.Text = "Generate About Page";
            this.chkAbout.UseVisualStyleBackColor = true;
            // 
            // radPublishAll
            // 
            this.radPublishAll.AutoSize = true;
            this.radPublishAll.Checked = true;
            this.radPublishAll.Location = new System.Drawing.Point(6, 40);
            this.radPublishAll.Name = "radPublishAll";
            this.radPublishAll.Size = new System.Drawing.Size(152, 20);
            this.radPublishAll.TabIndex = 1;
            this.radPublishAll.TabStop = true;
            this.radPublishAll.Text = "Publish Entire Site";
            this.radPublishAll.UseVisualStyleBackColor = true;
            // 
            // cmbProductName
            // 
            this.cmbProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbProductName.FormattingEnabled = true;
            this.cmbProductName.Location = new System.Drawing.Point(6, 147);
            this.cmbProductName.Name = "cmbProductName";
            this.cmbProductName.Size = new System.Drawing.Size(257, 21);
            this.cmbProductName.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 131);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Product Name";
            // 
            // radPublishSpecPage
            // 
            this.radPublishSpecPage.AutoSize = true;
            this.radPublishSpecPage.Location = new System.Drawing.Point(6, 104);
            this.radPublishSpecPage.Name = "radPublishSpecPage";
            this.radPublishSpecPage.Size = new System.Drawing.Size(235, 20);
            this.radPublishSpecPage.TabIndex = 7;
            this.radPublishSpecPage.TabStop = true;
            this.radPublishSpecPage.Text = "Publish Specific Product Page";
            this.radPublishSpecPage.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 266);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Category";
            // 
            // cmbCategory
            // 
            this.cmbCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(6, 280);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(257, 21);
            this.cmbCategory.TabIndex = 6;
            // 
            // radPublishSpecCat
            // 
            this.radPublishSpecCat.AutoSize = true;
            this.radPublishSpecCat.Location = new System.Drawing.Point(6, 237);
            this.radPublishSpecCat.Name = "radPublishSpecCat";
            this.radPublishSpecCat.Size = new System.Drawing.Size(204, 20);
            this.radPublishSpecCat.TabIndex = 5;
            this.radPublishSpecCat.TabStop = true;
            this.radPublishSpecCat.Text = "Publish Specific Category";
            this.radPublishSpecCat.UseVisualStyleBackColor = true;
            // 
            // btnCatalogEdit
            // 
            this.btnCatalogEdit.Location = new System.Drawing.Point(390, 49);
            this.btnCatalogEdit.Name = "btnCatalogEdit";
            this.btnCatalogEdit.Size = new System.Drawing.Size(107, 21);
            this.btnCatalogEdit.TabIndex = 24;
            this.btnCatalogEdit.Text = "Edit Template";
            this.btnCatalogEdit.UseVisualStyleBackColor = true;
            this.btnCatalogEdit.Click += new System.EventHandler(this.btnCatalogEdit_Click);
            // 
            // btnCatalogExample
            // 
            this.btnCatalogExample.Location = new System.Drawing.Point(284, 49);
            this.btnCatalogExample.Name = "btnCatalogExample";
            this.btnCatalogExample.Size = new System.Drawing.Size(107, 21);
            this.btnCatalogExample.TabIndex = 23;
            this.btnCatalogExample.Text = "Preview";
            this.btnCatalogExample.UseVisualStyleBackColor = true;
            this.btnCatalogExample.Click += new System.EventHandler(this.btnCatalogExample_Click);
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Items.AddRange(new object[] {
            "CATALOGS0",
            "CATALOGS1"});
            this.cmbTemplate.Location = new System.Drawing.Point(6, 50);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(272, 21);
            this.cmbTemplate.TabIndex = 22;
            this.cmbTemplate.Text = "CATALOGS0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 16);
            this.label1.TabIndex = 21;
            this.label1.Text = "Store Templates";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnGetProducts);
            this.groupBox2.Controls.Add(this.cmbProductName);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.radPublishSpecPage);
            this.groupBox2.Controls.Add(this.radPublishAll);
            this.groupBox2.Controls.Add(this.cmbCategory);
            this.groupBox2.Controls.Add(this.radPublishSpecCat);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(6, 78);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(269, 326);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Publish Options";
            // 
            // btnGetProducts
            // 
            this.btnGetProducts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetProducts.Location = new System.Drawing.Point(6, 177);
            this.btnGetProducts.Name = "btnGetProducts";
            this.btnGetProducts.Size = new System.Drawing.Size(257, 23);
            this.btnGetProducts.TabIndex = 10;
            this.btnGetProducts.Text = "Load Product List";
            this.btnGetProducts.UseVisualStyleBackColor = true;
            this.btnGetProducts.Click += new System.EventHandler(this.btnGetProducts_Click);
            // 
            // generatePages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 416);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCatalogEdit);
            this.Controls.Add(this.btnCatalogExample);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "generatePages";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate Static WebPages";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripMenuItem generateAllPagesToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkIndex;
        private System.Windows.Forms.CheckBox chkSitemap;
        private System.Windows.Forms.CheckBox chkPrivacy;
        private System.Windows.Forms.CheckBox chkAbout;
        private System.Windows.Forms.RadioButton radPublishAll;
        private System.Windows.Forms.ComboBox cmbProductName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radPublishSpecPage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.RadioButton radPublishSpecCat;
        private System.Windows.Forms.Button btnCatalogEdit;
        private System.Windows.Forms.Button btnCatalogExample;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton btnGenerateAll;
        private System.Windows.Forms.Button btnESitemap;
        private System.Windows.Forms.Button btnPSiteMap;
        private System.Windows.Forms.Button btnEAbout;
        private System.Windows.Forms.Button btnPAbout;
        private System.Windows.Forms.Button btnETemp;
        private System.Windows.Forms.Button btnPPriv;
        private System.Windows.Forms.Button btnEIndex;
        private System.Windows.Forms.Button btnPIndex;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnGetProducts;
    }
}
