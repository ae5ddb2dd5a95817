/*
 * Shows and edits the header of one order: company and department, order and delivery dates,
 * payment buttons, status, export dates, direction, media, maps and the split action. Assigning
 * Order runs ObjectToControl, which captures the current company and department IDs, loads the
 * company list, fills the read-only fields through RefreshControls, derives the payment buttons
 * and the form title, and finally reselects company and department with the combo handlers
 * reattached. Edits are written straight into the shared Order instance and announced through
 * ObjectChanged, DepartmentChanged or TrailerChanged. A company switch on an order that already
 * holds data goes through TryResetOrder, and holding Shift arms the export date label as an
 * undo-export link.
 */
namespace TelreTia.Common.Editors
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using TelreTia.Common.AxaptaWSClient;
    using TelreTia.Common.BusinessObjects;
    using TelreTia.Common.DBEngine;
    using TelreTia.Common.RemoteOrders;
    using TelreTia.Common.Scanners;
    using TelreTia.Common.UIControls;

    /// <summary>
    /// Panel for a ticket's general data. Order must be set before use, because most members
    /// dereference m_Order without a null check.
    /// </summary>
    public class OrderGeneral : UserControl, IUICustomize
    {
        /// <summary>
        /// The single order this panel edits. Handlers write into this instance directly, so
        /// whoever owns the Order sees changes as they happen. tsbSplit_Click, tsbExtraInfo_Click
        /// and tsmiMediaAdd_Click hand this same instance on to other windows.
        /// </summary>
        private Order m_Order = null;
        /// <summary>
        /// Rebuilt by each LoadCompanies call. Its TableValue is the company combo's data source,
        /// and its Count decides whether the company row is shown at all.
        /// </summary>
        private GenericCollection colCompanies = null;

        /// <summary>
        /// Rebuilt by each LoadDepartments call for m_OldCompanyID. Handlers find the Department
        /// object by key "k" plus the combo's selected ID, so a department with ID 12 is looked up
        /// as "k12".
        /// </summary>
        private GenericCollection colDepartments = null;
        /// <summary>
        /// The m_Old IDs are the applied selection. The m_New IDs hold a pending company change
        /// until TryResetOrder confirms it.
        /// </summary>
        private int m_OldCompanyID, m_NewCompanyID;
        /// <summary>
        /// m_OldDepartmentID is the ID that SetCompanyAndDepartment reselects. m_NewDepartmentID is
        /// the department that was showing when a company change on a non-clean order began.
        /// </summary>
        private int m_OldDepartmentID, m_NewDepartmentID;

        /// <summary>
        /// Created on the first Info click and reused afterwards, so the same window comes back on
        /// later clicks.
        /// </summary>
        private OrderExtraInfo m_OrderExtraInfo = null;

        /// <summary>
        /// Only builds the child controls. No order is loaded until the Order property is assigned,
        /// and the combo change handlers are not attached until then either.
        /// </summary>
        public OrderGeneral()
        {
            // The wiring made here does not attach the combos' SelectedValueChanged handlers.
            // SetCompanyAndDepartment is the only place that adds them.
            InitializeComponent();
        }

        #region User Events

        /// <summary>
        /// ObjectChanged follows each edit written to the order here. DepartmentChanged follows a
        /// company or department switch. TrailerChanged comes from both the trailer and the on-hold
        /// button, with the sender telling which.
        /// </summary>
        public event EventHandler ObjectChanged;
        public event EventHandler DepartmentChanged;
        public event EventHandler TrailerChanged;

        #endregion User Events

        #region Control

        /// <summary>
        /// Reading returns the live instance, not a copy, so the caller and this panel share every
        /// change.
        /// </summary>
        public Order Order
        {
            get
            {
                return m_Order;
            }
            set
            {
                // Both combo handlers are detached before loading, so filling and selecting the
                // lists does not fire the reset or department-change logic.
                // SetCompanyAndDepartment, near the end of ObjectToControl, attaches them again.
                m_Order = value;
                // On the first assignment these handlers are not attached yet, and in C# removing
                // a handler that was never added does nothing.
                this.cmbDepartment.SelectedValueChanged -= this.cmbDepartment_SelectedValueChanged;
                this.cmbCompany.SelectedValueChanged -= this.cmbCompany_SelectedValueChanged;
                // ObjectToControl reads Department, LinkedOrder, Client, Supplier, Vehicle and
                // other members of the new order directly.
                this.ObjectToControl();
            }
        }

        /// <summary>
        /// Loads the whole panel from m_Order in a fixed sequence. It captures the IDs and loads
        /// the company list first, then fills the read-only fields, dates, payment buttons, title
        /// and direction. Only after that does it set the company and department selection, which
        /// reattaches the combo handlers. The weighing type and the scan icon come last because
        /// they do not depend on the combos.
        /// </summary>
        private void ObjectToControl()
        {
            // A fresh renderer with the custom colour table is installed on every load.
            this.tsOrder.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColors());

            // This only turns TabStop on. A later load under a different setting does not turn it
            // off again.
            if (EDLibrary.CurrentUserNewOrderDepartmentFocus)
                this.cmbDepartment.TabStop = true;

            // The header turns lime green when the order has a linked order.
            this.lblGeneral.BackColor = this.tsOrder.BackColor = m_Order.LinkedOrder.IsNew ? SystemColors.GradientActiveCaption : Color.LimeGreen;
            // A saved order keeps its company, because the combo is enabled only while the order
            // is new.
            this.cmbCompany.Enabled = m_Order.IsNew;
            // The department stays editable on saved orders when CanChangeDepartment allows it.
            this.cmbDepartment.Enabled = m_Order.IsNew | EDLibrary.CanChangeDepartment;

            // Captured before the combos are loaded; SetCompanyAndDepartment reselects by these
            // IDs.
            m_OldCompanyID = m_Order.Department.Company.ID;
            m_OldDepartmentID = m_Order.Department.ID;

            // Must run before SetCompanyAndDepartment, because assigning SelectedValue needs the
            // company list already bound to the combo.
            this.LoadCompanies();
            // Fills the number, status, export and invoice fields, and sets button visibility from
            // the order and its department as they stand now.
            this.RefreshControls();

            // Order date precedence: the second weighing time when it is set. Otherwise the first
            // weighing time while VehicleWeight is new, else RecordCreated, or the current time
            // when RecordCreated is unset.
            this.txtOrderDate.Text = m_Order.S2_Datetime > DateTime.MinValue ? m_Order.S2_Datetime.ToString(EDLibrary.CustomDateFormat)
                              : (m_Order.VehicleWeight.IsNew ? m_Order.S1_Datetime : m_Order.RecordCreated == DateTime.MinValue ? DateTime.Now : m_Order.RecordCreated).ToString(EDLibrary.CustomDateFormat);

            // The date-only format is made by cutting the time part out of CustomDateFormat. For
            // example, "dd/MM/yyyy HH:mm" becomes "dd/MM/yyyy " with the trailing space kept.
            // Formats containing neither time pattern fall back to "dd/MM/yyyy".
            string strCustomDateFormat = "dd/MM/yyyy";
            if (EDLibrary.CustomDateFormat.Contains("hh:mm tt"))
                strCustomDateFormat = EDLibrary.CustomDateFormat.Replace("hh:mm tt", string.Empty);
            else if (EDLibrary.CustomDateFormat.Contains("HH:mm"))
                strCustomDateFormat = EDLibrary.CustomDateFormat.Replace("HH:mm", string.Empty);

            // In the weighing system this value is overwritten just below.
            dtpDeliveryDate.CustomFormat = strCustomDateFormat;
            // The weighing system always shows the delivery date as MM/dd/yyyy.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                dtpDeliveryDate.CustomFormat = "MM/dd/yyyy";
            // ValueChanged is detached while loading, so filling the picker does not write back
            // into the order or raise ObjectChanged.
            dtpDeliveryDate.ValueChanged -= this.dtpDeliveryDate_ValueChanged;
            // MinValue means no delivery date and leaves the picker unchecked. Value is assigned
            // only for a real date, because DateTimePicker rejects dates below its MinDate.
            dtpDeliveryDate.Checked = m_Order.DeliveryDate != DateTime.MinValue;
            if (m_Order.DeliveryDate != DateTime.MinValue)
                dtpDeliveryDate.Value = m_Order.DeliveryDate;
            // From here on, a user change to the picker writes straight back to DeliveryDate.
            dtpDeliveryDate.ValueChanged += this.dtpDeliveryDate_ValueChanged;

            // Setting Checked in code does not raise a button's Click event, so these lines only
            // mirror the order and write nothing back to it.
            tsbAllFields.Checked = m_Order.AllFieldsRequired;
            tsbPrintPrices.Checked = m_Order.PrintPrice;
            // Any status other than OnHold, such as Closed or PreOrder, leaves the button
            // unchecked.
            tsbOnHold.Checked = m_Order.Status == OrderStatuses.OnHold;

            // This writes PrintPrice on the order itself, not just on the button.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && EDLibrary.PrintPrices)
                tsbPrintPrices.Checked = m_Order.PrintPrice = true;

            // The buttons are set here, but the order's payment flags are written only by the
            // button click handlers. Weighing system, new order: the party is the supplier in
            // Forwarder departments and the client elsewhere. With no party set, the department's
            // PaymentType applies. With UsePayment, cash is chosen when the party's Payment flag
            // is set, and the department type otherwise. With Cash, Card or Check, that button is
            // chosen. With NoPayment, the department type applies. Any other PayMethod leaves the
            // buttons as they were.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (m_Order.IsNew)
                {
                    // The business type and the payment type are read from
                    // BOLibrary.CurrentDepartment, not from m_Order.Department.
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Forwarder)
                    {
                        if (m_Order.Supplier.IsNew)
                        {
                            // Each chain tests four PaymentTypes values and has no final else. Any
                            // other value leaves the three buttons as the designer or the
                            // previously loaded order left them.
                            if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Cash)
                            {
                                tsbCash.Checked = true;
                                tsbCheck.Checked = false;
                                tsbCard.Checked = false;
                            }
                            else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                            {
                                tsbCard.Checked = true;
                                tsbCash.Checked = false;
                                tsbCheck.Checked = false;
                            }
                            else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                            {
                                tsbCheck.Checked = true;
                                tsbCard.Checked = false;
                                tsbCash.Checked = false;
                            }
                            else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                            {
                                tsbCheck.Checked = false;
                                tsbCard.Checked = false;
                                tsbCash.Checked = false;
                            }
                        }
                        else
                        {
                            // For example, a supplier with PayMethod UsePayment and Payment false,
                            // in a Check department, ends with only the check button lit.
                            if (m_Order.Supplier.PayMethod == PayMethod.UsePayment)
                            {
                                if (m_Order.Supplier.Payment)
                                {
                                    tsbCash.Checked = true;
                                    tsbCheck.Checked = false;
                                    tsbCard.Checked = false;
                                }
                                else
                                {
                                    if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Cash)
                                    {
                                        tsbCash.Checked = true;
                                        tsbCheck.Checked = false;
                                        tsbCard.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                                    {
                                        tsbCard.Checked = true;
                                        tsbCash.Checked = false;
                                        tsbCheck.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                                    {
                                        tsbCheck.Checked = true;
                                        tsbCard.Checked = false;
                                        tsbCash.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                                    {
                                        tsbCheck.Checked = false;
                                        tsbCard.Checked = false;
                                        tsbCash.Checked = false;
                                    }
                                }
                            }
                            else
                            {
                                if (m_Order.Supplier.PayMethod == PayMethod.Cash)
                                {
                                    tsbCash.Checked = true;
                                    tsbCheck.Checked = false;
                                    tsbCard.Checked = false;
                                }
                                else if (m_Order.Supplier.PayMethod == PayMethod.Card)
                                {
                                    tsbCard.Checked = true;
                                    tsbCash.Checked = false;
                                    tsbCheck.Checked = false;
                                }
                                else if (m_Order.Supplier.PayMethod == PayMethod.Check)
                                {
                                    tsbCheck.Checked = true;
                                    tsbCash.Checked = false;
                                    tsbCard.Checked = false;
                                }
                                else if (m_Order.Supplier.PayMethod == PayMethod.NoPayment)
                                {
                                    if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Cash)
                                    {
                                        tsbCash.Checked = true;
                                        tsbCheck.Checked = false;
                                        tsbCard.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                                    {
                                        tsbCard.Checked = true;
                                        tsbCash.Checked = false;
                                        tsbCheck.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                                    {
                                        tsbCheck.Checked = true;
                                        tsbCard.Checked = false;
                                        tsbCash.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                                    {
                                        tsbCheck.Checked = false;
                                        tsbCard.Checked = false;
                                        tsbCash.Checked = false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The client branch mirrors the supplier branch above, reading
                        // m_Order.Client instead of m_Order.Supplier.
                        if (m_Order.Client.IsNew)
                        {
                            if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Cash)
                            {
                                tsbCash.Checked = true;
                                tsbCheck.Checked = false;
                                tsbCard.Checked = false;
                            }
                            else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                            {
                                tsbCard.Checked = true;
                                tsbCash.Checked = false;
                                tsbCheck.Checked = false;
                            }
                            else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                            {
                                tsbCheck.Checked = true;
                                tsbCard.Checked = false;
                                tsbCash.Checked = false;
                            }
                            else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                            {
                                tsbCheck.Checked = false;
                                tsbCard.Checked = false;
                                tsbCash.Checked = false;
                            }
                        }
                        else
                        {
                            // For example, a client whose PayMethod is Card lights only the card
                            // button, whatever the department's type.
                            if (m_Order.Client.PayMethod == PayMethod.UsePayment)
                            {
                                if (m_Order.Client.Payment)
                                {
                                    tsbCash.Checked = true;
                                    tsbCheck.Checked = false;
                                    tsbCard.Checked = false;
                                }
                                else
                                {
                                    if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Cash)
                                    {
                                        tsbCash.Checked = true;
                                        tsbCheck.Checked = false;
                                        tsbCard.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                                    {
                                        tsbCard.Checked = true;
                                        tsbCash.Checked = false;
                                        tsbCheck.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                                    {
                                        tsbCheck.Checked = true;
                                        tsbCard.Checked = false;
                                        tsbCash.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                                    {
                                        tsbCheck.Checked = false;
                                        tsbCard.Checked = false;
                                        tsbCash.Checked = false;
                                    }
                                }
                            }
                            else
                            {
                                if (m_Order.Client.PayMethod == PayMethod.Cash)
                                {
                                    tsbCash.Checked = true;
                                    tsbCheck.Checked = false;
                                    tsbCard.Checked = false;
                                }
                                else if (m_Order.Client.PayMethod == PayMethod.Card)
                                {
                                    tsbCard.Checked = true;
                                    tsbCash.Checked = false;
                                    tsbCheck.Checked = false;
                                }
                                else if (m_Order.Client.PayMethod == PayMethod.Check)
                                {
                                    tsbCheck.Checked = true;
                                    tsbCash.Checked = false;
                                    tsbCard.Checked = false;
                                }
                                else if (m_Order.Client.PayMethod == PayMethod.NoPayment)
                                {
                                    if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Cash)
                                    {
                                        tsbCash.Checked = true;
                                        tsbCheck.Checked = false;
                                        tsbCard.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                                    {
                                        tsbCard.Checked = true;
                                        tsbCash.Checked = false;
                                        tsbCheck.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                                    {
                                        tsbCheck.Checked = true;
                                        tsbCard.Checked = false;
                                        tsbCash.Checked = false;
                                    }
                                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                                    {
                                        tsbCheck.Checked = false;
                                        tsbCard.Checked = false;
                                        tsbCash.Checked = false;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A saved order shows its stored flags in this order of precedence: card beats
                    // everything; check together with Payment lights both check and cash; then
                    // cash alone; then check alone; otherwise nothing.
                    if (m_Order.PaymentCard)
                    {
                        tsbCard.Checked = true;
                        tsbCash.Checked = false;
                        tsbCheck.Checked = false;
                    }
                    else if (m_Order.PaymentCheck && m_Order.Payment)
                    {
                        tsbCheck.Checked = true;
                        tsbCard.Checked = false;
                        tsbCash.Checked = true;
                    }
                    else if (m_Order.Payment)
                    {
                        tsbCash.Checked = true;
                        tsbCheck.Checked = false;
                        tsbCard.Checked = false;
                    }
                    else if (m_Order.PaymentCheck)
                    {
                        tsbCheck.Checked = true;
                        tsbCard.Checked = false;
                        tsbCash.Checked = false;
                    }
                    else
                    {
                        tsbCheck.Checked = false;
                        tsbCard.Checked = false;
                        tsbCash.Checked = false;
                    }
                }
            }
            else
            {
                // In other applications, a new order with neither party set takes the department's
                // PaymentType or the DefaultPaymentType setting. The same applies when neither
                // party has its Payment flag. The tests run Cash, Card, Check, None, and either
                // source satisfies each one. So a Card department with DefaultPaymentType "Cash"
                // ends on cash. "Credit" maps to the card button.
                if (m_Order.IsNew)
                {
                    // A new order counts as having no party only when both client and supplier are
                    // unset. With one party set, the order goes to the Payment-flag branch below.
                    if (m_Order.Client.IsNew && m_Order.Supplier.IsNew)
                    {
                        // DefaultPaymentType is compared as an exact, case-sensitive string, so a
                        // value of "cash" matches none of these tests.
                        if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Cash || BOLibrary.DefaultPaymentType == "Cash")
                        {
                            tsbCash.Checked = true;
                            tsbCheck.Checked = false;
                            tsbCard.Checked = false;
                        }
                        else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card || BOLibrary.DefaultPaymentType == "Credit")
                        {
                            tsbCard.Checked = true;
                            tsbCash.Checked = false;
                            tsbCheck.Checked = false;
                        }
                        else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check || BOLibrary.DefaultPaymentType == "Check")
                        {
                            tsbCheck.Checked = true;
                            tsbCard.Checked = false;
                            tsbCash.Checked = false;
                        }
                        else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None || BOLibrary.DefaultPaymentType == "None")
                        {
                            tsbCheck.Checked = false;
                            tsbCard.Checked = false;
                            tsbCash.Checked = false;
                        }
                    }
                    else
                    {
                        // Either the client's or the supplier's Payment flag selects cash.
                        if (m_Order.Client.Payment || m_Order.Supplier.Payment)
                        {
                            tsbCash.Checked = true;
                            tsbCheck.Checked = false;
                            tsbCard.Checked = false;
                        }
                        else
                        {
                            // This is the same department-or-setting chain used for an order with
                            // no party.
                            if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Cash || BOLibrary.DefaultPaymentType == "Cash")
                            {
                                tsbCash.Checked = true;
                                tsbCheck.Checked = false;
                                tsbCard.Checked = false;
                            }
                            else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card || BOLibrary.DefaultPaymentType == "Credit")
                            {
                                tsbCard.Checked = true;
                                tsbCash.Checked = false;
                                tsbCheck.Checked = false;
                            }
                            else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check || BOLibrary.DefaultPaymentType == "Check")
                            {
                                tsbCheck.Checked = true;
                                tsbCard.Checked = false;
                                tsbCash.Checked = false;
                            }
                            else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None || BOLibrary.DefaultPaymentType == "None")
                            {
                                tsbCheck.Checked = false;
                                tsbCard.Checked = false;
                                tsbCash.Checked = false;
                            }
                        }
                    }
                }
                else
                {
                    // A saved order uses the same stored-flag precedence as in the weighing system
                    // branch.
                    if (m_Order.PaymentCard)
                    {
                        tsbCard.Checked = true;
                        tsbCash.Checked = false;
                        tsbCheck.Checked = false;
                    }
                    else if (m_Order.PaymentCheck && m_Order.Payment)
                    {
                        tsbCheck.Checked = true;
                        tsbCard.Checked = false;
                        tsbCash.Checked = true;
                    }
                    else if (m_Order.Payment)
                    {
                        tsbCash.Checked = true;
                        tsbCheck.Checked = false;
                        tsbCard.Checked = false;
                    }
                    else if (m_Order.PaymentCheck)
                    {
                        tsbCheck.Checked = true;
                        tsbCard.Checked = false;
                        tsbCash.Checked = false;
                    }
                    else
                    {
                        tsbCheck.Checked = false;
                        tsbCard.Checked = false;
                        tsbCash.Checked = false;
                    }
                }

                // The cash button cannot be toggled while the client's Payment flag is set.
                tsbCash.Enabled = !m_Order.Client.Payment;
            }

            // FindForm is null until the control sits on a form. For example, order 1234 with
            // running number 56 and vehicle ABC123 gives "[1234/56] ABC123"; "???" stands in when
            // no vehicle is set.
            if (this.FindForm() != null)
                this.FindForm().Text = m_Order.IsNew ? Properties.Resources.NewWeighing
                                                        : "[" + m_Order.ID.ToString() + (EDLibrary.ShowDepRunningNo ? "/" + m_Order.DepRunningNo.ToString() : string.Empty) + "] " + (m_Order.Vehicle.IsNew ? "???" : m_Order.VehicleRefNo);

            // On a clean order the client's Payment flag forces cash on in every application,
            // after the branches above. The other buttons are left as they are.
            if (this.IsCleanOrder() && m_Order.Client.Payment)
                tsbCash.Checked = true;

            // Without UseInventory the direction button stays hidden, as the designer leaves it,
            // and Direction is not touched here.
            if (EDLibrary.UseInventory)
            {
                tsbBuySell.Visible = true;
                // Saved orders keep their stored direction. Only new orders take a default from
                // the settings.
                if (m_Order.IsNew)
                {
                    // NewTicketDirection takes precedence over CurrentTicketDirection. Values
                    // other than "Incoming" and "Outgoing" leave Direction unchanged; true means
                    // incoming.
                    if (BOLibrary.NewTicketDirection == "Incoming")
                        m_Order.Direction = true;
                    else if (BOLibrary.NewTicketDirection == "Outgoing")
                        m_Order.Direction = false;
                    else if (BOLibrary.CurrentTicketDirection == "Incoming")
                        m_Order.Direction = true;
                    else if (BOLibrary.CurrentTicketDirection == "Outgoing")
                        m_Order.Direction = false;
                }
                // Brings the button's text, image and Checked state in line with Direction,
                // whether or not it was changed just above.
                SetDirection();
            }

            // Selects m_OldCompanyID and m_OldDepartmentID and reattaches both combo handlers, so
            // user changes from now on reach the change logic.
            SetCompanyAndDepartment();

            // Runs after the combos are set and depends only on the first line's weighing type.
            this.DisplayWeighingType();

            // MediaEnabled queries the database each time it is read.
            pbScan.Visible = MediaEnabled;
        }

        /// <summary>
        /// The first line's weighing type decides the operator text, and only Main shows the user's
        /// name. With no lines, or with a type not listed, the text is left as it was.
        /// </summary>
        private void DisplayWeighingType()
        {
            // An order with no lines keeps whatever operator text the previous order or the
            // designer left.
            if (m_Order.Lines.Count == 0) return;
            // Only the first line is consulted, so later lines with a different type do not affect
            // the text.
            switch (m_Order.Lines[0].TypeOfWeighing)
            {
                case WeighingType.Main:
                    txtOperator.Text = m_Order.User.Name; break;
                case WeighingType.Terminal:
                    txtOperator.Text = "Terminal"; break;
                case WeighingType.Mobil:
                    txtOperator.Text = "Mobil"; break;
                case WeighingType.Batch:
                    txtOperator.Text = "Batch"; break;
                case WeighingType.Galdaria:
                    txtOperator.Text = "Galdaria"; break;
                case WeighingType.Tablet:
                    txtOperator.Text = "Tablet"; break;
                case WeighingType.App:
                    txtOperator.Text = "App"; break;
            }
        }

        /// <summary>
        /// An unchecked picker stores DateTime.MinValue, which means no delivery date.
        /// </summary>
        private void ControlToObject()
        {
            // Value carries the picker's time part as well, and it is stored unchanged.
            m_Order.DeliveryDate = this.dtpDeliveryDate.Checked ? this.dtpDeliveryDate.Value : DateTime.MinValue;
        }

        /// <summary>
        /// Also runs when dtpDeliveryDate_DropDown assigns Value, so that path too goes through
        /// ControlToObject and raises ObjectChanged.
        /// </summary>
        private void dtpDeliveryDate_ValueChanged(object sender, EventArgs e)
        {
            ControlToObject();

            // With no subscriber the event is simply not raised. The same check guards every raise
            // in this class.
            if (this.ObjectChanged != null)
                this.ObjectChanged(this, new EventArgs());
        }

        /// <summary>
        /// Selects the stored company and department with the change handlers detached. Departments
        /// are reloaded between the two selections because LoadDepartments filters by
        /// m_OldCompanyID, not by the company combo.
        /// </summary>
        private void SetCompanyAndDepartment()
        {
            // Both handlers come off first, so neither selection below re-enters the change logic.
            this.cmbCompany.SelectedValueChanged -= this.cmbCompany_SelectedValueChanged;
            this.cmbDepartment.SelectedValueChanged -= this.cmbDepartment_SelectedValueChanged;

            // Selection is by ID, through the ValueMember "ID" that LoadCompanies binds.
            this.cmbCompany.SelectedValue = m_OldCompanyID;
            // LoadDepartments reads m_OldCompanyID, so callers must set it before this point, as
            // cmbCompany_SelectedValueChanged and TryResetOrder do.
            this.LoadDepartments();
            // If m_OldDepartmentID is not in the reloaded list, TryResetOrder checks for a missing
            // selection afterwards and falls back to the first department.
            this.cmbDepartment.SelectedValue = m_OldDepartmentID;

            // Reattached in the reverse order of removal. After this, both combos react to the
            // user again.
            this.cmbDepartment.SelectedValueChanged += this.cmbDepartment_SelectedValueChanged;
            this.cmbCompany.SelectedValueChanged += this.cmbCompany_SelectedValueChanged;
        }

        /// <summary>
        /// On a clean order the company can change freely: the department jumps to the first one of
        /// the new company and DepartmentChanged is raised. Once a vehicle, client, project or zone
        /// is set, the change goes through TryResetOrder, which asks before erasing them.
        /// </summary>
        private void cmbCompany_SelectedValueChanged(object sender, EventArgs e)
        {
            // A clean order has no vehicle, client, project or zone, so switching company loses
            // nothing.
            if (this.IsCleanOrder())
            {
                // A null selection falls back to the first company. The handler is detached around
                // this so the fallback does not re-enter it.
                if (this.cmbCompany.SelectedValue == null)
                {
                    this.cmbCompany.SelectedValueChanged -= this.cmbCompany_SelectedValueChanged;
                    // Index 0 is the first company by name, because LoadCompanies orders the list
                    // by Name.
                    this.cmbCompany.SelectedIndex = 0;
                    this.cmbCompany.SelectedValueChanged += this.cmbCompany_SelectedValueChanged;
                }

                // m_OldCompanyID is updated before SetCompanyAndDepartment so that the department
                // list is reloaded for the new company.
                m_OldCompanyID = (int)this.cmbCompany.SelectedValue;
                // Rebinds the company combo to m_OldCompanyID and reloads the departments for it.
                // m_OldDepartmentID still holds the old company's department, which is why the
                // first entry is forced next.
                this.SetCompanyAndDepartment();
                // The previous department belongs to the old company, so the first department of
                // the new list is taken instead.
                if (this.cmbDepartment.Items.Count > 0)
                {
                    this.cmbDepartment.SelectedValueChanged -= this.cmbDepartment_SelectedValueChanged;
                    this.cmbDepartment.SelectedIndex = 0;
                    this.cmbDepartment.SelectedValueChanged += this.cmbDepartment_SelectedValueChanged;
                }

                // With an empty department list, the order's Department becomes null.
                m_Order.Department = this.cmbDepartment.SelectedValue != null
                    ? this.colDepartments["k" + this.cmbDepartment.SelectedValue.ToString()] as Department : null;
                // Trailer visibility and the other read-only fields follow the new department.
                this.RefreshControls();

                if (this.DepartmentChanged != null)
                    this.DepartmentChanged(this, new EventArgs());
            }
            else
            {
                // The department ID captured here is still the one chosen under the previous
                // company.
                m_NewCompanyID = (int)this.cmbCompany.SelectedValue;
                // Read before TryResetOrder reloads any list, so it holds the department combo's
                // value as it was.
                m_NewDepartmentID = (int)this.cmbDepartment.SelectedValue;
                // On No the old IDs put both combos back. On Yes the order is cleared and moved to
                // the new company.
                this.TryResetOrder();
            }
        }

        /// <summary>
        /// A null selection falls back to the first department, with the handler detached so it
        /// does not re-enter.
        /// </summary>
        private void cmbDepartment_SelectedValueChanged(object sender, EventArgs e)
        {
            // A null value means nothing is selected. Index 0 is the first department by name.
            if (this.cmbDepartment.SelectedValue == null)
            {
                this.cmbDepartment.SelectedValueChanged -= this.cmbDepartment_SelectedValueChanged;
                this.cmbDepartment.SelectedIndex = 0;
                this.cmbDepartment.SelectedValueChanged += this.cmbDepartment_SelectedValueChanged;
            }

            // Looked up in colDepartments, which holds only those departments of m_OldCompanyID
            // that the user has permission for.
            m_Order.Department = this.cmbDepartment.SelectedValue != null
                ? this.colDepartments["k" + this.cmbDepartment.SelectedValue.ToString()] as Department : null;

            // Other applications keep the direction and the paid amounts across a department
            // change.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // In the weighing system every department change resets the direction to
                // BuyAsDefaultTicketDirection and copies NewTicketDirection into
                // CurrentTicketDirection.
                m_Order.Direction = BOLibrary.BuyAsDefaultTicketDirection;
                BOLibrary.CurrentTicketDirection = BOLibrary.NewTicketDirection;
                // Without inventory the button is hidden, so there is nothing to sync.
                if (EDLibrary.UseInventory)
                    SetDirection();

                // Amounts already paid in cash, check or card are zeroed on every department
                // change in the weighing system.
                m_Order.AmountPaidCash = 0;
                m_Order.AmountPaidCheck = 0;
                m_Order.AmountPaidCard = 0;
            }

            // Trailer visibility depends on the department's SpecialType, so the fields are
            // refreshed here.
            this.RefreshControls();

            // Raised in every application, after the order's Department has been replaced.
            if (this.DepartmentChanged != null)
                this.DepartmentChanged(this, new EventArgs());
        }

        /// <summary>
        /// Asks before switching company or department on an order that already holds data. Yes
        /// adopts m_NewCompanyID and m_NewDepartmentID and clears the linked data. No restores the
        /// previous selection, because the m_Old IDs are unchanged.
        /// </summary>
        private void TryResetOrder()
        {
            // Repaints the company combo so the new choice is visible behind the modal message
            // box.
            cmbCompany.Refresh();
            // The answer decides everything below. The message box blocks until the user chooses.
            if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AllOrderDataWillBeErased, TelreTia.Common.Editors.Properties.Resources.Warning,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The pending IDs become the applied ones before SetCompanyAndDepartment reads
                // them.
                m_OldCompanyID = m_NewCompanyID;
                m_OldDepartmentID = m_NewDepartmentID;
                // Reloads the departments for the new company and tries to reselect the pending
                // department, which was chosen under the previous company.
                this.SetCompanyAndDepartment();

                this.cmbDepartment.SelectedValueChanged -= this.cmbDepartment_SelectedValueChanged;
                // The handler is off while the fallback index is set, so DepartmentChanged is
                // raised only once, further down.
                if (this.cmbDepartment.SelectedIndex == -1) this.cmbDepartment.SelectedIndex = 0;
                this.cmbDepartment.SelectedValueChanged += this.cmbDepartment_SelectedValueChanged;

                m_Order.Department = this.cmbDepartment.SelectedValue != null
                    ? this.colDepartments["k" + this.cmbDepartment.SelectedValue.ToString()] as Department : null;
                // These include the four fields IsCleanOrder tests, plus the driver, weight,
                // supplier and haulier.
                m_Order.Vehicle = null;
                m_Order.VehicleDriver = string.Empty;
                m_Order.VehicleWeight = null;
                m_Order.Client = null;
                m_Order.Project = null;
                m_Order.Supplier = null;
                m_Order.Haulier = null;
                m_Order.Zone = null;
                // Only the first line's product is cleared, and the order must have at least one
                // line.
                m_Order.Lines[0].Product = null;

                // Redraws the read-only fields for the new department.
                this.RefreshControls();

                if (this.DepartmentChanged != null)
                    this.DepartmentChanged(this, new EventArgs());
            }
            else
            {
                // Reselects the unchanged m_Old IDs with the handlers detached. This undoes the
                // user's visible choice without raising any event.
                this.SetCompanyAndDepartment();
            }
        }

        /// <summary>
        /// An order counts as clean while its vehicle, client, project and zone are all unset.
        /// Supplier and haulier are not checked.
        /// </summary>
        private bool IsCleanOrder()
        {
            // Reads IsNew on each reference, so all four members must be objects when this runs.
            return m_Order.Vehicle.IsNew && m_Order.Client.IsNew && m_Order.Project.IsNew && m_Order.Zone.IsNew;
        }

        /// <summary>
        /// Loads only non-deleted companies that own at least one department the current user has a
        /// ProfilePermissions row for.
        /// </summary>
        private void LoadCompanies()
        {
            // Each call builds a new collection object and a new query.
            this.colCompanies = new GenericCollection("Companies");
            colCompanies.Criteria = "RecordDeleted = 0";
            // The nested EXISTS keeps a company only when some department under it has a
            // ProfilePermissions row for the current user. The user's ID is inserted into the SQL
            // text.
            colCompanies.Criteria += " AND EXISTS (SELECT * FROM Departments WHERE CompanyID = Companies.ID AND EXISTS (SELECT * FROM ProfilePermissions WHERE DepartmentID = Departments.ID AND UserID = " + EDLibrary.CurrentUser.ID.ToString() + "))";

            colCompanies.OrderBy = "Name";
            // Runs the query built above. Until this call the collection holds no rows.
            colCompanies.ReadCollection();

            // Rebinding replaces the designer's ItemText and ItemValue members with Name and ID.
            this.cmbCompany.DataSource = colCompanies.TableValue;
            this.cmbCompany.DisplayMember = "Name";
            this.cmbCompany.ValueMember = "ID";

            // The company combo is hidden unless there is more than one company.
            this.lblCompany.Visible = this.cmbCompany.Visible = colCompanies.Count > 1;

            // With a single company, each field below moves up one row into the slot above it:
            // department to the company row, order date to the department row, and export date and
            // invoice number likewise. The Y comparison stops a later load from shifting them a
            // second time.
            if (colCompanies.Count == 1 && lblDepartment.Location.Y != lblCompany.Location.Y)
            {
                // The moves run bottom-up, so each field takes a slot its previous owner has
                // already left. With the designer layout, the invoice box moves from Y 132 to 106,
                // export from 106 to 80, order date from 80 to 55, and department from 55 to 28.
                // Run top-down, every field would land on the company row.
                lblInvoiceNo.Location = lblExportDate.Location;
                txtInvoiceNo.Location = txtExportData.Location;
                lblExportDate.Location = lblOrderDate.Location;
                txtExportData.Location = txtOrderDate.Location;
                lblOrderDate.Location = lblDepartment.Location;
                txtOrderDate.Location = cmbDepartment.Location;
                lblDepartment.Location = lblCompany.Location;
                cmbDepartment.Location = cmbCompany.Location;
            }
            // The invoice width follows the export width, which follows the order date width set
            // on resize.
            txtExportData.Width = txtOrderDate.Width;
            // Runs on every load, so the export and invoice boxes match the order date box even
            // before the first resize.
            txtInvoiceNo.Width = txtExportData.Width;
        }

        /// <summary>
        /// Loads departments of m_OldCompanyID, not of the company combo's selection, limited to
        /// those the current user has permission for. Set m_OldCompanyID before calling this.
        /// </summary>
        private void LoadDepartments()
        {
            // Like LoadCompanies, each call starts from a fresh collection.
            this.colDepartments = new GenericCollection("Departments");
            // Filters by m_OldCompanyID, the applied company, rather than by the company combo.
            this.colDepartments.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_OldCompanyID.ToString();
            colDepartments.Criteria += " AND EXISTS (SELECT * FROM ProfilePermissions WHERE DepartmentID = Departments.ID AND UserID = " + EDLibrary.CurrentUser.ID.ToString() + ")";

            this.colDepartments.OrderBy = "Name";
            this.colDepartments.ReadCollection();

            // Rebinding may change the selection, which is why every caller detaches the
            // department handler first.
            this.cmbDepartment.DataSource = colDepartments.TableValue;
            this.cmbDepartment.DisplayMember = "Name";
            this.cmbDepartment.ValueMember = "ID";
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked when Click fires, so tsbCash.Checked holds the
        /// new state. The three payment buttons exclude each other but may all be off. Outside the
        /// weighing system only Payment is written, so PaymentCard and PaymentCheck keep their
        /// earlier values.
        /// </summary>
        private void tsbCash_Click(object sender, EventArgs e)
        {
            // Unchecking in code raises no Click, so the other two handlers do not run.
            tsbCard.Checked = false;
            tsbCheck.Checked = false;
            // In the weighing system the other two flags are cleared on the order as well, so at
            // most one payment flag stays set.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                m_Order.PaymentCard = false;
                m_Order.PaymentCheck = false;
            }
            // Read after CheckOnClick has toggled it, so a second click writes false and leaves no
            // payment flag set.
            m_Order.Payment = tsbCash.Checked;

            if (this.ObjectChanged != null)
                this.ObjectChanged(this, new EventArgs());
        }

        /// <summary>
        /// The same rules as the cash button apply, writing PaymentCheck.
        /// </summary>
        private void tsbCheck_Click(object sender, EventArgs e)
        {
            tsbCard.Checked = false;
            tsbCash.Checked = false;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                m_Order.Payment = false;
                m_Order.PaymentCard = false;
            }
            // Unchecking writes false, and in the weighing system that leaves all three flags off.
            m_Order.PaymentCheck = tsbCheck.Checked;

            if (this.ObjectChanged != null)
                this.ObjectChanged(this, new EventArgs());
        }

        /// <summary>
        /// Follows the same pattern as the cash and check buttons, writing PaymentCard. Outside the
        /// weighing system, Payment and PaymentCheck keep their values.
        /// </summary>
        private void tsbCard_Click(object sender, EventArgs e)
        {
            tsbCash.Checked = false;
            tsbCheck.Checked = false;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                m_Order.Payment = false;
                m_Order.PaymentCheck = false;
            }
            m_Order.PaymentCard = tsbCard.Checked;

            if (this.ObjectChanged != null)
                this.ObjectChanged(this, new EventArgs());
        }

        /// <summary>
        /// CheckOnClick has already toggled the button, so Checked is the new value.
        /// </summary>
        private void tsbPrintPrices_Click(object sender, EventArgs e)
        {
            m_Order.PrintPrice = tsbPrintPrices.Checked;

            if (this.ObjectChanged != null)
                this.ObjectChanged(this, new EventArgs());
        }

        /// <summary>
        /// Unticking always returns the order to New, whatever its status was before.
        /// TrailerChanged is raised too, with the on-hold button as sender so listeners can tell it
        /// apart from the trailer button.
        /// </summary>
        private void tsbOnHold_Click(object sender, EventArgs e)
        {
            m_Order.Status = tsbOnHold.Checked ? OrderStatuses.OnHold : OrderStatuses.New;

            // Refreshes the status text and colour, for example fuchsia for OnHold and light sea
            // green for New.
            this.RefreshControls();

            if (this.ObjectChanged != null)
                this.ObjectChanged(this, new EventArgs());

            if (this.TrailerChanged != null)
                this.TrailerChanged(this.tsbOnHold, new EventArgs());
        }

        /// <summary>
        /// Changes nothing on the order. Only the listeners act on a trailer click.
        /// </summary>
        private void tsbTrailer_Click(object sender, EventArgs e)
        {
            if (this.TrailerChanged != null)
                this.TrailerChanged(this.tsbTrailer, new EventArgs());
        }

        /// <summary>
        /// CheckOnClick toggles the button first. The new state becomes AllFieldsRequired, and
        /// ObjectChanged follows.
        /// </summary>
        private void tsbAllFields_Click(object sender, EventArgs e)
        {
            m_Order.AllFieldsRequired = tsbAllFields.Checked;

            if (this.ObjectChanged != null)
                this.ObjectChanged(this, new EventArgs());
        }

        /// <summary>
        /// A single info window is kept and reused; its Order is reassigned on every show.
        /// </summary>
        private void tsbExtraInfo_Click(object sender, EventArgs e)
        {
            if (m_OrderExtraInfo == null)
                m_OrderExtraInfo = new OrderExtraInfo();
            m_OrderExtraInfo.Order = this.m_Order;
            // Shown through the main dock manager, not with ShowDialog.
            m_OrderExtraInfo.Show(EDLibrary.MainDockManager);
        }

        /// <summary>
        /// A non-empty MediaTicketTemplate setting for the order's department replaces the viewer's
        /// template path. The viewer opens only when that path names an existing file.
        /// </summary>
        private void tsbMedia_Click(object sender, EventArgs e)
        {
            // A new viewer is created on each click, unlike the reused info window.
            OrderMediaViewer ivMediaTicketViewer = new OrderMediaViewer();
            ivMediaTicketViewer.Order = this.m_Order;

            // The setting is looked up for the order's own department.
            AppSetting asMediaTargetPath = DBAccess.GetAppSetting("MediaTicketTemplate", string.Empty, null, m_Order.Department);
            if (!string.IsNullOrEmpty(asMediaTargetPath.Value))
                ivMediaTicketViewer.MediaTicketTemplatePath = asMediaTargetPath.Value;

            if (string.IsNullOrEmpty(ivMediaTicketViewer.MediaTicketTemplatePath) || !File.Exists(ivMediaTicketViewer.MediaTicketTemplatePath))
                MessageBox.Show("Media report not defined or does not exists!", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                // Opened only when the template file exists on disk.
                ivMediaTicketViewer.Show(EDLibrary.MainDockManager);               
            }

        }
        /// <summary>
        /// This is wired to CheckedChanged, not Click, and it flips Direction rather than reading
        /// Checked. It therefore relies on SetDirection keeping the button in step: checked means
        /// outgoing, unchecked means incoming.
        /// </summary>
        private void tsbBuySell_CheckedChanged(object sender, EventArgs e)
        {
            m_Order.Direction = !m_Order.Direction;
            // Updates the text and image, and re-syncs Checked with this handler detached, so it
            // does not run a second time.
            SetDirection();

            if (this.ObjectChanged != null)
                this.ObjectChanged(this, new EventArgs());
        }
        /// <summary>
        /// Direction true shows Incoming with a green down arrow; false shows Outgoing with a blue
        /// up arrow.
        /// </summary>
        private void SetDirection()
        {
            if (m_Order.Direction)
            {
                this.tsbBuySell.Text = TelreTia.Common.Editors.Properties.Resources.Incoming;
                this.tsbBuySell.Image = TelreTia.Common.Editors.Properties.Resources.nav_down_green.ToBitmap();
            }
            else
            {
                this.tsbBuySell.Text = TelreTia.Common.Editors.Properties.Resources.Outgoing;
                this.tsbBuySell.Image = TelreTia.Common.Editors.Properties.Resources.nav_up_blue.ToBitmap();
            }
            // The handler is detached while Checked is synced because tsbBuySell_CheckedChanged
            // flips Direction on every change, including this assignment. Left attached, it would
            // reverse the direction of every order as it loads.
            this.tsbBuySell.CheckedChanged -= new System.EventHandler(this.tsbBuySell_CheckedChanged);
            this.tsbBuySell.Checked = !m_Order.Direction;
            this.tsbBuySell.CheckedChanged += new System.EventHandler(this.tsbBuySell_CheckedChanged);
        }
        #endregion Control

        #region IUICustomize Members

        /// <summary>
        /// Required by IUICustomize.
        /// </summary>
        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// The header uses the control's own Text when one is set.
        /// </summary>
        public void UpdateLanguage()
        {
            // For example, a control whose Text is "Ticket" shows "Ticket" as its header.
            this.lblGeneral.Text = string.IsNullOrEmpty(this.Text) ? TelreTia.Common.Editors.Properties.Resources.General : this.Text;
            // The order number label is the literal "ID", not a resource.
            this.lblOrderNumber.Text = "ID";
            this.lblDepRunningNo.Text = TelreTia.Common.Editors.Properties.Resources.TicketNo;
            this.lblDeliveryDate.Text = TelreTia.Common.Editors.Properties.Resources.DeliveryDate;
            this.lblOrderDate.Text = TelreTia.Common.Editors.Properties.Resources.OrderDate;
            this.lblCompany.Text = TelreTia.Common.Editors.Properties.Resources.Company;
            this.lblDepartment.Text = TelreTia.Common.Editors.Properties.Resources.Department;

            this.tsbCash.Text = TelreTia.Common.Editors.Properties.Resources.CashPay;
            this.tsbCard.Text = TelreTia.Common.Editors.Properties.Resources.CardPay;
            this.tsbPrintPrices.Text = TelreTia.Common.Editors.Properties.Resources.PrintPrices;
            this.tsbOnHold.Text = TelreTia.Common.Editors.Properties.Resources.OnHold;
            this.tsbExtraInfo.Text = TelreTia.Common.Editors.Properties.Resources.Info;
            this.tsbAllFields.Text = TelreTia.Common.Editors.Properties.Resources.AllFields;
            this.tsbMaps.Text = TelreTia.Common.Editors.Properties.Resources.Map;

            this.tsmiSelect.Text = TelreTia.Common.Editors.Properties.Resources.Select;
            // The clear item uses the NewWeighing resource, the same text the form title shows for
            // a new order.
            this.clearAllToolStripMenuItem.Text = TelreTia.Common.Editors.Properties.Resources.NewWeighing;
            this.tsmiMediaAdd.Text = TelreTia.Common.Editors.Properties.Resources.AddAttachment;
            this.tsmiMediaScan.Text = TelreTia.Common.Editors.Properties.Resources.AddScannedDocument;
            this.tsmiMediaView.Text = TelreTia.Common.Editors.Properties.Resources.ViewAttachments;
            this.tsbSplit.Text = TelreTia.Common.Editors.Properties.Resources.SplitLoad;

            this.lblStatus.Text = TelreTia.Common.Editors.Properties.Resources.Status;
            this.lblExportDate.Text = TelreTia.Common.Editors.Properties.Resources.ExportDate;

            this.lblInvoiceNo.Text = TelreTia.Common.Editors.Properties.Resources.InvoiceNo;

            this.lblOperator.Text = TelreTia.Common.Editors.Properties.Resources.Operator;
        }

        /// <summary>
        /// Left empty; IUICustomize requires this member.
        /// </summary>
        public void UpdateMU()
        {
        }

        /// <summary>
        /// Also empty, present only for the interface.
        /// </summary>
        public void UpdatePrices()
        {
        }

        /// <summary>
        /// Empty as well; nothing here reacts to security changes.
        /// </summary>
        public void UpdateSecurity()
        {
        }

        #endregion IUICustomize Members
        /// <summary>
        /// On top of the disable flag, the combos keep their usual rules: company only for new
        /// orders, department also when CanChangeDepartment allows.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            // Passing false enables every listed control, regardless of the cash and print-price
            // rules applied by ObjectToControl and RefreshControls.
            this.tsbAllFields.Enabled =
            this.tsbBuySell.Enabled =
            this.tsbTrailer.Enabled =
            this.tsbOnHold.Enabled =
            this.tsbPrintPrices.Enabled =
            this.tsbCard.Enabled =
            this.tsbCheck.Enabled =
            this.tsbCash.Enabled =
            this.dtpDeliveryDate.Enabled =
                !disabled;

            // A later RefreshControls sets both combos again from IsNew and CanChangeDepartment,
            // ignoring the disabled flag, so call order matters.
            this.cmbCompany.Enabled = !disabled && m_Order.IsNew;
            this.cmbDepartment.Enabled = !disabled && (m_Order.IsNew | EDLibrary.CanChangeDepartment);
        }

        /// <summary>
        /// Fills the read-only fields from m_Order and decides which buttons show. An invoice
        /// number of zero counts as none.
        /// </summary>
        internal void RefreshControls()
        {
            this.txtInvoiceNo.Text = m_Order.IsNew || m_Order.InvoiceNumber == 0 ? string.Empty : m_Order.InvoiceNumber.ToString();
            // A saved order with ID 1234 shows "(1234)". Changing this text raises TextChanged,
            // which re-evaluates the scan icon.
            this.txtOrderNumber.Text = m_Order.IsNew ? string.Empty : "(" + m_Order.ID.ToString() + ")";
            this.txtDepRunningNo.Text = m_Order.IsNew ? string.Empty : m_Order.DepRunningNo.ToString();
            // The trailer button shows only for departments whose SpecialType is Truck.
            this.tsbTrailer.Visible = m_Order.Department.SpecialType == SpecialTypes.Truck;
            this.cmbCompany.Enabled = m_Order.IsNew;
            this.cmbDepartment.Enabled = m_Order.IsNew | EDLibrary.CanChangeDepartment;

            // HasMedia drives the Media button, while the scan icon uses the MediaEnabled query.
            this.tsbMedia.Visible = m_Order.HasMedia;
            this.tsbAllFields.Visible = EDLibrary.PublicWeighing;
            // The card and check buttons appear only in the weighing system. Elsewhere only cash
            // is shown.
            this.tsbCard.Visible = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem;
            this.tsbCheck.Visible = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem;

            // Splitting is offered only for closed, non-deleted tickets without a linked order
            // whose first line holds a weighed product. That first line must have a product.
            this.tsbSplit.Visible = this.tsbSplit.Enabled = EDLibrary.UseSplitLoads
                && m_Order.Status == OrderStatuses.Closed
                && !m_Order.IsDeleted
                && this.m_Order.LinkedOrder.IsNew
                && m_Order.Lines.Count > 0
                && m_Order.Lines[0].Product.Unit.Category == (int)ProductCategory.Weight;

            // Print prices and cash are disabled only when neither ShowPrices nor
            // ShowPricesOverride is set.
            if (!EDLibrary.ShowPrices & !EDLibrary.ShowPricesOverride)
                this.tsbPrintPrices.Enabled = this.tsbCash.Enabled = false;

            // Map addresses append DefaultCountry, so maps are offered only when it is set.
            this.tsbMaps.Visible = !String.IsNullOrEmpty(EDLibrary.DefaultCountry);

            // Status text priority: credit beats deleted, which beats the plain status.
            switch (m_Order.Status)
            {
                // Statuses not listed keep the previous text and colour.
                case OrderStatuses.Closed:
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.Finished;
                    else
                        this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.Closed;
                    this.txtStatus.BackColor = Color.Black;
                    this.txtStatus.ForeColor = Color.White;
                    break;

                case OrderStatuses.New:
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.Open;
                    else
                        this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.NewOrder;
                    this.txtStatus.BackColor = Color.LightSeaGreen;
                    break;

                case OrderStatuses.OnHold:
                    this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.OnHold;
                    this.txtStatus.BackColor = Color.Fuchsia;
                    break;

                case OrderStatuses.PreOrder:
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.Open;
                    else
                        this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.PreOrder;
                    this.txtStatus.BackColor = Color.RoyalBlue;
                    break;
            }

            // Deletion overrides the status text and turns it red. For example, a closed, deleted
            // order reads Voided in the weighing system.
            if (m_Order.IsDeleted)
            {
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.Voided;
                else
                    this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.Deleted;
                this.txtStatus.BackColor = Color.Red;
            }

            // A non-zero CreditFromID overrides the deleted text set above.
            if (m_Order.CreditFromID != 0)
            {
                this.txtStatus.Text = TelreTia.Common.Editors.Properties.Resources.Credit;
                this.txtStatus.BackColor = Color.Red;
            }

            // Export dates are appended to the box's text, which is first reset to the designer's
            // single space. In the weighing system they are always MM/dd/yyyy, e.g.
            // " MM/dd/yyyy | (Law) MM/dd/yyyy".
            this.txtExportData.Text = " ";
            // Re-enabled on every refresh, then disabled below when no export is recorded.
            this.txtExportData.Enabled = true;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                GenericCollection colExportedData = new GenericCollection("ExportedData");
                // Only one ExportedData row is read per ID, and its Logged column supplies the
                // date.
                if (m_Order.ExportedID != 0)
                {
                    colExportedData.SelectCommandText = "SELECT * FROM ExportedData WHERE Id =" + m_Order.ExportedID.ToString() + @" ORDER BY ID desc";
                    colExportedData.ReadCollection();
                    if (colExportedData.Count > 0)
                    {
                        // Appended after the leading space that was reset above.
                        txtExportData.Text = txtExportData.Text + Convert.ToDateTime(colExportedData.TableValue.Rows[0]["Logged"]).ToString("MM/dd/yyyy");

                    }
                }
                // The law export is a separate ExportedData row, found by LawExportedID.
                if (m_Order.LawExportedID != 0)
                {
                    // The designer text is a single space, so the Trim check adds the separator
                    // only when an order export is already shown.
                    if (this.txtExportData.Text.Trim() != string.Empty)
                        txtExportData.Text = this.txtExportData.Text + " | (Law) ";
                    // Reuses the same collection with a new command text.
                    colExportedData.SelectCommandText = "SELECT * FROM ExportedData WHERE Id =" + m_Order.LawExportedID.ToString() + @" ORDER BY ID desc";
                    colExportedData.ReadCollection();
                    if (colExportedData.Count > 0)
                    {

                        txtExportData.Text = txtExportData.Text + Convert.ToDateTime(colExportedData.TableValue.Rows[0]["Logged"]).ToString("MM/dd/yyyy");
                    }
                }
                // Disabled only when neither ID is set. If an ID is set but has no row, the box
                // stays enabled and shows only the space.
                if (m_Order.LawExportedID == 0 && m_Order.ExportedID == 0)
                    txtExportData.Enabled = false;
            }
            else
            {
                // Without an order-level export, the first line carrying an export timestamp
                // supplies the date. A line's ExportedID is a DateTime, with MinValue meaning not
                // exported.
                if (m_Order.ExportedID != 0)
                {
                    // ExportedID is a number on the order but a DateTime on its lines.
                    GenericCollection colExportedData = new GenericCollection("ExportedData");

                    colExportedData.SelectCommandText = "SELECT * FROM ExportedData WHERE Id =" + m_Order.ExportedID.ToString() + @" ORDER BY ID desc";
                    colExportedData.ReadCollection();
                    if (colExportedData.Count > 0)
                    {
                        // Formatted with CustomDateFormat here, not with the fixed weighing system
                        // format.
                        this.txtExportData.Text = this.txtExportData.Text + Convert.ToDateTime(colExportedData.TableValue.Rows[0]["Logged"]).ToString(EDLibrary.CustomDateFormat);
                    }
                }
                else if (m_Order.Lines.ToList<OrderLine>().Exists(l => l.ExportedID > DateTime.MinValue))
                    this.txtExportData.Text = m_Order.Lines.ToList<OrderLine>().FirstOrDefault(l => l.ExportedID > DateTime.MinValue).ExportedID.ToString(EDLibrary.CustomDateFormat);

                else
                    this.txtExportData.Enabled = false;
            }
        }

        /// <summary>
        /// Leaves an 18 pixel right margin. For example, a width of 1080 with the combos at left
        /// 282 gives 780.
        /// </summary>
        private void pnlGeneral_Resize(object sender, EventArgs e)
        {
            // All three boxes share one width, and LoadCompanies copies it to the export and
            // invoice boxes.
            cmbDepartment.Width = this.txtOrderDate.Width = cmbCompany.Width = this.Width - this.cmbDepartment.Left - 18;
        }

        /// <summary>
        /// Visibility is re-evaluated after the media selector closes, since media may have been
        /// added or removed there.
        /// </summary>
        private void pbScan_Click(object sender, EventArgs e)
        {
            // Media rows are matched by RelateType 'Weighing' and by a RelateName equal to the
            // order ID as text.
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Weighing' AND RelateName = '" + m_Order.ID.ToString() + "'");
            pbScan.Visible = MediaEnabled;
        }

        /// <summary>
        /// The order number changes when a saved order shows its ID, and media need a saved ID, so
        /// the scan icon is checked again.
        /// </summary>
        private void txtOrderNumber_TextChanged(object sender, EventArgs e)
        {
            pbScan.Visible = MediaEnabled;
        }

        /// <summary>
        /// The menu items are enabled on every click: selecting another order only while this one
        /// is new, and attachments only once it is saved.
        /// </summary>
        private void pnlGeneral_MouseClick(object sender, MouseEventArgs e)
        {
            // Also wired to the header label and the tool strip, so a right click on them opens
            // the same menu. With no order loaded, nothing happens.
            if (m_Order != null)
            {
                this.tsmiSelect.Enabled = m_Order.IsNew;
                this.tsmiMediaAdd.Enabled = this.tsmiMediaScan.Enabled = !m_Order.IsNew;
                // The view item queries the database through MediaEnabled on each click.
                this.tsmiMediaView.Enabled = MediaEnabled;

                if (e.Button == MouseButtons.Right)
                    cmGeneral.Show(this, e.X, e.Y);
            }
        }

        private void tsmiSelect_Click(object sender, EventArgs e)
        {
            // The chosen order goes through the Order setter, so the whole panel reloads.
            object newOrder = Selector.ShowSelector(Editors.OrdersView, null, null, true, false, true);
            // Cancelling the selector returns null and leaves the current order in place.
            if (newOrder != null)
                this.Order = (Order)TelreTia.Common.Editors.Editor.EditObject(TelreTia.Common.Editors.Editors.OrdersView, newOrder, this.FindForm());
        }

        /// <summary>
        /// Exceptions from AddNewOrder are shown as a warning instead of propagating.
        /// </summary>
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                EDLibrary.EditedOrdersCollections.AddNewOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmiMediaAdd_Click(object sender, EventArgs e)
        {
            // The dialog receives the live order.
            FileSaver fileSaver = new FileSaver(m_Order, m_Order);
            DialogResult result = fileSaver.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A successful save marks attachments as used, which MediaEnabled requires unless
                // a qualifying remote order is active.
                EDLibrary.AttachmentsUsed = true;
                pbScan.Visible = MediaEnabled;
            }
        }

        private void tsmiMediaScan_Click(object sender, EventArgs e)
        {
            // The SDK is unloaded before loading it, and an empty scanner name means no scanner
            // was found.
            Scanner scanner = new Scanner();
            scanner.UnLoadSdk();
            if (scanner.LoadSDK())
            {
                if (scanner.GetScannerName() != string.Empty)
                {
                    // The form receives the same "Weighing" text and order ID that the media
                    // queries in this class filter on.
                    TelreTia.Common.Scanners.ScannerForm frmScanner = new TelreTia.Common.Scanners.ScannerForm("Weighing", this.Order.ID.ToString());
                    // A fixed screen position and size for the scanner window.
                    frmScanner.BoundsEx = new Rectangle(new Point(500, 100), new Size(465, 282));
                    DialogResult dlgResult = frmScanner.ShowDialog(this);
                    if (dlgResult == DialogResult.OK)
                    {
                        EDLibrary.AttachmentsUsed = true;
                        pbScan.Visible = MediaEnabled;
                    }
                }
                else
                {
                    MessageBox.Show("Scanner not found!", "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void tsmiMediaView_Click(object sender, EventArgs e)
        {
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Weighing' AND RelateName = '" + m_Order.ID.ToString() + "'");
        }

        /// <summary>
        /// Media show only for saved orders with a non-deleted Media row whose RelateName is this
        /// order's ID. Either attachments must have been used, or the current remote order must be
        /// a RemoteOrderFocus or RemoteOrderBenninghoven.
        /// </summary>
        private bool MediaEnabled
        {
            get
            {
                // The database query is last in the chain, so it is never reached for new orders
                // or when the first test fails.
                return (EDLibrary.AttachmentsUsed || (EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderFocus || EDLibrary.CurrentRemoteOrder is RemoteOrderBenninghoven))) && !m_Order.IsNew
                    && Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Weighing' AND RelateName = '" + m_Order.ID.ToString() + "'");
            }
        }

        /// <summary>
        /// Wired to the picker's DropDown. For other orders the standard calendar opens and nothing
        /// happens here.
        /// </summary>
        private void dtpDeliveryDate_DropDown(object sender, EventArgs e)
        {
            // Saved pre-orders, and installations that keep a time with the delivery date, edit it
            // in DeliveryDateEdit instead of the calendar.
            if ((!m_Order.IsNew && m_Order.Status == OrderStatuses.PreOrder) || EDLibrary.DeliveryDateWithTime)
            {
                // The dialog starts from the order's stored date, not from the picker.
                DeliveryDateEdit frmDeliveryDateEdit = new DeliveryDateEdit();
                frmDeliveryDateEdit.DeliveryDate = m_Order.DeliveryDate;
                frmDeliveryDateEdit.ShowDialog();
                // The picker's own drop-down, opened before the dialog, is still up when
                // ShowDialog returns. A left click is then synthesized at the current cursor
                // position.
                DoMouseClick(Control.MousePosition.X, Control.MousePosition.Y);
                // Writing Value raises ValueChanged, which runs ControlToObject and raises
                // ObjectChanged.
                if (m_Order.DeliveryDate != frmDeliveryDateEdit.DeliveryDate)
                    m_Order.DeliveryDate = dtpDeliveryDate.Value = frmDeliveryDateEdit.DeliveryDate;
            }
        }

        /// <summary>
        /// OrderSplit receives the live order. OK closes the active editor and refreshes every
        /// OrdersView selector in the dock manager; cancelling reloads m_Order.
        /// </summary>
        private void tsbSplit_Click(object sender, EventArgs e)
        {
            OrderSplit frmOrderSplit = new OrderSplit(m_Order);
            if (frmOrderSplit.ShowDialog(this.FindForm()) == DialogResult.OK)
            {
                EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.ContentEditor.Close();
                foreach (IDockContent docContent in EDLibrary.MainDockManager.Contents)
                {
                    // Each dock content is cast to Content, and only its direct child controls are
                    // searched, not nested ones.
                    Content ivContent = (Content)docContent;
                    foreach (Control ctrl in ivContent.Controls)
                    {
                        if (ctrl is SelectorControl)
                            if ((ctrl as SelectorControl).ObjectType == Editors.OrdersView)
                                (ctrl as SelectorControl).RefreshFindObjects();
                    }
                }
            }
            else
                m_Order.Reload();
        }

        #region Maps
        /// <summary>
        /// Used only by DoMouseClick.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void mouse_event
            (long dwFlags, long dx, long dy, long cButtons, long dwExtraInfo);

        /// <summary>
        /// Moves the cursor to screen coordinates. DoMouseClick uses it together with mouse_event.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        private static extern bool SetCursorPos(int X, int Y);

        /// <summary>
        /// Clicks at screen position X, Y. SetCursorPos moves the cursor first, because mouse_event
        /// without a move flag does not position the pointer. The combined flags (0x0002 | 0x0004 =
        /// 0x0006) press and release the left button in one call.
        /// </summary>
        public void DoMouseClick(int X, int Y)
        {
            SetCursorPos(X, Y);
            mouse_event(MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, X, Y, 0, 0);
        }
        private const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        private const int MOUSEEVENTF_LEFTUP = 0x0004;

        private void tsbMaps_MouseEnter(object sender, EventArgs e)
        {
            LoadMapsOptions();
        }
        /// <summary>
        /// Rebuilt on every mouse-enter so the menu follows the current order. Each entry is
        /// Address1, then ",PostCode PostOffice" when a post code is set, then "," plus
        /// DefaultCountry unless Address1 contains '*'. For example: "Main St 1,1000 Town,Country".
        /// Notes2 is treated as an address as well.
        /// </summary>
        private void LoadMapsOptions()
        {
            // Old entries are removed first, so repeated hovers do not duplicate them.
            tsbMaps.DropDownItems.Clear();
            // Keys are translated labels from the resources. They name the menu entries, and the
            // directions use them to tell places apart.
            Dictionary<string, string> dicMaprurlData = new Dictionary<string, string>();
            // For example, a department with Address1 "Main St 1", no post code and DefaultCountry
            // "Country" gives "Main St 1,Country".
            if (!string.IsNullOrEmpty(m_Order.Department.Address1)) dicMaprurlData.Add(TelreTia.Common.Editors.Properties.Resources.Department, m_Order.Department.Address1 + (m_Order.Department.PostCode.IsNew ? string.Empty : "," + m_Order.Department.PostCode.Code + " " + m_Order.Department.PostCode.PostOffice) + (m_Order.Department.Address1.Contains("*") ? string.Empty : "," + EDLibrary.DefaultCountry));
            if (!string.IsNullOrEmpty(m_Order.Client.Address1)) dicMaprurlData.Add(TelreTia.Common.Editors.Properties.Resources.Client, m_Order.Client.Address1 + (m_Order.Client.PostCode.IsNew ? string.Empty : "," + m_Order.Client.PostCode.Code + " " + m_Order.Client.PostCode.PostOffice) + (m_Order.Client.Address1.Contains("*") ? string.Empty : "," + EDLibrary.DefaultCountry));
            if (!string.IsNullOrEmpty(m_Order.Project.Address1)) dicMaprurlData.Add(TelreTia.Common.Editors.Properties.Resources.Project, m_Order.Project.Address1 + (m_Order.Project.PostCode.IsNew ? string.Empty : "," + m_Order.Project.PostCode.Code + " " + m_Order.Project.PostCode.PostOffice) + (m_Order.Project.Address1.Contains("*") ? string.Empty : "," + EDLibrary.DefaultCountry));
            if (!string.IsNullOrEmpty(m_Order.Supplier.Address1)) dicMaprurlData.Add(TelreTia.Common.Editors.Properties.Resources.Supplier, m_Order.Supplier.Address1 + (m_Order.Supplier.PostCode.IsNew ? string.Empty : "," + m_Order.Supplier.PostCode.Code + " " + m_Order.Supplier.PostCode.PostOffice) + (m_Order.Supplier.Address1.Contains("*") ? string.Empty : "," + EDLibrary.DefaultCountry));
            if (!string.IsNullOrEmpty(m_Order.SupplierProject.Address1)) dicMaprurlData.Add(TelreTia.Common.Editors.Properties.Resources.SupplierProject, m_Order.SupplierProject.Address1 + (m_Order.SupplierProject.PostCode.IsNew ? string.Empty : "," + m_Order.SupplierProject.PostCode.Code + " " + m_Order.SupplierProject.PostCode.PostOffice) + (m_Order.SupplierProject.Address1.Contains("*") ? string.Empty : "," + EDLibrary.DefaultCountry));
            // Notes2 gets no post code part, only the country suffix.
            if (!string.IsNullOrEmpty(m_Order.Notes2)) dicMaprurlData.Add(TelreTia.Common.Editors.Properties.Resources.Notes2, m_Order.Notes2 + (m_Order.Notes2.Contains("*") ? string.Empty : "," + EDLibrary.DefaultCountry));

            // With no address at all, the Maps button has an empty drop-down.
            if (dicMaprurlData.Count == 0)
                return;
            ToolStripMenuItem tsmiRoot = new ToolStripMenuItem(TelreTia.Common.Editors.Properties.Resources.MapLocation);
            tsbMaps.DropDownItems.Add(tsmiRoot);
            foreach (KeyValuePair<string, string> keyValuePair in dicMaprurlData)
            {
                // The address string is carried in Tag and read back by GetLocation.
                ToolStripMenuItem tsmiLocation = new ToolStripMenuItem(keyValuePair.Key, null, new EventHandler(GetLocation));
                tsmiLocation.Tag = keyValuePair.Value;
                tsmiRoot.DropDownItems.Add(tsmiLocation);
            }

            // Directions need at least two places and list every ordered pair, so 3 places give 6
            // entries.
            if (dicMaprurlData.Count < 2)
                return;

            ToolStripMenuItem tsmiDday = new ToolStripMenuItem(TelreTia.Common.Editors.Properties.Resources.MapDirections);
            tsbMaps.DropDownItems.Add(tsmiDday);
            foreach (KeyValuePair<string, string> keyValuePairSource in dicMaprurlData)
                foreach (KeyValuePair<string, string> keyValuePairTarget in dicMaprurlData)
                {
                    // Comparing keys skips a place paired with itself. Two places give two
                    // entries, A -> B and B -> A.
                    if (keyValuePairSource.Key != keyValuePairTarget.Key)
                    {
                        ToolStripMenuItem tsmiDayDirection = new ToolStripMenuItem(keyValuePairSource.Key + " -> " + keyValuePairTarget.Key, null, new EventHandler(GetDirections));
                        // Joined with '/', which GetDirections turns into two URL path segments.
                        tsmiDayDirection.Tag = keyValuePairSource.Value + "/" + keyValuePairTarget.Value;
                        tsmiDday.DropDownItems.Add(tsmiDayDirection);
                    }
                }
        }
        #endregion

        /// <summary>
        /// Only the TelreTia application validates on close-up. A date outside the invoice interval
        /// is cleared and the picker unchecked before the warning appears.
        /// </summary>
        private void dtpDeliveryDate_CloseUp(object sender, EventArgs e)
        {
            try
            {
                // In other applications the picker closes without any check.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTia)
                {
                    string strValidationMessage = string.Empty;
                    // An unchecked picker leaves the stored delivery date as it was for the
                    // validation.
                    if (this.dtpDeliveryDate.Checked)
                        m_Order.DeliveryDate = this.dtpDeliveryDate.Value;

                    // The validation receives the whole order with the new date and fills the
                    // message when it fails.
                    if (!EDLibrary.IsValidDeliveryDateInvoiceInterval(m_Order, out strValidationMessage))
                    {
                        m_Order.DeliveryDate = DateTime.MinValue;
                        this.dtpDeliveryDate.Checked = false;
                        // A null message is shown as empty text.
                        MessageBox.Show(strValidationMessage ?? "", TelreTia.Common.Editors.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Spaces become '+', '*' markers are dropped and trailing commas are trimmed. For example,
        /// "Main St 1,1000 Town" gives place/Main+St+1,1000+Town. Process.Start with a URL opens
        /// the default browser.
        /// </summary>
        private void GetLocation(object sender, EventArgs e)
        {
            // An address marked with '*' gets no country suffix, and the star itself is removed
            // here, so "*Main St 1" opens place/Main+St+1.
            System.Diagnostics.Process.Start("http://www.google.com/maps/place/" + (sender as ToolStripMenuItem).Tag.ToString().Replace(" ", "+").Replace("*", String.Empty).TrimEnd(','));
        }

        /// <summary>
        /// The Tag holds "source/target", which becomes two path segments after dir/.
        /// </summary>
        private void GetDirections(object sender, EventArgs e)
        {
            // For example, the Tag "A St 1,Country/B Rd 2,Country" opens
            // dir/A+St+1,Country/B+Rd+2,Country.
            System.Diagnostics.Process.Start("http://www.google.com/maps/dir/" + (sender as ToolStripMenuItem).Tag.ToString().Replace(" ", "+").Replace("*", String.Empty).TrimEnd(','));
        }

        /// <summary>
        /// Shift arms the undo-export action, but only on closed, non-deleted tickets that carry an
        /// export, either on the order or on any of its lines. Pressing Shift on its own arrives as
        /// ShiftKey combined with the Shift modifier, and that is the only key value tested.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // On an open, deleted or never-exported order, every key goes straight to the base
            // handling.
            if (m_Order.Status != OrderStatuses.Closed
                || (m_Order.ExportedID == 0 & m_Order.Lines.ToList<OrderLine>().Count(l => l.ExportedID > DateTime.MinValue) == 0)
                || this.m_Order.IsDeleted)
                return base.ProcessCmdKey(ref msg, keyData);

            // The underline test stops key auto-repeat from toggling the label back off while
            // Shift is held. The text test requires an export date to be shown.
            if (keyData == (Keys.ShiftKey | Keys.Shift)
                && lblExportDate.Font.Style != FontStyle.Underline
                && !String.IsNullOrEmpty(this.txtExportData.Text))
                SetUndoExport();

            // The key is passed on in every case, so arming does not swallow Shift for other
            // controls.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Releasing a key while armed disarms the label again, so the export date label works as
        /// an undo link only while Shift is held down.
        /// </summary>
        private void OrderGeneral_KeyUp(object sender, KeyEventArgs e)
        {
            if (lblExportDate.Font.Style == FontStyle.Underline)
                SetUndoExport();
        }

        /// <summary>
        /// The label's underline is the only record of whether undo-export is armed. Every check
        /// reads the font style back, so changing how this label is styled changes this state.
        /// </summary>
        private void SetUndoExport()
        {
            // Underlined means armed, and each call flips between the two states.
            if (!(lblExportDate.Font.Style == FontStyle.Underline))
            {
                // A new Font is built from the current one, because a Font's style cannot be
                // changed in place.
                lblExportDate.Font = new Font(lblExportDate.Font, FontStyle.Underline);
                lblExportDate.Cursor = Cursors.Hand;
            }
            else
            {
                lblExportDate.Font = new Font(lblExportDate.Font, FontStyle.Regular);
                lblExportDate.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// An undo needs both an armed label and an explicit Yes.
        /// </summary>
        private void lblExportDate_Click(object sender, EventArgs e)
        {
            // Clicks while the label is not armed do nothing.
            if (lblExportDate.Font.Style == FontStyle.Underline)
            {
                if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.DoYouWantUndoExport, TelreTia.Common.Editors.Properties.Resources.Warning,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The export IDs are set to null in the database, first for the order and then
                    // for all of its lines. LawExportedID is left as it is.
                    Engine.ExtecuteSQLReturnResult(string.Format("UPDATE Orders SET ExportedID = null WHERE ID = {0}", m_Order.ID));
                    // Lines are cleared by OrderID, so every line of this order loses its export
                    // ID.
                    Engine.ExtecuteSQLReturnResult(string.Format("UPDATE OrderLines SET ExportedID = null WHERE OrderID = {0}", m_Order.ID));
                    // The in-memory Order still holds the old export IDs, so the active editor is
                    // closed right after the update.
                    EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.ContentEditor.Close();
                }
                else
                {
                   // Declining disarms the label, so another Shift press is needed before the next
                   // attempt.
                   lblExportDate.Font = new Font(lblExportDate.Font, FontStyle.Regular);
                    lblExportDate.Cursor = Cursors.Default;
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Holds components such as the context menu, so Dispose can release them.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The container is released only on a managed dispose, while base.Dispose runs in both
            // cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The all-fields, on-hold, print-price, payment and direction buttons use CheckOnClick,
        /// while trailer, media, split and info are plain buttons. The tool strip lays out right to
        /// left, and the direction and info buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderGeneral));
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.txtOperator = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOperator = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblInvoiceNo = new System.Windows.Forms.Label();
            this.txtExportData = new TelreTia.Common.UIControls.InputTextBox();
            this.lblExportDate = new System.Windows.Forms.Label();
            this.txtStatus = new TelreTia.Common.UIControls.InputTextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbScan = new System.Windows.Forms.PictureBox();
            this.txtDepRunningNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDepRunningNo = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.cmbDepartment = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbCompany = new TelreTia.Common.UIControls.ACComboBox();
            this.lblGeneral = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            this.tsbExtraInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAllFields = new System.Windows.Forms.ToolStripButton();
            this.tsbOnHold = new System.Windows.Forms.ToolStripButton();
            this.tsbPrintPrices = new System.Windows.Forms.ToolStripButton();
            this.tsbCheck = new System.Windows.Forms.ToolStripButton();
            this.tsbCash = new System.Windows.Forms.ToolStripButton();
            this.tsbCard = new System.Windows.Forms.ToolStripButton();
            this.tsbTrailer = new System.Windows.Forms.ToolStripButton();
            this.tsbMedia = new System.Windows.Forms.ToolStripButton();
            this.tsbSplit = new System.Windows.Forms.ToolStripButton();
            this.tsbMaps = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbBuySell = new System.Windows.Forms.ToolStripButton();
            this.txtOrderDate = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDeliveryDate = new System.Windows.Forms.Label();
            this.dtpDeliveryDate = new System.Windows.Forms.DateTimePicker();
            this.lblOrderDate = new System.Windows.Forms.Label();
            this.txtOrderNumber = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrderNumber = new System.Windows.Forms.Label();
            this.cmGeneral = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiMediaAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaScan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaView = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).BeginInit();
            this.tsOrder.SuspendLayout();
            this.cmGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGeneral.Controls.Add(this.txtOperator);
            this.pnlGeneral.Controls.Add(this.lblOperator);
            this.pnlGeneral.Controls.Add(this.txtInvoiceNo);
            this.pnlGeneral.Controls.Add(this.lblInvoiceNo);
            this.pnlGeneral.Controls.Add(this.txtExportData);
            this.pnlGeneral.Controls.Add(this.lblExportDate);
            this.pnlGeneral.Controls.Add(this.txtStatus);
            this.pnlGeneral.Controls.Add(this.lblStatus);
            this.pnlGeneral.Controls.Add(this.pbScan);
            this.pnlGeneral.Controls.Add(this.txtDepRunningNo);
            this.pnlGeneral.Controls.Add(this.lblDepRunningNo);
            this.pnlGeneral.Controls.Add(this.lblDepartment);
            this.pnlGeneral.Controls.Add(this.lblCompany);
            this.pnlGeneral.Controls.Add(this.cmbDepartment);
            this.pnlGeneral.Controls.Add(this.cmbCompany);
            this.pnlGeneral.Controls.Add(this.lblGeneral);
            this.pnlGeneral.Controls.Add(this.tsOrder);
            this.pnlGeneral.Controls.Add(this.txtOrderDate);
            this.pnlGeneral.Controls.Add(this.lblDeliveryDate);
            this.pnlGeneral.Controls.Add(this.dtpDeliveryDate);
            this.pnlGeneral.Controls.Add(this.lblOrderDate);
            this.pnlGeneral.Controls.Add(this.txtOrderNumber);
            this.pnlGeneral.Controls.Add(this.lblOrderNumber);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Margin = new System.Windows.Forms.Padding(1);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(1080, 179);
            this.pnlGeneral.TabIndex = 2;
            this.pnlGeneral.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlGeneral_MouseClick);
            this.pnlGeneral.Resize += new System.EventHandler(this.pnlGeneral_Resize);
            // 
            // txtOperator
            // 
            this.txtOperator.BackColor = System.Drawing.SystemColors.Window;
            this.txtOperator.DisplayMask = null;
            this.txtOperator.ErrorIconOnLeft = false;
            this.txtOperator.Location = new System.Drawing.Point(90, 132);
            this.txtOperator.MaskColor = System.Drawing.Color.Yellow;
            this.txtOperator.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtOperator.MaskedDecimalDigits = 0;
            this.txtOperator.Name = "txtOperator";
            this.txtOperator.ReadOnly = true;
            this.txtOperator.Required = false;
            this.txtOperator.Size = new System.Drawing.Size(99, 20);
            this.txtOperator.TabIndex = 135;
            this.txtOperator.TabStop = false;
            this.txtOperator.Text = "*";
            // 
            // lblOperator
            // 
            this.lblOperator.AutoSize = true;
            this.lblOperator.Location = new System.Drawing.Point(3, 135);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(48, 13);
            this.lblOperator.TabIndex = 134;
            this.lblOperator.Text = "Operator";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInvoiceNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtInvoiceNo.DisplayMask = null;
            this.txtInvoiceNo.ErrorIconOnLeft = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(282, 132);
            this.txtInvoiceNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtInvoiceNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtInvoiceNo.MaskedDecimalDigits = 0;
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.ReadOnly = true;
            this.txtInvoiceNo.Required = false;
            this.txtInvoiceNo.Size = new System.Drawing.Size(776, 20);
            this.txtInvoiceNo.TabIndex = 133;
            this.txtInvoiceNo.TabStop = false;
            // 
            // lblInvoiceNo
            // 
            this.lblInvoiceNo.AutoSize = true;
            this.lblInvoiceNo.Location = new System.Drawing.Point(203, 135);
            this.lblInvoiceNo.Name = "lblInvoiceNo";
            this.lblInvoiceNo.Size = new System.Drawing.Size(59, 13);
            this.lblInvoiceNo.TabIndex = 132;
            this.lblInvoiceNo.Text = "Invoice No";
            // 
            // txtExportData
            // 
            this.txtExportData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExportData.BackColor = System.Drawing.SystemColors.Window;
            this.txtExportData.DisplayMask = null;
            this.txtExportData.ErrorIconOnLeft = false;
            this.txtExportData.Location = new System.Drawing.Point(282, 106);
            this.txtExportData.MaskColor = System.Drawing.Color.Yellow;
            this.txtExportData.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtExportData.MaskedDecimalDigits = 0;
            this.txtExportData.Name = "txtExportData";
            this.txtExportData.ReadOnly = true;
            this.txtExportData.Required = false;
            this.txtExportData.Size = new System.Drawing.Size(776, 20);
            this.txtExportData.TabIndex = 4;
            this.txtExportData.TabStop = false;
            this.txtExportData.Text = " ";
            // 
            // lblExportDate
            // 
            this.lblExportDate.AutoSize = true;
            this.lblExportDate.Location = new System.Drawing.Point(203, 109);
            this.lblExportDate.Name = "lblExportDate";
            this.lblExportDate.Size = new System.Drawing.Size(63, 13);
            this.lblExportDate.TabIndex = 131;
            this.lblExportDate.Text = "Export Date";
            this.lblExportDate.Click += new System.EventHandler(this.lblExportDate_Click);
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.DisplayMask = null;
            this.txtStatus.ErrorIconOnLeft = false;
            this.txtStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.Location = new System.Drawing.Point(90, 106);
            this.txtStatus.MaskColor = System.Drawing.Color.Yellow;
            this.txtStatus.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtStatus.MaskedDecimalDigits = 0;
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Required = false;
            this.txtStatus.Size = new System.Drawing.Size(99, 20);
            this.txtStatus.TabIndex = 128;
            this.txtStatus.TabStop = false;
            this.txtStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(3, 111);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(37, 13);
            this.lblStatus.TabIndex = 129;
            this.lblStatus.Text = "Status";
            // 
            // pbScan
            // 
            this.pbScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbScan.Image = TelreTia.Common.Editors.Properties.Resources.document_icon_sm;
            this.pbScan.Location = new System.Drawing.Point(65, 3);
            this.pbScan.Name = "pbScan";
            this.pbScan.Size = new System.Drawing.Size(15, 17);
            this.pbScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbScan.TabIndex = 127;
            this.pbScan.TabStop = false;
            this.pbScan.Visible = false;
            this.pbScan.Click += new System.EventHandler(this.pbScan_Click);
            // 
            // txtDepRunningNo
            // 
            this.txtDepRunningNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtDepRunningNo.DisplayMask = null;
            this.txtDepRunningNo.ErrorIconOnLeft = false;
            this.txtDepRunningNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDepRunningNo.Location = new System.Drawing.Point(90, 26);
            this.txtDepRunningNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtDepRunningNo.Masked = TelreTia.Common.UIControls.Mask.Digit;
            this.txtDepRunningNo.MaskedDecimalDigits = 0;
            this.txtDepRunningNo.Name = "txtDepRunningNo";
            this.txtDepRunningNo.ReadOnly = true;
            this.txtDepRunningNo.Required = false;
            this.txtDepRunningNo.Size = new System.Drawing.Size(99, 21);
            this.txtDepRunningNo.TabIndex = 34;
            this.txtDepRunningNo.TabStop = false;
            this.txtDepRunningNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDepRunningNo
            // 
            this.lblDepRunningNo.AutoSize = true;
            this.lblDepRunningNo.Location = new System.Drawing.Point(3, 31);
            this.lblDepRunningNo.Name = "lblDepRunningNo";
            this.lblDepRunningNo.Size = new System.Drawing.Size(81, 13);
            this.lblDepRunningNo.TabIndex = 35;
            this.lblDepRunningNo.Text = "DepRunningNo";
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.Location = new System.Drawing.Point(203, 58);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(62, 13);
            this.lblDepartment.TabIndex = 33;
            this.lblDepartment.Text = "Department";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(203, 31);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(51, 13);
            this.lblCompany.TabIndex = 32;
            this.lblCompany.Text = "Company";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDepartment.AutoComplete = true;
            this.cmbDepartment.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDepartment.DisplayMember = "ItemText";
            this.cmbDepartment.FormattingEnabled = true;
            this.cmbDepartment.GroupMember = "";
            this.cmbDepartment.Location = new System.Drawing.Point(282, 55);
            this.cmbDepartment.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDepartment.MaxDropDownItems = 20;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Required = false;
            this.cmbDepartment.Size = new System.Drawing.Size(776, 21);
            this.cmbDepartment.TabIndex = 31;
            this.cmbDepartment.ValueMember = "ItemValue";
            // 
            // cmbCompany
            // 
            this.cmbCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCompany.AutoComplete = true;
            this.cmbCompany.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCompany.DisplayMember = "ItemText";
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.GroupMember = "";
            this.cmbCompany.Location = new System.Drawing.Point(282, 28);
            this.cmbCompany.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCompany.MaxDropDownItems = 20;
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Required = false;
            this.cmbCompany.Size = new System.Drawing.Size(776, 21);
            this.cmbCompany.TabIndex = 30;
            this.cmbCompany.ValueMember = "ItemValue";
            // 
            // lblGeneral
            // 
            this.lblGeneral.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneral.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblGeneral.Location = new System.Drawing.Point(0, 0);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(84, 24);
            this.lblGeneral.TabIndex = 29;
            this.lblGeneral.Text = "General";
            this.lblGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGeneral.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlGeneral_MouseClick);
            // 
            // tsOrder
            // 
            this.tsOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tsOrder.AutoSize = false;
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.Dock = System.Windows.Forms.DockStyle.None;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExtraInfo,
            this.toolStripSeparator1,
            this.tsbAllFields,
            this.tsbOnHold,
            this.tsbPrintPrices,
            this.tsbCheck,
            this.tsbCash,
            this.tsbCard,
            this.tsbTrailer,
            this.tsbMedia,
            this.tsbSplit,
            this.tsbMaps,
            this.tsbBuySell});
            this.tsOrder.Location = new System.Drawing.Point(78, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(999, 25);
            this.tsOrder.TabIndex = 28;
            this.tsOrder.Text = "toolStrip1";
            this.tsOrder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlGeneral_MouseClick);
            // 
            // tsbExtraInfo
            // 
            this.tsbExtraInfo.ForeColor = System.Drawing.Color.Black;
            this.tsbExtraInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsbExtraInfo.Image")));
            this.tsbExtraInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExtraInfo.Name = "tsbExtraInfo";
            this.tsbExtraInfo.Size = new System.Drawing.Size(48, 22);
            this.tsbExtraInfo.Text = "Info";
            this.tsbExtraInfo.Visible = false;
            this.tsbExtraInfo.Click += new System.EventHandler(this.tsbExtraInfo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator1.Visible = false;
            // 
            // tsbAllFields
            // 
            this.tsbAllFields.CheckOnClick = true;
            this.tsbAllFields.ForeColor = System.Drawing.Color.Black;
            this.tsbAllFields.Image = ((System.Drawing.Image)(resources.GetObject("tsbAllFields.Image")));
            this.tsbAllFields.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAllFields.Name = "tsbAllFields";
            this.tsbAllFields.Size = new System.Drawing.Size(88, 22);
            this.tsbAllFields.Text = "All required";
            this.tsbAllFields.Click += new System.EventHandler(this.tsbAllFields_Click);
            // 
            // tsbOnHold
            // 
            this.tsbOnHold.CheckOnClick = true;
            this.tsbOnHold.ForeColor = System.Drawing.Color.Black;
            this.tsbOnHold.Image = ((System.Drawing.Image)(resources.GetObject("tsbOnHold.Image")));
            this.tsbOnHold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOnHold.Name = "tsbOnHold";
            this.tsbOnHold.Size = new System.Drawing.Size(70, 22);
            this.tsbOnHold.Text = "On hold";
            this.tsbOnHold.Click += new System.EventHandler(this.tsbOnHold_Click);
            // 
            // tsbPrintPrices
            // 
            this.tsbPrintPrices.CheckOnClick = true;
            this.tsbPrintPrices.ForeColor = System.Drawing.Color.Black;
            this.tsbPrintPrices.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrintPrices.Image")));
            this.tsbPrintPrices.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrintPrices.Name = "tsbPrintPrices";
            this.tsbPrintPrices.Size = new System.Drawing.Size(86, 22);
            this.tsbPrintPrices.Text = "Print prices";
            this.tsbPrintPrices.Click += new System.EventHandler(this.tsbPrintPrices_Click);
            // 
            // tsbCheck
            // 
            this.tsbCheck.CheckOnClick = true;
            this.tsbCheck.ForeColor = System.Drawing.Color.Black;
            this.tsbCheck.Image = ((System.Drawing.Image)(resources.GetObject("tsbCheck.Image")));
            this.tsbCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCheck.Name = "tsbCheck";
            this.tsbCheck.Size = new System.Drawing.Size(82, 22);
            this.tsbCheck.Text = "Check Pay";
            this.tsbCheck.Click += new System.EventHandler(this.tsbCheck_Click);
            // 
            // tsbCash
            // 
            this.tsbCash.CheckOnClick = true;
            this.tsbCash.ForeColor = System.Drawing.Color.Black;
            this.tsbCash.Image = ((System.Drawing.Image)(resources.GetObject("tsbCash.Image")));
            this.tsbCash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCash.Name = "tsbCash";
            this.tsbCash.Size = new System.Drawing.Size(75, 22);
            this.tsbCash.Text = "Cash pay";
            this.tsbCash.Click += new System.EventHandler(this.tsbCash_Click);
            // 
            // tsbCard
            // 
            this.tsbCard.CheckOnClick = true;
            this.tsbCard.ForeColor = System.Drawing.Color.Black;
            this.tsbCard.Image = ((System.Drawing.Image)(resources.GetObject("tsbCard.Image")));
            this.tsbCard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCard.Name = "tsbCard";
            this.tsbCard.Size = new System.Drawing.Size(74, 22);
            this.tsbCard.Text = "Card pay";
            this.tsbCard.Click += new System.EventHandler(this.tsbCard_Click);
            // 
            // tsbTrailer
            // 
            this.tsbTrailer.ForeColor = System.Drawing.Color.Black;
            this.tsbTrailer.Image = ((System.Drawing.Image)(resources.GetObject("tsbTrailer.Image")));
            this.tsbTrailer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTrailer.Name = "tsbTrailer";
            this.tsbTrailer.Size = new System.Drawing.Size(58, 22);
            this.tsbTrailer.Text = "Trailer";
            this.tsbTrailer.Click += new System.EventHandler(this.tsbTrailer_Click);
            // 
            // tsbMedia
            // 
            this.tsbMedia.ForeColor = System.Drawing.Color.Black;
            this.tsbMedia.Image = ((System.Drawing.Image)(resources.GetObject("tsbMedia.Image")));
            this.tsbMedia.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMedia.Name = "tsbMedia";
            this.tsbMedia.Size = new System.Drawing.Size(60, 22);
            this.tsbMedia.Text = "Media";
            this.tsbMedia.Click += new System.EventHandler(this.tsbMedia_Click);
            // 
            // tsbSplit
            // 
            this.tsbSplit.ForeColor = System.Drawing.Color.Black;
            this.tsbSplit.Image = TelreTia.Common.Editors.Properties.Resources.ICOSplit;
            this.tsbSplit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSplit.Name = "tsbSplit";
            this.tsbSplit.Size = new System.Drawing.Size(76, 22);
            this.tsbSplit.Text = "Split load";
            this.tsbSplit.Click += new System.EventHandler(this.tsbSplit_Click);
            // 
            // tsbMaps
            // 
            this.tsbMaps.Image = ((System.Drawing.Image)(resources.GetObject("tsbMaps.Image")));
            this.tsbMaps.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMaps.Name = "tsbMaps";
            this.tsbMaps.Size = new System.Drawing.Size(65, 22);
            this.tsbMaps.Text = "Maps";
            this.tsbMaps.MouseEnter += new System.EventHandler(this.tsbMaps_MouseEnter);
            // 
            // tsbBuySell
            // 
            this.tsbBuySell.CheckOnClick = true;
            this.tsbBuySell.ForeColor = System.Drawing.Color.Black;
            this.tsbBuySell.Image = ((System.Drawing.Image)(resources.GetObject("tsbBuySell.Image")));
            this.tsbBuySell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBuySell.Name = "tsbBuySell";
            this.tsbBuySell.Size = new System.Drawing.Size(78, 22);
            this.tsbBuySell.Text = "Incoming";
            this.tsbBuySell.Visible = false;
            this.tsbBuySell.CheckedChanged += new System.EventHandler(this.tsbBuySell_CheckedChanged);
            // 
            // txtOrderDate
            // 
            this.txtOrderDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrderDate.DisplayMask = null;
            this.txtOrderDate.ErrorIconOnLeft = false;
            this.txtOrderDate.Location = new System.Drawing.Point(282, 80);
            this.txtOrderDate.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrderDate.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtOrderDate.MaskedDecimalDigits = 0;
            this.txtOrderDate.Name = "txtOrderDate";
            this.txtOrderDate.ReadOnly = true;
            this.txtOrderDate.Required = false;
            this.txtOrderDate.Size = new System.Drawing.Size(776, 20);
            this.txtOrderDate.TabIndex = 3;
            this.txtOrderDate.TabStop = false;
            this.txtOrderDate.Text = " ";
            // 
            // lblDeliveryDate
            // 
            this.lblDeliveryDate.AutoSize = true;
            this.lblDeliveryDate.Location = new System.Drawing.Point(3, 85);
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            this.lblDeliveryDate.Size = new System.Drawing.Size(69, 13);
            this.lblDeliveryDate.TabIndex = 20;
            this.lblDeliveryDate.Text = "Delivery date";
            // 
            // dtpDeliveryDate
            // 
            this.dtpDeliveryDate.Checked = false;
            this.dtpDeliveryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDeliveryDate.Location = new System.Drawing.Point(90, 80);
            this.dtpDeliveryDate.Name = "dtpDeliveryDate";
            this.dtpDeliveryDate.ShowCheckBox = true;
            this.dtpDeliveryDate.Size = new System.Drawing.Size(99, 20);
            this.dtpDeliveryDate.TabIndex = 2;
            this.dtpDeliveryDate.TabStop = false;
            this.dtpDeliveryDate.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
            this.dtpDeliveryDate.CloseUp += new System.EventHandler(this.dtpDeliveryDate_CloseUp);
            this.dtpDeliveryDate.ValueChanged += new System.EventHandler(this.dtpDeliveryDate_ValueChanged);
            this.dtpDeliveryDate.DropDown += new System.EventHandler(this.dtpDeliveryDate_DropDown);
            // 
            // lblOrderDate
            // 
            this.lblOrderDate.AutoSize = true;
            this.lblOrderDate.Location = new System.Drawing.Point(203, 83);
            this.lblOrderDate.Name = "lblOrderDate";
            this.lblOrderDate.Size = new System.Drawing.Size(57, 13);
            this.lblOrderDate.TabIndex = 18;
            this.lblOrderDate.Text = "Order date";
            // 
            // txtOrderNumber
            // 
            this.txtOrderNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrderNumber.DisplayMask = null;
            this.txtOrderNumber.ErrorIconOnLeft = false;
            this.txtOrderNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrderNumber.Location = new System.Drawing.Point(90, 55);
            this.txtOrderNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrderNumber.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtOrderNumber.MaskedDecimalDigits = 0;
            this.txtOrderNumber.Name = "txtOrderNumber";
            this.txtOrderNumber.ReadOnly = true;
            this.txtOrderNumber.Required = false;
            this.txtOrderNumber.Size = new System.Drawing.Size(99, 21);
            this.txtOrderNumber.TabIndex = 1;
            this.txtOrderNumber.TabStop = false;
            this.txtOrderNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOrderNumber.TextChanged += new System.EventHandler(this.txtOrderNumber_TextChanged);
            // 
            // lblOrderNumber
            // 
            this.lblOrderNumber.AutoSize = true;
            this.lblOrderNumber.Location = new System.Drawing.Point(3, 60);
            this.lblOrderNumber.Name = "lblOrderNumber";
            this.lblOrderNumber.Size = new System.Drawing.Size(44, 13);
            this.lblOrderNumber.TabIndex = 16;
            this.lblOrderNumber.Text = "Number";
            // 
            // cmGeneral
            // 
            this.cmGeneral.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelect,
            this.toolStripSeparator2,
            this.clearAllToolStripMenuItem,
            this.toolStripSeparator3,
            this.tsmiMediaAdd,
            this.tsmiMediaScan,
            this.tsmiMediaView});
            this.cmGeneral.Name = "cmVehicle";
            this.cmGeneral.Size = new System.Drawing.Size(156, 126);
            // 
            // tsmiSelect
            // 
            this.tsmiSelect.Image = TelreTia.Common.Editors.Properties.Resources.Documents_Down;
            this.tsmiSelect.Name = "tsmiSelect";
            this.tsmiSelect.Size = new System.Drawing.Size(155, 22);
            this.tsmiSelect.Text = "Select";
            this.tsmiSelect.Click += new System.EventHandler(this.tsmiSelect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(152, 6);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Image = TelreTia.Common.Editors.Properties.Resources.clear_weighing;
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.clearAllToolStripMenuItem.Text = "Clear Weighing";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(152, 6);
            // 
            // tsmiMediaAdd
            // 
            this.tsmiMediaAdd.Image = TelreTia.Common.Editors.Properties.Resources.add_document;
            this.tsmiMediaAdd.Name = "tsmiMediaAdd";
            this.tsmiMediaAdd.Size = new System.Drawing.Size(155, 22);
            this.tsmiMediaAdd.Text = "Add Document";
            this.tsmiMediaAdd.Click += new System.EventHandler(this.tsmiMediaAdd_Click);
            // 
            // tsmiMediaScan
            // 
            this.tsmiMediaScan.Image = TelreTia.Common.Editors.Properties.Resources.add_scan;
            this.tsmiMediaScan.Name = "tsmiMediaScan";
            this.tsmiMediaScan.Size = new System.Drawing.Size(155, 22);
            this.tsmiMediaScan.Text = "Add Scan";
            this.tsmiMediaScan.Click += new System.EventHandler(this.tsmiMediaScan_Click);
            // 
            // tsmiMediaView
            // 
            this.tsmiMediaView.Image = TelreTia.Common.Editors.Properties.Resources.display;
            this.tsmiMediaView.Name = "tsmiMediaView";
            this.tsmiMediaView.Size = new System.Drawing.Size(155, 22);
            this.tsmiMediaView.Text = "View Media";
            this.tsmiMediaView.Click += new System.EventHandler(this.tsmiMediaView_Click);
            // 
            // OrderGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGeneral);
            this.Name = "OrderGeneral";
            this.Size = new System.Drawing.Size(1080, 179);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OrderGeneral_KeyUp);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
            this.tsOrder.ResumeLayout(false);
            this.tsOrder.PerformLayout();
            this.cmGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the control, and its Resize sets the combo and order date widths.
        /// </summary>
        private System.Windows.Forms.Panel pnlGeneral;
        private TelreTia.Common.UIControls.InputTextBox txtDepRunningNo;
        private System.Windows.Forms.Label lblDepRunningNo;
        private System.Windows.Forms.Label lblDepartment;
        private System.Windows.Forms.Label lblCompany;
        /// <summary>
        /// Bound to colDepartments. Its SelectedValueChanged handler is attached only by
        /// SetCompanyAndDepartment.
        /// </summary>
        private TelreTia.Common.UIControls.ACComboBox cmbDepartment;
        /// <summary>
        /// Bound to colCompanies and hidden when the user has only one company.
        /// </summary>
        private TelreTia.Common.UIControls.ACComboBox cmbCompany;
        /// <summary>
        /// The header label. UpdateLanguage sets its text, and it turns lime green when the order
        /// has a linked order.
        /// </summary>
        private System.Windows.Forms.Label lblGeneral;
        private System.Windows.Forms.ToolStrip tsOrder;
        private System.Windows.Forms.ToolStripButton tsbExtraInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbOnHold;
        private System.Windows.Forms.ToolStripButton tsbPrintPrices;
        private System.Windows.Forms.ToolStripButton tsbCheck;
        private System.Windows.Forms.ToolStripButton tsbTrailer;
        private TelreTia.Common.UIControls.InputTextBox txtOrderDate;
        private System.Windows.Forms.Label lblDeliveryDate;
        /// <summary>
        /// Shows a check box, and unchecked means no delivery date.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpDeliveryDate;
        private System.Windows.Forms.Label lblOrderDate;
        /// <summary>
        /// Its TextChanged re-evaluates the scan icon.
        /// </summary>
        private TelreTia.Common.UIControls.InputTextBox txtOrderNumber;
        private System.Windows.Forms.Label lblOrderNumber;
        private System.Windows.Forms.ToolStripButton tsbMedia;
        private System.Windows.Forms.ToolStripButton tsbAllFields;
        private System.Windows.Forms.ToolStripButton tsbCard;
        private System.Windows.Forms.ToolStripButton tsbCash;
        /// <summary>
        /// Hidden until MediaEnabled returns true.
        /// </summary>
        private System.Windows.Forms.PictureBox pbScan;
        /// <summary>
        /// Opened by a right click on the panel, the header label or the tool strip.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmGeneral;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiMediaAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiMediaScan;
        private System.Windows.Forms.ToolStripMenuItem tsmiMediaView;
        /// <summary>
        /// Visible and enabled together, only under the split conditions in RefreshControls.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbSplit;
        /// <summary>
        /// Its background colour encodes the status.
        /// </summary>
        private TelreTia.Common.UIControls.InputTextBox txtStatus;
        private System.Windows.Forms.Label lblStatus;
        /// <summary>
        /// Starts as a single space, and RefreshControls appends the export dates to it.
        /// </summary>
        private TelreTia.Common.UIControls.InputTextBox txtExportData;
        /// <summary>
        /// Its underline is the undo-export armed flag.
        /// </summary>
        private System.Windows.Forms.Label lblExportDate;
        /// <summary>
        /// Its drop-down is filled on mouse-enter by LoadMapsOptions.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton tsbMaps;
        /// <summary>
        /// Checked means outgoing. It stays hidden unless inventory is in use.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbBuySell;
        private System.Windows.Forms.Label lblInvoiceNo;
        private TelreTia.Common.UIControls.InputTextBox txtInvoiceNo;
        /// <summary>
        /// Read-only text set by DisplayWeighingType.
        /// </summary>
        private TelreTia.Common.UIControls.InputTextBox txtOperator;
        private System.Windows.Forms.Label lblOperator;

        #endregion
    }
}
