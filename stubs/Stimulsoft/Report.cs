// Stand-in for Stimulsoft Reports.Net (Stimulsoft.Report, .Components, .Dictionary, .Export, .Viewer): the
// report object model the callers use. Load reads a report template (.mrt, XML) for its variables, databases,
// SQL data sources and pages; Dictionary.Connect runs the SQL data sources against their connection string;
// RegData registers data. There is no layout engine here: Render makes a plain document of the report's name,
// the variables the program set and the rows of its data; the viewer shows it, Print sends it to the printer
// (nothing is printed where no printer is installed), PDF export writes it through iTextSharp.LGPLv2.Core and
// CSV export writes the first table of the data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Export;
using Pdf = iTextSharp.text;

namespace Stimulsoft.Report
{
    /// <summary>
    /// Mimics the Stimulsoft report model. Load parses a template into a new dictionary and page
    /// list, which drops any data registered through RegData before it. Render fills RenderedLines
    /// from the alias, the variables and the tables in RegisteredData, after Connect adds the SQL
    /// results to those tables. Print and PDF export render first when IsRendered is false, and CSV
    /// export reads only the first registered table.
    /// </summary>
    public enum StiExportFormat { None, Pdf, Csv }

    public enum StiGlobalGuiStyle { Office2007Blue, Office2007Silver, Office2007Black, Office2010Blue, Office2010Silver, Office2010Black, Office2013White, Office2013LightGray, Office2013DarkGray, Office2013Blue, Office2013Teal, Office2013Purple }

    /// <summary>Supplies the texts of a localised report (StiReport.GlobalizationManager).</summary>
    public interface IStiGlobalizationManager
    {
        string GetString(string propertyName);
        object GetObject(string propertyName);
    }

    public static class StiConfig
    {
        public static string LocalizationFile { get; private set; }

        /// <summary>
        /// This only checks that the file exists and records its path. Stimulsoft's
        /// LoadLocalization also loads the localized strings from the file.
        /// </summary>
        public static void LoadLocalization(string file)
        {
            if (!File.Exists(file))
                throw new FileNotFoundException("Localization file not found.", file);
            LocalizationFile = file;
        }
    }

    public static class StiOptions
    {
        public static class Windows
        {
            public static StiGlobalGuiStyle GlobalGuiStyle { get; set; }
        }
    }

    public class StiPagesCollection : IEnumerable<StiPage>
    {
        private readonly List<StiPage> m_Pages = new List<StiPage>();
        public int Count { get { return m_Pages.Count; } }
        public StiPage[] Items { get { return m_Pages.ToArray(); } }
        public StiPage this[int index] { get { return m_Pages[index]; } }
        public void Add(StiPage page) { m_Pages.Add(page); }
        public void Remove(StiPage page) { m_Pages.Remove(page); }
        public IEnumerator<StiPage> GetEnumerator() { return m_Pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class StiReport : IDisposable
    {
        private XDocument m_Document;

        public StiReport()
        {
            Dictionary = new StiDictionary();
            Pages = new StiPagesCollection();
        }

        public StiDictionary Dictionary { get; private set; }
        public StiDataSourcesCollection DataSources { get { return Dictionary.DataSources; } }
        public StiPagesCollection Pages { get; private set; }
        public string ReportAlias { get; set; }
        public string ReportName { get; set; }
        public string ReportFile { get; private set; }
        public IStiGlobalizationManager GlobalizationManager { get; set; }

        /// <summary>The value of a report variable; setting one the report lacks adds it.</summary>
        public object this[string name]
        {
            get
            {
                StiVariable variable = Dictionary.Variables[name];
                return variable == null ? null : variable.ValueObject;
            }
            set
            {
                StiVariable variable = Dictionary.Variables[name];
                if (variable == null)
                {
                    variable = new StiVariable(name, null);
                    Dictionary.Variables.Add(variable);
                }
                variable.ValueObject = value;
            }
        }
        public bool IsRendered { get; private set; }

        public void Load(string path)
        {
            m_Document = XDocument.Load(path);
            ReportFile = path;
            Read(m_Document);
            if (string.IsNullOrEmpty(ReportAlias))
                ReportAlias = Path.GetFileNameWithoutExtension(path);
        }

        public void LoadDocumentFromString(string document)
        {
            m_Document = XDocument.Parse(document);
            Read(m_Document);
        }

        /// <summary>
        /// This writes back the XML as it was loaded, or an empty serializer root when nothing was
        /// loaded. Variables, data sources and data changed since loading are not saved, unlike
        /// Stimulsoft, which serializes the current report.
        /// </summary>
        public void Save(string path)
        {
            if (m_Document == null)
                m_Document = new XDocument(new XElement("StiSerializer", new XAttribute("application", "StiReport")));
            m_Document.Save(path);
            ReportFile = path;
        }

        private void Read(XDocument doc)
        {
            Dictionary = new StiDictionary();
            Pages = new StiPagesCollection();
            IsRendered = false;
            XElement root = doc.Root;
            string alias = Child(root, "ReportAlias");
            if (!string.IsNullOrEmpty(alias))
                ReportAlias = alias;
            ReportName = Child(root, "ReportName");

            XElement dictionary = root.Element("Dictionary");
            if (dictionary != null)
            {
                foreach (XElement db in List(dictionary, "Databases"))
                    Dictionary.Databases.Add(new StiSqlDatabase(Child(db, "Name") ?? db.Name.LocalName, Child(db, "ConnectionString")));
                foreach (XElement ds in List(dictionary, "DataSources"))
                {
                    StiSqlSource source = new StiSqlSource(Child(ds, "NameInSource"), Child(ds, "Name") ?? ds.Name.LocalName, Child(ds, "Alias") ?? ds.Name.LocalName);
                    source.SqlCommand = Child(ds, "SqlCommand");
                    int timeout;
                    if (int.TryParse(Child(ds, "CommandTimeout"), out timeout))
                        source.CommandTimeout = timeout;
                    Dictionary.DataSources.Add(source);
                }
                foreach (XElement v in List(dictionary, "Variables"))
                    Dictionary.Variables.Add(StiVariable.FromSerialized(v));
            }

            XElement pages = root.Element("Pages");
            if (pages != null)
            {
                foreach (XElement p in pages.Elements())
                {
                    StiPage page = new StiPage { Name = p.Name.LocalName, Alias = Child(p, "Alias") ?? p.Name.LocalName };
                    foreach (XElement c in p.Descendants().Where(e => (string)e.Attribute("type") == "Text"))
                    {
                        StiText text = new StiText { Name = c.Name.LocalName };
                        text.Text.Value = Child(c, "Text") ?? string.Empty;
                        XElement format = c.Element("TextFormat");
                        if (format != null)
                            text.TextFormat.StringFormat = Child(format, "StringFormat") ?? string.Empty;
                        page.Components.Add(text);
                    }
                    Pages.Add(page);
                }
            }
        }

        private static IEnumerable<XElement> List(XElement parent, string name)
        {
            XElement list = parent.Element(name);
            return list == null ? Enumerable.Empty<XElement>() : list.Elements();
        }

        private static string Child(XElement e, string name)
        {
            XElement c = e == null ? null : e.Element(name);
            return c == null ? null : c.Value;
        }

        public List<StiComponent> GetComponents()
        {
            return Pages.SelectMany(p => p.Components).ToList();
        }

        public void RegData(DataSet dataSet)
        {
            Dictionary.RegisteredData = dataSet;
        }

        public void RegData(string name, DataTable table)
        {
            DataSet ds = Dictionary.RegisteredData ?? new DataSet();
            DataTable copy = table.Copy();
            copy.TableName = name;
            if (ds.Tables.Contains(name))
                ds.Tables.Remove(name);
            ds.Tables.Add(copy);
            Dictionary.RegisteredData = ds;
        }

        /// <summary>
        /// This has an empty body in the stub, so neither the culture nor GlobalizationManager is
        /// applied. Stimulsoft uses them here to localize the report's texts.
        /// </summary>
        public void LocalizeReport(string culture) { }

        /// <summary>
        /// This has an empty body. Stimulsoft compiles the report's generated code here, but the
        /// stub renders without compiling.
        /// </summary>
        public void Compile() { }

        /// <summary>The rendered document: one line each for the name, the variables and the data rows.</summary>
        public List<string> RenderedLines { get; } = new List<string>();

        public void Render() { Render(true); }

        /// <summary>Fetches the SQL data sources that have a database and lists the report's content.</summary>
        public void Render(bool showProgress)
        {
            // showProgress is ignored, so no progress window appears as it can in Stimulsoft. Any
            // registered SQL data source, together with any database that has a connection string,
            // triggers Connect, and each call runs the queries again.
            if (Dictionary.DataSources.OfType<StiSqlSource>().Any() && Dictionary.Databases.Items.OfType<StiSqlDatabase>().Any(d => !string.IsNullOrEmpty(d.ConnectionString)))
                Dictionary.Connect();
            RenderedLines.Clear();
            RenderedLines.Add(ReportAlias ?? ReportName ?? Path.GetFileNameWithoutExtension(ReportFile ?? "Report"));
            foreach (StiVariable variable in Dictionary.Variables)
                RenderedLines.Add(variable.Name + ": " + Convert.ToString(variable.ValueObject));
            if (Dictionary.RegisteredData != null)
                foreach (DataTable table in Dictionary.RegisteredData.Tables)
                {
                    RenderedLines.Add(string.Empty);
                    RenderedLines.Add(table.TableName + " (" + table.Rows.Count + ")");
                    foreach (DataRow row in table.Rows)
                        RenderedLines.Add(string.Join("; ", table.Columns.Cast<DataColumn>().Where(c => !(row[c] is DBNull) && !(row[c] is byte[]) && Convert.ToString(row[c]) != string.Empty)
                            .Select(c => c.ColumnName + "=" + Convert.ToString(row[c]))));
                }
            IsRendered = true;
        }

        /// <summary>Prints the rendered lines on the given printer; without an installed printer nothing is printed.</summary>
        public void Print(bool showPrintDialog, PrinterSettings printerSettings)
        {
            // showPrintDialog is ignored and no dialog is ever shown, unlike Stimulsoft. When
            // printerSettings is null or not valid, the method returns without printing and
            // without an error.
            if (!IsRendered)
                Render(false);
            if (printerSettings == null || !printerSettings.IsValid)
                return;
            using (PrintDocument document = new PrintDocument { PrinterSettings = printerSettings, DocumentName = RenderedLines[0] })
            using (System.Drawing.Font font = new System.Drawing.Font("Courier New", 9))
            {
                int next = 0;
                document.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    for (; next < RenderedLines.Count && y + font.Height <= e.MarginBounds.Bottom; next++, y += font.Height)
                        e.Graphics.DrawString(RenderedLines[next], font, System.Drawing.Brushes.Black, e.MarginBounds.Left, y);
                    e.HasMorePages = next < RenderedLines.Count;
                };
                document.Print();
            }
        }

        public void ExportDocument(StiExportFormat format, string file)
        {
            ExportDocument(format, file, null);
        }

        /// <summary>PDF export writes the rendered lines; CSV export writes the first table of the registered data.</summary>
        public void ExportDocument(StiExportFormat format, string file, StiExportSettings settings)
        {
            // settings affects only the CSV encoding, so PDF export settings are ignored. Any
            // format other than Pdf or Csv writes nothing and raises no error.
            if (format == StiExportFormat.Pdf)
            {
                if (!IsRendered)
                    Render(false);
                using (FileStream stream = new FileStream(file, FileMode.Create))
                {
                    Pdf.Document document = new Pdf.Document(Pdf.PageSize.A4);
                    iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
                    document.Open();
                    document.Add(new Pdf.Paragraph(RenderedLines[0], Pdf.FontFactory.GetFont(Pdf.FontFactory.HELVETICA_BOLD, 14)));
                    foreach (string line in RenderedLines.Skip(1))
                        document.Add(new Pdf.Paragraph(line.Length == 0 ? " " : line, Pdf.FontFactory.GetFont(Pdf.FontFactory.HELVETICA, 9)));
                    document.Close();
                }
                return;
            }
            if (format != StiExportFormat.Csv)
                return;
            DataSet ds = Dictionary.RegisteredData;
            if (ds == null || ds.Tables.Count == 0)
                return;
            Encoding encoding = (settings as StiCsvExportSettings)?.Encoding ?? Encoding.UTF8;
            DataTable table = ds.Tables[0];
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join(";", table.Columns.Cast<DataColumn>().Select(c => Csv(c.ColumnName))));
            foreach (DataRow row in table.Rows)
                sb.AppendLine(string.Join(";", row.ItemArray.Select(v => Csv(Convert.ToString(v)))));
            File.WriteAllText(file, sb.ToString(), encoding);
        }

        private static string Csv(string value)
        {
            if (value.IndexOfAny(new[] { ';', '"', '\n', '\r' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        public void Dispose() { }
    }
}

namespace Stimulsoft.Report.Components
{
    public class StiExpression
    {
        public virtual string Value { get; set; }
    }

    public class StiFormatService
    {
        public string StringFormat { get; set; } = string.Empty;
    }

    public class StiComponent
    {
        public string Name { get; set; }
    }

    public class StiText : StiComponent
    {
        public StiExpression Text { get; set; } = new StiExpression();
        public StiFormatService TextFormat { get; set; } = new StiFormatService();
    }

    public class StiPage : StiComponent
    {
        public string Alias { get; set; }
        public List<StiComponent> Components { get; } = new List<StiComponent>();
    }
}

namespace Stimulsoft.Report.Dictionary
{
    public class StiDatabase
    {
        public string Name { get; set; }
    }

    public class StiSqlDatabase : StiDatabase
    {
        public StiSqlDatabase() { }
        public StiSqlDatabase(string name, string connectionString) { Name = name; ConnectionString = connectionString; }
        public string ConnectionString { get; set; }
    }

    public class StiDataSource
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public StiDictionary Dictionary { get; internal set; }
    }

    public class StiSqlSource : StiDataSource
    {
        public StiSqlSource() { }

        public StiSqlSource(string nameInSource, string name, string alias)
        {
            NameInSource = nameInSource;
            Name = name;
            Alias = alias;
        }

        public string NameInSource { get; set; }
        public string SqlCommand { get; set; } = string.Empty;
        public int CommandTimeout { get; set; } = 30;
        public DataTable Data { get; internal set; }

        /// <summary>The columns follow the result of the query once the dictionary is connected.</summary>
        public void SynchronizeColumns() { }
    }

    public class StiDatabaseCollection
    {
        private readonly List<StiDatabase> m_Items = new List<StiDatabase>();
        public StiDatabase[] Items { get { return m_Items.ToArray(); } }
        public int Count { get { return m_Items.Count; } }
        public void Add(StiDatabase database) { m_Items.Add(database); }
        public void Clear() { m_Items.Clear(); }
    }

    public class StiDataSourcesCollection : IEnumerable<StiDataSource>
    {
        private readonly List<StiDataSource> m_Items = new List<StiDataSource>();
        private readonly StiDictionary m_Dictionary;
        internal StiDataSourcesCollection(StiDictionary dictionary) { m_Dictionary = dictionary; }
        public StiDataSource[] Items { get { return m_Items.ToArray(); } }
        public int Count { get { return m_Items.Count; } }
        public StiDataSource this[int index] { get { return m_Items[index]; } }
        public StiDataSource this[string name] { get { return m_Items.FirstOrDefault(s => s.Name == name); } }
        public void Add(StiDataSource source) { source.Dictionary = m_Dictionary; m_Items.Add(source); }
        public void Clear() { m_Items.Clear(); }
        public IEnumerator<StiDataSource> GetEnumerator() { return m_Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class StiVariable : StiExpression
    {
        public StiVariable() { }
        public StiVariable(string name, string value) { Name = name; Alias = name; Value = value; }

        public string Name { get; set; }
        public string Alias { get; set; }
        public object ValueObject { get; set; }

        public override string Value
        {
            get { return base.Value; }
            set { base.Value = value; ValueObject = value; }
        }

        /// <summary>A template keeps a variable as "category,name,alias,description,type,value,...".</summary>
        internal static StiVariable FromSerialized(XElement e)
        {
            string[] parts = e.Value.Split(',');
            if (parts.Length >= 6)
                return new StiVariable(parts[1], parts[5]) { Alias = parts[2] };
            return new StiVariable(e.Name.LocalName, e.Value);
        }
    }

    public class StiVariablesCollection : IEnumerable<StiVariable>
    {
        private readonly List<StiVariable> m_Items = new List<StiVariable>();
        public StiVariable this[string name] { get { return m_Items.FirstOrDefault(v => v.Name == name); } }
        public int Count { get { return m_Items.Count; } }
        public bool Contains(string name) { return m_Items.Any(v => v.Name == name); }
        public void Add(StiVariable variable) { m_Items.Add(variable); }
        public List<StiVariable> ToList() { return new List<StiVariable>(m_Items); }
        public IEnumerator<StiVariable> GetEnumerator() { return m_Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class StiDictionary
    {
        public StiDictionary()
        {
            DataSources = new StiDataSourcesCollection(this);
            Databases = new StiDatabaseCollection();
            Variables = new StiVariablesCollection();
        }

        public StiDataSourcesCollection DataSources { get; private set; }
        public StiDatabaseCollection Databases { get; private set; }
        public StiVariablesCollection Variables { get; private set; }
        internal DataSet RegisteredData { get; set; }

        /// <summary>Runs each SQL data source against its database and keeps the results.</summary>
        public void Connect()
        {
            DataSet ds = RegisteredData ?? new DataSet();
            foreach (StiSqlSource source in DataSources.OfType<StiSqlSource>())
            {
                StiSqlDatabase db = Databases.Items.OfType<StiSqlDatabase>().FirstOrDefault(d => d.Name == source.NameInSource)
                    ?? Databases.Items.OfType<StiSqlDatabase>().FirstOrDefault();
                if (db == null || string.IsNullOrEmpty(db.ConnectionString) || string.IsNullOrEmpty(source.SqlCommand))
                    continue;
                DataTable table = new DataTable(source.Name);
                using (SqlConnection connection = new SqlConnection(db.ConnectionString))
                using (SqlCommand command = new SqlCommand(source.SqlCommand, connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    command.CommandTimeout = source.CommandTimeout;
                    adapter.Fill(table);
                }
                source.Data = table;
                if (ds.Tables.Contains(source.Name))
                    ds.Tables.Remove(source.Name);
                ds.Tables.Add(table);
            }
            RegisteredData = ds;
        }

        public DataSet GetDataSet(string name)
        {
            DataSet result = new DataSet(name);
            if (RegisteredData != null)
                foreach (DataTable t in RegisteredData.Tables)
                    result.Tables.Add(t.Copy());
            return result;
        }
    }
}

namespace Stimulsoft.Report.Export
{
    public class StiExportSettings { }

    public class StiPdfExportSettings : StiExportSettings { }

    public class StiCsvExportSettings : StiExportSettings
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }
}
