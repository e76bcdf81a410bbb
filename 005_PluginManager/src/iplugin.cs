/*
 * Defines the contract a plugin type must meet so the host can drive it through reflection,
 * without compile-time knowledge of the plugin. The detection code loads each DLL, looks for a
 * public, non-abstract POS2NetPlugin.Plugin type that has an interface named IPlugin, creates an
 * instance and reads only pluginName from it. The members cover connection settings, item,
 * customer and invoice filters, item and customer export, invoice import, and forms the host can
 * display.
 */
using System.Collections;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml;
namespace PluginManager
{
	public interface IPlugin
	{
        //Variables to set and return details about the plugin

        //Plugin settings
        string settingsFile { get;}
        string acctAbrName { get;}

		//Info about the plugins 
        string serverName { get;set;}
        string companyDataName { get;set;}
        string posapplicationVersion { get;set;}
		string pluginName { get;}
		string version { get;}
        bool editProductButton { get; }


        //Item export types
        ArrayList itemExportTypes { get; set; }
		ArrayList getCompanyInfo();
        ArrayList editProductDetailsTypes { get; set; }


        //Plugin methods
		void databaseNonQuery(string query);
		void calculateAttributes();
		ArrayList getItemList();
		Hashtable getCustomItemFilters();
		Hashtable getCustomCustomerFilters();
		Hashtable getCustomInvoiceFilters();
		/// <summary>
		/// The host passes in its own status controls so the plugin can report into them.
		/// </summary>
		void setSatusBox(RichTextBox status);
		void setSatusBar(ProgressBar status);
		string exportCustomers();
		ArrayList exportItems(string exportType, ArrayList filters);
		bool importInvoices(XmlDocument invoices);

		/// <summary>
		/// Because of ref, the plugin may replace the host's GroupBox reference, not only fill the
		/// box it is given.
		/// </summary>
		void getConnectionSettings(ref GroupBox grp);
		bool saveSettings();
		bool loadSettings(ref GroupBox grp);
		bool testConnection();
		void initFirst();
		Form getEditProductDetailsWindow(int filterType, ArrayList filters);
		Form getFilterCreator(int type);
		Form getImageRenamer();

		Hashtable getFilterList(int filterList);
		bool testSettings();

        bool testForUpdate();

		Form getSetupWizard();

        Hashtable loadItemFilters();
		XmlDocument getDepartments();

		Hashtable getHashDepartments();
		object[] customField {get;set;}

        /// <summary>
        /// Untyped slots grouped by argument count: for zero to four object arguments there are two
        /// void methods and one that returns object.
        /// </summary>
        void method1();

        void method2();

        object method3();

        void method4(object obj);

        void method5(object obj);

        object method6(object obj);

        void method7(object obj, object obj2);

        void method8(object obj, object obj2);

        object method9(object obj, object obj2);

        void method10(object obj, object obj2, object obj3);

        void method11(object obj, object obj2, object obj3);

        object method12(object obj, object obj2, object obj3);

        void method13(object obj, object obj2, object obj3, object obj4);

        void method14(object obj, object obj2, object obj3, object obj4);

        object method15(object obj, object obj2, object obj3, object obj4);
    }
}
