/*
 * Holds one customer record: contact, account and QB-side values in private fields behind get/set
 * properties, two addresses, and a table of extra named fields. The getters prefixed QB for name,
 * company, phone, email and notes pass the stored text through BusinessUtils.TruncString with a
 * fixed limit on every read. Their setters keep the full value, so changing a limit only changes
 * what later readers see. All other properties return their field as stored, Name always reports
 * "Customer", and extra fields are read and written through the string indexer.
 */
using System;
using System.Collections;
using POSHelpers;

namespace BusinessObjects
{
    /// <summary>
    /// No property depends on another. ID, QBID, EditSequence and Action are stored as given, with
    /// no checks.
    /// </summary>
    public class Customer : ICustomer, IBaseObject
    {
        /// <summary>
        /// The constructor never assigns action, so it starts at the default value of ActionType.
        /// </summary>
        private ActionType action;
        /// <summary>
        /// Both addresses stay null until assigned, so readers of ShipAddress and BillAddress must
        /// allow for null.
        /// </summary>
        private Address shipAddress;
        private Address billAddress;
        /// <summary>
        /// With no initializer, lastSale and creationTime read as DateTime.MinValue until they are
        /// set.
        /// </summary>
        DateTime lastSale;
        DateTime creationTime;


        /// <summary>
        /// Backs Name, which has no setter, so every instance reports "Customer".
        /// </summary>
        private string objName = "Customer";
        private string firstName = "";
        private string lastName = "";
        private string id = "";
        private string company = "";
        private string phone = "";
        private string phone2 = "";
        private string altPhone = "";
        private string email = "";
        private string accountNumber = "";
        private string notes = "";
        private string editSequence = "";
        private string qbId = "";
        /// <summary>
        /// Keys are the field names passed to the indexer. Setting a key that already exists
        /// replaces its value instead of adding a second entry.
        /// </summary>
        private Hashtable addidtionalFields = null;

        private string fullName = "";
        private string isAcceptingChecks = "";
        private string isUsingWithQB = "";
        private string priceLevelNumber = "";
        private string salutation = "";
        private string storeExchangeStatus = "";
        private string taxCategory = "";
        /// <summary>
        /// Balance, limit and discount start at 0 and are stored as double exactly as assigned,
        /// with no rounding.
        /// </summary>
        private Double accountBallance = 0;
        private Double accountLimit = 0;
        private Double discountPercent = 0;
        private string discType = "";

        public Customer()
        {
            // Each instance gets its own table, so extra fields set on one customer never show up
            // on another.
            addidtionalFields = new Hashtable();//create a new field each time
        }

        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }

        }

        public string EditSequence
        {
            get
            {
                return editSequence;
            }
            set
            {
                editSequence = value;
            }
        }
        public string QBID
        {
            get
            {
                return qbId;
            }
            set
            {
                qbId = value;
            }
        }

        public ActionType Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        public string Name
        {
            get
            {
                return objName;
            }
        }
        /// <summary>
        /// Reading a key that was never stored casts the Hashtable's null to string and hands it to
        /// BusinessUtils.NormalizeString. If the table itself is null, the getter returns ""
        /// without that call.
        /// </summary>
        public string this[string addtionalField]
        {
            get
            {
                if (addidtionalFields != null) return BusinessUtils.NormalizeString((string)addidtionalFields[addtionalField]);
                return "";
            }

            set
            {
                // The table is rebuilt here if it is null, so the first write after the table was
                // lost still succeeds.
                if (addidtionalFields == null) addidtionalFields = new System.Collections.Hashtable();
                addidtionalFields[addtionalField] = value;
            }
        }

        #region ICustomer Members

        /// <summary>
        /// Only the getter applies the limit of 30 through TruncString. firstName keeps the full
        /// text, so nothing is lost if the limit is later changed.
        /// </summary>
        public string QBFirstName
        {
            get
            {
                return BusinessUtils.TruncString(firstName, 30);
            }
            set
            {
                firstName = value;
            }
        }

        public string QBLastName
        {
            get
            {
                return BusinessUtils.TruncString(lastName, 30);
            }
            set
            {
                lastName = value;
            }
        }

        /// <summary>
        /// The limits passed on read are 41 for company, 40 for each phone, 99 for email and 245
        /// for notes. The stored values stay whole.
        /// </summary>
        public string QBCompanyName
        {
            get
            {
                return BusinessUtils.TruncString(company, 41);
            }
            set
            {
                company = value;
            }
        }

        public string QBPhone
        {
            get
            {
                return BusinessUtils.TruncString(phone, 40);
            }
            set
            {
                phone = value;
            }
        }

        public string QBPhone2
        {
            get
            {
                return BusinessUtils.TruncString(phone2, 40);
            }
            set
            {
                phone2 = value;
            }
        }
        public string QBAltPhone
        {
            get
            {
                return BusinessUtils.TruncString(altPhone, 40);
            }
            set
            {
                altPhone = value;
            }
        }

        public string QBEmail
        {
            get
            {
                return BusinessUtils.TruncString(email, 99);
            }
            set
            {
                email = value;
            }
        }

        public string QBNotes
        {
            get
            {
                return BusinessUtils.TruncString(notes, 245);
            }
            set
            {
                notes = value;
            }
        }

        public Address ShipAddress
        {
            get
            {
                return shipAddress;
            }
            set
            {
                shipAddress = value;
            }
        }

        public Address BillAddress
        {
            get
            {
                return billAddress;
            }
            set
            {
                billAddress = value;
            }
        }

        #endregion

        /// <summary>
        /// From here on the getters return their fields unchanged, with no truncation, so any
        /// length limit is up to the caller.
        /// </summary>
        public string QBFullName
        {
            get
            {
                return fullName;
            }
            set
            {
                fullName = value;
            }
        }

        public string QBIsAcceptingChecks
        {
            get
            {
                return isAcceptingChecks;
            }
            set
            {
                isAcceptingChecks = value;
            }
        }

        public string QBIsUsingWithQB
        {
            get
            {
                return isUsingWithQB;
            }
            set
            {
                isUsingWithQB = value;
            }
        }

        /// <summary>
        /// Reads as DateTime.MinValue until set, because the backing field has no initializer.
        /// </summary>
        public DateTime QBLastSale
        {
            get
            {
                return lastSale;
            }
            set
            {
                lastSale = value;
            }
        }

        public string QBPriceLevelNumber
        {
            get
            {
                return priceLevelNumber;
            }
            set
            {
                priceLevelNumber = value;
            }
        }

        public string QBSalutation
        {
            get
            {
                return salutation;
            }
            set
            {
                salutation = value;
            }
        }

        public string QBStoreExchangeStatus
        {
            get
            {
                return storeExchangeStatus;
            }
            set
            {
                storeExchangeStatus = value;
            }
        }

        public string QBTaxCategory
        {
            get
            {
                return taxCategory;
            }
            set
            {
                taxCategory = value;
            }
        }

        public double QBAccountBallance
        {
            get
            {
                return accountBallance;
            }
            set
            {
                accountBallance = value;
            }
        }

        public double QBAccountLimit
        {
            get
            {
                return accountLimit;
            }
            set
            {
                accountLimit = value;
            }
        }

        public double QBDiscountPercent
        {
            get
            {
                return discountPercent;
            }
            set
            {
                discountPercent = value;
            }
        }

        public string QBDiscountType
        {
            get
            {
                return discType;
            }
            set
            {
                discType = value;
            }
        }

        /// <summary>
        /// Like QBLastSale, this reads as DateTime.MinValue until a value is assigned.
        /// </summary>
        public DateTime CreationTime
        {
            get
            {
                return creationTime;
            }
            set
            {
                creationTime = value;
            }
        }
    }
}
