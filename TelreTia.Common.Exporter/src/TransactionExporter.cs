/*
 * Keeps an exporter's connection, filter and format settings, together with helpers that build
 * export formats and SQL fragments. Callers set ConnectionString, which is checked by opening a
 * connection, and then the date range, department, ExportedID and the other filters. Formats are
 * ExpFormat entries in mFormats, each a list of ExpField, and are always found by name after the
 * list is sorted. CreateFormat and AddFieldToFormat build a format from its XML file, SetFormat
 * reloads formats from disk and copies their settings into the fields the export reads, and
 * ActorsHeader runs a DISTINCT query and renders each row through FieldToText. Access is handled
 * through OleDb and every other mDBType through SqlClient, with ADO objects reached by late-bound
 * calls.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TelreTia.Common.Exporter
{
    public partial class TransactionExporter
    {
        /// <summary>
        /// Set by the ConnectionString setter only after a test Open and Close succeed;
        /// ActorsHeader opens its own connections from it.
        /// </summary>
        private string mConnectionString;
        private string mCommandString;
        /// <summary>
        /// Connection and reader are held as plain object and called late-bound; Export sets both
        /// to null before exporting and closes and clears them in its finally block.
        /// </summary>
        private object mConnection;
        private object mCommand;
        private object mReader;
        private object mAdapter;
        private System.Data.DataSet mDS;
        private eDBType mDBType;
        /// <summary>
        /// Export overwrites this with the Grouped value of the format it runs, whatever the Group
        /// property was set to.
        /// </summary>
        private eGroupType mGroupType;
        private eOrderBy mOrderBy;
        private bool mUseNotDFDSet;
        private bool mUseTempExportedID = false;
        private bool mIncludeCash;
        private bool mExportable;
        private string mWhereClause;
        private string mOrderByClause;
        private DateTime mDate1;
        /// <summary>
        /// Set by Date2; when the given time is midnight this is one day later than the value
        /// passed in, while mDate2Exp keeps the value exactly as given.
        /// </summary>
        private DateTime mDate2;
        private DateTime mDate2Exp;
        private int mDptNo;
        /// <summary>
        /// 0 means Export stamps orders with a new export ID once rows are written; a positive
        /// value repeats an export and leaves the IDs alone.
        /// </summary>
        private int mExportedID;
        /// <summary>
        /// Holds ExpFormat objects; Add appends at the end and breaks name order, so every lookup
        /// sorts by CompareFormatsByName before BinarySearch.
        /// </summary>
        private ArrayList mFormats;
        private int mRecordsAffected;
        private int mProdRefStart;
        private int mProdRefStop;
        private int mClientRefStart;
        private int mClientRefStop;
        /// <summary>
        /// Starts as the executing assembly's file location; the constructor then passes it through
        /// JustParentFolder twice.
        /// </summary>
        private string mAppPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
        private string sDescription;
        /// <summary>
        /// Chosen by the loaded format; ConvertText only changes text when this is cpDOSNordic.
        /// </summary>
        private eCodePage mCP;
        private bool mTransportOff;
        private int[] aBufferLineCount;
        private string mAdditionalWhereCriteria;
        private string mOrderIDToExport;
        private string mFormatName;
        private string lineHead = string.Empty;
        private bool lineHeadSkip = false;

        /// <summary>
        /// Sets every filter to its neutral value: no database type, no grouping, no sort, ID and
        /// department 0, both dates at 1900-01-01 and an empty format list.
        /// </summary>
        public TransactionExporter()
        {
            mConnectionString = "";
            mCommandString = "";
            mDBType = eDBType.dbtNone;
            mGroupType = eGroupType.gtNoGroup;
            mOrderBy = eOrderBy.obNone;
            mDate1 = new DateTime(1900, 1, 1);
            mDate2 = new DateTime(1900, 1, 1);
            mDptNo = 0;
            mExportedID = 0;
            mFormats = new ArrayList();
            mClientRefStart = 0;
            mClientRefStop = 0;
            mProdRefStart = 0;
            mProdRefStop = 0;
            sDescription = "";
            // Applied twice in a row to the assembly location; MyAppPath returns the result.
            mAppPath = JustParentFolder(mAppPath);
            mAppPath = JustParentFolder(mAppPath);
            mRecordsAffected = 0;
            mCP = eCodePage.cpNone;
            mUseNotDFDSet = false;
            mTransportOff = false;
            mIncludeCash = false;
        }
     
        /// <summary>
        /// Assigns through the property, so the string is tested by opening a connection and an
        /// unusable one throws ExpException from the constructor.
        /// </summary>
        public TransactionExporter(string ConnectionString) : this()
        {
            this.ConnectionString = ConnectionString;
        }
        public string MyAppPath
        {
            get { return mAppPath; }
        }

        public int ClientRefStart
        {
            get { return mClientRefStart; }
            set { mClientRefStart = value; }
        }

        public int ClientRefStop
        {
            get { return mClientRefStop; }
            set { mClientRefStop = value; }
        }
     
        /// <summary>
        /// Connection string used to connect to the database
        /// </summary>
        public string ConnectionString
        {
            get { return mConnectionString; }
            set
            {
                try
                {
                    // Both checks are case-sensitive substring tests: ".Jet." selects
                    // OleDb/Access, the lowercase word "server" selects SQL Server, and anything
                    // else, a capitalised "Server" included, is marked dbtUnknown but still gets a
                    // SqlConnection.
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

                    // Opening and closing at once is only a reachability test; no connection is
                    // kept afterwards.
                    NewLateBinding.LateCall(mConnection, null, "Open", new object[] { }, null, null, null, true);
                    NewLateBinding.LateCall(mConnection, null, "Close", new object[] { }, null, null, null, true);
                    mConnection = null;
                    // Stored last, so when Open throws the previously stored string is kept.
                    mConnectionString = value;
                }
                catch (Exception e)
                {
                    // Records the exception for the VB Err object; the caller only sees an
                    // ExpException with a fixed message, not the provider error.
                    ProjectData.SetProjectError(e);
                    throw new ExpException("Invalid connection string");
                }
            }
        }
      
        /// <summary>
        /// Start date to export
        /// </summary>
        public DateTime Date1
        {
            get { return mDate1; }
            set { mDate1 = value; }
        }
      
        /// <summary>
        /// End date to export
        /// </summary>
        public DateTime Date2
        {
            get { return mDate2; }
            set
            {
                // Milliseconds are ignored: a value at 00:00:00 becomes the following midnight so
                // the whole given day is included, while a value at 14:30 is stored unchanged.
                if (value.Hour + value.Minute + value.Second == 0)
                    mDate2 = value.AddDays(1);
                else
                {
                    mDate2 = value;
                }

                // Keeps the end date exactly as the caller gave it, without the one-day shift.
                mDate2Exp = value;
            }
        }
      
        /// <summary>
        /// Type of the database indicated by ConnectionString
        /// </summary>
        public eDBType DBType
        {
            get { return mDBType; }
        }
      
        /// <summary>
        /// Department number - if > 0 it filters all records with the above value
        /// </summary>
        public int DptNo
        {
            get { return mDptNo; }
            set
            {
                // Zero is allowed and, per the property's description, means no department filter;
                // only negatives are rejected.
                if (value >= 0)
                    mDptNo = value;
                else
                {
                    throw new ExpException("Invalid property value!");
                }
            }
        }
      
        /// <summary>
        /// ExportedID - if > 0 it filters all records with the above value
        /// </summary>
        public int ExportedID
        {
            get { return mExportedID; }
            set
            {
                if (value >= 0)
                    mExportedID = value;
                else
                {
                    throw new ExpException("Invalid property value!");
                }
            }
        }
      
        /// <summary>
        /// Defines if the transactions are grouped or not
        /// Currently only eGroupType.gtNoGroup is supported
        /// </summary>
        public eGroupType Group
        {
            get { return mGroupType; }
            set { mGroupType = value; }
        }
      
        public int ProdRefStart
        {
            get { return mProdRefStart; }
            set { mProdRefStart = value; }
        }
      
        public int ProdRefStop
        {
            get { return mProdRefStop; }
            set { mProdRefStop = value; }
        }
      
        public string Description
        {
            get { return sDescription; }
            set { sDescription = value; }
        }
      
        public int RecordsAffected
        {
            get { return mRecordsAffected; }
        }
      
        /// <summary>
        /// Sets sorting mode: obNone, obDept, obClient
        /// </summary>
        public eOrderBy Sort
        {
            get { return mOrderBy; }
            set { mOrderBy = value; }
        }
      
        /// <summary>
        /// If it's True, the export will use only the transactions with not DFD set
        /// </summary>
        public bool UseNotDFDSet
        {
            get { return mUseNotDFDSet; }
            set { mUseNotDFDSet = value; }
        }

        public bool UseTempExportedID
        {
            get { return mUseTempExportedID; }
            set { mUseTempExportedID = value; }
        }

        public string AdditionalWhereCriteria
        {
            get { return mAdditionalWhereCriteria; }
            set { mAdditionalWhereCriteria = value; }
        }

        public string OrderIDToExport
        {
            get { return mOrderIDToExport; }
            set { mOrderIDToExport = value; }
        }

        /// <summary>
        /// Builds one text line per distinct row of ViewNewOrderSum, grouped by ClientRef, using
        /// only fields with a given position above zero, and joins the lines with CRLF; returns an
        /// empty string when no field qualifies or no row is read.
        /// </summary>
        private string ActorsHeader(ExpFormat fmt)
        {
            string functionReturnValue = "";
            string szSQL = "SELECT DISTINCT ";
            foreach (ExpField fld in fmt)
            {
                if (fld.GivenPos > 0)
                {
                    szSQL += CreateSQLField(fld.FieldName, fld.AliasName);
                    szSQL += ", ";
                }
            }

            // "SELECT DISTINCT " is 16 characters long, so a greater length means at least one
            // field was appended; the trailing ", " is then cut before FROM is added.
            if (szSQL.Length > 16)
            {
                szSQL = szSQL.Substring(0, szSQL.Length - 2) + " FROM ViewNewOrderSum";
                // The WHERE text comes from WherePartOfSQL, built from the exporter's filter
                // fields, and is followed directly by the GROUP BY.
                szSQL += WherePartOfSQL() + "GROUP BY ClientRef";
            }
            else
            {
                szSQL = "";
            }

            if (szSQL.Length > 0)
            {
                // Access uses OleDb classes; every other type, dbtUnknown and dbtNone included,
                // falls to the SqlClient branch, and the two branches otherwise read rows the same
                // way.
                switch (mDBType)
                {
                    case eDBType.dbtMSAccess:
                        {
                            object cnt = new System.Data.OleDb.OleDbConnection(mConnectionString);
                            object cmd = new System.Data.OleDb.OleDbCommand(szSQL, (System.Data.OleDb.OleDbConnection)cnt);
                            NewLateBinding.LateCall(cnt, null, "Open", new object[] { }, null, null, null, true);
                            object rd = NewLateBinding.LateGet(cmd, null, "ExecuteReader", new object[] { }, null, null, null);
                            while (Conversions.ToBoolean(NewLateBinding.LateGet(rd, null, "Read", new object[] { }, null, null, null)))
                            {
                                string szLine = "";
                                foreach (ExpField fld in fmt)
                                {
                                    object value;
                                    if (fld.GivenPos > 0)
                                    {
                                        // A positioned field aliased "Version" adds nothing to the
                                        // line and skips the break check below.
                                        if (Operators.CompareString(fld.AliasName, "Version", false) == 0)
                                        {
                                            continue;
                                        }

                                        if (fld.AliasName.Length > 0)
                                        {
                                            // A FieldName such as "A?B" was selected by
                                            // CreateSQLField as two columns, Alias_1 and Alias_2;
                                            // Alias_2 is used when Alias_1 is DBNull or has a
                                            // numeric Val of 0, so Alias_1 = 0 and Alias_2 = 7
                                            // gives 7.
                                            if (fld.FieldName.IndexOf("?") > 0)
                                            {
                                                if (NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_1" }, null) == DBNull.Value)
                                                    value = NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_2" }, null);
                                                else
                                                {
                                                    if (Conversion.Val(NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_1" }, null)) == 0d)
                                                        value = NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_2" }, null);
                                                    else
                                                    {
                                                        value = NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_1" }, null);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                value = NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName }, null);
                                            }
                                        }
                                        else
                                        {
                                            value = NewLateBinding.LateIndexGet(rd, new object[] { fld.FieldName }, null);
                                        }

                                        szLine += FieldToText(value, fld);
                                    }

                                    // The result is empty only while the first row is being built,
                                    // so there a "Version" field without a positive given position
                                    // ends that line; on later rows the loop goes on past it.
                                    if (Operators.CompareString(functionReturnValue, "", false) == 0 & Operators.CompareString(fld.AliasName, "Version", false) == 0)
                                    {
                                        break;
                                    }
                                }

                                // Inserts CRLF only between lines, so the result has no leading or
                                // trailing line break.
                                functionReturnValue = Conversions.ToString( Operators.ConcatenateObject( Operators.ConcatenateObject( functionReturnValue, Interaction.IIf((functionReturnValue.Length > 0), "\r\n", "")), szLine));
                            }

                            NewLateBinding.LateCall(rd, null, "Close", new object[] { }, null, null, null, true);
                            NewLateBinding.LateCall(cnt, null, "Close", new object[] { }, null, null, null, true);
                            break;
                        }

                    // Same per-row logic as the Access branch, run on a SqlConnection and
                    // SqlCommand.
                    default:
                        {
                            object cnt = new System.Data.SqlClient.SqlConnection(mConnectionString);
                            object cmd = new System.Data.SqlClient.SqlCommand(szSQL, (System.Data.SqlClient.SqlConnection)cnt);
                            NewLateBinding.LateCall(cnt, null, "Open", new object[] { }, null, null, null, true);
                            object rd = NewLateBinding.LateGet(cmd, null, "ExecuteReader", new object[] { }, null, null, null);
                            while (Conversions.ToBoolean(NewLateBinding.LateGet(rd, null, "Read", new object[] { }, null, null, null)))
                            {
                                string szLine = "";
                                foreach (ExpField fld in fmt)
                                {
                                    object value;
                                    if (fld.GivenPos > 0)
                                    {
                                        if (Operators.CompareString(fld.AliasName, "Version", false) == 0)
                                        {
                                            continue;
                                        }

                                        if (fld.AliasName.Length > 0)
                                        {
                                            if (fld.FieldName.IndexOf("?") > 0)
                                            {
                                                if (NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_1" }, null) == DBNull.Value)
                                                    value = NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_2" }, null);
                                                else
                                                {
                                                    if (Conversion.Val(NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_1" }, null)) == 0d)
                                                        value = NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_2" }, null);
                                                    else
                                                    {
                                                        value = NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName + "_1" }, null);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                value = NewLateBinding.LateIndexGet(rd, new object[] { fld.AliasName }, null);
                                            }
                                        }
                                        else
                                        {
                                            value = NewLateBinding.LateIndexGet(rd, new object[] { fld.FieldName }, null);
                                        }

                                        szLine += FieldToText(value, fld);
                                    }

                                    if (Operators.CompareString(functionReturnValue, "", false) == 0 & Operators.CompareString(fld.AliasName, "Version", false) == 0)
                                    {
                                        break;
                                    }
                                }

                                functionReturnValue = Conversions.ToString(Operators.ConcatenateObject( Operators.ConcatenateObject(functionReturnValue, Interaction.IIf((functionReturnValue.Length > 0), "\r\n", "")),szLine));
                            }

                            NewLateBinding.LateCall(rd, null, "Close", new object[] { }, null, null, null, true);
                            NewLateBinding.LateCall(cnt, null, "Close", new object[] { }, null, null, null, true);
                            break;
                        }
                }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Adds one ExpField to the named format and keeps its fields ordered by position. Throws
        /// ExpException for an empty format or field name, an unknown format or a field name
        /// already in that format.
        /// </summary>
        private void AddFieldToFormat(string FormatName, string FieldName, string FieldAlias="", eFieldType FieldType=eFieldType.ftString, int Length=0, string Format="", string Preseparator="", string PostSeparator = "", int Position = -1, int NestLevel = 0, eNumFieldAlign NumFieldAlign = eNumFieldAlign.nfaLeft, byte KeyField = 0, bool GroupField = false, string Calc = "")
        {
            if (FormatName.Length > 0)
            {
                ExpFormat aFormat = new ExpFormat();
                var myCpmare = new CompareFormatsByName();
                aFormat.Name = FormatName;
                // BinarySearch needs the list in name order, and earlier Adds may have broken that
                // order.
                mFormats.Sort(myCpmare);
                int I = mFormats.BinarySearch(aFormat, myCpmare);
                if (I >= 0)
                {
                    aFormat = null;
                    aFormat = (ExpFormat)(mFormats[I]);
                    if (FieldName.Length > 0)
                    {
                        var myField = new ExpField();
                        var myFieldCmp = new CompareFieldsByName();
                        myField.FieldName = FieldName;
                        myField.AliasName = FieldAlias;
                        myField.Type = FieldType;
                        myField.Length = Length;
                        myField.Format = Format;
                        // "<EOL>" becomes CRLF and "<TAB>" a tab; PostSeparator also turns a bare
                        // "EOL" into CRLF, checked after the tagged form has been replaced.
                        myField.PreSeparator = Preseparator.Replace("<EOL>", "\r\n").Replace("<TAB>", "\t");
                        myField.PostSeparator = PostSeparator.Replace("<EOL>", "\r\n").Replace("EOL", "\r\n").Replace("<TAB>", "\t");
                        myField.Position = Position;
                        // GivenPos keeps the position from the format file; Position is the
                        // field's slot in the list and may change below.
                        myField.GivenPos = Position;
                        myField.NestLevel =  NestLevel;
                        myField.NumFieldAlign = NumFieldAlign;
                        myField.KeyField = KeyField;
                        myField.GroupField = GroupField;
                        myField.Calculus = Calc;

                        // The fields are sorted by name only to check for a duplicate, then put
                        // back in position order before the insert, which relies on that order.
                        aFormat.Sort(myFieldCmp);
                        int J =  aFormat.BinarySearch( myField,  myFieldCmp);
                        aFormat.Sort( new CompareFieldsByPos());
                        if (J < 0)
                        {
                            // With 3 fields, Position 5 is out of range and the field is appended
                            // at slot 3 with GivenPos left at 5; Position -1 is appended with both
                            // values set to 3; Position 1 is inserted at slot 1.
                            if (myField.Position > aFormat.Count)
                                myField.Position = -1;
                            if (myField.Position < 0)
                            {
                                myField.Position = aFormat.Count;
                                if (myField.GivenPos < 0)
                                    myField.GivenPos = myField.Position;
                                aFormat.Add(myField);
                            }
                            else
                            {
                                aFormat.Insert(myField.Position, myField);
                            }

                            // RegenerateFldPos gets the format by ref and runs after each
                            // insertion; the possibly replaced format is written back into
                            // mFormats.
                            RegenerateFldPos(ref aFormat);
                            mFormats[I] = aFormat;
                        }
                        else
                        {
                            throw new ExpException("Field already exists");
                        }
                    }
                    else
                    {
                        throw new ExpException("Invalid field name");
                    }
                }
                else
                {
                    throw new ExpException("Inexistent format");
                }
            }
            else
            {
                throw new ExpException("Invalid format name");
            }
        }

        /// <summary>
        /// Returns "ISNULL(F)" or "NOT ISNULL(F)" for Access and "F IS NULL" or "F IS NOT NULL" for
        /// any other type; an empty field name throws ExpException.
        /// </summary>
        private string BuildIsNullCondition(string Field, bool ShouldItBeNull)
        {
            string functionReturnValue = "";
            if (Field.Length > 0)
            {
                switch (mDBType)
                {
                    case eDBType.dbtMSAccess:
                        {
                            if (!ShouldItBeNull)
                                functionReturnValue = "NOT ";
                            functionReturnValue = functionReturnValue + "ISNULL(" + Field + ")";
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Field + " IS ";
                            if (!ShouldItBeNull)
                                functionReturnValue += "NOT ";
                            functionReturnValue += "NULL";
                            break;
                        }
                }
            }
            else
            {
                throw new ExpException("Invalid field name");
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Method used internally to compare two arraylists
        /// </summary>
        /// <returns>
        /// -1 if o1 < o2
        /// 0 if o1 = o2
        /// 1 if o1 > o2
        /// </returns>
        private int CompareArrayLists(ArrayList o1, ArrayList o2)
        {
            // Lists of different length are ordered by count alone, so a shorter list is smaller;
            // equal-length lists are compared element by element and the first difference decides.
            if (o1.Count > o2.Count)
                return 1;
            else if (o1.Count < o2.Count)
                return -1;
            else
            {
                int I = default;
                var loopTo = o1.Count - 1;
                for (I = 0; I <= loopTo; I++)
                {
                    // DBNull sorts before any value, so [1, DBNull] against [1, 5] gives -1, and
                    // two DBNulls in the same slot count as equal.
                    if (o1[I] == DBNull.Value & ! (o2[I] == DBNull.Value))
                        return -1;
                    if (o2[I] == DBNull.Value & ! (o1[I] == DBNull.Value))
                        return 1;
                    // Non-null pairs use VB comparison with a binary, not textual, string compare;
                    // when neither is greater nor less, the loop moves to the next element.
                    if (o1[I] == DBNull.Value & o2[I] == DBNull.Value)
                    {
                        // do nothing, they are equal so far
                    }
                    else if (Operators.ConditionalCompareObjectGreater(o1[I], o2[I], false))
                        return 1;
                    else if (Operators.ConditionalCompareObjectLess(o1[I], o2[I], false))
                        return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Method used to convert text to the specified code page - Nordic languages
        /// </summary>
        private string ConvertText(string StringToConvert)
        {
            // Only cpDOSNordic changes the text: the six listed Nordic letters are each replaced
            // by the single character with the code shown; any other code page returns the input
            // unchanged.
            switch (mCP)
            {
                case eCodePage.cpDOSNordic:
                    {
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
        /// Adds a format with no fields and the given settings; an empty name throws ExpException,
        /// and if the name is already present the list stays as it is.
        /// </summary>
        private void CreateFormat(string Name, string Description, eGroupType Grouped, eCodePage CP, bool TrOff, bool InclCash, bool Exportable, string whereClause, string orderByClause)
        {
            if (Name.Length > 0)
            {
                ExpFormat aFormat = new ExpFormat();
                CompareFormatsByName MyCpmare = new CompareFormatsByName();
                aFormat.Name = Name;
                aFormat.Description = Description;
                aFormat.Grouped = Grouped;
                aFormat.CP = CP;
                aFormat.TransportOff = TrOff;
                aFormat.IncludeCash = InclCash;
                aFormat.Exportable = Exportable;
                aFormat.WhereClause = whereClause;
                aFormat.OrderByClause = orderByClause;

                // OpenFormat removes a format of the same name first, so reloading a file replaces
                // the old format with a fresh one that has no fields yet.
                mFormats.Sort(MyCpmare);
                if (mFormats.BinarySearch(aFormat, MyCpmare) < 0)
                    mFormats.Add(aFormat);
                else
                {
                    var myEx = new ExpException("Format already existing");
                }
            }
            else
            {
                throw new ExpException("Invalid format name");
            }
        }

        /// <summary>
        /// Turns one field definition into a SELECT list item, "Field" or "Field AS Alias"; an
        /// empty field throws ExpException.
        /// </summary>
        private string CreateSQLField(string Field, string FieldAlias)
        {
            string functionReturnValue = "";
            string[] arr = null;
            char[] sp = new[] { '?' };
            Field = Field.Trim();
            FieldAlias = FieldAlias.Trim();
            // A '?' after the first character splits the field in two: "A?B" with alias "X" gives
            // "A AS X_1, B AS X_2", the pair ActorsHeader reads back; a leading '?' is kept as
            // part of a plain field.
            if (Field.IndexOf("?") > 0)
            {
                arr = Field.Split(sp);
                functionReturnValue = arr[0] + " AS " + FieldAlias + "_1, " + arr[1] + " AS " + FieldAlias + "_2";
            }
            else
            {
                if (Field.Length > 0)
                {
                    functionReturnValue = Field;
                    if (FieldAlias.Length > 0)
                        functionReturnValue = functionReturnValue + " AS " + FieldAlias;
                }
                else
                {
                    throw new ExpException("Invalid field name");
                }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Reloads a format that is already in mFormats from its XML files and copies its settings
        /// into the fields read by the export; an empty or unknown name does nothing.
        /// </summary>
        public void SetFormat(string Format)
        {
            ExpFormat aFormat;
            int I;
            var myCpmCare = new CompareFormatsByName();
            if (Format.Length > 0)
            {
                aFormat = new ExpFormat();
                aFormat.Name = Format;
                mFormats.Sort(myCpmCare);
                I = mFormats.BinarySearch(aFormat, myCpmCare);
                if (I >= 0)
                {
                    aFormat = null;
                    // Format files are looked for in Export\Formats\Transaction under the
                    // application domain's base directory, not in MyAppPath.
                    var XmlPath = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Export\\Formats\\Transaction");

                    FileInfo[] xmlFiles = XmlPath.GetFiles(Format + "*");
                    foreach (FileInfo file in xmlFiles)
                    {
                        // Matches the file named exactly like the format and any file starting
                        // with that name and ending in "_1" or "_2", so "Inv.xml", "Inv_1.xml" and
                        // "Inv_2.xml" are each loaded as a format of their own.
                        if (Operators.CompareString(file.Name.Replace(file.Extension, string.Empty), Format, false) == 0 
                            || (file.Name.Replace(file.Extension, string.Empty).EndsWith("_1") 
                                 || file.Name.Replace(file.Extension, string.Empty).EndsWith("_2")))
                        {
                            // GetFormats replaces any format already loaded under this file's
                            // name.
                            GetFormats(XmlPath.FullName, file.FullName);

                            aFormat = new ExpFormat();
                            // Format names are file names without extension, so ".XML" or ".xml"
                            // is removed to find the format just loaded.
                            aFormat.Name = file.Name.Replace(".XML", string.Empty).Replace(".xml", string.Empty);

                            I = mFormats.BinarySearch(aFormat, myCpmCare);

                            aFormat = (ExpFormat)mFormats[I];

                            // When several files match, the settings of the last file processed
                            // are the ones left in these fields.
                            mCP = aFormat.CP;
                            mTransportOff = aFormat.TransportOff;
                            mIncludeCash = aFormat.IncludeCash;
                            mExportable = aFormat.Exportable;
                            mWhereClause = aFormat.WhereClause;
                            mOrderByClause = aFormat.OrderByClause;
                        }
                    }
                }
            }
        }
    }
}
