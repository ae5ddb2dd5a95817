/*
 * Turns database rows into text exports described by named formats: each ExpFormat is a list of
 * ExpField entries saying which column to read and how to render it as fixed-width or
 * separator-delimited text. Setting ConnectionString test-opens the database and records its
 * dialect in mDBType, which BuildIsNullCondition and SQLDate later read to choose Access or SQL
 * Server syntax. Formats must be registered through CreateFormat before AddFieldToFormat can
 * attach fields to them, and both methods sort mFormats by name with CompareFormatsByName before
 * each BinarySearch. Query text is assembled from CreateSQLField, WherePartOfSQL,
 * WherePartOfUpdate and OrderPartOfSQL, filtered by mCompanyID, while FieldToText renders each
 * value and applies the code page in mCP. The code page, description and where clause of a format
 * are read from comments near the top of an XML file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.VisualBasic;

namespace TelreTia.Common.Exporter
{
    public partial class StaticExporter
    {
#region Private members

        /// <summary>
        /// Assigned only after the setter's test open and close succeed, so it stays empty until a
        /// working string has been given.
        /// </summary>
        string mConnectionString;
        string mCommandString;
        /// <summary>
        /// Declared dynamic because it holds either an OleDbConnection or a SqlConnection, and the
        /// same Open and Close calls must work on both; the setter sets it back to null after its
        /// test.
        /// </summary>
        dynamic mConnection;
        dynamic mCommand;
        dynamic mReader;
        /// <summary>
        /// Set by the ConnectionString setter; BuildIsNullCondition and SQLDate switch on it, and
        /// every value other than dbtMSAccess gets SQL Server syntax.
        /// </summary>
        eDBType mDBType;
        int mDptNo;
        int mExportedID;
        /// <summary>
        /// Holds ExpFormat objects; entries are appended unsorted, so every lookup sorts the list
        /// by name first.
        /// </summary>
        ArrayList mFormats;
        int mRecordsAffected;
        string mAppPath;
        /// <summary>
        /// Chooses the character substitution in ConvertText; cpNone and cpANSI leave text
        /// unchanged.
        /// </summary>
        eCodePage mCP;
        /// <summary>
        /// When above zero, both where fragments add a CompanyID condition; at zero, the default,
        /// they return an empty string.
        /// </summary>
        int mCompanyID;
        #endregion

#region Private classes

        /// <summary>
        /// Describes one output column: the source field, how its value is rendered (type, format,
        /// width, alignment) and the text written before and after it.
        /// </summary>
        class ExpField
        {
            string mFldName;
            string mPreSeparator;
            string mPostSeparator;
            string mAlias;
            string mFormat;
            string mPreSepReplacement;
            string mPostSepReplacement;
            int mLength;
            eFieldType mType;
            eNumFieldAlign mNumFieldAlign;
            string mTableName;
            int mPosition;

            /// <summary>
            /// The defaults give a left-aligned string field with Length 0, which means FieldToText
            /// neither pads nor truncates it.
            /// </summary>
            public ExpField()
            {
                mFldName = "";
                mAlias = "";
                mType = eFieldType.ftString;
                mNumFieldAlign = eNumFieldAlign.nfaLeft;
                mLength = 0;
                mFormat = "";
                mPreSeparator = "";
                mPostSeparator = "";
                mTableName = "";
                mPreSepReplacement = "";
                mPostSepReplacement = "";
                mPosition = 1;
            }

            public string FieldName
            {
                get
                {
                    return mFldName;
                }

                set
                {
                    // An empty name is rejected; a null value fails on the Length call before the
                    // check.
                    if (value.Length > 0)
                        mFldName = value;
                    else
                    {
                        throw new ArgumentException("Invalid argument value [FieldName]");
                    }
                }
            }

            public eFieldType Type
            {
                get
                {
                    return mType;
                }

                set
                {
                    mType = value;
                }
            }

            public string AliasName
            {
                get
                {
                    return mAlias;
                }

                set
                {
                    mAlias = value;
                }
            }

            public int Length
            {
                get
                {
                    return mLength;
                }

                set
                {
                    // Zero is allowed and means free width; only negative values throw.
                    if (value >= 0)
                        mLength = value;
                    else
                    {
                        throw new ArgumentException("Invalid argument value [Length]");
                    }
                }
            }

            public string Format
            {
                get
                {
                    return mFormat;
                }

                set
                {
                    mFormat = value;
                }
            }

            public string PreSeparator
            {
                get
                {
                    return mPreSeparator;
                }

                set
                {
                    mPreSeparator = value;
                }
            }

            public eNumFieldAlign NumFieldAlign
            {
                get
                {
                    return mNumFieldAlign;
                }

                set
                {
                    mNumFieldAlign = value;
                }
            }

            public string PostSeparator
            {
                get
                {
                    return mPostSeparator;
                }

                set
                {
                    mPostSeparator = value;
                }
            }

            public string TableName
            {
                get
                {
                    return mTableName;
                }

                set
                {
                    mTableName = value;
                }
            }

            /// <summary>
            /// Text written in place of PreSeparator wherever it occurs inside a string value, so
            /// the data cannot be mistaken for the separator.
            /// </summary>
            public string PreSepReplacement
            {
                get
                {
                    return mPreSepReplacement;
                }

                set
                {
                    mPreSepReplacement = value;
                }
            }

            public string PostSepReplacement
            {
                get
                {
                    return mPostSepReplacement;
                }

                set
                {
                    mPostSepReplacement = value;
                }
            }

            public int Position
            {
                get
                {
                    return mPosition;
                }

                set
                {
                    // Values of zero or below are ignored without an error, and the previous
                    // position is kept.
                    if (value > 0)
                        mPosition = value;
                }
            }
        }

        /// <summary>
        /// A named list of ExpField entries; because it inherits ArrayList, fields are added with
        /// Add and iterated in the order they were added.
        /// </summary>
        class ExpFormat : ArrayList
        {
            string mName;
            string mDescription;
            bool mGrouped;
            eCodePage mCP;
            string mWhereClause;

            /// <summary>
            /// WhereClause is not set here and stays null until assigned.
            /// </summary>
            public ExpFormat()
            {
                mName = "";
                mDescription = "";
                mGrouped = false;
                mCP = eCodePage.cpNone;
            }

            public string Name
            {
                get
                {
                    return mName;
                }

                set
                {
                    if (value.Length > 0)
                        mName = value;
                    else
                    {
                        throw new ArgumentException("Invalid argument value [Name]");
                    }
                }
            }

            public eCodePage CP
            {
                get
                {
                    return mCP;
                }

                set
                {
                    mCP = value;
                }
            }

            public string Description
            {
                get
                {
                    return mDescription;
                }

                set
                {
                    // CreateFormat passes its description straight through, so an empty
                    // description makes CreateFormat throw ArgumentException.
                    if (value.Length > 0)
                        mDescription = value;
                    else
                    {
                        throw new ArgumentException("Invalid argument value [Description]");
                    }
                }
            }

            public bool Grouped
            {
                get
                {
                    return mGrouped;
                }

                set
                {
                    mGrouped = value;
                }
            }

            public string WhereClause
            {
                get
                {
                    return mWhereClause;
                }

                set
                {
                    mWhereClause = value;
                }
            }
        }

        /// <summary>
        /// Orders formats by Name with ordinal comparison; sorting and BinarySearch on mFormats
        /// must both use this comparer or lookups miss.
        /// </summary>
        class CompareFormatsByName : IComparer
        {
            public CompareFormatsByName()
            {

            }

            public int Compare(Object Format1, Object Format2)
            {
                ExpFormat f1 = default(ExpFormat), f2 = default(ExpFormat);

                try
                {
                    f1 = (ExpFormat)Format1;
                    f2 = (ExpFormat)Format2;
                }
                catch (Exception e)
                {
                    throw e;
                }

                // Ordinal comparison is case-sensitive: "B" (66) against "a" (97) gives -1, so
                // upper-case names sort before lower-case ones.
                if (f1.Name.Equals(f2.Name))
                    return 0;
                else
                {
                    if (string.CompareOrdinal(f1.Name, f2.Name) > 0)
                        return 1;
                    else
                        return -1;
                }
            }
        }

        /// <summary>
        /// Orders fields by FieldName, then by AliasName when the names are equal.
        /// </summary>
        class CompareFieldsByName : IComparer
        {
            public CompareFieldsByName()
            {
            }

            public int Compare(object Field1, object Field2)
            {
                ExpField f1 = default(ExpField), f2 = default(ExpField);

                try
                {
                    f1 = (ExpField)Field1;
                    f2 = (ExpField)Field2;
                }
                catch (Exception e)
                {
                    throw e;
                }

                // Fields named "Amount" with aliases "A1" and "A2" compare as -1 through the alias
                // branch; only equal name and alias give 0.
                if (f1.FieldName.Equals(f2.FieldName))
                {
                    if (f1.AliasName.Equals(f2.AliasName))
                        return 0;
                    else
                    {
                        if (string.CompareOrdinal(f1.AliasName, f2.AliasName) > 0)
                            return 1;
                        else
                            return -1;
                    }
                }
                else
                {
                    if (string.CompareOrdinal(f1.FieldName, f2.FieldName) > 0)
                        return 1;
                    else
                        return -1;
                }
            }
        }

        /// <summary>
        /// Compares TableName alone, so any two fields from the same table compare as equal
        /// whatever their names.
        /// </summary>
        class CompareFieldsByTable : IComparer
        {
            public CompareFieldsByTable()
            {

            }

            public int Compare(Object Field1, Object Field2)
            {
                ExpField f1 = default(ExpField), f2 = default(ExpField);

                try
                {
                    f1 = (ExpField)Field1;
                    f2 = (ExpField)Field2;
                }
                catch (Exception e)
                {
                    throw e;
                }

                if (f1.TableName.Equals(f2.TableName))
                    return 0;
                else
                {
                    if (string.CompareOrdinal(f1.TableName, f2.TableName) > 0)
                        return 1;
                    else
                        return -1;
                }
            }
        }
        #endregion

#region Public enums

        public enum eDBType : int
        {
            dbtNone = 0,
            dbtSQLServer = 1,
            dbtMSAccess = 2,
            /// <summary>
            /// Recorded when the connection string contains neither marker; the connection is still
            /// built as a SqlConnection.
            /// </summary>
            dbtUnknown = 3,
        }

        public enum eFieldType : int
        {
            ftString = 0,
            ftNumeric = 1,
            ftDate = 2,
            ftLogical = 3,
        }

        /// <summary>
        /// Used in FieldToText for every field type; nfaLeadingZero zero-fills only numeric fields
        /// and pads the others on the right.
        /// </summary>
        public enum eNumFieldAlign : int
        {
            nfaLeft = 0,
            nfaRight = 1,
            nfaLeadingZero = 2,
        }

        public enum eCodePage : int
        {
            cpNone = 0,
            cpDOSNordic = 1,
            cpANSI = 2,
        }
        #endregion

#region "Constructors"

        /// <summary>
        /// mAppPath begins as the executing assembly's file path and is cut twice, so
        /// "root\app\bin\tool.dll" becomes "root\app\bin" and then "root\app".
        /// </summary>
        public StaticExporter()
        {
            mAppPath = Assembly.GetExecutingAssembly().Location;
            mConnectionString = "";
            mCommandString = "";
            mDBType = eDBType.dbtNone;
            mDptNo = 0;
            mExportedID = 0;
            mFormats = new ArrayList();
            mAppPath = JustParentFolder(mAppPath);
            mAppPath = JustParentFolder(mAppPath);
            mRecordsAffected = 0;
            mCP = eCodePage.cpNone;
        }

        public StaticExporter(string ConnectionString) : this()
        {
            // Goes through the property so the string is validated by a real open; a failing
            // string throws ExpException out of the constructor.
            this.ConnectionString = ConnectionString;
        }
        #endregion

#region Public members

        /// <summary>
        /// Returns the path of the current application
        /// </summary>
        /// <returns>String</returns>
        public string MyAppPath
        {
            get
            {
                return mAppPath;
            }
        }

        public string ConnectionString
        {
            get
            {
                return mConnectionString;
            }

            set
            {
                try
                {
                    // The provider is chosen by substring: ".Jet." selects OleDb and Access, and
                    // the lower-case "server" selects SqlClient. IndexOf is case-sensitive, so a
                    // string that has only "Server=" falls through to dbtUnknown.
                    if (value.IndexOf(".Jet.") >= 0)
                    {
                        mDBType = eDBType.dbtMSAccess;
                        mConnection = new System.Data.OleDb.OleDbConnection(value);
                    }
                    else if (value.IndexOf("server") >= 0)
                    {
                        mDBType = eDBType.dbtSQLServer;
                        mConnection = new System.Data.SqlClient.SqlConnection(value);
                    }
                    else
                    {
                        mDBType = eDBType.dbtUnknown;
                        mConnection = new System.Data.SqlClient.SqlConnection(value);
                    }

                    // Open and Close only test that the database can be reached; no connection is
                    // kept, and the string is stored only when no exception occurs.
                    mConnection.Open();
                    mConnection.Close();
                    mConnection = null;
                    mConnectionString = value;
                }
                catch (Exception e)
                {
                    // Every failure, whether in provider construction or in Open, surfaces as this
                    // single ExpException message.
                    throw new ExpException("Invalid connection string");
                }
            }
        }

        public eDBType DBType
        {
            get
            {
                return mDBType;
            }
        }

        public int RecordsAffected
        {
            get
            {
                return mRecordsAffected;
            }
        }
        #endregion

#region Private members

        /// <summary>
        /// The format must already exist through CreateFormat. The checks run in order: an empty
        /// format name gives "Invalid format name", an unknown format gives "Inexistent format",
        /// and an empty field name gives "Invalid field name".
        /// </summary>
        void AddFieldToFormat(string FormatName, string FieldName, string FieldAlias = "", eFieldType FieldType = eFieldType.ftString, int Length = 0, string Format = "", string Preseparator = "", string PostSeparator = "", eNumFieldAlign NumFieldAlign = eNumFieldAlign.nfaLeft, string PreSepReplacement = "", string PostSepReplacement = "", string TableName = "", int Position = 1)
        {
            ExpFormat aFmt;
            ExpField f;
            CompareFormatsByName fCmp = new CompareFormatsByName();
            ExpException ex;
            int idx;

            if (FormatName.Length > 0)
            {
                aFmt = new ExpFormat();
                aFmt.Name = FormatName;
                // CreateFormat appends new formats at the end, so the list must be sorted again
                // before BinarySearch can give a valid index.
                mFormats.Sort(fCmp);
                // The probe carries only the name, which is all CompareFormatsByName reads.
                idx = mFormats.BinarySearch(aFmt, fCmp);
                if (idx >= 0)
                {
                    aFmt = null;
                    aFmt = ((ExpFormat)mFormats[idx]);
                    if (FieldName.Length > 0)
                    {
                        f = new ExpField();
                        f.FieldName = FieldName;
                        f.AliasName = FieldAlias;
                        f.Type = FieldType;
                        f.Length = Length;
                        f.Format = Format;
                        //converts special characters <EOL> and <TAB> to \r\n and \t
                        f.PreSeparator = Preseparator.Replace("<EOL>", "\r\n").Replace("<TAB>", "\t");
                        f.PostSeparator = PostSeparator.Replace("<EOL>", "\r\n").Replace("<TAB>", "\t");
                        f.NumFieldAlign = NumFieldAlign;
                        // The replacement strings are stored as given, without the <EOL> and <TAB>
                        // conversion applied to the separators.
                        f.PreSepReplacement = PreSepReplacement;
                        f.PostSepReplacement = PostSepReplacement;
                        f.TableName = TableName;
                        f.Position = Position;
                        // Appended at the end, so the format lists its fields in the order of
                        // these calls; Position is stored but not used for ordering here.
                        aFmt.Add(f);
                    }
                    else
                    {
                        ex = new ExpException("Invalid field name");
                        throw ex;
                    }
                }
                else
                {
                    ex = new ExpException("Inexistent format");
                    throw ex;
                }
            }
            else
            {
                ex = new ExpException("Invalid format name");
                throw ex;
            }
        }

        /// <summary>
        /// For a field "Price", Access gets "ISNULL(Price)" or "NOT ISNULL(Price)", and every other
        /// database type gets "Price IS NULL" or "Price IS NOT NULL". An empty field name throws.
        /// </summary>
        string BuildIsNullCondition(string Field, bool ShouldItBeNull)
        {
            string result = "";
            ExpException ex;

            if (Field.Length > 0)
            {
                switch (mDBType)
                {
                    case eDBType.dbtMSAccess:
                        {
                            if (!ShouldItBeNull)
                                result = "NOT ";
                            result = result + "ISNULL(" + Field + ")";
                            break;
                        }

                    default:
                        {
                            result = Field + " IS ";
                            if (!ShouldItBeNull)
                                result += "NOT ";
                            result += "NULL";
                            break;
                        }
                }
            }
            else
            {
                ex = new ExpException("Invalid field name");
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Applied to string values in FieldToText before any separator replacement.
        /// </summary>
        string ConvertText(string StringToConvert)
        {
            switch (mCP)
            {
                case eCodePage.cpDOSNordic:
                    {
                        // Only cpDOSNordic changes anything: each of the six Nordic letters is
                        // swapped for the single character whose code is given, and all other
                        // characters pass through unchanged.
                        StringToConvert = StringToConvert.Replace("å", Strings.Chr(134).ToString());
                        StringToConvert = StringToConvert.Replace("Å", Strings.Chr(143).ToString());
                        StringToConvert = StringToConvert.Replace("æ", Strings.Chr(145).ToString());
                        StringToConvert = StringToConvert.Replace("Æ", Strings.Chr(146).ToString());
                        StringToConvert = StringToConvert.Replace("ø", Strings.Chr(155).ToString());
                        StringToConvert = StringToConvert.Replace("Ø", Strings.Chr(157).ToString());
                        break;
                    }
            }

            return StringToConvert;
        }

        /// <summary>
        /// Adds a format only when no format of that name exists. When the name is already present,
        /// the list is left as it was and the call returns normally.
        /// </summary>
        void CreateFormat(string Name, string Description, bool Grouped, eCodePage CP, string whereClause)
        {
            ExpException ex;

            if (Name.Length > 0)
            {
                ExpFormat f = new ExpFormat();
                CompareFormatsByName fCmp = new CompareFormatsByName();

                f.Name = Name;
                f.Description = Description;
                f.Grouped = Grouped;
                f.CP = CP;
                f.WhereClause = whereClause;
                mFormats.Sort(fCmp);
                // The new format goes at the end, so mFormats may be unsorted until the next
                // lookup sorts it.
                if (mFormats.BinarySearch(f, fCmp) < 0)
                    mFormats.Add(f);
                else
                {
                    ex = new ExpException("Format already existing");
                }
            }
            else
            {
                ex = new ExpException("Invalid format name");
                throw ex;
            }
        }

        /// <summary>
        /// Builds one select-list entry. A "?" in the field splits it into two columns with
        /// suffixed aliases. Otherwise the field is returned, with " AS alias" added when an alias
        /// is given.
        /// </summary>
        string CreateSQLField(string Field, String FieldAlias)
        {
            ExpException ex;
            string sqlFld = "";
            string[] flt;

            // Trimming comes first, so a field made only of spaces counts as empty and throws.
            Field = Field.Trim();
            FieldAlias = FieldAlias.Trim();
            // The test is > 0, so a "?" at the very start does not split the field.
            if (Field.IndexOf("?") > 0)
            {
                flt = Field.Split('?');
                // "StartDate?EndDate" with alias "Per" gives "StartDate AS Per_1, EndDate AS
                // Per_2". Text after a second "?" is dropped.
                sqlFld = flt[0] + " AS " + FieldAlias + "_1, " + flt[1] + " AS " + FieldAlias + "_2";
            }
            else
            {
                if (Field.Length > 0)
                {
                    sqlFld = Field;
                    if (FieldAlias.Length > 0)
                        sqlFld = sqlFld + " AS " + FieldAlias;
                }
                else
                {
                    ex = new ExpException("Invalid field name");
                    throw ex;
                }
            }

            return sqlFld;
        }

        /// <summary>
        /// Renders one value in three stages: type-specific text, then width fitting when Length
        /// &gt; 0, then wrapping in PreSeparator and PostSeparator.
        /// </summary>
        string FieldToText(object FieldData, ExpField Field)
        {
            string result = "";
            string tStr = "";
            int tIdx;

            switch (Field.Type)
            {
                case eFieldType.ftString:
                    {
                        // A null string value becomes empty text but is still padded and wrapped
                        // below.
                        if (FieldData == DBNull.Value)
                            result = "";
                        else
                        {
                            result = ConvertText(Convert.ToString(FieldData));
                            // With PostSeparator ";" and PostSepReplacement ",", the value "a;b"
                            // becomes "a,b", so the value cannot contain the delimiter.
                            // Replacement happens only when both strings are non-empty.
                            if (Field.PreSeparator.Length > 0 & Field.PreSepReplacement.Length > 0)
                                result = result.Replace(Field.PreSeparator, Field.PreSepReplacement);
                            if (Field.PostSeparator.Length > 0 & Field.PostSepReplacement.Length > 0)
                                result = result.Replace(Field.PostSeparator, Field.PostSepReplacement);
                        }

                        break;
                    }

                case eFieldType.ftNumeric:
                    {
                        // A format may use a comma as its decimal mark. It is turned into a period
                        // for Strings.Format and turned back afterwards: with a period-decimal
                        // culture, "0,00" and 3.5 give "3.50" and then "3,50". An empty format
                        // becomes "0".
                        tStr = Field.Format;
                        if (tStr.Length > 0)
                            tStr = tStr.Replace(Convert.ToChar(","), Convert.ToChar("."));
                        else
                        {
                            tStr = "0";
                        }

                        // Unlike the other types, a null numeric value is rendered as zero in the
                        // field's format rather than as empty text.
                        if (FieldData == DBNull.Value)
                            result = Strings.Format(0, tStr);
                        else
                        {
                            result = Strings.Format(Convert.ToDouble(FieldData), tStr);
                        }

                        // Checks the original Format, because tStr no longer contains any comma.
                        if (Field.Format.IndexOf(Convert.ToChar(",")) >= 0)
                            result = result.Replace(Convert.ToChar("."), Convert.ToChar(","));

                        break;
                    }

                case eFieldType.ftDate:
                    {
                        if (FieldData == DBNull.Value)
                            result = "";
                        else
                        {
                            // Uses the field's Format string directly; null dates become empty
                            // text.
                            result = Strings.Format(Convert.ToDateTime(FieldData), Field.Format);
                        }

                        break;
                    }

                case eFieldType.ftLogical:
                    {
                        if (FieldData == DBNull.Value)
                            result = "";
                        else
                        {
                            // The format holds true and false texts split by "/": "Y/N" gives "Y"
                            // for true and "N" for false. When there is no slash, or the slash is
                            // first as in "/N", the output is "1" or "0".
                            tIdx = Field.Format.IndexOf(Convert.ToChar("/"));
                            if (Convert.ToBoolean(FieldData))
                                if (tIdx > 0)
                                    result = Field.Format.Substring(0, tIdx);
                                else
                                {
                                    result = "1";
                                }
                            else
                            {
                                if (tIdx > 0 & tIdx < Field.Format.Length)
                                    result = Field.Format.Substring(tIdx + 1);
                                else
                                {
                                    result = "0";
                                }
                            }
                        }

                        break;
                    }
            }

            // Longer text keeps its leftmost characters, so "123456" with Length 5 gives "12345".
            // With Length 5, "42" becomes "00042" for a numeric leading-zero field, "   42" when
            // right-aligned and "42   " when left-aligned.
            if (Field.Length > 0)
                if (result.Length > Field.Length)
                    result = result.Substring(0, Field.Length);
                else if (result.Length < Field.Length)
                {
                    switch (Field.NumFieldAlign)
                    {
                        case eNumFieldAlign.nfaLeadingZero:
                            if (Field.Type == eFieldType.ftNumeric)
                                result = result.PadLeft(Field.Length, Convert.ToChar("0"));
                            else
                            {
                                result = result.PadRight(Field.Length);
                            }

                            break;
                        case eNumFieldAlign.nfaRight:
                            result = result.PadLeft(Field.Length);
                            break;
                        default:
                            result = result.PadRight(Field.Length);
                            break;
                    }
                }
            // The separators are added after width fitting, so they do not count toward Length.
            result = Field.PreSeparator + result + Field.PostSeparator;

            return result;
        }

        /// <summary>
        /// Only a field named "{LineCount}", compared case-sensitively after trimming, produces
        /// text, by rendering Value (default 0) through FieldToText. Any other field, or a null
        /// field, gives "".
        /// </summary>
        string InternalFieldToText(ExpField Field, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] object Value)
        {
            string result = "";
            string tStr = "";

            if (Field != null)
            {
                tStr = Field.FieldName.Trim();

                if (string.Compare(tStr, "{LineCount}") == 0)
                {
                    result = FieldToText(Value, Field);
                }
            }

            return result;
        }

        /// <summary>
        /// Strips the folder and the last extension: "dir\fmt.xml" gives "fmt". A dot before the
        /// last separator is ignored, so "dir.v\fmt" gives "fmt". A dot at index 0 with no folder
        /// keeps the whole name, so ".hidden" stays ".hidden".
        /// </summary>
        string JustFileName(string XMLFile)
        {
            int idxBar, idxDot;
            string tStr = "";

            idxBar = XMLFile.LastIndexOfAny(new[] { '\\', '/' });
            idxDot = XMLFile.LastIndexOf(Convert.ToChar("."));
            if (idxBar < 0)
                idxBar = -1;
            if (idxDot > 0)
                if (idxDot > idxBar)
                    tStr = XMLFile.Substring(idxBar + 1, idxDot - idxBar - 1);
                else
                {
                    tStr = XMLFile.Substring(idxBar + 1);
                }
            else if (idxBar >= 0)
                tStr = XMLFile.Substring(idxBar + 1);
            else
            {
                tStr = XMLFile;
            }

            return tStr;
        }

        /// <summary>
        /// Only backslashes count. A path whose last backslash is missing or at index 0 gives "".
        /// </summary>
        string JustParentFolder(string FileName)
        {
            if (FileName.Length == 0)
                return "";
            if (FileName.LastIndexOf("\\") <= 0)
                return "";
            return FileName.Substring(0, FileName.LastIndexOf("\\"));
        }

        /// <summary>
        /// The order columns are fixed as ClientRef, ProjectRef, ProductRef, OrderNo. Each is
        /// included only when the format has a field of that name, matched case-insensitively,
        /// whatever the field order.
        /// </summary>
        string OrderPartOfSQL(ExpFormat fmt)
        {
            bool cls = false;
            bool proj = false;
            bool prod = false;
            bool norder = false;
            string sqlPart = "";

            foreach (ExpField f in fmt)
            {
                var fieldName = f.FieldName.ToUpper();
                if (fieldName == "ORDERNO")
                    norder = true;
                else if (fieldName == "CLIENTREF")
                    cls = true;
                else if (fieldName == "PROJECTREF")
                    proj = true;
                else if (fieldName == "PRODUCTREF")
                    prod = true;
            }

            sqlPart = " ORDER BY ";
            if (cls)
                sqlPart += "ClientRef, ";
            if (proj)
                sqlPart += "ProjectRef, ";
            if (prod)
                sqlPart += "ProductRef, ";
            if (norder)
                sqlPart += "OrderNo, ";
            // 10 is the length of " ORDER BY ", meaning no column was added. Otherwise the
            // trailing ", " is cut: OrderNo and ClientRef fields give " ORDER BY ClientRef,
            // OrderNo".
            if (sqlPart.Length == 10)
                sqlPart = "";
            else
            {
                sqlPart = sqlPart.Substring(0, sqlPart.Length - 2);
            }

            return sqlPart;
        }

        /// <summary>
        /// Writes month/day/year hour:minute:second without zero padding, so minute 7 and second 9
        /// appear as ":7:9". Access literals are wrapped in "#" and all others in single quotes.
        /// </summary>
        string SQLDate(DateTime DateValue)
        {
            string result = "";

            switch (mDBType)
            {
                case eDBType.dbtMSAccess:
                    {
                        result = "#" + DateAndTime.Month(DateValue) + "/" + DateAndTime.Day(DateValue) + "/" + DateAndTime.Year(DateValue) + " " + DateAndTime.Hour(DateValue) + ":" + DateAndTime.Minute(DateValue) + ":" + DateAndTime.Second(DateValue) + "#";
                        break;
                    }

                default:
                    {
                        result = "'" + DateAndTime.Month(DateValue) + "/" + DateAndTime.Day(DateValue) + "/" + DateAndTime.Year(DateValue) + " " + DateAndTime.Hour(DateValue) + ":" + DateAndTime.Minute(DateValue) + ":" + DateAndTime.Second(DateValue) + "'";
                        break;
                    }
            }

            return result;
        }
        /// <summary>
        /// Begins with " WHERE", so it must be the first condition in the statement. It selects the
        /// company's rows that are not deleted and that have never been backed up or have been
        /// edited since their last backup.
        /// </summary>
        string WherePartOfSQL()
        {
            String sqlWhere = "";

            sqlWhere = "";
            if (this.mCompanyID > 0)
                sqlWhere = " WHERE CompanyID = " + this.mCompanyID + " AND (LastBackup IS NULL OR LastBackup < RecordEdited) AND RecordDeleted = 0";
            return sqlWhere;
        } 
        /// <summary>
        /// Begins with " AND", so it is meant to extend a WHERE clause that already exists.
        /// </summary>
        string WherePartOfUpdate()
        {
            String sqlWhere = "";

            sqlWhere = "";
            if (this.mCompanyID > 0)
                sqlWhere = " AND CompanyID = " + this.mCompanyID;
            return sqlWhere;
        } 
        /// <summary>
        /// Returns the trimmed text after "Text Convert =:" in the first comment that contains it,
        /// or "" when no comment does. An empty file name throws ExpException.
        /// </summary>
        string XMLCodePage(string XMLFile)
        {
            ExpException ex;
            System.Xml.XmlTextReader tr = null;
            string tStr;
            int tIdx;
            string cp = "";

            if (XMLFile.Length > 0)
            {
                tr = new System.Xml.XmlTextReader(XMLFile);
                // With XmlResolver set to null, the reader does not fetch external entities or
                // DTDs while scanning.
                tr.XmlResolver = null;

                while (tr.Read() & tr.LineNumber < 5)
                    if (tr.NodeType == System.Xml.XmlNodeType.Comment)
                    {
                        tStr = tr.Value;
                        tIdx = tStr.IndexOf("Text Convert =:");
                        if (tIdx >= 0)
                        {
                            cp = tStr.Substring(tIdx + "Text Convert =:".Length).Trim();
                            break;
                        }
                    }

                tr.Close();
            }
            else
            {
                ex = new ExpException("Invalid file name");
                throw ex;
            }

            return cp;
        }
        /// <summary>
        /// Works like XMLCodePage but looks for the marker "WHERE:" and returns the trimmed text
        /// after it, or "" when no comment near the top contains it.
        /// </summary>
        string XMLWhereClause(string XMLFile)
        {
            ExpException ex;
            System.Xml.XmlTextReader tr = null;
            string tStr;
            int tIdx;
            string wc = "";

            if (XMLFile.Length > 0)
            {
                tr = new System.Xml.XmlTextReader(XMLFile);
                tr.XmlResolver = null;

                while (tr.Read() & tr.LineNumber < 5)
                    if (tr.NodeType == System.Xml.XmlNodeType.Comment)
                    {
                        tStr = tr.Value;
                        tIdx = tStr.IndexOf("WHERE:");
                        if (tIdx >= 0)
                        {
                            wc = tStr.Substring(tIdx + "WHERE:".Length).Trim();
                            break;
                        }
                    }

                tr.Close();
            }
            else
            {
                ex = new ExpException("Invalid file name");
                throw ex;
            }

            return wc;
        }

        /// <summary>
        /// Works like XMLCodePage with a fixed description marker, but the text after the marker is
        /// returned untrimmed.
        /// </summary>
        string XMLDescription(string XMLFile)
        {
            ExpException ex;
            System.Xml.XmlTextReader tr = null;
            string tStr;
            int tIdx;
            string des = "";

            if (XMLFile.Length > 0)
            {
                tr = new System.Xml.XmlTextReader(XMLFile);
                tr.XmlResolver = null;

                while (tr.Read() & tr.LineNumber < 5)
                    if (tr.NodeType == System.Xml.XmlNodeType.Comment)
                    {
                        tStr = tr.Value;
                        tIdx = tStr.IndexOf("V2kStaticDataExporter; Description: ");
                        if (tIdx >= 0)
                        {
                            des = tStr.Substring(tIdx + "V2kStaticDataExporter; Description: ".Length);
                            break;
                        }
                    }

                tr.Close();
            }
            else
            {
                ex = new ExpException("Invalid file name");
                throw ex;
            }

            return des;
        }

#endregion
    }
}
