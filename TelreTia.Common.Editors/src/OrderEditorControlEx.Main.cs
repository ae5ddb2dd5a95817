/*
 * Builds the order screen from a saved layout and wires the part editors into it. The constructor
 * picks the layout for the order's department, loads it, then walks the control tree so each part
 * is kept in m_Parts, stored in its typed field and hooked to this class's handlers, partly
 * through reflection. Edits come back from the parts through ObjectChanged, LinesChanged and
 * similar events, run the rules that span parts and are raised again as OrderChanged. The order
 * goes out to the parts by setting each part's Order property, with m_SettingOrder silencing the
 * change events that causes. Closing and reopening save through SaveObject and put the previous
 * status back when the save fails.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Base.Designers;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The order screen: builds the order layout (OrderLayout application setting, see
    /// OrderEditorDockForm) out of the part editors, hands every part the edited order and
    /// joins their change events to the rules in the other parts of this class.
    /// </summary>
    public partial class OrderEditorControlEx : EditorControl, IUICustomize
    {
        /// <summary>
        /// Raised when a part asks for a weight; the asking box is kept in m_WeightRequestControl
        /// first.
        /// </summary>
        public event EventHandler WeightRequest;
        /// <summary>
        /// Raised after part edits, line or weight changes, a department change, a reopen and an
        /// added picture.
        /// </summary>
        public event EventHandler OrderChanged;
        /// <summary>
        /// Raised only at the end of a successful CloseOrder, after the save.
        /// </summary>
        public event EventHandler OrderFinished;
        /// <summary>
        /// Raised from SaveObject only when the save succeeded and the order has media.
        /// </summary>
        public event EventHandler PictureRequestSave;

        /// <summary>
        /// The department given to the constructor, then the order's department after each
        /// department change; SaveObject falls back to it for an order with no department.
        /// </summary>
        private Department m_Department = null;
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private ScaleReader m_CurrentScale = null;
        /// <summary>
        /// Every part found in the layout, in depth-first control order; ObjectToControl and
        /// AddPicture walk this list to hand the order out.
        /// </summary>
        private System.Collections.Generic.List<Control> m_Parts = new System.Collections.Generic.List<Control>();
        // Set while the order is handed to the parts, so their change events are not taken as edits.
        private bool m_SettingOrder = false;

        /// <summary>
        /// The layout is chosen from the order's department, so that department must be settled
        /// before FindLayout runs.
        /// </summary>
        public OrderEditorControlEx(Order order, Department department)
            : base(order)
        {
            m_Order = order;
            m_Department = department;
            // A department passed in replaces the order's department only while the order's
            // department is still new; a saved department is kept.
            if (m_Order.Department.IsNew && department != null) m_Order.Department = department;
            // A new order whose status is still 0 starts as NewOrder.
            if (m_Order.IsNew && m_Order.Status == 0) m_Order.Status = OrderStatuses.NewOrder;

            // Layout is suspended while the layout adds its controls, so the screen is not laid
            // out once for each control.
            SuspendLayout();
            OrderEditorDockForm.LoadLayout(this, FindLayout(m_Order.Department), false, false);
            // The parts can only be found after LoadLayout has created them.
            FindParts(this);
            ResumeLayout();

            // Set last, once the layout and the part events are in place.
            IsLoaded = true;
        }

        /// <summary>The scale whose reading was taken last (set by the scales window).</summary>
        public ScaleReader CurrentScale
        {
            // Plain field access; setting it triggers nothing.
            get { return m_CurrentScale; }
            set { m_CurrentScale = value; }
        }

        #region Layout

        /// <summary>
        /// The saved layout for the department: keys are the setting's Type ("business type,special
        /// type" optionally followed by the machine name) plus ",department ID" for a
        /// department-bound layout. The most specific one wins; none found gives the default
        /// layout.
        /// </summary>
        private static DataSet FindLayout(Department department)
        {
            // The layouts are loaded on first use only; if loading throws, the list stays empty
            // and the default layout is used.
            if (EDLibrary.OrderLayouts.Count == 0)
            {
                try { EDLibrary.LoadOrdersLayouts(); }
                catch { }
            }
            // Example: business type 2, special type 3, machine PC1, department 7 gives "2,3"
            // here.
            string types = (int)department.BusinessType + "," + (int)department.SpecialType;
            // From the example the keys are "2,3,PC1,7", "2,3,7", "2,3,PC1", "2,3" and "2,0",
            // tried in that order, so machine and department together beat department alone, which
            // beats machine alone.
            string[] keys = new string[] {
                types + "," + Environment.MachineName + "," + department.ID,
                types + "," + department.ID,
                types + "," + Environment.MachineName,
                types,
                (int)department.BusinessType + ",0" };
            // The first key found wins; a stored entry that is not a DataSet comes back as null
            // from the as-cast.
            foreach (string key in keys)
                if (EDLibrary.OrderLayouts.ContainsKey(key))
                    return EDLibrary.OrderLayouts[key] as DataSet;
            // Reached only when no key matched, including when loading the layouts failed.
            return OrderEditorDockForm.DefaultLayout();
        }

        /// <summary>Finds the part editors the layout created and joins their events.</summary>
        private void FindParts(Control container)
        {
            // Only the direct children are walked here; going deeper is done by the recursive call
            // below.
            foreach (Control c in container.Controls)
            {
                // Dock panels, split panels and splitters only hold parts, so their children are
                // searched instead of the container being taken as a part.
                if (c is OrderDockPanel || c is SplitterPanel || c is Splitter)
                {
                    // Recursion means parts nested at any depth of these containers are found.
                    FindParts(c);
                    continue;
                }
                // Any other control, including a label or unknown control, is recorded as a part.
                AddPart(c);
            }
        }

        private void AddPart(Control c)
        {
            // Every control reaching here goes into m_Parts, even if no typed field matches it.
            m_Parts.Add(c);

            // The is-checks go from the specific type to its base: OrderDeliveryNotes derives from
            // OrderNotes, so it must be tested first or it would be stored as m_EDT_OrderNotes.
            if (c is OrderCounty) m_EDT_OrderCounty = c as OrderCounty;
            else if (c is OrderCustomFields) m_EDT_OrderCustomFields = c as OrderCustomFields;
            else if (c is OrderCustomer) m_EDT_OrderCustomer = c as OrderCustomer;
            else if (c is OrderDriversLicenseView) m_EDT_OrderDriversLicenseView = c as OrderDriversLicenseView;
            else if (c is OrderExternalOrder) m_EDT_OrderExternalOrder = c as OrderExternalOrder;
            else if (c is OrderGeneral)
            {
                // Only OrderGeneral and some lines editors report a department change; all of them
                // share one handler.
                m_EDT_OrderGeneral = c as OrderGeneral;
                m_EDT_OrderGeneral.DepartmentChanged += new EventHandler(Editors_DepartmentChanged);
            }
            else if (c is OrderHaulier) m_EDT_OrderHaulier = c as OrderHaulier;
            else if (c is OrderHazardousWaste)
            {
                m_EDT_OrderHazardousWaste = c as OrderHazardousWaste;
                // The handler for a waste code change is kept in the other parts of this class.
                m_EDT_OrderHazardousWaste.EUWasteCodeChanged += new EventHandler(OrderHazardousWaste_EUWasteCodeChanged);
            }
            else if (c is OrderLinesList)
            {
                m_EDT_OrderLinesList = c as OrderLinesList;
                // Weight, finish and line change requests from each lines editor all use the same
                // handlers, whichever lines editor the layout holds.
                m_EDT_OrderLinesList.WeightRequest += new EventHandler(Part_WeightRequest);
                m_EDT_OrderLinesList.FinishRequest += new EventHandler(Part_FinishRequest);
                m_EDT_OrderLinesList.LinesChanged += new EventHandler(Part_LinesChanged);
                m_EDT_OrderLinesList.DepartmentChanged += new EventHandler(Editors_DepartmentChanged);
            }
            else if (c is OrderLinesListEx)
            {
                m_EDT_OrderLinesListEx = c as OrderLinesListEx;
                m_EDT_OrderLinesListEx.WeightRequest += new EventHandler(Part_WeightRequest);
                m_EDT_OrderLinesListEx.FinishRequest += new EventHandler(Part_FinishRequest);
                m_EDT_OrderLinesListEx.LinesChanged += new EventHandler(Part_LinesChanged);
                m_EDT_OrderLinesListEx.DepartmentChanged += new EventHandler(Editors_DepartmentChanged);
                // Only this lines editor asks for moisture readings, which is why
                // Part_MoistureRequest uses m_EDT_OrderLinesListEx.
                m_EDT_OrderLinesListEx.MoistureRequest += new EventHandler(Part_MoistureRequest);
            }
            else if (c is OrderLinesListEx2)
            {
                m_EDT_OrderLinesListEx2 = c as OrderLinesListEx2;
                m_EDT_OrderLinesListEx2.WeightRequest += new EventHandler(Part_WeightRequest);
                m_EDT_OrderLinesListEx2.FinishRequest += new EventHandler(Part_FinishRequest);
                // This lines editor has no DepartmentChanged hook here, unlike the other three
                // lines editors.
                m_EDT_OrderLinesListEx2.LinesChanged += new EventHandler(Part_LinesChanged);
            }
            else if (c is OrderLinesListScrap)
            {
                m_EDT_OrderLinesListScrap = c as OrderLinesListScrap;
                m_EDT_OrderLinesListScrap.WeightRequest += new EventHandler(Part_WeightRequest);
                m_EDT_OrderLinesListScrap.FinishRequest += new EventHandler(Part_FinishRequest);
                m_EDT_OrderLinesListScrap.LinesChanged += new EventHandler(Part_LinesChanged);
                m_EDT_OrderLinesListScrap.DepartmentChanged += new EventHandler(Editors_DepartmentChanged);
            }
            else if (c is OrderLocationTo) m_EDT_OrderLocationTo = c as OrderLocationTo;
            else if (c is OrderLocationFrom) m_EDT_OrderLocationFrom = c as OrderLocationFrom;
            else if (c is OrderDeliveryNotes) { }
            else if (c is OrderNotes2) m_EDT_OrderNotes2 = c as OrderNotes2;
            else if (c is OrderNotes) m_EDT_OrderNotes = c as OrderNotes;
            else if (c is OrderProductLimit) m_EDT_OrderProductLimit = c as OrderProductLimit;
            else if (c is OrderProject) m_EDT_OrderProject = c as OrderProject;
            else if (c is OrderProjectOrderedQuantity) m_EDT_OrderProjectOrderedQuantity = c as OrderProjectOrderedQuantity;
            else if (c is OrderProjectSupplier) m_EDT_OrderProjectSupplier = c as OrderProjectSupplier;
            else if (c is OrderProjectSupplierOrderedQuantity) m_EDT_OrderProjectSupplierOrderedQuantity = c as OrderProjectSupplierOrderedQuantity;
            else if (c is OrderScanCTC) m_EDT_OrderScanCTC = c as OrderScanCTC;
            else if (c is OrderScanProfessionalLicense) m_EDT_OrderScanProfessionalLicense = c as OrderScanProfessionalLicense;
            else if (c is OrderScannedDocuments) m_EDT_OrderScannedDocuments = c as OrderScannedDocuments;
            else if (c is OrderSimpleProject) m_EDT_OrderSimpleProject = c as OrderSimpleProject;
            else if (c is OrderSupplier) m_EDT_OrderSupplier = c as OrderSupplier;
            else if (c is OrderTransportZone) m_EDT_OrderTransportZone = c as OrderTransportZone;
            else if (c is OrderVehicle)
            {
                m_EDT_OrderVehicle = c as OrderVehicle;
                m_EDT_OrderVehicle.WeightRequest += new EventHandler(Part_WeightRequest);
                // A change of the vehicle's weights is treated like a change of the lines, so it
                // only raises OrderChanged.
                m_EDT_OrderVehicle.WeightsChanged += new EventHandler(Part_LinesChanged);
            }
            else if (c is OrderSynevel)
            {
                // The control is a part and also a container: searching inside it adds its inner
                // parts, such as its lines list, as further parts.
                m_EDT_OrderSynevel = c as OrderSynevel;
                // Its lines list is the order's lines editor.
                FindParts(c);
            }
            else if (c is OrderScan)
            {
                (c as OrderScan).RefreshScannedDocuments += new EventHandler(OrderScan_RefreshScannedDocuments);
            }

            // Every part reports its edits through ObjectChanged and its notes through ShowMessage.
            EventInfo changed = c.GetType().GetEvent("ObjectChanged");
            // The handler is attached only when the event exists with exactly the EventHandler
            // type; a part with a different delegate type gets no ObjectChanged hook.
            if (changed != null && changed.EventHandlerType == typeof(EventHandler))
                changed.AddEventHandler(c, new EventHandler(Part_ObjectChanged));
            // Same lookup for ShowMessage, which must use MessageEventHandler to be hooked.
            EventInfo message = c.GetType().GetEvent("ShowMessage");
            if (message != null && message.EventHandlerType == typeof(MessageEventHandler))
                message.AddEventHandler(c, new MessageEventHandler(Part_ShowMessage));
        }

        /// <summary>Hands the order to a part editor through its Order property.</summary>
        private void SetPartOrder(Control part)
        {
            // Only a property named Order of type Order matches; parts without one are skipped
            // silently.
            PropertyInfo property = part.GetType().GetProperty("Order", typeof(Order));
            // A read-only Order property is skipped too, so such a part never gets the order.
            if (property != null && property.CanWrite)
                property.SetValue(part, m_Order, null);
        }

        #endregion

        #region Part events

        /// <summary>
        /// Which rule runs is chosen by the sender's type; a sender matching none still raises
        /// OrderChanged.
        /// </summary>
        private void Part_ObjectChanged(object sender, EventArgs e)
        {
            // Set only during ObjectToControl; without this check, handing the order out would run
            // the rules again and raise OrderChanged for edits nobody made.
            if (m_SettingOrder) return;
            // Each sender runs at most one rule; the several project editors share ProjectChanged
            // and the two supplier project editors share ProjectSupplierChanged.
            if (sender is OrderVehicle) VehicleChanged();
            else if (sender is OrderCustomer) CustomerChanged();
            else if (sender is OrderSupplier) SupplierChanged();
            else if (sender is OrderProject || sender is OrderSimpleProject || sender is OrderProjectOrderedQuantity) ProjectChanged();
            else if (sender is OrderProjectSupplier || sender is OrderProjectSupplierOrderedQuantity) ProjectSupplierChanged();
            else if (sender is OrderTransportZone) TransportZoneChanged();
            else if (sender is OrderProductLimit) ProductLimitChanged();

            // Raised even when no rule ran, so any part edit marks the order changed.
            if (OrderChanged != null) OrderChanged(this, new EventArgs());
        }

        private void Part_ShowMessage(object sender, MessageEventArgs e)
        {
            // The part, not this control, is passed on as sender.
            if (ShowMessage != null) ShowMessage(sender, e);
        }

        /// <summary>The sender is the weight box that asked; TakeWeight fills it.</summary>
        private void Part_WeightRequest(object sender, EventArgs e)
        {
            // A sender that is not an InputTextBox leaves the field null.
            m_WeightRequestControl = sender as InputTextBox;
            if (WeightRequest != null) WeightRequest(this, new EventArgs());
        }

        /// <summary>
        /// The moisture readers window reads the line's product; its moisture, test weight and temperature go on
        /// the line the part shows (-123.123 marks an invalid reading, which the window has reported).
        /// </summary>
        private void Part_MoistureRequest(object sender, EventArgs e)
        {
            // Reads the first line, so the order needs at least one line when the request comes.
            OrderLine line = m_Order.Lines[0];
            // The reading is looked up by the product name of that first line.
            MoistureReaderAquiredData data = ((IMoistureReaderManager)EDLibrary.MoistureReaderManager.MoistureReaderForm).GetMoistureReaderAquiredData(line.Product.Name);
            // No data or the invalid marker leaves the line unchanged and raises nothing.
            if (data == null || data.MoisturePercent == -123.123m) return;
            // Moisture, test weight and temperature are written together, all from the same
            // reading.
            line.HumidityPercent = data.MoisturePercent;
            line.M3stk = data.TestWeight;
            line.Temperature = data.Temperature;
            // The grid is refreshed since the values were written to the line directly and not
            // through the part.
            m_EDT_OrderLinesListEx.RefreshOrderLines();
            // Reuses the line change path so OrderChanged is raised once.
            Part_LinesChanged(sender, e);
        }

        private void Part_FinishRequest(object sender, EventArgs e)
        {
            // The same close path as the public call, validity check included.
            CloseOrder();
        }

        private void Part_LinesChanged(object sender, EventArgs e)
        {
            // Only raises the event; line changes run no rule here.
            if (OrderChanged != null) OrderChanged(this, new EventArgs());
        }

        private void OrderScan_RefreshScannedDocuments(object sender, EventArgs e)
        {
            // Does nothing when the layout has no scanned documents part.
            if (m_EDT_OrderScannedDocuments != null) m_EDT_OrderScannedDocuments.ClearAndLoad("Order");
        }

        /// <summary>
        /// The order moved to another department: every part is given the order again so lists,
        /// prices and products follow the new department.
        /// </summary>
        private void Editors_DepartmentChanged(object sender, EventArgs e)
        {
            // Kept for SaveObject's fallback.
            m_Department = m_Order.Department;
            // Hands the order to every part again with m_SettingOrder set, so the refresh itself
            // runs no rules.
            ObjectToControl();
            if (OrderChanged != null) OrderChanged(this, new EventArgs());
        }

        #endregion

        #region Rules not in the other parts

        /// <summary>Warns when the project's ordered quantity is used up or about to be.</summary>
        private void CheckProjectLimit()
        {
            // An order without a project is not checked.
            if (m_Order.Project.IsNew) return;
            // Exceeded is tested first, so a project already over its quantity gets the warning
            // icon and never the information message.
            if (m_Order.Project.OrderedQuantityExceeded)
                MessageBox.Show(Properties.Resources.OrderedDelivered + ": " + m_Order.Project.DeliveredQuantity.ToString() + " / " + m_Order.Project.OrderedQuantity.ToString(),
                    Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (m_Order.Project.OrderedQuantityMayExceed)
                MessageBox.Show(Properties.Resources.OrderdQuantityCanExceedDelivered + ": " + m_Order.Project.DeliveredQuantity.ToString() + " / " + m_Order.Project.OrderedQuantity.ToString(),
                    Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The supplier project fills the supplier and haulier still empty, then the lines are
        /// priced again.
        /// </summary>
        private void ProjectSupplierChanged()
        {
            // Supplier and haulier are only taken over when a supplier project is set; the editors
            // below are refreshed either way.
            if (!m_Order.SupplierProject.IsNew)
            {
                // Only an empty supplier is filled; one the user already chose is kept, and
                // nothing happens without a supplier editor in the layout.
                if (m_EDT_OrderSupplier != null && m_Order.Supplier.IsNew && !m_Order.SupplierProject.Supplier.IsNew)
                {
                    m_Order.Supplier = m_Order.SupplierProject.Supplier;
                    // The editor is given the order again so it shows the supplier just taken
                    // over.
                    m_EDT_OrderSupplier.Order = m_Order;
                }
                // Same rule for the haulier: filled only when empty and when the project has one.
                if (m_EDT_OrderHaulier != null && m_Order.Haulier.IsNew && !m_Order.SupplierProject.Haulier.IsNew)
                {
                    m_Order.Haulier = m_Order.SupplierProject.Haulier;
                    m_EDT_OrderHaulier.Order = m_Order;
                }
            }
            if (m_EDT_OrderProjectSupplier != null) m_EDT_OrderProjectSupplier.Order = m_Order;
            if (m_EDT_OrderProjectSupplierOrderedQuantity != null) m_EDT_OrderProjectSupplierOrderedQuantity.Order = m_Order;
            // Only the basic and scrap lines editors refresh their products; the other lines
            // editors are left as they are.
            if (m_EDT_OrderLinesList != null) m_EDT_OrderLinesList.RefreshProducts(true);
            if (m_EDT_OrderLinesListScrap != null) m_EDT_OrderLinesListScrap.RefreshProducts(true);
        }

        /// <summary>The zone sets the transport lines of the order.</summary>
        private void TransportZoneChanged()
        {
            // Only the basic and scrap lines editors rebuild transport lines from the zone.
            if (m_EDT_OrderLinesList != null) m_EDT_OrderLinesList.RefreshTransportOrderLines();
            if (m_EDT_OrderLinesListScrap != null) m_EDT_OrderLinesListScrap.RefreshTransportOrderLines();
        }

        /// <summary>The product limit decides which products the lines offer.</summary>
        private void ProductLimitChanged()
        {
            // The limit editor is handed the order again before the lines refresh their products.
            if (m_EDT_OrderProductLimit != null) m_EDT_OrderProductLimit.Order = m_Order;
            if (m_EDT_OrderLinesList != null) m_EDT_OrderLinesList.RefreshProducts(true);
            if (m_EDT_OrderLinesListScrap != null) m_EDT_OrderLinesListScrap.RefreshProducts(true);
        }

        /// <summary>Tells the external order system that the batch weighing started.</summary>
        private void StartWeighing()
        {
            // A failure in the remote call is shown as a message instead of being thrown out to
            // the caller.
            try
            {
                // Nothing is sent when no remote order system is set.
                if (EDLibrary.CurrentRemoteOrder != null)
                    EDLibrary.CurrentRemoteOrder.StartWeighing(m_Order);
            }
            catch (Exception ex)
            {
                // Only the exception's message is passed on.
                if (ShowMessage != null) ShowMessage(this, new MessageEventArgs(ex.Message));
            }
        }

        #endregion

        #region Public members

        /// <summary>
        /// Every part in m_Parts gets the same order object, so all of them edit one shared order.
        /// </summary>
        public override void ObjectToControl()
        {
            // Raised so the change events the parts fire while being loaded are ignored by
            // Part_ObjectChanged.
            m_SettingOrder = true;
            try
            {
                foreach (Control part in m_Parts)
                    SetPartOrder(part);
            }
            finally
            {
                // Cleared in finally: if a part throws, later real edits would otherwise be
                // ignored for good.
                m_SettingOrder = false;
            }
        }

        /// <summary>The parts write into the order as they are edited.</summary>
        public override void ControlToObject()
        {
        }

        /// <summary>
        /// Writes the order (new orders get the department and user), then asks for the pictures
        /// taken for it to be renamed to the ticket number.
        /// </summary>
        public override bool SaveObject()
        {
            // An order without a department gets the screen's department, else the current one.
            if (m_Order.Department.IsNew) m_Order.Department = m_Department ?? BOLibrary.CurrentDepartment;
            // The user is only set for a new order that has none and when someone is logged in.
            if (m_Order.IsNew && m_Order.User.IsNew && EDLibrary.CurrentUser != null) m_Order.User = EDLibrary.CurrentUser;

            // The base save does the writing; this method only adds the defaults and the picture
            // request.
            bool saved = base.SaveObject();
            // Pictures are only renamed after a successful save of an order that has media and a
            // listener.
            if (saved && m_Order.HasMedia && PictureRequestSave != null)
                PictureRequestSave(this, new EventArgs());
            // CloseOrder and UnCloseOrder use this result to undo their status change.
            return saved;
        }

        /// <summary>Finishes the ticket: status Closed, finish time and user, save, OrderFinished.</summary>
        public void CloseOrder()
        {
            // Closing an already closed order does nothing, so no second save or OrderFinished
            // happens.
            if (m_Order.Status == OrderStatuses.Closed) return;
            // An order not ready to close keeps its status, and focus goes to the first empty
            // weight box.
            if (!m_Order.IsValidToClose)
            {
                MessageBox.Show(Properties.Resources.NotFinished, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SetFocusOnWeighing();
                return;
            }

            // Kept so a failed save can put the old status back.
            OrderStatuses previous = m_Order.Status;
            m_Order.Status = OrderStatuses.Closed;
            // Local time at the moment of closing.
            m_Order.Finish_DateTime = DateTime.Now;
            // The ticket's second weighing time, which the order list shows and the exports select on
            m_Order.S2_Datetime = m_Order.Lines.EndDate;
            // The finishing user is only set when someone is logged in.
            if (EDLibrary.CurrentUser != null) m_Order.FinishedById = EDLibrary.CurrentUser;
            // A linked external order is marked completed along with the ticket.
            if (!m_Order.ExternalOrder.IsNew) m_Order.ExternalOrder.Processed = ProcessStates.Completed;

            // Saves through SaveObject, so a new order also gets its department, user and picture
            // request here.
            if (!SaveObject())
            {
                // Only the status is put back before returning; OrderFinished is not raised.
                m_Order.Status = previous;
                return;
            }

            // Only for this export type, the order is handed to a background worker so the close
            // does not wait on it.
            if (m_Order.Department.ExportType == ExportTypes.Carillon)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(m_BackgroundWorker_DoWork);
                worker.RunWorkerAsync(m_Order);
            }

            // Raised after the worker is started, not after it ends.
            if (OrderFinished != null) OrderFinished(this, new EventArgs());
        }

        /// <summary>Reopens a finished ticket after the user confirms.</summary>
        public void UnCloseOrder()
        {
            // Only closed or last weight orders can be reopened; anything else returns without
            // asking.
            if (m_Order.Status != OrderStatuses.Closed && m_Order.Status != OrderStatuses.LastWeight) return;
            // Any answer other than Yes leaves the order untouched.
            if (MessageBox.Show(Properties.Resources.DoYouWantToUnfinishThisOrder, Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            OrderStatuses previous = m_Order.Status;
            m_Order.Status = OrderStatuses.NewOrder;
            // MinValue stands for no finish time.
            m_Order.Finish_DateTime = DateTime.MinValue;
            // The reopening time and user are kept apart from the finish fields.
            m_Order.UnFinish_DateTime = DateTime.Now;
            if (EDLibrary.CurrentUser != null) m_Order.UnFinishedById = EDLibrary.CurrentUser;
            // If the save fails, the previous status is put back and the parts are not refreshed.
            if (!SaveObject())
            {
                m_Order.Status = previous;
                return;
            }
            // Parts are refreshed since the status changed from closed to NewOrder.
            ObjectToControl();
            if (OrderChanged != null) OrderChanged(this, new EventArgs());
        }

        /// <summary>The main window switched department: a new ticket follows it.</summary>
        public void RefreshObjectOnNewDepartment()
        {
            // Only a new order moves to the current department; a saved order keeps its own.
            if (m_Order.IsNew && BOLibrary.CurrentDepartment != null)
                m_Order.Department = BOLibrary.CurrentDepartment;
            // The parts are refreshed and OrderChanged raised even when the department stayed the
            // same.
            Editors_DepartmentChanged(this, new EventArgs());
        }

        /// <summary>
        /// A camera answered: scaleInfo is scale|line FakeID|scale name|file|PictureAquired. The
        /// file is added to the line's media.
        /// </summary>
        public void AddPicture(string[] scaleInfo)
        {
            // Example: a parsed value of 12 in scaleInfo[1] matches the line whose FakeID or ID is
            // 12.
            int fakeID;
            // Fewer than four entries or a non-number line value means the picture is dropped; the
            // fifth entry is not read.
            if (scaleInfo.Length < 4 || !int.TryParse(scaleInfo[1], out fakeID)) return;
            foreach (OrderLine line in m_Order.Lines)
            {
                // FakeID names lines not saved yet and ID names saved ones; either can match.
                if (line.FakeID != fakeID && line.ID != fakeID) continue;
                OrderMedia media = new OrderMedia();
                media.OrderLine = line;
                // Entry 3 is the file and entry 2 the scale name.
                media.MediaName = scaleInfo[3];
                media.MediaDate = DateTime.Now;
                media.ScaleName = scaleInfo[2];
                // The media is added to the matching line, not to the order itself.
                line.Media.AddMedia(media);
                // Only media preview parts, which include the camera view, are given the order
                // again to show the new picture.
                foreach (Control part in m_Parts)
                    if (part is OrderMediaPreview) SetPartOrder(part);
                if (OrderChanged != null) OrderChanged(this, new EventArgs());
                // Only the first matching line gets the picture.
                break;
            }
        }

        /// <summary>Focus to the first part of the layout.</summary>
        public void SetFocus()
        {
            // A new order without a vehicle starts at the vehicle part; otherwise focus goes to
            // the first tab stop of the whole screen.
            if (m_EDT_OrderVehicle != null && m_Order.Vehicle.IsNew)
                m_EDT_OrderVehicle.SelectNextControl(m_EDT_OrderVehicle, true, true, true, true);
            else
                SelectNextControl(this, true, true, true, true);
        }

        /// <summary>Focus to the first empty weight box of the lines (first, then second weighing).</summary>
        public void SetFocusOnWeighing()
        {
            // Every first weight box in the screen is searched before any second one, so an empty
            // first weighing on any line wins over an empty second weighing.
            Control box = FindEmptyWeightBox(this, "txtWh1") ?? FindEmptyWeightBox(this, "txtWh2");
            // With no empty box, focus stays where it is.
            if (box != null) box.Focus();
        }

        /// <summary>
        /// Searches depth-first through all nested controls and returns the first match.
        /// </summary>
        private static Control FindEmptyWeightBox(Control container, string name)
        {
            foreach (Control c in container.Controls)
            {
                // A box counts as empty when its text is blank or spaces only; disabled or hidden
                // boxes are skipped.
                if (c.Name == name && c.Enabled && c.Visible && c.Text.Trim().Length == 0) return c;
                // Children are searched even when the control itself did not match.
                Control found = FindEmptyWeightBox(c, name);
                if (found != null) return found;
            }
            return null;
        }

        public void SetFocusOnCustomer()
        {
            // Does nothing when the layout has no customer part.
            if (m_EDT_OrderCustomer != null)
                m_EDT_OrderCustomer.SelectNextControl(m_EDT_OrderCustomer, true, true, true, true);
        }

        /// <summary>
        /// With fast tare on for the department, the vehicle's stored tare (the order's vehicle
        /// weight, else the last one kept) goes in as the first weighing of the first line.
        /// </summary>
        public void SetTareWeight()
        {
            // Needs a vehicle with fast tare on for this order's department, else nothing changes.
            if (m_Order.Vehicle.IsNew || !m_Order.Vehicle.UseFastTaraOnDepartment(m_Order.Department.ID)) return;

            // The order's own vehicle weight is preferred; the vehicle's last one is the fallback.
            VehicleWeight tara = m_Order.VehicleWeight.IsNew ? m_Order.Vehicle.LastVehicleWeight : m_Order.VehicleWeight;
            // A missing or invalid tare leaves the order and the lines untouched.
            if (tara.IsNew || !m_Order.Vehicle.TareValid(tara, m_Order)) return;
            // The chosen tare is stored on the order before the lines are filled.
            m_Order.VehicleWeight = tara;

            // Only the first lines editor in this order gets the tare; the Ex editor takes weight
            // and object, Ex2 only the weight.
            if (m_EDT_OrderLinesList != null) m_EDT_OrderLinesList.SetVehicleTara(tara);
            else if (m_EDT_OrderLinesListScrap != null) m_EDT_OrderLinesListScrap.SetVehicleTara(tara);
            else if (m_EDT_OrderLinesListEx != null) m_EDT_OrderLinesListEx.SetVehicleTara(tara.TaraWeight, tara);
            else if (m_EDT_OrderLinesListEx2 != null) m_EDT_OrderLinesListEx2.SetVehicleTara(tara.TaraWeight);
        }

        #endregion
    }
}
