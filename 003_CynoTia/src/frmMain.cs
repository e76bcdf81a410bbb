/*
 * Builds the settings form from settingKeys, so adding a key to that array adds a labelled box and
 * includes it in loading and saving. Load fills the boxes from settings.xml, loads the plug-in,
 * then starts the scheduler and the invoice server and sets running. Closing and saving check
 * running, so after a failed plug-in search neither the services nor the plug-in are touched.
 * CriptedLocal.file is shared static state that settingsHandler reads, so each handler sets it
 * before any setting is read or written.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Windows.Forms;
using CynoTia.InvoiceServer;
using CynoTia.UI;
using EventScheduler;
using PageGen;
using PluginManager;

namespace CynoTia
{
    /// <summary>
    /// The main window. It loads the first plug-in found in Plugins/, shows its settings beside the
    /// program's connection settings, starts the scheduler and the invoice server, and opens each
    /// job. Every job first selects settings.xml, since the scheduler leaves an event file selected.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
    {
        // The settings the jobs read that nothing else writes, one text box each, named "txt" + key.
        private static readonly string[] settingKeys = { "webServiceURL", "userName", "password", "cartURL", "loginURL",
            "generateURL", "FTPURL", "FTPUSER", "FTPpassword", "companyName", "Address1", "Address2", "Address3", "Phone", "Fax", "AdminEmail" };

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnExportItems;
        private System.Windows.Forms.ToolStripButton btnExportCustomers;
        private System.Windows.Forms.ToolStripButton btnImportInvoices;
        private System.Windows.Forms.ToolStripButton btnEditProductDetails;
        private System.Windows.Forms.ToolStripButton btnScheduledEvents;
        private System.Windows.Forms.ToolStripButton btnGeneratePages;
        private System.Windows.Forms.ToolStripButton btnPublishPages;
        private System.Windows.Forms.ToolStripButton btnTestConnection;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox grpPlugin;
        private System.Windows.Forms.RichTextBox txtStatus;
        private System.Windows.Forms.ProgressBar progress;

        private scheduler sched = new scheduler();
        private invoiceServer server = new invoiceServer();
        /// <summary>
        /// True only once Load has found a plug-in and started sched and server.
        /// </summary>
        private bool running = false;

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rows are 26 pixels apart: key i has its label at y = 22 + 26i and its box 3 pixels
        /// higher, so the 16 keys end with a box at y 409, above Save at 437. Any key whose
        /// lower-case form contains "password" (here password and FTPpassword) is masked.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnExportItems = new System.Windows.Forms.ToolStripButton("Export Items");
            this.btnExportCustomers = new System.Windows.Forms.ToolStripButton("Export Customers");
            this.btnImportInvoices = new System.Windows.Forms.ToolStripButton("Import Invoices");
            this.btnEditProductDetails = new System.Windows.Forms.ToolStripButton("Edit Product Details");
            this.btnScheduledEvents = new System.Windows.Forms.ToolStripButton("Scheduled Events");
            this.btnGeneratePages = new System.Windows.Forms.ToolStripButton("Generate Pages");
            this.btnPublishPages = new System.Windows.Forms.ToolStripButton("Publish Store Pages");
            this.btnTestConnection = new System.Windows.Forms.ToolStripButton("Test Connection");
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpPlugin = new System.Windows.Forms.GroupBox();
            this.txtStatus = new System.Windows.Forms.RichTextBox();
            this.progress = new System.Windows.Forms.ProgressBar();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExportItems, this.btnExportCustomers, this.btnImportInvoices, this.btnEditProductDetails,
            this.btnScheduledEvents, this.btnGeneratePages, this.btnPublishPages, this.btnTestConnection});
            foreach (ToolStripItem button in this.toolStrip1.Items)
                button.Click += new System.EventHandler(this.job_Click);
            // 
            // grpSettings
            // 
            this.grpSettings.Location = new System.Drawing.Point(9, 32);
            this.grpSettings.Size = new System.Drawing.Size(360, 470);
            this.grpSettings.Text = "Connection Settings";
            for (int i = 0; i < settingKeys.Length; i++)
            {
                Label label = new Label();
                label.Text = settingKeys[i];
                label.SetBounds(9, 22 + i * 26, 110, 20);
                TextBox box = new TextBox();
                box.Name = "txt" + settingKeys[i];
                box.SetBounds(120, 19 + i * 26, 230, 20);
                if (settingKeys[i].ToLower().Contains("password")) box.PasswordChar = '*';
                this.grpSettings.Controls.Add(label);
                this.grpSettings.Controls.Add(box);
            }
            this.btnSave.SetBounds(275, 437, 75, 23);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.grpSettings.Controls.Add(this.btnSave);
            // 
            // grpPlugin, txtStatus, progress
            // 
            this.grpPlugin.Location = new System.Drawing.Point(378, 32);
            this.grpPlugin.Size = new System.Drawing.Size(770, 150);
            this.txtStatus.Location = new System.Drawing.Point(378, 190);
            this.txtStatus.Size = new System.Drawing.Size(770, 283);
            this.txtStatus.ReadOnly = true;
            this.progress.Location = new System.Drawing.Point(378, 479);
            this.progress.Size = new System.Drawing.Size(770, 23);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(1157, 511);
            this.Controls.AddRange(new Control[] { this.toolStrip1, this.grpSettings, this.grpPlugin, this.txtStatus, this.progress });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LorriZo POS2Net";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Set before reading, since getSetting reads whichever file this names; a key not in
            // the file shows as an empty box.
            CriptedLocal.file = "settings.xml";
            foreach (string key in settingKeys)
                grpSettings.Controls["txt" + key].Text = settingsHandler.getSetting(key);

            ArrayList names, locations;
            // Only the first detected location is used, and any further plug-ins are ignored.
            pluginManager.detectPlugins(out names, out locations);
            if (locations.Count == 0)
            {
                // Without a plug-in no job can run, so the jobs stay disabled.
                txtStatus.AppendText("No plug-in found in the Plugins folder.");
                toolStrip1.Enabled = false;
                return;
            }
            // Creates the type POS2NetPlugin.Plugin from that assembly file; an assembly without
            // that type, or a type that does not implement IPlugin, throws here before the
            // services start.
            pluginManager.loadedPlugin = (IPlugin)Activator.CreateInstanceFrom((string)locations[0], "POS2NetPlugin.Plugin").Unwrap();
            pluginManager.loadedPlugin.setSatusBox(txtStatus);
            pluginManager.loadedPlugin.setSatusBar(progress);
            // grpPlugin is passed by ref, so the plug-in may replace the form's group box.
            pluginManager.loadedPlugin.getConnectionSettings(ref grpPlugin);
            pluginManager.loadedPlugin.loadSettings(ref grpPlugin);

            sched.StartCycle();
            sched.dayCycle();
            server.startServer();
            running = true;
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (running)
            {
                sched.StopCycle();
                server.stopServer();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            CriptedLocal.file = "settings.xml";
            foreach (string key in settingKeys)
                settingsHandler.saveSetting(key, grpSettings.Controls["txt" + key].Text);
            // Without a loaded plug-in running is false, so only the program's own keys are saved.
            if (running)
                pluginManager.loadedPlugin.saveSettings();
        }

        private void job_Click(object sender, EventArgs e)
        {
            CriptedLocal.file = "settings.xml";
            // The export and import codes are the ones the scheduler and the invoice server pass.
            if (sender == btnExportItems) new eventWindow(0, new ArrayList()).Show();
            if (sender == btnExportCustomers) new eventWindow(1, new ArrayList()).Show();
            if (sender == btnImportInvoices) new eventWindow(2, new ArrayList()).Show();
            if (sender == btnEditProductDetails)
            {
                // The plug-in may return null, in which case nothing opens.
                Form items = pluginManager.loadedPlugin.getEditProductDetailsWindow(0, new ArrayList());
                if (items != null) items.Show();
            }
            if (sender == btnScheduledEvents) new scheduleDesigner(sched).Show();
            if (sender == btnGeneratePages) new generatePages().Show();
            if (sender == btnPublishPages) new publishPage().Show();
            if (sender == btnTestConnection) pluginManager.loadedPlugin.testConnection();
        }
    }
}
