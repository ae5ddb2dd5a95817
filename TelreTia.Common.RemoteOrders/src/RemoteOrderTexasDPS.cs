/*
 * Writes selected orders into an XML transaction batch file and records that export in the
 * database. ExportTransactionsWithIDs loads the orders, opens an XmlTextWriter, and passes each
 * qualifying order to ExportTransactions. ExportTransactions in turn hands every exportable line
 * to WriteTransactionDetails and uses small lookup helpers for address, colour, product group and
 * rejection text. The writer, dates, user, department, file name and weight unit live in fields
 * that ExportTransactionsWithIDs sets before any helper runs, so the helpers only work inside that
 * call. A fresh export inserts an ExportedData row and stamps the loaded orders with its ID inside
 * one Engine transaction, and UndoExportTransactions clears that stamp again.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Export-only remote order type: the inherited import hooks below do nothing, and all output
    /// goes through ExportTransactionsWithIDs.
    /// </summary>
    public class RemoteOrderTexasDPS : RemoteOrder
    {
        /// <summary>
        /// Created and closed inside ExportTransactionsWithIDs; every private Write helper writes
        /// into it, so none of them may be called before it is opened.
        /// </summary>
        private XmlTextWriter m_XmlExportWriter = null;
        /// <summary>
        /// These three are copied from the export arguments only so RegisterExportTransactions can
        /// store them in the ExportedData row; they do not filter which orders are read.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        /// <summary>
        /// Bare file name without folder; the file is written under LawPath, and the same name is
        /// stored in ExportedData.
        /// </summary>
        private string m_FileName = "";
        /// <summary>
        /// Stored as ToID in the ExportedData row.
        /// </summary>
        private int m_departmentID = 0;
        /// <summary>
        /// Unit name from GetDBUnit; the exact value "Pounds" makes WriteTransactionDetails use Net
        /// as is, and any other value, empty included, sends Net through
        /// BOLibrary.WeightFromDefaultMU.
        /// </summary>
        private string m_dbUnit = string.Empty;

        /// <summary>
        /// Passes both arguments to the base class unchanged; this type keeps no state of its own
        /// until an export starts.
        /// </summary>
        public RemoteOrderTexasDPS(Department department, bool importLocally) : base(department, importLocally)
        {
        }

		#region Abstract methods

		public override void ReadRemoteOrders()
		{
		}

		protected override void BuildFields()
		{
		}

		/// <summary>
		/// No input is handled by this type, so no ExternalOrder is ever built here.
		/// </summary>
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return null;
		}

		protected override void ProcessOutput()
		{
		}

		public override void Dispose()
		{
		}

		#endregion

		/// <summary>
		/// Returns the count of exported order lines, not orders, because each ExportTransactions
		/// call adds its own line count. With exportedID above zero it regenerates a file for
		/// orders already stamped with that ID and registers nothing new; otherwise OrderIDs picks
		/// the orders and a new ExportedData row is created. Any exception rolls back the Engine
		/// transaction and is rethrown.
		/// </summary>
		public override int ExportTransactionsWithIDs(Department department,DateTime dateFrom, DateTime dateTo, int exportedID,string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // Selection by export ID wins over the ID list; the ID list is only used when
                // exportedID is zero or negative.
                if (exportedID > 0)
                    colOrders.Criteria = "LawExportedID = " + exportedID.ToString();
                else
                    colOrders.Criteria = "Id in (" + SanitizeIdList(OrderIDs) + ")";
                colOrders.ReadCollection();

                // With no orders found the method returns before any file, field or database
                // transaction is touched.
                if (colOrders.Count==0)
                    return 0;

                this.m_FromDate = dateFrom;
                this.m_ToDate = dateTo;
                this.m_UserId = userID;
                m_departmentID = department.ID;

                // The weight unit is read once per export and reused for every line.
                m_dbUnit = this.GetDBUnit();
                // The department OrgNo picks the file name prefix, and any other OrgNo gets the
                // general prefix. The timestamp has second resolution in
                // month_day_year_hourminutesecond form, so two exports in the same second for the
                // same department produce the same name.
                if(department.OrgNo == "0101003")
                    m_FileName = ("BorgerDPS_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".xml");
                else if(department.OrgNo == "0101004")
                    m_FileName = ("GrahamDPS_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".xml");
                else if (department.OrgNo == "0101002")
                    m_FileName = ("BellDPS_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".xml");
                else
                    m_FileName = ("TexasDPS_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".xml");

                // Passing null as the encoding makes XmlTextWriter write UTF-8 without an encoding
                // attribute in the declaration.
                m_XmlExportWriter = new XmlTextWriter(LawPath + @"\" + m_FileName, null);
                m_XmlExportWriter.WriteStartDocument();
                m_XmlExportWriter.WriteStartElement("TransactionBatch");

                // The xmlns:xsi attribute is written by name first so that the prefixed schema
                // location attribute after it has a declared prefix.
                m_XmlExportWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                m_XmlExportWriter.WriteAttributeString("xsi:noNamespaceSchemaLocation", "TransactionBatch.xsd");

                m_XmlExportWriter.WriteStartElement("Transactions");

                // The database transaction starts only after the file header is written; the order
                // stamping in RegisterExportTransactions and the commit below all fall inside it.
                Engine.BeginTransaction();
                int exportCount = 0;

                // An order is written only when its supplier is exportable and at least one line
                // has an exportable product; lines that are not exportable are then skipped inside
                // ExportTransactions.
                foreach (Order order in colOrders)
                {
                    bool exportOrder = false;
					if (order.Supplier.Exportable)
					{
						foreach (OrderLine line in order.Lines)
						{
							if (line.Product.Exportable)
								exportOrder = true;
						}

						if (exportOrder)
						{
							exportCount += this.ExportTransactions(order);
						}
					}
                }

                // Elements close in reverse order of opening: Transactions first, then the root.
                m_XmlExportWriter.WriteEndElement();  // </Transactions>
                m_XmlExportWriter.WriteEndElement();  // <TransactionBatch>

                // WriteEndDocument closes any element still open, and Close flushes the file
                // before the database work is committed.
                m_XmlExportWriter.WriteEndDocument();
                m_XmlExportWriter.Close();

                // Only a fresh export by ID list is registered; a re-export by exportedID keeps
                // the existing ExportedData row and order stamps.
                if(exportedID==0)
                    this.RegisterExportTransactions(colOrders);

                Engine.CommitTransaction();

                return exportCount;


            }
            catch (Exception e)
            {
                Engine.RollbackTransaction();
                throw e;
            }
        }

        /// <summary>
        /// Splits on commas, trims each part and keeps only parts that parse as long, printing each
        /// from the parsed value; for example "12, 7x,  40" becomes "12,40". Null or empty input is
        /// returned unchanged.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return ids;

            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                    parts.Add(id.ToString());
            }
            return string.Join(",", parts.ToArray());
        }

        /// <summary>
        /// Sets UndoneAt on the ExportedData row to the database server's current time and clears
        /// LawExportedID on every order stamped with that ID, both in one transaction. The written
        /// XML file is not touched.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();

                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET LawExportedID = NULL WHERE LawExportedID = " + exportedID.ToString());

                Engine.CommitTransaction();
            }
            catch (Exception e)
            {
                Engine.RollbackTransaction();
                throw e;
            }
        }

        #region Texas Export stuff

        /// <summary>
        /// Writes one Transaction element for the order and returns the number of TransactionDetail
        /// entries it wrote. The output holds, in this order, the Details block, the Seller block
        /// with the optional Vehicle inside it, and then the certificate, sale date, invoice,
        /// rejection, delivery and agreement fields.
        /// </summary>
        private int ExportTransactions(Order order)
        {
            int transCount = 0;
            m_XmlExportWriter.WriteStartElement("Transaction");
            m_XmlExportWriter.WriteStartElement("Details");
            
            foreach (OrderLine ol in order.Lines)
            {
                if (ol.Product.Exportable)
                {
                    this.WriteTransactionDetails(order, ol); 
                    transCount++;
                }
            }
            
            // Closes Details.
            m_XmlExportWriter.WriteEndElement();
            // Seller stays open until after the Vehicle block, so Vehicle is written as a child of
            // Seller.
            m_XmlExportWriter.WriteStartElement("Seller");

            m_XmlExportWriter.WriteStartElement("Identification");
            m_XmlExportWriter.WriteAttributeString("idt", "DL");
            // The issuer is the supplier's state with all spaces removed and uppercased, for
            // example "tx " gives "TX".
            m_XmlExportWriter.WriteAttributeString("issuer", order.Supplier.State.ToString().Replace(" ", "").ToUpper()); 
            // Spaces and hyphens are stripped from the licence number, for example "12-345 678"
            // gives "12345678".
            m_XmlExportWriter.WriteAttributeString("idn", order.Supplier.DriversLicenseNbr.ToString().Replace(" ", "").Replace("-", ""));
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("Business");
            m_XmlExportWriter.WriteStartElement("Name");
            m_XmlExportWriter.WriteString(order.Supplier.Employeer.ToString());
            m_XmlExportWriter.WriteEndElement();
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("Name");
            m_XmlExportWriter.WriteAttributeString("l", order.Supplier.LastName.ToString());
            m_XmlExportWriter.WriteAttributeString("f", order.Supplier.FirstName.ToString());
            m_XmlExportWriter.WriteAttributeString("m", order.Supplier.MiddleName.ToString());
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("Address");
            m_XmlExportWriter.WriteStartElement("Street");
            // GetSellerAddress returns an empty string for post office boxes, which leaves Street
            // empty while the export continues.
            m_XmlExportWriter.WriteString(this.GetSellerAddress(order.Supplier));
            m_XmlExportWriter.WriteEndElement();
            m_XmlExportWriter.WriteStartElement("City");

            
            // Hyphens in the city text become spaces.
            m_XmlExportWriter.WriteString(order.Supplier.PostOffice.ToString().Replace("-", " "));
            m_XmlExportWriter.WriteEndElement();
            m_XmlExportWriter.WriteStartElement("State");
            m_XmlExportWriter.WriteString(order.Supplier.State.ToString().Replace(" ", "").ToUpper());
            m_XmlExportWriter.WriteEndElement();
            
            m_XmlExportWriter.WriteStartElement("Zip");
            // Only the text before the first space of the post code string is written, for example
            // "12345 X" gives "12345"; text with no space is written whole.
            string t = order.Supplier.PostCode.ToString();
            string[] stringSeparators = new string[] {" "};
            string[] result;

            result = t.Split(stringSeparators, StringSplitOptions.None);
            string newVal = result[0];
            m_XmlExportWriter.WriteString(newVal);
            m_XmlExportWriter.WriteEndElement();
            m_XmlExportWriter.WriteStartElement("County");

            // The trimmed county name must equal an entry in COUNTY_CODES exactly, including case;
            // otherwise UNKNOWN is written. When it matches, the untrimmed name is what gets
            // written.
            if (!Array.Exists(COUNTY_CODES, s => s.Equals(order.Supplier.PostCode.CountyName.ToString().Trim())))
                m_XmlExportWriter.WriteString("UNKNOWN");
            else
                m_XmlExportWriter.WriteString(order.Supplier.PostCode.CountyName.ToString());
            m_XmlExportWriter.WriteEndElement();
            
            // Closes Address.
            m_XmlExportWriter.WriteEndElement();
             
            // A Vehicle block is written only when the order's vehicle has a non-empty RegNo; the
            // same test chooses DeliveryMethod further down.
            if(order.Vehicle.RegNo.ToString() != "")
            {
                 
                m_XmlExportWriter.WriteStartElement("Vehicle");

                m_XmlExportWriter.WriteStartElement("Plate");
                m_XmlExportWriter.WriteAttributeString("plateNo", order.VehicleRegNo.ToString().Replace(" ", ""));
                // Only trailing spaces are removed from the plate issuer, unlike the seller issuer
                // above, which also uppercases.
                m_XmlExportWriter.WriteAttributeString("issuer", order.Vehicle.State.ToString().TrimEnd(' '));
                m_XmlExportWriter.WriteEndElement();

                m_XmlExportWriter.WriteStartElement("TypeMakeModel");
                m_XmlExportWriter.WriteString(order.Vehicle.VehicleGroup.Name);
                m_XmlExportWriter.WriteEndElement();

                m_XmlExportWriter.WriteStartElement("Color");

                // Colours missing from GetVehicleColor's table produce an empty Color element.
                m_XmlExportWriter.WriteString(this.GetVehicleColor(order.Vehicle.Color));
                m_XmlExportWriter.WriteEndElement();

                m_XmlExportWriter.WriteEndElement(); 
            }

            // Closes Seller.
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("CertificateId");
            // The certificate identifier is the OrgNo of the order's own department, not the
            // department passed to the export call.
            m_XmlExportWriter.WriteString(order.Department.OrgNo.ToString());
            m_XmlExportWriter.WriteEndElement();

            //<SaleDate>2005-05-25T14:34:11</SaleDate>
            m_XmlExportWriter.WriteStartElement("SaleDate");
            // The "s" format yields a culture-independent sortable timestamp without time zone.
            m_XmlExportWriter.WriteString(order.S2_Datetime.ToString("s"));
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("DealerInvoice");
            // The order's database ID is used as the invoice number.
            m_XmlExportWriter.WriteString(order.ID.ToString());
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("IsRejected");
            // Deleted orders are still exported, flagged here as rejected.
            m_XmlExportWriter.WriteString(this.IsRejected(order));
            m_XmlExportWriter.WriteEndElement();

            // Having a registered vehicle gives Automobile, and anything else gives Walk.
            m_XmlExportWriter.WriteStartElement("DeliveryMethod");
            if (order.Vehicle.RegNo.ToString() != "")
                m_XmlExportWriter.WriteString("Automobile");
            else
                m_XmlExportWriter.WriteString("Walk");
            m_XmlExportWriter.WriteEndElement();
           

            //<Agreement signed="true"/>
            m_XmlExportWriter.WriteStartElement("Agreement");
            m_XmlExportWriter.WriteAttributeString("signed", "true");
            // legalOwner and lawfulSeller always take opposite values, driven by the exact client
            // group name "Lawful Seller": that group gives legalOwner false and lawfulSeller true,
            // and every other group the reverse.
            if (order.Supplier.ClientGroup.Name == "Lawful Seller")
                m_XmlExportWriter.WriteAttributeString("legalOwner", "false");
            else
                m_XmlExportWriter.WriteAttributeString("legalOwner", "true");

            if (order.Supplier.ClientGroup.Name == "Lawful Seller")
                m_XmlExportWriter.WriteAttributeString("lawfulSeller", "true");
            else
                m_XmlExportWriter.WriteAttributeString("lawfulSeller", "false");

            m_XmlExportWriter.WriteEndElement();

            // Closes Transaction.
            m_XmlExportWriter.WriteEndElement();

            return transCount;
        }

        /// <summary>
        /// Maps the order's IsDeleted flag to the lowercase text "true" or "false" used in the XML.
        /// </summary>
        private string IsRejected(Order order)
        {
            if(order.IsDeleted)
                return "true";
            else
                return "false";
        }

        /// <summary>
        /// Uppercases Address1 and looks for four spellings of a post office box. On a match it
        /// shows a blocking message naming the seller and returns an empty string instead of the
        /// address; otherwise Address1 is returned unchanged.
        /// </summary>
        private string GetSellerAddress(Client seller)
        {
            if(seller.Address1.ToUpper().Contains("PO BOX")
               || seller.Address1.ToUpper().Contains("P.O. BOX")
               || seller.Address1.ToUpper().Contains("P.O.BOX")
               || seller.Address1.ToUpper().Contains("P.O BOX"))
            {
                MessageBox.Show(seller + " has a PO Box address. \nReplace it with a physical address then regenerate export.");
                return string.Empty;
            }
            else
                return seller.Address1;
        }

        /// <summary>
        /// Writes one TransactionDetail for a line: MetalTypeForm, then either MetalPartCount or
        /// MetalWeight depending on product group, and for deleted orders a MetalDescription.
        /// </summary>
        private void WriteTransactionDetails(Order order, OrderLine orderLine)
        {
           
            //<MetalTypeForm>GENERAL</MetalTypeForm>
            m_XmlExportWriter.WriteStartElement("TransactionDetail");
            m_XmlExportWriter.WriteStartElement("MetalTypeForm");
            // GetProductGroupName returns empty for the Standard group after warning, so
            // MetalTypeForm can be written empty.
            m_XmlExportWriter.WriteString(this.GetProductGroupName(orderLine.Product));
            m_XmlExportWriter.WriteEndElement();

            // Lines in these product groups are reported by piece count rather than by weight; the
            // names must match exactly.
            if (orderLine.Product.ProductGroup.Name == "REGULATEDMETALS-CATALYTIC_CONVERTER" ||
                orderLine.Product.ProductGroup.Name == "LEADMATERIAL-SPECIAL_COMMERCIAL_INDUSTRIAL_USE" ||
                orderLine.Product.ProductGroup.Name == "LEADMATERIAL-SPECIAL_GOVERNMENTAL_ENTITY_USE" ||
                orderLine.Product.ProductGroup.Name == "LEADMATERIAL-SPECIAL_LEAD_PLATES" ||
                orderLine.Product.ProductGroup.Name == "LEADMATERIAL-SPECIAL_OTHER_DISTINGUISHING_FEATURES" ||
                orderLine.Product.ProductGroup.Name == "LEADMATERIAL-SPECIAL_UNIQUELY_MARKED")
            {
                // A zero count only triggers a warning; the line is still written with count 0.
                if(orderLine.M3stk == 0)
                {
                    MessageBox.Show("WARNING: \nTicket # " + orderLine.Order.DepRunningNo.ToString() + "\nProduct = " + orderLine.Product.Name + " has ZERO quantity. \nPlease delete line item or adjust the quantity and re-export.");
                }
                m_XmlExportWriter.WriteStartElement("MetalPartCount");
                // The custom format rounds to a whole number with no grouping, for example 3.6
                // gives "4", and longer values still print all their digits.
                m_XmlExportWriter.WriteString(orderLine.M3stk.ToString("#####0"));
                m_XmlExportWriter.WriteEndElement();
            }
            else
            {

                m_XmlExportWriter.WriteStartElement("MetalWeight");  

                // The warning only appears when both count and net weight are zero, and the export
                // still continues.
                if(orderLine.M3stk == 0 && orderLine.Net == 0)
                    MessageBox.Show("WARNING: Ticket # " + orderLine.Order.DepRunningNo.ToString() + " | Product = " + orderLine.Product.Name + " has ZERO weight/quantity.  Please delete line item / adjust weight/quantity and re-export.");

                // A nonzero count takes priority over Net and is written as whole pounds rounded
                // up with oz 0; for example 2.1 gives lbs "3".
                if (orderLine.M3stk != 0)
                {

                    m_XmlExportWriter.WriteAttributeString("lbs", Math.Ceiling(orderLine.M3stk).ToString("#####0"));
                    m_XmlExportWriter.WriteAttributeString("oz", "0");
                }
                else
                {
                    // Net is split into whole pounds and the fraction times 16 rounded to ounces;
                    // for example 10.3 gives lbs 10 and 4.8, so oz 5. Math.Round on a decimal
                    // rounds halves to even, so a fraction of 0.53125 (8.5 oz) gives 8. A value
                    // such as 10.98 gives lbs 10 and oz 16.
                    if (m_dbUnit == "Pounds")
                    {
                        m_XmlExportWriter.WriteAttributeString("lbs", Math.Floor(orderLine.Net).ToString());
                        double fPart = (double)((orderLine.Net - Math.Floor(orderLine.Net)));
                        decimal ozW = (decimal)(fPart * 16);
                        Int32 oz = (int)Math.Round(ozW);
                        m_XmlExportWriter.WriteAttributeString("oz", oz.ToString());
                    }
                    else
                    {
                        // For any unit other than Pounds, Net is first passed through
                        // BOLibrary.WeightFromDefaultMU and that result is split into pounds and
                        // ounces the same way.
                        m_XmlExportWriter.WriteAttributeString("lbs", Math.Floor(BOLibrary.WeightFromDefaultMU(orderLine.Net)).ToString());
                        double fPart = (double)((BOLibrary.WeightFromDefaultMU(orderLine.Net) - Math.Floor(BOLibrary.WeightFromDefaultMU(orderLine.Net))));
                        decimal ozW = (decimal)(fPart * 16);
                        Int32 oz = (int)Math.Round(ozW);
                        m_XmlExportWriter.WriteAttributeString("oz", oz.ToString());
                    }
                }

                m_XmlExportWriter.WriteEndElement(); //<MetalWeight>
            }

            // Deleted orders carry the product name as a description for each line.
            if(order.IsDeleted)  //show reject reason
            {

                m_XmlExportWriter.WriteStartElement("MetalDescription");
                m_XmlExportWriter.WriteString(orderLine.Product.Name);
                m_XmlExportWriter.WriteEndElement();
            }

            m_XmlExportWriter.WriteEndElement();
            // <TransactionDetail>
        }

        /// <summary>
        /// Returns the product group name unless it is exactly "Standard"; in that case it shows a
        /// warning and returns an empty string so the export continues.
        /// </summary>
        private string GetProductGroupName(Product item)
        {

            if (item.ProductGroup.Name != "Standard")
                return item.ProductGroup.Name;
            else
            {
                MessageBox.Show("WARNING: " + item.Name + " has a Standard product group.  Please select the correct product group and re-export.");
                return string.Empty;
            }
        }

        /// <summary>
        /// Inserts the ExportedData row and reads its new key with SCOPE_IDENTITY in the same
        /// batch. It then stamps every order in the collection with that key, including orders
        /// skipped as not exportable, and saves them. Dates use the invariant culture so the text
        /// does not depend on the client's regional settings. It relies on the Engine transaction
        /// opened by its caller.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            string id = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" +
                m_departmentID.ToString() + ",'" +
                m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" +
                m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," +
                m_UserId.ToString() + ",'" +
                m_FileName + "','Texas DPS') SELECT SCOPE_IDENTITY()");

            foreach (Order o in colOrders)
                o.LawExportedID = Convert.ToInt32(id);

            // WriteCollection saves the new LawExportedID values of the orders loaded earlier in
            // this export.
            colOrders.WriteCollection();   
        }

        /// <summary>
        /// Maps an uppercased colour name to its export code, mostly three letters, with
        /// MULTICOLORED giving "MUL/COL". Names are matched without spaces, so "DARK BLUE" finds no
        /// entry, and any unlisted colour returns an empty string.
        /// </summary>
        private string GetVehicleColor(string color)
        {
            string usVal = String.Empty;
            switch (color.ToUpper())
            {
                case "BLACK":
                    usVal = "BLK";
                    break;
                case "CREAM":
                    usVal = "CRM";
                    break;
                case "GRAY":
                    usVal = "GRY";
                    break;
                case "WHITE":
                    usVal = "WHI";
                    break;
                case "ORANGE":
                    usVal = "ONG";
                    break;
                case "PINK":
                    usVal = "PNK";
                    break;
                case "RED":
                    usVal = "RED";
                    break;
                case "YELLOW":
                    usVal = "YEL";
                    break;
                case "MAROON":
                    usVal = "MAR";
                    break;
                case "LAVENDER":
                    usVal = "LAV";
                    break;
                case "MAUVE":
                    usVal = "MVE";
                    break;
                case "PURPLE":
                    usVal = "PLE";
                    break;
                case "BEIGE":
                    usVal = "BGE";
                    break;
                case "BROWN":
                    usVal = "BRO";
                    break;
                case "CAMOUFLAGE":
                    usVal = "CAM";
                    break;
                case "TAN":
                    usVal = "TAN";
                    break;
                case "TAUPE":
                    usVal = "TPE";
                    break;
                case "BLUE":
                    usVal = "BLU";
                    break;
                case "DARKBLUE":
                    usVal = "DBL";
                    break;
                case "LIGHTBLUE":
                    usVal = "LBL";
                    break;
                case "GREEN":
                    usVal = "GRN";
                    break;
                case "DARKGREEN":
                    usVal = "DGR";
                    break;
                case "LIGHTGREEN":
                    usVal = "LGR";
                    break;
                case "TEAL":
                    usVal = "TEA";
                    break;
                case "TURQUOISE":
                    usVal = "TRQ";
                    break;
                case "SILVER":
                    usVal = "SIL";
                    break;
                case "BRONZE":
                    usVal = "BRZ";
                    break;
                case "CHROME":
                    usVal = "COM";
                    break;
                case "COPPER":
                    usVal = "CPR";
                    break;
                case "GOLD":
                    usVal = "GLD";
                    break;
                case "MULTICOLORED":
                    usVal = "MUL/COL";
                    break;

            }

            return usVal;
        }

        /// <summary>
        /// Reads the non-deleted AppDBUnit setting rows and maps each stored code to a unit name.
        /// When several rows exist the last recognised one wins; with no rows the result is empty.
        /// An unknown code shows a message and keeps the previous result.
        /// </summary>
        private string GetDBUnit()
        {
            string usVal = String.Empty;
            GenericCollection colSetting = new GenericCollection("AppSettings");
            colSetting.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            colSetting.ReadCollection();
            foreach (AppSetting setting in colSetting)
            {
                if (setting.Value == "12")
                    usVal = "Tons";
                else if (setting.Value == "8")
                    usVal = "Pounds";
                else if (setting.Value == "2")
                    usVal = "Kilograms";
                else if (setting.Value == "1") 
                    usVal = "Tonn";
                else
                    MessageBox.Show("DB Unit is unknown.");
            }
            return usVal;
        }

        /// <summary>
        /// Uppercase county names checked by exact match against the supplier's trimmed county name
        /// in ExportTransactions; multi-word names must use the same single spaces to match.
        /// </summary>
        private string[] COUNTY_CODES = new string[]
						{
							"ANDERSON"   ,
							"ANDREWS"   ,
							"ANGELINA"   ,
							"ARANSAS"   ,
							"ARCHER"   ,
							"ARMSTRONG"   ,
							"ATASCOSA"   ,
							"AUSTIN"   ,
							"BAILEY"   ,
							"BANDERA"   ,
							"BASTROP"   ,
							"BAYLOR"   ,
							"BEE"   ,
							"BELL"   ,
							"BEXAR"   ,
							"BLANCO"   ,
							"BORDEN"   ,
							"BOSQUE"   ,
							"BOWIE"   ,
							"BRAZORIA"   ,
							"BRAZOS"   ,
							"BREWSTER"   ,
							"BRISCOE"   ,
							"BROOKS"   ,
							"BROWN"   ,
							"BURLESON"   ,
							"BURNET"   ,
							"CALDWELL"   ,
							"CALHOUN"   ,
							"CALLAHAN"   ,
							"CAMERON"   ,
							"CAMP"   ,
							"CARSON"   ,
							"CASS"   ,
							"CASTRO"   ,
							"CHAMBERS"   ,
							"CHEROKEE"   ,
							"CHILDRESS"   ,
							"CLAY"   ,
							"COCHRAN"   ,
							"COKE"   ,
							"COLEMAN"   ,
							"COLLIN"   ,
							"COLLINGSWORTH"   ,
							"COLORADO"   ,
							"COMAL"   ,
							"COMANCHE"   ,
							"CONCHO"   ,
							"COOKE"   ,
							"CORYELL"   ,
							"COTTLE"   ,
							"CRANE"   ,
							"CROCKETT"   ,
							"CROSBY"   ,
							"CULBERSON"   ,
							"DALLAM"   ,
							"DALLAS"   ,
							"DAWSON"   ,
							"DEAF SMITH"   ,
							"DELTA"   ,
							"DENTON"   ,
							"DEWITT"   ,
							"DICKENS"   ,
							"DIMMIT"   ,
							"DONLEY"   ,
							"DUVAL"   ,
							"EASTLAND"   ,
							"ECTOR"   ,
							"EDWARDS"   ,
							"ELLIS"   ,
							"EL PASO"   ,
							"ERATH"   ,
							"FALLS"   ,
							"FANNIN"   ,
							"FAYETTE"   ,
							"FISHER"   ,
							"FLOYD"   ,
							"FOARD"   ,
							"FORT BEND"   ,
							"FRANKLIN"   ,
							"FREESTONE"   ,
							"FRIO"   ,
							"GAINES"   ,
							"GALVESTON"   ,
							"GARZA"   ,
							"GILLESPIE"   ,
							"GLASSCOCK"   ,
							"GOLIAD"   ,
							"GONZALES"   ,
							"GRAY"   ,
							"GRAYSON"   ,
							"GREGG"   ,
							"GRIMES"   ,
							"GUADALUPE"   ,
							"HALE"   ,
							"HALL"   ,
							"HAMILTON"   ,
							"HANSFORD"   ,
							"HARDEMAN"   ,
							"HARDIN"   ,
							"HARRIS"   ,
							"HARRISON"   ,
							"HARTLEY"   ,
							"HASKELL"   ,
							"HAYS"   ,
							"HEMPHILL"   ,
							"HENDERSON"   ,
							"HIDALGO"   ,
							"HILL"   ,
							"HOCKLEY"   ,
							"HOOD"   ,
							"HOPKINS"   ,
							"HOUSTON"   ,
							"HOWARD"   ,
							"HUDSPETH"   ,
							"HUNT"   ,
							"HUTCHINSON"   ,
							"IRION"   ,
							"JACK"   ,
							"JACKSON"   ,
							"JASPER"   ,
							"JEFF DAVIS"   ,
							"JEFFERSON"   ,
							"JIM HOGG"   ,
							"JIM WELLS"   ,
							"JOHNSON"   ,
							"JONES"   ,
							"KARNES"   ,
							"KAUFMAN"   ,
							"KENDALL"   ,
							"KENEDY"   ,
							"KENT"   ,
							"KERR"   ,
							"KIMBLE"   ,
							"KING"   ,
							"KINNEY"   ,
							"KLEBERG"   ,
							"KNOX"   ,
							"LAMAR"   ,
							"LAMB"   ,
							"LAMPASAS"   ,
							"LA SALLE"   ,
							"LAVACA"   ,
							"LEE"   ,
							"LEON"   ,
							"LIBERTY"   ,
							"LIMESTONE"   ,
							"LIPSCOMB"   ,
							"LIVE OAK"   ,
							"LLANO"   ,
							"LOVING"   ,
							"LUBBOCK"   ,
							"LYNN"   ,
							"MC CULLOCH"   ,
							"MC LENNAN"   ,
							"MC MULLEN"   ,
							"MADISON"   ,
							"MARION"   ,
							"MARTIN"   ,
							"MASON"   ,
							"MATAGORDA"   ,
							"MAVERICK"   ,
							"MEDINA"   ,
							"MENARD"   ,
							"MIDLAND"   ,
							"MILAM"   ,
							"MILLS"   ,
							"MITCHELL"   ,
							"MONTAGUE"   ,
							"MONTGOMERY"   ,
							"MOORE"   ,
							"MORRIS"   ,
							"MOTLEY"   ,
							"NACOGDOCHES"   ,
							"NAVARRO"   ,
							"NEWTON"   ,
							"NOLAN"   ,
							"NUECES"   ,
							"OCHILTREE"   ,
							"OLDHAM"   ,
							"ORANGE"   ,
							"PALO PINTO"   ,
							"PANOLA"   ,
							"PARKER"   ,
							"PARMER"   ,
							"PECOS"   ,
							"POLK"   ,
							"POTTER"   ,
							"PRESIDO"   ,
							"RAINS"   ,
							"RANDALL"   ,
							"REAGAN"   ,
							"REAL"   ,
							"RED RIVER"   ,
							"REEVES"   ,
							"REFUGIO"   ,
							"ROBERTS"   ,
							"ROBERTSON"   ,
							"ROCKWALL"   ,
							"RUNNELS"   ,
							"RUSK"   ,
							"SABINE"   ,
							"SAN AUGUSTINE"   ,
							"SAN JACINTO"   ,
							"SAN PATRICIO"   ,
							"SAN SABA"   ,
							"SCHLEICHER"   ,
							"SCURRY"   ,
							"SHACKELFORD"   ,
							"SHELBY"   ,
							"SHERMAN"   ,
							"SMITH"   ,
							"SOMERVELL"   ,
							"STARR"   ,
							"STEPHENS"   ,
							"STERLING"   ,
							"STONEWALL"   ,
							"MELBEBEX"   ,
							"SWISHER"   ,
							"TARRANT"   ,
							"TAYLOR"   ,
							"TERRELL"   ,
							"TERRY"   ,
							"THROCKMORTON"   ,
							"TITUS"   ,
							"TOM GREEN"   ,
							"TRAVIS"   ,
							"TRINITY"   ,
							"TYLER"   ,
							"UPSHUR"   ,
							"UPTON"   ,
							"UVALDE"   ,
							"VAL VERDE"   ,
							"VAN ZANDT"   ,
							"VICTORIA"   ,
							"WALKER"   ,
							"WALLER"   ,
							"WARD"   ,
							"WASHINGTON"   ,
							"WEBB"   ,
							"WHARTON"   ,
							"WHEELER"   ,
							"WICHITA"   ,
							"WILBARGER"   ,
							"WILLACY"   ,
							"WILLIAMSON"   ,
							"WILSON"   ,
							"WINKLER"   ,
							"WISE"   ,
							"WOOD"   ,
							"YOAKUM"   ,
							"YOUNG"   ,
							"ZAPATA"   ,
							"ZAVALA"
						}; 


        #endregion

    }
}
