/*
 * Builds the SQL text the exporter runs against ViewNewOrderSum and Orders, reads settings stored
 * in XML comments at the top of a format file, and aggregates column values over sets of rows.
 * SQLCommand and SQLCommandExtra assemble the SELECT, WHERE, GROUP and ORDER parts from an
 * ExpFormat and from shared member state such as mExportedID, the date range, the client and
 * product ranges, and mTransportOff. WherePartOfSQL filters rows of the view. WherePartOfUpdate
 * expresses largely the same filters against Orders, so UpdateExportID can stamp the selected
 * orders with a newly logged ExportedData ID. Date and value literals are formatted according to
 * mDBType, which switches between the OleDb and SqlClient dialects.
 */
#pragma warning disable CS0162

using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TelreTia.Common.Exporter
{
    public partial class TransactionExporter
    {
        /// <summary>
        /// Aggregates one column over a set of rows according to Type, compared without regard to
        /// case: MAX, MIN, SUM, TRANSPORT, or anything else for the first row's value. DBNull cells
        /// are skipped, and the first non-null cell seeds the result, so an all-null column or an
        /// empty array gives DBNull. Any exception is caught and DBNull is returned, including a
        /// missing column, a null Type or a failed comparison.
        /// </summary>
        private object NCCValue(DataRow[] drSet, string Column, string Type)
        {
            object NCCValue = DBNull.Value;
            try
            {
                if (drSet.Length > 0)
                {
                    switch (Type.ToUpper())
                    {
                        case "MAX":
                            {
                                // Comparison follows Visual Basic late-bound rules, with binary
                                // string comparison. For cells DBNull, 5 and 3, the null is
                                // skipped, 5 seeds the result, and 3 is not larger, so 5 is
                                // returned.
                                foreach (DataRow dr in drSet)
                                    if (!(dr[Column] is DBNull))
                                        if (NCCValue is DBNull)
                                            NCCValue = dr[Column];
                                        else if (Operators.ConditionalCompareObjectLess(NCCValue, dr[Column], false))
                                            NCCValue = dr[Column];

                                break;
                            }

                        // Mirrors MAX: a cell replaces the current value only when the current
                        // value compares greater than it.
                        case "MIN":
                            {
                                foreach (DataRow dr in drSet)
                                    if (!(dr[Column] is DBNull))
                                        if (NCCValue is DBNull)
                                            NCCValue = dr[Column];
                                        else if (Operators.ConditionalCompareObjectGreater(NCCValue, dr[Column], false))
                                            NCCValue = dr[Column];

                                break;
                            }

                        case "SUM":
                            {
                                // Cells are combined with Visual Basic late-bound addition, so the
                                // result type follows the widened operand types. For cells 2,
                                // DBNull and 4.5, the result is 6.5.
                                foreach (DataRow dr in drSet)
                                    if (!(dr[Column] is DBNull))
                                        if (NCCValue is DBNull)
                                            NCCValue = dr[Column];
                                        else
                                            NCCValue = Operators.AddObject(NCCValue, dr[Column]);

                                break;
                            }

                        case "TRANSPORT":
                            {
                                // Works like SUM, but only rows whose CalcFormulaID is non-null
                                // and greater than zero contribute. A CalcFormulaID that cannot be
                                // converted makes ToInteger throw, and the catch below then yields
                                // DBNull.
                                foreach (DataRow dr in drSet)
                                    if (!(dr["CalcFormulaID"] is DBNull))
                                        if (Conversions.ToInteger(dr["CalcFormulaID"]) > 0)
                                            if (!(dr[Column] is DBNull))
                                                if (NCCValue is DBNull)
                                                    NCCValue = dr[Column];
                                                else
                                                    NCCValue = Operators.AddObject(NCCValue, dr[Column]);

                                break;
                            }

                        default:
                            {
                                // Any other Type returns the first row's cell as it is, even when
                                // that cell is DBNull.
                                NCCValue = drSet[0][Column];
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // SetProjectError and ClearProjectError update the Visual Basic Err state around
                // the failure; the caller only sees DBNull.
                ProjectData.SetProjectError(ex);
                NCCValue = DBNull.Value;
                ProjectData.ClearProjectError();
            }

            return NCCValue;
        }

        /// <summary>
        /// Returns the ORDER BY clause for a format. A non-empty mOrderByClause overrides
        /// everything. Otherwise, columns are added according to which field names occur in the
        /// format. For gtKOMMFAKT formats, only fields with NestLevel 0 count, and DepRunningNo is
        /// never considered.
        /// </summary>
        private string OrderPartOfSQL(ExpFormat fmt)
        {
            bool ClientRef = default, ProjectRef = default, ProductRef = default, OrderNo = default, DepRunningNo = default;
            string OrderPartOfSQL = "";
            foreach (ExpField fld in fmt)
                if (fmt.Grouped == eGroupType.gtKOMMFAKT)
                {
                    // Nested fields in gtKOMMFAKT formats are not selected by SQLCommand either,
                    // so they are not used for ordering.
                    if (fld.NestLevel == 0)
                        switch (fld.FieldName.ToUpper())
                        {
                            case "ORDERNO":
                                {
                                    OrderNo = true;
                                    break;
                                }

                            case "CLIENTREF":
                                {
                                    ClientRef = true;
                                    break;
                                }

                            case "PROJECTREF":
                                {
                                    ProjectRef = true;
                                    break;
                                }

                            case "PRODUCTREF":
                                {
                                    ProductRef = true;
                                    break;
                                }
                        }
                }
                else
                {
                    switch (fld.FieldName.ToUpper())
                    {
                        case "ORDERNO":
                            {
                                OrderNo = true;
                                break;
                            }

                        case "CLIENTREF":
                            {
                                ClientRef = true;
                                break;
                            }

                        case "PROJECTREF":
                            {
                                ProjectRef = true;
                                break;
                            }

                        case "PRODUCTREF":
                            {
                                ProductRef = true;
                                break;
                            }

                        case "DEPRUNNINGNO":
                            {
                                DepRunningNo = true;
                                break;
                            }
                    }
                }

            // The column order is fixed and does not depend on field order in the format: DepRef
            // (gtKOLO only), DepRunningNo, ClientRef, ProjectRef, ProductRef, TRUEPRICE (gtKOLO
            // only), then OrderNo.
            OrderPartOfSQL = " ORDER BY ";
            if (fmt.Grouped == eGroupType.gtKOLO)
                OrderPartOfSQL += "DepRef, ";

            if (DepRunningNo)
                OrderPartOfSQL += "DepRunningNo, ";

            if (ClientRef)
                OrderPartOfSQL += "ClientRef, ";

            if (ProjectRef)
                OrderPartOfSQL += "ProjectRef, ";

            if (ProductRef)
                OrderPartOfSQL += "ProductRef, ";

            if (fmt.Grouped == eGroupType.gtKOLO)
                OrderPartOfSQL += "TRUEPRICE, ";

            if (OrderNo)
                OrderPartOfSQL += "OrderNo, ";

            // A length of 10 is exactly " ORDER BY ", meaning no column was added, so the clause
            // is dropped. gtKOLO appends LineType after the trailing comma; other groupings trim
            // the final ", ". A plain format with ClientRef and OrderNo yields " ORDER BY
            // ClientRef, OrderNo". A gtKOLO format with ProductRef yields " ORDER BY DepRef,
            // ProductRef, TRUEPRICE, LineType".
            if (OrderPartOfSQL.Length == 10)
                OrderPartOfSQL = "";
            else if (fmt.Grouped == eGroupType.gtKOLO)
                OrderPartOfSQL += "LineType";
            else
                OrderPartOfSQL = OrderPartOfSQL.Substring(0, OrderPartOfSQL.Length - 2);
            // CompareString treats null as an empty string, so only a non-empty mOrderByClause
            // counts. When it does, the text built above is discarded and the override is used
            // verbatim after ORDER BY.
            if (Operators.CompareString(mOrderByClause, "", false) != 0)
                return " ORDER BY " + mOrderByClause;
            return OrderPartOfSQL;
        }

        /// <summary>
        /// Renumbers each field's Position to its current index, so positions run from 0 to Count-1
        /// in list order. An empty format is left unchanged.
        /// </summary>
        private void RegenerateFldPos(ref TransactionExporter.ExpFormat Format)
        {
            if (Format.Count > 0)
            {
                TransactionExporter.ExpField Fld;
                int loopTo = Format.Count - 1;
                for (int i = 0; i <= loopTo; i++)
                {
                    Fld = (TransactionExporter.ExpField)Format[i];
                    Fld.Position = i;
                    Format[i] = Fld;
                }
            }
        }

        /// <summary>
        /// Builds the full SELECT over ViewNewOrderSum for a format. Fields whose name contains '{'
        /// are never selected, and in gtKOMMFAKT formats only NestLevel 0 fields are selected. Each
        /// selected field adds the output of CreateSQLField plus ", ". The trailing separator is
        /// trimmed, then FROM, WherePartOfSQL, GroupPartOfSQL and OrderPartOfSQL are appended in
        /// that order.
        /// </summary>
        private string SQLCommand(TransactionExporter.ExpFormat fmt)
        {
            ExpException ExpEx;
            TransactionExporter.ExpField Fld;
            string strSQL = "";
            strSQL = "SELECT ";
            foreach (ExpField fmtLoopVariable in fmt)
            {
                Fld = fmtLoopVariable;
                if (fmt.Grouped == eGroupType.gtKOMMFAKT)
                {
                    if (Fld.NestLevel == 0)
                        if (Fld.FieldName.IndexOf(Conversions.ToChar("{")) < 0)
                        {
                            strSQL += CreateSQLField(Fld.FieldName, Fld.AliasName);
                            strSQL += ", ";
                        }
                }
                else if (Fld.FieldName.IndexOf(Conversions.ToChar("{")) < 0)
                {
                    strSQL += CreateSQLField(Fld.FieldName, Fld.AliasName);
                    strSQL += ", ";
                }
            }

            // "SELECT " is 7 characters and each field adds its text plus 2, so a length above 9
            // means at least one non-empty field was added. Otherwise, ExpException is thrown
            // instead of returning an empty select list.
            if (strSQL.Length > 9)
            {
                // For gtNCC formats, CalcFormulaID is appended unless the checks find it already
                // in the list. The ", " it carries is removed by the trim that follows. NCCValue's
                // TRANSPORT case reads a column with this name from each row.
                if (fmt.Grouped == eGroupType.gtNCC)
                    if (!(strSQL.IndexOf("SELECT CalcFormulaID,") >= 0 | strSQL.IndexOf(", CalcForumlaID,") >= 0))
                        strSQL += "CalcFormulaID, ";

                strSQL = strSQL.Substring(0, strSQL.Length - 2);
                strSQL += " FROM ViewNewOrderSum";
                strSQL += WherePartOfSQL();
                strSQL += GroupPartOfSQL(fmt);
                strSQL += OrderPartOfSQL(fmt);
            }
            else
            {
                strSQL = "";
                ExpEx = new ExpException("No valid fields for this format...");
                throw ExpEx;
            }

            return strSQL;
        }

        /// <summary>
        /// Works like SQLCommand, but with three differences. It selects every field without '{' in
        /// its name, whatever the grouping or nest level. It does not add the gtNCC CalcFormulaID
        /// column. It places Extra as one more condition inside the WHERE parentheses.
        /// </summary>
        private string SQLCommandExtra(TransactionExporter.ExpFormat fmt, string Extra)
        {
            ExpException ExpEx;
            string WherePart;
            TransactionExporter.ExpField Fld;
            string strSQL = "";
            strSQL = "SELECT ";
            foreach (ExpField fmtLoopVariable in fmt)
            {
                Fld = fmtLoopVariable;
                if (Fld.FieldName.IndexOf(Conversions.ToChar("{")) < 0)
                {
                    strSQL += CreateSQLField(Fld.FieldName, Fld.AliasName);
                    strSQL += ", ";
                }
            }

            if (strSQL.Length > 9)
            {
                strSQL = strSQL.Substring(0, strSQL.Length - 2);
                strSQL += " FROM ViewNewOrderSum";
                WherePart = WherePartOfSQL();
                // WherePartOfSQL ends with ')', so removing the last character and adding it back
                // after " AND " + Extra keeps Extra inside the same group. For " WHERE (A)" and
                // Extra "B", the result is " WHERE (A AND B)". When the WHERE part is empty, Extra
                // is not used.
                if (Extra.Length > 0)
                    if (WherePart.Length > 0)
                        WherePart = WherePart.Substring(0, WherePart.Length - 1) + " AND " + Extra + ")";
                strSQL += WherePart;
                strSQL += GroupPartOfSQL(fmt);
                strSQL += OrderPartOfSQL(fmt);
            }
            else
            {
                strSQL = "";
                ExpEx = new ExpException("No valid fields for this format...");
                throw ExpEx;
            }

            return strSQL;
        }

        /// <summary>
        /// Formats a date-time as a SQL literal for mDBType. Parts are written without zero
        /// padding. Month 3, day 5, hour 14, minute 7 and second 9 give "#3/5/yyyy 14:7:9#" for
        /// dbtMSAccess, with the month first. Otherwise they give "CONVERT(DATETIME,'yyyy-3-5
        /// 14:7:9',102)". Hours use the 24-hour clock.
        /// </summary>
        private string SQLDate(DateTime DateValue)
        {
            string SQLDate;
            switch (mDBType)
            {
                case eDBType.dbtMSAccess:
                    {
                        SQLDate = "#" + Conversions.ToString(DateAndTime.Month(DateValue)) + "/" + Conversions.ToString(DateAndTime.Day(DateValue)) + "/" + Conversions.ToString(DateAndTime.Year(DateValue)) + " " + Conversions.ToString(DateAndTime.Hour(DateValue)) + ":" + Conversions.ToString(DateAndTime.Minute(DateValue)) + ":" + Conversions.ToString(DateAndTime.Second(DateValue)) + "#";
                        break;
                    }

                default:
                    {
                        SQLDate = "'" + Conversions.ToString(DateAndTime.Year(DateValue)) + "-" + Conversions.ToString(DateAndTime.Month(DateValue)) + "-" + Conversions.ToString(DateAndTime.Day(DateValue)) + " " + Conversions.ToString(DateAndTime.Hour(DateValue)) + ":" + Conversions.ToString(DateAndTime.Minute(DateValue)) + ":" + Conversions.ToString(DateAndTime.Second(DateValue)) + "'";
                        SQLDate = "CONVERT(DATETIME," + SQLDate + ",102)";
                        break;
                    }
            }

            return SQLDate;
        }

        /// <summary>
        /// Logs an export in ExportedData, reads the new row's identity, and writes it onto every
        /// order matched by WherePartOfUpdate. The identity must be read before the UPDATE is
        /// built, because the UPDATE embeds it. Commands are created as OleDb or SqlClient objects
        /// and invoked through late binding.
        /// </summary>
        private void UpdateExportID()
        {
            object cmd;
            int ExportedIDNew;
            switch (mDBType)
            {
                case eDBType.dbtMSAccess:
                    {
                        if (DateTime.Compare(mDate2Exp, new DateTime(1900, 1, 1)) > 0)
                            cmd = new OleDbCommand("INSERT INTO ExportedData (ToID, Logged) VALUES (" + mDptNo.ToString() + "," + SQLDate(DateTime.Now) + ")", (OleDbConnection)mConnection);
                        else
                            cmd = new OleDbCommand("INSERT INTO ExportedData (ToID, Logged) VALUES (" + mDptNo.ToString() + "," + SQLDate(DateTime.Now) + ")", (OleDbConnection)mConnection);
                        // On the OleDb path, the INSERT runs on its own. SELECT @@IDENTITY is then
                        // prepared as a second command on the same connection and run by the
                        // shared ExecuteScalar below.
                        NewLateBinding.LateCall(cmd, null, "ExecuteNonQuery", new object[] { }, null, null, null, true);
                        cmd = new OleDbCommand("SELECT @@IDENTITY", (OleDbConnection)mConnection);
                        break;
                    }

                default:
                    {
                        // The SqlClient path also records the mDate1 to mDate2 range. It returns
                        // SCOPE_IDENTITY() from the same batch, so the single ExecuteScalar below
                        // both inserts the row and reads the ID.
                        if (DateTime.Compare(mDate2Exp, new DateTime(1900, 1, 1)) > 0)
                            cmd = new SqlCommand("INSERT INTO ExportedData (ToID, Logged, FromDate, ToDate) VALUES (" + mDptNo.ToString() + "," + SQLDate(DateTime.Now) + "," + SQLDate(mDate1) + "," + SQLDate(mDate2) + ") SELECT SCOPE_IDENTITY()", (SqlConnection)mConnection);
                        else
                            cmd = new SqlCommand("INSERT INTO ExportedData (ToID, Logged, FromDate, ToDate) VALUES (" + mDptNo.ToString() + "," + SQLDate(DateTime.Now) + "," + SQLDate(mDate1) + "," + SQLDate(mDate2) + ") SELECT SCOPE_IDENTITY()", (SqlConnection)mConnection);
                        break;
                    }
            }

            // ExecuteScalar is reached through late binding on whichever command the switch left
            // in cmd, and the returned identity is converted to Integer.
            ExportedIDNew = Conversions.ToInteger(NewLateBinding.LateGet(cmd, null, "ExecuteScalar", new object[] { }, null, null, null));
            switch (mDBType)
            {
                case eDBType.dbtMSAccess:
                    {
                        cmd = new OleDbCommand("UPDATE Orders SET ExportedID = " + ExportedIDNew.ToString() + WherePartOfUpdate(), (OleDbConnection)mConnection);
                        break;
                    }

                default:
                    {
                        // On the SqlClient path, mUseTempExportedID chooses TempExportedID instead
                        // of ExportedID as the column to stamp; the OleDb path always writes
                        // ExportedID. IIf returns an object, which the string concatenation
                        // converts to text.
                        cmd = new SqlCommand("UPDATE Orders SET " + Interaction.IIf(mUseTempExportedID, "TempExportedID", "ExportedID") + " = " + ExportedIDNew.ToString() + WherePartOfUpdate(), (SqlConnection)mConnection);
                        break;
                    }
            }

            NewLateBinding.LateCall(cmd, null, "ExecuteNonQuery", new object[] { }, null, null, null, true);
        }

        /// <summary>
        /// Sets LastBackup to the database's current time, using NOW() or GETDATE() depending on
        /// mDBType. Only clients with Payment = 0 are updated, and only when their LastBackup
        /// matches the BuildIsNullCondition test or is older than RecordEdited.
        /// </summary>
        private void UpdateClientsKOMMFAKT()
        {
            switch (mDBType)
            {
                case eDBType.dbtMSAccess:
                    {
                        object cmd = new OleDbCommand("UPDATE Clients SET LastBackup = NOW() WHERE (Payment = 0) AND ((" + BuildIsNullCondition("LastBackup", true) + ") OR (LastBackup < RecordEdited))", (OleDbConnection)mConnection);
                        NewLateBinding.LateCall(cmd, null, "ExecuteNonQuery", new object[] { }, null, null, null, true);
                        break;
                    }

                default:
                    {
                        object cmd = new SqlCommand("UPDATE Clients SET LastBackup = GETDATE() WHERE (Payment = 0) AND ((" + BuildIsNullCondition("LastBackup", true) + ") OR (LastBackup < RecordEdited))", (SqlConnection)mConnection);
                        NewLateBinding.LateCall(cmd, null, "ExecuteNonQuery", new object[] { }, null, null, null, true);
                        break;
                    }
            }
        }

        /// <summary>
        /// Turns a value into the right-hand side of a comparison. DBNull gives " IS NULL";
        /// anything else gives " = " plus a literal chosen by DType, not by the value's runtime
        /// type.
        /// </summary>
        private string Value2SQLString(object Value, Type DType)
        {
            string Value2SQLString = "";
            if (Value is DBNull)
                Value2SQLString = " IS NULL";
            else
            {
                Value2SQLString = " = ";
                // Booleans become 1 or 0. Strings and chars are quoted with embedded quotes
                // doubled, so it's becomes 'it''s'. Decimal.ToString follows the current culture,
                // so a comma decimal separator is replaced by a dot and 12,5 becomes 12.5.
                if (DType == Type.GetType("System.Boolean"))
                    Value2SQLString = Conversions.ToString(Operators.AddObject(Value2SQLString, Interaction.IIf(Conversions.ToBoolean(Value), "1", "0")));
                else if (DType == Type.GetType("System.String"))
                    Value2SQLString += "'" + Conversions.ToString(Value).Replace("'", "''") + "'";
                else if (DType == Type.GetType("System.Char"))
                    Value2SQLString = Conversions.ToString(Operators.AddObject(Value2SQLString, "'" + Conversions.ToString(Value).Replace("'", "''") + "'"));
                else if (DType == Type.GetType("System.Decimal"))
                    Value2SQLString += Value.ToString().Replace(",", ".");
                else if (DType == Type.GetType("System.DateTime"))
                {
                    // Dates use invariant-culture patterns: #MM/dd/yyyy HH:mm:ss# for dbtMSAccess,
                    // and a quoted yyyy-MM-ddTHH:mm:ss string otherwise. Both are zero-padded,
                    // unlike the output of SQLDate.
                    switch (mDBType)
                    {
                        case eDBType.dbtMSAccess:
                            {
                                Value2SQLString += "#" + Conversions.ToDate(Value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                                break;
                            }

                        default:
                            {
                                Value2SQLString += "'" + Conversions.ToDate(Value).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                                break;
                            }
                    }
                }
                else if (DType == Type.GetType("System.Guid"))
                    Value2SQLString += "'{" + Value.ToString() + "}'";
                else
                    Value2SQLString += Value.ToString();
            }

            return Value2SQLString;
        }

        /// <summary>
        /// Builds the WHERE clause for ViewNewOrderSum. With mExportedID 0, it selects orders not
        /// yet exported, testing TempExportedID or ExportedID according to mUseTempExportedID, that
        /// pass every configured filter. Otherwise, it reselects orders already stamped with
        /// mExportedID, applying only the client, product and transport filters. All conditions sit
        /// inside one pair of parentheses, which SQLCommandExtra relies on.
        /// </summary>
        public string WherePartOfSQL()
        {
            string WherePartOfSQL = "";
            WherePartOfSQL = "";
            WherePartOfSQL += " WHERE (";
            if (mExportedID == 0)
            {
                if (mUseTempExportedID)
                    WherePartOfSQL += BuildIsNullCondition("TempExportedID", true);
                else
                    WherePartOfSQL += BuildIsNullCondition("ExportedID", true);
                WherePartOfSQL += " AND Status = 2";
                // Payment = 0 is required unless the grouping is gtNCC or cash is included. When
                // mExportable is set, both the product and the client must also be exportable.
                if (!(mGroupType == eGroupType.gtNCC) & !mIncludeCash)
                    WherePartOfSQL += " AND Payment = 0";
                if (mExportable)
                    WherePartOfSQL += " AND ProductExportable = 1 AND ClientExportable = 1";
                if (mWhereClause.Length > 0)
                    WherePartOfSQL = WherePartOfSQL + " AND (" + mWhereClause + ") ";
                if (UseNotDFDSet)
                    WherePartOfSQL = WherePartOfSQL + " AND " + BuildIsNullCondition("CreditFromId", true);
                // Each date bound adds a condition only when it is later than the cutoff
                // constructed here, so a default bound adds nothing. Both bounds are inclusive.
                if (DateTime.Compare(mDate1, new DateTime(1900, 1, 1)) > 0)
                {
                    WherePartOfSQL += " AND ";
                    WherePartOfSQL = WherePartOfSQL + "S2_DateTime >= " + SQLDate(mDate1);
                }

                if (DateTime.Compare(mDate2, new DateTime(1900, 1, 1)) > 0)
                {
                    WherePartOfSQL += " AND ";
                    WherePartOfSQL = WherePartOfSQL + "S2_DateTime <= " + SQLDate(mDate2);
                }

                // Department and client-range filters are skipped when their value is 0 or
                // negative. Each client bound is inclusive and can be set on its own.
                if (mDptNo > 0)
                {
                    WherePartOfSQL += " AND ";
                    WherePartOfSQL = WherePartOfSQL + "DepartmentID = " + mDptNo.ToString();
                }

                if (mClientRefStart > 0)
                {
                    WherePartOfSQL += " AND ";
                    WherePartOfSQL = WherePartOfSQL + "ClientRef >= " + mClientRefStart.ToString();
                }

                if (mClientRefStop > 0)
                {
                    WherePartOfSQL += " AND ";
                    WherePartOfSQL = WherePartOfSQL + "ClientRef <= " + mClientRefStop.ToString();
                }

                // With mTransportOff, rows with a positive CalcFormulaID are excluded, and the
                // product range applies to all remaining rows.
                if (mTransportOff)
                {
                    if (mProdRefStart > 0)
                    {
                        WherePartOfSQL += " AND ";
                        WherePartOfSQL = WherePartOfSQL + "ProductRef >= " + mProdRefStart.ToString();
                    }

                    if (mProdRefStop > 0)
                    {
                        WherePartOfSQL += " AND ";
                        WherePartOfSQL = WherePartOfSQL + "ProductRef <= " + mProdRefStop.ToString();
                    }

                    WherePartOfSQL += " AND ";
                    WherePartOfSQL += "((CalcFormulaID = 0) OR (CalcFormulaID IS NULL))";
                }
                else
                {
                    // Otherwise, rows with a positive CalcFormulaID pass regardless of the product
                    // range, which applies only to the other rows. For a range of 100 to 200, this
                    // yields " AND ((ProductRef >= 100 AND ProductRef <= 200 AND ((CalcFormulaID =
                    // 0) OR (CalcFormulaID IS NULL))) OR (CalcFormulaID > 0))". Each bound carries
                    // its own trailing " AND ", so any combination of bounds stays well formed.
                    WherePartOfSQL += " AND ((";
                    if (mProdRefStart > 0)
                        WherePartOfSQL = WherePartOfSQL + "ProductRef >= " + mProdRefStart.ToString() + " AND ";
                    if (mProdRefStop > 0)
                    {
                        WherePartOfSQL = WherePartOfSQL + "ProductRef <= " + mProdRefStop.ToString();
                        WherePartOfSQL += " AND ";
                    }

                    WherePartOfSQL += "((CalcFormulaID = 0) OR (CalcFormulaID IS NULL))";
                    WherePartOfSQL += ") OR (CalcFormulaID > 0))";
                }
            }
            else
            {
                // Reexport mode skips the status, payment, exportability, mWhereClause, date and
                // department filters and matches the given export ID directly.
                WherePartOfSQL = WherePartOfSQL + "ExportedID = " + mExportedID.ToString();
                if (mClientRefStart > 0)
                {
                    WherePartOfSQL += " AND ";
                    WherePartOfSQL = WherePartOfSQL + "ClientRef >= " + mClientRefStart.ToString();
                }

                if (mClientRefStop > 0)
                {
                    WherePartOfSQL += " AND ";
                    WherePartOfSQL = WherePartOfSQL + "ClientRef <= " + mClientRefStop.ToString();
                }

                if (mTransportOff)
                {
                    if (mProdRefStart > 0)
                    {
                        WherePartOfSQL += " AND ";
                        WherePartOfSQL = WherePartOfSQL + "ProductRef >= " + mProdRefStart.ToString();
                    }

                    if (mProdRefStop > 0)
                    {
                        WherePartOfSQL += " AND ";
                        WherePartOfSQL = WherePartOfSQL + "ProductRef <= " + mProdRefStop.ToString();
                    }

                    WherePartOfSQL += " AND ";
                    WherePartOfSQL += "((CalcFormulaID = 0) OR (CalcFormulaID IS NULL))";
                }
                else
                {
                    WherePartOfSQL += " AND ((";
                    if (mProdRefStart > 0)
                        WherePartOfSQL = WherePartOfSQL + "ProductRef >= " + mProdRefStart.ToString() + " AND ";
                    if (mProdRefStop > 0)
                    {
                        WherePartOfSQL = WherePartOfSQL + "ProductRef <= " + mProdRefStop.ToString();
                        WherePartOfSQL += " AND ";
                    }

                    WherePartOfSQL += "((CalcFormulaID = 0) OR (CalcFormulaID IS NULL))";
                    WherePartOfSQL += ") OR (CalcFormulaID > 0))";
                }
            }

            // CompareString treats null as an empty string, so this skips both null and empty
            // values, and the Trim check also skips text made only of whitespace. Both extras
            // apply in either mode, and mOrderIDToExport is inserted after OrderNo = exactly as
            // given.
            if (Operators.CompareString(mAdditionalWhereCriteria, null, false) != 0)
                if (mAdditionalWhereCriteria.Trim().Length > 0)
                    WherePartOfSQL = WherePartOfSQL + " AND " + mAdditionalWhereCriteria;
            if (Operators.CompareString(mOrderIDToExport, null, false) != 0)
                if (mOrderIDToExport.Trim().Length > 0)
                    WherePartOfSQL = WherePartOfSQL + " AND OrderNo = " + mOrderIDToExport;
            // The closing parenthesis pairs with " WHERE (". " WHERE ()" is 9 characters, so the
            // length test turns a clause with nothing inside into an empty string.
            WherePartOfSQL += ")";
            if (!(WherePartOfSQL.Length > 9))
                WherePartOfSQL = "";
            return WherePartOfSQL;
        }

        /// <summary>
        /// Builds the WHERE clause for the UPDATE on Orders in UpdateExportID. It follows the
        /// mExportedID 0 branch of WherePartOfSQL, but each test on a view column becomes "ID IN
        /// (SELECT OrderNo FROM ViewNewOrderSum WHERE ...)", which links Orders.ID to the view's
        /// OrderNo. It always tests ExportedID, never TempExportedID, and has no CalcFormulaID
        /// condition.
        /// </summary>
        private string WherePartOfUpdate()
        {
            string WherePartOfUpdate = "";
            WherePartOfUpdate = "";
            WherePartOfUpdate += " WHERE (";
            if (mExportedID == 0)
            {
                WherePartOfUpdate += BuildIsNullCondition("ExportedID", true);
                // Status, payment, CreditFromId and department are tested directly on Orders.
                // Exportability, mWhereClause and the date bounds go through the view subquery.
                WherePartOfUpdate += " AND Status = 2";
                if (!(mGroupType == eGroupType.gtNCC) & !mIncludeCash)
                    WherePartOfUpdate += " AND Payment = 0";
                if (mExportable)
                    WherePartOfUpdate += " AND ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE ProductExportable = 1 AND ClientExportable = 1)";
                if (mWhereClause.Length > 0)
                    WherePartOfUpdate = WherePartOfUpdate + " AND ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE " + mWhereClause + ") ";
                if (UseNotDFDSet)
                    WherePartOfUpdate = WherePartOfUpdate + " AND " + BuildIsNullCondition("CreditFromId", true);
                if (DateTime.Compare(mDate1, new DateTime(1900, 1, 1)) > 0)
                {
                    WherePartOfUpdate += " AND ";
                    WherePartOfUpdate = WherePartOfUpdate + "ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE S2_DateTime >= " + SQLDate(mDate1) + ")";
                }

                if (DateTime.Compare(mDate2, new DateTime(1900, 1, 1)) > 0)
                {
                    WherePartOfUpdate += " AND ";
                    WherePartOfUpdate = WherePartOfUpdate + "ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE S2_DateTime <= " + SQLDate(mDate2) + ")";
                }

                if (mDptNo > 0)
                {
                    WherePartOfUpdate += " AND ";
                    WherePartOfUpdate = WherePartOfUpdate + "DepartmentID = " + mDptNo.ToString();
                }

                // When both bounds are set, they share one subquery, so both apply to the same
                // view row. For 10 and 20, the condition is ID IN (SELECT OrderNo FROM
                // ViewNewOrderSum WHERE ClientRef >= 10 AND ClientRef <= 20).
                if (mClientRefStart > 0 & mClientRefStop > 0)
                {
                    WherePartOfUpdate += " AND ";
                    WherePartOfUpdate = WherePartOfUpdate + "ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE ClientRef >= " + mClientRefStart.ToString() + " AND ClientRef <= " + mClientRefStop.ToString() + ")";
                }
                else if (mClientRefStart > 0)
                {
                    WherePartOfUpdate += " AND ";
                    WherePartOfUpdate = WherePartOfUpdate + "ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE ClientRef >= " + mClientRefStart.ToString() + ")";
                }
                else if (mClientRefStop > 0)
                {
                    WherePartOfUpdate += " AND ";
                    WherePartOfUpdate = WherePartOfUpdate + "ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE ClientRef <= " + mClientRefStop.ToString() + ")";
                }

                // Product bounds follow the same pattern as the client bounds, regardless of
                // mTransportOff.
                if (mProdRefStart > 0 & mProdRefStop > 0)
                {
                    WherePartOfUpdate += " AND ";
                    WherePartOfUpdate = WherePartOfUpdate + "ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE ProductRef >= " + mProdRefStart.ToString() + " AND ProductRef <= " + mProdRefStop.ToString() + ")";
                }
                else if (mProdRefStart > 0)
                {
                    WherePartOfUpdate += " AND ";
                    WherePartOfUpdate = WherePartOfUpdate + "ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE ProductRef >= " + mProdRefStart.ToString() + ")";
                }
                else if (mProdRefStop > 0)
                {
                    WherePartOfUpdate += " AND ";
                    WherePartOfUpdate = WherePartOfUpdate + "ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE ProductRef <= " + mProdRefStop.ToString() + ")";
                }
            }

            // mAdditionalWhereCriteria is appended unchanged. Its column names are therefore
            // evaluated against Orders here, but against ViewNewOrderSum in WherePartOfSQL.
            if (Operators.CompareString(mAdditionalWhereCriteria, null, false) != 0)
                if (mAdditionalWhereCriteria.Trim().Length > 0)
                    WherePartOfUpdate = WherePartOfUpdate + " AND " + mAdditionalWhereCriteria;
            if (Operators.CompareString(mOrderIDToExport, null, false) != 0)
                if (mOrderIDToExport.Trim().Length > 0)
                    WherePartOfUpdate = WherePartOfUpdate + " AND ID IN (SELECT OrderNo FROM ViewNewOrderSum WHERE OrderNo = " + mOrderIDToExport + ")";
            WherePartOfUpdate += ")";
            if (!(WherePartOfUpdate.Length > 9))
                WherePartOfUpdate = "";
            return WherePartOfUpdate;
        }

        /// <summary>
        /// Returns the trimmed text after "Text Convert =:" in the first comment near the top of
        /// the format file that contains it. It returns an empty string when no such comment is
        /// found. An empty path throws ExpException.
        /// </summary>
        private string XMLCodePage(string XMLFile)
        {
            ExpException ExpEx;
            XmlTextReader xmlReader = null;
            string XMLText;
            string CodePage = "";
            if (XMLFile.Length > 0)
            {
                xmlReader = new XmlTextReader(XMLFile);
                // With XmlResolver set to null, the reader does not resolve external references
                // while scanning.
                xmlReader.XmlResolver = null;
                while (xmlReader.Read() & xmlReader.LineNumber < 5)
                    if (xmlReader.NodeType == XmlNodeType.Comment)
                    {
                        XMLText = xmlReader.Value;
                        var pos = XMLText.IndexOf("Text Convert =:");
                        if (!(pos < 0))
                        {
                            CodePage = XMLText.Substring(pos + "Text Convert =:".Length).Trim();
                            break;
                        }
                    }
            }
            else
            {
                ExpEx = new ExpException("Invalid file name");
                throw ExpEx;
            }

            return CodePage;
        }

        /// <summary>
        /// Uses the same scan as XMLCodePage for the "WHERE:" marker and returns the trimmed text
        /// after it. For a comment " WHERE: Qty &gt; 0 ", the result is "Qty &gt; 0".
        /// </summary>
        private string XMLWhereClause(string XMLFile)
        {
            ExpException ExpEx;
            XmlTextReader xmlReader = null;
            string XMLText, WhereClause = "";
            if (XMLFile.Length > 0)
            {
                xmlReader = new XmlTextReader(XMLFile);
                xmlReader.XmlResolver = null;
                while (xmlReader.Read() & xmlReader.LineNumber < 5)
                    if (xmlReader.NodeType == XmlNodeType.Comment)
                    {
                        XMLText = xmlReader.Value;
                        var pos = XMLText.IndexOf("WHERE:");
                        if (!(pos < 0))
                        {
                            WhereClause = XMLText.Substring(pos + "WHERE:".Length).Trim();
                            break;
                        }
                    }
            }
            else
            {
                ExpEx = new ExpException("Invalid file name");
                throw ExpEx;
            }

            return WhereClause;
        }

        private string XMLOrderByClause(string XMLFile)
        {
            ExpException ExpEx;
            XmlTextReader xmlReader = null;
            string XMLText, OrderByClause = "";
            if (XMLFile.Length > 0)
            {
                xmlReader = new XmlTextReader(XMLFile);
                xmlReader.XmlResolver = null;
                while (xmlReader.Read() & xmlReader.LineNumber <= 5)
                    if (xmlReader.NodeType == XmlNodeType.Comment)
                    {
                        XMLText = xmlReader.Value;
                        var pos = XMLText.IndexOf("ORDER BY:");
                        if (!(pos < 0))
                        {
                            OrderByClause = XMLText.Substring(pos + "ORDER BY:".Length).Trim();
                            break;
                        }
                    }
            }
            else
            {
                ExpEx = new ExpException("Invalid file name");
                throw ExpEx;
            }

            return OrderByClause;
        }

        /// <summary>
        /// Uses the same scan for the description marker within the first four lines. The text
        /// after the marker is returned untrimmed, so spaces before the end of the comment are
        /// kept.
        /// </summary>
        private string XMLDescription(string XMLFile)
        {
            ExpException ExpEx;
            XmlTextReader xmlReader = null;
            string XMLText;
            string Description = "";
            if (XMLFile.Length > 0)
            {
                xmlReader = new XmlTextReader(XMLFile);
                xmlReader.XmlResolver = null;
                while (xmlReader.Read() & xmlReader.LineNumber < 5)
                    if (xmlReader.NodeType == XmlNodeType.Comment)
                    {
                        XMLText = xmlReader.Value;
                        var pos = XMLText.IndexOf("V2kExporter; Description: ");
                        if (!(pos < 0))
                        {
                            Description = XMLText.Substring(pos + "V2kExporter; Description: ".Length);
                            break;
                        }
                    }
            }
            else
            {
                ExpEx = new ExpException("Invalid file name");
                throw ExpEx;
            }

            return Description;
        }

        private string XMLTransportOff(string XMLFile)
        {
            ExpException ExpEx;
            XmlTextReader xmlReader = null;
            string XMLText;
            string TransportOff = "";
            if (XMLFile.Length > 0)
            {
                xmlReader = new XmlTextReader(XMLFile);
                xmlReader.XmlResolver = null;
                while (xmlReader.Read() & xmlReader.LineNumber < 7)
                    if (xmlReader.NodeType == XmlNodeType.Comment)
                    {
                        XMLText = xmlReader.Value;
                        var pos = XMLText.IndexOf("No Transport =:");
                        if (!(pos < 0))
                        {
                            TransportOff = XMLText.Substring(pos + "No Transport =:".Length).Trim();
                            break;
                        }
                    }
            }
            else
            {
                ExpEx = new ExpException("Invalid file name");
                throw ExpEx;
            }

            return TransportOff;
        }

        private partial class ExpField
        {
            private string mFldName;
            private string mPreSeparator;
            private string mPostSeparator;
            private string mAlias;
            private string mFormat;
            private int mLength;
            private eFieldType mType;
            private eNumFieldAlign mNumFieldAlign;
            private int mPosition;
            private int mGivenPos;
            private int mNestLevel;
            private byte mKeyField;
            private bool mGroupField;
            private string mCalculus;
            /// <summary>
            /// Starts every field as an empty, left-aligned string field of length 0 at nest level
            /// 0. It has no key or group flag, zero positions, and empty separators, format and
            /// calculus.
            /// </summary>
            public ExpField() : base()
            {
                mFldName = "";
                mAlias = "";
                mType = eFieldType.ftString;
                mNumFieldAlign = eNumFieldAlign.nfaLeft;
                mLength = 0;
                mFormat = "";
                mPreSeparator = "";
                mPostSeparator = "";
                mPosition = 0;
                mGivenPos = 0;
                mNestLevel = 0;
                mKeyField = 0;
                mGroupField = false;
                mCalculus = "";
            }
        }
    }
}
