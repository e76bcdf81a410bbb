using System.Windows.Forms;

namespace PageGen
{
    /// <summary>The Edit Template window the page generator opens.</summary>
    public class EditTemplate : Form
    {
        public EditTemplate()
        {
            Text = "Edit Template";
        }
    }
}
