/*
 * Tests the errors the transaction exporter raises and the WHERE clause it builds. Formats load
 * from the Transaction formats folder under the output folder. SetFormat needs a base directory
 * that ends in a separator, so the WHERE test runs its work in a separate application domain. The
 * results come back as strings through that domain's data.
 */
using System;
using System.IO;
using TelreTia.Common.Exporter;
using Xunit;

namespace Tests.Exporter
{
    public class TransactionExporterTests
    {
        /// <summary>
        /// Built by joining strings with a backslash, unlike FormatFile, which uses Path.Combine.
        /// </summary>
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
            // Trims any trailing slashes and adds exactly one separator, so the new domain's base
            // always ends in one.
            string appBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            AppDomain domain = AppDomain.CreateDomain("Exporter", null, new AppDomainSetup { ApplicationBase = appBase });
            try
            {
                // DoCallBack runs the static delegate inside the new domain. The string array it
                // stores comes back by value through GetData. Unloading in finally also drops
                // everything the work loaded.
                domain.DoCallBack(work);
                return (string[])domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void Export_UnknownFormatOrNoConnection_ThrowsExpException()
        {
            TransactionExporter te = Loaded();
            string file = Path.GetTempFileName();
            try
            {
                // The unknown format is rejected first. The known Orders format then fails because
                // no connection string was set.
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
            // The clause is expected to bound S2_DateTime at midnight after this date, so the
            // whole end day is included. DptNo 3 adds DepartmentID = 3.
            te.Date2 = new DateTime(2026, 5, 2);
            te.DptNo = 3;
            string first = te.WherePartOfSQL();
            // Once ExportedID is set, the clause starts by selecting that ID and drops the Status
            // = 2 filter.
            te.ExportedID = 7;
            // Both clauses go back as one array, since the caller cannot see this domain's
            // statics.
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
    }
}
