/*
 * Writes the rows of a database query to a StreamWriter as nested text lines, one nesting level
 * per line. ExportStandard orders the format's fields and finds the key fields of each level. It
 * then opens an OleDb or SqlClient reader over the command text from SQLCommand and builds lines
 * for each record. For every record, the key values of each level above the deepest are compared
 * with the previous record's, and output starts at the shallowest level that changed. Per-level
 * counters in arRowNo feed the {LINECOUNT...} pseudo-fields. The lineHead and lineHeadSkip
 * instance fields carry over between records and calls, and are not reset here.
 */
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
        /// Returns the number of records read and throws ExpException when mConnectionString is
        /// empty. fmt must hold at least one field, because the deepest level is read from its last
        /// entry.
        /// </summary>
        private int ExportStandard(
          TransactionExporter.ExpFormat fmt,
          StreamWriter oSW)
        {
            // previousKeys keeps one ArrayList of key values per level, across records.
            // currentKeys is a scratch buffer that is cleared for each level, so it is cloned
            // before being stored.
            ArrayList previousKeys = new ArrayList();
            ArrayList currentKeys = new ArrayList();
            int[] arRowNo = new int[1];
            // rowCount counts records and is the return value. It also lets the 9999 and 8889
            // positions tell the first record of this call from later ones; checked arithmetic
            // throws OverflowException rather than wrapping.
            int rowCount = 0;
            // Lives for the whole export. Because it starts empty, the first RESETLINE value whose
            // text is not empty counts as a change and resets the deepest counter.
            string resetLineValue = "";
            // The order produced by the CompareFieldsByPos comparer drives both the order fields
            // are written in and the choice of deepestLevel below.
            fmt.Sort(new TransactionExporter.CompareFieldsByPos());
            int lastFieldIndex = checked(fmt.Count - 1);
            // The deepest level is the NestLevel of the last field after sorting. For example, a
            // last field at level 2 gives three levels, 0 to 2, for arRowNo and keyList.
            int deepestLevel = ((TransactionExporter.ExpField)fmt[lastFieldIndex]).NestLevel;
            int level;
            // arRowNo[level] counts lines written at that level since a shallower key last
            // changed. keyList[level] holds indexes into the sorted fmt of the fields that make up
            // that level's key.
            arRowNo = new int[checked(deepestLevel + 1)];
            List<int>[] keyList = new List<int>[checked(deepestLevel + 1)];
            int lastIndex = deepestLevel;
            int index = 0;
            while (index <= lastIndex)
            {
                arRowNo[index] = 0;
                keyList[index] = new List<int>();
                checked { ++index; }
            }
            //check field for keyfields
            foreach (TransactionExporter.ExpField expField in fmt)
            {
                // Every field with KeyField above zero joins the key of its own level. fmt.IndexOf
                // gives the position of its first match in the sorted list, and several keys on
                // one level are compared together in list order.
                if (expField.KeyField > 0)
                    keyList[expField.NestLevel].Add(fmt.IndexOf(expField));
            }
            //if no keyfield found, take first field of each nesting level
            int lastLevel = deepestLevel;
            // Each level that has no key field falls back to its first field in sorted order. A
            // level with no fields at all keeps an empty key list.
            level = 0;
            while (level <= lastLevel)
            {
                if (keyList[level].Count == 0)
                {
                    foreach (TransactionExporter.ExpField expField in fmt)
                    {
                        if (expField.NestLevel == level)
                        {
                            // The break keeps the fallback to exactly one field per level.
                            keyList[level].Add(fmt.IndexOf(expField));
                            break;
                        }
                    }
                }
                checked { ++level; }
            }

            // An empty connection string skips all reading and ends in the ExpException below.
            if (mConnectionString.Length > 0)
            {
                // Set from fmt just before the command text is built from the same format.
                this.mGroupType = fmt.Grouped;
                this.mCommandString = this.SQLCommand(fmt);
                // eDBType.dbtMSAccess selects the OleDb provider; every other value selects
                // SqlClient.
                switch (this.mDBType)
                {
                    case TransactionExporter.eDBType.dbtMSAccess:
                        this.mConnection = RuntimeHelpers.GetObjectValue(new OleDbConnection(this.mConnectionString));
                        this.mCommand = RuntimeHelpers.GetObjectValue(new OleDbCommand(this.mCommandString, (OleDbConnection)this.mConnection));
                        // The connection, command and reader are held as object and driven by
                        // late-bound CallByName. Open has to run before ExecuteReader.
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

                // Read is late-bound as well. The loop runs once per record and ends when Read
                // returns false.
                while (Conversions.ToBoolean(Interaction.CallByName(this.mReader, "Read", CallType.Method)))
                {
                    checked { ++rowCount; }
                    string line = "";
                    // startLevel ends up as the shallowest level whose key changed on this record, and
                    // output starts at that level. Levels above it are left out because their
                    // values repeat the previous record.
                    int startLevel = -1;
                    // keyList.Length - 1 equals deepestLevel, so this loop walks every level from
                    // shallowest to deepest.
                    int lastKeyLevel = checked(keyList.Length - 1);
                    level = 0;
                    while (level <= lastKeyLevel)
                    {
                        // Only levels above the deepest have their keys compared. The deepest
                        // level is reached through the branch at the end of the loop, so a record
                        // whose upper keys all match still writes its deepest-level fields.
                        if (level < checked(keyList.Length - 1))
                        {
                            currentKeys.Clear();
                            int lastKey = checked(keyList[level].Count - 1);
                            int keyIndex = 0;
                            while (keyIndex <= lastKey)
                            {
                                TransactionExporter.ExpField expField = (TransactionExporter.ExpField)fmt[Conversions.ToInteger(keyList[level][keyIndex])];
                                object value;
                                if (expField.AliasName.Length > 0)
                                {
                                    // A '?' anywhere after the first character makes the field
                                    // read two columns, alias + "_1" and alias + "_2". The _1
                                    // column is used unless it is DBNull or Val gives 0. For
                                    // example, "12.5" keeps _1, while "0" or "abc" (Val gives 0)
                                    // takes _2.
                                    if (expField.FieldName.IndexOf("?") > 0)
                                    {
                                        if (RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_1")]) == DBNull.Value)
                                            value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_2")]);
                                        else if (Conversion.Val(RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_1")])) == 0.0)
                                            value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_2")]);
                                        else
                                            value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(expField.AliasName + "_1")]);
                                    }
                                    else
                                        value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[expField.AliasName]);
                                }
                                else
                                    value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[expField.FieldName]);
                                // Values go in keyList order, so the stored and current lists line
                                // up position by position for CompareArrayLists.
                                currentKeys.Add(RuntimeHelpers.GetObjectValue(value));
                                checked { ++keyIndex; }
                            }

                            // previousKeys holds the last seen key of each level that was compared,
                            // indexed by level.
                            if (previousKeys.Count > level)
                            {
                                // A non-zero result means this level's key differs from the
                                // previous record's stored key for the same level.
                                if (CompareArrayLists((ArrayList)previousKeys[level], currentKeys) != 0)
                                {
                                    // Removing from this level to the end leaves Count equal to
                                    // level, so Add stores the new key at index level. The deeper
                                    // levels then find no stored key and take the else branch on
                                    // this same record.
                                    previousKeys.RemoveRange(level, checked(previousKeys.Count - level));
                                    previousKeys.Add(RuntimeHelpers.GetObjectValue(currentKeys.Clone()));
                                    int deeperLevel = checked(level + 1);
                                    // Deeper counters restart so that numbering inside the new
                                    // group begins again at 0.
                                    while (deeperLevel <= deepestLevel)
                                    {
                                        arRowNo[deeperLevel] = 0;
                                        checked { ++deeperLevel; }
                                    }

                                    // Levels are visited shallow to deep, so only the first level
                                    // that changed is kept.
                                    if (startLevel < 0)
                                        startLevel = level;
                                }
                            }
                            else
                            {
                                // No key is stored for this level yet: this is the first record,
                                // or a shallower level was just truncated. For example, with
                                // deepestLevel 2, record 1 sets startLevel 0. A record 2 with the
                                // same level-0 key but a new level-1 key sets startLevel 1 and
                                // zeroes arRowNo[2].
                                previousKeys.Add(RuntimeHelpers.GetObjectValue(currentKeys.Clone()));
                                int deeperLevel = checked(level + 1);
                                while (deeperLevel <= deepestLevel)
                                {
                                    arRowNo[deeperLevel] = 0;
                                    checked { ++deeperLevel; }
                                }

                                if (startLevel < 0)
                                    startLevel = level;
                            }
                        }
                        else if (startLevel < 0)
                            startLevel = level;
                        checked { ++level; }
                    }

                    // Set per record by any HideNulls field with an empty value, and applied once
                    // the whole line is built.
                    bool hideNulls = false;
                    // An explicit enumerator with a finally block that disposes it behaves like
                    // foreach over fmt.
                    IEnumerator enumerator = fmt.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            TransactionExporter.ExpField current = (TransactionExporter.ExpField)enumerator.Current;
                            // Position 9999 is written only for the first record of this call; it
                            // is skipped on every later one.
                            if (current.GivenPos == 9999 & rowCount > 1)
                                continue;
                            // The value at position 8888 is stored from every record and compared
                            // with the previous one; when it is unchanged, lineHeadSkip makes
                            // position 8889 print only its separator. The comparison uses the
                            // record value's ToString form.
                            if (current.GivenPos == 8888)
                            {
                                //frist pos {9999} is the uniq identifier of the line, {8888} is displayed in 2nd line
                                //so if present: skip the second line for repetitions of the uniq identifier
                                string lineHeadColumn = current.AliasName.Length > 0 ? current.AliasName : current.FieldName;
                                // Comparisons use CompareString with text compare off, which is a
                                // binary, case-sensitive match. The 8888 field itself still goes
                                // on to the normal output below.
                                if (string.IsNullOrEmpty(this.lineHead))
                                {
                                    this.lineHead = ((IDataRecord)this.mReader)[lineHeadColumn].ToString();
                                    this.lineHeadSkip = false;
                                }
                                else if (Operators.CompareString(((IDataRecord)this.mReader)[lineHeadColumn].ToString(), this.lineHead, false) != 0)
                                {
                                    this.lineHead = ((IDataRecord)this.mReader)[lineHeadColumn].ToString();
                                    this.lineHeadSkip = false;
                                }
                                else if (Operators.CompareString(((IDataRecord)this.mReader)[lineHeadColumn].ToString(), this.lineHead, false) == 0)
                                    this.lineHeadSkip = true;
                                else
                                    this.lineHeadSkip = false;
                                // Debug.WriteLine is compiled only into DEBUG builds.
                                Debug.WriteLine("linehead: " + this.lineHead + " / skip: " + this.lineHeadSkip.ToString());
                            }
                            // On a later record with an unchanged 8888 value, position 8889 adds
                            // only its PostSeparator, so the separator still appears in the line
                            // without the field's value.
                            if (current.GivenPos == 8889 && this.lineHeadSkip && rowCount > 1)
                                line += current.PostSeparator;
                            else if (current.NestLevel >= startLevel)
                            {
                                if (current.NestLevel == startLevel)
                                {
                                    // A field name beginning with '{' is a pseudo-field computed
                                    // from counters or dates, and no reader column is read for it.
                                    if (current.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                    {
                                        // ToUpper makes the names case-insensitive. With
                                        // arRowNo[startLevel] = 3, the cases give {LINECOUNT} 3,
                                        // {LINECOUNT1} 4, {LINECOUNT2} 5, {2LINECOUNT} 6,
                                        // {2LINECOUNT1} 7, {2LINECOUNT2} 8 and {2LINECOUNT3} 9.
                                        switch (current.FieldName.ToUpper())
                                        {
                                            case "{LINECOUNT}":
                                                line += this.InternalFieldToText(current, arRowNo[startLevel]);
                                                break;
                                            case "{LINECOUNT1}":
                                                line += this.InternalFieldToText(current, checked(arRowNo[startLevel] + 1));
                                                break;
                                            case "{LINECOUNT2}":
                                                line += this.InternalFieldToText(current, checked(arRowNo[startLevel] + 1 + 1));
                                                break;
                                            case "{2LINECOUNT}":
                                                line += this.InternalFieldToText(current, checked(2 * arRowNo[startLevel]));
                                                break;
                                            case "{2LINECOUNT1}":
                                                line += this.InternalFieldToText(current, checked(2 * arRowNo[startLevel] + 1));
                                                break;
                                            case "{2LINECOUNT2}":
                                                line += this.InternalFieldToText(current, checked(2 * (arRowNo[startLevel] + 1)));
                                                break;
                                            case "{2LINECOUNT3}":
                                                line += this.InternalFieldToText(current, checked(2 * (arRowNo[startLevel] + 1) + 1));
                                                break;
                                            // The two date pseudo-fields pass mDate1 or mDate2 to
                                            // InternalFieldToText instead of a counter.
                                            case "{FROMDATE}":
                                                line += this.InternalFieldToText(current, mDate1);
                                                break;
                                            case "{TODATE}":
                                                line += this.InternalFieldToText(current, mDate2);
                                                break;
                                            default:
                                                // "{LINECOUNTOF_" is 13 characters long, so the
                                                // level number sits between index 13 and the closing
                                                // brace.
                                                if (current.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                {
                                                    int countIndex;
                                                    // For "{LINECOUNTOF_1}" (15 characters),
                                                    // Substring(13, 1) gives "1" and so level 1. For
                                                    // "{LINECOUNTOF_}" (14 characters), the current
                                                    // startLevel is used. Text that Val cannot read
                                                    // gives 0.
                                                    if (current.FieldName.Length > 14)
                                                        countIndex = checked((int)Math.Round(Conversion.Val(current.FieldName.Substring(13, checked(current.FieldName.Length - 14)))));
                                                    else
                                                        countIndex = startLevel;
                                                    // An index outside arRowNo falls back to the last
                                                    // counter, which belongs to the deepest level. For
                                                    // example, "{LINECOUNTOF_7}" with three levels reads
                                                    // arRowNo[2].
                                                    if (countIndex >= 0 & countIndex < arRowNo.Length)
                                                        line += this.InternalFieldToText(current, arRowNo[countIndex]);
                                                    else
                                                        line += this.InternalFieldToText(current, arRowNo[checked(arRowNo.Length - 1)]);
                                                }
                                                // Brace names that match no case add nothing to the
                                                // line.
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Column values are read with the same alias and '?' rules
                                        // used for the key values above.
                                        object value;
                                        if (current.AliasName.Length > 0)
                                        {
                                            if (current.FieldName.IndexOf("?") > 0)
                                            {
                                                if (RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")]) == DBNull.Value)
                                                    value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_2")]);
                                                else if (Conversion.Val(RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")])) == 0.0)
                                                    value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_2")]);
                                                else
                                                    value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")]);
                                            }
                                            else
                                            {
                                                value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[current.AliasName]);
                                                // An alias containing RESETLINE restarts the deepest
                                                // level's counter whenever its value differs from
                                                // the previous one. The previous value is held in
                                                // resetLineValue, across all records.
                                                if (current.AliasName.ToUpper().Contains("RESETLINE"))
                                                {
                                                    // When the value changes, the deepest counter is
                                                    // zeroed before this line is finished. Any later
                                                    // counter field in the same record therefore already
                                                    // sees 0.
                                                    if (Operators.CompareString(resetLineValue, value.ToString(), false) != 0)
                                                    {
                                                        arRowNo[deepestLevel] = 0;
                                                        resetLineValue = value.ToString();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[current.FieldName]);
                                        // FieldToText turns the raw value, DBNull included, into
                                        // the field's text, which is appended to the current
                                        // level's line.
                                        line += this.FieldToText(RuntimeHelpers.GetObjectValue(value), current);
                                        try
                                        {
                                            // StartsWith here is case-sensitive. A DBNull value's
                                            // ToString is empty, so database nulls count as empty.
                                            // If reading the value throws, the catch leaves
                                            // hideNulls false, and ProjectData records and then
                                            // clears the exception in the Visual Basic error
                                            // state.
                                            if (current.AliasName.StartsWith("HideNulls") && string.IsNullOrEmpty(value.ToString()))
                                                hideNulls = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            ProjectData.SetProjectError(ex);
                                            hideNulls = false;
                                            ProjectData.ClearProjectError();
                                        }
                                    }
                                }
                                else if (current.NestLevel > startLevel)
                                {
                                    // The first field deeper than startLevel ends the current
                                    // level. Its line is written on its own, and output moves down
                                    // one level; later fields of that level then take the
                                    // equal-level branch.
                                    oSW.WriteLine(line);
                                    line = "";
                                    // The counter is raised only after the line is written.
                                    // {LINECOUNT} on that line therefore showed the count before
                                    // the increment: the first line of a group shows 0, and
                                    // {LINECOUNT1} shows 1.
                                    checked { ++arRowNo[startLevel]; }
                                    checked { ++startLevel; }
                                    // The pseudo-fields here read the counter of the level just
                                    // entered, not the one just written.
                                    if (current.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                                    {
                                        switch (current.FieldName.ToUpper())
                                        {
                                            case "{LINECOUNT}":
                                                line += this.InternalFieldToText(current, arRowNo[startLevel]);
                                                break;
                                            case "{LINECOUNT1}":
                                                line += this.InternalFieldToText(current, checked(arRowNo[startLevel] + 1));
                                                break;
                                            case "{2LINECOUNT}":
                                                line += this.InternalFieldToText(current, checked(2 * arRowNo[startLevel]));
                                                break;
                                            case "{2LINECOUNT1}":
                                                line += this.InternalFieldToText(current, checked(2 * arRowNo[startLevel] + 1));
                                                break;
                                            case "{2LINECOUNT2}":
                                                line += this.InternalFieldToText(current, checked(2 * (arRowNo[startLevel] + 1)));
                                                break;
                                            case "{2LINECOUNT3}":
                                                line += this.InternalFieldToText(current, checked(2 * (arRowNo[startLevel] + 1) + 1));
                                                break;
                                            case "{FROMDATE}":
                                                line += this.InternalFieldToText(current, mDate1);
                                                break;
                                            case "{TODATE}":
                                                line += this.InternalFieldToText(current, mDate2);
                                                break;
                                            default:
                                                if (current.FieldName.ToUpper().StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                                {
                                                    int countIndex;
                                                    if (current.FieldName.Length > 14)
                                                        countIndex = checked((int)Math.Round(Conversion.Val(current.FieldName.Substring(13, checked(current.FieldName.Length - 14)))));
                                                    else
                                                        countIndex = startLevel;
                                                    if (countIndex >= 0 & countIndex < arRowNo.Length)
                                                        line += this.InternalFieldToText(current, arRowNo[countIndex]);
                                                    else
                                                        line += this.InternalFieldToText(current, arRowNo[checked(arRowNo.Length - 1)]);
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Reads the value by the same alias, '?' and RESETLINE
                                        // rules as the equal-level branch.
                                        object value;
                                        if (current.AliasName.Length > 0)
                                        {
                                            if (current.FieldName.IndexOf("?") > 0)
                                            {
                                                if (RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")]) == DBNull.Value)
                                                    value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_2")]);
                                                else if (Conversion.Val(RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")])) == 0.0)
                                                    value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_2")]);
                                                else
                                                    value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[checked(current.AliasName + "_1")]);
                                            }
                                            else
                                            {
                                                value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[current.AliasName]);
                                                if (current.AliasName.ToUpper().Contains("RESETLINE"))
                                                {
                                                    if (Operators.CompareString(resetLineValue, value.ToString(), false) != 0)
                                                    {
                                                        arRowNo[deepestLevel] = 0;
                                                        resetLineValue = value.ToString();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            value = RuntimeHelpers.GetObjectValue(((IDataRecord)this.mReader)[current.FieldName]);
                                        // The deeper-level text starts a fresh line, which is
                                        // written at the end of the record or at the next step
                                        // down.
                                        line += this.FieldToText(RuntimeHelpers.GetObjectValue(value), current);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Disposes the enumerator when it supports IDisposable, even if building
                        // the line throws.
                        if (enumerator is IDisposable)
                            (enumerator as IDisposable).Dispose();
                    }
                    // Keeps only the text before the first carriage return. Strings.Split returns
                    // the whole line when it holds no "\r".
                    if (hideNulls)
                        line = Strings.Split(line, "\r")[0];
                    // Writes the last line built for the record, which belongs to the level
                    // startLevel had reached.
                    oSW.WriteLine(line);
                    // Raised once per record after writing. Deepest-level counter fields therefore
                    // number records from 0 within each group, until a shallower key change or a
                    // RESETLINE change zeroes it.
                    checked { ++arRowNo[deepestLevel]; }
                }
            }
            else
            {
                // Reached when mConnectionString is empty; nothing is written and no rows are
                // counted.
                throw new ExpException("Invalid connection string");
            }
            // The count covers every record read, including those whose lines were shortened by
            // HideNulls.
            return rowCount;
        }
    }
}
