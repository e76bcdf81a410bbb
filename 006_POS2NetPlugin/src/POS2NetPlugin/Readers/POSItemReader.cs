/*
 * Loads point-of-sale inventory into a local Access database and reads it back in the form the
 * caller asks for. GetPOSInventoryItems first clears the ProductData table. It then sends an item
 * inventory query through POSCommunication and QBFC5Lib, passes each successful response document
 * to the database connector, records when the data was stored, and finally calls
 * GetPOSInventoryItemsFromDB. That method selects ProductData rows, optionally filtered by
 * department or vendor. It merges in each row's matching ProductDetails row, inserting a details
 * record where none exists, and returns raw rows, ID-only Item objects or item XML. Caught
 * exceptions are logged rather than rethrown, and in GetPOSInventoryItemsFromDB they also set
 * CriptedLocal.proccessing to false. ProcessRetreivedXml and its two helpers turn ItemInventoryRet
 * nodes into Item objects, splitting the DataExtRet entries into fixed web fields and free custom
 * fields.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Xml;
using POSHelpers;
using BusinessObjects;
using RalriLio.XmlHelpers;
using RalriLio.Logs;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace POS2NetPlugin.Readers
{
    /// <summary>
    /// An instance holds only the filter settings and progress helper given to the constructor.
    /// Each public method creates and connects its own databaseConnector.
    /// </summary>
    public class POSItemReader : IDisposable
    {
        /// <summary>
        /// A filterType of 1 filters on the dept column and 2 on the vendor column. A value of 3 or
        /// more turns filtering off even when exportFilters has entries.
        /// </summary>
        private int filterType;
        private tools t = new tools();
        /// <summary>
        /// The ToString() of each entry becomes one value in the WHERE clause. An empty list means
        /// no filter, and GetPOSInventoryItems then saves FullDump as True.
        /// </summary>
        private ArrayList exportFilters = new ArrayList();
        public POSItemReader(tools T, ArrayList filters, int filtertype)
        {
            exportFilters = filters;
            filterType = filtertype;
            t = T;
        }
        /// <summary>
        /// Replaces XML special characters with entity references before a value goes into item
        /// XML. For example, A&amp;B &lt;x&gt; becomes A&amp;amp;B &amp;lt;x&amp;gt;.
        /// </summary>
        private string stripEscapes(string value)
        {
            // "&" goes first, so the entities made below are not escaped again.
            value = Regex.Replace(value, "&", "&amp;");
            value = Regex.Replace(value, "\"", "&quot;");
            value = Regex.Replace(value, "<", "&lt;");
            value = Regex.Replace(value, ">", "&gt;");
            value = Regex.Replace(value, "'", "&apos;");
            value = Regex.Replace(value, "''", "&apos;");
            return value;
        }
        /// <summary>
        /// retType 3 returns the merged rows as string arrays, 1 returns Item objects with only ID
        /// and QBID set, and 0 returns item XML strings. An empty or missing ProductData result,
        /// or a ProductDetails query that failed, returns an empty list.
        /// </summary>
        public ArrayList GetPOSInventoryItemsFromDB(int retType)
        {
            ProgressBar prog = new ProgressBar();
            ArrayList retList = new ArrayList();
            // Opens QBData.mdb in the Plugins folder under the application's startup path through
            // the Jet OLEDB provider. GetPOSInventoryItems builds the same connection string.
            databaseConnector Connector = new databaseConnector("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\Plugins\\QBData.mdb;Jet OLEDB:Database Password=");
            try
            {
                Connector.connect();
            }
            catch (Exception e)
            {
                t.ShowProgress("\nFatal Error loading POS Items From Database");
                Log.Add(e.Message + " GetPOSInv Items from DB Error setting up and connecting to Access database");
                // A failed connect is logged and stops processing, but the method still goes on to
                // run the queries below.
                CriptedLocal.proccessing = false;
            }
            string query = string.Empty;
            query = "SELECT * From ProductData";
            string where = string.Empty;
            // Builds an OR chain of equality tests on one column. With filterType 1 and filters A
            // and B, the clause is dept = 'A' OR dept = 'B'.
            if (filterType < 3)
            {
                for (int i = 0; i < exportFilters.Count; i++)
                {
                    string filtercol = string.Empty;
                    if (filterType == 1) filtercol = "dept";
                    if (filterType == 2) filtercol = "vendor";
                    where += filtercol + " = '" + exportFilters[i].ToString() + "'";
                    if (i < exportFilters.Count - 1) where += " OR ";
                }
            }
            else
            {
                where = "";
            }
            // With no filters, the WHERE keyword is left out and every ProductData row is read.
            if (where != "") query += " WHERE " + where;
            ArrayList res = null;
            // Each ProductData row is read as 32 columns, and the width is passed to the query
            // through colres.Length. Slots 22 to 31 are the ones later overwritten from
            // ProductDetails.
            string[] colres = new string[32];
            try
            {
                Connector.query(query, out res, colres.Length);
            }
            catch (Exception e)
            {
                t.ShowProgress("\nFatal Error Reading Item Information Database");
                Log.Add("Error Running Item Select Query " + e.Message);
                CriptedLocal.proccessing = false;
            }
            query = "SELECT * FROM ProductDetails";
            ArrayList res1 = null;
            // ProductDetails rows are read as 15 columns. Column 0 is the key compared with
            // ProductData column 0, and columns 1 to 10 are the values merged in.
            string[] colres1 = new string[15];
            try
            {
                Connector.query(query, out res1, colres1.Length);
            }
            catch (Exception e)
            {
                t.ShowProgress("\nFatal Error Reading Item Information Database");
                Log.Add("Error Running Item Select Query " + e.Message);
                CriptedLocal.proccessing = false;
            }
            // An empty ProductDetails list is not treated as an error here. It only means no row
            // finds a match, so a details record is inserted for every ProductData row.
            if (res == null || res.Count == 0 || res1 == null)
            {
                Log.Add("Error item read Result was empty or null.");
            }
            else
            {
                prog.Maximum = res.Count;
                if (settingsHandler.getSetting("ChunkSize") == "" || settingsHandler.getSetting("ChunkSize") == null)
                {
                    // A missing ChunkSize is saved as "1000" before use, so the else branch below
                    // is reached only when the setting reads "0".
                    settingsHandler.saveSetting("ChunkSize", "1000");
                }
                int chunkCount = 0;
                if (settingsHandler.getSetting("ChunkSize") != "" && settingsHandler.getSetting("ChunkSize") != null && settingsHandler.getSetting("ChunkSize") != "0")
                {
                    // The chunk count is rounded up: 2500 rows with a ChunkSize of 1000 gives 2.5,
                    // ceiling 3, which is saved as ChunkCount. ChunkSize must parse as an int, or
                    // int.Parse throws out of the method.
                    chunkCount = (int)Math.Ceiling((double)res.Count / (double)int.Parse(settingsHandler.getSetting("ChunkSize")));
                    settingsHandler.saveSetting("ChunkCount", chunkCount.ToString());
                }
                else
                {
                    Log.Add("Error determining the chunkCount");
                    CriptedLocal.proccessing = false;
                }
                if (chunkCount != 0)
                {
                    SmartXmlWalker itemHelp = new SmartXmlWalker("data");
                    int chunkCounter = 0;
                    int chunkNum = 0;
                    // For each ProductData row, this scans the ProductDetails rows for the first
                    // one whose key equals the row's key, and stops there. A later duplicate key
                    // in ProductDetails is never used, and the work grows with the product of the
                    // two row counts.
                    for (int n = 0; n < res.Count; n++)
                    {
                        prog.Increment(1);
                        colres = (string[])res[n];
                        bool foundMatch = false;
                        for (int nn = 0; nn < res1.Count; nn++)
                        {
                            colres1 = (string[])res1[nn];
                            if (colres1[0] == colres[0])
                            {
                                foundMatch = true;
                                // Details columns 1 to 10 land in slots 22 to 31 in order. This is
                                // why the XML below reads ExportToWebsite from 22,
                                // ProductPictureURL from 23, ThumbnailURL from 24, ProductPageURL
                                // from 25, FullDescription from 26 and TaxField from 28.
                                colres[22] = colres1[1];
                                colres[23] = colres1[2];
                                colres[24] = colres1[3];
                                colres[25] = colres1[4];
                                colres[26] = colres1[5];
                                colres[27] = colres1[6];
                                colres[28] = colres1[7];
                                colres[29] = colres1[8];
                                colres[30] = colres1[9];
                                colres[31] = colres1[10];
                                res[n] = colres;
                                break;
                            }
                        }
                        if (!foundMatch)
                        {
                            try
                            {
                            }
                            catch (Exception e)
                            {
                                t.ShowProgress("\nFatal Error loading POS Items From Database");
                                Log.Add(e.Message + " creating new records opening database");
                                CriptedLocal.proccessing = false;
                            }
                            try
                            {
                                // A row with no details gets a new ProductDetails record keyed by
                                // its ProductData key, with ExportToWeb set to true. Single quotes
                                // in the key are doubled, so a'b becomes 'a''b' in the SQL
                                // literal, and a null key is written as an empty string. The
                                // insert does not fill this row's slots 22 to 31.
                                Connector.nonQuery("INSERT INTO ProductDetails (qbID, ExportToWeb) Values('" + (colres[0] ?? "").Replace("'", "''") + "', true)");
                            }
                            catch (Exception e)
                            {
                                t.ShowProgress("\nFatal Error loading POS Items From Database");
                                Log.Add(e.Message + " creating new records - creating record");
                                CriptedLocal.proccessing = false;
                            }
                        }
                    }
                    // retType 3 returns the merged rows directly. It disconnects first because
                    // this return skips the disconnect at the end of the method.
                    if (retType == 3)
                    {
                        try
                        {
                            Connector.disconnect();
                        }
                        catch (Exception e)
                        {
                            Log.Add("Error Disconnecting from Access Database" + e.Message);
                            CriptedLocal.proccessing = false;
                        }
                        return res;
                    }
                    retList = new ArrayList();
                    for (int n = 0; n < res.Count; n++)
                    {
                        Item curItem = new Item();
                        colres = (string[])res[n];
                        // Every ChunkSize rows the counter resets and chunkNum advances. Only
                        // retType 2 acts on that boundary, by saving the current document's XML
                        // and starting a new walker.
                        if (chunkCounter == int.Parse(settingsHandler.getSetting("ChunkSize")))
                        {
                            if (retType == 2)
                            {
                                retList.Add(itemHelp.document.OuterXml);
                                itemHelp = new SmartXmlWalker("data");
                            }
                            chunkNum++;
                            chunkCounter = 0;
                        }
                        // For retType 1, both ID and QBID take the ProductData key from column 0.
                        if (retType == 1)
                        {
                            curItem.ID = colres[0];
                            curItem.QBID = colres[0].ToString();
                            retList.Add(curItem);
                        }
                        if (retType == 0)
                        {
                            // Rows whose column 9 reads "no" in any letter case are left out of
                            // the XML. Any other value keeps the row.
                            if (colres[9].ToString().ToLower() != "no")
                            {
                                // Each kept row is written between WalkToNew("Item") and StepBack.
                                // The fields below are set by element name through the walker's
                                // indexer.
                                itemHelp.WalkToNew("Item");
                                itemHelp["ListID"] = colres[0].ToString();
                                // Text columns go through stripEscapes. The key, quantities, tax
                                // code, URLs and weight are written exactly as read.
                                itemHelp["Name"] = stripEscapes(colres[1].ToString());
                                itemHelp["FullName"] = stripEscapes(colres[2].ToString());
                                itemHelp["Description_1"] = stripEscapes(colres[1].ToString());
                                itemHelp["SalesPrice"] = stripEscapes(colres[10].ToString());
                                itemHelp["IncomeAccountName"] = stripEscapes(colres[21].ToString());
                                itemHelp["Description_2"] = stripEscapes(colres[13].ToString());
                                itemHelp["QuantityOnHand"] = colres[18].ToString();
                                itemHelp["QuantityOnOrder"] = colres[20].ToString();
                                itemHelp["SalesTaxCode"] = colres[8].ToString();
                                itemHelp["ThumbnailURL"] = colres[24].ToString();
                                itemHelp["ProductPageURL"] = colres[25].ToString();
                                itemHelp["Weight"] = colres[6].ToString();
                                itemHelp["TaxField"] = colres[28].ToString();
                                itemHelp["FullDescription"] = stripEscapes(colres[26].ToString());
                                itemHelp["ProductPictureURL"] = colres[23].ToString();
                                itemHelp["ExportToWebsite"] = colres[22].ToString();
                                // WriteType "a" is added to every item whenever any export filter
                                // was given. This is the same condition under which
                                // GetPOSInventoryItems saves FullDump as False.
                                if (exportFilters.Count > 0) itemHelp["WriteType"] = "a";
                                itemHelp.StepBack();
                            }
                        }
                        chunkCounter++;
                        t.IncrimentProgress(1);
                    }
                    // For retType 0, all kept items build up in one walker, and its XML becomes
                    // the single entry added here.
                    if (retType == 0)
                    {
                        retList.Add(itemHelp.document.OuterXml);
                    }
                }
                else
                {
                    // Reached when ChunkSize is "0", which leaves chunkCount at 0.
                    t.ShowProgress("\nFatal Error: Reading Item Information");
                    Log.Add("Error ChunkCount was Zero");
                    CriptedLocal.proccessing = false;
                }
            }

            try
            {
                // Reached for every retType except 3, including after an empty read.
                Connector.disconnect();
            }
            catch (Exception e)
            {
                Log.Add("Error Disconnecting from Access Database" + e.Message);
                CriptedLocal.proccessing = false;
            }
            return retList;
        }
        /// <summary>
        /// Refreshes ProductData from the point-of-sale source, then returns
        /// GetPOSInventoryItemsFromDB(retType). It returns null, without contacting the source,
        /// when ProductData cannot be cleared.
        /// </summary>
        public ArrayList GetPOSInventoryItems(int retType)
        {
            t.resetProgressBar();
            //Open the connection to the Database
            databaseConnector Connector = new databaseConnector("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\Plugins\\QBData.mdb;Jet OLEDB:Database Password=");
            try
            {
                Connector.connect();
            }
            catch (Exception e)
            {
                t.ShowProgress("Fatal Error Connecting to Database");
                Log.Add(e.Message + "Error connecting to database GetPOSInventoryItems");
            }
            bool isOkToContinue = true;
            try
            {
                // ProductData is emptied before fetching, so the read at the end reflects only
                // what this run stored.
                Connector.nonQuery("DELETE * FROM ProductData");
            }
            catch (Exception e)
            {
                Log.Add(e.Message + " clearing product database");
                isOkToContinue = false;
            }
            t.resetProgressBar();
            if (isOkToContinue)
            {
                int iter = 1;
                // With filters, the outer loop runs once per filter and FullDump is saved as
                // False. With none, it runs once and FullDump is saved as True.
                if (exportFilters.Count > 0)
                {
                    iter = exportFilters.Count;
                    settingsHandler.saveSetting("FullDump", "False");
                }
                else
                {
                    settingsHandler.saveSetting("FullDump", "True");
                }
                for (int nCount = 0; nCount < iter; nCount++)
                {
                    // Opens communication with a fixed application ID and the companyDataName from
                    // CriptedLocal.AppSettings. If that returns false, the error is shown in red
                    // and this pass is skipped.
                    if (POSCommunication.OpenCommunication("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}", "LorriZo POS2Net", "", CriptedLocal.AppSettings["companyDataName"], "", POSCommunication.CommunicationType.QBPOSXMLRP) == true)
                    {
                        QBFC5Lib.QBSessionManagerClass mySessionManager = new QBFC5Lib.QBSessionManagerClass();
                        // The request set is created for country "US", version 5.0. roeContinue
                        // lets the other requests in a set go on after one fails.
                        QBFC5Lib.IMsgSetRequest msgSetRequest = mySessionManager.CreateMsgSetRequest("US", 5, 0);
                        msgSetRequest.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
                        QBFC5Lib.IItemInventoryQuery itemAddRq = msgSetRequest.AppendItemInventoryQueryRq();
                        // Putting this application's ID and owner "0" in OwnerIDList asks for data
                        // extensions under both owners to come back with each item.
                        itemAddRq.OwnerIDList.Add("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}");
                        itemAddRq.OwnerIDList.Add("0");
                        // RecChunkSize defaults to "500". It later sets MaxReturned on the
                        // follow-up request and the size of each progress step.
                        if (settingsHandler.getSetting("RecChunkSize") == "") settingsHandler.saveSetting("RecChunkSize", "500");
                        //The Response Xml InBound to POS Server
                        XmlDocument resInXMLDoc = new XmlDocument();

                        int iterCount = 1;
                        string iterator = "";
                        while (iterCount > 0)
                        {
                            try
                            {
                                // The request is serialized to XML and sent with
                                // POSCommunication.Ticket, and the response text is loaded into
                                // resInXMLDoc. If the ItemInventoryQueryRs node is missing, the
                                // attribute reads below throw, and the outer catch logs the
                                // exception.
                                resInXMLDoc.LoadXml(POSCommunication.RequestProcessor.ProcessRequest(POSCommunication.Ticket, msgSetRequest.ToXMLString()));//Send Request and process response
                                XmlAttribute attrIteratorID = (XmlAttribute)resInXMLDoc.SelectSingleNode("QBXML/QBXMLMsgsRs/ItemInventoryQueryRs").Attributes.GetNamedItem("iteratorID");
                                XmlAttribute attrlistStatusCode = (XmlAttribute)resInXMLDoc.SelectSingleNode("QBXML/QBXMLMsgsRs/ItemInventoryQueryRs").Attributes.GetNamedItem("statusCode");
                                XmlAttribute attrRemaining = (XmlAttribute)resInXMLDoc.SelectSingleNode("QBXML/QBXMLMsgsRs/ItemInventoryQueryRs").Attributes.GetNamedItem("iteratorRemainingCount");
                                iterCount = 0;
                                // A statusCode of "0" is taken as success. Only then is the
                                // response stored and a follow-up request built.
                                if (attrlistStatusCode.Value == "0")
                                {
                                    try
                                    {
                                        // The whole response document goes to Connector.itemQuery.
                                        // A failure there is logged, and the request is still
                                        // rebuilt afterwards.
                                        Connector.itemQuery(resInXMLDoc);
                                    }
                                    catch (Exception e)
                                    {
                                        Log.Add(e);
                                    }
                                    // ClearRequests drops the first query so the set holds only
                                    // the new one, which is marked itContinue with MaxReturned
                                    // taken from RecChunkSize.
                                    msgSetRequest.ClearRequests();
                                    itemAddRq = msgSetRequest.AppendItemInventoryQueryRq();
                                    itemAddRq.iterator.SetValue(QBFC5Lib.ENiterator.itContinue);
                                    itemAddRq.iteratorID.SetValue(iterator);
                                    itemAddRq.ORListQuery.ListFilter.MaxReturned.SetValue(int.Parse(settingsHandler.getSetting("RecChunkSize")));
                                    // Progress advances by RecChunkSize for each successful
                                    // response, not by the number of items actually returned.
                                    t.IncrimentProgress(int.Parse(settingsHandler.getSetting("RecChunkSize")));
                                }
                                else
                                {
                                    iterCount = 0;
                                }
                            }
                            catch (Exception e)
                            {
                                Log.Add(e);
                                iterCount = 0;
                            }
                        }
                    }
                    else
                    {
                        t.ShowProgress("\n[Error] Could not connect to the QB company data!", System.Drawing.Color.Red);
                    }
                }

                Connector.disconnect();
                CriptedLocal.file = "settings.xml";
                // DBStored holds the day, then a dash, then hour:minute without zero padding; for
                // example, 9:05 is written as 9:5.
                settingsHandler.saveSetting("DBStored", System.DateTime.Now.Day + "-" + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute);
                // The connection above is already closed by this point, and
                // GetPOSInventoryItemsFromDB opens its own.
                ArrayList dataSource = GetPOSInventoryItemsFromDB(retType);
                return dataSource;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Turns each ItemInventoryRet node of an item query response into an Item, and returns an
        /// empty list for a null document. Price and Quantity stay 0 when their text is missing or
        /// not a number, because parse failures are swallowed.
        /// </summary>
        private ArrayList ProcessRetreivedXml(ref XmlDocument doc)
        {
            ArrayList retList = new ArrayList();
            if (doc == null) return retList;
            foreach (XmlNode curItem in doc.SelectNodes("QBXML/QBXMLMsgsRs/ItemInventoryQueryRs/ItemInventoryRet"))
            {
                #region Parse Nodes
                Item item = new Item();
                item.CogsAccountName = GetAttributeValue(curItem, "COGS");
                item.Description = GetAttributeValue(curItem, "Desc1");
                Hashtable privateFields = GetPrivateFieldValue(curItem);
                Hashtable customFields = GetCustomFieldValue(curItem);
                // Custom fields are copied through the item's indexer, so they end up in its
                // AdditionalFields table keyed by their DataExtName.
                foreach (object key in customFields.Keys)
                {
                    item[key.ToString()] = customFields[key].ToString();
                }
                item.FullDescription = GetAttributeValue(curItem, "FullName");
                item.Description = GetAttributeValue(curItem, "Name");
                try
                {
                    item.Price = double.Parse(GetAttributeValue(curItem, "SalesPrice"));
                }
                catch { }
                // Web fields come from the private-field table. A name absent from the response
                // reads as null there and is stored as "".
                item.ProductPageURL = privateFields["ProductPageURL"] == null ? "" : privateFields["ProductPageURL"].ToString();
                item.ProductPictureURL = privateFields["ProductPictureURL"] == null ? "" : privateFields["ProductPictureURL"].ToString();
                item.PurchaseDescription = GetAttributeValue(curItem, "Desc2");
                item.PurchasePrice = GetAttributeValue(curItem, "OrderCost");
                item.QBID = GetAttributeValue(curItem, "ListID");
                try
                {
                    item.Quantity = double.Parse(GetAttributeValue(curItem, "QuantityOnHand"));
                }
                catch { }
                item.QuantityOnOrder = GetAttributeValue(curItem, "QuantityOnOrder");
                item.ReorderPoint = GetAttributeValue(curItem, "ReorderPoint");
                item.TaxCodeForSale = GetAttributeValue(curItem, "TaxCode");
                item.ThumbNailURL = privateFields["ThumbnailURL"] == null ? "" : privateFields["ThumbnailURL"].ToString();
                item.TimeCreated = GetAttributeValue(curItem, "TimeCreated");
                item.TimeModified = GetAttributeValue(curItem, "TimeModified");
                item.Weight = privateFields["Weight"] == null ? "" : privateFields["Weight"].ToString();
                item.TaxField = privateFields["TaxField"] == null ? "" : privateFields["TaxField"].ToString();
                retList.Add(item);
                #endregion
            }
            return retList;
        }
        /// <summary>
        /// Looks up a child element path, not an XML attribute, and returns its InnerText. It
        /// returns "" when the node is null or nothing matches, and uses only the first match when
        /// several exist.
        /// </summary>
        private string GetAttributeValue(XmlNode node, string attributeName)
        {
            string val = "";
            if (node != null)
            {
                if (node.SelectSingleNode(attributeName) != null)
                {
                    val = "" + node.SelectSingleNode(attributeName).InnerText;
                }

            }
            return val;
        }
        /// <summary>
        /// Collects every DataExtRet child that has both a DataExtName and a DataExtValue into a
        /// table keyed by name. If a name repeats, the last value wins.
        /// </summary>
        private Hashtable GetPrivateFieldValue(XmlNode node)
        {
            Hashtable items = new Hashtable();
            if (node != null)
            {
                foreach (XmlNode item in node.SelectNodes("DataExtRet"))
                {
                    if (item.SelectSingleNode("DataExtName") != null && item.SelectSingleNode("DataExtValue") != null)
                    {
                        items[item.SelectSingleNode("DataExtName").InnerText] = item.SelectSingleNode("DataExtValue").InnerText;
                    }
                }
            }

            return items;
        }
        /// <summary>
        /// Builds the same table but leaves out the seven web fields read separately and any name
        /// containing PrivateField. For example, Color is kept while MyPrivateField1 is dropped.
        /// All of these name tests are case-sensitive.
        /// </summary>
        private Hashtable GetCustomFieldValue(XmlNode node)
        {
            Hashtable items = new Hashtable();
            if (node != null)
            {
                foreach (XmlNode item in node.SelectNodes("DataExtRet"))
                {
                    if (item.SelectSingleNode("DataExtName") != null && item.SelectSingleNode("DataExtValue") != null &&
                        item.SelectSingleNode("DataExtName").InnerText != "ExportToWebsite" &&
                    item.SelectSingleNode("DataExtName").InnerText != "ProductPageURL" &&
                    item.SelectSingleNode("DataExtName").InnerText != "ProductPictureURL" &&
                    item.SelectSingleNode("DataExtName").InnerText != "ThumbnailURL" &&
                    item.SelectSingleNode("DataExtName").InnerText != "Weight" &&
                    item.SelectSingleNode("DataExtName").InnerText != "TaxField" &&
                    item.SelectSingleNode("DataExtName").InnerText != "FullDescription" &&
                    item.SelectSingleNode("DataExtName").InnerText.IndexOf("PrivateField") == -1)
                    {
                        items[item.SelectSingleNode("DataExtName").InnerText] = item.SelectSingleNode("DataExtValue").InnerText;
                    }
                }
            }

            return items;
        }
        private void RetrievePOSDepartments()
        {
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
