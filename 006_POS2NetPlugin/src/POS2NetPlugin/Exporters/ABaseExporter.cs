using System;
using System.Collections;
using RalriLio.XmlHelpers;

namespace POS2NetPlugin.Exporters
{
    /// <summary>
    /// Subclasses turn each object of the list into XML elements. The list is held by reference, so
    /// Dispose empties the caller's list as well.
    /// </summary>
    abstract public class ABaseExporter : IDisposable
    {
        // object list that will be exported to the XML that will
        // be sent to the web site
        ArrayList objectList;

        // constructor
        public ABaseExporter(ArrayList objectList)
        {
            this.objectList = objectList;
        }
        
        // based on information passed to the constructor, creates object list 
        // XML file that will be exported to the website
        public string GetExportXML()
        {

            // dynamic instance used to create the exported XML
            SmartXmlWalker walker = new SmartXmlWalker("data");

            // object list must contain something before we can start
            // create our XML
            if (objectList != null && objectList.Count > 0)
            {
                // for each object loaded in the objectList, we
                // will make a node in the XML that is exported 
                foreach (object obj in objectList)
                {
                    // walker is passed by ref, and the result is read from walker after the loop.
                    GetExportXMLForObject(ref walker, obj);
                }
            }
            // A null or empty list returns the walker's document with no object nodes added.
            return walker.document.OuterXml;
        }

        // implmentation depends on the specific exporter
        // the are exported (DO NOT USE ATTRIBUTES TO EXPORT
        // OBJECT data, all elements are elements)
        abstract protected void GetExportXMLForObject(ref SmartXmlWalker waler, object toBeProcessed);

        public void Dispose()
        {
            // just to be sure that we clear our
            // resources
            if (objectList != null)
            {
                // Clears the same list instance the constructor received.
                this.objectList.Clear();
                this.objectList = null;
            }
        }
    }
}
