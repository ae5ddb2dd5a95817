/*
 * Partial editor for a hazardous-waste declaration attached to an order. It handles rejecting or
 * deleting the declaration through EDLibrary.HazardousWasteClient, marks unsaved edits with a
 * trailing '*' on lblStatus, keeps the classification and packaging-group check boxes mutually
 * exclusive, and looks up waste codes from the Products table and EWL.xml. It fills transport
 * fields from JSON stored on the first order line's product. A grid lists completed incoming
 * orders with the same waste product so they can be ticked, totalled and linked to this
 * declaration through Orders.DeclarationHWOut. It also prints one label per package from a
 * per-computer template.
 */
using TelreTia.Common.AppManagement;
using TelreTia.Common.AxaptaWSClient;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.Exporter;
using TelreTia.Common.UIControls;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public partial class OrderHazardousWaste : UserControl, IUICustomize
    {
        private void btnReject_Click(object sender, EventArgs e)
        {
            if (m_Declaration != null)
            {
                // Uses non-short-circuit '&', so Status must be non-null. Any status other than
                // AVVIST or PABEGYNT takes the reject path, and those two statuses take the delete
                // path below.
                if (m_Declaration.Status.Kode != "AVVIST" & m_Declaration.Status.Kode != "PABEGYNT")
                {
                    if (MessageBox.Show("Er du sikker på at du ønsker å avvise deklarasjonen?", Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                    string sNotes = string.Empty;
                    // Cancelling the notes dialog aborts the rejection, but an OK with empty text
                    // still rejects with empty notes.
                    UserTextInput Notes = new UserTextInput("TelreTia", Resources.EnterNotes);
                    if (Notes.ShowDialog() == DialogResult.OK) sNotes = Notes.UserInput;
                    else return;
                    try
                    {
                        // The reject call is sent from the current control values, not from
                        // m_Declaration, so unsaved edits go with it.
                        Deklarasjoner declarations = DeclarationFromControls();
                        string r = EDLibrary.HazardousWasteClient.RejectDeclaration(declarations, sNotes);
                        // Reloads the declaration by number and keeps the first entry returned, so
                        // the form shows the state after the server processed the rejection.
                        m_Declaration = EDLibrary.HazardousWasteClient.GetDeclarationsByNumber(m_Declaration.Nummer).Deklarasjon[0];
                        DeclarationToControls();
                        // Removes the unsaved marker that DeclarationChanged appends, because the
                        // controls now hold the reloaded copy.
                        lblStatus.Text = lblStatus.Text.TrimEnd('*');
                        MessageBox.Show(r, "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    if (MessageBox.Show("Er du sikker på at du ønsker å slett deklarasjonen?", Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                    try
                    {
                        Deklarasjoner declarations = DeclarationFromControls();
                        // The number comes from the control values rather than from m_Declaration.
                        // The same number is then queried again, and index 0 is read from the
                        // reply.
                        string r = EDLibrary.HazardousWasteClient.DeleteDeclarationByNumber(declarations.Deklarasjon[0].Nummer);
                        m_Declaration = EDLibrary.HazardousWasteClient.GetDeclarationsByNumber(declarations.Deklarasjon[0].Nummer).Deklarasjon[0];
                        DeclarationToControls();
                        lblStatus.Text = lblStatus.Text.TrimEnd('*');
                        MessageBox.Show(r, "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }

        }

        private void DeclarationChanged(object sender, EventArgs e)
        {
            // Skips marking while DeclarationToControls is filling the form
            // (m_DeclarationToControls), and also once a loaded declaration has a status other
            // than PABEGYNT or AVVIST. TrimEnd before appending keeps at most one '*', so repeated
            // edits leave e.g. "Status*", not "Status**".
            if (m_DeclarationToControls | (m_Declaration != null && m_Declaration.Status.Kode != "PABEGYNT" & m_Declaration.Status.Kode != "AVVIST")) return;
            lblStatus.Text = lblStatus.Text.TrimEnd('*') + "*";
        }

        private void ClassificationChanged(object sender, EventArgs e)
        {
            // Enforces exclusivity both ways. Checking "not classified" clears ADR, RID and IMDG,
            // and checking any of those clears "not classified". Unchecking a box changes nothing
            // else.
            if (sender == chkNotClassified)
            {
                if (chkNotClassified.Checked)
                {
                    chkADR.Checked = chkRID.Checked = chkIMDG.Checked = false;
                    // Set again after the chained clear, so the box ends checked whatever handlers
                    // the cleared boxes raise.
                    chkNotClassified.Checked = true;
                    DeclarationChanged(null, null);
                }
            }
            else if (chkADR.Checked | chkRID.Checked | chkIMDG.Checked)
            {
                chkNotClassified.Checked = false;
                DeclarationChanged(null, null);
            }
        }

        private void PackagingChanged(object sender, EventArgs e)
        {
            // Same exclusivity rule as ClassificationChanged, applied to packaging groups I, II
            // and III against "none".
            if (sender == chkPGNone)
            {
                if (chkPGNone.Checked)
                {
                    chkPGI.Checked = chkPGII.Checked = chkPGIII.Checked = false;
                    chkPGNone.Checked = true;
                    DeclarationChanged(null, null);
                }
            }
            else if (chkPGI.Checked | chkPGII.Checked | chkPGIII.Checked)
            {
                chkPGNone.Checked = false;
                DeclarationChanged(null, null);
            }
        }

        private void txtNOWasteCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return with text tries a direct lookup, and Delete clears the codes. Any other key
            // falls through to SetTransportFromProduct only.
            if (e.KeyCode == Keys.Return & !string.IsNullOrEmpty(txtNOWasteCode.Text))
            {
                int wasteRefNo;
                bool validRefNo = int.TryParse(txtNOWasteCode.Text, out wasteRefNo);
                // Only products that are not deleted, belong to the current company and have RefNo
                // in the inclusive range 7000–8000 match. When parsing fails, wasteRefNo is 0 and
                // the query is never run.
                GenericCollection pColl = new GenericCollection("Products") { Criteria = "RecordDeleted = 0 AND RefNo BETWEEN 7000 AND 8000 AND CompanyID = " + BOLibrary.CurrentCompany.ID + " AND RefNo = " + wasteRefNo };
                if (validRefNo) pColl.ReadCollection();
                // Exactly one match is required. Zero or several matches, or text that is not a
                // number, open the picker through btnNOWasteCode_Click instead.
                if (validRefNo && pColl.Count == 1)
                {
                    Product prod = (Product)pColl[0];
                    txtNOWasteCode.Text = prod.RefNo.ToString();
                    txtNODescription.Text = prod.Name;
                    // Picking a new national code clears the EWL code, so the user must choose it
                    // again. Focus then moves there.
                    txtEWLCode.Text = txtEWLDescription.Text = string.Empty;
                    // The order's first line takes the product only when something subscribes to
                    // EUWasteCodeChanged.
                    if (EUWasteCodeChanged != null)
                    {
                        m_Order.Lines[0].Product = prod;
                        EUWasteCodeChanged(this, new EventArgs());
                    }
                    DeclarationChanged(null, null);
                    txtEWLCode.Focus();
                }
                else btnNOWasteCode_Click(null, null);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                txtNOWasteCode.Text = txtNODescription.Text = string.Empty;
                txtEWLCode.Text = txtEWLDescription.Text = string.Empty;
                if (EUWasteCodeChanged != null)
                {
                    m_Order.Lines[0].Product = null;
                    EUWasteCodeChanged(this, new EventArgs());
                }
                DeclarationChanged(null, null);
            }
            // Runs after every key press, so the transport fields are refreshed from whatever
            // product the first order line now holds.
            SetTransportFromProduct();
        }

        private void txtEWLCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Without EWL.xml next to the executable, Return does nothing and no picker opens.
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "EWL.xml")) return;
                DataSet ds = new DataSet();
                ds.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "EWL.xml");
                // Quotes in the typed code are doubled by SqlText so the DataTable filter
                // expression stays well formed.
                DataRow[] ar = ds.Tables[0].Select(string.Format("Kode = '{0}'", SqlText(txtEWLCode.Text)));
                // GetUpperBound(0) == 0 means exactly one row matched. Its column 1 must also be
                // at least six characters long, otherwise the picker opens.
                if (ar.GetUpperBound(0) == 0 && ar[0][1].ToString().Length >= 6)
                {
                    txtEWLCode.Text = ar[0][1].ToString();
                    txtEWLDescription.Text = ar[0][2].ToString();
                    DeclarationChanged(null, null);
                }
                else btnEWLCode_Click(null, null);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                txtEWLCode.Text = txtEWLDescription.Text = string.Empty;
                DeclarationChanged(null, null);
            }
        }

        private void SetTransportFromProduct()
        {
            try
            {
                // Only applies when m_Order.Direction is false. Orders with Direction true keep
                // their transport fields untouched.
                if (m_Order.Direction) return;
                // The product's QBAssetAccount text is parsed as JSON into ProductHWTransport. A
                // null product, missing JSON or malformed JSON raises an exception that the empty
                // catch swallows, leaving the fields as they were.
                ProductHWTransport pht = Newtonsoft.Json.JsonConvert.DeserializeObject<ProductHWTransport>(m_Order.Lines[0].Product.QBAssetAccount);
                if (pht != null)
                {
                    chkADR.Checked = pht.ADR;
                    chkRID.Checked = pht.RID;
                    chkIMDG.Checked = pht.IMDG;
                    chkNotClassified.Checked = pht.NoClass;
                    txtUNNumber.Text = pht.UNnr;
                    chkPGI.Checked = pht.EmbGrI;
                    chkPGII.Checked = pht.EmbGrII;
                    chkPGIII.Checked = pht.EmbGrIII;
                    chkPGNone.Checked = pht.EmbGrIngen;
                    // The selection is cleared first, so it stays empty when no item matches or
                    // ADRClass is null.
                    cboADRClass.SelectedIndex = -1;
                    foreach (ACComboBoxItem item in cboADRClass.Items)
                    {
                        // Tags lose "ADR" and the class loses its dots before comparing. For
                        // example, tag "ADR21" and class "2.1" both become "21" and match.
                        if (pht.ADRClass != null && item.Tag.ToString().Replace("ADR", string.Empty) == pht.ADRClass.Replace(".", string.Empty))
                        {
                            cboADRClass.SelectedItem = item;
                            break;
                        }
                    }
                }
                else
                {
                    // A null deserialization result, such as JSON "null", resets every box and
                    // marks the product as not classified.
                    chkADR.Checked = chkRID.Checked = chkIMDG.Checked = chkPGI.Checked = chkPGII.Checked = chkPGIII.Checked = chkPGNone.Checked = false;
                    chkNotClassified.Checked = true;
                    txtUNNumber.Text = string.Empty;
                    cboADRClass.SelectedIndex = -1;
                }
            }
            catch
            {
            }
        }

        private void btnPrintLabel_Click(object sender, EventArgs e)
        {
            PrintDeclarationLabel();
        }

        private void lblStatus_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Sends the current control values and shows the server's reply text as is.
                Deklarasjoner declarations = DeclarationFromControls();
                string responseVal = EDLibrary.HazardousWasteClient.GetFinishTime(declarations);
                MessageBox.Show(responseVal, "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // Declarations grid functions
        private void PrepareDeclarationsGrid()
        {
            // Only the columns defined below are shown. Their order matters, because
            // declarationsList_CellFormatting addresses the product and quantity columns by index
            // 5 and 6.
            declarationsList.AutoGenerateColumns = false;
            declarationsList.Columns.Clear();

            DataGridViewCheckBoxColumn col1 = new DataGridViewCheckBoxColumn();
            col1.Name = "colSelected";
            col1.HeaderText = string.Empty;
            // The tick column is bound to the AllFieldsRequired property and used as the selection
            // flag read by ProcessSumDeclarations and DisplayTotal.
            col1.DataPropertyName = "AllFieldsRequired";
            col1.Width = 70;
            DataGridViewCheckBoxCell cell1 = new DataGridViewCheckBoxCell();
            col1.CellTemplate = cell1;
            declarationsList.Columns.Add(col1);

            DataGridViewColumn col2 = new DataGridViewColumn();
            col2.Name = "colDeclarationHW";
            col2.HeaderText = "Declarasjonnummer";
            col2.DataPropertyName = "DeclarationHW";
            col2.Width = 120;
            DataGridViewCell cell2 = new DataGridViewTextBoxCell();
            col2.CellTemplate = cell2;
            col2.ReadOnly = true;
            declarationsList.Columns.Add(col2);

            col2 = new DataGridViewColumn();
            col2.Name = "colDepRunningNo";
            col2.HeaderText = "Veienummer";
            col2.DataPropertyName = "DepRunningNo";
            col2.Width = 120;
            cell2 = new DataGridViewTextBoxCell();
            // "########0" shows whole numbers without group separators, so 12345 stays "12345".
            cell2.Style.Format = "########0";
            col2.CellTemplate = cell2;
            col2.ReadOnly = true;
            declarationsList.Columns.Add(col2);

            col2 = new DataGridViewColumn();
            col2.Name = "colDate";
            col2.HeaderText = "Dato";
            col2.DataPropertyName = "S2_DateTime";
            col2.Width = 120;
            cell2 = new DataGridViewTextBoxCell();
            cell2.Style.Format = "dd.MM.yyyy HH:mm";
            col2.CellTemplate = cell2;
            col2.ReadOnly = true;
            declarationsList.Columns.Add(col2);

            col2 = new DataGridViewColumn();
            col2.Name = "colClientName";
            col2.HeaderText = "Produsent";
            col2.DataPropertyName = "ClientName";
            col2.Width = 120;
            cell2 = new DataGridViewTextBoxCell();
            col2.CellTemplate = cell2;
            col2.ReadOnly = true;
            col2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            declarationsList.Columns.Add(col2);

            col2 = new DataGridViewColumn();
            col2.Name = "colProduct";
            col2.HeaderText = "Avfall";
            col2.DataPropertyName = "Product";
            col2.Width = 250;
            cell2 = new DataGridViewTextBoxCell();
            col2.CellTemplate = cell2;
            col2.ReadOnly = true;
            declarationsList.Columns.Add(col2);

            col2 = new DataGridViewColumn();
            col2.Name = "colQuantity";
            col2.HeaderText = "Antall";
            col2.DataPropertyName = "Quantity";
            col2.Width = 80;
            cell2 = new DataGridViewTextBoxCell();
            cell2.Style.Format = "########0";
            cell2.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col2.CellTemplate = cell2;
            col2.ReadOnly = true;
            declarationsList.Columns.Add(col2);

            // The hidden ID column holds the order ID. It is used to look orders up in
            // m_SumDeclarations ("k" + ID) and to target the UPDATE in ProcessSumDeclarations.
            col2 = new DataGridViewColumn();
            col2.Name = "ID";
            col2.HeaderText = "ID";
            col2.DataPropertyName = "ID";
            cell2 = new DataGridViewTextBoxCell();
            cell2.Style.Format = "########0";
            col2.CellTemplate = cell2;
            col2.Width = 55;
            col2.Visible = false;
            declarationsList.Columns.Add(col2);
        }

        private void LoadSumDeclarations()
        {
            int wasteRefNo;
            // With Direction true, an empty waste code or a non-numeric waste code, the grid is
            // emptied.
            if (m_Order.Direction || string.IsNullOrEmpty(txtNOWasteCode.Text) || !int.TryParse(txtNOWasteCode.Text, out wasteRefNo))
            {
                declarationsList.DataSource = null;
            }
            else
            {
                string sChosenDec = m_Declaration != null ? m_Declaration.Nummer : string.Empty;
                // A loaded declaration that has a number and whose ErSamdeklarasjon is not "Ja"
                // returns here, leaving the grid's current DataSource in place.
                if (!m_Order.Direction && !string.IsNullOrEmpty(sChosenDec) && m_Declaration != null && m_Declaration.ErSamdeklarasjon != "Ja") return;
                // For a rejected declaration, every order linked to its number is unlinked first,
                // so those orders appear again as free candidates in the query below.
                if (m_Declaration != null && m_Declaration.Status.Kode.Contains("AVVIST")) Engine.ExtecuteSQLReturnResult("UPDATE Orders SET DeclarationHWOut = null WHERE DeclarationHWOut = '" + SqlText(sChosenDec) + @"'");
                m_SumDeclarations = new GenericCollection("Orders");
                // For a new, started or rejected declaration, the list shows orders that are
                // unlinked or linked to this number. Otherwise it shows only orders already linked
                // to it. Both queries require STATUS 2, Direction 1, not deleted, and a line with
                // the chosen product RefNo.
                if (m_Declaration == null || m_Declaration.Status.Kode.Contains("PABEGYNT") | m_Declaration.Status.Kode.Contains("AVVIST")) m_SumDeclarations.Criteria = "STATUS = 2 AND RecordDeleted = 0 AND (DeclarationHWOut IS NULL OR DeclarationHWOut = '" + SqlText(sChosenDec) + @"')" + @"AND Direction = 1 AND ID IN (SELECT OrderID FROM OrderLines WHERE ProductRefNo = " + wasteRefNo + ")";
                else m_SumDeclarations.Criteria = "STATUS = 2 AND RecordDeleted = 0 AND DeclarationHWOut = '" + SqlText(sChosenDec) + @"'" + @"AND Direction = 1 AND ID IN (SELECT OrderID FROM OrderLines WHERE ProductRefNo = " + wasteRefNo + ")";
                m_SumDeclarations.ReadCollection();
                declarationsList.DataSource = m_SumDeclarations.TableValue;
            }
        }

        private void CheckSumDeclarations()
        {
            if (m_Declaration == null) return;
            if (m_Order.Direction || m_Declaration.SamdeklarasjonsKandidater == null || m_Declaration.SamdeklarasjonsKandidater.Deklarasjon == null) return;
            foreach (SamDeklarasjon declaration in m_Declaration.SamdeklarasjonsKandidater.Deklarasjon)
            {
                // Each co-declaration candidate from the server is matched to a grid row by
                // declaration number, and matching rows are ticked. Candidates with no row are
                // ignored.
                DataGridViewRow row = declarationsList.Rows.OfType<DataGridViewRow>().Where(r => r.Cells["colDeclarationHW"].Value.ToString() == declaration.Nummer).FirstOrDefault();
                if (row != null) declarationsList.Rows[row.Index].Cells["colSelected"].Value = true;
            }
            DisplayTotal();
        }

        private void ProcessSumDeclarations()
        {
            foreach (DataGridViewRow row in declarationsList.Rows)
            {
                // The tick value is compared as text "True", so unticked or false rows are
                // skipped. m_Declaration must be set, because its Nummer is written into each
                // ticked order.
                if (row.Cells["colSelected"].Value.ToString() == "True")
                    Engine.ExtecuteSQLReturnResult(string.Format("UPDATE Orders SET DeclarationHWOut = '{0}' WHERE ID = {1}", SqlText(m_Declaration.Nummer), row.Cells["ID"].Value));
            }
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL or filter literal, e.g.
            // "a'b" becomes "a''b". Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        private void declarationsList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void declarationsList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Column 5 (Avfall) and column 6 (Antall) are replaced with the product name and
                // the net weight of the order's first line. The order is found under key "k" + ID,
                // e.g. "k42". Any lookup failure leaves the bound value.
                if (e.ColumnIndex == 5) e.Value = (m_SumDeclarations["k" + ((int)declarationsList.Rows[e.RowIndex].Cells["ID"].Value).ToString()] as Order).Lines[0].Product.ToString();
                else if (e.ColumnIndex == 6) e.Value = (m_SumDeclarations["k" + ((int)declarationsList.Rows[e.RowIndex].Cells["ID"].Value).ToString()] as Order).Lines[0].Net.ToString("###,##0");
            }
            catch
            {
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in declarationsList.Rows) row.Cells["colSelected"].Value = true;
            DisplayTotal();
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in declarationsList.Rows) row.Cells["colSelected"].Value = false;
            DisplayTotal();
        }

        private void DisplayTotal()
        {
            try
            {
                decimal sum = 0;
                // Adds the first-line Net of every ticked row's order. For example, ticked nets of
                // 1200.4 and 800 give 2000.4, shown as "2,000" with the current culture's
                // separator, since the format has no decimals. Any failure leaves the previous
                // total shown.
                foreach (DataGridViewRow row in declarationsList.Rows)
                    if (row.Cells["colSelected"].Value?.ToString() == "True") sum += (m_SumDeclarations [("k" + row.Cells["ID"].Value?.ToString())] as Order).Lines[0].Net;
                lblTotal.Text = $"{Resources.Quantity}: {sum:###,##0}";
            }
            catch
            {
            }
        }


        internal void PrintDeclarationLabel()
        {
            try
            {
                // An empty package count prints nothing. The finally block still resets the
                // cursor.
                if (string.IsNullOrEmpty(txtNoOfPackages.Text)) return;
                Cursor = Cursors.WaitCursor;
                // Convert.ToInt32 throws on non-numeric text, and that error is shown by the
                // catch. A count of zero or less prints nothing.
                if (Convert.ToInt32(txtNoOfPackages.Text) > 0)
                {
                    // The label template and the printer are both read per computer, using the
                    // name from ManagerLibrary.ComputerNameInRealEnvironment.
                    AppSetting setting = DBAccess.GetAppSetting("HWLabelTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                    AppSetting setting2 = DBAccess.GetAppSetting("HWLabelPrinter", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                    for (int n = 1; n <= Convert.ToInt32(txtNoOfPackages.Text); n++)
                    {
                        OrderPrint op = new OrderPrint(m_Order);
                        string format = op.GetLabelTemplate(setting.Value);
                        // Placeholders are filled per label. $I$ is the package index and $J$ the
                        // total, so three packages print 1/3, 2/3 and 3/3. The declaration number
                        // loses its dots and also replaces any "000000000" run. A waste facility
                        // that is not a Client fails here and is reported below.
                        format = format.Replace("$DECLARATION$", txtDeclarationNumber.Text.Replace(".", string.Empty))
                            .Replace("$PRODUCTNAME$", txtNODescription.Text)
                            .Replace("$PRODUCTNR$", txtNOWasteCode.Text)
                            .Replace("$SUPPLIERNAME$", (wasteFacilityQuickSelector.SelectedObject as Client).Name)
                            .Replace("$PHONE$", (wasteFacilityQuickSelector.SelectedObject as Client).Tel1)
                            .Replace("$ADR$", cboADRClass.Text)
                            .Replace("$NET$", txtAmount.Text)
                            .Replace("$UNNR$", txtUNNumber.Text)
                            .Replace("$I$", n.ToString())
                            .Replace("$J$", txtNoOfPackages.Text)
                            .Replace("000000000", txtDeclarationNumber.Text.Replace(".", string.Empty));
                        op.PrintLabel(format, setting2.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Telretia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
