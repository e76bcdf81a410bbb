using System;
using System.Collections.Specialized;
using CSTableRow = System.Collections.Specialized.ListDictionary;
using System.Xml.Serialization;


namespace BusinessObjects
{
	public enum ActionType
	{
		/// <summary>
		/// Explicit values start at 1, so the default zero of an unset field matches no member.
		/// </summary>
		Insert = 1,
		Update = 2,
		Delete = 3,
		None = 4
	}

	public interface IBaseObject
	{
		//most common fields in almost all dictionaries
		string ID { get; set; }
		string EditSequence { get; set; }
		string QBID { get; set; }
		ActionType Action { get; set; }

		//get the main field: ex: name for customers, invoice_no for invoices
		string Name { get; }

		/// <summary>
		/// Indexer for fields beyond the fixed properties, keyed by field name.
		/// </summary>
		string this[string additionalField] 
		{
			get; set;
		}
	}
}
