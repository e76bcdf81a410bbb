/*
 * Converts invoice objects from an IReader into QBFC sales receipt add requests, collects them in
 * one shared message set (req), and sends that set in ProcessRequests. RetreiveNeededObjects must
 * run before any receipt is built: it creates the set and calls InitialTaxCollection, which fills
 * the tax table and the taxable and non-taxable code names over a raw XML connection, then reopens
 * a QBFC connection. GenerateAddRequest then creates or finds the customer, computes tax from that
 * table, and warns when the result differs from the received tax. It appends item, shipping and
 * handling lines. OpenSession opens the connection and makes sure a handling item ListID is stored
 * in settings. ProcessRequests advances invoiceLastID only when a batch returns no error status,
 * and CloseSession writes that value back to settings.
 */
using System;
using System.Configuration;
using ReaderObjects;
using RalriLio.Logs;
using BusinessObjects;
using System.Collections;
using System.Windows.Forms;
using BaseProcess;
using POS2NetPlugin.Mappings;

namespace POS2NetPlugin.Processors
{
    public class InvoiceProcessor : ABaseProcess
    {
        #region "global variables"

        /// <summary>
        /// Fallback key for GetTaxValue. It is compared against the lower-cased code, and the tax
        /// table's keys are stored lower-cased, so it must stay lower-case.
        /// </summary>
        private const string default_no_tax_location = "out of state";

        /// <summary>
        /// Shared request set. InitRequest creates it only when it is null, GenerateAddRequest
        /// appends to it, ProcessRequests sends it, and ClearMemory empties it and sets it back to
        /// null.
        /// </summary>
        private QBFC5Lib.IMsgSetRequest req = null;
        /// <summary>
        /// Last invoice ID known to be accepted. It is read from settings in the constructor and
        /// written back in CloseSession.
        /// </summary>
        private string invoiceLastID;
        /// <summary>
        /// ID of the most recently appended invoice. ProcessRequests copies it into invoiceLastID
        /// only when no response in the batch failed.
        /// </summary>
        private string tempLastID;
        POS2NetPlugin.tools t = new POS2NetPlugin.tools();

        /// <summary>
        /// Name of the taxable sales tax code. It starts as "Tax" and is overwritten by
        /// InitialTaxCollection when a taxable code is returned.
        /// </summary>
        private string default_tax = "Tax";
        /// <summary>
        /// Name of the non-taxable sales tax code. It starts as "Non" and is overwritten by
        /// InitialTaxCollection when a non-taxable code is returned.
        /// </summary>
        private string no_tax = "Non";

        /// <summary>
        /// Maps a lower-cased sales tax item name to a fractional rate, so a TaxRate of 7.5 is
        /// stored as 0.075. It is null after a failed tax query.
        /// </summary>
        private Hashtable tax;
        public Hashtable Tax
        {
            get { return tax; }
            set { tax = value; }
        }
        #endregion

        #region "Constructors"

        public InvoiceProcessor(IReader reader, ref POS2NetPlugin.tools T)
            : base(reader, true, T)
        {
            // The T argument replaces the instance created by the field initializer.
            this.t = T;
            if (t != null)
                t.ShowProgress("\nProcessing sales receipts data in QuickBooks.");
            try
            {
                // Any exception while reading or trimming the setting falls back to "0".
                invoiceLastID = CriptedLocal.AppSettings["invoiceLastID"].Trim();
            }
            catch
            {
                invoiceLastID = "0";
            }
            // Starts equal to invoiceLastID, so a successful batch that appended nothing saves the
            // same ID back.
            tempLastID = invoiceLastID;
        }

        #endregion

        protected override void ClearMemory()
        {
            if (req != null)
                req.ClearRequests();
            // Setting req to null makes the next InitRequest build a fresh set instead of reusing
            // the cleared one.
            req = null;
        }

        protected override void ProcessRequests()
        {
            // After an abort nothing is sent, so invoiceLastID keeps its last committed value.
            if (reader.Abort)
                return;

            // The set is sent only when at least one request was appended; otherwise the step is
            // just reported as completed.
            if (req != null && req.RequestList != null && req.RequestList.Count > 0)
            {
                try
                {
                    QBFC5Lib.IMsgSetResponse response = POSHelpers.POSCommunication.CommManager.DoRequests(req);

                    t.ShowProgress("completed.");
                    // With roeContinue the remaining requests in the set are still processed after
                    // one fails. Each response is therefore checked, and any non-zero status
                    // aborts the run with errCode 3.
                    for (int index = 0; index < response.ResponseList.Count; index++)
                    {
                        if (response.ResponseList.GetAt(index).StatusCode != 0)
                        {
                            t.ShowProgress("\n[Error] " + response.ResponseList.GetAt(index).StatusMessage, System.Drawing.Color.Red);
                            errCode = 3;
                            reader.Abort = true;
                        }
                    }
                    // One failed receipt in a batch keeps invoiceLastID at its earlier value, even
                    // if the other receipts succeeded.
                    if (!reader.Abort)
                        invoiceLastID = tempLastID;
                    response = null;
                }
                catch (Exception e)
                {
                    t.ShowProgress("completed.");
                    t.ShowProgress("\n[Error] " + e.Message, System.Drawing.Color.Red);
                    // A failure of the send itself is treated like a failed response: abort with
                    // errCode 3 and log the exception.
                    errCode = 3;
                    reader.Abort = true;
                    Log.Add(e);
                }
            }
            else
                t.ShowProgress("completed.");
        }

        /// <summary>
        /// Looks up the rate by the lower-cased code. A missing key yields null, and unboxing null
        /// throws, as does a null table. The handler then rewrites taxCode to "out of state" and
        /// returns that rate. For example, "ZZ" with no entry becomes "out of state", and the rate
        /// stored under that key is returned. If that lookup also fails, the method logs and
        /// returns -1.
        /// </summary>
        protected double GetTaxValue(ref string taxCode)
        {
            try
            {
                return (double)tax[taxCode.ToLower()];
            }
            catch (Exception)
            {
                try
                {
                    // A code that already equals "out of state" in any letter case is left as the
                    // caller passed it.
                    if (taxCode.ToLower() != default_no_tax_location)
                    {
                        taxCode = default_no_tax_location;
                    }

                    return (double)tax[default_no_tax_location];
                }
                catch (Exception e)
                {
                    Log.Add(e);
                    return -1;
                }
            }
        }

        /// <summary>
        /// Returns false only when the raw XML connection cannot be opened. A failed query instead
        /// nulls the table, sets Abort and errCode 3, and still returns true.
        /// </summary>
        public bool InitialTaxCollection()
        {
            tax = new Hashtable();

            if (!POSHelpers.POSCommunication.OpenCommunication("{00000000-0000-0000-0000-000000000000}", "LorriZo POS2Net", "", settingsHandler.getSetting("companyDataName"), "", POSHelpers.POSCommunication.CommunicationType.QBPOSXMLRP))
                    return false;

            #region Sales Tax Collection
            // This set is only rendered with ToXMLString and passed to ProcessRequest as text. It
            // is never sent through CommManager.
            QBFC5Lib.QBSessionManagerClass sesManager = new QBFC5Lib.QBSessionManagerClass();
            QBFC5Lib.IMsgSetRequest requestSet = sesManager.CreateMsgSetRequest("US", 5, 0);
            requestSet.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;

            QBFC5Lib.IItemSalesTaxQuery itemSalesTaxQuery = requestSet.AppendItemSalesTaxQueryRq();

            System.Xml.XmlDocument responseXmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlNode responseRoot;

            int count = 0;
            try
            {
                // The response text is parsed and walked with XPath, which is why the connection
                // was opened in QBPOSXMLRP mode.
                responseXmlDoc.LoadXml(POSHelpers.POSCommunication.RequestProcessor.ProcessRequest(POSHelpers.POSCommunication.Ticket, requestSet.ToXMLString()));
                foreach (System.Xml.XmlNode responseNode in responseXmlDoc.SelectNodes("QBXML/QBXMLMsgsRs/ItemSalesTaxQueryRs/ItemSalesTaxRet"))
                {
                    responseRoot = responseNode;
                    count++;
                    if (responseRoot.SelectSingleNode("Name") != null && responseRoot.SelectSingleNode("TaxRate") != null)
                    {
                        // A duplicate lower-cased name, such as "CA" and "ca", makes Hashtable.Add
                        // throw. A TaxRate that double.Parse cannot read also throws. Either case
                        // lands in the handler below and discards the whole table.
                        tax.Add(responseRoot.SelectSingleNode("Name").InnerText.ToLower(), 0.01 * double.Parse(responseRoot.SelectSingleNode("TaxRate").InnerText));
                    }
                }
            }
            catch (Exception e)
            {
                // Partial results are dropped by nulling the table. Later GetTaxValue calls then
                // return -1.
                tax = null;
                Log.Add(e);
                reader.Abort = true;
                errCode = 3;
            }

            // The tax code names come from their own query.
            requestSet.ClearRequests();
            // Every code returned overwrites one of the two names, so the last non-taxable code
            // becomes no_tax and the last taxable one becomes default_tax. Any IsTaxable text
            // other than "false", in any case, counts as taxable.
            requestSet.AppendSalesTaxCodeQueryRq();
            try
            {
                responseXmlDoc.LoadXml(POSHelpers.POSCommunication.RequestProcessor.ProcessRequest(POSHelpers.POSCommunication.Ticket, requestSet.ToXMLString()));
                foreach (System.Xml.XmlNode responseNode in responseXmlDoc.SelectNodes("QBXML/QBXMLMsgsRs/SalesTaxCodeQueryRs/SalesTaxCodeRet"))
                {
                    responseRoot = responseNode;
                    count++;
                    if (responseRoot.SelectSingleNode("Name") != null && responseRoot.SelectSingleNode("IsTaxable") != null)
                    {
                        if (responseRoot.SelectSingleNode("IsTaxable").InnerText.ToLower().Equals("false"))
                            no_tax = responseRoot.SelectSingleNode("Name").InnerText;
                        else
                            default_tax = responseRoot.SelectSingleNode("Name").InnerText;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure here also nulls a table that the first query had filled.
                tax = null;
                Log.Add(e);
                reader.Abort = true;
                errCode = 3;
            }
            #endregion

            POSHelpers.POSCommunication.CloseAllConnections();
            // The connection is reopened in QBPOSFC mode for the CommManager requests that follow.
            // The result of this reopen is not checked.
            POSHelpers.POSCommunication.OpenCommunication("{00000000-0000-0000-0000-000000000000}", "LorriZo POS2Net", "", settingsHandler.getSetting("companyDataName"), "", POSHelpers.POSCommunication.CommunicationType.QBPOSFC);

            return true;
        }

        protected override void GenerateAddRequest(IBaseObject obj)
        {
            // InitRequest runs before the null checks, so req exists even when no receipt is
            // appended.
            InitRequest();
            string taxCode = default_tax;
            // The starting rate comes from the default taxable code name. If that name is not in
            // the table, taxCode becomes "out of state" here.
            double taxPer = GetTaxValue(ref taxCode);
            double computedTax = 0;
            if (obj == null)
                return;
            Invoice invoice = (Invoice)obj;
            if (invoice.Items == null)
                return;
            double TotalAmt = 0;
            double realPrice = 0;
            double diff = 0;
            
            #region add/edit customer

            // CreateCustomer sends its own request immediately, outside the batch, so the
            // customer's QBID is known before the receipt is queued. The local copy is needed
            // because a property cannot be passed by ref.
            Customer temp = invoice.CustomerObj;
            CreateCustomer(ref temp);
            invoice.CustomerObj = temp;

            #endregion

            QBFC5Lib.ISalesReceiptAdd add = req.AppendSalesReceiptAddRq();
            // Recorded at append time. The ID is committed only after ProcessRequests sees no
            // error status.
            tempLastID = invoice.ID;
            add.TxnDate.SetValue(invoice.Date);
            add.PaymentMethodRef.FullName.SetValue("Credit Card");
            if (!IsStringEmpty(invoice.Memo))
                add.Memo.SetValue(invoice.Memo);
            if (!IsStringEmpty(invoice.CustomerObj.QBID))
                add.CustomerRef.ListID.SetValue(invoice.CustomerObj.QBID);

            double shippingTax;
            // With a shipping address, the state replaces the default code for both rate and code
            // name. For example, State "NY" with a table entry "ny" of 0.08875 sets taxCode to
            // "NY" and taxPer to 0.08875. A state with no entry becomes "out of state".
            if (invoice.ShipAddress != null)
            {
                taxCode = invoice.ShipAddress.State;
                shippingTax = GetTaxValue(ref taxCode);
                if (shippingTax != taxPer)
                {
                    taxPer = shippingTax;
                }

                if (invoice.CustomerObj != null)
                {
                    add.CustomerRef.FullName.SetValue(invoice.CustomerObj.QBLastName + ", " + invoice.CustomerObj.QBFirstName + " - WEB");
                }
                // State, postal code and city are cut to 21, 13 and 31 characters. Addr1 takes the
                // customer's first and last name (gated on invoice.Name), Addr2 the street line
                // cut to 41, and Addr3 the company name.
                if (!IsStringEmpty(invoice.ShipAddress.State))
                    add.ShipAddress.State.SetValue(BusinessUtils.TruncString(invoice.ShipAddress.State, 21));
                if (!IsStringEmpty(invoice.ShipAddress.Zip))
                    add.ShipAddress.PostalCode.SetValue(BusinessUtils.TruncString(invoice.ShipAddress.Zip, 13));
                if (!IsStringEmpty(invoice.ShipAddress.City))
                    add.ShipAddress.City.SetValue(BusinessUtils.TruncString(invoice.ShipAddress.City, 31));
                if (!IsStringEmpty(invoice.Name))
                    add.ShipAddress.Addr1.SetValue(invoice.CustomerObj.QBFirstName + " " + invoice.CustomerObj.QBLastName);
                if (!IsStringEmpty(invoice.ShipAddress.Addr1))
                    add.ShipAddress.Addr2.SetValue(BusinessUtils.TruncString(invoice.ShipAddress.Addr1, 41));
                if (!IsStringEmpty(invoice.CustomerObj.QBCompanyName))
                    add.ShipAddress.Addr3.SetValue(invoice.CustomerObj.QBCompanyName);
            }

            // Test if tax for shipping and handling charge is included.
            if (invoice.TaxShipping != 0)
            {
                // For example, taxPer 0.08 with handling 5 and shipping 10 gives 0.4 and 0.8, so
                // computedTax starts at 1.2. Both values are also stored on the invoice.
                invoice.HandlingChargeTax = taxPer * invoice.HandlingCharge;
                invoice.ShippingChargeTax = taxPer * invoice.ShippingCharge;

                computedTax = invoice.HandlingChargeTax + invoice.ShippingChargeTax;
            }


            QBFC5Lib.IORSalesReceiptLineAdd lineToAdd;

            foreach (object key in invoice.Items.Keys)
            {
                Item item = (Item)invoice.Items[key];
                // Items without a QBID get no line and add no tax.
                if (item.QBID == null || item.QBID.Trim() == "")
                    continue;
                // Item tax is accumulated only for taxable items when no discount code is set. For
                // example, a taxable Price of 30 at 0.08 adds 2.4. With a discount code, tax is
                // recomputed from SubTotal after the loop.
                if (item.TaxField != "0" && invoice.DiscountCode == "")
                {
                    computedTax += item.Price * taxPer;
                }

                lineToAdd = add.ORSalesReceiptLineAddList.Append();
                // The item is referenced by ListID. Quantity is limited to two decimal digits by
                // ParseToMaxNDigits.
                lineToAdd.SalesReceiptLineAdd.ItemRef.ListID.SetValue(item.QBID.ToString());
                lineToAdd.SalesReceiptLineAdd.Quantity.SetValue(BusinessUtils.ParseToMaxNDigits(item.Quantity.ToString(), 2));
                // Price is the line total, and so is the line's Amount. For example, a Price of
                // 30 with a Quantity of 3 sends 30.
                lineToAdd.SalesReceiptLineAdd.Amount.SetValue(BusinessUtils.ParseToMaxNDigits(item.Price.ToString(), 2));

                realPrice += item.Price;
                diff = realPrice - invoice.SubTotal;

                // Taxable lines carry taxCode, which is the default code name, the shipping state,
                // or "out of state". Lines with TaxField "0" carry the non-taxable code name.
                if (item.TaxField != "0")
                {
                    lineToAdd.SalesReceiptLineAdd.SalesTaxCodeRef.FullName.SetValue(taxCode);
                }
                else
                {
                    lineToAdd.SalesReceiptLineAdd.SalesTaxCodeRef.FullName.SetValue(no_tax);
                }

                if (!BusinessUtils.IsStringEmpty(item.Description))
                    lineToAdd.SalesReceiptLineAdd.Desc.SetValue(item.Description);

                lineToAdd.SalesReceiptLineAdd.Quantity.SetValue(BusinessUtils.ParseToMaxNDigits(item.Quantity.ToString(), 2));
                lineToAdd.SalesReceiptLineAdd.Amount.SetValue(BusinessUtils.ParseToMaxNDigits(item.Price.ToString(), 2));

                realPrice += item.Price;
                diff = realPrice - invoice.SubTotal;

                if (item.TaxField != "0")
                {
                    lineToAdd.SalesReceiptLineAdd.SalesTaxCodeRef.FullName.SetValue(taxCode);
                }
                else
                {
                    lineToAdd.SalesReceiptLineAdd.SalesTaxCodeRef.FullName.SetValue(no_tax);
                }

                if (!BusinessUtils.IsStringEmpty(item.Description))
                    lineToAdd.SalesReceiptLineAdd.Desc.SetValue(item.Description);
            }

            if(invoice.DiscountCode != "")
            {
                 // A discount code replaces all earlier tax, including shipping and handling tax,
                 // with SubTotal times the rate. For example, a SubTotal of 90 at 0.08 gives 7.2.
                 computedTax = invoice.SubTotal * taxPer;                
            }

            // Truncate tax amount to 2 decimal point
            computedTax = BusinessUtils.ParseToMaxNDigits(computedTax.ToString(), 2);

            // This is an exact double comparison after two-digit formatting. For example, a
            // computed 7.2 against a received 7.21 gives a warning with errCode 1, but the receipt
            // is still queued.
            if (computedTax != invoice.Tax)
            {
                this.errCode = 1;
                string str = "\n[Warning] Computed tax for Sales Receipt #" + invoice.ID + " is different from tax amt.  received from LorriZo!\n Computed Tax is " + computedTax.ToString() + " and tax amount received from LorriZo is " + invoice.Tax.ToString();
                t.ShowProgress(str, System.Drawing.Color.RoyalBlue);
                Log.Add(str);
            }

            TotalAmt = BusinessUtils.ParseToMaxNDigits(invoice.SubTotal.ToString(), 2) +
                        BusinessUtils.ParseToMaxNDigits(computedTax.ToString(), 2) +
                        BusinessUtils.ParseToMaxNDigits(invoice.ShippingCharge.ToString(), 2) +
                        BusinessUtils.ParseToMaxNDigits(invoice.HandlingCharge.ToString(), 2);

            realPrice = BusinessUtils.ParseToMaxNDigits(realPrice.ToString(), 2) +
                        BusinessUtils.ParseToMaxNDigits(computedTax.ToString(), 2) +
                        BusinessUtils.ParseToMaxNDigits(invoice.ShippingCharge.ToString(), 2) +
                        BusinessUtils.ParseToMaxNDigits(invoice.HandlingCharge.ToString(), 2);

            #region shipping Items

            if (invoice.ShippingCharge > 0)
            {
                // Makes sure a service item named after ShipBy exists, creating it or looking it
                // up. For "UPS", the item is "UPS" with the description "UPS Shipping Charge".
                string sslId = ProcessShippingItem(invoice.ShipBy, invoice.ShipBy + " Shipping Charge");

                lineToAdd = add.ORSalesReceiptLineAddList.Append();
                // The shipping line refers to its item by the ShipBy full name, not by ListID.
                lineToAdd.SalesReceiptLineAdd.ItemRef.FullName.SetValue(invoice.ShipBy);
                lineToAdd.SalesReceiptLineAdd.Quantity.SetValue(BusinessUtils.ParseToMaxNDigits("1", 2));
                lineToAdd.SalesReceiptLineAdd.Amount.SetValue(BusinessUtils.ParseToMaxNDigits(invoice.ShippingCharge.ToString(), 2));
                lineToAdd.SalesReceiptLineAdd.Desc.SetValue(invoice.ShipBy + " Shipping Charge");
                // Only a positive TaxShipping marks the shipping line as taxable.
                if (invoice.TaxShipping != 0 && invoice.TaxShipping > 0)
                {
                    lineToAdd.SalesReceiptLineAdd.SalesTaxCodeRef.FullName.SetValue(taxCode);
                    computedTax += invoice.HandlingCharge * taxPer;
                }
                else
                {
                    lineToAdd.SalesReceiptLineAdd.SalesTaxCodeRef.FullName.SetValue(no_tax);
                }
            }

            if (invoice.HandlingCharge > 0)
            {
                lineToAdd = add.ORSalesReceiptLineAddList.Append();
                // Uses the handling item ListID that OpenSession keeps in the hnItemLID setting.
                // No sales tax code is set on this line.
                lineToAdd.SalesReceiptLineAdd.ItemRef.ListID.SetValue(CriptedLocal.AppSettings["hnItemLID"]);
                lineToAdd.SalesReceiptLineAdd.Quantity.SetValue(BusinessUtils.ParseToMaxNDigits("1", 2));
                lineToAdd.SalesReceiptLineAdd.Amount.SetValue(BusinessUtils.ParseToMaxNDigits(invoice.HandlingCharge.ToString(), 2));
                lineToAdd.SalesReceiptLineAdd.Desc.SetValue("Handling Charge");
            }

            #endregion

        }

        protected override void GenerateModRequest(IBaseObject obj)
        { }

        protected override void GenerateDelRequest(IBaseObject obj)
        { }

        protected override void OpenSession()
        {
            // Server name, company data name and version all come from settings. A failed open is
            // reported and then thrown, which ends the session before any setup check.
            t.ShowProgress("\nOpening connection to QuickBooks company data...");

            if (!POSHelpers.POSCommunication.OpenCommunication("{00000000-0000-0000-0000-000000000000}", "LorriZo POS2Net", CriptedLocal.AppSettings["serverName"], CriptedLocal.AppSettings["companyDataName"], CriptedLocal.AppSettings["qbposver"], POSHelpers.POSCommunication.CommunicationType.QBPOSFC))
            {
                t.ShowProgress("completed.");
                t.ShowProgress("\n[Error] Could not open connection to QuickBooks company data!", System.Drawing.Color.Red);

                throw new Exception("Could not open QuickBooks company data file.");
            }
            t.ShowProgress("completed.");

            bool settingsSet = true;
            // Setup counts as complete only when both item ListID settings are present and
            // inventory items whose names contain "Handling Charge" and "Shipping Charge" are
            // found.
            if (IsStringEmpty(CriptedLocal.AppSettings["hnItemLID"]) || IsStringEmpty(CriptedLocal.AppSettings["shItemLID"]))
            {
                settingsSet = false;
            }
            else
            {
                if (!ShippingAndHndlingCreated("Handling Charge") || !ShippingAndHndlingCreated("Shipping Charge"))
                    settingsSet = false;
            }
            if (!settingsSet)
            {
                // An existing service item containing "Handling Charge" is reused. Otherwise one
                // is created, and if the setting still holds no usable ID ("", null or "-1"), the
                // user is warned and creation is tried once more.
                string id = GetExistedHandlingItemName("Handling Charge");
                if (id == "")
                {
                    CreateHandlingItem();
                    id = CriptedLocal.AppSettings["hnItemLID"];
                    if (id == null || id == "" || id == "-1")
                    {
                        MessageBox.Show("Handling item is missing from the QuickBooks Company Data file!", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        CreateHandlingItem();
                    }
                }
                else
                {
                    CriptedLocal.AppSettings["hnItemLID"] = id;
                }
            }
        }

        protected override void CloseSession()
        {
            Mapping.ClearMaps();
            POSHelpers.POSCommunication.CloseAllConnections();
            // Saves only the ID committed by ProcessRequests. Receipts appended but never sent, or
            // sent in a batch that failed, are not counted.
            CriptedLocal.AppSettings["invoiceLastID"] = invoiceLastID;
        }

        protected override void RetreiveNeededObjects()
        {
            InitRequest();

            // A false result means the raw XML connection could not be opened. It aborts the run
            // with errCode 3, the same code used for failed queries and responses.
            if (!InitialTaxCollection())
            {
                errCode = 3;
                reader.Abort = true;
            }
        }

        #region "Req"

        private void InitRequest()
        {
            if (req == null)
            {
                // Builds a US message set for qbXML 5.0. roeContinue lets the later requests in
                // the set still run after one of them fails.
                req = POSHelpers.POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                req.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
            }
        }

        private void CreateCustomer(ref Customer customer)
        {
            // With an empty Name nothing is sent and QBID keeps whatever it held.
            if (!IsStringEmpty(customer.Name))
            {
                QBFC5Lib.IMsgSetRequest request = POSHelpers.POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                request.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
                QBFC5Lib.ICustomerAdd customerAddIRM = request.AppendCustomerAddRq();

                #region customer data

                if (!IsStringEmpty(customer.QBFirstName) && !IsStringEmpty(customer.QBLastName))
                {
                    // The customer name format is "Last, First - WEB", so Ann Lee becomes "Lee,
                    // Ann - WEB". The lookup below uses the same format, so it finds a customer
                    // added by an earlier run.
                    customerAddIRM.Name.SetValue(customer.QBLastName + ", " + customer.QBFirstName + " - WEB");
                }
                if (!IsStringEmpty(customer.QBCompanyName))
                    customerAddIRM.CompanyName.SetValue(customer.QBCompanyName);
                if (!IsStringEmpty(customer.QBEmail))
                    customerAddIRM.Email.SetValue(customer.QBEmail);
                if (!IsStringEmpty(customer.QBFirstName))
                    customerAddIRM.FirstName.SetValue(customer.QBFirstName);
                if (!IsStringEmpty(customer.QBLastName))
                    customerAddIRM.LastName.SetValue(customer.QBLastName);
                if (!IsStringEmpty(customer.QBPhone))
                    customerAddIRM.Phone.SetValue(customer.QBPhone);
                if (!IsStringEmpty(customer.QBPhone2))
                    customerAddIRM.Mobile.SetValue(customer.QBPhone2);
                if (!IsStringEmpty(customer.QBAltPhone))
                    customerAddIRM.AltPhone.SetValue(customer.QBAltPhone);
                if (!IsStringEmpty(customer.QBFirstName) && !IsStringEmpty(customer.QBLastName))
                    customerAddIRM.ShipAddress.Addr1.SetValue(customer.QBFirstName + " " + customer.QBLastName);
                if (!IsStringEmpty(customer.ShipAddress.Addr1))
                    customerAddIRM.ShipAddress.Addr2.SetValue(customer.ShipAddress.Addr1);
                if (!IsStringEmpty(customer.ShipAddress.City))
                    customerAddIRM.ShipAddress.City.SetValue(customer.ShipAddress.City);
                if (!IsStringEmpty(customer.ShipAddress.State))
                    customerAddIRM.ShipAddress.State.SetValue(customer.ShipAddress.State);
                if (!IsStringEmpty(customer.ShipAddress.Zip))
                    customerAddIRM.ShipAddress.PostalCode.SetValue(customer.ShipAddress.Zip);
                if (!IsStringEmpty(customer.QBFirstName) && !IsStringEmpty(customer.QBLastName))
                    customerAddIRM.BillAddress.Addr1.SetValue(customer.QBFirstName + " " + customer.QBLastName);
                if (!IsStringEmpty(customer.BillAddress.Addr1))
                    customerAddIRM.BillAddress.Addr2.SetValue(customer.BillAddress.Addr1);
                if (!IsStringEmpty(customer.BillAddress.City))
                    customerAddIRM.BillAddress.City.SetValue(customer.BillAddress.City);
                if (!IsStringEmpty(customer.BillAddress.State))
                    customerAddIRM.BillAddress.State.SetValue(customer.BillAddress.State);
                if (!IsStringEmpty(customer.BillAddress.Zip))
                    customerAddIRM.BillAddress.PostalCode.SetValue(customer.BillAddress.Zip);

                #endregion

                QBFC5Lib.IMsgSetResponse responseMsgSet = null;
                responseMsgSet = POSHelpers.POSCommunication.CommManager.DoRequests(request);
                int errorCode = responseMsgSet.ResponseList.GetAt(0).StatusCode;
                string errorMessage = responseMsgSet.ResponseList.GetAt(0).StatusMessage;
                QBFC5Lib.ICustomerRet respDetail = ((QBFC5Lib.ICustomerRet)responseMsgSet.ResponseList.GetAt(0).Detail);
                // On success, the new customer's ListID becomes QBID. On failure, the customer is
                // looked up by full name instead.
                if (responseMsgSet.ResponseList.GetAt(0).StatusCode == 0)
                {
                    customer.QBID = ((QBFC5Lib.ICustomerRet)responseMsgSet.ResponseList.GetAt(0).Detail).ListID.GetValue();
                } 
                #region check if customer already exist

                else
                {
                    QBFC5Lib.IMsgSetRequest request2 = POSHelpers.POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                    request2.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
                    QBFC5Lib.ICustomerQuery customerQuery = request2.AppendCustomerQueryRq();
                    customerQuery.ORCustomerListQuery.FullNameList.Add(customer.QBLastName + ", " + customer.QBFirstName + " - WEB");
                    QBFC5Lib.IMsgSetResponse responseMsgSet2 = null;
                    responseMsgSet2 = POSHelpers.POSCommunication.CommManager.DoRequests(request2);
                    string errorMessage2 = responseMsgSet2.ResponseList.GetAt(0).StatusMessage;
                    if (responseMsgSet2.ResponseList.GetAt(0).StatusCode == 0)
                    {
                        // The first match's ListID is used. If the lookup also fails, QBID keeps
                        // its previous value.
                        customer.QBID = ((QBFC5Lib.ICustomerRetList)responseMsgSet2.ResponseList.GetAt(0).Detail).GetAt(0).ListID.GetValue();
                    }
                }

                #endregion

                request.ClearRequests();
                request = null;
                responseMsgSet = null;
            }
        }

        public static void CreateHandlingItem()
        {
            // CreateServiceItem returns "-1" on any failure, so the stored setting changes only
            // when an item was actually created.
            string hnItemLID = CreateServiceItem("Handling Charge", "Web Handling charge item");

            if (hnItemLID != "-1")
            {
                CriptedLocal.AppSettings["hnItemLID"] = hnItemLID;
            }
            
            try
            {
                // Registers the ExportToWebsite field for items and sets it to "No" on the item
                // whose ListID is in hnItemLID. If creation failed, that is the previously stored
                // ID. Errors are logged and not rethrown.
                POS2NetPlugin.Logic.InitialSettings.RegisterField("ExportToWebsite", QBFC5Lib.ENAssignToObject.atoItem);
                QBFC5Lib.IMsgSetRequest request = POSHelpers.POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                request.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
                QBFC5Lib.IDataExtAdd dataExtAddRq = request.AppendDataExtAddRq();
                InsertField(ref dataExtAddRq, "{00000000-0000-0000-0000-000000000000}", "ExportToWebsite", CriptedLocal.AppSettings["hnItemLID"], "No");
                QBFC5Lib.IMsgSetResponse responseMsgSet = POSHelpers.POSCommunication.CommManager.DoRequests(request);
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }

        public static string ProcessShippingItem(string shippingChargeName, string shippingChargeDesc)
        {
            string shItemLID = "-1";
            try
            {
                // Creation failures, including a name that already exists, leave "-1" and lead to
                // the lookup below.
                shItemLID = CreateServiceItem(shippingChargeName, shippingChargeDesc);
            }
            catch (Exception) { }
            if (shItemLID == "-1")
            {
                QBFC5Lib.IMsgSetRequest request = POSHelpers.POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                request.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
                QBFC5Lib.IItemServiceQuery itemServiceQuery = request.AppendItemServiceQueryRq();
                // The lookup matches the exact full name. Exceptions from it are not caught in
                // this method.
                itemServiceQuery.ORListQuery.FullNameList.Add(shippingChargeName);
                QBFC5Lib.IMsgSetResponse responseMsgSet = POSHelpers.POSCommunication.CommManager.DoRequests(request);
                string errorCode = responseMsgSet.ResponseList.GetAt(0).StatusCode.ToString();
                string errorMessage = responseMsgSet.ResponseList.GetAt(0).StatusMessage;
                // Nothing found, as for an empty carrier name, leaves "-1".
                QBFC5Lib.IItemServiceRetList found = (QBFC5Lib.IItemServiceRetList)responseMsgSet.ResponseList.GetAt(0).Detail;
                if (found != null && found.Count > 0)
                    shItemLID = found.GetAt(0).ListID.GetValue();
            }
            return shItemLID;
        }

        public static string CreateItem(string itemName, string description)
        {
            try
            {
                QBFC5Lib.IMsgSetRequest request = POSHelpers.POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                request.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
                // Creates an inventory item with fixed account names and the "Non" tax code. A
                // failed add whose detail cannot be read throws, and that is logged and returned
                // as "-1".
                QBFC5Lib.IItemInventoryAdd request9 = request.AppendItemInventoryAddRq();
                request9.Name.SetValue(itemName);
                request9.SalesDesc.SetValue(description);
                request9.AssetAccountRef.FullName.SetValue("Inventory Asset");
                request9.IncomeAccountRef.FullName.SetValue("Sales");
                request9.COGSAccountRef.FullName.SetValue("Cost of Goods Sold");
                request9.SalesTaxCodeRef.FullName.SetValue("Non");
                QBFC5Lib.IMsgSetResponse responseMsgSet = POSHelpers.POSCommunication.CommManager.DoRequests(request);
                QBFC5Lib.IItemInventoryRet respDetail = ((QBFC5Lib.IItemInventoryRet)responseMsgSet.ResponseList.GetAt(0).Detail);
                return respDetail.ListID.GetValue();
            }
            catch (Exception e)
            {
                Log.Add(e);
                return "-1";
            }
        }

        public static string CreateServiceItem(string itemName, string description)
        {
            try
            {
                QBFC5Lib.IMsgSetRequest request = POSHelpers.POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                request.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
                // Creates a service item posted to the "Sales" account with the "Non" tax code. It
                // returns the new ListID, or "-1" on any exception, including a failed add.
                QBFC5Lib.IItemServiceAdd request9 = request.AppendItemServiceAddRq();
                request9.Name.SetValue(itemName);
                request9.ORSalesPurchase.SalesOrPurchase.Desc.SetValue(description);
                request9.ORSalesPurchase.SalesOrPurchase.AccountRef.FullName.SetValue("Sales");
                request9.SalesTaxCodeRef.FullName.SetValue("Non");
                QBFC5Lib.IMsgSetResponse responseMsgSet = POSHelpers.POSCommunication.CommManager.DoRequests(request);
                string errorMessage = responseMsgSet.ResponseList.GetAt(0).StatusMessage;
                QBFC5Lib.IItemServiceRet respDetail = ((QBFC5Lib.IItemServiceRet)responseMsgSet.ResponseList.GetAt(0).Detail);
                return respDetail.ListID.GetValue();
            }
            catch (Exception e)
            {
                Log.Add(e);
                return "-1";
            }
        }

        public static string CreateDepartment(string department, string departmentCode)
        {
            return "-1";
        }

        public static string GetDepartmentID(string departmentName)
        {
            return "-1";
        }

        public static void CreateCashier(string cashierName)
        {
        }

        #endregion

        /// <summary>
        /// Returns the ListID of the first service item, the kind CreateHandlingItem makes, whose
        /// name contains "Handling Charge". It returns "" when there is none or on any error.
        /// </summary>
        public static string GetExistedHandlingItemName(string name)
        {
            try
            {
                QBFC5Lib.IMsgSetRequest request = POSHelpers.POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                request.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
                QBFC5Lib.IItemServiceQuery itemInventoryQuery = request.AppendItemServiceQueryRq();
                itemInventoryQuery.ORListQuery.ListFilter.ORNameFilter.NameFilter.Name.SetValue("Handling Charge");
                // Uses mcContains, so a name such as "Web Handling Charge" also matches.
                itemInventoryQuery.ORListQuery.ListFilter.ORNameFilter.NameFilter.MatchCriterion.SetValue(QBFC5Lib.ENMatchCriterion.mcContains);
                QBFC5Lib.IMsgSetResponse responseMsgSet1 = POSHelpers.POSCommunication.CommManager.DoRequests(request);
                QBFC5Lib.IItemServiceRetList respDetail1 = ((QBFC5Lib.IItemServiceRetList)responseMsgSet1.ResponseList.GetAt(0).Detail);
                if (respDetail1 == null || respDetail1.Count == 0)
                {
                    return "";
                }

                return respDetail1.GetAt(0).ListID.GetValue();
            }
            catch (Exception e)
            {
                Log.Add(e);
                return "";
            }
        }

        public static bool ShippingAndHndlingCreated(string id)
        {
            try
            {
                QBFC5Lib.IMsgSetRequest request = POSHelpers.POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                request.Attributes.OnError = QBFC5Lib.ENRqOnError.roeContinue;
                // Queries inventory items, not service items, whose names contain id. Any error
                // returns false, which makes OpenSession run its handling-item setup.
                QBFC5Lib.IItemInventoryQuery itemInventoryQuery = request.AppendItemInventoryQueryRq();
                itemInventoryQuery.ORListQuery.ListFilter.ORNameFilter.NameFilter.Name.SetValue(id);
                itemInventoryQuery.ORListQuery.ListFilter.ORNameFilter.NameFilter.MatchCriterion.SetValue(QBFC5Lib.ENMatchCriterion.mcContains);
                QBFC5Lib.IMsgSetResponse responseMsgSet1 = POSHelpers.POSCommunication.CommManager.DoRequests(request);
                QBFC5Lib.IItemInventoryRetList respDetail1 = ((QBFC5Lib.IItemInventoryRetList)responseMsgSet1.ResponseList.GetAt(0).Detail);
                if (respDetail1 == null || respDetail1.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Log.Add(e);
                return false;
            }
        }

        public static void InsertField(ref QBFC5Lib.IDataExtAdd dataExtAdd, string privateFieldOwnerID, string privateFieldName, string itemName, string fieldValue)
        {
            try
            {
                // The itemName parameter is used as a ListID for an item-type list object. A
                // failure while filling the fields is logged, and the caller may still send the
                // partly filled request.
                dataExtAdd.OwnerID.SetValue(privateFieldOwnerID);
                dataExtAdd.DataExtValue.SetValue(fieldValue);
                dataExtAdd.DataExtName.SetValue(privateFieldName);
                dataExtAdd.ORListTxnWithMacro.ListDataExt.ListDataExtType.SetValue(QBFC5Lib.ENListDataExtType.ldetItem);
                dataExtAdd.ORListTxnWithMacro.ListDataExt.ListObjRef.ListID.SetValue(itemName);
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }


    }
}
