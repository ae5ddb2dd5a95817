/*
 * Keeps a department's clients, products, orders and credit balances in step with a remote GraphQL
 * business service. The constructor reads connection settings and an optional XML parameter file.
 * StartProcessPrimaryData then authenticates, loads lookup collections and the last sync stamp,
 * imports associates as clients and products changed since that stamp, and stores a new stamp.
 * EndWeighings and EndWeighingsDFD turn a group of orders into one mutation that creates an order
 * and its lines, and write the returned order number back onto every order. UpdateBalance copies
 * credit limits and balances into a local table at scheduled times. Every request sends the bearer
 * token that Authenticate stores in m_Token, so each entry point authenticates first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;		
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using System.IO;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;

using Newtonsoft.Json;
using RestSharp;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Summary description for RemoteOrderVismaNXT.
	/// </summary>
	public class RemoteOrderVismaNXT : RemoteOrder
	{
		#region Private Fields
		/// <summary>
		/// Endpoint that every query and mutation is posted to; it is read per department, with a
		/// default, in the constructor.
		/// </summary>
		private string m_WSAddress;
		/// <summary>
		/// Despite its name, Authenticate uses this as the address of the token request.
		/// </summary>
		private string m_WSUserType;
		/// <summary>
		/// Client id and secret; Authenticate joins them as "id:secret" and sends them
		/// Base64-encoded in a basic Authorization header.
		/// </summary>
		private string m_WSUserName;
		private string m_WSPassword;
		/// <summary>
		/// Company number spliced unquoted into every useCompany(no: ...) and into the JSON "cid"
		/// variable, so it must be plain numeric text or the request body is malformed.
		/// </summary>
		private string m_WSCompany;
		/// <summary>
		/// Read from the "WSDepartment" setting; when it equals "SUM" in any case, the export
		/// methods merge lines per product and price instead of sending one line per order line.
		/// </summary>
		private string m_WSSUMFormat;

		/// <summary>
		/// Bearer token from the last successful Authenticate, or null after a failed one; it is
		/// never refreshed on its own, so each entry point calls Authenticate before its requests.
		/// </summary>
		private string m_Token;
		#endregion

		private Department m_Department;
		/// <summary>
		/// Both view names hold a reference-number range "from-to" that limits imports. "0-0" turns
		/// the matching import off in StartProcessPrimaryData, and text without a dash (including
		/// the empty default) means no limit.
		/// </summary>
		private string m_ClientViewName = string.Empty;
		private string m_ProductViewName = string.Empty;

		/// <summary>
		/// Setting that persists the last sync time; it is loaded, and later overwritten with the
		/// current time, by StartProcessPrimaryData.
		/// </summary>
		AppSetting m_DateSetting = null;
		/// <summary>
		/// Lower bound for change stamps during import; the constructor default stays in force when
		/// the stored setting cannot be parsed.
		/// </summary>
		DateTime m_LastSyncDate = new DateTime(2000, 1, 1);
		
		/// <summary>
		/// Lookup collections filled by StartProcessPrimaryData; the imports use them to default
		/// groups and types and to resolve postcodes, so they are only valid after that method has
		/// run.
		/// </summary>
		GenericCollection m_ProductTypes;
		GenericCollection m_ProductGroups;
		GenericCollection m_PostCodes;
		GenericCollection m_ClientGroups;

		/// <summary>
		/// Name/Value/Type triples that map a property path on the first exported order to a field
		/// of order_create; built by ReadParameters and always given a customerNo entry unless
		/// reading fails.
		/// </summary>
		List<QParams> m_Parameters = null;
		
		#region Construction/Destruction
		/// <summary>
		/// Reads all connection settings per department, with defaults, before ReadParameters runs;
		/// no network call happens here.
		/// </summary>
		public RemoteOrderVismaNXT(Department department, bool importLocally) : base(department, importLocally)
		{
			m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://business.visma.net/api/graphql-service");
			m_WSUserType = Engine.GetDBSettings(department.ID, "WSUserType", "https://connect.visma.com/connect/token");
			m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "YOUR_CLIENT_ID");
			m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "YOUR_CLIENT_SECRET");
			m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "YOUR_COMPANY_NO");
			m_WSSUMFormat = Engine.GetDBSettings(department.ID, "WSDepartment", string.Empty);
			m_Department = department;
			m_ClientViewName = DBAccess.GetAppSetting("ExportClientView", string.Empty, null, m_Department, null).Value;
			m_ProductViewName = DBAccess.GetAppSetting("ExportProductView", string.Empty, null, m_Department, null).Value;

			this.ProcessPrimaryData = true;
			ReadParameters();
		}

		/// <summary>
		/// Requests a token using the OAuth 2.0 client-credentials grant, with the id and secret in
		/// a basic header and the grant and scope as form parameters. On success it stores the
		/// access token and returns true. An HTTP failure clears the token and throws the response
		/// body into the local catch, so both failures and exceptions are logged the same way and
		/// end with false.
		/// </summary>
		private bool Authenticate()
		{
			try
			{
				var client = new RestClient(m_WSUserType);
				var request = new RestRequest { Method = RestSharp.Method.POST };
				// For id "abc" and secret "xyz" the header value is "basic " followed by the
				// Base64 of "abc:xyz".
				var authenticationKey = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", m_WSUserName, m_WSPassword)));
				request.AddHeader("Authorization", "basic " + authenticationKey);
				request.AddHeader("content-type", "application/x-www-form-urlencoded;charset=UTF-8");
				request.AddParameter("token_name", "VismaNXT");
				request.AddParameter("grant_type", "client_credentials");
				request.AddParameter("scope", "business-graphql-service-api:access-group-based");
				
				var response = client.Execute<VismaNXT_Token_Response>(request);
				if(response.IsSuccessful) {
					m_Token = response.Data.access_token;
					return true;
				} else {
					m_Token = null;
					// Throwing here sends the server's error text through the catch below, which
					// records it in the event log before the method returns false.
					throw new Exception(response.Content);
				}
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(
					System.Diagnostics.EventLogEntryType.Error,
					"Interface VismaNXT",
					"Error at authentication",
					ex.ToString(),
					m_Department,
					null,
					string.Empty);
			}
			return false;
		}

		/// <summary>
		/// Each flag is re-read on every access: ExportParameters is upper-cased, split on ';' and
		/// searched for an exact token. For "recipe;AddressLine2", UseRecipe and UseAddress2 are
		/// true; a token with a stray space, such as "RECIPE ", does not match.
		/// </summary>
		private bool UseRecipe
		{
			get
			{
				return ExportParameters.ToUpper().Split(';').Contains("RECIPE");
			}
		}

		/// <summary>
		/// When set, exports do not create missing products; they check for them with ProductExists
		/// and throw if one is absent.
		/// </summary>
		private bool NoAddProduct
		{
			get
			{
				return ExportParameters.ToUpper().Split(';').Contains("NOADDPRODUCT");
			}
		}

		/// <summary>
		/// When set, ImportClients stores the remote addressLine2 into Address1 instead of
		/// addressLine1.
		/// </summary>
		private bool UseAddress2
		{
			get
			{
				return ExportParameters.ToUpper().Split(';').Contains("ADDRESSLINE2");
			}
		}

		/// <summary>
		/// When set, ImportProducts keeps only items whose orgUnit1 equals the department's
		/// QuarryNo.
		/// </summary>
		private bool UseOrgUnit1
		{
			get
			{
				return ExportParameters.ToUpper().Split(';').Contains("ORGUNIT1");
			}
		}

		#endregion

		/// <summary>
		/// The order of steps matters. A failed login returns before anything changes. The lookup
		/// collections must be loaded before the imports use them. The last sync stamp must be read
		/// before the imports filter on it. The new stamp is written last, even when an import
		/// failed, because import errors are logged and swallowed inside each import.
		/// </summary>
		public override void StartProcessPrimaryData()
		{
			if (!Authenticate()) return;
			m_ProductTypes = new GenericCollection("ProductTypes");
			// Types, groups and client groups are limited to the department's company; postcodes
			// below are read for all companies.
			m_ProductTypes.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID.ToString();
			m_ProductTypes.ReadCollection();

			m_ProductGroups = new GenericCollection("ProductGroups");
			m_ProductGroups.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID.ToString();
			m_ProductGroups.ReadCollection();

			m_ClientGroups = new GenericCollection("ClientGroups");
			m_ClientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
			m_ClientGroups.ReadCollection();

			m_PostCodes = new GenericCollection("PostCodes");
			m_PostCodes.Criteria = "RecordDeleted = 0";
			m_PostCodes.ReadCollection(false);

			try
			{
				m_DateSetting = DBAccess.GetAppSetting("WSDateFormat", "20000101", null, m_Department, null);
				// The format follows the stored length: 8 characters, like the default "20000101",
				// parse as a date only, and any other length as date plus hours and minutes. A
				// parse failure keeps the current m_LastSyncDate.
				m_LastSyncDate = DateTime.ParseExact(m_DateSetting.Value, m_DateSetting.Value.Length == 8 ? "yyyyMMdd" : "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
			}
			catch { }


			// Spaces are removed first, so "0 - 0" also disables the import.
			if (m_ClientViewName.Replace(" ", string.Empty) != "0-0") ImportClients();
			if (m_ProductViewName.Replace(" ", string.Empty) != "0-0") ImportProducts();

			// The stamp is local time in "yyyyMMddHHmm"; the imports convert it with
			// ToUniversalTime before comparing it with the remote change stamps.
			m_DateSetting.Value = DateTime.Now.ToString("yyyyMMddHHmm");
			m_DateSetting.Write();
		}

		/// <summary>
		/// Fetches all associates of the company in one query and filters them locally. It skips
		/// items that have not changed since the last sync, fall outside the configured range or
		/// have no companyNo. It then finds the local client by RefNo in the current company or
		/// creates one, overwrites its fields and writes it. Any exception ends the whole loop and
		/// is logged, and clients written before it stay saved.
		/// </summary>
		private void ImportClients() {
			try
			{
				var client = new RestSharp.RestClient(m_WSAddress);
				var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
				request.AddHeader("Authorization", "Bearer " + m_Token);
				request.AddHeader("content-type", "application/json");

				// The company number goes in as the GraphQL variable cid; the JSON body is built
				// by concatenation, so m_WSCompany must be a bare number.
				request.AddJsonBody("{\"query\": \"query get_associates ($cid: Int){ useCompany(no: $cid) { associate { items { name customerNo supplierNo postCode addressLine1 addressLine2 phone companyNo changedDate changedTime creditDenied} } }}\", \"variables\": { \"cid\": "+ m_WSCompany  +"}}");

				var response = client.Execute(request);
				if(response.IsSuccessful && !string.IsNullOrEmpty(response.Content)) {
					var result = JsonConvert.DeserializeObject<VismaNXT_Associate.VismaNXT_Associate_Response>(response.Content);
					int i = 0;

					string[] refNos = m_ClientViewName.Split('-');
					// For "1000-1999" only reference numbers 1000 to 1999 inclusive pass; for the
					// empty default the bounds are int.MinValue and int.MaxValue. Non-numeric
					// parts make Convert.ToInt32 throw, which aborts the import through the catch.
					int fromRefNo = refNos.Length < 2 ? int.MinValue : Convert.ToInt32(refNos[0]);
					int toRefNo = refNos.Length < 2 ? int.MaxValue : Convert.ToInt32(refNos[1]);

					// Looked up, or created, once before the loop so every denied-credit client
					// shares the same limit record.
					CreditLimit fullStop = GetCreditLimitFullStop();

					foreach (var item in result.data.useCompany.associate.items) {
						if(item.customerNo == 0 | (item.customerNo == 0 && item.supplierNo > 0)) continue; //isCustomer
						// Builds a "yyyyMMddHHmm" stamp. A missing changedDate becomes "20200101",
						// a missing changedTime becomes "0000", and a short time is left-padded,
						// so "930" becomes "0930". Text that does not parse throws and stops the
						// import.
						string strDate = (string.IsNullOrEmpty(item.changedDate) ? "20200101" : item.changedDate) + (string.IsNullOrEmpty(item.changedTime) ? "0000" : item.changedTime.PadLeft(4, '0'));
						// Items changed strictly before the last sync are skipped; an item stamped
						// exactly at the sync time is imported again.
						if (DateTime.ParseExact(strDate, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture) < m_LastSyncDate.ToUniversalTime()) {
							continue;
						}

						long clientRefNo = item.customerNo > 0 ? Convert.ToInt64(item.customerNo) : Convert.ToInt64(item.supplierNo);
						
						// Skips items outside the inclusive range and items without a company
						// number, which the export side needs as OrgNo.
						if (clientRefNo < fromRefNo | clientRefNo > toRefNo | string.IsNullOrEmpty(item.companyNo)) continue;

						// Lookup is by BOLibrary.CurrentCompany rather than the department's
						// company, with one database query per item.
						GenericCollection clients = new GenericCollection("Clients");
						clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID + " AND RefNo = " + clientRefNo.ToString();
						clients.ReadCollection();

						Client c;
						// New clients get fixed defaults and the first loaded client group;
						// existing clients keep their type, group and payment setting.
						if (clients.Count == 0) {
							c = new Client();
							c.RefNo = clientRefNo;
							c.Payment = false;
							c.ClientType = item.customerNo > 0 ? ClientType.Customer : ClientType.Supplier;
							c.Company = BOLibrary.CurrentCompany;
							c.ClientGroup = m_ClientGroups[0] as ClientGroup;
						} else
							c = clients[0] as Client;

						// These fields are overwritten on every import, and IsDeleted is cleared,
						// so a client deleted locally comes back when its remote record changes.
						c.Name = item.name;
						c.OrgNo = item.companyNo;
						c.Address1 = UseAddress2 ? item.addressLine2 : item.addressLine1;
						c.RecordEdited = DateTime.Now;
						c.AccountNo = item.supplierNo;
						c.IsDeleted = false;

						// A denial of 1 assigns the shared full-stop limit. A denial of 0 removes
						// it only when that limit is the one currently set, so other limits a
						// client has stay untouched, and any other value changes nothing.
						if (item.creditDenied == 1) c.CreditLimit = fullStop;
						else if (item.creditDenied == 0 && c.CreditLimit != null && c.CreditLimit.ID == fullStop.ID) c.CreditLimit = null;

						// Only a non-zero numeric result from ROLibrary.NumericValue leads to a
						// postcode lookup; otherwise the client keeps its current postcode.
						int nPostCode = ROLibrary.NumericValue(item.postCode);
						if (nPostCode != 0)
						{
							try
							{
								// Finds postcode rows by their numeric value; the matching object
								// is then taken from the collection by the key "k" plus the row
								// ID.
								DataRow[] drPostOffices = m_PostCodes.TableValue.Select("PostCode = " + nPostCode.ToString());
								foreach (DataRow dr in drPostOffices)
								{
									// This compares the raw postcode text, without its leading
									// zeros, with its numeric form, so codes that carry letters
									// never match and the client keeps its old postcode.
									if (item.postCode.TrimStart('0') == nPostCode.ToString())
									{
										c.PostCode = ((PersistentCollection)m_PostCodes)["k" + dr["ID"].ToString()] as PostCode;
										// Post office follows from the matched postcode. Any
										// failure in this block is swallowed, so a postcode
										// problem never stops the rest of the client from being
										// saved.
										c.PostOffice = c.PostCode.PostOffice;
										break;
									}
								}
							}
							catch { }
						}

						// Running count of imported clients for the debug output.
						Debug.WriteLine($"{item.customerNo} - {c.Name}  ({++i})");

						c.Write();
					}
				}
				
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(
					System.Diagnostics.EventLogEntryType.Error,
					"Interface VismaNXT",
					"Error at clients import",
					ex.ToString(),
					m_Department,
					null,
					string.Empty);
			}
		}

		/// <summary>
		/// Returns the company's credit limit with Limit -1 and Reaction 2, writing a new one named
		/// "Full stop" when none exists, so repeated calls reuse one record.
		/// </summary>
		private CreditLimit GetCreditLimitFullStop()
		{
			GenericCollection creditLimits = new GenericCollection("CreditLimits");
			creditLimits.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID + " AND Limit = -1 AND Reaction = 2";
			creditLimits.ReadCollection();

			if (creditLimits.Count == 0)
			{
				CreditLimit cl = new CreditLimit();
				cl.Company = m_Department.Company;
				cl.RefNo = cl.RefNo;
				cl.Limit = Convert.ToDecimal(-1);
				cl.Reaction = 2;
				cl.Name = "Full stop";
				cl.Write();

				return cl;
			}
			else return creditLimits[0] as CreditLimit;
		}

		/// <summary>
		/// Fetches every product of the company in one query and filters locally on digits,
		/// description, change stamp, range and, optionally, org unit. It then finds the local
		/// product by Recipe or RefNo, overwrites its fields with fixed defaults and the first
		/// price, and writes it. An exception stops the loop and is logged; products written
		/// earlier remain saved.
		/// </summary>
		private void ImportProducts()
		{
			try
			{
				var client = new RestSharp.RestClient(m_WSAddress);
				var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
				request.AddHeader("Authorization", "Bearer " + m_Token);
				request.AddHeader("content-type", "application/json");

				request.AddJsonBody("{\"query\": \"query GetProducts ($cid: Int){ useCompany(no: $cid) { product { items { productNo description orgUnit1 defaultSalesUnits changedDate changedTime joindown_PriceAndDiscountMatrix_via_Product { items{ salesPrice1InCurrency } } } } }}\", \"variables\": { \"cid\": " + m_WSCompany + "}}");

				var response = client.Execute(request);
				if(response.IsSuccessful && !string.IsNullOrEmpty(response.Content)) {
					var result = JsonConvert.DeserializeObject<VismaNXT_Product.VismaNXT_Product_Response>(response.Content);
					int i = 0;

					string[] refNos = m_ProductViewName.Split('-');
					int fromRefNo = refNos.Length < 2 ? int.MinValue : Convert.ToInt32(refNos[0]);
					int toRefNo = refNos.Length < 2 ? int.MaxValue : Convert.ToInt32(refNos[1]);

					foreach (var item in result.data.useCompany.product.items) {
						// Only the digits of productNo count, so "A-102" yields "102"; items with
						// no digits at all, or no description, are skipped.
						if (string.IsNullOrEmpty((new string(item.productNo.Where(Char.IsDigit).ToArray()))) | string.IsNullOrEmpty(item.description)) continue;

						string strDate = (string.IsNullOrEmpty(item.changedDate) ? "20200101" : item.changedDate) + (string.IsNullOrEmpty(item.changedTime) ? "0000" : item.changedTime.PadLeft(4, '0'));
						// Same stamp rule as for clients: only items changed at or after the last
						// sync pass.
						if (DateTime.ParseExact(strDate, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture) < m_LastSyncDate.ToUniversalTime()) {
							continue;
						}

						// Digits are joined regardless of separators, so "10-2" and "A-102" both
						// give 102; a digit string longer than Int64 throws and ends the import.
						long refNo = Convert.ToInt64(new string(item.productNo.Where(Char.IsDigit).ToArray()));
						if (refNo < fromRefNo | refNo > toRefNo)
						{
							continue;
						}

						if (UseOrgUnit1 && m_Department.QuarryNo != item.orgUnit1) continue;

						GenericCollection products = new GenericCollection("Products");
						// In recipe mode the full productNo, with single quotes doubled, is
						// matched against Recipe; otherwise the digit-only number is matched
						// against RefNo.
						if (UseRecipe) products.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID + " AND Recipe = '" + item.productNo.Replace("'", "''") + "'";
						else products.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID + " AND RefNo = " + refNo.ToString();
						products.ReadCollection();

						Product p = null;

						if (products.Count > 0) p = (Product)products[0];
						else p = new Product();

						// In recipe mode RefNo is left as it is, and the remote number is stored
						// whole in Recipe.
						if (UseRecipe) {
							p.RefNo = p.RefNo;
							p.Recipe = item.productNo;
						} else {
							p.RefNo = refNo;
						}

						// These values are set on every import and replace any local edits to
						// direction, formula, VAT (fixed at 25) or company.
						p.Direction = 3;
						p.Name = item.description;
						p.Company = BOLibrary.CurrentCompany;
						p.CalcFormulaId = 0;
						p.VATPercent = 25;
						// Group and type are set only when the collections have entries and are
						// overwritten each time with the first entry.
						if (m_ProductGroups.Count > 0) p.ProductGroup = m_ProductGroups[0] as ProductGroup;
						if (m_ProductTypes.Count > 0) p.ProductType = m_ProductTypes[0] as ProductType;
						// Takes salesPrice1InCurrency of the first price row; a missing matrix or
						// row passes null to Convert.ToDecimal, which gives 0. Rounding to even
						// turns 12.345 into 12.34.
						p.UnitPrice = Math.Round(Convert.ToDecimal(item.joindown_PriceAndDiscountMatrix_via_Product?.items?.FirstOrDefault()?.salesPrice1InCurrency), 2);

						p.IsDeleted = false;

						// Only "6" and "7" are kept as unit IDs; an empty value or any other text
						// sets 1.
						if (string.IsNullOrEmpty(item.defaultSalesUnits)) p["UnitID"].Value = 1;
						else {
							switch (item.defaultSalesUnits.ToLower()) {
								case "6":
									p["UnitID"].Value = 6;
									break;
								case "7":
									p["UnitID"].Value = 7;
									break;
								default:
									p["UnitID"].Value = 1;
									break;
							}
						}

						Debug.WriteLine($"{refNo} - {p.Name}  ({++i})");

						p.Write();
					}
				}
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(
					System.Diagnostics.EventLogEntryType.Error,
					"Interface VismaNXT",
					"Error at products import",
					ex.ToString(),
					m_Department,
					null,
					string.Empty);
			}
		}

		/// <summary>
		/// Asks the service how many associates carry the client's OrgNo and creates one through
		/// SyncClientInsert only when there are none; an existing associate is left as it is.
		/// Errors are logged and rethrown, so EndWeighings stops before it builds any order.
		/// </summary>
		private void SyncClient(Client client) {
			try
			{
				var restclient = new RestSharp.RestClient(m_WSAddress);
				var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
				request.AddHeader("Authorization", "Bearer " + m_Token);
				request.AddHeader("content-type", "application/json");

				// In this verbatim interpolated string, "{{" and "}}" give literal braces and
				// doubled quotes give one quote, so the OrgNo ends up as an escaped GraphQL string
				// literal.
				string query = $@"query get_associates_byNo {{
                      useCompany(no: {m_WSCompany}) {{
                        associate (filter : {{companyNo : {{_eq : ""{EscapeGraphQLString(client.OrgNo)}""}}}})
                        {{
                          totalCount
                        }}
                      }}
                    }}";

				// Collapses each run of whitespace to one space so the query sits on one line;
				// runs of spaces inside inserted values are also reduced, so "A  B" is sent as "A
				// B".
				query = System.Text.RegularExpressions.Regex.Replace(query, @"\s+", " ");
				// The query is wrapped as a JSON object with one "query" property, the body shape
				// the service expects.
				request.AddJsonBody(JsonConvert.SerializeObject(new { query }));

				var response = restclient.Execute(request);
				if (response.IsSuccessful && !string.IsNullOrEmpty(response.Content)) {
					var client_count = JsonConvert.DeserializeObject<VismaNXT_AssociateCount.Result>(response.Content);

					if(client_count.data.useCompany.associate.totalCount == 0) SyncClientInsert(client);
				}

			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(
					System.Diagnostics.EventLogEntryType.Error,
					"Interface VismaNXT",
					"Failed to send client " + client.ToString() + " to Visma NXT",
					ex.ToString(),
					m_Department,
					null,
					string.Empty);
				throw ex;
			}
		}

		/// <summary>
		/// Creates an associate whose customerNo is the local RefNo, with name, postcode, address,
		/// phone and org number. The client must have a PostCode, because its Code is read. GraphQL
		/// errors in the reply are gathered into one exception that reaches SyncClient's catch; an
		/// unsuccessful status or empty body ends the method without an exception.
		/// </summary>
		private void SyncClientInsert(Client client)
		{
			var restclient = new RestSharp.RestClient(m_WSAddress);
			var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
			request.AddHeader("Authorization", "Bearer " + m_Token);
			request.AddHeader("content-type", "application/json");

			string query = $@"mutation insertCustomer
                    {{
                      useCompany(no: {m_WSCompany})
                      {{
                        associate_create(values:[
                          {{
                            customerNo: {client.RefNo},
                            name:""{EscapeGraphQLString(client.Name)}"",
                            postCode:""{EscapeGraphQLString(client.PostCode.Code)}"", 
                            addressLine1:""{EscapeGraphQLString(client.Address1)}"", 
                            phone:""{EscapeGraphQLString(client.Tel1)}"",
                            companyNo: ""{EscapeGraphQLString(client.OrgNo)}""
                          }}
                        ])
                        {{
                          affectedRows
                          items
                          {{
                            associateNo
                            customerNo
                            name
                            shortName
                            languageNo
                          }}
                        }}
                      }}
                    }}";

			query = System.Text.RegularExpressions.Regex.Replace(query, @"\s+", " ");
			request.AddJsonBody(JsonConvert.SerializeObject(new { query }));

			var response = restclient.Execute(request);
			if (response.IsSuccessful && !string.IsNullOrEmpty(response.Content)) {
				var client_create = JsonConvert.DeserializeObject<VismaNXT_AssociateCreate.Root>(response.Content);

				// Each message goes on its own line, then line breaks become spaces and "Error: "
				// prefixes are removed, so "Error: A" and "Error: B" read "A B ".
				if (client_create.errors.Count > 0) {
					var err = new StringBuilder();
					foreach (VismaNXT_AssociateCreate.Error error in client_create.errors) err.AppendLine(error.message);

					throw new Exception("Failed to add client " + client.ToString() + " in Visma! - " + err.ToString().Replace("\r\n", " ").Replace("Error: ", string.Empty));
				}

				Debug.WriteLine($"{client.RefNo} - {client.Name}  added to Visma");
			}

		}

		/// <summary>
		/// Builds an update for the associate whose customerNo equals the client's RefNo, with the
		/// same fields as the insert; the reply is only used for a debug line.
		/// </summary>
		private void SyncClientUpdate(Client client)
		{
			var restclient = new RestSharp.RestClient(m_WSAddress);
			var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
			request.AddHeader("Authorization", "Bearer " + m_Token);
			request.AddHeader("content-type", "application/json");

			string query = $@"mutation update_Customer
                        {{
                          useCompany(no:{m_WSCompany})
                          {{
                            associate_update(
                              filter : {{customerNo : {{_eq : {client.RefNo}}}}},
                              value:{{
                                name:""{EscapeGraphQLString(client.Name)}"",
                                postCode:""{EscapeGraphQLString(client.PostCode.Code)}"", 
                                addressLine1:""{EscapeGraphQLString(client.Address1)}"", 
                                phone:""{EscapeGraphQLString(client.Tel1)}"",
                                companyNo: ""{EscapeGraphQLString(client.OrgNo)}""}})
                            {{
                              affectedRows
                              items
                              {{
                                associateNo
                                customerNo
                                name
                                shortName
                                languageNo
                              }}
                            }}
                          }}
                        }}";

			query = System.Text.RegularExpressions.Regex.Replace(query, @"\s+", " ");
			request.AddJsonBody(JsonConvert.SerializeObject(new { query }));

			var response = restclient.Execute(request);
			if (response.IsSuccessful && !string.IsNullOrEmpty(response.Content)) {
				

				Debug.WriteLine($"{client.RefNo} - {client.Name}  updated in Visma");
			}

		}

		/// <summary>
		/// Uses the Recipe as product number in recipe mode when one is set, otherwise RefNo. It
		/// creates the product through SyncProductInsert when the count is zero. Errors are logged
		/// and not rethrown, so an export goes on even when a product could not be pushed.
		/// </summary>
		private void SyncProduct(Product product)
		{
			try
			{
				var restclient = new RestSharp.RestClient(m_WSAddress);
				var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
				request.AddHeader("Authorization", "Bearer " + m_Token);
				request.AddHeader("content-type", "application/json");

				string refNo = product.RefNo.ToString();
				if (UseRecipe && !string.IsNullOrEmpty(product.Recipe)) refNo = product.Recipe;

				string query = $@"query get_product_byNo {{
                        useCompany(no: {m_WSCompany}) {{
                        product (filter : {{productNo : {{_eq : ""{EscapeGraphQLString(refNo)}""}}}})
                        {{
                            totalCount
                        }}
                        }}
                    }}";


				query = System.Text.RegularExpressions.Regex.Replace(query, @"\s+", " ");
				request.AddJsonBody(JsonConvert.SerializeObject(new { query }));

				var response = restclient.Execute(request);
				if (response.IsSuccessful && !string.IsNullOrEmpty(response.Content)) {
					var product_count = JsonConvert.DeserializeObject<VismaNXT_ProductCount.Result>(response.Content);
					if(product_count.data.useCompany.product.totalCount == 0) SyncProductInsert(product);
				}

			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(
					System.Diagnostics.EventLogEntryType.Error,
					"Interface VismaNXT",
					"Failed to send product " + product.ToString() + " to Visma NXT",
					ex.ToString(),
					m_Department,
					null,
					string.Empty);
			}
		}

		/// <summary>
		/// Same lookup as SyncProduct, returning whether at least one remote product matches. An
		/// unsuccessful reply is thrown into the catch, logged, and returned as false, so a network
		/// failure also reads as "does not exist".
		/// </summary>
		private bool ProductExists(Product product) {
			try
			{
				var restclient = new RestSharp.RestClient(m_WSAddress);
				var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
				request.AddHeader("Authorization", "Bearer " + m_Token);
				request.AddHeader("content-type", "application/json");

				string refNo = product.RefNo.ToString();
				if (UseRecipe && !string.IsNullOrEmpty(product.Recipe)) refNo = product.Recipe;

				string query = $@"query get_product_byNo {{
                        useCompany(no: {m_WSCompany}) {{
                        product (filter : {{productNo : {{_eq : ""{EscapeGraphQLString(refNo)}""}}}})
                        {{
                            totalCount
                        }}
                        }}
                    }}";


				query = System.Text.RegularExpressions.Regex.Replace(query, @"\s+", " ");
				request.AddJsonBody(JsonConvert.SerializeObject(new { query }));

				var response = restclient.Execute(request);
				if (response.IsSuccessful && !string.IsNullOrEmpty(response.Content)) {
					var product_count = JsonConvert.DeserializeObject<VismaNXT_ProductCount.Result>(response.Content);
					return product_count.data.useCompany.product.totalCount > 0;
				} else {
					throw new Exception(response.Content);
				}

			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(
					System.Diagnostics.EventLogEntryType.Error,
					"Interface VismaNXT",
					"Failed to check product " + product.ToString() + " in Visma NXT",
					ex.ToString(),
					m_Department,
					null,
					string.Empty);
				return false;
			}
		}

		/// <summary>
		/// Loads the optional RemoteOrderVismaNXT.xml from the application's startup folder into a
		/// DataSet and takes Name, Value and Type from each row of its first table. A row such as
		/// Name "customerNo", Value "Client.RefNo", Type "int" maps the first order's client number
		/// onto the order field. Any exception is swallowed. Rows read before it are kept, but the
		/// default customerNo entry below is then not added.
		/// </summary>
		private void ReadParameters()
		{
			try
			{
				if (System.IO.File.Exists(Application.StartupPath + "\\RemoteOrderVismaNXT.xml"))
				{
					DataSet ds = new DataSet();
					ds.ReadXml(Application.StartupPath + "\\RemoteOrderVismaNXT.xml");

					if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
					{
						m_Parameters = new List<QParams>();

						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							if (dr["Name"] != null && dr["Value"] != null)
								m_Parameters.Add(new QParams() { Name = dr["Name"].ToString(), Value = dr["Value"].ToString(), Type = dr["Type"].ToString() });
						}
					}
				}

				// Adds the default customerNo mapping when no list was read or the list lacks a
				// customerNo entry with a value, so every order carries the client number.
				if (m_Parameters == null || m_Parameters.Where(p => p.Name == "customerNo" && !string.IsNullOrEmpty(p.Value)).Count() == 0)
				{
					if (m_Parameters == null) m_Parameters = new List<QParams>();

					m_Parameters.Add(new QParams() { Name = "customerNo", Value = "Client.RefNo", Type = "int" });
				}
			}
			catch { }
		}

		/// <summary>
		/// Follows a dotted property path by reflection from obj. For "Client.RefNo" it reads
		/// order.Client and then that client's RefNo. It returns null when a step is null, a
		/// property name does not exist, or an object on the path is a PersistentObject still
		/// marked IsNew. A final value that is null or prints as empty also gives null, so the
		/// caller leaves that field out.
		/// </summary>
		private object GetPropertyValue(object obj, string propertyPath)
		{
			if (obj == null || string.IsNullOrWhiteSpace(propertyPath))
				return null;

			// Split the path into parts (e.g., "Client.RefNo" -> ["Client", "RefNo"])
			var properties = propertyPath.Split('.');

			object currentObject = obj;
			foreach (var property in properties)
			{
				if (currentObject == null)
					return null;

				// Regular property traversal
				var type = currentObject.GetType();
				var propertyInfo = type.GetProperty(property);
				if (propertyInfo == null)
					return null;

				// Checked before each property is read, including on the root object, so an
				// unsaved order or an unsaved related record contributes no value.
				if ((currentObject is PersistentObject) && (((PersistentObject)currentObject).IsNew)) return null;

				currentObject = propertyInfo.GetValue(currentObject, null);
			}

			return currentObject == null || string.IsNullOrEmpty(currentObject.ToString()) ? null : currentObject;
		}

		/// <summary>
		/// Escapes a value for use inside a double-quoted GraphQL string. Json.NET renders it as a
		/// quoted JSON literal and the outer quotes are cut off, so a quote becomes \" and a line
		/// break \n. Null becomes an empty string, because Convert.ToString returns "" for null.
		/// </summary>
		private static string EscapeGraphQLString(object value)
		{
			string quoted = JsonConvert.ToString(Convert.ToString(value));
			return quoted.Substring(1, quoted.Length - 2);
		}

		/// <summary>
		/// Creates the product under the same number choice as SyncProduct. taxAndAccountingGroup
		/// is 1 when AccountNo is empty, otherwise the numeric value of AccountNo, inserted
		/// unquoted. Only a debug line follows a successful reply.
		/// </summary>
		private void SyncProductInsert(Product product)
		{
			var restclient = new RestSharp.RestClient(m_WSAddress);
			var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
			request.AddHeader("Authorization", "Bearer " + m_Token);
			request.AddHeader("content-type", "application/json");

			string refNo = product.RefNo.ToString();
			if (UseRecipe && !string.IsNullOrEmpty(product.Recipe)) refNo = product.Recipe;

			string query = $@"mutation insertProduct
                        {{
                          useCompany(no: {m_WSCompany})
                          {{
                            product_create(values:[
                              {{
                                productNo: ""{EscapeGraphQLString(refNo)}"",
                                description:""{EscapeGraphQLString(product.Name)}"",
                                taxAndAccountingGroup:{(string.IsNullOrEmpty(product.AccountNo) ? 1 : ROLibrary.NumericValue(product.AccountNo))}
                              }}
                            ])
                            {{
                              affectedRows
                              items
                              {{
                                productNo
                                description
                              }}
                            }}
                          }}
                        }}";

			query = System.Text.RegularExpressions.Regex.Replace(query, @"\s+", " ");
			request.AddJsonBody(JsonConvert.SerializeObject(new { query }));

			var response = restclient.Execute(request);
			if (response.IsSuccessful && !string.IsNullOrEmpty(response.Content)) {
				Debug.WriteLine($"{product.RefNo} - {product.Name}  added to Visma");
			}

		}

		#region RemoteOrder Overrides
		/// <summary>
		/// Exports a group of orders as one remote order. The first order supplies the client,
		/// which must have an OrgNo and is pushed first. Products are pushed or checked while the
		/// lines are built. Mapped order fields are added, one mutation creates the order and its
		/// lines and, optionally, attaches a file, and the returned order number is stored on every
		/// order. An empty group throws at the OrgNo check, and exceptions from SyncClient or the
		/// product checks propagate to the caller.
		/// </summary>
		public bool EndWeighings(IEnumerable<Order> grpOrders, DateTime exportDate, string fileName = null, string fileContent = null)
		{
			if (!Authenticate()) return false;

			var order = grpOrders.FirstOrDefault();
			if (string.IsNullOrEmpty(order.Client.OrgNo)) throw new Exception("Client: " + order.Client.ToString() + " does not have OrgNo set in Weighing System!");
			SyncClient(order.Client);

			var items = string.Empty;

			if (m_WSSUMFormat.ToUpper() == "SUM")
			{
				// Flattens all lines, sorts them by ProductRefNo and groups them by product,
				// discount type, discount value and unit price. Lines (P1, 10, price 100), (P1, 5,
				// price 100) and (P1, 2, price 90) give two rows, with 15 and 2.
				var subOrders = grpOrders.Select(o => o.Lines).SelectMany(l => l.ToList<OrderLine>()).Select(p => p).ToList()
								.OrderBy(o => o.ProductRefNo)
								.GroupBy(s => new { ProductId = s.Product.ID, DisjunctionType = s.DiscountType, DiscountValue = s.DiscountValue, UnitPrice = s.ProdUnitPrice });

				foreach (var prod in subOrders)
				{
					var line = prod.FirstOrDefault();
					var product = prod.FirstOrDefault().Product;


					// Transport is detected from the first line of the group, using that line's
					// own order and project.
					if (line.Order.Project.IncludeTransport && line.CalcFormula > 0) continue; //skip transport

					if (!NoAddProduct) SyncProduct(line.Product);
					else if (!ProductExists(line.Product)) throw new Exception("Product: " + line.Product.ToString() + " does not exist in Visma!");


					// Cubic or piece quantity wins when its group sum is non-zero; only otherwise
					// is net weight used. M3stk 0 and 0 with Net 4.5 and 3 give 7.50.
					decimal qty = prod.Sum(l => l.M3stk) == 0m ? prod.Sum(l => l.Net) : prod.Sum(l => l.M3stk);

					var refNo = product.RefNo.ToString();
					if (UseRecipe && !string.IsNullOrEmpty(product.Recipe)) refNo = product.Recipe;

					// Each line refers to $ono, the order number exported by order_create. The ",
					// " after every line leaves a trailing comma, which GraphQL ignores. Invariant
					// formatting keeps '.' as the decimal point: quantity gets two decimals, price
					// three, and the discount is sent only for percent discounts, otherwise 0.
					items += $@"{{
                                orderNo : $ono
                                productNo : ""{EscapeGraphQLString(refNo)}""
                                quantity : {qty.ToString("0.00", CultureInfo.InvariantCulture)}
                                discountPercent1 : {(line.DiscountType == DiscountType.Percent ? line.DiscountValue : 0m).ToString("0.00", CultureInfo.InvariantCulture)}
                                priceInCurrency : {line.ProdUnitPrice.ToString("0.000", CultureInfo.InvariantCulture)}
                            }}, ";

				}
			}
			else
			{
				// Per-line mode sends one row per order line and adds invoiceReference as "vehicle
				// / running number / date" plus " / notes" when notes exist. DeliveryDate is used
				// unless it is DateTime.MinValue, in which case S2_Datetime is used. The "/" in
				// "dd/MM/yyyy" is the current culture's date separator.
				foreach (Order o in grpOrders)
				{
					foreach (OrderLine line in o.Lines)
					{
						if (o.Project.IncludeTransport && line.CalcFormula > 0) continue; //skip transport
						if (!NoAddProduct) SyncProduct(line.Product);
						else if (!ProductExists(line.Product)) throw new Exception("Product: " + line.Product.ToString() + " does not exist in Visma!");

						// Per line, M3stk is used when non-zero, otherwise Net.
						decimal qty = line.M3stk == 0m ? line.Net : line.M3stk;

						var refNo = line.Product.RefNo.ToString();
						if (UseRecipe && !string.IsNullOrEmpty(line.Product.Recipe)) refNo = line.Product.Recipe;

						items += $@"{{
                                orderNo : $ono
                                productNo : ""{EscapeGraphQLString(refNo)}""
                                quantity : {qty.ToString("0.00", CultureInfo.InvariantCulture)}
                                discountPercent1 : {(line.DiscountType == DiscountType.Percent ? line.DiscountValue : 0m).ToString("0.00", CultureInfo.InvariantCulture)}
                                invoiceReference : ""{EscapeGraphQLString(o.VehicleRegNo + " / " + o.DepRunningNo + " / " + (o.DeliveryDate != DateTime.MinValue ? o.DeliveryDate : o.S2_Datetime).ToString("dd/MM/yyyy") + (!string.IsNullOrEmpty(o.Notes) ? " / " + o.Notes : string.Empty))}""
                                priceInCurrency : {line.ProdUnitPrice.ToString("0.000", CultureInfo.InvariantCulture)}
                            }}, ";
					}
				}
			}

			

			// Each mapping with a name, a path and a non-null value becomes one field. "int" is
			// printed with format "0", so 1234.6 gives 1235; "decimal" gets two invariant
			// decimals; any other type is sent as an escaped quoted string.
			string params_order = string.Empty;

			if (m_Parameters != null)
			{
				foreach (QParams p in m_Parameters)
				{
					object val = GetPropertyValue(order, p.Value);
					if (!string.IsNullOrEmpty(p.Value) && !string.IsNullOrEmpty(p.Name) && val != null)
					{
						if (p.Type == "int") params_order += $"{p.Name} : {val:0} ";
						else if (p.Type == "decimal") params_order += string.Format(CultureInfo.InvariantCulture, "{0} : {1:0.00} ", p.Name, val);
						else params_order += $"{p.Name} : \"{EscapeGraphQLString(val)}\" ";
					}
				}
			}

			string command;
			// Without a file name the order and lines are created alone. With one, an
			// addAttachment call between them targets the new order through $ono, with fileContent
			// sent as given. orderDate is today as an unquoted yyyyMMdd number.
			if (fileName is null)
				command = $@"mutation create_order_and_line(
                               $ono : Int = 0)
                            {{
                              useCompany(no : {m_WSCompany})
                              {{
                                order_create(values:[{{
                                  orderDate : {DateTime.Now:yyyyMMdd}
                                  {params_order}
                                  orderType : 2
                                }}])
                                {{
                                  affectedRows
                                  items
                                  {{
                                    orderNo @export(as: ""ono"")
                                    orderDate
                                  }}
                                }}
                                orderLine_create(values:[
                                    {items}
                                ])
                                {{
                                  affectedRows
                                  items
                                  {{
                                    orderNo
                                    lineNo
                                  }}
                                }}
                              }}
                            }}";
			else
				command = $@"mutation create_order_and_line(
                               $ono : Int = 0)
                            {{
                              useCompany(no : {m_WSCompany})
                              {{
                                order_create(values:[{{
                                  orderDate : {DateTime.Now:yyyyMMdd}
                                  {params_order}
                                  orderType : 2
                                }}])
                                {{
                                  affectedRows
                                  items
                                  {{
                                    orderNo @export(as: ""ono"")
                                    orderDate
                                  }}
                                }}
                                order_processings {{ 
                                    addAttachment( filter: {{ orderNo: {{ _eq: $ono }} }}, 
                                    args: {{ description: ""Faktura"",
                                            fileName: ""{EscapeGraphQLString(fileName)}"", 
                                            fileBytes: ""{EscapeGraphQLString(fileContent)}"", 
                                    sendWithInvoicesAndCreditNotes : 1 }} ) {{ succeeded }} }}
                                orderLine_create(values:[
                                    {items}
                                ])
                                {{
                                  affectedRows
                                  items
                                  {{
                                    orderNo
                                    lineNo
                                  }}
                                }}
                              }}
                            }}";

			// Flattens the command to one line; whitespace runs inside notes and file content are
			// collapsed as well.
			command = System.Text.RegularExpressions.Regex.Replace(command, @"\s+", " ");

			var restclient = new RestSharp.RestClient(m_WSAddress);
			var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
			request.AddHeader("Authorization", "Bearer " + m_Token);
			request.AddHeader("content-type", "application/json");

			string jsonBody = JsonConvert.SerializeObject(new { query = command });
			request.AddJsonBody(jsonBody);
			var response = restclient.Execute(request);

			// Any failure status, or the word "error" anywhere in the reply in any case, counts as
			// failure: the reply is logged and no order is marked as exported.
			if (!response.IsSuccessful | response.Content.ToLower().Contains("error")) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface VismaNXT", "Error exporting", response.Content, m_Department, null, string.Empty);
			else
			{
				var salesInvoice = JsonConvert.DeserializeObject<VismaNXT_Order.VismaNXT_Order_Response>(response.Content);

				foreach (Order order2 in grpOrders)
				{
					// All orders in the group get the same order number. ExportedID is today's
					// date as an eight-digit yyyyMMdd integer.
					order2.InvoiceNumber = salesInvoice.data.useCompany.order_create.items.FirstOrDefault().orderNo;
					order2.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
					order2.Write();
				}
			}

			// Applies the same failure test again, so the result matches the branch taken above.
			return response.IsSuccessful & !response.Content.ToLower().Contains("error");
		}

		/// <summary>
		/// Builds the same mutation as EndWeighings with every quantity negated, so 7.5 is sent as
		/// -7.50. It sends no orderType, does not check OrgNo and does not push or check clients or
		/// products beforehand. The success handling and write-back match EndWeighings.
		/// </summary>
		public bool EndWeighingsDFD(IEnumerable<Order> grpOrders, DateTime exportDate, string fileName = null, string fileContent = null)
		{
			if (!Authenticate()) return false;

			var order = grpOrders.FirstOrDefault();

			var items = string.Empty;

			if (m_WSSUMFormat.ToUpper() == "SUM")
			{
				var subOrders = grpOrders.Select(o => o.Lines).SelectMany(l => l.ToList<OrderLine>()).Select(p => p).ToList()
								.OrderBy(o => o.ProductRefNo)
								.GroupBy(s => new { ProductId = s.Product.ID, DisjunctionType = s.DiscountType, DiscountValue = s.DiscountValue, UnitPrice = s.ProdUnitPrice });

				foreach (var prod in subOrders)
				{
					var line = prod.FirstOrDefault();
					var product = prod.FirstOrDefault().Product;

					// Transport lines are still recognised by the first line of each merged group.
					if (line.Order.Project.IncludeTransport && line.CalcFormula > 0) continue; //skip transport

					decimal qty = prod.Sum(l => l.M3stk) == 0m ? prod.Sum(l => l.Net) : prod.Sum(l => l.M3stk);

					var refNo = product.RefNo.ToString();
					if (UseRecipe && !string.IsNullOrEmpty(product.Recipe)) refNo = product.Recipe;

					items += $@"{{
                                orderNo : $ono
                                productNo : ""{EscapeGraphQLString(refNo)}""
                                quantity : {(-1m * qty).ToString("0.00", CultureInfo.InvariantCulture)}
                                discountPercent1 : {(line.DiscountType == DiscountType.Percent ? line.DiscountValue : 0m).ToString("0.00", CultureInfo.InvariantCulture)}
                                priceInCurrency : {line.ProdUnitPrice.ToString("0.000", CultureInfo.InvariantCulture)}
                            }}, ";

				}
			}
			else
			{
				foreach (Order o in grpOrders)
				{
					foreach (OrderLine line in o.Lines)
					{
						if (o.Project.IncludeTransport && line.CalcFormula > 0) continue; //skip transport

						decimal qty = line.M3stk == 0m ? line.Net : line.M3stk;
						
						var refNo = line.Product.RefNo.ToString();
						if (UseRecipe && !string.IsNullOrEmpty(line.Product.Recipe)) refNo = line.Product.Recipe;

						items += $@"{{
                                orderNo : $ono
                                productNo : ""{EscapeGraphQLString(refNo)}""
                                quantity : {(-1m * qty).ToString("0.00", CultureInfo.InvariantCulture)}
                                discountPercent1 : {(line.DiscountType == DiscountType.Percent ? line.DiscountValue : 0m).ToString("0.00", CultureInfo.InvariantCulture)}
                                invoiceReference : ""{EscapeGraphQLString(o.VehicleRegNo + " / " + o.DepRunningNo + " / " + (o.DeliveryDate != DateTime.MinValue ? o.DeliveryDate : o.S2_Datetime).ToString("dd/MM/yyyy") + (!string.IsNullOrEmpty(o.Notes) ? " / " + o.Notes : string.Empty))}""
                                priceInCurrency : {line.ProdUnitPrice.ToString("0.000", CultureInfo.InvariantCulture)}
                            }}, ";
					}
				}
			}

			string params_order = string.Empty;

			if (m_Parameters != null)
			{
				foreach (QParams p in m_Parameters)
				{
					object val = GetPropertyValue(order, p.Value);
					if (!string.IsNullOrEmpty(p.Value) && !string.IsNullOrEmpty(p.Name) && val != null)
					{
						// Here an "int" value is inserted with plain formatting, without the "0"
						// rounding format that EndWeighings applies.
						if (p.Type == "int") params_order += string.Format("{0} : {1} ", p.Name, val);
						else if (p.Type == "decimal") params_order += string.Format(CultureInfo.InvariantCulture, "{0} : {1:0.00} ", p.Name, val);
						else params_order += string.Format("{0} : \"{1}\" ", p.Name, EscapeGraphQLString(val));
					}
				}
			}

			string command;
			if (fileName is null)
				command = $@"mutation create_order_and_line(
                               $ono : Int = 0)
                            {{
                              useCompany(no : {m_WSCompany})
                              {{
                                order_create(values:[{{
                                  orderDate : {DateTime.Now:yyyyMMdd}
                                  {params_order}
                                }}])
                                {{
                                  affectedRows
                                  items
                                  {{
                                    orderNo @export(as: ""ono"")
                                    orderDate
                                  }}
                                }}
                                orderLine_create(values:[
                                    {items}
                                ])
                                {{
                                  affectedRows
                                  items
                                  {{
                                    orderNo
                                    lineNo
                                  }}
                                }}
                              }}
                            }}";
			else
				command = $@"mutation create_order_and_line(
                               $ono : Int = 0)
                            {{
                              useCompany(no : {m_WSCompany})
                              {{
                                order_create(values:[{{
                                  orderDate : {DateTime.Now:yyyyMMdd}
                                  {params_order}
                                }}])
                                {{
                                  affectedRows
                                  items
                                  {{
                                    orderNo @export(as: ""ono"")
                                    orderDate
                                  }}
                                }}
                                order_processings {{ 
                                    addAttachment( filter: {{ orderNo: {{ _eq: $ono }} }}, 
                                    args: {{ description: ""Faktura"",
                                            fileName: ""{EscapeGraphQLString(fileName)}"", 
                                            fileBytes: ""{EscapeGraphQLString(fileContent)}"", 
                                    sendWithInvoicesAndCreditNotes : 1 }} ) {{ succeeded }} }}
                                orderLine_create(values:[
                                    {items}
                                ])
                                {{
                                  affectedRows
                                  items
                                  {{
                                    orderNo
                                    lineNo
                                  }}
                                }}
                              }}
                            }}";

			command = System.Text.RegularExpressions.Regex.Replace(command, @"\s+", " ");

			var restclient = new RestSharp.RestClient(m_WSAddress);
			var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
			request.AddHeader("Authorization", "Bearer " + m_Token);
			request.AddHeader("content-type", "application/json");

			string jsonBody = JsonConvert.SerializeObject(new { query = command });
			request.AddJsonBody(jsonBody);
			var response = restclient.Execute(request);

			// Same failure rule as in EndWeighings: a failure status or any "error" text leaves
			// the orders unmarked.
			if (!response.IsSuccessful | response.Content.ToLower().Contains("error")) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface VismaNXT", "Error exporting", response.Content, m_Department, null, string.Empty);
			else
			{
				var salesInvoice = JsonConvert.DeserializeObject<VismaNXT_Order.VismaNXT_Order_Response>(response.Content);

				foreach (Order order2 in grpOrders)
				{
					// As in EndWeighings, every order in the group receives the one returned order
					// number and today's yyyyMMdd as ExportedID.
					order2.InvoiceNumber = salesInvoice.data.useCompany.order_create.items.FirstOrDefault().orderNo;
					order2.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
					order2.Write();
				}
			}

			return response.IsSuccessful & !response.Content.ToLower().Contains("error");


		}

		public override void Dispose()
		{
		}

		public override void ReadRemoteOrders()
		{
		}

		protected override void BuildFields()
		{
		}


		/// <summary>
		/// No external orders are read through this class, so input processing always yields null.
		/// </summary>
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return null;
		}

		protected override void ProcessOutput()
		{
		}

		/// <summary>
		/// Runs UpdateBalance() once for each "HH:mm" slot in the ';'-separated intervals that
		/// falls today, after the last balance update and before now. For "06:00;12:00", a last
		/// update at 05:00 and a time of 13:00, both slots pass and the refresh runs twice. Rows
		/// that the refresh updates get the current RecordEdited, which moves the next call's
		/// starting point past those slots.
		/// </summary>
		public void UpdateBalance(string intervals)
		{
			try {
				DateTime lastcheck;

				// Takes the latest RecordEdited for the company; with no rows, the database falls
				// back to one day before its own current time.
				string query = $"SELECT isnull(max(RecordEdited), DATEADD(d, -1, getdate())) FROM [CreditLimitsExternal] WHERE [CompanyID] = {m_Department.Company.ID.ToString()}";
				DataSet ds = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnDataset(query);
				lastcheck = Convert.ToDateTime(ds.Tables[0].Rows[0][0]);

				string[] timeStrings = intervals.Split(';');
				// An empty intervals string splits into one empty entry, which fails to parse and
				// ends the method before any refresh.
				int n = timeStrings.Length;
				DateTime[] crt = new DateTime[n];

				DateTime currentDate = DateTime.Now.Date; // Get the current date (00:00:00)
				CultureInfo provider = CultureInfo.InvariantCulture;

				for (int i = 0; i < n; i++)
				{
					if (DateTime.TryParseExact(timeStrings[i], "HH:mm", provider, DateTimeStyles.None, out DateTime time))
					{
						// Combine the current date with the specified time (HH:mm)
						crt[i] = currentDate + time.TimeOfDay;
						Console.WriteLine(string.Format("RUN{0}: {1}", i + 1, crt[i]));
					}
					else
					{
						Console.WriteLine(string.Format("Error parsing RUN{0} time: {1}. Please use HH:mm format.", i + 1, timeStrings[i]));
						// One bad entry stops the whole method, so no slot runs even if earlier
						// entries were valid.
						return;
					}
				}

				DateTime lastCheckTime = lastcheck;  // Last check time from query
				DateTime currentTime = DateTime.Now;

				Console.WriteLine($"LAST: {lastCheckTime}");
				Console.WriteLine($"CRT (Current Time): {currentTime}");

				for (int i = 0; i < n; i++)
				{
					// Both bounds are strict: a slot exactly equal to the last update or to the
					// current time does not run.
					if (lastCheckTime < crt[i] && currentTime > crt[i])
					{
						Console.WriteLine($"Condition {i + 1} is TRUE: Execute RUN{i + 1} logic.");
						
						UpdateBalance();
					}
					else
					{
						Console.WriteLine($"Condition {i + 1} is FALSE.");
					}
				}

			}
			catch (Exception ex) {
				ManagerLibrary.LogEventIntoDatabase(
					System.Diagnostics.EventLogEntryType.Error,
					"Interface VismaNXT",
					"Error at UpdateBalance",
					ex.ToString(),
					m_Department,
					null,
					string.Empty);
			}
		}

		/// <summary>
		/// Fetches every associate with its credit limit and outstanding balance and upserts one
		/// row per customer into CreditLimitsExternal, keyed by ClientRef and CompanyID. There is
		/// no change-date filter here. The range from m_ClientViewName applies, so "0-0" leaves
		/// only customer 0, which is skipped, and nothing is stored. An exception stops the loop
		/// and is logged under the same message as the client import.
		/// </summary>
		private void UpdateBalance()
		{
			try
			{
				if (!Authenticate()) return;
				var client = new RestSharp.RestClient(m_WSAddress);
				var request = new RestSharp.RestRequest { Method = RestSharp.Method.POST };
				request.AddHeader("Authorization", "Bearer " + m_Token);
				request.AddHeader("content-type", "application/json");
				request.AddJsonBody("{\"query\": \"query get_associates ($cid: Int){ useCompany(no: $cid) { associate { items { name customerNo supplierNo postCode addressLine1 phone companyNo changedDate creditLimit joinup_CustomerCurrentBalance{outstandingAmount}} } }}\", \"variables\": { \"cid\": " + m_WSCompany + "}}");

				var response = client.Execute(request);
				if (response.IsSuccessful && !string.IsNullOrEmpty(response.Content))
				{
					var result = JsonConvert.DeserializeObject<VismaNXT_Associate.VismaNXT_Associate_Response>(response.Content);
					int i = 0;

					string[] refNos = m_ClientViewName.Split('-');
					int fromRefNo = refNos.Length < 2 ? int.MinValue : Convert.ToInt32(refNos[0]);
					int toRefNo = refNos.Length < 2 ? int.MaxValue : Convert.ToInt32(refNos[1]);

					foreach (var item in result.data.useCompany.associate.items)
					{
						// Associates with customerNo 0 are skipped here just as in ImportClients.
						if (item.customerNo == 0 | (item.customerNo == 0 && item.supplierNo > 0)) continue; //isCustomer
						long refNo = item.customerNo > 0 ? Convert.ToInt64(item.customerNo) : Convert.ToInt64(item.supplierNo);

						if (refNo < fromRefNo | refNo > toRefNo) continue;

						// One SQL batch per customer: an existing row gets a new RecordEdited,
						// Limit and Balance, and a new row also stores the name with single quotes
						// doubled. A missing balance join stores 0, and invariant formatting keeps
						// '.' as the decimal point.
						string query = $@"IF EXISTS (
                                        SELECT 1 
                                        FROM [CreditLimitsExternal] 
                                        WHERE [ClientRef] = {refNo} AND [CompanyID] = {m_Department.Company.ID}
                                    )
                                    BEGIN
                                        UPDATE [CreditLimitsExternal]
                                        SET [RecordEdited] = '{DateTime.Now:yyyy-MM-dd HH:mm:ss}',
                                            [Limit] = {item.creditLimit.ToString(CultureInfo.InvariantCulture)},
                                            [Balance] = {(item.joinup_CustomerCurrentBalance == null ? "0" : item.joinup_CustomerCurrentBalance.outstandingAmount.ToString(CultureInfo.InvariantCulture))}
                                        WHERE [ClientRef] = {refNo} AND [CompanyID] = {m_Department.Company.ID};
                                    END
                                    ELSE
                                    BEGIN
                                        INSERT INTO [CreditLimitsExternal] (
                                            [ClientRef], [CompanyID], [ClientName], [Limit], [Balance]
                                        )
                                        VALUES (
                                            {refNo}, {m_Department.Company.ID}, '{item.name?.Replace("'", "''")}', {item.creditLimit.ToString(CultureInfo.InvariantCulture)}, {(item.joinup_CustomerCurrentBalance == null ? "0" : item.joinup_CustomerCurrentBalance.outstandingAmount.ToString(CultureInfo.InvariantCulture))}
                                        );
                                    END";
						// Each customer is written on its own, so rows stored before a failing one
						// stay in the table.
						TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult(query);

						Debug.WriteLine($"{item.customerNo} - balance updated  ({++i})");
					}
				}
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(
					System.Diagnostics.EventLogEntryType.Error,
					"Interface VismaNXT",
					"Error at clients import",
					ex.ToString(),
					m_Department,
					null,
					string.Empty);
			}
		}

		#endregion
	}
}
