/*
 * Runs the export actions of the data export form: exporting transactions for the chosen
 * department, writing product and client CSV files through SE, and listing and opening those CSV
 * files. Export picks its time range by application and, when zero records come back, marks the
 * department's newest ExportedData row as undone and clears the order columns that point at it.
 * The three GetNewUpdated handlers share one pattern: a timestamped file name under the Export
 * folder, formats reloaded from Export\Formats\Static, an SE export, then a refresh of the file
 * list through LoadHistoryDataExport. UpdateLanguage sets the captions of the tab, groups, labels
 * and buttons from Resources.
 */
using System;
using System.Windows.Forms;
using System.IO;

using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Exporter;

using TelreTia.Common.Localization;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
  public partial class DataExportUSA : System.Windows.Forms.Form
  {
    #region Private Methods

    /// <summary>
    /// IDs and userID are used only in the WeighingSystem branch; id is passed to both export
    /// calls.
    /// </summary>
    private void Export(int id, string IDs, int userID)
    {
      try
      {
        // The wait cursor is reset on the normal path and in the catch block, so any exit from the
        // try restores it.
        this.Cursor = Cursors.WaitCursor;
        int intRecordsAffected = 0;

        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
        {
          // This branch uses the stored m_StartDate and m_EndDate fields, not the date and time
          // pickers.
          intRecordsAffected = EDLibrary.CurrentRemoteOrder.ExportTransactionsWithIDs((Department)this.cmbDepartment.SelectedItem, m_StartDate, m_EndDate, id, IDs, userID);
        }
        else {         
          // Each bound joins the day from a date picker with the time of day from a time picker.
          // For example, a day D in dateFrom and 09:30:15 in timeFrom give D at 09:30:15; the
          // seconds are kept and anything below a second is dropped.
          intRecordsAffected = EDLibrary.CurrentRemoteOrder.ExportTransactions((Department)this.cmbDepartment.SelectedItem, new DateTime(this.dateFrom.Value.Year, this.dateFrom.Value.Month, this.dateFrom.Value.Day, this.timeFrom.Value.Hour, this.timeFrom.Value.Minute, this.timeFrom.Value.Second), new DateTime(this.dateTo.Value.Year, this.dateTo.Value.Month, this.dateTo.Value.Day, this.timeTo.Value.Hour, this.timeTo.Value.Minute, this.timeTo.Value.Second), id);
        }

        // A zero count is treated as a failed transfer. The row with the highest ID in
        // ExportedData for this department is taken to be that transfer.
        if (intRecordsAffected == 0)
        {
          // Both queries use the same filter and order, so lastID and transferFormat come from the
          // same newest row.
          string lastID = Engine.ExtecuteSQLReturnResult("SELECT TOP 1 ID FROM ExportedData WHERE ToId =" + ((Department)this.cmbDepartment.SelectedItem).ID.ToString() + " ORDER BY ID desc");
          string transferFormat = Engine.ExtecuteSQLReturnResult("SELECT TOP 1 ExportType FROM ExportedData WHERE ToId =" + ((Department)this.cmbDepartment.SelectedItem).ID.ToString() + " ORDER BY ID desc");
          
          // The row is kept and stamped with the database server's current time, not deleted.
          Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + lastID);

          // The format decides which Orders column links orders to the export. The listed formats
          // use LawExportedID. Any other value clears ExportedID and TempExportedID instead.
          switch (transferFormat)
          {
            case "LeadsOnline":
            case "LeadsOnline FTP":
            case "Texas DPS":
            case "Ohio DPS":
            case "FINDER Daily Upload":
            case "New Mexico Daily Upload":
            case "JSO Daily Upload":
            case "Alabama State Export":
            case "North Florida Pawn Network":
            case "DrataTra":
            case "Auto Data Direct":
            case "BWI":
              Engine.ExtecuteSQLReturnResult("UPDATE Orders SET LawExportedID = NULL WHERE LawExportedID = " + lastID);
              break;

            default:
              Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL, TempExportedID = NULL WHERE ExportedID = " + lastID);
              break;
          }

          MessageBox.Show("Error: 0 records affected, data transfer undone"
                        , "Data export"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Asterisk);
          LoadGrid();

          LoadHistoryInvoiceTransfer();
        }
        else if (!EDLibrary.SendExport)
          MessageBox.Show(intRecordsAffected.ToString() + " records affected."
                        , "Data export"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Asterisk);

        LoadHistoryInvoiceTransfer();

        this.Cursor = Cursors.Default;
      }
      catch (Exception exc)
      {
        this.Cursor = Cursors.Default;
        // Any failure ends here, including one in the undo queries. The steps that already ran
        // stay applied, and only the exception message is shown.
        MessageBox.Show(exc.Message);
      }
    }

    #endregion

    #region Event Handlers
    private void btnRegenerateInvoiceTransferFile_Click(object sender, System.EventArgs e)
    {
    }

    private void btnUndo_Click(object sender, System.EventArgs e)
    {
    }

    private void btnOpenInvoiceTransfer_Click(object sender, System.EventArgs e)
    {
    }

    private void btnShowInvoice_Click(object sender, System.EventArgs e)
    {
    }

    private void GetNewUpdatedProducts_Click(object sender, System.EventArgs e)
    {
      // The name is built from zero-padded parts including milliseconds, for example 5 March 2024
      // at 9:07:03.120 gives "05032024-090703120__Products.csv".
      string fileName = DateTime.Now.ToString("ddMMyyyy-HHmmssfff")
        + "__Products.csv";
      // The name is timestamped down to the millisecond, so repeated clicks get different files
      // unless two fall within the same millisecond.
      string pathFile = AppDomain.CurrentDomain.BaseDirectory + @"\Export\" + fileName;
      try
      {
        // Formats are reloaded from the static folder before each export. SE then exports the
        // "VARER" format into pathFile.
        SE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + @"\Export\Formats\Static");
        SE.Export("VARER", pathFile, 0);
        // RecordsAffected is read after Export. Zero shows "No new data" and leaves the history
        // list as it was.
        if (SE.RecordsAffected > 0)
        {
          // When SendExport is set, the count message is skipped, but the history list is still
          // refreshed.
          if(!EDLibrary.SendExport)
            MessageBox.Show(SE.RecordsAffected.ToString() + " records affected."
                        , "Data export"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Asterisk);
          LoadHistoryDataExport();
        }
        else MessageBox.Show("No new data."
                          , "Data export"
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Asterisk);
      }
      catch (Exception exc)
      {
        this.Cursor = Cursors.Default;
        MessageBox.Show(exc.Message);
      }

    }

    private void GetNewUpdatedClients_Click(object sender, System.EventArgs e)
    {
      try
      {
        string fileName = DateTime.Now.ToString("ddMMyyyy-HHmmssfff")
          + "__Clients.csv";
        string pathFile = AppDomain.CurrentDomain.BaseDirectory + @"\Export\" + fileName;
        SE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + @"\Export\Formats\Static");
        // Same flow as the products export, with the "KUNDER" format and a __Clients file name.
        SE.Export("KUNDER", pathFile, 0);
        if (SE.RecordsAffected > 0)
        {
          if(!EDLibrary.SendExport)
            MessageBox.Show(SE.RecordsAffected.ToString() + " records affected."
                          , "Data export"
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Asterisk);
          LoadHistoryDataExport();
        }
        else MessageBox.Show("No new data."
                          , "Data export"
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Asterisk);
      }
      catch (Exception exc)
      {
        this.Cursor = Cursors.Default;
        MessageBox.Show(exc.Message);
      }
    }

    private void GetNewUpdatedClientsAndProducts_Click(object sender, System.EventArgs e)
    {
      try
      {
        string fileName = DateTime.Now.ToString("ddMMyyyy-HHmmssfff")
          + "__ClientsAndProducts.csv";
        string pathFile = AppDomain.CurrentDomain.BaseDirectory + @"\Export\" + fileName;
        SE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + @"\Export\Formats\Static");
        // The "UNI" format writes clients and products into one combined file.
        SE.Export("UNI", pathFile, 0);
        if (SE.RecordsAffected > 0)
        {
          if(!EDLibrary.SendExport)
            MessageBox.Show(SE.RecordsAffected.ToString() + " records affected."
                        , "Data export"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Asterisk);
          LoadHistoryDataExport();
        }
        else MessageBox.Show("No new data."
                          , "Data export"
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Asterisk);
      }
      catch (Exception exc)
      {
        this.Cursor = Cursors.Default;
        MessageBox.Show(exc.Message);
      }
    }

    /// <summary>
    /// Fills lstHistoryDataExport with the CSV files in the Export folder. btnOpenDataExportLog
    /// opens the selected entry's ItemValue in notepad.
    /// </summary>
    private void LoadHistoryDataExport()
    {
      DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Export");
      if (dir.Exists)
      {
        DirectoryInfo d = new DirectoryInfo(dir.FullName);
        FileInfo[] Files = d.GetFiles("*.csv");
        // The list is cleared only when CSV files exist. A missing or empty Export folder leaves
        // the previous entries in place.
        if (Files.Length > 0)
        {
          lstHistoryDataExport.Items.Clear();
          // Each entry is built from the full path and the file name with ".csv" removed. For
          // example, "05032024-090703120__Products.csv" is shown as
          // "05032024-090703120__Products".
          for (int i = 0; i < Files.Length; i++)
            lstHistoryDataExport.Items.Add(new ListItemNew(Files[i].FullName, Files[i].Name.Replace(".csv", "")));
        }
      }
    }

    private void btnOpenDataExportLog_Click(object sender, System.EventArgs e)
    {
      try
      {
        // With nothing selected, the cast yields null and reading ItemValue throws a
        // NullReferenceException. The catch below then shows its message.
        System.Diagnostics.Process.Start("notepad", ((ListItemNew)lstHistoryDataExport.SelectedItem).ItemValue);
      }
      catch (Exception exc)
      {
        this.Cursor = Cursors.Default;
        MessageBox.Show(exc.Message);
      }
    }

    private void UpdateLanguage()
    {
      this.tabControl1.TabPages[0].Text = Resources.InvoiceTransfer;

      grpCompanyDepartment.Text = Resources.Company_and_department;
      this.lblCompany.Text = Resources.Company;
      this.lblDepartment.Text = Resources.Department;

      grpDateTime.Text = Resources.Date_and_time;
      this.lblFrom.Text = Resources.From;
      this.lblTo.Text = Resources.To;

      // Only the weighing system gets a month/day/year pattern. Other applications keep the date
      // format that the pickers already have.
      if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
      {
        dateFrom.CustomFormat = "MM/dd/yyyy";
        dateTo.CustomFormat = "MM/dd/yyyy";
      }

      btnUndo.Text = Resources.Undo;

      pnlExportFileFormat.Text = Resources.ExportFileFormat;
      this.lblFormat.Text = Resources.Format;

      this.btnRegenerateInvoiceTransferFile.Text = Resources.Regenerate;
      this.btnOpenInvoiceTransfer.Text = Resources.Open;
      this.btnShowInvoice.Text = Resources.Invoice;
      // Both open buttons use the same Resources.Open caption.
      this.btnOpenDataExportLog.Text = Resources.Open;
      this.GetNewUpdatedProducts.Text = Resources.GetNewUpdatedProducts;
      this.GetNewUpdatedClients.Text = Resources.GetNewUpdatedClients;
      this.GetNewUpdatedClientsAndProducts.Text = Resources.GetNewUpdatedClientsAndProducts;
    }
    #endregion
  }
}
