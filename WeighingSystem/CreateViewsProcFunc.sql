-- Views, stored procedures and the function the program uses. Run by DatabaseManager.ExecuteSqlStatements in one
-- transaction after the tables are checked, on every validation: each object is dropped and created again.
-- Batches are separated by GO at the start of a line followed by CR LF; keep the CR LF line endings.
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'OrdersView' AND xtype = 'V') DROP VIEW OrdersView
GO
CREATE VIEW OrdersView AS
SELECT o.ID, o.RecordVersion, o.RecordCreated, o.RecordEdited, o.RecordDeleted, o.DFD,
       o.DepartmentID, o.DepRunningNo, o.InvoiceNo, o.ShippingNotesNo, o.VehicleID, o.VehicleRefNo,
       o.VehicleRegNo, o.VehicleWeightID, o.ClientID, o.ClientRefNo, o.ClientName, o.ClientAddress1,
       o.ClientAddress2, o.ClientGroupID, o.ProjectID, o.ProjectRefNo, o.ProjectName, o.OrderTxt,
       o.Status, o.ZoneID, o.ZoneKm, o.S1_DateTime, o.S2_DateTime, o.Payment,
       o.PaymentCard, o.PaymentCheck, o.PrintPrice, o.PrintMedia, o.ExportedID, o.ExternalOrderID,
       o.ExternalOrderDetailID, o.CreditFromID, o.CreditReason, o.CreditApproval, o.ReferenceNo, o.IncludeTransport,
       o.DeliveryDate, o.UserID, o.Notes, o.Notes2, o.CardRefNo, o.CountyNo,
       o.HaulierID, o.LinkedOrderID, o.TrailerID, o.CountyManualInput, o.PostCode, o.SupplierLocationID,
       o.SupplierID, o.SupplierRefNo, o.SupplierName, o.SupplierAddress1, o.SupplierAddress2, o.SupplierProjectID,
       o.AllFieldsRequired, o.VehicleDriver, o.CustomerLocationID, o.OrderedQuantity, o.OrderedQuantity2, o.StorageID,
       o.TransportRouteID, o.TransportRouteTxt, o.ProjectTypeID, o.Signature, o.FaceImage, o.Fingerprint,
       o.Fingerprint_2, o.CardTransactionDetails, o.CheckNumber, o.CheckMadeTo, o.CashMachineUsed, o.AmountDispensed,
       o.TarePainted, o.TareClean, o.TareClean_DateTime, o.TareCleanUserID, o.GrossSupplier, o.GrossSupplier_DateTime,
       o.GrossSupplierUserID, o.HostName, o.TrailerTag, o.TrailerMake, o.TrailerModel, o.FaceImagePath,
       o.SignaturePath, o.FingerPrintPath, o.FingerPrint2Path, o.LawExportedID, o.TempExportedID, o.AmountPaidCheck,
       o.AmountPaidCash, o.CheckIssuedDate, o.IssueCheckOnDate, o.Finished_DateTime, o.FinishedById, o.UnFinished_DateTime,
       o.UnFinishedById, o.CurrentlyOpenedById, o.InvoiceNumber, o.Custom1, o.Custom2, o.Custom3,
       o.Custom4, o.Custom5, o.Direction, o.CashDrawerID, o.OnHoldDate, o.AmountPaidCard,
       o.ProductLimitID, o.AmountTendered, o.HaulerName, o.HaulerAddress1, o.HaulerAddress2, o.BatchID,
       o.BypassCashDrawerUpdate, o.DeclarationHW, o.SupplierDriversLicenseID, o.OrderBarcode, o.MinimumCharge, o.ProjectAddress1,
       o.ProjectAddress2, o.PaymentACH, o.PaymentClientBalance, o.PaymentStatus, o.AmountPaidACH, o.AmountPaidClientBalance,
       o.FixedPrice, o.InvoiceRef, o.SentSMS, o.ANPR, o.DeclarationHWOut,
       d.CompanyID, d.RefNo AS DepartmentNo, d.Name AS DepartmentName,
       (SELECT SUM(l.S1_Weight) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS S1_Weight,
       (SELECT SUM(l.S2_Weight) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS S2_Weight,
       (SELECT SUM(l.S1_Weight - l.S2_Weight - ISNULL(l.AdjustmentWeight, 0)) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS Net_Weight,
       (SELECT SUM(l.M3Stk) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS M3Stk,
       fl.ProductID, fl.ProductName, fl.ProductRefNo, p.Remarks AS ProductRemarks,
       o.S1_DateTime AS S1_Date, s.Name AS StorageName, pr.Code AS ProjectCode, pt.Name AS ProjectType,
       dl.Number AS DriversLicense, e.Logged AS ExportedDate
FROM Orders o
LEFT OUTER JOIN Departments d ON d.ID = o.DepartmentID
LEFT OUTER JOIN OrderLines fl ON fl.ID = (SELECT MIN(l.ID) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0)
LEFT OUTER JOIN Products p ON p.ID = fl.ProductID
LEFT OUTER JOIN Storages s ON s.ID = o.StorageID
LEFT OUTER JOIN Projects pr ON pr.ID = o.ProjectID
LEFT OUTER JOIN ProjectTypes pt ON pt.ID = o.ProjectTypeID
LEFT OUTER JOIN DriversLicenses dl ON dl.ID = o.SupplierDriversLicenseID
LEFT OUTER JOIN ExportedData e ON e.ID = o.ExportedID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'OrdersLabWetView' AND xtype = 'V') DROP VIEW OrdersLabWetView
GO
CREATE VIEW OrdersLabWetView AS
SELECT o.ID, o.RecordVersion, o.RecordCreated, o.RecordEdited, o.RecordDeleted, o.DFD,
       o.DepartmentID, o.DepRunningNo, o.InvoiceNo, o.ShippingNotesNo, o.VehicleID, o.VehicleRefNo,
       o.VehicleRegNo, o.VehicleWeightID, o.ClientID, o.ClientRefNo, o.ClientName, o.ClientAddress1,
       o.ClientAddress2, o.ClientGroupID, o.ProjectID, o.ProjectRefNo, o.ProjectName, o.OrderTxt,
       o.Status, o.ZoneID, o.ZoneKm, o.S1_DateTime, o.S2_DateTime, o.Payment,
       o.PaymentCard, o.PaymentCheck, o.PrintPrice, o.PrintMedia, o.ExportedID, o.ExternalOrderID,
       o.ExternalOrderDetailID, o.CreditFromID, o.CreditReason, o.CreditApproval, o.ReferenceNo, o.IncludeTransport,
       o.DeliveryDate, o.UserID, o.Notes, o.Notes2, o.CardRefNo, o.CountyNo,
       o.HaulierID, o.LinkedOrderID, o.TrailerID, o.CountyManualInput, o.PostCode, o.SupplierLocationID,
       o.SupplierID, o.SupplierRefNo, o.SupplierName, o.SupplierAddress1, o.SupplierAddress2, o.SupplierProjectID,
       o.AllFieldsRequired, o.VehicleDriver, o.CustomerLocationID, o.OrderedQuantity, o.OrderedQuantity2, o.StorageID,
       o.TransportRouteID, o.TransportRouteTxt, o.ProjectTypeID, o.Signature, o.FaceImage, o.Fingerprint,
       o.Fingerprint_2, o.CardTransactionDetails, o.CheckNumber, o.CheckMadeTo, o.CashMachineUsed, o.AmountDispensed,
       o.TarePainted, o.TareClean, o.TareClean_DateTime, o.TareCleanUserID, o.GrossSupplier, o.GrossSupplier_DateTime,
       o.GrossSupplierUserID, o.HostName, o.TrailerTag, o.TrailerMake, o.TrailerModel, o.FaceImagePath,
       o.SignaturePath, o.FingerPrintPath, o.FingerPrint2Path, o.LawExportedID, o.TempExportedID, o.AmountPaidCheck,
       o.AmountPaidCash, o.CheckIssuedDate, o.IssueCheckOnDate, o.Finished_DateTime, o.FinishedById, o.UnFinished_DateTime,
       o.UnFinishedById, o.CurrentlyOpenedById, o.InvoiceNumber, o.Custom1, o.Custom2, o.Custom3,
       o.Custom4, o.Custom5, o.Direction, o.CashDrawerID, o.OnHoldDate, o.AmountPaidCard,
       o.ProductLimitID, o.AmountTendered, o.HaulerName, o.HaulerAddress1, o.HaulerAddress2, o.BatchID,
       o.BypassCashDrawerUpdate, o.DeclarationHW, o.SupplierDriversLicenseID, o.OrderBarcode, o.MinimumCharge, o.ProjectAddress1,
       o.ProjectAddress2, o.PaymentACH, o.PaymentClientBalance, o.PaymentStatus, o.AmountPaidACH, o.AmountPaidClientBalance,
       o.FixedPrice, o.InvoiceRef, o.SentSMS, o.ANPR, o.DeclarationHWOut,
       d.CompanyID, d.RefNo AS DepartmentNo, d.Name AS DepartmentName,
       (SELECT SUM(l.S1_Weight) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS S1_Weight,
       (SELECT SUM(l.S2_Weight) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS S2_Weight,
       (SELECT SUM(l.S1_Weight - l.S2_Weight - ISNULL(l.AdjustmentWeight, 0)) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS Net_Weight,
       (SELECT SUM(l.M3Stk) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS M3Stk,
       fl.ProductID, fl.ProductName, fl.ProductRefNo, p.Remarks AS ProductRemarks,
       o.S1_DateTime AS S1_Date, s.Name AS StorageName, pr.Code AS ProjectCode, pt.Name AS ProjectType,
       dl.Number AS DriversLicense, e.Logged AS ExportedDate
FROM Orders o
LEFT OUTER JOIN Departments d ON d.ID = o.DepartmentID
LEFT OUTER JOIN OrderLines fl ON fl.ID = (SELECT MIN(l.ID) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0)
LEFT OUTER JOIN Products p ON p.ID = fl.ProductID
LEFT OUTER JOIN Storages s ON s.ID = o.StorageID
LEFT OUTER JOIN Projects pr ON pr.ID = o.ProjectID
LEFT OUTER JOIN ProjectTypes pt ON pt.ID = o.ProjectTypeID
LEFT OUTER JOIN DriversLicenses dl ON dl.ID = o.SupplierDriversLicenseID
LEFT OUTER JOIN ExportedData e ON e.ID = o.ExportedID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'OrdersLabDryView' AND xtype = 'V') DROP VIEW OrdersLabDryView
GO
CREATE VIEW OrdersLabDryView AS
SELECT o.ID, o.RecordVersion, o.RecordCreated, o.RecordEdited, o.RecordDeleted, o.DFD,
       o.DepartmentID, o.DepRunningNo, o.InvoiceNo, o.ShippingNotesNo, o.VehicleID, o.VehicleRefNo,
       o.VehicleRegNo, o.VehicleWeightID, o.ClientID, o.ClientRefNo, o.ClientName, o.ClientAddress1,
       o.ClientAddress2, o.ClientGroupID, o.ProjectID, o.ProjectRefNo, o.ProjectName, o.OrderTxt,
       o.Status, o.ZoneID, o.ZoneKm, o.S1_DateTime, o.S2_DateTime, o.Payment,
       o.PaymentCard, o.PaymentCheck, o.PrintPrice, o.PrintMedia, o.ExportedID, o.ExternalOrderID,
       o.ExternalOrderDetailID, o.CreditFromID, o.CreditReason, o.CreditApproval, o.ReferenceNo, o.IncludeTransport,
       o.DeliveryDate, o.UserID, o.Notes, o.Notes2, o.CardRefNo, o.CountyNo,
       o.HaulierID, o.LinkedOrderID, o.TrailerID, o.CountyManualInput, o.PostCode, o.SupplierLocationID,
       o.SupplierID, o.SupplierRefNo, o.SupplierName, o.SupplierAddress1, o.SupplierAddress2, o.SupplierProjectID,
       o.AllFieldsRequired, o.VehicleDriver, o.CustomerLocationID, o.OrderedQuantity, o.OrderedQuantity2, o.StorageID,
       o.TransportRouteID, o.TransportRouteTxt, o.ProjectTypeID, o.Signature, o.FaceImage, o.Fingerprint,
       o.Fingerprint_2, o.CardTransactionDetails, o.CheckNumber, o.CheckMadeTo, o.CashMachineUsed, o.AmountDispensed,
       o.TarePainted, o.TareClean, o.TareClean_DateTime, o.TareCleanUserID, o.GrossSupplier, o.GrossSupplier_DateTime,
       o.GrossSupplierUserID, o.HostName, o.TrailerTag, o.TrailerMake, o.TrailerModel, o.FaceImagePath,
       o.SignaturePath, o.FingerPrintPath, o.FingerPrint2Path, o.LawExportedID, o.TempExportedID, o.AmountPaidCheck,
       o.AmountPaidCash, o.CheckIssuedDate, o.IssueCheckOnDate, o.Finished_DateTime, o.FinishedById, o.UnFinished_DateTime,
       o.UnFinishedById, o.CurrentlyOpenedById, o.InvoiceNumber, o.Custom1, o.Custom2, o.Custom3,
       o.Custom4, o.Custom5, o.Direction, o.CashDrawerID, o.OnHoldDate, o.AmountPaidCard,
       o.ProductLimitID, o.AmountTendered, o.HaulerName, o.HaulerAddress1, o.HaulerAddress2, o.BatchID,
       o.BypassCashDrawerUpdate, o.DeclarationHW, o.SupplierDriversLicenseID, o.OrderBarcode, o.MinimumCharge, o.ProjectAddress1,
       o.ProjectAddress2, o.PaymentACH, o.PaymentClientBalance, o.PaymentStatus, o.AmountPaidACH, o.AmountPaidClientBalance,
       o.FixedPrice, o.InvoiceRef, o.SentSMS, o.ANPR, o.DeclarationHWOut,
       d.CompanyID, d.RefNo AS DepartmentNo, d.Name AS DepartmentName,
       (SELECT SUM(l.S1_Weight) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS S1_Weight,
       (SELECT SUM(l.S2_Weight) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS S2_Weight,
       (SELECT SUM(l.S1_Weight - l.S2_Weight - ISNULL(l.AdjustmentWeight, 0)) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS Net_Weight,
       (SELECT SUM(l.M3Stk) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS M3Stk,
       fl.ProductID, fl.ProductName, fl.ProductRefNo, p.Remarks AS ProductRemarks,
       o.S1_DateTime AS S1_Date, s.Name AS StorageName, pr.Code AS ProjectCode, pt.Name AS ProjectType,
       dl.Number AS DriversLicense, e.Logged AS ExportedDate,
       a.SampleTrayID
FROM Orders o
LEFT OUTER JOIN Departments d ON d.ID = o.DepartmentID
LEFT OUTER JOIN OrderLines fl ON fl.ID = (SELECT MIN(l.ID) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0)
LEFT OUTER JOIN Products p ON p.ID = fl.ProductID
LEFT OUTER JOIN Storages s ON s.ID = o.StorageID
LEFT OUTER JOIN Projects pr ON pr.ID = o.ProjectID
LEFT OUTER JOIN ProjectTypes pt ON pt.ID = o.ProjectTypeID
LEFT OUTER JOIN DriversLicenses dl ON dl.ID = o.SupplierDriversLicenseID
LEFT OUTER JOIN ExportedData e ON e.ID = o.ExportedID
LEFT OUTER JOIN OrderLineAssay a ON a.ID = (SELECT MIN(la.ID) FROM OrderLineAssay la WHERE la.OrderID = o.ID AND la.RecordDeleted = 0)
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'PickerGrouppedOrdersView' AND xtype = 'V') DROP VIEW PickerGrouppedOrdersView
GO
CREATE VIEW PickerGrouppedOrdersView AS
SELECT o.ID, o.RecordVersion, o.RecordCreated, o.RecordEdited, o.RecordDeleted, o.DFD,
       o.DepartmentID, o.DepRunningNo, o.InvoiceNo, o.ShippingNotesNo, o.VehicleID, o.VehicleRefNo,
       o.VehicleRegNo, o.VehicleWeightID, o.ClientID, o.ClientRefNo, o.ClientName, o.ClientAddress1,
       o.ClientAddress2, o.ClientGroupID, o.ProjectID, o.ProjectRefNo, o.ProjectName, o.OrderTxt,
       o.Status, o.ZoneID, o.ZoneKm, o.S1_DateTime, o.S2_DateTime, o.Payment,
       o.PaymentCard, o.PaymentCheck, o.PrintPrice, o.PrintMedia, o.ExportedID, o.ExternalOrderID,
       o.ExternalOrderDetailID, o.CreditFromID, o.CreditReason, o.CreditApproval, o.ReferenceNo, o.IncludeTransport,
       o.DeliveryDate, o.UserID, o.Notes, o.Notes2, o.CardRefNo, o.CountyNo,
       o.HaulierID, o.LinkedOrderID, o.TrailerID, o.CountyManualInput, o.PostCode, o.SupplierLocationID,
       o.SupplierID, o.SupplierRefNo, o.SupplierName, o.SupplierAddress1, o.SupplierAddress2, o.SupplierProjectID,
       o.AllFieldsRequired, o.VehicleDriver, o.CustomerLocationID, o.OrderedQuantity, o.OrderedQuantity2, o.StorageID,
       o.TransportRouteID, o.TransportRouteTxt, o.ProjectTypeID, o.Signature, o.FaceImage, o.Fingerprint,
       o.Fingerprint_2, o.CardTransactionDetails, o.CheckNumber, o.CheckMadeTo, o.CashMachineUsed, o.AmountDispensed,
       o.TarePainted, o.TareClean, o.TareClean_DateTime, o.TareCleanUserID, o.GrossSupplier, o.GrossSupplier_DateTime,
       o.GrossSupplierUserID, o.HostName, o.TrailerTag, o.TrailerMake, o.TrailerModel, o.FaceImagePath,
       o.SignaturePath, o.FingerPrintPath, o.FingerPrint2Path, o.LawExportedID, o.TempExportedID, o.AmountPaidCheck,
       o.AmountPaidCash, o.CheckIssuedDate, o.IssueCheckOnDate, o.Finished_DateTime, o.FinishedById, o.UnFinished_DateTime,
       o.UnFinishedById, o.CurrentlyOpenedById, o.InvoiceNumber, o.Custom1, o.Custom2, o.Custom3,
       o.Custom4, o.Custom5, o.Direction, o.CashDrawerID, o.OnHoldDate, o.AmountPaidCard,
       o.ProductLimitID, o.AmountTendered, o.HaulerName, o.HaulerAddress1, o.HaulerAddress2, o.BatchID,
       o.BypassCashDrawerUpdate, o.DeclarationHW, o.SupplierDriversLicenseID, o.OrderBarcode, o.MinimumCharge, o.ProjectAddress1,
       o.ProjectAddress2, o.PaymentACH, o.PaymentClientBalance, o.PaymentStatus, o.AmountPaidACH, o.AmountPaidClientBalance,
       o.FixedPrice, o.InvoiceRef, o.SentSMS, o.ANPR, o.DeclarationHWOut,
       d.CompanyID, d.Name AS DepartmentName,
       (SELECT SUM(l.S1_Weight - l.S2_Weight - ISNULL(l.AdjustmentWeight, 0)) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS Weight,
       (SELECT COUNT(*) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS Items
FROM Orders o
LEFT OUTER JOIN Departments d ON d.ID = o.DepartmentID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'PickerOrderLinesView' AND xtype = 'V') DROP VIEW PickerOrderLinesView
GO
CREATE VIEW PickerOrderLinesView AS
SELECT l.*, o.DepartmentID, o.ClientID, o.ClientRefNo, o.ClientName, o.Status, d.Name AS DepartmentName
FROM OrderLines l
LEFT OUTER JOIN Orders o ON o.ID = l.OrderID
LEFT OUTER JOIN Departments d ON d.ID = o.DepartmentID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'ViewNewOrderSum' AND xtype = 'V') DROP VIEW ViewNewOrderSum
GO
CREATE VIEW ViewNewOrderSum AS
SELECT o.ID, o.RecordVersion, o.RecordCreated, o.RecordEdited, o.RecordDeleted, o.DFD,
       o.DepartmentID, o.DepRunningNo, o.InvoiceNo, o.ShippingNotesNo, o.VehicleID, o.VehicleRefNo,
       o.VehicleRegNo, o.VehicleWeightID, o.ClientID, o.ClientRefNo, o.ClientName, o.ClientAddress1,
       o.ClientAddress2, o.ClientGroupID, o.ProjectID, o.ProjectRefNo, o.ProjectName, o.OrderTxt,
       o.Status, o.ZoneID, o.ZoneKm, o.S1_DateTime, o.S2_DateTime, o.Payment,
       o.PaymentCard, o.PaymentCheck, o.PrintPrice, o.PrintMedia, o.ExportedID, o.ExternalOrderID,
       o.ExternalOrderDetailID, o.CreditFromID, o.CreditReason, o.CreditApproval, o.ReferenceNo, o.IncludeTransport,
       o.DeliveryDate, o.UserID, o.Notes, o.Notes2, o.CardRefNo, o.CountyNo,
       o.HaulierID, o.LinkedOrderID, o.TrailerID, o.CountyManualInput, o.PostCode, o.SupplierLocationID,
       o.SupplierID, o.SupplierRefNo, o.SupplierName, o.SupplierAddress1, o.SupplierAddress2, o.SupplierProjectID,
       o.AllFieldsRequired, o.VehicleDriver, o.CustomerLocationID, o.OrderedQuantity, o.OrderedQuantity2, o.StorageID,
       o.TransportRouteID, o.TransportRouteTxt, o.ProjectTypeID, o.Signature, o.FaceImage, o.Fingerprint,
       o.Fingerprint_2, o.CardTransactionDetails, o.CheckNumber, o.CheckMadeTo, o.CashMachineUsed, o.AmountDispensed,
       o.TarePainted, o.TareClean, o.TareClean_DateTime, o.TareCleanUserID, o.GrossSupplier, o.GrossSupplier_DateTime,
       o.GrossSupplierUserID, o.HostName, o.TrailerTag, o.TrailerMake, o.TrailerModel, o.FaceImagePath,
       o.SignaturePath, o.FingerPrintPath, o.FingerPrint2Path, o.LawExportedID, o.TempExportedID, o.AmountPaidCheck,
       o.AmountPaidCash, o.CheckIssuedDate, o.IssueCheckOnDate, o.Finished_DateTime, o.FinishedById, o.UnFinished_DateTime,
       o.UnFinishedById, o.CurrentlyOpenedById, o.InvoiceNumber, o.Custom1, o.Custom2, o.Custom3,
       o.Custom4, o.Custom5, o.Direction, o.CashDrawerID, o.OnHoldDate, o.AmountPaidCard,
       o.ProductLimitID, o.AmountTendered, o.HaulerName, o.HaulerAddress1, o.HaulerAddress2, o.BatchID,
       o.BypassCashDrawerUpdate, o.DeclarationHW, o.SupplierDriversLicenseID, o.OrderBarcode, o.MinimumCharge, o.ProjectAddress1,
       o.ProjectAddress2, o.PaymentACH, o.PaymentClientBalance, o.PaymentStatus, o.AmountPaidACH, o.AmountPaidClientBalance,
       o.FixedPrice, o.InvoiceRef, o.SentSMS, o.ANPR, o.DeclarationHWOut,
       d.CompanyID, o.ID AS OrderNo, l.ID AS OrderLineID, l.ProductID, l.ProductName, l.UnitID,
       l.S1_Weight, l.S2_Weight, l.AdjustmentWeight, l.S1_Weight - l.S2_Weight - ISNULL(l.AdjustmentWeight, 0) AS NetWeight,
       l.M3Stk, l.ProdUnitPrice, l.VATPercent, l.BaseAmount AS BaseSum, l.BaseAmount * ISNULL(l.VATPercent, 0) / 100 AS VATAddon,
       c.RefNo AS ClientRef, c.Exportable AS ClientExportable,
       p.RefNo AS ProductRef, p.Exportable AS ProductExportable, p.CalcFormulaId AS CalcFormulaID
FROM Orders o
INNER JOIN OrderLines l ON l.OrderID = o.ID AND l.RecordDeleted = 0
LEFT OUTER JOIN Departments d ON d.ID = o.DepartmentID
LEFT OUTER JOIN Clients c ON c.ID = o.ClientID
LEFT OUTER JOIN Products p ON p.ID = l.ProductID
WHERE o.RecordDeleted = 0
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'OrderPaymentRelationalView' AND xtype = 'V') DROP VIEW OrderPaymentRelationalView
GO
CREATE VIEW OrderPaymentRelationalView AS
SELECT o.ID, o.ID AS ObjectID, 'Order' AS ObjectType, CAST(o.DepRunningNo AS nvarchar(20)) AS ObjectDocNum,
       o.RecordCreated, o.RecordDeleted, o.ClientID, o.ProjectID, o.DepartmentID,
       o.Payment, o.PaymentCheck, o.PaymentCard, o.PaymentClientBalance,
       (SELECT SUM(l.BaseAmount * (1 + ISNULL(l.VATPercent, 0) / 100)) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0) AS Amount,
       CASE WHEN ISNULL((SELECT SUM(pd.Amount) FROM PaymentDetails pd WHERE pd.OrderID = o.ID AND pd.RecordDeleted = 0), 0) = 0 THEN 'Unpaid'
            WHEN (SELECT SUM(pd.Amount) FROM PaymentDetails pd WHERE pd.OrderID = o.ID AND pd.RecordDeleted = 0) >= ISNULL((SELECT SUM(l.BaseAmount * (1 + ISNULL(l.VATPercent, 0) / 100)) FROM OrderLines l WHERE l.OrderID = o.ID AND l.RecordDeleted = 0), 0) THEN 'Paid'
            ELSE 'Partially Paid' END AS PaidStatus,
       (SELECT COUNT(*) FROM PaymentDetails pd WHERE pd.OrderID = o.ID AND pd.RecordDeleted = 0) AS NumberOfPayments
FROM Orders o
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'InvoicePaymentRelationalView' AND xtype = 'V') DROP VIEW InvoicePaymentRelationalView
GO
CREATE VIEW InvoicePaymentRelationalView AS
SELECT i.ID, i.ID AS ObjectID, 'Invoice' AS ObjectType, i.InvoiceNumber AS ObjectDocNum,
       i.RecordCreated, i.RecordDeleted, i.ClientID, i.ProjectID,
       CAST(0 AS bit) AS Payment, CAST(0 AS bit) AS PaymentCheck, CAST(0 AS bit) AS PaymentCard, CAST(0 AS bit) AS PaymentClientBalance,
       i.InvoiceAmount AS Amount, i.Status AS PaidStatus,
       (SELECT COUNT(*) FROM PaymentDetails pd WHERE pd.InvoiceID = i.ID AND pd.RecordDeleted = 0) AS NumberOfPayments
FROM Invoices i
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'PaymentsView' AND xtype = 'V') DROP VIEW PaymentsView
GO
CREATE VIEW PaymentsView AS
SELECT p.*, c.RefNo AS ClientRefNo, c.Name AS ClientName
FROM Payments p
LEFT OUTER JOIN Clients c ON c.ID = p.ClientID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'CardsView' AND xtype = 'V') DROP VIEW CardsView
GO
CREATE VIEW CardsView AS
SELECT c.*, d.Name AS DepartmentName, v.RefNo AS VehicleRefNo, v.RegNo AS VehicleRegNo,
       cl.Name AS ClientName, pj.Name AS ProjectName, sp.Name AS SupplierName, h.Name AS HaulierName, p.Name AS ProductName,
       CAST(CASE WHEN EXISTS (SELECT * FROM CardFilters f WHERE f.CardID = c.ID AND f.RecordDeleted = 0) THEN 1 ELSE 0 END AS bit) AS Filter
FROM Cards c
LEFT OUTER JOIN Departments d ON d.ID = c.DepartmentID
LEFT OUTER JOIN Vehicles v ON v.ID = c.VehicleID
LEFT OUTER JOIN Clients cl ON cl.ID = c.ClientID
LEFT OUTER JOIN Projects pj ON pj.ID = c.ProjectID
LEFT OUTER JOIN Clients sp ON sp.ID = c.SupplierID
LEFT OUTER JOIN Clients h ON h.ID = c.HaulierID
LEFT OUTER JOIN Products p ON p.ID = c.ProductID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'StoragesView' AND xtype = 'V') DROP VIEW StoragesView
GO
CREATE VIEW StoragesView AS
SELECT s.*, p.RefNo AS ProductRefNo, p.Name AS Product
FROM Storages s
LEFT OUTER JOIN Products p ON p.ID = s.ProductID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'ProductSuppliersView' AND xtype = 'V') DROP VIEW ProductSuppliersView
GO
CREATE VIEW ProductSuppliersView AS
SELECT ps.*, c.RefNo AS SupplierRefNo, c.Name AS SupplierName, p.RefNo AS ProductRefNo, p.Name AS ProductName
FROM ProductSuppliers ps
LEFT OUTER JOIN Clients c ON c.ID = ps.SupplierID
LEFT OUTER JOIN Products p ON p.ID = ps.ProductID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'PriceListDetailsView' AND xtype = 'V') DROP VIEW PriceListDetailsView
GO
CREATE VIEW PriceListDetailsView AS
SELECT pld.*, d.Name AS DepartmentDescription, pg.Name AS ProductGroupDescription, p.Name AS ProductDescription
FROM PriceListDetails pld
LEFT OUTER JOIN Departments d ON d.ID = pld.DepartmentID
LEFT OUTER JOIN ProductGroups pg ON pg.ID = pld.ProductGroupID
LEFT OUTER JOIN Products p ON p.ID = pld.ProductID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'PricesView' AND xtype = 'V') DROP VIEW PricesView
GO
CREATE VIEW PricesView AS
SELECT pld.*, pl.ValidFromDate, pl.ValidToDate
FROM PriceListDetails pld
LEFT OUTER JOIN PriceLists pl ON pl.ID = pld.PriceListID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'PickerPriceListView' AND xtype = 'V') DROP VIEW PickerPriceListView
GO
CREATE VIEW PickerPriceListView AS
SELECT pl.*, pld.ProductID, p.Name AS ProductName, pld.Value
FROM PriceLists pl
INNER JOIN PriceListDetails pld ON pld.PriceListID = pl.ID AND pld.RecordDeleted = 0
LEFT OUTER JOIN Products p ON p.ID = pld.ProductID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'TransportRouteDetailsView' AND xtype = 'V') DROP VIEW TransportRouteDetailsView
GO
CREATE VIEW TransportRouteDetailsView AS
SELECT trd.*, c.Name AS CustomerName, c.Address1 AS CustomerAddress
FROM TransportRouteDetails trd
LEFT OUTER JOIN Clients c ON c.ID = trd.ClientID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'DepartmentRestrictionsView' AND xtype = 'V') DROP VIEW DepartmentRestrictionsView
GO
CREATE VIEW DepartmentRestrictionsView AS
SELECT d.*, c.Name AS Company, CAST(0 AS bit) AS Restricted
FROM Departments d
LEFT OUTER JOIN Companies c ON c.ID = d.CompanyID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'ModuleRestrictionsView' AND xtype = 'V') DROP VIEW ModuleRestrictionsView
GO
CREATE VIEW ModuleRestrictionsView AS
SELECT m.*, CAST(0 AS int) AS Permission FROM Modules m
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'CTCApplications' AND xtype = 'V') DROP VIEW CTCApplications
GO
CREATE VIEW CTCApplications AS
SELECT a.*, c.Name
FROM CTC_Applications a
LEFT OUTER JOIN Clients c ON c.ID = a.ClientID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'PickerCaseView' AND xtype = 'V') DROP VIEW PickerCaseView
GO
CREATE VIEW PickerCaseView AS
SELECT v.* FROM Vehicles v
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickProfilePermissions' AND xtype = 'V') DROP VIEW QuickProfilePermissions
GO
CREATE VIEW QuickProfilePermissions AS
SELECT pp.*, m.Name
FROM ProfilePermissions pp
LEFT OUTER JOIN Modules m ON m.ID = pp.ModuleID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickProductSuppliers' AND xtype = 'V') DROP VIEW QuickProductSuppliers
GO
CREATE VIEW QuickProductSuppliers AS
SELECT ps.*, c.RefNo AS SupplierRefNo, c.Name AS SupplierName, p.RefNo AS ProductRefNo, p.Name AS ProductName
FROM ProductSuppliers ps
LEFT OUTER JOIN Clients c ON c.ID = ps.SupplierID
LEFT OUTER JOIN Products p ON p.ID = ps.ProductID
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickClientGroups' AND xtype = 'V') DROP VIEW QuickClientGroups
GO
CREATE VIEW QuickClientGroups AS
SELECT *, CAST(RefNo AS varchar(10)) + ' - ' + Name AS QuickDescription FROM ClientGroups
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickCompanies' AND xtype = 'V') DROP VIEW QuickCompanies
GO
CREATE VIEW QuickCompanies AS
SELECT * FROM Companies
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickCreditLimits' AND xtype = 'V') DROP VIEW QuickCreditLimits
GO
CREATE VIEW QuickCreditLimits AS
SELECT *, CAST(RefNo AS varchar(10)) + ' - ' + Name AS QuickDescription FROM CreditLimits
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickDepartments' AND xtype = 'V') DROP VIEW QuickDepartments
GO
CREATE VIEW QuickDepartments AS
SELECT *, CAST(RefNo AS varchar(10)) + ' - ' + Name AS QuickDescription FROM Departments
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickProductGroups' AND xtype = 'V') DROP VIEW QuickProductGroups
GO
CREATE VIEW QuickProductGroups AS
SELECT *, CAST(RefNo AS varchar(10)) + ' - ' + Name AS QuickDescription FROM ProductGroups
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickProductLimits' AND xtype = 'V') DROP VIEW QuickProductLimits
GO
CREATE VIEW QuickProductLimits AS
SELECT *, CAST(RefNo AS varchar(10)) + ' - ' + Name AS QuickDescription FROM ProductLimits
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickProductTypes' AND xtype = 'V') DROP VIEW QuickProductTypes
GO
CREATE VIEW QuickProductTypes AS
SELECT *, CAST(RefNo AS varchar(10)) + ' - ' + Name AS QuickDescription FROM ProductTypes
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickProducts' AND xtype = 'V') DROP VIEW QuickProducts
GO
CREATE VIEW QuickProducts AS
SELECT *, CAST(RefNo AS varchar(10)) + ' - ' + Name AS QuickDescription FROM Products
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickProfiles' AND xtype = 'V') DROP VIEW QuickProfiles
GO
CREATE VIEW QuickProfiles AS
SELECT * FROM Profiles
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickProjectTypes' AND xtype = 'V') DROP VIEW QuickProjectTypes
GO
CREATE VIEW QuickProjectTypes AS
SELECT *, CAST(RefNo AS varchar(10)) + ' - ' + Name AS QuickDescription FROM ProjectTypes
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickVINs' AND xtype = 'V') DROP VIEW QuickVINs
GO
CREATE VIEW QuickVINs AS
SELECT * FROM VINData
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'QuickVehicleGroups' AND xtype = 'V') DROP VIEW QuickVehicleGroups
GO
CREATE VIEW QuickVehicleGroups AS
SELECT *, CAST(RefNo AS varchar(10)) + ' - ' + Name AS QuickDescription FROM VehicleGroups
GO
-- The stock of each product (Editors.Inventory); a row is a product, its total value the amount at the average cost.
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'Inventory' AND xtype = 'V') DROP VIEW Inventory
GO
CREATE VIEW Inventory AS
SELECT *, InventoryAmount * AverageCost AS TotalValue
FROM Products
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'GetNextFreeRefNo' AND xtype = 'P') DROP PROCEDURE GetNextFreeRefNo
GO
CREATE PROCEDURE GetNextFreeRefNo
    @TableName nvarchar(128),
    @ParentID int
AS
BEGIN
    SET NOCOUNT ON
    -- Next reference number of a table: one above the highest RefNo, counted within the parent's rows
    -- (CompanyID, or ClientID for Projects, StorageID for StorageHistory) when a parent is given.
    IF @TableName = 'Activities'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM Activities
        RETURN
    END
    IF @TableName = 'BatchPayment'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM BatchPayment WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'Cards'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM Cards WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'CashDrawer'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM CashDrawer
        RETURN
    END
    IF @TableName = 'CashDrawerDetails'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM CashDrawerDetails
        RETURN
    END
    IF @TableName = 'ClientGroups'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM ClientGroups WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'Clients'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM Clients WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'Companies'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM Companies
        RETURN
    END
    IF @TableName = 'CreditLimits'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM CreditLimits WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'CustomFields'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM CustomFields
        RETURN
    END
    IF @TableName = 'Departments'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM Departments WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'PostRegions'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM PostRegions
        RETURN
    END
    IF @TableName = 'PriceLists'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM PriceLists WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'ProductGroups'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM ProductGroups WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'ProductLimits'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM ProductLimits WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'ProductPriceHistory'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM ProductPriceHistory
        RETURN
    END
    IF @TableName = 'Products'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM Products WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'ProductTypes'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM ProductTypes WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'Projects'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM Projects WHERE (@ParentID = 0 OR ClientID = @ParentID)
        RETURN
    END
    IF @TableName = 'ProjectTypes'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM ProjectTypes
        RETURN
    END
    IF @TableName = 'StorageHistory'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM StorageHistory WHERE (@ParentID = 0 OR StorageID = @ParentID)
        RETURN
    END
    IF @TableName = 'Storages'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM Storages WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'TransportRoutes'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM TransportRoutes WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'TransportZones'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM TransportZones WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'VehicleGroups'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM VehicleGroups WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'Vehicles'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM Vehicles WHERE (@ParentID = 0 OR CompanyID = @ParentID)
        RETURN
    END
    IF @TableName = 'VehicleTypes'
    BEGIN
        SELECT ISNULL(MAX(RefNo), 0) + 1 FROM VehicleTypes
        RETURN
    END
    SELECT CAST(1 AS bigint)
END
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'ChangeMeasurementUnit' AND xtype = 'P') DROP PROCEDURE ChangeMeasurementUnit
GO
CREATE PROCEDURE ChangeMeasurementUnit
    @NewUnitID int,
    @OldUnitID int
AS
BEGIN
    SET NOCOUNT ON
    -- Stored weights are held in the database unit: a value v in the old unit becomes
    -- v * old.BaseFactor / new.BaseFactor in the new one (BOLibrary.WeightToDefaultMU).
    DECLARE @Factor decimal(38, 8)
    SELECT @Factor = o.BaseFactor / n.BaseFactor
    FROM Units o, Units n
    WHERE o.ID = @OldUnitID AND n.ID = @NewUnitID AND o.BaseFactor <> 0 AND n.BaseFactor <> 0
    IF @Factor IS NULL OR @Factor = 1
        RETURN
    UPDATE OrderLines SET S1_Weight = S1_Weight * @Factor, S2_Weight = S2_Weight * @Factor,
        AdjustmentWeight = AdjustmentWeight * @Factor, SupplyWeight = SupplyWeight * @Factor, Order_MaxWeight = Order_MaxWeight * @Factor
    UPDATE Orders SET TarePainted = TarePainted * @Factor, TareClean = TareClean * @Factor, GrossSupplier = GrossSupplier * @Factor
    UPDATE VehicleWeights SET TareWeight = TareWeight * @Factor, MaxWeight = MaxWeight * @Factor
    UPDATE Vehicles SET TarePainted = TarePainted * @Factor
END
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'OrdersDetails' AND xtype = 'P') DROP PROCEDURE OrdersDetails
GO
CREATE PROCEDURE OrdersDetails
    @StartDate datetime = NULL,
    @EndDate datetime = NULL,
    @CompanyID nvarchar(1000) = NULL,
    @DepartmentID nvarchar(1000) = NULL,
    @ClientID nvarchar(1000) = NULL,
    @SupplierID nvarchar(1000) = NULL,
    @HaulierID nvarchar(1000) = NULL,
    @ClientGroupID nvarchar(1000) = NULL,
    @VehicleID nvarchar(1000) = NULL,
    @VehicleGroupID nvarchar(1000) = NULL,
    @ProjectClientID nvarchar(1000) = NULL,
    @ProjectSupplierID nvarchar(1000) = NULL,
    @ProductID nvarchar(1000) = NULL,
    @ProductGroupID nvarchar(1000) = NULL,
    @ProductTypeID nvarchar(1000) = NULL,
    @FromPlaceID nvarchar(1000) = NULL,
    @ToPlaceID nvarchar(1000) = NULL,
    @StorageID nvarchar(1000) = NULL,
    @UserID nvarchar(1000) = NULL,
    @S1_UserID nvarchar(1000) = NULL,
    @S2_UserID nvarchar(1000) = NULL,
    @RouteID nvarchar(1000) = NULL,
    @ExportedID nvarchar(1000) = NULL,
    @ProjectTypeID nvarchar(1000) = NULL,
    @SupplierGroupID nvarchar(1000) = NULL,
    @HaulierGroupID nvarchar(1000) = NULL,
    @CardNo nvarchar(1000) = NULL,
    @Direction nvarchar(1000) = NULL,
    @TareUsed nvarchar(1000) = NULL,
    @Manual nvarchar(1000) = NULL,
    @WeighingID int = NULL,
    @DepRunningNo nvarchar(max) = NULL,
    @Payment int = 3,
    @ExternalOrders int = 3,
    @Exported int = 3,
    @OnlyInsideInterval int = 0,
    @CountyNo nvarchar(1000) = NULL,
    @Notes nvarchar(1000) = NULL
AS
BEGIN
    SET NOCOUNT ON
    -- One row per weighed line of the orders that match. Every filter left NULL is not applied; the ID
    -- filters take one ID or a comma-separated list. @Payment, @Exported and @ExternalOrders: 1 only
    -- the first kind (cash / not exported / with external order), 2 only the second, 3 both.
    SELECT o.*, o.DepRunningNo AS OrderNumber, d.RefNo AS DepartmentRefNo, d.Name AS DepartmentName,
           o.ProjectName AS ProjectClientName, o.Signature AS OrderSignature, u.Signature AS UserSignature,
           l.ID AS OrderLineID, l.ProductID, l.ProductRefNo, l.ProductName, l.UnitID, l.S1_Weight, l.S2_Weight,
           l.AdjustmentWeight, l.S1_Weight - l.S2_Weight - ISNULL(l.AdjustmentWeight, 0) AS NetWeight,
           l.ProdUnitPrice, l.BaseAmount, l.VATPercent, l.TareUsed, l.S1_UserID, l.S2_UserID
    FROM Orders o
    INNER JOIN OrderLines l ON l.OrderID = o.ID AND l.RecordDeleted = 0
    LEFT OUTER JOIN Departments d ON d.ID = o.DepartmentID
    LEFT OUTER JOIN Products p ON p.ID = l.ProductID
    LEFT OUTER JOIN Vehicles v ON v.ID = o.VehicleID
    LEFT OUTER JOIN Clients sc ON sc.ID = o.SupplierID
    LEFT OUTER JOIN Clients hc ON hc.ID = o.HaulierID
    LEFT OUTER JOIN Users u ON u.ID = o.UserID
    WHERE o.RecordDeleted = 0
    AND (@StartDate IS NULL OR o.S2_DateTime >= @StartDate)
    AND (@EndDate IS NULL OR o.S2_DateTime <= @EndDate)
    AND (@OnlyInsideInterval = 0 OR @StartDate IS NULL OR o.S1_DateTime >= @StartDate)
    AND (@CompanyID IS NULL OR ',' + @CompanyID + ',' LIKE '%,' + CAST(d.CompanyID AS nvarchar(20)) + ',%')
    AND (@DepartmentID IS NULL OR ',' + @DepartmentID + ',' LIKE '%,' + CAST(o.DepartmentID AS nvarchar(20)) + ',%')
    AND (@ClientID IS NULL OR ',' + @ClientID + ',' LIKE '%,' + CAST(o.ClientID AS nvarchar(20)) + ',%')
    AND (@SupplierID IS NULL OR ',' + @SupplierID + ',' LIKE '%,' + CAST(o.SupplierID AS nvarchar(20)) + ',%')
    AND (@HaulierID IS NULL OR ',' + @HaulierID + ',' LIKE '%,' + CAST(o.HaulierID AS nvarchar(20)) + ',%')
    AND (@ClientGroupID IS NULL OR ',' + @ClientGroupID + ',' LIKE '%,' + CAST(o.ClientGroupID AS nvarchar(20)) + ',%')
    AND (@VehicleID IS NULL OR ',' + @VehicleID + ',' LIKE '%,' + CAST(o.VehicleID AS nvarchar(20)) + ',%')
    AND (@VehicleGroupID IS NULL OR ',' + @VehicleGroupID + ',' LIKE '%,' + CAST(v.VehicleGroupId AS nvarchar(20)) + ',%')
    AND (@ProjectClientID IS NULL OR ',' + @ProjectClientID + ',' LIKE '%,' + CAST(o.ProjectID AS nvarchar(20)) + ',%')
    AND (@ProjectSupplierID IS NULL OR ',' + @ProjectSupplierID + ',' LIKE '%,' + CAST(o.SupplierProjectID AS nvarchar(20)) + ',%')
    AND (@ProductID IS NULL OR ',' + @ProductID + ',' LIKE '%,' + CAST(l.ProductID AS nvarchar(20)) + ',%')
    AND (@ProductGroupID IS NULL OR ',' + @ProductGroupID + ',' LIKE '%,' + CAST(p.ProductGroupId AS nvarchar(20)) + ',%')
    AND (@ProductTypeID IS NULL OR ',' + @ProductTypeID + ',' LIKE '%,' + CAST(p.ProductTypeId AS nvarchar(20)) + ',%')
    AND (@FromPlaceID IS NULL OR ',' + @FromPlaceID + ',' LIKE '%,' + CAST(o.SupplierLocationID AS nvarchar(20)) + ',%')
    AND (@ToPlaceID IS NULL OR ',' + @ToPlaceID + ',' LIKE '%,' + CAST(o.CustomerLocationID AS nvarchar(20)) + ',%')
    AND (@StorageID IS NULL OR ',' + @StorageID + ',' LIKE '%,' + CAST(o.StorageID AS nvarchar(20)) + ',%')
    AND (@UserID IS NULL OR ',' + @UserID + ',' LIKE '%,' + CAST(o.UserID AS nvarchar(20)) + ',%')
    AND (@S1_UserID IS NULL OR ',' + @S1_UserID + ',' LIKE '%,' + CAST(l.S1_UserID AS nvarchar(20)) + ',%')
    AND (@S2_UserID IS NULL OR ',' + @S2_UserID + ',' LIKE '%,' + CAST(l.S2_UserID AS nvarchar(20)) + ',%')
    AND (@RouteID IS NULL OR ',' + @RouteID + ',' LIKE '%,' + CAST(o.TransportRouteID AS nvarchar(20)) + ',%')
    AND (@ExportedID IS NULL OR ',' + @ExportedID + ',' LIKE '%,' + CAST(o.ExportedID AS nvarchar(20)) + ',%')
    AND (@ProjectTypeID IS NULL OR ',' + @ProjectTypeID + ',' LIKE '%,' + CAST(o.ProjectTypeID AS nvarchar(20)) + ',%')
    AND (@SupplierGroupID IS NULL OR ',' + @SupplierGroupID + ',' LIKE '%,' + CAST(sc.ClientGroupID AS nvarchar(20)) + ',%')
    AND (@HaulierGroupID IS NULL OR ',' + @HaulierGroupID + ',' LIKE '%,' + CAST(hc.ClientGroupID AS nvarchar(20)) + ',%')
    AND (@CardNo IS NULL OR CAST(o.CardRefNo AS nvarchar(20)) = @CardNo)
    AND (@Direction IS NULL OR o.Direction = @Direction)
    AND (@TareUsed IS NULL OR @TareUsed = '0' OR l.TareUsed = 1)
    AND (@Manual IS NULL OR @Manual = '0' OR l.Manuel_S1 = 1 OR l.Manuel_S2 = 1)
    AND (@WeighingID IS NULL OR o.ID = @WeighingID)
    AND (@DepRunningNo IS NULL OR ',' + @DepRunningNo + ',' LIKE '%,' + CAST(o.DepRunningNo AS nvarchar(20)) + ',%')
    AND (@Payment = 3 OR (@Payment = 1 AND o.Payment = 1) OR (@Payment = 2 AND o.Payment = 0))
    AND (@Exported = 3 OR (@Exported = 1 AND o.ExportedID IS NULL) OR (@Exported = 2 AND o.ExportedID IS NOT NULL))
    AND (@ExternalOrders = 3 OR (@ExternalOrders = 1 AND o.ExternalOrderID IS NOT NULL) OR (@ExternalOrders = 2 AND o.ExternalOrderID IS NULL))
    AND (@CountyNo IS NULL OR o.CountyNo = @CountyNo)
    AND (@Notes IS NULL OR o.Notes LIKE '%' + @Notes + '%')
    ORDER BY o.S2_DateTime, o.ID, l.ID
END
GO
IF EXISTS (SELECT * FROM sysobjects WHERE name = 'Fn_StockOnDate' AND xtype = 'FN') DROP FUNCTION Fn_StockOnDate
GO
CREATE FUNCTION dbo.Fn_StockOnDate (@StorageID int, @Date datetime)
RETURNS decimal(38, 8)
AS
BEGIN
    -- Stock of a storage at a moment: the last inventory count (StorageHistory document types 0 and 1,
    -- amount in AmountIn) up to that moment, plus the movements in and out after it.
    DECLARE @InventoryDate datetime, @Stock decimal(38, 8)
    SELECT @InventoryDate = MAX(DocumentDate) FROM StorageHistory
    WHERE RecordDeleted = 0 AND StorageID = @StorageID AND DocumentType IN (0, 1) AND DocumentDate <= @Date
    SELECT @Stock = ISNULL(SUM(AmountIn), 0) FROM StorageHistory
    WHERE RecordDeleted = 0 AND StorageID = @StorageID AND DocumentType IN (0, 1) AND DocumentDate = @InventoryDate
    SELECT @Stock = @Stock + ISNULL(SUM(ISNULL(AmountIn, 0) - ISNULL(AmountOut, 0)), 0) FROM StorageHistory
    WHERE RecordDeleted = 0 AND StorageID = @StorageID AND DocumentType NOT IN (0, 1) AND DocumentDate <= @Date
    AND (@InventoryDate IS NULL OR DocumentDate > @InventoryDate)
    RETURN @Stock
END
GO
