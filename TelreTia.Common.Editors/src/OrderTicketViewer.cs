using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// A ticket made from a report template (*.mrt): the order (or CTC application) is handed to
    /// the report as data, the report is shown in a viewer tab and, as asked, printed on Printer,
    /// saved as PDF (in the folder held by Printer when PDFSaveOnly is set) or e-mailed. Without
    /// Registered the report is told so through its "Registered" variable. Where the report
    /// cannot be rendered the tab says why and nothing is printed or sent.
    /// </summary>
    public class OrderTicketViewer : Content
    {
        private StiViewerControl viewer;
        private Label lblStatus;
        private StiReport m_Report = null;
        private string m_PdfFile = null;
        private bool m_Shown = false;

        public OrderTicketViewer()
        {
            ShowHint = DockState.Document;
            viewer = new StiViewerControl { Dock = DockStyle.Fill };
            lblStatus = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.DarkRed };
            Controls.Add(viewer);
            Controls.Add(lblStatus);
            Copies = 1;
        }

        public Order Order { get; set; }
        public CTC_Applications CTCApplication { get; set; }
        public string TicketTemplatePath { get; set; }
        public string Printer { get; set; }
        public bool MustPrint { get; set; }
        public bool MustSendEmails { get; set; }
        public bool IsMediaReport { get; set; }
        public bool IsCTCReport { get; set; }
        public bool Registered { get; set; }
        public bool ShiftPressed { get; set; }
        public bool ExportPDF { get; set; }
        public bool PDFSaveOnly { get; set; }
        public int Copies { get; set; }

        /// <summary>Shown as a tab, the report is made at once (the callers close it right after Show).</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!m_Shown) ShowReport();
        }

        /// <summary>Loads the template, gives it the data, renders it and does what was asked.</summary>
        public void ShowReport()
        {
            m_Shown = true;
            m_PdfFile = null;
            string template = TicketTemplatePath;
            if (!string.IsNullOrEmpty(template) && !File.Exists(template) && File.Exists(Path.Combine(Application.StartupPath, template)))
                template = Path.Combine(Application.StartupPath, template);
            if (string.IsNullOrEmpty(template) || !File.Exists(template))
            {
                lblStatus.Text = "Ticket template not found: " + TicketTemplatePath;
                return;
            }

            try
            {
                m_Report = new StiReport();
                m_Report.Load(template);
                m_Report.RegData(BuildData());
                m_Report["Registered"] = Registered;
                m_Report["IsMediaReport"] = IsMediaReport;
                m_Report.Render(false);
                viewer.Report = m_Report;

                if (MustPrint && !ShiftPressed && !PDFSaveOnly)
                {
                    PrinterSettings settings = new PrinterSettings();
                    if (!string.IsNullOrEmpty(Printer)) settings.PrinterName = Printer;
                    settings.Copies = (short)Math.Max(1, Copies);
                    m_Report.Print(false, settings);
                }
                if (PDFSaveOnly || ExportPDF || MustSendEmails)
                {
                    string folder = PDFSaveOnly && !string.IsNullOrEmpty(Printer) && Directory.Exists(Printer) ? Printer : Path.GetTempPath();
                    string file = Path.Combine(folder, (Order != null ? Order.Department.RefNo + "_" + Order.DepRunningNo : "Ticket") + ".pdf");
                    m_Report.ExportDocument(StiExportFormat.Pdf, file);
                    if (File.Exists(file)) m_PdfFile = file;
                }
                if (MustSendEmails && Order != null && m_PdfFile != null)
                    EDLibrary.SendEmailsWithAttchamentFile(Order, m_PdfFile, string.Empty);
            }
            catch (NotSupportedException ex)
            {
                lblStatus.Text = ex.Message;
            }
        }

        /// <summary>
        /// E-mails the ticket made by ShowReport to the scheduled address. There is nothing to send
        /// when no PDF was made.
        /// </summary>
        public void SendAsEmail(ScheduledEmails scheduledEmail)
        {
            if (m_PdfFile == null)
                throw new InvalidOperationException("The ticket could not be made, so it is not sent: " + lblStatus.Text);
            EDLibrary.SendEmailsWithAttchamentFile(Order, m_PdfFile, scheduledEmail.SendToEmail);
        }

        /// <summary>The order and its lines (or the CTC application) as tables named after theirs.</summary>
        private DataSet BuildData()
        {
            DataSet data = new DataSet("Ticket");
            if (IsCTCReport && CTCApplication != null)
                AddRow(data, "CTC_Applications", CTCApplication);
            if (Order != null)
            {
                AddRow(data, "Orders", Order);
                foreach (OrderLine line in Order.Lines)
                    if (!line.IsDeleted) AddRow(data, "OrderLines", line);
            }
            return data;
        }

        private static void AddRow(DataSet data, string tableName, PersistentObject item)
        {
            DataTable table = data.Tables.Contains(tableName) ? data.Tables[tableName] : data.Tables.Add(tableName);
            foreach (Column column in item.Columns)
                if (!table.Columns.Contains(column.ColumnName)) table.Columns.Add(column.ColumnName, typeof(object));
            DataRow row = table.NewRow();
            foreach (Column column in item.Columns)
                row[column.ColumnName] = column.Value ?? DBNull.Value;
            table.Rows.Add(row);
        }
    }
}
