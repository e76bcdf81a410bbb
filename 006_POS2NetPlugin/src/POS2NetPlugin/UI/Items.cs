/*
 * Shows inventory items in an editable grid, loads them on a background thread, and writes the
 * edited columns back before saving. Items_Load creates InventoryItems and starts StartLoad on the
 * worker thread. StartLoad calls LoadInventoryItems, then PrepareListView and AddListItem, which
 * reach the grid, label and progress bar only through the Invoke helpers; it then clears the
 * loading flag and enables the Save and Test buttons. MouseMove stores the hovered cell in colOver
 * and rowOver, and DoubleClick and KeyDown read those fields to decide editing and copy/paste.
 * Save runs updateDB, which matches each item to its row by the item number in column 3 before
 * calling Save.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;
using RalriLio.Logs;
using POS2NetPlugin.Logic;

using System.Net;

namespace POS2NetPlugin.UI
{
    /// <summary>
    /// The grid has 15 text columns, and code addresses them by index: 0 description, 3 item
    /// number, 6 export status, 7 thumbnail URL, 8 picture URL, and 9 to 12 page URL, full
    /// description, weight and tax. AddListItem fills columns 6 to 12 and updateDB reads them back
    /// in the same order, so moving a column means changing both methods.
    /// </summary>
    public class Items : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in Items_Load, filled by the worker thread, and read back by updateDB when
        /// saving.
        /// </summary>
        private InventoryItems inventoryItems;

        /// <summary>
        /// Stays null until the Load event runs, which is why Items_FormClosing checks it for null.
        /// </summary>
        private Thread worker;

        private int currentItemPic;
        private int currentItemThumb;
        /// <summary>
        /// Column under the mouse, set by MouseMove from a hit test; it is -1 when the pointer is
        /// not over a column.
        /// </summary>
        private int colOver;
        /// <summary>
        /// Row under the mouse; it is -1 over the column header or empty grid space, and MouseMove
        /// checks for that before indexing Rows.
        /// </summary>
        private int rowOver;
        /// <summary>
        /// URL shown in the preview window most recently, so the image is only reloaded when the
        /// hovered URL changes.
        /// </summary>
        private string url;


        private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Count of broken links found in the current test run; reset to zero when each run starts.
        /// </summary>
        private int brokenImages;
        /// <summary>
        /// Passed on to InventoryItems.EditMode before loading begins.
        /// </summary>
        private int editMode;
        private int filterType;
        private ArrayList filters;
        private ToolTip toolTip1;

        private ContextMenuStrip contextExportStatusChange;
        private ToolStripMenuItem selectDeellectAllToolStripMenuItem;
        private Button btnClosewindow;
        private Button btnSearch;
        private TextBox txtKeyword;
        private Button btnTestImages;
        private Label label10;
        private Label lblStatus;
        private ProgressBar progress;
        private Label lblInventoryItems;
        private Button btnSaveAndClose;
        private DataGridView dataGridView1;
        private CheckBox chkPreview;
        private ContextMenuStrip contextMenuStrip2;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewTextBoxColumn upc;
        private DataGridViewTextBoxColumn alu;
        private DataGridViewTextBoxColumn itemid;
        private DataGridViewTextBoxColumn DepartmentCode;
        private DataGridViewTextBoxColumn VendorCode;
        private DataGridViewTextBoxColumn Exporttoweb;
        private DataGridViewTextBoxColumn thumbnailURl;
        private DataGridViewTextBoxColumn ProductPictureURL;
        private DataGridViewTextBoxColumn ProductPageURL;
        private DataGridViewTextBoxColumn FullDescription;
        private DataGridViewTextBoxColumn Weight;
        private DataGridViewTextBoxColumn TaxField;
        private DataGridViewTextBoxColumn attributegroupid;
        private DataGridViewTextBoxColumn attributeorder;
        private IContainer components;
        /// <summary>
        /// A new report window is created for each image test run.
        /// </summary>
        private brokenImageLinkRPT rpt;
        /// <summary>
        /// Stays true until StartLoad has added every row, so the initial Rows.Add calls are not
        /// recorded as edits.
        /// </summary>
        private bool loading = true;
        /// <summary>
        /// Holds the index of each row changed after loading, once per row.
        /// </summary>
        private ArrayList editedFields = new ArrayList();
        /// <summary>
        /// One preview window lives as long as the form; it is shown and hidden, never recreated,
        /// and Dispose releases it.
        /// </summary>
        private previewWindow pw = new previewWindow();
        #region Constructor
        /// <summary>
        /// Only stores the parameters and builds the controls; no data is loaded until the Load
        /// event.
        /// </summary>
        public Items(int EditMode, int FilterType, ArrayList Filters)
        {
            filterType = FilterType;
            filters = Filters;
            editMode = EditMode;
            this.InitializeComponent();
            this.inventoryItems = null;
            this.lvwColumnSorter = new ListViewColumnSorter();

            this.lblInventoryItems.Text = CriptedLocal.AppSettings["companyDataName"] + " Item List:";
        }

        /// <summary>
        /// pw is not added to the components container, so it has to be disposed here on its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                pw.Dispose();
            }
            base.Dispose(disposing);
            GC.SuppressFinalize(this);
        }
     
        #endregion Constructor

        #region Windows Form Designer generated code
        #region InitializeComponent()

        /// <summary>Methods required by visual designer. Can not modify this
        /// method with code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Items));
            this.contextExportStatusChange = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectDeellectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnClosewindow = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.btnTestImages = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.lblInventoryItems = new System.Windows.Forms.Label();
            this.btnSaveAndClose = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkPreview = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.upc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DepartmentCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VendorCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Exporttoweb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.thumbnailURl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductPictureURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductPageURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FullDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Weight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attributegroupid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attributeorder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextExportStatusChange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextExportStatusChange
            // 
            this.contextExportStatusChange.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectDeellectAllToolStripMenuItem});
            this.contextExportStatusChange.Name = "contextMenuStrip1";
            this.contextExportStatusChange.Size = new System.Drawing.Size(192, 26);
            // 
            // selectDeellectAllToolStripMenuItem
            // 
            this.selectDeellectAllToolStripMenuItem.Name = "selectDeellectAllToolStripMenuItem";
            this.selectDeellectAllToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.selectDeellectAllToolStripMenuItem.Text = "Change Export Status";
            this.selectDeellectAllToolStripMenuItem.Click += new System.EventHandler(this.selectDeellectAllToolStripMenuItem_Click);
            // 
            // btnClosewindow
            // 
            this.btnClosewindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClosewindow.Location = new System.Drawing.Point(505, 417);
            this.btnClosewindow.Name = "btnClosewindow";
            this.btnClosewindow.Size = new System.Drawing.Size(100, 23);
            this.btnClosewindow.TabIndex = 57;
            this.btnClosewindow.Text = "Close";
            this.btnClosewindow.Click += new System.EventHandler(this.btnClosewindow_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearch.Location = new System.Drawing.Point(188, 418);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(100, 23);
            this.btnSearch.TabIndex = 62;
            this.btnSearch.Text = "Find Item";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtKeyword
            // 
            this.txtKeyword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtKeyword.Location = new System.Drawing.Point(58, 420);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(124, 20);
            this.txtKeyword.TabIndex = 61;
            // 
            // btnTestImages
            // 
            this.btnTestImages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTestImages.Enabled = false;
            this.btnTestImages.Location = new System.Drawing.Point(294, 417);
            this.btnTestImages.Name = "btnTestImages";
            this.btnTestImages.Size = new System.Drawing.Size(100, 23);
            this.btnTestImages.TabIndex = 56;
            this.btnTestImages.Text = "Test Image URLs";
            this.btnTestImages.Click += new System.EventHandler(this.btnTestImages_Click);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 423);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 13);
            this.label10.TabIndex = 60;
            this.label10.Text = "Keyword:";
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(4, 387);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(71, 13);
            this.lblStatus.TabIndex = 59;
            this.lblStatus.Text = "Current Task:";
            // 
            // progress
            // 
            this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progress.Location = new System.Drawing.Point(7, 400);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(701, 10);
            this.progress.TabIndex = 58;
            // 
            // lblInventoryItems
            // 
            this.lblInventoryItems.Location = new System.Drawing.Point(9, 5);
            this.lblInventoryItems.Name = "lblInventoryItems";
            this.lblInventoryItems.Size = new System.Drawing.Size(667, 19);
            this.lblInventoryItems.TabIndex = 53;
            // 
            // btnSaveAndClose
            // 
            this.btnSaveAndClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAndClose.Enabled = false;
            this.btnSaveAndClose.Location = new System.Drawing.Point(400, 417);
            this.btnSaveAndClose.Name = "btnSaveAndClose";
            this.btnSaveAndClose.Size = new System.Drawing.Size(100, 23);
            this.btnSaveAndClose.TabIndex = 54;
            this.btnSaveAndClose.Text = "Save All Items";
            this.btnSaveAndClose.Click += new System.EventHandler(this.btnSaveAndClose_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Description,
            this.upc,
            this.alu,
            this.itemid,
            this.DepartmentCode,
            this.VendorCode,
            this.Exporttoweb,
            this.thumbnailURl,
            this.ProductPictureURL,
            this.ProductPageURL,
            this.FullDescription,
            this.Weight,
            this.TaxField,
            this.attributegroupid,
            this.attributeorder});
            this.dataGridView1.ContextMenuStrip = this.contextExportStatusChange;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dataGridView1.GridColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.Location = new System.Drawing.Point(7, 27);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 35;
            this.dataGridView1.Size = new System.Drawing.Size(701, 356);
            this.dataGridView1.TabIndex = 52;
            this.dataGridView1.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            this.dataGridView1.MouseLeave += new System.EventHandler(this.dataGridView1_MouseLeave); 
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            // 
            // chkPreview
            // 
            this.chkPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkPreview.AutoSize = true;
            this.chkPreview.Location = new System.Drawing.Point(611, 421);
            this.chkPreview.Name = "chkPreview";
            this.chkPreview.Size = new System.Drawing.Size(101, 17);
            this.chkPreview.TabIndex = 63;
            this.chkPreview.Text = "Preview Images";
            this.chkPreview.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(61, 4);
            // 
            // Description
            // 
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            // 
            // upc
            // 
            this.upc.HeaderText = "UPC";
            this.upc.Name = "upc";
            // 
            // alu
            // 
            this.alu.HeaderText = "ALU";
            this.alu.Name = "alu";
            // 
            // itemid
            // 
            this.itemid.HeaderText = "Item #";
            this.itemid.Name = "itemid";
            // 
            // DepartmentCode
            // 
            this.DepartmentCode.HeaderText = "Department Code";
            this.DepartmentCode.Name = "DepartmentCode";
            this.DepartmentCode.Width = 130;
            // 
            // VendorCode
            // 
            this.VendorCode.HeaderText = "Vendor Code";
            this.VendorCode.Name = "VendorCode";
            this.VendorCode.Width = 130;
            // 
            // Exporttoweb
            // 
            this.Exporttoweb.HeaderText = "Export To Website";
            this.Exporttoweb.Name = "Exporttoweb";
            this.Exporttoweb.Width = 150;
            // 
            // thumbnailURl
            // 
            this.thumbnailURl.HeaderText = "Product Thumbnail URL";
            this.thumbnailURl.Name = "thumbnailURl";
            this.thumbnailURl.Width = 200;
            // 
            // ProductPictureURL
            // 
            this.ProductPictureURL.HeaderText = "Product Picture URL";
            this.ProductPictureURL.Name = "ProductPictureURL";
            this.ProductPictureURL.Width = 200;
            // 
            // ProductPageURL
            // 
            this.ProductPageURL.HeaderText = "Product Page URL";
            this.ProductPageURL.Name = "ProductPageURL";
            this.ProductPageURL.Width = 200;
            // 
            // FullDescription
            // 
            this.FullDescription.HeaderText = "Full Description";
            this.FullDescription.Name = "FullDescription";
            this.FullDescription.Width = 300;
            // 
            // Weight
            // 
            this.Weight.HeaderText = "Weight";
            this.Weight.Name = "Weight";
            // 
            // TaxField
            // 
            this.TaxField.HeaderText = "Tax Field";
            this.TaxField.Name = "TaxField";
            // 
            // attributegroupid
            // 
            this.attributegroupid.HeaderText = "Attribute Group ID";
            this.attributegroupid.Name = "attributegroupid";
            this.attributegroupid.Width = 120;
            // 
            // attributeorder
            // 
            this.attributeorder.HeaderText = "Attribute Order";
            this.attributeorder.Name = "attributeorder";
            this.attributeorder.Width = 120;
            // 
            // Items
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 450);
            this.Controls.Add(this.chkPreview);
            this.Controls.Add(this.btnClosewindow);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lblInventoryItems);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnTestImages);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnSaveAndClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(710, 362);
            this.Name = "Items";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Product Details";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Items_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Items_KeyDown);
            this.Load += new System.EventHandler(this.Items_Load);
            this.contextExportStatusChange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Turns in-place editing off each time the focus leaves a cell, so a cell opened by a
        /// double-click does not leave the next cell editable.
        /// </summary>
        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
        }
        /// <summary>
        /// KeyPreview is true, so the form sees Escape before the grid does and closes even while
        /// the grid has focus.
        /// </summary>
        private void Items_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Escape) Close();
        }
        /// <summary>
        /// Called from the worker thread. When InvokeRequired is true, Invoke runs this same method
        /// again on the UI thread, where the else branch changes the control. The other helpers
        /// below work the same way.
        /// </summary>
        public void enableSaveAndClose()
        {
            if (btnSaveAndClose.InvokeRequired)
            {
                enableSaveAndCloseDelegate d = new enableSaveAndCloseDelegate(enableSaveAndClose);
                btnSaveAndClose.Invoke(d);
            }
            else
            {
                btnSaveAndClose.Enabled = true;
            }
        }
        public void enableSaveItem()
        {
        }
        public void enableTestImages()
        {
            if (btnTestImages.InvokeRequired)
            {
                enableTestImagesDelegate d = new enableTestImagesDelegate(enableTestImages);
                btnTestImages.Invoke(d);
            }
            else
            {
                btnTestImages.Enabled = true;
            }
        }
        /// <summary>
        /// Called from the worker as each stage of loading starts.
        /// </summary>
        public void setStatusText(string text)
        {
            //update value in parameter form
            if (lblStatus.InvokeRequired)
            {
                setStatusTextDelegate d = new setStatusTextDelegate(setStatusText);
                lblStatus.Invoke(d, new object[] { text });
            }
            else
            {
                lblStatus.Text = text;
            }
        }
        public void setPrgValue(int value)
        {
            if (progress.InvokeRequired)
            {
                setPrgValueCallBack d = new setPrgValueCallBack(setPrgValue);
                progress.Invoke(d, new object[] { value });
            }
            else
            {
                progress.Value = value;
            }
        }
        /// <summary>
        /// Adds one row built by AddListItem; the array order must match the grid's column order.
        /// </summary>
        public void dataGridAdd(string[] value)
        {
            if (dataGridView1.InvokeRequired)
            {
                dataGridAddCallBack d = new dataGridAddCallBack(dataGridAdd);
                dataGridView1.Invoke(d, new object[] { value });
            }
            else
            {
                dataGridView1.Rows.Add(value);
            }
        }
        public void setPrgMax(int value)
        {
            if (progress.InvokeRequired)
            {
                setPrgMaxCallBack d = new setPrgMaxCallBack(setPrgMax);
                progress.Invoke(d, new object[] { value });
            }
            else
            {
                progress.Maximum = value;
            }
        }
        public int getPrgMax()
        {

            if (progress.InvokeRequired)
            {
                getPrgMaxCallBack d = new getPrgMaxCallBack(getPrgMax);
                progress.Invoke(d);
            }
            else
            { 
                return progress.Maximum;
            }
            return progress.Maximum;
        }
        /// <summary>
        /// Nested ifs: nothing is recorded while loading, and Contains keeps each row index once,
        /// so two edits in row 4 leave a single entry 4.
        /// </summary>
        public void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if(!loading)
            if(!editedFields.Contains(e.RowIndex))
                editedFields.Add(e.RowIndex);
        }
        /// <summary>
        /// Advances the bar by one for each row added in PrepareListView.
        /// </summary>
        public void prgIncriment(int value)
        {
            if (progress.InvokeRequired)
            {
                prgIncrimentCallBack d = new prgIncrimentCallBack(prgIncriment);
                progress.Invoke(d, new object[] { value });
            }
            else
            {
               progress.Increment(value);
            }
        }
        #endregion
        #endregion Windows Form Designer generated code
        #region Event Handling
        /// <summary>
        /// Only columns 7 and above can be opened for typing. Columns 0 to 5 stay read-only, and
        /// column 6 changes only through the Change Export Status menu.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (colOver > 6)
            {
                dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            }
        }
        /// <summary>
        /// Runs on every mouse move. It picks the edit mode, shows or hides the image preview,
        /// picks the context menu, and moves the preview next to the pointer.
        /// </summary>
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            colOver = dataGridView1.HitTest(e.X, e.Y).ColumnIndex;
            rowOver = dataGridView1.HitTest(e.X, e.Y).RowIndex;
            // Covers -1 as well, so pointing outside any column also turns editing off.
            if (colOver < 7)
            {
                dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
            }
            // Column 7 previews the thumbnail URL and column 8 the picture URL, but only while
            // Preview Images is checked.
            if (colOver == 7)
            {
                if (chkPreview.Checked)
                {
                    if (rowOver != -1)
                    {
                        if (dataGridView1.Rows[rowOver].Cells.Count >= 7)
                        {
                            if (dataGridView1.Rows[rowOver].Cells[7].Value != null)
                            {
                                // Loads the image only when the pointer reaches a cell with a
                                // different URL, not on every pixel of movement.
                                if (url != dataGridView1.Rows[rowOver].Cells[7].Value.ToString())
                                {
                                    url = dataGridView1.Rows[rowOver].Cells[7].Value.ToString();
                                    pw.previewImage(url);
                                }
                                if (!pw.Visible)
                                {
                                    pw.Show();
                                }
                            }
                        }
                    }
                }
            }
            else if (colOver == 8)
            {
                
                    if (chkPreview.Checked)
                    {
                        if (rowOver != -1)
                        {
                            if (dataGridView1.Rows[rowOver].Cells.Count >= 8)
                            {
                                if (dataGridView1.Rows[rowOver].Cells[8].Value != null)
                                {
                                    if (url != dataGridView1.Rows[rowOver].Cells[8].Value.ToString())
                                    {
                                        url = dataGridView1.Rows[rowOver].Cells[8].Value.ToString();
                                        pw.previewImage(url);
                                    }
                                    if (!pw.Visible)
                                    {
                                        pw.Show();
                                    }
                                }
                            }
                        }
                    }
           
            }
            else
            {
                // Any column other than 7 or 8 hides the preview.
                pw.Hide();
            }

            // The export status menu is available only over column 6; elsewhere the grid gets
            // contextMenuStrip2, which has no items.
            if (colOver == 6) dataGridView1.ContextMenuStrip = contextExportStatusChange;
            else dataGridView1.ContextMenuStrip = contextMenuStrip2;

            if (pw.Visible)
            {
                // Places the preview 50 pixels right of the pointer, offset by the form's screen
                // position. For example, a form at (100,200) with the pointer at (30,40) in the
                // grid puts the window at (180,240).
                Point p = new Point(e.X + this.Location.X + 50, e.Y + this.Location.Y);
                pw.Location = p;
            }
        }
        /// <summary>
        /// Copy and paste are handled only when the mouse was last over column 7 or higher, because
        /// the check uses colOver rather than the current cell.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (colOver > 6)
            {
                if (e.Control && e.KeyCode == Keys.C)
                {
                    // ClipboardCopyMode is EnableWithoutHeaderText, so the copied text has
                    // tab-separated cells and no header row.
                    DataObject dataobj = dataGridView1.GetClipboardContent();
                    Clipboard.SetDataObject(dataobj);
                    e.Handled = true;
                }
                else if (e.Control && e.KeyCode == Keys.V)
                {
                    String s = Clipboard.GetText();
                    // Pasted text is split into rows on newline and into cells on tab. Filling
                    // starts at the current cell and moves right and down, and it stops at the
                    // last row or column.
                    string[] lines = s.Split('\n');
                    int iRow = dataGridView1.CurrentCell.RowIndex;
                    int iCol = dataGridView1.CurrentCell.ColumnIndex;
                    foreach (string line in lines)
                    {
                        // An empty line stops the paste, including the empty piece left after a
                        // final newline. Pasting "a\tb\r\nc\td\r\n" at row 2, column 7 fills
                        // (2,7)=a, (2,8)=b, (3,7)=c and (3,8)=d, and then stops.
                        if (iRow < dataGridView1.RowCount && line.Length > 0)
                        {
                            string[] values = line.Split('\t');
                            for (int i = 0; i < values.GetLength(0); i++)
                            {
                                if (iCol + i < this.dataGridView1.ColumnCount)
                                {
                                    dataGridView1[iCol + i, iRow].Value = Convert.ChangeType(values[i], dataGridView1[iCol + i, iRow].ValueType);
                                    // The text is split only on '\n', so Windows line endings
                                    // leave a '\r' on the last cell of each line; it is trimmed
                                    // here.
                                    dataGridView1[iCol + i, iRow].Value = dataGridView1[iCol + i, iRow].Value.ToString().TrimEnd('\r', '\n');
                                }
                                else
                                {
                                    break;
                                }
                            }
                            iRow++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>Event Handler that handles Load event of this Form</summary>
        private void Items_Load(object sender, EventArgs e)
        {
            // If anything here throws, the exception goes to Log.Add and the worker never starts,
            // so Save and Test Image URLs stay disabled.
            try
            {
                this.progress.Maximum = 100;
                inventoryItems = null;

                inventoryItems = new InventoryItems();
                inventoryItems.EditMode = editMode;

                // Pumps pending messages so the form can paint before the worker thread starts.
                Application.DoEvents();
                worker = new Thread(new ThreadStart(this.StartLoad));
                worker.Start();
                Application.DoEvents();

            }
            catch (Exception ex)
            {
                Log.Add(ex);
            }
        }
        public void loadData(ref InventoryItems inventoryItems)
        {
        }
        #region dataGridView1_MouseLeave(object sender, EventArgs e)
        private void dataGridView1_MouseLeave(object sender, EventArgs e)
        {
            pw.Hide();
        }
        #endregion
        #region StartLoad()
        /// <summary>
        /// Runs on the worker thread, so every UI change goes through the Invoke helpers. If
        /// LoadInventoryItems returns false, the grid stays empty, but loading is still cleared and
        /// both buttons are enabled.
        /// </summary>
        private void StartLoad()
        {
            this.setStatusText("Current Task: Loading Product Details");
            if (inventoryItems.LoadInventoryItems())
                this.PrepareListView(ref inventoryItems);
            loading = false;
            this.enableSaveAndClose();
            this.enableTestImages();
        }
        #endregion StartLoad()
        #region btnSaveAndClose_Click(object sender, EventArgs e)
        /// <summary>
        /// updateDB has to finish before Close; once the form closes, the grid rows it reads are
        /// gone.
        /// </summary>
        private void btnSaveAndClose_Click(object sender, EventArgs e)
        {
            updateDB();
            this.Close();
        }
        /// <summary>
        /// Each item scans every grid row, so the work grows with items times rows. Grid columns 6
        /// to 12 map to PrivateField01 to 07. If two rows share an item number, the last one wins,
        /// and an item with no matching row keeps its current field values.
        /// </summary>
        private void updateDB()
        {
            // Rows may have been sorted, so each item finds its row by the item number in column 3.
            // Field 8 has no column and keeps its value.
            for (int i = 0; i < inventoryItems.Count; i++)
            {
                InventoryItemFields item = inventoryItems[i];
                item.PrivateField08 = item.InitialPrivateField08;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                    if (Convert.ToString(row.Cells[3].Value) == item.Name)
                    {
                        item.PrivateField01 = Convert.ToString(row.Cells[6].Value);
                        item.PrivateField02 = Convert.ToString(row.Cells[7].Value);
                        item.PrivateField03 = Convert.ToString(row.Cells[8].Value);
                        item.PrivateField04 = Convert.ToString(row.Cells[9].Value);
                        item.PrivateField05 = Convert.ToString(row.Cells[10].Value);
                        item.PrivateField06 = Convert.ToString(row.Cells[11].Value);
                        item.PrivateField07 = Convert.ToString(row.Cells[12].Value);
                    }
            }
            // Called once, after every item has been updated from the grid.
            inventoryItems.Save();
        }
        /// <summary>
        /// Doubles every single and double quote; for example, O'Neil "X" becomes O''Neil ""X"".
        /// </summary>
        public string escapeCharacters(string text)
        {
            // We also have to replace ' with '', otherwise SQL fails
            text = Regex.Replace(text, @"'", "''");
            text = Regex.Replace(text, "\"", "\"\"");
            return text;
        }
        #endregion
        #region btnClose_Click(object sender, EventArgs e)
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (worker.IsAlive)
            {
                worker.Abort();
                this.Close();
            }
            else
            {
                DialogResult result = MessageBox.Show(
                    "You are about to undo all your changes and close Edit Item Private Fields.\n\n"
                    + "Are you sure you want to do this?",
                    "LorriZo POS2Net", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    this.Close();
                }
            }
        }
        #endregion
        #region Items_FormClosing(object sender, FormClosingEventArgs e)
        /// <summary>
        /// The abort is only tried while the worker is in the Running state; any exception it
        /// raises goes to Log.Add so that closing can go on.
        /// </summary>
        private void Items_FormClosing(object sender,
            System.Windows.Forms.FormClosingEventArgs e)
        {
            if (worker != null)
            {
                if (worker.ThreadState == System.Threading.ThreadState.Running)
                {
                    try
                    {
                        worker.Abort();
                    }
                    catch (Exception ex)
                    {
                        Log.Add(ex);
                    }
                }
            }
        }
        #endregion Items_FormClosing
        #endregion Event Handling

        #region Methods
        #region PrepareListView()
        /// <summary>Prepare item list to be displayed on the list.</summary>
        private void PrepareListView(ref InventoryItems inventoryItems)
        {
            // Adds the item count on top of the 100 set in Items_Load. With 250 items the maximum
            // becomes 350, the loop adds 250, and the bar is then filled to 350.
            try
            {

                this.setStatusText("Current Task: Preparing Product Details List");
                // Add size of inventoryItems to progressBar maximum

                int max = inventoryItems.Count;
                this.setPrgMax(this.getPrgMax() + max);
                for (int i = 0; i < max; i++)
                {
                    this.AddListItem(inventoryItems[i]);
                    this.prgIncriment(1);
                }
                this.setPrgValue(this.getPrgMax());
                this.setStatusText("Current Task: Idle");
               


            }
            catch (Exception ex)
            {
                Log.Add(ex);
            }
            // Sits outside the try, so the bar is emptied after both a normal load and a failed
            // one.
            this.setPrgValue(0);

        }
        #endregion PrepareListView()
        #region AddListItem(InventoryItemFields itemX)
        /// <summary>
        /// UPC, ALU, department, vendor and the two attribute columns are left blank. Columns 6 to
        /// 12 start from the initial private fields, which updateDB later writes back as
        /// PrivateField01 to 07.
        /// </summary>
        private void AddListItem(InventoryItemFields itemX)
        {
            this.dataGridAdd(new string[] { itemX.FullName, "", "", itemX.Name, "", "",
                itemX.InitialPrivateField01, itemX.InitialPrivateField02, itemX.InitialPrivateField03, itemX.InitialPrivateField04,
                itemX.InitialPrivateField05, itemX.InitialPrivateField06, itemX.InitialPrivateField07, "", "" });
        }
        #endregion AddListItem(InventoryItemFields itemX)
        #region Image URL tests
        /// <summary>
        /// Runs on the UI thread and checks picture URLs (column 8) first, then thumbnails (column
        /// 7), so the report's progress maximum is twice the row count.
        /// </summary>
        private void btnTestImages_Click(object sender, EventArgs e)
        {
            // Subtracting one leaves out the grid's placeholder row for new entries, which stays
            // enabled because AllowUserToAddRows is not changed.
            int max = dataGridView1.Rows.Count - 1;            
            rpt = new brokenImageLinkRPT();
            brokenImages = 0;
            rpt.setMaxProgress(max*2);
            rpt.setStatus("Status: Testing product image URLs");
            Application.DoEvents();
            rpt.Show();
            // An exception that reaches this catch ends the remaining tests, but the summary below
            // is still shown with the count found so far.
            try
            {
                for (int i = 0; i < max; i++)
                {
                    rpt.incrimentProgress();
                    testURL(i, 8);
                }
                rpt.setStatus("Status: Testing Product Thumbnail URLs");
                Application.DoEvents();
                for (int i = 0; i < max; i++)
                {
                    rpt.incrimentProgress();
                    testURL(i, 7);
                }
            }
            catch (Exception)
            {
            }
            if (this.brokenImages == 0)
            {
                System.Windows.Forms.MessageBox.Show("No broken image links found", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                rpt.setStatus("No broken image links found");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Found " + brokenImages + " broken image links found", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                rpt.setStatus("Found " + brokenImages + " broken image links found");
            }
        }
        /// <summary>
        /// A cell fails at once if it is empty or has no "http" in it. Otherwise any successful
        /// response counts as working.
        /// </summary>
        private void testURL(int current, int test)
        {
            try
            {
                // A cell that is empty or lacks "http" counts as broken without any request.
                if (Convert.ToString(dataGridView1.Rows[current].Cells[test].Value) != "" && Convert.ToString(dataGridView1.Rows[current].Cells[test].Value).Contains("http"))
                {
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(dataGridView1.Rows[current].Cells[test].Value.ToString());
                    System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                    response.Close();
                }
                else
                {
                    this.processBrokenLink(current, test);
                }
            }
            catch (System.Net.WebException ex)
            {
                // The error response holds a pooled connection until it is closed.
                if (ex.Response != null) ex.Response.Close();
                try
                {
                    // Only failures whose message mentions 404 or an unresolved name count as
                    // broken; other web errors, such as server errors, are not counted. Exceptions
                    // other than WebException reach the caller's catch.
                    if (ex.Message.Contains("404") || ex.Message.Contains("could not be resolved"))
                    {
                        this.processBrokenLink(current, test);
                        Application.DoEvents();
                    }
                    else
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Records the item number, the URL and its kind (column 7 gives "Thumb", any other gives
        /// "Picture"), then clears the cell. Clearing the cell fires CellValueChanged, and a later
        /// save stores the empty URL.
        /// </summary>
        private void processBrokenLink(int index, int type)
        {

            rpt.addBrokenLink(
                        Convert.ToString(dataGridView1.Rows[index].Cells[3].Value),
                        Convert.ToString(dataGridView1.Rows[index].Cells[type].Value), (type == 7? "Thumb": "Picture"));
            dataGridView1.Rows[index].Cells[type].Value = "";
            this.brokenImages++;
        }
        private void btnThumbPreview_Click(object sender, EventArgs e)
        {
        }
        private void btnPicPreview_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Toggles every selected cell that has a value: "Yes" becomes "No", and any other text
        /// becomes "Yes". The column is not checked, but the menu only appears while the mouse is
        /// over column 6.
        /// </summary>
        private void selectDeellectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewCell c in dataGridView1.SelectedCells)
            {
                if (c.Value != null)
                {
                    if (c.Value.ToString() == "Yes")
                    {
                        c.Value = "No";
                    }
                    else
                    {
                        c.Value = "Yes";
                    }
                }
            }
        }

        /// <summary>
        /// Finds the next row, after the selected one, where any of columns 0 to 11 contains the
        /// keyword, ignoring case. The search does not wrap around, so after the last match it
        /// reports no match. An empty keyword matches the first row that has any non-null cell.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            int startingIndex;
            if (dataGridView1.SelectedRows.Count == 0)
            {
                startingIndex = 0;
            }
            else
            {
                // Starts one row past the selection, so pressing Find again moves on to the next
                // match; the old selection is cleared so only one row stays selected.
                startingIndex = dataGridView1.SelectedRows[0].Index +1;
                dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Selected = false;
            }
            DataGridViewRow currentRow = new DataGridViewRow();
            bool found = false;
            for (int i = startingIndex; i < dataGridView1.Rows.Count; i++)
            {
                if (!found)
                {
                    currentRow = dataGridView1.Rows[i];
                    for (int k = 0; k < 12; k++)
                    {
                        if (currentRow.Cells[k].Value != null)
                        {
                            if (currentRow.Cells[k].Value.ToString().ToLower().Contains(txtKeyword.Text.ToLower()) || currentRow.Cells[k].Value.ToString().ToLower() == txtKeyword.Text.ToLower())
                            {
                                dataGridView1.Focus();
                                dataGridView1.Rows[i].Selected = true;
                                dataGridView1.FirstDisplayedScrollingRowIndex = i;
                                found = true;
                                break;
                            }
                        }
                    }
                }
            }
            if (!found) MessageBox.Show("No Matching Item Found", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Aborts a load that is still running before closing; Items_FormClosing then runs as part
        /// of Close.
        /// </summary>
        private void btnClosewindow_Click(object sender, EventArgs e)
        {
            if (worker.IsAlive)
            {
                worker.Abort();
            }
            this.Close();
        }
        #endregion Methods

        #region Delegates
        #region AddListItemDelegate
        /// <summary>Delegate for AddListItem() method.</summary>
        private delegate void AddListItemDelegate
            (InventoryItemFields listItem);
        #endregion AddListItemDelegate
        #region closeTemporaryFormDelegate
        private delegate void CloseTemporaryFormDelegate();
        #endregion
        /// <summary>
        /// These delegates match the signatures of the Invoke helpers above, which pass them to
        /// Control.Invoke.
        /// </summary>
        private delegate void dataGridAddCallBack(string[] value);
        private delegate void enableSaveAndCloseDelegate();
        private delegate void enableSaveItemDelegate();
        private delegate void enableTestImagesDelegate();
        private delegate int getPrgMaxCallBack();
        private delegate void prgIncrimentCallBack(int value);
        private delegate void setPrgMaxCallBack(int value);
        private delegate void setPrgValueCallBack(int value);
        private delegate void setStatusTextDelegate(string text);
        #endregion Delegates

    }
}
