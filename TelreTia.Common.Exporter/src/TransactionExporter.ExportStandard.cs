using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace TelreTia.Common.Exporter
{
    public partial class TransactionExporter
    {
        /// <summary>
        /// Writes one output line per record and nest level, and returns the number of records
        /// read; throws ExpException when no connection string is set.
        /// </summary>
        private int ExportStandard(
          TransactionExporter.ExpFormat fmt,
          StreamWriter oSW)
        {
            ArrayList list1 = new ArrayList();
            ArrayList list2 = new ArrayList();
            int[] arRowNo = new int[1];
            int num1 = 0;
            string tmp = "";
            // Fields must be in position order, because the last field then carries the deepest
            // nest level and each line is built by walking the fields in this order.
            fmt.Sort(new TransactionExporter.CompareFieldsByPos());
            int index1 = checked(fmt.Count - 1);
            // The deepest nest level is taken from the last field after sorting, so the per-level
            // arrays hold levels 0 through this value. An empty format makes fmt.Count - 1 equal
            // -1 and the indexer fails here.
            int index2 = ((TransactionExporter.ExpField)fmt[index1]).NestLevel;
            int index3;
            // One row counter per nest level; a format whose deepest level is 2 gets three
            // counters, for levels 0, 1 and 2.
            arRowNo = new int[checked(index2 + 1)];
            List<int>[] keyList = new List<int>[checked(index2 + 1)];
            int index4 = index2;
            int index5 = 0;
            while (index5 <= index4)
            {
                arRowNo[index5] = 0;
                keyList[index5] = new List<int>();
                checked { ++index5; }
            }
            //check field for keyfields
            foreach (TransactionExporter.ExpField expField in fmt)
            {
                // A field with KeyField above zero joins the group key of its own nest level;
                // several key fields on one level are compared together as one key.
                if (expField.KeyField > 0)
                    keyList[expField.NestLevel].Add(fmt.IndexOf(expField));
            }
            //if no keyfield found, take first field of each nesting level
            int index6 = index2;
            index3 = 0;
            while (index3 <= index6)
            {
                // Levels with no key field get exactly one key, the first field of that level in
                // position order. A level with no fields at all keeps an empty key list, and its
                // key then never changes.
                if (keyList[index3].Count == 0)
                {
                    foreach (TransactionExporter.ExpField expField in fmt)
                    {
                        if (expField.NestLevel == index3)
                        {
                            keyList[index3].Add(fmt.IndexOf(expField));
                            break;
                        }
                    }
                }
                checked { ++index3; }
            }

            if (mConnectionString.Length > 0)
            {
                this.mGroupType = fmt.Grouped;
                this.mCommandString = this.SQLCommand(fmt);
                switch (this.mDBType)
                {
                    case TransactionExporter.eDBType.dbtMSAccess:
                        this.mConnection = RuntimeHelpers.GetObjectValue(new OleDbConnection(this.mConnectionString));
                        this.mCommand = RuntimeHelpers.GetObjectValue(new OleDbCommand(this.mCommandString, (OleDbConnection)this.mConnection));
                        Interaction.CallByName(this.mConnection, "Open", CallType.Method);
                        this.mReader = RuntimeHelpers.GetObjectValue(Interaction.CallByName(this.mCommand, "ExecuteReader", CallType.Method));
                        break;
                    default:
                        this.mConnection = RuntimeHelpers.GetObjectValue(new SqlConnection(this.mConnectionString));
                        this.mCommand = RuntimeHelpers.GetObjectValue(new SqlCommand(this.mCommandString, (SqlConnection)this.mConnection));
                        Interaction.CallByName(this.mConnection, "Open", CallType.Method);
                        this.mReader = RuntimeHelpers.GetObjectValue(Interaction.CallByName(this.mCommand, "ExecuteReader", CallType.Method));
                        break;
                }

                // Each record yields one or more lines: one for the level where the group change
                // starts, then one more for each deeper level.
                while (Conversions.ToBoolean(Interaction.CallByName(this.mReader, "Read", CallType.Method)))
                {
                    checked { ++num1; }
                    string range1 = "";
                    // num2 ends up as the shallowest level whose key changed on this record, and
                    // output starts at that level. Levels above it are left out because their
                    // values repeat the previous record.
                    int num2 = -1;
                    int index7 = checked(keyList.Length - 1);
                    index3 = 0;
                    while (index3 <= index7)
                    {
                        // The deepest level has no key comparison, so it always counts as changed;
                        // every record therefore writes at least the deepest level's line.
                        if (index3 < checked(keyList.Length - 1))
                        {
                            list2.Clear();
                            int index8 = checked(keyList[index3].Count - 1);
                            int index9 = 0;
                            while (index9 <= index8)
                            {
                                TransactionExporter.ExpField expField = (TransactionExporter.ExpField)fmt[Conversions.ToInteger(keyList[index3][index9])];
                                object left;
                                if (expField.AliasName.Length > 0)
                                {
                                    // A field name containing "?" after its first character reads
                                    // two columns, alias_1 and alias_2, and uses alias_2 when
                                    // alias_1 is DBNull or has a numeric value of 0.
                                    if (expField.FieldName.IndexOf("?") > 0)
                                    {
                                        if (RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_1")]) == DBNull.Value)
                                            left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_2")]);
                                        else if (Conversion.Val(RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_1")])) == 0.0)
                                            left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_2")]);
                                        else
                                            left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_1")]);
                                    }
                                    else
                                        left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[expField.AliasName]);
                                }
                                else
                                    left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[expField.FieldName]);
                                list2.Add(RuntimeHelpers.GetObjectValue(left));
                                checked { ++index9; }
                            }

                            // list1 holds the last seen key of each level that was compared,
                            // indexed by level.
                            if (list1.Count > index3)
                            {
                                if (CompareArrayLists((ArrayList)list1[index3], list2) != 0)
                                {
                                    // When a level's key changes, the stored keys of that level
                                    // and every deeper level are dropped and replaced with this
                                    // one. Row counters below this level restart at 0, so line
                                    // numbering begins again inside the new group.
                                    list1.RemoveRange(index3, checked(list1.Count - index3));
                                    list1.Add(RuntimeHelpers.GetObjectValue(list2.Clone()));
                                    int index10 = checked(index3 + 1);
                                    while (index10 <= index2)
                                    {
                                        arRowNo[index10] = 0;
                                        checked { ++index10; }
                                    }

                                    if (num2 < 0)
                                        num2 = index3;
                                }
                            }
                            else
                            {
                                // The first record reaches this branch for every level, so it
                                // always counts as a change starting at level 0.
                                list1.Add(RuntimeHelpers.GetObjectValue(list2.Clone()));
                                int index10 = checked(index3 + 1);
                                while (index10 <= index2)
                                {
                                    arRowNo[index10] = 0;
                                    checked { ++index10; }
                                }

                                if (num2 < 0)
                                    num2 = index3;
                            }
                        }
                        else if (num2 < 0)
                            num2 = index3;
                        checked { ++index3; }
                    }

                    bool flag = false;
                    IEnumerator enumerator = fmt.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            TransactionExporter.ExpField current = (TransactionExporter.ExpField)enumerator.Current;
                            // Position 9999 is written only for the first record.
                            if (current.GivenPos == 9999 & num1 > 1)
                                continue;
                            // For records after the first, the value at position 8888 is compared
                            // with the previous one; when it is unchanged, lineHeadSkip makes
                            // position 8889 print only its separator. The comparison uses the
                            // record value's ToString form.
                            if (num1 > 1 && current.GivenPos == 8888)
                            {
                                //frist pos {9999} is the uniq identifier of the line, {8888} is displayed in 2nd line
                                //so if present: skip the second line for repetitions of the uniq identifier
                                if (string.IsNullOrEmpty(this.lineHead))
                                {
                                    this.lineHead = ((IDataRecord)this.mReader)[current.AliasName].ToString();
                                    this.lineHeadSkip = false;
                                }
                                else if (Operators.CompareString(((IDataRecord)this.mReader)[current.AliasName].ToString(), this.lineHead, false) != 0)
                                {
                                    this.lineHead = ((IDataRecord)this.mReader)[current.AliasName].ToString();
                                    this.lineHeadSkip = false;
                                }
                                else if (Operators.CompareString(((IDataRecord)this.mReader)[current.AliasName].ToString(), this.lineHead, false) == 0)
                                    this.lineHeadSkip = true;
                                else
                                    this.lineHeadSkip = false;
                                Debug.WriteLine("linehead: " + this.lineHead + " / skip: " + this.lineHeadSkip.ToString());
                            }
                            if (current.GivenPos == 8889 && this.lineHeadSkip && num1 > 1)
                                range1 += current.PostSeparator;
                            else if (current.NestLevel >= num2)
                            {
                                if (current.NestLevel == num2)
                                {
                                    // Field names starting with "{" are placeholders that are
                                    // filled in here rather than read from the record.
                                    if (current.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                    {
                                        switch (current.FieldName.ToUpper())
                                        {
                                            case "{LINECOUNT}":
                                                // The LINECOUNT variants are derived from the
                                                // counter of the current level. With a counter of 3:
                                                // LINECOUNT gives 3, LINECOUNT1 gives 4, LINECOUNT2
                                                // gives 5, 2LINECOUNT gives 6, 2LINECOUNT1 gives 7,
                                                // 2LINECOUNT2 gives 8, and 2LINECOUNT3 gives 9.
                                                range1 += this.InternalFieldToText(current, arRowNo[num2]);
                                                break;
                                            case "{LINECOUNT1}":
                                                range1 += this.InternalFieldToText(current, checked(arRowNo[num2] + 1));
                                                break;
                                            case "{LINECOUNT2}":
                                                range1 += this.InternalFieldToText(current, checked(arRowNo[num2] + 1 + 1));
                                                break;
                                            case "{2LINECOUNT}":
                                                range1 += this.InternalFieldToText(current, checked(2 * arRowNo[num2]));
                                                break;
                                            case "{2LINECOUNT1}":
                                                range1 += this.InternalFieldToText(current, checked(2 * arRowNo[num2] + 1));
                                                break;
                                            case "{2LINECOUNT2}":
                                                range1 += this.InternalFieldToText(current, checked(2 * (arRowNo[num2] + 1)));
                                                break;
                                            case "{2LINECOUNT3}":
                                                range1 += this.InternalFieldToText(current, checked(2 * (arRowNo[num2] + 1) + 1));
                                                break;
                                            case "{FROMDATE}":
                                                range1 += this.InternalFieldToText(current, mDate1);
                                                break;
                                            case "{TODATE}":
                                                range1 += this.InternalFieldToText(current, mDate2);
                                                break;
                                            default:
                                                // {LINECOUNTOF_n} reads the counter of level n. The
                                                // digits sit between index 13 and the closing brace;
                                                // for example, "{LINECOUNTOF_1}" has a length of 15
                                                // and yields level 1. A bare "{LINECOUNTOF_}" uses
                                                // the current level. An index out of range falls
                                                // back to the deepest level's counter.
                                                if (current.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                {
                                                    int countIndex;
                                                    if (current.FieldName.Length > 14)
                                                        countIndex = checked((int)Math.Round(Conversion.Val(current.FieldName.Substring(13, checked(current.FieldName.Length - 14)))));
                                                    else
                                                        countIndex = num2;
                                                    if (countIndex >= 0 & countIndex < arRowNo.Length)
                                                        range1 += this.InternalFieldToText(current, arRowNo[countIndex]);
                                                    else
                                                        range1 += this.InternalFieldToText(current, arRowNo[checked(arRowNo.Length - 1)]);
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        object left;
                                        if (current.AliasName.Length > 0)
                                        {
                                            if (current.FieldName.IndexOf("?") > 0)
                                            {
                                                if (RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")]) == DBNull.Value)
                                                    left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_2")]);
                                                else if (Conversion.Val(RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")])) == 0.0)
                                                    left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_2")]);
                                                else
                                                    left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")]);
                                            }
                                            else
                                            {
                                                left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[current.AliasName]);
                                                // An alias containing RESETLINE restarts the deepest
                                                // level's counter whenever its value differs from
                                                // the previous one. The previous value is held in
                                                // tmp, across all records.
                                                if (current.AliasName.ToUpper().Contains("RESETLINE"))
                                                {
                                                    if (Operators.CompareString(tmp, left.ToString(), false) != 0)
                                                    {
                                                        arRowNo[index2] = 0;
                                                        tmp = left.ToString();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[current.FieldName]);
                                        range1 += this.FieldToText(RuntimeHelpers.GetObjectValue(left), current);
                                        try
                                        {
                                            // A HideNulls field with an empty value marks the
                                            // line, so that only the text before the first
                                            // carriage return gets written. The catch covers a
                                            // null value, where calling ToString fails; in that
                                            // case the line is left unmarked.
                                            if (current.AliasName.StartsWith("HideNulls") && string.IsNullOrEmpty(left.ToString()))
                                                flag = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            ProjectData.SetProjectError(ex);
                                            flag = false;
                                            ProjectData.ClearProjectError();
                                        }
                                    }
                                }
                                else if (current.NestLevel > num2)
                                {
                                    oSW.WriteLine(range1);
                                    range1 = "";
                                    checked { ++arRowNo[num2]; }
                                    checked { ++num2; }
                                    if (current.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                    {
                                        // This list has no {LINECOUNT2} case, unlike the list
                                        // above for the starting level, so at deeper levels that
                                        // name produces no text.
                                        switch (current.FieldName.ToUpper())
                                        {
                                            case "{LINECOUNT}":
                                                range1 += this.InternalFieldToText(current, arRowNo[num2]);
                                                break;
                                            case "{LINECOUNT1}":
                                                range1 += this.InternalFieldToText(current, checked(arRowNo[num2] + 1));
                                                break;
                                            case "{2LINECOUNT}":
                                                range1 += this.InternalFieldToText(current, checked(2 * arRowNo[num2]));
                                                break;
                                            case "{2LINECOUNT1}":
                                                range1 += this.InternalFieldToText(current, checked(2 * arRowNo[num2] + 1));
                                                break;
                                            case "{2LINECOUNT2}":
                                                range1 += this.InternalFieldToText(current, checked(2 * (arRowNo[num2] + 1)));
                                                break;
                                            case "{2LINECOUNT3}":
                                                range1 += this.InternalFieldToText(current, checked(2 * (arRowNo[num2] + 1) + 1));
                                                break;
                                            case "{FROMDATE}":
                                                range1 += this.InternalFieldToText(current, mDate1);
                                                break;
                                            case "{TODATE}":
                                                range1 += this.InternalFieldToText(current, mDate2);
                                                break;
                                            default:
                                                if (current.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                {
                                                    int countIndex;
                                                    if (current.FieldName.Length > 14)
                                                        countIndex = checked((int)Math.Round(Conversion.Val(current.FieldName.Substring(13, checked(current.FieldName.Length - 14)))));
                                                    else
                                                        countIndex = num2;
                                                    if (countIndex >= 0 & countIndex < arRowNo.Length)
                                                        range1 += this.InternalFieldToText(current, arRowNo[countIndex]);
                                                    else
                                                        range1 += this.InternalFieldToText(current, arRowNo[checked(arRowNo.Length - 1)]);
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        object left;
                                        if (current.AliasName.Length > 0)
                                        {
                                            if (current.FieldName.IndexOf("?") > 0)
                                            {
                                                if (RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")]) == DBNull.Value)
                                                    left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_2")]);
                                                else if (Conversion.Val(RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")])) == 0.0)
                                                    left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_2")]);
                                                else
                                                    left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")]);
                                            }
                                            else
                                            {
                                                left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[current.AliasName]);
                                                if (current.AliasName.ToUpper().Contains("RESETLINE"))
                                                {
                                                    if (Operators.CompareString(tmp, left.ToString(), false) != 0)
                                                    {
                                                        arRowNo[index2] = 0;
                                                        tmp = left.ToString();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            left = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[current.FieldName]);
                                        range1 += this.FieldToText(RuntimeHelpers.GetObjectValue(left), current);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The format's enumerator is disposed only if it implements IDisposable.
                        if (enumerator is IDisposable)
                            (enumerator as IDisposable).Dispose();
                    }
                    if (flag)
                        range1 = Strings.Split(range1, "\r")[0];
                    oSW.WriteLine(range1);
                    // The deepest level's counter goes up once per record, after the record's last
                    // line has been written.
                    checked { ++arRowNo[index2]; }
                }
            }
            else
            {
                throw new ExpException("Invalid connection string");
            }
            return num1;
        }
    }
}
