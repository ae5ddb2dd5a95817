/*
 * Exports orders and grid rows from the selector list, and maps keyboard shortcuts and focus moves
 * onto the control. The static path writes the selected order through a TransactionExporter driven
 * by a format file named in EDLibrary. The dynamic and Axapta paths pass orders to
 * EDLibrary.CurrentRemoteOrder.EndWeighing. The Excel path writes the grid to a CSV file. The
 * static and dynamic paths then call RefreshFindObjects, which reruns FindObjects only when a
 * collection exists and LoadOnShow is set or the type is an order view.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using System.IO;
using TelreTia.Common.Payments;
using TelreTia.Common.Exporter;


namespace TelreTia.Common.Editors
{
    public partial class SelectorControl : UserControl, IUICustomize
    {
        /// <summary>
        /// Acts only when the view is OrdersView and an object is selected; otherwise the try body
        /// does nothing. Errors, including a missing format file, are shown in a message box
        /// instead of being propagated. The finally block raises ShowMessage with the Exported
        /// resource and resets the cursor on every exit, the early returns included.
        /// </summary>
        private void RunStaticExporter()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (ObjectType == Editors.OrdersView && SelectedObject != null)
                {
                    // Keeps only the format file's name and strips an .XML or .xml extension, so a
                    // format path ending in Daily.xml yields "Daily".
                    string sExportFormat = new System.IO.FileInfo(EDLibrary.StaticExportFormat).Name.Replace(".XML", string.Empty).Replace(".xml", string.Empty);
                    // With no configured target, the file is Export\Orders.txt under the
                    // application base directory.
                    string sExportFileName = string.IsNullOrEmpty(EDLibrary.StaticExportFile) ? AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Orders.txt" : EDLibrary.StaticExportFile;
                    Order selOrder = SelectedObject as Order;

                    // A run of # characters is a placeholder for the order's DepRunningNo,
                    // zero-padded to the run's width. For "Ord###.txt" and DepRunningNo 7, start
                    // is 3 and stop is 5, so the width is 3 and the name becomes "Ord007.txt". A
                    // number longer than the width is written in full, so 1234 replaces "###" with
                    // "1234".
                    if (sExportFileName.Contains("#"))
                    {
                        int start = sExportFileName.IndexOf("#");
                        int stop = sExportFileName.LastIndexOf("#");
                        sExportFileName = sExportFileName.Replace(new string('#', (stop - start + 1)), selOrder.DepRunningNo.ToString(new string('0', (stop - start + 1))));
                    }

                    // This check runs before either prompt, so a missing format aborts with
                    // UndefinedExportFormat before the user is asked anything.
                    if (string.IsNullOrEmpty(EDLibrary.StaticExportFormat) || !new FileInfo(EDLibrary.StaticExportFormat).Exists)
                        throw new Exception(TelreTia.Common.Editors.Properties.Resources.UndefinedExportFormat);

                    // Button2 makes No the default answer, here and in the overwrite prompt.
                    if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.DoYouWantExportWeighing, TelreTia.Common.Editors.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;

                    // The overwrite question is asked only when the target file already exists.
                    if (new FileInfo(sExportFileName).Exists)
                        if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.FileAlreadyExistsWantOverwrite, TelreTia.Common.Editors.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            return;

                    // The export is narrowed to the selected order's department and ID. The
                    // product and client reference bounds and ExportedID are set to zero, and
                    // Date2 is set to the current time.
                    TransactionExporter ste = new TransactionExporter();
                    ste.ConnectionString = DBAccess.ConnectionString;
                    // Formats are loaded from Export\Formats\Transaction under the base directory,
                    // together with the configured format file.
                    ste.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Transaction", EDLibrary.StaticExportFormat);
                    ste.DptNo = selOrder.Department.ID;
                    ste.Date2 = DateTime.Now;
                    ste.ProdRefStart = 0;
                    ste.ProdRefStop = 0;
                    ste.ClientRefStart = 0;
                    ste.ClientRefStop = 0;
                    ste.ExportedID = 0;
                    ste.UseNotDFDSet = false;
                    ste.OrderIDToExport = selOrder.ID.ToString();
                    ste.Export(sExportFormat, sExportFileName);
                    // An exception from Export skips both the grid reload and the caption update.
                    this.RefreshFindObjects();
                    this.UpdateCaption();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (ShowMessage != null)
                    ShowMessage(this, new MessageEventArgs(TelreTia.Common.Editors.Properties.Resources.Exported));
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sends every order of the current department whose external order is in the Processed
        /// state to EndWeighing, and stops at the first order it rejects. It returns at once when
        /// no remote order handler is set. The export button stays disabled after a completed run
        /// and is re-enabled only when an exception reaches the outer catch.
        /// </summary>
        private void RunDynamicExporter()
        {
            try
            {
                if (EDLibrary.CurrentRemoteOrder == null)
                    return;
                this.tsbExport.Enabled = false;
                EDLibrary.MainDockManager.FindForm().Cursor = Cursors.WaitCursor;
                // Object caching is switched off before the read and is not switched back on here.
                DBAccess.UseCachedObjects = false;
                GenericCollection c = new GenericCollection("Orders");
                // Selects the current department's orders whose ExternalOrderID refers to a
                // non-deleted ExternalOrders row whose Processed column equals the integer value
                // of ProcessStates.Processed.
                c.Criteria = "DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() +
                              " AND (ExternalOrderID IN (SELECT ID FROM ExternalOrders WHERE RecordDeleted = 0 AND Processed = " + ((int)ProcessStates.Processed).ToString() + "))";
                c.ReadCollection();
                int counter = 1;
                foreach (Order order in c)
                {
                    counter++;
                    // For an order linked to a stored external order, a successful EndWeighing
                    // marks that external order Exported and writes it. A failure sets it back to
                    // Processed without writing and ends the loop, so later orders are not
                    // attempted.
                    if (!order.ExternalOrder.IsNew)
                    {
                        if (EDLibrary.CurrentRemoteOrder.EndWeighing(order))
                        {
                            order.ExternalOrder.Processed = ProcessStates.Exported;
                            order.ExternalOrder.Write();
                        }
                        else
                        {
                            order.ExternalOrder.Processed = ProcessStates.Processed;
                            break;
                        }
                    }
                    else
                    {
                        // Otherwise, inside a transaction, a successful EndWeighing links the
                        // order to a shared external order whose GroupOrderNo and OrderNo are
                        // "N/A". The first non-deleted match is reused; if none exists, one is
                        // created already marked Exported. When EndWeighing returns false, an
                        // empty transaction is committed and the loop continues.
                        try
                        {
                            DBAccess.BeginTransaction();
                            if (EDLibrary.CurrentRemoteOrder.EndWeighing(order))
                            {
                                ExternalOrder extOrder = new ExternalOrder();
                                GenericCollection extOrderColl = new GenericCollection("ExternalOrders");
                                extOrderColl.Criteria = "RecordDeleted = 0 AND GroupOrderNo = 'N/A' AND OrderNo = 'N/A'";
                                extOrderColl.ReadCollection();
                                if (extOrderColl.Count > 0)
                                    extOrder = extOrderColl[0] as ExternalOrder;
                                else
                                {
                                    extOrder.GroupOrderNo = extOrder.OrderNo = "N/A";
                                    extOrder.Processed = ProcessStates.Exported;
                                    extOrder.Write();
                                }
                                order.ExternalOrder = extOrder;
                                order.Write();
                            }
                            DBAccess.CommitTransaction();
                        }
                        catch (Exception err)
                        {
                            // Rolling back and rethrowing hands control to the outer catch, which
                            // re-enables the button; orders written before this one keep their
                            // changes.
                            DBAccess.RollbackTransaction();
                            throw err;
                        }
                    }
                }
                this.RefreshFindObjects();
            }
            catch (Exception err)
            {
                this.tsbExport.Enabled = true;
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Resets the cursor on both the main dock form and this control.
                EDLibrary.MainDockManager.FindForm().Cursor = Cursors.Default;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sends only the order in the row of the first selected cell to EndWeighing, with
        /// ExportOnlySelected set during the call. The finally block clears the flag again even
        /// when the lookup or EndWeighing throws.
        /// </summary>
        private void RunAxaptaExport()
        {
            try
            {
                if (dgList.SelectedCells.Count > 0)
                {
                    // Collection keys are "k" followed by the row's ID cell value; a null ID gives
                    // the key "k".
                    Order order = (Order)m_Collection["k" + dgList.Rows[dgList.SelectedCells[0].RowIndex].Cells["ID"].Value?.ToString()];
                    EDLibrary.CurrentRemoteOrder.ExportOnlySelected = true;
                    EDLibrary.CurrentRemoteOrder.EndWeighing(order);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (EDLibrary.CurrentRemoteOrder != null)
                    EDLibrary.CurrentRemoteOrder.ExportOnlySelected = false;
            }
        }

        /// <summary>
        /// Writes the grid to a CSV file in a folder the user picks, named from ObjectType and
        /// today's date. For Clients, a fixed header is followed by seven fields read from each
        /// Client object. Any other type gets every visible column except GraphicInfo and
        /// ItemColor, taken straight from the cells. Each row reopens the file in append mode, so
        /// an existing file with the same name is extended rather than replaced.
        /// </summary>
        private void RunExcelExporter()
        {
            string filename = "";
            try
            {
                Cursor = Cursors.WaitCursor;

                if (SelectedObject == null)
                    return;

                if (dgList.RowCount > 0)
                {
                    FolderBrowserDialog fbd = new FolderBrowserDialog();
                    fbd.ShowNewFolderButton = true;
                    fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                    DialogResult result = fbd.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        filename = fbd.SelectedPath;

                        string str = "";
                        // Slashes in the short date become dashes so the date can be part of a
                        // file name; other separators are left unchanged.
                        string dateStr = DateTime.Now.Date.ToShortDateString().Replace("/", "-");

                        filename = filename + "\\" + ObjectType.ToString() + " " + dateStr + ".csv";

                        if (ObjectType == Editors.Clients)
                        {
                            //Export header for clients
                            str += "RefNo,Name,Address1,Address2,City,State,ZIP Code,Telephone\r\n";
                        }
                        else
                        {
                            foreach (DataGridViewColumn dgc in dgList.Columns)
                            {
                                if (dgc.Visible && dgc.Name != "GraphicInfo" && dgc.Name != "ItemColor")
                                    str = str + dgc.HeaderText + ",";
                            }
                        }

                        // Trims the generated header's trailing comma and ends it with a line
                        // break. The header is not written alone: it stays in str and goes out
                        // with the first row. The fixed client header has no trailing comma, so
                        // this step leaves it unchanged.
                        if (str.EndsWith(","))
                            str = str.Substring(0, str.Length - 1) + "\r\n";
                            
                        for (int i = 0; i < dgList.RowCount; i++)
                        {
                            DataGridViewRow dgr = dgList.Rows[i];
                            if (ObjectType == Editors.Clients)
                            {
                                // Each client text field is wrapped in double quotes when it
                                // contains a comma; RefNo is written unquoted. The City column is
                                // filled from PostOffice and the ZIP Code column from
                                // PostCode.Code.
                                Client client = (Client)m_Collection["k" + dgr.Cells["ID"].Value?.ToString()];

                                str = str + client.RefNo.ToString() + ",";

                                if (client.Name.Contains(","))
                                    str = str + "\"" + client.Name + "\",";
                                else
                                    str = str + client.Name + ",";

                                if (client.Address1.Contains(","))
                                    str = str + "\"" + client.Address1 + "\",";
                                else
                                    str = str + client.Address1 + ",";

                                if (client.Address2.Contains(","))
                                    str = str + "\"" + client.Address2 + "\",";
                                else
                                    str = str + client.Address2 + ",";

                                if (client.PostOffice.Contains(","))
                                    str = str + "\"" + client.PostOffice + "\",";
                                else
                                    str = str + client.PostOffice + ",";

                                if (client.State.Contains(","))
                                    str = str + "\"" + client.State + "\",";
                                else
                                    str = str + client.State + ",";

                                if (client.PostCode.Code.Contains(","))
                                    str = str + "\"" + client.PostCode.Code + "\",";
                                else
                                    str = str + client.PostCode.Code + ",";

                                if (client.Tel1.Contains(","))
                                    str = str + "\"" + client.Tel1 + "\",";
                                else
                                    str = str + client.Tel1 + ",";
                            }
                            else
                            {
                                foreach (DataGridViewCell dgc in dgr.Cells)
                                {
                                    // Only cells of the columns written in the header are written.
                                    if (dgc.Visible && dgc.OwningColumn.Name != "GraphicInfo" && dgc.OwningColumn.Name != "ItemColor")
                                    {
                                        str = str + dgc.Value?.ToString() + ",";
                                    }
                                }
                            }

                            // Drops the row's trailing comma; WriteLine supplies the line
                            // terminator.
                            if (str.EndsWith(","))
                                str = str.Substring(0, str.Length - 1);

                            // Clearing str after each write makes the next row start from an empty
                            // line.
                            using (StreamWriter outputFile = new StreamWriter(filename, true))
                            {
                                outputFile.WriteLine(str);
                                str = "";
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The completion message depends only on filename, which is set once the user
                // confirms a folder.
                if (filename != string.Empty)
                    MessageBox.Show(ObjectType.ToString() + " " + TelreTia.Common.Editors.Properties.Resources.Exported + " to " + filename);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Maps RecordType to a localized label. "1" gives Return when ReturnDate is later than
        /// DateTime.MinValue and Delivery2 otherwise, "3" gives Return and "4" gives Changing. Any
        /// other value, null included, gives Emptying.
        /// </summary>
        private string GetOrderType(ExternalOrder extOrder)
        {
            if (extOrder.RecordType == "1")
                return extOrder.ReturnDate > DateTime.MinValue ? TelreTia.Common.Editors.Properties.Resources.Return : TelreTia.Common.Editors.Properties.Resources.Delivery2;
            else if (extOrder.RecordType == "3")
                return TelreTia.Common.Editors.Properties.Resources.Return;
            else if (extOrder.RecordType == "4")
                return TelreTia.Common.Editors.Properties.Resources.Changing;
            else
                return TelreTia.Common.Editors.Properties.Resources.Emptying;
        }

        public void RefreshFindObjects()
        {
            try
            {
                // Because | binds tighter than &&, the test reads: collection present AND
                // (LoadOnShow or one of the three order views). All the | operands are evaluated,
                // and any exception from FindObjects is swallowed.
                if (m_Collection != null && this.LoadOnShow | m_objectType == Editors.OrdersView | m_objectType == Editors.OrdersLabDryView | m_objectType == Editors.OrdersLabWetView)
                    FindObjects();
            }
            catch (Exception) { }
        }

        public void SetFocusOnTop()
        {
            // Selects column index 4 of the first row; with no rows or fewer than five columns the
            // indexer throws.
            this.dgList.CurrentCell = this.dgList[4, 0];
        }

        public void SetFocusOnFilter()
        {
            // The Tab keystroke moves focus from the filter control to the next control in tab
            // order.
            m_filterControl.Focus();
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// RunStaticExporter raises this event; with no subscribers the raise is skipped.
        /// </summary>
        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Returning true marks the key as handled. Keys not listed go to the base implementation,
        /// and any exception in a handler makes the method return false.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                switch (keyData)
                {
                    case Keys.F5:
                        FindObjects();
                        return true;
                    case Keys.Escape:
                        // In OrdersView, Escape is left unhandled so default processing applies.
                        if (m_objectType == Editors.OrdersView)
                            return false;
                        // Both operands are evaluated, so the cast to Content happens even for a
                        // selector; if the form is not a Content, the cast throws and the catch
                        // returns false.
                        if (this.IsSelector | ((Content)this.FindForm()).DockState == DockState.DockRightAutoHide)
                        {
                            this.FindForm().Close();
                            return false;
                        }
                        else
                        {
                            // Drops the loaded collection and unbinds the grid instead of closing
                            // the form.
                            m_Collection.Dispose();
                            this.RefreshMe();
                            dgList.DataBindings.Clear();
                            dgList.DataSource = null;

                            Form form = this.FindForm();
                            // The condition holds when the dock state is BottomAutoHide,
                            // TopAutoHide, LeftAutoHide or Document. For example,
                            // DockRightAutoHide is handled above, and a plain docked window keeps
                            // its content window active.
                            if (form is Content && (!(((Content)form).DockState != DockState.DockBottomAutoHide && ((Content)form).DockState != DockState.DockTopAutoHide && ((Content)form).DockState != DockState.DockLeftAutoHide) || ((Content)form).DockState == DockState.Document))
                                ((Content)form).ContentWindow.IsActivated = false;
                        }
                        return true;
                    case Keys.Delete:
                        tsbDelete_Click(null, null);
                        return true;
                    case Keys.Return:
                        // Enter opens the row for editing in normal mode and selects it in
                        // selector mode.
                        if (!m_IsSelector)
                            tsbModify_Click(null, null);
                        else
                            tsbSelect_Click(null, null);
                        return true;
                    // Matching is exact, so Ctrl+N calls tsbAdd_Click, but Ctrl+Shift+N falls
                    // through to the default branch.
                    case Keys.N | Keys.Control:
                        tsbAdd_Click(null, null);
                        return true;
                    // Ctrl+Shift+F calls tsmFilterVisible_Click and Ctrl+Shift+C calls
                    // tsmFilterClear_Click.
                    case Keys.F | Keys.Shift | Keys.Control:
                        tsmFilterVisible_Click(null, null);
                        return true;
                    case Keys.C | Keys.Shift | Keys.Control:
                        tsmFilterClear_Click(null, null);
                        return true;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
