/*
 * Shows a small tool window that slides up at the bottom right of the screen, runs one scheduled
 * job chosen by the code given to its constructor, and writes that job's progress into its rich
 * text box and progress bar. When it is done, it slides back down and closes. The Load handler
 * does the slide-in and the Shown handler picks the job. Each job hands the text box and bar to
 * the loaded plugin, runs the work through a BelvaVex instance, and ends with the slide-out. The
 * public setters move updates onto the UI thread, so callers on other threads can update the
 * window.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Configuration;
using BelvaVex;
using PluginManager;

namespace EventScheduler
{
    public partial class eventWindow : Form
    {
        #region Threaded Functions (Used to make functions thread safe.)

        delegate void setTextColorCallBack(Color color);
        delegate void setTextCallBack(string text);
        delegate void setLabelCallBack(string text);
        delegate void appendTextCallBack(string text);

        /// <summary>
        /// Sets the color for text appended after the call. In the item export, "completed." keeps
        /// the earlier color and only the closing message turns green.
        /// </summary>
        public void setTextColor(Color color)
        {

            // Off the UI thread, the method calls itself again through Invoke, which waits until
            // the UI thread has run it.
            if (this.txtStatus.InvokeRequired)
            {
                setTextColorCallBack a = new setTextColorCallBack(setTextColor);
                this.txtStatus.Invoke(a, new object[] { color });

            }
            else
            {
                this.txtStatus.SelectionColor = color;
            }
        }

        public void appendText(string text)
        {

            if (this.txtStatus.InvokeRequired)
            {
                appendTextCallBack a = new appendTextCallBack(appendText);
                this.txtStatus.Invoke(a, new object[] { text });

            }
            else
            {
                this.txtStatus.AppendText(text);
            }
        }

        public void setText(string text)
        {

            // The form itself is checked here, because the target is the window title, not a
            // control.
            if (this.InvokeRequired)
            {
                setTextCallBack a = new setTextCallBack(setText);
                this.Invoke(a, new object[] { text });

            }
            else
            {
                this.Text = text;
            }
        }

        public void setLabel(string text)
        {

            if (this.lblType.InvokeRequired)
            {
                setLabelCallBack a = new setLabelCallBack(setLabel);
                this.lblType.Invoke(a, new object[] { text });

            }
            else
            {
                this.lblType.Text = text;
            }
        }


        #endregion
        /// <summary>
        /// Job code: 0 is item export, 1 is customer export and 2 is invoice import, the same codes
        /// scheduler_Tick passes.
        /// </summary>
        int eventcalled;
        /// <summary>
        /// The constructor replaces this list with the caller's own list, so changes made here also
        /// change the caller's list.
        /// </summary>
        ArrayList options = new ArrayList();
        public eventWindow(int eventCalled, ArrayList opts)
        {
            InitializeComponent();
            this.eventcalled = eventCalled;
            this.options = opts;
        }

        /// <summary>
        /// Direction 0 slides the form in from below the screen and any other value slides it out.
        /// With a screen 768 tall, a working area 728 tall and a form 230 tall, direction 0 moves
        /// the form from y 768 up to 498, one pixel at a time.
        /// </summary>
        public static void windowHandler(Form frm, int direction)
        {
            // This lines the form's right edge up with the primary screen's right edge.
            int x = Screen.PrimaryScreen.Bounds.Size.Width - frm.Size.Width;
            int y = 0;
            int endpoint = 0;
            if (direction == 0)
            {
                y = Screen.PrimaryScreen.Bounds.Size.Height;
                endpoint = Screen.GetWorkingArea(frm).Height - frm.Size.Height;
            }
            else
            {
                y = Screen.GetWorkingArea(frm).Height - frm.Size.Height;
                endpoint = Screen.PrimaryScreen.Bounds.Size.Height;
            }

            frm.Location = new System.Drawing.Point(x, y);
            frm.StartPosition = FormStartPosition.Manual;
            frm.BringToFront();
            frm.Show();

            int start = y;
            do
            {
                if(direction == 0)
                    start--;
                else
                    start++;
                frm.Location = new System.Drawing.Point(x, start);
                // DoEvents lets the window repaint after each step, but the caller is held until
                // the slide ends.
                Application.DoEvents();
            } while(direction == 0 ? frm.Location.Y > endpoint : frm.Location.Y < endpoint);
        }

        void scheduledItemExport()
        {
            setText("NetStoreSync Exporting Items");
            setLabel("Export Status");
            pluginManager.loadedPlugin.setSatusBox(txtStatus);
            pluginManager.loadedPlugin.setSatusBar(progress);
            BelvaVex.BelvaVex nsh = new BelvaVex.BelvaVex(txtStatus);
            string ftpPath = "3";
            // Clearing the list also empties the list the scheduler keeps on the timer, so later
            // runs of a repeating item export take this branch too.
            if (options.Count == 0 || options[0].ToString() == "No Filter")
            {
                ftpPath = "0";
                options.Clear();
            }
            
                if (nsh.runCommand(pluginManager.loadedPlugin.exportItems(ftpPath, options), "exportItems", true,pluginManager.loadedPlugin.getDepartments()))
                {
                    this.appendText("completed.");
                    this.setTextColor(Color.Green);
                    this.appendText("\n\nExport finished successfully.");
                }
            // Selects the plugin's settings file once the export has run, whether or not it
            // succeeded.
            CriptedLocal.file = pluginManager.loadedPlugin.settingsFile;
            windowHandler(this, 1);
            this.Close();
            
        }

        void scheduledCustomerExport()
        {
            setText("NetStoreSync Exporting Customers");
            setLabel("Export Status");
            pluginManager.loadedPlugin.setSatusBox(txtStatus);
            pluginManager.loadedPlugin.setSatusBar(progress);
            BelvaVex.BelvaVex nsh = new BelvaVex.BelvaVex(txtStatus);
            nsh.runCommand(pluginManager.loadedPlugin.exportCustomers(), "exportCustomers");
            CriptedLocal.file = pluginManager.loadedPlugin.settingsFile;
            windowHandler(this, 1);
            this.Close();
            
        }

        void scheduledInvoiceImport()
        {
            setText("NetStoreSync Importing Invoices");
            setLabel("Import Status");
            BelvaVex.BelvaVex nsh = new BelvaVex.BelvaVex(txtStatus);
            pluginManager.loadedPlugin.setSatusBox(txtStatus);
            pluginManager.loadedPlugin.setSatusBar(progress);
            XmlDocument doc = new XmlDocument();
            string lastId = "";
            CriptedLocal.file = "settings.xml";
            try
            {
                // If the key is missing or the read throws, lastId stays empty.
                lastId = CriptedLocal.AppSettings["invoiceLastID"].Trim();
            }
            catch { }

            // The plugin imports the returned document only when runCommand reports success.
            if (nsh.runCommand("importInvoices", out doc, lastId))
            {
                pluginManager.loadedPlugin.importInvoices(doc);
            }

            windowHandler(this, 1);
            this.Close();
            
        }

        private void eventWindow_Load(object sender, EventArgs e)
        {
            windowHandler(this, 0);
        }

        private void eventWindow_Shown(object sender, EventArgs e)
        {
            // A job reads the settings a job run by hand reads, not the event file the scheduler
            // left selected.
            CriptedLocal.file = "settings.xml";
            // Any other code runs no job, and the window stays open.
            switch (eventcalled)
            {
                case 0:
                    this.scheduledItemExport();
                    break;
                case 1:
                    this.scheduledCustomerExport();
                    break;
                case 2:
                    this.scheduledInvoiceImport();
                    break;
            }
        }
    }
}
