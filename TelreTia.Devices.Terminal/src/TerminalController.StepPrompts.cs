/*
 * Prepares the terminal prompt for the step the terminal program is on, and moves past steps whose
 * answer is already known from the order, the card, the terminal settings or a database lookup.
 * OnShowMessage starts from the step's default message, then runs a fixed series of checks on
 * CurrentStep. Many checks call NextStep and return at once; some advance without returning, so
 * later checks see the new step. Several steps also act on their own: they take weights, start
 * card payments, pick storages or send data to the hardware communicator. When no check returns
 * early, the built message is raised through the ShowMessage event and written to the terminal
 * display, using shared controller state such as m_Order, m_OrderLine, m_Card, m_Message and
 * m_AcquiredWt.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.Payments;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Localization;
using TelreTia.Common.UIControls;
using TelreTia.Devices.Common;
using TelreTia.Devices.Properties;
using TelreTia.Devices.PreciaMolen;

namespace TelreTia.Devices
{
    /// <summary>
    ///   Weighing program
    /// </summary>
    public partial class TerminalController
    {
        #region Private Members

        /// <summary>
        /// Builds m_Message for the current step or skips the step. Each check reads CurrentStep
        /// again, so a check that calls NextStep without returning lets the checks after it act on
        /// whatever step follows, within the same call. A SqlException falls back to showing the
        /// message built so far, and any other exception goes to OnShowError.
        /// </summary>
        protected void OnShowMessage()
        {
            try
            {
                // Resources strings used below are looked up with the current thread's UI culture,
                // so the culture is set before any message text is built.
                Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                // This is the default prompt for the step; later branches overwrite it or append
                // to it.
                m_Message = m_TerminalProgram.StepMessage();
                // Passes true only on the Notes step and false on every other step.
                m_Terminal.EnableAlphanumericKeyboardMode(m_TerminalProgram.CurrentStep ==
                                                          TerminalProgramSteps.Notes);
                // Because && binds tighter than ||, this reads as (one-step weighing on a terminal
                // whose name lacks "(M)") or the Weighing step.
                m_Terminal.SetKeboardMode(m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingOneStep &&
                                          !m_Terminal.Name.Contains("(M)") ||
                                          m_TerminalProgram.CurrentStep == TerminalProgramSteps.Weighing);
                // With a bank terminal attached, one-step weighing delays enabling Enter; the
                // value passed is 2 under a debugger and 15 otherwise.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingOneStep && m_Terminal.BankTerminal != null)
                    m_Terminal.SetEnterEnableDelayed(Debugger.IsAttached ? 2 : 15);

                #region [Always Automatic Steps]

                // Zone/km entry is not asked once the order already has an existing project.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ZoneKm && m_Order != null &&
                    !m_Order.Project.IsNew)
                {
                    m_TerminalProgram.NextStep();
                    return;
                }

                // For this remote order type the vehicle step is skipped whenever an order exists.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Vehicle && m_Order != null
                    && m_RemoteOrder is RemoteOrderPKLWS)
                {
                    m_TerminalProgram.NextStep();
                    return;
                }

                // A program that also has a PublicVehicle step never asks for the vehicle at this
                // step.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Vehicle &&
                    m_TerminalProgram.Contains(TerminalProgramSteps.PublicVehicle))
                {
                    m_TerminalProgram.NextStep();
                    return;
                }

                // An order with a known department skips the department step, but only in programs
                // of more than two steps; with two or fewer steps the prompt is still shown.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Department && m_Order != null &&
                    !m_Order.Department.IsNew && m_TerminalProgram.Count > 2)
                {
                    m_TerminalProgram.NextStep();
                    return;
                }

                // A new department is resolved automatically. The step is skipped only when
                // identification and DoDepartmentAction with the department's RefNo both succeed;
                // otherwise the prompt stays.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Department && m_Order != null &&
                    m_Order.Department.IsNew)
                {
                    // try to identify the current department
                    if (IdentifyCurrentDepartment())
                    {
                        if (DoDepartmentAction(m_Order.Department.RefNo.ToString()))
                        {
                            m_TerminalProgram.NextStep();
                            return;
                        }
                    }
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ProjectType && m_Order != null)
                {
                    // Since A || (!A && B) equals A || B, the step is skipped for non-Recipient
                    // departments when the external order has line comments or the card does not
                    // require project type approval. Recipient departments always see the prompt.
                    if (m_Order.Department.BusinessType != BusinessTypes.Recipient &&
                        (!string.IsNullOrEmpty(m_Order.ExternalOrder.LineComments) ||
                         (string.IsNullOrEmpty(m_Order.ExternalOrder.LineComments) && !m_Card.ProjectTypeApproval)))
                    {
                        m_TerminalProgram.NextStep();
                        return;
                    }
                }

                #endregion

                #region [Skip Mandatory Steps]

                #region [Order] & [Project]

                // The order-based skips in this block run only when an order object exists.
                if (m_Order != null)
                {
                    // An external order text on the card replaces manual order entry. The method
                    // returns either way: on success it moves to the next step, on failure the
                    // step restarts.
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Order && m_Card != null &&
                        !string.IsNullOrEmpty(m_Card.ExternalOrderTXT))
                    {
                        if (DoOrderAction(m_Card.ExternalOrderTXT))
                        {
                            m_TerminalProgram.NextStep();
                            return;
                        }

                        m_TerminalProgram.RestartStep(); // order not found, restart order entering
                        return;
                    }

                    // A known client skips the step. The client's group is copied to the order
                    // first, so the group is set even though the client prompt never ran.
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Client && !m_Order.Client.IsNew)
                    {
                        m_Order.ClientGroup = m_Order.Client.ClientGroup;
                        m_TerminalProgram.NextStep();
                        return;
                    }

                    // An order that already has a project skips the project prompt.
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Project && !m_Order.Project.IsNew)
                    {
                        m_TerminalProgram.NextStep();
                        return;
                    }

                    // An order that already has a supplier project skips the supplier project
                    // prompt.
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.SupplierProject &&
                        !m_Order.SupplierProject.IsNew)
                    {
                        m_TerminalProgram.NextStep();
                        return;
                    }

                    // County is taken from several sources in turn. For an order without an
                    // external order, each source found sets CountyNo and PostCode and skips the
                    // step unless the card requires county approval. With approval required the
                    // checks go on, so a later source overwrites an earlier one. Example: card
                    // postcode and project postcode both set, approval required; the project's
                    // postcode ends up on the order and the prompt is shown.
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.County)
                    {
                        if (m_Order.ExternalOrder.IsNew)
                        {
                            // The card's own postcode is tried first.
                            if (!m_Card.PostCode.IsNew)
                            {
                                m_Order.CountyNo = m_Card.PostCode.CountyNo.ToString();
                                m_Order.PostCode = m_Card.PostCode;
                                if (!m_Card.CountyApproval)
                                {
                                    m_TerminalProgram.NextStep();
                                    return;
                                }
                            }

                            // The project's postcode is tried next; the client branch below runs
                            // only when the project has no postcode.
                            if (!m_Order.Project.PostCode.IsNew)
                            {
                                m_Order.CountyNo = m_Order.Project.PostCode.CountyNo.ToString();
                                m_Order.PostCode = m_Order.Project.PostCode;
                                if (!m_Card.CountyApproval)
                                {
                                    m_TerminalProgram.NextStep();
                                    return;
                                }
                            }
                            else if (!m_Order.Client.IsNew)
                            {
                                // Reads the client's projects that have a postcode, to see whether
                                // one of them settles the county.
                                GenericCollection clientProjects = new GenericCollection("Projects");
                                clientProjects.Criteria = "ClientID = " + m_Order.Client.ID;
                                clientProjects.Criteria += " AND not PostCodeID is null";
                                clientProjects.ReadCollection();
                                // Exactly one such project supplies the county. Zero or several
                                // fall back to the client's own postcode; for example, a client
                                // with two projects that have postcodes uses the client postcode.
                                if (clientProjects.Count == 1)
                                {
                                    m_Order.CountyNo = ((Project) clientProjects[0]).PostCode.CountyNo.ToString();
                                    m_Order.PostCode = ((Project) clientProjects[0]).PostCode;
                                    if (!m_Card.CountyApproval)
                                    {
                                        m_TerminalProgram.NextStep();
                                        return;
                                    }
                                }
                                else
                                {
                                    if (!m_Order.Client.PostCode.IsNew)
                                    {
                                        m_Order.CountyNo = m_Order.Client.PostCode.CountyNo.ToString();
                                        m_Order.PostCode = m_Order.Client.PostCode;
                                        if (!m_Card.CountyApproval)
                                        {
                                            m_TerminalProgram.NextStep();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With an external order the step is skipped when line comments exist,
                            // or when they are empty and no county approval is needed. The prompt
                            // is shown only for empty comments with approval required.
                            if (string.IsNullOrEmpty(m_Order.ExternalOrder.LineComments) && !m_Card.CountyApproval)
                            {
                                m_TerminalProgram.NextStep();
                                return;
                            }

                            if (!string.IsNullOrEmpty(m_Order.ExternalOrder.LineComments))
                            {
                                m_TerminalProgram.NextStep();
                                return;
                            }
                        }
                    }
                    // PostCode/County message update
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.County)
                        m_Message = m_TerminalProgram.StepMessage();

                    // A product already on the order line skips the product step when the card
                    // needs no product approval or the order is still new.
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Product && m_OrderLine != null &&
                        !m_OrderLine.Product.IsNew && (!m_Card.ProductApproval || m_Order.IsNew))
                    {
                        m_TerminalProgram.NextStep();
                        return;
                    }
                }

                #endregion

                // In project-first programs the client step is skipped once both client and
                // project are known. There is no return, so the project check below reads the new
                // step, but that check requires SearchProjectFirst to be false.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Client && m_TerminalProgram.SearchProjectFirst)
                    if (!m_Order.Client.IsNew && !m_Order.Project.IsNew) m_TerminalProgram.NextStep();

                // In client-first programs the project is picked from the client's undeleted
                // projects, leaving out any that the order's department restricts.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Project &&
                    (m_TerminalProgram.Contains(TerminalProgramSteps.Client) ||
                     m_TerminalProgram.Contains(TerminalProgramSteps.Order) ||
                     !m_Order.Client.IsNew) && !m_TerminalProgram.SearchProjectFirst)
                {
                    var projects = new GenericCollection("Projects");
                    projects.Criteria = "RecordDeleted = 0 AND ClientID = " + m_Order.Client.ID;
                    projects.Criteria = projects.Criteria +
                                        " AND ID NOT IN (SELECT ProjectID FROM DepartmentProjectRestrictions WHERE RecordDeleted = 0 AND DepartmentId = " +
                                        m_Order.Department.ID + ")";
                    // Two rows are enough to tell none, one and many apart, so the query stops at
                    // two.
                    projects.TopCount = 2;
                    projects.ReadCollection();
                    // No project skips the step. Exactly one is set on the order and the step is
                    // skipped. Two or more leave the prompt up, and a terminal with a fixed
                    // product (ProductRefNo above zero) also sends a project input request.
                    switch (projects.Count)
                    {
                        case 0:
                            m_TerminalProgram.NextStep();
                            break;
                        case 1:
                            m_Order.Project = (Project) projects[0];
                            m_TerminalProgram.NextStep();
                            break;
                        default:
                            if (m_Terminal.ProductRefNo > 0) SendProjectInputRequest();
                            break;
                    }
                }

                // Both comparisons are evaluated with |, which gives the same result as || here.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Cubic |
                    m_TerminalProgram.CurrentStep == TerminalProgramSteps.Count)
                {
                    // An exceeded project quantity ends the transaction: the notice is shown, the
                    // thread waits 3000 ms and the controller resets.
                    if (m_Order.Project.OrderedQuantityExceeded)
                    {
                        OnShowMessage(Resources.TerminalMessage_ProjectExceeded + "\r\n" +
                                      Resources.Ticket_ContactPersonal);
                        Thread.Sleep(3000);
                        Reset();
                        return;
                    }

                    // The step is skipped when the product is not set, when M3stk is already above
                    // zero, or when neither Unit nor Unit2 has ID 6 or 7. It stays only for a
                    // known product with M3stk at zero or below and one of its units at ID 6 or 7.
                    if (m_OrderLine.Product.IsNew || m_OrderLine.M3stk > 0m) m_TerminalProgram.NextStep();
                    else
                        if (
                            !(m_OrderLine.Product.Unit.ID == 6 || m_OrderLine.Product.Unit.ID == 7) &&
                            !(m_OrderLine.Product.Unit2.ID == 6 || m_OrderLine.Product.Unit2.ID == 7)) m_TerminalProgram.NextStep();
                }

                // On the weighing steps, a product whose unit ID is 6 or 7 needs no scale reading.
                // The order is confirmed, all four timestamps get one shared current time and the
                // step is skipped.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Weighing ||
                    m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingTrailer ||
                    m_TerminalProgram.CurrentStep == TerminalProgramSteps.PublicWeighing)
                    if (m_OrderLine.Product.Unit.ID == 6 || m_OrderLine.Product.Unit.ID == 7)
                    {
                        // Support for easy goods
                        m_Order.Status = OrderStatuses.Confirmed;
                        m_Order.S1_Datetime = m_Order.S2_Datetime = m_OrderLine.S1_Datetime = m_OrderLine.S2_Datetime = DateTime.Now;
                        m_TerminalProgram.NextStep();
                        return;
                    }
                    else
                    {
                        // Aquire weight before calling start weighing step so that undo can be used on the first weighing step
                        if (m_AcquiredWt == 0)
                            m_AcquiredWt = AquireWeightInDefaultMU();
                        // The scale is read only while m_AcquiredWt is zero, so repeated passes
                        // reuse the first reading. The acquisition time, by contrast, is refreshed
                        // on every pass.
                        m_AcquisitionDate = DateTime.Now;

                        // The live weight is appended to the prompt when the terminal shows
                        // weights or on the trailer step, tagged as the first or the second
                        // weight.
                        if (m_Terminal.ShowWeightOnTerminalDisplay ||
                            m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingTrailer)
                        {
                            m_Message = m_TerminalProgram.StepMessage() + ": " +
                                        m_Terminal.Scale.Weight.ToString(m_DisplayScaleFormat);
                            // With split weighing and an active card, the first weight is shown
                            // only for a new order without a vehicle weight. Otherwise a new order
                            // also counts as first when a vehicle weight is set but S1_Weight and
                            // M3stk are both zero. Example: a new order with a stored tare applied
                            // as S1_Weight 8000 is tagged as the second weight.
                            if (m_Terminal.SplitWeighing && m_Card.Active)
                                m_Message += m_Order.IsNew && m_Order.VehicleWeight.IsNew
                                                 ? " (" + Resources.Terminal_FirstWeight + ")"
                                                 : " (" + Resources.Terminal_SecondWeight + ")";
                            else
                                m_Message += m_Order.IsNew && (m_Order.VehicleWeight.IsNew ||
                                                               !m_Order.VehicleWeight.IsNew &&
                                                               m_OrderLine.S1_Weight == 0 && m_OrderLine.M3stk == 0)
                                                 ? " (" + Resources.Terminal_FirstWeight + ")"
                                                 : " (" + Resources.Terminal_SecondWeight + ")";
                        }
                    }

                // On the batch steps, an order with no storage but a known product takes the first
                // undeleted storage for that product. The search is limited to the department's
                // company unless the ShareStoragesBetweenCompanies setting is "1".
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.BatchOrder ||
                    m_TerminalProgram.CurrentStep == TerminalProgramSteps.BatchOrderControl)
                {
                    if (m_Order.Storage.IsNew && !m_OrderLine.Product.IsNew)
                    {
                        var storages = new GenericCollection("Storages");
                        storages.Criteria = "RecordDeleted = 0 AND ProductID = " + m_OrderLine.Product.ID;
                        if (DBAccess.GetAppSetting("ShareStoragesBetweenCompanies", 1).Value != "1")
                            storages.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;
                        storages.ReadCollection();
                        // With no storage the error is shown, the thread waits 2000 ms and the
                        // controller resets. No return follows Reset, so the remaining checks
                        // still run against whatever step Reset leaves.
                        if (storages.Count == 0)
                        {
                            OnShowMessage("Product not available!", true, "No storage defined for product " +
                                                                          m_OrderLine.Product);
                            Thread.Sleep(2000);
                            Reset();
                        }
                        else
                        {
                            m_Storage = storages[0] as Storage;
                            m_Order.Storage = m_Storage;
                            // The line sent has |-separated fields: terminal name, terminal Guid,
                            // "ProductInfo", the product text and the Guid again, ended by
                            // ManagerLibrary.EOF. The weighing data is sent right after it.
                            m_Terminal.HardwareCommunicator.Write(m_Terminal.Name + "|" + m_Terminal.Guid +
                                                                  "|ProductInfo|" + m_OrderLine.Product + "|" +
                                                                  m_Terminal.Guid + ManagerLibrary.EOF);
                            SendWeighingData();
                        }
                    }
                        // send product info (include the ProductInfo prefix so that the Batcher driver can identify it)
                    else if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.BatchOrder &&
                             !m_Order.Storage.IsNew && !m_Card.Product.IsNew && m_OrderLine.S1_Weight == 0)
                    {
                        // On BatchOrder, with a storage and a card product already set, product
                        // info is sent again only while no first weight (S1_Weight zero) is
                        // recorded.
                        m_Terminal.HardwareCommunicator.Write(m_Terminal.Name + "|" + m_Terminal.Guid +
                                                              "|ProductInfo|" + m_OrderLine.Product + "|" +
                                                              m_Terminal.Guid + ManagerLibrary.EOF);
                        SendWeighingData();
                    }
                }

                // Use Batch In Progress signal to step to the next step
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.BatchOrderControl &&
                    m_Terminal.Batcher.Guid != Guid.Empty &&
                    m_Terminal.Batcher.PLCStarted == false) return;

                // Use Batch In Progress signal to step to the next step
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.BatchOrderControl &&
                    m_Terminal.BatchController.Guid != Guid.Empty &&
                    m_Terminal.BatchController.BatchInProgress == false) return;

                // Tare step: a stored vehicle tare is applied, listed for choice, or the step is
                // skipped.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Tara)
                {
                    // m_Message is cleared so the tare list below starts empty rather than from
                    // the default step text.
                    m_Message = string.Empty;
                    // Terminals named with "(M)" skip stored tares and ask for a manual tare,
                    // unless the scale is a Valvitec, in which case the step is skipped.
                    if (!m_Terminal.Name.Contains("(M)"))
                    {
                        // For this remote order type the stored-tare shortcut is dropped when an
                        // existing order already has a first weight, when the vehicle does not use
                        // fast tare on this department, or when the vehicle has no stored weights.
                        if (m_RemoteOrder != null && m_RemoteOrder is RemoteOrderFocus)
                        {
                            if ((!m_Order.IsNew && m_OrderLine.S1_Weight > 0) ||
                                !m_Order.Vehicle.UseFastTaraOnDepartment(m_Order.Department.ID) ||
                                m_Order.Vehicle.VehicleWeights.Count == 0)
                            {
                                m_TerminalProgram.NextStep();
                                return;
                            }
                        }
                        else
                        {
                            // Other orders skip on the same vehicle conditions, or when an
                            // existing order's first line has no S2 splits. Scanner-mode terminals
                            // with sub-record vehicles and no stored weights show Tara1 instead
                            // and go on. The loop below then adds nothing, so Tara1 remains and
                            // the step is kept.
                            if ((!m_Order.IsNew && string.IsNullOrEmpty(m_Order.Lines.GetLineByNumber(1).S2_Splits)) ||
                                !m_Order.Vehicle.UseFastTaraOnDepartment(m_Order.Department.ID) ||
                                m_Order.Vehicle.VehicleWeights.Count == 0)
                            {
                                if (m_Terminal.ScannerMode && m_Order.Vehicle.UseSubRecords &&
                                    m_Order.Vehicle.VehicleWeights.Count == 0)
                                    m_Message = Resources.StepMessage_Tara1;
                                else
                                {
                                    m_TerminalProgram.NextStep();
                                    return;
                                }
                            }
                        }

                        // A product with unit ID 7 skips the tare step when the department's
                        // UseVolume setting is "0".
                        if (m_OrderLine.Product.Unit.ID == 7 &&
                            DBAccess.GetAppSetting("UseVolume", 1, department: m_Order.Department).Value == "0")
                        {
                            m_TerminalProgram.NextStep();
                            return;
                        }

                        // With fast tare and exactly one stored weight, that weight is applied
                        // without asking. Category 0 units need a valid tare: an expired one is
                        // noted in the first line's CarRef, reported for 3000 ms and cleared from
                        // the order. The step is skipped in both cases.
                        if (m_Order.Vehicle.UseFastTaraOnDepartment(m_Order.Department.ID) &&
                            m_Order.Vehicle.VehicleWeights.Count == 1)
                        {
                            m_Order.VehicleWeight = m_Order.Vehicle.LastVehicleWeight;
                            if (m_OrderLine.Product.Unit.Category == 0 &&
                                !m_Order.Vehicle.TareValid(m_Order.VehicleWeight, m_Order))
                            {
                                m_Order.Lines[0].CarRef = m_Order.VehicleWeight.ID;
                                OnShowMessage(Resources.TerminalMessage_TareExpired1 + "\r\n" +
                                              Resources.TerminalMessage_TareExpired2);
                                Thread.Sleep(3000);
                                m_Order.VehicleWeight = null;
                            }
                            else
                            {
                                // Unit ID 7 takes the stored volume into M3stk. Category 0 units
                                // take the tare into S1_Weight and the vehicle's max weight into
                                // Order_MaxWeight.
                                if (m_OrderLine.Product.Unit.ID == 7) m_OrderLine.M3stk = m_Order.VehicleWeight.Volume;
                                else if (m_OrderLine.Product.Unit.Category == 0)
                                {
                                    m_OrderLine.S1_Weight = m_Order.VehicleWeight.TaraWeight;
                                    m_OrderLine.Order_MaxWeight = m_Order.VehicleWeight.MaxWeight;
                                }
                            }
                            m_TerminalProgram.NextStep();
                            return;
                        }

                        // read and show multiple taras
                        VehicleWeight vw;
                        // Several stored weights are listed so the driver can choose one by
                        // number, starting at 1. A label is the number alone, or the number, a dot
                        // and Remarks when HasCharsOnMultiTara is set.
                        Hashtable tares = new Hashtable();
                        int refidx = 1;
                        foreach (VehicleWeight vw_ in m_Order.Vehicle.VehicleWeights)
                        {
                            vw = vw_;
                            tares[refidx] = m_Terminal.HasCharsOnMultiTara ? refidx + "." + vw.Remarks : Convert.ToString(refidx);
                            // Volumes are listed only in programs with a Cubic step and for unit
                            // ID 7, and only when the volume is above zero. Otherwise Category 0
                            // units list the tare divided by the display conversion factor and
                            // multiplied by the base factor, with a zero tare shown as "0".
                            if (m_TerminalProgram.Contains(TerminalProgramSteps.Cubic) &&
                                m_OrderLine.Product.Unit.ID == 7)
                            {
                                if (vw.Volume > 0) m_Message += tares[refidx] + ": " + vw.Volume.ToString("##0.00") + "  ";
                            }
                            else
                                if (m_OrderLine.Product.Unit.Category == 0)
                                    m_Message += tares[refidx] +
                                                 (vw.TaraWeight == 0
                                                      ? ": 0 "
                                                      : ": " +
                                                        (vw.TaraWeight/m_DisplayUnitConversionFactor*
                                                         m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat)) +
                                                 "  ";
                            // A line break follows every second entry. Example: three weights give
                            // "1: …  2: …  ", then a break, then "3: …  ".
                            if (refidx%2 == 0) m_Message += "\r\n";
                            refidx++;
                        }
                        // When nothing was listed (the text is empty once line breaks are
                        // removed), the step is skipped instead of showing an empty choice.
                        if (String.IsNullOrEmpty(m_Message.Replace("\r\n", String.Empty)))
                        {
                            m_TerminalProgram.NextStep();
                            return;
                        }
                    }
                    else
                    {
                        if (m_Terminal.Scale.DeviceClass.Name.ToLower() == "valvitec")
                        {
                            m_TerminalProgram.NextStep();
                            return;
                        }
                        m_Message = Resources.StepMessage_Tara1;
                    }
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingOneStep)
                {
                    // Runs only on the first pass, while S1_Datetime is still MinValue: one
                    // weighing is taken, S2 starts equal to S1, the timer stops and barriers and
                    // lights are switched on. Later passes skip this part and only refresh the
                    // price and the message.
                    if (m_Order.S1_Datetime == DateTime.MinValue)
                    {
                        DoWeighingAction(string.Empty);
                        m_OrderLine.S2_Weight = m_OrderLine.S1_Weight;
                        tmr.Enabled = false;
                        m_Terminal.Scale.SetBarriers(true);
                        m_Terminal.Scale.SetLights(true);
                    }

                    // Valvitec scales are read live into S2, converted with weight × display factor
                    // / base factor, which is the inverse of the display conversion.
                    if (m_Terminal.Scale.DeviceClass.Name.ToLower() == "valvitec")
                        m_OrderLine.S2_Weight = m_Terminal.Scale.Weight * m_DisplayUnitConversionFactor /
                                                m_DefaultUnit.BaseFactor;
                    // The product price is converted to the default measurement unit, and VAT is
                    // copied from the product, before TotalPrice is used in the message.
                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(m_OrderLine.Product.UnitPrice, m_OrderLine.Product.Unit);
                    m_OrderLine.VATPercent = m_OrderLine.Product.VATPercent;
                    // Shows the absolute difference between S1 in display units and the live scale
                    // weight. Example: S1 2000, conversion factor 1, base factor 1 and a scale
                    // reading of 2350 give 350. The total price follows in parentheses, with the
                    // MinPrice note when MinTotalPrice is above zero and the total equals it.
                    m_Message = m_TerminalProgram.StepMessage() + "\r\n" +
                                Math.Abs(m_OrderLine.S1_Weight / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor -
                                         m_Terminal.Scale.Weight).ToString(m_DisplayScaleFormat) + " " +
                                m_Terminal.Scale.MeasurementUnit + "   (" +
                                m_OrderLine.TotalPrice().ToString(m_PricesFormat) + " " +
                                EDLibrary.DefaultCurrencySymbol +
                                (m_OrderLine.Product.MinTotalPrice > 0m &&
                                 m_OrderLine.TotalPrice() == m_OrderLine.Product.MinTotalPrice
                                     ? " - " + Resources.MinPrice
                                     : string.Empty) + ")";
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.CardPayment)
                {
                    // The keyboard stays locked while payment is handled on this step.
                    m_Terminal.LockKeyboard(true);

                    // Without an authorization step the payment is made directly. A confirmed
                    // order with a positive net price shows its total and starts payment, and a
                    // confirmed order at zero net price skips the step. An unconfirmed order
                    // cancels the transaction and skips.
                    if (!m_TerminalProgram.Contains(TerminalProgramSteps.CardAuthorization))
                    {
                        if (m_Order.Status == OrderStatuses.Confirmed)
                        {
                            if (m_Order.Lines.TotalNetPrice() > 0)
                            {
                                m_Message = m_TerminalProgram.StepMessage() + "\r\n" +
                                            m_Order.Lines.TotalOrder().ToString(m_PricesFormat) + " " +
                                            EDLibrary.DefaultCurrencySymbol;
                                // For one bank terminal type the amount is displayed before
                                // StartPayment runs.
                                if (m_Terminal.BankTerminalType == CardPaymentDevices.NetsAxept) OnShowMessage(m_Message);
                                StartPayment();
                            }
                            else m_TerminalProgram.NextStep();
                        }
                        else
                        {
                            CancelTransaction();
                            m_TerminalProgram.NextStep();
                        }
                    }
                    else
                    {
                        // With an authorization step, the pre-authorised m_AvailableAmount is
                        // compared to the order total. Example: available 500 and total 650 go to
                        // the shortfall branch.
                        if (m_AvailableAmount >= m_Order.Lines.TotalOrder())
                        {
                            m_Message = string.Empty;
                            OnShowMessageNoWait("Betaling starter!");
                            StartAdjustment();
                        }
                        else
                        {
                            // On a shortfall, terminals set to end the weighing show the
                            // insufficient-funds notice for 5000 ms and skip. All other terminals
                            // adjust against the minimum amount.
                            if (m_Terminal.EndWeighingWhenNoAmount)
                            {
                                OnShowMessage(Resources.TerminalMessage_InsufficientFunds + "\r\n" +
                                              Resources.TerminalMessage_CustomerCredit2);
                                Thread.Sleep(5000);
                                m_TerminalProgram.NextStep();
                                return;
                            }
                                
                            m_Message = string.Empty;
                            OnShowMessageNoWait("Betaling starter - minste kreditt!");
                            StartAdjustmentOnMinAmount();
                        }
                    }
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.CardAuthorization)
                {
                    // Authorization starts with the keyboard locked.
                    m_Terminal.LockKeyboard(true);
                    StartAuthorisation();
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.SendReceipt)
                {
                    // The receipt step is shown, with the keyboard unlocked and the timer on, when
                    // there is no authorization step or the authorised amount covers the total.
                    // Otherwise it is skipped.
                    if (!m_TerminalProgram.Contains(TerminalProgramSteps.CardAuthorization) ||
                        m_AvailableAmount >= m_Order.Lines.TotalOrder())
                    {
                        m_Terminal.LockKeyboard(false);
                        tmr.Enabled = true;
                    }
                    else
                    {
                        m_TerminalProgram.NextStep();
                        return;
                    }
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.SendReceiptSelector)
                {
                    // In credit-card mode, a program without a CardPayment step ends here.
                    // Otherwise the receipt selector is shown with the timer off.
                    if (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)
                    {
                        // Ask for transaction in cardpayment step
                        if (!m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment))
                        {
                            TerminalProgramEnd();
                            return;
                        }

                        m_Terminal.LockKeyboard(false);
                        m_Terminal.SetTerminalReceiptSelector(true);
                        tmr.Enabled = false;
                    }
                    else
                    {
                        // Ask permission to put out amount
                        if (!m_TerminalProgram.Contains(TerminalProgramSteps.CardAuthorization) ||
                            m_AvailableAmount >= m_Order.Lines.TotalOrder())
                        {
                            // In other reader modes the selector follows the same funds rule as
                            // the receipt step, with the timer on.
                            m_Terminal.LockKeyboard(false);
                            m_Terminal.SetTerminalReceiptSelector(true);
                            tmr.Enabled = true;
                        }
                        else
                        {
                            m_TerminalProgram.NextStep();
                            return;
                        }
                    }
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.SupplierProductCode)
                {
                    // When client and card product are known, a single ProductSuppliers row for
                    // that pair fills the line's product, supplier code and VAT and the order's
                    // client, and the step is skipped. Zero or several rows keep the prompt.
                    if (!m_Order.Client.IsNew && !m_Card.Product.IsNew)
                    {
                        var items = new GenericCollection("ProductSuppliers");
                        items.Criteria = "RecordDeleted = 0 AND ProductID = " + m_Card.Product.ID + " AND SupplierID = " +
                                         m_Order.Client.ID;
                        items.ReadCollection();
                        if (items.Count == 1)
                        {
                            ProductSupplier ps = (ProductSupplier) items[0];
                            m_OrderLine.Product = ps.Product;
                            m_OrderLine.ProductCode = ps.Code;
                            m_OrderLine.VATPercent = ps.Product.VATPercent;
                            m_Order.Client = ps.Client;
                            m_TerminalProgram.NextStep();
                            return;
                        }
                    }
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Storage)
                {
                    // A terminal with a fixed StorageRefNo uses the first undeleted storage with
                    // that RefNo and skips. If none is found the prompt stays.
                    if (m_Terminal.StorageRefNo > 0)
                    {
                        // pick specific storage
                        var items = new GenericCollection("Storages");
                        items.Criteria = "RecordDeleted = 0 AND RefNo = " + m_Terminal.StorageRefNo;
                        items.ReadCollection();
                        if (items.Count > 0)
                        {
                            m_Order.Storage = m_Storage = (Storage) items[0];
                            m_TerminalProgram.NextStep();
                        }
                    }
                    else
                    {
                        // Otherwise the product's storages are searched, limited to the
                        // department's company unless storages are shared between companies.
                        var items = new GenericCollection("Storages");
                        items.Criteria = "RecordDeleted = 0 AND ProductID = " + m_OrderLine.Product.ID;
                        if (DBAccess.GetAppSetting("ShareStoragesBetweenCompanies", 1).Value != "1")
                            items.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;
                        // For RemoteOrderBribefen orders a numeric external order text is used as
                        // the storage RefNo.
                        if (m_RemoteOrder != null && m_RemoteOrder is RemoteOrderBribefen &&
                            EDLibrary.IsNumeric(m_Card.ExternalOrderTXT))
                            items.Criteria += " AND RefNo = " + m_Card.ExternalOrderTXT;
                        // TopCount 2 gives a count of 0, 1 or 2. A count of 2 matches no case, so
                        // the prompt stays for the driver to choose.
                        items.TopCount = 2;
                        items.ReadCollection();
                        switch (items.Count)
                        {
                            case 0:
                                // With no storage, Bribefen orders and fixed-product terminals
                                // cannot continue and reset. Other cases proceed without a
                                // storage.
                                if (m_RemoteOrder != null && m_RemoteOrder is RemoteOrderBribefen ||
                                    m_Terminal.ProductRefNo > 0)
                                {
                                    OnShowMessage("No storage defined for product " + m_OrderLine.Product);
                                    Reset();
                                }
                                else
                                    m_TerminalProgram.NextStep();
                                break;
                            case 1:
                                m_Order.Storage = m_Storage = (Storage) items[0];
                                m_TerminalProgram.NextStep();
                                break;
                        }
                    }
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.InventoryStorage)
                {
                    // Products that are not inventory products never ask for an inventory storage.
                    if (!m_OrderLine.Product.InventoryProduct)
                    {
                        m_TerminalProgram.NextStep();
                        return;
                    }

                    // Fetch valid storages for weighline
                    var items = new GenericCollection("Storages");
                    // Only storages of the company that hold this product with stock above zero
                    // today, per Fn_StockOnDate, qualify. Exactly one is set on the line and the
                    // step is skipped; otherwise the prompt stays.
                    items.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Order.Department.Company.ID +
                                     " AND ProductID = " + m_OrderLine.Product.ID + " AND dbo.Fn_StockOnDate(ID, getdate()) > 0";
                    items.ReadCollection();
                    if (items.Count == 1)
                    {
                        m_OrderLine.Storage = items[0] as Storage;
                        m_TerminalProgram.NextStep();
                        return;
                    }
                }

                // Since | binds tighter than &&, the step is skipped when the vehicle weight's
                // type is not set or its RefNo is 1.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.OrderedQuantity2 && m_Order.VehicleWeight.VehicleType.IsNew | m_Order.VehicleWeight.VehicleType.RefNo == 1)
                {
                    m_TerminalProgram.NextStep();
                    return;
                }

                #endregion

                // Items on show message
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.AdjustmentWeight)
                    m_Message = m_TerminalProgram.StepMessage(TerminalProgramSteps.AdjustmentWeight) + " (" +
                                m_OrderLine.AdjustmentWeight.ToString(m_DisplayScaleFormat) + "): ";

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Product &&
                    m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)
                {
                    // Counts the company's undeleted products that are not restricted for the
                    // department and not of a product type with Flag1 = 1.
                    int productCount = Engine.GetCount("Products",
                                                             "ID NOT IN (SELECT ProductID FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " +
                                                             m_Order.Department.ID +
                                                             ") AND ProductTypeID NOT IN (SELECT ID FROM ProductTypes WHERE Flag1 = 1) AND RecordDeleted = 0 AND CompanyID = " +
                                                             m_Order.Department.Company.ID);
                    // When five or fewer products qualify, the list is sent to the terminal
                    // instead of relying on typed input.
                    if (productCount <= 5) SendList(0, 5, string.Empty);
                }

                // A terminal with a fixed ProductRefNo looks up that product in the company.
                // Exactly one match is set on the line, the weighing data is sent and the step is
                // skipped.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Product && m_Terminal.ProductRefNo > 0)
                {
                    var items = new GenericCollection("Products");
                    items.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Order.Department.Company.ID +
                                     " AND RefNo = " + m_Terminal.ProductRefNo;
                    items.ReadCollection();
                    if (items.Count == 1)
                    {
                        m_OrderLine.Product = items[0] as Product;
                        SendWeighingData();
                        m_TerminalProgram.NextStep();
                        return;
                    }
                }

                // In credit-card mode the whole weighing runs here with the keyboard locked, then
                // the step either ends the program or shows a summary.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Weighing &&
                    m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)
                {
                    m_Terminal.LockKeyboard(true);
                    // Before weighing, an S2 weight left from earlier is pushed to the display
                    // through the weight-changed handler and then reset to zero before
                    // DoWeighingAction runs.
                    if (m_OrderLine.S2_Weight > 0)
                    {
                        m_Terminal.ShowWeightOnTerminalDisplay = true;
                        m_Scale_WeightChanged(null, null);
                        m_OrderLine.S2_Weight = 0;
                    }

                    DoWeighingAction(string.Empty);

                    // A weigh-in, whether set explicitly or by default for a new order, ends the
                    // program right after this weighing.
                    if (m_Terminal.Direction == Directions.Weighin ||
                        m_Terminal.Direction == Directions.UseDefault && m_Order.IsNew)
                    {
                        TerminalProgramEnd();
                        return;
                    }

                    // A weigh-out, whether set explicitly or by default for an existing order,
                    // saves the order before the summary is built.
                    if (m_Terminal.Direction == Directions.Weighout ||
                        m_Terminal.Direction == Directions.UseDefault && !m_Order.IsNew)
                    {
                        SaveOrder();

                        // With card payment on this bank terminal class and a second weight above
                        // the first, the line is marked IgnoreDelivery and the program ends
                        // without the summary.
                        if (m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment) &&
                            m_Terminal.BankTerminal != null && m_Terminal.BankTerminal is NetsPayment && m_OrderLine.S2_Weight > m_OrderLine.S1_Weight)
                        {
                            m_OrderLine.Remarks = "IgnoreDelivery";
                            TerminalProgramEnd();
                            return;
                        }

                        // The prompt asks to continue to payment when the program has a
                        // CardPayment step, and to finish otherwise.
                        m_Message = m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment)
                                        ? Resources.PressContinueToPay + "\r\n" + Resources.PressContinueToPay2
                                        : Resources.PressContinueToFinish;

                        // Builds a semicolon-separated summary that starts with "Receipt", then
                        // gives the delivered net, weigh-in and weigh-out weights (each converted
                        // for display and followed by the unit), times in dd/MM/yyyy HH:mm and the
                        // first line's product name.
                        string values = "Receipt;" + Resources.YouHaveDelivered + ";" +
                                        (m_Order.Lines.TotalNet()/m_DisplayUnitConversionFactor*m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat) +
                                        ";" + m_Terminal.Scale.MeasurementUnit + ";" + Resources.WeighIn + ";" +
                                        (m_Order.Lines.GetLineByNumber(1).S1_Weight/m_DisplayUnitConversionFactor*m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat) + ";" +
                                        m_Terminal.Scale.MeasurementUnit + ";" + Resources.WeighOut + ";" +
                                        (m_Order.Lines.GetLineByNumber(1).S2_Weight/m_DisplayUnitConversionFactor*m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat) + ";" +
                                        m_Terminal.Scale.MeasurementUnit + ";" + Resources.TimeIn + ";" +
                                        m_Order.Lines[0].S1_Datetime.ToString("dd/MM/yyyy HH:mm") + ";" +
                                        Resources.TimeOut + ";" + m_Order.Lines[0].S2_Datetime.ToString("dd/MM/yyyy HH:mm") + ";" +
                                        Resources.Waste + ";" + m_Order.Lines[0].Product.Name;
                        // With card payment, twelve price fields are added, each led by ";": unit
                        // price, net, VAT and total to pay with their labels and currency text.
                        // Without it, twelve empty fields are added, so the field count is the
                        // same. The total label adds the second line's net in parentheses when the
                        // order has more than one line.
                        if (m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment))
                            values += ";" + Resources.UnitPrice + ";" +
                                      m_Order.Lines[0].ProdUnitPrice.ToString("###,###.00") +
                                      ";kr / kg;" + Resources.NetPrice + ";" +
                                      ((m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment))
                                           ? m_Order.Lines.TotalNetPrice().ToString("###,###.00")
                                           : "-") + ";kr;" + Resources.Ticket_VAT + ";" +
                                      ((m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment))
                                           ? m_Order.Lines.TotalVAT().ToString("###,###.00")
                                           : "-") + ";kr;" + Resources.TotalToPay + ((m_Order.Lines.Count == 1) ? string.Empty : "  (" +
                                            (m_Order.Lines.GetLineByNumber(2).Net/m_DisplayUnitConversionFactor*m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat) +
                                            " " + m_Terminal.Scale.MeasurementUnit + ")") + ";" +
                                      ((m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment))
                                           ? m_Order.Lines.TotalOrder().ToString("###,###.00")
                                           : "-") + ";kr";
                        else
                            values += ";;;;;;;;;;;;";

                        // The finished summary string goes to the terminal's help display.
                        m_Terminal.DisplayHelpEx(values);
                    }
                }

                // Free weighing info is shown only for cards with free weighing enabled; otherwise
                // the step is skipped (see the else branch below).
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ProductDeliveryInfo &&
                    m_Card.FreeWeighingEnabled)
                {
                    // When the card still allows free weighing for this order under the terminal's
                    // limits, the remaining allowance is shown; otherwise the step is skipped.
                    if (m_Terminal.TerminalController.m_Card.AllowFreeWeighing(m_Order.ID, m_Terminal.FreeTransactions,
                                                                               m_Terminal.FreeQuantity))
                    {
                        // Example: FreeTransactions 10 with 3 already used by the card leaves 7.
                        int transactionsLeft = m_Terminal.FreeTransactions -
                                               m_Terminal.TerminalController.m_Card.FreeTransactions;
                        // Example: FreeQuantity 5000 with 1200 delivered, conversion factor 1 and
                        // base factor 1, leaves 3800.
                        decimal quantityLeft = (m_Terminal.FreeQuantity -
                                                m_Terminal.TerminalController.m_Card.FreeWeightDelivered)/
                                               m_DisplayUnitConversionFactor*m_DefaultUnit.BaseFactor;
                        string values = "DeliveryInfo;";
                        // The transaction line appears only when FreeTransactions is above zero,
                        // and the quantity line only when FreeQuantity is above zero, with a line
                        // break between them when both appear.
                        values += m_Terminal.FreeTransactions > 0
                                      ? Resources.FreeDeliverTransactionsLeft.Replace("%1", transactionsLeft.ToString())
                                      : string.Empty;
                        values += m_Terminal.FreeQuantity > 0m
                                      ? ((m_Terminal.FreeTransactions > 0) ? "\r\n" : string.Empty) +
                                        Resources.FreeDeliverQuantityLeft.Replace("%1", quantityLeft.ToString("###,##0")) +
                                        " " + m_Terminal.Scale.MeasurementUnit
                                      : string.Empty;
                        m_Terminal.DisplayHelpEx(values);
                    }
                    else m_TerminalProgram.NextStep();
                }
                else if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ProductDeliveryInfo &&
                         !m_Card.FreeWeighingEnabled) m_TerminalProgram.NextStep();

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentOrder)
                {
                    // The shipment steps cast the remote order to one type; any exception from
                    // that goes to the general catch below. This step shows the order key and
                    // value at m_ShipmentOrderIndex, with F1/F2 as the browse hint.
                    OnShowMessageNoWait(Resources.Order + " - " +
                                        ((RemoteOrderInforM3) m_RemoteOrder).Orders.Keys[
                                            m_ShipmentOrderIndex].ToString() + "   < F1 / F2 >\r\n" +
                                        ((RemoteOrderInforM3) m_RemoteOrder).Orders.Values[
                                            m_ShipmentOrderIndex].ToString().Trim());
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentOrderLocation)
                {
                    // A location value holds two parts separated by '|': part 1 is shown after the
                    // storage label and part 0 on the second line.
                    OnShowMessageNoWait(Resources.Storage + " - " +
                                        ((RemoteOrderInforM3) m_RemoteOrder).Locations.Values[
                                            m_ShipmentLocationIndex].ToString().Split('|')[1] + "   < F1 / F2 >\r\n" +
                                        ((RemoteOrderInforM3) m_RemoteOrder).Locations.Values[
                                            m_ShipmentLocationIndex].ToString().Split('|')[0]);
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentOrderLine)
                {
                    // Shows the product value at m_ShipmentOrderLineNumber for browsing with
                    // F1/F2.
                    OnShowMessageNoWait(Resources.Product + "   < F1 / F2 >\r\n" +
                                        ((RemoteOrderInforM3) m_RemoteOrder).Products.Values[
                                            m_ShipmentOrderLineNumber].ToString());
                }

                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentLoad)
                {
                    // On the first pass (no first weight yet) the order is weighed and saved, and
                    // a label is printed from the terminal's template and copy count.
                    if (m_OrderLine.S1_Weight == 0)
                    {
                        DoWeighingAction(string.Empty);
                        SaveOrder();
                        EDLibrary.PrintLabel(m_Order, m_Terminal.LabelPrinter,
                                             DevicesLibrary.GetReciptsPath() + m_Terminal.LabelTemplate,
                                             m_Terminal.LabelCopies);
                    }
                    // Delivered is the scale weight minus S1 converted for display; the conversion
                    // applies to S1 only. Example: scale 15000, S1 12000 and factors of 1 show
                    // 3000.
                    OnShowMessageNoWait(Resources.Loading + " " +
                                        ((RemoteOrderInforM3) m_RemoteOrder).LoadRecord[M3Fields.Aaref].Value.Trim() +
                                        " - " +
                                        ((RemoteOrderInforM3) m_RemoteOrder).LoadRecord[M3Fields.Abref].Value.Trim() +
                                        "   " + Resources.PressEnterWhenDone + "\r\n" + Resources.Ordered +
                                        ": " + ((RemoteOrderInforM3) m_RemoteOrder).LoadRecord[M3Fields.Bcrq].Value.Trim
                                            () + "   " + Resources.Delivered + ": " +
                                        (m_Terminal.Scale.Weight -
                                         m_OrderLine.S1_Weight / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor).ToString("###,##0.00"));
                }

                // The event is raised only when there are subscribers, and only on passes that
                // reach this point.
                if (ShowMessage != null) ShowMessage(m_Terminal, new TerminalEventArgs(TerminalControllerEvents.MessageShown, m_Message));

                // ActiveX terminals show the message as an input prompt on every step except
                // MainMenu and Weighing.
                if (m_Terminal.ActiveX != null && m_TerminalProgram.CurrentStep != TerminalProgramSteps.MainMenu &&
                    m_TerminalProgram.CurrentStep != TerminalProgramSteps.Weighing)
                    m_Terminal.DisplayInput(m_Message);
                
                // The else belongs only to this check, so DisplayText runs whenever this condition
                // is false, whatever the ActiveX check above did.
                if (m_Terminal.PreciaTCP != null && m_TerminalProgram.CurrentStep != TerminalProgramSteps.MainMenu &&
                    m_TerminalProgram.CurrentStep != TerminalProgramSteps.Weighing)
                    m_Terminal.DisplayInput(m_Message);
                else m_Terminal.DisplayText(m_Message);
            }
            catch (SqlException)
            {
                // Shows whatever m_Message held when the database error occurred, through the
                // overload that takes a message.
                OnShowMessage(m_Message);
            }
            catch (Exception x)
            {
                // Any other error is passed to OnShowError.
                OnShowError(x, true);
            }
        }
        #endregion
    }
}
