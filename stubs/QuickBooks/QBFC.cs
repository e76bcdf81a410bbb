// STAND-IN for the QuickBooks SDK's QBFC5Lib: the members the plug-in calls. Requests are built as
// qbXML (ToXMLString) and answered by CompanyFile from the company file the session opened.
using System;
using System.Globalization;
using System.Xml;

namespace QBFC5Lib
{
    public enum ENRqOnError { roeStop, roeContinue, roeRollback }
    public enum ENOpenMode { omDoNotCare, omSingleUser, omMultiUser }
    public enum ENiterator { itStart, itContinue, itStop }
    public enum ENMatchCriterion { mcStartsWith, mcContains, mcEndsWith }
    public enum ENListDataExtType { ldetAccount, ldetCustomer, ldetEmployee, ldetItem, ldetOtherName, ldetVendor }
    public enum ENAssignToObject { atoAccount, atoCustomer, atoEmployee, atoItem, atoOtherName, atoVendor }
    public enum ENDataExtType { detAMTTYPE, detDATETIMETYPE, detINTTYPE, detPERCENTTYPE, detPRICETYPE, detQUANTYPE, detSTR1024TYPE, detSTR255TYPE }

    public class QBSessionManager
    {
        private string companyFile;

        /// <summary>
        /// Does nothing in this stub, as CloseConnection does, while QBFC connects to QuickBooks
        /// here and fails when it cannot.
        /// </summary>
        public void OpenConnection(string appID, string appName) { }

        /// <summary>Fails when the company file does not exist.</summary>
        public void BeginSession(string qbFile, ENOpenMode openMode)
        {
            // An empty file name fails here, whereas QBFC then uses the company file already open
            // in QuickBooks. openMode is ignored.
            CompanyFile.Check(qbFile);
            companyFile = qbFile;
        }

        public void EndSession() { companyFile = null; }
        public void CloseConnection() { }

        public IMsgSetRequest CreateMsgSetRequest(string country, short majorVersion, short minorVersion)
        {
            // The country and version arguments are ignored: ToXMLString always declares qbXML
            // 5.0, while QBFC builds requests for the version asked for.
            return new IMsgSetRequest();
        }

        public IMsgSetResponse DoRequests(IMsgSetRequest request)
        {
            if (companyFile == null)
                throw new InvalidOperationException("No session is open.");
            XmlDocument response = new XmlDocument();
            response.LoadXml(CompanyFile.Process(companyFile, request.ToXMLString()));
            return new IMsgSetResponse(response);
        }
    }

    public class QBSessionManagerClass : QBSessionManager { }

    /// <summary>One element of a request; its fields are child elements of the same name.</summary>
    public class QBElement
    {
        internal readonly XmlElement E;
        internal QBElement(XmlElement e) { E = e; }

        internal XmlElement Child(string name)
        {
            return E[name] ?? (XmlElement)E.AppendChild(E.OwnerDocument.CreateElement(name));
        }

        internal QBField Field(string name) { return new QBField(E, name, false); }
        internal QBList List(string name) { return new QBList(E, name); }
    }

    /// <summary>A value written as a child element (or an attribute) holding its text.</summary>
    public class QBField
    {
        private readonly XmlElement owner;
        private readonly string name;
        private readonly bool attribute;
        internal QBField(XmlElement owner, string name, bool attribute) { this.owner = owner; this.name = name; this.attribute = attribute; }

        private void Set(string text)
        {
            if (attribute) owner.SetAttribute(name, text);
            else (owner[name] ?? (XmlElement)owner.AppendChild(owner.OwnerDocument.CreateElement(name))).InnerText = text;
        }

        public void SetValue(string value) { Set(value); }
        public void SetValue(int value) { Set(value.ToString(CultureInfo.InvariantCulture)); }
        public void SetValue(double value) { Set(value.ToString("0.00###", CultureInfo.InvariantCulture)); }
        public void SetValue(DateTime value) { Set(value.ToString("yyyy-MM-dd")); }
        /// <summary>An enum value is written as its name without the lower-case prefix (itContinue: Continue).</summary>
        public void SetValue(Enum value) { Set(value.ToString().TrimStart("abcdefghijklmnopqrstuvwxyz".ToCharArray())); }
    }

    /// <summary>A repeated value: each Add writes one more child element.</summary>
    public class QBList
    {
        private readonly XmlElement owner;
        private readonly string name;
        internal QBList(XmlElement owner, string name) { this.owner = owner; this.name = name; }
        public void Add(string value) { owner.AppendChild(owner.OwnerDocument.CreateElement(name)).InnerText = value; }
        public void Add(Enum value) { new QBField(owner, name, false).SetValue(value); }
    }

    public class IMsgSetRequest
    {
        private readonly XmlDocument doc = new XmlDocument();
        private readonly XmlElement msgs;
        public readonly RequestAttributes Attributes = new RequestAttributes();

        internal IMsgSetRequest()
        {
            msgs = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML")).AppendChild(doc.CreateElement("QBXMLMsgsRq"));
        }

        public string ToXMLString()
        {
            msgs.SetAttribute("onError", Attributes.OnError == ENRqOnError.roeStop ? "stopOnError" : Attributes.OnError == ENRqOnError.roeContinue ? "continueOnError" : "rollbackOnError");
            return "<?xml version=\"1.0\"?><?qbxml version=\"5.0\"?>" + doc.OuterXml;
        }

        public void ClearRequests() { msgs.RemoveAll(); }
        public XmlNodeList RequestList { get { return msgs.ChildNodes; } }

        private XmlElement Append(string request, string body)
        {
            XmlElement rq = (XmlElement)msgs.AppendChild(doc.CreateElement(request + "Rq"));
            return body == null ? rq : (XmlElement)rq.AppendChild(doc.CreateElement(body));
        }

        public ICustomerQuery AppendCustomerQueryRq() { return new ICustomerQuery(Append("CustomerQuery", null)); }
        public IItemInventoryQuery AppendItemInventoryQueryRq() { return new IItemInventoryQuery(Append("ItemInventoryQuery", null)); }
        public IItemServiceQuery AppendItemServiceQueryRq() { return new IItemServiceQuery(Append("ItemServiceQuery", null)); }
        public IItemSalesTaxQuery AppendItemSalesTaxQueryRq() { return new IItemSalesTaxQuery(Append("ItemSalesTaxQuery", null)); }
        public ISalesTaxCodeQuery AppendSalesTaxCodeQueryRq() { return new ISalesTaxCodeQuery(Append("SalesTaxCodeQuery", null)); }
        public ICustomerAdd AppendCustomerAddRq() { return new ICustomerAdd(Append("CustomerAdd", "CustomerAdd")); }
        public IItemServiceAdd AppendItemServiceAddRq() { return new IItemServiceAdd(Append("ItemServiceAdd", "ItemServiceAdd")); }
        public IItemInventoryAdd AppendItemInventoryAddRq() { return new IItemInventoryAdd(Append("ItemInventoryAdd", "ItemInventoryAdd")); }
        public ISalesReceiptAdd AppendSalesReceiptAddRq() { return new ISalesReceiptAdd(Append("SalesReceiptAdd", "SalesReceiptAdd")); }
        public IDataExtAdd AppendDataExtAddRq() { return new IDataExtAdd(Append("DataExtAdd", "DataExtAdd")); }
        public IDataExtMod AppendDataExtModRq() { return new IDataExtMod(Append("DataExtMod", "DataExtMod")); }
        public IDataExtDel AppendDataExtDelRq() { return new IDataExtDel(Append("DataExtDel", "DataExtDel")); }
        public IDataExtDefAdd AppendDataExtDefAddRq() { return new IDataExtDefAdd(Append("DataExtDefAdd", "DataExtDefAdd")); }
    }

    public class RequestAttributes { public ENRqOnError OnError; }

    #region Requests
    /// <summary>The query's filters; qbXML writes the OR and filter groups flat, inside the request.</summary>
    public class IListQuery : QBElement
    {
        internal IListQuery(XmlElement e) : base(e) { }
        public IListQuery ORListQuery { get { return this; } }
        public IListQuery ORCustomerListQuery { get { return this; } }
        public IListQuery ListFilter { get { return this; } }
        public IListQuery ORNameFilter { get { return this; } }
        public QBList FullNameList { get { return List("FullName"); } }
        public QBList OwnerIDList { get { return List("OwnerID"); } }
        public QBField MaxReturned { get { return Field("MaxReturned"); } }
        public NameFilter NameFilter { get { return new NameFilter(Child("NameFilter")); } }
        public QBField iterator { get { return new QBField(E, "iterator", true); } }
        public QBField iteratorID { get { return new QBField(E, "iteratorID", true); } }
    }

    public class NameFilter : QBElement
    {
        internal NameFilter(XmlElement e) : base(e) { }
        public QBField MatchCriterion { get { return Field("MatchCriterion"); } }
        public QBField Name { get { return Field("Name"); } }
    }

    public class ICustomerQuery : IListQuery { internal ICustomerQuery(XmlElement e) : base(e) { } }
    public class IItemInventoryQuery : IListQuery { internal IItemInventoryQuery(XmlElement e) : base(e) { } }
    public class IItemServiceQuery : IListQuery { internal IItemServiceQuery(XmlElement e) : base(e) { } }
    public class IItemSalesTaxQuery : IListQuery { internal IItemSalesTaxQuery(XmlElement e) : base(e) { } }
    public class ISalesTaxCodeQuery : IListQuery { internal ISalesTaxCodeQuery(XmlElement e) : base(e) { } }

    public class Ref : QBElement
    {
        internal Ref(XmlElement e) : base(e) { }
        public QBField ListID { get { return Field("ListID"); } }
        public QBField FullName { get { return Field("FullName"); } }
    }

    public class AddressFields : QBElement
    {
        internal AddressFields(XmlElement e) : base(e) { }
        public QBField Addr1 { get { return Field("Addr1"); } }
        public QBField Addr2 { get { return Field("Addr2"); } }
        public QBField Addr3 { get { return Field("Addr3"); } }
        public QBField City { get { return Field("City"); } }
        public QBField State { get { return Field("State"); } }
        public QBField PostalCode { get { return Field("PostalCode"); } }
    }

    public class ICustomerAdd : QBElement
    {
        internal ICustomerAdd(XmlElement e) : base(e) { }
        public QBField Name { get { return Field("Name"); } }
        public QBField CompanyName { get { return Field("CompanyName"); } }
        public QBField FirstName { get { return Field("FirstName"); } }
        public QBField LastName { get { return Field("LastName"); } }
        public AddressFields BillAddress { get { return new AddressFields(Child("BillAddress")); } }
        public AddressFields ShipAddress { get { return new AddressFields(Child("ShipAddress")); } }
        public QBField Phone { get { return Field("Phone"); } }
        public QBField AltPhone { get { return Field("AltPhone"); } }
        public QBField Mobile { get { return Field("Mobile"); } }
        public QBField Email { get { return Field("Email"); } }
    }

    public class IItemServiceAdd : QBElement
    {
        internal IItemServiceAdd(XmlElement e) : base(e) { }
        public QBField Name { get { return Field("Name"); } }
        public Ref SalesTaxCodeRef { get { return new Ref(Child("SalesTaxCodeRef")); } }
        public IItemServiceAdd ORSalesPurchase { get { return this; } }
        public SalesOrPurchase SalesOrPurchase { get { return new SalesOrPurchase(Child("SalesOrPurchase")); } }
    }

    public class SalesOrPurchase : QBElement
    {
        internal SalesOrPurchase(XmlElement e) : base(e) { }
        public QBField Desc { get { return Field("Desc"); } }
        public Ref AccountRef { get { return new Ref(Child("AccountRef")); } }
    }

    public class IItemInventoryAdd : QBElement
    {
        internal IItemInventoryAdd(XmlElement e) : base(e) { }
        public QBField Name { get { return Field("Name"); } }
        public Ref SalesTaxCodeRef { get { return new Ref(Child("SalesTaxCodeRef")); } }
        public QBField SalesDesc { get { return Field("SalesDesc"); } }
        public Ref IncomeAccountRef { get { return new Ref(Child("IncomeAccountRef")); } }
        public Ref COGSAccountRef { get { return new Ref(Child("COGSAccountRef")); } }
        public Ref AssetAccountRef { get { return new Ref(Child("AssetAccountRef")); } }
    }

    public class ISalesReceiptAdd : QBElement
    {
        internal ISalesReceiptAdd(XmlElement e) : base(e) { }
        public Ref CustomerRef { get { return new Ref(Child("CustomerRef")); } }
        public QBField TxnDate { get { return Field("TxnDate"); } }
        public AddressFields ShipAddress { get { return new AddressFields(Child("ShipAddress")); } }
        public Ref PaymentMethodRef { get { return new Ref(Child("PaymentMethodRef")); } }
        public QBField Memo { get { return Field("Memo"); } }
        public ORSalesReceiptLineAddList ORSalesReceiptLineAddList { get { return new ORSalesReceiptLineAddList(E); } }
    }

    public class ORSalesReceiptLineAddList : QBElement
    {
        internal ORSalesReceiptLineAddList(XmlElement e) : base(e) { }
        public IORSalesReceiptLineAdd Append()
        {
            return new IORSalesReceiptLineAdd((XmlElement)E.AppendChild(E.OwnerDocument.CreateElement("SalesReceiptLineAdd")));
        }
    }

    public class IORSalesReceiptLineAdd
    {
        public readonly SalesReceiptLineAdd SalesReceiptLineAdd;
        internal IORSalesReceiptLineAdd(XmlElement e) { SalesReceiptLineAdd = new SalesReceiptLineAdd(e); }
    }

    public class SalesReceiptLineAdd : QBElement
    {
        internal SalesReceiptLineAdd(XmlElement e) : base(e) { }
        public Ref ItemRef { get { return new Ref(Child("ItemRef")); } }
        public QBField Desc { get { return Field("Desc"); } }
        public QBField Quantity { get { return Field("Quantity"); } }
        public QBField Amount { get { return Field("Amount"); } }
        public Ref SalesTaxCodeRef { get { return new Ref(Child("SalesTaxCodeRef")); } }
    }

    /// <summary>DataExtAdd, DataExtMod and DataExtDel share their fields.</summary>
    public class IDataExt : QBElement
    {
        internal IDataExt(XmlElement e) : base(e) { }
        public QBField OwnerID { get { return Field("OwnerID"); } }
        public QBField DataExtName { get { return Field("DataExtName"); } }
        public QBField DataExtValue { get { return Field("DataExtValue"); } }
        public IDataExt ORListTxnWithMacro { get { return this; } }
        public IDataExt ORListTxn { get { return this; } }
        public IDataExt ListDataExt { get { return this; } }
        public QBField ListDataExtType { get { return Field("ListDataExtType"); } }
        public Ref ListObjRef { get { return new Ref(Child("ListObjRef")); } }
    }

    public class IDataExtAdd : IDataExt { internal IDataExtAdd(XmlElement e) : base(e) { } }
    public class IDataExtMod : IDataExt { internal IDataExtMod(XmlElement e) : base(e) { } }
    public class IDataExtDel : IDataExt { internal IDataExtDel(XmlElement e) : base(e) { } }

    public class IDataExtDefAdd : QBElement
    {
        internal IDataExtDefAdd(XmlElement e) : base(e) { }
        public QBField OwnerID { get { return Field("OwnerID"); } }
        public QBField DataExtName { get { return Field("DataExtName"); } }
        public QBField DataExtType { get { return Field("DataExtType"); } }
        public QBList AssignToObjectList { get { return List("AssignToObject"); } }
    }
    #endregion

    #region Responses
    public class IMsgSetResponse
    {
        public readonly IResponseList ResponseList;
        internal IMsgSetResponse(XmlDocument response) { ResponseList = new IResponseList(response.SelectNodes("QBXML/QBXMLMsgsRs/*")); }
    }

    public class IResponseList
    {
        private readonly XmlNodeList responses;
        internal IResponseList(XmlNodeList responses) { this.responses = responses; }
        public int Count { get { return responses.Count; } }
        public IResponse GetAt(int index) { return new IResponse((XmlElement)responses[index]); }
    }

    public class IResponse
    {
        private readonly XmlElement rs;
        internal IResponse(XmlElement rs) { this.rs = rs; }
        public int StatusCode { get { return int.Parse(rs.GetAttribute("statusCode")); } }
        public string StatusMessage { get { return rs.GetAttribute("statusMessage"); } }

        /// <summary>A query gives a Ret list, an add the Ret it made; null when nothing came back.</summary>
        public object Detail
        {
            get
            {
                XmlNodeList rets = rs.SelectNodes("*[substring(local-name(), string-length(local-name()) - 2) = 'Ret']");
                if (rets.Count == 0) return null;
                // Only the six response types below give a Detail. Any other, such as
                // SalesReceiptAddRs or ItemSalesTaxQueryRs, gives null here even when Ret elements
                // came back, whereas QBFC returns their Ret objects.
                string type = rs.LocalName;
                if (type == "CustomerQueryRs") return new ICustomerRetList(rets);
                if (type == "ItemInventoryQueryRs") return new IItemInventoryRetList(rets);
                if (type == "ItemServiceQueryRs") return new IItemServiceRetList(rets);
                if (type == "CustomerAddRs") return new ICustomerRet((XmlElement)rets[0]);
                if (type == "ItemInventoryAddRs") return new IItemInventoryRet((XmlElement)rets[0]);
                if (type == "ItemServiceAddRs") return new IItemServiceRet((XmlElement)rets[0]);
                return null;
            }
        }
    }

    public class QBValue<T>
    {
        private readonly T value;
        internal QBValue(T value) { this.value = value; }
        public T GetValue() { return value; }
    }

    /// <summary>A record read back; a field missing from the record is null.</summary>
    public class QBRet
    {
        internal readonly XmlElement E;
        internal QBRet(XmlElement e) { E = e; }
        internal QBValue<string> Text(string name) { return E[name] == null ? null : new QBValue<string>(E[name].InnerText); }
        public QBValue<string> ListID { get { return Text("ListID"); } }
        public QBValue<string> Name { get { return Text("Name"); } }
        public QBValue<string> FullName { get { return Text("FullName"); } }
    }

    public class ICustomerRet : QBRet
    {
        internal ICustomerRet(XmlElement e) : base(e) { }
        public QBValue<string> CompanyName { get { return Text("CompanyName"); } }
        public QBValue<string> Salutation { get { return Text("Salutation"); } }
        public QBValue<string> FirstName { get { return Text("FirstName"); } }
        public QBValue<string> LastName { get { return Text("LastName"); } }
        public QBValue<string> Phone { get { return Text("Phone"); } }
        public QBValue<string> AltPhone { get { return Text("AltPhone"); } }
        public QBValue<string> Email { get { return Text("Email"); } }
        public QBValue<string> Notes { get { return Text("Notes"); } }
        public QBValue<double> Balance { get { return E["Balance"] == null ? null : new QBValue<double>(double.Parse(E["Balance"].InnerText, CultureInfo.InvariantCulture)); } }
        public QBValue<DateTime> TimeCreated { get { return E["TimeCreated"] == null ? null : new QBValue<DateTime>(DateTime.Parse(E["TimeCreated"].InnerText, CultureInfo.InvariantCulture)); } }
        public IAddress BillAddress { get { return E["BillAddress"] == null ? null : new IAddress(E["BillAddress"]); } }
        public IAddress ShipAddress { get { return E["ShipAddress"] == null ? null : new IAddress(E["ShipAddress"]); } }
    }

    public class IAddress : QBRet
    {
        internal IAddress(XmlElement e) : base(e) { }
        public QBValue<string> Addr1 { get { return Text("Addr1"); } }
        public QBValue<string> City { get { return Text("City"); } }
        public QBValue<string> State { get { return Text("State"); } }
        public QBValue<string> PostalCode { get { return Text("PostalCode"); } }
    }

    /// <summary>
    /// These expose only ListID, Name and FullName from QBRet, while QBFC's item objects give every
    /// field of the record.
    /// </summary>
    public class IItemInventoryRet : QBRet { internal IItemInventoryRet(XmlElement e) : base(e) { } }
    public class IItemServiceRet : QBRet { internal IItemServiceRet(XmlElement e) : base(e) { } }

    public class QBRetList<T> where T : QBRet
    {
        private readonly XmlNodeList rets;
        private readonly Func<XmlElement, T> make;
        internal QBRetList(XmlNodeList rets, Func<XmlElement, T> make) { this.rets = rets; this.make = make; }
        public int Count { get { return rets.Count; } }
        public T GetAt(int index) { return make((XmlElement)rets[index]); }
    }

    public class ICustomerRetList : QBRetList<ICustomerRet> { internal ICustomerRetList(XmlNodeList r) : base(r, e => new ICustomerRet(e)) { } }
    public class IItemInventoryRetList : QBRetList<IItemInventoryRet> { internal IItemInventoryRetList(XmlNodeList r) : base(r, e => new IItemInventoryRet(e)) { } }
    public class IItemServiceRetList : QBRetList<IItemServiceRet> { internal IItemServiceRetList(XmlNodeList r) : base(r, e => new IItemServiceRet(e)) { } }
    #endregion
}

namespace Interop.QBXMLRP2
{
    public enum QBFileMode { qbFileOpenSingleUser, qbFileOpenMultiUser, qbFileOpenDoNotCare }

    /// <summary>STAND-IN for the qbXML request processor: answers qbXML text from the company file.</summary>
    public class RequestProcessor2Class
    {
        private string companyFile;

        /// <summary>
        /// Empty in this stub; the real request processor connects to QuickBooks here.
        /// </summary>
        public void OpenConnection(string appID, string appName) { }

        /// <summary>
        /// As in QBSessionManager, an empty file name fails here rather than using the open company
        /// file, and mode is ignored. The ticket returned is a fresh GUID.
        /// </summary>
        public string BeginSession(string qbFile, QBFileMode mode)
        {
            QBFC5Lib.CompanyFile.Check(qbFile);
            companyFile = qbFile;
            return Guid.NewGuid().ToString("B");
        }

        /// <summary>
        /// The ticket is not compared with the one BeginSession returned, while the real request
        /// processor rejects an unknown ticket. After EndSession, companyFile is null, so Check
        /// throws.
        /// </summary>
        public string ProcessRequest(string ticket, string inputRequest)
        {
            return QBFC5Lib.CompanyFile.Process(companyFile, inputRequest);
        }

        public void EndSession(string ticket) { companyFile = null; }
        public void CloseConnection() { }
    }
}
