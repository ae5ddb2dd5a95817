/*
 * Opens modal editor forms for creating or changing business objects, and an Editors value picks
 * the object type and its parent. AddNewObject builds a fresh object for the chosen editor and
 * seeds it from quick-add text or the calling selector's filter. It shows the form only under Full
 * permission and returns the result. EditObject either hands order-type objects to the shared
 * order-editing collections or opens the form on an existing object. Both methods write the static
 * dialog result that DialogResult exposes, so read it right after the call it concerns, since some
 * branches return without any form.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Editor contains functionality for adding and editing objects. It can be assigned to some custom button.
    /// </summary>
    public class Editor
    {
        /// <summary>
        /// DialogResult property of the form event args
        /// </summary>
        public static DialogResult DialogResult
        {
            // Holds whatever the last AddNewObject or EditObject call set; branches that skip the
            // form leave it unchanged.
            get { return m_DialogResult; }
        }

        /// <summary>
        /// Dialog Result of the form in order to return the valid argument
        /// </summary>
        private static DialogResult m_DialogResult = DialogResult.Cancel;

        /// <summary>
        /// Adds new object to the data store based on editors type and parent of the external object.
        /// </summary>
        /// <param name="editor">Editor type enumerator value</param>
        /// <param name="objectParent">Parent on external object</param>
        /// <returns>New edited object</returns>
        public static object AddNewObject(Editors editor, Form ownner, object objectParent)
        {
            // Passes null for both quick-add value and requesting control, so nothing is preset on
            // the new object.
            return AddNewObject(editor, ownner, objectParent, null, null);
        }

        /// <summary>
        /// When quickAdd is not null, it is converted to a string and preset as the name,
        /// registration number or remarks, depending on the editor. Only the client editors read
        /// requesterControl. objectParent is cast directly to the parent type each case expects, so
        /// a parent of another type throws InvalidCastException. A null parent passes through
        /// unless the case substitutes BOLibrary.CurrentCompany.
        /// </summary>
        public static object AddNewObject(Editors editor, Form ownner, object objectParent, object quickAdd, object requesterControl)
        {
            ObjectEditorForm m_ObjectEditorForm;
            object m_RetravalObject;

            switch (editor)
            {
                case Editors.Units:
                    m_ObjectEditorForm = new ObjectEditorForm(new Unit());
                    break;
                case Editors.Companies:
                    m_ObjectEditorForm = new ObjectEditorForm(new Company());
                    break;
                case Editors.Departments:
                    m_ObjectEditorForm = new ObjectEditorForm(new BusinessObjects.Department(), (Company)objectParent);
                    break;
                case Editors.PriceLists:
                    m_ObjectEditorForm = new ObjectEditorForm(new PriceList(), (Company)objectParent);
                    break;
                case Editors.PriceListDetailsView:
                    m_ObjectEditorForm = new ObjectEditorForm(new PriceListDetail(), (PriceList)objectParent);
                    break;
                case Editors.VehicleGroups:
                    // A null parent falls back to BOLibrary.CurrentCompany; several cases below
                    // repeat this pattern.
                    m_ObjectEditorForm = new ObjectEditorForm(new VehicleGroup(), objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.VehicleTypes:
                    m_ObjectEditorForm = new ObjectEditorForm(new VehicleType());
                    break;
                case Editors.Vehicles:
                    var vehicle = new Vehicle();
                    // The registration number is upper-cased, e.g. quick-add "ab12345" becomes
                    // "AB12345".
                    if (quickAdd != null) vehicle.RegNo = Convert.ToString(quickAdd).ToUpper();
                    try
                    {
                        // The vehicle is marked as a trailer only when the owner is an
                        // ObjectSelectorForm whose quick filter equals exactly "IsTrailer = 1".
                        // Any other owner type makes the cast throw, and the empty catch swallows
                        // it, leaving IsTrailer untouched.
                        if (ownner != null && ((ObjectSelectorForm)ownner).SelectorControl.QuickFilter == "IsTrailer = 1")
                            vehicle.IsTrailer = true;
                    }
                    catch 
                    {}

                    m_ObjectEditorForm = new ObjectEditorForm(vehicle, objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.VehicleWeights:
                    m_ObjectEditorForm = new ObjectEditorForm(new VehicleWeight(), (Vehicle)objectParent);
                    break;
                case Editors.CardsView:
                    var card = new Card();
                    if (quickAdd != null)
                    {
                        // Quick-add text for cards goes into Remarks rather than a name.
                        card.Remarks = quickAdd.ToString();
                    }
                    m_ObjectEditorForm = new ObjectEditorForm(card, objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.Products:
                    var product = new Product();
                    if (quickAdd != null) product.Name = Convert.ToString(quickAdd);
                    m_ObjectEditorForm = new ObjectEditorForm(product, objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.ProductTypes:
                    m_ObjectEditorForm = new ObjectEditorForm(new ProductType(), objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.ProductGroups:
                    m_ObjectEditorForm = new ObjectEditorForm(new ProductGroup(), objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.Clients:
                case Editors.CTC_Applications:
                    var client = new Client();
                    try
                    {
                        // The owner's SelectionCriteria is read first, then replaced by the
                        // QuickSelectorControl's Criteria if requesterControl is one. Each failed
                        // cast is ignored, so the criteria stay at the last value read
                        // successfully.
                        string criteria= string.Empty;
                        try { criteria = ((ObjectSelectorForm)ownner).SelectorControl.SelectionCriteria; }
                        catch { }
                        try { criteria = ((QuickSelectorControl)requesterControl).Criteria; }
                        catch { }

                        // Contractor is tested first, so criteria containing both status lists
                        // yield Contractor. If neither matches, ClientType keeps its default. A
                        // null criteria makes Contains throw, and the outer catch absorbs that
                        // with the same result.
                        if (criteria.Contains("Status IN (2, 3, 6, 7)")) client.ClientType = ClientType.Contractor;
                        else if(criteria.Contains("Status IN (4, 5, 6, 7)")) client.ClientType = ClientType.ContractorEmployee;
                    }
                    catch 
                    {}

                    if (quickAdd != null) client.Name = Convert.ToString(quickAdd);
                    m_ObjectEditorForm = new ObjectEditorForm(client, objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.ClientGroups:
                    m_ObjectEditorForm = new ObjectEditorForm(new ClientGroup(), objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.CreditLimits:
                    m_ObjectEditorForm = new ObjectEditorForm(new CreditLimit(), objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.ProductLimits:
                    m_ObjectEditorForm = new ObjectEditorForm(new ProductLimit(), objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.ClientContacts:
                    m_ObjectEditorForm = new ObjectEditorForm(new ClientContact(), (Client)objectParent);
                    break;
                case Editors.ClientContactsCreditCards:
                    m_ObjectEditorForm = new ObjectEditorForm(new ClientContactCreditCard(), (ClientContact)objectParent);
                    break;
                case Editors.Projects:
                    var project = new Project();
                    if (quickAdd != null) project.Name = Convert.ToString(quickAdd);
                    // The parent's type picks the constructor: Client, then Project, otherwise a
                    // Company cast that also lets null through.
                    if (objectParent is Client) m_ObjectEditorForm = new ObjectEditorForm(project, (Client)objectParent);
                    else if (objectParent is Project) m_ObjectEditorForm = new ObjectEditorForm(project, (Project)objectParent);
                    else m_ObjectEditorForm = new ObjectEditorForm(project, (Company)objectParent);
                    break;
                case Editors.PostRegions:
                    m_ObjectEditorForm = new ObjectEditorForm(new PostRegion(), null);
                    break;
                case Editors.PostCodes:
                    m_ObjectEditorForm = new ObjectEditorForm(new PostCode(), (PostRegion)objectParent);
                    break;
                case Editors.TransportZones:
                    m_ObjectEditorForm = new ObjectEditorForm(new TransportZone(), (Company)objectParent);
                    break;
                case Editors.Modules:
                    m_ObjectEditorForm = new ObjectEditorForm(new Module(), null);
                    break;
                case Editors.Profiles:
                    m_ObjectEditorForm = new ObjectEditorForm(new Profile());
                    break;
                case Editors.Users:
                    m_ObjectEditorForm = new ObjectEditorForm(new User(), (Company)objectParent);
                    break;
                case Editors.OrdersView:
                    // Orders open in the shared order editor instead of a dialog; returning here
                    // leaves m_DialogResult as it was.
                    EDLibrary.EditedOrdersCollections.AddNewOrder();
                    return null;
                case Editors.ProductSuppliersView:
                    if (objectParent is Product) m_ObjectEditorForm = new ObjectEditorForm(new ProductSupplier(), (Product)objectParent);
                    else if (objectParent is Client) m_ObjectEditorForm = new ObjectEditorForm(new ProductSupplier(), (Client)objectParent);
                    else throw new Exception("Invalid editor parent!");
                    break;
                case Editors.PickerOrderLinesView:
                case Editors.PickerGrouppedOrdersView:
                    // Picker order lines are added through the shared line collection, with no
                    // form and no returned object.
                    EDLibrary.PickerEditedOrderLinesCollection.AddNewOrderLine();
                    return null;
                case Editors.PickerPriceListView:
                    m_ObjectEditorForm = new ObjectEditorForm(new PriceList(), (Product)objectParent);
                    break;
                case Editors.Payments:
                case Editors.PaymentsView:
                    if (objectParent is Client) m_ObjectEditorForm = new ObjectEditorForm(new Payment(), (Client)objectParent);
                    else m_ObjectEditorForm = new ObjectEditorForm(new Payment(), null);
                    break;
                case Editors.StoragesView:
                    m_ObjectEditorForm = new ObjectEditorForm(new Storage());
                    break;
                case Editors.StoragesInv:
                    m_ObjectEditorForm = new ObjectEditorForm(new Storage(), (Storage)objectParent);
                    break;
                case Editors.ExternalOrders:
                    // The weighing system always gets the form. Elsewhere the form opens only when
                    // no remote order source is set or the source uses internal orders; otherwise
                    // the method returns null without showing anything.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        m_ObjectEditorForm = new ObjectEditorForm(new ExternalOrder());
                    }
                    else if (EDLibrary.CurrentRemoteOrder == null || 
                        EDLibrary.CurrentRemoteOrder.UseInternalOrders)
                    {
                        m_ObjectEditorForm = new ObjectEditorForm(new BusinessObjects.ExternalOrder());
                    }
                    else return null;
                    break;
                case Editors.TransportRoutes:
                    var route = new TransportRoute();
                    if (quickAdd != null) route.Name = Convert.ToString(quickAdd);
                    m_ObjectEditorForm = new ObjectEditorForm(route, objectParent == null ? BOLibrary.CurrentCompany : (Company)objectParent);
                    break;
                case Editors.TransportRouteDetailsView:
                    m_ObjectEditorForm = new ObjectEditorForm(new TransportRouteDetail(), (BusinessObjects.TransportRoute)objectParent);
                    break;
                case Editors.ProjectTypes:
                    m_ObjectEditorForm = new ObjectEditorForm(new ProjectType());
                    break;
                case Editors.CustomFields:
                    m_ObjectEditorForm = new ObjectEditorForm(new CustomField());
                    break;
                case Editors.Invoices:
                    m_ObjectEditorForm = new ObjectEditorForm(new BusinessObjects.Invoices());
                    break;
                case Editors.Inventory:
                    m_ObjectEditorForm = new ObjectEditorForm(new Inventory());
                    break;
                case Editors.CashDrawer:
                    m_ObjectEditorForm = new ObjectEditorForm(new CashDrawer());
                    break;
                case Editors.VINData:
                    m_ObjectEditorForm = new ObjectEditorForm(new VINData());
                    break;
                case Editors.BatchPayment:
                    // The parent is passed as object without a cast.
                    m_ObjectEditorForm = new ObjectEditorForm(new BatchPayment(), objectParent);
                    break;
                default:
                    // Any Editors value without a case above ends here, so each new editor type
                    // needs its own case.
                    throw new Exception("Invalid editor!");
            }

            // Setup shared by every case that reached this point with a form.
            m_ObjectEditorForm.ObjectType = editor;
            m_ObjectEditorForm.Owner = ownner;

            m_RetravalObject = null;
            
            // Without Full permission no dialog is shown, and m_DialogResult keeps its previous value.
            if (EDLibrary.GetPermission(editor) == Permissions.Full)
                m_DialogResult = m_ObjectEditorForm.ShowDialog();
            else
                MessageBox.Show("User does not have permission to add new " + editor.ToString() + ".");

            // On OK the edited object is returned as is. On any other result it is returned only
            // if IsNew is false, so a cancelled new object gives null. EditedObject must be a
            // PersistentObject for this cast to succeed.
            if (m_DialogResult == DialogResult.OK) m_RetravalObject = m_ObjectEditorForm.EditedObject;
            else m_RetravalObject = ((PersistentObject)m_ObjectEditorForm.EditedObject).IsNew ? null : m_ObjectEditorForm.EditedObject;
            // Close runs after EditedObject has already been captured for the return value.
            m_ObjectEditorForm.Close();
            return m_RetravalObject;
        }

        /// <summary>
        /// Edits selected object in data store
        /// </summary>
        /// <param name="editor">Editor type enumerator value</param>
        /// <param name="editedObject">Current object in edit process</param>
        /// <returns>Edited object</returns>
        public static object EditObject(Editors editor, object editedObject, Form ownner)
        {
            object retrievingObject = null;

            // Only the Picker application skips the read-only check; elsewhere a ReadOnly
            // permission returns null before anything opens.
            if (EDLibrary.CurrentApplication != TelreTiaApplications.Picker)
                if (EDLibrary.GetPermission(editor) == Permissions.ReadOnly) return null;

            if (editor == Editors.OrdersView | editor == Editors.OrdersLabDryView | editor == Editors.OrdersLabWetView)
            {
                // The three order views share this path: the object is cast to Order, passed to
                // the shared collection and returned unchanged. No dialog is shown and
                // DialogResult does not change.
                EDLibrary.EditedOrdersCollections.EditOrder((Order)editedObject);
                retrievingObject = editedObject;
            }
            else if (editor == Editors.PickerOrderLinesView || editor == Editors.PickerGrouppedOrdersView)
            {
                // Mirrors the order case, but casts to OrderLine and uses the picker line
                // collection.
                EDLibrary.PickerEditedOrderLinesCollection.EditOrderLine((OrderLine)editedObject);
                retrievingObject = editedObject;
            }
            else if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem
                && editor == Editors.ExternalOrders 
                && EDLibrary.CurrentRemoteOrder != null 
                && !EDLibrary.CurrentRemoteOrder.UseInternalOrders)
            {
                // Remote external orders are not edited in place. Outside the weighing system,
                // with a remote source that does not use internal orders, the line is re-read from
                // the source and opened as a new order in the shared collection.
                var currentRemoteOrder = editedObject as ExternalOrder;
                // Only lines whose Processed state is None or Ordered continue; any other state
                // returns null.
                if (currentRemoteOrder.Processed != ProcessStates.None
                    && currentRemoteOrder.Processed != ProcessStates.Ordered) return null;

                // The group order number, order number and line number together select the line to
                // read from the remote source.
                var edittedOrder = EDLibrary.CurrentRemoteOrder.ReadRemoteOrder(currentRemoteOrder.GroupOrderNo, currentRemoteOrder.OrderNo, currentRemoteOrder.LineNo);

                // An invalid delivery date returns null before any order editor is added.
                if (!EDLibrary.IsValidDeliveryDate(edittedOrder)) return null;

                EDLibrary.EditedOrdersCollections.AddNewOrder(edittedOrder);
                // Called after AddNewOrder so that it acts on whichever editor is active once the
                // order has been added.
                EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.SetTareWeight();

                // The ExternalOrder passed in is returned, not the re-read order.
                retrievingObject = editedObject;
            }
            else
            {
                // General path: the editor value is passed both to the constructor and to
                // ObjectType.
                var m_ObjectEditorForm = new ObjectEditorForm(editedObject, editor);

                m_ObjectEditorForm.ObjectType = editor;
                m_ObjectEditorForm.Owner = ownner;

                m_DialogResult = m_ObjectEditorForm.ShowDialog();

                m_ObjectEditorForm.Close();
                // EditedObject is read after Close but before Dispose. It is returned whatever the
                // dialog result was, so callers check Editor.DialogResult to tell OK from Cancel.
                retrievingObject = m_ObjectEditorForm.EditedObject;
                m_ObjectEditorForm.Dispose();

                // Processes pending window messages before control returns to the caller.
                Application.DoEvents();
            }

            return retrievingObject;
        }
    }
}
