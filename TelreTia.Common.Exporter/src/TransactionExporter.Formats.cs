using System;
using System.IO;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TelreTia.Common.Exporter
{
    public partial class TransactionExporter
    {
        /// <summary>
        /// Loads the format file XMLFile (a name without folder is looked for in FormatPath) and
        /// takes its description. The format is then known under the file name without extension.
        /// </summary>
        public void GetFormats(string FormatPath, string XMLFile)
        {
            if (XMLFile.Length > 0)
            {
                if (!File.Exists(XMLFile) && FormatPath.Length > 0)
                    XMLFile = Path.Combine(FormatPath, XMLFile);
                OpenFormat(XMLFile);
                sDescription = XMLDescription(XMLFile);
            }
            else
            {
                throw new ExpException("Invalid file name");
            }
        }

        /// <summary>
        /// Reads one format file into mFormats, replacing a format of the same name. The settings
        /// of the whole format are the header comments read by the XML... functions (in the first
        /// four lines: "V2kExporter; Description: ", "Text Convert =:", "WHERE:"; "ORDER BY:" up to
        /// line 5, "No Transport =:" up to line 6) and the attributes Grouped, IncludeCash and
        /// Exportable of the root element. Each Field element is one field, its attributes the
        /// arguments of AddFieldToFormat: Name, Alias, Type, Length, Format, PreSeparator,
        /// PostSeparator, Position, NestLevel, Align, KeyField, GroupField, Calc. Enum values are
        /// written by name or number.
        /// </summary>
        private void OpenFormat(string XMLFile)
        {
            string Name = JustFileName(XMLFile);
            var myCmp = new CompareFormatsByName();
            ExpFormat aFormat = new ExpFormat();
            aFormat.Name = Name;
            mFormats.Sort(myCmp);
            int I = mFormats.BinarySearch(aFormat, myCmp);
            if (I >= 0)
                mFormats.RemoveAt(I);

            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XMLFile);
            XmlElement root = doc.DocumentElement;

            string TrOff = XMLTransportOff(XMLFile);
            CreateFormat(Name, XMLDescription(XMLFile),
                         ParseEnum(root.GetAttribute("Grouped"), eGroupType.gtNoGroup),
                         ParseEnum(XMLCodePage(XMLFile), eCodePage.cpNone),
                         TrOff.Length > 0 && Conversions.ToBoolean(TrOff),
                         root.GetAttribute("IncludeCash").Length > 0 && Conversions.ToBoolean(root.GetAttribute("IncludeCash")),
                         root.GetAttribute("Exportable").Length > 0 && Conversions.ToBoolean(root.GetAttribute("Exportable")),
                         XMLWhereClause(XMLFile), XMLOrderByClause(XMLFile));

            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement fld = node as XmlElement;
                if (fld == null || fld.Name != "Field")
                    continue;
                AddFieldToFormat(Name, fld.GetAttribute("Name"), fld.GetAttribute("Alias"),
                                 ParseEnum(fld.GetAttribute("Type"), eFieldType.ftString),
                                 ParseInt(fld.GetAttribute("Length"), 0),
                                 fld.GetAttribute("Format"),
                                 fld.GetAttribute("PreSeparator"),
                                 fld.GetAttribute("PostSeparator"),
                                 ParseInt(fld.GetAttribute("Position"), -1),
                                 ParseInt(fld.GetAttribute("NestLevel"), 0),
                                 ParseEnum(fld.GetAttribute("Align"), eNumFieldAlign.nfaLeft),
                                 (byte)ParseInt(fld.GetAttribute("KeyField"), 0),
                                 fld.GetAttribute("GroupField").Length > 0 && Conversions.ToBoolean(fld.GetAttribute("GroupField")),
                                 fld.GetAttribute("Calc"));
            }
        }

        /// <summary>
        /// Exports the transactions selected by the properties in the format FormatName (loaded
        /// before with GetFormats) to FileName. When rows were written and no ExportedID was
        /// given, the exported orders get a new ExportedData ID.
        /// </summary>
        public void Export(string FormatName, string FileName)
        {
            var myCmp = new CompareFormatsByName();
            ExpFormat aFormat = new ExpFormat();
            aFormat.Name = FormatName;
            mFormats.Sort(myCmp);
            int I = mFormats.BinarySearch(aFormat, myCmp);
            if (I < 0)
            {
                throw new ExpException("Inexistent format");
            }

            aFormat = (ExpFormat)mFormats[I];
            mFormatName = aFormat.Name;
            mCP = aFormat.CP;
            mTransportOff = aFormat.TransportOff;
            mIncludeCash = aFormat.IncludeCash;
            mExportable = aFormat.Exportable;
            mWhereClause = aFormat.WhereClause;
            mOrderByClause = aFormat.OrderByClause;
            mGroupType = aFormat.Grouped;
            mRecordsAffected = 0;
            mReader = null;
            mConnection = null;

            var oSW = new StreamWriter(FileName, false, System.Text.Encoding.Default);
            try
            {
                switch (aFormat.Grouped)
                {
                    case eGroupType.gtGrpDet:
                        mRecordsAffected = ExportGrpDet(aFormat, oSW);
                        break;
                    case eGroupType.gtNCC:
                        mRecordsAffected = ExportNCC(aFormat, oSW);
                        break;
                    case eGroupType.gtKOLO:
                        mRecordsAffected = ExportKOLO(aFormat, oSW);
                        break;
                    case eGroupType.gtKOMMFAKT:
                        mRecordsAffected = ExportKOMMFAKT(aFormat, oSW);
                        break;
                    default:
                        mRecordsAffected = ExportStandard(aFormat, oSW);
                        break;
                }

                // The reader has to be closed before the update runs on its connection.
                if (mReader != null)
                {
                    NewLateBinding.LateCall(mReader, null, "Close", new object[] { }, null, null, null, true);
                    mReader = null;
                }

                // A repeated export (ExportedID > 0) leaves the orders under their export ID.
                if (mRecordsAffected > 0 && mExportedID == 0)
                {
                    UpdateExportID();
                    if (aFormat.Grouped == eGroupType.gtKOMMFAKT)
                        UpdateClientsKOMMFAKT();
                }
            }
            finally
            {
                oSW.Close();
                if (mReader != null)
                    NewLateBinding.LateCall(mReader, null, "Close", new object[] { }, null, null, null, true);
                if (mConnection != null)
                    NewLateBinding.LateCall(mConnection, null, "Close", new object[] { }, null, null, null, true);
                mReader = null;
                mConnection = null;
            }
        }

        private static T ParseEnum<T>(string Value, T DefaultValue) where T : struct
        {
            T ret;
            if (Value.Trim().Length > 0 && Enum.TryParse(Value.Trim(), true, out ret))
                return ret;
            return DefaultValue;
        }

        private static int ParseInt(string Value, int DefaultValue)
        {
            if (Value.Trim().Length > 0)
                return Conversions.ToInteger(Value.Trim());
            return DefaultValue;
        }
    }
}
