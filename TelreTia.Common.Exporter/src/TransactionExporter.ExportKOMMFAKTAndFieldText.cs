/*
 * Writes a KOMMFAKT text export from database rows, reverses an earlier export, and supplies the
 * helpers that turn field values and formats into text and SQL fragments. ExportKOMMFAKT sorts the
 * format's fields and builds the main query and the client query from KOMMFAKTExtraSQL. It fills
 * both into a fresh DataSet, then writes a header, one line per result row from nest-level-0
 * fields, and lines for client rows from nest-level-1 fields. Every value passes through
 * FieldToText, directly or through InternalFieldToText. The methods share instance state:
 * mConnection, mAdapter, mDS, mDBType, mConnectionString, mGroupType, mDate1 and mDate2.
 * UndoExport separately clears the orders tied to ExportedID and stamps the matching ExportedData
 * row.
 */
using System;
using System.IO;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TelreTia.Common.Exporter
{
    /// <summary>
    /// Export class, takes care of a complete export process
    /// </summary>
    /// <remarks>
    /// </remarks>
    public partial class TransactionExporter
    {
        /// <summary>
        /// Does KOMMFAKT export
        /// </summary>
        /// <param name="fmt"></param>
        /// <param name="oSW"></param>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        private int ExportKOMMFAKT(ExpFormat fmt, StreamWriter oSW)
        {
            //First Sort fields on pos
            var argoComparer = new CompareFieldsByPos();
            // Sorting by position first makes every later foreach over fmt visit fields in
            // position order, and that order is the order in which values are concatenated into
            // each output line.
            fmt.Sort(argoComparer);
            var argoComparer1 = new CompareFormatsByName();

            // With an empty connection string nothing is queried or written and ExpException is
            // thrown instead.
            if (mConnectionString.Length > 0)
            {
                string sFieldData, str = "";
                // The group type is stored in shared state before SQLCommand builds the main
                // statement from the same format.
                mGroupType = fmt.Grouped;
                mCommandString = SQLCommand(fmt);
                // Both statements are built before any connection is opened, so if
                // KOMMFAKTExtraSQL throws for a format without client fields, no connection has
                // been created yet.
                str = KOMMFAKTExtraSQL(fmt);
                // A new DataSet per call matters because DataAdapter.Fill appends to an existing
                // table, so reusing the old one would repeat earlier rows in "Results" and
                // "Clients".
                mDS = new DataSet();
                // MS Access goes through OleDb and every other database type through SqlClient;
                // both branches run the same two fills into the same two table names.
                switch (mDBType)
                {
                    case eDBType.dbtMSAccess:

                        mConnection = new System.Data.OleDb.OleDbConnection(mConnectionString);
                        // The connection field is opened by late binding, which resolves the Open
                        // method by name at run time.
                        NewLateBinding.LateCall(mConnection, null, "Open", new object[] { }, null, null, null, true);
                        mAdapter = new System.Data.OleDb.OleDbDataAdapter(mCommandString, (System.Data.OleDb.OleDbConnection)mConnection);
                        object[] argParameters = new object[] { mDS, "Results" };
                        bool[] argCopyBack = new bool[] { true };
                        // LateCall with a copy-back flag may write the argument back into the
                        // array, which is why the flag is checked and mDS is reassigned from the
                        // array afterwards.
                        NewLateBinding.LateCall(mAdapter, null, "Fill", argParameters, null, null, argCopyBack, true);
                        if (argCopyBack[0])
                        {
                            mDS = (DataSet)(Conversions.ChangeType(argParameters[0], typeof(DataSet)));
                        }

                        // The client query reuses the connection that is still open and loads its
                        // rows into a second table, "Clients", of the same DataSet.
                        mAdapter = new System.Data.OleDb.OleDbDataAdapter(str, (System.Data.OleDb.OleDbConnection)mConnection);
                        var argParameters1 = new object[] { mDS, "Clients" };
                        var argCopyBack1 = new bool[] { true };
                        NewLateBinding.LateCall(mAdapter, null, "Fill", argParameters1, null, null, argCopyBack1, true);
                        if (argCopyBack1[0])
                        {
                            mDS = (DataSet)(Conversions.ChangeType(argParameters1[0], typeof(DataSet)));
                        }
                        break;
                    default:

                        mConnection = new System.Data.SqlClient.SqlConnection(mConnectionString);
                        NewLateBinding.LateCall(mConnection, null, "Open", new object[] { }, null, null, null, true);
                        mAdapter = new System.Data.SqlClient.SqlDataAdapter(mCommandString, (System.Data.SqlClient.SqlConnection)mConnection);
                        object[] argParameters2 = new object[] { mDS, "Results" };
                        bool[] argCopyBack2 = new bool[] { true };
                        NewLateBinding.LateCall(mAdapter, null, "Fill", argParameters2, null, null, argCopyBack2, true);
                        if (argCopyBack2[0])
                        {
                            mDS = (DataSet)(Conversions.ChangeType(argParameters2[0], typeof(DataSet)));
                        }

                        mAdapter = new System.Data.SqlClient.SqlDataAdapter(str, (System.Data.SqlClient.SqlConnection)mConnection);
                        var argParameters3 = new object[] { mDS, "Clients" };
                        var argCopyBack3 = new bool[] { true };
                        NewLateBinding.LateCall(mAdapter, null, "Fill", argParameters3, null, null, argCopyBack3, true);
                        if (argCopyBack3[0])
                        {
                            mDS = (DataSet)(Conversions.ChangeType(argParameters3[0], typeof(DataSet)));
                        }
                        break;
                }

                // When the main query returns no rows, nothing at all is written, not even client
                // lines, and the method returns 0.
                if (mDS.Tables["Results"].Rows.Count > 0)
                {
                    // This fixed literal header is written once, before the first invoice line.
                    oSW.WriteLine("FMS01NOSKI101    NI011811");

                    //generate Invoice lines
                    foreach (DataRow rw1 in mDS.Tables["Results"].Rows)
                    {
                        // The buffer is reset for each result row, so each row yields exactly one
                        // output line, even an empty one when no field produces text.
                        sFieldData = "";
                        //For all fields that are to be exported
                        foreach (ExpField fld in fmt)
                        {
                            // Fields with a negative Length are left out of the line entirely; a
                            // Length of 0 is still exported, just without trimming or padding in
                            // FieldToText.
                            if (fld.Length >= 0)
                            {
                                // Only nest level 0 belongs to invoice lines; nest level 1 is
                                // handled in the client section below.
                                if (fld.NestLevel == 0)
                                {
                                    // A leading "{" marks an internal field; in this loop only
                                    // {FROMDATE} and {TODATE} add text, and any other internal
                                    // name adds nothing to the line.
                                    if (fld.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                    {
                                        //Internal field
                                        switch (fld.FieldName.ToUpper())
                                        {
                                            case "{FROMDATE}":
                                                //Convert to text
                                                sFieldData = sFieldData + InternalFieldToText(fld, mDate1);
                                                break;
                                            case "{TODATE}":
                                                //Convert to text
                                                sFieldData = sFieldData + InternalFieldToText(fld, mDate2);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        object FieldData;
                                        if (fld.AliasName.Length > 0)
                                        {
                                            //Alternative field: use the second one when the first is empty or zero
                                            if (fld.FieldName.IndexOf("?") > 0)
                                            {
                                                // For an alternative field the query is expected to
                                                // return the columns alias_1 and alias_2, for
                                                // example Price_1 and Price_2. If Price_1 is null or
                                                // Val gives 0 (so "0", "" and non-numeric text such
                                                // as "abc"), Price_2 is used; "12.5" keeps Price_1.
                                                var temp = rw1[fld.AliasName + "_1"];
                                                if (temp == DBNull.Value)
                                                {
                                                    FieldData = rw1[fld.AliasName + "_2"];
                                                }
                                                else if (Conversion.Val(temp) == 0)
                                                {
                                                    FieldData = rw1[fld.AliasName + "_2"];
                                                }
                                                else
                                                {
                                                    FieldData = temp;
                                                }
                                            }
                                            else
                                            {
                                                FieldData = rw1[fld.AliasName];
                                            }
                                        }
                                        else
                                        {
                                            // Without an alias, the column is looked up by the
                                            // field name itself, so the name must match a result
                                            // column exactly.
                                            FieldData = rw1[fld.FieldName];
                                        }
                                        sFieldData = sFieldData + FieldToText(FieldData, fld);
                                    }
                                }
                            }
                        }
                        //after fields are exported, save FELD to file
                        oSW.WriteLine(sFieldData);
                    }
                    //generate Client lines
                    sFieldData = "";
                    // Client lines follow all invoice lines and come from the second query,
                    // ordered by RefNo.
                    foreach (DataRow rw2 in mDS.Tables["Clients"].Rows)
                    {
                        sFieldData = "";
                        //For any field that are to be exported
                        foreach (ExpField fld in fmt)
                        {
                            if (fld.Length >= 0)
                            {
                                if (fld.NestLevel == 1)
                                {
                                    // The buffer is reset here, inside the field loop, and written
                                    // at the end of each field, so every nest-level-1 field gives
                                    // its own line: a client with three such fields produces three
                                    // lines that share the same prefix.
                                    sFieldData = "0806  ";
                                    //Client data                                     
                                    if (rw2["LastBackup"] == DBNull.Value)
                                    {
                                        // The code depends on whether LastBackup is null, the same
                                        // condition that KOMMFAKTExtraSQL uses in its client
                                        // filter.
                                        sFieldData = sFieldData + "212";
                                    }
                                    else
                                    {
                                        sFieldData = sFieldData + "222";
                                    }
                                    // RefNo is zero-padded to at least five digits, followed by
                                    // six spaces: 42 gives "00042", while 123456 stays "123456"
                                    // because the format does not truncate.
                                    sFieldData = sFieldData + Conversions.ToInteger(rw2["RefNo"]).ToString("00000") + "      ";
                                    //Working field
                                    if (fld.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                    {

                                        //Internal field
                                        switch (fld.FieldName.ToUpper())
                                        {
                                            // As in the invoice loop, only these two internal
                                            // names add text; any other internal field still
                                            // writes a line holding just the prefix.
                                            case "{FROMDATE}":
                                                //Convert to text
                                                sFieldData = sFieldData + InternalFieldToText(fld, mDate1);
                                                break;
                                            case "{TODATE}":
                                                //Convert to text
                                                sFieldData = sFieldData + InternalFieldToText(fld, mDate2);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        object FieldData;
                                        if (fld.AliasName.Length > 0)
                                        {
                                            //Alternative field: use the second one when the first is empty or zero
                                            if (fld.FieldName.IndexOf("?") > 0)
                                            {
                                                var temp = rw2[fld.AliasName + "_1"];
                                                if (temp == DBNull.Value)
                                                {
                                                    FieldData = rw2[fld.AliasName + "_2"];
                                                }
                                                else if (Conversion.Val(temp) == 0)
                                                {
                                                    FieldData = rw2[fld.AliasName + "_2"];
                                                }
                                                else
                                                {
                                                    FieldData = temp;
                                                }
                                            }
                                            else
                                            {
                                                FieldData = rw2[fld.AliasName];
                                            }
                                        }
                                        else
                                        {
                                            FieldData = rw2[fld.FieldName];
                                        }
                                        sFieldData = sFieldData + FieldToText(FieldData, fld);
                                    }
                                    // The line is written once per nest-level-1 field, right after
                                    // that field's value is appended.
                                    oSW.WriteLine(sFieldData);
                                }
                            }
                        }
                    }
                }
                // The count returned is the number of invoice rows; the header and client lines
                // are not counted.
                return mDS.Tables["Results"].Rows.Count;
            }
            else
            {
                throw new ExpException("Invalid connection string");
            }
        }

        /// <summary>
        /// Undoes the export with the current ExportedID
        /// </summary>
        /// <returns>Number of orders released from the export</returns>
        /// <remarks>
        /// </remarks>
        public int UndoExport()
        {
            // A non-positive ExportedID throws below, so a normal return is always the count
            // reported by the orders update.
            int ret = -1;
            if (ExportedID > 0)
            {
                IDbCommand cmdOrders, cmdExported;
                switch (mDBType)
                {
                    case eDBType.dbtMSAccess:
                        mConnection = new System.Data.OleDb.OleDbConnection(mConnectionString);
                        // OleDb parameters are matched by position, not by name, so the single "?"
                        // placeholder receives the timestamp.
                        var oleExported = new System.Data.OleDb.OleDbCommand("UPDATE ExportedData SET UndoneAt = ?timeNow WHERE ID=" + Conversions.ToString(ExportedID), (System.Data.OleDb.OleDbConnection)mConnection);
                        oleExported.Parameters.Add(new System.Data.OleDb.OleDbParameter("?timeNow", DateTime.Now));
                        cmdExported = oleExported;
                        cmdOrders = new System.Data.OleDb.OleDbCommand("UPDATE Orders SET ExportedID = null, InvoiceNumber = null WHERE ExportedID=" + Conversions.ToString(ExportedID), (System.Data.OleDb.OleDbConnection)mConnection);
                        break;
                    default:
                        mConnection = new System.Data.SqlClient.SqlConnection(mConnectionString);
                        var sqlExported = new System.Data.SqlClient.SqlCommand("UPDATE ExportedData SET UndoneAt = @timeNow WHERE ID=" + Conversions.ToString(ExportedID), (System.Data.SqlClient.SqlConnection)mConnection);
                        sqlExported.Parameters.Add(new System.Data.SqlClient.SqlParameter("@timeNow", DateTime.Now));
                        cmdExported = sqlExported;
                        cmdOrders = new System.Data.SqlClient.SqlCommand("UPDATE Orders SET ExportedID = null, InvoiceNumber = null WHERE ExportedID=" + Conversions.ToString(ExportedID), (System.Data.SqlClient.SqlConnection)mConnection);
                        break;
                }

                ((IDbConnection)mConnection).Open();
                // Orders are released first; ExportedData gets its UndoneAt stamp only if at least
                // one order was changed, so an ID with no linked orders returns 0 and leaves
                // ExportedData as it was.
                ret = cmdOrders.ExecuteNonQuery();
                if (ret > 0)
                    cmdExported.ExecuteNonQuery();
            }
            else
            {
                throw new Exception("ExportedID is not valid!");
            }
            return ret;
        }

        /// <summary>
        /// Needs no docstring
        /// </summary>
        /// <param name="FieldData"></param>
        /// <param name="Field"></param>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        private string FieldToText(object FieldData, ExpField Field)
        {
            string ret = "";
            int i;
            string FormatStr = "";

            // A type outside these four cases leaves ret empty, which then still gets padded and
            // wrapped in separators.
            switch (Field.Type)
            {
                case eFieldType.ftString:
                    if (FieldData == DBNull.Value)
                    {
                        ret = "";
                    }
                    else
                    {
                        ret = ConvertText(Conversions.ToString(FieldData));
                    }
                    break;
                case eFieldType.ftNumeric:
                    // The format is accepted with a comma as the decimal mark and turned into a
                    // dot for invariant-culture formatting, so "0,00" becomes "0.00"; an empty
                    // format becomes "0", which rounds to a whole number.
                    FormatStr = Field.Format;

                    if (FormatStr.Length > 0)
                        FormatStr = FormatStr.Replace(Convert.ToChar(","), Convert.ToChar("."));
                    else
                        FormatStr = "0";

                    if (FieldData == DBNull.Value)
                    {
                        // A null numeric value still prints as zero in the field's format, for
                        // example "0.00" under "0,00" after the separator swap below.
                        ret = 0.0.ToString(FormatStr, DateTimeFormatInfo.InvariantInfo);
                    }
                    else
                    {
                        // For negative values the first leading "0" of the format is dropped so
                        // the minus sign takes its place and the width stays the same: -5 with
                        // "000.00" uses "00.00" and gives "-05.00", as wide as "005.00" for +5.
                        if (Conversions.ToBoolean(Operators.AndObject(Operators.AndObject(Operators.CompareObjectLess(FieldData, 0, false), FormatStr.Length > 1), FormatStr.StartsWith("0"))))
                            FormatStr = FormatStr.Substring(1, FormatStr.Length - 1);
                        ret = Conversions.ToDouble(FieldData).ToString(FormatStr, DateTimeFormatInfo.InvariantInfo);
                    }

                    // The output decimal mark follows the configured format: 3.5 with "0,00"
                    // formats as "3.50" and becomes "3,50", while a format without a comma turns
                    // any comma into a dot.
                    if (Field.Format.IndexOf(Convert.ToChar(",")) >= 0)
                        ret = ret.Replace(Convert.ToChar("."), Convert.ToChar(","));
                    else
                        ret = ret.Replace(Convert.ToChar(","), Convert.ToChar("."));

                    break;
                case eFieldType.ftDate:
                    if (FieldData == DBNull.Value)
                    {
                        ret = "";
                    }
                    else
                    {
                        // Dates use Field.Format as a .NET date pattern with invariant culture
                        // names; null dates become empty text.
                        ret = Conversions.ToDate(FieldData).ToString(Field.Format, DateTimeFormatInfo.InvariantInfo);
                    }
                    break;
                case eFieldType.ftLogical:
                    if (FieldData == DBNull.Value)
                    {
                        ret = "";
                    }
                    else
                    {
                        // The logical format is "true/false" text: with "Y/N", true gives "Y" and
                        // false gives "N"; with "Y/", false gives an empty string; with no slash
                        // or a slash at index 0, the output is "1" or "0".
                        i = Field.Format.IndexOf(Convert.ToChar("/"));
                        if (Conversions.ToBoolean(FieldData))
                            if (i > 0)
                                ret = Field.Format.Substring(0, i);
                            else
                                ret = "1";
                        else if (i > 0 & i < Field.Format.Length)
                            ret = Field.Format.Substring(i + 1);
                        else
                            ret = "0";
                    }
                    break;
            }

            //Check for length
            if (Field.Length > 0)
            {
                // Values longer than Length are cut from the right, so "ABCDEFG" with Length 5
                // becomes "ABCDE"; shorter values are padded according to NumFieldAlign.
                if (ret.Length > Field.Length)
                {
                    //Trim
                    ret = ret.Substring(0, Field.Length);
                }
                else if (ret.Length < Field.Length)
                {
                    //Align
                    switch (Field.NumFieldAlign)
                    {
                        // Zero padding applies only to numeric fields, so "42" with Length 5
                        // becomes "00042"; other types with this setting are padded with trailing
                        // spaces.
                        case eNumFieldAlign.nfaLeadingZero:
                            if (Field.Type == eFieldType.ftNumeric)
                                ret = ret.PadLeft(Field.Length, Convert.ToChar("0"));
                            else
                                ret = ret.PadRight(Field.Length);
                            break;
                        case eNumFieldAlign.nfaRight:
                            // Right alignment pads with leading spaces, so "42" with Length 5
                            // becomes "   42"; the default is left alignment with trailing spaces.
                            ret = ret.PadLeft(Field.Length);
                            break;
                        default:
                            ret = ret.PadRight(Field.Length);
                            break;
                    }
                }
            }

            // Separators are added after the length handling, so they are not counted in
            // Field.Length and are never trimmed.
            ret = Field.PreSeparator + ret + Field.PostSeparator;

            return ret;
        }

        /// <summary>
        /// Needs no docstring
        /// </summary>
        /// <param name="Format"></param>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        private string GroupPartOfSQL(ExpFormat Format)
        {
            string ret = "";

            ExpField fld;
            int i;
            // An empty format yields no GROUP BY clause; group types other than the three handled
            // here also return an empty string.
            if (Format.Count > 0)
            {
                switch (Format.Grouped)
                {
                    case eGroupType.gtGroup:
                    case eGroupType.gtKOLO:
                        ret = " GROUP BY ";
                        foreach (ExpField fld1 in Format)
                        {
                            fld = fld1;
                            //Alternative fields (with ?) are grouped by both parts

                            if ((fld.AliasName.Length == 0 & fld.FieldName.IndexOf(Convert.ToChar("{")) < 0))
                            {
                                ret = ret + fld.FieldName + ", ";
                            }
                            else
                            {
                                if (fld.GroupField)
                                {
                                    ret = ret + fld.FieldName + ", ";
                                }
                                else
                                {
                                    i = fld.FieldName.IndexOf("?");
                                    if (i > 0)
                                    {
                                        if (fld.FieldName.IndexOf("(") < 0)
                                        {
                                            ret = ret + fld.FieldName.Substring(0, i) + ", " + fld.FieldName.Substring(i + 1) + ", ";
                                        }
                                    }
                                }
                            }
                        }
                        // " GROUP BY " is exactly 10 characters, so a longer string means at least
                        // one column was added; otherwise no clause is returned.
                        if (ret.Length > 10)
                        {
                            if (Format.Grouped == eGroupType.gtKOLO)
                            {
                                // KOLO keeps the trailing ", " and appends fixed columns with
                                // ROLLUP, so a single column A gives " GROUP BY A, TRUEPRICE,
                                // OrderNo WITH ROLLUP"; plain grouping just cuts the trailing ",
                                // ".
                                ret = ret + "TRUEPRICE, OrderNo WITH ROLLUP";
                            }
                            else
                            {
                                ret = ret.Substring(0, ret.Length - 2);
                            }
                        }
                        else
                            ret = "";
                        break;

                    case eGroupType.gtKOMMFAKT:
                        //Grouping for KOMMFAKT

                        ret = " GROUP BY ";
                        foreach (ExpField fld1 in Format)
                        {
                            fld = fld1;
                            // KOMMFAKT groups only the invoice-level fields, using the same column
                            // rules as above, because client fields come from their own separate
                            // query.
                            if (fld.NestLevel == 0)
                            {
                                //Alternative fields (with ?) are grouped by both parts

                                if ((fld.AliasName.Length == 0 & fld.FieldName.IndexOf(Convert.ToChar("{")) < 0))
                                {
                                    ret = ret + fld.FieldName + ", ";
                                }
                                else
                                {
                                    if (fld.GroupField)
                                    {
                                        ret = ret + fld.FieldName + ", ";
                                    }
                                    else
                                    {
                                        i = fld.FieldName.IndexOf("?");
                                        if (i > 0)
                                        {
                                            if (fld.FieldName.IndexOf("(") < 0)
                                            {
                                                ret = ret + fld.FieldName.Substring(0, i) + ", " + fld.FieldName.Substring(i + 1) + ", ";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (ret.Length > 10)
                        {
                            ret = ret.Substring(0, ret.Length - 2);
                        }
                        else
                            ret = "";
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Converts the internal field code entered into exporter field into a value
        /// </summary>
        /// <param name="Field">The ExpField object containing the Field code</param>
        /// <param name="Value">Optional - Value if any of the given fields</param>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        private string InternalFieldToText(ExpField Field, [Optional(), DefaultParameterValue(0)] object Value)
        {
            var ret = "";
            // A null field yields an empty string instead of throwing.
            if ((Field != null))
            {
                // Names are trimmed and uppercased before matching, so " {todate} " matches
                // {TODATE}; the line-count names all format the caller's Value, which defaults to
                // 0.
                switch (Field.FieldName.Trim().ToUpper())
                {
                    case "{LINECOUNT}":
                    case "{LINECOUNT1}":
                    case "{LINECOUNT2}":
                    case "{2LINECOUNT}":
                    case "{2LINECOUNT1}":
                    case "{2LINECOUNT2}":
                    case "{2LINECOUNT3}":
                    case "{LINECOUNTX}":
                    case "{LINECOUNTX1}":
                    case "{LINECOUNTX2}":
                    case "{LINECOUNTX3}":
                    case "{LINECOUNTX11}":
                        //Converted field, show value given
                        ret = FieldToText(Value, Field);
                        break;
                    case "{FROMDATE}":
                        //Convert to text a date set earlier
                        ret = FieldToText(mDate1, Field);
                        break;
                    case "{TODATE}":
                        //Convert to text a date set earlier
                        ret = FieldToText(mDate2, Field);
                        break;
                    default:
                        //not known field, still return the value asked
                        if (Field.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                            ret = FieldToText(Value, Field);
                        break;
                }
            }
            return ret;
        }

        private string JustFileName(string XMLFile)
        {
            int nDot, nSlash;
            string ret = "";

            // The result is the file name without its folder and last extension: "C:\data\exp.xml"
            // gives "exp", and "dir.v2/file" gives "file" because that dot lies before the last
            // separator.
            nSlash = XMLFile.LastIndexOfAny(new[] { '\\', '/' });
            nDot = XMLFile.LastIndexOf(Convert.ToChar("."));
            if (nSlash < 0) nSlash = -1;
            // A dot at index 0 does not count as an extension, so ".hidden" is returned unchanged;
            // a path such as "a/.x" gives an empty name. With no separator, nSlash is -1, so
            // nSlash + 1 starts the substring at 0.
            if (nDot > 0)
                if (nDot > nSlash)
                    ret = XMLFile.Substring(nSlash + 1, nDot - nSlash - 1);
                else
                    ret = XMLFile.Substring(nSlash + 1);
            else if (nSlash >= 0)
                ret = XMLFile.Substring(nSlash + 1);
            else
                ret = XMLFile;
            return ret;
        }

        /// <summary>
        /// Needs no docstring
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        private string JustParentFolder(string FileName)
        {
            // A non-empty name without a backslash or slash makes LastIndexOfAny return -1, and
            // Substring then throws.
            if (FileName.Length == 0)
                return "";
            else
                return (FileName.Substring(0, FileName.LastIndexOfAny(new[] { '\\', '/' })));
        }

        /// <summary>
        /// Needs an extra SQL to get Client details for special fields
        /// </summary>
        /// <param name="fmt"></param>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        private string KOMMFAKTExtraSQL(ExpFormat fmt)
        {
            string ret = "";
            ExpException e;

            ret = "SELECT ";
            // Only client-level fields that are not internal become columns of this query, each
            // built by CreateSQLField from the field name and alias.
            foreach (ExpField fld in fmt)
            {
                if (fld.NestLevel == 1)
                {
                    if (fld.FieldName.IndexOf(Convert.ToChar("{")) < 0)
                    {
                        ret = ret + CreateSQLField(fld.FieldName, fld.AliasName);
                        ret = ret + ", ";
                    }
                }
            }

            // "SELECT " has 7 characters, so a length over 9 means some column text and its
            // trailing ", " were added; otherwise ExpException is thrown and no query is returned.
            if (ret.Length > 9)
            {
                //Remove comma from end
                ret = ret.Substring(0, ret.Length - 2);
                ret = ret + " FROM Clients";

                //Filter conditions for clients
                ret = ret + " WHERE (Payment = 0) AND ((" + BuildIsNullCondition("LastBackup", true) + ") " + "OR (LastBackup < RecordEdited))";

                //Add sorting
                ret = ret + " ORDER BY RefNo ASC";

                //Finally replace PostNo with our custom join
                ret = ret.Replace("PostNo", "(Select PostCode from PostCodes Where ID=PostCodeID) as PostNO ");

            }
            else
            {
                ret = "";
                e = new ExpException("No valid fields for this format...");
                throw e;
            }
            return ret;
        }
    }
}
