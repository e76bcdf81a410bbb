using System.Windows.Forms;

namespace POS2NetPlugin.UI
{
    /// <summary>
    /// The image renamer window the host asks for; this plug-in renames no images.
    /// </summary>
    public class imageSetup : Form
    {
        public imageSetup()
        {
            this.Text = "Image Setup";
        }
    }
}
