/*
 * Builds the columns of the selector grid dgList for whichever editor type m_objectType holds,
 * choosing bound fields, formats, widths and visibility from that type plus application,
 * department, license and remote-order settings read from EDLibrary and BOLibrary. The single
 * method first sets multi-selection, then stops early when the grid already has more than four
 * columns. Otherwise it runs UpdateMU, UpdatePrices and UpdateSecurity, suspends layout, adds the
 * columns in one switch, calls UpdateLanguage and resumes layout. Several cases read the
 * weightsFormat and pricesFormat fields for their number formats, and the orders view hands its
 * columns to a SelectorColumns object.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Localization;
using TelreTia.Common.Payments;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Exporter;

namespace TelreTia.Common.Editors
{
    public partial class SelectorControl : UserControl, IUICustomize
    {
		/// <summary>
		/// Has no parameters and no return value; every effect lands on dgList, its row template
		/// and context menu, and on m_SelectorColumns. The column set depends first on m_objectType
		/// and then on flags read at call time, so the same editor type can produce different
		/// columns under different applications, departments or licenses. Each DataPropertyName
		/// names the field of the bound rows that the column displays, and each Name is the key by
		/// which a column can be found in dgList.Columns.
		/// </summary>
		private void PrepareGrid()
		{

			// Multi-selection is recomputed from SelectionTypes on every call, including calls
			// that leave at the column-count check below, so a changed selection type takes effect
			// without the columns being rebuilt.
			dgList.MultiSelect = (SelectionTypes == ObjectSelectionTypes.MultipleObjects);
			// CTC applications, projects and invoices override the value just computed and always
			// allow several rows to be picked, even when SelectionTypes asks for a single object.
			if (m_objectType == Editors.CTC_Applications || m_objectType == Editors.Projects || m_objectType == Editors.Invoices) dgList.MultiSelect = true;
			// Five or more columns mean the grid is treated as already built, and nothing below
			// runs. The test comes before SuspendLayout, so this early exit never leaves the
			// grid's layout suspended.
			if (dgList.ColumnCount > 4) return;

			// The three updates run only on a full build and before any column is added. Several
			// cases below read weightsFormat and pricesFormat when they create their cell styles;
			// a style holds the string it was given, so a later reassignment of those fields does
			// not by itself alter columns already created.
			UpdateMU();
			UpdatePrices();
			UpdateSecurity();

			// Layout stays suspended while the columns are added, so the grid does not lay itself
			// out after each Add; the ResumeLayout(true) call at the end performs the single
			// pending layout.
			dgList.SuspendLayout();

			// Only the orders view is given the context menu here; nothing in this method removes
			// a menu for any other type.
			if (m_objectType == Editors.OrdersView) dgList.ContextMenuStrip = contextMenuStrip;

			// Within each case the first Add becomes the leftmost column and later ones follow in
			// call order. The switch has no default branch, so an editor type not listed here gets
			// no columns from this method.
			switch (m_objectType)
			{
				// Seven simple master-data types share one layout: reference number, name and
				// remarks, bound to RefNo, Name and Remarks.
				case Editors.Companies:
				case Editors.VehicleGroups:
				case Editors.Departments:
				case Editors.ClientGroups:
				case Editors.PostRegions:
				case Editors.ProjectTypes:
				case Editors.VehicleTypes:
					// The custom format ########0 prints a number as a whole value with at least
					// one digit and no group separators: 1234 shows as 1234, 0 as 0, and 12.6
					// rounds to 13. Formats apply only to numeric values, so a RefNo held as text
					// is shown unchanged.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Fill columns take the width the fixed columns leave and share it by
					// FillWeight. Name and Remarks both keep the default weight of 100, so if
					// about 400 pixels remain after the 80-pixel RefNo column, each gets about
					// 200.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRemarks",
							HeaderText = "Remarks",
							DataPropertyName = ("Remarks"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Price lists show RefNo, Name, Active, Passive and Remarks in that order,
				// followed by a check box column only when the user setting tested below is on.
				case Editors.PriceLists:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Active and Passive use text cells, so whatever values the rows hold are
					// shown as formatted text rather than as check boxes; both have a fixed
					// 60-pixel width.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colActive",
							HeaderText = "Active",
							DataPropertyName = ("Active"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 60,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPassive",
							HeaderText = "Passive",
							DataPropertyName = ("Passive"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 60,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRemarks",
							HeaderText = "Remarks",
							DataPropertyName = ("Remarks"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// The setting is looked up for EDLibrary.CurrentUser each time the grid is
					// fully built. Convert.ToBoolean turns a null Value into false, so when no
					// value comes back the adjustment column is left out.
					if(Convert.ToBoolean(DBAccess.GetAppSetting("UserPriceListsAdjust", false, null, null, EDLibrary.CurrentUser).Value))
					{
						// ThreeState false keeps each cell to checked or unchecked, which gives
						// the cell a bool value type; the header text is aligned top-center
						// through HeaderCell.Style.
						var priceListAdjust = new DataGridViewCheckBoxColumn
						{
							Name = "colNoPriceAdjust",
							HeaderText = "Ingen just.",
							DataPropertyName = ("NoPriceAdjust"),
							HeaderCell = {Style = { Alignment = DataGridViewContentAlignment.TopCenter }},
							CellTemplate = new DataGridViewCheckBoxCell
								{
									ThreeState = false
								},
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						};
						// RowTemplate sets the height of rows the grid creates after this point;
						// rows already in the grid keep theirs. The same 18-pixel height is set
						// wherever a check box column is added below, and for the projects price
						// list column.
						dgList.RowTemplate.Height = 18;
						dgList.Columns.Add(priceListAdjust);
					}
					break;

				// Transport routes give Name a fixed 250 pixels and leave Remarks as the only Fill
				// column, so Remarks absorbs all spare width.
				case Editors.TransportRoutes:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 250,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colVehicleRegNo",
							HeaderText = "Vehicle RegNo",
							DataPropertyName = ("VehicleRegNo"),
							Width = 120,
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// The date pattern is read from EDLibrary.CustomDateFormat when the column is
					// created and stored in its cell style; a later change of that setting does
					// not by itself alter the style already built.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colDateTime",
							HeaderText = "Date",
							DataPropertyName = ("RouteDate"),
							CellTemplate = new DataGridViewTextBoxCell{Style ={Format = EDLibrary.CustomDateFormat}},
							Width = 75,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRemarks",
							HeaderText = "Remarks",
							DataPropertyName = ("Remarks"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Route detail rows list customer name, customer address and ordered amount; the
				// name column keeps the identifier colName while binding CustomerName, so a lookup
				// by colName works here as in other layouts.
				case Editors.TransportRouteDetailsView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("CustomerName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colAddress",
							HeaderText = "Address",
							DataPropertyName = ("CustomerAddress"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 120,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Ordered is right aligned and printed as a whole number: a bound 12.4 shows
					// as 12 and 12.6 as 13.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colOrdered",
							HeaderText = "Ordered",
							DataPropertyName = ("Ordered"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0",
												Alignment =
										DataGridViewContentAlignment.MiddleRight } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Projects build the most variable layout: RefNo, an optional Code, Name, then
				// either the public-weighing pair or address columns, then optional price list and
				// environmental-document columns, and always ValidToDate and RecordEdited last.
				case Editors.Projects:
                    dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 70,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});

                    // Departments whose business type is RMC_Plant get a Code column placed
                    // between RefNo and Name; for other business types Name directly follows
                    // RefNo.
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.RMC_Plant)
                    {
                        dgList.Columns.Add(
						new DataGridViewColumn
                        {
                            Name = "colCode",
                            HeaderText = "Code",
                            DataPropertyName = ("Code"),
                            CellTemplate = new DataGridViewTextBoxCell(),
                            Width = 70,
                            SortMode = DataGridViewColumnSortMode.Programmatic
                        });
                    }
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 150,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});

					// The price-list flag is read once into a local and used twice below, so the
					// Address2 choice and the price list column both see the same value within
					// this build.
					var priceListsUsed = EDLibrary.PriceListsInUse;

					// With public weighing on, project rows show ordered quantity and remarks
					// instead of addresses. This branch never adds Address1, Address2 or OrderTxt,
					// and the else branch never adds OrderedQuantity or Remarks.
					if (EDLibrary.PublicWeighing)
					{
						// The quantity uses weightsFormat and is right aligned, so digits line up
						// by place value down the column.
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colOrderedQuantity",
                                HeaderText = "Ordered quantity",
								DataPropertyName = ("OrderedQuantity"),
								CellTemplate = new DataGridViewTextBoxCell()
		                        {Style = {Format = weightsFormat, Alignment = DataGridViewContentAlignment.MiddleRight}},
								Width = 80,
								SortMode = DataGridViewColumnSortMode.Programmatic
							});

                        dgList.Columns.Add(
						new DataGridViewColumn
                        {
                            Name = "colRemarks",
                            HeaderText = "Remarks",
                            DataPropertyName = ("Remarks"),
                            CellTemplate = new DataGridViewTextBoxCell(),
                            SortMode = DataGridViewColumnSortMode.Programmatic,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                        });
					}
					else
					{
                        // Address1 is always present outside public weighing and is a Fill column,
                        // so it shares spare width with any later Fill column such as Address2,
                        // OrderTxt or the price list column.
                        dgList.Columns.Add(
						new DataGridViewColumn
						{
						    Name = "colAddress1",
						    HeaderText = "Address1",
                            DataPropertyName = ("Address1"),
						    CellTemplate = new DataGridViewTextBoxCell(),
						    Width = 110,
						    SortMode = DataGridViewColumnSortMode.Programmatic,
						    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
					    });
                        // Address2 appears only when price lists are not in use; with price lists
                        // on, the price list column is added further down instead.
                        if (!priceListsUsed)
					    {
                            dgList.Columns.Add(
						new DataGridViewColumn
                            {
                                Name = "colAddress2",
                                HeaderText = "Address2",
                                DataPropertyName = ("Address2"),
                                CellTemplate = new DataGridViewTextBoxCell(),
                                Width = 110,
                                SortMode = DataGridViewColumnSortMode.Programmatic,
                                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                            });
					    }

                        // The order text column is added only under the WeighingSystem application
                        // and only in the non-public-weighing branch.
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            dgList.Columns.Add(
						new DataGridViewColumn
                            {
                                Name = "colOrderTxt",
                                HeaderText = "Text",
                                DataPropertyName = "OrderTxt",
                            CellTemplate = new DataGridViewTextBoxCell(),
                            SortMode = DataGridViewColumnSortMode.Programmatic,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
						}
			);
                        }
					}

					// The price list column binds PriceListID in a text cell with no format, so
					// the stored value is shown as its text; it sets no SortMode, unlike the
					// columns around it.
					if (priceListsUsed)
					{
                        dgList.RowTemplate.Height = 18;
                        dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPriceListProject",
							HeaderText = "Price list",
							DataPropertyName = ("PriceListID"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 100,
							AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill
						});
					}
					// The environmental-document column binds UniqueFlag; ThreeState true on the
					// cell template gives the cell a CheckState value type, so it can show
					// checked, unchecked or indeterminate.
					if (EDLibrary.UseEnvironmentalDocs)
					{
					    var envDoc = new DataGridViewCheckBoxColumn
					                     {
					                         Name = "colEnvDoc",
					                         HeaderText = "Env doc",
					                         DataPropertyName = ("UniqueFlag"),
                                             CellTemplate = new DataGridViewCheckBoxCell
					                                                {
					                                                    ThreeState = true
					                                                },
					                         Width = 60
					                     };
					    dgList.RowTemplate.Height = 18;
					    dgList.Columns.Add(envDoc);
					}
				    // The standard format d uses the short date pattern of the current culture, so
				    // the same value reads differently on machines with different regional
				    // settings; ValidToDate and RecordEdited are both centered and added for every
				    // project layout.
				    dgList.Columns.Add(
					    new DataGridViewColumn
					        {
					            Name = "colValidToDate",
					            HeaderText = "Valid to date",
					            DataPropertyName = ("ValidToDate"),
                                CellTemplate = new DataGridViewTextBoxCell
					                           {
					                               Style =
					                                   {Format = ("d"), Alignment = DataGridViewContentAlignment.MiddleCenter}
					                           },
					            Width = 80
					        });
                    dgList.Columns.Add(
					    new DataGridViewColumn
					        {
					            Name = "colRecordEdited",
					            HeaderText = "Record Edited",
					            DataPropertyName = ("RecordEdited"),
                                CellTemplate = new DataGridViewTextBoxCell
					                           {
					                               Style =
					                                   {Format = ("d"), Alignment = DataGridViewContentAlignment.MiddleCenter}
					                           },
					            Width = 80
					        });
					break;

				// Products always show RefNo, Name and Remarks, with Remarks last; Recipe,
				// WasteCode and Unit price slot in between, in that order, only when their
				// conditions hold.
				case Editors.Products:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});

					// Recipe shows for drinking-water departments or when the current remote order
					// is a RemoteOrderKeystone or RemoteOrderKeystoneV2. && binds tighter than ||,
					// so the KeystoneV2 test stands apart from the null check; it needs none,
					// because an is test on a null order yields false.
					if ((BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.Drinking_water)
						|| (EDLibrary.CurrentRemoteOrder != null
							&& (EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone)
							|| (EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2)))
					{
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colRecipe",
								HeaderText = "Recipe",
								DataPropertyName = ("Recipe"),
								CellTemplate = new DataGridViewTextBoxCell(),
								Width = 160,
								SortMode = DataGridViewColumnSortMode.Programmatic
							});				}

					// Waste codes appear only for scrapyard departments that also have the
					// hazardous-waste license enabled; either condition alone is not enough.
					if ((BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Scrapyard) && EDLibrary.LicenseHazardousWasteEnabled)
					{
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colWasteCode",
								HeaderText = "WasteCode",
								DataPropertyName = ("WasteCode"),
								CellTemplate = new DataGridViewTextBoxCell(),
								Width = 90,
								SortMode = DataGridViewColumnSortMode.Programmatic
							});
					}
					// The unit price column depends on EDLibrary.ShowPrices alone, read at build
					// time.
					if (EDLibrary.ShowPrices)
					{
						// In WeighingSystem the format gets one zero per currency decimal: with
						// DefaultCurrencyDecimals 2 it becomes ###,###,##0.00, and 1234.5 prints
						// as 1,234.50 under a culture with comma grouping and point decimals.
						// Other applications use ###,##0.#0, where the final 0 forces two
						// decimals, so that value prints the same. A negative decimals count makes
						// the string constructor throw.
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colUnitPrice",
								HeaderText = "Unit price",
								DataPropertyName = ("UnitPrice"),
								CellTemplate = new DataGridViewTextBoxCell()
								{ Style = { Format = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals)
																		  : "###,##0.#0", Alignment = DataGridViewContentAlignment.MiddleRight } },
								Width = 80,
								SortMode = DataGridViewColumnSortMode.Programmatic
							});
					}

					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRemarks",
							HeaderText = "Remarks",
							DataPropertyName = ("Remarks"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Clients show RefNo, Name, Address, PostCode and PostOffice, plus a price list
				// check box when price lists are in use.
				case Editors.Clients:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 70,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 130,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// The Address column binds Address1; no other address field of the client gets
					// a column here.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colAddress",
							HeaderText = "Address",
							DataPropertyName = ("Address1"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 250,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// The post code column binds PostCodeID in a plain text cell, so the stored
					// value is shown as its text.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPostCode",
							HeaderText = "PostCode",
							DataPropertyName = ("PostCodeID"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 70,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPostOffice",
							HeaderText = "PostOffice",
							DataPropertyName = ("PostOffice"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 130,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
                    if (EDLibrary.PriceListsInUse)
                    {
                        // ThreeState is set on the column after the template is assigned, and the
                        // column passes it on to that template, so cells get a CheckState value
                        // type; the column binds PriceListID.
                        var priceList = new DataGridViewCheckBoxColumn
                        {
                            Name = "colPriceListClient",
                            HeaderText = "Price list",
                            DataPropertyName = ("PriceListID"),
                            CellTemplate = new DataGridViewCheckBoxCell(),
                            ThreeState = true,
                            Width = 60
                        };
                        dgList.RowTemplate.Height = 18;
                        dgList.Columns.Add(priceList);
                    }
					break;

				// CTC applications list card number, name, address and three dates, then two
				// hidden columns holding ID and ClientID.
				case Editors.CTC_Applications:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colCTCNumber",
							HeaderText = "CardNumber",
							DataPropertyName = ("CardNumber"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 100,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 150,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colAddress",
							HeaderText = "Address",
							DataPropertyName = ("Address"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 150,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// MM/dd/yyyy puts the month first whatever the culture, but the / in a custom
					// date format prints as the culture's date separator, so under a culture using
					// dots the parts are separated by dots.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRecordCreated",
							HeaderText = "Created Date",
							DataPropertyName = ("RecordCreated"),
							CellTemplate = new DataGridViewTextBoxCell(){Style = {Format=("MM/dd/yyyy")}},
							Width = 75,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colExpires",
							HeaderText = "Expiration Date",
							DataPropertyName = ("ExpirationDate"),
							CellTemplate = new DataGridViewTextBoxCell(){Style = {Format=("MM/dd/yyyy")}},
							Width = 75,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colCardIssuedDate",
							HeaderText = "Card Issued Date",
							DataPropertyName = ("CardIssuedDate"),
							CellTemplate = new DataGridViewTextBoxCell(){Style = {Format=("MM/dd/yyyy")}},
							Width = 75,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Hidden columns still bind their fields, so each row carries its ID and
					// ClientID in cells that code can read while users never see them; the
					// alignments set here have no visible effect while the columns stay hidden.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colCTCApplicationsID",
							HeaderText = "CTCApplicationID",
							DataPropertyName = ("ID"),
							HeaderCell = {Style = { Alignment = DataGridViewContentAlignment.TopCenter }},
							CellTemplate = new DataGridViewTextBoxCell
							               	{Style = {Alignment = DataGridViewContentAlignment.MiddleRight}},
							Visible = false,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colCTCClient",
							HeaderText = "ClientID",
							DataPropertyName = ("ClientID"),
							HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.TopCenter } },
							CellTemplate = new DataGridViewTextBoxCell
								{ Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
							Visible = false,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Product types, product groups, credit limits and transport zones share RefNo,
				// Name and Price; outside the Picker application they also get a hidden RGB
				// column, and credit limits a Limit column as well.
				case Editors.ProductTypes:
				case Editors.ProductGroups:
				case Editors.CreditLimits:
				case Editors.TransportZones:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Price comes from UnitPrice, uses pricesFormat and is right aligned at a
					// fixed 70 pixels, leaving Name as the column that absorbs spare width.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPrice",
							HeaderText = "Price",
							DataPropertyName = ("UnitPrice"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = pricesFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
							Width = 70,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});

					// In the Picker application these four types stop after Price, so neither the
					// Limit column nor the RGB column exists there.
					if (EDLibrary.CurrentApplication != TelreTiaApplications.Picker)
					{
                        // Credit limits add the Limit value as a second Fill column placed before
                        // RGB; its Name is colPrice, the same as the Price column above, while its
                        // header reads Limit.
                        if (m_objectType == Editors.CreditLimits)
                            dgList.Columns.Add(new DataGridViewColumn
                                {
                                    Name = "colPrice",
                                    HeaderText = "Limit",
                                    DataPropertyName = ("Limit"),
                                    CellTemplate = new DataGridViewTextBoxCell { Style = { Format = pricesFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
                                    AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill,
                                    SortMode = DataGridViewColumnSortMode.Programmatic
                                });
						// RGB is added hidden with the whole-number format, so each row carries
						// its RGB value without showing it.
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colRGB",
								HeaderText = "RGB",
								DataPropertyName = ("RGB"),
								CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
								Visible = false
							});
					}
					break;

				// Product limits show RefNo, Name and Limit; the Limit column uses the name
				// colPrice with pricesFormat, and Name and Limit split spare width equally at the
				// default weight.
				case Editors.ProductLimits:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPrice",
							HeaderText = "Limit",
							DataPropertyName = ("Limit"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = pricesFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
                        });
					break;

                // Card views list card, department, vehicle, party and product details; an ANPR
                // check box appears only when the device manager uses ANPR, while the Filter check
                // box is always added.
                case Editors.CardsView:
				    {
				        dgList.Columns.Add(
					        new DataGridViewColumn
					        {
					            Name = "colRefNo",
					            HeaderText = "RefNo",
					            DataPropertyName = ("RefNo"),
					            CellTemplate = new DataGridViewTextBoxCell {Style = {Format = "########0"}},
					            Width = 80,
                                SortMode = DataGridViewColumnSortMode.Programmatic
					        });
				        dgList.Columns.Add(
					        new DataGridViewColumn
					        {
					            Name = "colDepartment",
					            HeaderText = "Department",
					            DataPropertyName = ("DepartmentName"),
					            CellTemplate = new DataGridViewTextBoxCell(),
					            Width = 170,
                                SortMode = DataGridViewColumnSortMode.Programmatic
					        });
				        dgList.Columns.Add(
					        new DataGridViewColumn
					        {
					            Name = "colVehicleRefNo",
					            HeaderText = "Vehicle RefNo",
					            DataPropertyName = ("VehicleRefNo"),
					            CellTemplate = new DataGridViewTextBoxCell {Style = {Format = "########0"}},
                                SortMode = DataGridViewColumnSortMode.Programmatic
					        });
				        // Vehicle RegNo carries the whole-number format, but formats apply only to
				        // numeric values, so a registration held as text is displayed unchanged.
				        // The Vehicle RefNo column above sets no width and takes the grid's
				        // default column width.
				        dgList.Columns.Add(
					        new DataGridViewColumn
					        {
					            Name = "colVehicleRegNo",
					            HeaderText = "Vehicle RegNo",
					            DataPropertyName = ("VehicleRegNo"),
					            Width = 120,
					            CellTemplate = new DataGridViewTextBoxCell {Style = {Format = "########0"}},
                                SortMode = DataGridViewColumnSortMode.Programmatic
					        });
				        // Client, project, supplier, haulier and product names are five Fill
				        // columns with equal default weight, so they split the spare width evenly.
				        dgList.Columns.Add(
					        new DataGridViewColumn
					        {
					            Name = "colClientName",
					            HeaderText = "Client",
					            DataPropertyName = ("ClientName"),
					            CellTemplate = new DataGridViewTextBoxCell(),
					            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                SortMode = DataGridViewColumnSortMode.Programmatic
					        });
				        dgList.Columns.Add(
					        new DataGridViewColumn
					        {
					            Name = "colProjectName",
					            HeaderText = "Project",
					            DataPropertyName = ("ProjectName"),
					            CellTemplate = new DataGridViewTextBoxCell(),
					            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                SortMode = DataGridViewColumnSortMode.Programmatic
					        });
				        dgList.Columns.Add(
					        new DataGridViewColumn
					        {
					            Name = "colSupplierName",
					            HeaderText = "Supplier",
					            DataPropertyName = ("SupplierName"),
					            CellTemplate = new DataGridViewTextBoxCell(),
					            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                SortMode = DataGridViewColumnSortMode.Programmatic
					        });
				        dgList.Columns.Add(
					        new DataGridViewColumn
					        {
					            Name = "colHaulierName",
					            HeaderText = "Haulier",
					            DataPropertyName = ("HaulierName"),
					            CellTemplate = new DataGridViewTextBoxCell(),
					            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                SortMode = DataGridViewColumnSortMode.Programmatic
					        });
				        dgList.Columns.Add(
					        new DataGridViewColumn
					        {
					            Name = "colProductName",
					            HeaderText = "Product",
					            DataPropertyName = ("ProductName"),
					            CellTemplate = new DataGridViewTextBoxCell(),
					            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                SortMode = DataGridViewColumnSortMode.Programmatic
					        });
				        // The ANPR check box is two-state, so its value type is bool; like the
				        // other check box columns it sets the row template to 18 pixels.
				        if (EDLibrary.DeviceManagerUseANPR)
				        {
				            var anpr = new DataGridViewCheckBoxColumn
				                           {
				                               Name = "colANPR",
				                               HeaderText = "ANPR",
				                               DataPropertyName = ("ANPR"),
                                               CellTemplate = new DataGridViewCheckBoxCell
				                                                  {
				                                                      ThreeState = false
				                                                  },
				                               Width = 60
				                           };
				            dgList.RowTemplate.Height = 18;
				            dgList.Columns.Add(anpr);
				        }
                        // The Filter check box is added for every card view after ANPR when that
                        // column exists, so it is always the last column of this layout.
                        var cf = new DataGridViewCheckBoxColumn
                        {
                            Name = "colCF",
                            HeaderText = "Filter",
                            DataPropertyName = ("Filter"),
                            CellTemplate = new DataGridViewCheckBoxCell
                            {
                                ThreeState = false
                            },
                            Width = 60
                        };
                        dgList.RowTemplate.Height = 18;
                        dgList.Columns.Add(cf);
				    }
				    break;


				// Units show Name as the Fill column and Symbol at the default width.
				case Editors.Units:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colSymbol",
							HeaderText = "Symbol",
							DataPropertyName = ("Symbol"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
				    break;

				// Price list detail rows show department, product group and product descriptions,
				// a Type combo box, and Value and Correction as right-aligned prices.
				case Editors.PriceListDetailsView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colDepartment",
							HeaderText = "Department",
							DataPropertyName = ("DepartmentDescription"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProductGroup",
							HeaderText = "Product group",
							DataPropertyName = ("ProductGroupDescription"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProduct",
							HeaderText = "Product",
							DataPropertyName = ("ProductDescription"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});

					// The combo box column binds the numeric Type field and turns it into a label
					// through the item list attached to its cell template below.
					var priceAdjustType = new DataGridViewComboBoxColumn
											  {
												  Name = "colType",
												  HeaderText = "Type",
												  DataPropertyName = ("Type"),
												  CellTemplate = new DataGridViewComboBoxCell(),
												  SortMode = DataGridViewColumnSortMode.Programmatic
											  };

					// Values 0 to 3 map to Percent, New price, Value and New price absolute, so a
					// row whose Type is 1 shows New price. ValueMember and DisplayMember name the
					// ItemValue and ItemText members of ACComboBoxItem. A bound value with no
					// matching item is reported by the grid through its DataError event.
					var typesArray = new ArrayList();
					typesArray.Add(new ACComboBoxItem(0, "Percent"));
					typesArray.Add(new ACComboBoxItem(1, "New price"));
					typesArray.Add(new ACComboBoxItem(2, "Value"));
					typesArray.Add(new ACComboBoxItem(3, "New price absolute"));
					( (DataGridViewComboBoxCell) priceAdjustType.CellTemplate ).DataSource = typesArray;
					( (DataGridViewComboBoxCell) priceAdjustType.CellTemplate ).ValueMember = "ItemValue";
					( (DataGridViewComboBoxCell) priceAdjustType.CellTemplate ).DisplayMember = "ItemText";
					( (DataGridViewComboBoxCell) priceAdjustType.CellTemplate ).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

					// The template is fully configured before the column is added; DisplayStyle
					// Nothing draws no drop-down button, so cells look like plain text while still
					// translating values through the item list.
					dgList.Columns.Add(priceAdjustType);

					// Value and Correction both use pricesFormat, right aligned, at the default
					// width.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colValue",
							HeaderText = "Value",
							DataPropertyName = ("Value"),
							CellTemplate = new DataGridViewTextBoxCell
											   { Style = { Format = pricesFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colCorrection",
							HeaderText = "Correction",
							DataPropertyName = ("Correction"),
							CellTemplate = new DataGridViewTextBoxCell
											   { Style = { Format = pricesFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Vehicle weight rows show remarks under the colName identifier, tare and maximum
				// weight in weightsFormat, volume, use count and a hidden vehicle type ID.
				case Editors.VehicleWeights:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Remarks",
							DataPropertyName = ("Remarks"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colTareWeight",
							HeaderText = "TareWeight",
							DataPropertyName = ("TareWeight"),
							CellTemplate = new DataGridViewTextBoxCell()
							               	{Style = {Format = weightsFormat, Alignment = DataGridViewContentAlignment.MiddleRight}},
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Width = 90
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colMaxWeight",
							HeaderText = "MaxWeight",
							DataPropertyName = ("MaxWeight"),
							CellTemplate = new DataGridViewTextBoxCell()
							               	{Style = {Format = weightsFormat, Alignment = DataGridViewContentAlignment.MiddleRight}},
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Width = 90
						});
					// The volume header depends on the application, yds³ in WeighingSystem and m³
					// elsewhere; only the header text differs. Format ##0.00 always prints two
					// decimals: 3 shows as 3.00 and 2.5 as 2.50.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colM3stk",
							HeaderText = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? "yds³" : "m³",
							DataPropertyName = ("Volume"),
							HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.TopCenter } },
							CellTemplate = new DataGridViewTextBoxCell
							               	{Style = {Format = "##0.00", Alignment = DataGridViewContentAlignment.MiddleRight}},
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Width = 50
						});
					// UseCount is right aligned without a format, so counts appear in their
					// default text form in a narrow 40-pixel column.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colUseCount",
							HeaderText = "UseCount",
							DataPropertyName = ("UseCount"),
							HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.TopCenter } },
							CellTemplate = new DataGridViewTextBoxCell
											   { Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Width = 40
						});
					// The hidden VehicleTypeID column binds the field so each row carries it
					// without showing it.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colVehicleTypeID",
							HeaderText = "VehicleTypeID",
							DataPropertyName = ("VehicleTypeID"),
							HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.TopCenter } },
							CellTemplate = new DataGridViewTextBoxCell
											   { Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
							Visible = false,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Vehicles always show RefNo and a Name column headed Driver Name; the
				// registration column is left out in Picker, and garage departments in
				// WeighingSystem add year, color, make and model.
				case Editors.Vehicles:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					if (EDLibrary.CurrentApplication != TelreTiaApplications.Picker)
					{
						// The header is taken from Resources: in WeighingSystem a garage
						// department gets LicensePlateNo and any other department VehicleNo, while
						// every other application gets RegNo. The bound field is RegNo in all
						// three cases.
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colRegNo",
								HeaderText = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem
												 ? (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Garage
														? Resources.LicensePlateNo :  Resources.VehicleNo)
												 : Resources.RegNo,
								DataPropertyName = ("RegNo"),
								Width = 150,
								CellTemplate = new DataGridViewTextBoxCell(),
								SortMode = DataGridViewColumnSortMode.Programmatic
							});
					}
					// The column named colName binds Name but is labelled Driver Name, and it is
					// the Fill column for vehicle rows.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
                            Name = "colName",
                            HeaderText = "Driver Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});

					// The four garage columns need both the WeighingSystem application and the
					// Garage business type; all are Fill columns and share spare width with Driver
					// Name.
					if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Garage)
					{
						// Format #####0 prints a whole number without group separators, so a
						// four-digit year shows with no thousands separator.
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colYear",
								HeaderText = "Year",
								DataPropertyName = ("Year"),
								CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "#####0" } },
								AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
								SortMode = DataGridViewColumnSortMode.Programmatic
							});
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colColor",
								HeaderText = "Color",
								DataPropertyName = ("Color"),
								CellTemplate = new DataGridViewTextBoxCell(),
								AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
								SortMode = DataGridViewColumnSortMode.Programmatic
							});
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colMake",
								HeaderText = "Make",
								DataPropertyName = ("Make"),
								CellTemplate = new DataGridViewTextBoxCell(),
								AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
								SortMode = DataGridViewColumnSortMode.Programmatic
							});
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colModel",
								HeaderText = "Model",
								DataPropertyName = ("Model"),
								CellTemplate = new DataGridViewTextBoxCell(),
								AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
								SortMode = DataGridViewColumnSortMode.Programmatic
							});
					}
					break;

				// Contacts list surname, name, phone and email; only Name fills spare width, the
				// others keep the default width.
				case Editors.ClientContacts:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colSurName",
							HeaderText = "Surname",
							DataPropertyName = ("SurName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colTel1",
							HeaderText = "Phone",
							DataPropertyName = ("Tel1"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colEmail",
							HeaderText = "Email",
							DataPropertyName = ("Email"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Credit card rows show the card type, the LastFourDigits field headed Card
				// Number, and expiration month and year as plain text; Card Number is the Fill
				// column.
				case Editors.ClientContactsCreditCards:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colCardType",
							HeaderText = "Type of Card",
							DataPropertyName = ("TypeOfCard"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colLastFourDigits",
							HeaderText = "Card Number",
							DataPropertyName = ("LastFourDigits"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colExprMonth",
							HeaderText = "Exp. Month",
							DataPropertyName = ("ExpirationMonth"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colExprYear",
							HeaderText = "Exp. Year",
							DataPropertyName = ("ExpirationYear"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Post codes show code, office, county name and county number; County name is the
				// only Fill column.
				case Editors.PostCodes:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPostCode",
							HeaderText = "Post code",
							DataPropertyName = ("PostCode"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPostOffice",
							HeaderText = "Post office",
							DataPropertyName = ("PostOffice"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colCountyName",
							HeaderText = "County name",
							DataPropertyName = ("CountyName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colCountyNo",
							HeaderText = "County no",
							DataPropertyName = ("CountyNo"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// The orders view adds no columns itself: a SelectorColumns object receives the
				// editor type and the grid and is kept in m_SelectorColumns. It is the only case
				// that assigns that field.
				case Editors.OrdersView:
				  m_SelectorColumns = new SelectorColumns(m_objectType, dgList);
				    break;

				// Profiles and modules share one layout, Name as the Fill column and Remarks at
				// the default width.
				case Editors.Profiles:
				case Editors.Modules:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRemarks",
							HeaderText = "Remarks",
							DataPropertyName = ("Remarks"),
							SortMode = DataGridViewColumnSortMode.Programmatic,
							CellTemplate = new DataGridViewTextBoxCell()
						});
					break;

				// Users show Name and the ProfileID value under the Profile header at fixed
				// widths, with Remarks filling the rest.
				case Editors.Users:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 100,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProfile",
							HeaderText = "Profile",
							DataPropertyName = ("ProfileID"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 120,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRemarks",
							HeaderText = "Remarks",
							DataPropertyName = ("Remarks"),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
							,
							CellTemplate = new DataGridViewTextBoxCell()
						});
					break;

				// Product supplier rows show Code at 120 pixels and one name column that fills the
				// rest.
				case Editors.ProductSuppliersView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colCode",
							HeaderText = "Code",
							DataPropertyName = ("Code"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 120,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// The bound field depends on the parent: under a Company parent the column
					// shows ProductName, otherwise SupplierName, while the header stays Supplier
					// either way.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Supplier",
							DataPropertyName = ParentObject is Company ? "ProductName" : "SupplierName",
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Wet lab orders show the ID headed Weighing no, the vehicle registration and the
				// client name, all at fixed widths, so no column fills spare width.
				case Editors.OrdersLabWetView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colOrderID",
							HeaderText = "Weighing no",
							DataPropertyName = ("ID"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 100,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colVehicleRegNo",
							HeaderText = "Vehicle regno",
							DataPropertyName = ("VehicleRegNo"),
							Width = 120,
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientName",
							HeaderText = "Client name",
							DataPropertyName = ("ClientName"),
							Width = 130,
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Dry lab orders put a sample tray column in front of the wet-lab layout, and
				// their Weighing no column is 120 pixels wide instead of 100.
				case Editors.OrdersLabDryView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colSampleTrayID",
							HeaderText = "Sample tray",
							DataPropertyName = ("SampleTrayID"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 100,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colOrderID",
							HeaderText = "Weighing no",
							DataPropertyName = ("ID"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 120,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colVehicleRegNo",
							HeaderText = "Vehicle regno",
							DataPropertyName = ("VehicleRegNo"),
							Width = 120,
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientName",
							HeaderText = "Client name",
							DataPropertyName = ("ClientName"),
							Width = 130,
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Picker price list rows show RefNo, product and name, a visible ValidFromDate, a
				// hidden ValidToDate and Value formatted with pricesFormat.
				case Editors.PickerPriceListView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProductName",
							HeaderText = "Product",
							DataPropertyName = ("ProductName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// dd/MM/yyyy puts the day first whatever the culture; as in any custom date
					// format, the / prints as the current culture's date separator.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colValidFromDate",
							HeaderText = "ValidFromDate",
							DataPropertyName = ("ValidFromDate"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "dd/MM/yyyy" } },
							Visible = true,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// ValidToDate is bound but hidden, so each row keeps the end date in a cell
					// while only the start date is on screen.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colValidToDate",
							HeaderText = "ValidToDate",
							DataPropertyName = ("ValidToDate"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "dd/MM/yyyy" } },
							Visible = false,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});

					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colValue",
							HeaderText = "Value",
							DataPropertyName = ("Value"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = pricesFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Picker order lines show the S2_DateTime value as a day-first date, then client
				// reference and name, the department under the header Field, and product name, all
				// at fixed widths.
				case Editors.PickerOrderLinesView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colDateTime",
							HeaderText = "Date",
							DataPropertyName = ("S2_DateTime"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "dd/MM/yyyy" } },
							Width = 75,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientRefNo",
							HeaderText = "Client refno",
							DataPropertyName = ("ClientRefNo"),
							Width = 75,
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientName",
							HeaderText = "Client name",
							DataPropertyName = ("ClientName"),
							Width = 130,
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colDepartmentName",
							HeaderText = "Field",
							DataPropertyName = ("DepartmentName"),
							Width = 130,
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProductName",
							HeaderText = "Product name",
							DataPropertyName = ("ProductName"),
							Width = 100,
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Grouped picker orders take every header from Resources, unlike the picker line
				// view above whose headers are fixed text.
				case Editors.PickerGrouppedOrdersView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colDateTime",
							HeaderText = Resources.Date,
							DataPropertyName = ("S2_DateTime"),
							CellTemplate = new DataGridViewTextBoxCell {Style = {Format = "dd/MM/yyyy"}},
							Width = 75,
                            SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientName",
							HeaderText = Resources.Picker_name,
							DataPropertyName = ("ClientName"),
							Width = 130,
							CellTemplate = new DataGridViewTextBoxCell(),
                            SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Format #####0.##0 always prints three decimals because the last 0
					// placeholder is the third after the point: 12.5 prints as 12.500. Weight and
					// Items are both aligned top-right.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colWeight",
							HeaderText = Resources.NetWeight,
							DataPropertyName = "Weight",
							CellTemplate =
								new DataGridViewTextBoxCell
								{Style =
									{Format = "#####0.##0", Alignment = DataGridViewContentAlignment.TopRight}},
							Width = 70,
                            SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colDepartmentName",
							HeaderText = Resources.Field,
							DataPropertyName = ("DepartmentName"),
							Width = 130,
							CellTemplate = new DataGridViewTextBoxCell(),
                            SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colItems",
							HeaderText = Resources.Items,
							DataPropertyName = ("Items"),
							Width = 75,
							CellTemplate = new DataGridViewTextBoxCell
							               	{Style = {Format = "########0", Alignment = DataGridViewContentAlignment.TopRight}},
                            SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Payments show date, client, type, value and balance as Fill columns;
				// WeighingSystem formats the date month first and other applications day first,
				// and only non-WeighingSystem builds get the client reference column.
				case Editors.PaymentsView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colDateTime",
							HeaderText = "Date",
							DataPropertyName = ("PaymentDateTime"),
							CellTemplate =
								new DataGridViewTextBoxCell
                                {Style = {Format = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? "MM/dd/yyyy" : "dd/MM/yyyy" }},
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Client refno is left out in WeighingSystem, so the payment column positions
					// after the date differ by one between applications.
					if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
					{
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colClientRefNo",
								HeaderText = "Client refno",
								DataPropertyName = ("ClientRefNo"),
								Width = 75,
								CellTemplate =
									new DataGridViewTextBoxCell
									{Style = {Format = "########0"}},
								AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
								SortMode = DataGridViewColumnSortMode.Programmatic
							});
					}
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientName",
							HeaderText = "Client name",
							DataPropertyName = ("ClientName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colType",
							HeaderText = "Type",
							DataPropertyName = "Type",
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// #######.#0 always prints two decimals, since its 0 placeholder sits second
					// after the point, but it has no 0 before the point: 12.3 prints as 12.30 and
					// 0.5 as .50 with no leading zero. Balance uses the same format.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colValue",
							HeaderText = "Value",
							DataPropertyName = ("Value"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "#######.#0" } },
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colBalance",
							HeaderText = "Balance",
							DataPropertyName = ("Balance"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "#######.#0" } },
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Storages show RefNo with no number format, Name, the product reference with the
				// whole-number format, and Product as the Fill column.
				case Editors.StoragesView:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "Ref no",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 75,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 110,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProductRefNo",
							HeaderText = "Product ref",
							DataPropertyName = ("ProductRefNo"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "########0" } },
							Width = 110,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProduct",
							HeaderText = "Product",
							DataPropertyName = ("Product"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
						});
                    // The Controller field is shown under the Clients header only for
                    // drinking-water departments; it is a second Fill column and splits spare
                    // width with Product.
                    if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.Drinking_water)
                    {
                        dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colController",
							HeaderText = "Clients",
							DataPropertyName = ("Controller"),
							CellTemplate =  new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
						});
                    }
					break;

				case Editors.ExternalOrders:
					// Almost every column in this section is always added, and only its Visible
					// flag depends on CurrentRemoteOrder and ExternalOrdersAdvanced. Column
					// positions therefore stay the same across configurations. The exceptions are
					// the Notes column, which exists only in the TelreTia application, and
					// colDeliverDate, which exists only in WeighingSystem.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProcessed",
							HeaderText = Resources.ProcessedStatus,
							DataPropertyName = ("Processed"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Location binds Transport, the same field as colTransport further down; this
					// one shows only for RemoteOrderBrise and RemoteOrderNavision, the other only
					// in advanced mode, so both are visible together when both conditions hold.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colLocation",
							HeaderText = Resources.Location,
							DataPropertyName = ("Transport"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 100,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderBrise || EDLibrary.CurrentRemoteOrder is RemoteOrderNavision)
						});
					// Group numbers show only when a remote order is set and it is none of
					// RemoteOrderBrise, RemoteOrderNavision, RemoteOrderKeystone,
					// RemoteOrderKeystoneV2 or RemoteOrderIFlow; a RemoteOrderBriretro order, for
					// one, shows it.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colGroupOrderNo",
							HeaderText = Resources.Group,
							DataPropertyName = ("GroupOrderNo"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 70,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = EDLibrary.CurrentRemoteOrder != null && !(EDLibrary.CurrentRemoteOrder is RemoteOrderBrise || EDLibrary.CurrentRemoteOrder is RemoteOrderNavision || EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone || EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2 || EDLibrary.CurrentRemoteOrder is RemoteOrderIFlow)
						});
					// Order number and line number widen from 70 to 170 pixels for
					// RemoteOrderBrise and RemoteOrderNavision; every other case, including no
					// remote order, keeps 70.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colOrderNo",
							HeaderText = Resources.OrderNo,
							DataPropertyName = ("OrderNo"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderBrise || EDLibrary.CurrentRemoteOrder is RemoteOrderNavision) ? 170 : 70,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colLineNo",
							HeaderText = Resources.LineNo,
							DataPropertyName = ("OrderLineNo"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderBrise || EDLibrary.CurrentRemoteOrder is RemoteOrderNavision) ? 170 : 70,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// && binds tighter than ||, so the supplier column shows either when no remote
					// order is set and advanced mode is off, or when the order is RemoteOrderBrise
					// or RemoteOrderNavision. With no remote order and advanced mode on it is
					// hidden, and a Keystone order hides it in either mode.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colSupplierName",
							HeaderText = Resources.Supplier,
							DataPropertyName = ("SupplierName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 120,
							SortMode = DataGridViewColumnSortMode.Programmatic,
                            Visible = EDLibrary.CurrentRemoteOrder == null && !BOLibrary.ExternalOrdersAdvanced || (EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderBrise || EDLibrary.CurrentRemoteOrder is RemoteOrderNavision))
						});
					// Client and project reference and name columns are visible in every
					// configuration, and both reference numbers use the whole-number format.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientRefNo",
							HeaderText = Resources.ClientRefNo,
							DataPropertyName = ("ClientRefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 100,
							Visible = true,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientName",
							HeaderText = Resources.ClientName,
							DataPropertyName = ("ClientName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 190,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientProjectRefNo",
							HeaderText = Resources.ProjectRefNo,
							DataPropertyName = ("ClientProjectRefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 100,
							Visible = true,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClientProjectName",
							HeaderText = Resources.ProjectName,
							DataPropertyName = ("ClientProjectName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 190,
							Visible = true,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Format ######### has no 0 placeholder, so a product reference of 0 prints as
					// an empty cell while 42 prints as 42; the other reference columns use
					// ########0, which prints 0.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProductRefNo",
							HeaderText = Resources.ProductRefNo,
							DataPropertyName = ("ProductRefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "#########" } },
							Width = 100,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = true
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProductName",
							HeaderText = Resources.ProductName,
							DataPropertyName = ("ProductName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 190,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = true
						});
					// Ordered quantity shows only when advanced mode is off; ###,##0.00 prints
					// 1234.5 as 1,234.50 under a culture with comma grouping and point decimals.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colOrderedQuantity",
							HeaderText = Resources.Ordered,
							DataPropertyName = ("OrderedQuantity"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "###,##0.00", Alignment = DataGridViewContentAlignment.MiddleRight } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = !BOLibrary.ExternalOrdersAdvanced
						});
					// The column shows when advanced mode is on or a remote order is set, unless
					// that order is Keystone, KeystoneV2 or Briretro. With no remote order, each
					// is test yields false. So advanced mode alone is enough to show it.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colDeliveryDate",
							HeaderText = Resources.DeliveryDateExternalOrders,
							DataPropertyName = ("DeliveryDate"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = EDLibrary.CustomDateFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
							Width = 100,
							SortMode = DataGridViewColumnSortMode.Programmatic,
                            Visible = (BOLibrary.ExternalOrdersAdvanced || EDLibrary.CurrentRemoteOrder != null) && !(EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone || EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2 || EDLibrary.CurrentRemoteOrder is RemoteOrderBriretro)
						});
					// The Notes field is chosen at build time: OrderComments when no remote order
					// is set or the order uses internal orders, LineComments otherwise. The null
					// test comes first, so UseInternalOrders is only read on an existing order.
					if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTia)
					{
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colLineComments",

								HeaderText = Resources.Notes,
								DataPropertyName = EDLibrary.CurrentRemoteOrder == null || EDLibrary.CurrentRemoteOrder.UseInternalOrders ? "OrderComments" : "LineComments",
								CellTemplate = new DataGridViewTextBoxCell { Style = { Alignment = DataGridViewContentAlignment.MiddleLeft } },
								Width = 150,
								SortMode = DataGridViewColumnSortMode.Programmatic,
								Visible = true
							});
					}
					// The vehicle column is always visible and its text centered.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colVehicleRegNo",
							HeaderText = Resources.Vehicle,
							DataPropertyName = ("VehicleRegNo"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = true
						});
					// colDeliverDate binds the same DeliveryDate field as colDeliveryDate but
					// follows only the advanced flag, so in WeighingSystem with advanced mode on
					// and no Keystone, KeystoneV2 or Briretro order, both date columns are
					// visible.
					if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
					{
						dgList.Columns.Add(
							new DataGridViewColumn
							{
								Name = "colDeliverDate",
								HeaderText = Resources.DeliveryDate,
								DataPropertyName = ("DeliveryDate"),
								CellTemplate = new DataGridViewTextBoxCell { Style = { Format = EDLibrary.CustomDateFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
								Width = 100,
								SortMode = DataGridViewColumnSortMode.Programmatic,
								Visible = BOLibrary.ExternalOrdersAdvanced
							});
					}
					// Return date, return vehicle, container type and record type all follow the
					// advanced flag alone, so they appear and disappear together.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colReturnDate",
							HeaderText = Resources.ReturnDateExternalOrders,
							DataPropertyName = ("ReturnDate"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = EDLibrary.CustomDateFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
							Width = 100,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = BOLibrary.ExternalOrdersAdvanced
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colReturnVehicleRegNo",
							HeaderText = Resources.Vehicle,
							DataPropertyName = ("ReturnVehicleRegNo"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } },
							Width = 120,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = BOLibrary.ExternalOrdersAdvanced
						});
					// Info and Status show only when a remote order is set and it is neither
					// RemoteOrderBrise nor RemoteOrderNavision; with no remote order both stay
					// hidden.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colInfo",
							HeaderText = Resources.Info,
							DataPropertyName = ("RecordInfo"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 60,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = EDLibrary.CurrentRemoteOrder != null && !(EDLibrary.CurrentRemoteOrder is RemoteOrderBrise || EDLibrary.CurrentRemoteOrder is RemoteOrderNavision)
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colStatus",
							HeaderText = Resources.Status,
							DataPropertyName = ("RecordStatus"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 60,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = EDLibrary.CurrentRemoteOrder != null && !(EDLibrary.CurrentRemoteOrder is RemoteOrderBrise || EDLibrary.CurrentRemoteOrder is RemoteOrderNavision)
						});
					// Group order comments take the opposite rule among set orders: a
					// RemoteOrderBrise order shows this column and hides Info and Status, while a
					// RemoteOrderKeystone order shows Info and Status and hides this one.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colGroupOrderComments",
							HeaderText = Resources.Type,
							DataPropertyName = ("GroupOrderComments"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 35,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderBrise || EDLibrary.CurrentRemoteOrder is RemoteOrderNavision)
						});
					// Container type binds Transport, the field Location also shows, under the
					// header text Resources.ContainerType.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colTransport",
							HeaderText = Resources.ContainerType,
							DataPropertyName = ("Transport"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Alignment = DataGridViewContentAlignment.MiddleLeft } },
							Width = 120,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = BOLibrary.ExternalOrdersAdvanced
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colType",
							HeaderText = Resources.Type,
							DataPropertyName = ("RecordType"),
							CellTemplate = new DataGridViewTextBoxCell(),
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Width = 80,
							Visible = BOLibrary.ExternalOrdersAdvanced
						});
					// AllowMultipleUse is bound but never shown, so each row carries the value in
					// a cell reachable by the column name colAllowMultipleUse.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colAllowMultipleUse",
							HeaderText = "AllowMultipleUse",
							DataPropertyName = ("AllowMultipleUse"),
							CellTemplate = new DataGridViewTextBoxCell(),
							// The default MinimumWidth: Mono refuses a width under it, where .NET takes it for 0.
							Width = 5,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = false
						});
					break;


				// Media rows show the ID under a RefNo header, attachment type, description,
				// related name, file type, attachment and creation time, with two hidden location
				// columns at the end; every visible column except the ID fills spare width.
				case Editors.Media:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colID",
							HeaderText = "RefNo",
							DataPropertyName = ("ID"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "########0" } },
							Width = 55,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRelateType",
							HeaderText = "Attached Type",
							DataPropertyName = ("RelateType"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 50,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colData1",
							HeaderText = "Description",
							DataPropertyName = ("Data1"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 170,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRelateID",
							HeaderText = "Attached Name",
							DataPropertyName = ("RelateName"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 180,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colScanType",
							HeaderText = "File Type",
							DataPropertyName = ("ScanType"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 100,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colAttachment",
							HeaderText = "Attachment",
							DataPropertyName = ("Media1"),
							CellTemplate = new DataGridViewTextBoxCell(),
							Width = 100,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// MM/dd/yyyy hh:mm tt uses a 12-hour clock with the culture's AM or PM
					// designator, so a time of 14:05 prints as 02:05 PM where those designators
					// are used.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRecordCreated",
							HeaderText = "Created On",
							DataPropertyName = ("RecordCreated"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "MM/dd/yyyy hh:mm tt" } },
							Width = 120,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Path and BackupPath are both headed Location and both hidden, so each row
					// carries two paths without showing them.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPath",
							HeaderText = "Location",
							DataPropertyName = ("Path"),
							Width = 100,
							CellTemplate = new DataGridViewTextBoxCell(),
							Visible = false,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colBackupPath",
							HeaderText = "Location",
							DataPropertyName = ("BackupPath"),
							Width = 100,
							CellTemplate = new DataGridViewTextBoxCell(),
							Visible = false,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Custom fields show RefNo at 80 pixels, with Name and Type sharing the spare
				// width equally.
				case Editors.CustomFields:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "Ref. No.",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colType",
							HeaderText = "Type",
							DataPropertyName = ("Type"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Invoices show number, client, project, PO number, date, amount, status, a
				// read-only Type combo box and a hidden ID; every visible column except Type is a
				// Fill column.
				case Editors.Invoices:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colInvoiceNumber",
							HeaderText = "Inv. Nbr.",
							DataPropertyName = ("InvoiceNumber"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "########0" } },
							AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Client, project and PO number text is right aligned, unlike most text
					// columns in this method, which keep the default alignment.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colClient",
							HeaderText = Resources.Client,
							DataPropertyName = "ClientName",
							CellTemplate = new DataGridViewTextBoxCell { Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colProject",
							HeaderText = Resources.Project,
							DataPropertyName = "ProjectName",
							CellTemplate = new DataGridViewTextBoxCell { Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colPONumber",
							HeaderText = "PO Number",
							DataPropertyName = "ProjectPO",
							CellTemplate = new DataGridViewTextBoxCell { Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// The invoice date is always month first, right aligned, and its / prints as
					// the current culture's date separator.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colInvoiceDate",
							HeaderText = Resources.Date,
							DataPropertyName = ("InvoiceDate"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "MM/dd/yyyy", Alignment = DataGridViewContentAlignment.MiddleRight } },
							AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// Amount uses #######.#0, so 1500 prints as 1500.00 with no group separator,
					// and an amount below one prints with no leading zero.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colAmount",
							HeaderText = "Amount",
							DataPropertyName = ("InvoiceAmount"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "#######.#0" } },
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colStatus",
							HeaderText = "Status",
							DataPropertyName = ("Status"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					// A DataGridViewComboBoxColumn accepts only a DataGridViewComboBoxCell as its
					// CellTemplate, so ACComboBoxCell derives from it, and the casts below hold.
					var invoiceTypeCol = new DataGridViewComboBoxColumn
                    {
                        Name = "colType",
                        HeaderText = "Type",
                        DataPropertyName = ("Type"),
                        CellTemplate = new ACComboBoxCell(),
                        SortMode = DataGridViewColumnSortMode.Programmatic
                    };

					// All switch sections share one scope, so this assigns the typesArray variable
					// declared in the price list details case rather than declaring a new one, and
					// gives it a fresh list before use. Values 0 to 3 map to Ticket, Client,
					// Project and PO Number.
					typesArray = new ArrayList();
                    typesArray.Add(new ACComboBoxItem(0, "Ticket"));
                    typesArray.Add(new ACComboBoxItem(1, "Client"));
                    typesArray.Add(new ACComboBoxItem(2, "Project"));
                    typesArray.Add(new ACComboBoxItem(3, "PO Number"));
                    ( (DataGridViewComboBoxCell) invoiceTypeCol.CellTemplate ).DataSource = typesArray;
                    ( (DataGridViewComboBoxCell) invoiceTypeCol.CellTemplate ).ValueMember = "ItemValue";
                    ( (DataGridViewComboBoxCell) invoiceTypeCol.CellTemplate ).DisplayMember = "ItemText";
                    ( (DataGridViewComboBoxCell) invoiceTypeCol.CellTemplate ).DisplayStyle =
                        DataGridViewComboBoxDisplayStyle.Nothing;

                    dgList.Columns.Add(invoiceTypeCol);

                    // The lookup by name finds the combo box just added, since colType occurs once
                    // in this case; read-only keeps users from changing an invoice's type in the
                    // grid.
                    dgList.Columns["colType"].ReadOnly = true;
					// The hidden ID column binds the invoice ID so each row carries it without
					// showing it.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colInvoiceID",
							HeaderText = "ID",
							DataPropertyName = ("ID"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "########0" } },
							Visible = false,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Inventory is the only case that sets Automatic sort mode, on RefNo, Name and
				// Amount, so clicking those headers lets the grid sort by itself; the three money
				// columns stay programmatic and sort only through code.
				case Editors.Inventory:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "Ref. No.",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 80,
							SortMode = DataGridViewColumnSortMode.Automatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = "Name",
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Automatic
						});
					// Amount uses weightsFormat, right aligned, at 140 pixels.
					dgList.Columns.Add(
						new DataGridViewColumn
                        {
                            Name = "colInventoryAmount",
                            HeaderText = "Amount",
                            DataPropertyName = ("InventoryAmount"),
                            CellTemplate = new DataGridViewTextBoxCell { Style = { Format = weightsFormat, Alignment = DataGridViewContentAlignment.MiddleRight } },
							Width = 140,
							SortMode = DataGridViewColumnSortMode.Automatic
						});
					// Average cost, average price and total value share a currency format built
					// from DefaultCurrencyDecimals: with 3 decimals it becomes ###,###,##0.000 and
					// 12.5 prints as 12.500.
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colAverageCost",
							HeaderText = "Average Cost",
							DataPropertyName = ("AverageCost"),
							CellTemplate =
								new DataGridViewTextBoxCell { Style = { Format = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals), Alignment = DataGridViewContentAlignment.MiddleRight } },
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colAveragePrice",
							HeaderText = "Average Price",
							DataPropertyName = ("AveragePrice"),
							CellTemplate =
								new DataGridViewTextBoxCell { Style = { Format = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals), Alignment = DataGridViewContentAlignment.MiddleRight } },
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colTotalValue",
							HeaderText = "Total Value",
							DataPropertyName = ("TotalValue"),
							CellTemplate =
								new DataGridViewTextBoxCell { Style = { Format = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals), Alignment = DataGridViewContentAlignment.MiddleRight } },
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// Cash drawers show RefNo, Name and Balance as three Fill columns; Balance uses
				// #######.#0 right aligned, so 0.5 prints as .50.
				case Editors.CashDrawer:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "RefNo",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 70,
							AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colName",
							HeaderText = Resources.Name,
							DataPropertyName = ("Name"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode =  DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colBalance",
							HeaderText = Resources.Balance,
							DataPropertyName = ("Balance"),
							CellTemplate = new DataGridViewTextBoxCell { Style = { Format = "#######.#0", Alignment = DataGridViewContentAlignment.MiddleRight } },
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;

				// VIN records show a Number column bound to RefNo, a hidden ID, then VIN, year,
				// make, model and a month-first purchase date; every column is a Fill column.
				case Editors.VINData:
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colRefNo",
							HeaderText = "Number",
							DataPropertyName = ("RefNo"),
							CellTemplate = new DataGridViewTextBoxCell() { Style = { Format = "########0" } },
							Width = 70,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colID",
							HeaderText = "ID",
							DataPropertyName = ("ID"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic,
							Visible = false
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colVIN",
							HeaderText = "VIN",
							DataPropertyName = ("VIN"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colYear",
							HeaderText = "Year",
							DataPropertyName = ("Year"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colMake",
							HeaderText = "Make",
							DataPropertyName = ("Make"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colModel",
							HeaderText = "Model",
							DataPropertyName = ("Model"),
							CellTemplate = new DataGridViewTextBoxCell(),
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					dgList.Columns.Add(
						new DataGridViewColumn
						{
							Name = "colDatePurchased",
							HeaderText = "Date Purchased",
							DataPropertyName = ("DatePurchased"),
							CellTemplate = new DataGridViewTextBoxCell() {Style = {Format = ("MM/dd/yyyy")}},
							AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
							SortMode = DataGridViewColumnSortMode.Programmatic
						});
					break;
			}
			// UpdateLanguage runs once every column for the current type exists and before
			// ResumeLayout, so whatever it changes on the columns is laid out in the same pass.
			UpdateLanguage();

			// ResumeLayout(true) lifts the suspension from the start of the build and performs the
			// pending layout, so the new columns are measured and placed once.
			dgList.ResumeLayout(true);
			// Refresh invalidates the grid and repaints it at once, so the new columns appear
			// without waiting for the next paint message.
			dgList.Refresh();
		}
    }
}
