/*
 * Tests the QuickBooks plug-in through a Company fixture, which is built from record fragments and
 * gives the company file's Path, a Plugin and the file's current contents through Load(). The
 * tests cover plug-in detection, the settings group box, connection checks, the customer and item
 * exports, initFirst, and the status error lines written when the company file is gone. Saved
 * values are read back through settingsHandler. Message boxes raised inside a
 * Dialogs.CloseMessageBoxes block are collected in Seen, so they can be checked in the order they
 * appeared.
 */
using System.Collections;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Tests
{
    public class PluginTests
    {
        /// <summary>
        /// Two customers: C1 has a company, both addresses, a phone and an email, while C2 has only
        /// names, so the export must handle elements that are absent. ProgramTests reuses this
        /// string.
        /// </summary>
        internal const string Customers =
            "<CustomerRet><ListID>C1</ListID><Name>Doe, Jane</Name><FullName>Doe, Jane</FullName><CompanyName>Acme</CompanyName><FirstName>Jane</FirstName>" +
            "<BillAddress><Addr1>1 Bill St</Addr1><City>Austin</City><State>TX</State><PostalCode>73301</PostalCode></BillAddress>" +
            "<ShipAddress><Addr1>2 Ship St</Addr1><City>Dallas</City><State>TX</State><PostalCode>75001</PostalCode></ShipAddress>" +
            "<Phone>555-1</Phone><Email>jane@example.com</Email></CustomerRet>" +
            "<CustomerRet><ListID>C2</ListID><Name>Roe, Rick</Name><FullName>Roe, Rick</FullName><FirstName>Rick</FirstName></CustomerRet>";

        [Fact]
        public void DetectPluginsFindsTheQuickBooksPlugin()
        {
            ArrayList names, locations;
            // detectPlugins fills two parallel lists through out parameters: the plug-in names
            // and, at the same index, their file locations.
            PluginManager.pluginManager.detectPlugins(out names, out locations);
            Assert.Equal(new object[] { "QuickBooks" }, names.ToArray());
            // The location goes through GetFullPath, and backslashes are turned to slashes, so a
            // relative or backslash path from the manager still equals the combined startup path.
            Assert.Equal(Path.Combine(Application.StartupPath, "Plugins", "POS2NetPlugin.dll"), Path.GetFullPath((string)locations[0]).Replace('\\', '/'));
        }

        [Fact]
        public void SettingsGroupBoxLoadsSavesAndTestsTheConnection()
        {
            Company company = new Company("");
            GroupBox box = new GroupBox();
            // getConnectionSettings fills the box with the plug-in's named controls, which
            // loadSettings then populates and saveSettings and testConnection later read.
            company.Plugin.getConnectionSettings(ref box);
            Assert.True(company.Plugin.loadSettings(ref box));
            Assert.Equal(company.Path, box.Controls["txtQBCompany"].Text);
            Assert.Equal("LorriZo", box.Controls["txtCashierName"].Text);

            box.Controls["txtCashierName"].Text = "Ann";
            // saveSettings reads the same box loadSettings filled, so the edited field is saved as
            // cashierName and the company path as companyDataName.
            Assert.True(company.Plugin.saveSettings());
            Assert.Equal("Ann", settingsHandler.getSetting("cashierName"));
            Assert.Equal(company.Path, settingsHandler.getSetting("companyDataName"));

            using (Dialogs boxes = Dialogs.CloseMessageBoxes())
            {
                // testConnection reads the company path from the box at each call: the real path
                // passes, an empty one asks for a name, and a path with ".missing" appended cannot
                // connect. Each call shows one box, so three in all.
                Assert.True(company.Plugin.testConnection());
                box.Controls["txtQBCompany"].Text = "";
                Assert.False(company.Plugin.testConnection());
                box.Controls["txtQBCompany"].Text = company.Path + ".missing";
                Assert.False(company.Plugin.testConnection());
                Assert.Equal(3, boxes.Seen.Count);
                Assert.Contains("Connection Tested Successful!", boxes.Seen[0]);
                Assert.Contains("Please fill out the name of the QB company", boxes.Seen[1]);
                Assert.Contains("Could not connect to the QuickBooks company data!", boxes.Seen[2]);
            }
        }

        [Fact]
        public void ExportCustomersGivesOneElementPerCustomerWithAddresses()
        {
            Company company = new Company(Customers);
            XmlDocument doc = new XmlDocument();
            // The exported customers are an XML string with a data root holding one CustomerData
            // per CustomerRet, where ListID becomes ClientId and Addr1 becomes Street inside each
            // address.
            doc.LoadXml(company.Plugin.exportCustomers());
            XmlNodeList customers = doc.SelectNodes("/data/CustomerData");
            Assert.Equal(2, customers.Count);
            XmlNode jane = doc.SelectSingleNode("/data/CustomerData[ClientId='C1']");
            Assert.Equal("Acme", jane["CompanyName"].InnerText);
            Assert.Equal("jane@example.com", jane["Email"].InnerText);
            // Jane's bill city is Austin and her ship city is Dallas, so this checks that the
            // addresses are not swapped.
            Assert.Equal("Dallas", jane["ShipAddress"]["City"].InnerText);
            Assert.Equal("2 Ship St", jane["ShipAddress"]["Street"].InnerText);
            Assert.Equal("73301", jane["BillAddress"]["PostalCode"].InnerText);
            Assert.Equal("Rick", doc.SelectSingleNode("/data/CustomerData[ClientId='C2']/FirstName").InnerText);
        }

        [Fact]
        public void ExportItemsCarriesDataExtensionsAndLeavesOutItemsNotForExport()
        {
            // Company.Item takes a ListID, name and price, followed by name/value pairs for data
            // extensions; I3 has none.
            Company company = new Company(
                Company.Item("I1", "Hammer", "12.50", "ThumbnailURL", "http://shop/h.jpg", "ExportToWebsite", "Yes") +
                Company.Item("I2", "Saw", "20.00", "ThumbnailURL", "http://shop/s.jpg", "ExportToWebsite", "No") +
                Company.Item("I3", "Nail &amp; \"Tack\"", "0.10"));
            // exportItems returns an ArrayList of XML strings; these three items make exactly one.
            ArrayList lists = company.Plugin.exportItems("All Items", new ArrayList());
            XmlDocument doc = new XmlDocument();
            doc.LoadXml((string)Assert.Single(lists));
            // I2 is dropped for ExportToWebsite "No", while I3 stays even though it has no such
            // extension; ListIDs keeps document order.
            Assert.Equal(new[] { "I1", "I3" }, ListIDs(doc));
            XmlNode hammer = doc.SelectSingleNode("/data/Item[ListID='I1']");
            Assert.Equal("http://shop/h.jpg", hammer["ThumbnailURL"].InnerText);
            Assert.Equal("Yes", hammer["ExportToWebsite"].InnerText);
            Assert.Equal("12.50", hammer["SalesPrice"].InnerText);
            // The exported name still holds the ampersand and the quotes as entity text after
            // parsing, so "&" comes out as the characters "&amp;".
            Assert.Equal("Nail &amp; &quot;Tack&quot;", doc.SelectSingleNode("/data/Item[ListID='I3']/Name").InnerText);

            // Each item got a ProductDetails row, and a second export reads the same values through it.
            doc.LoadXml((string)Assert.Single(company.Plugin.exportItems("All Items", new ArrayList())));
            Assert.Equal(new[] { "I1", "I3" }, ListIDs(doc));
            Assert.Equal("http://shop/h.jpg", doc.SelectSingleNode("/data/Item[ListID='I1']/ThumbnailURL").InnerText);
        }

        private static string[] ListIDs(XmlDocument doc)
        {
            XmlNodeList ids = doc.SelectNodes("/data/Item/ListID");
            string[] result = new string[ids.Count];
            for (int i = 0; i < ids.Count; i++) result[i] = ids[i].InnerText;
            return result;
        }

        [Fact]
        public void InitFirstCreatesTheHandlingChargeItemOnce()
        {
            Company company = new Company("");
            company.Plugin.initFirst();
            // Load reads the company file again, so this sees what initFirst wrote.
            XmlNodeList handling = company.Load().SelectNodes("//ItemServiceRet[Name='Handling Charge']");
            Assert.Equal(1, handling.Count);
            // The new item's ListID is stored as hnItemLID.
            Assert.Equal(handling[0]["ListID"].InnerText, settingsHandler.getSetting("hnItemLID"));
            // A second call finds the item and does not add another.
            company.Plugin.initFirst();
            Assert.Equal(1, company.Load().SelectNodes("//ItemServiceRet[Name='Handling Charge']").Count);
        }

        [Fact]
        public void UnreachableCompanyFileEndsEachJobInItsErrorLine()
        {
            Company company = new Company("");
            File.Delete(company.Path);
            company.Plugin.exportCustomers();
            company.Plugin.exportItems("All Items", new ArrayList());
            // Splitting on the error line gives one more piece than there are occurrences, so 3
            // pieces minus 1 means both jobs logged it.
            Assert.Equal(2, company.Status.Text.Split(new[] { "[Error] Could not open connection to QuickBooks company data!" }, System.StringSplitOptions.None).Length - 1);
        }
    }
}
