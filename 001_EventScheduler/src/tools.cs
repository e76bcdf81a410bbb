/*
 * Collects the full paths of the .xml files in the Events folder beside the executable. The
 * scheduler loads one event file per entry.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace EventScheduler
{
    public static class tools
    {
        //Load the events from /Events directory.
        public static ArrayList loadEvents()
        {
            ArrayList fileEntries = new ArrayList();
            try
            {
                //Load files in the events directory.
                string[] fileEntriesArray;
                fileEntriesArray = Directory.GetFileSystemEntries(Application.StartupPath + "\\Events", "*.xml");
                foreach(string file in fileEntriesArray)
                    fileEntries.Add(file);
            }
            catch (Exception fileDoesNotExist)
            {
            	// A missing folder or any other failure is logged and returns an empty list, so no
            	// timers start.
            	RalriLio.Logs.Log.Add(fileDoesNotExist);
            }
            return fileEntries;
        }
        
        
    }
}
