extern alias OleDbStub;
using System;
using System.Collections;
using System.Xml;
using OleDbStub::System.Data.OleDb;

namespace POS2NetPlugin
{
    /// <summary>
    /// The plug-in's local database (Plugins\QBData.mdb): plain statements, queries into string
    /// rows, and the qbXML item and customer lists stored into ProductData and CustomerData.
    /// </summary>
    public class databaseConnector
    {
        // ProductData's columns and where each is read from in an ItemInventoryRet.
        private static readonly string[] productColumns = {
            "ListID", "Name", "FullName", "EditSequence", "TimeCreated", "TimeModified", "DataExt:Weight", "IsActive",
            "SalesTaxCodeRef/FullName", "DataExt:ExportToWebsite", "SalesPrice", "SalesDesc", "PurchaseCost", "PurchaseDesc",
            "ParentRef/FullName", "Sublevel", "COGSAccountRef/FullName", "AssetAccountRef/FullName", "QuantityOnHand",
            "ReorderPoint", "QuantityOnOrder", "IncomeAccountRef/FullName", "DataExt:ExportToWebsite", "DataExt:ProductPictureURL",
            "DataExt:ThumbnailURL", "DataExt:ProductPageURL", "DataExt:FullDescription", "DataExt:Weight", "DataExt:TaxField",
            "", "", "" };

        // CustomerData's columns and where each is read from in a CustomerRet.
        private static readonly string[] customerColumns = {
            "ListID", "Name", "FullName", "TimeCreated", "TimeModified", "CompanyName", "FirstName", "LastName", "Salutation",
            "BillAddress/City", "BillAddress/State", "BillAddress/PostalCode", "BillAddress/Addr1", "ShipAddress/City",
            "ShipAddress/Addr1", "ShipAddress/PostalCode", "ShipAddress/State", "Phone", "AltPhone", "Fax", "Contact", "Mobile",
            "Email", "BillAddress/Addr2", "BillAddress/Addr3", "BillAddress/Country", "ShipAddress/Addr2", "ShipAddress/Addr3",
            "ShipAddress/Country", "Balance", "TotalBalance", "CustomerTypeRef/FullName", "TermsRef/FullName",
            "SalesRepRef/FullName", "SalesTaxCodeRef/FullName", "ItemSalesTaxRef/FullName", "ResaleNumber", "AccountNumber",
            "CreditLimit", "JobStatus", "IsActive", "Notes" };

        private readonly OleDbConnection connection;

        public databaseConnector(string connectionString)
        {
            connection = new OleDbConnection(connectionString);
        }

        public void connect()
        {
            connection.Open();
        }

        public void disconnect()
        {
            connection.Close();
        }

        public void nonQuery(string sql)
        {
            new OleDbCommand(sql, connection).ExecuteNonQuery();
        }

        /// <summary>
        /// Each row becomes a string array of the given width; a missing or null value is "".
        /// </summary>
        public void query(string sql, out ArrayList rows, int width)
        {
            rows = new ArrayList();
            using (OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader())
            {
                while (reader.Read())
                {
                    string[] row = new string[width];
                    for (int i = 0; i < width; i++)
                        row[i] = i < reader.FieldCount ? Convert.ToString(reader.GetValue(i)) : "";
                    rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Stores every ItemInventoryRet of the response in ProductData, and refreshes the web
        /// fields of its ProductDetails row from the item's data extensions.
        /// </summary>
        public void itemQuery(XmlDocument response)
        {
            foreach (XmlNode item in response.SelectNodes("QBXML/QBXMLMsgsRs/ItemInventoryQueryRs/ItemInventoryRet"))
            {
                Insert("ProductData", productColumns, item);
                OleDbCommand update = new OleDbCommand("UPDATE ProductDetails SET ExportToWeb = ?, ProductPictureURL = ?, ThumbnailURL = ?, ProductPageURL = ?, FullDescription = ?, Weight = ?, TaxField = ? WHERE qbID = ?", connection);
                for (int i = 22; i <= 28; i++)
                    update.Parameters.AddWithValue("?", Value(item, productColumns[i]));
                update.Parameters.AddWithValue("?", Value(item, "ListID"));
                update.ExecuteNonQuery();
            }
        }

        /// <summary>Stores every CustomerRet of the response in CustomerData.</summary>
        public void customerQuery(XmlDocument response)
        {
            foreach (XmlNode customer in response.SelectNodes("QBXML/QBXMLMsgsRs/CustomerQueryRs/CustomerRet"))
                Insert("CustomerData", customerColumns, customer);
        }

        private void Insert(string table, string[] columns, XmlNode record)
        {
            OleDbCommand insert = new OleDbCommand("INSERT INTO " + table + " VALUES (" + string.Join(", ", Array.ConvertAll(columns, c => "?")) + ")", connection);
            foreach (string column in columns)
                insert.Parameters.AddWithValue("?", Value(record, column));
            insert.ExecuteNonQuery();
        }

        /// <summary>A child element's text, or for "DataExt:Name" the value of that data extension.</summary>
        private static string Value(XmlNode record, string path)
        {
            if (path == "")
                return "";
            if (path.StartsWith("DataExt:"))
                path = "DataExtRet[DataExtName='" + path.Substring(8) + "']/DataExtValue";
            XmlNode node = record.SelectSingleNode(path);
            return node == null ? "" : node.InnerText;
        }
    }
}
