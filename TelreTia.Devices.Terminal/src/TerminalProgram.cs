/*
 * Builds and runs the ordered list of steps a weighing terminal works through for one order, and
 * produces the prompt text for each step. The public SetProgramType takes the card and order,
 * creates the remote-order handler for the department's export type, and rebuilds the list. The
 * private SetProgramType reads a comma-separated step layout from the AppSettings table and sends
 * each entry to an Add* helper. Each helper either adds the step or fills the order straight from
 * the card, card filters or existing data, so the driver is not asked again. StartJob, NextStep,
 * SetCurrentStep and RestartStep move the m_CurrentStep index over the list and raise events
 * through OnProgramTrigger. OnProgramTrigger also reports each change over TCP/IP when the
 * terminal uses that communicator.
 */
#region Using

using System;
using System.Collections.Generic;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;

#endregion

namespace TelreTia.Devices
{
    /// <summary>
    /// Holds TerminalProgramSteps values in the untyped CollectionBase list, in the order they run.
    /// The internal Add, Insert and Remove and the public indexer are the typed way in. Position 0
    /// is always the Card step, because every rebuild path clears the list and adds Card first.
    /// </summary>
    public class TerminalProgram : System.Collections.CollectionBase
    {
        /// <summary>
        /// Card and order passed to the last public SetProgramType call. Every Add* helper reads
        /// these two, so SetProgramType must run before any helper does.
        /// </summary>
        private Card m_Card;
        private Order m_Order;
        /// <summary>
        /// Index into the list of the step now active. The indexer accepts a value equal to Count
        /// and returns the last step for it, which is where SetCurrentStep leaves this field when
        /// the step is not found.
        /// </summary>
        private int m_CurrentStep = 0;
        private BusinessTypes businessType;
        private SpecialTypes specialType;
        private ExportTypes exportType;
        /// <summary>
        /// Read by AddWeighing to skip weighing for some units. AddProduct clears it before the
        /// product is settled.
        /// </summary>
        private bool m_CanCubic = false;
        /// <summary>
        /// Used by AddDepartment. A non-zero value names a department ID that cards must match or
        /// that replaces a card with no department.
        /// </summary>
        private int defaultDepartmentID = 0;
        /// <summary>
        /// Set by AddDepartment once a Department step has been added for this job, so later
        /// AddDepartment calls add the step again instead of resolving the department. StartJob
        /// clears it.
        /// </summary>
        private bool undefinedDepartment = false;
        /// <summary>
        /// When true, configured Client entries add the project step and Project entries add the
        /// client step, which swaps their order. It is refreshed from the department's
        /// SearchPrjFirst setting, with a default of "False".
        /// </summary>
        private bool searchProjectFirst = false;
        private bool publicWeighing = false;
        /// <summary>
        /// Cards that are not deleted and have no vehicle. They are loaded only when the terminal
        /// does not use the start button. StepMessage lists them on the Card prompt, and Reset
        /// reloads them.
        /// </summary>
        private GenericCollection colFreeCards = null;
        private Terminal m_Terminal = null;

        public event ProgramEventHandler ProgramStart;
        public event ProgramEventHandler ProgramEnd;
        public event ProgramEventHandler StepStart;
        public event ProgramEventHandler StepComplete;

        /// <summary>
        /// Starts with a list of only the Card step. The real program is built later by
        /// SetProgramType or SetProgramMultiCard, once a card is known.
        /// </summary>
        public TerminalProgram(Terminal terminal)
        {
            m_Terminal = terminal;
            Add(TerminalProgramSteps.Card);
            // With the start button there is no card list to show, so colFreeCards stays null in
            // that mode. StepMessage checks for null before using it.
            if(terminal.CardReaderMode != CardReaderModes.UseStartButton)
            {
                colFreeCards = new GenericCollection("Cards");
                colFreeCards.Criteria = "RecordDeleted = 0 AND VehicleID IS NULL";
                colFreeCards.ReadCollection();
            }
        }

        /// <summary>
        /// Resets the program to Card followed by Department, so the department is asked for before
        /// any order layout can be looked up.
        /// </summary>
        public void SetProgramMultiCard()
        {
            this.Clear();
            Add(TerminalProgramSteps.Card);
            Add(TerminalProgramSteps.Department);
        }

        /// <summary>
        /// Entry point after a card is read. It records the card and order, then rebuilds the list.
        /// The remoteOrder ref receives the handler made for the department's export type, and it
        /// is null for an export type with no case.
        /// </summary>
        public void SetProgramType(Card card, ref Order order, ref TelreTia.Common.RemoteOrders.RemoteOrder remoteOrder)
        {
            m_Card = card;
            m_Order = order;

            // A rebuild is allowed only at step 0 or while on a Department, Vehicle or
            // PublicVehicle step. These are the steps that can change which department, and so
            // which layout, applies. Because the operators are non-short-circuit &,
            // this[m_CurrentStep] is evaluated even at step 0.
            if(m_CurrentStep != 0 & this[m_CurrentStep] != TerminalProgramSteps.Department & this[m_CurrentStep] != TerminalProgramSteps.Vehicle & this[m_CurrentStep] != TerminalProgramSteps.PublicVehicle) 
                throw new Exception("Cannot change program type while in progress!");

            // An order with no department cannot select a layout, so the program falls back to
            // Card plus Department until one is chosen.
            if (m_Order.Department.IsNew)
            {
                Clear();
                Add(TerminalProgramSteps.Card);
                Add(TerminalProgramSteps.Department);
            }
            else
            {
                // The department's three types are cached in fields for the BusinessType and
                // SpecialType properties and for AddTara's export check. The remote order is
                // created before the steps are built.
                businessType = m_Order.Department.BusinessType;
                specialType = m_Order.Department.SpecialType;
                exportType = m_Order.Department.ExportType;
                SetProgramType(exportType, ref order, ref remoteOrder);
                SetProgramType(businessType, specialType);
            }

        }

        /// <summary>
        /// Rebuilds the whole list from the OrderLayout setting that matches the business and
        /// special type. The result is either a short program with weighing only, or the configured
        /// steps, each filtered through its Add* helper.
        /// </summary>
        private void SetProgramType(BusinessTypes businessType, SpecialTypes specialType)
        {
            Clear();
            Add(TerminalProgramSteps.Card);

            // A card without a department needs the Department step right after Card. Otherwise
            // the SearchPrjFirst setting comes from the card's department, so Client and Project
            // entries further down already swap correctly.
            if(m_Card.Department.IsNew) 
                Add(TerminalProgramSteps.Department);
            else
                searchProjectFirst = Convert.ToBoolean(DBAccess.GetDBSettings(m_Card.Department.ID, "SearchPrjFirst", "False"));

            // First tries a layout tied to this computer. Type holds "business,special,machine".
            // For example, business 3, special 0 on machine SCALE1 gives Type = '3,0,SCALE1'. If
            // nothing matches, the query is retried with Type = '3,0'.
            GenericCollection cols = new GenericCollection("AppSettings");
            cols.Criteria = "Name = 'OrderLayout' AND RecordDeleted = 0 AND Type = '" +
               (int)businessType + "," + (int)specialType + "," + System.Environment.MachineName + "'";
            cols.ReadCollection();

            if (cols.Count == 0)
            {
                cols.Criteria = "Name = 'OrderLayout' AND RecordDeleted = 0 AND Type = '" +
                  (int)businessType + "," + (int)specialType + "'";
                cols.ReadCollection();
            }

            AppSetting settingDepartment = null;
            AppSetting settingMachine = null;
            AppSetting stepsFound = null;

            // Sorts the returned rows into two slots. A row with no department is the generic
            // layout. A row for this machine with any department, or for another machine whose
            // department equals the order's, is the specific layout. When several rows fit a slot,
            // the last one read wins.
            foreach (AppSetting setting in cols)
            {
                if (setting.MachineID == System.Environment.MachineName)
                {
                    if (setting.Department.IsNew)
                        settingDepartment = setting;
                    else
                        settingMachine = setting;
                }
                else
                {
                    if (setting.Department.IsNew)
                        settingDepartment = setting;
                    else if (setting.Department.ID == m_Order.Department.ID)
                        settingMachine = setting;
                }
            }

            // A department or machine-specific layout takes precedence over the generic one.
            if (settingMachine != null) stepsFound = settingMachine;
            else if (settingDepartment != null) stepsFound = settingDepartment;

            // Fails the rebuild when no layout is found or the chosen one is blank. The message
            // names both types and adds the department only when the chosen row had one.
            if (cols.Count == 0 || stepsFound == null || stepsFound.Value.Trim().Length == 0) throw new Exception(TelreTia.Devices.Properties.Resources.UndefinedProgramType + "\r\n" + businessType.ToString() + " / " + specialType.ToString() + (stepsFound == null || stepsFound.Department.IsNew ? string.Empty : " / " + stepsFound.Department.ToString()));
            // The layout is a list of numeric step codes. For example, a Value of three
            // comma-separated numbers gives three entries, each handled in order by the switch
            // below.
            string[] steps = stepsFound.Value.Split(new char[] { ',' });

            // Phase II public weighing departments with an ID above 1 and a creation date before a
            // fixed cutoff ignore the configured layout. They use this fixed list and switch on
            // PublicWeighing.
            if (businessType == BusinessTypes.PublicWeighingStation & specialType == SpecialTypes.PublicWeighingStationPhaseII & m_Order.Department.ID > 1 & m_Order.Department.RecordCreated < new DateTime(2010, 1, 1))
            {
                steps = new string[] { "26", "21", "22", "23", "24", "25"  };
                PublicWeighing = true;
            }

            // Card-reader terminals with a new order and a card without a vehicle skip the
            // configured layout entirely. The card is matched to a vehicle whose RegNo is "#" plus
            // the card's RefNo, and only a Weighing step follows Card (and Department, if added
            // above).
            if (specialType != SpecialTypes.PublicWeighingStationPhaseII & m_Card.Vehicle.IsNew & m_Order.IsNew && m_Terminal.CardReaderMode == CardReaderModes.UseCardReader)
            {
                GenericCollection vehicles = new GenericCollection("Vehicles");
                // Single quotes in the RefNo are doubled, so the value stays inside the SQL string
                // literal.
                vehicles.Criteria = "RegNo = '#" + Convert.ToString((object)m_Card.RefNo).Replace("'", "''") + "'";
                vehicles.ReadCollection();

                // If several vehicles share that RegNo, the first one read is used.
                if (vehicles.Count > 0)
                    m_Order.Vehicle = vehicles[0] as Vehicle;
                else
                {
                    // When no vehicle exists, one is built in vehicle group 1 for the card
                    // department's company, with the "#" RegNo. It is written and then deleted
                    // before being attached to the order.
                    Vehicle vehicle = new Vehicle();
                    VehicleGroup group = new VehicleGroup();
                    group.Read(1);
                    vehicle.VehicleGroup = group;
                    vehicle.Company = m_Card.Department.Company;
                    vehicle.RefNo = vehicle.RefNo;
                    vehicle.RegNo = "#" + m_Card.RefNo;
                    vehicle.Write();
                    vehicle.Delete();
                    m_Order.Vehicle = vehicle;
                }
                AddWeighing();
            }
            else
            {
                // Puts a Vehicle step ahead of all configured steps when the card has no vehicle.
                // The Contains checks here and in AddVehicle and AddDepartment keep one vehicle
                // step at most.
                if (m_Card.Vehicle.IsNew && !List.Contains(TerminalProgramSteps.Vehicle) && !List.Contains(TerminalProgramSteps.PublicVehicle))
                    Add(TerminalProgramSteps.Vehicle);

                foreach (string s in steps)
                {
                    // Convert.ToInt32 throws on a non-numeric entry. A number with no case below
                    // reaches the default branch and throws with the value shown.
                    TerminalProgramSteps step = (TerminalProgramSteps)Convert.ToInt32(s);
                    switch (step)
                    {
                        case TerminalProgramSteps.Vehicle: AddVehicle(); break;
                        case TerminalProgramSteps.SupplierProductCode: AddSupplierProductCode(); break;
                        case TerminalProgramSteps.DeliveryNote: AddDeliveryNote(); break;
                        case TerminalProgramSteps.Weighing: AddWeighing(); break;
                        case TerminalProgramSteps.Department: AddDepartment(); break;
                        case TerminalProgramSteps.Tara: AddTara(); break;
                        // searchProjectFirst may change during this loop, because AddDepartment
                        // refreshes it from the order's department. Only entries processed after
                        // that point see the new value.
                        case TerminalProgramSteps.Client: if (searchProjectFirst) AddProject(); else AddClient(); break;
                        case TerminalProgramSteps.Project: if (searchProjectFirst) AddClient(); else AddProject(); break;
                        case TerminalProgramSteps.Notes: AddNotes(); break;
                        case TerminalProgramSteps.Notes2: AddNotes2(); break;
                        case TerminalProgramSteps.Product: AddProduct(); break;
                        case TerminalProgramSteps.Cubic: AddCubic(); break;
                        case TerminalProgramSteps.Count: AddCount(); break;
                        case TerminalProgramSteps.Order: AddOrderNo(); break;
                        case TerminalProgramSteps.ClientGroup: AddClientGroup(); break;
                        case TerminalProgramSteps.County: AddCounty(); break;
                        case TerminalProgramSteps.PublicClient: AddPublicClient(); break;
                        case TerminalProgramSteps.PublicVehicle: AddPublicVehicle(); break;
                        case TerminalProgramSteps.PublicTrailer: AddPublicTrailer(); break;
                        case TerminalProgramSteps.PublicHaulier: AddPublicHaulier(); break;
                        case TerminalProgramSteps.PublicNotes: AddPublicNotes(); break;
                        case TerminalProgramSteps.PublicWeighing: AddPublicWeighing(); break;
                        case TerminalProgramSteps.Haulier: AddHaulier(); break;
                        case TerminalProgramSteps.Supplier: AddSupplier(); break;
                        case TerminalProgramSteps.BatchOrder: AddBatchOrder(); break;
                        case TerminalProgramSteps.BatchOrderControl: AddBatchOrderControl(); break;
                        case TerminalProgramSteps.SupplierProject: AddSupplierProject(); break;
                        case TerminalProgramSteps.ProjectType: AddProjectType(); break;
                        case TerminalProgramSteps.WeighingOneStep: AddWeighingOneStep(); break;
                        case TerminalProgramSteps.CardPayment: AddCardPaymentStep(); break;
                        case TerminalProgramSteps.SendReceipt: AddSendReceiptStep(); break;
                        case TerminalProgramSteps.ZoneKm: AddZoneKmStep(); break;
                        case TerminalProgramSteps.CardAuthorization: AddCardAuthorizationStep(); break;
                        case TerminalProgramSteps.SendReceiptSelector: AddSendReceiptSelectorStep(); break;
                        case TerminalProgramSteps.Storage: AddStorageStep(); break;
                        case TerminalProgramSteps.AdjustmentWeight: AddAdjustmentWeightStep(); break;
                        case TerminalProgramSteps.OrderedQuantity: AddOrderedQuantityStep(); break;
                        case TerminalProgramSteps.OrderedQuantity2: AddOrderedQuantity2Step(); break;
                        case TerminalProgramSteps.InventoryDirection: AddInventoryDirectionStep(); break;
                        case TerminalProgramSteps.InventoryStorage: AddInventoryStorageStep(); break;
                        case TerminalProgramSteps.ProductDeliveryInfo: AddProductDeliveryInfoStep(); break;
                        case TerminalProgramSteps.Shipment: AddShipmentStep(); break;
                        case TerminalProgramSteps.ShipmentOrder: AddShipmentOrderStep(); break;
                        case TerminalProgramSteps.ShipmentOrderLocation: AddShipmentOrderLocationStep(); break;
                        case TerminalProgramSteps.ShipmentLoad: AddShipmentLoadStep(); break;
                        case TerminalProgramSteps.ShipmentOrderLine: AddShipmentOrderLineStep(); break;
                        case TerminalProgramSteps.SupplyWeight: AddSupplyWeightStep(); break;
                        default: throw new Exception("Unknown program step! (" + step.ToString() + ")");
                    }
                }
            }
        }

        /// <summary>
        /// Maps the export type to the remote-order class built for the order's department. Every
        /// class gets false as its second argument except CallerenXML. The method is static, so it
        /// can be used without a program instance.
        /// </summary>
        public static void SetProgramType(ExportTypes exportType, ref Order order, ref TelreTia.Common.RemoteOrders.RemoteOrder remoteOrder)
        {
            // Cleared first, so an export type not listed below leaves the caller with null
            // instead of an earlier handler.
            remoteOrder = null;

            switch (exportType)
            {
                case ExportTypes.ElnovioImport:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderElnovio(order.Department, false);
                    break;
                case ExportTypes.FileIn:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderFileInFileOutG(order.Department, false);
                    break;
                case ExportTypes.CallerenExport:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderFileInFileOutCalleren(order.Department, false);
                    break;
                case ExportTypes.AxaptaV1:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderAxaptaInAxaptaOutV1(order.Department, false);
                    break;
                case ExportTypes.AxaptaV2:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderAxaptaInAxaptaOutV2(order.Department, false);
                    break;
                case ExportTypes.AxaptaGeneric:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderAxaptaGeneric(order.Department, false);
                    break;
                case ExportTypes.AxaptaMinerals:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderAxaptaMinerals(order.Department, false);
                    break;
                case ExportTypes.AxaptaWaste:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderAxaptaWaste(order.Department, false);
                    break;
                case ExportTypes.PKLWS:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderPKLWS(order.Department, false);
                    break;
                case ExportTypes.Sitos:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderSitos(order.Department, false);
                    break;
                case ExportTypes.VismaBusiness:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderVismaBusiness(order.Department, false);
                    break;
                case ExportTypes.PA:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderPA(order.Department, false);
                    break;
                case ExportTypes.FENVOVEL:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderFileInFileOutFENVOVEL(order.Department, false);
                    break;
                case ExportTypes.Alvilin:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderAlvilin(order.Department, false);
                    break;
                case ExportTypes.Dalrerel:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderDalrerel(order.Department, false);
                    break;
                case ExportTypes.Concorde:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderConcorde(order.Department, false);
                    break;
                case ExportTypes.Bribefen:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderBribefen(order.Department, false);
                    break;
                case ExportTypes.CallerenXML:
                    // Only CallerenXML reads its second argument from a per-computer setting; it
                    // is true only when ProcessInputOrders is exactly "1".
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderCallerenXML(order.Department, DBAccess.GetAppSetting("ProcessInputOrders", 0, null, null, null, TelreTia.Common.AppManagement.ManagerLibrary.ComputerNameInRealEnvironment).Value == "1");
                    break;
                case ExportTypes.Focus:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderFocus(order.Department, false);
                    break;
                case ExportTypes.Benninghoven:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderBenninghoven(order.Department, false);
                    break;
                case ExportTypes.Brise:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderBrise(order.Department, false);
                    break;
                case ExportTypes.SAP:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderSAPXML(order.Department, false);
                    break;
                case ExportTypes.Norvanor:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderNorvanor(order.Department, false);
                    break;
                case ExportTypes.Pridador:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderPridador(order.Department, false);
                    break;
                case ExportTypes.SaltWorks:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderSaltWorks(order.Department, false);
                    break;
				case ExportTypes.InforM3:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderInforM3(order.Department, false);
                    break;
                case ExportTypes.AxaptaAX:
                    remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderAxaptaAX(order.Department, false);
                   break;
                case ExportTypes.Webgate:
                   remoteOrder = new TelreTia.Common.RemoteOrders.RemoteOrderWebgate(order.Department, false);
                   break;
            }
        }

        #region Private Methods - Adding steps at runtime

        /// <summary>
        /// Asks for an order number only for a new order whose card has no client. Terminals whose
        /// name contains "(ANPR)" always get the step.
        /// </summary>
        private void AddOrderNo()
        {
            if ((!m_Order.IsNew | !m_Card.Client.IsNew) & !m_Terminal.Name.Contains("(ANPR)")) return;
            Add(TerminalProgramSteps.Order);
        }

        /// <summary>
        /// Fills the order's client from the card or the card filters, or adds the Client step. An
        /// existing order that already has a client is left unchanged.
        /// </summary>
        private void AddClient()
        {
            if (!m_Order.IsNew & !m_Order.Client.IsNew) return;

            if (m_Card.Client.IsNew)
            {
                // Exactly one client-only filter row (ClientID set, ProjectID null) picks the
                // client automatically. With zero or two or more rows the driver must choose, so
                // the step is added.
                if (Engine.GetCount("CardFilters", "CardID = " + m_Card.ID + " AND NOT ClientID IS NULL AND ProjectID IS NULL") == 1)
                {
                    Client client = new Client();
                    client.Read(Convert.ToInt32(Engine.ExtecuteSQLReturnResult("SELECT ClientID FROM CardFilters WHERE CardID = " + m_Card.ID + " AND NOT ClientID IS NULL AND ProjectID IS NULL")));
                    m_Order.Client = client;
                }
                else
                    Add(TerminalProgramSteps.Client);
            }
            else
            {
                // A client fixed on the card must be valid for the order's department and for
                // today. Otherwise the whole rebuild fails with the prohibited-client message.
                if (!m_Card.Client.IsValidOnDepartment(m_Order.Department) | !m_Card.Client.IsValidOnDate(DateTime.Now))
                    throw new Exception(TelreTia.Devices.Properties.Resources.StepMessage_ClientProhibited1 + "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_ClientProhibited2);

                // The client and its group are set on the order before the credit checks, because
                // the balance check below is made against m_Order.
                m_Order.Client = m_Card.Client;
                m_Order.ClientGroup = m_Card.Client.ClientGroup;

                if (m_Terminal.TerminalController.CheckCreditLimit(false) == false)
                    throw new Exception(TelreTia.Devices.Properties.Resources.TerminalMessage_CustomerCredit1 + "\r\n" + TelreTia.Devices.Properties.Resources.TerminalMessage_CustomerCredit2);

                // Second credit check, done only when CheckCreditOnTerminal is "1" for the
                // department. It fails only if the balance is invalid and the client's credit
                // reaction is Warning or Prohibited. Any other reaction lets an invalid balance
                // through.
                if (DBAccess.GetAppSetting("CheckCreditOnTerminal", 1, null, m_Order.Department, null).Value == "1" && EDLibrary.IsValidBalance(m_Order, false) == false && (m_Order.Client.CreditLimit.Reaction == CreditReaction.Warning | m_Order.Client.CreditLimit.Reaction == CreditReaction.Prohibited))
                    throw new Exception(TelreTia.Devices.Properties.Resources.TerminalMessage_CustomerCredit1 + "\r\n" + TelreTia.Devices.Properties.Resources.TerminalMessage_CustomerCredit2);
            }
        }

        /// <summary>
        /// Chooses the order's project from the card or from the client's projects, or adds the
        /// Project step. It skips existing orders that already have both client and project.
        /// </summary>
        private void AddProject()
        {
            if (!m_Order.IsNew & !m_Order.Client.IsNew & !m_Order.Project.IsNew) return;

            try
            {
                // Candidate projects are the client's non-deleted projects, minus those restricted
                // for the order's department. If the card has project filters for this client,
                // only the filtered projects remain.
                GenericCollection col = new GenericCollection("Projects");
                col.Criteria = "RecordDeleted = 0 AND ClientID = " + m_Order.Client.ID;
                col.Criteria = col.Criteria + " AND ID NOT IN (SELECT ProjectID FROM DepartmentProjectRestrictions WHERE RecordDeleted = 0 AND DepartmentId = " + m_Order.Department.ID + ")";

                if (Engine.Exists("CardFilters", "CardID = " + m_Card.ID + " AND NOT ProjectID IS NULL AND ClientID = " + m_Order.Client.ID))
                {
                    col.Criteria = col.Criteria + " AND Projects.ID IN (SELECT ProjectID FROM CardFilters WHERE CardID = " + m_Card.ID + " AND ClientID = " + m_Order.Client.ID + ")";
                }

                col.ReadCollection();

                // A project fixed on the card wins over the query. If it is not valid for the
                // department, the order's project is cleared before the exception so the invalid
                // value does not stay set.
                if (!m_Card.Project.IsNew)
                {
                    m_Order.Project = m_Card.Project;
                    if (!m_Order.Project.IsValidOnDepartment(m_Order.Department))
                    {
                        m_Order.Project = null;
                        throw new Exception(TelreTia.Devices.Properties.Resources.Project + " " + m_Card.Project.ToString() + "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_ClientProhibited2);
                    }
                }
                else
                {
                    // With no client yet the candidate list means nothing, so the driver is asked.
                    // Otherwise one candidate is chosen automatically, several mean asking, and
                    // none leaves the project empty with no step.
                    if (m_Order.Client.IsNew)
                        Add(TerminalProgramSteps.Project);
                    else
                        switch (col.Count)
                        {
                            case 0:
                                break;
                            case 1:
                                m_Order.Project = col[0] as Project;
                                break;
                            default:
                                Add(TerminalProgramSteps.Project);
                                break;
                        }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like AddProject but for the supplier side. Candidate projects are those whose
        /// ProjectSupplierID is the card's supplier, and a supplier project on the card is copied
        /// over directly.
        /// </summary>
        private void AddSupplierProject()
        {
            if (!m_Order.IsNew & !m_Order.Supplier.IsNew) return;

            try
            {
                if (m_Card.SupplierProject.IsNew)
                {
                    if (m_Card.Supplier.IsNew)
                        Add(TerminalProgramSteps.SupplierProject);
                    else
                    {
                        GenericCollection col = new GenericCollection("Projects");
                        col.Criteria = "RecordDeleted = 0 AND ProjectSupplierID = " + m_Card.Supplier.ID;
                        col.ReadCollection();

                        switch (col.Count)
                        {
                            case 0:
                                break;
                            case 1:
                                m_Order.SupplierProject = col[0] as Project;
                                break;
                            default:
                                Add(TerminalProgramSteps.SupplierProject);
                                break;
                        }
                    }
                }
                else
                    m_Order.SupplierProject = m_Card.SupplierProject;
            }
            catch (Exception ex)
            {
                // If the exception text contains "does not exist" after its start, the failed
                // lookup becomes a SupplierProject step. Any other exception propagates.
                if (ex.Message.IndexOf("does not exist") > 0)
                {
                    Add(TerminalProgramSteps.SupplierProject);
                    return;
                }
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Notes are asked for only while the order has none and the card allows notes. AddNotes2
        /// applies the same rule to the second notes field.
        /// </summary>
        private void AddNotes()
        {
            if (!string.IsNullOrEmpty(m_Order.Notes)) return;

            if (m_Card.AddNotes) Add(TerminalProgramSteps.Notes);  
        }

        private void AddNotes2()
        {
            if (!string.IsNullOrEmpty(m_Order.Notes2)) return;

            if (m_Card.AddNotes) Add(TerminalProgramSteps.Notes2);
        }

        /// <summary>
        /// The public-weighing helpers add their step unconditionally, even for existing orders.
        /// </summary>
        private void AddPublicVehicle()
        {
            Add(TerminalProgramSteps.PublicVehicle);
        }

        private void AddPublicTrailer()
        {
            Add(TerminalProgramSteps.PublicTrailer);
        }

        private void AddPublicHaulier()
        {
            Add(TerminalProgramSteps.PublicHaulier);
        }

        private void AddPublicNotes()
        {
            Add(TerminalProgramSteps.PublicNotes);
        }

        private void AddPublicWeighing()
        {
            Add(TerminalProgramSteps.PublicWeighing);
        }

        private void AddPublicClient()
        {
            Add(TerminalProgramSteps.PublicClient);
        }

        private void AddProduct()
        {
            if (!m_Order.IsNew & m_Card.ProductApproval == false & !m_Order.Lines[0].Product.IsNew
                && string.IsNullOrEmpty(m_Order.Lines.GetLineByNumber(1).S1_Splits)) return;
            
            // Clearing this before the product is settled means AddWeighing's unit-based skip does
            // not apply unless something sets the flag again.
            m_CanCubic = false;

            if (m_Card.Product.IsNew)
            {
                if (Engine.GetCount("CardFilters", "CardID = " + m_Card.ID + " AND NOT ProductID IS NULL") == 1)
                {
                    Product product = new Product();
                    product.Read(Convert.ToInt32(Engine.ExtecuteSQLReturnResult("SELECT ProductID FROM CardFilters WHERE CardID = " + m_Card.ID + " AND NOT ProductID IS NULL")));
                    m_Order.Lines[0].Product = product;
                }
                else
                    Add(TerminalProgramSteps.Product);
            }
            else
            {
                // A product fixed on the card must be valid for the department and for today.
                // Otherwise the rebuild fails with the prohibited-product message.
                if (!m_Card.Product.IsValidOnDepartment(m_Order.Department) | !m_Card.Product.IsValidOnDate(DateTime.Now))
                    throw new Exception(TelreTia.Devices.Properties.Resources.StepMessage_ProductProhibited1 + "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_ProductProhibited2);

                // Only terminals with a batcher (non-empty Guid) pick a storage. The first
                // non-deleted storage for the product is used, limited to the department's company
                // unless ShareStoragesBetweenCompanies is "1". With no storage, the order's
                // storage is set to null.
                if (m_Terminal.Batcher.Guid != Guid.Empty)
                {
                    GenericCollection storages = new GenericCollection("Storages");
                    storages.Criteria = "RecordDeleted = 0 AND ProductID = " + m_Card.Product.ID;

                    if (DBAccess.GetAppSetting("ShareStoragesBetweenCompanies", 1, null, null, null).Value != "1")
                        storages.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;

                    storages.ReadCollection();

                    if (storages.Count == 0)
                        m_Order.Storage = null;
                    else
                    {
                        m_Terminal.TerminalController.Storage = storages[0] as Storage;
                        m_Order.Storage = storages[0] as Storage;
                    }
                }
                m_Terminal.TerminalController.CheckProductStorageIn(m_Card.Product);
                m_Order.Lines[0].Product = m_Card.Product;

                // On an existing order, a card with ProductApproval still adds the Product step
                // even though the product was just filled in, so the choice is confirmed at the
                // terminal.
                if (m_Card.ProductApproval & !m_Order.IsNew) 
                    Add(TerminalProgramSteps.Product);
        
            }
        }
        
        private void AddCubic()
        {
            Add(TerminalProgramSteps.Cubic);
        }

        private void AddCount()
        {
            Add(TerminalProgramSteps.Count);
        }

        private void AddWeighing()
        {
            Unit unit = m_Order.Lines[0].Product.Unit;

            if (m_CanCubic & (unit.ID == 2 | unit.ID == 3)) return;
            Add(TerminalProgramSteps.Weighing);

            // Two-vehicle cards get a wait step and then a separate trailer weighing, in that
            // order, right after the main Weighing.
            if (m_Card.TwoVehicles)
            {
                Add(TerminalProgramSteps.WaitForTrailer);
                Add(TerminalProgramSteps.WeighingTrailer);
            }
        }

        /// <summary>
        /// Decides whether the driver enters a tare. The skip rule depends on the export type.
        /// </summary>
        private void AddTara()
        {
            if (exportType == ExportTypes.Focus)
            {
                if (!m_Order.IsNew && m_Order.Lines[0].S1_Weight > 0) return;
            }
            else
            {
                if (!m_Order.IsNew & string.IsNullOrEmpty(m_Order.Lines.GetLineByNumber(1).S2_Splits)) return;
            }

            // Tare is asked for when the card has no vehicle, or when the vehicle uses fast tare
            // on this department and has stored weights. Because | is non-short-circuit,
            // UseFastTaraOnDepartment runs even for a card with no vehicle.
            if (m_Card.Vehicle.IsNew | (m_Card.Vehicle.UseFastTaraOnDepartment(m_Order.Department.ID) && m_Card.Vehicle.VehicleWeights.Count > 0))
                Add(TerminalProgramSteps.Tara);
        }

        private void AddCounty()
        {
            if (m_Order.IsNew) Add(TerminalProgramSteps.County);
        }

        private void AddClientGroup()
        {
            if (!m_Order.IsNew) return;
            if (m_Card.ClientGroupApproval) Add(TerminalProgramSteps.ClientGroup);
        }

        /// <summary>
        /// Resolves the order's department for new orders. It may add the Vehicle step first so the
        /// vehicle is still asked before the department.
        /// </summary>
        private void AddDepartment()
        {
            if (!m_Order.IsNew) return;

            if (m_Card.Vehicle.IsNew && !List.Contains(TerminalProgramSteps.Vehicle) && !List.Contains(TerminalProgramSteps.PublicVehicle)) Add(TerminalProgramSteps.Vehicle);
            
            if (undefinedDepartment)
                Add(TerminalProgramSteps.Department);
            else
            {
                // Cases with defaultDepartmentID. If it is 0, or equals the card's department, the
                // card's department is used. If the card has no department and a default is set,
                // the default department is read. Otherwise the code falls through to the else
                // below.
                if (m_Card.Department.IsNew == false & (defaultDepartmentID == 0 | (defaultDepartmentID != 0 & defaultDepartmentID == m_Card.Department.ID)))
                    m_Order.Department = m_Card.Department;
                else if (m_Card.Department.IsNew & defaultDepartmentID != 0)
                {
                    Department department = new Department();
                    department.Read(defaultDepartmentID);
                    m_Order.Department = department;
                }
                else
                {
                    // A card bound to a department other than the non-zero default is rejected.
                    // The remaining case, a card with no department and no default, asks the
                    // driver and marks the department as undefined for the rest of the job.
                    if (m_Card.Department.IsNew == false & defaultDepartmentID != 0 & m_Card.Department.ID != defaultDepartmentID)
                    {

                        throw new Exception(TelreTia.Devices.Properties.Resources.WrongDepartment);
                    }
                    Add(TerminalProgramSteps.Department);
                    undefinedDepartment = true;
                }

                // The replication check and the SearchPrjFirst refresh run even when the
                // Department step was just added, so both use whatever department the order holds
                // at this moment.
                if (!m_Order.ValidForReplicationOnDepartment()) throw new Exception(TelreTia.Devices.Properties.Resources.StepMessage_DepartmentReplication1 + "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_DepartmentReplication2);
                searchProjectFirst = Convert.ToBoolean(DBAccess.GetDBSettings(m_Order.Department.ID, "SearchPrjFirst", "False"));
            }
        }

        /// <summary>
        /// Adds a Vehicle step only if the card has no vehicle and no vehicle step is present. The
        /// order must also lack a vehicle, unless the terminal reads cards in any mode other than
        /// DoNotUseCardReader.
        /// </summary>
        private void AddVehicle()
        {
            if ((m_Order.Vehicle.IsNew | m_Terminal.CardReaderMode != CardReaderModes.DoNotUseCardReader) && m_Card.Vehicle.IsNew && !List.Contains(TerminalProgramSteps.Vehicle) && !List.Contains(TerminalProgramSteps.PublicVehicle)) 
                Add(TerminalProgramSteps.Vehicle);
        }

        private void AddSupplierProductCode()
        {
           if(!m_Order.Client.IsNew & !m_Order.Lines[0].Product.IsNew) return;
            Add(TerminalProgramSteps.SupplierProductCode);
        }

        private void AddDeliveryNote()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.DeliveryNote);
        }

        /// <summary>
        /// An existing order that already has a supplier keeps it. Otherwise the card's supplier is
        /// copied, or the driver is asked when the card has none. AddHaulier follows the same
        /// pattern for the haulier.
        /// </summary>
        private void AddSupplier()
        {
            if (!m_Order.IsNew && !m_Order.Supplier.IsNew) return;

            if (m_Card.Supplier.IsNew)
            {
                Add(TerminalProgramSteps.Supplier);
            }
            else
            {
                m_Order.Supplier = m_Card.Supplier;
            }
        }

        private void AddHaulier()
        {
            if (!m_Order.IsNew && !m_Order.Haulier.IsNew) return;

            if (m_Card.Haulier.IsNew)
            {
                Add(TerminalProgramSteps.Haulier);
            }
            else
            {
                m_Order.Haulier = m_Card.Haulier;
            }
        }

        private void AddBatchOrder()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.BatchOrder);
        }

        private void AddBatchOrderControl()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.BatchOrderControl);
        }
        
        private void AddProjectType()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.ProjectType);
        }
        
        private void AddWeighingOneStep()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.WeighingOneStep);
        }

        /// <summary>
        /// Outside credit-card mode, payment is asked only on new orders. In credit-card mode with
        /// free weighing enabled on the controller's card, the step is skipped for new orders and
        /// whenever AllowFreeWeighing accepts the order against the terminal's free transaction and
        /// quantity limits.
        /// </summary>
        private void AddCardPaymentStep()
        {
            if (m_Terminal.CardReaderMode != CardReaderModes.UseCreditCard)
            {
                if (!m_Order.IsNew) return;
            }
            else
                if (m_Terminal.TerminalController.m_Card.FreeWeighingEnabled)
                {
                    if (m_Order.IsNew || m_Terminal.TerminalController.m_Card.AllowFreeWeighing(m_Order.ID, m_Terminal.FreeTransactions, m_Terminal.FreeQuantity)) return;
                }

            Add(TerminalProgramSteps.CardPayment);
        }

        /// <summary>
        /// Existing orders get a receipt step only on credit-card terminals. New orders always get
        /// one. AddSendReceiptSelectorStep uses the same rule.
        /// </summary>
        private void AddSendReceiptStep()
        {
            if (!m_Order.IsNew & m_Terminal.CardReaderMode != CardReaderModes.UseCreditCard) return;
            Add(TerminalProgramSteps.SendReceipt);
        }

        private void AddZoneKmStep()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.ZoneKm);
        }

        private void AddCardAuthorizationStep()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.CardAuthorization);
        }

        private void AddSendReceiptSelectorStep()
        {
            if (!m_Order.IsNew & m_Terminal.CardReaderMode != CardReaderModes.UseCreditCard) return;
            Add(TerminalProgramSteps.SendReceiptSelector);
        }

        private void AddStorageStep()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.Storage);
        }

        private void AddAdjustmentWeightStep()
        {
            Add(TerminalProgramSteps.AdjustmentWeight);
        }

        private void AddOrderedQuantityStep()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.OrderedQuantity);
        }

        private void AddOrderedQuantity2Step()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.OrderedQuantity2);
        }

        private void AddInventoryDirectionStep()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.InventoryDirection);
        }

        private void AddInventoryStorageStep()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.InventoryStorage);
        }

        private void AddProductDeliveryInfoStep()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.ProductDeliveryInfo);
        }

        private void AddShipmentStep()
        {
            Add(TerminalProgramSteps.Shipment);
        }

        private void AddShipmentOrderStep()
        {
            Add(TerminalProgramSteps.ShipmentOrder);
        }

        private void AddShipmentOrderLocationStep()
        {
            Add(TerminalProgramSteps.ShipmentOrderLocation);
        }

        private void AddShipmentLoadStep()
        {
            Add(TerminalProgramSteps.ShipmentLoad);
        }

        private void AddShipmentOrderLineStep()
        {
            Add(TerminalProgramSteps.ShipmentOrderLine);
        }
        
        private void AddSupplyWeightStep()
        {
            if (!m_Order.IsNew) return;
            Add(TerminalProgramSteps.SupplyWeight);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Starts a job on the list as already built. It resets the index and the per-job flags,
        /// then raises ProgramStart, but does not rebuild the steps.
        /// </summary>
        public void StartJob()
        {
            undefinedDepartment = false;
            m_CurrentStep = 0;
            publicWeighing = false;
            OnProgramTrigger(new ProgramEventArgs(this, ProgramEvents.ProgramStart));
        }
        
        /// <summary>
        /// Advances while a later step exists. On the last step the index stays put and ProgramEnd
        /// fires. For example, with 4 steps, index 2 moves to 3 with StepStart, and at index 3
        /// ProgramEnd fires.
        /// </summary>
        public void NextStep()
        {
            if (m_CurrentStep < this.List.Count - 1)
            {
                m_CurrentStep++;
                OnProgramTrigger(new ProgramEventArgs(this, ProgramEvents.StepStart));
            }
            else
            {
                OnProgramTrigger(new ProgramEventArgs(this, ProgramEvents.ProgramEnd));
            }
        }

        /// <summary>
        /// Raises StepStart again for the same index, so listeners re-run the current step.
        /// </summary>
        public void RestartStep()
        {
            OnProgramTrigger(new ProgramEventArgs(this, ProgramEvents.StepStart));
        }

        /// <summary>
        /// Returns to step 0 and reloads the free-card list so the Card prompt is current. Unlike
        /// StartJob, it raises no event and leaves undefinedDepartment as it is.
        /// </summary>
        public void Reset()
        {
            m_CurrentStep = 0;
            publicWeighing = false;
            if (colFreeCards != null)
                colFreeCards.ReadCollection();
        }

        /// <summary>
        /// Moves to the first occurrence of the step and raises StepStart. If the step is absent,
        /// no event fires and m_CurrentStep ends equal to Count, which the indexer maps to the last
        /// step.
        /// </summary>
        public void SetCurrentStep(TerminalProgramSteps step)
        {
            m_CurrentStep = 0;
            foreach (TerminalProgramSteps ts in this)
            {
                if (ts == step)
                {
                    OnProgramTrigger(new ProgramEventArgs(this, ProgramEvents.StepStart));
                    return;
                }
                else
                    m_CurrentStep++;
            }
        }

        /// <summary>
        /// Raises the event that matches e.Event, then sends a StepChanged line over TCP/IP. The
        /// line is name|guid|StepChanged|current step|guid followed by the EOF marker, and it is
        /// sent for every event type, including ProgramEnd.
        /// </summary>
        protected virtual void OnProgramTrigger(ProgramEventArgs e)
        {
            switch (e.Event)
            {
                case ProgramEvents.ProgramStart: if (ProgramStart != null) ProgramStart(this, e); break;
                case ProgramEvents.ProgramEnd: if (ProgramEnd != null) ProgramEnd(this, e); break;
                case ProgramEvents.StepStart: if (StepStart != null) StepStart(this, e); break;
                case ProgramEvents.StepComplete: if (StepComplete != null) StepComplete(this, e); break;
            }

            // Send failures are swallowed, so a communication error never stops the step change
            // that the event listeners have already handled.
            try
            {
                if (m_Terminal.HardwareCommunicator is TelreTia.Devices.Common.HardwareTCPIPCommunicator)
                    m_Terminal.HardwareCommunicator.Write(m_Terminal.Name + "|" + m_Terminal.Guid + "|StepChanged|" + CurrentStep.ToString() + "|" + m_Terminal.Guid + TelreTia.Common.AppManagement.ManagerLibrary.EOF);
            }
            catch { }
        }
        #endregion

        #region Collection methods
        /// <summary>
        /// Returns the position where the step was appended.
        /// </summary>
        internal int Add(TerminalProgramSteps value)
        {
            return this.List.Add(value);
        }
        /// <summary>
        /// Takes the value before the index, which is the reverse of IList.Insert.
        /// </summary>
        internal void Insert(TerminalProgramSteps value, int index)
        {
            this.List.Insert(index, value);
        }
        /// <summary>
        /// Removes only the first occurrence of the step, and does nothing if the step is absent.
        /// </summary>
        internal void Remove(TerminalProgramSteps value)
        {
            int count = 0;
            foreach (TerminalProgramSteps ts in this)
            {
                if (ts == value)
                {
                    this.RemoveAt(count);
                    return;
                }
                count++;
            }
        }

        /// <summary>
        /// An index equal to Count returns the last step instead of throwing. For example, with 3
        /// steps, index 3 returns the step at 2. Any other out-of-range index still throws.
        /// </summary>
        public TerminalProgramSteps this[int index]
        {
            get
            {
                if (index == this.List.Count)
                    return (TerminalProgramSteps)this.List[index - 1];
                else
                    return (TerminalProgramSteps)this.List[index];
            }
            set
            {
                this.List[index] = value;
            }
        }

        public TerminalProgramSteps CurrentStep
        {
            get
            {
                return this[m_CurrentStep];
            }
        }
        #endregion

        #region Localizations
        /// <summary>
        /// Prompt for the step at m_CurrentStep, read through the same indexer fallback.
        /// </summary>
        public string StepMessage()
        {
            return StepMessage(this[m_CurrentStep]);
        }

        /// <summary>
        /// Builds the display prompt for a step, usually two lines joined by "\r\n". Many cases use
        /// EDLibrary.GetAlternateTextFromExternalResources with a key and a built-in resource
        /// string. A step with no case returns an empty string.
        /// </summary>
        public string StepMessage(TerminalProgramSteps action)
        {
            string text = string.Empty, cards = string.Empty;
            int ptCustomersCount;
            Unit unit, unit2;
            switch (action)
            {
                case TerminalProgramSteps.Card:

                    // This ANPR check upper-cases the terminal name first, so it matches any
                    // letter case.
                    if (m_Terminal.Name.ToUpper().Contains("(ANPR)"))
                    {
                        text = TelreTia.Devices.Properties.Resources.Ready.ToUpper();
                        text += "\r\n" + TelreTia.Devices.Properties.Resources.WaitingForVehicle.ToUpper();
                    }
                    else
                        if (m_Terminal.CardReaderMode == CardReaderModes.UseStartButton)
                        {
                            text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_ChooseDestination3", TelreTia.Devices.Properties.Resources.StepMessage_ChooseDestination3);
                            text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_ChooseDestination4", TelreTia.Devices.Properties.Resources.StepMessage_ChooseDestination4);
                        }
                        else if (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)
                        {
                            text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Card1", TelreTia.Devices.Properties.Resources.StepMessage_Card1);
                            text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Card6", TelreTia.Devices.Properties.Resources.StepMessage_Card6);
                        }
                        else
                            if (this.colFreeCards == null || this.colFreeCards.Count == 0)
                            {
                                if (m_Terminal.CardReaderMode == CardReaderModes.DoNotUseCardReader)
                                {
                                    text = TelreTia.Devices.Properties.Resources.StepMessage_Card4;
                                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_Card5;
                                }
                                else
                                {
                                    text = TelreTia.Devices.Properties.Resources.StepMessage_Card1;
                                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_Card2;
                                }
                            }
                            else
                                if (this.colFreeCards.Count > 0)
                                {
                                    if (m_Terminal.CardReaderMode == CardReaderModes.UseCardReaderAndKeypad)
                                    {
                                        text = TelreTia.Devices.Properties.Resources.StepMessage_Card2;
                                        text += " " + TelreTia.Devices.Properties.Resources.StepMessage_Card3 + "\r\n";
                                    }
                                    else
                                    {
                                        text = TelreTia.Devices.Properties.Resources.StepMessage_ChooseDestination1;
                                        if (m_Terminal.CardReaderMode == CardReaderModes.DoNotUseCardReader) text += " && ENTER";
                                        text += "\r\n";
                                    }

                                    // Lists each free card as "RefNo.DEPARTMENT / ". A card is
                                    // skipped when "/ " plus its RefNo is already in the text, so
                                    // repeated RefNos appear once.
                                    if (m_Terminal.CardReaderMode != CardReaderModes.UseStartButton)
                                    {
                                        foreach (Card card in this.colFreeCards)
                                            cards += (cards.Contains("/ " + card.RefNo.ToString()) ? string.Empty : card.RefNo + "." + card.Department.Name.ToUpper() + " / ");
                                    }

                                    // Removes the final "/ ", leaving a trailing space. For
                                    // example, "12.NORTH / 14.SOUTH / " becomes "12.NORTH /
                                    // 14.SOUTH ".
                                    if (cards.Length > 2) cards = cards.Remove(cards.Length - 2, 2);
                                    // Display width is DISPLAY_AREA_TO.X - DISPLAY_AREA_FROM.X +
                                    // 1. For example, 0 to 39 gives 40 characters. A longer list
                                    // is replaced by a RefNo-only list under the Card2/Card3
                                    // header.
                                    if (cards.Length > m_Terminal.DISPLAY_AREA_TO.X - m_Terminal.DISPLAY_AREA_FROM.X + 1)
                                    {
                                        text = TelreTia.Devices.Properties.Resources.StepMessage_Card2;
                                        text += " " + TelreTia.Devices.Properties.Resources.StepMessage_Card3 + "\r\n";

                                        foreach (Card card in this.colFreeCards)
                                            text += (text.Contains("/ " + card.RefNo.ToString()) ? string.Empty : card.RefNo + " / ");

                                        text = text.Remove(text.Length - 2, 2);
                                    }
                                    else
                                        text += cards;
                                }

                    break;

                case TerminalProgramSteps.Client:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Client1", TelreTia.Devices.Properties.Resources.StepMessage_Client1);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Client2", TelreTia.Devices.Properties.Resources.StepMessage_Client2);

                    break;

                case TerminalProgramSteps.Product:
                    // Counts products the department may use, leaving out restricted products and
                    // product types with Flag1 = 1. Credit-card terminals with five or fewer such
                    // products show the single-line Product3 prompt instead.
                    ptCustomersCount = Engine.GetCount("Products", "ID NOT IN (SELECT ProductID FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + ") AND ProductTypeID NOT IN (SELECT ID FROM ProductTypes WHERE Flag1 = 1) AND RecordDeleted = 0 AND CompanyID = " + m_Order.Department.Company.ID);
                    if (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard && ptCustomersCount <= 5)
                    {
                        text = TelreTia.Devices.Properties.Resources.StepMessage_Product3;
                    }
                    else
                    {
                        text = TelreTia.Devices.Properties.Resources.StepMessage_Product1;
                        text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_Product2;
                    }

                    // Appends the RefNo of the controller order's current product. Any failure,
                    // such as an order with no lines, is ignored and leaves the prompt unchanged.
                    try
                    {
                        OrderLine line = m_Terminal.TerminalController.Order.Lines[0];

                        if (!line.Product.IsNew)
                            text += " (" + line.Product.RefNo + ") ";

                    }
                    catch { }

                    break;
                case TerminalProgramSteps.ClientGroup:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_ClientGroup1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_ClientGroup2;

                    break;
                case TerminalProgramSteps.County:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_County1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_County2;

                    text += string.IsNullOrEmpty(m_Terminal.TerminalController.Order.CountyNo) ? string.Empty : " (" + m_Terminal.TerminalController.Order.CountyNo + ") ";

                    break;

                case TerminalProgramSteps.Project:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Project1", TelreTia.Devices.Properties.Resources.StepMessage_Project1);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Project2", TelreTia.Devices.Properties.Resources.StepMessage_Project2);

                    break;

                case TerminalProgramSteps.Notes:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Notes11", TelreTia.Devices.Properties.Resources.StepMessage_Notes11);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Notes12", TelreTia.Devices.Properties.Resources.StepMessage_Notes12);

                    break;
                case TerminalProgramSteps.Notes2:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Notes21", TelreTia.Devices.Properties.Resources.StepMessage_Notes21);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Notes22", TelreTia.Devices.Properties.Resources.StepMessage_Notes22);

                    break;
                case TerminalProgramSteps.Weighing:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_WeighingTruck1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_WeighingTruck2;

                    break;
                case TerminalProgramSteps.WeighingTrailer:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_WeighingTrailer1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_WeighingTrailer2;

                    break;
                case TerminalProgramSteps.WaitForTrailer:
            
                    text = TelreTia.Devices.Properties.Resources.StepMessage_WaitForTrailer1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_WaitForTrailer2;
            
                    break;
                case TerminalProgramSteps.Cubic:
                case TerminalProgramSteps.Count:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_Cubic1;

                    // Unit ID 6 on either unit selects Cubic2. Otherwise unit ID 7 on either unit
                    // selects Cubic3. With neither, only the first line is shown.
                    unit = m_Order.Lines[0].Product.Unit;
                    unit2 = m_Order.Lines[0].Product.Unit2;

                    if (unit.ID == 6 | unit2.ID == 6)
                        text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_Cubic2;
                    else if (unit.ID == 7 | unit2.ID == 7)
                        text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_Cubic3;

                    break;
                case TerminalProgramSteps.Tara:
            
                     text =  !(m_Order == null || m_Order.Lines.Count <= 0 || m_Order.Lines[0].Product.Unit.ID != 7) ? TelreTia.Devices.Properties.Resources.Volume : TelreTia.Devices.Properties.Resources.StepMessage_Tara1;

                     if (!string.IsNullOrEmpty(TelreTia.Devices.Properties.Resources.StepMessage_Tara2))
                         text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_Tara2;
                    
                    break;
                case TerminalProgramSteps.Department:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_Department1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_Department2;

                    break;
                case TerminalProgramSteps.Order:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_OrderNo1", TelreTia.Devices.Properties.Resources.StepMessage_OrderNo1);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_OrderNo2", TelreTia.Devices.Properties.Resources.StepMessage_OrderNo2);

                    break;
                case TerminalProgramSteps.Vehicle:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Vehicle1", TelreTia.Devices.Properties.Resources.StepMessage_Vehicle1);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Vehicle2", TelreTia.Devices.Properties.Resources.StepMessage_Vehicle2);

                    break;
                case TerminalProgramSteps.SupplierProductCode:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_SupplierProductCode1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_SupplierProductCode2;

                    break;
                case TerminalProgramSteps.DeliveryNote:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_DeliveryNote1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_DeliveryNote2;

                    break;
                case TerminalProgramSteps.PublicHaulier:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_PublicHaulier1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_PublicHaulier2;

                    break;
                case TerminalProgramSteps.PublicVehicle:
            
                    text = TelreTia.Devices.Properties.Resources.StepMessage_PublicVehicle1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_PublicVehicle2;
            
                    break;
                case TerminalProgramSteps.PublicTrailer:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_PublicTrailer1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_PublicTrailer2;

                    break;
                case TerminalProgramSteps.PublicNotes:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_PublicNotes1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_PublicNotes2;

                    break;
                case TerminalProgramSteps.PublicWeighing:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_PublicWeighing1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_PublicWeighing2;

                    break;
                case TerminalProgramSteps.PublicClient:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_Client1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_Client2;

                    break;
                case TerminalProgramSteps.Supplier:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Supplier1", TelreTia.Devices.Properties.Resources.StepMessage_Supplier1);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Supplier2", TelreTia.Devices.Properties.Resources.StepMessage_Supplier2);

                    break;
                case TerminalProgramSteps.Haulier:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Haulier1", TelreTia.Devices.Properties.Resources.StepMessage_Haulier1);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Haulier2", TelreTia.Devices.Properties.Resources.StepMessage_Haulier2);
                    break;
                case TerminalProgramSteps.BatchOrder:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_BatchOrder1;
                    text += "\r\n" + TelreTia.Devices.Properties.Resources.StepMessage_BatchOrder2;

                    // The batch controller's unit is shown when it has a Guid and its name lacks
                    // "(NU)". Otherwise the batcher's scale unit is shown under the same
                    // conditions, provided the scale exists.
                    bool usingController = m_Terminal.BatchController.Guid != Guid.Empty && !m_Terminal.BatchController.Name.Contains("(NU)");

                    if (usingController)
                        text += " (" + m_Terminal.BatchController.MeasurementUnit.ToString() + ") ";
                    else if (m_Terminal.Batcher.Guid != Guid.Empty && !m_Terminal.Batcher.Name.Contains("(NU)") && m_Terminal.Batcher.Scale != null)
                        text += " (" + m_Terminal.Batcher.Scale.MeasurementUnit.ToString() + ") ";

                    break;
                case TerminalProgramSteps.BatchOrderControl:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_BatchOrder3;

                    break;
                case TerminalProgramSteps.SupplierProject:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_SupplierProject1", TelreTia.Devices.Properties.Resources.StepMessage_SupplierProject1);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_SupplierProject2", TelreTia.Devices.Properties.Resources.StepMessage_SupplierProject2);

                    break;
                case TerminalProgramSteps.ProjectType:

                    // Sorting departments get the ProjectType3/4 texts and others get
                    // ProjectType1/2. The selected project type's RefNo is added when one is set.
                    text = m_Terminal.TerminalController.Order.Department.BusinessType == BusinessTypes.Sorting ? TelreTia.Devices.Properties.Resources.StepMessage_ProjectType3 : TelreTia.Devices.Properties.Resources.StepMessage_ProjectType1;
                    text += "\r\n" + (m_Terminal.TerminalController.Order.Department.BusinessType == BusinessTypes.Sorting ? TelreTia.Devices.Properties.Resources.StepMessage_ProjectType4 : TelreTia.Devices.Properties.Resources.StepMessage_ProjectType2);

                    text += m_Terminal.TerminalController.Order.ProjectType.IsNew ? string.Empty : " (" + m_Terminal.TerminalController.Order.ProjectType.RefNo.ToString() + ") ";
                    break;
                case TerminalProgramSteps.WeighingOneStep:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_WeighingOnStep", TelreTia.Devices.Properties.Resources.StepMessage_WeighingOnStep);
                    break;
                case TerminalProgramSteps.CardPayment:
                case TerminalProgramSteps.CardAuthorization:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_CardPayment;

                    break;
                case TerminalProgramSteps.SendReceipt:

                    // The SMS receipt texts are used when ReceiptBySMS is set, and the other pair
                    // otherwise. Each line here ends with "\r\n".
                    if (m_Terminal.ReceiptBySMS)
                    {
                        text = TelreTia.Devices.Properties.Resources.StepMessage_SendReceipt1 + "\r\n";
                        text += TelreTia.Devices.Properties.Resources.StepMessage_SendReceipt2 + "\r\n";
                    }
                    else
                    {
                        text = TelreTia.Devices.Properties.Resources.StepMessage_SendReceipt3 + "\r\n";
                        text += TelreTia.Devices.Properties.Resources.StepMessage_SendReceipt4 + "\r\n";
                    }
                    break;
                case TerminalProgramSteps.ZoneKm:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_ZoneKm1 + "\r\n";
                    text += TelreTia.Devices.Properties.Resources.StepMessage_ZoneKm2;

                    break;
                case TerminalProgramSteps.SendReceiptSelector:

                    // Credit-card terminals get a single-line destination prompt, and other
                    // terminals get two lines.
                    if (m_Terminal.CardReaderMode != CardReaderModes.UseCreditCard)
                    {
                        text = TelreTia.Devices.Properties.Resources.StepMessage_ReceiptDestination1 + "\r\n";
                        text += TelreTia.Devices.Properties.Resources.StepMessage_ReceiptDestination2 + "\r\n";
                    }
                    else
                        text = TelreTia.Devices.Properties.Resources.StepMessage_ReceiptDestination3;

                    break;
                case TerminalProgramSteps.Storage:

                    text = TelreTia.Devices.Properties.Resources.StepMessage_Storage1 + "\r\n";
                    text += TelreTia.Devices.Properties.Resources.StepMessage_Storage2;

                    break;
                case TerminalProgramSteps.AdjustmentWeight:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_AdjustmentWeight21", TelreTia.Devices.Properties.Resources.StepMessage_AdjustmentWeight21);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_AdjustmentWeight22", TelreTia.Devices.Properties.Resources.StepMessage_AdjustmentWeight22);

                    break;
                case TerminalProgramSteps.OrderedQuantity:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_OrderedQuantity21", TelreTia.Devices.Properties.Resources.StepMessage_OrderedQuantity21);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_OrderedQuantity22", TelreTia.Devices.Properties.Resources.StepMessage_OrderedQuantity22 + (m_Terminal.Scale == null ? string.Empty : " (" + m_Terminal.Scale.MeasurementUnit.ToString() + ")") + ": ");

                    break;
                case TerminalProgramSteps.OrderedQuantity2: // don't change names in localization file

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_OrderedQuantity21", TelreTia.Devices.Properties.Resources.StepMessage_OrderedQuantity21);
                    // Looks up the same external keys as OrderedQuantity. Only the built-in second
                    // line differs, using OrderedQuantity23, followed by the scale unit when a
                    // scale exists.
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_OrderedQuantity22", TelreTia.Devices.Properties.Resources.StepMessage_OrderedQuantity23 + (m_Terminal.Scale == null ? string.Empty : " (" + m_Terminal.Scale.MeasurementUnit.ToString() + ")") + ": ");

                    break;
                case TerminalProgramSteps.InventoryDirection:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_InventoryDirection1", TelreTia.Devices.Properties.Resources.StepMessage_InventoryDirection1);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_InventoryDirection2", TelreTia.Devices.Properties.Resources.StepMessage_InventoryDirection2);

                    break;
                case TerminalProgramSteps.InventoryStorage:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_InventoryStorage1", TelreTia.Devices.Properties.Resources.StepMessage_InventoryStorage1);
                    text += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("StepMessage_InventoryStorage2", TelreTia.Devices.Properties.Resources.StepMessage_InventoryStorage2);

                    break;

                #region ERB
                case TerminalProgramSteps.ProductDeliveryInfo:

                    text = EDLibrary.GetAlternateTextFromExternalResources("PressContinue", TelreTia.Devices.Properties.Resources.PressContinue);

                    break;

                case TerminalProgramSteps.Shipment:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_Shimpent", TelreTia.Devices.Properties.Resources.StepMessage_Shimpent);
                    break;

                case TerminalProgramSteps.ShipmentOrder:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_ShimpentOrder", TelreTia.Devices.Properties.Resources.StepMessage_ShimpentOrder);
                    break;

                case TerminalProgramSteps.ShipmentOrderLocation:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_ShimpentOrderLocation", TelreTia.Devices.Properties.Resources.StepMessage_ShimpentOrderLocation);
                    break;

                case TerminalProgramSteps.ShipmentLoad:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_ShimpentLoad", TelreTia.Devices.Properties.Resources.StepMessage_ShimpentLoad);
                    break;
                
              case TerminalProgramSteps.ShipmentOrderLine:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_ShimpentOrderLine", TelreTia.Devices.Properties.Resources.StepMessage_ShimpentLoad);
                         break;
                case TerminalProgramSteps.SupplyWeight:

                    text = EDLibrary.GetAlternateTextFromExternalResources("StepMessage_SupplyWeight", TelreTia.Devices.Properties.Resources.StepMessage_SupplyWeight);
                    break;
                    #endregion
            }

            return text;
        }

        /// <summary>
        /// Linear scan over the list. It gives the same answer as List.Contains, which the Add*
        /// helpers call directly.
        /// </summary>
        public bool Contains(TerminalProgramSteps step)
        {
            foreach (TerminalProgramSteps ts in this)
                if (ts == step) return true;

            return false;
        }

        /// <summary>
        /// Reflects the most recent SearchPrjFirst value, read either for the card's department or
        /// for the order's department.
        /// </summary>
        public bool SearchProjectFirst
        {
            get { return searchProjectFirst; }
        }

        /// <summary>
        /// Set by the fixed-layout branch of SetProgramType, and cleared by StartJob and Reset.
        /// </summary>
        public bool PublicWeighing
        {
            get { return publicWeighing; }
            set { publicWeighing = value; }
        }

        public BusinessTypes BusinessType
        {
            get { return businessType; }
        }

        public SpecialTypes SpecialType
        {
            get { return specialType; }
        }
        #endregion
    }
}
