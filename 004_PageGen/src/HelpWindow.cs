using System.Drawing;
using System.Windows.Forms;

namespace help
{
    /// <summary>The help window, shown beside the window that asks for it.</summary>
    public class HelpWindow : Form
    {
        public HelpWindow()
        {
            Text = "Help";
            StartPosition = FormStartPosition.Manual;
        }

        public void showMe(Point location, int width, int height)
        {
            Location = new Point(location.X + width, location.Y);
            Height = height;
            Show();
        }
    }
}
