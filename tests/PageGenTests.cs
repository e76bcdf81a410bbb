/*
 * Tests the Publish Static Store Pages window over items that the plug-in has exported from a
 * temporary company file. Each test exports first, then opens a publishPage window and waits until
 * its btnIwantto button is enabled. It then drives the window's private controls, reached by
 * reflection through Field. Pages are written into TempWeb under the startup folder, and Exported
 * deletes that folder so Generated lists only what the test produced. The window's tree shows
 * department pages, item pages and the index, and Paths flattens it into slash-separated text. The
 * upload test runs a local FTP server process and compares what arrives with the generated files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PageGen;
using Xunit;
using static Tests.Harness;

namespace Tests
{
    /// <summary>Publish Static Store Pages, over items exported through the plug-in as a user exports them.</summary>
    public class PageGenTests
    {
        private static readonly string TempWeb = Path.Combine(Application.StartupPath, "TempWeb");

        /// <summary>
        /// Inserts a ParentRef before SalesPrice, which gives the item the named department.
        /// </summary>
        private static string Item(string id, string name, string price, string department, params string[] extensions)
        {
            return Company.Item(id, name, price, extensions).Replace("<SalesPrice>", "<ParentRef><FullName>" + department + "</FullName></ParentRef><SalesPrice>");
        }

        /// <summary>
        /// Three Tools items and one Garden item; the Drill has no thumbnail.
        /// </summary>
        private static readonly string FourItems =
            Item("I1", "Hammer", "12.50", "Tools", "ThumbnailURL", "http://shop/h.jpg") +
            Item("I2", "Saw", "1.99", "Tools", "ThumbnailURL", "http://shop/s.jpg") +
            Item("I3", "Drill", "45.00", "Tools") +
            Item("I4", "Rake", "0.90", "Garden", "ThumbnailURL", "http://shop/r.jpg");

        private static Company Exported(string items)
        {
            Company company = new Company(items);
            // The company name ends up in page titles such as "Tools - Acme".
            CriptedLocal.AppSettings["companyName"] = "Acme";
            company.Plugin.exportItems("All Items", new ArrayList());
            if (Directory.Exists(TempWeb)) Directory.Delete(TempWeb, true);
            return company;
        }

        private static publishPage Open(string itemsPerPage = "8", string parameters = "")
        {
            // Points the settings at settings.xml again before the window reads them.
            CriptedLocal.file = "settings.xml";
            publishPage window = new publishPage();
            // The items-per-page limit decides how department pages split, and the parameters are
            // appended to the text the window already holds.
            Field<TextBox>(window, "txtLimit").Text = itemsPerPage;
            Field<TextBoxBase>(window, "textBox1").Text += parameters;
            window.Show();
            // WaitFor returns false after 60 seconds, so a window that never finishes loading
            // fails here.
            Assert.True(WaitFor(() => Field<ToolStripDropDownButton>(window, "btnIwantto").Enabled));
            return window;
        }

        private static void GenerateAll(publishPage window)
        {
            Field<ToolStripMenuItem>(window, "btnGenerateAll").PerformClick();
            Assert.True(WaitFor(() => Field<ToolStripDropDownButton>(window, "btnIwantto").Enabled));
        }

        /// <summary>
        /// Walks the tree depth first, yielding each node's text prefixed by its ancestors' texts,
        /// each followed by '/'.
        /// </summary>
        private static IEnumerable<string> Paths(TreeNodeCollection nodes, string parent)
        {
            foreach (TreeNode node in nodes)
            {
                yield return parent + node.Text;
                foreach (string child in Paths(node.Nodes, parent + node.Text + "/")) yield return child;
            }
        }

        private static string[] Generated()
        {
            // Ordinal order places uppercase names before lowercase ones, so index.html comes
            // last.
            return Directory.Exists(TempWeb) ? Directory.GetFiles(TempWeb).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0];
        }

        [Fact]
        public void TheTreeListsDepartmentsPagesAndItemsKeptOnTheWebsite()
        {
            // The stool, set not to be exported, stays out of the tree. With two items per page,
            // the three Tools items split into Tools-1 (Hammer, Saw) and Tools-2 (Drill), and
            // Garden's single item fits on Garden-1. Each item page sits under the department page
            // that lists it.
            Company company = Exported(FourItems + Item("X900", "Old Stool", "15.00", "Garden", "ExportToWebsite", "No"));
            publishPage window = Open("2");
            Assert.Equal(new[] { "WebRoot", "WebRoot/Garden", "WebRoot/Garden/Garden-1.html", "WebRoot/Garden/Garden-1.html/I4-Rake.html",
                "WebRoot/Tools", "WebRoot/Tools/Tools-1.html", "WebRoot/Tools/Tools-1.html/I1-Hammer.html", "WebRoot/Tools/Tools-1.html/I2-Saw.html",
                "WebRoot/Tools/Tools-2.html", "WebRoot/Tools/Tools-2.html/I3-Drill.html", "WebRoot/index.html" },
                Paths(Field<TreeView>(window, "trvPageTree").Nodes, "").OrderBy(p => p, StringComparer.Ordinal));
            window.Close();

            // Export To Website set to Yes in Edit Product Details, then Export Items, brings the stool back.
            Form items = ItemsWindowTests.Open(company);
            // Finds the stool by its ListID in column 3 and sets its export cell, column 6, to
            // Yes.
            ItemsWindowTests.Grid(items).Rows.Cast<DataGridViewRow>().Single(r => "X900".Equals(r.Cells[3].Value)).Cells[6].Value = "Yes";
            ((Button)items.Controls["btnSaveAndClose"]).PerformClick();
            company.Plugin.exportItems("All Items", new ArrayList());
            window = Open("2");
            // The space in the item's name becomes an underscore in its page file name.
            Assert.Contains("WebRoot/Garden/Garden-1.html/X900-Old_Stool.html", Paths(Field<TreeView>(window, "trvPageTree").Nodes, ""));
            window.Close();
        }

        [Fact]
        public void GenerateAllPagesWritesAndRecordsEveryPage()
        {
            Company company = Exported(FourItems);
            // A parameter line defines ABOUTINFO, and the template gains a [[ABOUTINFO]]
            // placeholder, which the Rake page below shows filled with that value.
            publishPage window = Open("2", Environment.NewLine + "ABOUTINFO=\"Family run\"");
            Field<TextBoxBase>(window, "txtTemplate").Text += "[[ABOUTINFO]]";
            GenerateAll(window);
            // One page per item, one per department page and one index page make eight files for
            // this data.
            Assert.Equal(new[] { "Garden-1.html", "I1-Hammer.html", "I2-Saw.html", "I3-Drill.html", "I4-Rake.html", "Tools-1.html", "Tools-2.html", "index.html" }, Generated());
            string tools1 = File.ReadAllText(Path.Combine(TempWeb, "Tools-1.html"));
            // The last expected entry is text the test itself does not supply.
            foreach (string part in new[] { "Hammer $12.50", "Saw $1.99", "http://shop/h.jpg", "http://shop/s.jpg", "href=\"I1-Hammer.html\"",
                "<a href=\"Tools-1.html\">Tools</a>", "<a href=\"Garden-1.html\">Garden</a>", "<title>Tools - Acme</title>", "Quality goods, shipped fast" })
                Assert.Contains(part, tools1);
            // The drill belongs on the second Tools page, not the first.
            Assert.DoesNotContain("Drill", tools1);
            string tools2 = File.ReadAllText(Path.Combine(TempWeb, "Tools-2.html"));
            Assert.Contains("Drill $45.00", tools2);
            // The drill has no thumbnail, yet its page carries a tile image URL that the test
            // never sets.
            Assert.Contains("http://www.shop.example/images/tile.jpg", tools2);
            Assert.Contains("<h2>Rake</h2>", File.ReadAllText(Path.Combine(TempWeb, "I4-Rake.html")));
            Assert.Contains("Family run", File.ReadAllText(Path.Combine(TempWeb, "I4-Rake.html")));
            // Generating writes back to the plug-in's item list. The entry at 37 holds the page
            // file name, and the one at 38 starts with today's month, day and year, unpadded and
            // each followed by '/'.
            string[] drill = company.Plugin.getItemList().Cast<string[]>().Single(i => i[1] == "Drill");
            Assert.Equal("I3-Drill.html", drill[37]);
            Assert.StartsWith(DateTime.Now.Month + "/" + DateTime.Now.Day + "/" + DateTime.Now.Year + "/", drill[38]);
            window.Close();
        }

        [Fact]
        public void GenerateNewItemsGeneratesOnlyItemsWithoutPages()
        {
            Company company = Exported(FourItems);
            publishPage window = Open();
            GenerateAll(window);
            // Deleting the pages does not clear the record of them, so Generate New Items finds
            // nothing to write.
            Directory.Delete(TempWeb, true);
            Field<ToolStripMenuItem>(window, "generateNewItemsToolStripMenuItem").PerformClick();
            Assert.Empty(Generated());
            window.Close();

            // Appends a fifth item to the company file and exports again, so only that item lacks
            // a recorded page.
            File.WriteAllText(company.Path, File.ReadAllText(company.Path).Replace("</QBCompany>", Item("I5", "Shovel", "30.00", "Garden") + "</QBCompany>"));
            company.Plugin.exportItems("All Items", new ArrayList());
            window = Open();
            Field<ToolStripMenuItem>(window, "generateNewItemsToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "I5-Shovel.html" }, Generated());
            window.Close();
        }

        [Fact]
        public void PreviewAndTheExtraPageBoxes()
        {
            Exported(FourItems);
            publishPage window = Open();
            TreeView tree = Field<TreeView>(window, "trvPageTree");
            // Tree nodes are keyed without the .html extension; this selects the Rake's item page
            // under Garden-1.
            tree.SelectedNode = tree.Nodes[0].Nodes["Garden"].Nodes["Garden-1"].Nodes[0];
            Field<ToolStripMenuItem>(window, "previewInBrowserToolStripMenuItem").PerformClick();
            // Previewing writes the page to TempPage.html in the startup folder.
            string preview = File.ReadAllText(Path.Combine(Application.StartupPath, "TempPage.html"));
            Assert.Contains("<h2>Rake</h2>", preview);
            Assert.Contains("$0.90", preview);
            // Publishing the selected department page uses the department template.
            tree.SelectedNode = tree.Nodes[0].Nodes["Garden"].Nodes["Garden-1"];
            // The handler is private, so reflection calls it with a null sender.
            typeof(publishPage).GetMethod("btnPublishSelected_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(window, new object[] { null, EventArgs.Empty });
            Assert.Contains("<title>Garden - Acme</title>", File.ReadAllText(Path.Combine(TempWeb, "Garden-1.html")));
            // Nothing covers the page generation options.
            GroupBox options = Field<GroupBox>(window, "groupBox1");
            Assert.DoesNotContain(window.Controls.Cast<Control>(), c => c != options && c.Visible && c.Bounds.IntersectsWith(options.Bounds));

            // Each row names a checkbox, the key of the root child it adds and the file name that
            // child shows; unchecking the box removes the child again.
            foreach (string[] box in new[] { new[] { "chkAbout", "about", "About_Acme.html" }, new[] { "chkPrivacy", "privacy", "privacy_policy_Acme.html" }, new[] { "chkSitemap", "sitemap", "sitemap_Acme.html" } })
            {
                Field<CheckBox>(window, box[0]).Checked = true;
                Assert.Equal(box[2], tree.Nodes[0].Nodes[box[1]].Text);
                Field<CheckBox>(window, box[0]).Checked = false;
                Assert.Null(tree.Nodes[0].Nodes[box[1]]);
            }
            window.Close();
        }

        [Fact]
        public void UploadSendsEveryGeneratedPageByFtp()
        {
            int port = FreePort();
            string served = Path.Combine(Path.GetTempPath(), "ftp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(served);
            // Serves a fresh empty folder over FTP on a free port, with write access for one user;
            // the finally block kills the process.
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + served + " -u web -P upload") { UseShellExecute = false, RedirectStandardError = true });
            try
            {
                Exported(Item("I4", "Rake", "9.00", "Garden"));
                CriptedLocal.AppSettings["FTPURL"] = "ftp://127.0.0.1:" + port + "/";
                CriptedLocal.AppSettings["FTPUSER"] = "web";
                CriptedLocal.AppSettings["FTPpassword"] = "upload";
                publishPage window = Open();
                using (Dialogs boxes = Dialogs.CloseMessageBoxes())
                {
                    // Exported deleted TempWeb, so the first upload finds no pages; after
                    // generating, a blank FTP URL stops the second one. Both refusals come as
                    // message boxes, and nothing reaches the server.
                    Field<ToolStripButton>(window, "btnUploadPagesToWeb").PerformClick();
                    GenerateAll(window);
                    // Points the settings back at settings.xml before blanking the URL in it.
                    CriptedLocal.file = "settings.xml";
                    CriptedLocal.AppSettings["FTPURL"] = "";
                    Field<ToolStripButton>(window, "btnUploadPagesToWeb").PerformClick();
                    Assert.Equal(2, boxes.Seen.Count);
                    Assert.Contains("Error No Pages Found for upload", boxes.Seen[0]);
                    Assert.Contains("FTP settings missing FTP URL", boxes.Seen[1]);
                }
                window.Close();
                Assert.Empty(Directory.GetFiles(served));

                CriptedLocal.AppSettings["FTPURL"] = "ftp://127.0.0.1:" + port + "/";
                window = Open();
                Field<ToolStripButton>(window, "btnUploadPagesToWeb").PerformClick();
                // The upload finishes after the click returns, so the test waits for the status
                // label to read idle.
                Assert.True(WaitFor(() => Field<ToolStripStatusLabel>(window, "lblStatus").Text == "Current Task: Idle"));
                // Every generated file arrives under the same name, and the item page's contents
                // arrive unchanged.
                Assert.Equal(Generated(), Directory.GetFiles(served).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
                Assert.Equal(File.ReadAllText(Path.Combine(TempWeb, "I4-Rake.html")), File.ReadAllText(Path.Combine(served, "I4-Rake.html")));
                window.Close();
            }
            finally
            {
                server.Kill();
            }
        }
    }
}
