/*
 * Exports a two-part layout in which fields on the shallower nesting levels form group lines, read
 * row by row from one database query, and fields on the deepest level form detail lines written by
 * ExportDetails. For each row, the key values of every group level are compared with the previous
 * row's, so only the levels that changed are written again, each starting its own line. Per-level
 * line counters feed placeholder fields such as {LINECOUNT}. When the top-level keys change, the
 * details of the previous top-level group are flushed with a SQL filter built from that group's
 * key values, and one last flush runs after the reader ends. The counters are copied into the
 * aBufferLineCount field, and the connection, command and reader are kept in the fields
 * mConnection, mCommand and mReader.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TelreTia.Common.Exporter
{
    public partial class TransactionExporter
    {
        /// <summary>
        /// Splits fmt into a group format and a detail format, streams the group rows to osw, and
        /// returns the number of rows read. fmt must have fields on at least two nesting levels, or
        /// an exception is thrown. fmt itself is sorted in place.
        /// </summary>
        private int ExportGrpDet(ExpFormat fmt, StreamWriter osw)
        {
            // Counter value of the deepest group level after the latest group line; passed to
            // ExportDetails when a top-level group is flushed.
            int lineCount = default;
            // writeHeader is set when at least one header field exists; headerCounted is set when
            // the header contains a line-count placeholder, so the header itself takes a line
            // number.
            bool writeHeader = default;
            bool headerCounted = default;
            // Set while building a row from the HideEmpty and HideDuplicates format options; when
            // either is set, the row's line loses its text up to the first CRLF before being
            // written.
            bool hideEmpty = default;
            bool hideDuplicate = default;
            var groupFormat = new ExpFormat();
            var detailFormat = new ExpFormat();
            // Rows read from the group query; 0 marks the first row, which triggers the header,
            // and the final value is returned.
            int rowCount = 0;
            // SQL condition selecting the detail rows of the current top-level group, rebuilt each
            // time the level-0 keys change.
            string detailFilter = "";
            int countLevel;
            // One entry per group level, each a clone of that level's key values from the last row
            // where they changed; truncated from the first changed level so deeper levels get
            // recorded again.
            var previousKeys = new ArrayList();
            var currentKeys = new ArrayList();
            // Lines written so far at each group level within the current parent group; deeper
            // entries are reset to 0 when a shallower key changes.
            int[] lineCounts;
            // For each group level, indexes into groupFormat of the fields whose values identify a
            // group at that level.
            ArrayList[] keyFieldIndexes;
            int groupNestLevel;
            int index;
            int level;
            int keyIndex;
            int startLevel;
            string line;
            object value;
            // Partial line texts already met by a HideDuplicates field, kept across all rows of
            // this export.
            var seenLines = new ArrayList();
            // After the sort by position, the nest level of the last field is taken as the detail
            // level and compared with the first field's level.
            fmt.Sort(new CompareFieldsByPos());
            int nestLevel = ((ExpField)fmt[fmt.Count - 1]).NestLevel;
            // If the last field is not deeper than the first (for example both on level 0), there
            // is no separate detail level to export.
            if (nestLevel <= ((ExpField)fmt[0]).NestLevel)
            {
                throw new Exception("Your group-detailed format has just one nesting level. THIS IS NOT a group-detailed format...");
            }
            // The group format, marked gtGroup, is the one whose SQL is run in this method.
            groupFormat.CP = fmt.CP;
            groupFormat.Grouped = eGroupType.gtGroup;
            groupFormat.Name = "%GrpDetGroup";
            groupFormat.Description = "Internal Group Format";

            // The detail format, marked gtNoGroup, is only handed to ExportDetails.
            detailFormat.CP = fmt.CP;
            detailFormat.Grouped = eGroupType.gtNoGroup;
            detailFormat.Name = "%GrpDetDetail";
            detailFormat.Description = "Internal Detail Format";

            // Fields shallower than the detail level go to the group format and the rest to the
            // detail format; with levels 0, 1 and 2 and a detail level of 2, levels 0 and 1 become
            // group fields.
            foreach (ExpField expField in fmt)
            {
                if (expField.NestLevel < nestLevel)
                {
                    groupFormat.Add(expField);
                }
                else
                {
                    detailFormat.Add(expField);
                }
            }

            rowCount = 0;
            // groupNestLevel is the deepest group level (1 in that example), so lineCounts and
            // keyFieldIndexes each get one slot per group level, here 2.
            groupFormat.Sort(new CompareFieldsByPos());
            groupNestLevel = ((ExpField)groupFormat[groupFormat.Count - 1]).NestLevel;
            lineCounts = new int[groupNestLevel + 1];
            // aBufferLineCount is a class field sized up to the detail level; this method writes
            // only its group-level slots, never the detail-level slot.
            aBufferLineCount = new int[nestLevel + 1];
            keyFieldIndexes = new ArrayList[groupNestLevel + 1];
            for (index = 0; index <= groupNestLevel; index++)
            {
                lineCounts[index] = 0;
                keyFieldIndexes[index] = new ArrayList();
            }
            int lastBufferIndex = aBufferLineCount.Length - 1;
            for (index = 0; index <= lastBufferIndex; index++)
            {
                aBufferLineCount[index] = 0;
            }
            // Fields marked with KeyField > 0 are registered by their index in groupFormat under
            // their own nest level.
            foreach (ExpField keyField in groupFormat)
            {
                if (keyField.KeyField > 0)
                {
                    keyFieldIndexes[keyField.NestLevel].Add(groupFormat.IndexOf(keyField));
                }
            }
            // A level without key fields falls back to its first field in position order, so each
            // level that has any field has at least one value to compare.
            for (index = 0; index <= groupNestLevel; index++)
            {
                if (keyFieldIndexes[index].Count == 0)
                {
                    foreach (ExpField levelField in groupFormat)
                    {
                        if (levelField.NestLevel == index)
                        {
                            keyFieldIndexes[index].Add(groupFormat.IndexOf(levelField));
                            break;
                        }
                    }
                }
            }

            // The connection string must be non-empty before any connection is attempted;
            // otherwise an ExpException is thrown.
            if (mConnectionString.Length <= 0)
            {
                throw new ExpException("Invalid connection string");
            }

            // The query text comes from the group format; its columns are read below by field name
            // or alias.
            mGroupType = groupFormat.Grouped;
            mCommandString = SQLCommand(groupFormat);
            // MS Access goes through OleDb and any other database type through SqlClient; Open,
            // ExecuteReader, Read and the indexer are called late bound so both providers share
            // the code below.
            switch (mDBType)
            {
                case eDBType.dbtMSAccess:
                    mConnection = new OleDbConnection(mConnectionString);
                    mCommand = new OleDbCommand(mCommandString, (OleDbConnection)mConnection);
                    NewLateBinding.LateCall(mConnection, null, "Open", new object[0], null, null, null, true);
                    mReader = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(mCommand, null, "ExecuteReader",
                        new object[0], null, null, null));
                    break;
                default:
                    mConnection = new SqlConnection(mConnectionString);
                    mCommand = new SqlCommand(mCommandString, (SqlConnection)mConnection);
                    NewLateBinding.LateCall(mConnection, null, "Open", new object[0], null, null, null, true);
                    mReader = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(mCommand, null, "ExecuteReader",
                        new object[0], null, null, null));
                    break;
            }

            // Each Read moves to the next group row; the loop ends when Read returns false.
            while (Conversions.ToBoolean(NewLateBinding.LateGet(mReader, null, "Read", new object[0],
                       null, null, null)))
            {
                // The header is built once, on the first row, from fields whose GivenPos is 9999.
                if (rowCount == 0)
                {
                    string header = "";
                    foreach (ExpField headerField in groupFormat)
                    {
                        // Header fields need a non-negative Length; writeHeader is set as soon as
                        // one exists, even if its text turns out empty.
                        if (headerField.Length >= 0 && headerField.GivenPos == 9999)
                        {
                            writeHeader = true;
                            switch (headerField.FieldName.ToUpper())
                            {
                                // Counter placeholders here read lineCounts[0], which is still 0
                                // on the first row, so {LINECOUNT} gives 0, {LINECOUNT1} 1,
                                // {2LINECOUNT2} 2 and {2LINECOUNT3} 3.
                                case "{LINECOUNT}":
                                    header += InternalFieldToText(headerField, lineCounts[0]);
                                    headerCounted = true;
                                    break;
                                case "{LINECOUNT1}":
                                    header += InternalFieldToText(headerField, checked(lineCounts[0] + 1));
                                    headerCounted = true;
                                    break;
                                case "{LINECOUNT2}":
                                    header += InternalFieldToText(headerField, checked(lineCounts[0] + 1 + 1));
                                    headerCounted = true;
                                    break;
                                case "{2LINECOUNT}":
                                    header += InternalFieldToText(headerField, checked(2 * lineCounts[0]));
                                    headerCounted = true;
                                    break;
                                case "{2LINECOUNT1}":
                                    header += InternalFieldToText(headerField, checked(2 * lineCounts[0] + 1));
                                    headerCounted = true;
                                    break;
                                case "{2LINECOUNT2}":
                                    header += InternalFieldToText(headerField, checked(2 * (lineCounts[0] + 1)));
                                    headerCounted = true;
                                    break;
                                case "{2LINECOUNT3}":
                                    header += InternalFieldToText(headerField, checked(2 * (lineCounts[0] + 1) + 1));
                                    headerCounted = true;
                                    break;
                                case "{FROMDATE}":
                                    header += InternalFieldToText(headerField, mDate1);
                                    break;
                                case "{TODATE}":
                                    header += InternalFieldToText(headerField, mDate2);
                                    break;
                                default:
                                    {
                                        // {LINECOUNTOF_n} names a level: the 13-character prefix
                                        // and the closing brace are stripped, so "{LINECOUNTOF_1}"
                                        // has length 15 and Substring(13, 1) gives "1". Val reads
                                        // the leading number, so text without one gives level 0.
                                        if (headerField.FieldName.IndexOf(Convert.ToChar("{")) == 0 &&
                                            headerField.FieldName.ToUpper().StartsWith(
                                                "{LINECOUNTOF_", StringComparison.Ordinal))
                                        {
                                            if (headerField.FieldName.Length > 14)
                                            {
                                                countLevel = checked((int)Math.Round(Conversion.Val(
                                                    headerField.FieldName.Substring(13,
                                                        headerField.FieldName.Length - 14))));
                                            }
                                            else
                                            {
                                                countLevel = 0;
                                            }

                                            // A level outside lineCounts falls back to the counter
                                            // of the deepest group level.
                                            if (countLevel >= 0 && countLevel < lineCounts.Length)
                                                header += InternalFieldToText(headerField, lineCounts[countLevel]);
                                            else
                                                header += InternalFieldToText(headerField,
                                                    lineCounts[checked(lineCounts.Length - 1)]);
                                        }
                                        else if (headerField.AliasName.Length == 0)
                                        {
                                            // Any other header field reads the first row's column
                                            // under its alias when one is given, otherwise under
                                            // its field name.
                                            header += FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(mReader,
                                                new object[] { headerField.FieldName }, null)), headerField);
                                        }
                                        else
                                        {
                                            header += FieldToText(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(mReader,
                                                new object[] { headerField.AliasName }, null)), headerField);
                                        }

                                        break;
                                    }
                            }
                        }
                    }

                    // For a format with exactly this name (binary comparison), two formats are
                    // loaded from Export\Formats\Transaction under the application base directory.
                    // The first one adds the text from ActorsHeader to the header, and the second
                    // one replaces fmt. mFormats is reset before each load and its first entry is
                    // taken.
                    if (Operators.CompareString(fmt.Name, "Visma Bus Actors", false) == 0)
                    {
                        writeHeader = true;
                        mFormats = new ArrayList();
                        OpenFormat(AppDomain.CurrentDomain.BaseDirectory +
                                   "Export\\Formats\\Transaction\\Visma Actors.xml");
                        fmt = (ExpFormat)mFormats[0];
                        header = string.Concat(header, ActorsHeader(fmt));
                        mFormats = new ArrayList();
                        OpenFormat(AppDomain.CurrentDomain.BaseDirectory +
                                   "Export\\Formats\\Transaction\\Visma Bus Actors.xml");
                        fmt = (ExpFormat)mFormats[0];
                    }

                    // Only a written header that holds a count placeholder uses up a line number,
                    // which makes the first group line's counters start from 1 instead of 0.
                    if (writeHeader)
                    {
                        osw.WriteLine(header);
                        if (headerCounted)
                        {
                            lineCounts[0]++;
                            aBufferLineCount[0] = lineCounts[0];
                        }
                    }
                }

                rowCount++;
                line = "";
                // startLevel becomes the shallowest group level whose keys differ from the
                // previous row, or the deepest group level when none do.
                startLevel = -1;
                int lastLevel = keyFieldIndexes.Length - 1;
                for (level = 0; level <= lastLevel; level++)
                {
                    // Only levels above the deepest group level compare keys; the deepest group
                    // level gets a line for every row.
                    if (level < keyFieldIndexes.Length - 1)
                    {
                        currentKeys.Clear();
                        int lastKey = keyFieldIndexes[level].Count - 1;
                        for (keyIndex = 0; keyIndex <= lastKey; keyIndex++)
                        {
                            ExpField keyField =
                                (ExpField)groupFormat[Conversions.ToInteger(keyFieldIndexes[level][keyIndex])];
                            if (keyField.AliasName.Length > 0)
                            {
                                // A "?" after the first character of the field name means the
                                // query returns two columns, alias_1 and alias_2. alias_1 is used
                                // unless it is DBNull or its numeric value (per Val) is 0, so
                                // alias_1 "0" with alias_2 "17" gives 17.
                                if (keyField.FieldName.IndexOf("?") > 0)
                                {
                                    if (NewLateBinding.LateIndexGet(mReader,
                                            new object[] { keyField.AliasName + "_1" },
                                            null) == DBNull.Value)
                                    {
                                        value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(
                                            mReader, new object[] { keyField.AliasName + "_2" }, null));
                                    }
                                    else if (Conversion.Val(RuntimeHelpers.GetObjectValue(
                                            NewLateBinding.LateIndexGet(mReader,
                                                new object[] { keyField.AliasName + "_1" },
                                                null))) == 0.0)
                                    {
                                        value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(
                                            mReader, new object[] { keyField.AliasName + "_2" }, null));
                                    }
                                    else
                                    {
                                        value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(
                                            mReader, new object[] { keyField.AliasName + "_1" }, null));
                                    }
                                }
                                else
                                {
                                    value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(
                                        mReader, new object[] { keyField.AliasName }, null));
                                }
                            }
                            else
                            {
                                value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(mReader,
                                    new object[] { keyField.FieldName }, null));
                            }

                            currentKeys.Add(RuntimeHelpers.GetObjectValue(value));
                        }

                        // The list has an entry for this level only if no shallower level changed
                        // in this row, because a change truncates the list.
                        if (previousKeys.Count > level)
                        {
                            // On a change, the stored keys from this level down are replaced and
                            // the deeper counters restart at 0, so numbering restarts inside the
                            // new parent group.
                            if (CompareArrayLists((ArrayList)previousKeys[level], currentKeys) != 0)
                            {
                                previousKeys.RemoveRange(level, previousKeys.Count - level);
                                previousKeys.Add(RuntimeHelpers.GetObjectValue(currentKeys.Clone()));
                                for (index = level + 1; index <= groupNestLevel; index++)
                                {
                                    lineCounts[index] = 0;
                                }

                                if (startLevel < 0)
                                {
                                    startLevel = level;
                                }
                            }
                        }
                        else
                        {
                            // No stored keys for this level (first row, or a shallower level
                            // changed): record them and reset the deeper counters in the same way.
                            previousKeys.Add(RuntimeHelpers.GetObjectValue(currentKeys.Clone()));
                            for (index = level + 1; index <= groupNestLevel; index++)
                            {
                                lineCounts[index] = 0;
                            }

                            if (startLevel < 0)
                            {
                                startLevel = level;
                            }
                        }
                    }
                    else if (startLevel < 0)
                    {
                        // Deepest group level: if no shallower level changed, output starts here.
                        startLevel = level;
                    }
                }

                // startLevel 0 means a new top-level group, which includes the first row.
                if (startLevel == 0)
                {
                    // Before the new top-level group starts, the previous group's details are
                    // written with its filter and its last lineCount; the first row has no
                    // previous group.
                    if (rowCount > 1)
                    {
                        ExportDetails(detailFormat, osw, detailFilter, lineCount);
                        detailFilter = "";
                    }

                    // The filter is rebuilt from the current row: each level-0 field with KeyField
                    // != 0 adds its field name followed by Value2SQLString of its value and
                    // runtime type, joined by " AND ". The loop stops at the first deeper field,
                    // so only level-0 fields placed before any deeper field count.
                    foreach (ExpField filterField in groupFormat)
                    {
                        if (filterField.NestLevel > 0)
                        {
                            break;
                        }

                        if (filterField.KeyField != 0)
                        {
                            if (detailFilter.Length > 0)
                            {
                                detailFilter += " AND ";
                            }

                            detailFilter += filterField.FieldName;
                            if (filterField.AliasName.Length > 0)
                            {
                                detailFilter += Value2SQLString(
                                    RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(mReader,
                                        new object[] { filterField.AliasName }, null)),
                                    NewLateBinding.LateIndexGet(mReader,
                                        new object[] { filterField.AliasName }, null).GetType());
                            }
                            else
                            {
                                detailFilter += Value2SQLString(
                                    RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(mReader,
                                        new object[] { filterField.FieldName }, null)),
                                    NewLateBinding.LateIndexGet(mReader,
                                        new object[] { filterField.FieldName }, null).GetType());
                            }
                        }
                    }
                }

                foreach (ExpField expField in groupFormat)
                {
                    // Output uses non-header fields with a non-negative Length at or below
                    // startLevel, so unchanged shallower levels are not repeated.
                    if (expField.Length >= 0 && expField.GivenPos < 9999 && expField.NestLevel >= startLevel)
                    {
                        if (expField.NestLevel == startLevel)
                        {
                            // Counter placeholders read the current level's counter, which is the
                            // number of lines already written at that level inside its parent
                            // group.
                            if (expField.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                            {
                                switch (expField.FieldName.ToUpper())
                                {
                                    case "{LINECOUNT}":
                                        line += InternalFieldToText(expField, lineCounts[startLevel]);
                                        break;
                                    case "{LINECOUNT1}":
                                        line += InternalFieldToText(expField, checked(lineCounts[startLevel] + 1));
                                        break;
                                    case "{LINECOUNT2}":
                                        line += InternalFieldToText(expField, checked(lineCounts[startLevel] + 1 + 1));
                                        break;
                                    case "{2LINECOUNT}":
                                        line += InternalFieldToText(expField, checked(2 * lineCounts[startLevel]));
                                        break;
                                    case "{2LINECOUNT1}":
                                        line += InternalFieldToText(expField, checked(2 * lineCounts[startLevel] + 1));
                                        break;
                                    case "{2LINECOUNT2}":
                                        line += InternalFieldToText(expField, checked(2 * (lineCounts[startLevel] + 1)));
                                        break;
                                    case "{2LINECOUNT3}":
                                        line += InternalFieldToText(expField, checked(2 * (lineCounts[startLevel] + 1) + 1));
                                        break;
                                    case "{FROMDATE}":
                                        line += InternalFieldToText(expField, mDate1);
                                        break;
                                    case "{TODATE}":
                                        line += InternalFieldToText(expField, mDate2);
                                        break;
                                    default:
                                        {
                                            // Works as in the header, except that "{LINECOUNTOF_}"
                                            // without a level uses startLevel, and other unknown
                                            // brace names add no text.
                                            if (expField.FieldName.ToUpper()
                                                    .StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                            {
                                                if (expField.FieldName.Length > 14)
                                                {
                                                    countLevel = checked((int)Math.Round(Conversion.Val(
                                                        expField.FieldName.Substring(13,
                                                            expField.FieldName.Length - 14))));
                                                }
                                                else
                                                {
                                                    countLevel = startLevel;
                                                }

                                                if (countLevel >= 0 && countLevel < lineCounts.Length)
                                                    line += InternalFieldToText(expField, lineCounts[countLevel]);
                                                else
                                                    line += InternalFieldToText(expField,
                                                        lineCounts[checked(lineCounts.Length - 1)]);
                                            }

                                            break;
                                        }
                                }

                                // A placeholder needs no column value, so the field is done here.
                                continue;
                            }

                            // Same column choice as for key values, including the alias_1 and
                            // alias_2 fallback.
                            if (expField.AliasName.Length > 0)
                            {
                                if (expField.FieldName.IndexOf("?") > 0)
                                {
                                    if (NewLateBinding.LateIndexGet(mReader,
                                            new object[] { expField.AliasName + "_1" },
                                            null) == DBNull.Value)
                                    {
                                        value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(
                                            mReader, new object[] { expField.AliasName + "_2" }, null));
                                    }
                                    else if (Conversion.Val(RuntimeHelpers.GetObjectValue(
                                            NewLateBinding.LateIndexGet(mReader,
                                                new object[] { expField.AliasName + "_1" },
                                                null))) == 0.0)
                                    {
                                        value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(
                                            mReader, new object[] { expField.AliasName + "_2" }, null));
                                    }
                                    else
                                    {
                                        value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(
                                            mReader, new object[] { expField.AliasName + "_1" }, null));
                                    }
                                }
                                else
                                {
                                    value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(
                                        mReader, new object[] { expField.AliasName }, null));
                                }
                            }
                            else
                            {
                                value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(mReader,
                                    new object[] { expField.FieldName }, null));
                            }

                            // HideEmpty flags the row when this field's value is DBNull; the
                            // non-short-circuit & evaluates both sides.
                            if (expField.Format.Contains("HideEmpty") &
                                Information.IsDBNull(RuntimeHelpers.GetObjectValue(value)))
                            {
                                hideEmpty = true;
                            }

                            // HideDuplicates checks the line built so far, before this field's
                            // text, against texts recorded in any earlier row. The first
                            // occurrence is recorded and clears the flag, and a repeat sets it.
                            if (expField.Format.Contains("HideDuplicates") &
                                !Information.IsDBNull(RuntimeHelpers.GetObjectValue(value)))
                            {
                                if (seenLines.Contains(line))
                                {
                                    hideDuplicate = true;
                                }
                                else
                                {
                                    seenLines.Add(line);
                                    hideDuplicate = false;
                                }
                            }

                            line += FieldToText(RuntimeHelpers.GetObjectValue(value), expField);
                            continue;
                        }

                        // The first field of a deeper level writes and counts the pending line of
                        // the current level, then starts a fresh line; startLevel moves down one
                        // level for each such field.
                        if (expField.NestLevel > startLevel)
                        {
                            osw.WriteLine(line);
                            line = "";
                            lineCounts[startLevel]++;
                            aBufferLineCount[startLevel] = lineCounts[startLevel];

                            startLevel++;
                            // Unlike the same-level branch, this branch makes no HideEmpty or
                            // HideDuplicates check for the first field of the new level.
                            if (expField.FieldName.IndexOf(Convert.ToChar("{")) == 0)
                            {
                                switch (expField.FieldName.ToUpper())
                                {
                                    case "{LINECOUNT}":
                                        line += InternalFieldToText(expField, lineCounts[startLevel]);
                                        break;
                                    case "{LINECOUNT1}":
                                        line += InternalFieldToText(expField, checked(lineCounts[startLevel] + 1));
                                        break;
                                    case "{LINECOUNT2}":
                                        line += InternalFieldToText(expField, checked(lineCounts[startLevel] + 1 + 1));
                                        break;
                                    case "{2LINECOUNT}":
                                        line += InternalFieldToText(expField, checked(2 * lineCounts[startLevel]));
                                        break;
                                    case "{2LINECOUNT1}":
                                        line += InternalFieldToText(expField, checked(2 * lineCounts[startLevel] + 1));
                                        break;
                                    case "{2LINECOUNT2}":
                                        line += InternalFieldToText(expField, checked(2 * (lineCounts[startLevel] + 1)));
                                        break;
                                    case "{2LINECOUNT3}":
                                        line += InternalFieldToText(expField, checked(2 * (lineCounts[startLevel] + 1) + 1));
                                        break;
                                    case "{FROMDATE}":
                                        line += InternalFieldToText(expField, mDate1);
                                        break;
                                    case "{TODATE}":
                                        line += InternalFieldToText(expField, mDate2);
                                        break;
                                    default:
                                        {
                                            if (expField.FieldName.ToUpper()
                                                    .StartsWith("{LINECOUNTOF_", StringComparison.Ordinal))
                                            {
                                                if (expField.FieldName.Length > 14)
                                                {
                                                    countLevel = checked((int)Math.Round(Conversion.Val(
                                                        expField.FieldName.Substring(13,
                                                            expField.FieldName.Length - 14))));
                                                }
                                                else
                                                {
                                                    // With no level number, the level just entered is
                                                    // used.
                                                    countLevel = startLevel;
                                                }

                                                if (countLevel >= 0 && countLevel < lineCounts.Length)
                                                    line += InternalFieldToText(expField, lineCounts[countLevel]);
                                                else
                                                    line += InternalFieldToText(expField,
                                                        lineCounts[lineCounts.Length - 1]);
                                            }

                                            break;
                                        }
                                }
                            }
                            else
                            {
                                // Same column choice as above, with alias_2 used when alias_1 is
                                // DBNull or 0.
                                if (expField.AliasName.Length > 0)
                                {
                                    if (expField.FieldName.IndexOf("?") > 0)
                                    {
                                        if (NewLateBinding.LateIndexGet(mReader,
                                                new object[] { expField.AliasName + "_1" },
                                                null) == DBNull.Value)
                                        {
                                            value = RuntimeHelpers.GetObjectValue(NewLateBinding
                                                .LateIndexGet(mReader,
                                                    new object[] { expField.AliasName + "_2" }, null));
                                        }
                                        else if (Conversion.Val(RuntimeHelpers.GetObjectValue(
                                                NewLateBinding.LateIndexGet(mReader,
                                                    new object[] { expField.AliasName + "_1" },
                                                    null))) == 0.0)
                                        {
                                            value = RuntimeHelpers.GetObjectValue(NewLateBinding
                                                .LateIndexGet(mReader,
                                                    new object[] { expField.AliasName + "_2" }, null));
                                        }
                                        else
                                        {
                                            value = RuntimeHelpers.GetObjectValue(NewLateBinding
                                                .LateIndexGet(mReader,
                                                    new object[] { expField.AliasName + "_1" }, null));
                                        }
                                    }
                                    else
                                    {
                                        value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(
                                            mReader, new object[] { expField.AliasName }, null));
                                    }
                                }
                                else
                                {
                                    value = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(mReader,
                                        new object[] { expField.FieldName }, null));
                                }

                                line += FieldToText(RuntimeHelpers.GetObjectValue(value), expField);
                            }
                        }
                    }
                }

                // When flagged, the text up to and including the first CRLF in the line is
                // dropped; nothing is removed if there is no CRLF or it sits at position 0.
                if (hideEmpty | hideDuplicate)
                {
                    int lineBreak = line.IndexOf("\r\n");
                    if (lineBreak > 0)
                    {
                        line = line.Remove(0, checked(lineBreak + 2));
                    }
                }

                osw.WriteLine(line);
                // hideEmpty is cleared for each row, while hideDuplicate keeps its value until a
                // later HideDuplicates field with a non-null value sets it again.
                hideEmpty = false;
                // Each row ends with a line at the deepest group level, so that counter grows once
                // per row, and lineCount keeps it for the next detail flush.
                lineCounts[groupNestLevel]++;
                aBufferLineCount[groupNestLevel] = lineCounts[groupNestLevel];
                lineCount = lineCounts[groupNestLevel];
            }

            // After the last row, the final top-level group's details are written; this also runs
            // when no row was read, with an empty filter and a count of 0.
            ExportDetails(detailFormat, osw, detailFilter, lineCounts[groupNestLevel]);
            // The result is the number of rows read from the group query, not the number of lines
            // written.
            return rowCount;
        }
    }
}
