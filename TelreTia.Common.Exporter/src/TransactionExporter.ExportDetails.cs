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
        /// many rows were read. That is not the number of lines written. num is a running line
        /// counter that the header and the detail lines share. intLineCount is an extra offset
        /// added only by the {LINECOUNTX…} placeholders.
        /// </summary>
        private int ExportDetails(TransactionExporter.ExpFormat fmt, StreamWriter osw, string strExtraWhere, int intLineCount = 0)
        {


            bool flag = false;
            bool flag1 = false;
            IEnumerator enumerator = null;
            IEnumerator enumerator1 = null;


            // Fields are sorted by position because each line is built by appending field text in
            // list order. Without the sort, columns would come out in whatever order the layout
            // was loaded.
            fmt.Sort(new CompareFieldsByPos());
            int num = 0;
            int num1 = 0;
            // An empty connection string is refused with ExpException before any query is built.
            if (mConnectionString.Length > 0)
            {
                // One query serves both the header and the detail lines. The header therefore
                // reads its column values from the first row returned.
                string str2 = SQLCommandExtra(fmt, strExtraWhere);
                // Access goes through OleDb; any other database type falls through to the
                // SqlClient branch below. Both branches build lines the same way.
                if (mDBType == TransactionExporter.eDBType.dbtMSAccess)
                {
                    object obj = new OleDbConnection(mConnectionString);
                    object obj1 = new OleDbCommand(str2, (OleDbConnection)obj);
                    // The connection, command and reader are late-bound objects. A misspelled
                    // member name here fails only at run time, not at compile time.
                    NewLateBinding.LateCall(obj, null, "Open", new object[0], null, null, null, true);
                    object objectValue = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(obj1, null, "ExecuteReader", new object[0], null, null, null));
                    while (Conversions.ToBoolean(NewLateBinding.LateGet(objectValue, null, "Read", new object[0], null, null, null)))
                    {
                        // The header is built once, when the first row arrives. If the query
                        // returns no rows, no header line is written at all.
                        if (num1 == 0)
                        {
                            string str3 = "";
                            try {
                                enumerator = fmt.GetEnumerator();
                                while (enumerator.MoveNext())
                                {
                                    var expField = (TransactionExporter.ExpField)enumerator.Current;
                                    {
                                        // A GivenPos of exactly 9999 marks a header field. Detail
                                        // fields use any position below 9999, so a field never
                                        // appears in both lines.
                                        if (expField.GivenPos == 9999)
                                        {
                                            // The header line is written only if at least one
                                            // header field exists, even if every such field
                                            // renders as empty text.
                                            flag = true;

                                            switch (expField.FieldName.ToUpper())
                                            {
                                                case "{LINECOUNT}":
                                                    // Line-counter placeholders render the shared
                                                    // counter num. For example, with num = 0,
                                                    // {LINECOUNT} gives 0, {LINECOUNT1} gives 1 and
                                                    // {LINECOUNT2} gives 2.
                                                    str3 = str3 + InternalFieldToText(expField, num);
                                                    flag1 = true;
                                                    break;

                                                case "{LINECOUNT1}":
                                                    str3 = str3 + InternalFieldToText(expField, num + 1);
                                                    flag1 = true;
                                                    break;

                                                // {LINECOUNT2} does not set flag1, so a header that
                                                // uses only this counter leaves num unchanged for
                                                // the detail lines.
                                                case "{LINECOUNT2}":
                                                    str3 = str3 + InternalFieldToText(expField, num + 1 + 1);
                                                    break;

                                                case "{2LINECOUNT}":
                                                    // The doubled counters give two numbers per line.
                                                    // With num = 3: {2LINECOUNT} = 6, {2LINECOUNT1} = 7,
                                                    // {2LINECOUNT2} = 8 and {2LINECOUNT3} = 9.
                                                    str3 = str3 + InternalFieldToText(expField, 2 * num);
                                                    flag1 = true;
                                                    break;

                                                case "{2LINECOUNT1}":
                                                    str3 = str3 + InternalFieldToText(expField, 2 * num + 1);
                                                    flag1 = true;
                                                    break;

                                                case "{2LINECOUNT2}":
                                                    str3 = str3 + InternalFieldToText(expField, 2 * (num + 1));
                                                    flag1 = true;
                                                    break;

                                                case "{2LINECOUNT3}":
                                                    str3 = str3 + InternalFieldToText(expField, 2 * (num + 1) + 1);
                                                    flag1 = true;
                                                    break;

                                                case "{LINECOUNTX}":
                                                    // The alias T2_LC_INCREASE (compared
                                                    // case-sensitively) advances num before it is
                                                    // printed. The change lasts, so every later counter
                                                    // in the export shifts by one.
                                                    if ((string.Compare(expField.AliasName, "T2_LC_INCREASE", false) == 0))
                                                        num = num + 1;
                                                    // The X counters add the caller's offset. With num =
                                                    // 0 and intLineCount = 10: {LINECOUNTX} = 10,
                                                    // {LINECOUNTX1} = 11 and {LINECOUNTX2} = 12.
                                                    str3 = str3 + InternalFieldToText(expField, num + intLineCount);
                                                    flag1 = true;
                                                    break;

                                                case "{LINECOUNTX1}":
                                                    str3 = str3 + InternalFieldToText(expField, num + intLineCount + 1);
                                                    flag1 = true;
                                                    break;

                                                case "{LINECOUNTX2}":
                                                    str3 = str3 + InternalFieldToText(expField, num + intLineCount + 1 + 1);
                                                    flag1 = true;
                                                    break;

                                                case "{LINECOUNTX3}":
                                                    // In the header, {LINECOUNTX3} prints the same value
                                                    // as {LINECOUNTX2}. It sets neither flag1 nor the
                                                    // counter.
                                                    str3 = str3 + InternalFieldToText(expField, num + intLineCount + 1 + 1);
                                                    break;

                                                case "{LINECOUNTX11}":
                                                    // {LINECOUNTX11} skips the value 1 by moving num
                                                    // from 1 to 2. With intLineCount = 0 it prints 3
                                                    // instead of 2, and the jump affects every later
                                                    // line.
                                                    if (num == 1)
                                                        num = num + 1;
                                                    str3 = str3 + InternalFieldToText(expField, num + intLineCount + 1);
                                                    flag1 = true;
                                                    break;

                                                case "{FROMDATE}":
                                                    // {FROMDATE} and {TODATE} print the export's date
                                                    // range held in mDate1 and mDate2. They are the same
                                                    // for every line.
                                                    str3 = str3 + InternalFieldToText(expField, mDate1);
                                                    break;

                                                case "{TODATE}":
                                                    str3 = str3 + InternalFieldToText(expField, mDate2);
                                                    break;

                                                default:
                                                    // A name that starts with "{" but is not a known
                                                    // placeholder is still read as a column by its
                                                    // literal name, or by its alias.
                                                    if (expField.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                                    {
                                                        if (expField.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                        {

                                                            int FieldLen;
                                                            // The index is the text between "{LINECOUNTOF_" (13
                                                            // characters) and the last character. For example,
                                                            // "{LINECOUNTOF_3}" has length 15, so Substring(13,
                                                            // 1) gives "3" and the index is 3. A name of 14
                                                            // characters or fewer gives index 0. Val reads
                                                            // leading digits and ignores whatever follows.
                                                            if (expField.FieldName.Length > 14) FieldLen = (int)Math.Round(Conversion.Val(expField.FieldName.Substring(13, expField.FieldName.Length - 14))); else FieldLen = 0;

                                                            // An index below zero or past the end of
                                                            // aBufferLineCount uses the last element instead of
                                                            // throwing.
                                                            if (FieldLen >= 0 & FieldLen < aBufferLineCount.Length)
                                                                str3 = str3 + InternalFieldToText(expField, aBufferLineCount[FieldLen]);
                                                            else
                                                            {
                                                                str3 = str3 + InternalFieldToText(expField, aBufferLineCount[aBufferLineCount.Length - 1]);
                                                            }
                                                        }
                                                        else if ((expField.AliasName.Length == 0))
                                                        {
                                                            // Columns are read by alias when one is given,
                                                            // otherwise by field name. The alias must match a
                                                            // column name produced by the query.
                                                            str3 = str3 + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField.FieldName }, null)), expField);
                                                        }
                                                        else
                                                        {
                                                            str3 = str3 + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField.AliasName }, null)), expField);
                                                        }
                                                    }
                                                    else if ((expField.AliasName.Length == 0))
                                                    {
                                                        str3 = str3 + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField.FieldName }, null)), expField);
                                                    }
                                                    else
                                                    {
                                                        str3 = str3 + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField.AliasName }, null)), expField);
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                if (enumerator is IDisposable)
                                    (enumerator as IDisposable).Dispose();
                            }
                            // The counter advances after the header only if a counter placeholder
                            // in it set flag1. The first detail line then continues the numbering
                            // from the header instead of repeating it.
                            if (flag)
                            {
                                osw.WriteLine(str3);
                                if (flag1)
                                    num = num + 1;
                            }
                        }
                        // The row count goes up before the detail line is built, so the header
                        // test above is true only for the first row.
                        num1 = num1 + 1;
                        string str4 = "";
                        // The hide flag starts fresh for every row. One row's empty value never
                        // truncates another row's line.
                        bool flag2 = false;
                        try
                        {
                            enumerator1 = fmt.GetEnumerator();
                            while (enumerator1.MoveNext())
                            {
                                var expField1 = (TransactionExporter.ExpField)enumerator1.Current;
                                {
                                    // Header fields (9999) are skipped here, so each detail line
                                    // contains only fields positioned below 9999.
                                    if (expField1.GivenPos < 9999)
                                    {
                                        // In detail lines, a name that starts with "{" is always
                                        // treated as a placeholder. An unrecognised one adds no
                                        // text and is not read as a column.
                                        if (expField1.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                        {
                                            switch (expField1.FieldName.ToUpper())
                                            {
                                                case "{LINECOUNT}":
                                                    str4 = str4 + InternalFieldToText(expField1, num);
                                                    break;

                                                case "{LINECOUNT1}":
                                                    // In detail lines, T2_LC_INCREASE also applies to
                                                    // {LINECOUNT1}, unlike the header. num goes up
                                                    // before printing, so a line shows two more than the
                                                    // counter held when that field was reached.
                                                    if ((string.Compare(expField1.AliasName, "T2_LC_INCREASE", false) == 0))
                                                        num = num + 1;
                                                    str4 = str4 + InternalFieldToText(expField1, num + 1);
                                                    break;

                                                case "{LINECOUNT2}":
                                                    str4 = str4 + InternalFieldToText(expField1, num + 1 + 1);
                                                    break;

                                                case "{2LINECOUNT}":
                                                    str4 = str4 + InternalFieldToText(expField1, 2 * num);
                                                    break;

                                                case "{2LINECOUNT1}":
                                                    str4 = str4 + InternalFieldToText(expField1, 2 * num + 1);
                                                    break;

                                                case "{2LINECOUNT2}":
                                                    str4 = str4 + InternalFieldToText(expField1, 2 * (num + 1));
                                                    break;

                                                case "{2LINECOUNT3}":
                                                    str4 = str4 + InternalFieldToText(expField1, 2 * (num + 1) + 1);
                                                    break;

                                                case "{LINECOUNTX}":
                                                    if ((string.Compare(expField1.AliasName, "T2_LC_INCREASE", false) == 0))
                                                        num = num + 1;
                                                    str4 = str4 + InternalFieldToText(expField1, num + intLineCount);
                                                    break;

                                                case "{LINECOUNTX1}":
                                                    str4 = str4 + InternalFieldToText(expField1, num + intLineCount + 1);
                                                    break;

                                                case "{LINECOUNTX2}":
                                                    str4 = str4 + InternalFieldToText(expField1, num + intLineCount + 1 + 1);
                                                    break;

                                                case "{LINECOUNTX3}":
                                                    str4 = str4 + InternalFieldToText(expField1, num + intLineCount + 1 + 1);
                                                    // {LINECOUNTX3} advances num once more after
                                                    // printing, on top of the per-line step at the end.
                                                    // Each line using it moves the counter by two. For
                                                    // example, with num = 0 and intLineCount = 0, the
                                                    // first line prints 2 and the next line starts at
                                                    // num = 2.
                                                    num = num + 1;
                                                    break;

                                                case "{LINECOUNTX11}":
                                                    // Same skip of the value 1 as in the header. It
                                                    // fires at most once per export, because num only
                                                    // ever grows.
                                                    if (num == 1)
                                                        num = num + 1;
                                                    str4 = str4 + InternalFieldToText(expField1, num + intLineCount + 1);
                                                    break;

                                                case "{FROMDATE}":
                                                    str4 = str4 + InternalFieldToText(expField1, mDate1);
                                                    break;

                                                case "{TODATE}":
                                                    str4 = str4 + InternalFieldToText(expField1, mDate2);
                                                    break;

                                                default:
                                                    if (expField1.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                    {

                                                        int FieldLen;
                                                        if (expField1.FieldName.Length > 14) FieldLen = (int)Math.Round(Conversion.Val(expField1.FieldName.Substring(13, expField1.FieldName.Length - 14))); else FieldLen = 0;

                                                        if (FieldLen >= 0 & FieldLen < aBufferLineCount.Length)
                                                            str4 = str4 + InternalFieldToText(expField1, aBufferLineCount[FieldLen]);
                                                        else
                                                        {
                                                            str4 = str4 + InternalFieldToText(expField1, aBufferLineCount[aBufferLineCount.Length - 1]);
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            object obj2 = null;
                                            // With an alias and a "?" after the first character of
                                            // the field name, the value comes from two query
                                            // columns, alias_1 and alias_2. The first is
                                            // preferred.
                                            if ((expField1.AliasName.Length > 0) & (expField1.FieldName.IndexOf("?") > 0))
                                            {
                                                // alias_1 is replaced by alias_2 when it is DBNull
                                                // or when Val reads it as 0. For example, a row with
                                                // W_1 = 0 and W_2 = 1500 exports 1500. If W_1 holds
                                                // non-numeric text, Val also gives 0, so W_2 is
                                                // used.
                                                if ((NewLateBinding.LateIndexGet(objectValue, new object[] { expField1.AliasName + "_1" }, null) == DBNull.Value))
                                                    obj2 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField1.AliasName + "_2" }, null));
                                                else if (Conversion.Val(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField1.AliasName + "_1" }, null))) == 0.0)
                                                    obj2 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField1.AliasName + "_2" }, null));
                                                else
                                                {
                                                    obj2 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField1.AliasName + "_1" }, null));
                                                }
                                            }
                                            else if ((expField1.AliasName.Length > 0))
                                            {
                                                obj2 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField1.AliasName }, null));
                                            }
                                            else
                                            {
                                                obj2 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue, new object[] { expField1.FieldName }, null));
                                            }
                                            // The value is appended before the hide check, so an
                                            // empty value still adds its formatted text, such as
                                            // padding, to the line.
                                            str4 = str4 + FieldToText(RuntimeHelpers.GetObjectValue(obj2), expField1);
                                            {
                                                try
                                                {
                                                    // An alias starting with "HideNulls"
                                                    // (case-sensitive) marks the line for cutting when
                                                    // the value's text is empty. A DBNull value gives
                                                    // empty text and so counts as empty.
                                                    if (expField1.AliasName.StartsWith("HideNulls") & string.IsNullOrEmpty(obj2.ToString()))
                                                        flag2 = true;
                                                }

                                                catch (Exception ex)
                                                {
                                                    // Any exception here, including a null value, sets
                                                    // the flag back to false. That clears a cut already
                                                    // requested by an earlier field on the same line.
                                                    ProjectData.SetProjectError(ex);
                                                    flag2 = false;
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


                        // When the flag is set, everything from the first carriage return on is
                        // dropped. Only the part of the line before the first "\r" that the field
                        // text contains is kept; a line with no "\r" is written whole.
                        if (flag2)
                            str4 = Strings.Split(str4, "\r", -1, CompareMethod.Binary)[0];
                        osw.WriteLine(str4);
                        // The counter moves once per detail line after it is written, so the next
                        // row's placeholders see the next number.
                        num = num + 1;
                    }
                    NewLateBinding.LateCall(objectValue, null, "Close", new object[0], null, null, null, true);
                    NewLateBinding.LateCall(obj, null, "Close", new object[0], null, null, null, true);
                    // Returns the number of rows read, which the caller can use as the next
                    // export's intLineCount.
                    return num1;
                }
                // The SQL Server path repeats the Access logic line for line. Any change to
                // placeholders, the hide rule or the counter rules has to be made in both
                // branches.
                object obj21 = new SqlConnection(mConnectionString);
                object obj22 = new SqlCommand(str2, (SqlConnection)obj21);
                NewLateBinding.LateCall(obj21, null, "Open", new object[0], null, null, null, true);
                object objectValue1 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(obj22, null, "ExecuteReader", new object[0], null, null, null));
                while (Conversions.ToBoolean(NewLateBinding.LateGet(objectValue1, null, "Read", new object[0], null, null, null)))
                {
                    // The header is again built only from the first row, and only if the query
                    // returns any row at all.
                    if (num1 == 0)
                    {
                        string str31 = "";
                        try
                        {
                            enumerator = fmt.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                TransactionExporter.ExpField expField = ((TransactionExporter.ExpField)enumerator.Current);
                                {
                                    if (expField.GivenPos == 9999)
                                    {
                                        flag = true;
                                        switch (expField.FieldName.ToUpper())
                                        {
                                            case "{LINECOUNT}":
                                                str31 = str31 + InternalFieldToText(expField, num);
                                                flag1 = true;
                                                break;

                                            case "{LINECOUNT1}":
                                                str31 = str31 + InternalFieldToText(expField, num + 1);
                                                flag1 = true;
                                                break;

                                            case "{LINECOUNT2}":
                                                str31 = str31 + InternalFieldToText(expField, num + 1 + 1);
                                                break;

                                            case "{2LINECOUNT}":
                                                str31 = str31 + InternalFieldToText(expField, 2 * num);
                                                flag1 = true;
                                                break;

                                            case "{2LINECOUNT1}":
                                                str31 = str31 + InternalFieldToText(expField, 2 * num + 1);
                                                flag1 = true;
                                                break;

                                            case "{2LINECOUNT2}":
                                                str31 = str31 + InternalFieldToText(expField, 2 * (num + 1));
                                                flag1 = true;
                                                break;

                                            case "{2LINECOUNT3}":
                                                str31 = str31 + InternalFieldToText(expField, 2 * (num + 1) + 1);
                                                flag1 = true;
                                                break;

                                            case "{LINECOUNTX}":
                                                if ((string.Compare(expField.AliasName, "T2_LC_INCREASE", false) == 0))
                                                    num = num + 1;
                                                str31 = str31 + InternalFieldToText(expField, num + intLineCount);
                                                flag1 = true;
                                                break;

                                            case "{LINECOUNTX1}":
                                                str31 = str31 + InternalFieldToText(expField, num + intLineCount + 1);
                                                flag1 = true;
                                                break;

                                            case "{LINECOUNTX2}":
                                                str31 = str31 + InternalFieldToText(expField, num + intLineCount + 1 + 1);
                                                flag1 = true;
                                                break;

                                            // As in the Access branch, the header's {LINECOUNTX3}
                                            // matches {LINECOUNTX2} and does not advance the
                                            // counter.
                                            case "{LINECOUNTX3}":
                                                str31 = str31 + InternalFieldToText(expField, num + intLineCount + 1 + 1);
                                                break;

                                            case "{LINECOUNTX11}":
                                                if (num == 1)
                                                    num = num + 1;
                                                str31 = str31 + InternalFieldToText(expField, num + intLineCount + 1);
                                                flag1 = true;
                                                break;

                                            case "{FROMDATE}":
                                                str31 = str31 + InternalFieldToText(expField, mDate1);
                                                break;

                                            case "{TODATE}":
                                                str31 = str31 + InternalFieldToText(expField, mDate2);
                                                break;

                                            default:
                                                if (expField.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                                {
                                                    if (expField.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                    {
                                                        int FieldLen = expField.FieldName.Length > 14 ? ((int)Math.Round(Conversion.Val(expField.FieldName.Substring(13, expField.FieldName.Length - 14)))) : 0;
                                                        if (FieldLen >= 0 & FieldLen < aBufferLineCount.Length)
                                                            str31 = str31 + InternalFieldToText(expField, aBufferLineCount[FieldLen]);
                                                        else
                                                        {
                                                            str31 = str31 + InternalFieldToText(expField, aBufferLineCount[aBufferLineCount.Length - 1]);
                                                        }
                                                    }
                                                    else if ((expField.AliasName.Length == 0))
                                                    {
                                                        str31 = str31 + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField.FieldName }, null)), expField);
                                                    }
                                                    else
                                                    {
                                                        str31 = str31 + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField.AliasName }, null)), expField);
                                                    }
                                                }
                                                else if ((expField.AliasName.Length == 0))
                                                {
                                                    str31 = str31 + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField.FieldName }, null)), expField);
                                                }
                                                else
                                                {
                                                    str31 = str31 + FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField.AliasName }, null)), expField);
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (enumerator is IDisposable)
                                (enumerator as IDisposable).Dispose();
                        }
                        if (flag)
                        {
                            osw.WriteLine(str31);
                            // The header advances the counter only when flag1 was set, so the
                            // detail numbering follows on from it.
                            if (flag1)
                                num = num + 1;
                        }
                    }
                    num1 = num1 + 1;
                    string str41 = "";
                    // The hide flag is reset for each row, as in the Access branch.
                    bool flag3 = false;
                    try
                    {
                        enumerator1 = fmt.GetEnumerator();
                        while (enumerator1.MoveNext())
                        {
                            TransactionExporter.ExpField expField1 = ((TransactionExporter.ExpField)enumerator1.Current);
                            {
                                if (expField1.GivenPos < 9999)
                                {
                                    if (expField1.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                    {
                                        switch (expField1.FieldName.ToUpper())
                                        {
                                            case "{LINECOUNT}":
                                                str41 = str41 + InternalFieldToText(expField1, num);
                                                break;

                                            case "{LINECOUNT1}":
                                                if ((string.Compare(expField1.AliasName, "T2_LC_INCREASE", false) == 0))
                                                    num = num + 1;
                                                str41 = str41 + InternalFieldToText(expField1, num + 1);
                                                break;

                                            case "{LINECOUNT2}":
                                                str41 = str41 + InternalFieldToText(expField1, num + 1 + 1);
                                                break;

                                            case "{2LINECOUNT}":
                                                str41 = str41 + InternalFieldToText(expField1, 2 * num);
                                                break;

                                            case "{2LINECOUNT1}":
                                                str41 = str41 + InternalFieldToText(expField1, 2 * num + 1);
                                                break;

                                            case "{2LINECOUNT2}":
                                                str41 = str41 + InternalFieldToText(expField1, 2 * (num + 1));
                                                break;

                                            case "{2LINECOUNT3}":
                                                str41 = str41 + InternalFieldToText(expField1, 2 * (num + 1) + 1);
                                                break;

                                            case "{LINECOUNTX}":
                                                // The counter arithmetic here is checked, so an int
                                                // overflow throws OverflowException instead of
                                                // wrapping to a negative line number.
                                                if ((string.Compare(expField1.AliasName, "T2_LC_INCREASE", false) == 0))
                                                    num = checked(num + 1);
                                                str41 = str41 + InternalFieldToText(expField1, checked(num + intLineCount));
                                                break;

                                            case "{LINECOUNTX1}":
                                                str41 = str41 + InternalFieldToText(expField1, checked(num + intLineCount + 1));
                                                break;

                                            case "{LINECOUNTX2}":
                                                str41 = str41 + InternalFieldToText(expField1, checked(num + intLineCount + 1 + 1));
                                                break;

                                            case "{LINECOUNTX3}":
                                                str41 = str41 + InternalFieldToText(expField1, checked(num + intLineCount + 1 + 1));
                                                num = checked(num + 1);
                                                break;

                                            case "{LINECOUNTX11}":
                                                if (num == 1)
                                                    num = checked(num + 1);
                                                str41 = str41 + InternalFieldToText(expField1, checked(num + intLineCount + 1));
                                                break;

                                            case "{FROMDATE}":
                                                str41 = str41 + InternalFieldToText(expField1, mDate1);
                                                break;

                                            case "{TODATE}":
                                                str41 = str41 + InternalFieldToText(expField1, mDate2);
                                                break;

                                            default:
                                                if (expField1.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                {
                                                    // Same index rule as the header: the text between
                                                    // position 13 and the closing character. A name of
                                                    // 14 characters or fewer gives index 0.
                                                    int FieldLen1 = checked(expField1.FieldName.Length > 14 ? ((int)Math.Round(Conversion.Val(expField1.FieldName.Substring(13, expField1.FieldName.Length - 14)))) : 0);
                                                    if (FieldLen1 >= 0 & FieldLen1 < aBufferLineCount.Length)
                                                        str41 = str41 + InternalFieldToText(expField1, aBufferLineCount[FieldLen1]);
                                                    else
                                                    {
                                                        str41 = str41 + InternalFieldToText(expField1, aBufferLineCount[checked(aBufferLineCount.Length - 1)]);
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        object obj3 = null;
                                        // Same two-column rule: alias_1 is used unless it is
                                        // DBNull or reads as 0, in which case alias_2 is used.
                                        if ((expField1.AliasName.Length > 0) & (expField1.FieldName.IndexOf("?") > 0))
                                        {
                                            if ((NewLateBinding.LateIndexGet(objectValue1, new object[] { expField1.AliasName + "_1" }, null) == DBNull.Value))
                                                obj3 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField1.AliasName + "_2" }, null));
                                            else if (Conversion.Val(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField1.AliasName + "_1" }, null))) == 0.0)
                                                obj3 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField1.AliasName + "_2" }, null));
                                            else
                                            {
                                                obj3 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField1.AliasName + "_1" }, null));
                                            }
                                        }
                                        else if ((expField1.AliasName.Length > 0))
                                        {
                                            obj3 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField1.AliasName }, null));
                                        }
                                        else
                                        {
                                            obj3 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objectValue1, new object[] { expField1.FieldName }, null));
                                        }
                                        str41 = str41 + FieldToText(RuntimeHelpers.GetObjectValue(obj3), expField1);
                                        try
                                        {
                                            // The line is cut at its first "\r" when a HideNulls
                                            // field is empty. An exception resets the flag to
                                            // false, as in the Access branch.
                                            if (expField1.AliasName.StartsWith("HideNulls") & string.IsNullOrEmpty(obj3.ToString()))
                                                flag3 = true;
                                        }

                                        catch (Exception ex2)
                                        {
                                            ProjectData.SetProjectError(ex2);
                                            flag3 = false;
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

                    // The flag is cleared at the start of each row, so the cut applies only to the
                    // current line.
                    if (flag3)
                        str41 = Strings.Split(str41, "\r", -1, CompareMethod.Binary)[0];
                    osw.WriteLine(str41);
                    // The per-line counter step is checked here, unlike in the Access branch.
                    num = checked(num + 1);
                }
                NewLateBinding.LateCall(objectValue1, null, "Close", new object[0], null, null, null, true);
                NewLateBinding.LateCall(obj21, null, "Close", new object[0], null, null, null, true);
            }
            else
            {
                // Thrown when no connection string is set, before any file output happens.
                throw new ExpException("Invalid connection string");
            }

            return num1;
        }

    }
}
