using System.Net;
using System.IO;

namespace POS2NetPlugin.UI
{
    public class previewWindow : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox picPreview;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPreview = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // picPreview
            // 
            this.picPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPreview.Location = new System.Drawing.Point(0, 0);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(253, 212);
            this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPreview.TabIndex = 0;
            this.picPreview.TabStop = false;
            // 
            // previewWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 212);
            this.Controls.Add(this.picPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "previewWindow";
            this.ShowInTaskbar = false;
            this.Text = "previewWindow";
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public previewWindow()
        {
            InitializeComponent();
        }

        public void previewImage(string url)
        {
            try
            {
                if (url.StartsWith("http"))
                {

                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    System.IO.Stream READER = response.GetResponseStream();
                    // A copy of the picture outlives the response, which is then closed.
                    picPreview.Image = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(READER));
                    response.Close();
                }
                else if (url.Contains(":\\"))
                {
                    picPreview.Image = System.Drawing.Image.FromFile(url);
                }
            }
            catch (WebException)
            {
                picPreview.Image = picPreview.ErrorImage;
            }
            
        }
    }
}
