/*
 * Identifies the order editor's controls by integer, with None at -1 as the value for no control
 * and General at 0. Every later member is one more than the one before it, so Vehicle is 1 and
 * Lines is 9.
 */
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.Editors 
{		
	#region ControlActivation Enums	

	public enum OrderEditorControls : int
	{
		None = -1,
		General = 0,
		Vehicle,
		Customer,
		Project,				
		CustomerInvoiced,
		Haulier,				
		Notes,
		DeliveryNotes,
		County,
		Lines,
		TransportZone,		
		Supplier,
		ProjectOrderedQuantity,
		Notes2,
		ProjectSupplier,
		ProjectSupplierOrderedQuantity,
		Line,
		LocationFrom,
		LocationTo,
		ExternalOrder,
		LineContainers,
		TransportRoute,
		PaymentCard,
		OrderInvoiceShippingNote,
		SignaturePad,
		Scan,
		MediaPreview,
		CameraView,
		FingerprintView,
		FingerprintView2,
        OrderTrailer,
        ScrapLines,	
        CustomFields,
        Storage,
        DriversLicenseView,
        ProductLimit,
        SimpleProject,
		Peldaria,
		HazardousWaste,
		Synevel,
		ScanCTC,
		ScanProfessionalLicense,
		/// <summary>
		/// Takes the value 42, and a member inserted anywhere above it shifts this value and every
		/// one after the insertion point up by one.
		/// </summary>
		ScannedDocuments,
	}
	#endregion
}
