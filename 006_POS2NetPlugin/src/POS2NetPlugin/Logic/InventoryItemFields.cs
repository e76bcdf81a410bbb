/*
 * Holds one inventory item's identifier, full name and eight custom field values, kept in two
 * sets: Initial values read from an item XML record, and working values that start empty.
 * GetPrivateFields reads a record's ListID, FullName and DataExtRet children into an existing
 * instance, matching each DataExtName to one Initial slot. InsertField fills a QBFC data-extension
 * add request that attaches one named value to an item by its ListID. Every property getter turns
 * a null backing field into an empty string, so readers never see null.
 */
using System;
using System.Xml;
using QBFC5Lib;

namespace POS2NetPlugin.Logic
{
    public class InventoryItemFields
    {
        /// <summary>
        /// Gets the FullName text of the record when filled by GetPrivateFields.
        /// </summary>
        private string fullname;
        /// <summary>
        /// Despite its name, GetPrivateFields stores the record's ListID here. Callers that build
        /// an InsertField request can therefore pass Name as the item reference.
        /// </summary>
        private string name;
        /// <summary>
        /// The constructor does not assign the Initial fields, so they stay null until a setter
        /// runs. Their getters report that as an empty string.
        /// </summary>
        private string initialPrivateField01;
        private string initialPrivateField02;
        private string initialPrivateField03;
        private string initialPrivateField04;
        private string initialPrivateField05;
        private string initialPrivateField06;
        private string initialPrivateField07;
        private string initialPrivateField08;
        /// <summary>
        /// The working values start as empty strings in the constructor. Nothing in this class
        /// writes them apart from their own setters.
        /// </summary>
        private string privateField01;
        private string privateField02;
        private string privateField03;
        private string privateField04;
        private string privateField05;
        private string privateField06;
        private string privateField07;
        private string privateField08;

        /// <summary>
        /// Only the name fields and the working values are set here. The Initial values are left to
        /// GetPrivateFields.
        /// </summary>
        public InventoryItemFields()
        {
            fullname = "";
            name = "";
            privateField01 = "";
            privateField02 = "";
            privateField03 = "";
            privateField04 = "";
            privateField05 = "";
            privateField06 = "";
            privateField07 = "";
            privateField08 = "";
        }

        public string Name
        {
            get
            {
                // A null passed to the setter is stored as is. This check keeps the getter
                // returning "" in that case.
                if (name != null)
                {
                    return name;
                }
                else 
                {
                    return "";
                }
            }
            set
            {
                name = null;
                name = value;
            }
        }

        public string FullName
        {
            get
            {
                if (fullname != null)
                {
                    return fullname;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                fullname = null;
                fullname = value;
            }
        }

        /// <summary>
        /// Shares its number with InitialPrivateField01. The same number refers to the same
        /// DataExtRet name in both sets.
        /// </summary>
        public string PrivateField01
        {
            get 
            {
                if (privateField01 != null)
                {
                    return privateField01;
                }
                else 
                {
                    return "";
                }
            }
            set 
            {
                privateField01 = null;
                privateField01 = value;
            }
        }

        public string PrivateField02
        {
            get
            {
                if (privateField02 != null)
                {
                    return privateField02;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                privateField02 = null;
                privateField02 = value;
            }
        }

        public string PrivateField03
        {
            get
            {
                if (privateField03 != null)
                {
                    return privateField03;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                privateField03 = null;
                privateField03 = value;
            }
        }

        public string PrivateField04
        {
            get
            {
                if (privateField04 != null)
                {
                    return privateField04;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                privateField04 = null;
                privateField04 = value;
            }
        }

        public string PrivateField05
        {
            get
            {
                if (privateField05 != null)
                {
                    return privateField05;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                privateField05 = null;
                privateField05 = value;
            }
        }

        public string PrivateField06
        {
            get
            {
                if (privateField06 != null)
                {
                    return privateField06;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                privateField06 = null;
                privateField06 = value;
            }
        }

        public string PrivateField07
        {
            get
            {
                if (privateField07 != null)
                {
                    return privateField07;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                privateField07 = null;
                privateField07 = value;
            }
        }

        public string PrivateField08
        {
            get
            {
                if (privateField08 != null)
                {
                    return privateField08;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                privateField08 = null;
                privateField08 = value;
            }
        }

        /// <summary>
        /// GetPrivateFields fills this from the DataExtRet entry named ExportToWebsite.
        /// </summary>
        public string InitialPrivateField01
        {
            get 
            {
                if (initialPrivateField01 != null)
                {
                    return initialPrivateField01;
                }
                else 
                {
                    return "";
                }

            }
            set 
            {
                initialPrivateField01 = null;
                initialPrivateField01 = value;
            }
        }

        /// <summary>
        /// GetPrivateFields fills this from the DataExtRet entry named ThumbnailURL.
        /// </summary>
        public string InitialPrivateField02
        {
            get
            {
                if (initialPrivateField02 != null)
                {
                    return initialPrivateField02;
                }
                else
                {
                    return "";
                }

            }
            set
            {
                initialPrivateField02 = null;
                initialPrivateField02 = value;
            }
        }

        public string InitialPrivateField03
        {
            get
            {
                if (initialPrivateField03 != null)
                {
                    return initialPrivateField03;
                }
                else
                {
                    return "";
                }

            }
            set
            {
                initialPrivateField03 = null;

                initialPrivateField03 = value;
            }
        }

        public string InitialPrivateField04
        {
            get
            {
                if (initialPrivateField04 != null)
                {
                    return initialPrivateField04;
                }
                else
                {
                    return "";
                }

            }
            set 
            {
                initialPrivateField04 = null;
                initialPrivateField04 = value;
            }
        }

        public string InitialPrivateField05
        {
            get
            {
                if (initialPrivateField05 != null)
                {
                    return initialPrivateField05;
                }
                else
                {
                    return "";
                }

            }
            set
            {
                initialPrivateField05 = null;
                initialPrivateField05 = value;
            }
        }

        public string InitialPrivateField06
        {
            get
            {
                if (initialPrivateField06 != null)
                {
                    return initialPrivateField06;
                }
                else
                {
                    return "";
                }

            }
            set
            {
                initialPrivateField06 = null;
                initialPrivateField06 = value;
            }
        }

        public string InitialPrivateField07
        {
            get
            {
                if (initialPrivateField07 != null)
                {
                    return initialPrivateField07;
                }
                else
                {
                    return "";
                }

            }
            set 
            {
                initialPrivateField07 = null;
                initialPrivateField07 = value;
            }
        }

        /// <summary>
        /// GetPrivateFields fills this from the DataExtRet entry named Edited.
        /// </summary>
        public string InitialPrivateField08
        {
            get
            {
                if (initialPrivateField08 != null)
                {
                    return initialPrivateField08;
                }
                else
                {
                    return "";
                }



            }
            set
            {
                initialPrivateField08 = null;
                initialPrivateField08 = value;
            }
        }

        /// <summary>
        /// Fills the object passed in rather than creating one, so the caller must pass a non-null
        /// instance. The return value reports success: true after a full read, false if any
        /// expected child node is missing. Values assigned before a failure stay in itemFields, so
        /// a false result can leave the object partly filled.
        /// </summary>
        public static Boolean GetPrivateFields(XmlNode inventoryItem, ref InventoryItemFields itemFields)
        {
            try
            {
                // SelectSingleNode returns null when there is no ListID child. Reading InnerText
                // from null then throws, which sends control to the catch block before any other
                // field is set.
                itemFields.Name = inventoryItem.SelectSingleNode("ListID").InnerText;
                // A record with a ListID but no FullName child fails here. By then Name has
                // already been set.
                itemFields.FullName = inventoryItem.SelectSingleNode("FullName").InnerText;

                if (inventoryItem.SelectNodes("DataExtRet") != null)
                {
                    // Entries are read in document order. If two entries share a DataExtName, the
                    // later value overwrites the earlier one.
                    foreach (XmlNode privateFieldNode in inventoryItem.SelectNodes("DataExtRet")) //Get the values of the private fields
                    {
                        // An entry without a DataExtName child throws and ends the whole read.
                        // Slots already filled from earlier entries keep their values.
                        string dataExtName = privateFieldNode.SelectSingleNode("DataExtName").InnerText;
                        // The comparison is an exact, case-sensitive string match. An entry whose
                        // name fits none of the eight branches is skipped without error.
                        if (dataExtName == "ExportToWebsite") //PF01
                        {
                            // The entry's DataExtValue child must exist, or the read fails like a
                            // missing DataExtName. An empty element yields "" rather than null.
                            itemFields.InitialPrivateField01 = privateFieldNode.SelectSingleNode("DataExtValue").InnerText;
                        }
                        else if (dataExtName == "ThumbnailURL") //PF02
                        {
                            itemFields.InitialPrivateField02 = privateFieldNode.SelectSingleNode("DataExtValue").InnerText;
                        }
                        else if (dataExtName == "ProductPictureURL") //PF03
                        {
                            itemFields.InitialPrivateField03 = privateFieldNode.SelectSingleNode("DataExtValue").InnerText;
                        }
                        else if (dataExtName == "ProductPageURL") //PF04
                        {
                            itemFields.InitialPrivateField04 = privateFieldNode.SelectSingleNode("DataExtValue").InnerText;
                        }
                        else if (dataExtName == "FullDescription") //PF05
                        {
                            itemFields.InitialPrivateField05 = privateFieldNode.SelectSingleNode("DataExtValue").InnerText;
                        }
                        else if (dataExtName == "Weight") //PF06
                        {
                            itemFields.InitialPrivateField06 = privateFieldNode.SelectSingleNode("DataExtValue").InnerText;
                        }
                        else if (dataExtName == "TaxField") //PF07
                        {
                            itemFields.InitialPrivateField07 = privateFieldNode.SelectSingleNode("DataExtValue").InnerText;
                        }
                        else if (dataExtName == "Edited") //PF08
                        {
                            itemFields.InitialPrivateField08 = privateFieldNode.SelectSingleNode("DataExtValue").InnerText;

                        }
                    }
                }

                // Reached only when every selected node was present. A record with no DataExtRet
                // children still returns true, and its Initial values stay null, which their
                // getters read as "".
                return true;
            }
            catch (System.Exception e)
            {
                // The exception goes to RalriLio.Logs.Log.Add and is not rethrown. The false
                // result is the caller's only sign that the read failed.
                RalriLio.Logs.Log.Add(e);
                return false;
            }
        }//This function gets me all the the possible private fields they should never be null all are allways c-valid-strings

        /// <summary>
        /// Fills a request object the caller has already created; it does not send the request.
        /// itemName goes into ListObjRef.ListID, so it must be the item's ListID, such as the Name
        /// value from GetPrivateFields, and not its display name.
        /// </summary>
        public static void InsertField(ref IDataExtAdd dataExtAdd, string privateFieldOwnerID, string privateFieldName, string itemName, string fieldValue)
        {
            try
            {
                // The owner ID, value and name together select which custom field definition the
                // value is stored under.
                dataExtAdd.OwnerID.SetValue(privateFieldOwnerID);
                dataExtAdd.DataExtValue.SetValue(fieldValue);
                dataExtAdd.DataExtName.SetValue(privateFieldName);
                // Marks the target as an item list object rather than another list type.
                // ListObjRef can then find the owner in the item list.
                dataExtAdd.ORListTxnWithMacro.ListDataExt.ListDataExtType.SetValue(ENListDataExtType.ldetItem);
                // This is the last property set. If an earlier call throws, the properties after
                // it stay unset on the request.
                dataExtAdd.ORListTxnWithMacro.ListDataExt.ListObjRef.ListID.SetValue(itemName);
            }
            catch (System.Exception e)
            {
                // Errors are logged and swallowed, so the method returns normally even when the
                // request was left incomplete. The caller gets no signal of the failure.
                RalriLio.Logs.Log.Add(e);
            }
        }//This procedure is the gritty of insertion
    }
}
