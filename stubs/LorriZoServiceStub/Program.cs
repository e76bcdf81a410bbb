// STAND-IN for the store's SOAP web service (the calls LorriZoService makes), for tests and tries.
// Usage: mono LorriZoServiceStub.exe PORT USER PASSWORD ORDERSFILE KEEPDIR
// Listens on http://127.0.0.1:PORT/, accepts only USER and PASSWORD (else a SOAP fault), writes
// each payload it is sent to KEEPDIR as N-Method.xml, and answers GetOrders with the orders in
// ORDERSFILE whose InvoiceID is greater than the ID it is sent.
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace LorriZoServiceStub
{
    static class Program
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        static void Main(string[] args)
        {
            string user = args[1], password = args[2], ordersFile = args[3], keepDir = args[4];
            Directory.CreateDirectory(keepDir);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("listening");
            int received = 0;
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string reply;
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
                    ns.AddNamespace("soap", Soap);
                    XmlNode call = request.SelectSingleNode("/soap:Envelope/soap:Body/*[1]", ns);
                    XmlNodeList values = call.SelectNodes("*");
                    if (values.Count < 3 || values[0].InnerText != user || values[1].InnerText != password)
                        throw new Exception("Invalid user name or password");
                    string method = call.LocalName, result;
                    if (method == "GetOrders" || method == "GetCustomers")
                        result = "<" + method + "Return xsi:type=\"xsd:base64Binary\">" +
                            Convert.ToBase64String(File.Exists(ordersFile) && method == "GetOrders" ? OrdersSince(ordersFile, values[2].InnerText.Trim()) : new byte[0]) +
                            "</" + method + "Return>";
                    else
                        result = "<" + method + "Return xsi:type=\"xsd:string\">OK</" + method + "Return>";
                    File.WriteAllText(Path.Combine(keepDir, (++received) + "-" + method + ".xml"), values[2].InnerText);
                    reply = "<soap:Body><tns:" + method + "Response xmlns:tns=\"" + call.NamespaceURI + "\">" + result +
                        "</tns:" + method + "Response></soap:Body>";
                    context.Response.StatusCode = 200;
                }
                catch (Exception ex)
                {
                    reply = "<soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>" +
                        SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault></soap:Body>";
                    context.Response.StatusCode = 500;
                }
                byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap +
                    "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" + reply + "</soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        // The orders whose InvoiceID is greater than since; an empty since gives them all.
        static byte[] OrdersSince(string ordersFile, string since)
        {
            XmlDocument orders = new XmlDocument();
            orders.Load(ordersFile);
            if (since != "")
                foreach (XmlElement order in orders.SelectNodes("//*[@InvoiceID]"))
                    if (long.Parse(order.GetAttribute("InvoiceID")) <= long.Parse(since))
                        order.ParentNode.RemoveChild(order);
            return Encoding.UTF8.GetBytes(orders.OuterXml);
        }
    }
}
