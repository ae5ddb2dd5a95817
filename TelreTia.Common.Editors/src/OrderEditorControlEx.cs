/*
 * Takes a weight reading from a scale and applies it to the order being edited. The reading first
 * goes into the text box that asked for it. It then goes into the scale ID, scale weighing ID and
 * split list of the order line, reached through whichever order-lines editor is present; the
 * Synevel editor instead files it under an axle slot in the S1 or S2 split list. A reading of -1
 * starts a batch: a dialog supplies the quantity and storage, the order is saved and started, and
 * every socket client gets a start message. When the camera option is on, a picture is requested
 * for the line last.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DDL;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    public partial class OrderEditorControlEx : EditorControl, IUICustomize
    {
        /// <summary>
        /// Works on the shared fields m_WeightRequestControl, m_Order and the order-lines editors,
        /// and also changes aquiredData itself. Weight is replaced by the dialog quantity on a
        /// batch start, and some scrap-metal axle paths set Weight or SecondWeight to 0 once
        /// written. It returns early, with no change to any order line, when there is no request
        /// control, when the scale ID is empty, or when the batch dialog is cancelled. Otherwise
        /// control falls through to the focus, batch-start and picture steps at the end.
        /// </summary>
        public void TakeWeight(ScaleAquiredData aquiredData)
        {
            // Tells the split-weighing code whether to start a fresh split list or append to the
            // existing one. It ends false only when the request box already held text and the
            // reading is a split weighing, so a partial weight taken into an empty box restarts
            // the list.
            bool firststart = true;
            // Number format for entries in the split lists, with as many decimals as
            // EDLibrary.DefaultUnitDecimals. With 2 decimals it is "###,###,##0.00", so 1234.5 is
            // written as 1,234.50 with the current culture's separators. Convert.ToChar("0") gives
            // the zero digit repeated to pad the decimals.
            string fmt = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);
            // Without a box that asked for the weight there is nowhere to put the reading, so it
            // is dropped.
            if (m_WeightRequestControl == null) return;
            // A reading with no scale ID is not applied; focus goes back to the requesting box so
            // the user stays on it.
            if (string.IsNullOrEmpty(aquiredData.ScaleID))
            {
                m_WeightRequestControl.Focus();
                return;
            }
            // A weight of -1 signals a batch start rather than a real reading. The flag is
            // captured here because aquiredData.Weight is overwritten with the dialog quantity
            // below, and the batch-start step near the end still needs to know that this call was
            // a start.
            bool startweighing = (aquiredData.Weight == -1m);
            bool keepinflight = false;
            // Stays null unless the batch dialog returns a storage. Later it decides whether the
            // line product is replaced and which start message the socket clients receive.
            Storage storage = null;
            if (aquiredData.Weight == -1M)
            {
                // A new vehicle weight is replaced by a stored one only when the first line
                // already has a first weighing, the vehicle has stored weights, and exactly one
                // of this vehicle's VehicleWeights records has a tare equal to that first weighing.
                // Zero matches or several matches leave it unchanged.
                if (m_Order.VehicleWeight.IsNew && m_Order.Lines.Count > 0 && m_Order.Lines[0].S1_Weight > 0M
                    && m_Order.Vehicle.VehicleWeights.Count > 0)
                {
                    // Loads the records that match the tare criteria only. The vehicle filter is
                    // applied in memory on the following lines, so records of other vehicles with
                    // the same tare are read and then discarded.
                    GenericCollection vehicleWeightsCollection = new GenericCollection("VehicleWeights");
                    // The criteria text is built with the invariant culture, so a value such as
                    // 1200.5 is always written as "1200.5".
                    vehicleWeightsCollection.Criteria = "TareWeight = " + m_Order.Lines[0].S1_Weight.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    vehicleWeightsCollection.ReadCollection();
                    // Keeps only records whose VehicleID field equals the current vehicle's ID.
                    // For a tare of 1200.5 with two matching rows, one for this vehicle and one
                    // for another, a single record remains and becomes the order's vehicle weight.
                    VehicleWeight[] vehicleWeights = vehicleWeightsCollection.ToList<VehicleWeight>().Where(vw => vw["VehicleID"].ValueAsInt32() == m_Order.Vehicle.ID).ToArray();
                    if (vehicleWeights.Length == 1)
                        m_Order.VehicleWeight = vehicleWeights[0];
                }
                // The batch dialog gets the product of the line behind the requesting box. That is
                // the line of its OrderLineControl parent, or otherwise the first line of the
                // order shown by an OrderLinesListEx parent. It also receives the vehicle weight
                // settled above and the order's ordered quantity.
                BatchOrderQuantity dialog = null;
                if (m_WeightRequestControl.Parent is OrderLineControl)
                    dialog = new BatchOrderQuantity(m_Order.VehicleWeight, aquiredData, (m_WeightRequestControl.Parent as OrderLineControl).OrderLine.Product, m_Order.OrderedQuantity);
                else dialog = new BatchOrderQuantity(m_Order.VehicleWeight, aquiredData, (m_WeightRequestControl.Parent as OrderLinesListEx).Order.Lines[0].Product, m_Order.OrderedQuantity);
                // Cancelling abandons the batch start. The vehicle weight replacement made above
                // stays on the order, but no weight, storage or line data is written.
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    Focus();
                    // Moves the selection backward from the request box within its parent, then
                    // focuses the request box itself, leaving the user on that field.
                    m_WeightRequestControl.Parent.SelectNextControl(m_WeightRequestControl, false, true, true, true);
                    m_WeightRequestControl.Focus();
                    return;
                }
                // The -1 sentinel is replaced by the quantity from the dialog, so every step
                // below, including the text box and the socket message, uses that quantity.
                aquiredData.Weight = dialog.Quantity;
                // The storage is written to the order and also kept locally. A non-null storage
                // later sets the line product and selects the batcher start message that carries
                // the storage ID.
                m_Order.Storage = storage = dialog.Storage;
                // Passed on unchanged in the batcher start message as True or False.
                keepinflight = dialog.KeepInflight;
            }
            decimal _WeighingWeight;
            // An empty box takes the reading directly. A box that already has text is added to or
            // replaced, depending on split weighing, the running application and the
            // AddToCurrentWeight setting.
            if (string.IsNullOrEmpty(m_WeightRequestControl.Text))
            {
                // A zero reading is shown only when AquireZeroFromScale is set. A weight of 0 with
                // the flag off leaves the box empty, which also skips the focus move near the end;
                // with the flag on, the box shows 0.
                m_WeightRequestControl.Text = !(aquiredData.Weight == 0M) || EDLibrary.AquireZeroFromScale ? aquiredData.Weight.ToString() : string.Empty;
                if (aquiredData.SplitWeighing) firststart = true;
            }
            else
            {
                if (aquiredData.SplitWeighing)
                {
                    // Split weighing sums partial readings in the box: text 1200 plus a reading of
                    // 300 becomes 1500. Convert.ToDecimal parses with the current culture and
                    // throws if the box holds non-numeric text.
                    _WeighingWeight = Convert.ToDecimal(m_WeightRequestControl.Text);
                    m_WeightRequestControl.Text = (_WeighingWeight + aquiredData.Weight).ToString();
                    firststart = false;
                }
                else
                {
                    // In the WeighingSystem application a new reading replaces the box content,
                    // with the same zero rule as for an empty box.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        m_WeightRequestControl.Text = !(aquiredData.Weight == 0M) || EDLibrary.AquireZeroFromScale ? aquiredData.Weight.ToString() : string.Empty;
                    }
                    else
                    {
                        // Elsewhere AddToCurrentWeight decides whether the box value is kept and
                        // added to. With text 1000 and a reading of 250, the box becomes 1250 when
                        // it is set and 250 when it is not. A zero reading adds 0 unless
                        // AquireZeroFromScale is set, so with both flags off the box becomes 0.
                        m_WeightRequestControl.Text = ((EDLibrary.AddToCurrentWeight ? Convert.ToDecimal(m_WeightRequestControl.Text) : 0M) + (!(aquiredData.Weight == 0M) || EDLibrary.AquireZeroFromScale ? aquiredData.Weight : 0M)).ToString();
                    }
                }
            }
            // Applies to asphalt departments whose project type ignores tare and has RefNo 4, and
            // only when the reading came from txtWh1. The reading is copied into both tare values
            // and into the second weighing of the first line, together with the current time and
            // user.
            if (m_Order.Department.SpecialType == SpecialTypes.Asphalt && m_Order.ProjectType.IgnoreTare && m_WeightRequestControl.Name == "txtWh1" && m_Order.ProjectType.RefNo == 4)
            {
                // The chained assignment sets S2_Weight first and copies the same value into
                // TarePainted and TareClean. On a batch start, aquiredData.Weight here already
                // holds the dialog quantity.
                m_Order.TareClean = m_Order.TarePainted = m_Order.Lines[0].S2_Weight = aquiredData.Weight;
                m_Order.Lines[0].S2_Datetime = DateTime.Now;
                m_Order.Lines[0].S2_User = EDLibrary.CurrentUser;
                // Passes the updated order to the vehicle editor and asks the lines list, when
                // present, to refresh its weighing data so the values just written are reflected
                // there.
                m_EDT_OrderVehicle.Order = m_Order;
                if (m_EDT_OrderLinesList != null)
                {
                    m_EDT_OrderLinesList.RefreshWeighingData();
                }
            }
            // Any earlier error message on the box is cleared now that it holds a scale value.
            m_WeightRequestControl.ClearErrorCustomMessage();
            OrderLine orderline = null;
            // The order-lines editors are tried in a fixed order and only the first non-null one
            // is used. OrderLinesList and OrderLinesListScrap find the line through the request
            // box's parent control. OrderLinesListEx and OrderLinesListEx2 always use the order's
            // first line, and the Synevel editor maps the weight to an axle slot. If none is set,
            // orderline stays null.
            if (m_EDT_OrderLinesList != null)
            {
                if (m_WeightRequestControl.Parent is OrderLineControl)
                {
                    OrderLineControl olc = m_WeightRequestControl.Parent as OrderLineControl;
                    orderline = olc.OrderLine;
                }
                else if (m_WeightRequestControl.Parent is OrderLineAssayControl)
                {
                    OrderLineAssayControl olac = m_WeightRequestControl.Parent as OrderLineAssayControl;
                    orderline = olac.OrderLine;
                }
                // A storage chosen in the batch dialog sets the line's product to that storage's
                // product. Only this branch and the scrap branch apply it.
                if (storage != null) orderline.Product = storage.Product;
                if (m_WeightRequestControl.Name == "txtWh1")
                {
                    // txtWh1 feeds the first weighing (S1 fields) and txtWh2 the second (S2
                    // fields); any other box name changes nothing on the line here. A zero reading
                    // clears the scale ID and the scale weighing ID, so the line does not refer to
                    // a scale record for it.
                    orderline.S1_ScaleID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    // Split readings build up as entries that each end with a pipe. With
                    // firststart true, a reading of 1200 gives "1,200.00|"; a later partial of 800
                    // gives "1,200.00|800.00|". A reading that is not a split weighing clears the
                    // list.
                    if (aquiredData.SplitWeighing)
                    {
                        if (firststart)
                            orderline.S1_Splits = (aquiredData.Weight).ToString(fmt) + "|";
                        else orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                    else orderline.S1_Splits = string.Empty;
                }
                else if (m_WeightRequestControl.Name == "txtWh2")
                {
                    orderline.S2_ScaleID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    if (aquiredData.SplitWeighing)
                    {
                        if (firststart)
                            orderline.S2_Splits = (aquiredData.Weight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                    else orderline.S2_Splits = string.Empty;
                }
            }
            else if (m_EDT_OrderLinesListScrap != null)
            {
                // Same handling as the branch above, but for the scrap editor. The line is found
                // through an OrderLineControlScrap or OrderLineAssayControl parent.
                if (m_WeightRequestControl.Parent is OrderLineControlScrap)
                {
                    OrderLineControlScrap olc = m_WeightRequestControl.Parent as OrderLineControlScrap;
                    orderline = olc.OrderLine;
                }
                else if (m_WeightRequestControl.Parent is OrderLineAssayControl)
                {
                    OrderLineAssayControl olac = m_WeightRequestControl.Parent as OrderLineAssayControl;
                    orderline = olac.OrderLine;
                }
                if (storage != null) orderline.Product = storage.Product;
                if (m_WeightRequestControl.Name == "txtWh1")
                {
                    orderline.S1_ScaleID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    if (aquiredData.SplitWeighing)
                    {
                        if (firststart)
                            orderline.S1_Splits = (aquiredData.Weight).ToString(fmt) + "|";
                        else orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                    else orderline.S1_Splits = string.Empty;
                }
                else if (m_WeightRequestControl.Name == "txtWh2")
                {
                    orderline.S2_ScaleID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    if (aquiredData.SplitWeighing)
                    {
                        if (firststart)
                            orderline.S2_Splits = (aquiredData.Weight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                    else orderline.S2_Splits = string.Empty;
                }
            }
            else if (m_EDT_OrderLinesListEx != null)
            {
                // The first order line always receives the reading here, whichever box asked for
                // it, and the storage product is not applied in this branch.
                orderline = m_EDT_OrderLinesListEx.Order.Lines[0];
                if (m_WeightRequestControl.Name == "txtWh1")
                {
                    orderline.S1_ScaleID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    if (aquiredData.SplitWeighing)
                    {
                        if (firststart)
                            orderline.S1_Splits = (aquiredData.Weight).ToString(fmt) + "|";
                        else orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                    else orderline.S1_Splits = string.Empty;
                }
                else if (m_WeightRequestControl.Name == "txtWh2")
                {
                    orderline.S2_ScaleID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    if (aquiredData.SplitWeighing)
                    {
                        if (firststart)
                            orderline.S2_Splits = (aquiredData.Weight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                    else orderline.S2_Splits = string.Empty;
                }
            }
            else if (m_EDT_OrderLinesListEx2 != null)
            {
                // Same as the OrderLinesListEx branch, using the first line of the order held by
                // OrderLinesListEx2.
                orderline = m_EDT_OrderLinesListEx2.Order.Lines[0];
                if (m_WeightRequestControl.Name == "txtWh1")
                {
                    orderline.S1_ScaleID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    if (aquiredData.SplitWeighing)
                    {
                        if (firststart)
                            orderline.S1_Splits = (aquiredData.Weight).ToString(fmt) + "|";
                        else orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                    else orderline.S1_Splits = string.Empty;
                }
                else if (m_WeightRequestControl.Name == "txtWh2")
                {
                    orderline.S2_ScaleID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.Weight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    if (aquiredData.SplitWeighing)
                    {
                        if (firststart)
                            orderline.S2_Splits = (aquiredData.Weight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                    else orderline.S2_Splits = string.Empty;
                }
            }
            else if (m_EDT_OrderSynevel != null)
            {
                // The Synevel editor records axle weights, and each axle owns one pipe-separated
                // slot. Axles 1 to 6 go into the S1 split list and axles 7 to 13 into the S2 split
                // list. Axle n from 1 to 6 uses slot n-1 of S1_Splits, and axle n from 7 to 13
                // uses slot n-7 of S2_Splits.
                orderline = m_EDT_OrderSynevel.Order.Lines[0];
                // The box name is saved because the axle search below may rename the request box;
                // it is restored once the axle blocks have run.
                string _Tempname = m_WeightRequestControl.Name;
                // Readings requested from one of these four identity boxes are redirected to the
                // first empty axle box. The search walks up from txtAxle1 and stops at the first
                // empty box, which lends its name to the request box, or at the first box that
                // does not exist. With axles 1 and 2 filled and 3 empty, the request box is
                // renamed txtAxle3. If no empty box is reached, the name stays and no axle block
                // below matches.
                if (m_WeightRequestControl.Name == "txtDOTNumber" || m_WeightRequestControl.Name == "txtCompanyName" || m_WeightRequestControl.Name == "txtTruckUnitNumber"
                || m_WeightRequestControl.Name == "txtPlateNumber")
                {
                    Control ctrl = new Control();
                    // Controls.Find with true also searches nested containers. A missing box gives
                    // an empty array, which ends the search at that point.
                    Control[] chk = Controls.Find("txtAxle1", true);
                    Control[] chk2 = Controls.Find("txtAxle2", true);
                    Control[] chk3 = Controls.Find("txtAxle3", true);
                    Control[] chk4 = Controls.Find("txtAxle4", true);
                    Control[] chk5 = Controls.Find("txtAxle5", true);
                    Control[] chk6 = Controls.Find("txtAxle6", true);
                    Control[] chk7 = Controls.Find("txtAxle7", true);
                    Control[] chk8 = Controls.Find("txtAxle8", true);
                    Control[] chk9 = Controls.Find("txtAxle9", true);
                    Control[] chk10 = Controls.Find("txtAxle10", true);
                    Control[] chk11 = Controls.Find("txtAxle11", true);
                    Control[] chk12 = Controls.Find("txtAxle12", true);
                    Control[] chk13 = Controls.Find("txtAxle13", true);
                    if (chk.Length != 0)
                    {
                        ctrl = chk[0];
                        if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle1";
                        else
                        {
                            if (chk2.Length != 0)
                            {
                                ctrl = chk2[0];
                                if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle2";
                                else
                                {
                                    if (chk3.Length != 0)
                                    {
                                        ctrl = chk3[0];
                                        if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle3";
                                        else
                                        {
                                            if (chk4.Length != 0)
                                            {
                                                ctrl = chk4[0];
                                                if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle4";
                                                else
                                                {
                                                    if (chk5.Length != 0)
                                                    {
                                                        ctrl = chk5[0];
                                                        if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle5";
                                                        else
                                                        {
                                                            if (chk6.Length != 0)
                                                            {
                                                                ctrl = chk6[0];
                                                                if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle6";
                                                                else
                                                                {
                                                                    if (chk7.Length != 0)
                                                                    {
                                                                        ctrl = chk7[0];
                                                                        if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle7";
                                                                        else
                                                                        {
                                                                            if (chk8.Length != 0)
                                                                            {
                                                                                ctrl = chk8[0];
                                                                                if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle8";
                                                                                else
                                                                                {
                                                                                    if (chk9.Length != 0)
                                                                                    {
                                                                                        ctrl = chk9[0];
                                                                                        if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle9";
                                                                                        else
                                                                                        {
                                                                                            if (chk10.Length != 0)
                                                                                            {
                                                                                                ctrl = chk10[0];
                                                                                                if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle10";
                                                                                                else
                                                                                                {
                                                                                                    if (chk11.Length != 0)
                                                                                                    {
                                                                                                        ctrl = chk11[0];
                                                                                                        if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle11";
                                                                                                        else
                                                                                                        {
                                                                                                            if (chk12.Length != 0)
                                                                                                            {
                                                                                                                ctrl = chk12[0];
                                                                                                                if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle12";
                                                                                                                else
                                                                                                                {
                                                                                                                    if (chk13.Length != 0)
                                                                                                                    {
                                                                                                                        ctrl = chk13[0];
                                                                                                                        if (ctrl.Text == string.Empty) m_WeightRequestControl.Name = "txtAxle13";
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Collapses any run of trailing pipes to a single one. For "500.00|||", all
                // trailing pipes are trimmed to leave "500.00", and one is added back to give
                // "500.00|". The loop body runs at most once, because the result then ends with a
                // single pipe.
                while (orderline.S1_Splits.EndsWith("||")) { orderline.S1_Splits = orderline.S1_Splits.TrimEnd(new char[] { '|' }); orderline.S1_Splits = orderline.S1_Splits + "|"; }
                while (orderline.S2_Splits.EndsWith("||")) { orderline.S2_Splits = orderline.S2_Splits.TrimEnd(new char[] { '|' }); orderline.S2_Splits = orderline.S2_Splits + "|"; }

                // Axle 1 takes slot 0 of S1_Splits if that slot is empty; otherwise the reading is
                // appended at the end. The S1 scale fields follow SecondWeight rather than Weight,
                // so a SecondWeight of 0 clears them.
                if (m_WeightRequestControl.Name == "txtAxle1")
                {
                    orderline.S1_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    // An empty string splits into one empty entry, and "500.00|" splits into
                    // "500.00" and an empty entry. An empty list therefore offers slot 0, while
                    // "500.00|" does not.
                    string[] sp = orderline.S1_Splits.Split(new char[] { '|' });
                    if (sp.Length != 0 && sp[0] == string.Empty)
                    {
                        orderline.S1_Splits = string.Empty;
                        // Scrap metal writes SecondWeight when it is a real reading, neither 0 nor
                        // -1; other departments write Weight. In scrap metal with no valid
                        // SecondWeight, nothing is written at this point.
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M && aquiredData.SecondWeight != -1m)
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        // If scrap metal also has a valid Weight, it is appended after
                        // SecondWeight without a pipe. The list is then split again, rebuilt with
                        // a pipe after each entry, and Weight is set to 0. With SecondWeight 400
                        // and Weight 380 on an empty list, the result is "400.00|380.00|". Old
                        // entries after the slot are not carried into this rebuild, since sp is
                        // replaced.
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                        {
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt);
                            orderline.S2_Weight = aquiredData.Weight;
                            sp = orderline.S1_Splits.Split(new char[] { '|' });
                            orderline.S1_Splits = string.Empty;
                            aquiredData.Weight = 0m;
                            for (int i = 0; i < sp.Length; i++)
                            {
                                orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                            }
                        }
                        else
                        {
                            // Otherwise the old entries after slot 0 are copied back, each
                            // followed by a pipe. For an old list "|700.00|", the split gives "",
                            // "700.00" and "". A non-scrap reading of 500 then gives
                            // "500.00|700.00||", whose extra trailing pipe is collapsed on the
                            // next call.
                            for (int i = 1; i < sp.Length; i++)
                            {
                                orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        // When slot 0 is taken, the reading is appended instead. In scrap metal, a
                        // valid SecondWeight is appended and also becomes both S1_Weight and
                        // S2_Weight, and then SecondWeight is set to 0.
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M && aquiredData.SecondWeight != -1m)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                            orderline.S1_Weight = aquiredData.SecondWeight;
                            orderline.S2_Weight = aquiredData.SecondWeight;
                            aquiredData.SecondWeight = 0M;
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        // A valid scrap Weight is appended the same way and copied into S1_Weight
                        // and S2_Weight before Weight is set to 0.
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                                orderline.S1_Weight = aquiredData.Weight;
                                orderline.S2_Weight = aquiredData.Weight;
                                aquiredData.Weight = 0M;
                            }
                        }
                    }
                    orderline.S1_Weight = aquiredData.SecondWeight;
                    // Both weighing times are set to now for every axle 1 reading, whichever path
                    // ran above.
                    orderline.S1_Datetime = DateTime.Now;
                    orderline.S2_Datetime = DateTime.Now;
                }
                // Axle 2 works like axle 1, but on slot 1. The slot is used if the list has at
                // least two entries and entry 1 is empty; otherwise the reading is appended.
                if (m_WeightRequestControl.Name == "txtAxle2")
                {
                    orderline.S1_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S1_Splits.Split(new char[] { '|' });
                    // Example: after the collapse above, "600.00|" splits into "600.00" and "", so
                    // slot 1 is free. A non-scrap reading of 550 then rebuilds the list as
                    // "600.00|550.00|".
                    if (sp.Length > 1 && sp[1] == string.Empty)
                    {
                        orderline.S1_Splits = string.Empty;
                        // Entry 0 is kept as it was, pipe included, before the new value goes into
                        // slot 1.
                        orderline.S1_Splits = orderline.S1_Splits + sp[0] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M && aquiredData.SecondWeight != -1m)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                            orderline.S1_Weight = aquiredData.SecondWeight;
                            orderline.S2_Weight = aquiredData.SecondWeight;
                            aquiredData.SecondWeight = 0M;
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt);
                                orderline.S2_Weight = aquiredData.Weight;
                                sp = orderline.S1_Splits.Split(new char[] { '|' });
                                orderline.S1_Splits = string.Empty;
                                aquiredData.Weight = 0m;
                                for (int i = 0; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                            else
                            {
                                // A scrap reading with no valid Weight copies the old entries from
                                // index 2 on, the same as the non-scrap path below.
                                for (int i = 2; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                        }
                        else
                        {
                            for (int i = 2; i < sp.Length; i++)
                            {
                                orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M && aquiredData.SecondWeight != -1m)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                            orderline.S1_Weight = aquiredData.SecondWeight;
                            orderline.S2_Weight = aquiredData.SecondWeight;
                            aquiredData.SecondWeight = 0M;
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                                orderline.S1_Weight = aquiredData.Weight;
                                orderline.S2_Weight = aquiredData.Weight;
                                aquiredData.Weight = 0M;
                            }
                        }
                    }
                    orderline.S1_Weight = aquiredData.SecondWeight;
                    orderline.S1_Datetime = DateTime.Now;
                    orderline.S2_Datetime = DateTime.Now;
                }
                // Axle 3 follows the same pattern on slot 2, keeping entries 0 and 1 in front of
                // the new value.
                if (m_WeightRequestControl.Name == "txtAxle3")
                {
                    orderline.S1_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S1_Splits.Split(new char[] { '|' });
                    // Example: "600.00|550.00|" splits into three entries with entry 2 empty, so
                    // axle 3 fills slot 2 and any later entries follow it.
                    if (sp.Length > 2 && sp[2] == string.Empty)
                    {
                        orderline.S1_Splits = string.Empty;
                        orderline.S1_Splits = orderline.S1_Splits + sp[0] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[1] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M && aquiredData.SecondWeight != -1m)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                            orderline.S1_Weight = aquiredData.SecondWeight;
                            orderline.S2_Weight = aquiredData.SecondWeight;
                            aquiredData.SecondWeight = 0M;
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt);
                                sp = orderline.S1_Splits.Split(new char[] { '|' });
                                orderline.S1_Splits = string.Empty;
                                aquiredData.Weight = 0m;
                                for (int i = 0; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                            else
                            {
                                for (int i = 3; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                        }
                        else
                        {
                            for (int i = 3; i < sp.Length; i++)
                            {
                                orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M && aquiredData.SecondWeight != -1m)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                            orderline.S1_Weight = aquiredData.SecondWeight;
                            orderline.S2_Weight = aquiredData.SecondWeight;
                            aquiredData.SecondWeight = 0M;
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                                orderline.S1_Weight = aquiredData.Weight;
                                orderline.S2_Weight = aquiredData.Weight;
                                aquiredData.Weight = 0M;
                            }
                        }
                    }
                    orderline.S1_Weight = aquiredData.SecondWeight;
                    orderline.S1_Datetime = DateTime.Now;
                    orderline.S2_Datetime = DateTime.Now;
                }
                // Axle 4 uses slot 3 of S1_Splits, keeping entries 0 to 2 in front of the new
                // value and copying later entries back after it.
                if (m_WeightRequestControl.Name == "txtAxle4")
                {
                    orderline.S1_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S1_Splits.Split(new char[] { '|' });
                    if (sp.Length > 3 && sp[3] == string.Empty)
                    {
                        orderline.S1_Splits = string.Empty;
                        orderline.S1_Splits = orderline.S1_Splits + sp[0] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[1] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[2] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt);
                                sp = orderline.S1_Splits.Split(new char[] { '|' });
                                orderline.S1_Splits = string.Empty;
                                aquiredData.Weight = 0m;
                                for (int i = 0; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                            else
                            {
                                for (int i = 4; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                        }
                        else
                        {
                            for (int i = 4; i < sp.Length; i++)
                            {
                                orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M && aquiredData.SecondWeight != -1m)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                            orderline.S1_Weight = aquiredData.SecondWeight;
                            orderline.S2_Weight = aquiredData.SecondWeight;
                            aquiredData.SecondWeight = 0M;
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                                orderline.S1_Weight = aquiredData.Weight;
                                orderline.S2_Weight = aquiredData.Weight;
                                aquiredData.Weight = 0M;
                            }
                        }
                    }
                    orderline.S1_Weight = aquiredData.SecondWeight;
                    orderline.S1_Datetime = DateTime.Now;
                    orderline.S2_Datetime = DateTime.Now;
                }
                // Axle 5 uses slot 4 of S1_Splits, keeping entries 0 to 3 in front of the new
                // value.
                if (m_WeightRequestControl.Name == "txtAxle5")
                {
                    orderline.S1_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S1_Splits.Split(new char[] { '|' });
                    if (sp.Length > 4 && sp[4] == string.Empty)
                    {
                        orderline.S1_Splits = string.Empty;
                        orderline.S1_Splits = orderline.S1_Splits + sp[0] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[1] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[2] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[3] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt);
                                sp = orderline.S1_Splits.Split(new char[] { '|' });
                                orderline.S1_Splits = string.Empty;
                                aquiredData.Weight = 0m;
                                for (int i = 0; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                            else
                            {
                                for (int i = 5; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                        }
                        else
                        {
                            for (int i = 5; i < sp.Length; i++)
                            {
                                orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M && aquiredData.SecondWeight != -1m)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                            orderline.S1_Weight = aquiredData.SecondWeight;
                            orderline.S2_Weight = aquiredData.SecondWeight;
                            aquiredData.SecondWeight = 0M;
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                                orderline.S1_Weight = aquiredData.Weight;
                                orderline.S2_Weight = aquiredData.Weight;
                                aquiredData.Weight = 0M;
                            }
                        }
                    }
                }
                // Axle 6 uses slot 5, the last S1 slot, keeping entries 0 to 4 in front of the new
                // value.
                if (m_WeightRequestControl.Name == "txtAxle6")
                {
                    orderline.S1_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S1_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S1_Splits.Split(new char[] { '|' });
                    if (sp.Length > 5 && sp[5] == string.Empty)
                    {
                        orderline.S1_Splits = string.Empty;
                        orderline.S1_Splits = orderline.S1_Splits + sp[0] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[1] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[2] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[3] + "|";
                        orderline.S1_Splits = orderline.S1_Splits + sp[4] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt);
                                sp = orderline.S1_Splits.Split(new char[] { '|' });
                                orderline.S1_Splits = string.Empty;
                                aquiredData.Weight = 0m;
                                for (int i = 0; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                            else
                            {
                                for (int i = 6; i < sp.Length; i++)
                                {
                                    orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                                }
                            }
                        }
                        else
                        {
                            for (int i = 6; i < sp.Length; i++)
                            {
                                orderline.S1_Splits = orderline.S1_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M && aquiredData.SecondWeight != -1m)
                        {
                            orderline.S1_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                            orderline.S1_Weight = aquiredData.SecondWeight;
                            orderline.S2_Weight = aquiredData.SecondWeight;
                            aquiredData.SecondWeight = 0M;
                        }
                        else if (BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.ScrapMetal)
                            orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal)
                        {
                            if (aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                            {
                                orderline.S1_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                                orderline.S1_Weight = aquiredData.Weight;
                                orderline.S2_Weight = aquiredData.Weight;
                                aquiredData.Weight = 0M;
                            }
                        }
                    }
                }
                // From axle 7 on, the S2 side is used. The S2 scale ID and weighing ID follow
                // SecondWeight, and axle 7 owns slot 0 of S2_Splits.
                if (m_WeightRequestControl.Name == "txtAxle7")
                {
                    orderline.S2_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S2_Splits.Split(new char[] { '|' });
                    if (sp.Length != 0 && sp[0] == string.Empty)
                    {
                        orderline.S2_Splits = string.Empty;
                        // On this side, the scrap-metal case writes SecondWeight only when it is
                        // not 0. Every other case, including scrap with SecondWeight 0, writes
                        // Weight.
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        // A valid scrap Weight is appended and the list is rebuilt with a pipe
                        // after each entry, as on the S1 side, and then Weight is set to 0. This
                        // side does not copy the value into S1_Weight or S2_Weight.
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                        {
                            orderline.S2_Splits += (aquiredData.Weight).ToString(fmt);
                            sp = orderline.S2_Splits.Split(new char[] { '|' });
                            orderline.S2_Splits = string.Empty;
                            aquiredData.Weight = 0m;
                            for (int i = 0; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                        else
                        {
                            for (int i = 1; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        // When the slot is taken, the reading is appended at the end. For example,
                        // S2_Splits "300.00|" and a non-scrap reading of 320 give
                        // "300.00|320.00|".
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                }
                // Axles 8 to 12 repeat the axle 7 logic on S2 slots 1 to 5, each keeping the
                // entries in front of its slot and copying later entries back after it.
                if (m_WeightRequestControl.Name == "txtAxle8")
                {
                    orderline.S2_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S2_Splits.Split(new char[] { '|' });
                    // Example: with S2_Splits "300.00|", slot 1 is free, so a reading of 320 for
                    // axle 8 gives "300.00|320.00|".
                    if (sp.Length > 1 && sp[1] == string.Empty)
                    {
                        orderline.S2_Splits = string.Empty;
                        orderline.S2_Splits = orderline.S2_Splits + sp[0] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                        {
                            orderline.S2_Splits += (aquiredData.Weight).ToString(fmt);
                            sp = orderline.S2_Splits.Split(new char[] { '|' });
                            orderline.S2_Splits = string.Empty;
                            aquiredData.Weight = 0m;
                            for (int i = 0; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                        else
                        {
                            for (int i = 2; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                }
                if (m_WeightRequestControl.Name == "txtAxle9")
                {
                    orderline.S2_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S2_Splits.Split(new char[] { '|' });
                    if (sp.Length > 2 && sp[2] == string.Empty)
                    {
                        orderline.S2_Splits = string.Empty;
                        orderline.S2_Splits = orderline.S2_Splits + sp[0] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[1] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                        {
                            orderline.S2_Splits += (aquiredData.Weight).ToString(fmt);
                            sp = orderline.S2_Splits.Split(new char[] { '|' });
                            orderline.S2_Splits = string.Empty;
                            aquiredData.Weight = 0m;
                            for (int i = 0; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                        else
                        {
                            for (int i = 3; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                }
                if (m_WeightRequestControl.Name == "txtAxle10")
                {
                    orderline.S2_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S2_Splits.Split(new char[] { '|' });
                    if (sp.Length > 3 && sp[3] == string.Empty)
                    {
                        orderline.S2_Splits = string.Empty;
                        orderline.S2_Splits = orderline.S2_Splits + sp[0] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[1] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[2] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                        {
                            orderline.S2_Splits += (aquiredData.Weight).ToString(fmt);
                            sp = orderline.S2_Splits.Split(new char[] { '|' });
                            orderline.S2_Splits = string.Empty;
                            aquiredData.Weight = 0m;
                            for (int i = 0; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                        else
                        {
                            for (int i = 4; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                }
                if (m_WeightRequestControl.Name == "txtAxle11")
                {
                    orderline.S2_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S2_Splits.Split(new char[] { '|' });
                    if (sp.Length > 4 && sp[4] == string.Empty)
                    {
                        orderline.S2_Splits = string.Empty;
                        orderline.S2_Splits = orderline.S2_Splits + sp[0] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[1] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[2] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[3] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                        {
                            orderline.S2_Splits += (aquiredData.Weight).ToString(fmt);
                            sp = orderline.S2_Splits.Split(new char[] { '|' });
                            orderline.S2_Splits = string.Empty;
                            aquiredData.Weight = 0m;
                            for (int i = 0; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                        else
                        {
                            for (int i = 5; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                }
                if (m_WeightRequestControl.Name == "txtAxle12")
                {
                    orderline.S2_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S2_Splits.Split(new char[] { '|' });
                    if (sp.Length > 5 && sp[5] == string.Empty)
                    {
                        orderline.S2_Splits = string.Empty;
                        orderline.S2_Splits = orderline.S2_Splits + sp[0] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[1] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[2] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[3] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[4] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.Weight != -1m && aquiredData.Weight != 0M)
                        {
                            orderline.S2_Splits += (aquiredData.Weight).ToString(fmt);
                            sp = orderline.S2_Splits.Split(new char[] { '|' });
                            orderline.S2_Splits = string.Empty;
                            aquiredData.Weight = 0m;
                            for (int i = 0; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                        else
                        {
                            for (int i = 6; i < sp.Length; i++)
                            {
                                orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                            }
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                }
                // Axle 13 uses slot 6 of S2_Splits and has no scrap re-split step. When scrap
                // metal writes SecondWeight here, Weight is neither written nor set to 0.
                if (m_WeightRequestControl.Name == "txtAxle13")
                {
                    orderline.S2_ScaleID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleID;
                    orderline.S2_ScaleWeighingID = aquiredData.SecondWeight == 0M ? string.Empty : aquiredData.ScaleWeighingID;
                    string[] sp = orderline.S2_Splits.Split(new char[] { '|' });
                    if (sp.Length > 6 && sp[6] == string.Empty)
                    {
                        orderline.S2_Splits = string.Empty;
                        orderline.S2_Splits = orderline.S2_Splits + sp[0] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[1] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[2] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[3] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[4] + "|";
                        orderline.S2_Splits = orderline.S2_Splits + sp[5] + "|";
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                        // Entries after slot 6 are copied back, each followed by a pipe.
                        for (int i = 7; i < sp.Length; i++)
                        {
                            orderline.S2_Splits = orderline.S2_Splits + sp[i] + "|";
                        }
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.ScrapMetal && aquiredData.SecondWeight != 0M)
                            orderline.S2_Splits += (aquiredData.SecondWeight).ToString(fmt) + "|";
                        else orderline.S2_Splits += (aquiredData.Weight).ToString(fmt) + "|";
                    }
                }
                // Restores the original box name. Later steps compare the name with txtWh1, so a
                // reading redirected from one of the identity boxes is reported there as weighing
                // 2.
                m_WeightRequestControl.Name = _Tempname;
            }
            // The focus step runs only when the box ended up with text. An empty box, such as
            // after a suppressed zero reading, leaves focus where it is.
            if (m_WeightRequestControl.Text.Length > 0)
            {
                Focus();
                // A normal reading moves on to the next tab stop in the parent, wrapping at the
                // end. A split reading keeps focus on the box, where further partials are added.
                if (!aquiredData.SplitWeighing)
                    m_WeightRequestControl.Parent.SelectNextControl(m_WeightRequestControl, true, true, true, true);
                else m_WeightRequestControl.Focus();
            }
            // On a batch start, the order status and external order state are set and saved before
            // any client is told to start; the editor is closed only after that.
            if (startweighing)
            {
                m_Order.Status = OrderStatuses.Started;
                // An external order that is not new is marked as in process.
                if (!m_Order.ExternalOrder.IsNew) m_Order.ExternalOrder.Processed = ProcessStates.InProcess;
                SaveObject();
                foreach (SocketClient aSocketClient in ManagerLibrary.SocketClients.Values)
                {
                    // No storage, or a storage whose name contains "seg" in any letter case,
                    // selects the batch-controller message; any other storage selects the batcher
                    // message.
                    if (storage == null || storage.Name.ToLower().Contains("seg"))
                    {
                        // Message fields are pipe-separated: scale ID, the weight after
                        // WeightToDefaultMU formatted with the invariant culture, line ID, then 1
                        // for txtWh1 or 2 for any other box, and the command name, ended by
                        // ManagerLibrary.EOF. A converted weight of 12500 is sent as 12,500.00
                        // whatever the machine's culture.
                        aSocketClient.Send(aquiredData.ScaleID + "|" + BOLibrary.WeightToDefaultMU(aquiredData.Weight).ToString("###,##0.00", System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|" + orderline.ID + "|" + (m_WeightRequestControl.Name == "txtWh1" ? "1" : "2") + "|BatchControllerStartBatch" + ManagerLibrary.EOF);
                    }
                    else
                    {
                        // The batcher message carries the storage ID and keepinflight as True or
                        // False in place of the weighing number.
                        aSocketClient.Send(aquiredData.ScaleID + "|" + BOLibrary.WeightToDefaultMU(aquiredData.Weight).ToString("###,##0.00", System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|" + orderline.ID + "|" + storage.ID + "|" + keepinflight.ToString() + "|BatcherStartBatch" + ManagerLibrary.EOF);
                    }
                    // Pauses 10 ms after each send, so with n clients the call waits at least n
                    // times 10 ms.
                    Thread.Sleep(10);
                }
                // StartWeighing runs on a background thread named "Remote orders", which does not
                // keep the process alive when the application exits.
                new Thread(StartWeighing) { Name = "Remote orders", IsBackground = true }.Start();
                // The active order editor's content editor is closed once the thread has been
                // started.
                EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.ContentEditor.Close();
            }
            // Picture requests need a resolved order line, so readings that reached no line get
            // none. aquiredData.Weight here is the value after all the steps above, which the
            // scrap axle paths may have set to 0.
            if (EDLibrary.DeviceManagerUseCamera && orderline != null)
            {
                // Unlike the RequestPicture calls below, this message identifies the line by
                // FakeID and carries no weight field.
                foreach (SocketClient aSocketClient in ManagerLibrary.SocketClients.Values)
                {
                    // Each connected client gets the request. The TelreTiaEU application appends
                    // its AppGuid so that the reply can be matched to this instance.
                    aSocketClient.Send(aquiredData.ScaleID + "|" + orderline.FakeID + "|" + aquiredData.Name + (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaEU ? "|" + ManagerLibrary.AppGuid.ToString() : string.Empty) + "|AquirePicture" + ManagerLibrary.EOF);
                }
                // TelreTiaEU also queues its own request, with the weight after the command name
                // and EOF closing the text. The weight is written with decimal.ToString, so it
                // follows the current culture, unlike the invariant format of the batch messages.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaEU)
                    EDLibrary.EditedOrdersCollections.RequestPicture(aquiredData.ScaleID + "|" + orderline.FakeID + "|" + aquiredData.Name + "|AquirePicture|" + aquiredData.Weight + "|" + ManagerLibrary.EOF);
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    string identifier = m_WeightRequestControl.Name == "txtWh1" ? "1" : "2";
                    // WeighingSystem sends the same request with 1 for txtWh1, or 2 for any other
                    // box, appended after EOF.
                    EDLibrary.EditedOrdersCollections.RequestPicture(aquiredData.ScaleID + "|" + orderline.FakeID + "|" + aquiredData.Name + "|AquirePicture|" + aquiredData.Weight + "|" + ManagerLibrary.EOF + "|" + identifier);
                }
            }
        }
    }
}
