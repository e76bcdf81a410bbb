/*
 * Serves as the host's plugin for a point-of-sale company file: it builds and saves the connection
 * settings panel, exports customers and items, imports invoices, and reads product rows from a
 * local Jet database at Plugins\QBData.mdb. Each export or import runs on a new worker thread
 * while the calling thread spins Application.DoEvents until the worker ends, so the call returns
 * only when the work is done but the window keeps repainting. The worker writes its result into a
 * field (toBeExported, itemLists) that the caller returns afterwards, and all progress text goes
 * through the shared tools instance t. Data calls first check the company file with a QBPOSFC
 * connection, close all connections, and reopen with QBPOSXMLRP. Methods that read the settings
 * text boxes need getConnectionSettings to have built them, and grpsettings to have been set by it
 * or by loadSettings.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using PluginManager;
using POS2NetPlugin.UI;
using POS2NetPlugin.Logic;
using RalriLio.Logs;
using System.Threading;
using POS2NetPlugin.Processors;
using RalriLio;
using System.Configuration;
using BusinessObjects;
using System.Drawing;
using POS2NetPlugin.Readers;

namespace POS2NetPlugin
{
    public class Plugin : IPlugin
    {
        /// <summary>
        /// Filled by startItemExport on the worker thread and returned by exportItems; it keeps the
        /// last successful export's list until the next retrieval replaces it.
        /// </summary>
        ArrayList itemLists = new ArrayList();
        Hashtable vendors = new Hashtable();
        Hashtable departments = new Hashtable();
        /// <summary>
        /// Progress sink passed on to the processors and readers created here, so the status box
        /// and bar given through setSatusBox and setSatusBar receive all their messages.
        /// </summary>
        tools t = new tools();
        /// <summary>
        /// Written by the worker thread and read by exportCustomers only after that worker has
        /// ended.
        /// </summary>
        string toBeExported = string.Empty;

        //Imports
        XmlDocument invoicesXML = new XmlDocument();

        public string[] privateFields = new string[8];
            
        //custom filters
        ArrayList itemexporttypes = new ArrayList();
        ArrayList editproductdetailstypes = new ArrayList();

        string servername = "";
        string companydataname = "";
        string posapplicationversion = "";
        /// <summary>
        /// Holds the most recent worker; each import or export creates a new thread and waits on
        /// its IsAlive.
        /// </summary>
        Thread worker;
        private OpenFileDialog openFileDialog1;

        #region IPlugin Members

        public ArrayList editProductDetailsTypes
        {
            get { return editproductdetailstypes; }
            set { editproductdetailstypes = value; }
        }

        public ArrayList itemExportTypes
        {
            get { return itemexporttypes; }
            set { itemexporttypes = value; }
        }

        public string settingsFile
        {
            get
            {
                return "QB.xml";
            }
        }

        public string acctAbrName //account abreviation number so we'll know what account is being used if the client has multiple same acct types
        {
            get
            {
                return "QB";
            }
        }

        public string serverName
        {

            get
            {
                return servername;
            }
            set
            {
                servername = value;
            }
        }

        public string companyDataName
        {

            get
            {
                return companydataname;
            }
            set
            {
                companydataname = value;
            }
        }

        public string posapplicationVersion
        {

            get
            {
                return posapplicationversion;
            }
            set
            {
                posapplicationversion = value;
            }
        }

        public string pluginName
        {
            get
            {
                return "QuickBooks";
            }
        }

        /// <summary>
        /// Reports the version of the assembly this plugin is built into, not of the host.
        /// </summary>
        public string version
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public bool editProductButton
        {
            get
            {
                return true;
            }
        }

        //To set the status box on the main form
        public void setSatusBox(RichTextBox status)
        {
            t.setStatusBox(status);
        }

        public Hashtable getDepartmentList()
        {
            return departments;
        }

        public Hashtable getVendorList()
        {
            return vendors;
        }

        /// <summary>
        /// attributeName is an XPath evaluated by SelectSingleNode relative to node, so a plain
        /// name matches a child element; the result is that element's InnerText, or "" when node is
        /// null or nothing matches.
        /// </summary>
        private string GetAttributeValue(XmlNode node, string attributeName)
        {
            string attributeValue = "";

            if (node != null)
                if (node.SelectSingleNode(attributeName) != null)
                    attributeValue = "" + node.SelectSingleNode(attributeName).InnerText;

            return attributeValue;
        }

        /// <summary>
        /// Runs initFirst on the calling thread first, so the handling charge item exists before
        /// the worker processes invoices; it returns true in every case because processing errors
        /// are logged inside the worker rather than passed back.
        /// </summary>
        public bool importInvoices(XmlDocument invoices)
        {
            invoicesXML = invoices;
            initFirst();
            worker = new System.Threading.Thread(startIvoiceImport);
            worker.Start();
            do
            {
                // Pumps window messages until the worker finishes, keeping the form responsive
                // while this call blocks its caller.
                Application.DoEvents();
            } while (worker.IsAlive);

            return true;
        }

        /// <summary>
        /// Catches every exception and logs it, because an exception left unhandled on a worker
        /// thread would end the whole process.
        /// </summary>
        private void startIvoiceImport()
        {
            InvoiceReader reader = new InvoiceReader(invoicesXML);
            InvoiceProcessor Iprocessor = new InvoiceProcessor(reader, ref t);
            try
            {
                Iprocessor.StartProcessing();
            }
            catch (Exception ex)
            {
                Log.Add(ex);
            }
        }

        /// <summary>
        /// When the connection fails the worker leaves toBeExported empty, so nothing is exported.
        /// </summary>
        public string exportCustomers()
        {
            toBeExported = string.Empty;
            worker = new Thread(startCustomerExport);
            worker.Start();
            do
            {
                Application.DoEvents();
            } while (worker.IsAlive);
            return toBeExported;
        }

        /// <summary>
        /// The QBPOSFC open only checks that the company data can be reached; after closing it, the
        /// QBPOSXMLRP connection is the one the customer reader works over, and its XML result
        /// lands in toBeExported.
        /// </summary>
        public void startCustomerExport()
        {
            if (
                    POSHelpers.POSCommunication.OpenCommunication("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}", "LorriZo POS2Net", "", settingsHandler.getSetting("companyDataName"), "", POSHelpers.POSCommunication.CommunicationType.QBPOSFC) == false)
            {
                t.ShowProgress("[Error] Could not open connection to QuickBooks company data!", Color.Red);
                t.ShowProgress("\nPlease check the settings!", Color.Blue);
            }
            else
            {
                POSHelpers.POSCommunication.CloseAllConnections();
                t.ShowProgress("Opening connection to QuickBooks company data...");
                if (POSHelpers.POSCommunication.OpenCommunication("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}", "LorriZo POS2Net", "", settingsHandler.getSetting("companyDataName"), "", POSHelpers.POSCommunication.CommunicationType.QBPOSXMLRP) == false)
                {
                    // "Opening connection..." was written just before, so "completed." ends that
                    // line and the error follows on a new one.
                    t.ShowProgress("completed.");
                    t.ShowProgress("\n[Error] Could not open connection to QuickBooks company data!", Color.Red);
                }
                else
                {
                    t.ShowProgress("completed.");
                    t.ShowProgress("\nRetrieving QuickBooks customer list...");
                    POSCustomerReader reader = new POSCustomerReader(t);
                    // GetPOSCustomers opens its own QBPOSXMLRP connection as well, clears the
                    // CustomerData table, queries customers, and returns the XML built from that
                    // table, or an empty string when it cannot connect.
                    toBeExported = reader.GetPOSCustomers();
                    t.ShowProgress("completed.");
                    t.ShowProgress("\nProcessing QuickBooks customer list...");

                    t.ShowProgress("completed.");
                    // Closes the connections opened here and inside the reader so the next call
                    // starts with none open.
                    POSHelpers.POSCommunication.CloseAllConnections();
                }

            }
        }

        /// <summary>
        /// Runs the item export only when exporttype is neither null nor empty; otherwise, or when
        /// the connection fails, it returns itemLists as left by the previous run, which starts as
        /// an empty list.
        /// </summary>
        public ArrayList exportItems(string exporttype, ArrayList filters)
        {
            if (exporttype != "" && exporttype != null)
            {
                worker = new System.Threading.Thread(startItemExport);
                worker.Start();
                do
                {
                    Application.DoEvents();
                } while (worker.IsAlive);
            }
            return itemLists;
        }

        /// <summary>
        /// Same two-step connection as startCustomerExport; on success itemLists is replaced by the
        /// list retrieveItems returns.
        /// </summary>
        private void startItemExport()
        {
            if (
                POSHelpers.POSCommunication.OpenCommunication("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}", "LorriZo POS2Net", "", settingsHandler.getSetting("companyDataName"), "", POSHelpers.POSCommunication.CommunicationType.QBPOSFC) == false)
            {
                t.ShowProgress("[Error] Could not open connection to QuickBooks company data!", Color.Red);
                t.ShowProgress("\nPlease check the settings!", Color.Blue);
            }
            else
            {
                POSHelpers.POSCommunication.CloseAllConnections();
                t.ShowProgress("Opening connection to QuickBooks company data...");
                if (POSHelpers.POSCommunication.OpenCommunication("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}", "LorriZo POS2Net", "", settingsHandler.getSetting("companyDataName"), "", POSHelpers.POSCommunication.CommunicationType.QBPOSXMLRP) == false)
                {
                    t.ShowProgress("completed.");
                    t.ShowProgress("\n[Error] Could not open connection to QuickBooks company data!", Color.Red);
                }
                else
                {
                    t.ShowProgress("completed.");
                    
                    t.ShowProgress("\nRetrieving QuickBooks inventory items list...");
                    ItemRetrival retrival = new ItemRetrival();
                    itemLists = retrival.retrieveItems(t, new ArrayList(), 0, 0);

                    t.ShowProgress("completed.");
                    POSHelpers.POSCommunication.CloseAllConnections();
                }
            }
        }

        /// <summary>
        /// Rebuilds the settings panel inside grp and keeps grp in grpsettings; the Name values
        /// txtQBCompany and txtCashierName are the keys loadSettings, saveSettings, testConnection
        /// and btnBrowse_Click use to find the text boxes, so renaming one breaks those lookups.
        /// </summary>
        public void getConnectionSettings(ref GroupBox grp)
        {
            grpsettings = grp;
            // Removes earlier controls so repeated calls do not stack duplicates with the same
            // Name.
            grp.Controls.Clear();

            //set connection settings ui
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            Button btnTest = new Button();
            TextBox txtQBCompany = new TextBox();
            TextBox txtCashierName = new TextBox();
            Label label4 = new Label();
            Label label3 = new Label();
            Button btnBrowse = new Button();

            grp.Controls.Add(btnTest);
            grp.Controls.Add(txtCashierName);
            grp.Controls.Add(txtQBCompany);
            grp.Controls.Add(label3);
            grp.Controls.Add(label4);
            grp.Controls.Add(btnBrowse);

            //groupBox
            grp.Name = "groupBox";
            grp.Text = "QuickBooks Company Data Settings";

            //btnBrowse
            btnBrowse.Location = new System.Drawing.Point(219, 67);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(99, 23);
            btnBrowse.TabIndex = 0;
            btnBrowse.Text = "Browse";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);

            //openFileDialog1
            this.openFileDialog1.FileName = "";

            //btnTestQBPOS
            btnTest.Location = new System.Drawing.Point(219, 95);
            btnTest.Name = "btnTestQBPOS";
            btnTest.Size = new System.Drawing.Size(99, 23);
            btnTest.TabIndex = 16;
            btnTest.Text = "Test Connection";
            btnTest.Click += new System.EventHandler(this.btnTestQB_Click);
            btnTest.UseVisualStyleBackColor = true;

            txtCashierName.Location = new System.Drawing.Point(10, 83);
            // Limits what the user can type or paste to 20 characters; text set from code, as
            // loadSettings does, is not cut by it.
            txtCashierName.MaxLength = 20;
            txtCashierName.Name = "txtCashierName";
            txtCashierName.Size = new System.Drawing.Size(191, 20);
            txtCashierName.TabIndex = 11;

            txtQBCompany.Location = new System.Drawing.Point(10, 32);
            txtQBCompany.Name = "txtQBCompany";
            txtQBCompany.Size = new System.Drawing.Size(304, 20);
            txtQBCompany.TabIndex = 10;

            //label3
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(7, 67);
            label3.Name = "label29";
            label3.Size = new System.Drawing.Size(76, 13);
            label3.TabIndex = 10;
            label3.Text = "Cashier Name:";

            //label4
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(9, 16);
            label4.Name = "label30";
            label4.Size = new System.Drawing.Size(98, 13);
            label4.TabIndex = 2;
            label4.Text = "Company File Path:";

        }

        /// <summary>
        /// Set by getConnectionSettings and loadSettings; every method that reads a settings text
        /// box goes through it, so one of those must run first.
        /// </summary>
        private GroupBox grpsettings;
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Only an OK result copies the chosen path into the company text box; Cancel leaves it
            // unchanged.
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                grpsettings.Controls["txtQBCompany"].Text = this.openFileDialog1.FileName;
        }

        private void btnTestQB_Click(object sender, EventArgs e)
        {
            testConnection();
        }

        /// <summary>
        /// Writes both text boxes to settingsHandler and updates companydataname; any exception,
        /// including a null from a missing control, is shown in a message box and reported as
        /// false.
        /// </summary>
        public bool saveSettings()
        {
            try
            {
                settingsHandler.saveSetting("companyDataName", grpsettings.Controls["txtQBCompany"].Text);
                companydataname = grpsettings.Controls["txtQBCompany"].Text;
                settingsHandler.saveSetting("cashierName", grpsettings.Controls["txtCashierName"].Text);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving plugin settings: " + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears before adding, so calling loadSettings many times leaves each list with exactly
        /// one entry.
        /// </summary>
        private void initFilters()
        {
            itemexporttypes.Clear();
            itemexporttypes.Add("All Items");

            editproductdetailstypes.Clear();
            editproductdetailstypes.Add("All Products");
        }

        /// <summary>
        /// Expects grp to hold the controls from getConnectionSettings already, since it sets their
        /// Text by Name; an empty saved cashier name is replaced by a fixed default, and the result
        /// is true whenever no exception is thrown.
        /// </summary>
        public bool loadSettings(ref GroupBox grp)
        {
            initFilters();

            grpsetSettings(ref grp);
            grp.Controls["txtQBCompany"].Text = settingsHandler.getSetting("companyDataName");
            companyDataName = settingsHandler.getSetting("companyDataName");
            grp.Controls["txtCashierName"].Text = settingsHandler.getSetting("cashierName");
            if (grp.Controls["txtCashierName"].Text == "")
            {
                grp.Controls["txtCashierName"].Text = "LorriZo";
            }

            return true;
        }

        /// <summary>
        /// Tests the path typed in the box, not the saved setting, so a connection can be checked
        /// before saving; the test connection is closed again on success.
        /// </summary>
        public bool testConnection()
        {
            if (grpsettings.Controls["txtQBCompany"].Text == "")
            {
                MessageBox.Show("Please fill out the name of the QB company that your connecting to before testing the connection.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (POSHelpers.POSCommunication.OpenCommunication("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}","LorriZo POS2Net","",grpsettings.Controls["txtQBCompany"].Text,"",POSHelpers.POSCommunication.CommunicationType.QBPOSFC) == false)
            {
                MessageBox.Show("Could not connect to the QuickBooks company data!\nPlease check the settings.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                POSHelpers.POSCommunication.CloseAllConnections();
                MessageBox.Show("Connection Tested Successful!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return true;
            }

        }
        private void grpsetSettings(ref GroupBox grp)
        {
            grpsettings = grp;
        }

        public void initFirst()
        {
            // Skips the connection entirely when no company data name is stored, but still closes
            // all connections at the end.
            if (System.Configuration.CriptedLocal.AppSettings["companyDataName"] != null)
            {
                if (POSHelpers.POSCommunication.OpenCommunication("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}", "LorriZo POS2Net", "",  settingsHandler.getSetting("companyDataName"), "", POSHelpers.POSCommunication.CommunicationType.QBPOSFC))
                {
                    InitialSettings qbprefs = new InitialSettings("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}");
                    // The handling item is looked up by the fixed name "Handling Charge"; only
                    // when it is not yet recorded as created does the name search or the creation
                    // run.
                    if (!InvoiceProcessor.ShippingAndHndlingCreated("Handling Charge"))
                    {
                        string matchedItemID = InvoiceProcessor.GetExistedHandlingItemName("Handling Charge");
                        //If there is handling item with same name but different listid, save it into settings
                        if (matchedItemID == "")
                            InvoiceProcessor.CreateHandlingItem();
                        else
                            System.Configuration.CriptedLocal.AppSettings["hnItemLID"] = matchedItemID;
                    }
                }
            }
            POSHelpers.POSCommunication.CloseAllConnections();
        }

        /// <summary>
        /// Returns null after an error message when the connection check fails or filters is null,
        /// clearing CriptedLocal.proccessing in both cases, so callers must test for null; on
        /// success it closes the check connection and runs initFirst before building the Items
        /// window.
        /// </summary>
        public Form getEditProductDetailsWindow(int filterType, ArrayList filters, int editType)
        {
            if (POSHelpers.POSCommunication.OpenCommunication("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}","LorriZo POS2Net","", settingsHandler.getSetting("companyDataName") ,"", POSHelpers.POSCommunication.CommunicationType.QBPOSFC) == false)
            {
                CriptedLocal.proccessing = false;
                MessageBox.Show("Could not connect to the QuickBooks company data!\nPlease check the settings.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if (filters == null)
            {
                POSHelpers.POSCommunication.CloseAllConnections();
                CriptedLocal.proccessing = false;
                MessageBox.Show("Error Loading edit product details. Missing edit Filters.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            POSHelpers.POSCommunication.CloseAllConnections();
            initFirst();
            return new Items(editType, filterType, filters);
        }

        private void initPrivateFields()
        {
        }

        #region Unimplemented Methods
        public Hashtable getCustomItemFilters()
        {
            return new Hashtable();
        }

        public Hashtable getCustomCustomerFilters()
        {
            return new Hashtable();
        }

        public Hashtable getCustomInvoiceFilters()
        {
            return new Hashtable();
        }

        public void setSatusBar(ProgressBar status)
        {
            t.setStatusBar(status);
        }

        public Form getFilterCreator(int type)
        {
            return new Form();
        }

        public bool testSettings()
        {
            return true;
        }

        public bool testForUpdate()
        {
            return false;
        }

        public Form getImageRenamer()
        {
            return new imageSetup();
        }

        public ArrayList getCompanyInfo()
        {
            return new ArrayList();
        }

        /// <summary>
        /// Opens a new connection on each call; the caller owns it and must call disconnect.
        /// </summary>
        private databaseConnector openDatabase()
        {
            databaseConnector connector = new databaseConnector("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\Plugins\\QBData.mdb;Jet OLEDB:Database Password=");
            connector.connect();
            return connector;
        }

        public void databaseNonQuery(string query)
        {
            databaseConnector connector = openDatabase();
            connector.nonQuery(query);
            connector.disconnect();
        }

        /// <summary>
        /// An item with no attribute group gets its own item ID as its group, so it stands alone.
        /// </summary>
        public void calculateAttributes()
        {
            // Rows that already have an attribute group keep both their group and their order.
            databaseNonQuery("UPDATE ProductDetails SET attributeGroup = itemID, attributeOrder = '1' WHERE attributeGroup IS NULL OR attributeGroup = ''");
        }

        /// <summary>
        /// One string[39] an item stored by the last item export: 0 item ID, 1 name, 2 description,
        /// 5 department key (the parent item), 8 code (the ListID), 10 thumbnail, 11 picture, 12
        /// page URL, 13 long description, 14 weight, 15 tax field, 17 attribute group, 18 ordinal,
        /// 20 price, 33 category (the department's name), 37 page file name, 38 page last
        /// generated. Every other place is "". Items whose ExportToWebsite reads "no" are left out.
        /// </summary>
        public ArrayList getItemList()
        {
            ArrayList rows;
            ArrayList items = new ArrayList();
            // row[i] is stored at item[places[i]], so this order must match the SELECT's column
            // order: for example row[13], SalesPrice, lands in item[20], and row[16], the second
            // ParentRef, lands in item[33].
            int[] places = { 0, 1, 2, 5, 8, 10, 11, 12, 13, 14, 15, 17, 18, 20, 37, 38, 33 };
            databaseConnector connector = openDatabase();
            connector.query("SELECT d.itemID, p.Name, p.SalesDesc, p.ParentRef, p.ListID, p.ThumbnailURL, p.ProductPictureURL, p.ProductPageURL, p.FullDescription, " +
                "p.ExtWeight, p.TaxField, d.attributeGroup, d.attributeOrder, p.SalesPrice, d.webPageFileName, d.webPageLastGenerated, p.ParentRef, p.ExportToWebsite " +
                "FROM ProductData p INNER JOIN ProductDetails d ON p.ListID = d.qbID", out rows, places.Length + 1);
            connector.disconnect();
            foreach (string[] row in rows)
            {
                // Compared case-insensitively, so "No" and "NO" also drop the item; any other
                // value, including an empty one, keeps it.
                if (row[places.Length].ToLower() == "no") continue;
                string[] item = new string[39];
                for (int i = 0; i < item.Length; i++) item[i] = "";
                for (int i = 0; i < places.Length; i++) item[places[i]] = row[i];
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// This overload opens the Items window in edit mode 0, through the overload with editType.
        /// </summary>
        public Form getEditProductDetailsWindow(int filterType, ArrayList filters)
        {
            return getEditProductDetailsWindow(filterType, filters, 0);
        }

        public Form getSetupWizard()
        {
            return new Form();
        }

        public Hashtable loadItemFilters(){return new Hashtable();}

        public XmlDocument getDepartments()
        {
            return new XmlDocument();
        }

        public Hashtable getHashDepartments()
        {
            Hashtable hashDepartments = new Hashtable();
            // Maps the department key item[5] to item[33]; items without a key are skipped, and
            // when several items share a key the last one read wins.
            foreach (string[] item in getItemList())
                if (item[5] != "") hashDepartments[item[5]] = item[33];
            return hashDepartments;
        }


        #endregion


        public Hashtable getFilterList(int filterList)
        {
            return new Hashtable();
        }

        /// <summary>
        /// Each read returns a new array of 99 null entries, and assigned values are discarded.
        /// </summary>
        public object[] customField
        {
            get
            {
                return new object[99];
            }
            set
            {
            }
        }

        /// <summary>
        /// These interface members have no behaviour: the void ones return at once and the object
        /// ones return a fresh plain object.
        /// </summary>
        public void method1()
        {
        }

        public void method2()
        {
        }

        public object method3()
        {
            return new object();
        }

        public void method4(object obj)
        {
        }

        public void method5(object obj)
        {
        }

        public object method6(object obj)
        {
            return new object();
        }

        public void method7(object obj, object obj2)
        {
            
        }

        public void method8(object obj, object obj2)
        {
        }

        public object method9(object obj, object obj2)
        {
            return new object();
        }

        public void method10(object obj, object obj2, object obj3)
        {
        }

        public void method11(object obj, object obj2, object obj3)
        {
        }

        public object method12(object obj, object obj2, object obj3)
        {
            return new object();
        }

        public void method13(object obj, object obj2, object obj3, object obj4)
        {
        }

        public void method14(object obj, object obj2, object obj3, object obj4)
        {
        }

        public object method15(object obj, object obj2, object obj3, object obj4)
        {
            return new object();
        }

        #endregion
    }
}
