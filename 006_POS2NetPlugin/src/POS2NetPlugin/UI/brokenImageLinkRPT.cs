/*
 * Only displays what its public methods are given and keeps no other state: the bar's range,
 * one-step advances, the status text and one list row per broken link.
 */
using System.Drawing;
using System.Windows.Forms;

namespace POS2NetPlugin.UI
{
    /// <summary>
    /// Shows the progress and status of the image URL test and lists each broken link with its
    /// item number, URL and kind.
    /// </summary>
    public class brokenImageLinkRPT : Form
    {
        private Label lblStatus = new Label();
        private ProgressBar progress = new ProgressBar();
        private ListView lstLinks = new ListView();

        public brokenImageLinkRPT()
        {
            this.Text = "Broken Image Links";
            this.ClientSize = new Size(520, 300);
            lblStatus.SetBounds(10, 10, 500, 20);
            progress.SetBounds(10, 35, 500, 20);
            // Step is 1, so each incrimentProgress advances by one; with Minimum left at 0 and
            // setMaxProgress(N), N calls fill the bar and further calls stop at N.
            progress.Step = 1;
            lstLinks.SetBounds(10, 65, 500, 225);
            lstLinks.View = View.Details;
            lstLinks.Columns.Add("Item #", 80);
            lstLinks.Columns.Add("URL", 340);
            lstLinks.Columns.Add("Type", 70);
            this.Controls.AddRange(new Control[] { lblStatus, progress, lstLinks });
        }

        public void setMaxProgress(int max)
        {
            progress.Maximum = max;
        }

        public void incrimentProgress()
        {
            progress.PerformStep();
        }

        public void setStatus(string status)
        {
            lblStatus.Text = status;
        }

        public void addBrokenLink(string itemNumber, string url, string type)
        {
            // The three strings fill the Item #, URL and Type columns in that order.
            lstLinks.Items.Add(new ListViewItem(new[] { itemNumber, url, type }));
        }
    }
}
