/*
 * Identifies selector columns by integers written out from 0 to 43, in declaration order with no
 * gaps or repeats. Because every value is explicit, reordering the lines does not change any
 * number, but a new member needs a value that is not already taken.
 */
namespace TelreTia.Common.Editors
{
    public enum SelectorColumnTypes
    {
        colDepRunningNo = 0,
        colVehicleRefNo = 1,
        colVehicleRegNo = 2,
        colClientRefNo = 3,
        colClientName = 4,
        colSupplierRefNo = 5,
        colSupplierName = 6,
        colHaulierRefNo = 7,
        colHaulierName = 8,
        colProductRefNo = 9,
        colProductName = 10,
        colS1DateTime = 11,
        colS2DateTime = 12,
        colStatus = 13,
        colDFD = 14,
        colLinkedOrderID = 15,
        colTrailerID = 16,
        colProjectRefNo = 17,
        colProjectName = 18,
        colDepartmentNo = 19,
        colDriverName = 20,
        colDeliveryDate = 21,
        colProjectType = 22,
        colCheckIssuedDate = 23,
        colCheckNumber = 24,
        colNotes = 25,
        /// <summary>
        /// The five custom columns take the consecutive values 26 to 30.
        /// </summary>
        colCustom1 = 26,
        colCustom2 = 27,
        colCustom3 = 28,
        colCustom4 = 29,
        colCustom5 = 30,
        colContainerType = 31,
        colMinimumCharge = 32,
        colProductRemarks = 33,
        colStorageName = 34,
        colVinNumber = 35,
        colDriversLicense = 36,
        colDeclarationNumber = 37,
        /// <summary>
        /// The two scale weights and the net weight take the consecutive values 38, 39 and 40.
        /// </summary>
        colS1Weight = 38,
        colS2Weight = 39,
        colNetWeight = 40,
        colM3Stk = 41,
        /// <summary>
        /// Date when the Order has been exported
        /// </summary>
        colExportedDate = 42,
        /// <summary>
        /// This is the highest value, so the next free number is 44.
        /// </summary>
        colProjectCode = 43
    }
}
