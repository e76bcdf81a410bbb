/*
 * Builds a static web store from item data supplied by the loaded plugin and sends the result to a
 * web host by FTP. On load, a BackgroundWorker runs generatePageTree, which fills the tree under
 * WebRoot with department nodes, numbered catalog-page nodes and item nodes. It also fills the
 * departments, itemTable, groupTable and paramTable lookups that page markup reads later.
 * Generating walks that tree through addNodes: each ".html" node gets a template from getTemplate
 * and item codes from getItemCodes, markUpPage replaces the [[...]] tokens, and the page is
 * written into TempWeb before the item's database row is updated through the plugin. Uploading
 * sends the TempWeb .html files one at a time, each FTP completion starting the next. Worker code
 * changes controls through the Invoke wrappers in the UI Thread Safe region.
 */
using System;
using System.IO;
using System.Collections;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Text.RegularExpressions;



namespace PageGen
{
    public partial class publishPage : Form
    {
        
        /// <summary>
        /// Template text for each page kind. catalogTemplate and productTemplate are copied from
        /// the two rich text boxes in the constructor and again before Generate All. The other four
        /// keep their empty value, so about, privacy, sitemap and index pages come out of
        /// markUpPage empty and their files hold just a line break.
        /// </summary>
        private string catalogTemplate = string.Empty;
        private string productTemplate = string.Empty;
        private string aboutTemplate = string.Empty;
        private string privacyTemplate = string.Empty;
        private string sitemapTemplate = string.Empty;
        private string indexTemplate = string.Empty;
        
        /// <summary>
        /// Counts one per catalog page and one per item node added by generatePageTree; generateAll
        /// uses it as the progress bar's Maximum. It is only ever added to.
        /// </summary>
        private int pageCount = 0;

        /// <summary>
        /// One FTP worker and one settings object serve every upload: host, user and password are
        /// set at load, and uploadFile changes SourceFile before each file.
        /// </summary>
        FTP_ProgressBar.FtpProgress ftpClient = new FTP_ProgressBar.FtpProgress();
        FTP_ProgressBar.FtpSettings ftpSettings = new FTP_ProgressBar.FtpSettings();

        /// <summary>
        /// Full paths of the pages queued for upload, with the position of the next one to send;
        /// uploadPages fills both and ftpClient_RunWorkerCompleted moves through them.
        /// </summary>
        ArrayList fileUploadList = new ArrayList();
        int fileUploadIndex = 0;

        /// <summary>
        /// Each delegate matches the signature of one wrapper below, so that wrapper can pass
        /// itself to Invoke and run again on the UI thread.
        /// </summary>
        private delegate void enableEditAboutCallBack();
        private delegate void enableEditPrivacyCallBack();
        private delegate void enableEditTemplateCallBack();
        private delegate void enableIwantToCallBack();
        private delegate void enableUploadBtnCallBack();
        private delegate void expandTreeCallBack();
        private delegate void prgIncrimentCallBack(int value);
        private delegate void setNode1CallBack(string pkey, string key, string value);
        private delegate void setNode2CallBack(string pkey, string deptkey, string key, string value);
        private delegate void setNodeCallBack(string key, string value);
        private delegate void setPrgValueCallBack(int value);
        private delegate void setProgressStyleCallBack(ProgressBarStyle style);
        private delegate void setStatusTextDelegate(string text);

        #region UI Thread Safe Methods

        /// <summary>
        /// If called from a worker thread, the method wraps itself in a delegate and Invoke blocks
        /// until the UI thread runs it; that second call sees InvokeRequired false and takes the
        /// else branch. The wrappers below all work the same way.
        /// </summary>
        public void enableEditPrivacy()
        {
            if (this.btnEditPrivacy.InvokeRequired)
            {
                enableEditPrivacyCallBack a = new enableEditPrivacyCallBack(enableEditPrivacy);
                this.btnEditPrivacy.Invoke(a);
            }
            else
            {
                btnEditPrivacy.Enabled = true;
            }
        }

        /// <summary>
        /// A ToolStripButton has no InvokeRequired of its own, so the thread check is made on
        /// toolStrip1, which owns the button.
        /// </summary>
        public void enableUploadBtn()
        {
            if (this.toolStrip1.InvokeRequired)
            {
                enableUploadBtnCallBack a = new enableUploadBtnCallBack(enableUploadBtn);
                this.toolStrip1.Invoke(a);
            }
            else
            {
                btnUploadPagesToWeb.Enabled = true;
            }

        }

        public void enableEditAbout()
        {
            if (this.btnEditAbout.InvokeRequired)
            {
                enableEditAboutCallBack a = new enableEditAboutCallBack(enableEditAbout);
                this.btnEditAbout.Invoke(a);
            }
            else
            {
                btnEditAbout.Enabled = true;
            }
        }

        public void enableEditTemplate()
        {
            if (this.btnEditTemplate.InvokeRequired)
            {
                enableEditTemplateCallBack a = new enableEditTemplateCallBack(enableEditTemplate);
                this.btnEditTemplate.Invoke(a);
            }
            else
            {
                btnEditTemplate.Enabled = true;
            }
        }

        /// <summary>
        /// btnIwantto starts disabled in the designer and is enabled here once a worker finishes.
        /// </summary>
        public void enableIwantTo()
        {
            if (this.toolStrip1.InvokeRequired)
            {
                enableIwantToCallBack a = new enableIwantToCallBack(enableIwantTo);
                this.toolStrip1.Invoke(a);
            }
            else
            {
                btnIwantto.Enabled = true;
            }
        }

        /// <summary>
        /// Expands only the WebRoot node at Nodes[0], which shows the department level.
        /// </summary>
        public void expandTree()
        {
            if (this.trvPageTree.InvokeRequired)
            {
                expandTreeCallBack a = new expandTreeCallBack(expandTree);
                this.trvPageTree.Invoke(a);
            }
            else
            {
                this.trvPageTree.Nodes[0].Expand();
            }
        }
        //Thread Safe Settree Method
        public void setNode(string pkey,string deptkey,string key,string value)
        {
            // Adds an item node along WebRoot, then department pkey, then catalog page deptkey.
            // The keyed lookups give null for a key that is missing, so the department and page
            // nodes must be added before their items; otherwise the call throws.
            if (this.trvPageTree.InvokeRequired)
            {
                setNode2CallBack a = new setNode2CallBack(setNode);
                this.trvPageTree.Invoke(a, new object[] { pkey, deptkey, key, value });
            }
            else
            {
                this.trvPageTree.Nodes[0].Nodes[pkey].Nodes[deptkey].Nodes.Add(key, value);
            }
        }

        /// <summary>
        /// Adds a catalog-page node under department pkey, which must already exist under WebRoot.
        /// </summary>
        public void setNode(string pkey,string key,string value)
        {
            if (this.trvPageTree.InvokeRequired)
            {
                setNode1CallBack a = new setNode1CallBack(setNode);
                this.trvPageTree.Invoke(a, new object[] { pkey, key, value });
            }
            else
            {
                this.trvPageTree.Nodes[0].Nodes[pkey].Nodes.Add(key, value);
            }
        }
        /// <summary>
        /// Adds a department node directly under WebRoot.
        /// </summary>
        public void setNode(string key, string value)
        {
            if (this.trvPageTree.InvokeRequired)
            {
                setNodeCallBack a = new setNodeCallBack(setNode);
                this.trvPageTree.Invoke(a, new object[] { key, value });
            }
            else
            {
                this.trvPageTree.Nodes[0].Nodes.Add(key, value);
            }
        }

        
        //End thread safe settree.
        
        public void setStatusText(string text)
        {
            // The thread check uses statusStrip1 because lblStatus is a ToolStrip item.
            if (this.statusStrip1.InvokeRequired)
            {
                setStatusTextDelegate a = new setStatusTextDelegate(setStatusText);
                this.statusStrip1.Invoke(a, new object[] { text });
            }
            else
            {
                this.lblStatus.Text = text;
            }
        }

        /// <summary>
        /// Increment keeps the bar's value within Maximum, so extra calls leave it full.
        /// </summary>
        public void prgIncriment(int value)
        {
            if (this.statusStrip1.InvokeRequired)
            {
                prgIncrimentCallBack a = new prgIncrimentCallBack(prgIncriment);
                this.statusStrip1.Invoke(a, new object[] { value });
            }
            else
            {
                this.progress.Increment(value);
            }
        }

        /// <summary>
        /// A value outside Minimum..Maximum throws ArgumentOutOfRangeException; callers here pass
        /// 0.
        /// </summary>
        public void setPrgValue(int value)
        {
            if (this.statusStrip1.InvokeRequired)
            {
                setPrgValueCallBack a = new setPrgValueCallBack(setPrgValue);
                this.statusStrip1.Invoke(a, new object[] { value });
            }
            else
            {
                this.progress.Value = value;
            }
        }

        /// <summary>
        /// Marquee is used while the tree loads and the total is unknown; Blocks is used while
        /// counting pages.
        /// </summary>
        public void setProgressStyle(ProgressBarStyle style)
        {
            if (this.statusStrip1.InvokeRequired)
            {
                setProgressStyleCallBack a = new setProgressStyleCallBack(setProgressStyle);
                this.statusStrip1.Invoke(a, new object[] { style });
            }
            else
            {
                this.progress.Style = style;
            }
        }
        #endregion
                   
        /// <summary>
        /// Cached HTML fragments, each built on first use. An empty string means not built yet, so
        /// later changes to the columns, limit or skip-empty settings do not reach them.
        /// </summary>
        string searchBox = string.Empty;
        string categoryList = string.Empty;
        string contactInfo = string.Empty;

        #region TreeLoaderStuff
        
        
        /// <summary>
        /// departments maps a department key to an ArrayList of item arrays. itemTable maps item ID
        /// (field 0) to its array, and itemlist is the raw list from the plugin. paramTable holds
        /// name/value pairs parsed from textBox1, and groupTable maps group ID (field 17) to the
        /// item IDs that share it.
        /// </summary>
        Hashtable departments = new Hashtable();
        Hashtable itemTable = new Hashtable();
        ArrayList itemlist = new ArrayList();
        Hashtable paramTable = new Hashtable();
        Hashtable groupTable = new Hashtable();

        #endregion
        #region Start Up ad Shut Down Functions
        
        /// <summary>
        /// InitializeComponent loads the two template boxes from resources, so their text is copied
        /// only after it runs.
        /// </summary>
        public publishPage()
        {
            InitializeComponent();
            catalogTemplate = txtCatalogT.Text;
            productTemplate = txtTemplate.Text;
        }

        /// <summary>
        /// Runs on a worker thread. It reads department names and items from the plugin, builds the
        /// tree, and fills the lookup tables. If any item lacks group data, it asks the plugin to
        /// calculate it and rebuilds the tables. Last, it parses the parameters in textBox1.
        /// </summary>
        public void generatePageTree(object sender,DoWorkEventArgs e)
        {
            
            // Selects the settings file the plugin reads; it stays selected after this method
            // unless buildTables runs.
            CriptedLocal.file = "QBPOSSettings.xml";
            CriptedLocal.AppSettings["NeverExpire"] = "True";
            CriptedLocal.AppSettings["NeverBuffer"] = "false";
            // hashDepartments maps each department key to its display name. Each department gets a
            // tree node and an empty list in departments, so items can be appended by key below.
            Hashtable hashDepartments = PluginManager.pluginManager.loadedPlugin.getHashDepartments();
            itemlist = PluginManager.pluginManager.loadedPlugin.getItemList();
            foreach (DictionaryEntry dde in hashDepartments)
            {
                setNode(dde.Key.ToString(), dde.Value.ToString());
                ArrayList itemList = new ArrayList();
                departments.Add(dde.Key, itemList);
            }
            // Item fields used: 0 ID, 1 name, 5 department key, 8 code, 17 group ID, 18 ordinal,
            // 33 category name. An item with an empty department field is moved into the fixed
            // department key and category name below.
            string[] itemarray = new string[39];
            bool calc = true;
            for(int a = 0; a < itemlist.Count;a++)
            {
                itemarray = (string[])itemlist[a]; 
                if(itemarray[5] == "")
                {
                    itemarray[5] = "2729573895697760513";
                    itemarray[33] = "BALLET SHOES";
                }

                // One item with an empty group ID or ordinal is enough to set calc false, which
                // triggers the attribute calculation after the tree is built.
                if (itemarray[17] == "" || itemarray[18] == "")
                {
                    calc = false;
                }
                
                
                // Fetches the department's item list by key, creating one when the key has none
                // yet, and stores it back.
                ArrayList call1 = (ArrayList)departments[itemarray[5]];
                if (itemarray == null) call1 = new ArrayList();
                if (call1 == null) call1 = new ArrayList();
                    call1.Add(itemarray);
                    departments[itemarray[5]] = call1;

                    // Hashtable.Add throws ArgumentException on a repeated key, so item IDs must
                    // be unique.
                    itemTable.Add(itemarray[0], itemarray);
                    // Items are grouped by field 17; items with an empty group ID all share the ""
                    // group.
                    if (!this.groupTable.ContainsKey(itemarray[17])) this.groupTable.Add(itemarray[17], new ArrayList());
                    ArrayList gIDs = (ArrayList)this.groupTable[itemarray[17]];
                    gIDs.Add(itemarray[0]);
                    this.groupTable[itemarray[17]] = gIDs;
            }
           

            
            
            //Build departments, nodes are numbered.
            foreach (DictionaryEntry de in departments)
            {
                

                // Each department gets page "-1" even when it has no items. Item nodes are added
                // to the current page until txtLimit is reached, then a new page starts. With a
                // limit of 8 and 20 items, Shoes-1 holds items 1–8, Shoes-2 items 9–16 and Shoes-3
                // items 17–20. Page keys are removeChars(name)+"-"+n, and the page text adds
                // ".html".
                ArrayList itemList = (ArrayList)departments[de.Key];
                
                int added = 0;
                int currentDept = 1;
                setNode(de.Key.ToString(), removeChars(hashDepartments[de.Key].ToString()) + "-" + currentDept.ToString(), removeChars(hashDepartments[de.Key].ToString() + "-" + currentDept.ToString() + ".html"));
                pageCount++;
                expandTree();
                
                for (int listCount = 0; listCount < itemList.Count; listCount++)
                {
                    // int.Parse throws FormatException on a limit that is not a number. A limit of
                    // 0 makes a new page before every item, leaving page 1 empty; a negative limit
                    // never matches, so every item lands on page 1.
                    if (added == int.Parse(txtLimit.Text))
                    {
                        currentDept++;
                        setNode(de.Key.ToString(), removeChars(hashDepartments[de.Key].ToString()) + "-" + currentDept.ToString(), removeChars(hashDepartments[de.Key].ToString() + "-" + currentDept.ToString() + ".html"));
                        added = 0;
                        pageCount++;
                    }

                    itemarray = (string[])itemList[listCount];
                    // Item node: key is the item ID and text is removeChars(code + "-" + name +
                    // ".html"), which later becomes the product page's file name.
                    setNode(de.Key.ToString(),removeChars(hashDepartments[de.Key].ToString())+"-"+currentDept.ToString(),itemarray[0], removeChars(itemarray[8] + "-" + itemarray[1] + ".html"));
                    added++;
                    pageCount++;
                }
            }
            // The plugin fills in the missing group data, and buildTables then reloads items so
            // itemTable and groupTable carry it. The tree built above is not changed.
            if (!calc)
            {
                setStatusText("Current Task: Calculating Item Attribute Data");
                PluginManager.pluginManager.loadedPlugin.calculateAttributes();
                setStatusText("Current Task: Rebuilding Item Data Tables");
                buildTables();
            }
            // Each line of the form name="value" adds an entry, and the first entry for a name
            // wins. "." stops at line ends and the value group is greedy, so ABOUTINFO="We sell
            // "good" shoes" gives the value We sell "good" shoes.
            MatchCollection pl = Regex.Matches(textBox1.Text, @"(.*?)=""(.*)""");
            foreach (Match m in pl)
            {
                if (!paramTable.ContainsKey(m.Groups[1].Value)) paramTable.Add(m.Groups[1].Value, m.Groups[2].Value);

            }

        }

        /// <summary>
        /// Reloads every item from the plugin and rebuilds itemTable and groupTable from scratch;
        /// departments and the tree are left as they were. A repeated item ID throws, as in
        /// generatePageTree.
        /// </summary>
        private void buildTables()
        {
            CriptedLocal.file = "settings.xml";
            CriptedLocal.AppSettings["NeverExpire"] = "True";
            CriptedLocal.AppSettings["NeverBuffer"] = "false";
            groupTable = new Hashtable();
            itemTable = new Hashtable();
            string[] itemarray = new string[39];
            itemlist = PluginManager.pluginManager.loadedPlugin.getItemList();
            for (int a = 0; a < itemlist.Count; a++)
            {
                itemarray = (string[])itemlist[a];
                itemTable.Add(itemarray[0], itemarray);
                if (!this.groupTable.ContainsKey(itemarray[17])) this.groupTable.Add(itemarray[17], new ArrayList());
                ArrayList gIDs = (ArrayList)this.groupTable[itemarray[17]];
                gIDs.Add(itemarray[0]);
                this.groupTable[itemarray[17]] = gIDs;
            }



            CriptedLocal.AppSettings["NeverExpire"] = "True";
            CriptedLocal.AppSettings["NeverBuffer"] = "false";
        }

        #endregion

        #region More functions

        /// <summary>
        /// Makes a string fit for a file name: spaces become underscores and : , " ' / \ are
        /// removed. "Men's Shoes, Size 9/10" becomes "Mens_Shoes_Size_910". "-" and "." are kept,
        /// so removeChars(name)+"-1.html" equals removeChars(name+"-1.html").
        /// </summary>
        private string removeChars(string text)
        {
            text = System.Text.RegularExpressions.Regex.Replace(text, " ", "_");
            text = System.Text.RegularExpressions.Regex.Replace(text, ":", "");
            text = System.Text.RegularExpressions.Regex.Replace(text, ",", "");
            text = System.Text.RegularExpressions.Regex.Replace(text, @"""", "");
            text = System.Text.RegularExpressions.Regex.Replace(text, "'", "");
            text = System.Text.RegularExpressions.Regex.Replace(text, "/", "");
            text = System.Text.RegularExpressions.Regex.Replace(text, @"\\", "");


            return text;
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a SQL string literal: O'Neil becomes
        /// O''Neil. Null is returned unchanged.
        /// </summary>
        private string sqlText(string text)
        {
            if (text == null) return text;
            return text.Replace("'", "''");
        }

        private void btnPublish_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Scans itemTable and returns the IDs, field 0, of items with field 37 or 38 empty.
        /// Hashtable order is not defined, so the order of the list is not either.
        /// </summary>
        private ArrayList getNewItems()
        {
            ArrayList newItems = new ArrayList();
            string[] itemarray = new string[39];
            foreach (DictionaryEntry de in itemTable)
            {
                itemarray = (string[])de.Value;
                string something = itemarray[37];
                string somethingElse = itemarray[38];
                // An item whose page was never generated has no page file name or time.
                if (something == "" || somethingElse == "") newItems.Add(itemarray[0]);
            }
            return newItems;
        }

        /// <summary>
        /// The FTP settings are read from whichever settings file CriptedLocal currently selects.
        /// The completion handler is attached once here and then serves every upload. Because the
        /// tree build runs on bworker, its completion handler enables the controls the designer
        /// starts disabled.
        /// </summary>
        private void publishPage_Load(object sender, EventArgs e)
        {
            ftpSettings.Host = CriptedLocal.AppSettings["FTPURL"];
            ftpSettings.Password = CriptedLocal.AppSettings["FTPpassword"];
            ftpSettings.Username = CriptedLocal.AppSettings["FTPUSER"];
            ftpClient.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ftpClient_RunWorkerCompleted);

            setStatusText("Current Task: Loading QBPOS Product Data");
            setProgressStyle(ProgressBarStyle.Marquee);

            bworker = new BackgroundWorker();
            bworker.WorkerSupportsCancellation = true;
            bworker.DoWork += new DoWorkEventHandler(generatePageTree);
            bworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bworker_RunWorkerCompleted);
            bworker.RunWorkerAsync();
        }

        /// <summary>
        /// Continues the upload chain: each completion starts the file at fileUploadIndex and moves
        /// the index on. With three files, uploadPages sends file 0 and sets the index to 1. The
        /// next two completions send files 1 and 2, and the completion after that resets the bar
        /// and status. An exception is shown and ends the chain, because no further upload starts.
        /// </summary>
        void ftpClient_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (fileUploadIndex < fileUploadList.Count)
            {
                try
                {
                    uploadFile(fileUploadList[fileUploadIndex].ToString());
                    fileUploadIndex++;
                    prgIncriment(1);
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
            }
            else
            {
                setPrgValue(0);
                setStatusText("Current Task: Idle");
            }
        }


        #endregion
        #region Page Generation Functions

        
        /// <summary>
        /// Built once from company settings, with lines separated by &lt;br&gt; and the admin email
        /// turned into a mailto link.
        /// </summary>
        private string getContactInfo()
        {
            if (contactInfo == string.Empty)
            {
                contactInfo = contactInfo + CriptedLocal.AppSettings["companyName"] + "<br>";
                contactInfo = contactInfo + CriptedLocal.AppSettings["Address1"] + "<br>";
                contactInfo = contactInfo + CriptedLocal.AppSettings["Address2"] + "<br>";
                contactInfo = contactInfo + CriptedLocal.AppSettings["Address3"] + "<br>";
                contactInfo = contactInfo + "Phone: " + CriptedLocal.AppSettings["Phone"] + "<br>";
                contactInfo = contactInfo + "Fax: " + CriptedLocal.AppSettings["Fax"] + "<br>";
                contactInfo = contactInfo + "<a href = mailto:" + CriptedLocal.AppSettings["AdminEmail"] + ">" + CriptedLocal.AppSettings["AdminEmail"] + "</A><BR>";
            }
            return contactInfo;
        }

        /// <summary>
        /// Builds a search form posting to a fixed catalog script. The columns and limit are taken
        /// from the option boxes when the form is first built and kept after that.
        /// </summary>
        private string getSearchBox()
        {
            if (searchBox == string.Empty)
            {
                searchBox += @"<FORM method=""post"" action=""http://www.shop.example/dwos-bin/catalog.pl?page=CATALOGS0&columns=2&limit=8"">";
                searchBox += "\n<INPUT TYPE=hidden NAME=\"nccust\" VALUE=\"ExampleShop\">";
                searchBox += "\n<INPUT TYPE=hidden NAME=\"page\" VALUE=\"CATALOGS0\">";
                searchBox += "\n<INPUT TYPE=hidden NAME=\"columns\" VALUE=" + txtCols.Text + ">";
                searchBox += "\n<INPUT TYPE=\"text\" NAME=\"X-GLOBAL\" SIZE=\"10\" class=\"blacktext\">";
                searchBox += "\n<INPUT TYPE=hidden NAME=\"limit\" VALUE=\"" + txtLimit.Text + "\">";
                searchBox += "\n<INPUT name=\"submit\" TYPE=\"submit\" class=\"links\"  VALUE=\"Search\" >";
                searchBox += "\n</FORM>";

            }
            return searchBox;
        }

        /// <summary>
        /// Returns an empty string, so markUpPage removes [[PRIVACYPOLICY]] without adding
        /// anything; getSiteMap and generateCrumbTrail work the same way for their tokens.
        /// </summary>
        private string getPrivacyPolicy()
        {
            return string.Empty;
        }

        private string getSiteMap()
        {
            return string.Empty;
        }

        /// <summary>
        /// Department names are read with QBPOSSettings.xml selected, and settings.xml is selected
        /// again afterwards. Each list entry links to page 1 of its department, and the href
        /// matches that page's file name. Departments whose name contains the string tested below
        /// are left out, and so are departments with no items when chkSkipEmpty is checked.
        /// </summary>
        private string generateCategoryList()
        {
            if (categoryList == string.Empty)
            {
                CriptedLocal.file = "QBPOSSettings.xml";
                Hashtable hashDepartments = PluginManager.pluginManager.loadedPlugin.getHashDepartments();
                CriptedLocal.file = "settings.xml";
                categoryList += @"<UL>";
                foreach (DictionaryEntry de in departments)
                {
                    ArrayList itemList = new ArrayList();
                    itemList = (ArrayList)departments[de.Key];
                    if (!hashDepartments[de.Key.ToString()].ToString().Contains("QuickBooks"))
                    {
                       
                        
                        if (chkSkipEmpty.Checked)
                        {
                            if (itemList.Count > 0)
                            {
                                categoryList += @"<li><b><a href=""" + removeChars(hashDepartments[de.Key.ToString()].ToString()) + @"-1.html"">" + hashDepartments[de.Key.ToString()].ToString() + @"</a></b></li>";
                            }
                        }
                        else
                        {
                            categoryList += @"<li><b><a href=""" + removeChars(hashDepartments[de.Key.ToString()].ToString()) + @"-1.html"">" + hashDepartments[de.Key.ToString()].ToString() + @"</a></b></li>";

                        }
                    }
                }
                categoryList += @"</UL>";
            }
            return categoryList;
        }

        private string generateCrumbTrail()
        {
            return string.Empty;
        }

        /// <summary>
        /// Maps a [[TYPE:x]] token name to one item field; [[TYPE:Name]] gives field 1 and
        /// [[TYPE:Code]] gives field 8. An unknown item or token name gives an empty string.
        /// Thumbnail and picture fall back to a fixed image address when their field is empty.
        /// </summary>
        private string getType(string type, string itemCode)
        {
            string[] itemArray = new string[39];
            itemArray = (string[])itemTable[itemCode];
            if (itemArray != null)
            {
                switch (type)
                {
                    case "Name":
                        return itemArray[1];
                    case "Code":
                        return itemArray[8];
                    case "Price":
                        // An empty price field gives "$" alone. The value is used as a Regex
                        // replacement, where "$$" stands for "$" ("$0.10" would put back the match).
                        return "$$"+itemArray[20];
                    case "Description":
                        return itemArray[2];
                    case "Category":
                        return itemArray[33];
                    case "ThumbnailURL":
                        if (itemArray[10] == "") return @"http://www.shop.example/images/tile.jpg";
                        else return itemArray[10];
                    case "ProductPageURL":
                        return itemArray[12];
                    case "UPSWeight":
                        return itemArray[14];
                    case "TaxField":
                        return itemArray[15];
                    case "LongDescription":
                        return itemArray[13];
                    case "Picture":
                        if (itemArray[11] == "") return @"http://www.shop.example/images/tile.jpg";
                        else return itemArray[11];
                    case "Attribute":
                        return itemArray[6];
                    case "Size":
                        return itemArray[7];
                    case "AttributeGroupID":
                        return itemArray[17];
                    case "Ordinal":
                        return itemArray[18];
                    default:
                        break;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The item code must be in itemTable, or the lookup is null and the indexing throws.
        /// </summary>
        private string getCategoryName(string itemCode)
        {

            string[] itemArray = new string[39];
            itemArray = (string[])itemTable[itemCode];
            return itemArray[33];
        }

        /// <summary>
        /// NCCUST always gives the fixed customer name; other names are looked up in paramTable,
        /// and null or empty names give an empty string.
        /// </summary>
        private string getParam(string param)
        {
            
            if (param != null && param != string.Empty)
            {
                switch (param)
                {
                    case "NCCUST":
                        return "ExampleShop";
                    default:
                        break;
                }
                // A name that is not a key of paramTable gives an empty string.
                return Convert.ToString(paramTable[param]);
            }
            else return string.Empty;
        }

        /// <summary>
        /// Replaces tokens in a fixed order. ABOUTINFO is turned into a PARAM token before the
        /// PARAM pass, and the ITEMS block is expanded before page-level TYPE tokens. The leftover
        /// option and picture markers are removed last, after buildItemTable has used them.
        /// itemCodes may be empty for pages without items.
        /// </summary>
        private string markUpPage(string template, ArrayList itemCodes)
        {
            CriptedLocal.file = "settings.xml";
            // STATIC markers are stripped so the text between them stays, while DYNAMIC blocks are
            // removed with their content. That pattern has no (?s), so a DYNAMIC block must sit on
            // one line to match.
            template = System.Text.RegularExpressions.Regex.Replace(template, @"<\!--STATIC--", "");
            template = System.Text.RegularExpressions.Regex.Replace(template, @"<\!--\/STATIC-->", "");
            template = System.Text.RegularExpressions.Regex.Replace(template, @"<\!--DYNAMIC-->(.*?)<\!--\/DYNAMIC-->", "");
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[CONTACTINFO\]\]", getContactInfo());
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[ABOUTINFO\]\]", "[[PARAM:ABOUTINFO]]");
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[PRIVACYPOLICY\]\]", getPrivacyPolicy());
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[SITEMAP]]", getSiteMap());
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[PARAM:BBGD\]\]", "");
            //DEFAULT REPLACE STEPS START
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[CATEGORIES\]\]", generateCategoryList());
            // The category name comes from the first item. A page with no items keeps the
            // [[CATEGORYNAME]] token.
            if (itemCodes.Count > 0)
            {
                template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[CATEGORYNAME\]\]", getCategoryName(itemCodes[0].ToString()));
            }
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[CRUMBTRAIL\]\]", generateCrumbTrail());
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[SEARCH\]\]", getSearchBox());            
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[COMPANYNAME\]\]", CriptedLocal.AppSettings["companyName"]);
            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[YEAR\]\]", DateTime.Now.Year.ToString());
                 // Each [[PARAM:name]] is replaced from paramTable, except NCCUST, which is fixed.
                 // A name missing from textBox1 is replaced with nothing.
                 try
                    {
                        // Each distinct parameter token is replaced by its value, used as Regex
                        // replacement text, where "$" starts a substitution. An exception in this
                        // pass is caught and ignored, leaving the tokens not yet replaced in the
                        // page.
                        MatchCollection pl = Regex.Matches(template, @"\[\[PARAM:(.*?)\]\]");
                        foreach (Match m in pl)
                        {
                            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[PARAM:"+m.Groups[1].Value+@"\]\]",getParam(m.Groups[1].Value));
                        }
                    }
                    catch { }                    
                    // Drops a whole picture block whose IMG has an empty SRC; the pattern has no
                    // (?s), so the block must be on one line.
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[GOODTYPE:Picture\]\]<IMG SRC="""".*?\[\[/GOODTYPE:Picture\]\]", "");
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[SERVER_NAME\]\]", "www.shop.example");

                    //replace items
                    // The item HTML holds prices such as "$1.99", so its "$" is escaped as "$$"
                    // for the replacement.
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"(?s)\[\[ITEMS\]\](.*?)\[\[/ITEMS\]\]", buildItemTable(System.Text.RegularExpressions.Regex.Match(template, @"(?s)\[\[ITEMS\]\](.*?)\[\[/ITEMS\]\]").Groups[1].Value, itemCodes).Replace("$", "$$"));
                    //product pages only
                    if (itemCodes.Count == 1)
                    {
                        // Applies to item pages and to catalog pages holding exactly one item:
                        // TYPE tokens outside the ITEMS block are filled from that single item.
                        MatchCollection pl = System.Text.RegularExpressions.Regex.Matches(template, @"\[\[TYPE:(.*?)\]\]");
                        foreach (Match m in pl)
                        {
                            template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[TYPE:" + m.Groups[1].Value + @"\]\]", getType(m.Groups[1].Value, (string)itemCodes[0]));
                        }
                    }




                    // Removes the option and picture markers left in the page while keeping the
                    // text between them.
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[NOOPTIONS\]\]", "");
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[/NOOPTIONS\]\]", "");
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[OPTIONS\]\]", "");
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[/OPTIONS\]\]", "");
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[EACHOPTION\]\]", "");
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[/EACHOPTION\]\]", "");
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[GOODTYPE:Picture\]\]", "");
                    template = System.Text.RegularExpressions.Regex.Replace(template, @"\[\[/GOODTYPE:Picture\]\]", "");
            //DEFAULT END
            return template;
        }

        /// <summary>
        /// Expands the ITEMS block once per item code, fills its tokens, and lays the copies out in
        /// table cells, txtCols to a row. With 2 columns and items A, B, C the result is
        /// A&lt;/td&gt;&lt;td valign=top&gt;B&lt;/td&gt;&lt;/tr&gt; &lt;tr&gt;&lt;td
        /// valign=top&gt;C&lt;/td&gt;&lt;td valign=top&gt;. The output starts inside a cell and
        /// ends with an opened one, so the markup around [[ITEMS]] has to open the first cell and
        /// close the last.
        /// </summary>
        private string buildItemTable(string itemBlock, ArrayList itemCodes)
        {
            int cnt = 0;
            string tmp = string.Empty;
            string itemHtml = string.Empty;
            // The EACHOPTION inner text is taken once from the block and reused for every item; it
            // is empty when the block has none.
            string each = Regex.Match(itemBlock, @"(?s)\[\[EACHOPTION\]\](.*?)\[\[/EACHOPTION\]\]").Groups[1].Value;
            for (int x = 0; x < itemCodes.Count; x++)
            {
                string[] itemArray = new string[39];
                // Every code must be in itemTable, or the array is null and the name lookup
                // throws.
                itemArray = (string[])itemTable[itemCodes[x]];
                tmp = itemBlock;
                tmp = System.Text.RegularExpressions.Regex.Replace(tmp, @"\[\[ItmName\]\]", removeChars(itemArray[1]));
                
                MatchCollection pl = Regex.Matches(tmp, @"\[\[TYPE:(.*?)\]\]");
                foreach (Match m in pl)
                {
                    tmp = System.Text.RegularExpressions.Regex.Replace(tmp, @"\[\[TYPE:" + m.Groups[1].Value + @"\]\]", getType(m.Groups[1].Value, (string)itemCodes[x]));
                }
                // The group's list includes the item itself, so "more than one" means the item has
                // siblings. With three sizes in a group, EACHOPTION is filled once per sibling,
                // the copies are joined, and NOOPTIONS is dropped. An item alone in its group
                // loses its OPTIONS block instead.
                ArrayList Options = (ArrayList)groupTable[itemArray[17]];

                if (Options != null && Options.Count > 1)
                {
                    string repTest = string.Empty;
                    string replace = string.Empty;
                    foreach (string itemCode in Options)
                    {
                        repTest = each;
                        string[] info = new string[39];
                        info = (string[])itemTable[itemCode];
                        MatchCollection plx = Regex.Matches(repTest, @"\[\[TYPE:(.*?)\]\]");
                        foreach (Match m in plx)
                        {
                            repTest = System.Text.RegularExpressions.Regex.Replace(repTest, @"\[\[TYPE:" + m.Groups[1].Value + @"\]\]", getType(m.Groups[1].Value, info[0].ToString()));
                        }
                        replace = replace + repTest;
                    }
                    // The joined option HTML contains prices such as "$1.99", so "$" is doubled
                    // for the replacement.
                    tmp = System.Text.RegularExpressions.Regex.Replace(tmp, @"(?s)\[\[EACHOPTION\]\](.*?)\[\[/EACHOPTION\]\]", replace.Replace("$", "$$"));
                    tmp = System.Text.RegularExpressions.Regex.Replace(tmp, @"(?s)\[\[NOOPTIONS\]\](.*?)\[\[/NOOPTIONS\]\]", "");
                }
                else
                {
                    tmp = System.Text.RegularExpressions.Regex.Replace(tmp, @"(?s)\[\[OPTIONS\]\](.*?)\[\[/OPTIONS\]\]", "");
                }

                
                itemHtml = itemHtml + tmp + @"</td>";
                cnt++;
                // int.Parse throws on a non-numeric column count; with 0 or less, cnt is always at
                // least the limit, so every item ends a row.
                if (cnt >= int.Parse(txtCols.Text))
                {
                    itemHtml = itemHtml + @"</tr> <tr>";
                    cnt = 0;
                }
                itemHtml = itemHtml + @"<td valign=top>";
            }
            return itemHtml;
        }

        private string buildOptions()
        {
            return string.Empty;
        }
        
        #endregion

        #region Publishing Static functions

        #region Export Static Page Functions

        /// <summary>
        /// Writes the selected node's page into TempWeb under the node's text. A node must be
        /// selected.
        /// </summary>
        private void btnPublishSelected_Click(object sender, EventArgs e)
        {
            checkDirectory();
            writeFile(Application.StartupPath + "\\TempWeb\\" + trvPageTree.SelectedNode.Text, markUpPage(getTemplate(trvPageTree.SelectedNode), getItemCodes(trvPageTree.SelectedNode)));
        }

        /// <summary>
        /// On a right click, the preview menu is attached when the selected node's text contains
        /// "html" and detached for other nodes.
        /// </summary>
        private void trvPageTree_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (trvPageTree.SelectedNode != null)
                {
                    if (trvPageTree.SelectedNode.Text.Contains("html"))
                    {
                        trvPageTree.ContextMenuStrip = contextMenuStrip1;
                    }
                    else
                    {
                        trvPageTree.ContextMenuStrip = null;
                    }
                }
            }
        }

        /// <summary>
        /// Special pages have no items. A node with children yields its children's keys, so a
        /// catalog page yields its item IDs. A childless node with a numeric key yields just
        /// itself, as for an item page. Catalog page Shoes-1 with items 101 and 102 gives [101,
        /// 102]; item node 101 gives [101].
        /// </summary>
        private ArrayList getItemCodes(TreeNode node)
        {
            ArrayList items = new ArrayList();
            if (node.Name != "indexNode" && node.Name != "about" && node.Name != "privacy" && node.Name!="sitemap")
            {
                bool kidsAreNumbers = false;
                foreach (TreeNode eachNode in node.Nodes)
                {
                    items.Add(eachNode.Name);
                    kidsAreNumbers = true;
                }

                if (!kidsAreNumbers && isNumber(node.Name)) items.Add(node.Name);

            }
            return items;
        }

        /// <summary>
        /// True for anything long.TryParse accepts, including "-5". False for "", for text such as
        /// "Shoes-1", and for digits too large for a long.
        /// </summary>
        private bool isNumber(string number)
        {
            long x;
            if (long.TryParse(number, out x))
            {
                return true;
            }
            else return false;
        }

        private void previewInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The preview is written to one fixed file in the startup folder, replacing the
            // previous preview.
            string something = markUpPage(getTemplate(trvPageTree.SelectedNode), getItemCodes(trvPageTree.SelectedNode));
            writeFile(Application.StartupPath + "\\TempPage.html", something);
        }




        private void checkDirectory()
        {
            if (!Directory.Exists(Application.StartupPath + "\\TempWeb"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\TempWeb");
            }
        }

        /// <summary>
        /// File.CreateText overwrites any existing file and writes UTF-8; WriteLine adds a line
        /// break after the content.
        /// </summary>
        private void writeFile(string filename, string fileContent)
        {
            StreamWriter writer = File.CreateText(filename);
            writer.WriteLine(fileContent);
            writer.Close();
        }

        #endregion
        #region Generate all Pages Function

        /// <summary>
        /// Builds the tree and then generates every page, both on the same worker thread.
        /// </summary>
        public void generateBlind(object sender, DoWorkEventArgs e)
        {
            generatePageTree(sender, e);
            treeLoadComplete();
        }

        private void treeLoadComplete()
        {
            foreach (TreeNode mainNode in trvPageTree.Nodes[0].Nodes)
            {
                addNodes(mainNode);
            }
        }

        /// <summary>
        /// Worker body for Generate All: walks every node under WebRoot through addNodes.
        /// </summary>
        private void generateAll(object sender, DoWorkEventArgs e)
        {
            foreach (TreeNode mainNode in trvPageTree.Nodes[0].Nodes)
            {
                addNodes(mainNode);
            }
        }

        /// <summary>
        /// Walks the tree depth first. Nodes whose text contains "html" are catalog and item pages,
        /// while department nodes carry plain names and are only recursed into. After a page is
        /// written, a node with a numeric key (an item) gets its file name, its parent page's file
        /// name and the generation time saved to ProductDetails. The time is written as
        /// month/day/year/hour:minute without zero padding. Each page adds one to the progress bar.
        /// </summary>
        private void addNodes(TreeNode node)
        {
           
            if (node.Nodes.Count > 0)
            {
                if (node.Text.Contains("html"))
                {
                    prgIncriment(1);
                    if (generatePage(node))
                    {
                        if (isNumber(node.Name))
                        {
                            // The parent of an item node is its catalog page, so
                            // webPageParentFileName gets that page's file name.
                            PluginManager.pluginManager.loadedPlugin.databaseNonQuery(@"Update ProductDetails set webPageFileName = '" + sqlText(node.Text) + @"', webPageParentFileName = '" + sqlText(node.Parent.Text) + @"', webPageLastGenerated = '" + DateTime.Now.Month + @"/" + DateTime.Now.Day + @"/" + DateTime.Now.Year + @"/" + DateTime.Now.Hour + @":" + DateTime.Now.Minute + @"' WHERE itemID = '" + sqlText(node.Name) + @"'");
                        }
                    }
                   
                }
                foreach (TreeNode eachNode in node.Nodes)
                {
                    addNodes(eachNode);
                }
                
            }
            else
            {
                if (node.Text.Contains("html"))
                {
                    prgIncriment(1);
                   if(generatePage(node))
                   {
                       if (isNumber(node.Name))
                       {
                           PluginManager.pluginManager.loadedPlugin.databaseNonQuery(@"Update ProductDetails set webPageFileName = '" + sqlText(node.Text) + @"', webPageParentFileName = '" + sqlText(node.Parent.Text) + @"', webPageLastGenerated = '" + DateTime.Now.Month + @"/" + DateTime.Now.Day + @"/" + DateTime.Now.Year + @"/" + DateTime.Now.Hour + @":" + DateTime.Now.Minute + @"' WHERE itemID = '" + sqlText(node.Name) + @"'");
                       }
                   }
                }
            }
        }

        /// <summary>
        /// Checks run in this order and Contains is case-sensitive. A key holding "about",
        /// "sitemap", "index" or "privacy" picks that template, so "indexNode" gets indexTemplate.
        /// Other non-numeric keys such as "Shoes-1" get the catalog template, and numeric item IDs
        /// get the product template.
        /// </summary>
        private string getTemplate(TreeNode node)
        {
            string tempToUse = string.Empty;
            if (node.Name.Contains("about"))
            {
                tempToUse = aboutTemplate;
            }
            else if (node.Name.Contains("sitemap"))
            {
                tempToUse = sitemapTemplate;
            }
            else if (node.Name.Contains("index"))
            {
                tempToUse = indexTemplate;
            }
            else if (node.Name.Contains("privacy"))
            {
                tempToUse = privacyTemplate;
            }
            else if (!isNumber(node.Name))
            {
                tempToUse = catalogTemplate;
            }
            else if (isNumber(node.Name))
            {
                tempToUse = productTemplate;
            }
            return tempToUse;
        }

        #endregion

        /// <summary>
        /// Writes the node's page into TempWeb under the node's text and returns true; a failure to
        /// write throws rather than returning false.
        /// </summary>
        private bool generatePage(TreeNode node)
        {

            checkDirectory();
            writeFile(Application.StartupPath + "\\TempWeb\\" + node.Text, markUpPage(getTemplate(node), getItemCodes(node)));
            return true;
        }

        #endregion

        private void chkAbout_CheckedChanged(object sender, EventArgs e)
        {
            // generatePageTree leaves CriptedLocal.file at QBPOSSettings.xml, so settings.xml is
            // selected again before companyName is read.
            // getTemplate and getItemCodes recognise the key "about". The company name goes into
            // the file name without removeChars.
            CriptedLocal.file = "settings.xml";
            if (chkAbout.Checked) trvPageTree.Nodes[0].Nodes.Add("about", "About_" + CriptedLocal.AppSettings["companyName"] + ".html");
            else trvPageTree.Nodes[0].Nodes.RemoveByKey("about");
        }

        /// <summary>
        /// Works as chkAbout_CheckedChanged does, with the key "privacy" that getTemplate and
        /// getItemCodes recognise.
        /// </summary>
        private void chkPrivacy_CheckedChanged(object sender, EventArgs e)
        {
            CriptedLocal.file = "settings.xml";
            if (chkPrivacy.Checked) trvPageTree.Nodes[0].Nodes.Add("privacy", "privacy_policy_" + CriptedLocal.AppSettings["companyName"] + ".html");
            else trvPageTree.Nodes[0].Nodes.RemoveByKey("privacy");
        }

        /// <summary>
        /// Works as chkAbout_CheckedChanged does, with the key "sitemap".
        /// </summary>
        private void chkSitemap_CheckedChanged(object sender, EventArgs e)
        {
            CriptedLocal.file = "settings.xml";
            if (chkSitemap.Checked) trvPageTree.Nodes[0].Nodes.Add("sitemap", "sitemap_" + CriptedLocal.AppSettings["companyName"] + ".html");
            else trvPageTree.Nodes[0].Nodes.RemoveByKey("sitemap");
        }

        /// <summary>
        /// The templates are copied from the edit boxes first, so edits made since load are used
        /// for this run.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            catalogTemplate = txtCatalogT.Text;
            productTemplate = txtTemplate.Text;
            generateAll();
        }

        #region Export all stuff
        /// <summary>
        /// Runs on the UI thread. The bar counts up to pageCount, advancing one per page written.
        /// Each call makes a new BackgroundWorker, and its completion re-enables btnIwantto, which
        /// is disabled here until generation ends.
        /// </summary>
        public void generateAll()
        {
            
            btnIwantto.Enabled = false;
            
            setStatusText("Current Task: Generating Static Webpages");
            setProgressStyle(ProgressBarStyle.Blocks);
            progress.Maximum = pageCount;
            bworker = new BackgroundWorker();
            bworker.WorkerSupportsCancellation = true;
            bworker.DoWork += new DoWorkEventHandler(generateAll);
            bworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bworker_RunWorkerCompleted);
            bworker.RunWorkerAsync();
        }

        /// <summary>
        /// Shared by the tree-load and generate workers. It resets the progress bar and status,
        /// then enables the menu, edit and upload controls.
        /// </summary>
        private void bworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            setProgressStyle(ProgressBarStyle.Blocks);
            setStatusText("Current Task: Idle");
            setPrgValue(0);
            enableIwantTo();
            enableEditAbout();
            enableEditPrivacy();
            enableUploadBtn();
            enableEditTemplate();
        }
        #endregion 
        
        /// <summary>
        /// Wired to the menu item for the selected page, and works the same way as
        /// btnPublishSelected_Click.
        /// </summary>
        private void publishSelectedItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkDirectory();
            writeFile(Application.StartupPath + "\\TempWeb\\" + trvPageTree.SelectedNode.Text, markUpPage(getTemplate(trvPageTree.SelectedNode), getItemCodes(trvPageTree.SelectedNode)));
        }

        #region Export ALLFTP chit
        /// <summary>
        /// Starts uploading only when testFTP finds all three FTP settings filled in.
        /// </summary>
        private void btnUploadPages_Click(object sender, EventArgs e)
        {
            if (testFTP())
            {
                uploadPages();
            }
        }

        /// <summary>
        /// Uploads every .html file in TempWeb. Only the first file is started here; each FTP
        /// completion starts the next, so files go one at a time. fileUploadIndex always names the
        /// next file to send. A TempWeb that was never created holds no pages.
        /// </summary>
        private void uploadPages()
         {
            
             string[] pages = Directory.Exists(Application.StartupPath + "\\TempWeb") ? Directory.GetFiles(Application.StartupPath + "\\TempWeb", "*.html") : new string[0];
             if (pages.Length > 0)
             {
                 this.fileUploadList.Clear();
                 for (int x = 0; x < pages.Length; x++)
                 {
                     this.fileUploadList.Add(pages[x]);
                 }
                 fileUploadIndex = 0;
                 // Maximum is the file count; the completion handler adds one for each file it
                 // starts after the first.
                 progress.Maximum = fileUploadList.Count;
                 setStatusText("Current Task: Uploading generated pages to website.");
                 uploadFile(fileUploadList[fileUploadIndex].ToString());
                 fileUploadIndex++;
 
             }
             else
             {
                 MessageBox.Show("Error No Pages Found for upload. Have you generated any?", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
             }
         }

        /// <summary>
        /// Points the shared settings at the file and starts the FTP worker; only WebException is
        /// caught here.
        /// </summary>
        private void uploadFile(string fileName)
         {
             try
             {
                 ftpSettings.SourceFile = fileName;
                 ftpClient.RunWorkerAsync(ftpSettings);
             }
             catch (System.Net.WebException exp)
             {
                 MessageBox.Show(exp.Message);
             }
         }

        /// <summary>
        /// Checks the URL, then the user name, then the password, and shows a message for the first
        /// one that is empty. Returns true only when all three hold text. settings.xml is selected
        /// first.
        /// </summary>
        private bool testFTP()
        {
            CriptedLocal.file = "settings.xml";
            if (CriptedLocal.AppSettings["FTPURL"] == "")
            {
                 MessageBox.Show("Error: FTP settings missing FTP URL. Click the Connection Settings tab, input a FTP URL, and try again.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
             }
            else
            {
                if (CriptedLocal.AppSettings["FTPUSER"] == "")
                {
                    MessageBox.Show("Error: FTP settings missing FTP Username. Click the Connection Settings tab, input a FTP username, and try again.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (CriptedLocal.AppSettings["FTPpassword"] == "")
                    {
                         MessageBox.Show("Error: FTP settings missing FTP password. Click the Connection Settings tab, input a FTP password, and try again.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                     }
                     else
                     {
                         return true;
                     }
                }
            }
            return false;
        }
        #endregion 

        /// <summary>
        /// Generates pages only for items that no page has been generated for. Find with true
        /// searches the whole tree for nodes keyed with each ID, and addNodes writes each one.
        /// </summary>
        private void generateNewItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item tables are read again, so pages generated since the tree was built count.
            buildTables();
            foreach (string itemID in this.getNewItems())
                foreach (TreeNode node in trvPageTree.Nodes.Find(itemID, true))
                    addNodes(node);
        }

        /// <summary>
        /// Opens the template editor as a separate window without waiting for it to close.
        /// </summary>
        private void btnEditTemplate_Click(object sender, EventArgs e)
        {
            EditTemplate et = new EditTemplate();
            et.Show();
        }

        /// <summary>
        /// The help window is placed using this form's location and size.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            help.HelpWindow hw = new help.HelpWindow();
            hw.showMe(Location, Width, Height);
        }

        /// <summary>
        /// Same action as the upload menu item.
        /// </summary>
        private void btnUploadPagesToWeb_Click(object sender, EventArgs e)
        {
            btnUploadPages_Click(sender, e);
        }

        private void btnIwantto_Click(object sender, EventArgs e)
        {

        }
    

    }
}
