using System;
using System.IO;
using System.Reflection;
using TelreTia.Common.Exporter;
using Xunit;
using FT = TelreTia.Common.Exporter.TransactionExporter.eFieldType;
using FA = TelreTia.Common.Exporter.TransactionExporter.eNumFieldAlign;

namespace Tests.Exporter
{
    public class TransactionExporterTests
    {
        static readonly string FormatDir = AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Transaction";
        static readonly string FormatFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Export", "Formats", "Transaction", "Orders.xml");

        // Loads the shipped plain format the way the export dialog does (GetFormats, then SetFormat).
        // SetFormat looks in BaseDirectory + "Export\\Formats\\Transaction", which needs the trailing
        // separator a program's base directory has; the test host's has none, so this runs in an
        // application domain whose base is the same folder written with it.
        static TransactionExporter Loaded()
        {
            var te = new TransactionExporter();
            te.GetFormats(FormatDir, FormatFile);
            return te;
        }

        static string[] InProgramDomain(CrossAppDomainDelegate work)
        {
            string appBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            AppDomain domain = AppDomain.CreateDomain("Exporter", null, new AppDomainSetup { ApplicationBase = appBase });
            try
            {
                domain.DoCallBack(work);
                return (string[])domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        static void SetFormatAndRead()
        {
            TransactionExporter te = Loaded();
            te.SetFormat("Orders");
            AppDomain.CurrentDomain.SetData("result", new[] { te.Description, te.WherePartOfSQL() });
        }

        // Job 35: the format shipped next to the exe loads by name; its header gives the description
        // the dialog checks for [INVOICENUMBER], and its settings the selection of orders.
        [Fact]
        public void ShippedFormat_LoadsWithItsDescriptionAndSelectsUnexportedCreditOrders()
        {
            string[] result = InProgramDomain(SetFormatAndRead);

            Assert.Equal("Orders, one line per order line", result[0]);
            Assert.StartsWith(" WHERE (ExportedID IS NULL AND Status = 2 AND Payment = 0", result[1]);
        }

        [Fact]
        public void Export_UnknownFormatOrNoConnection_ThrowsExpException()
        {
            TransactionExporter te = Loaded();
            string file = Path.GetTempFileName();
            try
            {
                Assert.Equal("Inexistent format", Assert.Throws<ExpException>(() => te.Export("NoSuchFormat", file)).Message);
                Assert.Equal("Invalid connection string", Assert.Throws<ExpException>(() => te.Export("Orders", file)).Message);
            }
            finally
            {
                File.Delete(file);
            }
        }

        static void WhereForDayAndExportID()
        {
            TransactionExporter te = Loaded();
            te.SetFormat("Orders");
            te.Date2 = new DateTime(2026, 5, 2);
            te.DptNo = 3;
            string first = te.WherePartOfSQL();
            te.ExportedID = 7;
            AppDomain.CurrentDomain.SetData("result", new[] { first, te.WherePartOfSQL() });
        }

        [Fact]
        public void WherePart_EndDateAtMidnightTakesTheWholeDay_RepeatedExportSelectsByExportID()
        {
            string[] where = InProgramDomain(WhereForDayAndExportID);

            Assert.Contains("S2_DateTime <= CONVERT(DATETIME,'2026-5-3 0:0:0',102)", where[0]);
            Assert.Contains("DepartmentID = 3", where[0]);
            Assert.StartsWith(" WHERE (ExportedID = 7", where[1]);
            Assert.DoesNotContain("Status = 2", where[1]);
        }

        [Fact]
        public void FieldToText_NumbersFollowTheFormatsDecimalMarkAndWidth()
        {
            Assert.Equal("3,50", Text(3.5, Field(FT.ftNumeric, "0,00")));
            Assert.Equal("-05.00", Text(-5, Field(FT.ftNumeric, "000.00")));
            Assert.Equal("0.00", Text(DBNull.Value, Field(FT.ftNumeric, "0.00")));
            Assert.Equal("000042;", Text(42, Field(FT.ftNumeric, "0", 6, FA.nfaLeadingZero, ";")));
            Assert.Equal("    42", Text(42, Field(FT.ftNumeric, "0", 6, FA.nfaRight)));
        }

        [Fact]
        public void FieldToText_TextDatesAndLogicals()
        {
            Assert.Equal("Weigh", Text("Weighbridge", Field(FT.ftString, "", 5)));
            Assert.Equal("ab   ", Text("ab", Field(FT.ftString, "", 5, FA.nfaLeadingZero)));
            Assert.Equal("02.05.2026 14:05", Text(new DateTime(2026, 5, 2, 14, 5, 9), Field(FT.ftDate, "dd.MM.yyyy HH:mm")));
            Assert.Equal("", Text(DBNull.Value, Field(FT.ftDate, "dd.MM.yyyy")));
            Assert.Equal("J", Text(true, Field(FT.ftLogical, "J/N")));
            Assert.Equal("N", Text(false, Field(FT.ftLogical, "J/N")));
            Assert.Equal("0", Text(false, Field(FT.ftLogical, "")));
        }

        // FieldToText and ExpField are private to TransactionExporter; they are reached by reflection.
        static readonly Type ExpField = typeof(TransactionExporter).GetNestedType("ExpField", BindingFlags.NonPublic);

        static object Field(FT type, string format, int length = 0, FA align = FA.nfaLeft, string post = "")
        {
            object f = Activator.CreateInstance(ExpField, true);
            Set(f, "FieldName", "F");
            Set(f, "Type", type);
            Set(f, "Format", format);
            Set(f, "Length", length);
            Set(f, "NumFieldAlign", align);
            Set(f, "PostSeparator", post);
            return f;
        }

        static void Set(object o, string name, object value) => ExpField.GetProperty(name).SetValue(o, value);

        static string Text(object value, object field) =>
            (string)typeof(TransactionExporter).GetMethod("FieldToText", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new TransactionExporter(), new[] { value, field });
    }
}
