-- Schema of Plugins\QBData.mdb, the plug-in's local copy of the company's items and customers.
CREATE TABLE ProductData (ListID TEXT, Name TEXT, FullName TEXT, EditSequence TEXT, TimeCreated TEXT,
  TimeModified TEXT, Weight TEXT, IsActive TEXT, SalesTaxCode TEXT, ExportToWebsite TEXT, SalesPrice TEXT,
  SalesDesc TEXT, PurchaseCost TEXT, PurchaseDesc TEXT, ParentRef TEXT, Sublevel TEXT, COGSAccount TEXT,
  AssetAccount TEXT, QuantityOnHand TEXT, ReorderPoint TEXT, QuantityOnOrder TEXT, IncomeAccount TEXT,
  ExportToWeb TEXT, ProductPictureURL TEXT, ThumbnailURL TEXT, ProductPageURL TEXT, FullDescription TEXT,
  ExtWeight TEXT, TaxField TEXT, webPageFileName TEXT, webPageParentFileName TEXT, webPageLastGenerated TEXT);
CREATE TABLE ProductDetails (qbID TEXT, ExportToWeb TEXT, ProductPictureURL TEXT, ThumbnailURL TEXT,
  ProductPageURL TEXT, FullDescription TEXT, Weight TEXT, TaxField TEXT, webPageFileName TEXT,
  webPageParentFileName TEXT, webPageLastGenerated TEXT, itemID INTEGER PRIMARY KEY AUTOINCREMENT,
  attributeGroup TEXT, attributeOrder TEXT, category TEXT);
CREATE TABLE CustomerData (ListID TEXT, Name TEXT, FullName TEXT, TimeCreated TEXT, TimeModified TEXT,
  CompanyName TEXT, FirstName TEXT, LastName TEXT, Salutation TEXT, BillCity TEXT, BillState TEXT,
  BillPostalCode TEXT, BillAddr1 TEXT, ShipCity TEXT, ShipAddr1 TEXT, ShipPostalCode TEXT, ShipState TEXT,
  Phone TEXT, AltPhone TEXT, Fax TEXT, Contact TEXT, Mobile TEXT, Email TEXT, BillAddr2 TEXT, BillAddr3 TEXT,
  BillCountry TEXT, ShipAddr2 TEXT, ShipAddr3 TEXT, ShipCountry TEXT, Balance TEXT, TotalBalance TEXT,
  CustomerType TEXT, Terms TEXT, SalesRep TEXT, SalesTaxCode TEXT, ItemSalesTax TEXT, ResaleNumber TEXT,
  AccountNumber TEXT, CreditLimit TEXT, JobStatus TEXT, IsActive TEXT, Notes TEXT);
