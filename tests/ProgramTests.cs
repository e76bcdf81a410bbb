/*
 * Tests the program from its entry point: the /reset start run as a separate mono process, the
 * main window's settings and plug-in boxes, its toolbar jobs against a local WebService, the
 * invoice command server on TCP port 4296, and the page generator window. Harness helpers reach a
 * window's named members with Field and poll with WaitFor. Settings are read through CriptedLocal,
 * whose file field chooses which settings file AppSettings uses. Each window is opened over an
 * empty Events folder, and windows are closed in finally blocks so a failed assert leaves none
 * open.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using CynoTia;
using CynoTia.UI;
using Xunit;
using static Tests.Harness;

namespace Tests
{
    /// <summary>The program as it starts: Program.Main, the main window and what it opens.</summary>
    public class ProgramTests
    {
        private static bool Open(string title)
        {
            // True only when an open form's title matches exactly.
            return Dialogs.OpenForms().Any(f => f.Text == title);
        }

        /// <summary>The main window over an empty Events folder, so the scheduler starts no timer.</summary>
        private static frmMain Main()
        {
            ClearEvents();
            frmMain main = new frmMain();
            main.Show();
            return main;
        }

        private static void Click(Form owner, string button)
        {
            // Toolbar buttons are ToolStripItems, reached by field name; btnSave is a plain Button
            // and is clicked directly.
            Field<ToolStripItem>(owner, button).PerformClick();
        }

        [Fact]
        public void TheStartWithoutRegistrationEndsQuietlyAndResetClearsTheSyncKeys()
        {
            // Settings.Use writes settings.xml with these key/value pairs: three sync keys and a
            // userName that reset must keep.
            Settings.Use("settings.xml", "chEmpLID", "E1", "invoiceLastID", "9", "hnItemLID", "H1", "userName", "merchant");
            // The program runs in its own process from the startup folder, so it reads the same
            // settings.xml; stderr is redirected so any error text can be checked.
            Process start = Process.Start(new ProcessStartInfo("mono", "CynoTia.exe /reset")
            { WorkingDirectory = Application.StartupPath, UseShellExecute = false, RedirectStandardError = true });
            // Standard error is read to the end before waiting, since a child blocked on a full
            // pipe would otherwise never exit.
            string errors = start.StandardError.ReadToEnd();
            Assert.True(start.WaitForExit(60000));
            Assert.Equal(0, start.ExitCode);
            Assert.Equal("", errors);
            Assert.Empty(Dialogs.OpenForms());
            // Points AppSettings at the file the child process changed.
            CriptedLocal.file = "settings.xml";
            Assert.Equal("", CriptedLocal.AppSettings["chEmpLID"]);
            Assert.Equal("", CriptedLocal.AppSettings["invoiceLastID"]);
            Assert.Equal("", CriptedLocal.AppSettings["hnItemLID"]);
            Assert.Equal("merchant", CriptedLocal.AppSettings["userName"]);
        }

        [Fact]
        public void TheMainWindowShowsThePluginAndKeepsSavedSettings()
        {
            Company company = new Company("");
            frmMain main = Main();
            GroupBox plugin = Field<GroupBox>(main, "grpPlugin");
            Assert.Equal("QuickBooks Company Data Settings", plugin.Text);
            // The plug-in box is filled on load from the company file set up by Company("").
            Assert.Equal(company.Path, plugin.Controls["txtQBCompany"].Text);
            GroupBox settings = Field<GroupBox>(main, "grpSettings");
            settings.Controls["txtFTPURL"].Text = "ftp://127.0.0.1/www";
            settings.Controls["txtcompanyName"].Text = "Acme";
            plugin.Controls["txtCashierName"].Text = "Ann";
            // Saving and closing, then opening a fresh window, shows the values come back from
            // storage and not from the old controls.
            Field<Button>(main, "btnSave").PerformClick();
            main.Close();

            main = Main();
            Assert.Equal("ftp://127.0.0.1/www", Field<GroupBox>(main, "grpSettings").Controls["txtFTPURL"].Text);
            Assert.Equal("Acme", Field<GroupBox>(main, "grpSettings").Controls["txtcompanyName"].Text);
            Assert.Equal("Ann", Field<GroupBox>(main, "grpPlugin").Controls["txtCashierName"].Text);
            main.Close();
        }

        [Fact]
        public void WithoutAPluginTheSettingsStillLoadAndTheJobsStayOff()
        {
            Settings.Use("settings.xml", "companyName", "Acme");
            string plugins = Path.Combine(Application.StartupPath, "Plugins");
            // Renaming the DLL hides it from detection; finally renames it back even when an
            // assert fails, so later tests still find the plug-in.
            File.Move(Path.Combine(plugins, "POS2NetPlugin.dll"), Path.Combine(plugins, "POS2NetPlugin.off"));
            try
            {
                frmMain main = Main();
                Assert.Equal("No plug-in found in the Plugins folder.", Field<RichTextBox>(main, "txtStatus").Text);
                Assert.Equal("Acme", Field<GroupBox>(main, "grpSettings").Controls["txtcompanyName"].Text);
                // With no plug-in the toolbar is disabled while the general settings still load.
                Assert.False(Field<ToolStrip>(main, "toolStrip1").Enabled);
                main.Close();
            }
            finally
            {
                File.Move(Path.Combine(plugins, "POS2NetPlugin.off"), Path.Combine(plugins, "POS2NetPlugin.dll"));
            }
        }

        [Fact]
        public void EachButtonOpensOrRunsItsJob()
        {
            using (WebService service = new WebService())
            {
                Company company = new Company(ImportTests.Records + PluginTests.Customers);
                service.SignIn();
                File.WriteAllText(service.OrdersFile, "<data>" + ImportTests.Order("501", "4") + ImportTests.Order("502", "4") + "</data>");
                frmMain main = Main();
                try
                {
                    // Each job opens an eventWindow while it runs, so waiting for none to be open
                    // means the job has ended before the next click.
                    Action<string> run = job => { Click(main, job); WaitFor(() => !Dialogs.OpenForms().Any(f => f is EventScheduler.eventWindow)); };
                    // Invoices are imported twice to see which last ID the second request sends.
                    foreach (string job in new[] { "btnExportItems", "btnExportCustomers", "btnImportInvoices", "btnImportInvoices" })
                        run(job);
                    // Calls are compared by the name before the colon, except GetOrders, which
                    // keeps its argument: the first import sends an empty last ID and the second
                    // sends 502, the last order imported.
                    Assert.Equal(new[] { "UpdateItems", "PutCustomers", "GetOrders: ", "GetOrders: 502" }, service.Received().Select(c => c.StartsWith("GetOrders") ? c : c.Split(':')[0]));
                    // Two receipts, so the second import added nothing for 501 or 502.
                    Assert.Equal(2, company.Load().SelectNodes("//SalesReceiptRet").Count);
                    // Each web order is imported once: the next import brings in only the new one.
                    File.WriteAllText(service.OrdersFile, File.ReadAllText(service.OrdersFile).Replace("</data>", ImportTests.Order("503", "4") + "</data>"));
                    run("btnImportInvoices");
                    Assert.Equal(3, company.Load().SelectNodes("//SalesReceiptRet").Count);
                    // invoiceLastID moves to the newest imported order.
                    Assert.Equal("503", CriptedLocal.AppSettings["invoiceLastID"]);

                    Click(main, "btnEditProductDetails");
                    Click(main, "btnScheduledEvents");
                    Click(main, "btnGeneratePages");
                    Click(main, "btnPublishPages");
                    foreach (string title in new[] { "Edit Product Details", "Setup Scheduled Events", "Generate Static WebPages", "Publish Static Store Pages" })
                        Assert.True(Open(title), title);
                    using (Dialogs boxes = Dialogs.CloseMessageBoxes())
                    {
                        Click(main, "btnTestConnection");
                        Assert.Contains("Connection Tested Successful!", Assert.Single(boxes.Seen));
                    }
                    // The item list and the page tree load on their own threads; both end before the windows close.
                    WaitFor(() => Field<ToolStripDropDownButton>(Dialogs.OpenForms().Single(f => f.Text == "Publish Static Store Pages"), "btnIwantto").Enabled);
                    WaitFor(() => Dialogs.OpenForms().Single(f => f.Text == "Edit Product Details").Controls["btnSaveAndClose"].Enabled);
                }
                finally
                {
                    // ToList takes a copy first, since closing a form removes it from the list
                    // being walked.
                    foreach (Form form in Dialogs.OpenForms().ToList()) form.Close();
                }
            }
        }

        private static void Send(string text)
        {
            // The server starts listening on its own thread, a moment after the window loads.
            TcpClient client = null;
            // Connecting is retried until the listener accepts, with 10 passed as WaitFor's limit.
            WaitFor(() => { try { client = new TcpClient("127.0.0.1", 4296); return true; } catch (SocketException) { return false; } }, 10);
            // Disposing the client closes the connection after the text is written.
            using (client)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
        }

        [Fact]
        public void TheInvoiceServerImportsOnItsCommandOnly()
        {
            using (WebService service = new WebService())
            {
                Company company = new Company(ImportTests.Records);
                service.SignIn();
                File.WriteAllText(service.OrdersFile, "<data>" + ImportTests.Order("1", "4") + "</data>");
                frmMain main = Main();
                try
                {
                    // ExportItems is sent but calls nothing on the service, as the assert below
                    // shows.
                    Send("ExportItems");
                    // A client that resets its connection mid-command leaves the server listening.
                    TcpClient dropped = new TcpClient("127.0.0.1", 4296) { LingerState = new LingerOption(true, 0) };
                    dropped.GetStream().Write(Encoding.ASCII.GetBytes("Import"), 0, 6);
                    dropped.Client.Close();
                    // A condition that is never true just waits out the limit, giving the server
                    // time to act on anything it got.
                    WaitFor(() => false, 2);
                    Assert.Empty(service.Received());
                    Send("ImportInvoices");
                    // The import is finished once a receipt appears in the company file.
                    WaitFor(() => File.ReadAllText(company.Path).Contains("<SalesReceiptRet>"));
                    Assert.Equal("GetOrders", Assert.Single(service.Received()).Split(':')[0]);
                }
                finally
                {
                    main.Close();
                }
            }
        }

        [Fact]
        public void GeneratePagesListsProductsAndCallsTheGenerator()
        {
            // A free local port, so no real site is called.
            string site = "http://127.0.0.1:" + FreePort() + "/";
            // A ParentRef is inserted before the price, giving the item the category Tools.
            Company company = new Company(Company.Item("I1", "Hammer", "12.50").Replace("<SalesPrice>", "<ParentRef><FullName>Tools</FullName></ParentRef><SalesPrice>"));
            // Exporting first gives the item its product details row, which the product list
            // reads.
            company.Plugin.exportItems("All Items", new ArrayList());
            CriptedLocal.AppSettings["userName"] = "merchant";
            CriptedLocal.AppSettings["generateURL"] = site + "generate";
            generatePages window = new generatePages();
            window.Show();
            try
            {
                Field<Button>(window, "btnGetProducts").PerformClick();
                ComboBox products = Field<ComboBox>(window, "cmbProductName");
                // Products are listed as "ListID, Name".
                Assert.Equal(new object[] { "I1, Hammer" }, products.Items.Cast<object>());
                products.SelectedIndex = 0;
                // Choosing a product sets the category from its parent.
                Assert.Equal("Tools", Field<ComboBox>(window, "cmbCategory").Text);

                CriptedLocal.file = "settings.xml";
                Field<RadioButton>(window, "radPublishSpecCat").Checked = true;
                Field<CheckBox>(window, "chkAbout").Checked = false;
                Field<ToolStripItem>(window, "btnGenerateAll").PerformClick();
                Form browser = Dialogs.OpenForms().Single(f => f is browser);
                // The browser window gets a URL built from generateURL with nccust set to
                // userName.
                Assert.StartsWith(site + "generate?nccust=merchant&", Field<string>(browser, "url"));
                // A category page gives type=catalog with the category, and the unchecked About
                // box gives about=no.
                Assert.EndsWith("&type=catalog&page=CATALOGS0&Category=Tools&genRoot=yes&home=gen&about=no", Field<string>(browser, "url"));
                browser.Close();

                Field<RadioButton>(window, "radPublishSpecPage").Checked = true;
                Field<ToolStripItem>(window, "btnGenerateAll").PerformClick();
                browser = Dialogs.OpenForms().Single(f => f is browser);
                // A product page gives type=dynamic, with Code taken from the part before the
                // comma.
                Assert.EndsWith("&type=dynamic&page=CATALOGS0&Code=I1&Category=Tools&genRoot=yes&home=gen&about=no", Field<string>(browser, "url"));
                browser.Close();
                // A template name typed without a catalog number, and the product name typed.
                Field<ComboBox>(window, "cmbTemplate").Text = "SPRING";
                products.Text = "I1, Hammer";
                Field<ToolStripItem>(window, "btnGenerateAll").PerformClick();
                browser = Dialogs.OpenForms().Single(f => f is browser);
                // The typed template name is used as the page exactly as written.
                Assert.Contains("&page=SPRING&Code=I1&", Field<string>(browser, "url"));
                browser.Close();

                using (HttpListener server = new HttpListener())
                {
                    server.Prefixes.Add(site);
                    server.Start();
                    string requested = null;
                    // The callback records the path and query of the one request and closes its
                    // response.
                    server.BeginGetContext(result =>
                    {
                        HttpListenerContext context = server.EndGetContext(result);
                        requested = context.Request.Url.PathAndQuery;
                        context.Response.Close();
                    }, null);
                    Field<RadioButton>(window, "radPublishAll").Checked = true;
                    Field<ToolStripItem>(window, "btnGenerateAll").PerformClick();
                    // Publish all sends a direct request instead of opening a browser; this assert
                    // runs right after the click, so it relies on the request being done by then.
                    Assert.Equal("/generate?nccust=merchant&type=publish&auth=YES", requested);
                }

                using (Dialogs boxes = Dialogs.CloseMessageBoxes())
                {
                    Field<RadioButton>(window, "radPublishSpecPage").Checked = true;
                    products.Text = "I9, Anvil";
                    Field<ToolStripItem>(window, "btnGenerateAll").PerformClick();
                    Field<RadioButton>(window, "radPublishSpecCat").Checked = true;
                    Field<ComboBox>(window, "cmbCategory").Text = "";
                    Field<ToolStripItem>(window, "btnGenerateAll").PerformClick();
                    Field<ComboBox>(window, "cmbTemplate").Text = "";
                    Field<RadioButton>(window, "radPublishAll").Checked = true;
                    Field<ToolStripItem>(window, "btnGenerateAll").PerformClick();
                    // One box for each case: a product not in the list, an empty category, and an
                    // empty template with publish all.
                    Assert.Equal(3, boxes.Seen.Count);
                    Assert.Contains("Error: Please select a Product page to generate.", boxes.Seen[0]);
                    Assert.Contains("Error: Please select a Category page to generate.", boxes.Seen[1]);
                    Assert.Contains("Error: Please select a Template page to generate.", boxes.Seen[2]);
                }
            }
            finally
            {
                window.Close();
            }
        }
    }
}
