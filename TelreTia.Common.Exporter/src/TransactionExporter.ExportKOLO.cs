/*
 * Writes a KOLO-format export by reading rows from a SQL Server query built from the format and
 * turning each row into one text line made of the format's fields for that row's level. The
 * LineType column picks the level: F starts a new group at level 0, K is level 1, V is level 3,
 * and any other value is level 2. Level-3 lines are held back and written when the next K or F row
 * arrives, or at the end. Each group that was opened with a nonzero DepRef closes with an S
 * summary line, and per-level line counters feed both the count placeholders and that summary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TelreTia.Common.Exporter
{
    public partial class TransactionExporter
    {
        /// <summary>
        /// Returns the number of rows whose LineType was not DBNull. Throws ExpException when
        /// mConnectionString is empty, and a plain Exception when mDBType is MS Access. The
        /// connection, command and reader are kept in the instance fields mConnection, mCommand and
        /// mReader.
        /// </summary>
        private int ExportKOLO(TransactionExporter.ExpFormat fmt, StreamWriter oSW)
        {
            // Each enumerator serves one of the four loops below and is disposed in that loop's
            // finally block.
            System.Collections.IEnumerator enumerator1 = default;
            System.Collections.IEnumerator enumerator = default;
            System.Collections.IEnumerator enumerator4 = default;
            System.Collections.IEnumerator enumerator0 = default;

            ExpException e;
            TransactionExporter.CompareFormatsByName Cmp = new TransactionExporter.CompareFormatsByName();
            TransactionExporter.ExpField oField;
            int iIndex;
            int transCount;
            string str;
            object Value;
            int nest, i;
            // Holds level-3 (V) lines until the next K row, the next F row or the end of the data
            // writes them.
            System.Collections.ArrayList otherLevel = new System.Collections.ArrayList();
            int[] iCount = new int[1];
            int recCount;
            // Counts rows with a non-null LineType; this is the return value.
            int iRecs = 0;
            // Holds the DepRef of the current F row. Zero means no group is open, so no S line is
            // written before the first F row.
            transCount = 0;

            // Sorting by position puts the fields in output order, so concatenating them in the
            // field loop builds each line from left to right.
            fmt.Sort(new TransactionExporter.CompareFieldsByPos());
            // The nest depth is the highest NestLevel of any field in the format. With an empty
            // format the index below is -1 and the call fails.
            nest = ((TransactionExporter.ExpField)fmt[fmt.Count - 1]).NestLevel;
            for (int k = 0; k < fmt.Count; k++)
                nest = Math.Max(nest, ((TransactionExporter.ExpField)fmt[k]).NestLevel);
            // Allocates one counter per level from 0 to nest; for example, nest 3 gives four
            // counters. A row whose level is above nest fails when indexing iCount[i]. The S line
            // reads iCount[2], so it needs nest to be at least 2.
            iCount = new int[nest + 1];
            int j;
            j = nest;
            // Counters start at zero and are never reset afterwards, so they keep counting across
            // all groups rather than per group.
            for (recCount = 0; recCount <= j; recCount++)
            {
                iCount[recCount] = 0;
            }

            if ((this.mConnectionString).Length > 0)
            {
                // Stores the grouping setting before the query text is built from the format.
                this.mGroupType = fmt.Grouped;
                this.mCommandString = this.SQLCommand(fmt);
                // Only MS Access is rejected; every other database type continues with a
                // SqlConnection.
                switch (this.mDBType)
                {
                    case eDBType.dbtMSAccess:
                        throw new Exception("KOLO format can be exported only with a SQL Server database!!!");
                    default:
                        break;
                }

                this.mConnection = new SqlConnection(this.mConnectionString);
                this.mCommand = new SqlCommand(this.mCommandString, (SqlConnection)this.mConnection);
                // Open, ExecuteReader, Read and the column indexer are invoked by name at run time
                // through the Visual Basic late-binding runtime.
                NewLateBinding.LateCall(this.mConnection, null, "Open", new object[0], null, null, null, true);
                this.mReader = NewLateBinding.LateGet(this.mCommand, null, "ExecuteReader", new object[0], null, null, null);
                while (Conversions.ToBoolean(NewLateBinding.LateGet(this.mReader, null, "Read", new object[0], null, null, null)))
                {
                    // A row whose LineType is DBNull is skipped entirely: it is not counted,
                    // writes no line and leaves the counters unchanged.
                    if (!ReferenceEquals(NewLateBinding.LateIndexGet(this.mReader, new object[] { "LineType" }, null), DBNull.Value))
                    {
                        iRecs = iRecs + 1;
                        object type, tmpvar1, tmpvar2;
                        type = NewLateBinding.LateIndexGet(this.mReader, new object[] { "LineType" }, null);

                        tmpvar1 = type;
                        tmpvar2 = "F";
                        // Passing false selects a binary, case-sensitive comparison, so a
                        // lowercase "f" does not match and that row falls through to level 2.
                        bool result = Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(tmpvar1, tmpvar2, false);
                        if (result)
                        {
                            // A new F row first closes the previous group by flushing its buffered
                            // V lines and then writing its S line.
                            if (transCount > 0)
                            {
                                if (otherLevel.Count > 0)
                                {
                                    try
                                    {
                                        enumerator = otherLevel.GetEnumerator();
                                        while (enumerator.MoveNext())
                                        {
                                            str = Conversions.ToString(enumerator.Current);
                                            oSW.WriteLine(str);
                                        }
                                    }
                                    finally
                                    {
                                        if (enumerator is IDisposable)
                                            (enumerator as IDisposable).Dispose();
                                    }

                                    otherLevel.Clear();
                                }

                                // Builds the S line from the group's DepRef and the running
                                // level-2 count, each padded to five digits. For example, DepRef
                                // 12 with 37 level-2 lines so far gives "S0001200037".
                                str = "S" + transCount.ToString("00000") + iCount[2].ToString("00000");
                                oSW.WriteLine(str);
                            }

                            i = 0;
                            // The DepRef column is converted to an integer. If it is 0, this group
                            // gets no S line when the next F row arrives or at the end.
                            transCount = Conversions.ToInteger(NewLateBinding.LateIndexGet(this.mReader, new object[] { "DepRef" }, null));
                        }
                        else
                        {
                            tmpvar1 = type;
                            tmpvar2 = "K";
                            result = Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(tmpvar1, tmpvar2, false);
                            if (result)
                            {
                                // Flushing here writes buffered V lines just before the K line.
                                // For example, the rows K, V, L, K are output in the order K, L,
                                // V, K.
                                i = 1;
                                if (otherLevel.Count > 0)
                                {
                                    try
                                    {
                                        enumerator0 = otherLevel.GetEnumerator();
                                        while (enumerator0.MoveNext())
                                        {
                                            str = Conversions.ToString(enumerator0.Current);
                                            oSW.WriteLine(str);
                                        }
                                    }
                                    finally
                                    {
                                        if (enumerator0 is IDisposable)
                                            (enumerator0 as IDisposable).Dispose();
                                    }

                                    otherLevel.Clear();
                                }
                            }
                            else
                            {
                                tmpvar1 = type;
                                tmpvar2 = "V";
                                result = Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(tmpvar1, tmpvar2, false);
                                // Any LineType other than F, K or V is treated as level 2.
                                if (result)
                                    i = 3;
                                else
                                    i = 2;
                            }
                        }

                        str = "";
                        try
                        {
                            enumerator1 = fmt.GetEnumerator();
                            while (enumerator1.MoveNext())
                            {
                                oField = (TransactionExporter.ExpField)enumerator1.Current;
                                {
                                    var withBlock = oField;

                                    // Only fields whose NestLevel equals the row's level
                                    // contribute to the line; every other field is ignored for
                                    // this row.
                                    if (withBlock.NestLevel == i)
                                    {
                                        // A leading "{" marks a computed placeholder; any other
                                        // name is read from the current row.
                                        if (withBlock.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                        {
                                            switch (withBlock.FieldName.ToUpper() ?? "")
                                            {
                                                // The counter holds the number of earlier lines at
                                                // this level, because it is incremented only after
                                                // the line is written. With 4 earlier lines, the
                                                // placeholders give: LINECOUNT 4, LINECOUNT1 5,
                                                // LINECOUNT2 6, 2LINECOUNT 8, 2LINECOUNT1 9,
                                                // 2LINECOUNT2 10 and 2LINECOUNT3 11.
                                                case "{LINECOUNT}":
                                                    {
                                                        str = str + InternalFieldToText(oField, iCount[i]);
                                                        break;
                                                    }

                                                case "{LINECOUNT1}":
                                                    {
                                                        str = str + InternalFieldToText(oField, iCount[i] + 1);
                                                        break;
                                                    }

                                                case "{LINECOUNT2}":
                                                    {
                                                        str = str + InternalFieldToText(oField, iCount[i] + 1 + 1);
                                                        break;
                                                    }

                                                case "{2LINECOUNT}":
                                                    {
                                                        str = str + InternalFieldToText(oField, 2 * iCount[i]);
                                                        break;
                                                    }

                                                case "{2LINECOUNT1}":
                                                    {
                                                        str = str + InternalFieldToText(oField, 2 * iCount[i] + 1);
                                                        break;
                                                    }

                                                case "{2LINECOUNT2}":
                                                    {
                                                        str = str + InternalFieldToText(oField, 2 * (iCount[i] + 1));
                                                        break;
                                                    }

                                                case "{2LINECOUNT3}":
                                                    {
                                                        str = str + InternalFieldToText(oField, 2 * (iCount[i] + 1) + 1);
                                                        break;
                                                    }

                                                // FROMDATE and TODATE insert the instance fields
                                                // mDate1 and mDate2, formatted for this field.
                                                case "{FROMDATE}":
                                                    {
                                                        str = str + InternalFieldToText(oField, this.mDate1);
                                                        break;
                                                    }

                                                case "{TODATE}":
                                                    {
                                                        str = str + InternalFieldToText(oField, this.mDate2);
                                                        break;
                                                    }

                                                default:
                                                    {
                                                        // A placeholder other than those listed and other
                                                        // than LINECOUNTOF_ adds nothing to the line.
                                                        if (oField.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                        {
                                                            // Takes the text between the 13-character prefix and
                                                            // the closing brace. For example, "{LINECOUNTOF_2}"
                                                            // has length 15, so Substring(13, 1) is "2" and the
                                                            // index is 2. The name "{LINECOUNTOF_}" has length
                                                            // 14 and uses the row's own level. Non-numeric text
                                                            // gives Val 0, so it selects index 0.
                                                            if (oField.FieldName.Length > 14)
                                                                iIndex = (int)Math.Round(Conversion.Val(oField.FieldName.Substring(13, oField.FieldName.Length - 14)));
                                                            else
                                                            {
                                                                iIndex = i;
                                                            }

                                                            // An index outside the counter array falls back to
                                                            // the highest level's counter instead of failing.
                                                            if (iIndex >= 0 & iIndex < iCount.Length)
                                                                str = str + InternalFieldToText(oField, iCount[iIndex]);
                                                            else
                                                            {
                                                                str = str + InternalFieldToText(oField, iCount[iCount.Length - 1]);
                                                            }
                                                        }

                                                        break;
                                                    }
                                            }
                                        }
                                        else
                                        {
                                            // When an alias is set, the row's column is looked up
                                            // by the alias name.
                                            if (withBlock.AliasName.Length > 0)
                                            {
                                                // A "?" after the first character makes the field
                                                // read two columns, alias_1 and alias_2. It uses
                                                // alias_2 when alias_1 is DBNull or its Val is 0;
                                                // for example, alias_1 "0" takes alias_2, and
                                                // alias_1 "5" is used as it is.
                                                if (withBlock.FieldName.IndexOf("?") > 0)
                                                {
                                                    if (ReferenceEquals(NewLateBinding.LateIndexGet(this.mReader, new object[] { withBlock.AliasName + "_1" }, null), DBNull.Value))
                                                        Value = NewLateBinding.LateIndexGet(this.mReader, new object[] { withBlock.AliasName + "_2" }, null);
                                                    else
                                                    {
                                                        if (Conversion.Val(NewLateBinding.LateIndexGet(this.mReader, new object[] { withBlock.AliasName + "_1" }, null)) == 0d)
                                                            Value = NewLateBinding.LateIndexGet(this.mReader, new object[] { withBlock.AliasName + "_2" }, null);
                                                        else
                                                        {
                                                            Value = NewLateBinding.LateIndexGet(this.mReader, new object[] { withBlock.AliasName + "_1" }, null);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    Value = NewLateBinding.LateIndexGet(this.mReader, new object[] { withBlock.AliasName }, null);
                                                }
                                            }
                                            else
                                            {
                                                // Without an alias, the FieldName itself must be a
                                                // column in the query result.
                                                Value = NewLateBinding.LateIndexGet(this.mReader, new object[] { withBlock.FieldName }, null);
                                            }

                                            // FieldToText formats the raw column value according
                                            // to this field's settings and appends it.
                                            str = str + this.FieldToText(Value, oField);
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

                        // V lines are buffered so they can be written together before the next K
                        // or F line, instead of in row order.
                        if (i == 3)
                            otherLevel.Add(str);
                        else
                        {
                            oSW.WriteLine(str);
                        }

                        // Incrementing only after the line is built means the count placeholders
                        // on a row see the number of earlier lines at that level.
                        System.Threading.Interlocked.Increment(ref iCount[i]);
                    }
                }

                // Closes the last group in the same way an F row closes the previous one; without
                // this step its V lines and S line would never be written.
                if (transCount > 0)
                {
                    if (otherLevel.Count > 0)
                    {
                        try
                        {
                            enumerator4 = otherLevel.GetEnumerator();
                            while (enumerator4.MoveNext())
                            {
                                str = Conversions.ToString(enumerator4.Current);
                                oSW.WriteLine(str);
                            }
                        }
                        finally
                        {
                            if (enumerator4 is IDisposable)
                                (enumerator4 as IDisposable).Dispose();
                        }

                        otherLevel.Clear();
                    }

                    str = "S" + transCount.ToString("00000") + iCount[2].ToString("00000");
                    oSW.WriteLine(str);
                }
            }
            else
            {
                e = new ExpException("Invalid connection string");
                throw e;
            }

            // The count includes F, K, V and other rows alike, not only the lines written at one
            // level.
            return iRecs;
        }

    }
}
