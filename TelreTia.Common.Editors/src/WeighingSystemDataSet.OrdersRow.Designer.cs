using System;
using System.IO;
using System.Xml.Schema;
using System.Data;
using System.Xml.Serialization;
using System.Diagnostics;
using System.CodeDom.Compiler;

namespace TelreTia.Common.Editors {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class WeighingSystemDataSet : DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class OrdersDataTable : TypedTableBase<OrdersRow> {

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                WeighingSystemDataSet ds = new WeighingSystemDataSet();
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "OrdersDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    MemoryStream s1 = new MemoryStream();
                    MemoryStream s2 = new MemoryStream();
                    try {
                        XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OrdersRow : DataRow {

            private OrdersDataTable tableOrders;

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal OrdersRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableOrders = ((OrdersDataTable)(this.Table));
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ID {
                get {
                    return ((int)(this[this.tableOrders.IDColumn]));
                }
                set {
                    this[this.tableOrders.IDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public byte[] RecordVersion {
                get {
                    try {
                        return ((byte[])(this[this.tableOrders.RecordVersionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RecordVersion\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.RecordVersionColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime RecordCreated {
                get {
                    return ((System.DateTime)(this[this.tableOrders.RecordCreatedColumn]));
                }
                set {
                    this[this.tableOrders.RecordCreatedColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime RecordEdited {
                get {
                    return ((System.DateTime)(this[this.tableOrders.RecordEditedColumn]));
                }
                set {
                    this[this.tableOrders.RecordEditedColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool RecordDeleted {
                get {
                    return ((bool)(this[this.tableOrders.RecordDeletedColumn]));
                }
                set {
                    this[this.tableOrders.RecordDeletedColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool DFD {
                get {
                    return ((bool)(this[this.tableOrders.DFDColumn]));
                }
                set {
                    this[this.tableOrders.DFDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int DepartmentID {
                get {
                    return ((int)(this[this.tableOrders.DepartmentIDColumn]));
                }
                set {
                    this[this.tableOrders.DepartmentIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int DepRunningNo {
                get {
                    try {
                        return ((int)(this[this.tableOrders.DepRunningNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DepRunningNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.DepRunningNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int InvoiceNo {
                get {
                    try {
                        return ((int)(this[this.tableOrders.InvoiceNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InvoiceNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.InvoiceNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ShippingNotesNo {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ShippingNotesNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ShippingNotesNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ShippingNotesNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int VehicleID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.VehicleIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VehicleID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.VehicleIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int VehicleRefNo {
                get {
                    try {
                        return ((int)(this[this.tableOrders.VehicleRefNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VehicleRefNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.VehicleRefNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string VehicleRegNo {
                get {
                    try {
                        return ((string)(this[this.tableOrders.VehicleRegNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VehicleRegNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.VehicleRegNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int VehicleWeightID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.VehicleWeightIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VehicleWeightID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.VehicleWeightIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ClientID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ClientIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ClientID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ClientIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ClientRefNo {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ClientRefNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ClientRefNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ClientRefNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ClientName {
                get {
                    try {
                        return ((string)(this[this.tableOrders.ClientNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ClientName\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ClientNameColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ClientAddress1 {
                get {
                    try {
                        return ((string)(this[this.tableOrders.ClientAddress1Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ClientAddress1\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ClientAddress1Column] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ClientAddress2 {
                get {
                    try {
                        return ((string)(this[this.tableOrders.ClientAddress2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ClientAddress2\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ClientAddress2Column] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ClientGroupID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ClientGroupIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ClientGroupID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ClientGroupIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ProjectID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ProjectIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ProjectID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ProjectIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ProjectRefNo {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ProjectRefNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ProjectRefNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ProjectRefNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ProjectName {
                get {
                    try {
                        return ((string)(this[this.tableOrders.ProjectNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ProjectName\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ProjectNameColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OrderTxt {
                get {
                    try {
                        return ((string)(this[this.tableOrders.OrderTxtColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OrderTxt\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.OrderTxtColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Status {
                get {
                    return ((int)(this[this.tableOrders.StatusColumn]));
                }
                set {
                    this[this.tableOrders.StatusColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ZoneID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ZoneIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ZoneID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ZoneIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ZoneKm {
                get {
                    try {
                        return ((string)(this[this.tableOrders.ZoneKmColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ZoneKm\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ZoneKmColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime S1_DateTime {
                get {
                    return ((System.DateTime)(this[this.tableOrders.S1_DateTimeColumn]));
                }
                set {
                    this[this.tableOrders.S1_DateTimeColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime S2_DateTime {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableOrders.S2_DateTimeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'S2_DateTime\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.S2_DateTimeColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool Payment {
                get {
                    return ((bool)(this[this.tableOrders.PaymentColumn]));
                }
                set {
                    this[this.tableOrders.PaymentColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool PaymentCard {
                get {
                    return ((bool)(this[this.tableOrders.PaymentCardColumn]));
                }
                set {
                    this[this.tableOrders.PaymentCardColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool PaymentCheck {
                get {
                    return ((bool)(this[this.tableOrders.PaymentCheckColumn]));
                }
                set {
                    this[this.tableOrders.PaymentCheckColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool PrintPrice {
                get {
                    return ((bool)(this[this.tableOrders.PrintPriceColumn]));
                }
                set {
                    this[this.tableOrders.PrintPriceColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool PrintMedia {
                get {
                    return ((bool)(this[this.tableOrders.PrintMediaColumn]));
                }
                set {
                    this[this.tableOrders.PrintMediaColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ExportedID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ExportedIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExportedID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ExportedIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ExternalOrderID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ExternalOrderIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalOrderID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ExternalOrderIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ExternalOrderDetailID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.ExternalOrderDetailIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalOrderDetailID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ExternalOrderDetailIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int CreditFromID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.CreditFromIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CreditFromID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.CreditFromIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CreditReason {
                get {
                    try {
                        return ((string)(this[this.tableOrders.CreditReasonColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CreditReason\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.CreditReasonColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CreditApproval {
                get {
                    try {
                        return ((string)(this[this.tableOrders.CreditApprovalColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CreditApproval\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.CreditApprovalColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ReferenceNo {
                get {
                    try {
                        return ((string)(this[this.tableOrders.ReferenceNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ReferenceNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.ReferenceNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IncludeTransport {
                get {
                    return ((bool)(this[this.tableOrders.IncludeTransportColumn]));
                }
                set {
                    this[this.tableOrders.IncludeTransportColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime DeliveryDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableOrders.DeliveryDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DeliveryDate\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.DeliveryDateColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int UserID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.UserIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'UserID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.UserIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Notes {
                get {
                    try {
                        return ((string)(this[this.tableOrders.NotesColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Notes\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.NotesColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Notes2 {
                get {
                    try {
                        return ((string)(this[this.tableOrders.Notes2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Notes2\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.Notes2Column] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int CardRefNo {
                get {
                    try {
                        return ((int)(this[this.tableOrders.CardRefNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CardRefNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.CardRefNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CountyNo {
                get {
                    try {
                        return ((string)(this[this.tableOrders.CountyNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CountyNo\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.CountyNoColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int HaulierID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.HaulierIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'HaulierID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.HaulierIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int LinkedOrderID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.LinkedOrderIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'LinkedOrderID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.LinkedOrderIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int TrailerID {
                get {
                    try {
                        return ((int)(this[this.tableOrders.TrailerIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TrailerID\' in table \'Orders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrders.TrailerIDColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
