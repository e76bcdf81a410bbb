using System.Collections;

namespace POS2NetPlugin.Mappings
{
    /// <summary>
    /// Web IDs matched to QuickBooks IDs during one import.
    /// </summary>
    public static class Mapping
    {
        private static readonly Hashtable maps = new Hashtable();

        /// <summary>Forgets the matches of the import that ended.</summary>
        public static void ClearMaps()
        {
            maps.Clear();
        }
    }
}
