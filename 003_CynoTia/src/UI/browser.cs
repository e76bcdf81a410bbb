using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CynoTia.UI
{
	/// <summary>
	/// Form that shows a web page, optionally after visiting a login page.
	/// </summary>
	public class browser : System.Windows.Forms.Form
	{
		private System.Windows.Forms.WebBrowser webBrowser;

		private string login;
		private string url;
		private string title;
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(browser));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(750, 569);
            this.webBrowser.TabIndex = 0;
            // 
            // browser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 569);
            this.Controls.Add(this.webBrowser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "browser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.browser_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;

        private bool loginRequired = false;

		public browser()
		{
			InitializeComponent();			
		}

		public string Title {
			set	{title = value;}
		}

		public bool LoginRequired {
			set	{loginRequired = value;}
		}

		public string LOGIN {
			set {login = value;}
		}

		public string URL {
			set {url = value;}
		}

		private void browser_Load(object sender, System.EventArgs e)
		{
			this.Text = title;
			Application.DoEvents();

			// The login page is loaded with the form hidden and the loop pumps messages until
			// IsBusy clears, so its session cookies exist before the target page is requested.
			if (loginRequired) {
				this.Hide();
				webBrowser.Navigate(login);
				bool busy=false;
				do {
					Application.DoEvents();
					busy = webBrowser.IsBusy;
				} while (busy);
				this.Show();
			}

			// The target page is always loaded, whether or not a login page was visited first.
			webBrowser.Navigate(url);
		}
	}
}
