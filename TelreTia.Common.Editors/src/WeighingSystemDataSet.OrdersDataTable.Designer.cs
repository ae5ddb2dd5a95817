namespace TelreTia.Common.Editors {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("WeighingSystemDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class WeighingSystemDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OrdersDataTable : global::System.Data.TypedTableBase<OrdersRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnRecordVersion = new global::System.Data.DataColumn("RecordVersion", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecordVersion);
                this.columnRecordCreated = new global::System.Data.DataColumn("RecordCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecordCreated);
                this.columnRecordEdited = new global::System.Data.DataColumn("RecordEdited", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecordEdited);
                this.columnRecordDeleted = new global::System.Data.DataColumn("RecordDeleted", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecordDeleted);
                this.columnDFD = new global::System.Data.DataColumn("DFD", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDFD);
                this.columnDepartmentID = new global::System.Data.DataColumn("DepartmentID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentID);
                this.columnDepRunningNo = new global::System.Data.DataColumn("DepRunningNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepRunningNo);
                this.columnInvoiceNo = new global::System.Data.DataColumn("InvoiceNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvoiceNo);
                this.columnShippingNotesNo = new global::System.Data.DataColumn("ShippingNotesNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShippingNotesNo);
                this.columnVehicleID = new global::System.Data.DataColumn("VehicleID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVehicleID);
                this.columnVehicleRefNo = new global::System.Data.DataColumn("VehicleRefNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVehicleRefNo);
                this.columnVehicleRegNo = new global::System.Data.DataColumn("VehicleRegNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVehicleRegNo);
                this.columnVehicleWeightID = new global::System.Data.DataColumn("VehicleWeightID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVehicleWeightID);
                this.columnClientID = new global::System.Data.DataColumn("ClientID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientID);
                this.columnClientRefNo = new global::System.Data.DataColumn("ClientRefNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientRefNo);
                this.columnClientName = new global::System.Data.DataColumn("ClientName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientName);
                this.columnClientAddress1 = new global::System.Data.DataColumn("ClientAddress1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientAddress1);
                this.columnClientAddress2 = new global::System.Data.DataColumn("ClientAddress2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientAddress2);
                this.columnClientGroupID = new global::System.Data.DataColumn("ClientGroupID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientGroupID);
                this.columnProjectID = new global::System.Data.DataColumn("ProjectID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectID);
                this.columnProjectRefNo = new global::System.Data.DataColumn("ProjectRefNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectRefNo);
                this.columnProjectName = new global::System.Data.DataColumn("ProjectName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectName);
                this.columnOrderTxt = new global::System.Data.DataColumn("OrderTxt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrderTxt);
                this.columnStatus = new global::System.Data.DataColumn("Status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatus);
                this.columnZoneID = new global::System.Data.DataColumn("ZoneID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZoneID);
                this.columnZoneKm = new global::System.Data.DataColumn("ZoneKm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZoneKm);
                this.columnS1_DateTime = new global::System.Data.DataColumn("S1_DateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnS1_DateTime);
                this.columnS2_DateTime = new global::System.Data.DataColumn("S2_DateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnS2_DateTime);
                this.columnPayment = new global::System.Data.DataColumn("Payment", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayment);
                this.columnPaymentCard = new global::System.Data.DataColumn("PaymentCard", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPaymentCard);
                this.columnPaymentCheck = new global::System.Data.DataColumn("PaymentCheck", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPaymentCheck);
                this.columnPrintPrice = new global::System.Data.DataColumn("PrintPrice", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrintPrice);
                this.columnPrintMedia = new global::System.Data.DataColumn("PrintMedia", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrintMedia);
                this.columnExportedID = new global::System.Data.DataColumn("ExportedID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExportedID);
                this.columnExternalOrderID = new global::System.Data.DataColumn("ExternalOrderID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalOrderID);
                this.columnExternalOrderDetailID = new global::System.Data.DataColumn("ExternalOrderDetailID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalOrderDetailID);
                this.columnCreditFromID = new global::System.Data.DataColumn("CreditFromID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreditFromID);
                this.columnCreditReason = new global::System.Data.DataColumn("CreditReason", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreditReason);
                this.columnCreditApproval = new global::System.Data.DataColumn("CreditApproval", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreditApproval);
                this.columnReferenceNo = new global::System.Data.DataColumn("ReferenceNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReferenceNo);
                this.columnIncludeTransport = new global::System.Data.DataColumn("IncludeTransport", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIncludeTransport);
                this.columnDeliveryDate = new global::System.Data.DataColumn("DeliveryDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryDate);
                this.columnUserID = new global::System.Data.DataColumn("UserID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserID);
                this.columnNotes = new global::System.Data.DataColumn("Notes", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNotes);
                this.columnNotes2 = new global::System.Data.DataColumn("Notes2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNotes2);
                this.columnCardRefNo = new global::System.Data.DataColumn("CardRefNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCardRefNo);
                this.columnCountyNo = new global::System.Data.DataColumn("CountyNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCountyNo);
                this.columnHaulierID = new global::System.Data.DataColumn("HaulierID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHaulierID);
                this.columnLinkedOrderID = new global::System.Data.DataColumn("LinkedOrderID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinkedOrderID);
                this.columnTrailerID = new global::System.Data.DataColumn("TrailerID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrailerID);
                this.columnCountyManualInput = new global::System.Data.DataColumn("CountyManualInput", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCountyManualInput);
                this.columnPostCode = new global::System.Data.DataColumn("PostCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPostCode);
                this.columnSupplierLocationID = new global::System.Data.DataColumn("SupplierLocationID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierLocationID);
                this.columnSupplierID = new global::System.Data.DataColumn("SupplierID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierID);
                this.columnSupplierRefNo = new global::System.Data.DataColumn("SupplierRefNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierRefNo);
                this.columnSupplierName = new global::System.Data.DataColumn("SupplierName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierName);
                this.columnSupplierAddress1 = new global::System.Data.DataColumn("SupplierAddress1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierAddress1);
                this.columnSupplierAddress2 = new global::System.Data.DataColumn("SupplierAddress2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierAddress2);
                this.columnSupplierProjectID = new global::System.Data.DataColumn("SupplierProjectID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierProjectID);
                this.columnAllFieldsRequired = new global::System.Data.DataColumn("AllFieldsRequired", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllFieldsRequired);
                this.columnVehicleDriver = new global::System.Data.DataColumn("VehicleDriver", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVehicleDriver);
                this.columnCustomerLocationID = new global::System.Data.DataColumn("CustomerLocationID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomerLocationID);
                this.columnOrderedQuantity = new global::System.Data.DataColumn("OrderedQuantity", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrderedQuantity);
                this.columnOrderedQuantity2 = new global::System.Data.DataColumn("OrderedQuantity2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrderedQuantity2);
                this.columnStorageID = new global::System.Data.DataColumn("StorageID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStorageID);
                this.columnTransportRouteID = new global::System.Data.DataColumn("TransportRouteID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransportRouteID);
                this.columnTransportRouteTxt = new global::System.Data.DataColumn("TransportRouteTxt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransportRouteTxt);
                this.columnProjectTypeID = new global::System.Data.DataColumn("ProjectTypeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectTypeID);
                this.columnSignature = new global::System.Data.DataColumn("Signature", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignature);
                this.columnFaceImage = new global::System.Data.DataColumn("FaceImage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFaceImage);
                this.columnFingerprint = new global::System.Data.DataColumn("Fingerprint", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFingerprint);
                this.columnFingerprint_2 = new global::System.Data.DataColumn("Fingerprint_2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFingerprint_2);
                this.columnCardTransactionDetails = new global::System.Data.DataColumn("CardTransactionDetails", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCardTransactionDetails);
                this.columnCheckNumber = new global::System.Data.DataColumn("CheckNumber", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckNumber);
                this.columnCheckMadeTo = new global::System.Data.DataColumn("CheckMadeTo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckMadeTo);
                this.columnCashMachineUsed = new global::System.Data.DataColumn("CashMachineUsed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCashMachineUsed);
                this.columnAmountDispensed = new global::System.Data.DataColumn("AmountDispensed", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAmountDispensed);
                this.columnTarePainted = new global::System.Data.DataColumn("TarePainted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTarePainted);
                this.columnTareClean = new global::System.Data.DataColumn("TareClean", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTareClean);
                this.columnTareClean_DateTime = new global::System.Data.DataColumn("TareClean_DateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTareClean_DateTime);
                this.columnTareCleanUserID = new global::System.Data.DataColumn("TareCleanUserID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTareCleanUserID);
                this.columnGrossSupplier = new global::System.Data.DataColumn("GrossSupplier", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossSupplier);
                this.columnGrossSupplier_DateTime = new global::System.Data.DataColumn("GrossSupplier_DateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossSupplier_DateTime);
                this.columnGrossSupplierUserID = new global::System.Data.DataColumn("GrossSupplierUserID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossSupplierUserID);
                this.columnHostName = new global::System.Data.DataColumn("HostName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHostName);
                this.columnTrailerTag = new global::System.Data.DataColumn("TrailerTag", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrailerTag);
                this.columnTrailerMake = new global::System.Data.DataColumn("TrailerMake", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrailerMake);
                this.columnTrailerModel = new global::System.Data.DataColumn("TrailerModel", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrailerModel);
                this.columnFaceImagePath = new global::System.Data.DataColumn("FaceImagePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFaceImagePath);
                this.columnSignaturePath = new global::System.Data.DataColumn("SignaturePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignaturePath);
                this.columnFingerPrintPath = new global::System.Data.DataColumn("FingerPrintPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFingerPrintPath);
                this.columnFingerPrint2Path = new global::System.Data.DataColumn("FingerPrint2Path", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFingerPrint2Path);
                this.columnLawExportedID = new global::System.Data.DataColumn("LawExportedID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLawExportedID);
                this.columnTempExportedID = new global::System.Data.DataColumn("TempExportedID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTempExportedID);
                this.columnAmountPaidCheck = new global::System.Data.DataColumn("AmountPaidCheck", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAmountPaidCheck);
                this.columnAmountPaidCash = new global::System.Data.DataColumn("AmountPaidCash", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAmountPaidCash);
                this.columnCheckIssuedDate = new global::System.Data.DataColumn("CheckIssuedDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckIssuedDate);
                this.columnIssueCheckOnDate = new global::System.Data.DataColumn("IssueCheckOnDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIssueCheckOnDate);
                this.columnFinished_DateTime = new global::System.Data.DataColumn("Finished_DateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinished_DateTime);
                this.columnFinishedById = new global::System.Data.DataColumn("FinishedById", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinishedById);
                this.columnUnFinished_DateTime = new global::System.Data.DataColumn("UnFinished_DateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnFinished_DateTime);
                this.columnUnFinishedById = new global::System.Data.DataColumn("UnFinishedById", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnFinishedById);
                this.columnCurrentlyOpenedById = new global::System.Data.DataColumn("CurrentlyOpenedById", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentlyOpenedById);
                this.columnInvoiceNumber = new global::System.Data.DataColumn("InvoiceNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvoiceNumber);
                this.columnCustom1 = new global::System.Data.DataColumn("Custom1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom1);
                this.columnCustom2 = new global::System.Data.DataColumn("Custom2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom2);
                this.columnCustom3 = new global::System.Data.DataColumn("Custom3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom3);
                this.columnCustom4 = new global::System.Data.DataColumn("Custom4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom4);
                this.columnCustom5 = new global::System.Data.DataColumn("Custom5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom5);
                this.columnDirection = new global::System.Data.DataColumn("Direction", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDirection);
                this.columnCashDrawerID = new global::System.Data.DataColumn("CashDrawerID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCashDrawerID);
                this.columnOnHoldDate = new global::System.Data.DataColumn("OnHoldDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOnHoldDate);
                this.columnAmountPaidCard = new global::System.Data.DataColumn("AmountPaidCard", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAmountPaidCard);
                this.columnProductLimitID = new global::System.Data.DataColumn("ProductLimitID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProductLimitID);
                this.columnAmountTendered = new global::System.Data.DataColumn("AmountTendered", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAmountTendered);
                this.columnHaulerName = new global::System.Data.DataColumn("HaulerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHaulerName);
                this.columnHaulerAddress1 = new global::System.Data.DataColumn("HaulerAddress1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHaulerAddress1);
                this.columnHaulerAddress2 = new global::System.Data.DataColumn("HaulerAddress2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHaulerAddress2);
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnBypassCashDrawerUpdate = new global::System.Data.DataColumn("BypassCashDrawerUpdate", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBypassCashDrawerUpdate);
                this.columnDeclarationHW = new global::System.Data.DataColumn("DeclarationHW", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeclarationHW);
                this.columnSupplierDriversLicenseID = new global::System.Data.DataColumn("SupplierDriversLicenseID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierDriversLicenseID);
                this.columnOrderBarcode = new global::System.Data.DataColumn("OrderBarcode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrderBarcode);
                this.columnMinimumCharge = new global::System.Data.DataColumn("MinimumCharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumCharge);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AutoIncrement = true;
                this.columnID.AutoIncrementSeed = -1;
                this.columnID.AutoIncrementStep = -1;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
                this.columnRecordVersion.ReadOnly = true;
                this.columnRecordCreated.AllowDBNull = false;
                this.columnRecordEdited.AllowDBNull = false;
                this.columnRecordDeleted.AllowDBNull = false;
                this.columnDFD.AllowDBNull = false;
                this.columnDepartmentID.AllowDBNull = false;
                this.columnVehicleRegNo.MaxLength = 30;
                this.columnClientName.MaxLength = 50;
                this.columnClientAddress1.MaxLength = 255;
                this.columnClientAddress2.MaxLength = 255;
                this.columnProjectName.MaxLength = 50;
                this.columnOrderTxt.MaxLength = 100;
                this.columnStatus.AllowDBNull = false;
                this.columnZoneKm.MaxLength = 30;
                this.columnS1_DateTime.AllowDBNull = false;
                this.columnPayment.AllowDBNull = false;
                this.columnPaymentCard.AllowDBNull = false;
                this.columnPaymentCheck.AllowDBNull = false;
                this.columnPrintPrice.AllowDBNull = false;
                this.columnPrintMedia.AllowDBNull = false;
                this.columnCreditReason.MaxLength = 30;
                this.columnCreditApproval.MaxLength = 30;
                this.columnReferenceNo.MaxLength = 30;
                this.columnIncludeTransport.AllowDBNull = false;
                this.columnNotes.MaxLength = 255;
                this.columnNotes2.MaxLength = 255;
                this.columnCountyNo.MaxLength = 10;
                this.columnPostCode.MaxLength = 10;
                this.columnSupplierName.MaxLength = 100;
                this.columnSupplierAddress1.MaxLength = 255;
                this.columnSupplierAddress2.MaxLength = 255;
                this.columnAllFieldsRequired.AllowDBNull = false;
                this.columnVehicleDriver.MaxLength = 50;
                this.columnTransportRouteTxt.MaxLength = 512;
                this.columnSignature.MaxLength = 1073741823;
                this.columnFaceImage.MaxLength = 1073741823;
                this.columnFingerprint.MaxLength = 1073741823;
                this.columnFingerprint_2.MaxLength = 1073741823;
                this.columnCardTransactionDetails.MaxLength = 1073741823;
                this.columnCheckMadeTo.MaxLength = 150;
                this.columnCashMachineUsed.AllowDBNull = false;
                this.columnHostName.AllowDBNull = false;
                this.columnHostName.MaxLength = 30;
                this.columnTrailerTag.MaxLength = 50;
                this.columnTrailerMake.MaxLength = 150;
                this.columnTrailerModel.MaxLength = 150;
                this.columnFaceImagePath.MaxLength = 100;
                this.columnSignaturePath.MaxLength = 100;
                this.columnFingerPrintPath.MaxLength = 100;
                this.columnFingerPrint2Path.MaxLength = 100;
                this.columnInvoiceNumber.MaxLength = 255;
                this.columnCustom1.MaxLength = 255;
                this.columnCustom2.MaxLength = 255;
                this.columnCustom3.MaxLength = 255;
                this.columnCustom4.MaxLength = 255;
                this.columnCustom5.MaxLength = 255;
                this.columnDirection.AllowDBNull = false;
                this.columnHaulerName.MaxLength = 50;
                this.columnHaulerAddress1.MaxLength = 255;
                this.columnHaulerAddress2.MaxLength = 255;
                this.columnBypassCashDrawerUpdate.AllowDBNull = false;
                this.columnDeclarationHW.MaxLength = 30;
                this.columnOrderBarcode.MaxLength = 100;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public OrdersRow NewOrdersRow() {
                return ((OrdersRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OrdersRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(OrdersRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.OrdersRowChanged != null)) {
                    this.OrdersRowChanged(this, new OrdersRowChangeEvent(((OrdersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.OrdersRowChanging != null)) {
                    this.OrdersRowChanging(this, new OrdersRowChangeEvent(((OrdersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.OrdersRowDeleted != null)) {
                    this.OrdersRowDeleted(this, new OrdersRowChangeEvent(((OrdersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.OrdersRowDeleting != null)) {
                    this.OrdersRowDeleting(this, new OrdersRowChangeEvent(((OrdersRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveOrdersRow(OrdersRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
