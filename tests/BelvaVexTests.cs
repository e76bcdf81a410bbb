/*
 * Exercises the BelvaVex job's three runCommand overloads against a service process started by
 * WebService. That process resets settings.xml and signs in with the service's login before each
 * test, and it is killed when the using block ends. Each test checks what the service recorded
 * through Received(), the connOK setting and the text written to the status box. Prompts and
 * message boxes open on the test's own thread, so Dialogs timers answer them while runCommand is
 * still running.
 */
using System.Collections;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Tests
{
    public class BelvaVexTests
    {
        /// <summary>
        /// xUnit builds a new test class instance for each test, so each test writes into its own
        /// empty status box.
        /// </summary>
        private readonly RichTextBox status = new RichTextBox();

        [Fact]
        public void CustomerExportReachesTheServiceAndWritesConnOK()
        {
            using (WebService service = new WebService())
            {
                Assert.True(new BelvaVex.BelvaVex(status).runCommand("<data><CustomerData/></data>", "exportCustomers"));
                // Received reads the service's saved files in numeric order, so this checks that
                // exactly one call was made and that its payload arrived unchanged.
                Assert.Equal(new[] { "PutCustomers: <data><CustomerData/></data>" }, service.Received());
                Assert.Equal("Y", settingsHandler.getSetting("connOK"));
                Assert.Contains("Export finished successfully.", status.Text);
            }
        }

        [Fact]
        public void ItemExportPutsOrUpdatesItemsThenSendsDepartments()
        {
            using (WebService service = new WebService())
            {
                XmlDocument departments = new XmlDocument();
                departments.LoadXml("<departments><department>Tools</department></departments>");
                BelvaVex.BelvaVex job = new BelvaVex.BelvaVex(status);
                // With false and a departments document, each list entry goes out as its own
                // PutItems call and the departments follow once. With true, the entries go as
                // UpdateItems and the empty document adds no departments call.
                Assert.True(job.runCommand(new ArrayList { "<data><Item>1</Item></data>", "<data><Item>2</Item></data>" }, "exportItems", false, departments));
                Assert.True(job.runCommand(new ArrayList { "<data><Item>3</Item></data>" }, "exportItems", true, new XmlDocument()));
                Assert.Equal(new[] {
                    "PutItems: <data><Item>1</Item></data>",
                    "PutItems: <data><Item>2</Item></data>",
                    "PutDepartments: " + departments.InnerXml,
                    "UpdateItems: <data><Item>3</Item></data>" }, service.Received());
                Assert.Equal("Y", settingsHandler.getSetting("connOK"));
            }
        }

        [Fact]
        public void ImportReturnsTheServedOrders()
        {
            using (WebService service = new WebService())
            {
                // The service answers GetOrders with this file's contents; the accented name
                // checks that non-ASCII text survives the round trip.
                File.WriteAllText(service.OrdersFile, "<data><InvoiceData InvoiceID=\"7\" Name=\"Zoë Müller\"/></data>");
                XmlDocument orders;
                // The last argument is passed through as the GetOrders payload, which is recorded
                // below as "GetOrders: 0".
                Assert.True(new BelvaVex.BelvaVex(status).runCommand("importInvoices", out orders, "0"));
                Assert.Equal("7", orders.SelectSingleNode("/data/InvoiceData/@InvoiceID").Value);
                Assert.Equal("Zoë Müller", orders.SelectSingleNode("/data/InvoiceData/@Name").Value);
                Assert.Equal(new[] { "GetOrders: 0" }, service.Received());
            }
        }

        [Fact]
        public void BlankPasswordOpensThePromptAndCancelFails()
        {
            // The handler acts only on passwordBox windows and presses their cancel button;
            // returning true is what makes Seen record the window.
            using (WebService service = new WebService())
            using (Dialogs prompt = new Dialogs(f => { if (!(f is BelvaVex.passwordBox)) return false; ((Button)f.Controls["btnCancel"]).PerformClick(); return true; }))
            {
                // Blanking the password after SignIn is what makes the job ask for it.
                CriptedLocal.AppSettings["password"] = "";
                Assert.False(new BelvaVex.BelvaVex(status).runCommand("<data/>", "exportCustomers"));
                Assert.Single(prompt.Seen);
                Assert.Contains("[Error]: web service function failed! LorriZo Store Account login canceled", status.Text);
                // Cancelling the login stops the job before any call reaches the service.
                Assert.Empty(service.Received());
            }
        }

        [Fact]
        public void BlankServiceUrlSaysSoAndWrongLoginFails()
        {
            using (WebService service = new WebService())
            using (Dialogs boxes = Dialogs.CloseMessageBoxes())
            {
                // With no URL the import still returns true, but it shows one message box, which
                // CloseMessageBoxes closes and records.
                CriptedLocal.AppSettings["webServiceURL"] = "";
                XmlDocument orders;
                Assert.True(new BelvaVex.BelvaVex(status).runCommand("importInvoices", out orders, "0"));
                Assert.Contains("There is no LorriZo Web Service URL setup", Assert.Single(boxes.Seen));

                CriptedLocal.AppSettings["webServiceURL"] = service.Url;
                // A wrong password makes the export fail, and the service records nothing.
                CriptedLocal.AppSettings["password"] = "wrong";
                Assert.False(new BelvaVex.BelvaVex(status).runCommand("<data/>", "exportCustomers"));
                Assert.Contains("[Error]: web service function failed! ", status.Text);
                Assert.Empty(service.Received());
            }
        }
    }
}
