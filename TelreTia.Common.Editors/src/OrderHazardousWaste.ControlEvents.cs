/*
 * Handles the control events of a hazardous-waste declaration editor for an order: picking the
 * receiving facility, the transporter and the waste codes, and creating, sending, receiving and
 * controlling the declaration through EDLibrary.HazardousWasteClient. DeclarationFromControls
 * builds the request from the form fields and m_Order. Every service action sends that request,
 * reloads m_Declaration by its number and calls DeclarationToControls to refresh the form. The
 * facility and transporter handlers write into m_Order and call DeclarationChanged, and they do
 * nothing while m_DeclarationToControls is set. m_AutoProcessDeclaration lets
 * btnDeclarationAdd_Click chain send, receive and control without confirmation prompts, and a step
 * that aborts or fails clears it so the later steps are skipped.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AxaptaWSClient;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Drawing;

namespace TelreTia.Common.Editors
{
    public partial class OrderHazardousWaste : UserControl, IUICustomize
    {
        #region ---------- Controls Events ----------
        /// <summary>
        /// Makes the chosen client the order's receiving facility (m_Order.Supplier) and shows its
        /// organisation number, EcRemarks as the plant number, address, postcode and post office.
        /// </summary>
        private void wasteFacilityQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            // While m_DeclarationToControls is true, nothing is written back into m_Order and
            // DeclarationChanged is not raised.
            if (m_DeclarationToControls)
                return;

            m_Order.Supplier = wasteFacilityQuickSelector.SelectedObject as Client;
            wasteFacilityOrgNo.Text = m_Order.Supplier.OrgNo;
            wasteFacilityPlantNo.Text = m_Order.Supplier.EcRemarks;
            wasteFacilityAddress.Text = m_Order.Supplier.Address1;
            wasteFacilityPostNo.Text = m_Order.Supplier.PostCode.Code;
            wasteFacilityPostOffice.Text = m_Order.Supplier.PostCode.PostOffice;

            // When the receiver is marked as transporter, the transporter selector follows the new
            // supplier, so the haulier fields match the facility.
            if (rbWasteReception.Checked)
                transporterQuickSelector.SelectedObject = m_Order.Supplier;

            DeclarationChanged(null, null);
        }

        /// <summary>
        /// Makes the chosen client the order's haulier and copies its organisation number, address,
        /// postcode and post office into the transporter fields.
        /// </summary>
        private void transporterQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            if (m_DeclarationToControls)
                return;

            m_Order.Haulier = transporterQuickSelector.SelectedObject as Client;
            transporterOrgNo.Text = m_Order.Haulier.OrgNo;
            transporterAddress.Text = m_Order.Haulier.Address1;
            transporterPostNo.Text = m_Order.Haulier.PostCode.Code;
            transporterPostOffice.Text = m_Order.Haulier.PostCode.PostOffice;

            DeclarationChanged(null, null);
        }

        /// <summary>
        /// Runs when the transporter choice changes. The transporter fields and selector can be
        /// edited only when rbOther is checked. For producer or reception, the selector is set to
        /// the order's client or supplier.
        /// </summary>
        private void TransporterChanged(object sender, EventArgs e)
        {
            if (m_DeclarationToControls)
                return;

            bool enabled;

            transporterPostNo.Enabled = transporterPostOffice.Enabled =
                transporterOrgNo.Enabled = transporterAddress.Enabled = transporterQuickSelector.Enabled = enabled = rbOther.Checked;

            if (rbWasteProducer.Checked)
                transporterQuickSelector.SelectedObject = m_Order.Client;
            else if (rbWasteReception.Checked)
                transporterQuickSelector.SelectedObject = m_Order.Supplier;

            DeclarationChanged(null, null);
        }

        /// <summary>
        /// Drops the link between the order and its declaration and empties the form. With
        /// m_Declaration null, the next btnDeclarationAdd_Click treats the declaration as new and
        /// allocates a number for it. ObjectChanged tells listeners the order was modified.
        /// </summary>
        private void btnDeclarationClear_Click(object sender, EventArgs e)
        {
            m_Order.DeclarationHW = string.Empty;
            m_Declaration = null;
            ClearControls();
            UpdateControlsEnabled();

            if (ObjectChanged != null)
                ObjectChanged(this, new EventArgs());
        }

        /// <summary>
        /// Lets the user pick a product whose RefNo lies in the filtered range and uses its RefNo
        /// as the NO waste code and its name as the description.
        /// </summary>
        private void btnNOWasteCode_Click(object sender, EventArgs e)
        {
            Product product = Selector.ShowSelector(Editors.Products, this, BOLibrary.CurrentCompany, true, false, true, "RecordDeleted = 0 AND RefNo BETWEEN 7000 AND 8000") as Product;

            if (product != null)
            {
                txtNOWasteCode.Text = product.RefNo.ToString();
                txtNODescription.Text = product.Name;
                // The EWL code is cleared because btnEWLCode_Click derives its preselection and
                // its UN, ADR and packing data from the NO code.
                txtEWLCode.Text = txtEWLDescription.Text = string.Empty;

                // The product goes into the first order line, and sum declarations are reloaded,
                // only when EUWasteCodeChanged has subscribers. Lines[0] must then exist.
                if (EUWasteCodeChanged != null)
                {
                    m_Order.Lines[0].Product = product;

                    EUWasteCodeChanged(this, new EventArgs());

                    LoadSumDeclarations();
                }

                DeclarationChanged(null, null);
            }

            // Runs even when the selector was cancelled and product is null.
            SetTransportFromProduct();
        }

        /// <summary>
        /// Opens the EWL code dialog. When a NO code is entered and NO-EU.xml exists in the startup
        /// folder, the dialog is preselected with that code's EU codes. Without a NO code, the
        /// trimmed EWL text is used instead. After OK, UN number, ADR class and packing groups are
        /// filled from the matching EU entry.
        /// </summary>
        private void btnEWLCode_Click(object sender, EventArgs e)
        {
            EWLCodes ewl = new EWLCodes();
            ewl.AllowedStates = ContentStates.Normal;
            string eu = string.Empty;
            NO no = null;
            if (!string.IsNullOrEmpty(txtNOWasteCode.Text))
            {
                if (new System.IO.FileInfo(System.Windows.Forms.Application.StartupPath + @"\NO-EU.xml").Exists)
                {
                    DataSet dsCode = new DataSet();
                    // The file is loaded into a DataSet, turned back into XML with GetXml and
                    // parsed by DeserializeCODES into the Codes object model.
                    dsCode.ReadXml(System.Windows.Forms.Application.StartupPath + @"\NO-EU.xml");

                    Codes codes = EDLibrary.HazardousWasteClient.DeserializeCODES(dsCode.GetXml());

                    foreach (NO n in codes.NO)
                    {
                        if (n.Code == txtNOWasteCode.Text)
                        {
                            no = n;

                            // The EU codes of the matching NO entry are joined with commas: codes
                            // "A" and "B" give "A,B" once the trailing comma is trimmed. If no
                            // entry matches or the file is missing, no preselection is set.
                            foreach (EU u in n.EU)
                                eu += u.Code + ",";

                            eu = eu.TrimEnd(new char[] { ',' });

                            ewl.SelectedWasteCode = eu;

                            break;
                        }
                    }
                }
            }
            else
                ewl.SelectedWasteCode = txtEWLCode.Text.Trim();

            try
            {
                // The per-user SS_EWL setting holds "width,height". For "800,600" the float window
                // size becomes 816 x 639. Any missing or malformed value is swallowed by the empty
                // catch, so the dialog still opens with the current default size.
                AppSetting setting = DBAccess.GetAppSetting("SS_EWL", string.Empty, null, null, EDLibrary.CurrentUser);
                if (!setting.IsNew)
                {
                    string[] size = setting.Value.Split(new char[] { ',' });
                    EDLibrary.MainDockManager.DefaultFloatWindowSize = new System.Drawing.Size(Convert.ToInt32(size[0]) + 16, Convert.ToInt32(size[1]) + 39);
                }
            }
            catch { }

            if (ewl.ShowDialog() == DialogResult.OK)
            {
                txtEWLCode.Text = ewl.SelectedWasteCode;
                txtEWLDescription.Text = ewl.SelectedWasteDescription;

                // no is set only when the NO code matched an entry in the XML file, so manually
                // typed codes get no automatic transport data.
                if (no != null)
                {
                    foreach (EU u in no.EU)
                    {
                        if (u.Code == ewl.SelectedWasteCode)
                        {
                            txtUNNumber.Text = u.UN;
                            cboADRClass.SelectedItem = -1;

                            foreach (ACComboBoxItem item in cboADRClass.Items)
                            {
                                // The tag with "ADR" removed is compared with the EU entry's ADR
                                // value with its dots removed. Tag "ADR61" matches "6.1". A match
                                // also ticks chkADR.
                                if (item.Tag.ToString().Replace("ADR", string.Empty) == u.ADR.Replace(".", string.Empty))
                                {
                                    cboADRClass.SelectedItem = item;
                                    chkADR.Checked = true;
                                    break;
                                }
                            }

                            // The packing value is split on commas and each part must equal "I",
                            // "II" or "III" exactly. "I,III" ticks PGI and PGIII and leaves PGII
                            // unticked.
                            string[] pg = u.Packing.Split(new char[] { ',' });
                            chkPGI.Checked = chkPGII.Checked = chkPGIII.Checked = chkPGNone.Checked = false;
                            chkPGNone.Checked = pg.GetUpperBound(0) < 0;
                            foreach (string p in pg)
                            {
                                if (p == "I")
                                    chkPGI.Checked = true;
                                if (p == "II")
                                    chkPGII.Checked = true;
                                if (p == "III")
                                    chkPGIII.Checked = true;
                            }

                            break;
                        }
                    }
                }

                DeclarationChanged(null, null);
            }
        }

        /// <summary>
        /// Saves the form as a declaration through AddDeclaration. A new declaration gets its
        /// number from a locally stored number series first. Unless the service answer contains
        /// "feil" (any case), the declaration is then sent automatically, and for Direction true it
        /// is also received and controlled. m_DeclarationSavedNoError ends false on an error answer
        /// or an exception.
        /// </summary>
        private void btnDeclarationAdd_Click(object sender, EventArgs e)
        {
            try
            {
                m_AutoProcessDeclaration = false;
                m_DeclarationSavedNoError = true;

                Deklarasjoner declaration = DeclarationFromControls();
                AppSetting setting = null, settingMax = null;
                bool newDeclaration = m_Declaration == null;

                if (newDeclaration)
                {
                    // A number is allocated when Direction is true, or when it is false and the
                    // declaration is not a sum declaration (ErSamdeklarasjon other than "Ja").
                    // Otherwise the number is "0".
                    if (m_Order.Direction | (!m_Order.Direction & declaration.Deklarasjon[0].ErSamdeklarasjon != "Ja"))
                    {
                        setting = DBAccess.GetAppSetting("HWDeclarationsCurrentNumber", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        settingMax = DBAccess.GetAppSetting("HWDeclarationsMaxNumber", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);

                        // Current and maximum numbers are stored per computer. When the maximum is
                        // 0 or used up, a series of 1000 numbers is requested. For a series 5001
                        // to 6000 the settings become 5000 and 6000, and the declaration gets
                        // 5001.
                        if (Convert.ToInt32(settingMax.Value) == 0 || (Convert.ToInt32(setting.Value) >= Convert.ToInt32(settingMax.Value)))
                        {
                            NyNummerserie numberseries = EDLibrary.HazardousWasteClient.GetNewNumberSeries(1000);
                            setting.Value = (numberseries.Startnummer - 1).ToString();
                            setting.Remarks = numberseries.Opprettet.ToString();
                            setting.Write();
                            settingMax.Value = numberseries.Sluttnummer.ToString();
                            settingMax.Remarks = numberseries.Opprettet.ToString();
                            settingMax.Write();
                        }

                        declaration.Deklarasjon[0].Nummer = (Convert.ToInt32(setting.Value) + 1).ToString();
                    }
                    else
                        declaration.Deklarasjon[0].Nummer = "0";
                }

                // The answer is "message|number". results[0] is checked for "feil" and results[1]
                // is the declaration number used from here on.
                string answer = EDLibrary.HazardousWasteClient.AddDeclaration(declaration);
                string[] results = answer.Split(new char[] { '|' });
                if (newDeclaration)
                {
                    if (m_Order.Direction | (!m_Order.Direction & declaration.Deklarasjon[0].ErSamdeklarasjon != "Ja"))
                    {
                        // The stored current number is set from the number returned by the
                        // service, not from the number that was proposed.
                        setting.Value = Convert.ToInt32(results[1]).ToString();
                        setting.Write();
                    }
                }

                // The declaration is reloaded from the service so m_Declaration holds the server's
                // version, and its number is stored on the order.
                m_Declaration = EDLibrary.HazardousWasteClient.GetDeclarationsByNumber(results[1]).Deklarasjon[0];

                DeclarationToControls();

                m_Order.DeclarationHW = m_Declaration.Nummer;
                lblStatus.Text = lblStatus.Text.TrimEnd(new char[] { '*' });

                if (ObjectChanged != null)
                    ObjectChanged(this, new EventArgs());

                // Each step below runs only while m_AutoProcessDeclaration is still true. Send,
                // receive and control set it to false when they abort or fail, so a failed send
                // skips receive and control.
                if (m_Order.Direction && !results[0].ToLower().Contains("feil"))
                {
                    Cursor = Cursors.WaitCursor;
                    m_AutoProcessDeclaration = true;

                    if (m_AutoProcessDeclaration)
                        btnDeclarationSend_Click(null, null);

                    if (m_AutoProcessDeclaration)
                        btnReceive_Click(null, null);

                    if (m_AutoProcessDeclaration)
                        btnControl_Click(null, null);

                    m_AutoProcessDeclaration = false;
                }
                else if (!m_Order.Direction && !results[0].ToLower().Contains("feil"))
                {
                    Cursor = Cursors.WaitCursor;
                    m_AutoProcessDeclaration = true;

                    if (m_AutoProcessDeclaration)
                        btnDeclarationSend_Click(null, null);

                    m_AutoProcessDeclaration = false;
                }
                else
                {
                    // An error answer leaves the declaration saved but not sent, and it is
                    // reported to the user.
                    m_DeclarationSavedNoError = false;
                    m_AutoProcessDeclaration = false;

                    MessageBox.Show(results[0], "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                m_DeclarationSavedNoError = false;
                m_AutoProcessDeclaration = false;

                MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Reached on every path, so the wait cursor set for the automatic steps is always
            // reset.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds a single-declaration request from m_Order and the form. When m_Declaration is
        /// set, that object is reused and changed in place, so fields the form does not touch, such
        /// as Nummer, keep their stored values.
        /// </summary>
        private Deklarasjoner DeclarationFromControls()
        {
            Deklarasjoner declaration = new Deklarasjoner();

            declaration.Deklarasjon = new List<Deklarasjon>();
            Deklarasjon d = m_Declaration != null ? m_Declaration : new Deklarasjon();

            #region Produsent
            // Producer data is written only for a saved client. For a new client, a reused
            // declaration keeps its earlier producer.
            if (!m_Order.Client.IsNew)
            {
                AvfallsProdusent produsent = new AvfallsProdusent();
                produsent.Navn = m_Order.Client.Name;
                produsent.HovedOrgnr = m_Order.Client.OrgNo;
                produsent.Orgnr = m_Order.Client.TradeRegNo;
                produsent.ForurensningId = m_Order.Client.EcRemarks;

                Adresse adresse = new Adresse();
                adresse.Adresse1 = m_Order.Client.Address1;
                adresse.Postnr = m_Order.Client.PostCode.Code;
                adresse.Poststed = m_Order.Client.PostCode.PostOffice;
                adresse.Kommunenr = m_Order.Client.PostCode.CountyNo.ToString();
                adresse.Kommunenavn = m_Order.Client.PostCode.CountyName;

                produsent.Adresse = adresse;

                if (contactQuickSelector.SelectedObject != null)
                {
                    Kontaktperson ktp = new Kontaktperson();
                    ktp.Navn = (contactQuickSelector.SelectedObject as ClientContact).Name;
                    ktp.Telefon = (contactQuickSelector.SelectedObject as ClientContact).Tel1;
                    ktp.Epost = (contactQuickSelector.SelectedObject as ClientContact).Email;
                    produsent.Kontaktperson = ktp;
                }

                d.AvfallsProdusent = produsent;
            }
            #endregion Produsent

            #region Mottak
            if (!m_Order.Supplier.IsNew)
            {
                AvfallsMottak mottak = new AvfallsMottak();
                mottak.Navn = m_Order.Supplier.Name;
                mottak.HovedOrgnr = m_Order.Supplier.OrgNo;
                mottak.Orgnr = m_Order.Supplier.TradeRegNo;
                mottak.ForurensningId = m_Order.Supplier.EcRemarks;

                Adresse adresse = new Adresse();
                adresse.Adresse1 = m_Order.Supplier.Address1;
                adresse.Postnr = m_Order.Supplier.PostCode.Code;
                adresse.Poststed = m_Order.Supplier.PostCode.PostOffice;
                adresse.Kommunenr = m_Order.Supplier.PostCode.CountyNo.ToString();
                adresse.Kommunenavn = m_Order.Supplier.PostCode.CountyName;

                mottak.Adresse = adresse;

                d.AvfallsMottak = mottak;
            }
            #endregion Mottak

            #region Avfall

            Avfall avfall = new Avfall();
            avfall.Avfallstype = "FA";
            // The dot and non-breaking-space group separators are removed, so "1.234" is sent as
            // "1234". A decimal comma is kept, so "1,5" stays "1,5".
            avfall.Mengde = txtAmount.Text.Replace(".", string.Empty).Replace('\u00A0'.ToString(), string.Empty);
            // Dots and commas are both removed here, so "1.250" is sent as "1250". The flash point
            // below is handled the same way.
            avfall.AntallKolli = txtNoOfPackages.Text.Replace(".", string.Empty).Replace(",", string.Empty);
            avfall.Maleenhet = cboUnit.Text;
            avfall.Tilleggsopplysninger = txtAdditionalInformation.Text;

            EALKode ealCode = new EALKode();
            ealCode.Kode = txtEWLCode.Text;
            ealCode.Tekst = txtEWLDescription.Text;
            avfall.EALKode = ealCode;

            AvfallsstoffnrFA noFA = new AvfallsstoffnrFA();
            noFA.Kode = txtNOWasteCode.Text;
            noFA.Tekst = txtNODescription.Text;
            avfall.AvfallsstoffnrFA = noFA;


            Emballasjetyper emballasjetyper = new Emballasjetyper();
            emballasjetyper.Emballasjetype = new List<TelreTia.Common.AxaptaWSClient.Emballasjetype>();
            for (int i = 0; i < chklTypesOfPackaging.Items.Count; i++)
            {
                if (chklTypesOfPackaging.GetItemChecked(i))
                {
                    TelreTia.Common.AxaptaWSClient.Emballasjetype etype = new TelreTia.Common.AxaptaWSClient.Emballasjetype();
                    etype.Tekst = chklTypesOfPackaging.GetItemText(chklTypesOfPackaging.Items[i]);
                    emballasjetyper.Emballasjetype.Add(etype);
                }
            }
            // The packaging and property lists are attached only when at least one item is ticked,
            // so an empty list is never sent.
            if (emballasjetyper.Emballasjetype.Count > 0)
                avfall.Emballasjetyper = emballasjetyper;

            FysiskeEgenskaper fysiskeEgenskaper = new FysiskeEgenskaper();
            fysiskeEgenskaper.FysiskEgenskap = new List<FysiskEgenskap>();
            for (int i = 0; i < chklProperties.Items.Count; i++)
            {
                if (chklProperties.GetItemChecked(i))
                {
                    FysiskEgenskap fysiskEgenskap = new FysiskEgenskap();
                    fysiskEgenskap.Tekst = chklProperties.GetItemText(chklProperties.Items[i]);

                    fysiskeEgenskaper.FysiskEgenskap.Add(fysiskEgenskap);
                }
            }
            if (fysiskeEgenskaper.FysiskEgenskap.Count > 0)
                avfall.FysiskeEgenskaper = fysiskeEgenskaper;

            // Each radio group maps to "Ja" for yes, "Nei" for no and "Vetikke" when neither is
            // checked.
            avfall.InneholderTungmetaller = rbCHMYes.Checked ? "Ja" : rbCHMNo.Checked ? "Nei" : "Vetikke";
            avfall.InneholderHalogener = rbCHYes.Checked ? "Ja" : rbCHNo.Checked ? "Nei" : "Vetikke";
            avfall.TaalerFrost = rbFSYes.Checked ? "Ja" : rbFSNo.Checked ? "Nei" : "Vetikke";
            avfall.TaalerVarme = rbHRYes.Checked ? "Ja" : rbHRNo.Checked ? "Nei" : "Vetikke";
            avfall.Flammepunkt = txtFlashPoint.Text.Replace(".", string.Empty).Replace(",", string.Empty);

            d.Avfall = avfall;
            #endregion Avfall

            #region Avfall til Transport
            ADRKlasser adrKlasser = new ADRKlasser();
            adrKlasser.ADRKlasse = new List<ADRKlasse>();
            // Ticked checkboxes directly on tpClassification whose names start with "chk_A" become
            // ADR classes. The prefix is removed, a dot is inserted after the first character and
            // a trailing dot is trimmed: "chk_A_61" gives "6.1" and "chk_A_3" gives "3".
            foreach (Control c in tpClassification.Controls)
                if (c is CheckBox && c.Name.StartsWith("chk_A"))
                {
                    if ((c as CheckBox).Checked)
                    {
                        ADRKlasse adrClass = new ADRKlasse();
                        adrClass.Kode = c.Name.Replace("chk_A_", string.Empty).Insert(1, ".").TrimEnd(new char[] { '.' });

                        adrKlasser.ADRKlasse.Add(adrClass);
                    }
                }
            // Unlike packaging, the ADR class list is always assigned, even when it is empty.
            d.Avfall.ADRKlasser = adrKlasser;

            d.Kommunenr = m_Order.PostCode.CountyNo.ToString();
            d.KommuneNavn = m_Order.PostCode.CountyName;

            d.Opprinnelse = rbBusinessActivities.Checked ? "N" : "H";

            d.Avfall.ADR = chkADR.Checked ? "Ja" : "Nei";
            d.Avfall.IMDG = chkIMDG.Checked ? "Ja" : "Nei";
            d.Avfall.RID = chkRID.Checked ? "Ja" : "Nei";
            d.Avfall.IkkeKlassifiseringspliktig = chkNotClassified.Checked ? "Ja" : "Nei";
            d.Avfall.UNnr = txtUNNumber.Text;

            // The main class uses the same conversion on the combo item's tag, so "ADR61" becomes
            // "6.1". With no selection, a reused declaration keeps its previous main class.
            if (cboADRClass.SelectedItem != null)
                d.Avfall.ADRHovedklasse = (cboADRClass.SelectedItem as ACComboBoxItem).Tag.ToString().Replace("ADR", string.Empty).Insert(1, ".").TrimEnd(new char[] { '.' });
            d.Avfall.EmballasjeGruppeI = chkPGI.Checked ? "Ja" : "Nei";
            d.Avfall.EmballasjeGruppeII = chkPGII.Checked ? "Ja" : "Nei";
            d.Avfall.EmballasjeGruppeIII = chkPGIII.Checked ? "Ja" : "Nei";
            d.Avfall.EmballasjeGruppeIngen = chkPGNone.Checked ? "Ja" : "Nei";

            d.Avfall.TranspKlassifiseringsBeskrivelse = txtFurtherInfo.Text;
            #endregion Avfall til Transport

            #region Transportoer
            // The haulier's name is sent only for "Andre", because the producer or receiver is
            // already named in the declaration.
            d.Transportoer = rbWasteProducer.Checked ? "Produsent" : rbWasteReception.Checked ? "Mottaker" : "Andre";
            d.TransportoerNavn = d.Transportoer == "Andre" ? m_Order.Haulier.Name : string.Empty;
            #endregion Transportoer

            #region Sum Deklarasjoner
            // For Direction false with at least one row ticked in colSelected, the declaration
            // becomes a sum declaration listing each ticked row's colDeclarationHW number as a
            // candidate.
            if (!m_Order.Direction && declarationsList.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["colSelected"].Value?.ToString() == "True").Count() > 0)
            {
                d.ErSamdeklarasjon = "Ja";
                d.SamdeklarasjonsKandidater = new SamdeklarasjonsKandidater();
                d.SamdeklarasjonsKandidater.Deklarasjon = new List<SamDeklarasjon>();
                foreach (DataGridViewRow r in declarationsList.Rows)
                    if (r.Cells["colSelected"].Value?.ToString() == "True")
                        d.SamdeklarasjonsKandidater.Deklarasjon.Add(new SamDeklarasjon() { Nummer = r.Cells["colDeclarationHW"].Value.ToString() });
            }
            #endregion Sum Deklarasjoner

            declaration.Deklarasjon.Add(d);

            return declaration;
        }

        /// <summary>
        /// Sends the stored declaration, rebuilt from the form. It asks for confirmation unless
        /// running in the automatic chain. Afterwards it reloads the declaration, processes sum
        /// declarations, refreshes the form and trims trailing '*' from the status text.
        /// </summary>
        private void btnDeclarationSend_Click(object sender, EventArgs e)
        {
            // With no declaration or a "No" answer, the automatic flag is cleared so the chained
            // receive and control steps are skipped.
            if (m_Declaration == null || (!m_AutoProcessDeclaration && MessageBox.Show("Er du sikker på at du ønsker å sende inn deklarasjonen?",
                Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
            {
                m_AutoProcessDeclaration = false;
                return;
            }

            try
            {
                Deklarasjoner declaration = DeclarationFromControls();

                string answer = EDLibrary.HazardousWasteClient.SendDeclaration(declaration);

                // Reloaded by the existing number because sending changes the declaration's state
                // on the server.
                m_Declaration = EDLibrary.HazardousWasteClient.GetDeclarationsByNumber(m_Declaration.Nummer).Deklarasjon[0];

                ProcessSumDeclarations();

                DeclarationToControls();

                lblStatus.Text = lblStatus.Text.TrimEnd(new char[] { '*' });
            }
            catch (Exception ex)
            {
                m_AutoProcessDeclaration = false;
                MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Receives the declaration, with the same guard, reload and refresh as sending but without
        /// sum-declaration processing.
        /// </summary>
        private void btnReceive_Click(object sender, EventArgs e)
        {
            if (m_Declaration == null || (!m_AutoProcessDeclaration && MessageBox.Show("Er du sikker på at du ønsker å motta deklarasjonen?",
                     Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
            {
                m_AutoProcessDeclaration = false;
                return;
            }

            try
            {
                Deklarasjoner declaration = DeclarationFromControls();

                string answer = EDLibrary.HazardousWasteClient.ReceiveDeclaration(declaration);

                m_Declaration = EDLibrary.HazardousWasteClient.GetDeclarationsByNumber(m_Declaration.Nummer).Deklarasjon[0];

                DeclarationToControls();
                lblStatus.Text = lblStatus.Text.TrimEnd(new char[] { '*' });
            }
            catch (Exception ex)
            {
                m_AutoProcessDeclaration = false;
                MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Controls the declaration, the last step of the automatic chain. Confirmation is skipped
        /// while m_AutoProcessDeclaration is true.
        /// </summary>
        private void btnControl_Click(object sender, EventArgs e)
        {
            if (m_Declaration == null || (!m_AutoProcessDeclaration && MessageBox.Show("Er du sikker på at du ønsker å kontroller deklarasjonen?",
                Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
            {
                m_AutoProcessDeclaration = false;
                return;
            }

            try
            {
                Deklarasjoner declaration = DeclarationFromControls();

                string answer = EDLibrary.HazardousWasteClient.ControlDeclaration(declaration);

                m_Declaration = EDLibrary.HazardousWasteClient.GetDeclarationsByNumber(m_Declaration.Nummer).Deklarasjon[0];

                DeclarationToControls();
                lblStatus.Text = lblStatus.Text.TrimEnd(new char[] { '*' });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Cleared on every path here, including after an exception, which ends the automatic
            // chain.
            m_AutoProcessDeclaration = false;
        }

        /// <summary>
        /// Requests a new control of the declaration. It always asks for confirmation and does not
        /// read or change m_AutoProcessDeclaration.
        /// </summary>
        private void btnNewControl_Click(object sender, EventArgs e)
        {
            if (m_Declaration == null || MessageBox.Show("Er du sikker på at du ønsker å ny kontroll deklarasjonen?",
                Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            try
            {
                Deklarasjoner declaration = DeclarationFromControls();

                string answer = EDLibrary.HazardousWasteClient.NewControlDeclaration(declaration);

                m_Declaration = EDLibrary.HazardousWasteClient.GetDeclarationsByNumber(m_Declaration.Nummer).Deklarasjon[0];

                DeclarationToControls();
                lblStatus.Text = lblStatus.Text.TrimEnd(new char[] { '*' });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion Controls Events
    }
}
