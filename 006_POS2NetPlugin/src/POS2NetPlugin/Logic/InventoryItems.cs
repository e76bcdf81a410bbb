using System;
using System.Configuration;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using RalriLio.Logs;
using POSHelpers;
using QBFC5Lib;

namespace POS2NetPlugin.Logic
{
    /// <summary>
    /// Holds the items loaded from QBPOS in a Hashtable keyed by a running int starting at 0.
    /// Changed private fields are written back as data extension add, mod or del requests.
    /// </summary>
    public class InventoryItems
    {
        // owner id and application name used when communicating with QuickBooks
        private const string AppID = "{E32333B4-EC34-4ff6-A36A-9071D2511FD9}";
        private const string AppName = "LorriZo POS2Net";

        // hashtable containing all inventory items found in QBPOS.
        // the inventory item is represented as an InventoryItemFields 
        // instance.
        private Hashtable inventoryItemsFields;

        // used when listing the product for for editing in the inventory
        // listview, or if for add we need all the products that are currently
        // there.
        private int editMode;

        #region constructor

        // constructor
        public InventoryItems()
        {
            // The table stays null until LoadInventoryItems runs. Count then reports 0, but the
            // indexer and Save need a completed load first.
            this.inventoryItemsFields = null;
        }

        #endregion

        #region indexer

        // indexer property for accessing inventory items by passing in
        // the item index
        public InventoryItemFields this[int index]
        {
            get
            {
                // Valid keys are the ints 0 to Count-1 added during loading. Any other index
                // returns null instead of throwing.
                return (this.inventoryItemsFields[index] != null) ?
                    (InventoryItemFields)this.inventoryItemsFields[index] : null;
            }
        }

        #endregion

        #region EditMode property

        // reader/writer property for editMode.
        // with EditMode 0 all the inventory items are loaded in memory,
        // otherwise only the items whose private field 8 is not marked
        // with "E" are loaded
        public int EditMode
        {
            set
            {
                this.editMode = value;
            }
            get
            {
                return this.editMode;
            }
        }

        #endregion

        #region Count property

        // Count property for accessing the total number of inventory items
        // instances contained in the inventoryItemsFields hashtable.
        public int Count
        {
            // Returns 0 before the first load instead of throwing.
            get { return (inventoryItemsFields != null) ? this.inventoryItemsFields.Count : 0; }
        }

        #endregion

        #region LoadInventoryItems
        // loads the inventory items found in QuickBooks together with their private fields
        public bool LoadInventoryItems()
        {
            // send messages to keep application responsive
            Application.DoEvents();

            try
            {
                XmlDocument xmlResponse = new XmlDocument();

                // create message set request object to hold our request  
                // here we open communication using the Xml request processor

                if (POSCommunication.OpenCommunication(AppID, AppName, "", CriptedLocal.AppSettings["companyDataName"], "", POSCommunication.CommunicationType.QBPOSXMLRP))
                {
                    // This session manager is only used to build the request. The request itself
                    // goes through the XML request processor opened above.
                    QBSessionManager sessionManager = new QBSessionManager();
                    // Request set for the "US" locale at qbXML version 5.0.
                    IMsgSetRequest requestMsgSet = sessionManager.CreateMsgSetRequest("US", 5, 0);
                    // With roeContinue, the other requests in the set still run if one fails.
                    requestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;
                    IItemInventoryQuery query = requestMsgSet.AppendItemInventoryQueryRq();

                    // Listing this owner id asks the query to return this plugin's data extensions
                    // with each item.
                    query.OwnerIDList.Add(AppID);

                    try
                    {
                        // If the response fails to parse, the error is only logged. The empty
                        // document then yields no items, so the method still returns true with
                        // Count 0.
                        xmlResponse.LoadXml(POSCommunication.RequestProcessor.ProcessRequest(POSCommunication.Ticket, requestMsgSet.ToXMLString()));
                    }
                    catch (Exception xmlLoadError)
                    {
                        Log.Add(xmlLoadError);
                    }
                }
                else
                {
                    // Without a connection nothing is loaded, and any table from an earlier load
                    // is kept.
                    return false;
                }

                bool hasUnexpectedError = false;
                // The key only advances for items that are actually added. Keys stay contiguous
                // from 0 even when items are filtered out, and Save's 0 to Count-1 loop relies on
                // that.
                int i = 0;
                // create empty hashtable for the items
                inventoryItemsFields = new Hashtable();

                // get all items returned from the request and stored it in the request message
                XmlNodeList itemsReturned;
                // A missing or empty response gives an empty list here, not null.
                itemsReturned = xmlResponse.SelectNodes("QBXML/QBXMLMsgsRs/ItemInventoryQueryRs/ItemInventoryRet");

                XmlNodeList node = itemsReturned;
                foreach (XmlNode itemNode in node)
                {
                    // A fresh instance is used per node. GetPrivateFields fills it by ref, and an
                    // item is skipped when that call returns false.
                    InventoryItemFields inventoryItem = new InventoryItemFields();

                    // get all the item's private field not only 2, 3, 4 and 8!
                    // these will contain the productExportedToWeb (private field 1),
                    // the thumbnailUrl (separate upload process)
                    // the name of the items image file (private field 3)
                    // the name of the items HTML file (private field 4)
                    // the full description of the item (used as the items description on the website) (private field 5)
                    // item weight (private field 6)
                    // tax code for web store items (private field 7)
                    // Edited (or New) for QBW (private field 8
                       
                    if (InventoryItemFields.GetPrivateFields(itemNode, ref inventoryItem))
                    {
                        // if editMode == 0, no filtering done as we need to load all the
                        // products found in QBPOS 
                        if (editMode == 0)
                        {
                            this.inventoryItemsFields.Add(i++, inventoryItem);
                        }
                        else
                        {
                            // The comparison is exact and case-sensitive, so only an initial field
                            // 8 of exactly "E" is left out. Values such as "e" or " E" are loaded.
                            if (inventoryItem.InitialPrivateField08 != "E")
                            {
                                this.inventoryItemsFields.Add(i++, inventoryItem);
                            }
                        }
                    }
                }
                if (hasUnexpectedError)
                {
                    Log.Add("Unexpected error while check for inventory items in QuickBooks!", true);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception loadItemsError)
            {
                // Any other error is logged and returns false. The table may then hold only the
                // items read before the error.
                Log.Add(loadItemsError);
                return false;
            }
        }
        #endregion



        #region check for the private fields needed by the plugin
        /// <summary>
        /// fieldExists needs at least eight entries, with index i matching fieldsToAdd[i]. A
        /// shorter array throws, and the error is only logged.
        /// </summary>
        private static void createMissingFields(bool[] fieldExists)
        {
            try
            {
                if (!fieldExists[0] || !fieldExists[1] || !fieldExists[2] ||
                    !fieldExists[3] || !fieldExists[4] || !fieldExists[5] ||
                    !fieldExists[6] || !fieldExists[7])
                {
                    // Opening here first closes any open connection, including the XML request
                    // processor used for loading.
                    if (POSCommunication.OpenCommunication(AppID, AppName, CriptedLocal.AppSettings["serverName"],
                            CriptedLocal.AppSettings["companyDataName"], CriptedLocal.AppSettings["qbposver"], POSCommunication.CommunicationType.QBPOSFC))
                    {
                        IMsgSetRequest msgSetRequest = POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                        msgSetRequest.Attributes.OnError = ENRqOnError.roeContinue;
                        IDataExtAdd DataExtAdd;

                        // This order must match fieldExists and the private field numbers 1 to 8
                        // used in Save.
                        string[] fieldsToAdd = { "ExportToWebsite", "ThumbnailURL", "ProductPictureURL",
                            "ProductPageURL", "FullDescription", "Weight", 
                            "TaxField", "Edited" };

                        for (int i = 0; i < 8; i++)
                        {
                            if (!fieldExists[i])
                            {
                                // create new data extension definition field fieldsToAdd[i],
                                // each value in its own add request
                                InitialSettings.RegisterField(fieldsToAdd[i], ENAssignToObject.atoItem);
                                DataExtAdd = msgSetRequest.AppendDataExtAddRq();
                                InsertField(ref DataExtAdd, AppID, fieldsToAdd[i], CriptedLocal.AppSettings["hnItemLID"], "No");
                            }
                        }
                        // All additions go to QBPOS in this one round trip.
                        IMsgSetResponse msgSetResponse = POSCommunication.CommManager.DoRequests(msgSetRequest);
                    }
                }
            }
            catch (Exception dataExtError)
            {
                Log.Add(dataExtError);
            }
        }
        #endregion

        #region SavePrivateField
        /// <summary>
        /// Compares the user's value with the value loaded from QBPOS and appends at most one
        /// request to req. It adds when the old value is empty and the new one is not, modifies
        /// when they differ and the new one is non-blank, and deletes when the new one is blank.
        /// For example, old "" and new " 5 " adds " 5 ". Old "5" and new "5 " changes nothing. Old
        /// "5" and new "  " deletes. newValue must not be null, because Trim is called on it.
        /// </summary>
        public void SavePrivateField(IMsgSetRequest req, InventoryItemFields aField, IDataExtAdd dataExtAdd, IDataExtMod dataExtMod, IDataExtDel dataExtDel, string newValue, string oldValue, string privateFieldName)
        {
            string ownerIDString = null;
            ownerIDString = AppID;
            // Comparisons use the trimmed new value, but the untrimmed value is what gets written.
            // Old "" with a blank new value reaches the equality check below and returns.
            if (oldValue == "" && newValue.Trim() != "")
            {
                // the private field has no value yet,
                // so it needs to be added.
                dataExtAdd = req.AppendDataExtAddRq();
                InsertField(ref dataExtAdd, ownerIDString, privateFieldName, aField.Name, newValue);
            }
            else 
            {
                if (oldValue == newValue.Trim())
                {
                    // no changes to the privatefield made by
                    // the user. Do nothing
                    return;
                }
                else
                {
                    if (newValue.Trim() != "")
                    {
                        // needs to be modifed
                        dataExtMod = req.AppendDataExtModRq();
                        ModifyField(ref dataExtMod, ownerIDString, privateFieldName, aField.Name, newValue);
                    }
                    else
                    {
                        // needs to be deleted
                        dataExtDel = req.AppendDataExtDelRq();
                        DeleteField(ref dataExtDel, ownerIDString, privateFieldName, aField.Name);
                    }
                }
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Builds one request set covering all eight private fields of every loaded item and sends
        /// it in a single call. LoadInventoryItems must have run first. Opening here closes the
        /// request processor connection that was used for loading.
        /// </summary>
        public void Save()
        {
            try
            {
                if (POSCommunication.OpenCommunication(AppID, AppName, CriptedLocal.AppSettings["serverName"],
                    CriptedLocal.AppSettings["companyDataName"], CriptedLocal.AppSettings["qbposver"], POSCommunication.CommunicationType.QBPOSFC))
                {
                    IMsgSetRequest req = POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                    // With roeContinue, a failing add, mod or del does not stop the rest of the
                    // set.
                    req.Attributes.OnError = ENRqOnError.roeContinue;
                    IDataExtAdd dataExtAdd = null;
                    IDataExtMod dataExtMod = null;
                    IDataExtDel dataExtDel = null;

                    // Must equal the number of cases below and of the field names they use.
                    int iNrOfFields = 8;

                    // save the private fields
                    int count = inventoryItemsFields.Count;
                    // Keys are 0 to count-1 from LoadInventoryItems, so looking up by i reaches
                    // every loaded item.
                    for (int i = 0; i < count; i++)
                    {
                        // An error on one item is logged and the loop moves on. Requests already
                        // appended for that item stay in the set.
                        try
                        {
                            InventoryItemFields aField = null;
                            aField = (InventoryItemFields)inventoryItemsFields[i];


                            // Cases 1 to 8 map to private fields 01 to 08 and to the data
                            // extension names listed in createMissingFields.
                            for (int j = 1; j <= iNrOfFields; j++)
                            {
                                switch (j)
                                {
                                    case 1:
                                        SavePrivateField(req, aField, dataExtAdd, dataExtMod, dataExtDel, aField.PrivateField01, aField.InitialPrivateField01, "ExportToWebsite");
                                        break;
                                    case 2:
                                        SavePrivateField(req, aField, dataExtAdd, dataExtMod, dataExtDel, aField.PrivateField02, aField.InitialPrivateField02, "ThumbnailURL");
                                        break;
                                    case 3:
                                        SavePrivateField(req, aField, dataExtAdd, dataExtMod, dataExtDel, aField.PrivateField03, aField.InitialPrivateField03, "ProductPictureURL");
                                        break;
                                    case 4:
                                        SavePrivateField(req, aField, dataExtAdd, dataExtMod, dataExtDel, aField.PrivateField04, aField.InitialPrivateField04, "ProductPageURL");
                                        break;
                                    case 5:
                                        SavePrivateField(req, aField, dataExtAdd, dataExtMod, dataExtDel, aField.PrivateField05, aField.InitialPrivateField05, "FullDescription");
                                        break;
                                    case 6:
                                        SavePrivateField(req, aField, dataExtAdd, dataExtMod, dataExtDel, aField.PrivateField06, aField.InitialPrivateField06, "Weight");
                                        break;
                                    case 7:
                                        SavePrivateField(req, aField, dataExtAdd, dataExtMod, dataExtDel, aField.PrivateField07, aField.InitialPrivateField07, "TaxField");
                                        break;
                                    case 8:
                                        SavePrivateField(req, aField, dataExtAdd, dataExtMod, dataExtDel, aField.PrivateField08, aField.InitialPrivateField08, "Edited");
                                        break;
                                }
                            }
                        }
                        catch (Exception saveInventoryItemError)
                        {
                            Log.Add(saveInventoryItemError);
                        }
                    }

                    // Nothing reaches QBPOS until this call.
                    IMsgSetResponse response = POSCommunication.CommManager.DoRequests(req);
                }
            }
            catch (Exception saveError)
            {
                Log.Add(saveError);
            }
        }
        #endregion



        // insert new data extension with given info
        private static void InsertField(ref IDataExtAdd dataExtAdd, string privateFieldOwnerID, string privateFieldName, string itemName, string fieldValue)
        {
            try
            {
                dataExtAdd.OwnerID.SetValue(privateFieldOwnerID);
                dataExtAdd.DataExtValue.SetValue(fieldValue);
                dataExtAdd.DataExtName.SetValue(privateFieldName);

                // Set the new data extension to be assigned to an item object
                dataExtAdd.ORListTxnWithMacro.ListDataExt.ListDataExtType.SetValue(ENListDataExtType.ldetItem);
                // The itemName argument is written as the item's ListID.
                dataExtAdd.ORListTxnWithMacro.ListDataExt.ListObjRef.ListID.SetValue(itemName);
            }
            catch (Exception insFieldError)
            {
                // Errors are only logged, and the request stays in the set with whatever values
                // were already set.
                Log.Add(insFieldError);
            }
        }

        // modify existing data extension with given info
        private void ModifyField(ref IDataExtMod dataExtMod, string privateFieldOwnerID, string privateFieldName, string itemName, string fieldValue)
        {
            try
            {
                dataExtMod.OwnerID.SetValue(privateFieldOwnerID);
                dataExtMod.DataExtValue.SetValue(fieldValue);
                dataExtMod.DataExtName.SetValue(privateFieldName);

                // Set the data extension to be assigned to an item object
                dataExtMod.ORListTxn.ListDataExt.ListDataExtType.SetValue(ENListDataExtType.ldetItem);
                dataExtMod.ORListTxn.ListDataExt.ListObjRef.ListID.SetValue(itemName);
            }
            catch (Exception modFieldError)
            {
                Log.Add(modFieldError);
            }
        }

        // delete exsiting data extension with given info
        private void DeleteField(ref IDataExtDel dataExtDel, string privateFieldOwnerID, string privateFieldName, string itemName)
        {
            try
            {
                dataExtDel.OwnerID.SetValue(privateFieldOwnerID);
                dataExtDel.DataExtName.SetValue(privateFieldName);
                dataExtDel.ORListTxn.ListDataExt.ListDataExtType.SetValue(ENListDataExtType.ldetItem);
                dataExtDel.ORListTxn.ListDataExt.ListObjRef.ListID.SetValue(itemName);
                
            }
            catch (Exception delFieldError)
            {
                Log.Add(delFieldError);
            }
        }
    }
}
