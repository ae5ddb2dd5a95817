#pragma warning disable 1591

namespace TelreTia.Common.Editors {
    
    
    public partial class WeighingSystemDataSet : global::System.Data.DataSet {
        public partial class OrdersDataTable : global::System.Data.TypedTableBase<OrdersRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public OrdersRow AddOrdersRow(byte[] RecordVersion, System.DateTime RecordCreated, System.DateTime RecordEdited, bool RecordDeleted, bool DFD, int DepartmentID, int DepRunningNo, int InvoiceNo, int ShippingNotesNo, int VehicleID, int VehicleRefNo, string VehicleRegNo, int VehicleWeightID, int ClientID, int ClientRefNo, string ClientName, string ClientAddress1, string ClientAddress2, int ClientGroupID, int ProjectID, int ProjectRefNo, string ProjectName, string OrderTxt, int Status, int ZoneID, string ZoneKm, System.DateTime S1_DateTime, System.DateTime S2_DateTime, bool Payment, bool PaymentCard, bool PaymentCheck, bool PrintPrice, bool PrintMedia, int ExportedID, int ExternalOrderID, int ExternalOrderDetailID, int CreditFromID, string CreditReason, string CreditApproval, string ReferenceNo, bool IncludeTransport, System.DateTime DeliveryDate, int UserID, string Notes, string Notes2, int CardRefNo, string CountyNo, int HaulierID, OrdersRow parentOrdersRowByFK_Orders_Orders, int TrailerID, bool CountyManualInput, string PostCode, int SupplierLocationID, int SupplierID, int SupplierRefNo, string SupplierName, string SupplierAddress1, string SupplierAddress2, int SupplierProjectID, bool AllFieldsRequired, string VehicleDriver, int CustomerLocationID, decimal OrderedQuantity, decimal OrderedQuantity2, int StorageID, int TransportRouteID, string TransportRouteTxt, int ProjectTypeID, string Signature, string FaceImage, string Fingerprint, string Fingerprint_2, string CardTransactionDetails, int CheckNumber, string CheckMadeTo, bool CashMachineUsed, decimal AmountDispensed, decimal TarePainted, decimal TareClean, System.DateTime TareClean_DateTime, int TareCleanUserID, decimal GrossSupplier, System.DateTime GrossSupplier_DateTime, int GrossSupplierUserID, string HostName, string TrailerTag, string TrailerMake, string TrailerModel, string FaceImagePath, string SignaturePath, string FingerPrintPath, string FingerPrint2Path, int LawExportedID, int TempExportedID, decimal AmountPaidCheck, decimal AmountPaidCash, System.DateTime CheckIssuedDate, System.DateTime IssueCheckOnDate, System.DateTime Finished_DateTime, int FinishedById, System.DateTime UnFinished_DateTime, int UnFinishedById, int CurrentlyOpenedById, string InvoiceNumber, string Custom1, string Custom2, string Custom3, string Custom4, string Custom5, bool Direction, int CashDrawerID, System.DateTime OnHoldDate, decimal AmountPaidCard, int ProductLimitID, decimal AmountTendered, string HaulerName, string HaulerAddress1, string HaulerAddress2, int BatchID, bool BypassCashDrawerUpdate, string DeclarationHW, int SupplierDriversLicenseID, string OrderBarcode, decimal MinimumCharge) {
                OrdersRow rowOrdersRow = ((OrdersRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        RecordVersion,
                        RecordCreated,
                        RecordEdited,
                        RecordDeleted,
                        DFD,
                        DepartmentID,
                        DepRunningNo,
                        InvoiceNo,
                        ShippingNotesNo,
                        VehicleID,
                        VehicleRefNo,
                        VehicleRegNo,
                        VehicleWeightID,
                        ClientID,
                        ClientRefNo,
                        ClientName,
                        ClientAddress1,
                        ClientAddress2,
                        ClientGroupID,
                        ProjectID,
                        ProjectRefNo,
                        ProjectName,
                        OrderTxt,
                        Status,
                        ZoneID,
                        ZoneKm,
                        S1_DateTime,
                        S2_DateTime,
                        Payment,
                        PaymentCard,
                        PaymentCheck,
                        PrintPrice,
                        PrintMedia,
                        ExportedID,
                        ExternalOrderID,
                        ExternalOrderDetailID,
                        CreditFromID,
                        CreditReason,
                        CreditApproval,
                        ReferenceNo,
                        IncludeTransport,
                        DeliveryDate,
                        UserID,
                        Notes,
                        Notes2,
                        CardRefNo,
                        CountyNo,
                        HaulierID,
                        null,
                        TrailerID,
                        CountyManualInput,
                        PostCode,
                        SupplierLocationID,
                        SupplierID,
                        SupplierRefNo,
                        SupplierName,
                        SupplierAddress1,
                        SupplierAddress2,
                        SupplierProjectID,
                        AllFieldsRequired,
                        VehicleDriver,
                        CustomerLocationID,
                        OrderedQuantity,
                        OrderedQuantity2,
                        StorageID,
                        TransportRouteID,
                        TransportRouteTxt,
                        ProjectTypeID,
                        Signature,
                        FaceImage,
                        Fingerprint,
                        Fingerprint_2,
                        CardTransactionDetails,
                        CheckNumber,
                        CheckMadeTo,
                        CashMachineUsed,
                        AmountDispensed,
                        TarePainted,
                        TareClean,
                        TareClean_DateTime,
                        TareCleanUserID,
                        GrossSupplier,
                        GrossSupplier_DateTime,
                        GrossSupplierUserID,
                        HostName,
                        TrailerTag,
                        TrailerMake,
                        TrailerModel,
                        FaceImagePath,
                        SignaturePath,
                        FingerPrintPath,
                        FingerPrint2Path,
                        LawExportedID,
                        TempExportedID,
                        AmountPaidCheck,
                        AmountPaidCash,
                        CheckIssuedDate,
                        IssueCheckOnDate,
                        Finished_DateTime,
                        FinishedById,
                        UnFinished_DateTime,
                        UnFinishedById,
                        CurrentlyOpenedById,
                        InvoiceNumber,
                        Custom1,
                        Custom2,
                        Custom3,
                        Custom4,
                        Custom5,
                        Direction,
                        CashDrawerID,
                        OnHoldDate,
                        AmountPaidCard,
                        ProductLimitID,
                        AmountTendered,
                        HaulerName,
                        HaulerAddress1,
                        HaulerAddress2,
                        BatchID,
                        BypassCashDrawerUpdate,
                        DeclarationHW,
                        SupplierDriversLicenseID,
                        OrderBarcode,
                        MinimumCharge};
                if ((parentOrdersRowByFK_Orders_Orders != null)) {
                    columnValuesArray[49] = parentOrdersRowByFK_Orders_Orders[0];
                }
                rowOrdersRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowOrdersRow);
                return rowOrdersRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public OrdersRow FindByID(int ID) {
                return ((OrdersRow)(this.Rows.Find(new object[] {
                            ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                OrdersDataTable cln = ((OrdersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new OrdersDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnRecordVersion = base.Columns["RecordVersion"];
                this.columnRecordCreated = base.Columns["RecordCreated"];
                this.columnRecordEdited = base.Columns["RecordEdited"];
                this.columnRecordDeleted = base.Columns["RecordDeleted"];
                this.columnDFD = base.Columns["DFD"];
                this.columnDepartmentID = base.Columns["DepartmentID"];
                this.columnDepRunningNo = base.Columns["DepRunningNo"];
                this.columnInvoiceNo = base.Columns["InvoiceNo"];
                this.columnShippingNotesNo = base.Columns["ShippingNotesNo"];
                this.columnVehicleID = base.Columns["VehicleID"];
                this.columnVehicleRefNo = base.Columns["VehicleRefNo"];
                this.columnVehicleRegNo = base.Columns["VehicleRegNo"];
                this.columnVehicleWeightID = base.Columns["VehicleWeightID"];
                this.columnClientID = base.Columns["ClientID"];
                this.columnClientRefNo = base.Columns["ClientRefNo"];
                this.columnClientName = base.Columns["ClientName"];
                this.columnClientAddress1 = base.Columns["ClientAddress1"];
                this.columnClientAddress2 = base.Columns["ClientAddress2"];
                this.columnClientGroupID = base.Columns["ClientGroupID"];
                this.columnProjectID = base.Columns["ProjectID"];
                this.columnProjectRefNo = base.Columns["ProjectRefNo"];
                this.columnProjectName = base.Columns["ProjectName"];
                this.columnOrderTxt = base.Columns["OrderTxt"];
                this.columnStatus = base.Columns["Status"];
                this.columnZoneID = base.Columns["ZoneID"];
                this.columnZoneKm = base.Columns["ZoneKm"];
                this.columnS1_DateTime = base.Columns["S1_DateTime"];
                this.columnS2_DateTime = base.Columns["S2_DateTime"];
                this.columnPayment = base.Columns["Payment"];
                this.columnPaymentCard = base.Columns["PaymentCard"];
                this.columnPaymentCheck = base.Columns["PaymentCheck"];
                this.columnPrintPrice = base.Columns["PrintPrice"];
                this.columnPrintMedia = base.Columns["PrintMedia"];
                this.columnExportedID = base.Columns["ExportedID"];
                this.columnExternalOrderID = base.Columns["ExternalOrderID"];
                this.columnExternalOrderDetailID = base.Columns["ExternalOrderDetailID"];
                this.columnCreditFromID = base.Columns["CreditFromID"];
                this.columnCreditReason = base.Columns["CreditReason"];
                this.columnCreditApproval = base.Columns["CreditApproval"];
                this.columnReferenceNo = base.Columns["ReferenceNo"];
                this.columnIncludeTransport = base.Columns["IncludeTransport"];
                this.columnDeliveryDate = base.Columns["DeliveryDate"];
                this.columnUserID = base.Columns["UserID"];
                this.columnNotes = base.Columns["Notes"];
                this.columnNotes2 = base.Columns["Notes2"];
                this.columnCardRefNo = base.Columns["CardRefNo"];
                this.columnCountyNo = base.Columns["CountyNo"];
                this.columnHaulierID = base.Columns["HaulierID"];
                this.columnLinkedOrderID = base.Columns["LinkedOrderID"];
                this.columnTrailerID = base.Columns["TrailerID"];
                this.columnCountyManualInput = base.Columns["CountyManualInput"];
                this.columnPostCode = base.Columns["PostCode"];
                this.columnSupplierLocationID = base.Columns["SupplierLocationID"];
                this.columnSupplierID = base.Columns["SupplierID"];
                this.columnSupplierRefNo = base.Columns["SupplierRefNo"];
                this.columnSupplierName = base.Columns["SupplierName"];
                this.columnSupplierAddress1 = base.Columns["SupplierAddress1"];
                this.columnSupplierAddress2 = base.Columns["SupplierAddress2"];
                this.columnSupplierProjectID = base.Columns["SupplierProjectID"];
                this.columnAllFieldsRequired = base.Columns["AllFieldsRequired"];
                this.columnVehicleDriver = base.Columns["VehicleDriver"];
                this.columnCustomerLocationID = base.Columns["CustomerLocationID"];
                this.columnOrderedQuantity = base.Columns["OrderedQuantity"];
                this.columnOrderedQuantity2 = base.Columns["OrderedQuantity2"];
                this.columnStorageID = base.Columns["StorageID"];
                this.columnTransportRouteID = base.Columns["TransportRouteID"];
                this.columnTransportRouteTxt = base.Columns["TransportRouteTxt"];
                this.columnProjectTypeID = base.Columns["ProjectTypeID"];
                this.columnSignature = base.Columns["Signature"];
                this.columnFaceImage = base.Columns["FaceImage"];
                this.columnFingerprint = base.Columns["Fingerprint"];
                this.columnFingerprint_2 = base.Columns["Fingerprint_2"];
                this.columnCardTransactionDetails = base.Columns["CardTransactionDetails"];
                this.columnCheckNumber = base.Columns["CheckNumber"];
                this.columnCheckMadeTo = base.Columns["CheckMadeTo"];
                this.columnCashMachineUsed = base.Columns["CashMachineUsed"];
                this.columnAmountDispensed = base.Columns["AmountDispensed"];
                this.columnTarePainted = base.Columns["TarePainted"];
                this.columnTareClean = base.Columns["TareClean"];
                this.columnTareClean_DateTime = base.Columns["TareClean_DateTime"];
                this.columnTareCleanUserID = base.Columns["TareCleanUserID"];
                this.columnGrossSupplier = base.Columns["GrossSupplier"];
                this.columnGrossSupplier_DateTime = base.Columns["GrossSupplier_DateTime"];
                this.columnGrossSupplierUserID = base.Columns["GrossSupplierUserID"];
                this.columnHostName = base.Columns["HostName"];
                this.columnTrailerTag = base.Columns["TrailerTag"];
                this.columnTrailerMake = base.Columns["TrailerMake"];
                this.columnTrailerModel = base.Columns["TrailerModel"];
                this.columnFaceImagePath = base.Columns["FaceImagePath"];
                this.columnSignaturePath = base.Columns["SignaturePath"];
                this.columnFingerPrintPath = base.Columns["FingerPrintPath"];
                this.columnFingerPrint2Path = base.Columns["FingerPrint2Path"];
                this.columnLawExportedID = base.Columns["LawExportedID"];
                this.columnTempExportedID = base.Columns["TempExportedID"];
                this.columnAmountPaidCheck = base.Columns["AmountPaidCheck"];
                this.columnAmountPaidCash = base.Columns["AmountPaidCash"];
                this.columnCheckIssuedDate = base.Columns["CheckIssuedDate"];
                this.columnIssueCheckOnDate = base.Columns["IssueCheckOnDate"];
                this.columnFinished_DateTime = base.Columns["Finished_DateTime"];
                this.columnFinishedById = base.Columns["FinishedById"];
                this.columnUnFinished_DateTime = base.Columns["UnFinished_DateTime"];
                this.columnUnFinishedById = base.Columns["UnFinishedById"];
                this.columnCurrentlyOpenedById = base.Columns["CurrentlyOpenedById"];
                this.columnInvoiceNumber = base.Columns["InvoiceNumber"];
                this.columnCustom1 = base.Columns["Custom1"];
                this.columnCustom2 = base.Columns["Custom2"];
                this.columnCustom3 = base.Columns["Custom3"];
                this.columnCustom4 = base.Columns["Custom4"];
                this.columnCustom5 = base.Columns["Custom5"];
                this.columnDirection = base.Columns["Direction"];
                this.columnCashDrawerID = base.Columns["CashDrawerID"];
                this.columnOnHoldDate = base.Columns["OnHoldDate"];
                this.columnAmountPaidCard = base.Columns["AmountPaidCard"];
                this.columnProductLimitID = base.Columns["ProductLimitID"];
                this.columnAmountTendered = base.Columns["AmountTendered"];
                this.columnHaulerName = base.Columns["HaulerName"];
                this.columnHaulerAddress1 = base.Columns["HaulerAddress1"];
                this.columnHaulerAddress2 = base.Columns["HaulerAddress2"];
                this.columnBatchID = base.Columns["BatchID"];
                this.columnBypassCashDrawerUpdate = base.Columns["BypassCashDrawerUpdate"];
                this.columnDeclarationHW = base.Columns["DeclarationHW"];
                this.columnSupplierDriversLicenseID = base.Columns["SupplierDriversLicenseID"];
                this.columnOrderBarcode = base.Columns["OrderBarcode"];
                this.columnMinimumCharge = base.Columns["MinimumCharge"];
            }
        }
    }
}

#pragma warning restore 1591
