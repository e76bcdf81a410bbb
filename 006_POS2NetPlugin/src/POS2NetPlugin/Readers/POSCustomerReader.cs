/*
 * Pulls the customer list from the point-of-sale company file and turns it into an XML string for
 * export. GetPOSCustomers opens a QBPOSXMLRP connection, empties the CustomerData table of the
 * local Jet database, sends one customer query built with QBFC through POSHelpers, and hands the
 * response to the database connector. readDatabase then reads every CustomerData row back and
 * writes one CustomerData element per row, with ShipAddress and BillAddress children, under a data
 * root. Progress goes through the tools instance the caller passes to the constructor. An empty
 * string comes back when the connection or the table read fails.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using QBFC5Lib;
using System.Xml;
using System.Security.Principal;
using RalriLio.XmlHelpers;
using RalriLio.Logs;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Drawing;
using BusinessObjects;
 
namespace POS2NetPlugin.Readers
{
    public class POSCustomerReader : IDisposable
    {
        /// <summary>
        /// Replaced by the constructor argument, so messages appear wherever the caller's tools
        /// instance shows them.
        /// </summary>
        tools t = new tools();

        public POSCustomerReader(tools T)
        {
            t = T;
        }

        public string GetPOSCustomers()
        {
            string custsXml = string.Empty;

            // Open the QBPOS Company File
            if (POSHelpers.POSCommunication.OpenCommunication("{E32333B4-EC34-4ff6-A36A-9071D2511FD9}", "LorriZo POS2Net", "", System.Configuration.CriptedLocal.AppSettings["companyDataName"], "", POSHelpers.POSCommunication.CommunicationType.QBPOSXMLRP))
            {
                // Used only to build the request; the request itself is sent through POSHelpers'
                // RequestProcessor with its Ticket, not through this session manager.
                QBSessionManager sessionMgr = new QBSessionManagerClass();
                ICustomerRetList customerRetList = null;
                // Country "US" and request spec version 5.0; with roeRollback, an error in the set
                // rolls back the whole set.
                IMsgSetRequest msgset = sessionMgr.CreateMsgSetRequest("US", 5, 0);
                msgset.Attributes.OnError = ENRqOnError.roeRollback;
                ICustomerQuery customerQuery = msgset.AppendCustomerQueryRq();
                customerQuery.OwnerIDList.Add("0");

                databaseConnector qb = new databaseConnector("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\Plugins\\QBData.mdb;Jet OLEDB:Database Password=");

                XmlDocument responseXmlDoc = new XmlDocument();

                qb.connect();
                // The table is emptied before the request, so if the request fails the later read
                // finds no customers rather than stale ones.
                qb.nonQuery("DELETE * FROM CustomerData");

                //default chunk size
                if (settingsHandler.getSetting("RecChunkSize") == "") settingsHandler.saveSetting("RecChunkSize", "500");

                try
                {
                    int iItemType = 1;

                    // Makes sure the progress limit is at least 1 before the request is sent.
                    if (iItemType > t.getProgressLimit()) t.SetProgressLimit(1);
                    responseXmlDoc.LoadXml(POSHelpers.POSCommunication.RequestProcessor.ProcessRequest(POSHelpers.POSCommunication.Ticket, msgset.ToXMLString()));
                    try
                    {
                        // Failures while handling the response are logged here so that
                        // ClearRequests below still runs.
                        qb.customerQuery(responseXmlDoc);
                    }
                    catch (Exception ex)
                    {
                        Log.Add(ex + " GetCustomers, reading response list");
                    }

                    msgset.ClearRequests();

                    iItemType = 0;
                }
                catch (Exception error)
                {
                    // A failure sending or loading the response also clears
                    // CriptedLocal.proccessing; the database is still disconnected and read below.
                    Log.Add(error + "GetCustomers");
                    CriptedLocal.proccessing = false;
                }

                qb.disconnect();
                custsXml = readDatabase();
            }
            else
            {
                t.ShowProgress("\n[Error] Could not connect to the QB company data!", Color.Red);
            }

            return custsXml;
        }

        /// <summary>
        /// Reads all of CustomerData, sets the progress limit from the row count, and builds the
        /// export XML; it returns "" when the query yields no row list.
        /// </summary>
        public string readDatabase()
        {
            string exportFileContents = string.Empty;
            ArrayList CustomerData;
            t.resetProgressBar();

            databaseConnector qb = new databaseConnector("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\Plugins\\QBData.mdb;Jet OLEDB:Database Password=");

            //connecting to database
            try
            {
                qb.connect();
            }
            catch (Exception ex)
            {
                t.ShowProgress("\nError Connecting to Customer Data Database");
                Log.Add(ex.Message + " Error connecting to Acccess database");
                CriptedLocal.proccessing = false;
            }

            // Its length, 42, is the column count passed to query; the indexes below follow the
            // column order that SELECT * gives, so changing the table's columns shifts them.
            string[] fields = new string[42];
            qb.query("SELECT * FROM CustomerData", out CustomerData, fields.Length);
            // Each row moves the progress twice.
            if (CustomerData != null) t.SetProgressLimit(CustomerData.Count * 2);

            try
            {
                qb.disconnect();
            }
            catch (Exception ex)
            {
                t.ShowProgress("\nError Dissconnecting from Customer Data Database");
                Log.Add(ex.Message + " Error disconnecting from database");
                CriptedLocal.proccessing = false;
            }

            if (CustomerData == null)
            {
                t.ShowProgress("\nFatal Error Loading Customer Data From Database");
                CriptedLocal.proccessing = false;
                return exportFileContents;
            }

            SmartXmlWalker exportDoc = new SmartXmlWalker("data");
            t.ShowProgress("completed.");
            t.ShowProgress("\nProcessing QuickBooks customer list...");

            // For 250 rows the limit set above is 500, and the two IncrimentProgress calls per row
            // reach it at the last row.
            for (int i = 0; i < CustomerData.Count; i++)
            { //read all customers in database
                t.IncrimentProgress(1);

                fields = (string[])CustomerData[i];
                exportDoc.WalkToNew("CustomerData");
                exportDoc["ClientId"] = fields[0];
                exportDoc["CompanyName"] = fields[5];
                exportDoc["Email"] = fields[22];
                exportDoc["FirstName"] = fields[6];
                exportDoc["FullName"] = fields[2];
                exportDoc["Phone"] = fields[17];
                exportDoc["Phone2"] = fields[18];
                exportDoc["TaxCategory"] = fields[34];
                // The pattern is Environment.NewLine, "\r\n" on Windows, so CR LF pairs become
                // spaces while a lone LF stays.
                exportDoc["Notes"] = Regex.Replace(fields[41], Environment.NewLine, " ");
                exportDoc.WalkToNew("ShipAddress");
                exportDoc["City"] = fields[13];
                exportDoc["Street"] = fields[14];
                exportDoc["State"] = fields[16];
                exportDoc["PostalCode"] = fields[15];
                // Each StepBack pairs with a WalkToNew above; the two at the end leave BillAddress
                // and then the CustomerData element before the next row.
                exportDoc.StepBack();
                exportDoc.WalkToNew("BillAddress");
                exportDoc["City"] = fields[9];
                exportDoc["Street"] = fields[12];
                exportDoc["State"] = fields[10];
                exportDoc["PostalCode"] = fields[11];
                exportDoc.StepBack();
                exportDoc.StepBack();
                t.IncrimentProgress(1);
            }

            exportFileContents = exportDoc.document.OuterXml;

            if (exportFileContents != null && exportFileContents != "")
            {
                t.ShowProgress("completed.");
            }
            return exportFileContents;
        }

        /// <summary>
        /// Copies each field only when its QBFC value object is not null, so absent fields keep the
        /// Customer defaults; both addresses are always set to new Address objects, filled only
        /// when present.
        /// </summary>
        private BusinessObjects.Customer GetCustomerObject(ICustomerRet cRet)
        {
            BusinessObjects.Customer customer = new BusinessObjects.Customer();

            if (cRet.ListID != null)
            {
                customer.QBID = cRet.ListID.GetValue();
            }
            if (cRet.CompanyName != null)
            {
                customer.QBCompanyName = cRet.CompanyName.GetValue();
            }
            if (cRet.Email != null)
            {
                customer.QBEmail = cRet.Email.GetValue();
            }
            if (cRet.Balance != null)
                customer.QBAccountBallance = cRet.Balance.GetValue();

            if (cRet.TimeCreated != null)
                customer.CreationTime = cRet.TimeCreated.GetValue();

            if (cRet.FirstName != null) { customer.QBFirstName = cRet.FirstName.GetValue(); }

            if (cRet.LastName != null) { customer.QBLastName = cRet.LastName.GetValue(); }

            if (cRet.FullName != null)
                customer.QBFullName = cRet.FullName.GetValue();

            if (cRet.Phone != null)
                customer.QBPhone = cRet.Phone.GetValue();
            if (cRet.AltPhone != null)
                customer.QBPhone2 = cRet.AltPhone.GetValue();

            if (cRet.Salutation != null)
                customer.QBSalutation = cRet.Salutation.GetValue();

            if (cRet.Notes != null)
                customer.QBNotes = cRet.Notes.GetValue();

            //ADDRESS
            customer.ShipAddress = new Address();
            //SHIP ADDRESS
            if (cRet.ShipAddress != null)
            {
                if (cRet.ShipAddress.City != null)
                    customer.ShipAddress.City = cRet.ShipAddress.City.GetValue();
                if (cRet.ShipAddress.State != null)
                    customer.ShipAddress.State = cRet.ShipAddress.State.GetValue();
                if (cRet.ShipAddress.PostalCode != null)
                    customer.ShipAddress.Zip = cRet.ShipAddress.PostalCode.GetValue();
                if (cRet.ShipAddress.Addr1 != null)
                    customer.ShipAddress.Addr1 = cRet.ShipAddress.Addr1.GetValue();
            }

            //BILL ADDRESS
            customer.BillAddress = new Address();
            if (cRet.BillAddress != null)
            {
                if (cRet.BillAddress.City != null)
                    customer.BillAddress.City = cRet.BillAddress.City.GetValue();
                if (cRet.BillAddress.State != null)
                    customer.BillAddress.State = cRet.BillAddress.State.GetValue();
                if (cRet.BillAddress.PostalCode != null)
                    customer.BillAddress.Zip = cRet.BillAddress.PostalCode.GetValue();
                if (cRet.BillAddress.Addr1 != null)
                    customer.BillAddress.Addr1 = cRet.BillAddress.Addr1.GetValue();
            }

            return customer;
        }

        public void Dispose()
        {
            return;
        }
    }
}
