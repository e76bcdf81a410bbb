/*
 * Turns the InvoiceData elements of an XmlDocument into Invoice objects, one per Read call, for
 * ABaseProcess to consume. The constructor only collects the matching nodes. Each Read parses the
 * next node into CurrentObject and then clears that node's slot in the list. A node that fails to
 * parse is logged and leaves CurrentObject null, while Read still returns true, so the caller
 * counts it but sends nothing. Setting Abort makes the next Read return false.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Xml;

using RalriLio.Logs;

using ReaderObjects;
using BusinessObjects;

namespace POS2NetPlugin.Readers
{
	/// <summary>
	/// Summary description for InvoiceReader.
	/// </summary>
	public class InvoiceReader : IReader
	{
		/// <summary>
		/// XPath from the document root: InvoiceData children of a top-level data element.
		/// </summary>
		private const string rootNode = "data/InvoiceData";
		private ArrayList invoiceNodeList;
		private int iterator;
		private Invoice	currentObject;
		private int errCode;
		private bool abort;

		public InvoiceReader(XmlDocument doc)
		{
			this.invoiceNodeList = new ArrayList();
			this.abort = false;
			try
			{
				// A null document or no matches leaves the list empty, so GetObjectCount returns 0
				// and Read returns false at once; XPath errors are logged, not thrown.
				if(doc != null && doc.SelectNodes(rootNode) != null && doc.SelectNodes(rootNode).Count != 0)
				{
					foreach(XmlNode node in doc.SelectNodes(rootNode))
					{
						this.invoiceNodeList.Add(node);
					}
				}
			}
			catch(Exception ex)
			{
				Log.Add(ex);
			}
			this.iterator = 0;
			this.errCode = 0;
		}

		~InvoiceReader()
		{
			this.invoiceNodeList = null;
			this.currentObject = null;
		}

		/// <summary>
		/// Parses with the current culture; null, empty or malformed text gives 0 instead of an
		/// exception.
		/// </summary>
		public double GetDouble(string number)
		{
			try
			{
				return double.Parse(number);
			}
			catch
			{
				return 0;
			}
		}

		#region IReader Members

		public bool Read()
		{
			// Cleared first so that a stopped or failed read never exposes the previous invoice.
			this.currentObject = null;
			if(this.abort == true)
				return false;

			if(this.invoiceNodeList != null)
			{
				if(this.iterator < this.invoiceNodeList.Count)
				{
					if(this.invoiceNodeList[this.iterator] != null)
					{
						try
						{
							this.currentObject = new Invoice();

							XmlNode node = (XmlNode)this.invoiceNodeList[this.iterator];
							// InvoiceID on the outer element, the inner Invoice element, and its
							// Tax, HandlingCharge, ShippingCharge, SubTotal and ShippingMethod
							// attributes are read without null checks. If any one is missing, the
							// NullReferenceException drops this invoice through the catch below.
							this.currentObject.ID = node.Attributes.GetNamedItem("InvoiceID").InnerText;

							XmlNode mainInvoiceNode = node.SelectSingleNode("Invoice");
							this.currentObject.Tax = GetDouble(mainInvoiceNode.Attributes.GetNamedItem("Tax").InnerText);
							// TaxShipping comes from the outer InvoiceData element and must be an
							// integer; any other text throws and drops the whole invoice.
							if(node.Attributes.GetNamedItem("TaxShipping") != null)
							{
								this.currentObject.TaxShipping = int.Parse(node.Attributes.GetNamedItem("TaxShipping").InnerText);
							}
							this.currentObject.HandlingCharge = GetDouble(mainInvoiceNode.Attributes.GetNamedItem("HandlingCharge").InnerText);
							this.currentObject.ShippingCharge = GetDouble(mainInvoiceNode.Attributes.GetNamedItem("ShippingCharge").InnerText);
							this.currentObject.SubTotal = GetDouble(mainInvoiceNode.Attributes.GetNamedItem("SubTotal").InnerText);
							this.currentObject.DiscountCode = this.GetAttributeValue(mainInvoiceNode, "DiscountCode");
							this.currentObject.ShipBy = mainInvoiceNode.Attributes.GetNamedItem("ShippingMethod").InnerText;
							try
							{
								// A missing TxnDate arrives as the empty string, so ParseDate
								// returns DateTime.MinValue, which replaces the constructor's
								// current-time default.
								this.currentObject.Date = ParseDate(this.GetAttributeValue(mainInvoiceNode, "TxnDate"));
							}
							catch{}
							this.currentObject.Memo = this.GetAttributeValue(mainInvoiceNode, "Memo");
							// Only YES, in any letter case, marks the receipt for printing.
							// GetAttributeValue never returns null, so ToUpper can always be
							// called.
							this.currentObject.IsToBePrinted = (this.GetAttributeValue(mainInvoiceNode, "IsToBePrinted").ToUpper() == "YES" ? true : false);

							//Customer info
							if(node.SelectSingleNode("Invoice/Customer") != null)
							{
								this.currentObject.CustomerObj = this.GetCustomer(node.SelectSingleNode("Invoice/Customer"));
							}

							//address of shipping
							Address address = new Address();
							// A missing ShipAddress or BillAddress element still produces an
							// Address, with every part set to the empty string.
							XmlNode shippingAddrNode = mainInvoiceNode.SelectSingleNode("ShipAddress");
							address.Addr1 = this.GetAttributeValue(shippingAddrNode, "Addr1");
							address.Addr2 = this.GetAttributeValue(shippingAddrNode, "Addr2");
							address.Addr3 = this.GetAttributeValue(shippingAddrNode, "Addr3");
							address.City = this.GetAttributeValue(shippingAddrNode, "City");
							address.Country = this.GetAttributeValue(shippingAddrNode, "Country");
							address.State = this.GetAttributeValue(shippingAddrNode, "State");
							address.Zip = this.GetAttributeValue(shippingAddrNode, "Zip");
							this.currentObject.ShipAddress = address;
							address = new Address();

							//Address of billing
							XmlNode billingAddrNode = mainInvoiceNode.SelectSingleNode("BillAddress");
							address.Addr1 = this.GetAttributeValue(billingAddrNode, "Addr1");
							address.Addr2 = this.GetAttributeValue(billingAddrNode, "Addr2");
							address.Addr3 = this.GetAttributeValue(billingAddrNode, "Addr3");
							address.City = this.GetAttributeValue(billingAddrNode, "City");
							address.Country = this.GetAttributeValue(billingAddrNode, "Country");
							address.State = this.GetAttributeValue(billingAddrNode, "State");
							address.Zip = this.GetAttributeValue(billingAddrNode, "Zip");
							this.currentObject.BillAddress = address;

							//Items
							Hashtable items = new Hashtable();
							int subCount = 0;
							// InvoiceLineList is required: without it SelectNodes is called on
							// null and the invoice is dropped. An empty list gives an empty item
							// table.
							XmlNode itemNode = mainInvoiceNode.SelectSingleNode("InvoiceLineList");
							foreach(XmlNode subNode in itemNode.SelectNodes("InvoiceLine"))
							{
								Item item = new Item();
								item.ItemName = this.GetAttributeValue(subNode, "ItemName");
								item.QBID = this.GetAttributeValue(subNode, "ListID");
								item.DepartmentName = this.GetAttributeValue(subNode, "DepartmentName");
								try
								{
									item.Quantity = GetDouble(this.GetAttributeValue(subNode, "Quantity"));
								}
								catch{}
								try
								{
									// Amount is parsed as a float; a bad value leaves Price as the
									// Item constructor set it, and the line is kept.
									item.Price= float.Parse(this.GetAttributeValue(subNode, "Amount"));
								}
								catch{}
								item.Description = this.GetAttributeValue(subNode, "LineDescription");

								item.TaxField = this.GetAttributeValue(subNode, "TaxField");
								// Keys run 0, 1, 2 and so on in document order.
								items.Add(subCount++, item);
							}
							this.currentObject.Items = items;
						}
						catch(Exception x)
						{
							Log.Add(x);
							this.currentObject = null;
						}
					}
					// The slot is cleared and the index advanced even after a parse failure, so
					// one bad node never stalls the loop.
					this.invoiceNodeList[this.iterator] = null;
					this.iterator++;
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Counts the nodes found at construction. Clearing slots does not shrink the list, so the
		/// value stays fixed while reading.
		/// </summary>
		public int GetObjectCount()
		{
			try
			{
				return this.invoiceNodeList.Count;
			}
			catch
			{
				return 0;
			}
		}

		public IBaseObject CurrentObject
		{
			get
			{
				return this.currentObject;
			}
		}

		public int ErrCode
		{
			get
			{
				return this.errCode;
			}
		}

		public bool Abort
		{
			get
			{
				return this.abort;
			}
			set
			{
				this.abort = value;
			}
		}

		#endregion

		/// <summary>
		/// Expects yyyyMMdd: the first four characters are the year, then two for the month and two
		/// for the day, joined with slashes for DateTime.Parse. Shorter or invalid text returns
		/// DateTime.MinValue.
		/// </summary>
		public DateTime ParseDate(string strDate)
		{
			try
			{
				string year = strDate.Substring(0,4);
				string month = strDate.Substring(4,2);
				string day = strDate.Substring(6,2);
				return DateTime.Parse(year+"/"+month+"/"+day);
			}
			catch {}
			return DateTime.MinValue;
		}

		/// <summary>
		/// Only Addr1, City, State and Zip are copied from the customer's addresses. Both addresses
		/// are always created, so they are never null even when the XML has none.
		/// </summary>
		private Customer GetCustomer(XmlNode customerNode)
		{
			Customer cstmr = new Customer();
			cstmr.QBLastName = this.GetAttributeValue(customerNode, "LastName");
			cstmr.QBFirstName = this.GetAttributeValue(customerNode, "FirstName");
			cstmr.QBEmail = this.GetAttributeValue(customerNode, "EMail");
			cstmr.QBNotes = this.GetAttributeValue(customerNode, "Notes");
			cstmr.QBPhone = this.GetAttributeValue(customerNode, "Phone");
			cstmr.QBPhone2 = this.GetAttributeValue(customerNode, "Phone2");
			cstmr.QBAltPhone = this.GetAttributeValue(customerNode, "Fax");
			cstmr.QBCompanyName = this.GetAttributeValue(customerNode, "CompanyName");
			cstmr.ShipAddress = new Address();
			cstmr.BillAddress = new Address();

			if(customerNode.SelectSingleNode("ShipAddress") != null)
			{
				XmlNode shippingAddrNode = customerNode.SelectSingleNode("ShipAddress");
				cstmr.ShipAddress.Addr1 = this.GetAttributeValue(shippingAddrNode, "Addr1");
				cstmr.ShipAddress.City = this.GetAttributeValue(shippingAddrNode, "City");
				cstmr.ShipAddress.State = this.GetAttributeValue(shippingAddrNode, "State");
				cstmr.ShipAddress.Zip = this.GetAttributeValue(shippingAddrNode, "Zip");
			}

			if(customerNode.SelectSingleNode("BillAddress") != null)
			{
				XmlNode billingAddrNode = customerNode.SelectSingleNode("BillAddress");
				cstmr.BillAddress.Addr1 = this.GetAttributeValue(billingAddrNode, "Addr1");
				cstmr.BillAddress.City =  this.GetAttributeValue(billingAddrNode, "City");
				cstmr.BillAddress.State = this.GetAttributeValue(billingAddrNode, "State");
				cstmr.BillAddress.Zip = this.GetAttributeValue(billingAddrNode, "Zip");
			}
			return cstmr;
		}

		/// <summary>
		/// A null node or a missing attribute gives the empty string: the indexer yields null,
		/// reading Value then throws, and the catch returns the empty string.
		/// </summary>
		private string GetAttributeValue(XmlNode node, string attributeName)
		{
			if(node != null)
			{
				try
				{
					return node.Attributes[attributeName].Value;
				}
				catch
				{
					return "";
				}
			}
			return "";
		}

	}
}
