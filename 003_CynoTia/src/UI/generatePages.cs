/*
 * Drives a window that publishes static store pages through web requests built from settings read
 * via CriptedLocal. The constructor fills the category list from the loaded plugin, and the Load
 * Product List button fills the product list and keeps the raw rows in itemList, whose order the
 * product lookup later relies on. Preview buttons hand a catalog URL to Process.Start, edit
 * buttons open a browser window that logs in first, and the Generate button chooses one of three
 * publish paths from the radio buttons. Every handler that reads settings first points
 * CriptedLocal.file at settings.xml.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Configuration;
using CynoTia;
using CynoTia.Tools;
using Microsoft.Win32;
namespace CynoTia.UI {
    public partial class generatePages : Form {
        /// <summary>
        /// Maps a SelectedIndex of the template box to a page name. The -1 key means a preview with
        /// no selected item, such as typed text, still resolves to CATALOGS0.
        /// </summary>
        Hashtable templates = new System.Collections.Hashtable();
        /// <summary>
        /// Replaced in the constructor by the plugin's table, and only its values are shown to the
        /// user.
        /// </summary>
        Hashtable departments = new System.Collections.Hashtable();
        /// <summary>
        /// Rows from the plugin, each cast to a string array. Entry n belongs to entry n of the
        /// product box, since both are filled in one pass.
        /// </summary>
        ArrayList itemList = new ArrayList();
        public generatePages() {
            InitializeComponent();

            templates.Add(-1, "CATALOGS0");
            templates.Add(0, "CATALOGS0");
            templates.Add(1, "CATALOGS1");

            // Items are added in the hashtable's enumeration order, which Hashtable does not tie
            // to insertion order, so which category shows first is not fixed.
            departments = PluginManager.pluginManager.loadedPlugin.getHashDepartments();
            foreach (DictionaryEntry de in departments)
            {
                cmbCategory.Items.Add(de.Value);
            }
            // With no departments the box stays empty, and generating a category then stops at its
            // empty-text check.
            if(cmbCategory.Items.Count>0) cmbCategory.Text = cmbCategory.Items[0].ToString();
        }

        private void label3_Click(object sender, EventArgs e) {

        }
        private void btnCatalogExample_Click(object sender, EventArgs e) {
            CriptedLocal.file = "settings.xml";
            // Goes by index through templates rather than by the box text, so a typed name that
            // matches no item previews CATALOGS0.
            System.Diagnostics.Process.Start(CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/catalog.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&page=" + templates[cmbTemplate.SelectedIndex].ToString());
        }

        private void btnCatalogEdit_Click(object sender, EventArgs e) {
            
            browser form = new browser();
            form.LoginRequired = true;
            CriptedLocal.file = "settings.xml";
            form.LOGIN = CriptedLocal.AppSettings["loginURL"] + "?page=menu&nccust=" + CriptedLocal.AppSettings["userName"] + "&password=" + CriptedLocal.AppSettings["password"];
            // Unlike the preview, the box text goes straight into pagenum, so a typed template
            // name is sent exactly as typed.
            form.URL = CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/configure_adv.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&pagesection=edittemplate&pagenum=" + cmbTemplate.Text;
            form.Title = "Edit " + cmbTemplate.Text + " Template";
            form.Show();
        }

        private void btnEIndex_Click(object sender, EventArgs e) {
            browser form = new browser();
            form.LoginRequired = true;
            // An empty selection is filled in on the box itself, so the choice stays visible for
            // later clicks. The index then becomes the page suffix, for example 1 gives HOMES1.
            if (cmbTemplate.SelectedIndex == -1) cmbTemplate.SelectedIndex = 1;
            CriptedLocal.file = "settings.xml";
            form.LOGIN = CriptedLocal.AppSettings["loginURL"] + "?page=menu&nccust=" + CriptedLocal.AppSettings["userName"] + "&password=" + CriptedLocal.AppSettings["password"];
            form.URL = CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/configure_adv.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&pagesection=edittemplate&pagenum=HOMES" + cmbTemplate.SelectedIndex;
            form.Title = "Edit Index " + cmbTemplate.Text + " Template";
            form.Show();
        }

        private void btnEAbout_Click(object sender, EventArgs e) {
            browser form = new browser();
            form.LoginRequired = true;
            // Falls back to index 0, so with nothing selected the page edited is ABOUTS0.
            if (cmbTemplate.SelectedIndex == -1) cmbTemplate.SelectedIndex = 0;
            CriptedLocal.file = "settings.xml";
            form.LOGIN = CriptedLocal.AppSettings["loginURL"] + "?page=menu&nccust=" + CriptedLocal.AppSettings["userName"] + "&password=" + CriptedLocal.AppSettings["password"];
            form.URL = CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/configure_adv.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&pagesection=edittemplate&pagenum=ABOUTS" + cmbTemplate.SelectedIndex;
            form.Title = "Edit About Page Template Style " + cmbTemplate.SelectedIndex;
            form.Show();
        }

        private void btnETemp_Click(object sender, EventArgs e) {
            browser form = new browser();
            form.LoginRequired = true;
            if (cmbTemplate.SelectedIndex == -1) cmbTemplate.SelectedIndex = 0;
            CriptedLocal.file = "settings.xml";
            form.LOGIN = CriptedLocal.AppSettings["loginURL"] + "?page=menu&nccust=" + CriptedLocal.AppSettings["userName"] + "&password=" + CriptedLocal.AppSettings["password"];
            form.URL = CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/configure_adv.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&pagesection=edittemplate&pagenum=PRIVACYS" + cmbTemplate.SelectedIndex;
            form.Title = "Edit Template Privacy Policy" + cmbTemplate.SelectedIndex;
            form.Show();
        }

        private void btnESitemap_Click(object sender, EventArgs e) {
            browser form = new browser();
            form.LoginRequired = true;
            if (cmbTemplate.SelectedIndex == -1) cmbTemplate.SelectedIndex = 0;
            CriptedLocal.file = "settings.xml";
            form.LOGIN = CriptedLocal.AppSettings["loginURL"] + "?page=menu&nccust=" + CriptedLocal.AppSettings["userName"] + "&password=" + CriptedLocal.AppSettings["password"];
            form.URL = CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/configure_adv.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&pagesection=edittemplate&pagenum=SITEMAPS" + cmbTemplate.SelectedIndex;
            form.Title = "Edit SiteMap Template Style " + cmbTemplate.SelectedIndex;
            form.Show();
        }

        private void btnPIndex_Click(object sender, EventArgs e) {
            CriptedLocal.file = "settings.xml";
            // With nothing selected the previews fall back to the same templates as the editors.
            if (cmbTemplate.SelectedIndex == -1) cmbTemplate.SelectedIndex = 1;
            System.Diagnostics.Process.Start(CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/catalog.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&page=HOMES" + cmbTemplate.SelectedIndex);
        }

        private void btnPAbout_Click(object sender, EventArgs e) {
            CriptedLocal.file = "settings.xml";
            if (cmbTemplate.SelectedIndex == -1) cmbTemplate.SelectedIndex = 0;
            System.Diagnostics.Process.Start(CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/catalog.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&page=ABOUTS" + cmbTemplate.SelectedIndex);
        }

        private void btnPPriv_Click(object sender, EventArgs e) {
            CriptedLocal.file = "settings.xml";
            if (cmbTemplate.SelectedIndex == -1) cmbTemplate.SelectedIndex = 0;
            System.Diagnostics.Process.Start(CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/catalog.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&page=PRIVACYS" + cmbTemplate.SelectedIndex);
        }

        private void btnPSiteMap_Click(object sender, EventArgs e) {
            CriptedLocal.file = "settings.xml";
            if (cmbTemplate.SelectedIndex == -1) cmbTemplate.SelectedIndex = 0;
            System.Diagnostics.Process.Start(CriptedLocal.AppSettings["cartURL"] + "/dwos-bin/catalog.pl?nccust=" + CriptedLocal.AppSettings["userName"] + "&page=SITEMAPS" + cmbTemplate.SelectedIndex);
        }

        private void btnGetProducts_Click(object sender, EventArgs e) {
            // Replaces itemList wholesale and rebuilds the box in the same order, which keeps the
            // two index-aligned for generateSpecProd.
            itemList = PluginManager.pluginManager.loadedPlugin.getItemList();
            cmbProductName.Items.Clear();
            foreach (string[] item in itemList) {
                // The label is element 8, a comma, then element 1. For example, a row with "Mug"
                // at 1 and "A12" at 8 shows as "A12, Mug".
                cmbProductName.Items.Add(item[8] + ", " + item[1]);
            }
            if (cmbProductName.Items.Count > 0) cmbProductName.Text = cmbProductName.Items[0].ToString();
        }

        private void btnGenerateAll_Click(object sender, EventArgs e) {
            // The three radio buttons share groupBox2, so Windows Forms keeps at most one checked
            // and at most one path runs. radPublishAll starts checked.
            if (radPublishAll.Checked) {
                generateAll();
            }
            if (radPublishSpecCat.Checked) {
                generateSpecCat();
            }
            if (radPublishSpecPage.Checked) {
                generateSpecProd();
            }
        }

        private void generateSpecCat() {
            // Both checks stop before any window opens and show an error box instead.
            if (cmbCategory.Text == "") {
                MessageBox.Show("Error: Please select a Category page to generate.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (cmbTemplate.Text == "") {
                MessageBox.Show("Error: Please select a Template page to generate.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            browser form = new browser();
            form.Title = "Generating " + cmbCategory.Text + " Page, This may take a while...";
            // The scheduler may have selected an event file since the window opened.
            CriptedLocal.file = "settings.xml";
            // The category is passed through Uri.EscapeDataString so spaces or ampersands in its
            // name stay one query value. getParam's options are appended at the end.
            form.URL = CriptedLocal.AppSettings["generateURL"] + "?nccust=" + CriptedLocal.AppSettings["userName"] + "&columns=3&limit=9&skip=0&auth=YES&type=catalog&page=" + cmbTemplate.Text + "&Category=" + Uri.EscapeDataString(cmbCategory.Text) + "" + getParam();
            form.Show();
        }
        private void generateSpecProd() {
            if (cmbProductName.Text == "") {
                MessageBox.Show("Error: Please select a Product page to generate.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (cmbTemplate.Text == "") {
                MessageBox.Show("Error: Please select a Template page to generate.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The text after "CATALOGS" is read as a number where it is one; any other template
            // name is sent as it is.
            int templateNumber;
            int.TryParse(System.Text.RegularExpressions.Regex.Match(cmbTemplate.Text, @"CATALOGS(.*)").Groups[1].Value, out templateNumber);
            // The product is the loaded list's entry whose text matches the box, picked or typed.
            int productIndex = cmbProductName.FindStringExact(cmbProductName.Text);
            // This is -1 when the list was never loaded or the text was edited to something not in
            // it.
            if (productIndex == -1) {
                MessageBox.Show("Error: Please select a Product page to generate.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Cast back by the same index. With two rows of identical label, FindStringExact
            // returns the first, so the first row wins.
            string[] selectedItem = (string[])itemList[productIndex];
            // Element 33 supplies the category and element 8 the code, the same element that
            // starts the box label.
            string cat = selectedItem[33];
            string code = selectedItem[8];

            browser form = new browser();
            CriptedLocal.file = "settings.xml";
            // type=dynamic with Code targets a single product, where the category path uses
            // type=catalog. The checkbox options follow through getParam as well.
            string URL = CriptedLocal.AppSettings["generateURL"] + "?nccust=" + CriptedLocal.AppSettings["userName"] + "&columns=3&limit=9&skip=0&auth=YES&type=dynamic&page=" + cmbTemplate.Text + "&Code=" + code + "&Category=" + Uri.EscapeDataString(cat) + "" + getParam();
            form.Title = "Generating " + cmbProductName.Text + " Product Page, This may take a while...";
            form.URL = URL;
            form.Show();
        }

        private string getParam() {
            string paramRet = string.Empty;
            // The index option is added when its box is checked, while the other three add a "no"
            // only when unchecked. With all four checked, as the designer sets them, the result is
            // "&genRoot=yes&home=gen". With all unchecked it is "&about=no&privacy=no&sitemap=no".
            if (chkIndex.Checked) paramRet += "&genRoot=yes&home=gen";
            if (chkAbout.Checked==false) paramRet += "&about=no";
            if (chkPrivacy.Checked==false) paramRet += "&privacy=no";
            if (chkSitemap.Checked==false) paramRet += "&sitemap=no";
            return paramRet;
        }

        private void generateAll() {
            if (cmbTemplate.Text == "") {
                MessageBox.Show("Error: Please select a Template page to generate.", "LorriZo POS2Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CriptedLocal.file = "settings.xml";
            // Unlike the other two paths, this one sends type=publish through
            // staticTools.requestPage without opening a browser window. The URL carries neither
            // the template nor getParam's options.
            staticTools.requestPage(CriptedLocal.AppSettings["generateURL"] + "?nccust=" + CriptedLocal.AppSettings["userName"] + "&type=publish&auth=YES");
        }

        private void generateAllPagesToolStripMenuItem_Click(object sender, EventArgs e) {
            // The menu item sits under a drop-down that the designer disables, so this handler is
            // reachable only once that drop-down is enabled.
            generateAll();
        }
    }
}
