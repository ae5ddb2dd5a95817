/*
 * Exports orders to a tab-delimited text file, with one row for each VINData record behind each
 * order line, and records the export as a batch that can later be undone.
 * ExportTransactionsWithIDs selects the orders, opens the file and a database transaction, and
 * loads the credentials. It then hands each order to ExportTransactions, which calls
 * WriteTransactionDetails for each order line, which calls GetMake for the make column.
 * RegisterExportTransactions then creates the batch row and stamps the orders, before the file is
 * closed and the transaction is committed. The helpers read instance fields (writer, credentials,
 * dates, user, department and file name) that ExportTransactionsWithIDs sets, so they only work
 * when called from inside it, and UndoExportTransactions reverses a batch's database records in
 * its own transaction.
 */
#region Using Directives

using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;

#endregion

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Only the export side of RemoteOrder does any work here: the reading and processing overrides
	/// below return nothing or do nothing. All export state lives in instance fields that each
	/// export call overwrites. One instance running two exports at once would therefore share a
	/// single writer and mix rows from both into one file.
	/// </summary>
	public class RemoteOrderADD123 : RemoteOrder
	{
		/// <summary>
		/// Opened fresh by each ExportTransactionsWithIDs call and used by WriteTransactionDetails
		/// for every row. It stays null until the first export, so calling the private writers on
		/// their own would throw NullReferenceException at the first WriteLine.
		/// </summary>
		private TextWriter m_ExportWriter = null;
		/// <summary>
		/// The start of the date range passed to the export. It plays no part in selecting orders,
		/// which uses only the id list or the batch id. RegisterExportTransactions copies it into
		/// the FromDate column of the batch row.
		/// </summary>
		private DateTime m_FromDate = DateTime.MinValue;
		/// <summary>
		/// The end of the same range, copied into the ToDate column. DateTime.MinValue is only the
		/// value held before any export has run.
		/// </summary>
		private DateTime m_ToDate = DateTime.MinValue;
		/// <summary>
		/// A bare file name with no folder: ADD123_ followed by month, day, year and time digits,
		/// then .txt. The same value builds the path under LawPath and fills the FileName column of
		/// the batch row, so the two always agree.
		/// </summary>
		private string m_FileName = "";
		/// <summary>
		/// The id of the user running the export, stored as UserID on the batch row and used
		/// nowhere else.
		/// </summary>
		private int m_UserId = 0;
		/// <summary>
		/// The department id stored as ToID on the batch row. It is taken from the department
		/// argument of the export call.
		/// </summary>
		private int m_departmentID = 0;
		/// <summary>
		/// Set for each VINData record by the disposition switch, and read only for the Request
		/// Title Cancel column of GA rows. Because it is a field and not a local, after an export
		/// it holds whatever the last written record left in it.
		/// </summary>
		private bool cancelTitle = false;
		/// <summary>
		/// The decrypted password, copied as it is into the third column of every row. It stays
		/// empty when the app setting is empty, and in that case Decrypt is never called.
		/// </summary>
		private string addpassword = string.Empty;
		/// <summary>
		/// The user name, copied as it is into the second column of every row. It keeps the
		/// previous export's value until the next export reloads it.
		/// </summary>
		private string addusername = string.Empty;

		// Constructor ------------------------------------------------------

		public RemoteOrderADD123(Department department, bool importLocally) : base(department, importLocally) { }

		// Public Members ---------------------------------------------------

		public override void ReadRemoteOrders() { }

		// Protected Members ------------------------------------------------

		protected override void BuildFields()
		{
		}

		/// <summary>
		/// Ignores all three arguments and returns null whatever is passed. Any caller that expects
		/// an ExternalOrder from this class must handle null.
		/// </summary>
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return null;
		}

		/// <summary>
		/// Does nothing. All file output happens in ExportTransactionsWithIDs and its private
		/// helpers.
		/// </summary>
		protected override void ProcessOutput() { }

		/// <summary>
		/// Does no work. The export writer is flushed and closed inside ExportTransactionsWithIDs
		/// on its successful path, not here.
		/// </summary>
		public override void Dispose() { }

		/// <summary>
		/// Exports either a previously registered batch (exportedID &gt; 0) or a new set of orders
		/// given as a comma-separated ID list. It returns the number of order lines written, and 0
		/// when no orders match, in which case no file is created and no transaction is opened.
		/// </summary>
		public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
			// Everything from the order query to the commit sits in one try. An exception
			// anywhere, including in the query, in opening the file or in decrypting the password,
			// reaches the same rollback handler.
			try
			{
				// Targets Orders records. The Criteria set next is plain WHERE text built by
				// string concatenation, so its exact form decides what ReadCollection returns.
				GenericCollection colOrders = new GenericCollection("Orders");

				// A positive exportedID reselects the non-deleted orders of that batch. Otherwise
				// only the numeric entries of OrderIDs are kept, so "12, 7,x" becomes "12,7".
				colOrders.Criteria = (exportedID > 0 ? "RecordDeleted = '0' AND LawExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")");
				// Example: exportedID 5 gives RecordDeleted = '0' AND LawExportedID = 5, and
				// exportedID 0 with OrderIDs "3, 4" gives Id in (3,4). A null or all-text OrderIDs
				// gives Id in (). A negative exportedID takes the id-list branch like 0, but
				// registration tests for exactly 0, so such a call writes a file without creating
				// a batch row. Only the batch branch filters out deleted orders.
				colOrders.ReadCollection();

				// Returning here comes before the file and the transaction are opened, so an empty
				// selection leaves nothing behind.
				if (colOrders.Count == 0) return 0;

				// These fields are read later by RegisterExportTransactions, so they must be set
				// before it runs.
				m_FromDate = dateFrom;
				m_ToDate = dateTo;
				m_UserId = userID;
				// Reading department.ID here means a null department throws before the file is
				// created. The catch then rolls back and rethrows.
				m_departmentID = department.ID;
				// The timestamp has second resolution. Two exports started in the same second
				// would produce the same name, and the second StreamWriter would overwrite the
				// first file, since append is false.
				m_FileName = "ADD123_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".txt";

				// Code page 1252 is used, so characters outside that page cannot be written as
				// themselves. The file goes directly into LawPath.
				m_ExportWriter = new StreamWriter(LawPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

				// The transaction starts only after the file is opened. A rollback therefore
				// undoes the database work but does not remove a file that has already been
				// written.
				Engine.BeginTransaction();
				// The credentials come from the current department's app settings, which is
				// BOLibrary.CurrentDepartment and not the department argument. They are written
				// into every row of the file.
				addusername = Convert.ToString(DBAccess.GetAppSetting("add123username", string.Empty, department: BOLibrary.CurrentDepartment).Value);
				// Read the same way as the user name, from the current department's settings with
				// an empty default.
				addpassword = Convert.ToString(DBAccess.GetAppSetting("add123password", string.Empty, department: BOLibrary.CurrentDepartment).Value);
				// Decrypt runs only on a non-empty stored value, so a missing setting gives an
				// empty Password column instead of a decrypt call on an empty string. If Decrypt
				// throws, the transaction just begun is rolled back by the catch.
				if (addpassword.Length > 0) addpassword = Engine.Encryptor.Decrypt(addpassword);
				// Counts order lines across all orders and becomes the method's return value.
				int rowCount = 0;
				// Orders are written in the sequence the collection returns them. Each order's
				// lines are finished before the next order starts, so one order's rows always sit
				// together in the file.
				foreach (Order order in colOrders)
				{
					// ExportTransactions returns how many of this order's lines had a VIN_ID. An
					// order with no such lines adds 0 and writes nothing.
					rowCount += ExportTransactions(order);
				}
				// Registration only happens for new exports. A re-export of an existing batch
				// leaves its ExportedData row and order stamps as they are.
				if (exportedID == 0)
				{	RegisterExportTransactions(colOrders);		}
				// The file is flushed and closed before commit, so an I/O failure here still rolls
				// back the registration.
				m_ExportWriter.Flush();
				// Releases the file handle before the commit, so once the method returns the file
				// is complete and another process can open it.
				m_ExportWriter.Close();
				// Makes the batch row and the order stamps permanent together. For a re-export
				// this method has made no database writes, so the commit only ends the
				// transaction.
				Engine.CommitTransaction();
				// Example: with two orders, one having two VIN lines that each match one record
				// and one having a line whose VIN_ID matches nothing, the method returns 3 while
				// the file holds 2 rows.
				return rowCount;

			}
			catch (Exception ex)
			{
				// Any failure rolls back the registration and then rethrows to the caller.
				Engine.RollbackTransaction();
				// The caller receives the same exception object, so its type and message are
				// unchanged.
				throw ex;
			}
		}

		/// <summary>
		/// Reverses a batch. It stamps UndoneAt on the ExportedData row and clears LawExportedID on
		/// the orders that carry the batch id. Both updates commit together or not at all. The file
		/// on disk is left untouched.
		/// </summary>
		public override void UndoExportTransactions(int exportedID)
		{
			// Both updates and the commit sit in one try, so a failure in either update rolls back
			// the other.
			try
			{
				Engine.BeginTransaction();
				// exportedID is an int, so the text spliced in is only digits with an optional
				// minus sign. Example: 42 gives UPDATE ExportedData SET UndoneAt = getdate() WHERE
				// ID = 42, which uses the database server's clock. The returned result is ignored.
				// An id with no matching row updates nothing and raises no error, so undoing an
				// unknown batch still commits.
				Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
				// Afterwards a re-export with exportedID 42 finds no orders, returns 0 and writes
				// no file. The same orders can still be picked by id in a new export, which
				// registers them under a new batch id.
				Engine.ExtecuteSQLReturnResult("UPDATE Orders SET LawExportedID = NULL WHERE LawExportedID = " + exportedID.ToString());
				// Commits both updates together. UndoneAt is set even when no order carried the
				// batch id.
				Engine.CommitTransaction();
			}
			catch (Exception ex)
			{
				// Undoes whichever of the two updates had already run before the exception passes
				// on to the caller.
				Engine.RollbackTransaction();
				throw ex;
			}
		}

		#region Private Members
		/// <summary>
		/// Keeps only entries that parse as int and re-serialises them, so the result is a plain
		/// comma list of integers. Null or empty input is returned as is. An input with no numeric
		/// entries returns an empty string.
		/// </summary>
		private static string SanitizeIdList(string ids)
		{
			// A null input is returned as null. In the caller's concatenation null acts as an
			// empty string, so the filter becomes Id in (), the same as for an input with no
			// numeric entries.
			if (string.IsNullOrEmpty(ids)) return ids;
			// Holds the re-serialised ids in input order. Duplicates are not removed, so "5,5"
			// stays "5,5".
			List<string> parts = new List<string>();
			// Splits on commas only. Other separators stay inside one entry, so "1;2" is a single
			// entry that fails to parse and is dropped.
			foreach (string part in ids.Split(','))
			{
				int id;
				// Trim removes surrounding whitespace. TryParse with the default integer style
				// accepts a leading sign, so "-3" is kept, "+3" becomes "3" and "007" becomes "7".
				// "99999999999" is beyond int range and is dropped. Because id.ToString() is
				// written back, only parsed integers reach the filter text.
				if (int.TryParse(part.Trim(), out id)) parts.Add(id.ToString());
			}
			// An input whose entries all fail to parse, such as "a,b", joins to the empty string.
			return string.Join(",", parts);
		}

		/// <summary>
		/// Writes every order line that has a VIN_ID and skips the rest. The count is per order
		/// line, even if a VIN_ID matches more than one VINData row.
		/// </summary>
		private int ExportTransactions(Order order)
		{
			int rowCount = 0;
			// Lines are walked in their stored sequence, which sets the row order within this
			// order's block of the file.
			foreach (OrderLine orderLine in order.Lines)
			{
				// Only the exact empty string is skipped. Any other VIN_ID, including one made of
				// spaces, goes on to a VINData lookup.
				if (orderLine.VIN_ID != string.Empty)
				{
					WriteTransactionDetails(orderLine);
					rowCount++;
				}
			}
			return rowCount;
		}

		/// <summary>
		/// Builds one tab-delimited row per matching VINData record. The column order is the layout
		/// expected by the receiving service. Every field, including the last, is followed by a
		/// tab, so each row ends with a tab. Both sides of each branch below append the same number
		/// of columns, so the rows stay aligned.
		/// </summary>
		private void WriteTransactionDetails(OrderLine orderLine)
		{
			// A new collection is built for each order line, so an order with n VIN lines costs n
			// separate VINData reads.
			GenericCollection vinCol = new GenericCollection("VINData");
			// VIN_ID is spliced in as text without quotes, so a value of 17 gives the filter ID
			// =17. The filter therefore expects VIN_ID to hold a number.
			vinCol.Criteria = "ID =" + orderLine.VIN_ID;
			vinCol.ReadCollection();
			// If no VINData matches, nothing is written for the line, yet ExportTransactions still
			// counts it.
			if (vinCol.Count > 0)
			{
				// Each matching record produces its own row. All rows from one order line repeat
				// the same order and department columns.
				foreach (VINData vindata in vinCol)
				{
					// Reset for each VIN so that one vehicle's disposition does not carry over to
					// the next. It is only read in the GA block.
					cancelTitle = false;
					// Each field is appended followed by a tab. Values are not escaped, so a field
					// must not contain a tab or line break, or every later column shifts. Non-GA
					// rows end up with 44 fields and GA rows with 57, each followed by a tab.
					string str = string.Empty; ;
					// The first column is the owning order's DepRunningNo, so every row of one
					// order starts with the same number.
					str += orderLine.Order.DepRunningNo.ToString() + "\t"; //Disposal Permit Numbe
					str += addusername + "\t";   //Username 
					str += addpassword + "\t";   //Password
					// Commas are removed from the company name and the mailing address only. The
					// other fields are written as they are.
					str += orderLine.Order.Department.Name.Replace(",", "") + "\t";   //Certified Scrap Co.
					// Column 5 is a constant N. No order or department value changes it.
					str += "N" + "\t";  //isDealer
					str += orderLine.Order.Department.Address1.Replace(",", "") + "\t";   //Mailing
					str += orderLine.Order.Department.PostOffice + "\t";   //City
					// The same State value later chooses between the GA and non-GA endings. That
					// test is an exact, case-sensitive comparison, so a stored "ga" takes the
					// non-GA branch.
					str += orderLine.Order.Department.State + "\t";  //State
					// Four zeros are appended to the stored code. For example, "30301" becomes
					// "303010000".
					str += orderLine.Order.Department.PostCode.Code + "0000" + "\t"; //Zip Code
					// Only dots, dashes and parentheses are stripped. For example, "(404)
					// 555-1234" becomes "404 5551234", because the space is kept.
					str += orderLine.Order.Department.Tel1.Replace(".","").Replace("-","").Replace("(","").Replace(")","") + "\t"; // Phone Number
					str += orderLine.Order.Department.Email + "\t";   //Email
					// Column 12 comes from the VINData record, so it changes from row to row even
					// within one order line.
					str += vindata.VIN + "\t"; //VIN
					// Engine Number (13) and, further on, Mileage (18) are always empty. Their
					// tabs still hold the positions so that later columns stay aligned.
					str += "" + "\t"; //Engine Number 
					// An unknown make description gives an empty column 14. A null Make throws
					// inside GetMake, which aborts the export and rolls it back.
					str += GetMake(vindata.Make) + "\t";   //Make Code
					// Year, Model and Remarks are joined by string concatenation, so a null value
					// becomes an empty column instead of an error.
					str += vindata.Year + "\t";   //Year
					str += vindata.Model + "\t";   //Model
					str += vindata.Remarks + "\t";   //Remarks (Plates Returned)
					str += "" + "\t";   //Mileage
					// The '/' in this custom format is the current culture's date separator, so
					// under a culture that uses '.' the column reads month.day.year. The batch
					// dates in RegisterExportTransactions use the invariant culture instead.
					str += orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";   //Trasnaction Date
					// Codes 0 and 1 also request title cancellation. Code 2 writes SOLD. Code 3
					// and any other value leave the field empty.
					switch (vindata.Disposition)
					{
						case 0:
							str += "CRUSH" + "\t";
							// This flag is read only on GA rows. On rows for any other state,
							// setting it has no effect on the output.
							cancelTitle = true;
							break;
						case 1:
							str += "SCRAP" + "\t";
							cancelTitle = true;
							break;
						case 2:
							// SOLD leaves cancelTitle false because it was reset at the start of
							// this record.
							str += "SOLD" + "\t";
							break;
						case 3:
							str += "" + "\t";
							break;
						default:
							// Any unlisted code, such as 4 or -1, lands here, so an unexpected
							// disposition never throws and the column stays in place.
							str += "" + "\t";
							break;
					}
					// Column 21 is always empty.
					str += "" + "\t";  //Storage Company
					// Column 22 is Y when IntendedForExport is true and N otherwise.
					if (vindata.IntendedForExport)
					{ str += "Y" + "\t"; }
					else
					{ str += "N" + "\t"; }
					// Columns 23 to 30 are the eight consignor fields. They are empty on every row
					// and exist only to hold positions.
					str += "" + "\t";  //Consignor First/ Last Name
					str += "" + "\t";  //Consignor Middle Name
					str += "" + "\t";  //Consignor Suffix
					str += "" + "\t";  //Consignor Address
					str += "" + "\t";   //Consignor City
					str += "" + "\t";  //Consignor State
					str += "" + "\t";  //Consignor ZIP Code
					str += "" + "\t";  //Consignor Driver's License Number

					// Commercial buyers fill the company column. Individuals fill the first and
					// last name columns instead. Either way, four columns are written.
					if (vindata.SoldTo.CommercialAccount)
					{
						// Column 31 holds the buyer's company name, and columns 32 to 34 stay
						// empty.
						str += vindata.SoldTo.Name + "\t";   //Purchaser / Receiving Company
						str += "" + "\t";   //First Name
						str += "" + "\t";   //Last Name
						str += "" + "\t";   //Middle Name
					}
					else
					{
						str += "" + "\t";   //Purchaser
						// For an individual buyer, column 31 is empty and columns 32 and 33 hold
						// the first and last name. The middle name in column 34 is empty in both
						// branches.
						str += vindata.SoldTo.FirstName + "\t";   //First Name
						str += vindata.SoldTo.LastName + "\t";   //Last Name
						str += "" + "\t";   //Middle Name
					}
					// The same split is used for the seller, with three columns in both branches.
					if (vindata.PurchasedFrom.CommercialAccount)
					{
						// Columns 35 to 37 for a commercial seller: the company name followed by
						// two empty name columns.
						str += vindata.PurchasedFrom.Name + "\t";   //Selling Entity / Company
						str += "" + "\t";   //Selling First Name
						str += "" + "\t";   //Selling Last Name
					}
					else
					{
						str += "" + "\t";   //Seller
						// For an individual seller, column 35 is empty and the first and last
						// names go into columns 36 and 37.
						str += vindata.PurchasedFrom.FirstName + "\t";   //First Name
						str += vindata.PurchasedFrom.LastName + "\t";   //Last Name
					}
					// Columns 38 to 41 are four seller fields left empty in both branches. Column
					// 41 is the last one that GA and non-GA rows share.
					str += "" + "\t";   //Selling Middle Name
					str += "" + "\t";   //Selling Suffix
					str += "" + "\t";   //Selling Address (if Sold)
					str += "" + "\t";   //Selling City (if Sold)
					// GA rows carry an extended set of columns. All other states get three closing
					// columns, so row length depends on the department's state.
					if (orderLine.Order.Department.State == "GA")
					{
						// The title state and number are written only as a pair. If either one is
						// missing, both columns are left empty.
						if ((vindata.TitleNumber != "") && (vindata.TitleJurisdiction != ""))
						{
							// One append fills columns 42 and 43, with the jurisdiction first and
							// then the number.
							str += vindata.TitleJurisdiction + "\t" + vindata.TitleNumber + "\t";   //Title Number						
						}
						else
						{
							// Both columns are left empty when either title value is empty, which
							// keeps the GA row at 57 fields.
							str += "" + "\t";   //Title State                        
							str += "" + "\t";   //Title Number
						}
						// Column 44 is always Y on GA rows, whatever the title data holds.
						str += "Y" + "\t";   //Title Hold
						str += vindata.Color + "\t";   //Color
						// Columns 46 to 51 describe the seller from PurchasedFrom, whether or not
						// the seller is a commercial account.
						str += vindata.PurchasedFrom.Address1 + "\t";   //Seller Address
						str += vindata.PurchasedFrom.PostOffice + "\t";   //Seller City
						str += vindata.PurchasedFrom.State + "\t";   //Seller State
						// Uses the same four-zero suffix as the department zip: a stored 12345
						// becomes 123450000, and an empty code gives 0000.
						str += vindata.PurchasedFrom.PostCode.Code + "0000" + "\t";   //Seller Zip Code
						str += vindata.PurchasedFrom.DriversLicenseNbr + "\t";   //Seller Driver's License
						// The seller's own State is written again as the license state, so columns
						// 48 and 51 always match.
						str += vindata.PurchasedFrom.State + "\t";   //Seller Driver's License State
						// Column 52 is Y when IsATrailer is true. The negated test puts N first.
						str += !vindata.IsATrailer ? "N" + "\t" : "Y" + "\t";   //Is Trailer?
						// Column 53 is driven by IsExempt, so exempt records get Y.
						str += !vindata.IsExempt ? "N" + "\t" : "Y" + "\t";   //Hulk Lien?
						// This uses the same test as the title columns above, so "Y" appears
						// exactly when both title fields were written.
						str += vindata.TitleNumber != "" && vindata.TitleJurisdiction != "" ? "Y" + "\t" : "N" + "\t";   //Have Proper Title?
						// "Y" only for CRUSH or SCRAP dispositions of this VIN.
						str += !cancelTitle ? "N" + "\t" : "Y" + "\t";   //Request Title Cancel?
						// Column 56 takes the department's Remarks, not the vehicle Remarks of
						// column 17, so every GA row for a department carries the same comment.
						str += orderLine.Order.Department.Remarks + "\t";   //Comments/Hold Reason
						// Column 57, the last GA field, is the fixed text OWNER.
						str += "OWNER" + "\t";   //Seller Type
					}
					else
					{
						// Non-GA rows end with an empty Title State and Title Number (columns 42
						// and 43) and a fixed N in column 44, so they stop at 44 fields.
						str += "" + "\t";   //Title State                        
						str += "" + "\t";   //Title Number
						str += "N" + "\t";   //ROT
					}
					// WriteLine ends the row with the writer's newline, so each record is one line
					// whose last character before the newline is a tab.
					m_ExportWriter.WriteLine(str);
				}

			}
		}

		/// <summary>
		/// Maps a make description to its make code. The match is exact after upper-casing, so
		/// extra spaces or other punctuation fall through to the default. Several names share a
		/// code, such as both GMC entries. An unmatched make yields an empty Make Code column
		/// rather than an error.
		/// </summary>
		private string GetMake(string make)
		{
			string makeName = string.Empty;
			switch (make.ToUpper())
			{
				// Labels are full upper-case descriptions with their punctuation, such as the
				// trailing period here. The upper-cased input must equal a label character for
				// character, and there is no trimming or partial matching.
				case "AAA MOBILE HOME MFG. CO.":
					makeName = "AAA";
					break;
				case "AAPEX TRAILERS, INC.":
					makeName = "AAPX";
					break;
				case "ALL-AMERICAN TRAILER MFG.CO":
					makeName = "AATM";
					break;
				case "A-A WELDING SERVICE":
					makeName = "AAWS";
					break;
				case "ABARTH":
					makeName = "ABAR";
					break;
				case "ABF INDUSTRIES":
					makeName = "ABFI";
					break;
				case "ABI LEISURE INC.":
					makeName = "ABIA";
					break;
				// Short labels match only the whole string. "AC" gives AC, but "AC COBRA" or "A C"
				// falls to the default.
				case "AC":
					makeName = "AC";
					break;
				case "ACADIAN":
					makeName = "ACAD";
					break;
				case "ACF":
					makeName = "ACF";
					break;
				case "A & C KNIGHT, LTD.":
					makeName = "ACKN";
					break;
				case "AMER CONTINENTAL GOLF CT":
					makeName = "ACON";
					break;
				case "ACRO TRAILER COMPANY":
					makeName = "ACRO";
					break;
				case "ACURA":
					makeName = "ACUR";
					break;
				case "ADETTE":
					makeName = "ADET";
					break;
				// Parenthesised qualifiers are part of the label. The plain name ADLER without the
				// suffix matches nothing in this switch.
				case "ADLER (ANTIQUE VEHICLES)":
					makeName = "ADLR";
					break;
				case "ADVENTURE WHEELS MOTOR HM":
					makeName = "ADVE";
					break;
				case "AMERICAN EAGLE MOTORCYLE":
					makeName = "AEAG";
					break;
				case "AEROCAR":
					makeName = "AERA";
					break;
				case "AEROIL":
					makeName = "AERO";
					break;
				case "AETA":
					makeName = "AETA";
					break;
				case "A & F TRAILER MANUFACTURING":
					makeName = "AFTM";
					break;
				case "ARGYLE":
					makeName = "AGYL";
					break;
				case "AMERICAN IRONHORSE (MC)":
					makeName = "AIH";
					break;
				case "AIR BRAKER":
					makeName = "AIR";
					break;
				case "AIRCO":
					makeName = "AIRC";
					break;
				case "AIR-O-MOTOR HOME":
					makeName = "AIRO";
					break;
				case "AIRSTREAM TRAVEL TRAILERS":
					makeName = "AIRS";
					break;
				case "AJAX TRAILER CO.":
					makeName = "AJAX";
					break;
				case "AJS":
					makeName = "AJS";
					break;
				// Dots are matched literally. "AJW" without them has no label and returns an empty
				// code.
				case "A.J.W.":
					makeName = "AJW";
					break;
				case "ALABAMA TRAILER COMPANY":
					makeName = "ALAB";
					break;
				case "ALASKAN CAMPER":
					makeName = "ALAS";
					break;
				case "ALFA ROMEO":
					makeName = "ALFA";
					break;
				case "ALFAB, INC.":
					makeName = "ALFB";
					break;
				case "ALJO-ALFORGE METALS CORP":
					makeName = "ALFO";
					break;
				case "ALLIS CHALMERS (SNOWMOBILE)":
					makeName = "ALIS";
					break;
				case "ALJO":
					makeName = "ALJO";
					break;
				case "ALLARD":
					makeName = "ALLA";
					break;
				case "ALLIED":
					makeName = "ALLD";
					break;
				case "ALLEGRO MOTOR HOME":
					makeName = "ALLE";
					break;
				case "ALLIS-CHALMERS":
					makeName = "ALLI";
					break;
				case "ALLOY TRAILERS, INC.":
					makeName = "ALLO";
					break;
				case "ALLSTATE":
					makeName = "ALLS";
					break;
				case "ALLENTOWN BRAKE & WHEEL":
					makeName = "ALLW";
					break;
				case "ALMA":
					makeName = "ALMA";
					break;
				case "ALOHA MOTOR HOME":
					makeName = "ALOH";
					break;
				case "ALOUETTE":
					makeName = "ALOU";
					break;
				case "ALPINE":
					makeName = "ALPI";
					break;
				case "ALPINA BURKARD BOVENSIEPEN":
					makeName = "ALPN";
					break;
				case "ALL SEASONS MOTOR HOME":
					makeName = "ALSE";
					break;
				case "ALSPORT MOTORCYCLE":
					makeName = "ALSP";
					break;
				case "ALTA":
					makeName = "ALTA";
					break;
				case "THE ALUMINUM TRAILER CO.":
					makeName = "ALTC";
					break;
				case "ALL TERRAIN TRACKSTER":
					makeName = "ALTR";
					break;
				case "ALUMINUM BODY CORP":
					makeName = "ALUM";
					break;
				case "ALUTREC, INC.":
					makeName = "ALUT";
					break;
				case "ALVIS":
					makeName = "ALVI";
					break;
				case "AMBASSADOR":
					makeName = "AMBA";
					break;
				case "AMERICAN CLIPPER MTR HOME":
					makeName = "AMCL";
					break;
				case "AMERICAN CRUISER MOTOR HOME":
					makeName = "AMCR";
					break;
				case "AMERICAN TRAILERS,INC.":
					makeName = "AME";
					break;
				case "AMERICAN ECONOMOBILE HILIFT":
					makeName = "AMEL";
					break;
				case "AMEN MOTORCYCLE":
					makeName = "AMEN";
					break;
				case "AMERICAN MOTORS":
					makeName = "AMER";
					break;
				case "AMERIGO":
					makeName = "AMES";
					break;
				case "AMF INCORPORATED":
					makeName = "AMF";
					break;
				case "AM GENERAL CORPORATION":
					makeName = "AMGN";
					break;
				case "AMPHICAR":
					makeName = "AMPH";
					break;
				case "AMPHICAT":
					makeName = "AMPT";
					break;
				case "AMERICAN QUANTUM CYCLES,INC":
					makeName = "AMQT";
					break;
				case "AMERICAN TRANSPRTATION CORP":
					makeName = "AMTC";
					break;
				case "AM YRD PROD/POULAN/WEEDEATR":
					makeName = "AMYP";
					break;
				case "ANCHOR CLUB":
					makeName = "ANCH";
					break;
				case "ANDERSON MBLE HOMES MFG.CO.":
					makeName = "ANDI";
					break;
				case "APACHE":
					makeName = "APAE";
					break;
				case "APOLLO MOTOR HOME":
					makeName = "APOL";
					break;
				case "APPALACHIAN MFG., INC.":
					makeName = "APPA";
					break;
				case "APRILIA MOTORCYCLES":
					makeName = "APRI";
					break;
				// This label and ARCTIC CAT (SNOWMOBILE) below differ only in the text in
				// parentheses and map to different codes, ARCA and ARCC. A bare "ARCTIC CAT"
				// matches neither.
				case "ARCTIC CAT (MC/ATV)":
					makeName = "ARCA";
					break;
				case "ARCTIC CAT (SNOWMOBILE)":
					makeName = "ARCC";
					break;
				case "RICHARDSON HOMES CORP":
					makeName = "ARDM";
					break;
				case "ARLENS GARDEN TRACTOR":
					makeName = "AREN";
					break;
				case "ARGONAUT STATE LIMOUSINE":
					makeName = "ARGO";
					break;
				case "ARGOSY MOTOR HOME TRUCK":
					makeName = "ARGS";
					break;
				case "ARISTOCRAT TRAILER SALES":
					makeName = "ARIC";
					break;
				case "ARIEL":
					makeName = "ARIE";
					break;
				case "ARISTOCRAT MOTOR HOME":
					makeName = "ARIS";
					break;
				case "TIGERSHARK/ARCTCO (JETSKI)":
					makeName = "ARJ";
					break;
				case "ARMOR CHASSIS LLC (TL)":
					makeName = "ARMC";
					break;
				case "ARMOR TRAILERS":
					makeName = "ARMR";
					break;
				case "ARMSTRONG SIDDELEY":
					makeName = "ARMS";
					break;
				case "ARNOLD TRAVEL TRAILER MFG.":
					makeName = "ARND";
					break;
				case "ARNOLT-BRISTOL":
					makeName = "ARNO";
					break;
				case "AERO MFG., INC.":
					makeName = "AROM";
					break;
				case "ARPS":
					makeName = "ARPS";
					break;
				case "ARROW":
					makeName = "ARRO";
					break;
				case "ARROW TRAILERS":
					makeName = "ARRT";
					break;
				case "ASCORT":
					makeName = "ARSC";
					break;
				case "ARTIE":
					makeName = "ARTI";
					break;
				case "ARTISTIC MOTOR HOME":
					makeName = "ARTS";
					break;
				case "ASA":
					makeName = "ASA";
					break;
				case "ASHDOWN MFG CORP":
					makeName = "ASHD";
					break;
				case "ASHLEY":
					makeName = "ASHL";
					break;
				case "ASM TRAILERS":
					makeName = "ASM";
					break;
				case "ASPEN CAMPER, INC":
					makeName = "ASPE";
					break;
				case "ASPHWCH":
					makeName = "ASPH";
					break;
				case "ASPLUNDH MFG DIV":
					makeName = "ASPL";
					break;
				case "ASPES MOTORCYCLE":
					makeName = "ASPS";
					break;
				case "ASPT TRAILER":
					makeName = "ASPT";
					break;
				case "ASTON-MARTIN":
					makeName = "ASTO";
					break;
				case "ASTRO TK TRACTOR":
					makeName = "ASTR";
					break;
				case "ASUNA":
					makeName = "ASUN";
					break;
				case "ASSEMBLED VEHICLE-HOMEMADE":
					makeName = "ASVE";
					break;
				case "ATLAS (MC)":
					makeName = "ATAS";
					break;
				case "ATLAS COPCO, INC.":
					makeName = "ATCO";
					break;
				case "ATHENS HARROW":
					makeName = "ATHR";
					break;
				case "ATK AMERICA INC":
					makeName = "ATK";
					break;
				case "ATLANTIC COAST CAMPER":
					makeName = "ATLA";
					break;
				case "ATLAS":
					makeName = "ATLS";
					break;
				case "AUTOETTE MOTORCYCLE":
					makeName = "ATOE";
					break;
				case "ATR TRACTOR":
					makeName = "ATR";
					break;
				case "ATLAS SPECIALTY PRODUCTS":
					makeName = "ATSP";
					break;
				case "ATTEX ATV":
					makeName = "ATTX";
					break;
				case "ALL TERRAIN VEHICLES":
					makeName = "ATV";
					break;
				case "AUBURN":
					makeName = "AUBU";
					break;
				// Even a label that equals its code needs the full exact text, so "AUDI AG" would
				// get an empty code.
				case "AUDI":
					makeName = "AUDI";
					break;
				case "AUGUSTANA":
					makeName = "AUG";
					break;
				case "AUSTIN-HEALY":
					makeName = "AUHE";
					break;
				case "AUTOKRAFT LTD":
					makeName = "AUKR";
					break;
				case "AURANTHETIC CHARGER MC":
					makeName = "AURA";
					break;
				case "AURORA":
					makeName = "AURR";
					break;
				case "AUSTIN":
					makeName = "AUST";
					break;
				case "AUTOBIANCHI":
					makeName = "AUTA";
					break;
				case "AUTOBLEU":
					makeName = "AUTB";
					break;
				case "AUTO-MATE":
					makeName = "AUTM";
					break;
				case "AUTOCAR":
					makeName = "AUTO";
					break;
				case "AUTOCARRIER AND AC":
					makeName = "AUTR";
					break;
				case "AUTOMATIC":
					makeName = "AUTT";
					break;
				case "AUTO UNION":
					makeName = "AUTU";
					break;
				case "AUSTIN-WESTERN":
					makeName = "AUWE";
					break;
				case "AVAILABLE":
					makeName = "AVAL";
					break;
				case "AVON RUBBER CO.":
					makeName = "AVB";
					break;
				case "AVCO":
					makeName = "AVCO";
					break;
				case "AVENGER":
					makeName = "AVEN";
					break;
				case "AVERGER CAMPER TRUCK":
					makeName = "AVER";
					break;
				case "AVENGER CORP.":
					makeName = "AVGN";
					break;
				case "AVIA":
					makeName = "AVIA";
					break;
				case "AVION COACH CORP.":
					makeName = "AVIO";
					break;
				case "AVANTI":
					makeName = "AVTI";
					break;
				case "AYR-WAY CAMPERS":
					makeName = "AYRW";
					break;
				case "A-Z MFG.":
					makeName = "AZMF";
					break;
				case "AZTEC PRODUCTS, INC.":
					makeName = "AZTC";
					break;
				case "AZTEC MOTORHOME TRUCK":
					makeName = "AZTE";
					break;
				case "BAY CITY BACHLOE":
					makeName = "BACB";
					break;
				case "BARTH MOTOR HOME":
					makeName = "BACH";
					break;
				case "BAINBRIDGE MOTOR HOME":
					makeName = "BAIN";
					break;
				case "BAKER TRAILERS & BODY CO.":
					makeName = "BAKI";
					break;
				case "BALBOA MOTOR HOME":
					makeName = "BALB";
					break;
				case "BALKO,INC. OR SNO VAN":
					makeName = "BALI";
					break;
				case "BALKAN":
					makeName = "BALK";
					break;
				case "BANDI MOTORCYCLE":
					makeName = "BAND";
					break;
				case "BANKHEAD ENTERPRISES,INC.":
					makeName = "BANH";
					break;
				case "BANNER MOTOR HOME":
					makeName = "BANN";
					break;
				case "BANTAM":
					makeName = "BANT";
					break;
				case "BARBER-GREENE CO.":
					makeName = "BARB";
					break;
				case "BARRETT TRAILERS, INC.":
					makeName = "BARE";
					break;
				case "BARKER TRAILERS MFCTRS, INC":
					makeName = "BARK";
					break;
				case "BARTLETT TRAILER":
					makeName = "BARL";
					break;
				case "BARRETT":
					makeName = "BARR";
					break;
				case "BATAVUS":
					makeName = "BATA";
					break;
				case "BAY TRAILERS":
					makeName = "BAY";
					break;
				case "B B LIFT FORKLIFT TRUCK":
					makeName = "BB";
					break;
				case "BOURGET'S BIKE WORKS":
					makeName = "BBW";
					break;
				case "BEACON METAL WORKS":
					makeName = "BCMW";
					break;
				case "BEAVER MONTEREY MOTOR HOME":
					makeName = "BEAE";
					break;
				case "MOTOR HOME INDUSTRIES":
					makeName = "BEAR";
					break;
				case "BEALL TRANS-LINER, INC.":
					makeName = "BEAT";
					break;
				case "BEAVER MONTEREY MOTORHOME":
					makeName = "BEAV";
					break;
				case "BEACHCRAFT MOTOR HOME":
					makeName = "BECR";
					break;
				case "BEDFORD":
					makeName = "BEDF";
					break;
				case "BENDIX MOBILE HOME":
					makeName = "BEDX";
					break;
				case "BEECHWOOD MOTOR HOME":
					makeName = "BEEH";
					break;
				case "BEJING JEEP":
					makeName = "BEJE";
					break;
				case "BELARUS TRACTOR":
					makeName = "BELA";
					break;
				case "BELSHE INDUSTRIES, INC.":
					makeName = "BELH";
					break;
				case "BEN BOW":
					makeName = "BENB";
					break;
				case "BENELLI":
					makeName = "BENE";
					break;
				case "BENLO CO.(TRAILERS)":
					makeName = "BENL";
					break;
				case "BENSON":
					makeName = "BENS";
					break;
				case "BENTLEY":
					makeName = "BENT";
					break;
				case "BERGANTIN":
					makeName = "BERG";
					break;
				case "BERKELEY":
					makeName = "BERK";
					break;
				case "BERTONE":
					makeName = "BERO";
					break;
				case "BERING (COMMERCIAL TRUCK)":
					makeName = "BERR";
					break;
				case "BERTRAN TRAILER":
					makeName = "BERT";
					break;
				case "BETTER BUILT TRAILERS":
					makeName = "BETT";
					break;
				case "B.FOSTER & CO (TL)":
					makeName = "BFOS";
					break;
				case "BIG DOG MOTORCYCLES,LLC.":
					makeName = "BGDG";
					break;
				case "BGW MOTORCYCLE":
					makeName = "BGW";
					break;
				case "BEHNKE ENTERPRISES, INC.":
					makeName = "BHNK";
					break;
				case "BIANCHI":
					makeName = "BIAN";
					break;
				case "BIGBEN HOIST":
					makeName = "BIGB";
					break;
				case "BIG SWEDE":
					makeName = "BIGS";
					break;
				case "BIG TEX TRAILER CO.,INC.":
					makeName = "BIGT";
					break;
				case "BIG VALLEY TRAILERS, INC.":
					makeName = "BIGV";
					break;
				case "BILLS WELDING SHOP":
					makeName = "BILL";
					break;
				case "BIG MAX ALL TERRAIN VEHICLE":
					makeName = "BIMX";
					break;
				case "BIRD MOTORCYCLE":
					makeName = "BIRD";
					break;
				case "BIRMINGHAM MFG.CO.,INC.":
					makeName = "BIRM";
					break;
				case "BITTER":
					makeName = "BITT";
					break;
				case "BIZZARRINI":
					makeName = "BIZZ";
					break;
				case "B & J ENTERPRISES (TRAILER)":
					makeName = "BJEN";
					break;
				case "BUCK DANDY CO.":
					makeName = "BKDN";
					break;
				case "BECKHAM TRAILER, INC.":
					makeName = "BKHM";
					break;
				case "BLACK DIAMOND TRAILER, INC.":
					makeName = "BLAC";
					break;
				case "BLAZER":
					makeName = "BLAE";
					break;
				case "BLAIR TRAILERS, INC.":
					makeName = "BLAI";
					break;
				case "BLAW-KNOW":
					makeName = "BLAW";
					break;
				case "BLAZOR MOTOR HOME TRUCK":
					makeName = "BLAZ";
					break;
				case "BELLVIEW CAMPER":
					makeName = "BLLV";
					break;
				case "BLOOMER TRAILER MFG., INC.":
					makeName = "BLOM";
					break;
				case "BLACK RIVER":
					makeName = "BLRI";
					break;
				case "BLUE BIRD BODY CO.":
					makeName = "BLUB";
					break;
				case "BLUE RIBBON COACH CO.":
					makeName = "BLUE";
					break;
				case "BAYLINER MARINE-VALDOSTA,GA":
					makeName = "BL2";
					break;
				case "BAYLINER MARINE CORP.":
					makeName = "BL4";
					break;
				case "BMB TRACTOR":
					makeName = "BMBM";
					break;
				// Three Bombardier labels map to three codes, BMBR, BOM and BOMB, chosen only by
				// the exact text after the name. This one has no space before its parenthesis, so
				// "BOMBARDIER (SKI DOO/MOTOSKI)" with a space falls to the default.
				case "BOMBARDIER(SKI DOO/MOTOSKI)":
					makeName = "BMBR";
					break;
				// Spaced initials must keep their spaces. "B M C" gives BMC, while "BMC" written
				// solid has no label and returns empty. The same holds for B S A below.
				case "B M C":
					makeName = "BMC";
					break;
				case "B & M MFG. CO.":
					makeName = "BMMF";
					break;
				case "BMW":
					makeName = "BMW";
					break;
				case "BANDIT INDUSTRIES":
					makeName = "BNDT";
					break;
				case "BONANZA":
					makeName = "BNZA";
					break;
				case "ALSPORT/BOA-SKI":
					makeName = "BOAS";
					break;
				case "BOAT":
					makeName = "BOAT";
					break;
				case "BOBBI-KAR":
					makeName = "BOBB";
					break;
				case "BOCAR":
					makeName = "BOCA";
					break;
				case "BOCK PRODUCTS, INC.":
					makeName = "BOCK";
					break;
				case "BOBCAT":
					makeName = "BOCT";
					break;
				case "BOLENS":
					makeName = "BOLE";
					break;
				case "BOMBARDIER (SEA-DOO)":
					makeName = "BOM";
					break;
				case "BOMBARDIER (ATV)":
					makeName = "BOMB";
					break;
				case "BOMAG TRAILER":
					makeName = "BOMG";
					break;
				case "BONANZA MINI MTR HM TRUCK":
					makeName = "BONC";
					break;
				case "BOND":
					makeName = "BOND";
					break;
				case "BONNEVILLE MOTORCYCLE":
					makeName = "BONI";
					break;
				case "BORGWARD":
					makeName = "BORG";
					break;
				case "BOSS HOSS CYCLE, INC.":
					makeName = "BOSS";
					break;
				case "BRACO TRAILERS":
					makeName = "BRAC";
					break;
				case "BRAE TRAILERS, INC.":
					makeName = "BRAE";
					break;
				case "BRALL MOTOR HOME":
					makeName = "BRAL";
					break;
				case "BRASINCA":
					makeName = "BRAS";
					break;
				case "BRANDYWINE TRAVEL TRAILER":
					makeName = "BRAW";
					break;
				case "BRADCO":
					makeName = "BRDC";
					break;
				case "BRADLEY GT PASSENGER CAR":
					makeName = "BRDL";
					break;
				case "BREEZE MOTOR HOME":
					makeName = "BREE";
					break;
				case "BREAK MOTORCYCLE":
					makeName = "BREK";
					break;
				case "BREMEN":
					makeName = "BREM";
					break;
				case "BRENNER TANK, INC.":
					makeName = "BREN";
					break;
				case "BREWER UTILITY":
					makeName = "BREW";
					break;
				case "BRICKLIN PASSENGER CAR":
					makeName = "BRIC";
					break;
				case "BRIDGESTONE":
					makeName = "BRID";
					break;
				case "BRISTOL":
					makeName = "BRIS";
					break;
				case "BRISTOL MFG. CO.":
					makeName = "BRIT";
					break;
				case "BRI-MAR MANUFACTURING":
					makeName = "BRMR";
					break;
				case "BRANDY INDUSTRIES":
					makeName = "BRND";
					break;
				case "BERING TK DISTRIBUTION-VA":
					makeName = "BRNG";
					break;
				case "BROCKWAY":
					makeName = "BROC";
					break;
				case "BROADMOOR LAWN & GARDEN TRC":
					makeName = "BROD";
					break;
				case "THE BROYHILL CO.":
					makeName = "BROH";
					break;
				case "BRONCO SCOOTER":
					makeName = "BRON";
					break;
				case "BROS":
					makeName = "BROS";
					break;
				case "BROUGHAM MOTOR HOME":
					makeName = "BROU";
					break;
				case "BROWN":
					makeName = "BROW";
					break;
				case "BRUSH (ANTIQUE VEHICLES)":
					makeName = "BRSH";
					break;
				case "BRIGGS STRATTON TRUCK":
					makeName = "BRST";
					break;
				case "BERTOLINI ENGINEERING CO":
					makeName = "BRTO";
					break;
				case "BRITTANY MINI MTR HM TK":
					makeName = "BRTT";
					break;
				case "BRUTT MOTORCYCLE":
					makeName = "BRUT";
					break;
				case "B S A":
					makeName = "BSA";
					break;
				case "BUCKEYE":
					makeName = "BUCN";
					break;
				case "BUCYRUS-ERIE CO.":
					makeName = "BUCY";
					break;
				case "THE BUDD CO. TRAILER DIV.":
					makeName = "BUDC";
					break;
				case "BUDDY MOBILES HOMES, INC":
					makeName = "BUDD";
					break;
				case "BUELL":
					makeName = "BUEL";
					break;
				case "BUG":
					makeName = "BUG";
					break;
				case "BUGATTI":
					makeName = "BUGA";
					break;
				case "BUICK":
					makeName = "BUIC";
					break;
				case "BUILT-RITE TRAILERS INC.":
					makeName = "BUIL";
					break;
				case "BULLSEYE TRUCK":
					makeName = "BULL";
					break;
				case "BULTACO":
					makeName = "BULT";
					break;
				case "BUNTON CO. (TRAILERS)":
					makeName = "BUNT";
					break;
				case "BURCH":
					makeName = "BURC";
					break;
				case "BURRITO":
					makeName = "BURO";
					break;
				case "BUSH HOG":
					makeName = "BUSH";
					break;
				case "BUFFALO SPRINGFIELD":
					makeName = "BUSP";
					break;
				case "L.T.BUTLER/BUTLER,L.T.":
					makeName = "BUTE";
					break;
				case "BUTLER MFG. CO.":
					makeName = "BUTL";
					break;
				case "BUTTERFIELD MUSKETEER":
					makeName = "BUTT";
					break;
				case "BEAVER CREEK ENTERPRISES":
					makeName = "BVCR";
					break;
				case "BETTER-WAY PRODUCTS, INC.":
					makeName = "BWAY";
					break;
				case "BOYDSTUN METAL WORKS,INC.":
					makeName = "BYMW";
					break;
				case "BAKER-YORK FORK LIFT":
					makeName = "BYOR";
					break;
				case "BYERS MFG INC/SNO TRAILER":
					makeName = "BYRM";
					break;
				case "CABANA MOTOR HOME":
					makeName = "CABA";
					break;
				case "CAMPUS BIKE":
					makeName = "CABK";
					break;
				case "CLASSIC ACQUISITIONS, LLC":
					makeName = "CACV";
					break;
				case "CAPER CYCLE":
					makeName = "CACY";
					break;
				case "CADILLAC FABRICATION, INC.":
					makeName = "CADF";
					break;
				// The fabrication company label above maps to CADF, and this one maps to CADI. Any
				// extra word after CADILLAC moves the input away from this label.
				case "CADILLAC":
					makeName = "CADI";
					break;
				case "CAGIVA(MC-MFG.BY MV AGUSTA)":
					makeName = "CAGI";
					break;
				case "CALAVAR TRUCK":
					makeName = "CALA";
					break;
				case "CALKINS TRAILER":
					makeName = "CALK";
					break;
				case "CALLEN CAMPER CO.":
					makeName = "CALN";
					break;
				case "CAPRIOLO":
					makeName = "CALO";
					break;
				case "CALYPSO":
					makeName = "CALY";
					break;
				case "CAMP FORKLIFT":
					makeName = "CAME";
					break;
				case "CANNONDALE CORPORATION (MC)":
					makeName = "CANN";
					break;
				case "C & S TRAILERS":
					makeName = "CANS";
					break;
				case "CAPRI":
					makeName = "CAP";
					break;
				case "CAPACITY OF TEXAS, INC.":
					makeName = "CAPT";
					break;
				case "CARABELA":
					makeName = "CARA";
					break;
				case "CAROUSEL MOTOR HOME":
					makeName = "CARG";
					break;
				case "CARMA MFG. CO.":
					makeName = "CARM";
					break;
				case "CAROLINA MOBILE HOMES":
					makeName = "CARN";
					break;
				case "CARRIE-CRAFT DIV.":
					makeName = "CARR";
					break;
				case "CASCADE CRANE":
					makeName = "CASC";
					break;
				case "case":
					makeName = "case";
					break;
				case "CASH TRAILERS, INC.":
					makeName = "CASR";
					break;
				// Codes are not always the first letters of the label padded to four. CATERPILLAR
				// gives the three-letter CAT, so a code cannot be derived from the name and has to
				// come from this table.
				case "CATERPILLAR":
					makeName = "CAT";
					break;
				case "CARSON TRAILERS, INC":
					makeName = "CATI";
					break;
				case "CATALINA MOTOR HOME":
					makeName = "CATL";
					break;
				case "CAVALIER":
					makeName = "CAVA";
					break;
				case "CAVEMAN":
					makeName = "CAVE";
					break;
				case "C & B CUSTOM MODULAR, INC.":
					makeName = "CBCM";
					break;
				case "COBRA TRAILERS":
					makeName = "CBRA";
					break;
				case "CUSTOM TRIKES":
					makeName = "CBTL";
					break;
				case "CCC/CRANE CARRIER COMPANY":
					makeName = "CCC";
					break;
				case "CAREFREE CUSTOM CYCLES, LLC":
					makeName = "CCCY";
					break;
				case "C & C MANUFACTURING & FAB.":
					makeName = "CCMF";
					break;
				case "COUNTRY COACH MOTORHOME":
					makeName = "CCMH";
					break;
				case "C & C TRAILERS, INC.":
					makeName = "CCTI";
					break;
				case "CZ ENGINEERING, INC.":
					makeName = "CEEZ";
					break;
				case "CEI EQUIPMENT CO., INC.":
					makeName = "CEIQ";
					break;
				case "CENTURY":
					makeName = "CENR";
					break;
				case "CENTAUR":
					makeName = "CENT";
					break;
				case "CERTIFIED BOAT TRAILER":
					makeName = "CERT";
					break;
				case "CEZETTA":
					makeName = "CEZE";
					break;
				case "COLUMBIA FIBERGLASS":
					makeName = "CFS";
					break;
				case "CARGO MATE TRAILER":
					makeName = "CGMT";
					break;
				case "J & L'S CARGO EXPRESS":
					makeName = "CGXP";
					break;
				case "CHARMAC TRAILERS INC":
					makeName = "CHAH";
					break;
				case "CHAIKA":
					makeName = "CHAI";
					break;
				case "CHAMBERLIN TRAILERS":
					makeName = "CHAL";
					break;
				case "CHAMPION MOTOR HOMES":
					makeName = "CHAM";
					break;
				case "CHAMP FORKLIFT":
					makeName = "CHAP";
					break;
				case "CHECKER":
					makeName = "CHEC";
					break;
				case "CHESAPEAKE MOTOR HOME":
					makeName = "CHES";
					break;
				// Common short forms are not covered. CHEVROLET gives CHEV, but "CHEVY" has no
				// label and yields an empty Make Code.
				case "CHEVROLET":
					makeName = "CHEV";
					break;
				case "CHICAGO PNEUMATIC":
					makeName = "CHGO";
					break;
				case "CHIBI MOTORCYCLE":
					makeName = "CHIB";
					break;
				case "CHILTON TRAILER CO., INC":
					makeName = "CHIL";
					break;
				case "CHINOOK":
					makeName = "CHIN";
					break;
				case "CHIPMORE":
					makeName = "CHIP";
					break;
				case "CHECKMATE BOATS INC":
					makeName = "CHK";
					break;
				case "CHEROKEE MFG., CO.":
					makeName = "CHKE";
					break;
				case "CHASSIS KING, LLC":
					makeName = "CHKG";
					break;
				case "CHALLENGER":
					makeName = "CHLL";
					break;
				case "CHEROKEE MOTORCYCLE COMPANY":
					makeName = "CHMC";
					break;
				case "CHINOOK MOBILODGE":
					makeName = "CHNO";
					break;
				case "CHAMPION BUS, INC.":
					makeName = "CHPN";
					break;
				case "CHATEAU REC VEH DV/LASTRADA":
					makeName = "CHRV";
					break;
				case "CHRYSLER":
					makeName = "CHRY";
					break;
				case "CHEETAH BOAT MFG., INC.":
					makeName = "CHT";
					break;
				case "CHEETAH CHASSIS CORP.":
					makeName = "CHTH";
					break;
				case "CHUIO":
					makeName = "CHUI";
					break;
				case "CHEVALLERO MOTOR HOME":
					makeName = "CHVL";
					break;
				case "CIAO MOTORCYCLE":
					makeName = "CIAO";
					break;
				case "CIMATTI":
					makeName = "CIMA";
					break;
				case "CIRCLE M TRAILERS":
					makeName = "CIRM";
					break;
				case "CISITALIA":
					makeName = "CISI";
					break;
				case "CITATION TRAVEL TRAILER":
					makeName = "CITA";
					break;
				case "CITROEN":
					makeName = "CITR";
					break;
				case "CITY DUMP TRAILER":
					makeName = "CITY";
					break;
				case "CLASSIC ROADSTERS LTD.":
					makeName = "CLAC";
					break;
				case "CLARK EQUIPMENT CO.":
					makeName = "CLAR";
					break;
				case "CLASSIC TRAILER MFG.":
					makeName = "CLAS";
					break;
				case "CLAY CAMPER CO.":
					makeName = "CLAY";
					break;
				case "CLEMENT":
					makeName = "CLEM";
					break;
				case "CLENET COACH WORKS":
					makeName = "CLEN";
					break;
				case "CLEVELAND":
					makeName = "CLEV";
					break;
				case "COLEMAN MC":
					makeName = "CLMN";
					break;
				case "CLARKE TRUCK":
					makeName = "CLRK";
					break;
				case "COLT":
					makeName = "CLT";
					break;
				case "CLUA":
					makeName = "CLUA";
					break;
				case "CLARK-WILCOX":
					makeName = "CLWX";
					break;
				case "CLYPSO MOTOR HOME":
					makeName = "CLYP";
					break;
				case "CALIFORNIA MOTORCYCLE CO.":
					makeName = "CMCC";
					break;
				case "CHARLESTON MARINE CONT. INC":
					makeName = "CMCI";
					break;
				case "CAMPTEL":
					makeName = "CMPT";
					break;
				case "CAMPAWAY":
					makeName = "CMPW";
					break;
				case "CANAM MOTORCYCLE":
					makeName = "CNAM";
					break;
				case "CONCARGO":
					makeName = "CNCR";
					break;
				case "CORNELIUS MFG., INC.":
					makeName = "CNLS";
					break;
				case "COACHMEN INDUSTRIES, INC.":
					makeName = "COAH";
					break;
				case "COACH HOUSE, INC.":
					makeName = "COAI";
					break;
				case "COBRA MOTORCYCLES":
					makeName = "COBM";
					break;
				case "COBRA MFG. INC.":
					makeName = "COBR";
					break;
				case "COUNTRY COMFORT CORP. (TL)":
					makeName = "COCF";
					break;
				case "CONSTRUCTION EQUIPMENT":
					makeName = "COEQ";
					break;
				case "COLEMAN CAMPING TRAILERS":
					makeName = "COLE";
					break;
				case "COLLINS BUS":
					makeName = "COLL";
					break;
				case "COMBI":
					makeName = "COMB";
					break;
				case "COMMANDER MOTOR HOME":
					makeName = "COMD";
					break;
				case "COMET CORP":
					makeName = "COME";
					break;
				case "COMPETITIVE BOAT TRAILER":
					makeName = "COMI";
					break;
				case "CONCORD MOTOR HOME":
					makeName = "CONC";
					break;
				case "CONDOR":
					makeName = "COND";
					break;
				case "CONFEDERATE MOTOR WORKS,INC":
					makeName = "CONF";
					break;
				case "CONESTEGA MFG. CO.":
					makeName = "CONG";
					break;
				case "CONNAUGHT":
					makeName = "CONN";
					break;
				case "CONDOR COACH":
					makeName = "CONO";
					break;
				case "CONTESSA":
					makeName = "CONS";
					break;
				case "CONTINENTAL":
					makeName = "CONT";
					break;
				case "CONSULIER":
					makeName = "CONU";
					break;
				case "CONY TRUCK JAPANESE MAKE":
					makeName = "CONY";
					break;
				case "COOPER MOTORCYCLE":
					makeName = "COOP";
					break;
				case "COOPER ALPINE MOTOR HOME":
					makeName = "COPA";
					break;
				case "COPCO STEEL & ENGINEERING":
					makeName = "COPC";
					break;
				case "CORBITT":
					makeName = "CORB";
					break;
				case "CORD":
					makeName = "CORD";
					break;
				case "CORONADO MOTOR HOME":
					makeName = "CORO";
					break;
				case "CORSAIR DIV.":
					makeName = "CORS";
					break;
				case "CARRY-ON TRAILER CORP.":
					makeName = "COTC";
					break;
				case "COTTON":
					makeName = "COTN";
					break;
				case "CORTEZ MOTOR HOME":
					makeName = "COTZ";
					break;
				case "COUNTRY":
					makeName = "COUN";
					break;
				case "COVERED WAGON MTR HOME TK":
					makeName = "COVE";
					break;
				case "COVINGTON":
					makeName = "COVI";
					break;
				case "COX TRAILERS":
					makeName = "COXS";
					break;
				case "COZAD TRAILER SALES":
					makeName = "COZA";
					break;
				case "COMPTANK CORP.":
					makeName = "CPNK";
					break;
				case "COMPETITION TRAILER, INC.":
					makeName = "CPTN";
					break;
				case "COMPETITIVE TRAILERS, INC.":
					makeName = "CPTV";
					break;
				case "CRAFTSMAN":
					makeName = "CRAF";
					break;
				case "CRANE & HOIST OPERATIONS":
					makeName = "CRAN";
					break;
				case "CRAWLER TRACTOR":
					makeName = "CRAW";
					break;
				case "CREW CHIEF":
					makeName = "CRCF";
					break;
				case "CREE MOBILE HOME":
					makeName = "CREE";
					break;
				case "CORBIN MOTORS(ELECTRIC VEH)":
					makeName = "CREL";
					break;
				case "CRESCENT EQUIP.CO.,INC.(TL)":
					makeName = "CREQ";
					break;
				case "CARGO CRAFT, INC.":
					makeName = "CRGO";
					break;
				case "CRUISE MASTER":
					makeName = "CRMN";
					break;
				case "CAR MATE TRAILERS":
					makeName = "CRMT";
					break;
				case "CORN PRO TRAILERS":
					makeName = "CRNP";
					break;
				case "CROFTON CUB":
					makeName = "CROF";
					break;
				case "CROSLEY":
					makeName = "CROS";
					break;
				case "CROWN":
					makeName = "CROW";
					break;
				case "CARPENTER INDUSTRIES, INC.":
					makeName = "CRPT";
					break;
				case "CRUISIAIR MOTOR CORP.":
					makeName = "CRUI";
					break;
				case "COASTAL METAL FAB., INC.":
					makeName = "CSTL";
					break;
				case "CONST. TRLR SPECIALIST,INC.":
					makeName = "CTSI";
					break;
				case "CUBSTER":
					makeName = "CUBS";
					break;
				case "CUMMINS":
					makeName = "CUMM";
					break;
				case "CUNNINGHAM":
					makeName = "CUNN";
					break;
				case "CURRAHEE TRAILERS, INC.":
					makeName = "CURR";
					break;
				case "CUSHMAN":
					makeName = "CUSH";
					break;
				case "CUSTOM TRAILERS, INC.":
					makeName = "CUSM";
					break;
				case "CUSTOM FRAMES, INC.":
					makeName = "CUSO";
					break;
				case "CUSTOM":
					makeName = "CUST";
					break;
				case "CUSHMAN TURF-OMC LINCOLN":
					makeName = "CUTU";
					break;
				case "CAVALLO":
					makeName = "CVLO";
					break;
				case "CWC FEATHER-LITE MFG CO.":
					makeName = "CWCF";
					break;
				case "CYCLE KAMP, INC.":
					makeName = "CYCK";
					break;
				// Generic descriptions have codes too. A make recorded only as MOTORCYCLE gives
				// CYCL instead of an empty column.
				case "MOTORCYCLE":
					makeName = "CYCL";
					break;
				case "CYCLESCOOT":
					makeName = "CYSC";
					break;
				case "CZ":
					makeName = "CZ";
					break;
				case "DAVID BROWN TRACTOR":
					makeName = "DABR";
					break;
				case "DACO TRAILER CORP.":
					makeName = "DACO";
					break;
				case "DAEWOO":
					makeName = "DAEW";
					break;
				case "DAF":
					makeName = "DAF";
					break;
				case "DAIHATSU":
					makeName = "DAIH";
					break;
				case "DAIMLER":
					makeName = "DAIM";
					break;
				case "DALESMAN MOTORCYCLE":
					makeName = "DALE";
					break;
				case "DALTON TRUCK MT CAMPER":
					makeName = "DALI";
					break;
				case "DALTON'S ENTERPRISES (TL)":
					makeName = "DALT";
					break;
				case "DANUSER":
					makeName = "DANU";
					break;
				case "DARWIN":
					makeName = "DARW";
					break;
				case "DATSUN":
					makeName = "DATS";
					break;
				case "DAVIS":
					makeName = "DAVI";
					break;
				case "DAVEY":
					makeName = "DAVY";
					break;
				case "DAY'S DRYDOCK":
					makeName = "DAYS";
					break;
				case "D.B.":
					makeName = "DB";
					break;
				case "DEBONAIR":
					makeName = "DEBO";
					break;
				case "DEEP SANDERSON":
					makeName = "DEEP";
					break;
				// The full label starts with JOHN, so "DEERE" alone is not listed and returns
				// empty. The snowmobile variant with its parenthesised suffix maps separately to
				// JDER.
				case "JOHN DEERE":
					makeName = "DEER";
					break;
				case "DELHI METAL PROD.INC(BT TL)":
					makeName = "DELH";
					break;
				case "DELLOW":
					makeName = "DELL";
					break;
				case "DELAVAN IND. (TRAILER)":
					makeName = "DELN";
					break;
				case "DELOREAN":
					makeName = "DELO";
					break;
				case "DEL RAY":
					makeName = "DELR";
					break;
				case "DELTA MOTOR HOME":
					makeName = "DELT";
					break;
				case "DEMO HORSE TRAILER":
					makeName = "DEMC";
					break;
				case "DENZEL":
					makeName = "DENZ";
					break;
				case "DERBI MOTOR CORP.":
					makeName = "DERB";
					break;
				case "DESCO":
					makeName = "DESC";
					break;
				case "DESOTO":
					makeName = "DESO";
					break;
				case "DETHMERS MFG. CO.":
					makeName = "DETH";
					break;
				case "DE TOMASO":
					makeName = "DETO";
					break;
				case "DETROIT":
					makeName = "DETR";
					break;
				case "DEUTZ TRACTOR":
					makeName = "DEUT";
					break;
				case "DEVILSISS":
					makeName = "DEVI";
					break;
				case "DIAMOND C TRAILER MFG.":
					makeName = "DIAC";
					break;
				case "DIAMOND G EQUIPMENT":
					makeName = "DIAM";
					break;
				case "DIAMOND REO":
					makeName = "DIAR";
					break;
				case "DIAMOND T":
					makeName = "DIAT";
					break;
				case "DICO CO.":
					makeName = "DICO";
					break;
				case "DIGMORE":
					makeName = "DIGM";
					break;
				case "DILLY":
					makeName = "DILY";
					break;
				case "DINLI":
					makeName = "DINL";
					break;
				case "DIPLOMAT MOTOR HOME":
					makeName = "DIPL";
					break;
				case "DISCOVERER 25 MOTOR HOME":
					makeName = "DISC";
					break;
				case "DITCH WITCH":
					makeName = "DITC";
					break;
				case "DI TELLA":
					makeName = "DITE";
					break;
				case "DIAMOND TRAILERS, INC.":
					makeName = "DITR";
					break;
				case "DIVA":
					makeName = "DIVA";
					break;
				case "DIVCO":
					makeName = "DIVC";
					break;
				case "DIXIE CRAFT TRAILERS, INC.":
					makeName = "DIXE";
					break;
				case "DIXON":
					makeName = "DIXO";
					break;
				case "D K R":
					makeName = "DKR";
					break;
				case "D K W":
					makeName = "DKW";
					break;
				case "DELAHAYE":
					makeName = "DLHY";
					break;
				case "DELOUPE, INC. (TL)":
					makeName = "DLPE";
					break;
				case "DOLPHIN MOTORHOMES":
					makeName = "DLPH";
					break;
				case "DONZI MARINE":
					makeName = "DMR";
					break;
				case "DANDY":
					makeName = "DNDY";
					break;
				case "DODGE":
					makeName = "DODG";
					break;
				case "DOLPHIN":
					makeName = "DOLI";
					break;
				case "DONG FENG (EAST WIND)":
					makeName = "DONG";
					break;
				case "DONNELL BOAT TRAILER":
					makeName = "DONL";
					break;
				case "DONS BOAT TRAILER":
					makeName = "DONS";
					break;
				case "DONAHUE CORP., THE":
					makeName = "DONU";
					break;
				case "DOOLITTLE":
					makeName = "DOOL";
					break;
				case "DORSEY TRAILERS":
					makeName = "DORS";
					break;
				case "DORT (ANTIQUE VEHICLES)":
					makeName = "DORT";
					break;
				case "DOT":
					makeName = "DOT";
					break;
				case "DOUBLE D DISTRIBUTORS, INC.":
					makeName = "DOUD";
					break;
				case "DARDON, INC.":
					makeName = "DRDN";
					break;
				case "DREAMER MOTOR HOME":
					makeName = "DREM";
					break;
				case "DRESSER":
					makeName = "DRES";
					break;
				case "DROTT TRACTOR CRAWLER":
					makeName = "DROT";
					break;
				case "DRYDOCK BOAT TRAILER":
					makeName = "DRYD";
					break;
				case "DUTCH PARK, INC.":
					makeName = "DTCH";
					break;
				case "DUBSREE":
					makeName = "DUBS";
					break;
				case "DUCATI":
					makeName = "DUCA";
					break;
				case "DUTCH CRAFT MOBILEHOME":
					makeName = "DUCR";
					break;
				case "DUEL":
					makeName = "DUEL";
					break;
				case "DUESENBERG":
					makeName = "DUES";
					break;
				case "DUNHAM TRUCK":
					makeName = "DUNH";
					break;
				case "DUN-RITE MFG., LLC":
					makeName = "DUNR";
					break;
				case "DUNSTALL":
					makeName = "DUNS";
					break;
				case "DUPLEX":
					makeName = "DUPL";
					break;
				case "DURANT":
					makeName = "DURA";
					break;
				case "DUTCHMAN MANUFACTURING":
					makeName = "DUTC";
					break;
				case "DYNACYCLE":
					makeName = "DYNA";
					break;
				case "DYNAWELD TRAILER":
					makeName = "DYNW";
					break;
				case "DAYTEC CENTER":
					makeName = "DYTC";
					break;
				case "EAST MANUFACTURING CO":
					makeName = "EADU";
					break;
				case "EAGER BEAVER TRAILER":
					makeName = "EAGB";
					break;
				case "EAGLE INTERNATIONAL, INC.":
					makeName = "EAGI";
					break;
				case "EAGLE TRAILER MFG., INC.":
					makeName = "EAGL";
					break;
				case "EASTON CAR & CONSTRUCTION":
					makeName = "EAST";
					break;
				case "EATON":
					makeName = "EATO";
					break;
				case "ECONOLINE UTILITY TRAILER":
					makeName = "ECLN";
					break;
				case "ECONOLINE TRAILERS, INC.":
					makeName = "ECNO";
					break;
				case "ECO-BIKE ELEC MOTORCYCLE":
					makeName = "ECOB";
					break;
				case "EDSEL PASSENGER CAR":
					makeName = "EDSE";
					break;
				case "EDWINS":
					makeName = "EDWN";
					break;
				case "EAGLE":
					makeName = "EGIL";
					break;
				case "ELDORADO MOTOR HOME":
					makeName = "ELDO";
					break;
				case "ELECTRA VACATION HOME":
					makeName = "ELET";
					break;
				case "ELVA":
					makeName = "ELVA";
					break;
				case "EMERGENCY ONE, INC.":
					makeName = "EMON";
					break;
				case "EMPIRE TRAILER, INC.":
					makeName = "EMPI";
					break;
				case "EMW":
					makeName = "EMW";
					break;
				case "ENCORE VEHICLES, INC.":
					makeName = "ENCR";
					break;
				case "ENDURO MOTORCYCLE":
					makeName = "ENDU";
					break;
				case "ENGLISH FORD":
					makeName = "ENGF";
					break;
				case "ENTERPRISE MOTOR HOME":
					makeName = "ENPR";
					break;
				case "ENVOY":
					makeName = "ENVY";
					break;
				case "ENZMANN":
					makeName = "ENZM";
					break;
				case "ELK RIVER MACHINE CO.":
					makeName = "ERMC";
					break;
				case "ERSKINE":
					makeName = "ERSK";
					break;
				case "ESCAPE TRAILER":
					makeName = "ESCA";
					break;
				case "EXCO BOAT TRAILER":
					makeName = "ESCO";
					break;
				case "ESCAPADE MOTOR HOME":
					makeName = "ESCP";
					break;
				case "ESCORT TRAILER CORP.":
					makeName = "ESCT";
					break;
				case "ESHELMAN SPORTABOUT":
					makeName = "ESHL";
					break;
				case "ESSIX":
					makeName = "ESIX";
					break;
				case "ESQUIRE (COUNTRY SQUIRE TL)":
					makeName = "ESQU";
					break;
				case "ESSEX":
					makeName = "ESSE";
					break;
				case "ESTABLISHMENT":
					makeName = "ESTA";
					break;
				case "E-TON DYNAMICS TECH.IND.CO.":
					makeName = "ETON";
					break;
				case "EUCLID":
					makeName = "EUCL";
					break;
				case "EUREKA CAMPER TRAILER":
					makeName = "EURE";
					break;
				case "JOHN EVANS MFG. CO., INC.":
					makeName = "EVAN";
					break;
				case "EVINRUDE MOTORS":
					makeName = "EVRD";
					break;
				case "EVERYBODYS MOTOR CAR MANUFA":
					makeName = "EVRY";
					break;
				case "EXCEL MOTOR HOME":
					makeName = "EXC";
					break;
				case "EXCALIBUR":
					makeName = "EXCL";
					break;
				case "EXCELSIOR":
					makeName = "EXCR";
					break;
				case "EXTREME CYCLES":
					makeName = "EXCY";
					break;
				case "EXECUTIVE HOMES INC":
					makeName = "EXEC";
					break;
				case "EXCEL EZLOAD TRAILERS, LLC":
					makeName = "EXEZ";
					break;
				case "EXCELSIOR-HENDERSON (MC)":
					makeName = "EXHE";
					break;
				case "EXPEDITION MOTOR HOMES":
					makeName = "EXPD";
					break;
				case "EXPLORER MOTOR HOME":
					makeName = "EXPL";
					break;
				case "EXPRESS MOTORCYCLE":
					makeName = "EXPR";
					break;
				case "E-Z LOADER BOAT TRAILER":
					makeName = "EZLD";
					break;
				case "FABCO DIV":
					makeName = "FABC";
					break;
				case "FACEL - VEGA":
					makeName = "FACE";
					break;
				case "FACELLIA":
					makeName = "FACL";
					break;
				case "REDI-HAUL TRAILERS":
					makeName = "FAIM";
					break;
				case "FAIRTHORPE":
					makeName = "FAIR";
					break;
				case "FALCON KNIGHT":
					makeName = "FAKN";
					break;
				case "FALCON":
					makeName = "FALC";
					break;
				case "FANC MOTOR HOME TRUCK":
					makeName = "FAN";
					break;
				case "FARGO":
					makeName = "FARG";
					break;
				case "FARM EQUIPMENT":
					makeName = "FARM";
					break;
				case "FARWEST MOTORHOME":
					makeName = "FARW";
					break;
				case "FAST, INC. (SNOWMOBILE)":
					makeName = "FAST";
					break;
				case "FORD GOLDLINE CAMPER":
					makeName = "FDGD";
					break;
				case "FEDERAL":
					makeName = "FEDL";
					break;
				case "FELBER":
					makeName = "FELB";
					break;
				case "FELPS MFG. CORP.":
					makeName = "FELP";
					break;
				case "FERREE TRAILER CORP.":
					makeName = "FERE";
					break;
				case "FERRARI":
					makeName = "FERR";
					break;
				case "FESTIVAL MOBILE HOME":
					makeName = "FEST";
					break;
				case "FERRO-FAB CORP":
					makeName = "FFC";
					break;
				case "F H L":
					makeName = "FHL";
					break;
				case "FIAT - ABARTH":
					makeName = "FIAA";
					break;
				case "FIAT-ALLIS CONSTRUCTION,INC":
					makeName = "FIAL";
					break;
				case "FIAT":
					makeName = "FIAT";
					break;
				case "FIELD & STREAM MOTOR HOME":
					makeName = "FIEL";
					break;
				case "FIESTA TRAILER":
					makeName = "FIES";
					break;
				case "FIAT KOBELCO CONST.MACHNERY":
					makeName = "FIKO";
					break;
				case "FINELINE (BOATS)":
					makeName = "FIN";
					break;
				case "FIREBALL MOTOR HOME":
					makeName = "FIRB";
					break;
				case "FIESTA (IMPORTED BY FORD)":
					makeName = "FIST";
					break;
				case "FIVE (5) STAR ENGINEERING":
					makeName = "FIVE";
					break;
				case "FLAGSHIP MOTOR HOME":
					makeName = "FLAG";
					break;
				case "FLAIL MOWER":
					makeName = "FLAI";
					break;
				case "FLYING DUTCHMAN MOPED":
					makeName = "FLDU";
					break;
				case "FLEET":
					makeName = "FLE";
					break;
				case "FLEETWING MOBILE HOMES":
					makeName = "FLEM";
					break;
				case "FLXIBLE (FORMERLY FLEXIBLE)":
					makeName = "FLEX";
					break;
				case "FLING MOTOR HOME":
					makeName = "FLIN";
					break;
				case "FIRST LINE REFINISHING (TL)":
					makeName = "FLMR";
					break;
				case "SAUKE CENTRE WELDING":
					makeName = "FLNG";
					break;
				case "FLOE INTERNATIONAL":
					makeName = "FLOE";
					break;
				case "FLOW BOY (TL)":
					makeName = "FLOW";
					break;
				case "FMC CORP.":
					makeName = "FMC";
					break;
				case "F. N.":
					makeName = "FN";
					break;
				case "FNM":
					makeName = "FNM";
					break;
				case "FOREMOST":
					makeName = "FOMO";
					break;
				case "FONTAINE TRAILER COMPANY":
					makeName = "FONA";
					break;
				case "FONTAINE SPECIALIZED TRLR":
					makeName = "FONS";
					break;
				// Only the exact word FORD gives FORD. ENGLISH FORD, FRENCH FORD, ITALIAN FORD,
				// FORD GOLDLINE CAMPER and FIESTA (IMPORTED BY FORD) each have their own code.
				case "FORD":
					makeName = "FORD";
					break;
				case "FORSEA":
					makeName = "FORS";
					break;
				case "FORETRAVEL MOTOR HONE":
					makeName = "FOTR";
					break;
				case "FOUNTAIN FLATBED TRAILER":
					makeName = "FOUN";
					break;
				case "FOUR STAR COACH CO.":
					makeName = "FOUS";
					break;
				case "ULTRA-LITE/FOUR STATE IND":
					makeName = "FOUT";
					break;
				case "FOUR WINDS":
					makeName = "FOUW";
					break;
				case "FOUR WINNS (TL)":
					makeName = "FOWN";
					break;
				case "FOX FOX MOTORCYCLE":
					makeName = "FOX";
					break;
				case "FOXIE":
					makeName = "FOXI";
					break;
				case "FRANKE DUMP TRUCK":
					makeName = "FRAC";
					break;
				case "FRANKLIN MOTOR HOME":
					makeName = "FRAI";
					break;
				case "FRANKLIN":
					makeName = "FRAN";
					break;
				case "FRAZIER":
					makeName = "FRAZ";
					break;
				case "FRANCIS-BARNETT":
					makeName = "FRBA";
					break;
				case "FRENCH FORD":
					makeName = "FREF";
					break;
				case "FRANKFURTER TRAILER":
					makeName = "FRFU";
					break;
				// FREIGHTLINER gives FRHT. The longer FREIGHTLINER, STERLING DIV. label maps to
				// STRG, and plain STERLING maps to STLG.
				case "FREIGHTLINER":
					makeName = "FRHT";
					break;
				case "FRISKY":
					makeName = "FRIS";
					break;
				case "FRAZER-NASH":
					makeName = "FRNA";
					break;
				case "FOREST RIVER, INC. (TL)":
					makeName = "FRRV";
					break;
				case "FRANK SIVIGLIA & CO INC.":
					makeName = "FRSV";
					break;
				case "FORETRAVEL, INC.":
					makeName = "FRTV";
					break;
				case "FRUEHAUF CORP":
					makeName = "FRUE";
					break;
				case "FRUIN":
					makeName = "FRUN";
					break;
				case "FASTLINE LTD.":
					makeName = "FSTL";
					break;
				case "FAST TRAC MOTORCYCLE":
					makeName = "FTRC";
					break;
				case "FLEETWOOD FOLDING TRLRS,INC":
					makeName = "FTWD";
					break;
				case "FUJI ROBBT JR":
					makeName = "FUJI";
					break;
				case "FULLER":
					makeName = "FULL";
					break;
				case "FUNLINER MFG CO":
					makeName = "FUNL";
					break;
				case "FUNTIME CAMPER TRAILER":
					makeName = "FUNT";
					break;
				case "FUTURA MOBILE HOME":
					makeName = "FUTR";
					break;
				case "FWD CORP.":
					makeName = "FWD";
					break;
				case "FOX BETTER BUILT TRAILERS":
					makeName = "FXBB";
					break;
				case "GANN":
					makeName = "GABX";
					break;
				case "GALBREATH, INC.":
					makeName = "GALB";
					break;
				case "GALION MANUFACTURING DIV.":
					makeName = "GALI";
					break;
				case "GALAXIE":
					makeName = "GALX";
					break;
				case "GANNON":
					makeName = "GANN";
					break;
				case "GARDNER-DENVER":
					makeName = "GARD";
					break;
				case "GARELLI":
					makeName = "GARE";
					break;
				case "GARLOCK":
					makeName = "GARL";
					break;
				case "GATOR TRAILERS CORP.":
					makeName = "GATO";
					break;
				case "GAZ":
					makeName = "GAZ";
					break;
				case "G & C MFG. CO.":
					makeName = "GCMC";
					break;
				case "GREAT DANE TRAILERS, INC.":
					makeName = "GDAN";
					break;
				case "GEHL":
					makeName = "GEHL";
					break;
				case "GEM":
					makeName = "GEM";
					break;
				case "GEMINI TRAIL BIKE":
					makeName = "GEMI";
					break;
				case "GENERAL TRAILER CO., INC.":
					makeName = "GENE";
					break;
				case "GENIE":
					makeName = "GENI";
					break;
				case "GENERAL MOPED CO.":
					makeName = "GENR";
					break;
				case "GEO":
					makeName = "GEO";
					break;
				case "GEORGIE BOY MFG., INC. (MH)":
					makeName = "GEOR";
					break;
				case "GEORGIA TRLR&EQUIP-JOHNSON":
					makeName = "GEOT";
					break;
				case "GULF STREAM (MH)":
					makeName = "GFST";
					break;
				case "G & F TRAILER":
					makeName = "GFTR";
					break;
				case "G & H MANUFACTURING, INC.":
					makeName = "GHMI";
					break;
				case "GIANNINI":
					makeName = "GIAN";
					break;
				case "GIGI MOTOR HOME":
					makeName = "GIGI";
					break;
				case "GILBERN":
					makeName = "GILB";
					break;
				case "GILERA":
					makeName = "GILE";
					break;
				case "GILLIG BUS":
					makeName = "GILG";
					break;
				case "GILL":
					makeName = "GILL";
					break;
				case "GINDY MFG CORP":
					makeName = "GIND";
					break;
				case "GINETTA":
					makeName = "GINE";
					break;
				case "GITANE":
					makeName = "GITA";
					break;
				case "GLADDING":
					makeName = "GLAD";
					break;
				case "GLAS":
					makeName = "GLAS";
					break;
				case "GLOBAL ELECTRIC MOTORCARS":
					makeName = "GLBL";
					break;
				case "GOLDCOAST":
					makeName = "GLCT";
					break;
				case "GOLDEN ISLE CAMPER":
					makeName = "GLDI";
					break;
				case "GULFSTRAEM MTR HOME":
					makeName = "GLFS";
					break;
				case "GOLFMOBILE":
					makeName = "GLMB";
					break;
				case "G & G (GILLIAND & GILLIAND)":
					makeName = "GLND";
					break;
				case "GLOBE":
					makeName = "GLOB";
					break;
				case "GLOBESTAR INDUSTRIES, INC.":
					makeName = "GLOS";
					break;
				case "GLASSIC":
					makeName = "GLSC";
					break;
				// Two spellings of one company name give different codes. GENERAL MOTORS
				// CORPORATION maps to GM, while GENERAL MOTORS CORP just below maps to GMC.
				case "GENERAL MOTORS CORPORATION":
					makeName = "GM";
					break;
				case "GENERAL MOTORS CORP":
					makeName = "GMC";
					break;
				case "GMC":
					makeName = "GMC";
					break;
				case "GENERAL MARINE INDUSTRIES":
					makeName = "GNMI";
					break;
				case "GENERAL SHELTERS":
					makeName = "GNSH";
					break;
				case "GENERAL WELDING & FAB.,INC.":
					makeName = "GNWF";
					break;
				case "BILLY GOAT (LAWN VACUUM)":
					makeName = "GOAT";
					break;
				case "GO-TAG-ALONG":
					makeName = "GOGA";
					break;
				case "GOGOMOBILE":
					makeName = "GOGO";
					break;
				case "GO KART":
					makeName = "GOKT";
					break;
				case "GOLDSTAR":
					makeName = "GOLD";
					break;
				case "GOOD LYE MOTORHOME TRUCK":
					makeName = "GOLF";
					break;
				case "GOLIATH":
					makeName = "GOLI";
					break;
				case "GOOSENECK TRLR MFG.CO.INC.":
					makeName = "GOOS";
					break;
				case "GO PLA TRUCK MOUNT CAMPER":
					makeName = "GOPL";
					break;
				case "GORDON":
					makeName = "GORD";
					break;
				case "GOULD":
					makeName = "GOUL";
					break;
				case "GRAND PRIX TRAILER MFG.":
					makeName = "GPRX";
					break;
				case "GRACIELA":
					makeName = "GRAC";
					break;
				case "GRADALL":
					makeName = "GRAD";
					break;
				case "GRAHAM":
					makeName = "GRAH";
					break;
				case "GRAHAM - PAIGE":
					makeName = "GRAP";
					break;
				case "GEORGIAN MOTORHOME":
					makeName = "GREG";
					break;
				case "GREAT LAKES MOBILE HOME":
					makeName = "GREL";
					break;
				case "GREENLINE":
					makeName = "GREN";
					break;
				case "GREGORY TRAILER SALES":
					makeName = "GRER";
					break;
				case "GREAT ESCAPE":
					makeName = "GRES";
					break;
				case "GREEVES":
					makeName = "GREV";
					break;
				case "GRIEDLER":
					makeName = "GRIE";
					break;
				case "GRIFFITH":
					makeName = "GRIF";
					break;
				case "GRINGO MOTORCYCLE":
					makeName = "GRIN";
					break;
				case "GROVE RT 58 ROUGH TERM":
					makeName = "GROV";
					break;
				case "GRIMMER-SCHMIDT":
					makeName = "GRSC";
					break;
				case "GRAN SPREE MINI CAMPER":
					makeName = "GRSP";
					break;
				case "GRUMAN MOTOR HOME":
					makeName = "GRUM";
					break;
				case "GRAVELEY TRACTOR":
					makeName = "GRVE";
					break;
				case "GARDEN STATE CHASSIS (TL)":
					makeName = "GSCR";
					break;
				case "GOLD STAR ENTERPRISES":
					makeName = "GSEN";
					break;
				case "GSM":
					makeName = "GSM";
					break;
				case "GUIZZO":
					makeName = "GUIZ";
					break;
				case "GULF STATES MFG. CORP":
					makeName = "GULF";
					break;
				case "GUAZZONI":
					makeName = "GUZO";
					break;
				case "G & W MFG. (OTTAWA)":
					makeName = "GWM";
					break;
				case "GYPSUM EXPRESS LTD":
					makeName = "GYEL";
					break;
				case "GYPSY QUEEN MOTOR HOME":
					makeName = "GYPQ";
					break;
				case "GYPSY PRINCESS MTRHM TK":
					makeName = "GYPS";
					break;
				case "GAZELLE":
					makeName = "GZL";
					break;
				case "HACKNEY & SONS INC.":
					makeName = "HACK";
					break;
				case "HAFLINGER TK STARPUCH MFG":
					makeName = "HAFL";
					break;
				case "HANH":
					makeName = "HAHN";
					break;
				case "HIAB CRANE":
					makeName = "HAIB";
					break;
				case "HAIRGROVE HORSE TRAILER":
					makeName = "HAIR";
					break;
				case "HALE HORSE TRAILER":
					makeName = "HALE";
					break;
				case "HALLMARK MOTOR HOME":
					makeName = "HALM";
					break;
				case "HAULIN TRAILERS, LLC":
					makeName = "HALN";
					break;
				case "HANSA MOTORCYCLE":
					makeName = "HANS";
					break;
				case "HANU":
					makeName = "HANU";
					break;
				case "HAPPY":
					makeName = "HAPP";
					break;
				case "HARDEE MFG. CO.":
					makeName = "HARD";
					break;
				case "HARDING TRAILER CO.":
					makeName = "HARG";
					break;
				case "HARKLAU INDUSTRIES, INC.":
					makeName = "HARK";
					break;
				case "HARRINGTON MFG. CO.,INC.":
					makeName = "HARR";
					break;
				case "HARVEST MOTOR HOME":
					makeName = "HARV";
					break;
				case "HAULMARK INDUSTRIES, INC.":
					makeName = "HAUI";
					break;
				case "HAULETTE TRAILER":
					makeName = "HAUL";
					break;
				case "HAVASU":
					makeName = "HAVA";
					break;
				case "HAWTHORNE":
					makeName = "HAWT";
					break;
				case "HAYES LOG TRUCK":
					makeName = "HAYS";
					break;
				case "HAWAIIAN BOATS, INC.":
					makeName = "HBG";
					break;
				// The hyphen is required. "Harley-Davidson" gives HD, "HARLEY DAVIDSON" with a
				// space gets an empty code, and the snowmobile label below gets HDMC.
				case "HARLEY-DAVIDSON":
					makeName = "HD";
					break;
				case "HARLEY-DAVIDSON(SNOWMOBILE)":
					makeName = "HDMC";
					break;
				case "HUDSON TRAILER":
					makeName = "HDSN";
					break;
				case "HERCULIFT":
					makeName = "HECL";
					break;
				case "HEIL TRAILER INTL. INC.":
					makeName = "HEIL";
					break;
				case "HEINKEL":
					makeName = "HEIN";
					break;
				case "HENDRICKSON":
					makeName = "HEND";
					break;
				case "HENRY J":
					makeName = "HENR";
					break;
				case "HERCULES":
					makeName = "HERC";
					break;
				case "HESSTON":
					makeName = "HESS";
					break;
				case "H & H TRAILER CO.":
					makeName = "HHTC";
					break;
				case "HI-LO TRAVEL TRAILER":
					makeName = "HI";
					break;
				case "HIAWATHA":
					makeName = "HIAW";
					break;
				case "HILBILT MANUFACTURING CO.":
					makeName = "HIBT";
					break;
				case "HICKEY TRAIL-BLAZER":
					makeName = "HICK";
					break;
				case "HITCH-HIKER MFG., INC.":
					makeName = "HIHK";
					break;
				case "HI JO":
					makeName = "HIJO";
					break;
				case "HILLSBORO INDUSTRIES, INC.":
					makeName = "HILB";
					break;
				case "HILLMAN":
					makeName = "HILL";
					break;
				case "HINDUSTAN":
					makeName = "HIND";
					break;
				case "HINO":
					makeName = "HINO";
					break;
				case "HI RANGER":
					makeName = "HIRA";
					break;
				case "HIWAY TRAVELER MINI MTRHME":
					makeName = "HIWA";
					break;
				case "HOMEMADE TRAILER":
					makeName = "HMDE";
					break;
				case "HME. INC. (TL)":
					makeName = "HME";
					break;
				case "HOBBS TRAILERS":
					makeName = "HOBB";
					break;
				case "HOBART":
					makeName = "HOBT";
					break;
				case "HODAKA":
					makeName = "HODA";
					break;
				case "HOFFMAN":
					makeName = "HOF";
					break;
				case "HOLSCLAW BROTHERS, INC.":
					makeName = "HOL";
					break;
				case "HOLDEN":
					makeName = "HOLD";
					break;
				case "HOLDEN TRAILER MFG. CO.":
					makeName = "HOLE";
					break;
				case "HOLIDAY HOUSE":
					makeName = "HOLH";
					break;
				case "HOLIDAY INDUSTRIES, INC.":
					makeName = "HOLI";
					break;
				case "HOLMES WRECKER":
					makeName = "HOLK";
					break;
				case "HOLLAND":
					makeName = "HOLL";
					break;
				case "HOLIDAY RAMBLER CORP.":
					makeName = "HOLR";
					break;
				case "HOLT TRAILER":
					makeName = "HOLT";
					break;
				case "HOMEMADE MOTORCYCLE":
					makeName = "HOMD";
					break;
				// The generic MOTOR HOME label gives HOME. The switch never falls back from a
				// longer label to a shorter one, so "WINNEBAGO MOTOR HOME" matches neither this
				// nor WINNEBAGO INDUSTRIES, INC.
				case "MOTOR HOME":
					makeName = "HOME";
					break;
				case "HOMELITE":
					makeName = "HOML";
					break;
				// HOMEMADE gives HOMO, HOMEMADE TRAILER gives HMDE, HOMEMADE MOTORCYCLE gives HOMD
				// and ASSEMBLED VEHICLE-HOMEMADE gives ASVE. The longer labels are separate exact
				// matches, not refinements of this one.
				case "HOMEMADE":
					makeName = "HOMO";
					break;
				case "HONDA":
					makeName = "HOND";
					break;
				case "HONGKI OR HONG-CHI":
					makeName = "HONG";
					break;
				case "HONEY":
					makeName = "HONY";
					break;
				case "HOOPER TRAILER SALES, INC.":
					makeName = "HOOP";
					break;
				case "HORNET PORTABLE WELDER":
					makeName = "HOPW";
					break;
				case "HORCH LIMOUSINE":
					makeName = "HORC";
					break;
				case "HORSEMAN CAMPER":
					makeName = "HORS";
					break;
				case "HORNET":
					makeName = "HORT";
					break;
				case "HOREX":
					makeName = "HORX";
					break;
				case "HORIZON MOTOR HOME":
					makeName = "HORZ";
					break;
				case "HOTCHKISS":
					makeName = "HOTC";
					break;
				case "HOTOP":
					makeName = "HOTP";
					break;
				case "HOUGH":
					makeName = "HOUG";
					break;
				case "HOWARD":
					makeName = "HOWA";
					break;
				case "HRG":
					makeName = "HRG";
					break;
				case "HARRELL MFR.":
					makeName = "HRLL";
					break;
				case "HARRIMAN SALES, INC.":
					makeName = "HRRM";
					break;
				case "HERITAGE CUSTOM TRAILERS":
					makeName = "HRTG";
					break;
				case "HORTON":
					makeName = "HRTO";
					break;
				case "FORCE MFG., INC.":
					makeName = "HRVY";
					break;
				case "HUSKEE OUTDOOR EQUIPMENT":
					makeName = "HSKE";
					break;
				case "HUS-KEY MFG., INC.":
					makeName = "HSKY";
					break;
				case "HUSQVARNA (FE)":
					makeName = "HSQV";
					break;
				case "HUDSON":
					makeName = "HUDS";
					break;
				case "HUFF":
					makeName = "HUFF";
					break;
				case "HULLCO(SIKESTON TRLR SALES)":
					makeName = "HULL";
					break;
				case "HUMBER":
					makeName = "HUMB";
					break;
				case "HUMBEE SURREY":
					makeName = "HUME";
					break;
				case "HUMMEL":
					makeName = "HUML";
					break;
				case "HUMMER":
					makeName = "HUMM";
					break;
				case "HUNTSMAN":
					makeName = "HUNT";
					break;
				case "HUPMOBILE":
					makeName = "HUPM";
					break;
				case "HURST":
					makeName = "HURS";
					break;
				case "HUSABERG MOTOR AB":
					makeName = "HUSA";
					break;
				case "HUSKY MOTORCYCLE":
					makeName = "HUSK";
					break;
				case "HUSQVARNA(MFG.BY MV AGUSTA)":
					makeName = "HUSQ";
					break;
				case "HUSTLER ALL-TERRAIN":
					makeName = "HUST";
					break;
				case "HUTCO BOAT TRAILERS":
					makeName = "HUTC";
					break;
				case "HUBER-WARCO":
					makeName = "HUWA";
					break;
				case "HAWK TRAILERS, LLC":
					makeName = "HWKT";
					break;
				case "HY HOE":
					makeName = "HY";
					break;
				case "HYDRO":
					makeName = "HYDR";
					break;
				case "HY LINE ENTERPRISES INC.":
					makeName = "HYLN";
					break;
				case "HYRAM":
					makeName = "HYR";
					break;
				case "HYSTER CO":
					makeName = "HYST";
					break;
				case "HYUNDAI TRANSLEAD TRAILER":
					makeName = "HYTR";
					break;
				case "HYUNDAI":
					makeName = "HYUN";
					break;
				case "I.A.M.E.":
					makeName = "IAME";
					break;
				case "IC CORPORATION":
					makeName = "ICRP";
					break;
				case "IDEAL MOTOR HOME":
					makeName = "IDEL";
					break;
				case "IDLE-TIME":
					makeName = "IDLE";
					break;
				case "IRON HORSE TRAILER MFG.":
					makeName = "IHTM";
					break;
				case "I.K.A.":
					makeName = "IKA";
					break;
				case "INTERMOUNTAIN WHOLESALE,INC":
					makeName = "IMCO";
					break;
				case "INTERSTATE MFG INC.":
					makeName = "IMFI";
					break;
				case "I.M.P.":
					makeName = "IMPB";
					break;
				case "IMPERIAL":
					makeName = "IMPE";
					break;
				// INDIAN gives IND, while INDIAN MOTORCYCLE CO. gives INDI, so the recorded
				// wording decides which code is written.
				case "INDIAN":
					makeName = "IND";
					break;
				case "INDIAN MOTORCYCLE CO.":
					makeName = "INDI";
					break;
				case "INFINITI":
					makeName = "INFI";
					break;
				case "INGERSON MFG. CO.":
					makeName = "INGE";
					break;
				case "INTRAMOTOR":
					makeName = "INGL";
					break;
				case "INGRAM MANUFACTURING CO.":
					makeName = "INGR";
					break;
				case "INGERSOLL-RAND":
					makeName = "INGS";
					break;
				case "INGERSOLL RAUD":
					makeName = "INGU";
					break;
				case "INNOCENTI":
					makeName = "INNO";
					break;
				case "INTERNATIONAL COACH MFG.":
					makeName = "INTE";
					break;
				// INTERNATIONAL gives INTL. Labels that start with the same word, such as
				// INTERNATIONAL COACH MFG. or INTERNATIONAL TRAILER CORP., have their own codes.
				case "INTERNATIONAL":
					makeName = "INTL";
					break;
				case "INTERSTATE PRODUCTS":
					makeName = "INTP";
					break;
				case "INTERNATIONAL TRAILER CORP.":
					makeName = "INTR";
					break;
				case "INTERSTATE TRAVEL TRAILER":
					makeName = "INTS";
					break;
				case "INTERSTATE TRAILERS, INC":
					makeName = "INTT";
					break;
				case "INVADER MTRHME":
					makeName = "INVA";
					break;
				case "IRD (TRAILERS)":
					makeName = "IRD";
					break;
				case "IRONDOG TRAILERS":
					makeName = "IRDG";
					break;
				case "IRON EAGLE TRAILERS":
					makeName = "IREG";
					break;
				case "I. R. WITZER COMPANY, INC.":
					makeName = "IRWC";
					break;
				case "ISETTA":
					makeName = "ISET";
					break;
				case "ISLANDER MOTOR HOME":
					makeName = "ISLA";
					break;
				case "ISO":
					makeName = "ISO";
					break;
				case "ISUZU":
					makeName = "ISU";
					break;
				case "ITALIAN FORD":
					makeName = "ITAF";
					break;
				case "ITALJET (MC)":
					makeName = "ITAL";
					break;
				case "ITASCA MOTOR HOMES":
					makeName = "ITAS";
					break;
				case "IXAL JET MOTORCYCLE":
					makeName = "ITL";
					break;
				case "INDIANA TRAILER MANUF.":
					makeName = "ITLR";
					break;
				case "ITOM":
					makeName = "ITOM";
					break;
				case "ITASCA MOTOR HOME TRUCK":
					makeName = "ITSC";
					break;
				case "ITSU":
					makeName = "ITSU";
					break;
				case "IVECO-MFG.OF MAGIRUS TRCTRS":
					makeName = "IVEC";
					break;
				case "JACK'S TRAILER MFG.":
					makeName = "JACK";
					break;
				case "JACOBSEN":
					makeName = "JACO";
					break;
				case "JAEGER":
					makeName = "JAEG";
					break;
				case "JAGUAR":
					makeName = "JAGU";
					break;
				case "JAMBOREE MOTOR HOME TK":
					makeName = "JAMB";
					break;
				case "JAMIE'S WELDING":
					makeName = "JAMI";
					break;
				case "JAMMER CYCLE PRODUCTS, INC.":
					makeName = "JAMM";
					break;
				case "JAWA":
					makeName = "JAWA";
					break;
				case "JAYCO, INC.":
					makeName = "JAY";
					break;
				case "J B MOTOSCOOTER":
					makeName = "JB";
					break;
				case "J B ENTERPRISES":
					makeName = "JBEN";
					break;
				case "JCB EXCAVATORS, INC.":
					makeName = "JCBE";
					break;
				case "JOHN DEERE (SNOWMOBILE)":
					makeName = "JDER";
					break;
				case "JD HANDLING SYSTEMS, INC.":
					makeName = "JDHS";
					break;
				case "JEEP":
					makeName = "JEEP";
					break;
				case "JENSEN":
					makeName = "JENS";
					break;
				case "JET MOTOR HOME":
					makeName = "JET";
					break;
				case "JETMOBILE":
					makeName = "JETM";
					break;
				case "JET-SKI":
					makeName = "JETS";
					break;
				case "JIANSHE INDUSTRIES GRP CORP":
					makeName = "JIAN";
					break;
				case "JINDO CORP.":
					makeName = "JIND";
					break;
				case "JINCHENG GROUP":
					makeName = "JINS";
					break;
				case "J-J-N ENTERPRISES":
					makeName = "JJNE";
					break;
				case "JERRY JAMES TRAILERS":
					makeName = "JJT";
					break;
				case "J.L.M. INDUSTRIES/BOAT TL":
					makeName = "JLM";
					break;
				case "JET-MINI CYCLE":
					makeName = "JMCY";
					break;
				case "EAGLE MEDALLION":
					makeName = "JMED";
					break;
				case "JAMES":
					makeName = "JMS";
					break;
				case "JOHNSON CORP.":
					makeName = "JOHN";
					break;
				case "JOURNEY MOTOR HOME TRUCK":
					makeName = "JORN";
					break;
				case "JOURNEY MOTOR HOMES, INC.":
					makeName = "JOUR";
					break;
				case "JOWETT":
					makeName = "JOWE";
					break;
				case "JOY AIR":
					makeName = "JOYC";
					break;
				case "JERR-DAN (ROLLBACK TRUCK)":
					makeName = "JRDN";
					break;
				case "J-ROD INC. (TRAILERS)":
					makeName = "JROD";
					break;
				case "JOHNSTON SWEEPER COMPANY":
					makeName = "JSWP";
					break;
				case "J & W TRAILERS":
					makeName = "JW";
					break;
				case "KABOTA TRACTOR":
					makeName = "KABO";
					break;
				case "KAISER":
					makeName = "KAIS";
					break;
				case "KAJUN MTR HOME TRUCK":
					makeName = "KAJU";
					break;
				case "KAMP KING":
					makeName = "KAKI";
					break;
				case "KALYN COMPANY":
					makeName = "KALY";
					break;
				case "KAMA MOTORCYCLE":
					makeName = "KAM";
					break;
				case "KAMI MOTORCYCLE":
					makeName = "KAMI";
					break;
				case "KAMPERS KABIN":
					makeName = "KAMP";
					break;
				case "KARAVAN TRAILERS, INC":
					makeName = "KARA";
					break;
				case "KARD CO.":
					makeName = "KARD";
					break;
				case "KARMANN-GHIA":
					makeName = "KARG";
					break;
				case "KARI COOL TRAILER":
					makeName = "KARI";
					break;
				case "KARTOTE":
					makeName = "KART";
					break;
				case "KAUFMAN TRAILERS, INC.":
					makeName = "KAUF";
					break;
				case "KAWASAKI MOTORS MFG. (BOAT)":
					makeName = "KAW";
					break;
				// KAWASAKI alone gives KAWK. The marine and snowmobile labels give KAW and KMCU,
				// so the same brand can produce three codes depending on how the make text was
				// recorded.
				case "KAWASAKI":
					makeName = "KAWK";
					break;
				case "KAYOT, INC.":
					makeName = "KAYO";
					break;
				case "K-BON":
					makeName = "KBON";
					break;
				case "KDF":
					makeName = "KDF";
					break;
				case "KELLY LOADER":
					makeName = "KELL";
					break;
				case "KENSINGTON MOTOR HOME":
					makeName = "KENS";
					break;
				case "KENTUCKY MFG. CO.":
					makeName = "KENT";
					break;
				case "KENNY BOYCE MOTORCYCLES":
					makeName = "KENY";
					break;
				case "KEYSTONE TRAILER & EQUIP":
					makeName = "KEYO";
					break;
				// Only the full company name is listed, so a make stored as plain "KIA" returns an
				// empty code.
				case "KIA MOTORS CORPORATION":
					makeName = "KIA";
					break;
				case "KIBBI, INC.":
					makeName = "KIBB";
					break;
				case "KID ALL TERRAIN VEH":
					makeName = "KID";
					break;
				case "KIEFER BUILT, INC.":
					makeName = "KIEF";
					break;
				case "KING MIDGET":
					makeName = "KIMI";
					break;
				case "KIMPN TRUCK":
					makeName = "KIN";
					break;
				case "KING TRAILER CO.,INC.":
					makeName = "KINE";
					break;
				case "KING-CO.":
					makeName = "KINF";
					break;
				case "KINGS HIGHWAY":
					makeName = "KING";
					break;
				case "KISSEL MTR CAR CO(ANTQ.VEH)":
					makeName = "KISS";
					break;
				case "KIT GOLDEN ST MOBILE HOME":
					makeName = "KIT";
					break;
				case "KITTY CAT MOTORCYCLE":
					makeName = "KITK";
					break;
				case "KINGSWOOD MOTOR HOME TRUCK":
					makeName = "KIWO";
					break;
				case "KLASSIC TRAILER MFG.":
					makeName = "KLAS";
					break;
				case "KLIMEK WELDING & MFG.":
					makeName = "KLMK";
					break;
				case "KAWASAKI/SNO*JET-SNOWMOBILE":
					makeName = "KMCU";
					break;
				case "KNOX":
					makeName = "KNOX";
					break;
				case "KENT CRAFT":
					makeName = "KNT";
					break;
				case "KOBELCO":
					makeName = "KOBE";
					break;
				case "KODIAK MOTOR HOME":
					makeName = "KODI";
					break;
				case "KOEHRING":
					makeName = "KOEH";
					break;
				case "KOHLER CEMENT MIXER":
					makeName = "KOHL";
					break;
				case "KOMATSU CATERPILLAR TRAC":
					makeName = "KOMA";
					break;
				case "KOMFORT TRAVEL TRAILER":
					makeName = "KOMF";
					break;
				case "KOMAR":
					makeName = "KOMR";
					break;
				case "KOUNTRYAIRE MINI MTR-HOME":
					makeName = "KOUN";
					break;
				case "KRAGER KUSTOM KOACH INC":
					makeName = "KRAE";
					break;
				case "KROMAG MOPED":
					makeName = "KROM";
					break;
				case "KROWN CAMPER":
					makeName = "KROW";
					break;
				case "KASEA MOTORSPORTS":
					makeName = "KSEA";
					break;
				case "KTM":
					makeName = "KTM";
					break;
				case "KUBOTA TRACTOR CORP.":
					makeName = "KUBO";
					break;
				case "KURTIS KRAFT":
					makeName = "KURT";
					break;
				case "KUTZ FARM EQUIPMENT, INC.":
					makeName = "KUTZ";
					break;
				// KENWORTH MOTOR TRUCK CO. gives the two-letter KW. "KENWORTH" alone has no label.
				case "KENWORTH MOTOR TRUCK CO.":
					makeName = "KW";
					break;
				case "KW DART":
					makeName = "KWDT";
					break;
				case "KYMCO (MC)":
					makeName = "KYMC";
					break;
				case "KEYSTONE RV CO.":
					makeName = "KYRV";
					break;
				case "LADY BEA TRAILERS":
					makeName = "LABE";
					break;
				case "LADA":
					makeName = "LADA";
					break;
				case "LANDAU MOTOR HOME":
					makeName = "LADU";
					break;
				case "AMERICAN LAFRANCE":
					makeName = "LAFR";
					break;
				case "LAFAYETTE MOBILE HOME":
					makeName = "LAFY";
					break;
				case "LAGONDA":
					makeName = "LAGO";
					break;
				case "LASALLE":
					makeName = "LALL";
					break;
				case "LAMBRETTA":
					makeName = "LAMB";
					break;
				case "LAMBORGHINI":
					makeName = "LAMO";
					break;
				case "LANCHESTER":
					makeName = "LANC";
					break;
				case "R V INDUSTRIES INC":
					makeName = "LAND";
					break;
				case "LANDOLL CORP.":
					makeName = "LANL";
					break;
				case "LANCER":
					makeName = "LANR";
					break;
				case "LANDEAU MOTOR HOME":
					makeName = "LANU";
					break;
				case "LARK":
					makeName = "LARK";
					break;
				case "LARRUP":
					makeName = "LARR";
					break;
				case "LASER PASSENGER CAR":
					makeName = "LASE";
					break;
				case "LAKE & SHORE CAMPER":
					makeName = "LASH";
					break;
				case "LAVERDA (MC)":
					makeName = "LAVE";
					break;
				case "LAYTON HOMES, CORP":
					makeName = "LAYT";
					break;
				case "LAZY DAZE MOTOR HOME TRUCK":
					makeName = "LAZD";
					break;
				case "LE BEAU ENTERPRISES":
					makeName = "LBAU";
					break;
				case "LIEBHERR":
					makeName = "LBHR";
					break;
				case "LOAD BOSS, INC.":
					makeName = "LBOS";
					break;
				case "LBT INC (DIV.FRUEHAUF CORP)":
					makeName = "LBT";
					break;
				case "LIBERTY, INC.":
					makeName = "LBTY";
					break;
				case "L & D TRAILERS":
					makeName = "LD";
					break;
				case "LOADMASTER, INC.":
					makeName = "LDMS";
					break;
				case "LOAD TRAIL, INC.":
					makeName = "LDTL";
					break;
				case "LEA-FRANCIS":
					makeName = "LEAF";
					break;
				case "LECTRACAN":
					makeName = "LECT";
					break;
				case "LEDWELL&SON ENTERPRISES,INC":
					makeName = "LEDW";
					break;
				case "LEER":
					makeName = "LEER";
					break;
				case "LEISURETIME MOTOR HOME":
					makeName = "LEIS";
					break;
				case "LEKOI":
					makeName = "LEKO";
					break;
				case "LELAND ENGINEERING, INC.":
					makeName = "LELA";
					break;
				case "LELY HAY FLUFFER":
					makeName = "LELY";
					break;
				case "LEON MFG. CO.(FE & GARDEN)":
					makeName = "LEON";
					break;
				case "LEPROTTO MTR BIKE":
					makeName = "LEPR";
					break;
				case "LE ROI":
					makeName = "LERO";
					break;
				case "LETOURNEAU RG":
					makeName = "LETO";
					break;
				case "LEVIS (MC)":
					makeName = "LEVI";
					break;
				case "LEWIS-SHEPARD":
					makeName = "LEWI";
					break;
				case "LEXUS":
					makeName = "LEXS";
					break;
				case "LEYLAND":
					makeName = "LEYL";
					break;
				case "LAFORZA":
					makeName = "LFZA";
					break;
				case "L & G TRACTOR":
					makeName = "LG";
					break;
				case "LONG CHIH INDUSTRIAL CO.":
					makeName = "LGCH";
					break;
				case "LIBERTY MOBILE HOME":
					makeName = "LIBE";
					break;
				case "LIFETIME MFG CO":
					makeName = "LIFE";
					break;
				case "LIFTMASTER FORKLIFT":
					makeName = "LIFM";
					break;
				case "LIFTALL":
					makeName = "LIFT";
					break;
				case "LILAC":
					makeName = "LILA";
					break;
				case "LIL' CAT, INC.":
					makeName = "LILC";
					break;
				case "LILLISTON":
					makeName = "LILL";
					break;
				case "LIL INDIAN MINI BIKE":
					makeName = "LILN";
					break;
				// LINCOLN gives LINC, while the welder label below gives LNCO. Words in
				// parentheses must match exactly for the second.
				case "LINCOLN":
					makeName = "LINC";
					break;
				case "LINDSAY":
					makeName = "LIND";
					break;
				case "LINHAI":
					makeName = "LINH";
					break;
				case "LION FORK LIFT":
					makeName = "LION";
					break;
				case "LITTLE PROSPECTOR MTR HM":
					makeName = "LIPR";
					break;
				case "LISTER":
					makeName = "LIST";
					break;
				case "LTTL DUDE TL CO/TX DUDE INC":
					makeName = "LITD";
					break;
				case "LLOYD":
					makeName = "LLOY";
					break;
				case "LANCIA":
					makeName = "LNCI";
					break;
				case "LINCOLN ELEC/WELDER (CONST)":
					makeName = "LNCO";
					break;
				// LAND ROVER gives LNDR, plain ROVER gives ROVR, and RANGE ROVER OF N. AMERICA
				// gives RROV. "RANGE ROVER" alone matches none of them.
				case "LAND ROVER":
					makeName = "LNDR";
					break;
				case "LINDY MOTORHOME TRUCK":
					makeName = "LNDY";
					break;
				case "LA NEW INDUSTRIES, INC.":
					makeName = "LNEW";
					break;
				case "LONE WOLFE":
					makeName = "LNWF";
					break;
				case "LOAD RITE TRAILERS":
					makeName = "LOAD";
					break;
				case "LOAD KING TRAILER CO.":
					makeName = "LOAK";
					break;
				case "LONG":
					makeName = "LOBK";
					break;
				case "LOCKE ENTERPRISES OF NY INC":
					makeName = "LOCK";
					break;
				case "LOCOMOBILE":
					makeName = "LOCO";
					break;
				case "LOADCRAFT DIV., BUSHOG":
					makeName = "LODC";
					break;
				case "LOAD-EAZ TRAILER, INC.":
					makeName = "LODZ";
					break;
				case "LOG":
					makeName = "LOG";
					break;
				case "LOGAN COACH, INC.":
					makeName = "LOGN";
					break;
				case "LOLA":
					makeName = "LOLA";
					break;
				case "LOMBARD":
					makeName = "LOM";
					break;
				case "LONDON":
					makeName = "LOND";
					break;
				case "LONG FARM TRACTOR":
					makeName = "LONG";
					break;
				case "LONGRUN (TRAILER)":
					makeName = "LONR";
					break;
				case "LONG TRAILER COMPANY, INC.":
					makeName = "LONT";
					break;
				case "LOODCRAFT":
					makeName = "LOOD";
					break;
				case "LOPROFILE BOAT TRAILER":
					makeName = "LOPR";
					break;
				case "LOTUS":
					makeName = "LOTU";
					break;
				case "LOW BOY TRAILERS":
					makeName = "LOWB";
					break;
				case "LAPALMA MOBILE HOME":
					makeName = "LPAL";
					break;
				case "LEITCHFIELD TRUCK EQUIP.INC":
					makeName = "LTCH";
					break;
				case "LUFKIN TRAILERS":
					makeName = "LUFK";
					break;
				case "LUCKY":
					makeName = "LUKY";
					break;
				case "LULL":
					makeName = "LULL";
					break;
				case "LONE WOLF TRAILER CO.,INC.":
					makeName = "LWLF";
					break;
				case "LYNN-ROWTRUK":
					makeName = "LYNR";
					break;
				// The label includes the corporate suffix. MACK TRUCKS, INC. gives MACK, but
				// "MACK" or "MACK TRUCKS" alone match nothing.
				case "MACK TRUCKS, INC.":
					makeName = "MACK";
					break;
				case "MADISON MOTORHOME":
					makeName = "MADI";
					break;
				case "MAGIC TILT TRLR MFG CO INC":
					makeName = "MAGC";
					break;
				case "MAGLINE, INC.":
					makeName = "MAGL";
					break;
				case "MAGNOLIA MOBILE HOMES MFG.":
					makeName = "MAGN";
					break;
				case "MAGNUM CUSTOM TRLR MFG CO":
					makeName = "MAGT";
					break;
				case "MARMON HERRINGTON":
					makeName = "MAHA";
					break;
				case "MAHINDRA":
					makeName = "MAHI";
					break;
				case "MAICO":
					makeName = "MAIC";
					break;
				case "MARK IV":
					makeName = "MAIV";
					break;
				case "MAL TRACTOR":
					makeName = "MAL";
					break;
				case "MALAGUTI MOTORCYCLE":
					makeName = "MALA";
					break;
				case "MALLARD COACH CORP.":
					makeName = "MALL";
					break;
				case "MALYETTE":
					makeName = "MALY";
					break;
				case "MANAC, INC. (TL)":
					makeName = "MANA";
					break;
				case "MANCO PRODUCTS, INC.":
					makeName = "MANC";
					break;
				case "MANET":
					makeName = "MANE";
					break;
				case "MANN MADE PRODUCTS, INC.":
					makeName = "MANM";
					break;
				case "MARQUE, INC.":
					makeName = "MAQI";
					break;
				case "MARATHON MOTOR HOME":
					makeName = "MARA";
					break;
				case "MARCOS":
					makeName = "MARC";
					break;
				case "MARINE GROUP LLC(PRO-CRAFT)":
					makeName = "MARG";
					break;
				case "MARINE CAMPER TRAILER":
					makeName = "MARI";
					break;
				case "MARKING MFG.":
					makeName = "MARK";
					break;
				case "MARSHALL TRAILER SALES INC.":
					makeName = "MARL";
					break;
				case "MARMON":
					makeName = "MARM";
					break;
				case "MARQUIS":
					makeName = "MARQ";
					break;
				case "MARUSHO":
					makeName = "MARU";
					break;
				case "MASCOT":
					makeName = "MASC";
					break;
				case "MASERATI":
					makeName = "MASE";
					break;
				case "MASSON'S WELDING":
					makeName = "MASN";
					break;
				case "MASTERCRAFT TRUCK":
					makeName = "MASR";
					break;
				case "MASSEY-FERGUSON":
					makeName = "MASS";
					break;
				case "MASSEY":
					makeName = "MASY";
					break;
				case "MATRA":
					makeName = "MATA";
					break;
				case "MATE TRAILERS":
					makeName = "MATE";
					break;
				case "MATLOCK TRAILER CORP.":
					makeName = "MATL";
					break;
				case "MATRETTE":
					makeName = "MATR";
					break;
				case "MAULDIN MFG. CO., INC.":
					makeName = "MAUL";
					break;
				case "MAVERICK":
					makeName = "MAV";
					break;
				case "MARVELL MOBILE HOME":
					makeName = "MAVL";
					break;
				case "MAXWELL ANTIQUE CAR":
					makeName = "MAXL";
					break;
				case "MAYCE MOTORHOME":
					makeName = "MAYC";
					break;
				case "MAYFLOWER TRAILERS OR HOMES":
					makeName = "MAYF";
					break;
				case "MAZDA":
					makeName = "MAZD";
					break;
				case "M B":
					makeName = "MB";
					break;
				case "MASTERCRAFT BOAT CO.":
					makeName = "MBC";
					break;
				case "MOBILE SCOUT TRUCK":
					makeName = "MBL";
					break;
				case "M.B.M.":
					makeName = "MBM";
					break;
				case "MOBILE TRAVELER":
					makeName = "MBTR";
					break;
				case "MCCLAIN TRAILER MFG. CO.":
					makeName = "MCCL";
					break;
				case "MOTOR COACH INDUSTRIES, INC":
					makeName = "MCIN";
					break;
				case "MECOX RESOURCES SA DE CV":
					makeName = "MCOX";
					break;
				case "MCCORD MANUFACTURING INC/TL":
					makeName = "MCRD";
					break;
				case "MODULAR SYSTEMS, INC.":
					makeName = "MDLR";
					break;
				case "M D S":
					makeName = "MDS";
					break;
				case "MEAN":
					makeName = "MEAN";
					break;
				case "MELMAR MOTOR HOME":
					makeName = "MELA";
					break;
				case "MELEX GOLF CARTS":
					makeName = "MELE";
					break;
				case "MELMAK MOTOR HOME":
					makeName = "MELM";
					break;
				case "MELROE DIV.":
					makeName = "MELR";
					break;
				// MERCURY gives MERC. The two MERCURY MARINE labels, told apart by their
				// parenthesised type, give MRCU and QSR.
				case "MERCURY":
					makeName = "MERC";
					break;
				case "MERIGO":
					makeName = "MERG";
					break;
				case "MERRITT EQUIPMENT CO.":
					makeName = "MERI";
					break;
				case "MERKUR":
					makeName = "MERK";
					break;
				case "MERHOW INDUSTRIES, INC.":
					makeName = "MERW";
					break;
				// The hyphen is needed here as well. "MERCEDES BENZ" or "MERCEDES" return an empty
				// code.
				case "MERCEDES-BENZ":
					makeName = "MERZ";
					break;
				case "MESSERSCHMITT":
					makeName = "MESS";
					break;
				case "METAL CRAFT MANUFACTURING":
					makeName = "META";
					break;
				case "METEOR":
					makeName = "METE";
					break;
				case "METROPOLITAN":
					makeName = "METR";
					break;
				case "MEYERS":
					makeName = "MEYE";
					break;
				case "METAL FABRICATION, INC.":
					makeName = "MFAB";
					break;
				case "MG":
					makeName = "MG";
					break;
				case "MONGOOSE TRAILERS":
					makeName = "MGOS";
					break;
				case "MGS, INC.":
					makeName = "MGS";
					break;
				case "MICRO CONCEPT CARS":
					makeName = "MICC";
					break;
				case "MICHIGAN":
					makeName = "MICH";
					break;
				case "MIDAS MINI MOTOR HOME":
					makeName = "MIDA";
					break;
				case "MIDWEST IND./SHORE-LANDER":
					makeName = "MIDI";
					break;
				case "MIDMOUNT":
					makeName = "MIDM";
					break;
				case "MIDAS INTERNATIONAL CORP.":
					makeName = "MIDS";
					break;
				case "MITSUBISHI FUSO TRUCK":
					makeName = "MIFU";
					break;
				case "MIGHTY MOLE":
					makeName = "MIGH";
					break;
				case "MIKASA":
					makeName = "MIKA";
					break;
				case "MIKRUS":
					makeName = "MIKR";
					break;
				case "MILLER TRAILERS INC.":
					makeName = "MILL";
					break;
				case "MILLER EQUIP. DIV/EQUIP.CO.":
					makeName = "MILR";
					break;
				case "MILLER TILT-TOP TRAILER INC":
					makeName = "MILT";
					break;
				case "MINNEAPOLIS MOLINE FARM":
					makeName = "MIMO";
					break;
				case "MILLER INDUSTRIES":
					makeName = "MIND";
					break;
				case "MINERVA SALOON CAR":
					makeName = "MINE";
					break;
				case "MINISCOOTER":
					makeName = "MINI";
					break;
				case "MINNELLI MINI BIKE":
					makeName = "MINN";
					break;
				case "MISTRAL":
					makeName = "MIST";
					break;
				case "MITCHELL MOTOR HOME TRUCK":
					makeName = "MIT";
					break;
				case "MITSUBISHI":
					makeName = "MITS";
					break;
				case "MI-JACK PRODUCTS":
					makeName = "MJCK";
					break;
				case "MK 5-1400 MOTOR HOME":
					makeName = "MKMH";
					break;
				case "MILLENNIUM TRAILERS, INC.":
					makeName = "MLLM";
					break;
				case "MELROSE TRACTOR TRUCK":
					makeName = "MLRO";
					break;
				case "MULTITION HYDRAULIC TRUCK":
					makeName = "MLTI";
					break;
				case "MOBILUX":
					makeName = "MLXC";
					break;
				case "MONACO":
					makeName = "MNAC";
					break;
				case "MOND INDUSTRIES INC.":
					makeName = "MNDI";
					break;
				case "MINI-MOE":
					makeName = "MNIM";
					break;
				case "MINI (PC)":
					makeName = "MNNI";
					break;
				case "MONROE MOTORS INC. (TL)":
					makeName = "MNRO";
					break;
				case "MONSOON MOTORSPORTS":
					makeName = "MNSN";
					break;
				case "MONTEGO MOTORCYCLE":
					makeName = "MNTG";
					break;
				case "MOBILE AUTO CRUSHER TRUCK":
					makeName = "MOBA";
					break;
				case "MOTO-BETA":
					makeName = "MOBE";
					break;
				case "MOTOBIC":
					makeName = "MOBI";
					break;
				case "MOBYLETTE":
					makeName = "MOBY";
					break;
				case "MODEL A & MODEL T MOTOR CAR":
					makeName = "MODE";
					break;
				case "MODERN":
					makeName = "MODH";
					break;
				case "MODERN (TRAILERS)":
					makeName = "MODN";
					break;
				case "MODERN, INC (FE)":
					makeName = "MODR";
					break;
				case "MOTO GUZZI":
					makeName = "MOGU";
					break;
				case "MOJAVE":
					makeName = "MOJA";
					break;
				case "MOTO MORINI":
					makeName = "MOMO";
					break;
				case "MONARCH":
					makeName = "MONA";
					break;
				case "MONDIAL":
					makeName = "MOND";
					break;
				case "MONARCH MOTOR HOME":
					makeName = "MONH";
					break;
				case "MONITOR COACH CO.":
					makeName = "MONI";
					break;
				case "MONON TRAILER DIV.":
					makeName = "MONN";
					break;
				case "MONROE TRACTOR":
					makeName = "MONR";
					break;
				case "MONTE MOTORCYCLE":
					makeName = "MONT";
					break;
				case "MONTONE MFG. CO.":
					makeName = "MONW";
					break;
				case "MONZA":
					makeName = "MONZ";
					break;
				case "MOPED MOTORCYCLE":
					makeName = "MOPE";
					break;
				case "MORETTI":
					makeName = "MORE";
					break;
				case "MORGAN":
					makeName = "MORG";
					break;
				case "MORMAN":
					makeName = "MORM";
					break;
				case "MORRIS":
					makeName = "MORR";
					break;
				case "MOTO RUMI":
					makeName = "MORU";
					break;
				case "MOSKVITCH":
					makeName = "MOSK";
					break;
				case "MOTOBECANE":
					makeName = "MOTB";
					break;
				case "MOTOM":
					makeName = "MOTM";
					break;
				case "MOTO CROSS DIRT BIKE":
					makeName = "MOTO";
					break;
				case "MO TRAILER CORP.":
					makeName = "MOTR";
					break;
				case "MONTESA":
					makeName = "MOTS";
					break;
				case "MOXON INDUSTRIES":
					makeName = "MOXO";
					break;
				case "MARAUDER TRAVELERS, INC.":
					makeName = "MRAU";
					break;
				case "MARCO":
					makeName = "MRCS";
					break;
				case "MERCURY MARINE (SNOWMOBILE)":
					makeName = "MRCU";
					break;
				case "MOTORETTE":
					makeName = "MRTE";
					break;
				case "MASTER TOW, INC.":
					makeName = "MSTW";
					break;
				case "MOTOBECANE MOPED":
					makeName = "MTBE";
					break;
				case "MATCHLESS":
					makeName = "MTCH";
					break;
				case "MIGHTY MOVER TRAILERS, INC.":
					makeName = "MTMV";
					break;
				case "TRAILERS DE MONTERREY, S.A.":
					makeName = "MTRY";
					break;
				case "MUELLER":
					makeName = "MUEL";
					break;
				case "MUHLBERG":
					makeName = "MUHL";
					break;
				case "MULLER CEMENT MIXER":
					makeName = "MULL";
					break;
				case "MUNCIE":
					makeName = "MUNC";
					break;
				case "MUNTZ MOTOR HOME":
					makeName = "MUNT";
					break;
				case "MURENA":
					makeName = "MURE";
					break;
				case "MURRAY, OHIO MFG. CO.":
					makeName = "MURR";
					break;
				case "MUSKN":
					makeName = "MUSK";
					break;
				case "MUSTANG":
					makeName = "MUST";
					break;
				case "MUV-ALL TRLRS MULTECH CORP.":
					makeName = "MUVA";
					break;
				case "MV AGUSTA":
					makeName = "MVAU";
					break;
				case "MARINE VENTURE ENTRPRS, INC":
					makeName = "MVEN";
					break;
				case "MAX-ATLAS EQUIP. INTL.,INC":
					makeName = "MXAT";
					break;
				case "MYCO INDUSTRIES":
					makeName = "MYCO";
					break;
				case "MAYFAIRER MOTOR HOME":
					makeName = "MYFA";
					break;
				case "M Z":
					makeName = "MZ";
					break;
				case "MZMA":
					makeName = "MZMA";
					break;
				case "NABORS":
					makeName = "NABO";
					break;
				case "NASH - HEALY":
					makeName = "NAHE";
					break;
				case "NARDI-DANESE":
					makeName = "NARD";
					break;
				case "NASH":
					makeName = "NASH";
					break;
				case "NASH MFG. (TRAILERS)":
					makeName = "NASM";
					break;
				case "NATIONAL MOBILE HOME TRUCK":
					makeName = "NATL";
					break;
				case "NORTHERN BAY CO., INC.":
					makeName = "NBAY";
					break;
				case "NISSAN DIESEL MOTOR CO.":
					makeName = "NDMC";
					break;
				case "NECKAR":
					makeName = "NECK";
					break;
				case "NECKOVER TRAILER MFG. CO.":
					makeName = "NECT";
					break;
				case "NEOPLAN USA CORP. (BUS)":
					makeName = "NEOP";
					break;
				case "NEW ENGLAND HOMES OR TRLRS":
					makeName = "NEWE";
					break;
				case "NEW HOLLAND":
					makeName = "NEWH";
					break;
				case "NEW IDEA":
					makeName = "NEWI";
					break;
				case "NEWELL COACH CORP.":
					makeName = "NEWL";
					break;
				case "NEWPORT MOTOR HOME":
					makeName = "NEWP";
					break;
				case "NEW WAY":
					makeName = "NEWY";
					break;
				case "NEW FLYER":
					makeName = "NFLY";
					break;
				case "NORTHERN HYDRAULICS, INC":
					makeName = "NHYD";
					break;
				case "NIMROD TENT TRAILER":
					makeName = "NIMR";
					break;
				// NISSAN gives NISS, and NISSAN DIESEL MOTOR CO. gives NDMC.
				case "NISSAN":
					makeName = "NISS";
					break;
				case "NODINE MFG.":
					makeName = "NODE";
					break;
				case "NOMAD TRAILERS":
					makeName = "NOMA";
					break;
				case "NORTHWEST":
					makeName = "NORH";
					break;
				case "NORMAN":
					makeName = "NORM";
					break;
				case "NORTHERN TRAILER":
					makeName = "NORR";
					break;
				case "NORRIS MOTOR HOME":
					makeName = "NORS";
					break;
				case "NORTON":
					makeName = "NORT";
					break;
				case "NOVA FABRICATING":
					makeName = "NOVA";
					break;
				case "NORTHWIND":
					makeName = "NOWI";
					break;
				case "NEW PROCESS":
					makeName = "NPRO";
					break;
				case "NORTHWOOD":
					makeName = "NRWD";
					break;
				case "NSU":
					makeName = "NSU";
					break;
				case "NSU-FIAT":
					makeName = "NSUF";
					break;
				case "NUWAY MOBILE HOME MFG. CO.":
					makeName = "NUWE";
					break;
				case "NUWA HORIZON CAMPER TRAILER":
					makeName = "NUWH";
					break;
				case "NORTHWEST CUSTOM TRAILER":
					makeName = "NWCT";
					break;
				case "NEWMAR CORP.":
					makeName = "NWMR";
					break;
				case "OAKLAND":
					makeName = "OAKL";
					break;
				case "OBERG SHEAR/BALER":
					makeName = "OBEG";
					break;
				case "OCI MFG., CO":
					makeName = "OCIM";
					break;
				case "OWENS-CLASSIC, INC.":
					makeName = "OCMI";
					break;
				case "ODOM BOYD TRAILER MFG. CO.":
					makeName = "ODOM";
					break;
				case "OGLE":
					makeName = "OGLE";
					break;
				case "OHTA":
					makeName = "OHTA";
					break;
				case "OLDSMOBILE":
					makeName = "OLDS";
					break;
				case "OLGEN MFG. CO.":
					makeName = "OLGE";
					break;
				case "OLIVER":
					makeName = "OLIV";
					break;
				case "OLSEN":
					makeName = "OLSE";
					break;
				case "OLYMPIA MOTOR HOME":
					makeName = "OLYM";
					break;
				case "OMC JOHNSON":
					makeName = "OMCJ";
					break;
				case "OMEGA":
					makeName = "OMEG";
					break;
				case "ONAN":
					makeName = "ONAN";
					break;
				case "ONYX FLYER":
					makeName = "ONYX";
					break;
				case "OUTDOOR POWER EQUIPMENT DIV":
					makeName = "OPED";
					break;
				case "OPEL":
					makeName = "OPEL";
					break;
				case "OPEN ROAD":
					makeName = "OPEN";
					break;
				case "OPEN ROAD CAMPERS, INC.":
					makeName = "OPNR";
					break;
				case "OREGON MFG. CO., INC.":
					makeName = "OREG";
					break;
				case "OSCA":
					makeName = "OSCA";
					break;
				case "OSHKOSH MOTOR TRUCK CO.":
					makeName = "OSHK";
					break;
				case "OSI":
					makeName = "OSI";
					break;
				case "OSSA":
					makeName = "OSSA";
					break;
				case "OSHKOSH TRAILER DIVISION":
					makeName = "OSTD";
					break;
				case "OTASCO":
					makeName = "OTAS";
					break;
				case "OUTLAW TRAILERS":
					makeName = "OTLW";
					break;
				case "OTOSAN":
					makeName = "OTOS";
					break;
				case "EVINRUDE/JOHNSON (SB)":
					makeName = "OUTM";
					break;
				case "OVERBILT TRAILER CO.":
					makeName = "OVBT";
					break;
				case "OVERLAND MFG. CO.":
					makeName = "OVEL";
					break;
				case "OVERLAND":
					makeName = "OVER";
					break;
				case "OVERLAND MOTOR HOME":
					makeName = "OVLD";
					break;
				case "OVERLITE":
					makeName = "OVRL";
					break;
				case "OWATONNA ENDLOADER":
					makeName = "OWAT";
					break;
				case "OWENS CLASSIC/MIGHTY MIDGET":
					makeName = "OWES";
					break;
				case "PACE MAKER SCHOOL BUS":
					makeName = "PACE";
					break;
				case "PACIFIC CAMPERS":
					makeName = "PACI";
					break;
				case "PACKARD":
					makeName = "PACK";
					break;
				case "PACESETTER":
					makeName = "PACS";
					break;
				case "PACESETTER MOTOR HOME":
					makeName = "PACT";
					break;
				case "PANDA MOTORHOME":
					makeName = "PADA";
					break;
				case "PARIS":
					makeName = "PAIS";
					break;
				case "PARKHURST MFG. CO., INC.":
					makeName = "PAKH";
					break;
				case "PALLISER RACING CAR":
					makeName = "PALL";
					break;
				case "PALM TRAILERS":
					makeName = "PALM";
					break;
				case "PALAMINO CAMPING TRAILER":
					makeName = "PALO";
					break;
				case "PALMER MACHINE WORKS,INC.":
					makeName = "PALW";
					break;
				case "PAMA CAMPER":
					makeName = "PAMA";
					break;
				case "PAMCO TRAILER":
					makeName = "PAMC";
					break;
				case "PACE AMERICAN, INC.":
					makeName = "PAMR";
					break;
				case "PACE AMERICAN OF UTAH, INC.":
					makeName = "PAMU";
					break;
				case "PAN AM":
					makeName = "PANA";
					break;
				case "PANDA MOTOR SPORTS NO.AMER.":
					makeName = "PAND";
					break;
				case "PANTHER WESTWINDS, LTD.":
					makeName = "PANE";
					break;
				case "PANHARD":
					makeName = "PANH";
					break;
				case "PANNONIA":
					makeName = "PANN";
					break;
				case "PANTHER/MC":
					makeName = "PANT";
					break;
				case "PANOZ":
					makeName = "PANZ";
					break;
				case "PAPOOSE":
					makeName = "PAPO";
					break;
				case "PARILLA":
					makeName = "PARI";
					break;
				case "P.J. TRAILER MANUFACTURING":
					makeName = "PARM";
					break;
				case "PACE ARROW":
					makeName = "PARO";
					break;
				case "PARKER":
					makeName = "PARR";
					break;
				case "PARSONS":
					makeName = "PARS";
					break;
				case "PART":
					makeName = "PART";
					break;
				case "PARRIS VALLEY MTR HM TRUCK":
					makeName = "PARV";
					break;
				case "PAUGHCO, INC.":
					makeName = "PAUG";
					break;
				case "PAULI CLNG SYS/PICNIC CADDY":
					makeName = "PAUL";
					break;
				case "PAWNEE":
					makeName = "PAWN";
					break;
				case "PACIFIC BOAT TRAILERS, INC.":
					makeName = "PBTI";
					break;
				case "PARIS CUSTOM TRAILERS, CO.":
					makeName = "PCTL";
					break;
				case "PDV MOTORCYCLE":
					makeName = "PDV";
					break;
				case "PEACE":
					makeName = "PEAC";
					break;
				case "PEAK MFG., INC.":
					makeName = "PEAK";
					break;
				case "PEDALPOWER ELECTROPED":
					makeName = "PEDA";
					break;
				case "PEEL":
					makeName = "PEEL";
					break;
				case "PEERLESS":
					makeName = "PEER";
					break;
				case "PEGASO":
					makeName = "PEGA";
					break;
				case "PENNEYS MOTORCYCLE":
					makeName = "PENN";
					break;
				case "REVCON MOTORCYCLE":
					makeName = "PENO";
					break;
				case "PEQUEA MACHINE INC":
					makeName = "PEQU";
					break;
				case "PERFORMANCE PRODUCTS, INC.":
					makeName = "PERF";
					break;
				case "PERKINS":
					makeName = "PERK";
					break;
				case "PEERLESS DIVISION":
					makeName = "PERL";
					break;
				case "PERONE TRAILER":
					makeName = "PERO";
					break;
				case "PERRIS VALLEY":
					makeName = "PERR";
					break;
				case "PETTIBONE":
					makeName = "PETB";
					break;
				case "PETTIBONE FORK LIFT":
					makeName = "PETM";
					break;
				case "PETER PIRSCH & SONS CO.":
					makeName = "PETR";
					break;
				case "PEUGEOT":
					makeName = "PEUG";
					break;
				case "PLLUEGER":
					makeName = "PFLU";
					break;
				case "PEGASUS VANS & TRAILERS,INC":
					makeName = "PGAS";
					break;
				case "PHAETON":
					makeName = "PHAC";
					break;
				case "PHILLIPS TRAILERS":
					makeName = "PHII";
					break;
				case "PHILIFT":
					makeName = "PHIL";
					break;
				case "PHILLIPS/TRAVEL-LITE CAMPER":
					makeName = "PHIM";
					break;
				case "PHOENIX":
					makeName = "PHNX";
					break;
				case "PHOENIX MOTOR HOME":
					makeName = "PHON";
					break;
				case "PIAZIO":
					makeName = "PIAZ";
					break;
				case "PIEDMONT":
					makeName = "PIED";
					break;
				case "PIKE TRAILER CO.":
					makeName = "PIKE";
					break;
				case "PILGRIM MFG. CO.":
					makeName = "PILG";
					break;
				case "PINES TRAILER CORP.":
					makeName = "PINE";
					break;
				case "PINIFARINA":
					makeName = "PINI";
					break;
				case "PIERCE MFG.,INC.":
					makeName = "PIRC";
					break;
				case "PITMAN BROTHERS CO.":
					makeName = "PITM";
					break;
				case "PITTSBURGH":
					makeName = "PITT";
					break;
				case "PLAY-MOR TRAILERS, INC.":
					makeName = "PLAL";
					break;
				case "PLAYBOY":
					makeName = "PLAY";
					break;
				case "PRO LINE BOAT COMPANY":
					makeName = "PLC";
					break;
				case "POLARIS IND.(JETSKI)":
					makeName = "PLE";
					break;
				case "PALM AIRE, INC.":
					makeName = "PLMA";
					break;
				case "PLYMOUTH":
					makeName = "PLYM";
					break;
				case "PENN TRAILER":
					makeName = "PNNT";
					break;
				case "PANZER MOTORCYCLE WORKS,LLC":
					makeName = "PNZR";
					break;
				case "POINTER":
					makeName = "POIN";
					break;
				case "POIRIER":
					makeName = "POIR";
					break;
				case "POLAR MFG. CO.":
					makeName = "POLA";
					break;
				case "POLINI (MC)":
					makeName = "POLI";
					break;
				case "POLARIS IND.":
					makeName = "POLS";
					break;
				case "PONDEROSA INDUSTRIES":
					makeName = "PONE";
					break;
				case "PONTIAC (CANADIAN)":
					makeName = "PONI";
					break;
				// PONTIAC gives PONT. The label with the (CANADIAN) suffix gives PONI.
				case "PONTIAC":
					makeName = "PONT";
					break;
				case "PONYCYCLE":
					makeName = "PONY";
					break;
				case "PORSCHE":
					makeName = "PORS";
					break;
				case "POWELL":
					makeName = "POWL";
					break;
				case "PRAIRIE SCHOONER":
					makeName = "PRAI";
					break;
				case "PRATT INDUSTRIES, INC.":
					makeName = "PRAT";
					break;
				case "PIERCE ARROW":
					makeName = "PRCA";
					break;
				case "PREMIER MOTORCYCLE":
					makeName = "PREM";
					break;
				case "PRENTICE":
					makeName = "PREN";
					break;
				case "PREVOST CAR INC.":
					makeName = "PREO";
					break;
				case "PRICE ARROW MOTOR HOME":
					makeName = "PRIC";
					break;
				case "PRIDE & JOY MINI MTR HOME":
					makeName = "PRIJ";
					break;
				case "PRINCESS MOTOR HOME":
					makeName = "PRIN";
					break;
				case "PRINCE MOTORS":
					makeName = "PRMO";
					break;
				case "PROGRESS":
					makeName = "PROG";
					break;
				case "PRO LINE TRAILERS":
					makeName = "PROL";
					break;
				case "PRO-TRAIL, INC.":
					makeName = "PROT";
					break;
				case "PROWLER INDUSTRIES":
					makeName = "PROW";
					break;
				case "PRESTIGE CUSTOM TRAILERS":
					makeName = "PRST";
					break;
				case "PRO-TRAK TRAILERS, INC.":
					makeName = "PRTK";
					break;
				case "PROTAINER, INC.":
					makeName = "PRTN";
					break;
				case "PURE STEEL CUSTOM CYCLES":
					makeName = "PSCC";
					break;
				case "TEAR DROP":
					makeName = "PT";
					break;
				case "PETERBILT MOTORS CO.":
					makeName = "PTRB";
					break;
				case "PATRIOT HOMES, INC.":
					makeName = "PTRT";
					break;
				case "PTV":
					makeName = "PTV";
					break;
				case "PUCH":
					makeName = "PUCH";
					break;
				case "PUMA CAMPER SALES":
					makeName = "PUMA";
					break;
				case "QIANJIANG MTRCYCLE GRP CORP":
					makeName = "QINJ";
					break;
				case "MERCURY MARINE (BOAT)":
					makeName = "QSR";
					break;
				case "QUALITY TRAILER":
					makeName = "QUAL";
					break;
				case "QUIK MFG., CO.":
					makeName = "QUIK";
					break;
				case "RABBIT":
					makeName = "RABB";
					break;
				case "RABBIT JR":
					makeName = "RABJ";
					break;
				case "RAMBLER":
					makeName = "RAMB";
					break;
				case "RAMLIN CUSTOM TRAILERS,INC.":
					makeName = "RAMN";
					break;
				case "R&A MANUF. PARTNERS,LTD.":
					makeName = "RAMP";
					break;
				case "RAMSES":
					makeName = "RAMS";
					break;
				case "RANGER":
					makeName = "RANG";
					break;
				case "RAVENS-METAL PRODUCTS, INC.":
					makeName = "RAVE";
					break;
				case "RAYCO-DUOMAT":
					makeName = "RAYC";
					break;
				case "RENKEN BOAT MFG. CO.":
					makeName = "RBM";
					break;
				case "RECREATION BY DESIGN, LLC":
					makeName = "RBYD";
					break;
				case "RC COMPONENTS":
					makeName = "RCCM";
					break;
				case "RICHMAN MOTORCYCLE":
					makeName = "RCHM";
					break;
				case "RC MOTOR HOME":
					makeName = "RCMH";
					break;
				case "RECONSTRUCTED TRAILER/MH":
					makeName = "RCON";
					break;
				case "ROAD KING TRAVEL TRAILER":
					makeName = "RDKG";
					break;
				case "RIDLEY MOTORCYCLE CO.":
					makeName = "RDLY";
					break;
				case "RECONSTRUCTED MOTORCYCLE":
					makeName = "RECO";
					break;
				case "RECREATIONAL VEHICLE INC":
					makeName = "RECV";
					break;
				case "REDI-GO TRAVELER":
					makeName = "REDI";
					break;
				case "CRESCENT (TL)":
					makeName = "REDM";
					break;
				case "REEL TRAILERS":
					makeName = "REEL";
					break;
				case "REID'S TRAILER, INC":
					makeName = "REID";
					break;
				case "REITNOUER, INC (TL)":
					makeName = "REIT";
					break;
				case "RELIANT":
					makeName = "RELA";
					break;
				case "RELIANCE TRAILER MFG.":
					makeName = "RELI";
					break;
				case "REALITE MOTOR HOME":
					makeName = "RELT";
					break;
				case "RECONSTRUCTED MOTOR HOME":
					makeName = "REMH";
					break;
				case "REMEQ.INC.":
					makeName = "REMQ";
					break;
				case "REINELL BOATS, INC.":
					makeName = "REN";
					break;
				case "RENAULT":
					makeName = "RENA";
					break;
				case "RENCO TRUCK":
					makeName = "RENC";
					break;
				case "REO":
					makeName = "REO";
					break;
				case "REPLICAR":
					makeName = "REP";
					break;
				case "REVCOM MOTOR HOME":
					makeName = "REVC";
					break;
				case "REVCON MOTOR HOME":
					makeName = "REVN";
					break;
				case "REYNOLDS":
					makeName = "REYN";
					break;
				case "RHEA'S TRAILER SALES, INC.":
					makeName = "RHEA";
					break;
				case "RICKMAN MOTORCYCLE":
					makeName = "RICK";
					break;
				case "RIDIG FORMS":
					makeName = "RIFM";
					break;
				case "RILEY":
					makeName = "RILE";
					break;
				case "RING-O-MATIC MFG. CO.":
					makeName = "RING";
					break;
				case "RINO":
					makeName = "RINO";
					break;
				case "RIVER RUN":
					makeName = "RIRU";
					break;
				case "RITE-ON TRAILERS":
					makeName = "RITE";
					break;
				case "RIVERDALE STEEL WORKS":
					makeName = "RIVE";
					break;
				case "RIVERSIDE":
					makeName = "RIVS";
					break;
				case "ROCKWELL STANDARD":
					makeName = "RKWL";
					break;
				case "ROLLINGSTAR MFG., INC.":
					makeName = "RLST";
					break;
				case "RINKER":
					makeName = "RNK";
					break;
				case "RINSO FORK LIFT":
					makeName = "RNSO";
					break;
				case "ROAM-A-BOUT CAMPER":
					makeName = "ROAB";
					break;
				case "ROAD MOTOR HOME":
					makeName = "ROAD";
					break;
				case "ROAD LINER MOTOR HOME":
					makeName = "ROAE";
					break;
				case "ROADRUNNER MFG. CORP.":
					makeName = "ROAG";
					break;
				case "ROAMING HOME":
					makeName = "ROAM";
					break;
				case "ROBINWOOD MTR HOME TRUCK":
					makeName = "ROBR";
					break;
				case "ROPS":
					makeName = "ROCA";
					break;
				case "ROCKET TRAILER, LTD.":
					makeName = "ROCE";
					break;
				case "ROCHDALE":
					makeName = "ROCH";
					break;
				case "ROCKFORD TAKA MOTORCYCLE":
					makeName = "ROCK";
					break;
				case "ROSCO VIPROPAC":
					makeName = "ROCO";
					break;
				case "ROCKING R":
					makeName = "ROCR";
					break;
				case "ROYAL ENFIELD":
					makeName = "ROEN";
					break;
				case "ROGERS BROTHERS CORP.":
					makeName = "ROGE";
					break;
				case "ROGERS TRAILERS, INC":
					makeName = "ROGR";
					break;
				case "ROGUE RIVER TRAILER MFG. CO":
					makeName = "ROGU";
					break;
				case "ROCKNE":
					makeName = "ROK";
					break;
				case "ROKON":
					makeName = "ROKN";
					break;
				case "ROCKWOOD MOTOR HOME":
					makeName = "ROKW";
					break;
				case "ROLLS-ROYCE":
					makeName = "ROL";
					break;
				case "ROLCO MFG. CO.":
					makeName = "ROLC";
					break;
				case "ROLL-A-LONG MOTOR HOME":
					makeName = "ROLH";
					break;
				case "ROLKON":
					makeName = "ROLK";
					break;
				case "ROLLFAST":
					makeName = "ROLL";
					break;
				case "ROYAL LAND YACHT":
					makeName = "ROLY";
					break;
				case "RON'S TRAILERS, INC.":
					makeName = "RONS";
					break;
				case "ROOSE MFG., INC.":
					makeName = "ROOS";
					break;
				case "ROOTES":
					makeName = "ROOT";
					break;
				case "ROAD RANGER CAMPER TRAILER":
					makeName = "RORA";
					break;
				case "ROSCO MFG. CO.":
					makeName = "ROSC";
					break;
				case "ROYAL SOVEREIGN":
					makeName = "ROSO";
					break;
				case "ROUST-A-BOUT":
					makeName = "ROUS";
					break;
				case "ROVER":
					makeName = "ROVR";
					break;
				case "ROYAL BROTHERS":
					makeName = "ROYA";
					break;
				case "ROY-DOME MOTOR HOME TRUCK":
					makeName = "ROYD";
					break;
				case "ROYAL COACH":
					makeName = "ROYL";
					break;
				case "ROYALS INTERNATIONAL":
					makeName = "ROYS";
					break;
				case "RAPTOR (MC)":
					makeName = "RPTR";
					break;
				case "ROYAL RYDER MOTORCYCLE CO.":
					makeName = "RRMM";
					break;
				case "RANGE ROVER OF N. AMERICA":
					makeName = "RROV";
					break;
				case "RUMI":
					makeName = "RUMI";
					break;
				case "RUPP":
					makeName = "RUPP";
					break;
				case "RUSTLER HORSE TRAILER":
					makeName = "RUST";
					break;
				case "RUTMAN":
					makeName = "RUTM";
					break;
				case "R-VISION, INC.(TRAILBAY)":
					makeName = "RVIS";
					break;
				case "RICE & WOOLARD MFG., INC.":
					makeName = "RWMI";
					break;
				case "RYAN MFG.":
					makeName = "RYAN";
					break;
				case "RYCSA":
					makeName = "RYCS";
					break;
				case "RAZORBACK TRAILERS":
					makeName = "RZRB";
					break;
				// SAAB gives the three-letter SAA, another case where the code is not the label's
				// first four letters.
				case "SAAB":
					makeName = "SAA";
					break;
				case "SABRA":
					makeName = "SABR";
					break;
				case "SACHS":
					makeName = "SACH";
					break;
				case "SAFARI":
					makeName = "SAFA";
					break;
				case "SAFTI":
					makeName = "SAFT";
					break;
				case "SALSBURY":
					makeName = "SALB";
					break;
				case "SALEM MOBILE HOME":
					makeName = "SALE";
					break;
				case "SAMBA TRUCK":
					makeName = "SAMB";
					break;
				case "SANI-CRUISER":
					makeName = "SANC";
					break;
				case "SANGYONG":
					makeName = "SANG";
					break;
				case "SANTO TRAIL BIKE":
					makeName = "SANT";
					break;
				case "SAPPORO":
					makeName = "SAPP";
					break;
				case "SARACEN":
					makeName = "SARA";
					break;
				case "STARCRAFT MFG. CO.":
					makeName = "SARC";
					break;
				case "SATOH JAPANESE TRACTOR":
					makeName = "SATO";
					break;
				case "SAUBER MFG. CO., INC.":
					makeName = "SAUB";
					break;
				case "SAVAGE COACH MFG.,INC.":
					makeName = "SAVA";
					break;
				case "SAVAGE MANUFACTURING CORP":
					makeName = "SAVG";
					break;
				case "SCAG POWER EQUIPMENT":
					makeName = "SCAG";
					break;
				case "SCANIA":
					makeName = "SCAN";
					break;
				case "SCHRAMM":
					makeName = "SCHA";
					break;
				case "SCHIFSKY TRAILERS":
					makeName = "SCHF";
					break;
				case "SCION":
					makeName = "SCIO";
					break;
				case "SCAMP TRAILER":
					makeName = "SCMP";
					break;
				case "SCOOTALONG":
					makeName = "SCOA";
					break;
				case "SCORPION MOTORCYCLE":
					makeName = "SCOR";
					break;
				case "SCOTT":
					makeName = "SCOT";
					break;
				case "SCOUT MOTOR HOME":
					makeName = "SCOU";
					break;
				case "SCRAMBLER":
					makeName = "SCRM";
					break;
				case "STAR CUSTOM TRAILERS, INC.":
					makeName = "SCTI";
					break;
				case "SCAT TRAK (SKID LOADERS)":
					makeName = "SCTK";
					break;
				case "SEAGRAVE FIRD APPARATUS":
					makeName = "SEAF";
					break;
				case "SEA LION UTILITY TRAILER":
					makeName = "SEAL";
					break;
				case "SEARS":
					makeName = "SEAR";
					break;
				case "SEAT":
					makeName = "SEAT";
					break;
				case "SEBRING MOTORCYCLE":
					makeName = "SEBR";
					break;
				case "SERVICAR":
					makeName = "SECR";
					break;
				case "SECURITY":
					makeName = "SECU";
					break;
				case "SERVICYCLE":
					makeName = "SECY";
					break;
				case "SELLS":
					makeName = "SELL";
					break;
				case "SELMA":
					makeName = "SELM";
					break;
				case "SEA RAY BOATS, INC.":
					makeName = "SER";
					break;
				case "SERA":
					makeName = "SERA";
					break;
				case "SETRA OF NORTH AMERICA":
					makeName = "SETR";
					break;
				case "SEWER EQUIPMENT CO OF AMER.":
					makeName = "SEWR";
					break;
				case "SAFET CAMPER":
					makeName = "SFET";
					break;
				case "S F M":
					makeName = "SFM";
					break;
				case "SHARRATT MOBILE HOMES (TL)":
					makeName = "SHAR";
					break;
				case "SHASTA MOTOR HOME":
					makeName = "SHAS";
					break;
				case "SHELBY AMERICAN":
					makeName = "SHEB";
					break;
				case "SHELBY MOTOR HOMES":
					makeName = "SHEL";
					break;
				case "SHIJIAZHUANG MFG. CORP.":
					makeName = "SHJZ";
					break;
				case "S H L":
					makeName = "SHL";
					break;
				case "SHOOPS HORSE TRAILER":
					makeName = "SHOO";
					break;
				case "SHOPMADE FLATBED TRAILER":
					makeName = "SHOP";
					break;
				case "SHORELINE TRAILER":
					makeName = "SHOR";
					break;
				case "SHERCO":
					makeName = "SHRC";
					break;
				case "S & H TRAILER MFG. CO., INC":
					makeName = "SHTR";
					break;
				case "SHOW-ME TRAILERS, INC.":
					makeName = "SHWM";
					break;
				case "SIATA":
					makeName = "SIAT";
					break;
				case "SIDEWINDER":
					makeName = "SIDE";
					break;
				case "SIEBERT TRAILERS, INC.":
					makeName = "SIEB";
					break;
				case "SIEMS ENTERPRISES":
					makeName = "SIEM";
					break;
				case "SIERRA":
					makeName = "SIER";
					break;
				case "SIESTA":
					makeName = "SIES";
					break;
				case "SILA AUTORETTA":
					makeName = "SILA";
					break;
				case "SILVER PIGEON":
					makeName = "SILP";
					break;
				case "SILVER QUEEN MTRHME":
					makeName = "SILQ";
					break;
				case "SILENT HOIST CRANE":
					makeName = "SILT";
					break;
				case "SIMCA":
					makeName = "SIM";
					break;
				case "SIMPLICITY LAWN TRACTOR":
					makeName = "SIMP";
					break;
				case "SIMSON":
					makeName = "SIMS";
					break;
				case "SINGER":
					makeName = "SIN";
					break;
				case "SUN INTERNATIONAL RACING":
					makeName = "SIRC";
					break;
				case "SIGHTSEER MOTOR HOME":
					makeName = "SITE";
					break;
				case "SIX-PAC IND(SANTA ROSA TRL)":
					makeName = "SIXP";
					break;
				case "SKAMPER CORPORATION":
					makeName = "SKAM";
					break;
				case "SKIPPER B TRLR CO INC":
					makeName = "SKIP";
					break;
				case "SKAT":
					makeName = "SKKI";
					break;
				case "ACADEMY MOBILE HOMES":
					makeName = "SKMD";
					break;
				case "SKODA":
					makeName = "SKOD";
					break;
				case "SKYLARK INDUSTRIES, INC.":
					makeName = "SKYI";
					break;
				case "SKYLINE CORPORATION-TRAILER":
					makeName = "SKYL";
					break;
				case "SKYTRAK":
					makeName = "SKYT";
					break;
				case "SKYWORKER 1030 BUCKET":
					makeName = "SKYW";
					break;
				case "SLEEK CRAFT BOATS":
					makeName = "SLE";
					break;
				case "SMILY MOPED":
					makeName = "SMIL";
					break;
				case "SMITH":
					makeName = "SMIT";
					break;
				case "SIMPLEX":
					makeName = "SMLX";
					break;
				case "SAM PATTON INDUSTRIES":
					makeName = "SMPI";
					break;
				case "SMW":
					makeName = "SMW";
					break;
				case "SNAPPER RIDING LAWN MOWER":
					makeName = "SNAP";
					break;
				case "SUNBIRD BOAT COMPANY (TL)":
					makeName = "SNBO";
					break;
				case "SANDPIPER TRAILERS":
					makeName = "SNDP";
					break;
				case "HAINAN SUNDIRO MOTORCYCLE":
					makeName = "SNDR";
					break;
				case "SUNDOWNER":
					makeName = "SNDW";
					break;
				case "SUNLAND MOTORHOME TRUCK":
					makeName = "SNLA";
					break;
				case "SUN-LITE INC.":
					makeName = "SNLT";
					break;
				case "SNOW TRI SCAT":
					makeName = "SNOC";
					break;
				case "SNOWMOBILE":
					makeName = "SNOW";
					break;
				case "SNARK MOTORCYCLE":
					makeName = "SNRK";
					break;
				case "SANTANA CAMPING VAN":
					makeName = "SNTA";
					break;
				case "SANTEE INDUSTRIES":
					makeName = "SNTE";
					break;
				case "SNUB HARBOR TRAILERS":
					makeName = "SNUB";
					break;
				case "SOLECTRIA":
					makeName = "SOLE";
					break;
				case "SOLEX":
					makeName = "SOLX";
					break;
				case "SOONER MFG":
					makeName = "SOON";
					break;
				case "SOUTHERN SALES, INC. (TL)":
					makeName = "SOSL";
					break;
				case "SOUTH BAY TRAILERS":
					makeName = "SOTH";
					break;
				case "SCOTTY TRAVEL TRAILER":
					makeName = "SOTT";
					break;
				case "SOUTHLANE HORSE TRAILER":
					makeName = "SOUT";
					break;
				case "SOUTHWESTERN":
					makeName = "SOUW";
					break;
				case "SOVAM":
					makeName = "SOVA";
					break;
				case "SOUTHWIND MOTOR HOME":
					makeName = "SOWI";
					break;
				case "SPACE MOTOR HOME":
					makeName = "SPAA";
					break;
				case "SPACEMASTER":
					makeName = "SPAM";
					break;
				// Three SPARTAN labels map to SPAR, SPPR and SPTN. Only the exact trailing words
				// pick between them.
				case "SPARTAN":
					makeName = "SPAR";
					break;
				case "SPECTOR MANUFACTURING,INC":
					makeName = "SPCT";
					break;
				case "SPRINGCYCLE":
					makeName = "SPCY";
					break;
				case "DUNE,GO-CRT,GLF,MTR WHL CHR":
					makeName = "SPEC";
					break;
				case "SPEED MINI-BIKE":
					makeName = "SPED";
					break;
				case "SPEEDEX TRACTOR":
					makeName = "SPEE";
					break;
				case "SPICER":
					makeName = "SPIC";
					break;
				case "SPORTSMAN":
					makeName = "SPMN";
					break;
				case "DAIMLERCHRYSLER SPRINTER":
					makeName = "SPNR";
					break;
				case "SPORTCRAFT HOMES, INC.":
					makeName = "SPOM";
					break;
				case "SPORTKING":
					makeName = "SPON";
					break;
				case "SPORTSCOACH MH":
					makeName = "SPOR";
					break;
				case "SPARTAN PRODUCTS":
					makeName = "SPPR";
					break;
				case "SPRINGTER MOTOR HOME TK":
					makeName = "SPRI";
					break;
				case "SPRAYKING":
					makeName = "SPRK";
					break;
				case "SPREUER & SON/HOOSIER BOAT":
					makeName = "SPRS";
					break;
				case "SPORT":
					makeName = "SPRT";
					break;
				case "SPARTAN MOTORS, INC":
					makeName = "SPTN";
					break;
				case "SUPERIOR TRAILERS OF GA,INC":
					makeName = "SPTR";
					break;
				case "STLVELO MOPED":
					makeName = "STAL";
					break;
				case "STANDARD":
					makeName = "STAN";
					break;
				case "STARCRAFT MOTOR HOME":
					makeName = "STAO";
					break;
				case "STAR (PC)":
					makeName = "STAR";
					break;
				case "STASKA MOTORHOME TURCK":
					makeName = "STAS";
					break;
				case "STARTREK":
					makeName = "STAT";
					break;
				case "STARLITE MFG. CO.":
					makeName = "STAV";
					break;
				case "SKEETER PRODUCTS":
					makeName = "STE";
					break;
				case "STECO TRAILER CO.":
					makeName = "STEC";
					break;
				case "STEEN MOTORCYCLE":
					makeName = "STEN";
					break;
				case "STERLING INDUSTRIAL CORP/CE":
					makeName = "STER";
					break;
				case "STEWART":
					makeName = "STEW";
					break;
				case "STEYR-PUCH":
					makeName = "STEY";
					break;
				case "STIDHAM HORSE TRAILER":
					makeName = "STID";
					break;
				case "STERLING":
					makeName = "STLG";
					break;
				case "STOCKLAND":
					makeName = "STOC";
					break;
				case "STODDARD MFG. CO.":
					makeName = "STOD";
					break;
				case "STOCKTON":
					makeName = "STOK";
					break;
				case "STOCKMAN CAMPER":
					makeName = "STOM";
					break;
				case "STONE":
					makeName = "STON";
					break;
				case "STOUGHTON TRAILERS, INC.":
					makeName = "STOU";
					break;
				case "STRALE":
					makeName = "STRA";
					break;
				case "FREIGHTLINER, STERLING DIV.":
					makeName = "STRG";
					break;
				case "STROHL CORP.":
					makeName = "STRH";
					break;
				case "STRICK TRAILERS CORP.":
					makeName = "STRI";
					break;
				case "STREAMLINE MOTOR HOME":
					makeName = "STRM";
					break;
				case "SATURN":
					makeName = "STRN";
					break;
				case "STARCREST MOTOR HOME":
					makeName = "STRR";
					break;
				case "STUDEBAKER":
					makeName = "STU";
					break;
				case "STUART":
					makeName = "STUA";
					break;
				case "STUTZ":
					makeName = "STUZ";
					break;
				case "SUBARU":
					makeName = "SUBA";
					break;
				case "SUPER FLEA":
					makeName = "SUFL";
					break;
				case "SULE":
					makeName = "SULE";
					break;
				case "SULLAIR":
					makeName = "SULL";
					break;
				case "SUMMIT TRAILER":
					makeName = "SUMT";
					break;
				case "SUNBEAM":
					makeName = "SUNB";
					break;
				case "SUNDIAL MOTOR HOME":
					makeName = "SUND";
					break;
				case "SUNLINER MOTOR HOME":
					makeName = "SUNE";
					break;
				case "SUNBEAM FUNWAGON":
					makeName = "SUNF";
					break;
				case "SUNLINE COACH CO.":
					makeName = "SUNO";
					break;
				case "SUNDOWNER TRAILER COMPANY":
					makeName = "SUNW";
					break;
				case "SUPERIOR MOTOR HOME":
					makeName = "SUPE";
					break;
				case "SUPER GLIDE MOTORCYCLE":
					makeName = "SUPG";
					break;
				case "SUPREME INDUSTRIES, INC.":
					makeName = "SUPM";
					break;
				case "SUPER TWO":
					makeName = "SUPT";
					break;
				case "SURVEYOR MOTOR HOME":
					makeName = "SURV";
					break;
				// SUZUKI gives SUZI, SUZULIGHT gives SUZU and U.S.SUZUKI (SNOWMOBILE) gives USSM.
				// The code letters do not follow the label letters.
				case "SUZUKI":
					makeName = "SUZI";
					break;
				case "SUZULIGHT":
					makeName = "SUZU";
					break;
				case "SWEETHEART MOTOR HOME":
					makeName = "SWEE";
					break;
				case "SMP/SWEETWATER METAL PRDTS":
					makeName = "SWEM";
					break;
				case "SWIFT MOTORCYCLE CO.":
					makeName = "SWIF";
					break;
				case "SWINGER MOBILE HOME":
					makeName = "SWIN";
					break;
				case "SWISS COLONY MOTOR HOME":
					makeName = "SWIS";
					break;
				case "SWANSON TILT TRAILER":
					makeName = "SWNS";
					break;
				case "SOUTHWEST EXPRESSLINE":
					makeName = "SWXP";
					break;
				case "SYRENA":
					makeName = "SYRE";
					break;
				case "TACQUITO":
					makeName = "TACQ";
					break;
				case "TAHOE MOTOR HOME":
					makeName = "TAHO";
					break;
				case "ROCKFORD TAKAR":
					makeName = "TAKA";
					break;
				case "TALBERT MFG. INC.":
					makeName = "TALB";
					break;
				case "TAYLOR METAL WORKS, INC.":
					makeName = "TALM";
					break;
				case "TAMA":
					makeName = "TAMA";
					break;
				case "TAMPO MANUFACTURING CO.,INC":
					makeName = "TAMP";
					break;
				case "TANDEN BOAT TRAILER":
					makeName = "TAND";
					break;
				case "TARASPORT TRAILERS, INC.":
					makeName = "TASP";
					break;
				case "TATRA":
					makeName = "TATR";
					break;
				case "TAUNUS":
					makeName = "TAUN";
					break;
				case "TAYLOR WAY":
					makeName = "TAYR";
					break;
				case "TRAVEL CRUISER":
					makeName = "TBC";
					break;
				case "TCHAIKA":
					makeName = "TCHA";
					break;
				case "TCM FORKLIFT TRUCK":
					makeName = "TCM";
					break;
				case "TECHEIL DUMP TRUCK":
					makeName = "TECH";
					break;
				case "TECUMSKA":
					makeName = "TECM";
					break;
				case "TECUMSETH MINIBIKE":
					makeName = "TECU";
					break;
				case "T&E ENTRPRS OF HERSHER, INC":
					makeName = "TEEH";
					break;
				case "TEE NEE TRAILER COMPANY":
					makeName = "TEEN";
					break;
				case "TELESTAR AERIAL BUCKET":
					makeName = "TELE";
					break;
				case "TEM":
					makeName = "TEM";
					break;
				case "TEMPO":
					makeName = "TEMP";
					break;
				case "TENNESSEE TRAILER":
					makeName = "TENN";
					break;
				case "TENNANT PRKNG LOT SWEEPER":
					makeName = "TENT";
					break;
				case "TERRAIN KING":
					makeName = "TERR";
					break;
				case "TEREX HYDRAULIC DOZER":
					makeName = "TERX";
					break;
				case "TESTI":
					makeName = "TESI";
					break;
				case "TETON TRAVEL TRAILER":
					makeName = "TETO";
					break;
				case "TEXOMA INC":
					makeName = "TEXO";
					break;
				case "TEXAS BRAGG":
					makeName = "TEXS";
					break;
				case "TUFF/LUGG MANUFACTURING(TL)":
					makeName = "TFLG";
					break;
				case "TOTE GOTE":
					makeName = "TG";
					break;
				case "THAMES":
					makeName = "THAM";
					break;
				case "THUNDERBOLT":
					makeName = "THBT";
					break;
				case "THERMOKING":
					makeName = "THER";
					break;
				case "THEURER ATLANTIC, INC.(TL)":
					makeName = "THEU";
					break;
				case "THOROUGHBRED INDUSTRIES,INC":
					makeName = "THII";
					break;
				case "THOMPSON":
					makeName = "THMP";
					break;
				case "THOMAS BUILT BUS COMPANY":
					makeName = "THMS";
					break;
				// Special characters stay in the label, so only the text with the exclamation mark
				// matches. "THINK" returns an empty code.
				case "TH!NK":
					makeName = "THNK";
					break;
				case "TI-BROOK, INC":
					makeName = "TIBR";
					break;
				case "TILTON-HILTON":
					makeName = "TILH";
					break;
				case "TIMPTE, INC.":
					makeName = "TIMP";
					break;
				case "TINKEN":
					makeName = "TINK";
					break;
				case "TIOGA MOTOR HOME":
					makeName = "TIOG";
					break;
				case "TITAN MOTOR HOME":
					makeName = "TITA";
					break;
				case "TITAN CUSTOM MOTORCYCLE":
					makeName = "TITN";
					break;
				case "TJAARDA":
					makeName = "TJAA";
					break;
				case "TRIPLE J CUSTOM TRAILERS":
					makeName = "TJJJ";
					break;
				case "TRAILERMAN TRAILERS":
					makeName = "TLTM";
					break;
				case "TRAILITE INC.":
					makeName = "TLTR";
					break;
				case "TIMBERLAND RV CO.":
					makeName = "TMBL";
					break;
				case "TIMBERWOLF TRAILERS INC.":
					makeName = "TMBW";
					break;
				case "TRANSPORTATION MANUF. CORP.":
					makeName = "TMC";
					break;
				case "TOHATSU":
					makeName = "TOHA";
					break;
				case "TOUR-A-LODGE":
					makeName = "TOLO";
					break;
				case "TOMOS, YUGOSLAVIA":
					makeName = "TOMO";
					break;
				case "TOP BRAND TRAILERS":
					makeName = "TOPB";
					break;
				case "TOP-KAT":
					makeName = "TOPK";
					break;
				case "TOP-3 TRAILERS":
					makeName = "TOPT";
					break;
				case "TORNADO":
					makeName = "TORN";
					break;
				case "TORO":
					makeName = "TORO";
					break;
				case "TORROT":
					makeName = "TORR";
					break;
				case "TOWN & COUNTRY MOBILE HOME":
					makeName = "TOWN";
					break;
				case "TOWMASTER, INC":
					makeName = "TOWR";
					break;
				case "TOYOPET":
					makeName = "TOYP";
					break;
				// TOYOTA gives TOYT, while TOYOPET gives TOYP.
				case "TOYOTA":
					makeName = "TOYT";
					break;
				case "TOP HAT INDUSTRIES, INC.":
					makeName = "TPHT";
					break;
				case "TRADEWIND INDUSTRIES, INC.":
					makeName = "TQAA";
					break;
				case "TRABANT":
					makeName = "TRAB";
					break;
				case "TRAILMASTER TANKS, INC.":
					makeName = "TRAF";
					break;
				case "TRAILCO-NORWIN":
					makeName = "TRAG";
					break;
				case "ART ROLL/TRAIL-R-CRAFT INC.":
					makeName = "TRAH";
					break;
				case "TRAILEX, INC.":
					makeName = "TRAI";
					break;
				case "TRAILWAY":
					makeName = "TRAL";
					break;
				case "TRANS CANADA RENT A TRAILER":
					makeName = "TRAN";
					break;
				case "TRANSCRAFT CORP (TRAILER)":
					makeName = "TRAO";
					break;
				case "TRAVOY MOTOR HOME":
					makeName = "TRAV";
					break;
				case "TRAILBOSS HOUSE TRAILER":
					makeName = "TRBO";
					break;
				case "TRAIL-BREAKER":
					makeName = "TRBR";
					break;
				case "TRANSCOACH MOTOR HOME":
					makeName = "TRCO";
					break;
				case "TRACPAC SNOWMOBILE TRAILER":
					makeName = "TRCP";
					break;
				case "TRAVEL CAR MOTOR HOME":
					makeName = "TRCR";
					break;
				case "TRAC":
					makeName = "TRDD";
					break;
				case "TRADESMAN MTRHOME TRUCK":
					makeName = "TRDE";
					break;
				case "TRAIL-ET INC.":
					makeName = "TRET";
					break;
				case "TRAILERS EXPRESS, INC.":
					makeName = "TREX";
					break;
				case "TRAIL FLIGHT MOTORCYCLE":
					makeName = "TRFL";
					break;
				case "TRAILER WHEEL & FRAME CO.":
					makeName = "TRFR";
					break;
				case "TRAILMATE TRAILER CO.":
					makeName = "TRIA";
					break;
				case "TRIKE MOTORCYCLE":
					makeName = "TRIK";
					break;
				case "TRAILMOBILE":
					makeName = "TRIM";
					break;
				// TRIUMPH gives TRIU, while TRIUMPH MOTORCYCLE gives TRUM.
				case "TRIUMPH":
					makeName = "TRIU";
					break;
				case "TRACKER MARINE, INC.":
					makeName = "TRKM";
					break;
				case "TRAIL KING INDUSTRIES":
					makeName = "TRLK";
					break;
				case "TRAVEL MATE CAMPER":
					makeName = "TRLM";
					break;
				case "TRL ENTERPRISES (TL)":
					makeName = "TRLP";
					break;
				// TRAILER alone gives TRLR. Plural or longer text such as "TRAILERS" never reaches
				// this case.
				case "TRAILER":
					makeName = "TRLR";
					break;
				case "TRAVEL LITE":
					makeName = "TRLT";
					break;
				case "TRAILMOBILE (USA OR CANADA)":
					makeName = "TRMB";
					break;
				case "TRANSCRAFT TRACTOR TRUCK":
					makeName = "TRNC";
					break;
				case "TROGA MINI-MOTOR HOME":
					makeName = "TROG";
					break;
				case "TROJAN":
					makeName = "TROJ";
					break;
				case "TROPICANA MFG. CO.":
					makeName = "TROP";
					break;
				case "TROPHY MOTOR HOME":
					makeName = "TROQ";
					break;
				case "TROTWOOD TRAILER":
					makeName = "TROT";
					break;
				case "TROYLER CORP.":
					makeName = "TROY";
					break;
				case "TERRAPLANE":
					makeName = "TRPE";
					break;
				case "TRISPORT MOTORCYCLE":
					makeName = "TRPT";
					break;
				case "TRAVEL QUEEN MOTOR HOME":
					makeName = "TRQN";
					break;
				case "TRAIL-RITE TRLR/AQUARIUS BT":
					makeName = "TRRI";
					break;
				// This label has two spaces between its words, so a spelling with a single space
				// falls to the default.
				case "TERRAMARC  INDUSTRIES":
					makeName = "TRRM";
					break;
				case "TRIPLE R TRAILERS":
					makeName = "TRRR";
					break;
				case "TRANSGLOBAL (TL)":
					makeName = "TRSG";
					break;
				case "TRANS-SPORT":
					makeName = "TRSP";
					break;
				case "TRAILSTAR CAMPER":
					makeName = "TRST";
					break;
				case "TRITON TRAILER CORP.":
					makeName = "TRTN";
					break;
				case "TRUCO":
					makeName = "TRUC";
					break;
				// TRUCK alone gives TRUK. Like the other generic labels, it is reached only when
				// the whole description is this one word.
				case "TRUCK":
					makeName = "TRUK";
					break;
				case "TRIUMPH MOTORCYCLE":
					makeName = "TRUM";
					break;
				case "TRAVCO CORP MH":
					makeName = "TRVC";
					break;
				case "TRAVELEZE MOTOR HOME":
					makeName = "TRVE";
					break;
				case "TRAVEL HOME":
					makeName = "TRVL";
					break;
				case "TRAVELINER MOTOR HOME":
					makeName = "TRVM";
					break;
				case "TRAVIS":
					makeName = "TRVS";
					break;
				case "TRAVEL WORLD, INC.":
					makeName = "TRWD";
					break;
				case "TRAXCAVATOR BULLDOZER":
					makeName = "TRXC";
					break;
				case "TROY-BUILT":
					makeName = "TRYB";
					break;
				case "TESSY":
					makeName = "TSSY";
					break;
				case "TEAM SPIRIT TRAILERS":
					makeName = "TSTL";
					break;
				case "T&T IND-TL & CYCLE MATE-TL":
					makeName = "TTMC";
					break;
				case "TRINITY TRAILER MFG.,INC.":
					makeName = "TTMI";
					break;
				case "TUCKER":
					makeName = "TUCK";
					break;
				case "TUFFY":
					makeName = "TUFF";
					break;
				case "TUFLINE HARROW":
					makeName = "TUFL";
					break;
				case "TURNER":
					makeName = "TURN";
					break;
				case "TULE TROOPER":
					makeName = "TUTR";
					break;
				case "TRAVELCRAFT MOTOR HOME":
					makeName = "TVLC";
					break;
				case "TVR":
					makeName = "TVR";
					break;
				case "TRAILS WEST MFG.OF IDAHO IN":
					makeName = "TWMI";
					break;
				case "TWN":
					makeName = "TWN";
					break;
				case "TWISTER":
					makeName = "TWST";
					break;
				case "TZ":
					makeName = "TZ";
					break;
				case "U-DUMP, INC.":
					makeName = "UDMP";
					break;
				case "U-HAUL CO.":
					makeName = "UHAU";
					break;
				case "LTL DUDE TRLR CO/TEXAS DUDE":
					makeName = "UITD";
					break;
				case "ULTRA ACQUISITION CORP.":
					makeName = "ULAC";
					break;
				case "ULTRA MOTORCYCLE CO.":
					makeName = "ULMC";
					break;
				case "ULTIMATE TRAILERS":
					makeName = "ULTI";
					break;
				case "ULTIMA MOTORCYCLES":
					makeName = "ULTM";
					break;
				case "ULTRA VAN":
					makeName = "ULVA";
					break;
				case "VANDEN PLAS":
					makeName = "UNDN";
					break;
				case "UNITED EXPRESS LINE, INC.":
					makeName = "UNEX";
					break;
				case "UNGER MOTOR HOME":
					makeName = "UNGE";
					break;
				case "UNICAR":
					makeName = "UNIC";
					break;
				case "UNIPOWER":
					makeName = "UNIP";
					break;
				case "URAL":
					makeName = "URAL";
					break;
				case "USA MOTOR CORP.":
					makeName = "USAC";
					break;
				case "U.S. CARGO, INC.":
					makeName = "USCA";
					break;
				case "U.S. COACH WORKS, INC.":
					makeName = "USCW";
					break;
				case "U.S.SUZUKI (SNOWMOBILE)":
					makeName = "USSM";
					break;
				case "UTAH KING MOTOR HOME":
					makeName = "UTAH";
					break;
				case "UTILITY TOOL & BODY CO.INC.":
					makeName = "UTBC";
					break;
				case "UTELINER MOTOR HOME":
					makeName = "UTEL";
					break;
				case "UTILITY TRAILER MFG. CO.":
					makeName = "UTIL";
					break;
				case "UTILIMASTER":
					makeName = "UTIM";
					break;
				case "UTOPIA MOTORHOME":
					makeName = "UTPA";
					break;
				case "VACATIONEER":
					makeName = "VACE";
					break;
				case "VACTRON TL/COMPLETE ASSMBLY":
					makeName = "VACT";
					break;
				case "VAGABOND MOTORHOME TRUCK":
					makeName = "VAGA";
					break;
				case "VAL":
					makeName = "VAL";
					break;
				case "VALIANT":
					makeName = "VALI";
					break;
				case "VALKRIE":
					makeName = "VALK";
					break;
				case "VANGUARD":
					makeName = "VANG";
					break;
				case "VAN GUARD":
					makeName = "VANR";
					break;
				case "VANSON BOAT TRAILER":
					makeName = "VANS";
					break;
				case "VANETTE":
					makeName = "VANT";
					break;
				case "VAQUED":
					makeName = "VAQU";
					break;
				case "VAN TECH":
					makeName = "VATC";
					break;
				case "VAUXHALL":
					makeName = "VAUX";
					break;
				case "VACATIONEER TRAIL TRAILER":
					makeName = "VCAT";
					break;
				case "VICTORY MOTORCYCLES":
					makeName = "VCTY";
					break;
				case "VELOSOLEX":
					makeName = "VELO";
					break;
				case "VEMEER":
					makeName = "VEME";
					break;
				case "VENUS":
					makeName = "VENU";
					break;
				case "VERITAS":
					makeName = "VERI";
					break;
				case "VERMEER TRENCHER":
					makeName = "VERM";
					break;
				case "VERMEER MFG. CO.":
					makeName = "VERN";
					break;
				case "VERSATILE TRACTOR":
					makeName = "VERS";
					break;
				case "VESPA":
					makeName = "VESP";
					break;
				case "VIBROMAX":
					makeName = "VIBR";
					break;
				case "VICTORIA":
					makeName = "VICT";
					break;
				case "VIKING MOTORHOME TRUCK":
					makeName = "VIKI";
					break;
				case "VILLIERS":
					makeName = "VILL";
					break;
				case "VINCENT":
					makeName = "VINC";
					break;
				case "VISTA":
					makeName = "VIST";
					break;
				case "VIVA MOTOR HOME":
					makeName = "VIVA";
					break;
				case "VULCAN WORKS, INC.":
					makeName = "VLCN";
					break;
				case "VELOCETTE":
					makeName = "VLCT";
					break;
				case "VILLAGER TRAVEL TRAILER":
					makeName = "VLLA";
					break;
				case "VM BOAT TRAILER":
					makeName = "VM";
					break;
				case "VANGUARD INDUSTRIES OF MI":
					makeName = "VNGM";
					break;
				case "VAN HOOL BUSES & MTR COACHE":
					makeName = "VNHL";
					break;
				case "VANTAGE DUMP TRAILERS,INC.":
					makeName = "VNTG";
					break;
				case "VENTURI PARIS S.A.":
					makeName = "VNTR";
					break;
				case "VOLGA":
					makeName = "VOGA";
					break;
				case "VOGUE MOTOR HOME":
					makeName = "VOGU";
					break;
				case "VOLKSWAGEN":
					makeName = "VOLK";
					break;
				case "VOLVO":
					makeName = "VOLV";
					break;
				case "VOTOKO ALPINO DIRTBIKE":
					makeName = "VOTO";
					break;
				case "VOYAGER":
					makeName = "VOYA";
					break;
				case "VOY (ITALY) MC":
					makeName = "VREN";
					break;
				case "VERSA TWO WHEEL TRAILER":
					makeName = "VRSA";
					break;
				case "VERTEMATI (MC)":
					makeName = "VTMT";
					break;
				case "VENTURE TRAILERS":
					makeName = "VTNR";
					break;
				case "WACKER CORP.":
					makeName = "WACK";
					break;
				case "WADE SERVICES, INC.":
					makeName = "WADE";
					break;
				case "WAGNER":
					makeName = "WAGN";
					break;
				case "WARD LA FRANCE":
					makeName = "WALA";
					break;
				case "WALKER TRAILER":
					makeName = "WALK";
					break;
				case "WALTER":
					makeName = "WALT";
					break;
				case "WABASH NATIONAL CORP":
					makeName = "WANC";
					break;
				case "WARRIOR MFR.":
					makeName = "WARM";
					break;
				case "WARNER":
					makeName = "WARN";
					break;
				case "WARRENVILLE TRAILER MFG.INC":
					makeName = "WARR";
					break;
				case "WARSZAWA":
					makeName = "WARS";
					break;
				case "WARTBURG":
					makeName = "WART";
					break;
				case "WARWICK":
					makeName = "WARW";
					break;
				case "WAVERLY STRUCTURES":
					makeName = "WAST";
					break;
				case "WARNER/SWASEY FORK LIFT":
					makeName = "WASW";
					break;
				case "WATFORD":
					makeName = "WATF";
					break;
				case "WALTER PRODUCTS & ENG. CO.":
					makeName = "WATR";
					break;
				case "WATSON":
					makeName = "WATS";
					break;
				case "WAUKESH":
					makeName = "WAUK";
					break;
				case "WAYFARER":
					makeName = "WAYF";
					break;
				case "WAYNE BRUSH":
					makeName = "WAYN";
					break;
				case "WAYNE METAL PRODUCTS":
					makeName = "WAYP";
					break;
				case "WESTCOASTER MAILSTER (3W)":
					makeName = "WCTR";
					break;
				case "WOOD-MIZER PRODUCTS, INC.":
					makeName = "WDMZ";
					break;
				case "WESTERN":
					makeName = "WEAR";
					break;
				case "WEEK-N-DER PICKUP CAMPER":
					makeName = "WEEK";
					break;
				case "WE-HAUL":
					makeName = "WEHL";
					break;
				case "WELCH":
					makeName = "WELC";
					break;
				case "WEBCO-LETOURNEAU":
					makeName = "WELE";
					break;
				case "WELLS CARGO, INC.":
					makeName = "WELL";
					break;
				case "WELTY-WAY":
					makeName = "WELW";
					break;
				case "WENDAX":
					makeName = "WEND";
					break;
				case "WENGER MFG. (TL)":
					makeName = "WERG";
					break;
				case "WEST WIND TRAILER CO.":
					makeName = "WESD";
					break;
				case "WESTHOLT MFG.":
					makeName = "WESM";
					break;
				case "WESTWAYS":
					makeName = "WEST";
					break;
				case "WESTWOOD":
					makeName = "WESW";
					break;
				case "WHEEL HORSE":
					makeName = "WHEE";
					break;
				case "WHITEGMC":
					makeName = "WHGM";
					break;
				case "WHIPPET":
					makeName = "WHIP";
					break;
				case "WHITE MOTOR CORP.":
					makeName = "WHIT";
					break;
				case "WHISPERING PINE":
					makeName = "WHSP";
					break;
				case "WHITMAN":
					makeName = "WHTM";
					break;
				case "WHITE WESTERN STAR LOG TRK":
					makeName = "WHWN";
					break;
				case "WHIZZER":
					makeName = "WHZR";
					break;
				case "WILLIAMS CRAFT MINI MTR":
					makeName = "WICM";
					break;
				case "WILLIAMS CRAFT, INC.":
					makeName = "WICT";
					break;
				case "WIGGINS FORKLIFT":
					makeName = "WIGG";
					break;
				case "WIGWAM MOTOR HOME":
					makeName = "WIGW";
					break;
				case "WILDCAT MINI BIKE":
					makeName = "WILD";
					break;
				case "WILLYS-OVERLAND":
					makeName = "WILL";
					break;
				case "WIL-RO, INC.":
					makeName = "WILO";
					break;
				case "WILSON":
					makeName = "WILS";
					break;
				case "WILSON TRAILER CO., INC.":
					makeName = "WILX";
					break;
				case "WINCO":
					makeName = "WINC";
					break;
				case "WINDJAMMER MOTORCOACH":
					makeName = "WIND";
					break;
				case "WINDER LIBERATOR CAMPER":
					makeName = "WINL";
					break;
				// Only the full company name is listed, so "WINNEBAGO" alone returns an empty
				// code.
				case "WINNEBAGO INDUSTRIES, INC.":
					makeName = "WINN";
					break;
				case "WINNER":
					makeName = "WINR";
					break;
				case "WISCONSIN":
					makeName = "WISC";
					break;
				case "WITZCO, TRAILERS, INC.":
					makeName = "WITZ";
					break;
				case "WIZZARD":
					makeName = "WIZZ";
					break;
				case "WILDLYE":
					makeName = "WLDL";
					break;
				case "W & M ENTERPRISES, INC.":
					makeName = "WMEI";
					break;
				case "WINDHAM":
					makeName = "WNDH";
					break;
				case "WOODCHUCK":
					makeName = "WODC";
					break;
				case "WOLSELEY":
					makeName = "WOLS";
					break;
				case "WOLVERINE MOTOR HOME TRUCK":
					makeName = "WOLV";
					break;
				case "WOODILL WILDFIRE":
					makeName = "WOOD";
					break;
				case "WOOD MFG/RANGER TRAIL TRLRS":
					makeName = "WOOM";
					break;
				case "WOOPS MOWER":
					makeName = "WOOP";
					break;
				case "WORTHINGTON CHAMP":
					makeName = "WORT";
					break;
				case "WORTHINGTON":
					makeName = "WOTH";
					break;
				case "WRANGLER RECREATIONAL PROD":
					makeName = "WRAN";
					break;
				case "WARDS":
					makeName = "WRDS";
					break;
				case "WORKHORSE CUSTOM CHASSIS":
					makeName = "WRKH";
					break;
				case "WESTERN RECREATNL VEH,INC":
					makeName = "WRVI";
					break;
				case "W S K":
					makeName = "WSK";
					break;
				case "WESTERN STAR":
					makeName = "WSTR";
					break;
				case "WES-TEX MFG., INC.":
					makeName = "WSTX";
					break;
				case "WATSON TRACTOR CO., INC.":
					makeName = "WTCI";
					break;
				case "WESCO TRUCK & TRAILER SALES":
					makeName = "WTTS";
					break;
				case "WESTERN WORLD INC.":
					makeName = "WTWI";
					break;
				case "I.R.WITZER COMPANY,INC.(TL)":
					makeName = "WTZR";
					break;
				case "W-W TRAILERS":
					makeName = "WW";
					break;
				case "WILD WEST MOTOR CO. (MC)":
					makeName = "WWMC";
					break;
				case "WORTHINGTON WELDING, INC.":
					makeName = "WWTH";
					break;
				case "W.W. TRLR MANUFACTURERS,INC":
					makeName = "WWTM";
					break;
				case "EXMARK(X-MARK-RIDING MOWER)":
					makeName = "XMRK";
					break;
				case "EXPLORER MH;DIV.FRANK IND.":
					makeName = "XPFI";
					break;
				case "XPLORER ENTERPRISES":
					makeName = "XPLO";
					break;
				case "SUPREME INDSTRS.INC.(BOATS)":
					makeName = "XTB";
					break;
				case "XTREME ATV":
					makeName = "XTRM";
					break;
				case "OCEAN YACHTS INC.":
					makeName = "XYX";
					break;
				case "YACHT CLUB TRAILER":
					makeName = "YACH";
					break;
				case "YALE FORKLIFT/CE":
					makeName = "YALE";
					break;
				case "YAMAHA MOTOR CO.,(MARINE)":
					makeName = "YAM";
					break;
				// YAMAHA gives YAMA. The marine and snowmobile labels give YAM and YMCL.
				case "YAMAHA":
					makeName = "YAMA";
					break;
				case "YANKEE MOTORCYCLE":
					makeName = "YANK";
					break;
				case "YANMAR TRACTOR":
					makeName = "YANM";
					break;
				case "YARBROUGH MFG. CO., INC.":
					makeName = "YARB";
					break;
				case "YARDMAN":
					makeName = "YARD";
					break;
				case "YARD MACHINES":
					makeName = "YARM";
					break;
				case "YELLOWSTONE, INC":
					makeName = "YELL";
					break;
				case "YLN":
					makeName = "YLN";
					break;
				case "YAMAHA (SNOWMOBILE)":
					makeName = "YMCL";
					break;
				case "YAMATI MOTORCYCLES":
					makeName = "YMTI";
					break;
				case "YORK FORKLIFT":
					makeName = "YORK";
					break;
				case "ZAGATO":
					makeName = "ZAGA";
					break;
				case "ZAPOROZHETS":
					makeName = "ZAPO";
					break;
				case "ZAR CAR":
					makeName = "ZARC";
					break;
				case "ZASTAVIA (YUGO)":
					makeName = "ZCZY";
					break;
				case "ZIEMAN MFG.CO.INC.(TRAILER)":
					makeName = "ZIEM";
					break;
				case "ZIL":
					makeName = "ZIL";
					break;
				case "ZIM":
					makeName = "ZIM";
					break;
				case "ZIMMERMAN AUTOMOBILES":
					makeName = "ZIMR";
					break;
				case "ZIMMERMAN TRAILERS":
					makeName = "ZMMN";
					break;
				case "ZANELLA":
					makeName = "ZNEL";
					break;
				case "ZOBODA MOTORCYCLE":
					makeName = "ZOBO";
					break;
				case "ZUNDAPP":
					makeName = "ZUND";
					break;
				// The order of the labels has no effect on matching, because a string switch
				// compares for equality. C# rejects duplicate case labels, so each label maps to
				// exactly one code.
				case "ZWICKAU":
					makeName = "ZWIC";
					break;
				// Unknown makes are written as an empty field so that the row keeps its column
				// count.
				default:
					makeName = string.Empty;
					break;
			}
			// Every case assigns once and breaks, so the result is either one code or the empty
			// string.
			return makeName;
		}
		
		/// <summary>
		/// Creates one ExportedData row for this batch and stamps its id on every exported order.
		/// It is only called for first-time exports, so a re-export never creates a second batch
		/// row.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders)
		{


			// The INSERT and SELECT SCOPE_IDENTITY() go in one batch, so the identity returned is
			// the one just created for this export row. The date values are written in ISO form,
			// whatever the culture.
			string strInsertCommand = @"INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" +
			this.m_departmentID.ToString() + ",'" + this.m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + this.m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + this.m_UserId.ToString() +
			",'" + this.m_FileName + "','Auto Data Direct') " + @"SELECT SCOPE_IDENTITY()";



			// The result comes back as a string and is turned into an int for each order. An empty
			// or non-numeric result makes Convert.ToInt32 throw, and the caller's catch then rolls
			// back the whole export.
			string exportedID = Engine.ExtecuteSQLReturnResult(strInsertCommand);
			// Every order in the batch gets the same id, converted from the one returned string.
			// The early return in the caller means this loop always has at least one order, so the
			// conversion always runs.
			foreach (Order order in colOrders)
				order.LawExportedID = Convert.ToInt32(exportedID);
			// Orders are written back in one batch so that every order in the file carries the
			// same batch id. Later re-exports and undo look orders up by that id.
			colOrders.WriteCollection();
		}
		#endregion
	}
}
