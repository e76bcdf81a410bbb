/*
 * Feeds order XML to the plug-in's importInvoices over a fresh temporary company file, then reads
 * the file back. The tests check the sales receipts, customer records and receipt lines the file
 * gains, along with the status box text and the invoiceLastID setting. Each Import call builds a
 * new Company, which recreates settings.xml holding only companyDataName and deletes the plug-in's
 * database. As a result, imports within one test start from the same empty state.
 */
using System.Configuration;
using System.Xml;
using Xunit;

namespace Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Two inventory items to sell and two sales tax items: one at rate 10, and one at rate 0
        /// named for out-of-state sales.
        /// </summary>
        internal const string Records =
            "<ItemInventoryRet><ListID>I1</ListID><Name>Hammer</Name><FullName>Hammer</FullName><SalesPrice>10.00</SalesPrice></ItemInventoryRet>" +
            "<ItemInventoryRet><ListID>I2</ListID><Name>Saw</Name><FullName>Saw</FullName><SalesPrice>20.00</SalesPrice></ItemInventoryRet>" +
            "<ItemSalesTaxRet><ListID>T1</ListID><Name>TX</Name><TaxRate>10</TaxRate></ItemSalesTaxRet>" +
            "<ItemSalesTaxRet><ListID>T2</ListID><Name>out of state</Name><TaxRate>0</TaxRate></ItemSalesTaxRet>";

        /// <summary>
        /// Builds one order whose two default taxed lines (I1 at quantity 2 for 20, I2 at quantity
        /// 1 for 20) add up to its SubTotal of 40, with shipping 5 and handling 2. The tax argument
        /// is the order's own figure, which the import compares with the tax it computes.
        /// </summary>
        internal static string Order(string id, string tax, string first = "Jane", string lines = null)
        {
            return "<InvoiceData InvoiceID=\"" + id + "\"><Invoice Tax=\"" + tax + "\" HandlingCharge=\"2\" ShippingCharge=\"5\" SubTotal=\"40\" ShippingMethod=\"UPS\" TxnDate=\"20261201\">" +
                "<Customer FirstName=\"" + first + "\" LastName=\"Doe\" EMail=\"jane@example.com\"><ShipAddress Addr1=\"1 Main\" City=\"Austin\" State=\"TX\" Zip=\"73301\"/></Customer>" +
                "<ShipAddress Addr1=\"1 Main\" City=\"Austin\" State=\"TX\" Zip=\"73301\"/><BillAddress Addr1=\"1 Main\" City=\"Austin\" State=\"TX\" Zip=\"73301\"/>" +
                "<InvoiceLineList>" + (lines ?? "<InvoiceLine ListID=\"I1\" Quantity=\"2\" Amount=\"20\" TaxField=\"1\"/><InvoiceLine ListID=\"I2\" Quantity=\"1\" Amount=\"20\" TaxField=\"1\"/>") +
                "</InvoiceLineList></Invoice></InvoiceData>";
        }

        private static Company Import(string records, params string[] orders)
        {
            Company company = new Company(records);
            XmlDocument doc = new XmlDocument();
            // The orders are wrapped in one data element, the same shape as the orders file the
            // service serves.
            doc.LoadXml("<data>" + string.Join("", orders) + "</data>");
            company.Plugin.importInvoices(doc);
            return company;
        }

        [Fact]
        public void EachOrderBecomesOneSalesReceiptForItsCustomer()
        {
            Company company = Import(Records, Order("1", "4"), Order("2", "4"));
            XmlDocument file = company.Load();
            XmlNodeList receipts = file.SelectNodes("//SalesReceiptRet");
            Assert.Equal(2, receipts.Count);
            // Both orders name the same customer, so the import creates one customer record, named
            // last name, comma, first name and " - WEB", and both receipts refer to it.
            XmlNodeList customers = file.SelectNodes("//CustomerRet[Name='Doe, Jane - WEB']");
            Assert.Equal(1, customers.Count);
            string customerID = customers[0]["ListID"].InnerText;
            foreach (XmlNode receipt in receipts)
            {
                Assert.Equal(customerID, receipt.SelectSingleNode("CustomerRef/ListID").InnerText);
                Assert.Equal("Doe, Jane - WEB", receipt.SelectSingleNode("CustomerRef/FullName").InnerText);
            }
            XmlNode first = receipts[0];
            // Amounts and quantities come out with two decimals, and the shipping charge becomes a
            // line for a service item named after the ShippingMethod.
            Assert.Equal("20.00", first.SelectSingleNode("SalesReceiptLineRet[ItemRef/ListID='I1']/Amount").InnerText);
            Assert.Equal("2.00", first.SelectSingleNode("SalesReceiptLineRet[ItemRef/ListID='I1']/Quantity").InnerText);
            Assert.Equal("5.00", first.SelectSingleNode("SalesReceiptLineRet[ItemRef/FullName='UPS']/Amount").InnerText);
            // The handling line's item is the one whose ListID the import keeps in the hnItemLID
            // setting.
            Assert.Equal(settingsHandler.getSetting("hnItemLID"), first.SelectSingleNode("SalesReceiptLineRet[Desc='Handling Charge']/ItemRef/ListID").InnerText);
            // Two orders shipping by the same method still create that service item only once.
            Assert.Equal(1, file.SelectNodes("//ItemServiceRet[Name='UPS']").Count);
            Assert.EndsWith("Import finished successfully.\n", company.Status.Text);
        }

        [Fact]
        public void ADifferentTaxWarnsAndARejectedRequestAborts()
        {
            // At rate 10, the computed tax on the SubTotal of 40 is 4, the figure the successful
            // imports pass, so an order claiming 9.99 draws the warning.
            Company company = Import(Records, Order("1", "9.99"));
            Assert.Contains("[Warning] Computed tax for Sales Receipt #1 is different", company.Status.Text);
            Assert.EndsWith("Import finished with warnings.\n", company.Status.Text);
            // A warning does not stop the receipt: the order's InvoiceID is still stored as the
            // last one imported.
            Assert.Equal("1", CriptedLocal.AppSettings["invoiceLastID"]);

            // Tax follows the ship-to state: shipped out of state, no tax is due.
            company = Import(Records, Order("2", "0").Replace("<ShipAddress Addr1=\"1 Main\" City=\"Austin\" State=\"TX\"", "<ShipAddress Addr1=\"1 Main\" City=\"Tulsa\" State=\"OK\""));
            Assert.EndsWith("Import finished successfully.\n", company.Status.Text);
            // A ship-to address in another state puts the line under the rate-0 tax item.
            Assert.Equal("out of state", company.Load().SelectSingleNode("//SalesReceiptLineRet[ItemRef/ListID='I1']/SalesTaxCodeRef/FullName").InnerText);

            // A line naming an item the company file lacks makes the request fail, so the whole
            // import aborts and invoiceLastID reads "0".
            company = Import(Records, Order("1", "4", lines: "<InvoiceLine ListID=\"NOPE\" Quantity=\"1\" Amount=\"40\" TaxField=\"1\"/>"));
            Assert.Contains("[Error] ", company.Status.Text);
            Assert.EndsWith("Import aborted.\n", company.Status.Text);
            Assert.Equal("0", CriptedLocal.AppSettings["invoiceLastID"]);
        }

        [Fact]
        public void AnOrderWithoutItsRequiredAttributesIsSkipped()
        {
            // The first order has no Invoice attributes and is skipped without an error, while the
            // valid order after it is still imported.
            Company company = Import(Records, "<InvoiceData InvoiceID=\"9\"><Invoice/></InvoiceData>", Order("1", "4"));
            Assert.Equal(1, company.Load().SelectNodes("//SalesReceiptRet").Count);
            Assert.EndsWith("Import finished successfully.\n", company.Status.Text);
        }
    }
}
