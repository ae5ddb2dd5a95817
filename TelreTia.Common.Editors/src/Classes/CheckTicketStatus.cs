/*
 * Checks a ticket (an Order and its lines) against the requirement switches on BOLibrary and
 * collects a readable entry for every value that is missing or invalid. The constructor stores the
 * order and runs the whole check at once. CheckStatus clears m_RequiredList and runs the header
 * checks for seller and customer, vehicle, project, hauler, miscellaneous items and custom fields.
 * It then checks each non-deleted line under a display line number. Each check appends an indented
 * label to m_RequiredList, and Status becomes 0 when nothing was appended or 1 otherwise. Custom
 * field checks read the CustomFields table for the current department and may query Orders to see
 * whether a value is already used on another ticket.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;



namespace TelreTia.Common.Editors.Classes
{
    /// <summary>
    /// The check runs only from the constructor, so assigning Order later refreshes neither Status
    /// nor m_RequiredList; a changed ticket needs a new instance to be checked again.
    /// </summary>
    public class CheckTicketStatus
    {
        #region	"Fields"

        /// <summary>
        /// Every entry starts with two spaces, and per-line entries end with "(Line n)". The list
        /// is emptied at the start of each check, so after construction it holds only that run's
        /// findings.
        /// </summary>
        public List<string> m_RequiredList = new List<string>();
        /// <summary>
        /// Stays 0 when the last check appended nothing and becomes 1 when at least one entry was
        /// appended.
        /// </summary>
        int m_Status = 0;
        Order m_CurrentOrder;
        #endregion	//"FIELDS"

        #region	"Properties"

        public Order Order
        {
            get {			    
				return m_CurrentOrder;
			}
            set {			    
				m_CurrentOrder = value;
			}
        }
        public int Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                m_Status = value;
            }
        }

        #endregion

        /// <summary>
        /// The order must be set before Controller runs, because every check reads it through the
        /// Order property.
        /// </summary>
        public CheckTicketStatus(Order order)
        {
            this.Order = order;
            Controller();
        }

        void Controller()
        {
            // Review status of the currently edited ticket
            this.Status = CheckStatus();            
        }

        //for every incoming vehicle each field needs to be reviewed and returned as a list egg 'vehicle not selected...etc
        int CheckStatus()
        {
            //erase list of required items
            m_RequiredList.Clear(); 

            // Order of these calls sets the order of entries in the list: header checks first,
            // then the lines, numbered in the loops below.
            setClientSupplierTicketRequirements();

            setVehicleRequirements();

            setProjectRequirements();

            setHaulerRequirement();

            setMiscellaneousRequirements();

            setCustomFieldRequirements();

            // Line numbers count only non-deleted lines and start at 1. For a new ticket they
            // simply follow list order.
            int OrderLineCounter = 1;
            if (Order.IsNew)
            { 
                foreach (OrderLine ol in Order.Lines)
                {
                    if (!ol.IsDeleted)
                    {
                        CheckOrderLineStatus(ol, OrderLineCounter);
                        OrderLineCounter++;
                    }
                }
            }
            else
            {
                // For a saved ticket, the lines that already exist are counted separately from the
                // lines added in this edit.
                int newLines = 0;
                int oldLines = 0;

                foreach (OrderLine ol in Order.Lines)
                {
                    if (!ol.IsDeleted)
                    {
                        if (ol.IsNew)
                            newLines++;
                        else
                            oldLines++;
                    }
                }

                // With no added lines, numbering follows list order, just as for a new ticket.
                if (newLines == 0)
                {
                    foreach (OrderLine ol in Order.Lines)
                    {
                        if (!ol.IsDeleted)
                        {
                            CheckOrderLineStatus(ol, OrderLineCounter);
                            OrderLineCounter++;
                        }
                    }
                }
                else
                {
                    // Added lines are numbered after all existing ones, whatever their position in
                    // the list. Example: lines [old, new, old, old, new] become 1, 4, 2, 3, 5.
                    int NewOrderLineCounter = 1 + oldLines;
                    int OldOrderLineCounter = 1;

                    foreach (OrderLine ol in Order.Lines)
                    {
                        if (!ol.IsDeleted)
                        {
                            if (ol.IsNew)
                            {
                                CheckOrderLineStatus(ol, NewOrderLineCounter);
                                NewOrderLineCounter++;
                            }
                            else
                            {
                                CheckOrderLineStatus(ol, OldOrderLineCounter);
                                OldOrderLineCounter++;
                            }
                        }
                    }
                }
            }

            // Any entry at all, including one from a custom field or an order line, yields status
            // 1.
            if (m_RequiredList.Count == 0)
                return 0;
            else
                return 1;
        }

        void setHaulerRequirement()
        {
            // These conditions use the non-short-circuit &, so every operand is evaluated even
            // when the setting is off; the same holds for most checks in this class.
            if (Order.Haulier.IsNew & BOLibrary.HaulerRequired)
                m_RequiredList.Add("  Hauler");
        }

        void setMiscellaneousRequirements()
        {
            // Photo, fingerprint and signature are required only when the seller is exportable or
            // not yet saved.
            if (Order.FaceImagePath == string.Empty & BOLibrary.FacialImageRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Seller Photo");

            // A fingerprint counts as present if either the in-memory value or a stored path
            // exists; only when both are missing is it reported.
            if ((Order.Fingerprint == null && Order.FingerPrintPath == string.Empty) & BOLibrary.FingerprintRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Fingerprint");

            if ((Order.Signature == null && Order.SignaturePath == string.Empty) & BOLibrary.SignatureRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Signature");

            // Removing all whitespace first means notes made only of spaces, tabs or line breaks
            // count as empty.
            if (System.Text.RegularExpressions.Regex.Replace(Order.Notes, @"\s+", "") == string.Empty & BOLibrary.NotesRequired)
                m_RequiredList.Add("  Notes");
        }

        void setProjectRequirements()
        {
            if (Order.Project.IsNew & BOLibrary.ProjectRequired)
                m_RequiredList.Add("  Project");

            // Job number, PO number, address, zip, city and state are read from Project.Code,
            // Address2, Address1, PostCode.Code, PostOffice and State respectively.
            if (string.IsNullOrEmpty(Order.Project.Code) & BOLibrary.ProjectJobNumberRequired)
                m_RequiredList.Add("  Project Job Number");

            if (string.IsNullOrEmpty(Order.Project.Address2) & BOLibrary.ProjectPONumberRequired)
                m_RequiredList.Add("  Project PO Number");

            if (string.IsNullOrEmpty(Order.Project.Address1) & BOLibrary.ProjectAddressRequired)
                m_RequiredList.Add("  Project Address");

            if (string.IsNullOrEmpty(Order.Project.PostCode.Code) & BOLibrary.ProjectZipRequired)
                m_RequiredList.Add("  Project Zip");

            if (string.IsNullOrEmpty(Order.Project.PostOffice) & BOLibrary.ProjectCityRequired)
                m_RequiredList.Add("  Project City");

            if (string.IsNullOrEmpty(Order.Project.State) & BOLibrary.ProjectStateRequired)
                m_RequiredList.Add("  Project State");
        }

        void setVehicleRequirements()
        {
            // Whether a vehicle is chosen is judged by Vehicle.IsNew, not by its fields.
            if (Order.Vehicle.IsNew & BOLibrary.VehicleRequired)
                m_RequiredList.Add("  Vehicle");

            // Vehicle details are demanded only once a registration number is entered; with an
            // empty RegNo none of the detail checks below can fire.
            if (Order.Vehicle.RegNo != string.Empty & Order.Vehicle.State == string.Empty & BOLibrary.VehicleStateRequired)
                m_RequiredList.Add("  Vehicle State");

            if (Order.Vehicle.RegNo != string.Empty & Order.Vehicle.Year == string.Empty & BOLibrary.VehicleYearRequired)
                m_RequiredList.Add("  Vehicle Year");

            if (Order.Vehicle.RegNo != string.Empty & Order.Vehicle.Make == string.Empty & BOLibrary.VehicleMakeRequired)
                m_RequiredList.Add("  Vehicle Make");

            if (Order.Vehicle.RegNo != string.Empty & Order.Vehicle.Model == string.Empty & BOLibrary.VehicleModelRequired)
                m_RequiredList.Add("  Vehicle Model");

            if (Order.Vehicle.RegNo != string.Empty & Order.Vehicle.Color == string.Empty & BOLibrary.VehicleColorRequired)
                m_RequiredList.Add("  Vehicle Color");

            // A group named "Standard" is treated the same as no group.
            if (Order.Vehicle.RegNo != string.Empty & BOLibrary.VehicleGroupRequired &
                (Order.Vehicle.VehicleGroup.Name == string.Empty || Order.Vehicle.VehicleGroup.Name == "Standard"))
                m_RequiredList.Add("  Vehicle Group");
        }

        void setClientSupplierTicketRequirements()
        {
            // Seller and customer presence is judged by IsNew on each object.
            if (Order.Supplier.IsNew & BOLibrary.SellerRequired)
                m_RequiredList.Add("  Seller");

            if (Order.Client.IsNew & BOLibrary.CustomerRequired)
                m_RequiredList.Add("  Customer");

            // Seller detail checks apply only when the seller is exportable or not yet saved.
            if (Order.Supplier.Address1 == string.Empty & BOLibrary.SellerAddressRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Address (street)");

            if (Order.Supplier.PostOffice == string.Empty & BOLibrary.SellerAddressRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Address (city)");

            if (Order.Supplier.State == string.Empty & BOLibrary.SellerAddressRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Address (state)");

            // The zip code is tested through PostCode.ToString(), so an entry appears when that
            // text is empty.
            if (Order.Supplier.PostCode.ToString() == string.Empty & BOLibrary.SellerAddressRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Address (zip code)");

            // The address is upper-cased and compared with four spellings of a post office box.
            // This check applies to exportable sellers only, not to unsaved ones.
            if ((Order.Supplier.Address1.ToUpper().Contains("PO BOX") || Order.Supplier.Address1.ToUpper().Contains("P.O. BOX") ||
                Order.Supplier.Address1.ToUpper().Contains("P.O.BOX") || Order.Supplier.Address1.ToUpper().Contains("P.O BOX"))
                & (BOLibrary.SellerPhysicalAddressRequired & Order.Supplier.Exportable))
                m_RequiredList.Add("  Address (po box)");

            if (Order.Supplier.Tel1 == string.Empty & BOLibrary.SellerPhoneNumberRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Phone Number");

            if (Order.Supplier.Employeer == string.Empty & BOLibrary.SellerEmployerRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Employer");

            if (Order.Supplier.EmployeerPhone == string.Empty & BOLibrary.SellerEmployerPhoneNumberRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Employer Phone Number");

            // A birth year of 9998 or 1 is reported as a missing date of birth.
            if ((Order.Supplier.DateOfBirth.Year == 9998 || Order.Supplier.DateOfBirth.Year.ToString() == "1") & BOLibrary.SellerDOBRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Date of Birth");

            // A minimum age of 0 turns the underage check off; otherwise Supplier.IsUnderAge
            // decides.
            if (BOLibrary.SellerMinimumAgeRequired > 0 & Order.Supplier.IsUnderAge() & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Underage");
            
            if ((Order.Supplier.DriversLicenseNbr == string.Empty & BOLibrary.SellerDriversLicenseNumberRequired) & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Drivers License Number");
            
            // Either part triggers the entry. The seller part keeps the exportable-or-new gate.
            // The customer part has no such gate and skips the DateTime(1,1,1) value, which here
            // is read as not entered.
            if ((Order.Supplier.IDExpiration < DateTime.Now & BOLibrary.SellerValidDriversLicenseRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                || (Order.Client.IDExpiration < DateTime.Now && Order.Client.IDExpiration != new DateTime(1, 1, 1) & BOLibrary.SellerValidDriversLicenseRequired))
                m_RequiredList.Add("  Expired ID");

            if (Order.Supplier.HairColor == string.Empty & BOLibrary.SellerHairColorRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Hair Color");

            if (Order.Supplier.EyeColor == string.Empty & BOLibrary.SellerEyeColorRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Eye Color");

            if (Order.Supplier.Sex == string.Empty & BOLibrary.SellerGenderRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Gender");

            if (Order.Supplier.Email == string.Empty & BOLibrary.AccountEmailRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Email");

            if (Order.Supplier.Height == string.Empty & BOLibrary.SellerHeightRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Height");

            if (Order.Supplier.Weight == string.Empty & BOLibrary.SellerWeightRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Weight");

            if (Order.Supplier.Race == string.Empty & BOLibrary.SellerEthnicityRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Ethnicity");

            if (Order.Supplier.Marks == string.Empty & BOLibrary.SellerMarksRequired & (Order.Supplier.Exportable || Order.Supplier.IsNew))
                m_RequiredList.Add("  Marks");
        }

        void setCustomFieldRequirements()
        {
            // & binds tighter than |, so this reads as (Custom1 empty and required) or
            // CheckIfUniqueIDIsRequired(1). Because | does not short-circuit, the CustomFields
            // lookup runs for all five fields on every check.
            if (Order.Custom1 == string.Empty & BOLibrary.Custom1Required | CheckIfUniqueIDIsRequired(1))
            {
                // CustomFieldsReturns decides the actual text; an empty result means nothing is
                // reported for this field.
                string volue = CustomFieldsReturns(1, Order.Custom1);
                if (volue != string.Empty)
                    m_RequiredList.Add(volue);
            }
            if (Order.Custom2 == string.Empty & BOLibrary.Custom2Required | CheckIfUniqueIDIsRequired(2))
            {
                string volue = CustomFieldsReturns(2, Order.Custom2);
                if (volue != string.Empty)
                    m_RequiredList.Add(volue);
            }
            if (Order.Custom3 == string.Empty & BOLibrary.Custom3Required | CheckIfUniqueIDIsRequired(3))
            {
                string volue = CustomFieldsReturns(3, Order.Custom3);
                if (volue != string.Empty)
                    m_RequiredList.Add(volue);
            }
            if (Order.Custom4 == string.Empty & BOLibrary.Custom4Required | CheckIfUniqueIDIsRequired(4))
            {
                string volue = CustomFieldsReturns(4, Order.Custom4);
                if (volue != string.Empty)
                    m_RequiredList.Add(volue);
            }
            if (Order.Custom5 == string.Empty & BOLibrary.Custom5Required | CheckIfUniqueIDIsRequired(5))
            {
                string volue = CustomFieldsReturns(5, Order.Custom5);
                if (volue != string.Empty)
                    m_RequiredList.Add(volue);
            }
        }

        /// <summary>
        /// Returns true when the field's CustomFields row for the current department has a Type
        /// containing "unique". The switch below returns false first when the field is neither
        /// required nor filled in.
        /// </summary>
        bool CheckIfUniqueIDIsRequired(int colmn)
        {
            // The lookup is keyed by the field number (RefNo) and the current department, so each
            // department can define its custom fields differently.
            GenericCollection sysobject = new GenericCollection("CustomFields");
            sysobject.Criteria = "RefNo = " + colmn + " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID;
            sysobject.ReadCollection();

            // Numbers outside 1 to 5 match no case and go straight to the Type test.
            switch (colmn)
            {
                case 1:
                    {
                        if (!BOLibrary.Custom1Required && Order.Custom1 == string.Empty)
                            return false;
                    } break;
                case 2:
                    {
                        if (!BOLibrary.Custom2Required && Order.Custom2 == string.Empty)
                            return false;
                    } break;
                case 3:
                    {
                        if (!BOLibrary.Custom3Required && Order.Custom3 == string.Empty)
                            return false;
                    } break;
                case 4:
                    {
                        if (!BOLibrary.Custom4Required && Order.Custom4 == string.Empty)
                            return false;
                    } break;
                case 5:
                    {
                        if (!BOLibrary.Custom5Required && Order.Custom5 == string.Empty)
                            return false;

                    } break;
            }

            // With no CustomFields row the field is never treated as a unique ID; only the first
            // row is inspected.
            if (sysobject.TableValue.Rows.Count > 0)
                if (sysobject.TableValue.Rows[0]["Type"].ToString().ToLower().Contains("unique"))
                    return true;

            return false;
        }

        // Returns the custom field's name when it is required, or the uniqueness issue for unique ID fields
        public string CustomFieldsReturns(int x, string value)
        {
            // Without a CustomFields row for this number and department, nothing is reported.
            GenericCollection sysobject = new GenericCollection("CustomFields");
            sysobject.Criteria = "RefNo = " + x + " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID;
            sysobject.ReadCollection();

            if (sysobject.TableValue.Rows.Count == 0)
                return string.Empty;

            string name = sysobject.TableValue.Rows[0]["Name"].ToString();
            string type = sysobject.TableValue.Rows[0]["Type"].ToString().ToLower();

            // The uniqueness query always runs here, even for fields that are not unique IDs, and
            // its result is used only in the uniqueid branch.
            string ResultString = CheckForIDUniqueness(x, value);

            // Only a Type exactly equal to "uniqueid", ignoring case, reports uniqueness problems
            // as "  Name: message". Other types report the field name alone, meaning it was
            // required and left empty.
            if (type == "uniqueid")
                if (ResultString == string.Empty)
                    return string.Empty;
                else
                    return "  " + name + ": " + ResultString;
            else
                if (sysobject.Count == 0)
                    return string.Empty;
                else
                    return "  " + sysobject.TableValue.Rows[0]["Name"].ToString();
        }

        // Checks whether the value of custom column 'clmn' is used on no other ticket
        private string CheckForIDUniqueness(int clmn, string value)
        {
            // Trimming means " A1 " is checked as "A1", and a value of only spaces counts as
            // empty.
            string id = value.Trim();

            int recordID = 0;
            bool isAnUniqueValue = false;

            // Single quotes are doubled so that the value can sit inside a quoted SQL string
            // literal.
            string safeId = id.Replace("'", "''");

            // Looks for one non-deleted ticket, other than this one, whose CustomN matches the
            // value in lower-case or upper-case form. Example: for "Ab" in field 3, Custom3 is
            // compared with 'ab' and 'AB', and the current DepRunningNo is excluded.
            using (var result = Engine.ExtecuteSQLReturnDataset("SELECT TOP(1) DepRunningNo, Custom" + clmn + " FROM Orders WHERE (Custom" + clmn + " like '" + safeId.ToLower() + "' OR Custom" + clmn + " like '" + safeId.ToUpper() + "') AND DepRunningNo != '" + Order.DepRunningNo + "' AND RecordDeleted = 0"))
            {
                var table = result.Tables[0];
                if (table.Rows.Count > 0)
                {
                    // A null DepRunningNo leaves recordID at 0, so the message then names ticket
                    // 0.
                    if (!System.DBNull.Value.Equals(table.Rows[0]["DepRunningNo"]))
                        recordID = int.Parse(table.Rows[0]["DepRunningNo"].ToString());
                    isAnUniqueValue = false;
                }
                else
                    isAnUniqueValue = true;
            }

            // A duplicate is reported before an empty value. An empty field that another ticket
            // also left empty therefore comes back as "Not unique!" rather than "field left
            // empty!".
            if (!isAnUniqueValue)
                return "Not unique! Ticket: " + recordID;
            else if (id.Trim() == string.Empty)
                return "field left empty!";

            return string.Empty;
        }

        // Inspects Order line and adds to required list any issue
        private void CheckOrderLineStatus(OrderLine ol, int lineNo)
        {
            if (ol.Product.Name == string.Empty & BOLibrary.ProductRequired)
                m_RequiredList.Add("  Product  (Line " + lineNo + ")");

            // Description, product group and image are required only when both the product and the
            // order's seller are exportable.
            if (ol.Notes == string.Empty & BOLibrary.ProductDescRequired & ol.Product.Exportable & ol.Order.Supplier.Exportable)
                m_RequiredList.Add("  Product_Description  (Line " + lineNo + ")");

            // A humidity percent of exactly 0 counts as not entered.
            if (ol.HumidityPercent == 0 & BOLibrary.HumidityPercentRequired)
                m_RequiredList.Add("  Humidity Percent Required  (Line " + lineNo + ")");

            // Product group IDs 1 and 0 are both treated as no group chosen.
            if ((ol.Product.ProductGroup.ID == 1 || ol.Product.ProductGroup.ID == 0) & BOLibrary.ProductGroupRequired & ol.Product.Exportable & ol.Order.Supplier.Exportable)
                m_RequiredList.Add("  Product_Group  (Line " + lineNo + ")");

            if (ol.Media.Count == 0 & BOLibrary.ProductImageRequired & ol.Product.Exportable & ol.Order.Supplier.Exportable)
                m_RequiredList.Add("  Image_of_Product  (Line " + lineNo + ")");

            // With ChooseUnit on, the unit chosen on the line decides the branch; with it off, the
            // product's own settings decide.
            if (BOLibrary.ChooseUnit)
            {
                // A unit category above 0 means quantity entry, so a zero M3stk is reported.
                // Category 0 needs both weighings, each with a timestamp.
                if (ol.ChosenUnit.Category > 0)
                {
                    if (ol.M3stk == 0)
                        m_RequiredList.Add("  Quantity  (Line " + lineNo + ")");
                }
                else
                {
                    // A weighing whose timestamp is still DateTime.MinValue counts as not done, so
                    // both must be set.
                    if (ol.S1_Datetime == DateTime.MinValue || ol.S2_Datetime == DateTime.MinValue)
                        m_RequiredList.Add("  Two_Weights  (Line " + lineNo + ")");
                }
            }
            else
            {
                // Products with CalcFormulaId 104 or 204 need the order to contain at least one
                // line whose product category is Standard. Deleted lines are not skipped in this
                // scan.
                if (ol.Product.CalcFormulaId == 104 || ol.Product.CalcFormulaId == 204)
                {
                    bool HasDryOrder = false;
                    foreach (OrderLine order in ol.Order.Lines)
                        if (order.Product.Category == ProductCategory.Standard)
                        {
                            HasDryOrder = true;
                            break;
                        }

                    // This entry can be added once for each such line, since every qualifying line
                    // repeats the scan.
                    if (!HasDryOrder)
                        m_RequiredList.Add("  Non-percentage based product required.");
                }
                else if (ol.Product.Unit.Category > 0 | ol.Product.Unit2.Category > 0 || ol.Product.Category > 0)
                {
                    if (ol.M3stk == 0)
                        m_RequiredList.Add("  Quantity  (Line " + lineNo + ")");
                }
                else
                {
                    if (ol.S1_Datetime == DateTime.MinValue || ol.S2_Datetime == DateTime.MinValue)
                        m_RequiredList.Add("  Two_Weights  (Line " + lineNo + ")");
                }
            }

            // The gross check applies only when both product units have category 0, that is,
            // weight-based. It reports an error when the first weight is not strictly less than
            // the second.
            if (ol.S1_Weight >= ol.S2_Weight & BOLibrary.GrossLargerThanTare && (ol.Product.Unit.Category == 0 && ol.Product.Unit2.Category == 0))
                m_RequiredList.Add("  Gross Weight Error  (Line " + lineNo + ")");
        }
    }
}
