/*
 * Declares an item with a name, a description, and a price and quantity held as doubles.
 */
using PluginManager;
using System.Windows.Forms;

namespace BusinessObjects
{
    public interface  IItem : IBaseObject
    {
        string ItemName { get; set; }
        string Description { get; set; }
        double Price { get; set; }
        double Quantity { get; set; }
    }

}
