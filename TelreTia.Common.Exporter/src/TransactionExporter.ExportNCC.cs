/*
 * Writes a nested text export of order data, one deepest-level record per order, with group lines
 * written when a key at a shallower level changes. It sorts the format's fields and picks key
 * fields per nesting level. It loads the main query and a distinct order-number list into one
 * DataSet, then visits the orders in the order returned. For each order it compares key values
 * with the previous order's to find the shallowest changed level, and writes lines from there down
 * between a "1" line and a "SLUTT" line. Saved key values and per-level line counters carry state
 * from order to order.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Runtime.CompilerServices;

namespace TelreTia.Common.Exporter
{
    public partial class TransactionExporter
    {
        /// <summary>
        /// Returns the number of rows in the Results table and throws ExpException when no
        /// connection string is set. It reads mConnectionString, mDBType, mDate1 and mDate2, and
        /// replaces mGroupType, mCommandString, mDS, mConnection and mAdapter as it runs.
        /// </summary>
        private int ExportNCC(ExpFormat fmt, StreamWriter oSW)
        {
            int functionReturnValue;
            ExpField f;
            int pass;
            // Holds, per nesting level, a clone of the key values seen for the last order. It is
            // truncated from a level downward whenever that level's keys change, so deeper entries
            // are rebuilt.
            ArrayList previous = new ArrayList();
            // Scratch list for the key values of one level of the current order; clones of it go
            // into previous, so later Clear calls don't alter the stored values.
            ArrayList current = new ArrayList();
            // lineCounter[L] counts lines written at nesting level L since the last change at a
            // shallower level; this placeholder size is replaced once the deepest level is known.
            int[] lineCounter = new int[1];
            int i;
            int j;
            // keys[L] lists the indexes into the sorted fmt of the fields whose values identify a
            // group at level L.
            var keys = new ArrayList[1];
            int t;
            pass = 0;
            // Sorting by position fixes the field order used both for the key indexes collected
            // below and for the left-to-right text of every line; the fmt.IndexOf values are only
            // meaningful for this sorted order.
            fmt.Sort(new CompareFieldsByPos());
            // Both arrays are sized from the NestLevel of the last field after sorting, so that
            // field must carry the deepest level; a deeper field elsewhere would index past the
            // end of keys and lineCounter. E.g. a last field with NestLevel 2 gives three levels,
            // 0 to 2.
            j = ((ExpField)fmt[fmt.Count - 1]).NestLevel;
            lineCounter = new int[j + 1];
            keys = new ArrayList[j + 1];
            for (int iObj = 0, loopTo = j; iObj <= loopTo; iObj++)
            {
                i = iObj;
                lineCounter[i] = 0;
                keys[i] = new ArrayList();
            }

            // Every field with KeyField above zero becomes a key for its level; several such
            // fields at one level form a compound key that is compared value by value.
            foreach (ExpField e in fmt)
            {
                if (e.KeyField > 0)
                    keys[e.NestLevel].Add(fmt.IndexOf(e));
            }

            // A level with no declared key falls back to its first field in position order, so a
            // change in that field's value starts a new group. A level with no fields at all keeps
            // an empty key list.
            for (int iObj = 0, loopTo1 = j; iObj <= loopTo1; iObj++)
            {
                i = iObj;
                if (keys[i].Count == 0)
                {
                    foreach (ExpField e in fmt)
                    {
                        if (e.NestLevel == i)
                        {
                            keys[i].Add(fmt.IndexOf(e));
                            break;
                        }
                    }
                }
            }

            // With an empty connection string nothing is written and ExpException is raised in the
            // else branch.
            if (mConnectionString.Length > 0)
            {
                mGroupType = fmt.Grouped;
                mCommandString = SQLCommand(fmt);
                // The order-number query shares the main query's WHERE clause, so its order
                // numbers line up with rows in Results. It has no ORDER BY, so orders are visited
                // in whatever order the database returns, and groups are only detected between
                // consecutive orders in that sequence.
                string cmdQueryOrdNos = "SELECT DISTINCT OrderNo FROM ViewNewOrderSum" + WherePartOfSQL();
                mDS = new DataSet();
                // MS Access goes through OleDb; every other database type falls to the SqlClient
                // branch, which performs the same steps.
                switch (mDBType)
                {
                    case eDBType.dbtMSAccess:
                        {
                            mConnection = new System.Data.OleDb.OleDbConnection(mConnectionString);
                            // Open and Fill are invoked by late binding. In the Fill calls the
                            // bool array asks for the first argument to be copied back, and when
                            // it is, mDS is replaced with that copied-back DataSet.
                            NewLateBinding.LateCall(mConnection, null, "Open", new object[] { }, null, null, null, true);
                            mAdapter = new System.Data.OleDb.OleDbDataAdapter(mCommandString, (System.Data.OleDb.OleDbConnection)mConnection);
                            // Loads the main command's rows into a table named "Results", which
                            // every per-order lookup later filters.
                            object[] args = new object[] { mDS, "Results" };
                            var argsArray = new bool[] { true, false };
                            NewLateBinding.LateCall(mAdapter, null, "Fill", args, null, null, argsArray, true);
                            if (argsArray[0])
                            {
                                mDS = (DataSet)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(DataSet));
                            }

                            // The adapter is replaced by one for the distinct order numbers,
                            // filling a second table "OrdNos" in the same DataSet over the
                            // connection already opened.
                            mAdapter = new System.Data.OleDb.OleDbDataAdapter(cmdQueryOrdNos, (System.Data.OleDb.OleDbConnection)mConnection);
                            args = new object[] { mDS, "OrdNos" };
                            argsArray = new bool[] { true, false };
                            NewLateBinding.LateCall(mAdapter, null, "Fill", args, null, null, argsArray, true);
                            if (argsArray[0])
                            {
                                mDS = (DataSet)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(DataSet));
                            }

                            break;
                        }

                    default:
                        {
                            mConnection = new System.Data.SqlClient.SqlConnection(mConnectionString);
                            NewLateBinding.LateCall(mConnection, null, "Open", new object[] { }, null, null, null, true);
                            // Same two fills into "Results" and "OrdNos" as the OleDb branch,
                            // using SqlClient types.
                            mAdapter = new System.Data.SqlClient.SqlDataAdapter(mCommandString, (System.Data.SqlClient.SqlConnection)mConnection);
                            object[] args = new object[] { mDS, "Results" };
                            var argsArray = new bool[] { true, false };
                            NewLateBinding.LateCall(mAdapter, null, "Fill", args, null, null, argsArray, true);
                            if (argsArray[0])
                            {
                                mDS = (DataSet)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(DataSet));
                            }

                            mAdapter = new System.Data.SqlClient.SqlDataAdapter(cmdQueryOrdNos, (System.Data.SqlClient.SqlConnection)mConnection);
                            args = new object[] { mDS, "OrdNos" };
                            argsArray = new bool[] { true, false };
                            NewLateBinding.LateCall(mAdapter, null, "Fill", args, null, null, argsArray, true);
                            if (argsArray[0])
                            {
                                mDS = (DataSet)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(DataSet));
                            }

                            break;
                        }
                }

                // With an empty Results table nothing is written, not even the "1" and "SLUTT"
                // lines, and the method returns 0.
                if (mDS.Tables["Results"].Rows.Count > 0)
                {
                    // A non-empty export opens with a single "1" line; the "SLUTT" line is written
                    // after the last order.
                    oSW.WriteLine("1");

                    int ordNo;
                    DataRow dr;
                    foreach (DataRow ordNoRow in mDS.Tables["OrdNos"].Rows)
                    {
                        dr = ordNoRow;
                        // A null order number is treated as 0, so the filter below then picks rows
                        // whose OrderNo is 0, not rows where it is null.
                        if (dr[0] == DBNull.Value)
                        {
                            ordNo = 0;
                        }
                        else
                        {
                            ordNo = Conversions.ToInteger(dr[0]);
                        }

                        // Collects every Results row of this order. These rows are handed whole to
                        // NCCValue for each field, together with the field's Calculus, giving one
                        // value per field per order.
                        var filteredORows = mDS.Tables["Results"].Select("OrderNo = " + ordNo.ToString());

                        // An order with no matching rows writes nothing and leaves previous and
                        // lineCounter untouched, so it does not count as a group change.
                        if (filteredORows.Length > 0)
                        {
                            string textLine = "";
                            // nestLevel ends as the shallowest level whose keys differ from the
                            // previous order's, or the deepest level if none differ; lines are
                            // written from that level down. E.g. with levels 0 and 1, the first
                            // order writes a level-0 line and a level-1 line, and a next order
                            // with the same level-0 key writes only a level-1 line.
                            int nestLevel = -1;
                            int iObj;
                            int loopTo2 = keys.Length - 1;
                            // Every level except the deepest is checked for a key change. The
                            // deepest only supplies the default nestLevel, since each order always
                            // yields a fresh record there.
                            for (iObj = 0; iObj <= loopTo2; iObj++)
                            {
                                i = iObj;
                                if (i < keys.Length - 1)
                                {
                                    current.Clear();
                                    for (int jObj = 0, loopTo3 = keys[i].Count - 1; jObj <= loopTo3; jObj++)
                                    {
                                        f = (ExpField)fmt[Conversions.ToInteger(keys[i][jObj])];
                                        object fieldValue;
                                        // With an alias and a "?" after the first character of the
                                        // field name, the value is read from the alias plus "_1".
                                        // The alias plus "_2" is used instead when that value is
                                        // DBNull or its Val is 0; e.g. Qty_1 = 0 and Qty_2 = 5
                                        // gives 5. Otherwise the alias, or without an alias the
                                        // field name, is read directly.
                                        if (f.AliasName.Length > 0)
                                        {
                                            if (f.FieldName.IndexOf("?") > 0)
                                            {
                                                fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, f.AliasName + "_1", f.Calculus));
                                                if (fieldValue == DBNull.Value)
                                                {
                                                    fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, f.AliasName + "_2", f.Calculus));
                                                }
                                                else if (Conversion.Val(RuntimeHelpers.GetObjectValue(fieldValue)) == 0d)
                                                {
                                                    fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, f.AliasName + "_2", f.Calculus));
                                                }
                                                else
                                                    fieldValue = RuntimeHelpers.GetObjectValue(fieldValue);
                                            }
                                            else
                                                fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, f.AliasName, f.Calculus));
                                        }
                                        else
                                            fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, f.FieldName, f.Calculus));
                                        current.Add(RuntimeHelpers.GetObjectValue(fieldValue));
                                    }

                                    // previous has an entry for this level only if an earlier
                                    // order reached it. Otherwise this is the first visit to the
                                    // level, and it always counts as a change.
                                    if (previous.Count > i)
                                    {
                                        // On a difference, entries for this and all deeper levels
                                        // are dropped before the new values are stored. This keeps
                                        // previous[i] aligned with level i and makes deeper levels
                                        // compare as new.
                                        if (CompareArrayLists((ArrayList)previous[i], current) != 0)
                                        {
                                            previous.RemoveRange(i, previous.Count - i);
                                            previous.Add(RuntimeHelpers.GetObjectValue(current.Clone()));
                                            // Counters of all deeper levels restart at 0 because a
                                            // new group begins under this level; the changed
                                            // level's own counter keeps counting.
                                            t = i + 1;
                                            int iObj2, loopTo4 = j;
                                            for (iObj2 = t; iObj2 <= loopTo4; iObj2++)
                                                lineCounter[iObj2] = 0;
                                            // Only the first changed level is kept, since a change
                                            // at a shallower level already forces lines for every
                                            // deeper one.
                                            if (nestLevel < 0)
                                                nestLevel = i;
                                        }
                                    }
                                    else
                                    {
                                        // previous.Count equals i here, so the values land at
                                        // index i; deeper counters reset just as for a change.
                                        previous.Add(RuntimeHelpers.GetObjectValue(current.Clone()));
                                        t = i + 1;
                                        int iObj2, loopTo5 = j;
                                        for (iObj2 = t; iObj2 <= loopTo5; iObj2++)
                                            lineCounter[iObj2] = 0;
                                        if (nestLevel < 0)
                                            nestLevel = i;
                                    }
                                }
                                else if (nestLevel < 0)
                                {
                                    nestLevel = i;
                                }
                            }

                            // Fields are appended in position order, and fields with a negative
                            // Length are not output. Because nestLevel only grows during this
                            // walk, a field whose level is lower than one met before it is not
                            // output. Fields above the starting level are also skipped, since
                            // their group line was written for an earlier order.
                            foreach (ExpField e in fmt)
                            {
                                if (e.Length >= 0)
                                {
                                    if (e.NestLevel >= nestLevel)
                                    {
                                        if (e.NestLevel == nestLevel)
                                        {
                                            // Names starting with "{" are computed rather than
                                            // read from a column. The count variants use n, the
                                            // lines already written at this level in the current
                                            // group. With n = 3, {LINECOUNT}, {LINECOUNT1},
                                            // {2LINECOUNT}, {2LINECOUNT1}, {2LINECOUNT2} and
                                            // {2LINECOUNT3} give 3, 4, 6, 7, 8 and 9.
                                            if (e.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                            {
                                                // Matching is case-insensitive through ToUpper. A
                                                // brace name that matches no case and lacks the
                                                // LINECOUNTOF_ prefix adds nothing to the line.
                                                switch (e.FieldName.ToUpper() ?? "")
                                                {
                                                    case "{LINECOUNT}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, lineCounter[nestLevel]);
                                                            break;
                                                        }

                                                    case "{LINECOUNT1}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, lineCounter[nestLevel] + 1);
                                                            break;
                                                        }

                                                    case "{2LINECOUNT}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, 2 * lineCounter[nestLevel]);
                                                            break;
                                                        }

                                                    case "{2LINECOUNT1}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, 2 * lineCounter[nestLevel] + 1);
                                                            break;
                                                        }

                                                    case "{2LINECOUNT2}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, 2 * (lineCounter[nestLevel] + 1));
                                                            break;
                                                        }

                                                    case "{2LINECOUNT3}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, 2 * (lineCounter[nestLevel] + 1) + 1);
                                                            break;
                                                        }

                                                    // The date fields write mDate1 and mDate2 through
                                                    // InternalFieldToText.
                                                    case "{FROMDATE}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, mDate1);
                                                            break;
                                                        }

                                                    case "{TODATE}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, mDate2);
                                                            break;
                                                        }

                                                    default:
                                                        {
                                                            // Reads the counter of the level named in the field.
                                                            // The text after the 13-character prefix, minus the
                                                            // last character, is parsed with Val:
                                                            // "{LINECOUNTOF_2}" has length 15, Substring(13, 1)
                                                            // is "2", so level 2. A name of 14 characters or
                                                            // fewer uses the current level, and a level outside
                                                            // the array falls back to the deepest counter.
                                                            if (e.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                            {
                                                                if (e.FieldName.Length > 14)
                                                                {
                                                                    t = (int)Math.Round(Conversion.Val(e.FieldName.Substring(13, e.FieldName.Length - 14)));
                                                                }
                                                                else
                                                                    t = nestLevel;
                                                                if (t >= 0 & t < lineCounter.Length)
                                                                {
                                                                    textLine = textLine + InternalFieldToText(e, lineCounter[t]);
                                                                }
                                                                else
                                                                    textLine = textLine + InternalFieldToText(e, lineCounter[lineCounter.Length - 1]);
                                                            }

                                                            break;
                                                        }
                                                }
                                            }
                                            else
                                            {
                                                // Column fields use the same alias and "_1"/"_2"
                                                // fallback as key values, then FieldToText formats
                                                // the value for the line.
                                                object fieldValue;
                                                if (e.AliasName.Length > 0)
                                                {
                                                    if (e.FieldName.IndexOf("?") > 0)
                                                    {
                                                        fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.AliasName + "_1", e.Calculus));
                                                        if (fieldValue == DBNull.Value)
                                                        {
                                                            fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.AliasName + "_2", e.Calculus));
                                                        }
                                                        else if (Conversion.Val(RuntimeHelpers.GetObjectValue(fieldValue)) == 0d)
                                                        {
                                                            fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.AliasName + "_2", e.Calculus));
                                                        }
                                                        else
                                                            fieldValue = RuntimeHelpers.GetObjectValue(fieldValue);
                                                    }
                                                    else
                                                        fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.AliasName, e.Calculus));
                                                }
                                                else
                                                    fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.FieldName, e.Calculus));
                                                textLine = textLine + FieldToText(RuntimeHelpers.GetObjectValue(fieldValue), e);
                                            }
                                        }
                                        else if (e.NestLevel > nestLevel)
                                        {
                                            // A deeper field closes the line in progress: it is
                                            // written, counted at its own level, and output
                                            // continues one level down.
                                            oSW.WriteLine(textLine);
                                            textLine = "";
                                            lineCounter[nestLevel] += 1;
                                            // nestLevel rises by only one per such field. If a
                                            // field skips a level, the next field at that same
                                            // level starts yet another line.
                                            nestLevel += 1;
                                            // Handled as at the current level, but with the new
                                            // level's counter. The first line at a level in a new
                                            // group therefore shows {LINECOUNT} as 0.
                                            if (e.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                            {
                                                switch (e.FieldName.ToUpper() ?? "")
                                                {
                                                    case "{LINECOUNT}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, lineCounter[nestLevel]);
                                                            break;
                                                        }

                                                    case "{LINECOUNT1}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, lineCounter[nestLevel] + 1);
                                                            break;
                                                        }

                                                    case "{2LINECOUNT}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, 2 * lineCounter[nestLevel]);
                                                            break;
                                                        }

                                                    case "{2LINECOUNT1}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, 2 * lineCounter[nestLevel] + 1);
                                                            break;
                                                        }

                                                    case "{2LINECOUNT2}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, 2 * (lineCounter[nestLevel] + 1));
                                                            break;
                                                        }

                                                    case "{2LINECOUNT3}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, 2 * (lineCounter[nestLevel] + 1) + 1);
                                                            break;
                                                        }

                                                    case "{FROMDATE}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, mDate1);
                                                            break;
                                                        }

                                                    case "{TODATE}":
                                                        {
                                                            textLine = textLine + InternalFieldToText(e, mDate2);
                                                            break;
                                                        }

                                                    default:
                                                        {
                                                            if (e.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                            {
                                                                if (e.FieldName.Length > 14)
                                                                {
                                                                    t = (int)Math.Round(Conversion.Val(e.FieldName.Substring(13, e.FieldName.Length - 14)));
                                                                }
                                                                else
                                                                    t = nestLevel;
                                                                if (t >= 0 & t < lineCounter.Length)
                                                                {
                                                                    textLine = textLine + InternalFieldToText(e, lineCounter[t]);
                                                                }
                                                                else
                                                                    textLine = textLine + InternalFieldToText(e, lineCounter[lineCounter.Length - 1]);
                                                            }

                                                            break;
                                                        }
                                                }
                                            }
                                            else
                                            {
                                                object fieldValue;
                                                if (e.AliasName.Length > 0)
                                                {
                                                    if (e.FieldName.IndexOf("?") > 0)
                                                    {
                                                        fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.AliasName + "_1", e.Calculus));
                                                        if (fieldValue == DBNull.Value)
                                                        {
                                                            fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.AliasName + "_2", e.Calculus));
                                                        }
                                                        else if (Conversion.Val(RuntimeHelpers.GetObjectValue(fieldValue)) == 0d)
                                                        {
                                                            fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.AliasName + "_2", e.Calculus));
                                                        }
                                                        else
                                                            fieldValue = RuntimeHelpers.GetObjectValue(fieldValue);
                                                    }
                                                    else
                                                        fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.AliasName, e.Calculus));
                                                }
                                                else
                                                    fieldValue = RuntimeHelpers.GetObjectValue(NCCValue(filteredORows, e.FieldName, e.Calculus));
                                                textLine = textLine + FieldToText(RuntimeHelpers.GetObjectValue(fieldValue), e);
                                            }
                                        }
                                    }
                                }
                            }

                            // The order's last line, normally its deepest-level record, is written
                            // and counted after the field loop.
                            oSW.WriteLine(textLine);
                            lineCounter[nestLevel] += 1;
                        }
                    }

                    oSW.WriteLine("SLUTT");
                }
            }
            else
            {
                throw new ExpException("Invalid connection string");
            }

            // The return value counts Results rows, not orders or lines written.
            pass = mDS.Tables["Results"].Rows.Count;
            functionReturnValue = pass;
            return functionReturnValue;
        }
    }
}
