/*
 * Plain holder for the parts of a postal address, filled property by property by the invoice
 * reader; every part stays null until it is set, and no value is checked or trimmed.
 */
namespace BusinessObjects
{
	/// <summary>
	/// Summary description for Address.
	/// </summary>
	public class Address
	{

		#region Member Variables
		/// <summary>
		/// Three free-form street lines. The invoice reader fills all three for invoice addresses
		/// but only the first for customer addresses.
		/// </summary>
		private string addr1;
		private string addr2;
		private string addr3;
		private string city;
		private string state;
		private string zip;
		private string country;		
		#endregion

		#region Public properties
		
		public string Addr1
		{
			get
			{
				return this.addr1;
			}
			set
			{
				this.addr1 = value;
			}
		}

		public string Addr2
		{
			get
			{
				return this.addr2;
			}
			set
			{
				this.addr2 = value;
			}

		}

		public string Addr3
		{
			get
			{
				return this.addr3;
			}
			set
			{
				this.addr3 = value;
			}

		}

		public string City
		{
			get
			{
				return this.city;
			}
			set
			{
				this.city = value;
			}

		}

		public string State
		{
			get
			{
				return this.state;
			}
			set
			{
				this.state = value;
			}

		}

		public string Zip
		{
			get
			{
				return this.zip;
			}
			set
			{
				this.zip = value;
			}

		}

		public string Country
		{
			get
			{
				return this.country;
			}
			set
			{
				this.country = value;
			}
		}
		#endregion

		public Address()
		{
		}
	}
}
