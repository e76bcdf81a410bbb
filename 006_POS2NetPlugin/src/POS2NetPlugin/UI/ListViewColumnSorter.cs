namespace POS2NetPlugin.UI
{
    /// <summary>
    /// The Items window's sort state; the grid sorts its own columns.
    /// </summary>
    public class ListViewColumnSorter
    {
    }
}
