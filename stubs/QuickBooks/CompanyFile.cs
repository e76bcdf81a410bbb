// STAND-IN for QuickBooks: answers qbXML requests from a company file, an XML file whose root
// holds the company's records in their qbXML Ret form (CustomerRet, ItemInventoryRet,
// ItemServiceRet, ItemSalesTaxRet, SalesTaxCodeRet, SalesReceiptRet, DataExtDefRet). Queries
// answer from it; adds append to it with a new ListID; data extension requests change an
// object's DataExtRet elements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace QBFC5Lib
{
    internal static class CompanyFile
    {
        private static readonly object fileLock = new object();
        private static readonly Dictionary<string, int> iterators = new Dictionary<string, int>();

        internal static void Check(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new Exception("Could not find the QuickBooks company file " + path);
        }

        /// <summary>Answers a qbXML request document with a qbXML response document.</summary>
        internal static string Process(string path, string requestXml)
        {
            lock (fileLock)
            {
                Check(path);
                XmlDocument company = new XmlDocument();
                company.Load(path);
                XmlDocument request = new XmlDocument();
                request.LoadXml(requestXml);
                XmlDocument response = new XmlDocument();
                XmlElement responses = (XmlElement)response.AppendChild(response.CreateElement("QBXML")).AppendChild(response.CreateElement("QBXMLMsgsRs"));
                bool changed = false;
                // Requests run one after another whatever the onError attribute says, and every
                // success is saved. QuickBooks instead stops at the first error under stopOnError
                // and undoes earlier changes under rollbackOnError.
                foreach (XmlElement rq in request.SelectNodes("QBXML/QBXMLMsgsRq/*"))
                {
                    string name = rq.LocalName.Substring(0, rq.LocalName.Length - 2);
                    XmlElement rs = (XmlElement)responses.AppendChild(response.CreateElement(name + "Rs"));
                    string error = null;
                    if (name.EndsWith("Query"))
                        Query(company, rq, rs, name.Substring(0, name.Length - 5));
                    else if (name.StartsWith("DataExtDef"))
                        error = DataExtDef(company, rq);
                    else if (name.StartsWith("DataExt"))
                        error = DataExt(company, rq, rs);
                    else if (name.EndsWith("Add"))
                        error = Add(company, (XmlElement)rq.FirstChild, rs, name.Substring(0, name.Length - 3));
                    else
                        error = "Request " + name + " is not supported";
                    if (rs.GetAttribute("statusCode") == "")
                        Status(rs, error == null ? 0 : 3100, error ?? "Status OK");
                    changed |= error == null && !name.EndsWith("Query");
                }
                if (changed)
                    company.Save(path);
                return response.OuterXml;
            }
        }

        private static void Status(XmlElement rs, int code, string message)
        {
            rs.SetAttribute("statusCode", code.ToString());
            rs.SetAttribute("statusSeverity", code == 0 ? "Info" : code == 1 ? "Warn" : "Error");
            rs.SetAttribute("statusMessage", message);
        }

        private static void Query(XmlDocument company, XmlElement rq, XmlElement rs, string type)
        {
            List<XmlElement> found = new List<XmlElement>();
            List<string> owners = Values(rq, "OwnerID");
            List<string> names = Values(rq, "FullName");
            List<string> ids = Values(rq, "ListID");
            XmlElement nameFilter = rq["NameFilter"];
            foreach (XmlElement ret in company.DocumentElement.SelectNodes(type + "Ret"))
            {
                string retName = Text(ret, "Name");
                if (names.Count > 0 && !names.Contains(Text(ret, "FullName")) && !names.Contains(retName)) continue;
                if (ids.Count > 0 && !ids.Contains(Text(ret, "ListID"))) continue;
                if (nameFilter != null && !Matches(retName.ToLower(), Text(nameFilter, "Name").ToLower(), Text(nameFilter, "MatchCriterion"))) continue;
                found.Add(ret);
            }
            int start = 0;
            string iteratorID = rq.GetAttribute("iteratorID");
            if (rq.GetAttribute("iterator") == "Continue")
            {
                if (!iterators.TryGetValue(iteratorID, out start))
                {
                    Status(rs, 3170, "The iterator " + iteratorID + " is not known");
                    return;
                }
            }
            else if (rq.GetAttribute("iterator") == "Start")
                iteratorID = Guid.NewGuid().ToString("B");
            int count = found.Count - start;
            if (rq["MaxReturned"] != null)
                count = Math.Min(count, int.Parse(rq["MaxReturned"].InnerText));
            for (int i = start; i < start + count; i++)
            {
                XmlElement copy = (XmlElement)rs.OwnerDocument.ImportNode(found[i], true);
                foreach (XmlElement ext in copy.SelectNodes("DataExtRet"))
                    if (!owners.Contains(Text(ext, "OwnerID")))
                        copy.RemoveChild(ext);
                rs.AppendChild(copy);
            }
            if (rq.HasAttribute("iterator"))
            {
                iterators[iteratorID] = start + count;
                rs.SetAttribute("iteratorRemainingCount", (found.Count - start - count).ToString());
                rs.SetAttribute("iteratorID", iteratorID);
            }
            if (count == 0)
                Status(rs, 1, "A query request did not find a matching object in QuickBooks");
        }

        private static bool Matches(string name, string filter, string criterion)
        {
            if (criterion == "StartsWith") return name.StartsWith(filter);
            if (criterion == "EndsWith") return name.EndsWith(filter);
            return name.Contains(filter);
        }

        private static string Add(XmlDocument company, XmlElement add, XmlElement rs, string type)
        {
            string name = Text(add, "Name");
            bool isItem = type.StartsWith("Item");
            if (name != "")
                foreach (XmlElement other in company.DocumentElement.SelectNodes(isItem ? "*[starts-with(local-name(), 'Item')]" : type + "Ret"))
                    if (Text(other, "Name").ToLower() == name.ToLower())
                        return "The name \"" + name + "\" of the list element is already in use.";
            // Only ItemRef and CustomerRef are checked. Other references, such as SalesTaxCodeRef,
            // AccountRef or PaymentMethodRef, are copied unchecked, while QuickBooks rejects a
            // request that names an object it lacks.
            foreach (XmlElement reference in add.SelectNodes(".//ItemRef|.//CustomerRef"))
                if (!Exists(company, reference))
                    return "The " + reference.LocalName + " \"" + reference.InnerText + "\" in this request does not exist in QuickBooks.";
            XmlElement ret = company.CreateElement(type + "Ret");
            string id = (company.SelectNodes("//ListID|//TxnID").Count + 1).ToString("X8") + "-" + DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            ret.AppendChild(company.CreateElement(name == "" ? "TxnID" : "ListID")).InnerText = id;
            string now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            ret.AppendChild(company.CreateElement("TimeCreated")).InnerText = now;
            ret.AppendChild(company.CreateElement("TimeModified")).InnerText = now;
            if (name != "")
                ret.AppendChild(company.CreateElement("FullName")).InnerText = name;
            foreach (XmlNode child in add.ChildNodes)
            {
                XmlNode copy = company.ImportNode(child, true);
                if (copy.Name.EndsWith("LineAdd"))
                    copy = Rename(company, (XmlElement)copy, copy.Name.Substring(0, copy.Name.Length - 3) + "Ret");
                ret.AppendChild(copy);
            }
            company.DocumentElement.AppendChild(ret);
            rs.AppendChild(rs.OwnerDocument.ImportNode(ret, true));
            return null;
        }

        /// <summary>A reference finds its record by ListID, or else by FullName.</summary>
        private static bool Exists(XmlDocument company, XmlElement reference)
        {
            string kind = reference.LocalName == "ItemRef" ? "*[starts-with(local-name(), 'Item')]" : "CustomerRet";
            string id = Text(reference, "ListID"), name = Text(reference, "FullName");
            foreach (XmlElement ret in company.DocumentElement.SelectNodes(kind))
                if (id != "" ? Text(ret, "ListID") == id : Text(ret, "FullName") == name)
                    return true;
            return false;
        }

        private static XmlElement Rename(XmlDocument doc, XmlElement element, string name)
        {
            XmlElement renamed = doc.CreateElement(name);
            while (element.HasChildNodes) renamed.AppendChild(element.FirstChild);
            return renamed;
        }

        private static string DataExtDef(XmlDocument company, XmlElement rq)
        {
            XmlElement def = (XmlElement)rq.FirstChild;
            foreach (XmlElement other in company.DocumentElement.SelectNodes("DataExtDefRet"))
                if (Text(other, "OwnerID") == Text(def, "OwnerID") && Text(other, "DataExtName") == Text(def, "DataExtName"))
                    return "The data extension \"" + Text(def, "DataExtName") + "\" is already defined.";
            company.DocumentElement.AppendChild(Rename(company, (XmlElement)company.ImportNode(def, true), "DataExtDefRet"));
            return null;
        }

        /// <summary>DataExtAdd, DataExtMod and DataExtDel on a list object named by ListObjRef.</summary>
        private static string DataExt(XmlDocument company, XmlElement rq, XmlElement rs)
        {
            XmlElement ext = (XmlElement)rq.FirstChild;
            // Only a ListID inside ListObjRef finds the object. A ListObjRef given by FullName,
            // which QuickBooks accepts, finds nothing here, so the request fails.
            string id = Text(ext, "ListObjRef/ListID"), owner = Text(ext, "OwnerID"), name = Text(ext, "DataExtName");
            XmlElement target = null;
            foreach (XmlElement ret in company.DocumentElement.ChildNodes)
                if (Text(ret, "ListID") == id && id != "")
                    target = ret;
            if (target == null)
                return "There is no object with the ListID \"" + id + "\".";
            XmlElement existing = null;
            foreach (XmlElement old in target.SelectNodes("DataExtRet"))
                if (Text(old, "OwnerID") == owner && Text(old, "DataExtName") == name)
                    existing = old;
            // No DataExtDefRet for this owner and name is required, and none is read: the value is
            // always stored as STR255TYPE. QuickBooks needs the definition to exist and uses its
            // type.
            if (ext.LocalName == "DataExtAdd")
            {
                if (existing != null)
                    return "The data extension \"" + name + "\" already has a value.";
                existing = (XmlElement)target.AppendChild(company.CreateElement("DataExtRet"));
                existing.AppendChild(company.CreateElement("OwnerID")).InnerText = owner;
                existing.AppendChild(company.CreateElement("DataExtName")).InnerText = name;
                existing.AppendChild(company.CreateElement("DataExtType")).InnerText = "STR255TYPE";
                existing.AppendChild(company.CreateElement("DataExtValue"));
            }
            else if (existing == null)
                return "The data extension \"" + name + "\" has no value.";
            if (ext.LocalName == "DataExtDel")
                target.RemoveChild(existing);
            else
                existing["DataExtValue"].InnerText = Text(ext, "DataExtValue");
            return null;
        }

        private static List<string> Values(XmlElement parent, string name)
        {
            List<string> values = new List<string>();
            foreach (XmlNode node in parent.SelectNodes(name))
                values.Add(node.InnerText);
            return values;
        }

        internal static string Text(XmlNode node, string path)
        {
            XmlNode found = node.SelectSingleNode(path);
            return found == null ? "" : found.InnerText;
        }
    }
}
