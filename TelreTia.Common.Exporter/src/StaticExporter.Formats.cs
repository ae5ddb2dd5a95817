using System;
using System.Collections;
using System.IO;
using System.Xml;
using Microsoft.VisualBasic.CompilerServices;

namespace TelreTia.Common.Exporter
{
    public partial class StaticExporter
    {
        /// <summary>
        /// Loads every format file (*.xml) of FormatPath, in place of the formats loaded before.
        /// Each format is known under its file name without extension.
        /// </summary>
        public void GetFormats(string FormatPath)
        {
            mFormats = new ArrayList();
            foreach (FileInfo file in new DirectoryInfo(FormatPath).GetFiles("*.xml"))
                OpenFormat(file.FullName);
        }

        /// <summary>
        /// Reads one format file: the header comments read by the XML... functions (in the first
        /// four lines: "V2kStaticDataExporter; Description: ", "Text Convert =:", "WHERE:"), the
        /// attribute Grouped of the root element and one Field element per field, its attributes
        /// the arguments of AddFieldToFormat: Table, Name, Alias, Type, Length, Format,
        /// PreSeparator, PostSeparator, Align, PreSepReplacement, PostSepReplacement, Position.
        /// </summary>
        void OpenFormat(string XMLFile)
        {
            string name = JustFileName(XMLFile);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XMLFile);
            XmlElement root = doc.DocumentElement;

            CreateFormat(name, XMLDescription(XMLFile),
                         root.GetAttribute("Grouped").Length > 0 && Conversions.ToBoolean(root.GetAttribute("Grouped")),
                         ParseEnum(XMLCodePage(XMLFile), eCodePage.cpNone), XMLWhereClause(XMLFile));

            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement f = node as XmlElement;
                if (f == null || f.Name != "Field")
                    continue;
                AddFieldToFormat(name, f.GetAttribute("Name"), f.GetAttribute("Alias"),
                                 ParseEnum(f.GetAttribute("Type"), eFieldType.ftString),
                                 f.GetAttribute("Length").Length > 0 ? Conversions.ToInteger(f.GetAttribute("Length")) : 0,
                                 f.GetAttribute("Format"), f.GetAttribute("PreSeparator"), f.GetAttribute("PostSeparator"),
                                 ParseEnum(f.GetAttribute("Align"), eNumFieldAlign.nfaLeft),
                                 f.GetAttribute("PreSepReplacement"), f.GetAttribute("PostSepReplacement"),
                                 f.GetAttribute("Table"),
                                 f.GetAttribute("Position").Length > 0 ? Conversions.ToInteger(f.GetAttribute("Position")) : 1);
            }
        }

        /// <summary>
        /// Writes the rows of the format's tables to FileName, one line per row, table after
        /// table in the order the fields name them. With CompanyID > 0 only that company's rows
        /// not backed up since their last edit are taken. The rows written are then stamped with
        /// LastBackup.
        /// </summary>
        public void Export(string FormatName, string FileName, int CompanyID)
        {
            CompareFormatsByName fCmp = new CompareFormatsByName();
            ExpFormat fmt = new ExpFormat();
            fmt.Name = FormatName;
            mFormats.Sort(fCmp);
            int idx = mFormats.BinarySearch(fmt, fCmp);
            if (idx < 0)
            {
                throw new ExpException("Inexistent format");
            }

            fmt = (ExpFormat)mFormats[idx];
            mCompanyID = CompanyID;
            mCP = fmt.CP;
            mRecordsAffected = 0;

            ArrayList tables = new ArrayList();
            foreach (ExpField f in fmt)
                if (!tables.Contains(f.TableName))
                    tables.Add(f.TableName);

            StreamWriter sw = new StreamWriter(FileName, false, System.Text.Encoding.Default);
            try
            {
                foreach (string table in tables)
                {
                    ExpFormat tFmt = new ExpFormat();
                    tFmt.Name = fmt.Name;
                    string sqlFields = "";
                    foreach (ExpField f in fmt)
                        if (f.TableName == table)
                        {
                            tFmt.Add(f);
                            if (f.FieldName.IndexOf("{") < 0)
                                sqlFields += (sqlFields.Length > 0 ? ", " : "") + CreateSQLField(f.FieldName, f.AliasName);
                        }

                    string where = WherePartOfSQL();
                    if (fmt.WhereClause.Length > 0)
                        where += (where.Length > 0 ? " AND (" : " WHERE (") + fmt.WhereClause + ")";
                    mCommandString = "SELECT " + sqlFields + " FROM " + table + where + OrderPartOfSQL(tFmt);

                    if (mDBType == eDBType.dbtMSAccess)
                    {
                        mConnection = new System.Data.OleDb.OleDbConnection(mConnectionString);
                        mCommand = new System.Data.OleDb.OleDbCommand(mCommandString, mConnection);
                    }
                    else
                    {
                        mConnection = new System.Data.SqlClient.SqlConnection(mConnectionString);
                        mCommand = new System.Data.SqlClient.SqlCommand(mCommandString, mConnection);
                    }

                    mConnection.Open();
                    try
                    {
                        int written = 0;
                        mReader = mCommand.ExecuteReader();
                        while (mReader.Read())
                        {
                            string line = "";
                            foreach (ExpField f in tFmt)
                            {
                                if (f.FieldName.IndexOf("{") == 0)
                                    line += InternalFieldToText(f, mRecordsAffected + 1);
                                else
                                    line += FieldToText(FieldValue(f), f);
                            }

                            sw.WriteLine(line);
                            mRecordsAffected++;
                            written++;
                        }

                        mReader.Close();
                        if (written > 0)
                        {
                            mCommand.CommandText = "UPDATE " + table + " SET LastBackup = " + (mDBType == eDBType.dbtMSAccess ? "NOW()" : "GETDATE()") +
                                                   " WHERE (LastBackup IS NULL OR LastBackup < RecordEdited)" + WherePartOfUpdate();
                            mCommand.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        mConnection.Close();
                        mConnection = null;
                    }
                }
            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// The value of field f in the current row: a field written "A?B" reads alias_1, or
        /// alias_2 when alias_1 is null or 0.
        /// </summary>
        object FieldValue(ExpField f)
        {
            if (f.AliasName.Length == 0)
                return mReader[f.FieldName];
            if (f.FieldName.IndexOf("?") > 0)
            {
                object v1 = mReader[f.AliasName + "_1"];
                if (v1 == DBNull.Value || Microsoft.VisualBasic.Conversion.Val(v1) == 0d)
                    return mReader[f.AliasName + "_2"];
                return v1;
            }
            return mReader[f.AliasName];
        }

        static T ParseEnum<T>(string Value, T DefaultValue) where T : struct
        {
            T ret;
            if (Value.Trim().Length > 0 && Enum.TryParse(Value.Trim(), true, out ret))
                return ret;
            return DefaultValue;
        }
    }
}
