/*
 * Extends the shared record contract with customer contact details and two separate addresses, one
 * for shipping and one for billing, all settable.
 */
using CSTableRow = System.Collections.Specialized.ListDictionary;

namespace BusinessObjects
{
	public interface ICustomer : IBaseObject
	{
		string QBFirstName { get; set; } 
		string QBLastName { get; set; }
		string QBCompanyName { get; set; } 
		string QBPhone { get; set; } 
		string QBAltPhone { get; set; }
		string QBEmail { get; set; } 
		string QBNotes { get; set; } 
		Address ShipAddress { get; set; }
		Address BillAddress { get; set; }
	}
}
