/*
 * Holds one sales receipt as read from the import XML: money amounts, customer, ship and bill
 * addresses, line items and a free-form table of extra fields. It also holds the action and
 * identifiers that the base process uses to choose and build a request. The constructor supplies
 * the current time, empty item and extra-field tables and a new Customer, while both addresses
 * stay null until assigned. Two string properties and the indexer pass their stored values through
 * BusinessUtils on the way out, so a getter may not return exactly what was set.
 */
using System;
using System.Collections;
using BusinessObjects;

namespace BusinessObjects
{
	/// <summary>
	/// Summary description for Invoice.
	/// </summary>
	/// 
	public class Invoice : IInvoice, IBaseObject
	{
		/// <summary>
		/// Member variables for class
		/// </summary>
		private ActionType action;
		/// <summary>
		/// Fixed name returned by Name; the base process lowercases it and adds "s" for progress
		/// text, giving "sales receipts".
		/// </summary>
		private string objName		  = "Sales Receipt";		
		private Customer customer	  = null;
		private string templateRef	  = "";
		private DateTime date;
		private bool   isToBePrinted;
		private string memo;
		private string shipMethodRef  = "";
		private Address shipAddress;
		private Address billAddress;
		/// <summary>
		/// The edit sequence, QBID and ID start as empty strings rather than null.
		/// </summary>
		private string editSequence	  = "";
		private string qbId			  = "";
		private string id			  = "";
		private Hashtable addidtionalFields = null;
		private Hashtable items = null;
		/// <summary>
		/// Set from the TaxShipping attribute; it stays 0 when that attribute is absent.
		/// </summary>
		private int taxShipping = 0;
		private string shipBy;
		private double tax = 0;
		private double subTotal = 0;
		private double shippingCharge = 0;
		private double handlingCharge = 0;
		private double shippingChargeTax = 0;
		private double handlingChargeTax = 0;
		private string discountCode;

		/// <summary>
		/// public properties
		/// </summary>
		public string ShipBy
		{
			get
			{
				return this.shipBy;
			}
			set
			{
				this.shipBy = value;
			}
		}
		public double SubTotal
		{
			get
			{
				return this.subTotal;
			}
			set
			{
				this.subTotal = value;
			}
		}
		public Invoice()
		{
			addidtionalFields = new Hashtable();
			items		      = new Hashtable();
			customer		  = new Customer();
			date			  = DateTime.Now;
			isToBePrinted	  = false;
			memo			  = "";
		}

		public Address BillAddress
		{
			get{return billAddress;}
			set{billAddress = value;}
		}


		public int TaxShipping
		{
			get{return taxShipping;}
			set{taxShipping = value;}
		}

		public double ShippingChargeTax
		{
			get{return shippingChargeTax;}
			set{shippingChargeTax = value;}
		}
		public double ShippingCharge
		{
			get{return shippingCharge;}
			set{shippingCharge = value;}
		}
		public double HandlingCharge
		{
			get{return handlingCharge;}
			set{handlingCharge = value;}
		}
		public double HandlingChargeTax
		{
			get{return handlingChargeTax;}
			set{handlingChargeTax = value;}
		}
		public double Tax
		{
			get{return tax;}
			set{tax = value;}
		}

		public string ID
		{
			get{return id;}
			set{id = value;}
		}
		public string EditSequence
		{
			get{return editSequence;}
			set{editSequence = value;}
		}
		public string QBID
		{
			get{return qbId;}
			set{qbId = value;}
		}
		/// <summary>
		/// Read by ABaseProcess.AddRequest to pick add, modify or delete; any value other than
		/// Update or Delete leads to an add.
		/// </summary>
		public ActionType Action
		{
			get{return action;}
			set{action = value;}
		}
		public string Name
		{
			get{return objName;}
		}
		public bool IsToBePrinted
		{
			get
			{
				return isToBePrinted;
			}
			set
			{
				isToBePrinted = value;
			}
		}
		
		public string this[string addtionalField]
		{
			get
			{
				// Hashtable returns null for an absent key, so a missing field reaches
				// NormalizeString as null.
				if(this.addidtionalFields != null)
					return BusinessUtils.NormalizeString((string)this.addidtionalFields[addtionalField]);
				else
					return "";
			}
			set
			{
				if(addidtionalFields == null)
					addidtionalFields = new Hashtable();
				// Assigning to an existing key replaces its value.
				addidtionalFields[addtionalField] = value;
			}
		}
		
		public Customer CustomerObj
		{
			get{return customer;}
			set{customer = value;}
		}
		public string ShipMethodRef
		{
			get
			{
				// Stored untruncated; the limit of 31 is applied only on read.
				return BusinessUtils.TruncString(this.shipMethodRef, 31);
			}
			set
			{
				this.shipMethodRef = value;
			}
		}
			
		/// <summary>
		/// The reader fills this with line items keyed by their 0-based position in the XML.
		/// </summary>
		public Hashtable Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		public DateTime Date
		{
			get
			{
				return this.date;
			}
			set
			{
				this.date = value;
			}
		}
		
		public string Memo
		{
			get
			{
				return this.memo;
			}
			set
			{
				this.memo = value;
			}
		}

		public Address ShipAddress
		{
			get
			{
				return this.shipAddress;
			}
			set
			{
				this.shipAddress = value;
			}
		}

		public string DiscountCode
		{
			get
			{
				// A limit of 10 is applied on read, as with ShipMethodRef.
				return BusinessUtils.TruncString(this.discountCode, 10);
			}
			set
			{
				this.discountCode = value;
			}
		}
	}
}
