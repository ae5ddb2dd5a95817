/*
 * Defines the nested data types behind TransactionExporter: field descriptors (ExpField), export
 * formats (ExpFormat, itself an ArrayList carrying format-level settings), three comparers and the
 * enums these types use. Some setters enforce their own rules: they throw on empty names, silently
 * ignore out-of-range numbers or clamp a flag to 0 or 1. The comparers implement the non-generic
 * IComparer, so they can be passed to ArrayList.Sort or BinarySearch. CompareFormatsByName orders
 * formats by Name, CompareFieldsByName orders fields by FieldName then AliasName, and
 * CompareFieldsByPos orders fields by NestLevel then Position. ExpException is a plain
 * message-only exception type.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using StringParser = TelreTia.Common.Library.StringParser;
using DBFunctions = TelreTia.Common.Library.DBFunctions;
using DBCms = TelreTia.Common.Data.DBCms;
using DatetimeFunctions = TelreTia.Common.Library.DatetimeFunctions;
using Format = TelreTia.Common.Library.Format;

namespace TelreTia.Common.Exporter {
    public partial class TransactionExporter {
        private partial class ExpField {

            /// <summary>
            /// An empty string throws ArgumentException and leaves the old name in place; a null
            /// value fails earlier, on the Length check itself.
            /// </summary>
            public string FieldName {
                get {
                    return mFldName;
                }
                set {
                    if (value.Length > 0)
                        mFldName = value;
                    else {
                        throw new ArgumentException("Invalid argument value [FieldName]");
                    }
                }
            }

            /// <summary>
            /// Negative values are dropped without an error, so the previous GivenPos is kept.
            /// </summary>
            public int GivenPos {
                get {
                    return mGivenPos;
                }
                set {
                    if (value >= 0)
                        mGivenPos = value;
                }
            }

            public bool GroupField {
                get {
                    return mGroupField;
                }

                set {
                    mGroupField = value;
                }
            }


            public eFieldType Type {
                get {
                    return mType;
                }

                set {
                    mType = value;
                }
            }


            public string AliasName {
                get {
                    return mAlias;
                }

                set {
                    mAlias = value;
                }
            }

            public int Length {
                get {
                    return mLength;
                }

                set {
                    mLength = value;
                }
            }

            public string Format {
                get {
                    return mFormat;
                }

                set {
                    mFormat = value;
                }
            }

            /// <summary>
            /// The stored byte is normalised to a flag: since a byte cannot be negative, only 0
            /// stays 0 and any other value becomes 1 (for example, 5 is stored as 1). IIf returns
            /// an object, which is why Conversions.ToByte is needed.
            /// </summary>
            public byte KeyField {
                get {
                    return mKeyField;
                }

                set {
                    mKeyField = Conversions.ToByte(Interaction.IIf(value <= 0, 0, 1));
                }
            }

            public string PreSeparator {
                get {
                    return mPreSeparator;
                }

                set {
                    mPreSeparator = value;
                }
            }

            /// <summary>
            /// Negative values are ignored. NestLevel is the primary sort key in
            /// CompareFieldsByPos.
            /// </summary>
            public int NestLevel {
                get {
                    return mNestLevel;
                }

                set {
                    if (value >= 0)
                        mNestLevel = value;
                }
            }

            public eNumFieldAlign NumFieldAlign {
                get {
                    return mNumFieldAlign;
                }

                set {
                    mNumFieldAlign = value;
                }
            }

            /// <summary>
            /// The setter accepts -1 and anything higher; smaller values are ignored and keep the
            /// old Position. Within one nest level, CompareFieldsByPos puts a field at -1 before
            /// one at 0.
            /// </summary>
            public int Position {
                get {
                    return mPosition;
                }

                set {
                    if (value >= -1)
                        mPosition = value;
                }
            }

            public string PostSeparator {
                get {
                    return mPostSeparator;
                }

                set {
                    mPostSeparator = value;
                }
            }

            public string Calculus {
                get {
                    return mCalculus;
                }

                set {
                    mCalculus = value;
                }
            }
        }

        /// <summary>
        /// Because ExpFormat derives from ArrayList, a format is itself a list, and its items can
        /// be sorted with the field comparers below.
        /// </summary>
        private class ExpFormat : System.Collections.ArrayList {
            private string mName;
            private string mDescription;
            private eGroupType mGrouped;
            private eCodePage mCP;
            private bool mTransportOff;
            private bool mIncludeCash;
            private bool mExportable;
            private string mWhereClause;
            private string mOrderByClause;


            /// <summary>
            /// Only six of the nine fields are set here. mExportable stays false, and both clauses
            /// stay null until they are assigned.
            /// </summary>
            public ExpFormat() : base() {
                mName = "";
                mDescription = "";
                mGrouped = eGroupType.gtNoGroup;
                mCP = eCodePage.cpNone;
                mTransportOff = false;
                mIncludeCash = false;

            }


            /// <summary>
            /// This follows the same rule as ExpField.FieldName: an empty name throws and the
            /// stored value does not change. CompareFormatsByName depends on Name not being null.
            /// </summary>
            public string Name {
                get {
                    return mName;
                }
                set {
                    if (value.Length > 0)
                        mName = value;
                    else {
                        throw new ArgumentException("Invalid argument value [Name]");
                    }
                }
            }

            public eCodePage CP {
                get {
                    return mCP;
                }

                set {
                    mCP = value;
                }
            }

            /// <summary>
            /// The constructor starts Description as an empty string, yet the setter rejects empty
            /// strings, so once a description is set it cannot be cleared back to empty.
            /// </summary>
            public string Description {
                get {
                    return mDescription;
                }
                set {
                    if (value.Length > 0)
                        mDescription = value;
                    else {
                        throw new ArgumentException("Invalid argument value [Description]");
                    }
                }
            }

            public eGroupType Grouped {
                get {
                    return mGrouped;
                }

                set {
                    mGrouped = value;
                }
            }

            public bool TransportOff {
                get {
                    return mTransportOff;
                }

                set {
                    mTransportOff = value;
                }
            }

            public bool IncludeCash {
                get {
                    return mIncludeCash;
                }

                set {
                    mIncludeCash = value;
                }
            }

            public bool Exportable {
                get {
                    return mExportable;
                }

                set {
                    mExportable = value;
                }
            }

            public string WhereClause {
                get {
                    return mWhereClause;
                }

                set {
                    mWhereClause = value;
                }
            }

            public string OrderByClause {
                get {
                    return mOrderByClause;
                }

                set {
                    mOrderByClause = value;
                }
            }
        }

        private class CompareFormatsByName : System.Collections.IComparer {
            public CompareFormatsByName() : base() {
            }

            /// <summary>
            /// Each argument must be an ExpFormat. Any other type raises InvalidCastException,
            /// which is recorded through ProjectData.SetProjectError (the VB Err state) and then
            /// rethrown to the caller.
            /// </summary>
            public int Compare(object Format1, object Format2) {
                ExpFormat cFormat1;
                ExpFormat cFormat2;
                int Compare = default;
                try {
                    cFormat1 = (ExpFormat)Format1;
                    cFormat2 = (ExpFormat)Format2;
                }
                catch (Exception ex) {
                    var oEx = ex;
                    ProjectData.SetProjectError(ex);
                    throw oEx;
                }

                // Equality is tested first with a case-sensitive ordinal Equals. Otherwise
                // CompareString with TextCompare false makes a binary comparison, so "B" sorts
                // before "a" because 0x42 is less than 0x61, and Compare returns -1.
                if (cFormat1.Name.Equals(cFormat2.Name))
                    Compare = 0;
                else if (Conversions.ToBoolean(Operators.CompareString(cFormat1.Name, cFormat2.Name, false) > 0))
                    Compare = 1;
                else
                    Compare = -1;
                return Compare;
            }
        }

        private class CompareFieldsByName : System.Collections.IComparer {
            public CompareFieldsByName() : base() {
            }

            /// <summary>
            /// Fields are ordered by FieldName and then by AliasName, both compared in binary,
            /// case-sensitive order. As an example, ("AMT","X") compared with ("AMT","A") returns 1
            /// because the names tie and "X" is greater than "A".
            /// </summary>
            public int Compare(object Field1, object Field2) {
                ExpField cField1;
                ExpField cField2;
                try {
                    cField1 = (ExpField)Field1;
                    cField2 = (ExpField)Field2;
                }
                catch (Exception ex) {
                    var oEx = ex;
                    ProjectData.SetProjectError(ex);
                    throw oEx;
                }

                // AliasName is read only when the two FieldNames are equal, so the alias acts
                // purely as the tie-breaker.
                if (cField1.FieldName.Equals(cField2.FieldName)) {
                    if (cField1.AliasName.Equals(cField2.AliasName))
                        return 0;
                    else if (Conversions.ToBoolean(Operators.CompareString(cField1.AliasName, cField2.AliasName, false) > 0))
                        return 1;
                    else
                        return -1;
                }
                else if (Conversions.ToBoolean(Operators.CompareString(cField1.FieldName, cField2.FieldName, false) > 0))
                    return 1;
                else
                    return -1;
            }
        }

        private class CompareFieldsByPos : System.Collections.IComparer {
            public CompareFieldsByPos() : base() {
            }

            /// <summary>
            /// The nesting depth is compared before the position, so every field at a lower
            /// NestLevel comes before any deeper field. For example, (NestLevel 0, Position 5)
            /// against (NestLevel 1, Position 0) returns -1, and two fields with the same level and
            /// position return 0.
            /// </summary>
            public int Compare(object Field1, object Field2) {
                ExpField cField1;
                ExpField cField2;
                try {
                    cField1 = (ExpField)Field1;
                    cField2 = (ExpField)Field2;
                }
                catch (Exception ex) {
                    var oEx = ex;
                    ProjectData.SetProjectError(ex);
                    throw oEx;
                }

                if (cField1.NestLevel == cField2.NestLevel) {
                    if (cField1.Position == cField2.Position)
                        return 0;
                    else if (cField1.Position > cField2.Position)
                        return 1;
                    else
                        return -1;
                }
                else if (cField1.NestLevel > cField2.NestLevel)
                    return 1;
                else
                    return -1;
            }
        }
        // Database types
        public enum eDBType {
            /// <summary>
            /// The integer values are given explicitly, so they stay fixed if members are reordered
            /// or new ones are added.
            /// </summary>
            dbtNone = 0,
            dbtSQLServer = 1,
            dbtMSAccess = 2,
            dbtUnknown = 3
        }

        // Field Types
        public enum eFieldType {
            /// <summary>
            /// This selects how a field's value is treated in the export. The Type property of
            /// ExpField holds it.
            /// </summary>
            ftString = 0,
            ftNumeric = 1,
            ftDate = 2,
            ftLogical = 3
        }

        // Field Alignments
        public enum eNumFieldAlign {
            /// <summary>
            /// ExpField.NumFieldAlign holds one of these values.
            /// </summary>
            nfaLeft = 0,
            nfaRight = 1,
            nfaLeadingZero = 2
        }

        /// <summary>
        /// ExpFormat.Grouped holds one of these values and defaults to gtNoGroup in the ExpFormat
        /// constructor.
        /// </summary>
        public enum eGroupType {
            gtNoGroup = 0,
            gtGroup = 1,
            gtGrpDet = 2,
            gtNCC = 3,
            gtKOLO = 4,
            gtKOMMFAKT = 5
        }

        // Codepage types
        public enum eCodePage {
            /// <summary>
            /// ExpFormat.CP holds one of these values and defaults to cpNone.
            /// </summary>
            cpNone = 0,
            cpDOSNordic = 1,
            cpANSI = 2
        }

        // Different ordering types
        public enum eOrderBy {
            obNone = 0,
            obClientID = 1,
            obClientName = 2
        }
    }

    // Custom exception class

    public class ExpException : Exception {

        /// <summary>
        /// Only a message is passed to the base Exception; this type has no constructor that takes
        /// an inner exception.
        /// </summary>
        public ExpException(string Message) : base(Message) {
        }
    }
}
