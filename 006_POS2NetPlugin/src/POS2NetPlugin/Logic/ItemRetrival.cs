/*
 * Fetches the inventory item list through a POS item reader built from the given tools, filters
 * and export type, and always returns a non-null list to the caller.
 */
using System;
using System.Collections;
using System.Linq;

namespace POS2NetPlugin.Logic
{
    class ItemRetrival
    {
        public ArrayList retrieveItems(tools t, ArrayList exportFilters, int exportType, int retrieveType)
        {
            ArrayList itemlists = new ArrayList();
            Readers.POSItemReader p = new Readers.POSItemReader(t, exportFilters, exportType);
            
            itemlists = p.GetPOSInventoryItems(retrieveType);

            if (itemlists == null)
            {
                return new ArrayList();
            }
            else
            {
                // An empty list counts as a read failure: progress shows an error, the count is
                // logged and the processing flag is cleared before returning.
                if (itemlists.Count == 0)
                {
                    t.ShowProgress("\nError reading the Quickbooks inventory item list");

                    RalriLio.Logs.Log.Add("Itemlists count = " + itemlists.Count);

                    System.Configuration.CriptedLocal.proccessing = false;
                    return new ArrayList();
                }

                return itemlists;
            }
        }
    }
}
