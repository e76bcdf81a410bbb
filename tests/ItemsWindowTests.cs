/*
 * Opens the Edit Product Details window through the plug-in, over company files built with
 * Company.Item, and drives it as a user would: reading and editing grid cells and pressing its
 * buttons and menu items. The tests then check the grid, the message boxes and the company file.
 * The window fills its grid after it is shown, so Open pumps messages until Save and Close is
 * enabled before any test touches it. Grid columns are reached by index: 0 name, 3 ListID, 6
 * export status, 7 thumbnail, 8 picture, 9 page, 10 full description, 11 weight and 12 tax field.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static Tests.Harness;

namespace Tests
{
    /// <summary>The Edit Product Details window, opened through the plug-in as the program opens it.</summary>
    public class ItemsWindowTests
    {
        /// <summary>
        /// Only the first item carries every web field; the third has no ExportToWebsite extension
        /// at all.
        /// </summary>
        private static Company ThreeItems(string thumb1, string thumb2, string thumb3)
        {
            return new Company(
                Company.Item("I1", "Hammer", "12.50", "ExportToWebsite", "Yes", "ThumbnailURL", thumb1, "ProductPictureURL", "http://shop/h.jpg",
                    "ProductPageURL", "http://shop/h.html", "FullDescription", "A hammer", "Weight", "2", "TaxField", "T") +
                Company.Item("I2", "Saw", "20.00", "ExportToWebsite", "No", "ThumbnailURL", thumb2, "FullDescription", "A saw") +
                Company.Item("I3", "Nail", "0.10", "ThumbnailURL", thumb3, "FullDescription", "A nail"));
        }

        internal static Form Open(Company company)
        {
            Form window = company.Plugin.getEditProductDetailsWindow(0, new ArrayList());
            window.Show();
            // WaitFor gives up after 30 seconds without failing, so a window that never finishes
            // loading shows up as failures in the test's own asserts.
            WaitFor(() => window.Controls["btnSaveAndClose"].Enabled, 30);
            return window;
        }

        internal static DataGridView Grid(Form window)
        {
            return (DataGridView)window.Controls["dataGridView1"];
        }

        private static string Row(DataGridView grid, int row)
        {
            // Joins the row's first 15 cells with '|', turning null cells into empty text so that
            // blank columns still keep their places.
            return string.Join("|", Enumerable.Range(0, 15).Select(c => Convert.ToString(grid.Rows[row].Cells[c].Value)));
        }

        [Fact]
        public void TheGridListsEachItemWithItsWebFields()
        {
            Form window = Open(ThreeItems("http://shop/h-t.jpg", "", ""));
            DataGridView grid = Grid(window);
            // The grid's extra empty row for new entries is counted in Rows, hence the minus one.
            Assert.Equal(3, grid.Rows.Count - 1);
            Assert.Equal("Hammer|||I1|||Yes|http://shop/h-t.jpg|http://shop/h.jpg|http://shop/h.html|A hammer|2|T||", Row(grid, 0));
            Assert.Equal("Saw|||I2|||No||||A saw||||", Row(grid, 1));
            Assert.True(window.Controls["btnTestImages"].Enabled);
            window.Close();
        }

        [Fact]
        public void SaveAllItemsWritesOnlyTheChangedFields()
        {
            Company company = ThreeItems("http://shop/h-t.jpg", "http://shop/s-t.jpg", "http://shop/n-t.jpg");
            Form window = Open(company);
            DataGridView grid = Grid(window);
            grid.Rows[0].Cells[7].Value = "http://shop/h-new.jpg";
            // Clearing a cell, not only changing one, counts as a change to save.
            grid.Rows[1].Cells[10].Value = "";
            ((Button)window.Controls["btnSaveAndClose"]).PerformClick();
            Assert.False(window.Visible);
            XmlDocument doc = company.Load();
            Func<string, string, string> ext = (id, name) =>
                doc.SelectSingleNode("//ItemInventoryRet[ListID='" + id + "']/DataExtRet[DataExtName='" + name + "']/DataExtValue")?.InnerText;
            Assert.Equal("http://shop/h-new.jpg", ext("I1", "ThumbnailURL"));
            Assert.Equal("A hammer", ext("I1", "FullDescription"));
            // A cleared field is removed from the item rather than kept with an empty value.
            Assert.Null(ext("I2", "FullDescription"));
            Assert.Equal("http://shop/s-t.jpg", ext("I2", "ThumbnailURL"));
            Assert.Equal("A nail", ext("I3", "FullDescription"));
            // The untouched third item keeps just its two extensions; no export status is written
            // for it.
            Assert.Equal(2, doc.SelectNodes("//ItemInventoryRet[ListID='I3']/DataExtRet").Count);
        }

        [Fact]
        public void TestImageUrlsReportsAndBlanksBrokenLinks()
        {
            // A throwaway HTTP server on a free port answers 200 only for /ok.jpg and 404 for
            // every other path.
            string site = "http://127.0.0.1:" + FreePort() + "/";
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(site);
                server.Start();
                new Thread(() =>
                {
                    while (server.IsListening)
                    {
                        HttpListenerContext context;
                        // GetContext throws once the listener is disposed, which ends the
                        // background thread.
                        try { context = server.GetContext(); } catch (Exception) { return; }
                        context.Response.StatusCode = context.Request.Url.AbsolutePath == "/ok.jpg" ? 200 : 404;
                        context.Response.Close();
                    }
                }) { IsBackground = true }.Start();
                // The second item's picture is missing on the server and the third item's
                // thumbnail is a relative path; both count as broken.
                Company company = new Company(
                    Company.Item("I1", "Hammer", "1", "ThumbnailURL", site + "ok.jpg", "ProductPictureURL", site + "ok.jpg") +
                    Company.Item("I2", "Saw", "1", "ThumbnailURL", site + "ok.jpg", "ProductPictureURL", site + "missing.jpg") +
                    Company.Item("I3", "Nail", "1", "ThumbnailURL", "images/n.jpg", "ProductPictureURL", site + "ok.jpg"));
                Form window = Open(company);
                DataGridView grid = Grid(window);
                using (Dialogs boxes = Dialogs.CloseMessageBoxes())
                {
                    ((Button)window.Controls["btnTestImages"]).PerformClick();
                    Assert.Contains("Found 2 broken image links found", Assert.Single(boxes.Seen));
                }
                // The report window stays open after the message box and lists each broken link by
                // ListID, URL and which of the two fields held it.
                Form report = Dialogs.OpenForms().Single(f => f.Text == "Broken Image Links");
                ListView links = report.Controls.OfType<ListView>().Single();
                Assert.Equal(new[] { "I2 " + site + "missing.jpg Picture", "I3 images/n.jpg Thumb" },
                    links.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text + " " + i.SubItems[2].Text));
                // Broken links are blanked in the grid, while working ones keep their value.
                Assert.Equal("", grid.Rows[1].Cells[8].Value);
                Assert.Equal("", grid.Rows[2].Cells[7].Value);
                Assert.Equal(site + "ok.jpg", grid.Rows[0].Cells[8].Value);
                report.Close();
                window.Close();
            }
        }

        [Fact]
        public void FindItemSelectsTheNextMatchingRow()
        {
            Form window = Open(ThreeItems("", "", ""));
            DataGridView grid = Grid(window);
            window.Controls["txtKeyword"].Text = "a";
            ((Button)window.Controls["btnSearch"]).PerformClick();
            // Each press selects the next matching row after the last one found.
            Assert.Equal(0, grid.SelectedRows[0].Index);
            ((Button)window.Controls["btnSearch"]).PerformClick();
            Assert.Equal(1, grid.SelectedRows[0].Index);
            window.Controls["txtKeyword"].Text = "nothing like it";
            using (Dialogs boxes = Dialogs.CloseMessageBoxes())
            {
                ((Button)window.Controls["btnSearch"]).PerformClick();
                Assert.Contains("No Matching Item Found", Assert.Single(boxes.Seen));
            }
            window.Close();
        }

        [Fact]
        public void ChangeExportStatusFlipsTheSelectedCells()
        {
            Form window = Open(ThreeItems("", "", ""));
            DataGridView grid = Grid(window);
            // Clearing the default selection first keeps other rows out of the change. The menu
            // item then flips each selected export cell, Yes to No and No to Yes.
            grid.ClearSelection();
            grid.Rows[0].Cells[6].Selected = true;
            grid.Rows[1].Cells[6].Selected = true;
            Field<ToolStripMenuItem>(window, "selectDeellectAllToolStripMenuItem").PerformClick();
            Assert.Equal("No", grid.Rows[0].Cells[6].Value);
            Assert.Equal("Yes", grid.Rows[1].Cells[6].Value);
            window.Close();
        }
    }
}
