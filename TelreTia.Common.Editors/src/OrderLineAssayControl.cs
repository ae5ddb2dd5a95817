/*
 * Lets a user record a lab moisture assay for one order line as two rows of weighings, each kept
 * in its own OrderLineAssay, and shows the net weights and moisture percentage derived from them.
 * Assigning OrderLine loads or creates the two assays and fills the boxes with change handling
 * suppressed. After that, each edit in a weight box flows through ObjectChanged into the matching
 * assay's weight, timestamp and manual flag, then into the calculated boxes and the LineChanged
 * event. A timestamp of DateTime.MinValue marks a weighing not yet taken; RefreshLayout and the
 * Validating handlers read these timestamps to unlock boxes step by step and to raise
 * FinishRequest. Pressing Enter in an empty weight box raises WeightRequest so a host can supply a
 * scale reading.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class OrderLineAssayControl : UserControl, IUICustomize 
    {
        #region Members
        private OrderLine m_OrderLine = new OrderLine();
        /// <summary>
        /// Replaced by the result of GetLinesAssay each time an order line is loaded.
        /// </summary>
        private GenericCollection m_OrderLinesAssay = new GenericCollection(@"OrderLineAssay");
        /// <summary>
        /// Read by OrderLineToControl, so it must be set before OrderLine is assigned for the right
        /// assay to load.
        /// </summary>
        private int m_AssayNo = 1;
        /// <summary>
        /// Backs the upper row (txtWh11, txtWh12) and the tray ID; it stays null until OrderLine is
        /// assigned, and every handler dereferences it.
        /// </summary>
        private OrderLineAssay firstOrderLineAssay;
        /// <summary>
        /// Backs the lower row (txtWh21, txtWh22); its weights are compared with the first assay's
        /// to derive the moisture percentage.
        /// </summary>
        private OrderLineAssay secondOrderLineAssay;
        /// <summary>
        /// Set while code writes into the boxes, so ObjectChanged does not stamp DateTime.Now onto
        /// values that were only being displayed.
        /// </summary>
        private bool m_DontTriggerChangeEvents = false;
        /// <summary>
        /// Copied into the Manuel_S1/Manuel_S2 flags; RequestWeight clears it when a scale reading
        /// is requested and sets it on any other key press.
        /// </summary>
        private bool m_ManualWeight = true;
        /// <summary>
        /// When the setting is "1", txtWh21 is disabled and its weighing is copied from txtWh11,
        /// both in ObjectChanged and in RefreshLayout.
        /// </summary>
        private bool m_Skip2ndTare = false;
        #endregion

        #region Constructors
        public OrderLineAssayControl()
        {
            
            InitializeComponent();

            int l;
            // Moves the columns to fit the price setting. Without prices, and taking the designer
            // values, txtWh11 moves from 342 to 387, the unit labels go to 351, txtWh12 to 437
            // (387 + 48 + 2), and the net boxes to 537 (437 + 2 × 48 + 4).
            if (!EDLibrary.ShowPrices)
            {
                txtWh11.Left += 45;
                txtWh21.Left += 45;
                lblUnit2.Left = lblUnit1.Left = l = txtWh11.Left - 36;
                txtWh22.Left = txtWh12.Left = l = txtWh11.Left + txtWh11.Width + 2;
                txtNet2.Left = txtNet1.Left = l = txtWh12.Left + txtWh12.Width * 2 + 4;
                lblDrySample.Left = lblWetSample.Left = l = lblUnit1.Left - 80;
                txtMoistureContent.Left = txtSampleTrayID.Left = l = txtMoistureContent.Left + 18;
                lblPercent.Left += 20;
            }
            else
            {
                txtWh11.Left -= 77;
                txtWh21.Left -= 77;
                txtWh22.Left = txtWh12.Left = l = txtWh11.Left + txtWh11.Width + 2;
                txtNet2.Left = txtNet1.Left = l = txtWh12.Left + txtWh12.Width * 2 + 4;
                lblUnit2.Left = lblUnit1.Left = l = txtNet1.Left + txtNet1.Width + 1;
                lblUnit2.TextAlign = lblUnit1.TextAlign = ContentAlignment.MiddleRight;
                lblDrySample.Left = lblWetSample.Left = l = txtWh11.Left - 90;
                lblMoistureContent.Left = lblSampleTrayID.Left = l = lblMoistureContent.Left - 80;
                txtSampleTrayID.Left = txtMoistureContent.Left = l = txtMoistureContent.Left - 71;
                lblPercent.Left -= 74;
            }

            m_Skip2ndTare = DBAccess.GetAppSetting("Skip2ndTare", "0").Value == "1";
            txtWh21.Enabled = !m_Skip2ndTare;
        }
        #endregion

        #region Properties

        /// <summary>
        /// A null assignment is stored without refreshing the boxes, so the old assays stay bound.
        /// </summary>
        public OrderLine OrderLine
        {
            get { return m_OrderLine; }
            set
            {
                m_OrderLine = value;
                if (m_OrderLine != null) OrderLineToControl();
            }
        }

        public int AssayNo
        {
            get { return m_AssayNo; }
            set { m_AssayNo = value; }
        }
        #endregion

        /// <summary>
        /// Takes the first two assays of this AssayNo and creates a new one in place of each
        /// missing one. Change events are suppressed throughout because UpdateMU writes every box,
        /// and those writes would otherwise re-stamp the weighings.
        /// </summary>
        private void OrderLineToControl()
        {
            m_DontTriggerChangeEvents = true;
            m_OrderLinesAssay = m_OrderLine.GetLinesAssay(AssayNo);
            firstOrderLineAssay = (m_OrderLinesAssay.CountElements > 0) ? m_OrderLinesAssay[0] as OrderLineAssay
                : new OrderLineAssay()
                {
                    AssayNo = this.AssayNo,
                    OrderLine = m_OrderLine
                };
            secondOrderLineAssay = (m_OrderLinesAssay.CountElements > 1) ? m_OrderLinesAssay[1] as OrderLineAssay
                : new OrderLineAssay()
                {
                    AssayNo = this.AssayNo,
                    OrderLine = m_OrderLine
                };
            // When either of the pair is new, both are appended to the order line's LinesAssay,
            // the second before the first.
            if ((firstOrderLineAssay.IsNew) | (secondOrderLineAssay.IsNew)) //adds it to the OrderLine only if is new
            {
                m_OrderLine.LinesAssay.Add(secondOrderLineAssay);
                m_OrderLine.LinesAssay.Add(firstOrderLineAssay);
            }
            //Actual Unit of Masure
            UpdateMU();
            //Prices
            UpdatePrices();
            //Language
            UpdateLanguage();
            //Refresh legal states
            RefreshLayout();
            //last actions
            m_DontTriggerChangeEvents = false;
        }

        /// <summary>
        /// Each weight box maps to one weight of one assay. Non-numeric text stores 0; empty text
        /// resets the timestamp to MinValue, and any other text stamps DateTime.Now. Every change
        /// also marks the tray ID as required.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (m_DontTriggerChangeEvents) return;

            if (sender == txtWh11)
            {
                firstOrderLineAssay.S1_Weight = (!EDLibrary.IsNumeric(txtWh11.Text)) ? 0
                    : BOLibrary.WeightLabToDefaultMU(Convert.ToDecimal(txtWh11.Text));
                firstOrderLineAssay.S1_Datetime = (txtWh11.Text.Length > 0) ? DateTime.Now : DateTime.MinValue;
                firstOrderLineAssay.Manuel_S1 = m_ManualWeight;
                txtSampleTrayID.Required = true;
                // Writing txtWh21.Text re-enters this handler with txtWh21 as sender, so the
                // second assay's first weighing is recorded in that nested call.
                if (m_Skip2ndTare) txtWh21.Text = txtWh11.Text;
            }
            if (sender == txtWh12)
            {
                firstOrderLineAssay.S2_Weight = (!EDLibrary.IsNumeric(txtWh12.Text)) ? 0
                    : BOLibrary.WeightLabToDefaultMU(Convert.ToDecimal(txtWh12.Text));
                firstOrderLineAssay.S2_Datetime = (txtWh12.Text.Length > 0) ? DateTime.Now : DateTime.MinValue;
                firstOrderLineAssay.Manuel_S2 = m_ManualWeight;
                txtSampleTrayID.Required = true;
            }
            if (sender == txtWh21)
            {
                secondOrderLineAssay.S1_Weight = (!EDLibrary.IsNumeric(txtWh21.Text)) ? 0
                    : BOLibrary.WeightLabToDefaultMU(Convert.ToDecimal(txtWh21.Text));
                secondOrderLineAssay.S1_Datetime = (txtWh21.Text.Length > 0) ? DateTime.Now : DateTime.MinValue;
                secondOrderLineAssay.Manuel_S1 = m_ManualWeight;
                txtSampleTrayID.Required = true;
            }
            if (sender == txtWh22)
            {
                secondOrderLineAssay.S2_Weight = (!EDLibrary.IsNumeric(txtWh22.Text)) ? 0
                    : BOLibrary.WeightLabToDefaultMU(Convert.ToDecimal(txtWh22.Text));
                secondOrderLineAssay.S2_Datetime = (txtWh22.Text.Length > 0) ? DateTime.Now : DateTime.MinValue;
                secondOrderLineAssay.Manuel_S2 = m_ManualWeight;
                txtSampleTrayID.Required = true;
                // Stored rounded to two decimals, for example nets of 500 and 420 give 100 × 80 /
                // 500 = 16.
                m_OrderLine.HumidityPercent = Math.Round(firstOrderLineAssay.Net == 0 ? 0
                    : (100 * (firstOrderLineAssay.Net - secondOrderLineAssay.Net) / firstOrderLineAssay.Net), 2);
            }
            if (sender == txtSampleTrayID)
            {
                firstOrderLineAssay.SampleTrayID = txtSampleTrayID.Text;
                secondOrderLineAssay.SampleTrayID = txtSampleTrayID.Text;
            }

            RefreshCalculatedFields();
            if (LineChanged != null) LineChanged(this, new EventArgs());
        }

        /// <summary>
        /// Weights are stored in the default unit and shown in the lab unit. A stored weight of 0
        /// is shown as an empty box.
        /// </summary>
        private void RefreshWeighingData()
        {
            txtSampleTrayID.Text = firstOrderLineAssay.SampleTrayID;
            txtWh11.Text = firstOrderLineAssay.S1_Weight == 0 ? string.Empty 
                : BOLibrary.WeightLabFromDefaultMU(firstOrderLineAssay.S1_Weight).ToString();
            txtWh12.Text = firstOrderLineAssay.S2_Weight == 0 ? string.Empty 
                : BOLibrary.WeightLabFromDefaultMU(firstOrderLineAssay.S2_Weight).ToString();
            txtWh21.Text = secondOrderLineAssay.S1_Weight == 0 ? string.Empty 
                : BOLibrary.WeightLabFromDefaultMU(secondOrderLineAssay.S1_Weight).ToString();
            txtWh22.Text = secondOrderLineAssay.S2_Weight == 0 ? string.Empty 
                : BOLibrary.WeightLabFromDefaultMU(secondOrderLineAssay.S2_Weight).ToString();
        }

        private void RefreshCalculatedFields()
        {
            txtNet1.Text = BOLibrary.WeightLabFromDefaultMU(firstOrderLineAssay.Net).ToString();
            txtNet2.Text = BOLibrary.WeightLabFromDefaultMU(secondOrderLineAssay.Net).ToString();
            // Stays blank until the second row's last weighing has a timestamp, and is shown
            // unrounded, unlike the MoistureContent property.
            txtMoistureContent.Text = (secondOrderLineAssay.S2_Datetime == DateTime.MinValue) ? string.Empty 
                : (firstOrderLineAssay.Net == 0 ? 0 : 100 * (firstOrderLineAssay.Net - secondOrderLineAssay.Net) / firstOrderLineAssay.Net).ToString();
        }

        /// <summary>
        /// Enter in an empty box marks the next value as a scale reading and raises WeightRequest
        /// with the box as sender, so the handler can tell which box to fill. The flag keeps its
        /// value until the next key press.
        /// </summary>
        private void RequestWeight(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == '\r' && (sender as InputTextBox).Text.Trim() == string.Empty) 
            {
                m_ManualWeight = false;
                (sender as InputTextBox).Focus();
                if(WeightRequest != null) WeightRequest(sender, new EventArgs());
                return;
            } 
            m_ManualWeight = true;
        }

        /// <summary>
        /// Returns 0 while the final weighing is missing or the first net is 0; otherwise it
        /// returns the percentage rounded to two decimals.
        /// </summary>
        public decimal MoistureContent { get { return Math.Round(secondOrderLineAssay.S2_Datetime == DateTime.MinValue || firstOrderLineAssay.Net == 0 ? 0
            : (100 * (firstOrderLineAssay.Net - secondOrderLineAssay.Net) / firstOrderLineAssay.Net), 2); } }

        /// <summary>
        /// False only when both assays are marked deleted.
        /// </summary>
        public bool IsValidAssay { get { return !(firstOrderLineAssay.IsDeleted & secondOrderLineAssay.IsDeleted); } }

        #region IUICustomize Members

        public event MessageEventHandler ShowMessage;

        public event EventHandler LineChanged;
        public event EventHandler WeightRequest;
        public event EventHandler FinishRequest;

        public void UpdateLanguage()
        {
        }

        /// <summary>
        /// Applies the lab unit's decimal count and symbol to all six weight boxes, then reloads
        /// the stored weights and derived values in that unit.
        /// </summary>
        public void UpdateMU()
        {
            txtWh11.MaskedDecimalDigits = txtWh12.MaskedDecimalDigits = txtNet1.MaskedDecimalDigits 
                = txtWh21.MaskedDecimalDigits = txtWh22.MaskedDecimalDigits = txtNet2.MaskedDecimalDigits = EDLibrary.DefaultUnitLabDecimals;
            lblUnit1.Text = lblUnit2.Text = @"[" + BOLibrary.CurrentLabMU.Symbol + @"]";
            RefreshWeighingData();
            RefreshCalculatedFields();
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        #endregion

        /// <summary>
        /// The tray ID box stays editable only while the first assay is new. txtWh12 is read-only
        /// until the tare in txtWh11 has a timestamp, and txtWh22 is read-only until txtWh21 has
        /// one. If either assay is deleted, the whole control is disabled.
        /// </summary>
        internal void RefreshLayout()
        {
            this.txtSampleTrayID.Enabled = firstOrderLineAssay.IsNew;
            this.txtWh11.Enabled = firstOrderLineAssay.IsNew | firstOrderLineAssay.S1_Datetime == DateTime.MinValue;
            this.txtWh12.Enabled = firstOrderLineAssay.IsNew | firstOrderLineAssay.S2_Datetime == DateTime.MinValue;
            
            this.txtWh12.ReadOnly = firstOrderLineAssay.S1_Datetime == DateTime.MinValue;
            this.txtWh21.ReadOnly = this.txtWh22.ReadOnly = firstOrderLineAssay.S1_Datetime == DateTime.MinValue && firstOrderLineAssay.S2_Datetime == DateTime.MinValue;
            this.txtWh22.ReadOnly = secondOrderLineAssay.S1_Datetime == DateTime.MinValue;

            if (firstOrderLineAssay.IsDeleted | secondOrderLineAssay.IsDeleted) this.Enabled = false;

            // With all four weighings taken, the lower row is locked and the delete button is
            // enabled.
            if (firstOrderLineAssay.S1_Datetime != DateTime.MinValue && firstOrderLineAssay.S2_Datetime != DateTime.MinValue
                && secondOrderLineAssay.S1_Datetime != DateTime.MinValue && secondOrderLineAssay.S2_Datetime != DateTime.MinValue)
            {
                txtWh21.Enabled = txtWh22.Enabled = txtMoistureContent.Enabled = false;
                btnDelete.Enabled = true;
            }
            else
            {
                // With txtWh21 disabled, as when Skip2ndTare is set, the first tare is copied into
                // the second assay once it exists and the second has none.
                if (!txtWh21.Enabled && secondOrderLineAssay.S1_Datetime == DateTime.MinValue && firstOrderLineAssay.S1_Datetime != DateTime.MinValue)
                {
                    secondOrderLineAssay.S1_Datetime = firstOrderLineAssay.S1_Datetime;
                    secondOrderLineAssay.S1_Weight = firstOrderLineAssay.S1_Weight;
                    RefreshWeighingData();
                    
                }
            }


        }

        /// <summary>
        /// Rejects a gross weight whose difference from the tare is below the LabMinWetNet setting,
        /// converted from the lab unit. For example, with a setting of 250, a tare of 1200 and a
        /// gross of 1400, the difference is 200, so the second weighing is cleared. Focus is
        /// returned to the box instead of cancelling validation.
        /// </summary>
        private void txtWh12_Validating(object sender, CancelEventArgs e)
        {
            decimal MinNlab = decimal.Parse(DBAccess.GetAppSetting("LabMinWetNet", 250).Value);
            if(txtWh12.Text.Length > 0 && Math.Abs(firstOrderLineAssay.S1_Weight - firstOrderLineAssay.S2_Weight) < BOLibrary.WeightLabToDefaultMU(MinNlab))
            {
                m_DontTriggerChangeEvents = true;
                firstOrderLineAssay.S2_Weight = 0;
                firstOrderLineAssay.S2_Datetime = DateTime.MinValue;
                txtWh12.Text = string.Empty;
                MessageBox.Show(@"Net weight must be above minimal value! [" + MinNlab.ToString() + BOLibrary.CurrentLabMU.Symbol + "]", @"Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_DontTriggerChangeEvents = false;
                txtWh12.Focus();
                return;
            }
            // Once both weighings of the first row are taken, the layout is refreshed to unlock
            // the second row before the host is told through FinishRequest.
            if (firstOrderLineAssay.S1_Datetime != DateTime.MinValue && firstOrderLineAssay.S2_Datetime != DateTime.MinValue)
            {
                RefreshLayout();
                if(FinishRequest != null) FinishRequest(this, new EventArgs());
            }
        }

        /// <summary>
        /// FinishRequest is raised only when all four timestamps are set.
        /// </summary>
        private void txtWh22_Validating(object sender, CancelEventArgs e)
        {
            if (firstOrderLineAssay.S1_Datetime != DateTime.MinValue && firstOrderLineAssay.S2_Datetime != DateTime.MinValue
                && secondOrderLineAssay.S1_Datetime != DateTime.MinValue && secondOrderLineAssay.S2_Datetime != DateTime.MinValue)
                    if(FinishRequest != null) FinishRequest(this, new EventArgs());

        }

        /// <summary>
        /// A new tray ID is refused while any OrderLineAssay row with that ID has no S2_DateTime.
        /// Single quotes are doubled inside the filter string, and cancelling keeps focus in the
        /// box.
        /// </summary>
        private void txtSampleTrayID_Validating(object sender, CancelEventArgs e)
        {
            if(firstOrderLineAssay.IsNew && txtSampleTrayID.Text.Length > 0)
            {
                bool sampleTrayUsed = BusinessObjects.DBAccess.Exists(@"OrderLineAssay", @"S2_DateTime IS NULL AND SampleTrayID = '" + txtSampleTrayID.Text.Replace("'", "''") + "'");
                if(sampleTrayUsed) 
                {
                    MessageBox.Show(@"Cannot use this this tray because is already in use!", @"Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Applies only while the second row's last weighing is not taken and a first weight is
        /// entered. The time since the first row's gross weighing must reach LabMinOvenTime, read
        /// from the settings (1320 passed alongside) and taken as minutes.
        /// </summary>
        private void txtWh21_Validating(object sender, CancelEventArgs e)
        {
            if (secondOrderLineAssay.S2_Datetime == DateTime.MinValue && secondOrderLineAssay.S1_Weight > 0)
            {
                int MinMTime = int.Parse(DBAccess.GetAppSetting("LabMinOvenTime", 1320).Value);
                if (DateTime.Now.Subtract(firstOrderLineAssay.S2_Datetime) < new TimeSpan(0, MinMTime, 0))
                {
                    MessageBox.Show(@"Please wait! Minimal oven time is " + MinMTime.ToString() + @" minutes!", @"Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Clearing the text goes through ObjectChanged, which resets the second
                    // assay's first weight to 0 and its timestamp to MinValue.
                    txtWh21.Text = string.Empty;
                    this.txtWh22.ReadOnly = true;
                    e.Cancel = true;
                    return;
                }
                else this.txtWh22.ReadOnly = false;
            }
        }

        /// <summary>
        /// Re-runs RefreshLayout so that txtWh12 becomes writable once the tare has a timestamp.
        /// </summary>
        private void txtWh11_Validating(object sender, CancelEventArgs e)
        {
            RefreshLayout(); 
        }

        /// <summary>
        /// The prompt is shown only while one of the assays is new.
        /// </summary>
        private void txtSampleTrayID_Enter(object sender, EventArgs e)
        {
            if(firstOrderLineAssay.IsNew | secondOrderLineAssay.IsNew)
                if (ShowMessage != null)
                    ShowMessage(this, new MessageEventArgs(@"Please check the scale to be zero centered then enter oven tray number", 5000));
        }

        private void txtWh11_Enter(object sender, EventArgs e)
        {

            //1. Place sample tray in the scale then aquire it´s weight
            if (ShowMessage != null)
                ShowMessage(this, new MessageEventArgs(@"Place the sample tray on the scale then aquire it´s weight", 5000));
        }

        private void txtWh12_Enter(object sender, EventArgs e)
        {
            //2. Introduce sample into the sample tray then aquire it´s weight
            if (ShowMessage != null)
                ShowMessage(this, new MessageEventArgs(@"Empty sample bag/bucket into the sample tray then aquire it´s weight", 5000));
        }

        private void txtWh22_Enter(object sender, EventArgs e)
        {
            //4. Empty sample tray then aquire it´s weight to complete this weighing
            if (ShowMessage != null)
                ShowMessage(this, new MessageEventArgs(@"Empty sample tray then aquire it´s weight to complete this weighing", 5000));
        }

        /// <summary>
        /// After confirmation, both assays are marked deleted and the grandparent, which is cast to
        /// OrderLinesList, is asked to rebuild its rows.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if(MessageBox.Show(@"Are you sure you want to repeat the measurement?", @"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                firstOrderLineAssay.IsDeleted = true;
                secondOrderLineAssay.IsDeleted = true;
                (this.Parent.Parent as OrderLinesList).RefreshOrderLines();
                if (LineChanged != null) LineChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Entering the read-only moisture box after all four weighings serves as another way to
        /// raise FinishRequest.
        /// </summary>
        private void txtMoistureContent_Enter(object sender, EventArgs e)
        {
            if (firstOrderLineAssay.S1_Datetime != DateTime.MinValue && firstOrderLineAssay.S2_Datetime != DateTime.MinValue
                && secondOrderLineAssay.S1_Datetime != DateTime.MinValue && secondOrderLineAssay.S2_Datetime != DateTime.MinValue)
                if (FinishRequest != null) FinishRequest(this, new EventArgs());
        }
    }
}
