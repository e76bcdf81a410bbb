/*
 * Asks for the merchant password in a small form and returns it from getPassword, with "-1" as the
 * result for a cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelvaVex{
    public partial class passwordBox : Form{
        private Button btnOk;
        private Label label1;
        private PictureBox pictureBox1;
        private TextBox txtPassword;
        private Button btnCancel;
        /// <summary>
        /// Stays empty until OK or Cancel sets it, and getPassword keeps waiting while it is empty.
        /// </summary>
        private string password = "";
        private IContainer components = null;

        public passwordBox(){
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the form without blocking and processes events until a button sets password or the
        /// window is disposed. Closing with the title-bar button leaves password empty, which
        /// becomes "-1" just like Cancel.
        /// </summary>
        public string getPassword(){
            this.Show();
            do{
                Application.DoEvents();
            }
            while (this.password.Equals("") && !this.IsDisposed);
            if (this.password.Equals(""))
                this.password = "-1";
            return this.password;
        }

        private void btnOk_Click(object sender, EventArgs e){
            // An empty box keeps the form open and shows an error, so OK never returns an empty
            // password.
            if (this.txtPassword.Text == "")
                MessageBox.Show("Please enter your password then click OK", "ERROR", MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
            else{
                this.password = this.txtPassword.Text;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e){
            this.password = "-1";
            this.Close();
        }

    }
}
