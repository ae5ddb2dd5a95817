/*
 * Declares the order editor's state: the edited order, a pending weight input box, a project-limit
 * switch and counter, and one reference for each order part editor. Every field starts as null,
 * false or zero, so code that reads a part editor field must allow for null.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class OrderEditorControlEx
    {
        // The edited order, the weight box waiting for a scale reading, and the order's part
        // editors (one field per part; a part not in the layout stays null).
        public new event MessageEventHandler ShowMessage;

        private Order m_Order = null;
        private InputTextBox m_WeightRequestControl = null;
        /// <summary>
        /// Defaults to false, so the project limit check is not skipped unless some code sets this
        /// field.
        /// </summary>
        private bool m_DoNotCheckProjectLimit = false;
        /// <summary>
        /// An int rather than a flag, starting at 0, so it can hold a count and not only on or off.
        /// </summary>
        private int m_ProjectChanged = 0;

        private OrderCounty m_EDT_OrderCounty = null;
        private OrderCustomFields m_EDT_OrderCustomFields = null;
        private OrderCustomer m_EDT_OrderCustomer = null;
        private OrderDriversLicenseView m_EDT_OrderDriversLicenseView = null;
        private OrderExternalOrder m_EDT_OrderExternalOrder = null;
        private OrderGeneral m_EDT_OrderGeneral = null;
        private OrderHaulier m_EDT_OrderHaulier = null;
        private OrderHazardousWaste m_EDT_OrderHazardousWaste = null;
        /// <summary>
        /// There are four distinct order-line editor types, each with its own field. Code that
        /// handles order lines has to check every one of them, since any of them may be the one in
        /// the layout.
        /// </summary>
        private OrderLinesList m_EDT_OrderLinesList = null;
        private OrderLinesListEx m_EDT_OrderLinesListEx = null;
        private OrderLinesListEx2 m_EDT_OrderLinesListEx2 = null;
        private OrderLinesListScrap m_EDT_OrderLinesListScrap = null;
        private OrderLocationFrom m_EDT_OrderLocationFrom = null;
        private OrderLocationTo m_EDT_OrderLocationTo = null;
        private OrderNotes m_EDT_OrderNotes = null;
        private OrderNotes2 m_EDT_OrderNotes2 = null;
        private OrderProductLimit m_EDT_OrderProductLimit = null;
        private OrderProject m_EDT_OrderProject = null;
        private OrderProjectOrderedQuantity m_EDT_OrderProjectOrderedQuantity = null;
        private OrderProjectSupplier m_EDT_OrderProjectSupplier = null;
        private OrderProjectSupplierOrderedQuantity m_EDT_OrderProjectSupplierOrderedQuantity = null;
        private OrderScanCTC m_EDT_OrderScanCTC = null;
        private OrderScanProfessionalLicense m_EDT_OrderScanProfessionalLicense = null;
        private OrderScannedDocuments m_EDT_OrderScannedDocuments = null;
        private OrderSimpleProject m_EDT_OrderSimpleProject = null;
        private OrderSupplier m_EDT_OrderSupplier = null;
        private OrderSynevel m_EDT_OrderSynevel = null;
        private OrderTransportZone m_EDT_OrderTransportZone = null;
        private OrderVehicle m_EDT_OrderVehicle = null;
    }
}
