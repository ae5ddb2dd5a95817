/*
 * Runs one input step at a time for a terminal program. Each Do...Action method takes the text
 * entered for that step, checks it, and where a lookup is needed, queries records through a
 * GenericCollection criteria string. The result is stored on the shared m_Order or the current
 * m_OrderLine, so later steps and later weighings see what earlier steps set. Returning true lets
 * the step proceed; returning false keeps it, usually after a message and, for lookups, a 5000 ms
 * pause of the calling thread. SqlExceptions go back to the caller, CustomExceptions from
 * TerminalLibrary.Test are shown with the entered text, and any other exception is shown and
 * reported.
 */
using System;
using System.Linq;
using System.Timers;
using System.Threading;
using System.Data.SqlClient;
using System.Globalization;

using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;

namespace TelreTia.Devices
{
    public partial class TerminalController
    {
        /// <summary>
        /// Requires a non-empty numeric client group number and reads non-deleted ClientGroups with
        /// that RefNo. When neither data nor clients are shared between companies, the read is
        /// limited to the company of the order's department. The first row returned becomes the
        /// order's ClientGroup.
        /// </summary>
        private bool DoClientGroupAction(string clientGroupNumber)
        {
            try
            {
                // Test for number in clientGroupNumber
                TerminalLibrary.Test(clientGroupNumber.Length > 0, Properties.Resources.InvalidInput);
                TerminalLibrary.Test(EDLibrary.IsNumeric(clientGroupNumber), Properties.Resources.InvalidInput);

                // Shows a busy message that does not wait before the database read. The Gardiane
                // wording is used whenever the terminal has a Gardiane set, and the same choice
                // recurs in the other lookup steps.
                if (this.m_Terminal.Gardiane != null)
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                GenericCollection gcol = new GenericCollection("ClientGroups");
                gcol.Criteria = "RecordDeleted = 0 AND RefNo = " + clientGroupNumber;
                // The non-short-circuit | evaluates both flags, and the company filter is added
                // only when both are false. Example: with both sharing flags off and company ID 3,
                // the criteria ends with " AND CompanyID = 3".
                if (!(EDLibrary.ShareDataBetweenCompanies | EDLibrary.ShareClientsBetweenCompanies)) gcol.Criteria += " AND CompanyID = " + this.m_Order.Department.Company.ID;
                gcol.ReadCollection();
                // An empty result shows the not-exist message with the entered number and blocks
                // for five seconds. Returning false then keeps the operator on this step.
                if (gcol.Count == 0)
                {
                    this.OnShowMessage(Properties.Resources.TerminalMessage_ClientGroupNotExist1 + "\r\n" + Properties.Resources.TerminalMessage_ClientGroupNotExist2, true, clientGroupNumber);
                    Thread.Sleep(5000);
                    return false;
                }

                // No OrderBy is set, so if several groups share the RefNo, the row the read
                // returns first is taken.
                this.m_Order.ClientGroup = (ClientGroup)gcol[0];
                this.OnShowMessage(Properties.Resources.ClientGroup + " - " + this.m_Order.ClientGroup.RefNo + "\r\n" + this.m_Order.ClientGroup.Name);
            }
            catch (SqlException ex)
            {
                // Database errors are not turned into terminal messages here; they leave the step
                // for the caller to handle.
                throw ex;
            }
            catch (CustomException e)
            {
                // Validation failures raised by TerminalLibrary.Test land here, and the message is
                // repeated together with the text the operator typed.
                this.OnShowMessage(e.Message, true, clientGroupNumber);
                this.OnShowError(e);
                return false;
            }
            catch (Exception e)
            {
                // Unexpected errors are reported with the extra true argument to OnShowError,
                // which the CustomException branch does not pass.
                this.OnShowMessage(e.Message);
                this.OnShowError(e, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up a county by number in PostCodes and stores both the county number and the
        /// matching post code on the order.
        /// </summary>
        private bool DoCountyAction(string countyNumber)
        {
            try
            {
                // An empty entry is accepted when the order already has a CountyNo, for example
                // one copied from the project's post code by DoProjectAction. A null entry with no
                // CountyNo fails at .Length and ends in the general Exception branch.
                if (String.IsNullOrEmpty(countyNumber) && !String.IsNullOrEmpty(this.m_Order.CountyNo)) return true;

                TerminalLibrary.Test(countyNumber.Length > 0, Properties.Resources.InvalidInput);
                TerminalLibrary.Test(EDLibrary.IsNumeric(countyNumber), Properties.Resources.InvalidInput);

                if (this.m_Terminal.Gardiane != null)
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                // Get Data From Database
                GenericCollection gcol = new GenericCollection("PostCodes");
                // The criteria is appended with += on a new collection. Unlike the other lookups,
                // it adds no RecordDeleted or company filter.
                gcol.Criteria += "CountyNo = " + countyNumber;
                // One row is enough, because any post code carrying the county number supplies the
                // county fields.
                gcol.TopCount = 1;
                gcol.ReadCollection();
                if (gcol.Count == 0)
                {
                    this.OnShowMessage(Properties.Resources.TerminalMessage_CountyNotExist1 + "\r\n" + Properties.Resources.TerminalMessage_CountyNotExist2, true, countyNumber);
                    Thread.Sleep(5000);
                    return false;
                }

                PostCode pc = gcol[0] as PostCode;
                this.OnShowMessage(Properties.Resources.County + " - " + pc.Code + "\r\n" + pc.CountyName);
                // CountyNo is stored as text converted from the post code's number. PostCode keeps
                // the whole record for later use.
                this.m_Order.CountyNo = pc.CountyNo.ToString();
                this.m_Order.PostCode = pc;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (CustomException e)
            {
                this.OnShowMessage(e.Message, true, countyNumber);
                this.OnShowError(e);
                return false;
            }
            catch (Exception e)
            {
                this.OnShowMessage(e.Message);
                this.OnShowError(e, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds a project by RefNo or by part of its name and sets it on the order. It can also
        /// take the client from the project, or hand back a list of matches for selection.
        /// </summary>
        private bool DoProjectAction(string locationNumber)
        {
            try
            {
                TerminalLibrary.Test(locationNumber.Length > 0, Properties.Resources.InvalidInput);

                if (this.m_Terminal.Gardiane != null)
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                GenericCollection gcol = new GenericCollection("Projects");
                // The search is limited to the order's client when the program has a Client step
                // or the client already exists. The exception is SearchProjectFirst with a new
                // client, where every non-deleted project is searched. Example: Client step
                // present, new client, SearchProjectFirst off gives "RecordDeleted = 0 AND
                // ClientID = " plus the new client's ID.
                if (this.m_TerminalProgram.Contains(TerminalProgramSteps.Client) || !this.m_Order.Client.IsNew)
                {
                    gcol.Criteria = "RecordDeleted = 0" +
                        (this.m_TerminalProgram.SearchProjectFirst && this.m_Order.Client.IsNew ? "" : " AND ClientID = " + this.m_Order.Client.ID);
                }
                else
                    gcol.Criteria = "RecordDeleted = 0";

                // int.Parse works only as a test here. Text that parses is matched on RefNo;
                // anything else, including digit strings too large for int, falls through to a
                // name substring match. Example: "42" gives RefNo = 42, while "O'Neil" gives Name
                // like '%O''Neil%'.
                try
                {
                    int.Parse(locationNumber);
                    gcol.Criteria += " AND RefNo = " + locationNumber;
                }
                catch
                {
                    gcol.Criteria += " AND Name like '%" + locationNumber.Replace("'", "''") + "%'";
                }
                gcol.ReadCollection();
                if (gcol.Count == 0)
                {
                    this.OnShowMessage(EDLibrary.GetAlternateTextFromExternalResources("TerminalMessage_ProjectNotExist1", Properties.Resources.TerminalMessage_ProjectNotExist1) + "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("TerminalMessage_ProjectNotExist2", Properties.Resources.TerminalMessage_ProjectNotExist2), true, locationNumber);
                    Thread.Sleep(5000);
                    return false;
                }
                // Under SearchProjectFirst, several matches are kept in m_ProjectsColl and the
                // step succeeds without setting m_Order.Project.
                if (gcol.Count > 1 && this.m_TerminalProgram.SearchProjectFirst)
                {
                    this.m_ProjectsColl = gcol;
                    return true;
                }
                // Unless isF1F2Aquired is set, the stored search list and index are cleared. With
                // the list null, the " << >> " marker further down is not shown.
                if (!isF1F2Aquired)
                {
                    this.m_ProjectsSearchColl = null;
                    this.m_ProjectsSearchIndex = -1;
                }
                Project project = gcol[0] as Project;
                // The first match must be valid on both the order's department and the current
                // card; otherwise a prohibited message is shown and the step stays.
                if (!project.IsValidOnDepartment(this.m_Order.Department) || !project.IsValidOnCard(this.m_Card))
                {
                    this.OnShowMessage(Properties.Resources.Project + "\r\n" + Properties.Resources.StepMessage_ClientProhibited2, true, locationNumber);
                    Thread.Sleep(5000);
                    return false;
                }

                this.m_Order.Project = (Project)gcol[0];
                // With a County step in the program, a project that has a stored post code fills
                // CountyNo and PostCode. DoCountyAction can then accept an empty entry.
                if (m_TerminalProgram.Contains(TerminalProgramSteps.County) && !this.m_Order.Project.PostCode.IsNew)
                {
                    this.m_Order.CountyNo = this.m_Order.Project.PostCode.CountyNo.ToString();
                    this.m_Order.PostCode = this.m_Order.Project.PostCode;
                }

                // When the project is searched first, the order's client is taken from the project
                // and both are shown together.
                if (this.m_TerminalProgram.SearchProjectFirst)
                {
                    this.m_Order.Client = this.m_Order.Project.Client;
                    this.m_Order.Client.ClientGroup = this.m_Order.Client.ClientGroup;
                    this.OnShowMessage(this.m_Order.Project.RefNo + " - " + this.m_Order.Project.Name + "\r\n" +
                        this.m_Order.Client.RefNo + " - " + this.m_Order.Client.Name);
                }
                else
                {
                    // The marker appears only when the kept search list holds more than one
                    // project.
                    string itemsSearch = this.m_ProjectsSearchColl != null && this.m_ProjectsSearchColl.Count > 1 ? " << >> " : String.Empty;
                    this.OnShowMessage(EDLibrary.GetAlternateTextFromExternalResources("Project", Properties.Resources.Project) + " - " + this.m_Order.Project.RefNo + itemsSearch + "\r\n" + this.m_Order.Project.Name);
                }
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (CustomException e)
            {
                this.OnShowMessage(e.Message, true, locationNumber);
                this.OnShowError(e);
                return false;
            }
            catch (Exception e)
            {
                this.OnShowMessage(e.Message);
                this.OnShowError(e, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works like DoProjectAction but sets SupplierProject. When the supplier exists, it
        /// filters on ProjectSupplierID; it applies no department or card validity check and no
        /// multi-match handling.
        /// </summary>
        private bool DoSupplierProjectAction(string locationNumber)
        {
            try
            {
                TerminalLibrary.Test(locationNumber.Length > 0, Properties.Resources.InvalidInput);

                if (this.m_Terminal.Gardiane != null)
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                GenericCollection gcol = new GenericCollection("Projects");
                gcol.Criteria = "RecordDeleted = 0 " +
                    (this.m_Order.Supplier.IsNew ? String.Empty : " AND ProjectSupplierID = " + this.m_Order.Supplier.ID);

                // The same parse test applies: an integer entry matches RefNo, and any other text
                // becomes a name substring match with single quotes doubled.
                try
                {
                    int.Parse(locationNumber);
                    gcol.Criteria += " AND RefNo = " + locationNumber;
                }
                catch
                {
                    gcol.Criteria += " AND Name like '%" + locationNumber.Replace("'", "''") + "%'";
                }
                gcol.ReadCollection();
                if (gcol.Count == 0)
                {
                    this.OnShowMessage(EDLibrary.GetAlternateTextFromExternalResources("TerminalMessage_ProjectNotExist1", Properties.Resources.TerminalMessage_ProjectNotExist1) + "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("TerminalMessage_ProjectNotExist2", Properties.Resources.TerminalMessage_ProjectNotExist2), true, locationNumber);
                    Thread.Sleep(5000);
                    return false;
                }

                // The first row returned becomes the order's SupplierProject.
                this.m_Order.SupplierProject = (Project)gcol[0];
                this.OnShowMessage(EDLibrary.GetAlternateTextFromExternalResources("Project", Properties.Resources.Project) + " - " + this.m_Order.SupplierProject.RefNo + "\r\n" + this.m_Order.SupplierProject.Name);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (CustomException e)
            {
                this.OnShowMessage(e.Message, true, locationNumber);
                this.OnShowError(e);
                return false;
            }
            catch (Exception e)
            {
                this.OnShowMessage(e.Message);
                this.OnShowError(e, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the entered text unchanged as the order's Notes; an empty entry is accepted.
        /// </summary>
        private bool DoNotesAction(string notes)
        {
            try
            {
                this.m_Order.Notes = notes;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                this.OnShowError(e, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes Notes2, which DoPublicHaulierAction also writes, so whichever of those steps runs
        /// later decides the value.
        /// </summary>
        private bool DoNotes2Action(string notes)
        {
            try
            {
                this.m_Order.Notes2 = notes;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                this.OnShowError(e, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves a product by number or code and puts it on the current order line. In batch
        /// programs it also finds a storage holding the product.
        /// </summary>
        private bool DoProductAction(string productNumber)
        {
            try
            {
                // The step is skipped with success when all three parts hold. First, the card does
                // not require approval of an already set product. Second, either the line already
                // has a product, or the entry is empty on a new line with S1_Weight zero and no
                // usable fast tara. Third, the program has neither a BatchOrder nor a
                // WeighingOneStep step. Example: an empty entry on a new line, a vehicle with no
                // weights and no batch step returns true with no product.
                if (!(this.m_Card.ProductApproval && !this.m_OrderLine.Product.IsNew) &&
                    (productNumber.Length == 0 &&
                    this.m_OrderLine.S1_Weight == Decimal.Zero &&
                    this.m_OrderLine.IsNew &&
                    (this.m_Order.Vehicle.VehicleWeights.Count == 0 ||
                        !this.m_Order.Vehicle.UseFastTaraOnDepartment(this.m_Order.Department.ID)) ||
                    !this.m_OrderLine.Product.IsNew) && !m_TerminalProgram.Contains(TerminalProgramSteps.BatchOrder) && !m_TerminalProgram.Contains(TerminalProgramSteps.WeighingOneStep))
                    return true;

                // An empty entry keeps the product already on the line.
                if (String.IsNullOrEmpty(productNumber) && !this.m_OrderLine.Product.IsNew) 
                    return true;

                TerminalLibrary.Test(productNumber.Length > 0, Properties.Resources.InvalidInput);
                TerminalLibrary.Test(EDLibrary.IsNumeric(productNumber), Properties.Resources.InvalidInput);

                if (this.m_Terminal.Gardiane != null)
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    this.OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                GenericCollection gcol = new GenericCollection("Products");
                       
                // Products whose type has Flag1 = 1 are excluded. The entry may match either the
                // numeric RefNo or the text Code.
                gcol.Criteria = "RecordDeleted = 0 AND ProductTypeID NOT IN (SELECT ID FROM ProductTypes WHERE Flag1 = 1)" +
                                " AND (RefNo = " + productNumber;
                gcol.Criteria += " OR Code = '" + productNumber + "')";
                if (!(EDLibrary.ShareDataBetweenCompanies | EDLibrary.ShareProductsBetweenCompanies)) gcol.Criteria += " AND CompanyID = " + this.m_Order.Department.Company.ID;
                // Descending Code order decides which match is first. Example: if product A has
                // RefNo 12 and an empty Code, and product B has Code "12", B sorts first and is
                // chosen.
                gcol.OrderBy = "Code DESC";
                gcol.ReadCollection();
                if (gcol.Count == 0)
                {
                    this.OnShowMessage(Properties.Resources.TerminalMessage_ProductNotExist1 + "\r\n" +
                        Properties.Resources.TerminalMessage_ProductNotExist2, true, productNumber);
                    Thread.Sleep(5000);
                    return false;
                }
                else if (!((Product)gcol[0]).IsValidOnDepartment(this.m_Order.Department) ||
                    !((Product)gcol[0]).IsValidOnDate(DateTime.Now) || !((Product)gcol[0]).IsValidOnCard(this.m_Card))
                {
                    this.OnShowMessage(Properties.Resources.StepMessage_ProductProhibited1 + "\r\n" +
                        Properties.Resources.StepMessage_ProductProhibited2, true, productNumber);
                    Thread.Sleep(5000);
                    return false;
                }
                else if ((this.m_Terminal.Batcher.Guid != Guid.Empty || this.m_Terminal.BatchController.Guid != Guid.Empty) && m_TerminalProgram.Contains(TerminalProgramSteps.BatchOrder))
                {
                    // Product included on order and storage has a selected product
                    // Get Data From Database
                    GenericCollection gcol2 = new GenericCollection("Storages");
                    gcol2.Criteria = "RecordDeleted = 0 AND ProductID = " + ((Product)gcol[0]).ID;
                    // The storage read is limited to the company unless the app setting
                    // ShareStoragesBetweenCompanies returns "1".
                    if (DBAccess.GetAppSetting("ShareStoragesBetweenCompanies", 1, null, null, null).Value != "1") gcol2.Criteria += " AND CompanyID = " + this.m_Order.Department.Company.ID;
                    gcol2.ReadCollection();
                    // A product with no storage blocks the step only when the program has no
                    // Weighing step. With weighing, the step continues without a storage.
                    if (gcol2.Count == 0)
                    {
                        if (!this.m_TerminalProgram.Contains(TerminalProgramSteps.Weighing))
                        {
                            this.OnShowMessage("Product not available!", true, productNumber);
                            Thread.Sleep(5000);
                            return false;
                        }
                    }
                    else
                    {
                        // The first storage found is kept both on the controller and on the order.
                        m_Storage = gcol2[0] as Storage;
                        m_Order.Storage = m_Storage;
                    }
                }

                this.CheckProductStorageIn((Product)gcol[0]);

                this.m_OrderLine.Product = (Product)gcol[0];
                // The product confirmation is shown in every mode except credit-card mode. In
                // credit-card mode it appears only while Custom1 is empty and the card has free
                // weighing disabled.
                if (!(this.m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard) || 
                    (this.m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard && String.IsNullOrEmpty(this.m_Order.Custom1) && !this.m_Card.FreeWeighingEnabled))
                    this.OnShowMessage(Properties.Resources.Product + " - " + this.m_OrderLine.Product.RefNo +
                        (!String.IsNullOrEmpty(this.m_OrderLine.Product.Code) ? " (" + this.m_OrderLine.Product.Code + ")" : String.Empty) +
                        "\r\n" + this.m_OrderLine.Product.Name);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (CustomException e)
            {
                this.OnShowMessage(e.Message, true, productNumber);
                this.OnShowError(e);
                return false;
            }
            catch (Exception e)
            {
                this.OnShowMessage(e.Message);
                this.OnShowError(e, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records a weight on the current line: S1 for a new line, or S2 for a fast-tara line or
        /// an existing line. It also computes the supply deviation and rejects orders over the
        /// configured maximum.
        /// </summary>
        private bool DoWeighingAction(string weight)
        {
            try
            {
                // A missing scale raises a CustomException, so the message goes through that catch
                // together with the entered weight.
                if (this.m_Terminal.Scale == null)
                {
                    throw new CustomException(Properties.Resources.ScaleIsMissing + "\r\n" + Properties.Resources.OrNotConfigured, String.Empty);
                }

                // Live weight display and the timer are stopped and elapsed is reset before any
                // weight is taken.
                this.m_Terminal.ShowWeightOnTerminalDisplay = false;
                this.tmr.Enabled = false;
                elapsed = 0;
                try
                {
                    // On a terminal whose name contains "(M)" with the scale reading 0, the typed
                    // weight is used. It is parsed with invariant culture and scaled by the
                    // display factor over BaseFactor, and an empty entry counts as 0. Example:
                    // "1.5" with factor 1000 and BaseFactor 1 gives 1500.
                    if (this.m_Terminal.Name.Contains("(M)") && this.m_Terminal.Scale.Weight == 0)
                    {
                        if (String.IsNullOrEmpty(weight)) weight = "0";
                        m_AcquiredWt = Decimal.Parse(weight, CultureInfo.InvariantCulture.NumberFormat) * this.m_DisplayUnitConversionFactor / this.m_DefaultUnit.BaseFactor;
                    }
                }
                catch (Exception)
                {
                    // Unparsable input restarts the step and returns false. The finally block
                    // still turns the weight display back on.
                    this.m_TerminalProgram.RestartStep();
                    return false;
                }
                finally
                {
                    this.m_Terminal.ShowWeightOnTerminalDisplay = true;
                }

                // A nonzero m_AcquiredWt is used instead of a fresh scale reading, and
                // m_AcquisitionDate then serves as its time.
                if (this.m_OrderLine.IsNew)
                {
                    if (m_AcquiredWt != 0)
                        m_Order.S1_Datetime = m_AcquisitionDate;
                    else
                        m_Order.S1_Datetime = DateTime.Now;

                    // The new line is weighed into S2 in two cases. One is fast tara on the
                    // department with an existing vehicle weight and S1_Weight or M3stk already
                    // above zero. The other is an "(M)" terminal whose program has a Tara step.
                    if (this.m_Order.Vehicle.UseFastTaraOnDepartment(this.m_Order.Department.ID) &&
                        !this.m_Order.VehicleWeight.IsNew && (this.m_OrderLine.S1_Weight > Decimal.Zero || this.m_OrderLine.M3stk > 0) ||
                        ((m_Terminal.Name.Contains("(M)") && m_TerminalProgram.Contains(TerminalProgramSteps.Tara))))
                    {
                        if (m_AcquiredWt != 0)
                            m_Order.S1_Datetime = m_AcquisitionDate;
                        else
                            m_Order.S1_Datetime = DateTime.Now;

                        // During WeighingTrailer the reading is added to the existing S2; other
                        // steps replace it. Example: S2 of 10000 and a trailer reading of 8000
                        // give 18000.
                        this.m_OrderLine.S2_Weight = (this.m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingTrailer ? this.m_OrderLine.S2_Weight : Decimal.Zero) +
                            (m_AcquiredWt != 0 ? m_AcquiredWt : this.AquireWeightInDefaultMU());
                        this.m_OrderLine.S2_Datetime = m_AcquiredWt != 0 ? m_AcquisitionDate : DateTime.Now;
                        // With split weighing on an active card, the formatted weight is kept and
                        // the order stays open. Otherwise the order is marked Finished. Example
                        // format: 18000 becomes "18,000.00".
                        if (this.m_Terminal.SplitWeighing && m_Card.Active) this.m_OrderLine.S2_Splits = this.m_OrderLine.S2_Weight.ToString("###,##0.00", CultureInfo.InvariantCulture.NumberFormat);
                        else
                            this.m_Order.Status = OrderStatuses.Finished;
                        if (this.m_Order.Lines.Count == 2 && !string.IsNullOrEmpty(this.m_Order.Lines.GetLineByNumber(1).S2_Splits))
                        {
                            this.m_OrderLine.S1_Weight -= this.m_Order.Lines.GetLineByNumber(1).S1_Weight;
                            this.m_OrderLine.S2_Weight -= this.m_Order.Lines.GetLineByNumber(1).S2_Weight;
                        }

                    }
                    else
                    {
                        // For a scale whose device class is named valvitec, the first weight is
                        // forced to 0 and no reading is taken here.
                        if (this.m_Terminal.Scale.DeviceClass.Name.ToLower() == "valvitec") 
                            this.m_OrderLine.S1_Weight=0;
                        else
                        {
                            // The same trailer rule applies to S1: WeighingTrailer adds to the
                            // existing S1, and any other step replaces it.
                            this.m_OrderLine.S1_Weight = (this.m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingTrailer ? this.m_OrderLine.S1_Weight : Decimal.Zero) +
                                (m_AcquiredWt != 0 ? m_AcquiredWt : this.AquireWeightInDefaultMU());
                            if (!this.m_TerminalProgram.Contains(TerminalProgramSteps.Shipment))
                            {
                                if (this.m_Terminal.SplitWeighing && m_Card.Active) this.m_OrderLine.S1_Splits = this.m_OrderLine.S1_Weight.ToString("###,##0.00", CultureInfo.InvariantCulture.NumberFormat);
                                if (this.m_Order.Lines.Count == 2 && !string.IsNullOrEmpty(this.m_Order.Lines.GetLineByNumber(1).S1_Splits)) this.m_OrderLine.S1_Weight -= this.m_Order.Lines.GetLineByNumber(1).S1_Weight;
                            }
                        }
                    }
                }
                else
                {
                    // In credit-card mode an S2 already above zero is kept, and no new weight is
                    // taken.
                    if (this.m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard && m_OrderLine.S2_Weight > Decimal.Zero)
                    {
                    }
                    else
                    {
                        if (m_AcquiredWt != 0)
                        {
                            this.m_OrderLine.S2_Weight = (this.m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingTrailer ? this.m_OrderLine.S2_Weight : Decimal.Zero) +
                                m_AcquiredWt;
                            this.m_Order.S2_Datetime = this.m_AcquisitionDate;
                        }
                        else
                        {
                            this.m_OrderLine.S2_Weight = (this.m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingTrailer ? this.m_OrderLine.S2_Weight : Decimal.Zero) +
                                this.AquireWeightInDefaultMU();
                            this.m_Order.S2_Datetime = DateTime.Now;
                        }
                    }

                    if (!this.m_TerminalProgram.Contains(TerminalProgramSteps.Shipment))
                    {
                        if (this.m_Terminal.SplitWeighing && m_Card.Active)
                            this.m_OrderLine.S2_Splits = this.m_OrderLine.S2_Weight.ToString("###,##0.00", CultureInfo.InvariantCulture.NumberFormat);
                        if (this.m_OrderLine.WheighingNo == 2 && !string.IsNullOrEmpty(this.m_Order.Lines.GetLineByNumber(1).S2_Splits))
                            this.m_OrderLine.S2_Weight -= this.m_Order.Lines.GetLineByNumber(1).S2_Weight;
                    }
                }

                // Deviation is the gap between supplied and net weight, after adjustment, as a
                // percentage of SupplyWeight. Example: supply 10000, S1 25000, S2 15500,
                // adjustment 0 gives a net of 9500 and |10000 − 9500| × 100 / 10000 = 5.00.
                if (this.m_Order.Status == OrderStatuses.Finished &&
                    this.m_OrderLine.SupplyWeight > Decimal.Zero)
                    this.m_OrderLine.Deviation = Math.Round(Math.Abs(this.m_OrderLine.SupplyWeight - Math.Abs(this.m_OrderLine.S1_Weight - this.m_OrderLine.S2_Weight) - this.m_OrderLine.AdjustmentWeight) * 100 / this.m_OrderLine.SupplyWeight, 2);


                // MaxWeightAllowed defaults to 0, which disables the check. Otherwise it is scaled
                // into the same unit as the stored weights.
                var max = (Convert.ToDecimal(DBAccess.GetAppSetting("MaxWeightAllowed", 0, null, BOLibrary.CurrentDepartment, null).Value)) * m_DisplayUnitConversionFactor / this.m_DefaultUnit.BaseFactor;
                // The check runs only after both weights are positive, and compares the gross
                // total of every line on the order against the limit.
                if ((max > 0) && (m_OrderLine.S1_Weight > 0) && (m_OrderLine.S2_Weight > 0) && (this.m_Order.Lines.TotalBrut() > max))
                {
                    // Converts the total back into the display unit for the note and the message,
                    // reversing the factor used for the limit.
                    var mw = (this.m_Order.Lines.TotalBrut() / this.m_DisplayUnitConversionFactor) * this.m_DefaultUnit.BaseFactor;
                    this.m_OrderLine.Notes2 += Properties.Resources.Overloaded + "\t" +
                        DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "\t" +
                        mw.ToString(this.m_DisplayScaleFormat) + " " + this.m_Terminal.Scale.MeasurementUnit.ToString() + "\r\n";
                    // The overload is undone: S2 is set to the MinValue markers and the order is
                    // reopened and written. After the message and a pause, the controller is reset
                    // and the step fails.
                    this.m_OrderLine.S2_Weight = Decimal.MinValue;
                    this.m_OrderLine.S2_Datetime = DateTime.MinValue;
                    this.m_Order.Status = OrderStatuses.Open;
                    this.m_Order.Write();
                    this.OnShowMessage(Properties.Resources.MaxWeightExceeded + "\r\n (" + mw.ToString(this.m_DisplayScaleFormat) + " " + this.m_Terminal.Scale.MeasurementUnit.ToString() + ")");
                    Thread.Sleep(5000);
                    this.Reset();

                    return false;
                }


            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (CustomException e)
            {
                this.OnShowMessage(e.Message, true, weight);
                this.OnShowError(e);
                return false;
            }
            catch (Exception e)
            {
                this.OnShowMessage(e.Message);
                this.OnShowError(e, true);
                return false;
            }

            // Only the success path clears the acquired weight and the terminal's weight; the
            // catch branches return before reaching it.
            m_AcquiredWt = 0;
            this.m_Terminal.WeightClear();

            return true;
        }

        /// <summary>
        /// A blank or whitespace-only haulier leaves the order unchanged. A null value fails at
        /// Trim outside the try block and leaves the method.
        /// </summary>
        private bool DoPublicHaulierAction(string haulier)
        {
            if (haulier.Trim() == String.Empty)
                return true;

            try
            {
                // Overwrites any Notes2 entered by DoNotes2Action.
                this.m_Order.Notes2 = haulier;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                this.OnShowError(e, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the entered trailer text in OrderTxt unchanged; an empty entry is accepted.
        /// </summary>
        private bool DoPublicTrailerAction(string trailer)
        {
            try
            {
                this.m_Order.OrderTxt = trailer;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                this.OnShowError(e, true);
                return false;
            }
            return true;
        }
    }
}
