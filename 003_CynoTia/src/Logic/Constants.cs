using System;
using System.Collections.Generic;

namespace CynoTia.Logic
{
    /// <summary>
    /// Setting keys and fixed names shared by the sync logic; the key strings must match what
    /// Program.Reset clears.
    /// </summary>
    class Constants
    {
        // GUID of the application
        internal const string CAPP_ID = "{E32333B4-EC34-4ff6-A36A-9071D2511FD9}";
        // name of the app
        internal const string CAPP_NAME = "LorriZo POS2Net";
        //version
        internal const int VERSION = 5;
        /// <summary>
        /// Settings key marking whether the first run has already happened.
        /// </summary>
        internal const string FRUNSTRING = "FRun1";
        //Last synched Invoice key
        internal const string LASTSYNCHEDINVOICEKEY = "invoiceLastID";
        //Shipping Item List ID
        internal const string SHIPPINGITEMLISTID = "shItemLID";
        //Handling Item List ID
        internal const string HANDLINGITEMLISTID = "hnItemLID";
        //Handling Item name
        internal const string HANDLINGITEM_NAME = "Handling Charge";
        //Cashier list id
        internal const string CASHIERLISTID = "chEmpLID";
        //Cashier name
        internal const string CASHIER_NAME = "LorriZo";
        //POS Version level
        internal const string POS_VERSION = "qbposver";
    }
}
