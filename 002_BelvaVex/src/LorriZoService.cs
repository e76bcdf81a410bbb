/*
 * Client proxy for the LorriZo SOAP service in RPC style. Each public method passes the user name,
 * the password and one string argument to Invoke under the operation name, then casts the first
 * result. The constructor takes the URL from the webServiceURL setting, and callers set Timeout
 * and may set Url again before a call. The two Get methods return byte arrays, and the other
 * methods return the service's reply string.
 */
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;
using System.Configuration;

[DebuggerStepThroughAttribute]
[WebServiceBindingAttribute(Name = "LorriZoServiceSoapBinding", Namespace = "http://www.lorrizo.com/LorriZoService")]
[DesignerCategoryAttribute("code")]
public class LorriZoService : SoapHttpClientProtocol{
    public LorriZoService(){
        // Any exception from reading settings is swallowed, so it cannot stop construction. In
        // that case Url keeps its base-class value.
        try{
            string defaultURL = System.Configuration.settingsHandler.getSetting("webServiceURL").Trim();
            this.Url = defaultURL;
        }
        catch{ }
    }

    [SoapRpcMethodAttribute("", RequestNamespace = "http://www.lorrizo.com/LorriZoService", ResponseNamespace = "http://www.lorrizo.com/LorriZoService")]
    [return: SoapElementAttribute("GetCustomersReturn")]
    public byte[] GetCustomers(string userName, string password, string sinceUpdateId){
        // Invoke serializes the three arguments in order, and results[0] holds the
        // GetCustomersReturn element.
        object[] results = this.Invoke("GetCustomers", new object[] {
                    userName,
                    password,
                    sinceUpdateId});
        // A null reply becomes an empty array, so callers can decode the result without checking
        // for null.
        if (results[0] != null)
            return ((byte[])(results[0]));
        else return new byte[0];
    }

    [SoapRpcMethodAttribute("", RequestNamespace = "http://www.lorrizo.com/LorriZoService", ResponseNamespace = "http://www.lorrizo.com/LorriZoService")]
    [return: SoapElementAttribute("GetOrdersReturn")]
    public byte[] GetOrders(string userName, string password, string sinceUpdateId){
        object[] results = this.Invoke("GetOrders", new object[] {
                    userName,
                    password,
                    sinceUpdateId});
        // The same null-to-empty rule applies. An empty array decodes to an empty string, which
        // XmlDocument.LoadXml rejects, so BelvaVex reports an empty reply as a failure.
        if (results[0] != null)
            return ((byte[])(results[0]));
        else return new byte[0];
    }

    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "http://www.lorrizo.com/LorriZoService", ResponseNamespace = "http://www.lorrizo.com/LorriZoService")]
    [return: System.Xml.Serialization.SoapElementAttribute("PutItemsReturn")]
    public string PutItems(string userName, string password, string itemsXML){
        object[] results = this.Invoke("PutItems", new object[] {
                    userName,
                    password,
                    itemsXML});
        // The service's reply string is passed through unchanged. The callers in BelvaVex ignore
        // it, so only a thrown exception marks the call as failed.
        return ((string)(results[0]));
    }

    [SoapRpcMethodAttribute("", RequestNamespace = "http://www.lorrizo.com/LorriZoService", ResponseNamespace = "http://www.lorrizo.com/LorriZoService")]
    [return: SoapElementAttribute("PutCustomersReturn")]
    public string PutCustomers(string userName, string password, string customersXML){
        // BelvaVex's exportCustomers command calls this once, with all the customer XML in a
        // single string.
        object[] results = this.Invoke("PutCustomers", new object[] {
                    userName,
                    password,
                    customersXML});
        return ((string)(results[0]));
    }

    [SoapRpcMethodAttribute("", RequestNamespace = "http://www.lorrizo.com/LorriZoService", ResponseNamespace = "http://www.lorrizo.com/LorriZoService")]
    [return: SoapElementAttribute("UpdateItemsReturn")]
    public string UpdateItems(string userName, string password, string itemsXML){
        // Used instead of PutItems when runCommand is called with update true, with one call for
        // each item chunk.
        object[] results = this.Invoke("UpdateItems", new object[] {
                    userName,
                    password,
                    itemsXML});
        return ((string)(results[0]));
    }

    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "http://www.lorrizo.com/LorriZoService", ResponseNamespace = "http://www.lorrizo.com/LorriZoService")]
    [return: System.Xml.Serialization.SoapElementAttribute("PutDepartmentsReturn")]
    public string PutDepartments(string userName, string password, string departmentsXML){
        // Called after all item chunks are sent, with the department document's InnerXml as the
        // argument.
        object[] results = this.Invoke("PutDepartments", new object[] {
                    userName,
                    password,
                    departmentsXML});
        return ((string)(results[0]));
    }

    /// <summary>
    /// The request and response namespace here differs from the one on the other operations, and
    /// the SOAP message for this call is built with this one.
    /// </summary>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "http://www.pos2net.com/LorriZoService", ResponseNamespace = "http://www.pos2net.com/LorriZoService")]
    [return: System.Xml.Serialization.SoapElementAttribute("storeIPAddressReturn")]
    public string storeIPAddress(string userName, string password, string ipAddress) {
        // The ipAddress argument receives the xml string from runCommand's storeIP branch.
        object[] results = this.Invoke("storeIPAddress", new object[] {
                    userName,
                    password,
                    ipAddress});
        return ((string)(results[0]));
    }
}
