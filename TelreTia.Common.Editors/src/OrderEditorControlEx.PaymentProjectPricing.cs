/*
 * Sets the order's payment flags, applies a newly chosen project to the order, and keeps the
 * order's pricing structure in step with its project, client or department.
 * UpdateStatesOfGeneralButtons works out the payment flags from party and department settings and
 * passes the order to the general editor. ProjectChanged copies parties, lines, transport zone,
 * notes and prices from the project into m_Order. It rebinds each editor that exists by assigning
 * its Order again, and in the pricing system it calls RefreshPriceStucture. That method takes a
 * candidate structure from GetPriceStructure; when it differs from a non-new order's current one,
 * it asks the user through ShowPriceStructureDialog before replacing it.
 */
using TelreTia.Common.BusinessObjects;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public partial class OrderEditorControlEx : EditorControl, IUICustomize
    {
        /// <summary>
        /// Sets the order's three payment flags so that each branch leaves at most one of them set:
        /// Payment (for AtTheGate or Cash), PaymentCard or PaymentCheck. Inside the weighing
        /// system, the supplier decides for recycling centers and the order's client decides
        /// otherwise. The client argument is read only outside the weighing system. When no branch
        /// matches, the flags keep what they held before.
        /// </summary>
        private void UpdateStatesOfGeneralButtons(Client client)
        {
            // In the weighing system, a new party falls back to the department's PaymentType. A
            // saved party's own pay method wins, and PayMethod.None defers to the department
            // again.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // For recycling centers the order's supplier decides; every other business type
                // uses the order's client in the else branch.
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.RecyclingCenter)
                {
                    // A new supplier maps the department's PaymentType directly: AtTheGate to
                    // Payment, Check to PaymentCheck, Card to PaymentCard, and None clears all
                    // three.
                    if (m_Order.Supplier.IsNew)
                    {
                        if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.AtTheGate)
                        {
                            m_Order.Payment = true;
                            m_Order.PaymentCard = false;
                            m_Order.PaymentCheck = false;
                        }
                        else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                        {
                            m_Order.Payment = false;
                            m_Order.PaymentCard = false;
                            m_Order.PaymentCheck = true;
                        }
                        else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                        {
                            m_Order.Payment = false;
                            m_Order.PaymentCard = true;
                            m_Order.PaymentCheck = false;
                        }
                        else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                        {
                            m_Order.Payment = false;
                            m_Order.PaymentCard = false;
                            m_Order.PaymentCheck = false;
                        }
                    }
                    else
                    {
                        // With PayMethod.Flags, the supplier's Payment bool is read: true forces
                        // cash Payment, and false falls back to the department mapping.
                        if (m_Order.Supplier.PayMethod == PayMethod.Flags)
                        {
                            if (m_Order.Supplier.Payment)
                            {
                                m_Order.Payment = true;
                                m_Order.PaymentCard = false;
                                m_Order.PaymentCheck = false;
                            }
                            else
                            {
                                if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.AtTheGate)
                                {
                                    m_Order.Payment = true;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = false;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = true;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = true;
                                    m_Order.PaymentCheck = false;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = false;
                                }
                            }
                        }
                        else
                        {
                            // Other pay methods map directly: Cash to Payment, Check to
                            // PaymentCheck, Card to PaymentCard. None defers to the department
                            // mapping, and an unlisted value leaves the flags untouched.
                            if (m_Order.Supplier.PayMethod == PayMethod.Cash)
                            {
                                m_Order.Payment = true;
                                m_Order.PaymentCard = false;
                                m_Order.PaymentCheck = false;
                            }
                            else if (m_Order.Supplier.PayMethod == PayMethod.Check)
                            {
                                m_Order.Payment = false;
                                m_Order.PaymentCard = false;
                                m_Order.PaymentCheck = true;
                            }
                            else if (m_Order.Supplier.PayMethod == PayMethod.Card)
                            {
                                m_Order.Payment = false;
                                m_Order.PaymentCard = true;
                                m_Order.PaymentCheck = false;
                            }
                            else if (m_Order.Supplier.PayMethod == PayMethod.None)
                            {
                                if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.AtTheGate)
                                {
                                    m_Order.Payment = true;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = false;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = true;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = true;
                                    m_Order.PaymentCheck = false;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Same decision tree as the supplier branch, applied to the order's client for
                    // every business type other than recycling center.
                    if (m_Order.Client.IsNew)
                    {
                        if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.AtTheGate)
                        {
                            m_Order.Payment = true;
                            m_Order.PaymentCard = false;
                            m_Order.PaymentCheck = false;
                        }
                        else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                        {
                            m_Order.Payment = false;
                            m_Order.PaymentCard = false;
                            m_Order.PaymentCheck = true;
                        }
                        else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                        {
                            m_Order.Payment = false;
                            m_Order.PaymentCard = true;
                            m_Order.PaymentCheck = false;
                        }
                        else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                        {
                            m_Order.Payment = false;
                            m_Order.PaymentCard = false;
                            m_Order.PaymentCheck = false;
                        }
                    }
                    else
                    {
                        if (m_Order.Client.PayMethod == PayMethod.Flags)
                        {
                            if (m_Order.Client.Payment)
                            {
                                m_Order.Payment = true;
                                m_Order.PaymentCard = false;
                                m_Order.PaymentCheck = false;
                            }
                            else
                            {
                                if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.AtTheGate)
                                {
                                    m_Order.Payment = true;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = false;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = true;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = true;
                                    m_Order.PaymentCheck = false;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = false;
                                }
                            }
                        }
                        else
                        {
                            if (m_Order.Client.PayMethod == PayMethod.Cash)
                            {
                                m_Order.Payment = true;
                                m_Order.PaymentCard = false;
                                m_Order.PaymentCheck = false;
                            }
                            else if (m_Order.Client.PayMethod == PayMethod.Check)
                            {
                                m_Order.Payment = false;
                                m_Order.PaymentCard = false;
                                m_Order.PaymentCheck = true;
                            }
                            else if (m_Order.Client.PayMethod == PayMethod.Card)
                            {
                                m_Order.Payment = false;
                                m_Order.PaymentCard = true;
                                m_Order.PaymentCheck = false;
                            }
                            else if (m_Order.Client.PayMethod == PayMethod.None)
                            {
                                if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.AtTheGate)
                                {
                                    m_Order.Payment = true;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = false;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = true;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = true;
                                    m_Order.PaymentCheck = false;
                                }
                                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None)
                                {
                                    m_Order.Payment = false;
                                    m_Order.PaymentCard = false;
                                    m_Order.PaymentCheck = false;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //set order payment according application settings
                if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.AtTheGate)
                {
                    // Outside the weighing system, the department's PaymentType sets a baseline
                    // first; any type other than AtTheGate, Card or Check clears all three flags.
                    m_Order.Payment = true;
                    m_Order.PaymentCard = false;
                    m_Order.PaymentCheck = false;
                }
                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card)
                {
                    m_Order.PaymentCard = true;
                    m_Order.Payment = false;
                    m_Order.PaymentCheck = false;
                }
                else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check)
                {
                    m_Order.PaymentCheck = true;
                    m_Order.Payment = false;
                    m_Order.PaymentCard = false;
                }
                else
                {
                    m_Order.PaymentCheck = false;
                    m_Order.PaymentCard = false;
                    m_Order.Payment = false;
                }
                // (client) Overwrite the payment from the dept settings
                if (client.Payment)
                {
                    // client.Payment is true here, so this sets Payment and clears the other two,
                    // whatever the baseline was.
                    m_Order.Payment = client.Payment;
                    m_Order.PaymentCard = false;
                    m_Order.PaymentCheck = false;
                }
                else
                {
                    // Each test also accepts BOLibrary.DefaultPaymentType, and the first match
                    // wins. With department type Check and default "Cash", this first test matches
                    // and Payment is set, not PaymentCheck. If nothing matches, the baseline from
                    // above stays.
                    if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.AtTheGate || BOLibrary.DefaultPaymentType == "Cash")
                    {
                        m_Order.Payment = true;
                        m_Order.PaymentCard = false;
                        m_Order.PaymentCheck = false;
                    }
                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Card || BOLibrary.DefaultPaymentType == "Credit")
                    {
                        m_Order.PaymentCard = true;
                        m_Order.Payment = false;
                        m_Order.PaymentCheck = false;
                    }
                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.Check || BOLibrary.DefaultPaymentType == "Check")
                    {
                        m_Order.PaymentCheck = true;
                        m_Order.Payment = false;
                        m_Order.PaymentCard = false;
                    }
                    else if (BOLibrary.CurrentDepartment.PaymentType == PaymentTypes.None || BOLibrary.DefaultPaymentType == "None")
                    {
                        m_Order.PaymentCheck = false;
                        m_Order.PaymentCard = false;
                        m_Order.Payment = false;
                    }
                }
            }
            // PrintPrice becomes true when either the client or the supplier asks for it; this
            // runs after every branch.
            m_Order.PrintPrice = m_Order.Client.PrintPrice || m_Order.Supplier.PrintPrice;
            // Assigning Order again passes the changed flags to the general editor control.
            m_EDT_OrderGeneral.Order = m_Order;
        }

        /// <summary>
        /// Applies a newly selected project to m_Order, and the order of steps matters. Parties
        /// from the supplier project are set first and may then be overwritten by the project's own
        /// supplier, client and haulier. Lines get the project product before prices are zeroed and
        /// products refreshed. CheckProjectLimit runs after that, and data from the project's last
        /// weighing is reused near the end.
        /// </summary>
        private void ProjectChanged()
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (EDLibrary.ReuseDataFromLastWeighingOfProject)
                {
                    // m_ProjectChanged counts project changes between reuses: ID 0 resets it and
                    // any other project increments it. The reuse step below acts only when it is
                    // exactly 1 and then resets it. From 0, choosing project 5 gives 1 and
                    // triggers reuse. If no earlier order is found it stays 1, and the next change
                    // makes it 2, which skips reuse.
                    if (m_Order.Project.ID == 0) m_ProjectChanged = 0;
                    else m_ProjectChanged++;
                }
            }

            // Only the pricing system re-derives the price structure; this test reads
            // BOLibrary.CurrentApplication while the others read EDLibrary.
            if (BOLibrary.CurrentApplication == TelreTiaApps.PricingSystem) RefreshPriceStucture();
            // With the supplier-ordered-quantity editor present, the project's parent becomes the
            // supplier project. Its supplier, haulier and client are copied onto the order, each
            // only when that party's editor exists.
            if (m_EDT_OrderProjectSupplierOrderedQuantity != null && !m_Order.Project.IsNew)
            {
                m_Order.SupplierProject = m_Order.Project.ParentProject;
                m_EDT_OrderProjectSupplierOrderedQuantity.Order = m_Order;
                if (m_EDT_OrderSupplier != null)
                {
                    m_Order.Supplier = m_Order.SupplierProject.Supplier;
                    m_EDT_OrderSupplier.Order = m_Order;
                }
                if (m_EDT_OrderHaulier != null)
                {
                    m_Order.Haulier = m_Order.SupplierProject.Haulier;
                    m_EDT_OrderHaulier.Order = m_Order;
                }
                if (m_EDT_OrderCustomer != null)
                {
                    m_Order.Client = m_Order.SupplierProject.Client;
                    m_EDT_OrderCustomer.Order = m_Order;
                }
            }

            // Makes sure the project's product appears on some order line, matched by product ID.
            if (!m_Order.Project.IsNew && !m_Order.Project.Product.IsNew)
            {
                bool prodExist = false;
                foreach (OrderLine line in m_Order.Lines)
                    if (line.Product.ID == m_Order.Project.Product.ID)
                        prodExist = true;

                if (!prodExist)
                {
                    // A reject product replaces the product of the last existing line instead of
                    // adding one, and with no lines nothing happens. Any other product gets a new
                    // line, and the product is put on the last line, which the code takes to be
                    // the one just added.
                    if (m_Order.Project.Product.Category == ProductCategory.Reject)
                    {
                        if (m_Order.Lines.Count > 0)
                            m_Order.Lines[m_Order.Lines.Count - 1].Product = m_Order.Project.Product;
                    }
                    else
                    {
                        m_EDT_OrderLinesList.AddNewOrderLine(false);
                        if (m_Order.Lines.Count > 0)
                            m_Order.Lines[m_Order.Lines.Count - 1].Product = m_Order.Project.Product;
                    }
                }

            }

            // The project's own supplier overrides the one set above, but only when it is saved
            // and its ClientType flags include Supplier. The client likewise needs the Customer
            // flag, while the haulier below only needs to be saved.
            if (m_EDT_OrderSupplier != null && !m_Order.Project.IsNew &&
                !m_Order.Project.Supplier.IsNew && (m_Order.Project.Supplier.ClientType & ClientType.Supplier) != 0)
            {
                m_Order.Supplier = m_Order.Project.Supplier;
                m_EDT_OrderSupplier.Order = m_Order;
            }
            if (m_EDT_OrderCustomer != null && !m_Order.Project.IsNew &&
                !m_Order.Project.Client.IsNew && (m_Order.Project.Client.ClientType & ClientType.Customer) != 0)
            {
                m_Order.Client = m_Order.Project.Client;
                m_EDT_OrderCustomer.Order = m_Order;
            }

            if (m_EDT_OrderHaulier != null && !m_Order.Project.IsNew && !m_Order.Project.Haulier.IsNew)
            {
                m_Order.Haulier = m_Order.Project.Haulier;
                m_EDT_OrderHaulier.Order = m_Order;
            }

            // Vehicles whose group is marked Transport get a zone and a ZoneKm text; other
            // vehicles have zone, ZoneKm and fixed price cleared.
            if (m_EDT_OrderTransportZone != null && m_Order.Vehicle.VehicleGroup.Transport)
            {
                // The empty branch leaves the zone alone: a modified order that already has a
                // saved zone or a ZoneKm, on a project without Km1, is not recalculated.
                if (m_Order.Status == OrderStatuses.Modified &&
                    ((m_Order.Zone != null && !m_Order.Zone.IsNew) || !string.IsNullOrEmpty(m_Order.ZoneKm)) &&
                    string.IsNullOrEmpty(m_Order.Project.Km1)) { }
                else
                {
                    // Set Transport Zone
                    if (!m_Order.Project.IsNew)
                    {
                        // An unsaved zone from GetTransportZone leaves Zone and ZoneKm as they
                        // were; otherwise the zone price is stored in ZoneKm as invariant-culture
                        // text.
                        TransportZone tz = m_Order.GetTransportZone();
                        if (!tz.IsNew)
                        {
                            m_Order.Zone = tz.IsNew ? null : tz;
                            m_Order.ZoneKm = m_Order.GetTransportZonePrice().ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }

                // A ZoneKm of "0" or empty falls back to the project's Km1 when that is non-empty
                // and not "0"; for example, ZoneKm "0" with Km1 "12" gives ZoneKm "12".
                if ((m_Order.ZoneKm == "0" || string.IsNullOrEmpty(m_Order.ZoneKm)) && m_Order.Project.Km1 != "0" && !string.IsNullOrEmpty(m_Order.Project.Km1))
                    m_Order.ZoneKm = m_Order.Project.Km1;

                // Set fixed price while changing Project
                m_Order.FixedPrice = m_Order.Project.FixedPrice;

                m_EDT_OrderTransportZone.Order = m_Order;
                // TabStop is on only when ZoneKm has text, so Tab skips an empty zone editor.
                m_EDT_OrderTransportZone.TabStop = !string.IsNullOrEmpty(m_Order.ZoneKm);
            }
            else if (m_EDT_OrderTransportZone != null && !m_Order.Vehicle.VehicleGroup.Transport)
            {
                // ZoneKm is emptied here, so TabStop below turns off.
                m_Order.Zone = null;
                m_Order.ZoneKm = string.Empty;
                m_Order.FixedPrice = false; // Reset fixed price while changing Project
                m_EDT_OrderTransportZone.Order = m_Order;
                m_EDT_OrderTransportZone.TabStop = !string.IsNullOrEmpty(m_Order.ZoneKm);
            }

            // Clear auto add by time lines
            if (m_EDT_OrderTransportZone != null && m_EDT_OrderLinesList != null) m_EDT_OrderLinesList.ClearAutoAddLinesControls();

            // Clear Scarp Lines if App= Scrap is installed
            if (m_Order.Zone.IsNew && m_EDT_OrderTransportZone != null && m_EDT_OrderLinesListScrap != null)
                m_EDT_OrderLinesListScrap.ClearAutoAddLinesControls();

            if (m_EDT_OrderLinesList != null)
            {
                foreach (OrderLine line in m_Order.Lines)
                {
                    // Lines without a manual unit price lose their price when the product is a
                    // reject or the app is the weighing system; manual prices are kept.
                    if (!line.Manual_UP)
                    {   
                            if (line.Product.Category == ProductCategory.Reject || EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                            {
                                    line.ProdUnitPrice = 0;
                            }
                    }
                }

                // RefreshProducts gets true when the project carries a saved product; otherwise it
                // is called with its default argument.
                if (m_Order.Project.Product != null && !m_Order.Project.Product.IsNew)
                    m_EDT_OrderLinesList.RefreshProducts(true);
                else m_EDT_OrderLinesList.RefreshProducts();

                // Refresh AutoAddByTime lines after time connection available
                m_EDT_OrderLinesList.RefreshAutoAddByScheduleOrderLines();
            }
            if (m_EDT_OrderLinesListScrap != null)
            {
                // With the scrap list present, every non-manual line price is zeroed whatever its
                // category, before the scrap list refreshes.
                foreach (OrderLine line in m_Order.Lines)
                {
                    if (!line.Manual_UP)
                    {
                        line.ProdUnitPrice = 0;
                    }
                }
                m_EDT_OrderLinesListScrap.RefreshProducts();
            }
            // The extended list refreshes products and then prices, with no zeroing step before.
            if (m_EDT_OrderLinesListEx != null)
            {
                m_EDT_OrderLinesListEx.RefreshProducts();
                m_EDT_OrderLinesListEx.RefreshPrice();
            }
            if (m_EDT_OrderCounty != null) m_EDT_OrderCounty.Order = m_Order;
            // The notes editors are rebound to the order only when notes are set to be cleared on
            // changes.
            if (EDLibrary.ClearNotesOnChanges)
            {
                if (m_EDT_OrderNotes != null) m_EDT_OrderNotes.Order = m_Order;
                if (m_EDT_OrderNotes2 != null) m_EDT_OrderNotes2.Order = m_Order;
            }
            // Non-empty project remarks replace the order notes outright; empty remarks leave them
            // as they are.
            if (EDLibrary.UseProjectRemarks && m_EDT_OrderNotes != null && !string.IsNullOrEmpty(m_Order.Project.Remarks))
            {
                m_Order.Notes = m_Order.Project.Remarks;
                m_EDT_OrderNotes.Order = m_Order;
            }

            // CheckProjectLimit runs once parties, zone and lines reflect the new project.
            CheckProjectLimit();

            // Reuse Data from last weighing
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (EDLibrary.ReuseDataFromLastWeighingOfProject)
                {
                    // The new Order serves only to call ReadLastHavingProject for this project and
                    // department; a null result leaves nothing to reuse.
                    Order o = new Order();
                    o = o.ReadLastHavingProject(m_Order.Project, m_Order.Department);

                    if (o != null && EDLibrary.ReuseDataFromLastWeighingOfProject)
                    {
                        // Reuse happens on the first change counted since the last reset, and then
                        // resets the counter so the next change starts from 0 again.
                        if (m_ProjectChanged == 1)
                        {
                            ReuseDataFromLastWeighingOfProject(o, null);
                            m_ProjectChanged = 0;

                            // Refresh AutoAddByTime lines after time connection available
                            if (m_EDT_OrderLinesList != null) m_EDT_OrderLinesList.RefreshAutoAddByScheduleOrderLines();
                        }
                    }
                }
            }

            // Scanned Documents
            if (m_EDT_OrderScannedDocuments != null) m_EDT_OrderScannedDocuments.ClearAndLoad("Project");
        }

       

        /// <summary>
        /// Keeps m_Order.PriceStructure in step with GetPriceStructure. A new order takes the
        /// candidate only while its own structure is empty, and the line lists refresh with false.
        /// A non-new order compares the two element by element. It adopts the candidate silently if
        /// it had no structure, otherwise asks the user, and then refreshes the lists with true.
        /// </summary>
        private void RefreshPriceStucture()
        {

            PricingMethod[] newStructure = GetPriceStructure(m_Order);

            // Orders still in the New status are never prompted.
            if (m_Order.Status == OrderStatuses.New)
            {
                if (m_Order.PriceStructure.Length == 0)
                {
                    m_Order.PriceStructure = newStructure;
                    if (m_EDT_OrderLinesList != null) m_EDT_OrderLinesList.RefreshPriceManager(newStructure, false);
                    if (m_EDT_OrderLinesListEx != null) m_EDT_OrderLinesListEx.RefreshPriceManager(newStructure, false);
                }
            }
            else
            {
                // The structures count as equal only when the lengths match and each position
                // holds the same method; the same two methods in swapped order differ at index 0
                // and count as changed.
                Boolean isEqual = true;

                // If the length of new and old are not same, then structure definitely changed.
                if (newStructure.Length != m_Order.PriceStructure.Length)
                    isEqual = false;
                else
                {
                    for (int i = 0; i < m_Order.PriceStructure.Length; i++)
                        if (m_Order.PriceStructure[i] != newStructure[i])
                            isEqual = false;
                }

                if (!isEqual)
                {
                    if (m_Order.PriceStructure.Length == 0)
                    {
                        m_Order.PriceStructure = newStructure;
                    }
                    else
                    {
                        // ShowPriceStructureDialog returns true for Use New; Keep Old, or closing
                        // the dialog, leaves the old structure.
                        if (ShowPriceStructureDialog(m_Order.PriceStructure, newStructure))
                        {
                            m_Order.PriceStructure = newStructure;
                        }
                    }
                    // The line lists are refreshed with the structure the order now holds: the new
                    // one, or the old one when the user chose to keep it.
                    if (m_EDT_OrderLinesList != null) m_EDT_OrderLinesList.RefreshPriceManager(m_Order.PriceStructure, true);
                    if (m_EDT_OrderLinesListEx != null) m_EDT_OrderLinesListEx.RefreshPriceManager(m_Order.PriceStructure, true);
                }
            }
        }

        /// <summary>
        /// Picks the candidate structure in order of precedence: the project's price list, then the
        /// client's, then the department's, taking the first non-empty one. The parameter hides the
        /// m_Order field. With none found, every PricingMethod value is returned.
        /// </summary>
        private PricingMethod[] GetPriceStructure(Order m_Order)
        {
            if (m_Order.Project != null && m_Order.Project.PriceList != null)
                if (m_Order.Project.PriceList.PriceStructure.Length > 0)
                    return m_Order.Project.PriceList.PriceStructure;

            if (m_Order.Client != null && m_Order.Client.PriceList != null)
                if (m_Order.Client.PriceList.PriceStructure.Length > 0)
                    return m_Order.Client.PriceList.PriceStructure;

            if (m_Order.Department != null && m_Order.Department.PriceList != null)
                if (m_Order.Department.PriceList.PriceStructure.Length > 0)
                    return m_Order.Department.PriceList.PriceStructure;

            // Enum.GetValues returns the values sorted by their underlying number, cast here to a
            // PricingMethod array.
            return (PricingMethod[])Enum.GetValues((typeof(PricingMethod)));
        }

        /// <summary>
        /// Shows a modal dialog with the old structure in the left column and the new one in the
        /// right, both numbered from 1, and returns true only when the user picks Use New.
        /// </summary>
        public bool ShowPriceStructureDialog(PricingMethod[] oldStructure, PricingMethod[] newStructure)
        {
            Form prompt = new Form()
            {
                Width = 600,
                Height = 400,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                Text = "Price Structure Changed",
                StartPosition = FormStartPosition.CenterScreen
            };

            // Each column starts at top 100 and moves down 35 per entry, so entries sit at 100,
            // 135, 170 and so on; iterator supplies the 1-based numbers.
            int iterator = 1;
            int top = 100;
            Label label = new Label()
            {
                Left = 50,
                Top = 25,
                Height = 25,
                Width = 500,
                Text = "Please view confirm the following changes",
                TextAlign = ContentAlignment.MiddleCenter,
            };
            prompt.Controls.Add(label);

            Label label2 = new Label()
            {
                Left = 50,
                Top = 75,
                Height = 25,
                Width = 200,
                Text = "Old Price Structure",
                TextAlign = ContentAlignment.MiddleCenter
            };
            prompt.Controls.Add(label2);

            Label label3 = new Label()
            {
                Left = 350,
                Top = 75,
                Height = 25,
                Width = 200,
                Text = "New Price Structure",
                TextAlign = ContentAlignment.MiddleCenter
            };
            prompt.Controls.Add(label3);

            foreach (PricingMethod pMethod in oldStructure)
            {
                Label lb1 = new Label()
                {
                    Left = 50,
                    Top = top,
                    Height = 25,
                    Width = 200,
                    Text = iterator.ToString() + ". " + pMethod.ToString(),
                    TextAlign = ContentAlignment.MiddleCenter
                };
                prompt.Controls.Add(lb1);
                iterator++;
                top += 35;
            }

            // The number and top position restart so the new column lines up row by row with the
            // old one.
            iterator = 1;
            top = 100;
            foreach (PricingMethod pMethod in newStructure)
            {
                Label lb1 = new Label()
                {
                    Left = 350,
                    Top = top,
                    Height = 25,
                    Width = 200,
                    Text = iterator.ToString() + ". " + pMethod.ToString(),
                    TextAlign = ContentAlignment.MiddleCenter
                };
                prompt.Controls.Add(lb1);
                iterator++;
                top += 35;
            }

            // Both buttons carry DialogResult.OK, so clicking either one first sets the form's
            // result to OK.
            Button yes = new Button()
            {
                Text = "Use New",
                Left = 350,
                Width = 75,
                Top = 300,
                DialogResult = DialogResult.OK
            };
            Button no = new Button()
            {
                Text = "Keep Old",
                Left = 450,
                Width = 75,
                Top = 300,
                DialogResult = DialogResult.OK
            };
            yes.Click += new EventHandler((sender, e) => { prompt.Close(); });
            // The Keep Old handler runs after the button has set OK and replaces it with Abort, so
            // ShowDialog returns Abort and the method returns false.
            no.Click += new EventHandler((sender, e) => { prompt.DialogResult = DialogResult.Abort; prompt.Close(); });
            prompt.Controls.Add(yes);
            prompt.Controls.Add(no);
            // Pressing Enter triggers Use New.
            prompt.AcceptButton = yes;

            // Only OK counts as accepting: Abort from Keep Old and Cancel from closing the window
            // both give false.
            return prompt.ShowDialog() == DialogResult.OK;
        }
    }
}
