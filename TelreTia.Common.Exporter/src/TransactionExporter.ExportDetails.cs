/*
 * Turns the rows of a database query into lines of text: an optional header line built from the
 * first row, then one line for each row. ExportDetails sorts the format's fields and gets the
 * query text from SQLCommandExtra. It then reads through an OLE DB reader when mDBType is
 * dbtMSAccess and through a SqlClient reader otherwise, and both branches apply the same header
 * and line rules. Each field is either a braced placeholder (a line counter, mDate1 or mDate2, or
 * an aBufferLineCount entry) or a reader column. InternalFieldToText or FieldToText renders each
 * field, and the pieces are joined with no separator. One counter, lineCount, runs through the
 * header and every detail line, and some placeholders move it forward as well as the step after
 * each line.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Data.OleDb;
using TelreTia.Common;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
namespace TelreTia.Common.Exporter
{
    public partial class TransactionExporter
    {

        /// <summary>
        /// Writes the optional header line and then one detail line per row read, and returns how
        /// many rows were read. That is not the number of lines written. lineCount is a running line
        /// counter that the header and the detail lines share. intLineCount is an extra offset
        /// added only by the {LINECOUNTX…} placeholders.
        /// </summary>
        private int ExportDetails(TransactionExporter.ExpFormat fmt, StreamWriter osw, string strExtraWhere, int intLineCount = 0)
        {


            // Set as soon as any field has GivenPos 9999, even if that field renders as empty
            // text. Without such a field no header line is written, only detail lines.
            bool writeHeader = false;
            // Records whether a counter placeholder in the header used up a number. That decides
            // whether lineCount steps forward before the first detail line.
            bool headerCounted = false;
            // Both enumerators are declared here so that each finally block can dispose the one
            // its loop took from fmt. A new one is taken for every pass over the fields.
            IEnumerator enumerator = null;
            IEnumerator enumerator1 = null;


            // The sort sets the order in which the loops below meet the fields. Their text is
            // joined in that order, and counter side effects happen in that order. A field that
            // advances lineCount affects only the counters that come after it in the sorted order,
            // not the ones before it.
            fmt.Sort(new CompareFieldsByPos());
            // The counter starts at 0 on every call. Numbering carries across calls only through
            // the caller's intLineCount.
            int lineCount = 0;
            // Counts reader rows and is the value returned. It also marks the first row, which is
            // the only row that builds a header.
            int rowCount = 0;
            // An empty connection string goes to the ExpException at the end. A null one throws
            // NullReferenceException here instead, because Length is read first.
            if (mConnectionString.Length > 0)
            {
                // Every column looked up by name below, by FieldName, AliasName or AliasName with
                // "_1" or "_2" added, must exist in this query's result. A data reader throws when
                // asked for a column name it does not have.
                string commandText = SQLCommandExtra(fmt, strExtraWhere);
                // Only dbtMSAccess selects the OLE DB provider. Any other mDBType value skips this
                // block and uses SqlClient.
                if (mDBType == TransactionExporter.eDBType.dbtMSAccess)
                {
                    // The connection, command and reader are held as object and driven through
                    // NewLateBinding. Open, ExecuteReader, Read, the column indexer and Close are
                    // therefore found by name at run time rather than checked at compile time.
                    object oleDbConnection = new OleDbConnection(mConnectionString);
                    object oleDbCommand = new OleDbCommand(commandText, (OleDbConnection)oleDbConnection);
                    // The connection must be open before ExecuteReader runs the command text on
                    // it.
                    NewLateBinding.LateCall(oleDbConnection, null, "Open", new object[0], null, null, null, true);
                    object oleDbReader = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(oleDbCommand, null, "ExecuteReader", new object[0], null, null, null));
                    // Each Read moves to the next row and the loop stops when Read returns false.
                    // A query with no rows writes nothing, not even the header, and the method
                    // returns 0.
                    while (Conversions.ToBoolean(NewLateBinding.LateGet(oleDbReader, null, "Read", new object[0], null, null, null)))
                    {
                        // The header is built while the reader is on the first row, so any data
                        // column it shows takes that row's value only.
                        if (rowCount == 0)
                        {
                            string header = "";
                            try {
                                enumerator = fmt.GetEnumerator();
                                while (enumerator.MoveNext())
                                {
                                    var expField = (TransactionExporter.ExpField)enumerator.Current;
                                    {
                                        // Only fields with GivenPos exactly 9999 form the header,
                                        // and detail lines take fields below 9999. A field above
                                        // 9999 appears in neither.
                                        if (expField.GivenPos == 9999)
                                        {
                                            writeHeader = true;

                                            // Upper-casing makes the placeholder names match in
                                            // any letter case. FieldName keeps its own case when
                                            // it is later used as a column name.
                                            switch (expField.FieldName.ToUpper())
                                            {
                                                case "{LINECOUNT}":
                                                    // Line-counter placeholders render the shared
                                                    // counter lineCount. For example, with lineCount = 0,
                                                    // {LINECOUNT} gives 0, {LINECOUNT1} gives 1 and
                                                    // {LINECOUNT2} gives 2.
                                                    header = header + InternalFieldToText(expField, lineCount);
                                                    headerCounted = true;
                                                    break;

                                                case "{LINECOUNT1}":
                                                    header = header + InternalFieldToText(expField, lineCount + 1);
                                                    headerCounted = true;
                                                    break;

                                                // {LINECOUNT2} does not set headerCounted, so a header that
                                                // uses only this counter leaves lineCount unchanged for
                                                // the detail lines.
                                                case "{LINECOUNT2}":
                                                    header = header + InternalFieldToText(expField, lineCount + 1 + 1);
                                                    break;

                                                case "{2LINECOUNT}":
                                                    // The doubled counters give two numbers per line.
                                                    // With lineCount = 3: {2LINECOUNT} = 6, {2LINECOUNT1} = 7,
                                                    // {2LINECOUNT2} = 8 and {2LINECOUNT3} = 9.
                                                    header = header + InternalFieldToText(expField, 2 * lineCount);
                                                    headerCounted = true;
                                                    break;

                                                case "{2LINECOUNT1}":
                                                    header = header + InternalFieldToText(expField, 2 * lineCount + 1);
                                                    headerCounted = true;
                                                    break;

                                                case "{2LINECOUNT2}":
                                                    header = header + InternalFieldToText(expField, 2 * (lineCount + 1));
                                                    headerCounted = true;
                                                    break;

                                                case "{2LINECOUNT3}":
                                                    header = header + InternalFieldToText(expField, 2 * (lineCount + 1) + 1);
                                                    headerCounted = true;
                                                    break;

                                                case "{LINECOUNTX}":
                                                    // The alias T2_LC_INCREASE (compared
                                                    // case-sensitively) advances lineCount before it is
                                                    // printed. The change lasts, so every later counter
                                                    // in the export shifts by one.
                                                    if ((string.Compare(expField.AliasName, "T2_LC_INCREASE", false) == 0))
                                                        lineCount = lineCount + 1;
                                                    // The X counters add the caller's offset. With lineCount =
                                                    // 0 and intLineCount = 10: {LINECOUNTX} = 10,
                                                    // {LINECOUNTX1} = 11 and {LINECOUNTX2} = 12.
                                                    header = header + InternalFieldToText(expField, lineCount + intLineCount);
                                                    headerCounted = true;
                                                    break;

                                                case "{LINECOUNTX1}":
                                                    header = header + InternalFieldToText(expField, lineCount + intLineCount + 1);
                                                    headerCounted = true;
                                                    break;

                                                case "{LINECOUNTX2}":
                                                    header = header + InternalFieldToText(expField, lineCount + intLineCount + 1 + 1);
                                                    headerCounted = true;
                                                    break;

                                                case "{LINECOUNTX3}":
                                                    // In the header, {LINECOUNTX3} prints the same value
                                                    // as {LINECOUNTX2}. It sets neither headerCounted nor the
                                                    // counter.
                                                    header = header + InternalFieldToText(expField, lineCount + intLineCount + 1 + 1);
                                                    break;

                                                case "{LINECOUNTX11}":
                                                    // {LINECOUNTX11} skips the value 1 by moving lineCount
                                                    // from 1 to 2. With intLineCount = 0 it prints 3
                                                    // instead of 2, and the jump affects every later
                                                    // line.
                                                    if (lineCount == 1)
                                                        lineCount = lineCount + 1;
                                                    header = header + InternalFieldToText(expField, lineCount + intLineCount + 1);
                                                    headerCounted = true;
                                                    break;

                                                // mDate1 and mDate2 are only read here, never set,
                                                // so their values come from outside this method.
                                                case "{FROMDATE}":
                                                    header = header + InternalFieldToText(expField, mDate1);
                                                    break;

                                                case "{TODATE}":
                                                    header = header + InternalFieldToText(expField, mDate2);
                                                    break;

                                                default:
                                                    // A name starting with "{" that matched no case
                                                    // above is either a {LINECOUNTOF_n} buffer counter
                                                    // or is read from the reader like an ordinary
                                                    // column.
                                                    if (expField.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                                    {
                                                        // The ordinal test runs on the upper-cased name, so
                                                        // "{linecountof_1}" also counts as a buffer counter.
                                                        if (expField.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                        {

                                                            int countLevel;
                                                            // The level is the text between the 13-character
                                                            // prefix and the last character. For
                                                            // "{LINECOUNTOF_2}" (15 characters), Substring(13,
                                                            // 1) gives "2", so countLevel is 2. "{LINECOUNTOF_}"
                                                            // is only 14 characters long and gives 0.
                                                            // Conversion.Val reads only a leading number, so a
                                                            // level with no digits also gives 0.
                                                            if (expField.FieldName.Length > 14) countLevel = (int)Math.Round(Conversion.Val(expField.FieldName.Substring(13, expField.FieldName.Length - 14))); else countLevel = 0;

                                                            // A level outside the bounds of aBufferLineCount,
                                                            // such as -1 or one past the end, falls back to the
                                                            // last element. With three elements,
                                                            // "{LINECOUNTOF_7}" prints aBufferLineCount[2]. This
                                                            // method reads the array and never changes it.
                                                            if (countLevel >= 0 & countLevel < aBufferLineCount.Length)
                                                                header = header + InternalFieldToText(expField, aBufferLineCount[countLevel]);
                                                            else
                                                            {
                                                                header = header + InternalFieldToText(expField, aBufferLineCount[aBufferLineCount.Length - 1]);
                                                            }
                                                        }
                                                        else if ((expField.AliasName.Length == 0))
                                                        {
                                                            // In the header, a braced name that is not a known
                                                            // placeholder is still treated as a column. It is
                                                            // read by FieldName when AliasName is empty and by
                                                            // AliasName otherwise.
                                                            header = header + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField.FieldName }, null)), expField);
                                                        }
                                                        else
                                                        {
                                                            header = header + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField.AliasName }, null)), expField);
                                                        }
                                                    }
                                                    else if ((expField.AliasName.Length == 0))
                                                    {
                                                        // Ordinary header fields follow the same rule: the
                                                        // alias names the column if there is one, and
                                                        // FieldName names it if not. Unlike detail lines,
                                                        // the header has no "?" paired lookup and no
                                                        // HideNulls check.
                                                        header = header + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField.FieldName }, null)), expField);
                                                    }
                                                    else
                                                    {
                                                        header = header + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField.AliasName }, null)), expField);
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // The finally block also runs when a column lookup or a formatting
                                // call throws partway through the header, so the enumerator is
                                // still disposed.
                                if (enumerator is IDisposable)
                                    (enumerator as IDisposable).Dispose();
                            }
                            // The counter advances after the header only if a counter placeholder
                            // in it set headerCounted. The first detail line then continues the numbering
                            // from the header instead of repeating it.
                            if (writeHeader)
                            {
                                // The header is written even when all its fields rendered as empty
                                // text, as long as one field had GivenPos 9999.
                                osw.WriteLine(header);
                                if (headerCounted)
                                    lineCount = lineCount + 1;
                            }
                        }
                        // The count goes up before the line is built. Every later row then skips
                        // the header block above.
                        rowCount = rowCount + 1;
                        // Each row starts with an empty line and hideNulls cleared, so neither
                        // carries over from the row before.
                        string line = "";
                        bool hideNulls = false;
                        try
                        {
                            enumerator1 = fmt.GetEnumerator();
                            while (enumerator1.MoveNext())
                            {
                                var expField1 = (TransactionExporter.ExpField)enumerator1.Current;
                                {
                                    // Detail lines use only fields with GivenPos below 9999, in
                                    // the sorted order.
                                    if (expField1.GivenPos < 9999)
                                    {
                                        // Braced names are handled here only as placeholders.
                                        // Unlike the header, a braced name with no matching case
                                        // is never read as a column and adds nothing to the line.
                                        if (expField1.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                        {
                                            switch (expField1.FieldName.ToUpper())
                                            {
                                                case "{LINECOUNT}":
                                                    // This case only reads the counter. With lineCount =
                                                    // 5 it prints 5.
                                                    line = line + InternalFieldToText(expField1, lineCount);
                                                    break;

                                                case "{LINECOUNT1}":
                                                    // In detail lines, T2_LC_INCREASE also applies to
                                                    // {LINECOUNT1}, unlike the header. lineCount goes up
                                                    // before printing, so a line shows two more than the
                                                    // counter held when that field was reached.
                                                    if ((string.Compare(expField1.AliasName, "T2_LC_INCREASE", false) == 0))
                                                        lineCount = lineCount + 1;
                                                    line = line + InternalFieldToText(expField1, lineCount + 1);
                                                    break;

                                                // In a detail line {LINECOUNT2} ignores
                                                // T2_LC_INCREASE and changes nothing. With lineCount
                                                // = 5 it prints 7.
                                                case "{LINECOUNT2}":
                                                    line = line + InternalFieldToText(expField1, lineCount + 1 + 1);
                                                    break;

                                                // The doubled counters only read lineCount. If a
                                                // field earlier in the same line advanced the
                                                // counter, the value they print includes that step.
                                                case "{2LINECOUNT}":
                                                    line = line + InternalFieldToText(expField1, 2 * lineCount);
                                                    break;

                                                case "{2LINECOUNT1}":
                                                    line = line + InternalFieldToText(expField1, 2 * lineCount + 1);
                                                    break;

                                                case "{2LINECOUNT2}":
                                                    line = line + InternalFieldToText(expField1, 2 * (lineCount + 1));
                                                    break;

                                                case "{2LINECOUNT3}":
                                                    line = line + InternalFieldToText(expField1, 2 * (lineCount + 1) + 1);
                                                    break;

                                                // Detail lines apply the same T2_LC_INCREASE step as
                                                // the header. With lineCount = 3 and intLineCount =
                                                // 100, the counter becomes 4 and 104 is printed.
                                                // After the step at the end of the line, the next
                                                // row starts from 5.
                                                case "{LINECOUNTX}":
                                                    if ((string.Compare(expField1.AliasName, "T2_LC_INCREASE", false) == 0))
                                                        lineCount = lineCount + 1;
                                                    line = line + InternalFieldToText(expField1, lineCount + intLineCount);
                                                    break;

                                                // The X1 and X2 counters only read the counter. With
                                                // lineCount = 3 and intLineCount = 100 they print
                                                // 104 and 105.
                                                case "{LINECOUNTX1}":
                                                    line = line + InternalFieldToText(expField1, lineCount + intLineCount + 1);
                                                    break;

                                                case "{LINECOUNTX2}":
                                                    line = line + InternalFieldToText(expField1, lineCount + intLineCount + 1 + 1);
                                                    break;

                                                case "{LINECOUNTX3}":
                                                    line = line + InternalFieldToText(expField1, lineCount + intLineCount + 1 + 1);
                                                    // {LINECOUNTX3} advances lineCount once more after
                                                    // printing, on top of the per-line step at the end.
                                                    // Each line using it moves the counter by two. For
                                                    // example, with lineCount = 0 and intLineCount = 0, the
                                                    // first line prints 2 and the next line starts at
                                                    // lineCount = 2.
                                                    lineCount = lineCount + 1;
                                                    break;

                                                case "{LINECOUNTX11}":
                                                    // Same skip of the value 1 as in the header. It
                                                    // fires at most once per export, because lineCount only
                                                    // ever grows.
                                                    if (lineCount == 1)
                                                        lineCount = lineCount + 1;
                                                    line = line + InternalFieldToText(expField1, lineCount + intLineCount + 1);
                                                    break;

                                                // The date placeholders print the same mDate1 and
                                                // mDate2 on every line, whatever row is current.
                                                case "{FROMDATE}":
                                                    line = line + InternalFieldToText(expField1, mDate1);
                                                    break;

                                                case "{TODATE}":
                                                    line = line + InternalFieldToText(expField1, mDate2);
                                                    break;

                                                default:
                                                    // In a detail line, the buffer counter is the only
                                                    // name this default case recognizes. It uses the
                                                    // same level parsing and last-element fallback as
                                                    // the header.
                                                    if (expField1.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                    {

                                                        int countLevel;
                                                        if (expField1.FieldName.Length > 14) countLevel = (int)Math.Round(Conversion.Val(expField1.FieldName.Substring(13, expField1.FieldName.Length - 14))); else countLevel = 0;

                                                        if (countLevel >= 0 & countLevel < aBufferLineCount.Length)
                                                            line = line + InternalFieldToText(expField1, aBufferLineCount[countLevel]);
                                                        else
                                                        {
                                                            line = line + InternalFieldToText(expField1, aBufferLineCount[aBufferLineCount.Length - 1]);
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // Holds the raw column value so that the HideNulls
                                            // check below can look at it after FieldToText has
                                            // rendered it.
                                            object value = null;
                                            // The paired lookup applies when the field has an
                                            // alias and FieldName contains "?" at any position
                                            // after the first character. A "?" at index 0 does not
                                            // count. It reads the columns named AliasName + "_1"
                                            // and AliasName + "_2".
                                            if ((expField1.AliasName.Length > 0) & (expField1.FieldName.IndexOf("?") > 0))
                                            {
                                                // The _1 column is used unless it is DBNull or
                                                // Conversion.Val of it is 0, and in those cases _2
                                                // is used. With alias "AMT": AMT_1 = 12.5 gives
                                                // 12.5, while AMT_1 = 0 or NULL gives AMT_2. AMT_1 =
                                                // "abc" also gives AMT_2, because Val of text with
                                                // no leading number is 0.
                                                if ((NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField1.AliasName + "_1" }, null) == DBNull.Value))
                                                    value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField1.AliasName + "_2" }, null));
                                                else if (Conversion.Val(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField1.AliasName + "_1" }, null))) == 0.0)
                                                    value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField1.AliasName + "_2" }, null));
                                                else
                                                {
                                                    value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField1.AliasName + "_1" }, null));
                                                }
                                            }
                                            else if ((expField1.AliasName.Length > 0))
                                            {
                                                // With an alias and no "?", only AliasName names the
                                                // column. FieldName plays no part in finding the
                                                // value.
                                                value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField1.AliasName }, null));
                                            }
                                            else
                                            {
                                                // With no alias, FieldName itself has to be a column
                                                // name in the query result.
                                                value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oleDbReader, new object[] { expField1.FieldName }, null));
                                            }
                                            // FieldToText renders the raw value for this field,
                                            // and the text is joined straight onto what the line
                                            // already holds.
                                            line = line + FieldToText(RuntimeHelpers.GetObjectValue(value), expField1);
                                            {
                                                try
                                                {
                                                    // The flag is set when the alias starts with
                                                    // "HideNulls" (case-sensitive) and the value's text
                                                    // is empty. DBNull.Value converts to an empty
                                                    // string, so a NULL column counts. Once set, later
                                                    // fields do not clear it unless this check throws
                                                    // for one of them.
                                                    if (expField1.AliasName.StartsWith("HideNulls") & string.IsNullOrEmpty(value.ToString()))
                                                        hideNulls = true;
                                                }

                                                catch (Exception ex)
                                                {
                                                    // If the check throws, for example when value is
                                                    // null, the error is recorded and then cleared in
                                                    // the Visual Basic project error state. hideNulls is
                                                    // also set to false, which cancels a request an
                                                    // earlier field on the same line may have made.
                                                    ProjectData.SetProjectError(ex);
                                                    hideNulls = false;
                                                    ProjectData.ClearProjectError();

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (enumerator1 is IDisposable)
                                (enumerator1 as IDisposable).Dispose();
                        }


                        // When the flag is set, the line is cut at its first carriage return and
                        // only the text before it is kept. A line with no "\r" is written whole,
                        // so the flag only has an effect when some field's text contains a "\r".
                        if (hideNulls)
                            line = Strings.Split(line, "\r", -1, CompareMethod.Binary)[0];
                        // WriteLine adds the writer's line terminator, so each row takes exactly
                        // one call.
                        osw.WriteLine(line);
                        // This step happens after every detail line, on top of any steps
                        // placeholders took while the line was built. It is what moves each row's
                        // numbering forward.
                        lineCount = lineCount + 1;
                    }
                    // The reader is closed before its connection. The method then returns the row
                    // count, so for Access the SqlClient code below never runs.
                    NewLateBinding.LateCall(oleDbReader, null, "Close", new object[0], null, null, null, true);
                    NewLateBinding.LateCall(oleDbConnection, null, "Close", new object[0], null, null, null, true);
                    return rowCount;
                }
                // Reached for every mDBType except dbtMSAccess. The same header and detail rules
                // are applied through a SqlConnection, and the detail-line arithmetic here is
                // checked.
                object sqlConnection = new SqlConnection(mConnectionString);
                object sqlCommand = new SqlCommand(commandText, (SqlConnection)sqlConnection);
                // As above, the connection must be open before ExecuteReader can run the query.
                NewLateBinding.LateCall(sqlConnection, null, "Open", new object[0], null, null, null, true);
                object sqlReader = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(sqlCommand, null, "ExecuteReader", new object[0], null, null, null));
                // Read returns false at once for an empty result, so the method writes no header
                // and returns 0.
                while (Conversions.ToBoolean(NewLateBinding.LateGet(sqlReader, null, "Read", new object[0], null, null, null)))
                {
                    // Only the first row builds the header, so its data columns show that row's
                    // values.
                    if (rowCount == 0)
                    {
                        string header = "";
                        try
                        {
                            enumerator = fmt.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                TransactionExporter.ExpField expField = ((TransactionExporter.ExpField)enumerator.Current);
                                {
                                    // The header takes only fields whose GivenPos is exactly 9999.
                                    // If any such field exists, writeHeader is set.
                                    if (expField.GivenPos == 9999)
                                    {
                                        writeHeader = true;
                                        // Matching is on the upper-cased name, so placeholders
                                        // work in any case.
                                        switch (expField.FieldName.ToUpper())
                                        {
                                            case "{LINECOUNT}":
                                                header = header + InternalFieldToText(expField, lineCount);
                                                headerCounted = true;
                                                break;

                                            case "{LINECOUNT1}":
                                                header = header + InternalFieldToText(expField, lineCount + 1);
                                                headerCounted = true;
                                                break;

                                            case "{LINECOUNT2}":
                                                header = header + InternalFieldToText(expField, lineCount + 1 + 1);
                                                break;

                                            case "{2LINECOUNT}":
                                                header = header + InternalFieldToText(expField, 2 * lineCount);
                                                headerCounted = true;
                                                break;

                                            case "{2LINECOUNT1}":
                                                header = header + InternalFieldToText(expField, 2 * lineCount + 1);
                                                headerCounted = true;
                                                break;

                                            case "{2LINECOUNT2}":
                                                header = header + InternalFieldToText(expField, 2 * (lineCount + 1));
                                                headerCounted = true;
                                                break;

                                            case "{2LINECOUNT3}":
                                                header = header + InternalFieldToText(expField, 2 * (lineCount + 1) + 1);
                                                headerCounted = true;
                                                break;

                                            // If the alias is exactly T2_LC_INCREASE, the counter
                                            // steps forward before printing. The step lasts into
                                            // every detail line.
                                            case "{LINECOUNTX}":
                                                if ((string.Compare(expField.AliasName, "T2_LC_INCREASE", false) == 0))
                                                    lineCount = lineCount + 1;
                                                header = header + InternalFieldToText(expField, lineCount + intLineCount);
                                                headerCounted = true;
                                                break;

                                            case "{LINECOUNTX1}":
                                                header = header + InternalFieldToText(expField, lineCount + intLineCount + 1);
                                                headerCounted = true;
                                                break;

                                            case "{LINECOUNTX2}":
                                                header = header + InternalFieldToText(expField, lineCount + intLineCount + 1 + 1);
                                                headerCounted = true;
                                                break;

                                            // In the header, {LINECOUNTX3} only reads the counter
                                            // and does not mark the header as counted.
                                            case "{LINECOUNTX3}":
                                                header = header + InternalFieldToText(expField, lineCount + intLineCount + 1 + 1);
                                                break;

                                            // If the counter is 1 here, it jumps to 2 first. With
                                            // lineCount = 1 and intLineCount = 0 the header prints
                                            // 3.
                                            case "{LINECOUNTX11}":
                                                if (lineCount == 1)
                                                    lineCount = lineCount + 1;
                                                header = header + InternalFieldToText(expField, lineCount + intLineCount + 1);
                                                headerCounted = true;
                                                break;

                                            case "{FROMDATE}":
                                                header = header + InternalFieldToText(expField, mDate1);
                                                break;

                                            case "{TODATE}":
                                                header = header + InternalFieldToText(expField, mDate2);
                                                break;

                                            default:
                                                // A braced name that is neither a known placeholder
                                                // nor a buffer counter is read as a column, the same
                                                // way as an unbraced name.
                                                if (expField.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                                {
                                                    if (expField.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                    {
                                                        // Takes the level from between "{LINECOUNTOF_" and
                                                        // the final character. "{LINECOUNTOF_12}" gives 12,
                                                        // and anything that reads as no number gives 0.
                                                        int countLevel = expField.FieldName.Length > 14 ? ((int)Math.Round(Conversion.Val(expField.FieldName.Substring(13, expField.FieldName.Length - 14)))) : 0;
                                                        // An out-of-range level prints the last element of
                                                        // aBufferLineCount instead.
                                                        if (countLevel >= 0 & countLevel < aBufferLineCount.Length)
                                                            header = header + InternalFieldToText(expField, aBufferLineCount[countLevel]);
                                                        else
                                                        {
                                                            header = header + InternalFieldToText(expField, aBufferLineCount[aBufferLineCount.Length - 1]);
                                                        }
                                                    }
                                                    else if ((expField.AliasName.Length == 0))
                                                    {
                                                        header = header + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField.FieldName }, null)), expField);
                                                    }
                                                    else
                                                    {
                                                        header = header + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField.AliasName }, null)), expField);
                                                    }
                                                }
                                                else if ((expField.AliasName.Length == 0))
                                                {
                                                    // The column is read by alias when there is one,
                                                    // otherwise by FieldName, and rendered by
                                                    // FieldToText. The header has no "?" paired lookup.
                                                    header = header + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField.FieldName }, null)), expField);
                                                }
                                                else
                                                {
                                                    header = header + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField.AliasName }, null)), expField);
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // The enumerator is disposed even if rendering the header throws.
                            if (enumerator is IDisposable)
                                (enumerator as IDisposable).Dispose();
                        }
                        if (writeHeader)
                        {
                            // The header is written once, before the first detail line, even if
                            // its text is empty.
                            osw.WriteLine(header);
                            // The header advances the counter only when headerCounted was set, so the
                            // detail numbering follows on from it.
                            if (headerCounted)
                                lineCount = lineCount + 1;
                        }
                    }
                    // Raising the count here keeps the header block from running again for later
                    // rows.
                    rowCount = rowCount + 1;
                    // Each row builds its line from scratch, and hideNulls starts false for every
                    // row.
                    string line = "";
                    bool hideNulls = false;
                    try
                    {
                        enumerator1 = fmt.GetEnumerator();
                        while (enumerator1.MoveNext())
                        {
                            TransactionExporter.ExpField expField1 = ((TransactionExporter.ExpField)enumerator1.Current);
                            {
                                // Only fields below 9999 take part in a detail line.
                                if (expField1.GivenPos < 9999)
                                {
                                    // A braced name here is always a placeholder and is never
                                    // looked up as a column.
                                    if (expField1.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                    {
                                        switch (expField1.FieldName.ToUpper())
                                        {
                                            case "{LINECOUNT}":
                                                line = line + InternalFieldToText(expField1, lineCount);
                                                break;

                                            case "{LINECOUNT1}":
                                                // With T2_LC_INCREASE, a counter of 4 becomes 5 and
                                                // 6 is printed. The raised counter also carries into
                                                // later fields and rows.
                                                if ((string.Compare(expField1.AliasName, "T2_LC_INCREASE", false) == 0))
                                                    lineCount = lineCount + 1;
                                                line = line + InternalFieldToText(expField1, lineCount + 1);
                                                break;

                                            case "{LINECOUNT2}":
                                                // This case neither reads the alias nor changes the
                                                // counter. With lineCount = 4 it prints 6.
                                                line = line + InternalFieldToText(expField1, lineCount + 1 + 1);
                                                break;

                                            // The doubled counters only read lineCount, so with
                                            // lineCount = 4 they print 8, 9, 10 and 11.
                                            case "{2LINECOUNT}":
                                                line = line + InternalFieldToText(expField1, 2 * lineCount);
                                                break;

                                            case "{2LINECOUNT1}":
                                                line = line + InternalFieldToText(expField1, 2 * lineCount + 1);
                                                break;

                                            case "{2LINECOUNT2}":
                                                line = line + InternalFieldToText(expField1, 2 * (lineCount + 1));
                                                break;

                                            case "{2LINECOUNT3}":
                                                line = line + InternalFieldToText(expField1, 2 * (lineCount + 1) + 1);
                                                break;

                                            case "{LINECOUNTX}":
                                                // Checked arithmetic throws OverflowException
                                                // instead of wrapping if the counter, or the counter
                                                // plus intLineCount, goes past int.MaxValue.
                                                if ((string.Compare(expField1.AliasName, "T2_LC_INCREASE", false) == 0))
                                                    lineCount = checked(lineCount + 1);
                                                line = line + InternalFieldToText(expField1, checked(lineCount + intLineCount));
                                                break;

                                            case "{LINECOUNTX1}":
                                                // These two only read the counter. With lineCount =
                                                // 4 and intLineCount = 20 they print 25 and 26.
                                                line = line + InternalFieldToText(expField1, checked(lineCount + intLineCount + 1));
                                                break;

                                            case "{LINECOUNTX2}":
                                                line = line + InternalFieldToText(expField1, checked(lineCount + intLineCount + 1 + 1));
                                                break;

                                            case "{LINECOUNTX3}":
                                                // Prints the counter plus offset plus two, then
                                                // steps the counter once more. With lineCount = 10
                                                // and intLineCount = 0 it prints 12, and the next
                                                // row starts at lineCount = 12 after the step at the
                                                // end of the line.
                                                line = line + InternalFieldToText(expField1, checked(lineCount + intLineCount + 1 + 1));
                                                lineCount = checked(lineCount + 1);
                                                break;

                                            case "{LINECOUNTX11}":
                                                // The jump from 1 to 2 can happen only once, because
                                                // lineCount never goes down.
                                                if (lineCount == 1)
                                                    lineCount = checked(lineCount + 1);
                                                line = line + InternalFieldToText(expField1, checked(lineCount + intLineCount + 1));
                                                break;

                                            // The dates print the same mDate1 and mDate2 on every
                                            // row.
                                            case "{FROMDATE}":
                                                line = line + InternalFieldToText(expField1, mDate1);
                                                break;

                                            case "{TODATE}":
                                                line = line + InternalFieldToText(expField1, mDate2);
                                                break;

                                            default:
                                                // In a detail line, only the buffer counter is
                                                // recognized here. Any other unknown braced name
                                                // adds no text.
                                                if (expField1.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                {
                                                    // Takes the level from between the prefix and the
                                                    // final character. Names of 14 characters or fewer,
                                                    // and levels with no digits, give 0.
                                                    int countLevel = checked(expField1.FieldName.Length > 14 ? ((int)Math.Round(Conversion.Val(expField1.FieldName.Substring(13, expField1.FieldName.Length - 14)))) : 0);
                                                    if (countLevel >= 0 & countLevel < aBufferLineCount.Length)
                                                        line = line + InternalFieldToText(expField1, aBufferLineCount[countLevel]);
                                                    else
                                                    {
                                                        // A level outside the array, such as -1, falls back
                                                        // to the last element of aBufferLineCount.
                                                        line = line + InternalFieldToText(expField1, aBufferLineCount[checked(aBufferLineCount.Length - 1)]);
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        object value = null;
                                        // The paired columns AliasName + "_1" and AliasName + "_2"
                                        // are used only when there is an alias and FieldName has a
                                        // "?" after its first character.
                                        if ((expField1.AliasName.Length > 0) & (expField1.FieldName.IndexOf("?") > 0))
                                        {
                                            // Falls back to _2 when _1 is NULL or reads as 0. With
                                            // alias "QTY", QTY_1 = 3 gives 3 and QTY_1 = 0 gives
                                            // QTY_2.
                                            if ((NewLateBinding.LateIndexGet(sqlReader, new object[] { expField1.AliasName + "_1" }, null) == DBNull.Value))
                                                value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField1.AliasName + "_2" }, null));
                                            else if (Conversion.Val(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField1.AliasName + "_1" }, null))) == 0.0)
                                                value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField1.AliasName + "_2" }, null));
                                            else
                                            {
                                                value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField1.AliasName + "_1" }, null));
                                            }
                                        }
                                        else if ((expField1.AliasName.Length > 0))
                                        {
                                            // When an alias is present, FieldName is not used to
                                            // find the column.
                                            value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField1.AliasName }, null));
                                        }
                                        else
                                        {
                                            value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(sqlReader, new object[] { expField1.FieldName }, null));
                                        }
                                        // The rendered value is joined onto the line with nothing
                                        // in between.
                                        line = line + FieldToText(RuntimeHelpers.GetObjectValue(value), expField1);
                                        try
                                        {
                                            // A field whose alias starts with "HideNulls" and
                                            // whose value is NULL or empty text marks the whole
                                            // line for cutting.
                                            if (expField1.AliasName.StartsWith("HideNulls") & string.IsNullOrEmpty(value.ToString()))
                                                hideNulls = true;
                                        }

                                        catch (Exception ex2)
                                        {
                                            // A throw from the check, such as a null value, is
                                            // cleared in the Visual Basic project error state and
                                            // sets hideNulls back to false for this line.
                                            ProjectData.SetProjectError(ex2);
                                            hideNulls = false;
                                            ProjectData.ClearProjectError();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator1 is IDisposable)
                            (enumerator1 as IDisposable).Dispose();
                    }

                    // When the flag is set, only the text before the first "\r" in the line is
                    // kept. Without a "\r" the line is unchanged.
                    if (hideNulls)
                        line = Strings.Split(line, "\r", -1, CompareMethod.Binary)[0];
                    // One line is written per row, after the header if there is one.
                    osw.WriteLine(line);
                    // The step after each line is checked as well and throws OverflowException
                    // rather than wrapping.
                    lineCount = checked(lineCount + 1);
                }
                // The reader is closed before the connection that it reads from.
                NewLateBinding.LateCall(sqlReader, null, "Close", new object[0], null, null, null, true);
                NewLateBinding.LateCall(sqlConnection, null, "Close", new object[0], null, null, null, true);
            }
            else
            {
                // An empty connection string stops the export before any query is built or any
                // line is written.
                throw new ExpException("Invalid connection string");
            }

            // Returns the rows read on the SqlClient path. The header line is not included in the
            // count.
            return rowCount;
        }

    }
}
