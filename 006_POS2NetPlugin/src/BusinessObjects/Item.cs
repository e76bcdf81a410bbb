/*
 * Carries one inventory item: its sale fields, account and tax names, web-related values kept as
 * strings, and a Hashtable of extra named fields. The constructor sets nearly every string field
 * to "", IsActive to true and Action to ActionType.None. Most properties store and return values
 * as given, with four exceptions. Description passes through BusinessUtils.TruncString with a
 * limit of 4095 on read. ALU and UPC turn null into "". EditSequence keeps nothing. Extra fields
 * reach the table through AdditionalFields or the string indexer, and the indexer creates the
 * table on its first write.
 */
using System;
using POSHelpers;

namespace BusinessObjects
{
    public class Item : IItem, IBaseObject
    {
        /// <summary>
        /// name backs ItemName. Name, by contrast, always returns "Item" and never reads this
        /// field.
        /// </summary>
        string name;
        string description;
        double price;
        double quantity;
        string id;
        string qbID;
        ActionType action;
        string upc;
        string alu;
        string attribute;
        string size;
        /// <summary>
        /// departmentName and additionalFields are the only fields the constructor leaves unset.
        /// DepartmentName and AdditionalFields can therefore read as null until something is
        /// assigned or the indexer is written.
        /// </summary>
        string departmentName;
        System.Collections.Hashtable additionalFields;
        #region New Variables
        string fullName;
        string incomeAccountName;
        string purchaseDescription;
        /// <summary>
        /// Prices, quantities, times and weight in this group are strings, so they carry whatever
        /// text the source gave, without parsing.
        /// </summary>
        string purchasePrice;
        string preferedVendorName;
        string cogsAccountName;
        string assetAccountName;
        string reorderPoint;
        string quantityOnOrder;
        string quantityOnSalesOrder;
        string foreignPrice;
        string salesTaxCode;
        string taxCodeForSale;
        string taxCodeForPurchase;
        bool isActive;
        string timeCreated;
        string timeModified;
        string thumbNailURL;
        string productPageURL;
        string weight;
        string taxField;
        string fullDescription;
        string productPictureURL;
        string exportToWebSite;
        #endregion
        #region New Variables
        public string DepartmentName
        {
            get { return departmentName; }
            set { departmentName = value; }
        }
        /// <summary>
        /// Returns the table itself, so changes a caller makes to it are this item's extra fields.
        /// Assigning null empties them: the indexer getter then returns "" and the indexer setter
        /// builds a new table.
        /// </summary>
        public System.Collections.Hashtable AdditionalFields
        {
            get { return additionalFields; }
            set { additionalFields = value; }
        }
        public int AdditionalFieldCount
        {
            get
            {
                // A null table makes Count throw a NullReferenceException, which the catch turns
                // into 0. Any other exception also reads as 0.
                try
                {
                    return additionalFields.Count;
                }
                catch
                {
                    return 0;
                }
            }
        }
        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }
        public string IncomeAccountName
        {
            get { return incomeAccountName; }
            set { incomeAccountName = value; }
        }
        public string PurchaseDescription
        {
            get { return purchaseDescription; }
            set { purchaseDescription = value; }
        }
        public string PurchasePrice
        {
            get { return purchasePrice; }
            set { purchasePrice = value; }
        }
        public string PreferedVendorName
        {
            get { return preferedVendorName; }
            set { preferedVendorName = value; }
        }
        public string CogsAccountName
        {
            get { return cogsAccountName; }
            set { cogsAccountName = value; }
        }
        public string AssetAccountName
        {
            get { return assetAccountName; }
            set { assetAccountName = value; }
        }
        public string ReorderPoint
        {
            get { return reorderPoint; }
            set { reorderPoint = value; }
        }
        public string QuantityOnOrder
        {
            get { return quantityOnOrder; }
            set { quantityOnOrder = value; }
        }
        public string QuantityOnSalesOrder
        {
            get { return quantityOnSalesOrder; }
            set { quantityOnSalesOrder = value; }
        }
        public string ForeignPrice
        {
            get { return foreignPrice; }
            set { foreignPrice = value; }
        }
        public string SalesTaxCode
        {
            get { return salesTaxCode; }
            set { salesTaxCode = value; }
        }
        public string TaxCodeForSale
        {
            get { return taxCodeForSale; }
            set { taxCodeForSale = value; }
        }
        public string TaxCodeForPurchase
        {
            get { return taxCodeForPurchase; }
            set { taxCodeForPurchase = value; }
        }
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }
        public string TimeCreated
        {
            get { return timeCreated; }
            set { timeCreated = value; }
        }
        public string TimeModified
        {
            get { return timeModified; }
            set { timeModified = value; }
        }
        public string ThumbNailURL
        {
            get { return thumbNailURL; }
            set { thumbNailURL = value; }
        }
        public string ProductPageURL
        {
            get { return productPageURL; }
            set { productPageURL = value; }
        }
        public string Weight
        {
            get { return weight; }
            set { weight = value; }
        }
        public string TaxField
        {
            get { return taxField; }
            set { taxField = value; }
        }
        public string FullDescription
        {
            get { return fullDescription; }
            set { fullDescription = value; }
        }
        public string ProductPictureURL
        {
            get { return productPictureURL; }
            set { productPictureURL = value; }
        }
        public string ExportToWebSite
        {
            get { return exportToWebSite; }
            set { exportToWebSite = value; }
        }
        #endregion
        public string ALU
        {
            get { return alu != null ? alu : ""; }
            // The value is stored as given. A null passed in still reads back as "" because of the
            // getter above.
            set { alu = null; alu = value; }
        }
        public string UPC
        {
            get { return upc != null ? upc : ""; }
            set { upc = null; upc = value; }
        }
        public string Attribute
        {
            get { return attribute; }
            set { attribute = value; }
        }
        public string Size
        {
            get { return size; }
            set { size = value; }
        }
        public Item()
        {
            name = "";
            fullName = "";
            incomeAccountName = "";
            purchaseDescription = "";
            purchasePrice = "";
            preferedVendorName = "";
            cogsAccountName = "";
            assetAccountName = "";
            reorderPoint = "";
            quantityOnOrder = "";
            quantityOnSalesOrder = "";
            foreignPrice = "";
            salesTaxCode = "";
            taxCodeForPurchase = "";
            taxCodeForSale = "";
            isActive = true;
            timeCreated = "";
            // Assigned through the property instead of the field, which has the same effect
            // because the setter only stores the value.
            TimeModified = "";
            thumbNailURL = "";
            productPageURL = "";
            weight = "";
            taxField = "";
            fullDescription = "";
            productPictureURL = "";
            exportToWebSite = "";
            description = "";
            price = 0;
            quantity = 0;
            id = "";
            qbID = "";
            // ALU and UPC start as "", the same value their getters return for null.
            alu = "";
            upc = "";
            attribute = "";
            size = "";
            // Action is set explicitly to ActionType.None rather than left at the enum's default
            // value.
            action = ActionType.None;
        }
        #region IItem Members
        public string ItemName
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            // The full text stays in description. Only readers get it passed through TruncString
            // with a limit of 4095.
            get { return BusinessUtils.TruncString(description, 4095); }
            set { description = value; }
        }

        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        public double Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        #endregion

        #region IBaseObject Members

        public string Name
        {
            // A fixed type name with no backing field, so it cannot be changed per instance.
            get { return "Item"; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string EditSequence
        {
            // The item keeps no edit sequence: the setter discards what is written and every read
            // gives "".
            get { return ""; }
            set { }
        }

        public string QBID
        {
            get
            {
                return qbID;
            }
            set
            {
                qbID = value;
            }
        }

        public ActionType Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// An indexer is named Item by default, and a member may not share the name of its
        /// enclosing type. This attribute names it MyItem instead; C# callers still write
        /// item["key"].
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("MyItem")]
        public string this[string additionalField]
        {
            get
            {
                // A key that was never set yields null from the Hashtable, which is cast and
                // passed to BusinessUtils.NormalizeString. A null table gives "" without that
                // call.
                if (additionalFields != null) return BusinessUtils.NormalizeString((string)additionalFields[additionalField]);
                else return "";
            }
            set
            {
                // Writing through the indexer creates the table when the constructor left it null.
                // Until the first such write, AdditionalFieldCount reads 0.
                if (additionalFields == null) additionalFields = new System.Collections.Hashtable();
                additionalFields[additionalField] = value;
            }
        }
        #endregion
    }
}
