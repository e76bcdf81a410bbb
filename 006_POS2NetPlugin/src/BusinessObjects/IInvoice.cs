/*
 * Declares an invoice as a customer, a date and an untyped Hashtable of items.
 */
using System;
using ReaderObjects;
using System.Collections;

namespace BusinessObjects
{
    public interface  IInvoice : IBaseObject
    {
        Customer CustomerObj { get; set; }
        Hashtable Items { get; set; }
        DateTime Date { get; set; }
    }
}
