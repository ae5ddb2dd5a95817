/*
 * Maps a hazardous-waste declaration (m_Declaration) onto an order (m_Order) and onto the controls
 * of this user control, and writes user picks back. ProcessClient, ProcessSupplier and
 * ProcessTransporter resolve the declaration's parties to Client records and set m_Order.Client,
 * Supplier and Haulier. ProcessTransporter reads the Client and Supplier those two set, so they
 * must run first. DeclarationToControls then fills every tab from both objects, while
 * UpdateControlsEnabled sets buttons, colours and editability from the declaration's status code.
 * The shared m_DeclarationToControls flag is true while code fills the controls, and the selector
 * handlers return early while it is set.
 */
using System;
using System.Data;
using System.Windows.Forms;

using System.Collections.Generic;


using System.Globalization;



using System.Xml.Serialization;

using System.Linq;

using TelreTia.Common;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;

using TelreTia.Common.AxaptaWSClient;


namespace TelreTia.Common.Editors
{
    /// <summary>
    /// <para>This module is made as user control and should normally be placed on its own tab in the main form.</para>
    /// </summary>
    public partial class OrderHazardousWaste : System.Windows.Forms.UserControl, IUICustomize
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal in the
        /// criteria strings below, e.g. O'Hara becomes O''Hara. Null passes through as null, which
        /// string.Format then writes as an empty literal ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Clears m_Order.Client first, so with no producer or an empty Orgnr the order ends with
        /// no client. Otherwise it loads a client by org number or creates and writes one, then
        /// makes sure a contact with the producer's contact name exists for it.
        /// </summary>
        private void ProcessClient()
        {
            // reset the client
            m_Order.Client = null;

            // add client if not already exists
            if (m_Declaration.AvfallsProdusent != null && !string.IsNullOrEmpty(m_Declaration.AvfallsProdusent.Orgnr))
            {
                // try to load the client first
                var generic = new GenericCollection("Clients");
                // The guard tests Orgnr, but the lookup matches OrgNo against HovedOrgnr. Orgnr is
                // only stored, as TradeRegNo, on a newly created client.
                generic.Criteria = string.Format("RecordDeleted = 0  AND OrgNo = '{0}'", EscapeSqlValue(m_Declaration.AvfallsProdusent.HovedOrgnr));
                generic.ReadCollection();

                // When several non-deleted clients share the org number, the first row returned by
                // ReadCollection is used.
                if (generic.Count > 0)
                {
                    m_Order.Client = generic[0] as Client;
                }
                else
                {
                    // create the new one
                    var client = new Client();
                    client.RefNo = client.RefNo;
                    client.Name = m_Declaration.AvfallsProdusent.Navn;
                    client.OrgNo = m_Declaration.AvfallsProdusent.HovedOrgnr;
                    client.TradeRegNo = m_Declaration.AvfallsProdusent.Orgnr;
                    client.ClientType = ClientType.Client;
                    // A new client belongs to the current company and takes the producer's name
                    // and both org numbers.
                    client.Company = BOLibrary.CurrentCompany;

                    // The first non-deleted client group is assigned. If there is none,
                    // ClientGroup is left unset and the client is still written.
                    var genericGroup = new GenericCollection("ClientGroups");
                    genericGroup.Criteria = "RecordDeleted = 0";
                    genericGroup.ReadCollection();

                    if (genericGroup.Count > 0)
                        client.ClientGroup = genericGroup[0] as ClientGroup;

                    if (m_Declaration.AvfallsProdusent.Adresse != null)
                    {
                        client.Address1 = m_Declaration.AvfallsProdusent.Adresse.Adresse1;

                        // The post code is looked up only when Postnr is present, and TopCount
                        // limits the read to one row.
                        if (!string.IsNullOrEmpty(m_Declaration.AvfallsProdusent.Adresse.Postnr))
                        {
                            // Any failure in the post code lookup is swallowed, so the client is
                            // still written, just without PostCode and PostOffice.
                            try
                            {
                                var genericPostCode = new GenericCollection("PostCodes");
                                // This criteria is appended with +=, while the other lookups
                                // assign Criteria outright.
                                genericPostCode.Criteria += "PostCode = '" + EscapeSqlValue(m_Declaration.AvfallsProdusent.Adresse.Postnr) + "'";
                                genericPostCode.TopCount = 1;
                                genericPostCode.ReadCollection();

                                if (genericPostCode.Count > 0)
                                {
                                    client.PostCode = genericPostCode[0] as PostCode;
                                    client.PostOffice = client.PostCode.PostOffice;
                                }
                            }
                            catch { }
                        }
                    }

                    // The client is written before it is put on the order and before the contact
                    // query below, which filters by m_Order.Client.ID.
                    client.Write();

                    m_Order.Client = client;
                }

                // The contact selector is scoped to the resolved client on both paths: client
                // found or client created.
                contactQuickSelector.ParentObject = m_Order.Client;

                // Contacts match by exact name within this client. An existing match is left as it
                // is; only a missing one is created.
                if (!string.IsNullOrEmpty(m_Declaration.AvfallsProdusent.Kontaktperson.Navn))
                {
                    var genericContact = new GenericCollection("ClientContacts");
                    genericContact.Criteria = string.Format("RecordDeleted = 0 AND ClientID = {0} AND Name = '{1}'", m_Order.Client.ID, EscapeSqlValue(m_Declaration.AvfallsProdusent.Kontaktperson.Navn));
                    genericContact.ReadCollection();

                    if (genericContact.Count == 0)
                    {
                        var clientContact = new ClientContact();
                        clientContact.Client = m_Order.Client;
                        clientContact.Name = m_Declaration.AvfallsProdusent.Kontaktperson.Navn;
                        // SurName receives the producer's Navn, while Name holds the contact
                        // person's Navn.
                        clientContact.SurName = m_Declaration.AvfallsProdusent.Navn;
                        clientContact.Tel1 = m_Declaration.AvfallsProdusent.Kontaktperson.Telefon;
                        clientContact.Email = m_Declaration.AvfallsProdusent.Kontaktperson.Epost;

                        clientContact.Write();
                    }
                }
            }

        }
        /// <summary>
        /// Resets m_Order.Supplier, then requires an existing client whose OrgNo equals HovedOrgnr
        /// and whose EcRemarks equals ForurensningId. It never creates one: a miss throws to the
        /// caller and leaves Supplier null. With no AvfallsMottak or an empty Orgnr, Supplier stays
        /// null and nothing is thrown.
        /// </summary>
        private void ProcessSupplier()
        {
            // reset the supplier
            m_Order.Supplier = null;

            // load the existing supplier
            if (m_Declaration.AvfallsMottak != null && !string.IsNullOrEmpty(m_Declaration.AvfallsMottak.Orgnr))
            {
                // try to load the client first
                var generic = new GenericCollection("Clients");
                generic.Criteria = string.Format("RecordDeleted = 0  AND OrgNo = '{0}' AND EcRemarks = '{1}'", EscapeSqlValue(m_Declaration.AvfallsMottak.HovedOrgnr), EscapeSqlValue(m_Declaration.AvfallsMottak.ForurensningId));
                generic.ReadCollection();

                if (generic.Count > 0)
                    m_Order.Supplier = generic[0] as Client;
                else
                {
                    throw new Exception("Receiver does not exist in database!");
                }
            }
        }

        /// <summary>
        /// Must run after ProcessClient and ProcessSupplier, because "Produsent" reuses
        /// m_Order.Client and "Mottaker" reuses m_Order.Supplier. Any other value with a non-empty
        /// TransportoerNavn loads or creates a client by name. With no name, Haulier stays null.
        /// </summary>
        private void ProcessTransporter()
        {
            // reset the haulier
            m_Order.Haulier = null;

            // if producer is transporter
            if (m_Declaration.Transportoer == "Produsent")
                m_Order.Haulier = m_Order.Client;
            // if supplier is transporter

            else if (m_Declaration.Transportoer == "Mottaker")
                m_Order.Haulier = m_Order.Supplier;
            // if other transporter
            else if (!string.IsNullOrEmpty(m_Declaration.TransportoerNavn))
            {
                // try to load the client first
                var generic = new GenericCollection("Clients");
                // The match is by Name alone among non-deleted clients, and the first row wins.
                generic.Criteria = string.Format("RecordDeleted = 0  AND Name = '{0}'", EscapeSqlValue(m_Declaration.TransportoerNavn));
                generic.ReadCollection();

                if (generic.Count > 0)
                    m_Order.Haulier = generic[0] as Client;
                else
                {
                    // create the new one
                    var transporter = new Client();
                    transporter.RefNo = transporter.RefNo;
                    transporter.Name = m_Declaration.TransportoerNavn;
                    // A created transporter gets ClientType.Haulier and the first client group,
                    // but no org number or address.
                    transporter.ClientType = ClientType.Haulier;
                    transporter.Company = BOLibrary.CurrentCompany;

                    var genericGroup = new GenericCollection("ClientGroups");
                    genericGroup.Criteria = "RecordDeleted = 0";
                    genericGroup.ReadCollection();

                    if (genericGroup.Count > 0)
                        transporter.ClientGroup = genericGroup[0] as ClientGroup;

                    transporter.Write();

                    m_Order.Haulier = transporter;
                }
            }
        }

        /// <summary>
        /// Calls UpdateControlsEnabled even when there is no declaration, then fills every tab.
        /// This needs m_Order.Client, Supplier and Haulier and their PostCode objects to be set, as
        /// the Process methods do.
        /// </summary>
        private void DeclarationToControls()
        {
            UpdateControlsEnabled();

            if (m_Declaration == null)
                return;

            try
            {
                // The flag is cleared in the finally block, so an exception while filling, e.g. a
                // Nummer shorter than nine characters, still re-enables the handlers. Nummer is
                // shown in three groups of three: 123456789 becomes 123.456.789.
                m_DeclarationToControls = true;

                // declaration
                txtDeclarationNumber.Text = m_Declaration.Nummer.Substring(0, 3) + "." + m_Declaration.Nummer.Substring(3, 3) + "." + m_Declaration.Nummer.Substring(6, 3);
                // The status label joins a resource prefix with the declaration's status text.
                lblStatus.Text = Resources.Status + ": " + m_Declaration.Status.Tekst;

                // producer
                producerQuickSelector.SelectedObject = m_Order.Client;
                // The plant number comes from the declaration's ForurensningId here. The producer
                // selector handler fills the same box from the client's EcRemarks instead.
                txtOrgNo.Text = m_Order.Client.OrgNo;
                txtPlantNo.Text = m_Declaration.AvfallsProdusent?.ForurensningId;
                txtAddress.Text = m_Order.Client.Address1;
                txtPostNo.Text = m_Order.Client.PostCode.Code;
                txtPostOffice.Text = m_Order.Client.PostCode.PostOffice;
                // The contact is the client's first contact whose Name exactly equals the
                // declaration's contact Navn. With none, the selector is null and the phone box is
                // emptied.
                contactQuickSelector.SelectedObject = m_Order.Client.Contacts.ToList<ClientContact>().Where(c => c.Name == m_Declaration.AvfallsProdusent.Kontaktperson.Navn).FirstOrDefault();
                txtContactPhone.Text = contactQuickSelector.SelectedObject == null ? string.Empty : (contactQuickSelector.SelectedObject as ClientContact).Tel1;

                // avfall
                rbHazardous.Checked = m_Declaration.Avfall.Avfallstype == "FA";
                // Each Avfallstype code ("FA", "RA", "FARA") checks one radio button. Any other
                // value leaves all three unchecked.
                rbRadioactive.Checked = m_Declaration.Avfall.Avfallstype == "RA";
                rbHazardousRadioactive.Checked = m_Declaration.Avfall.Avfallstype == "FARA";

                //NO Waste
                txtNOWasteCode.Text = m_Declaration.Avfall.AvfallsstoffnrFA != null ? m_Declaration.Avfall.AvfallsstoffnrFA.Kode : string.Empty;
                // A missing AvfallsstoffnrFA gives empty code and description boxes rather than an
                // exception.
                txtNODescription.Text = m_Declaration.Avfall.AvfallsstoffnrFA != null ? m_Declaration.Avfall.AvfallsstoffnrFA.Tekst : string.Empty;

                // When the first order line's product is new, a Return key press is simulated on
                // the code box to run its lookup handler. Any exception, including an order with
                // no lines, is swallowed.
                try
                {
                    if (m_Order.Lines[0].Product.IsNew)
                        txtNOWasteCode_KeyDown(null, new KeyEventArgs(Keys.Return));
                }
                catch { }

                //EWL
                txtEWLCode.Text = m_Declaration.Avfall.EALKode != null ? m_Declaration.Avfall.EALKode.Kode : string.Empty;
                // Same null-to-empty rule for the EWL code and description.
                txtEWLDescription.Text = m_Declaration.Avfall.EALKode != null ? m_Declaration.Avfall.EALKode.Tekst : string.Empty;

                // place of production
                countyQuickSelector.SelectedObject = !m_Order.PostCode.IsNew ? m_Order.PostCode : null;
                // The county shows only when the order's post code is not new; a new post code
                // clears the selector and the name.
                txtCountyName.Text = !m_Order.PostCode.IsNew ? m_Order.PostCode.CountyName : string.Empty;

                // Opprinnelse "N" and "H" map to the two origin radio buttons; other values leave
                // both unchecked.
                rbBusinessActivities.Checked = m_Declaration.Opprinnelse == "N";
                rbHouseholds.Checked = m_Declaration.Opprinnelse == "H";

                // packaging
                txtAmount.Text = m_Declaration.Avfall.Mengde;
                // Amount, package count and unit are copied as text, with no parsing.
                txtNoOfPackages.Text = m_Declaration.Avfall.AntallKolli;
                cboUnit.Text = m_Declaration.Avfall.Maleenhet;

                // Every packaging item is unticked first, so ticks from an earlier declaration do
                // not remain. An item is then ticked when its display text exactly equals any
                // Emballasjetype Tekst.
                for (int i = 0; i < chklTypesOfPackaging.Items.Count; i++)
                    chklTypesOfPackaging.SetItemChecked(i, false);

                if (m_Declaration.Avfall.Emballasjetyper != null)
                {
                    for (int i = 0; i < chklTypesOfPackaging.Items.Count; i++)
                    {
                        var item = chklTypesOfPackaging.Items[i];

                        foreach (Emballasjetype pt in m_Declaration.Avfall.Emballasjetyper.Emballasjetype)
                        {
                            if (chklTypesOfPackaging.GetItemText(item) == pt.Tekst)
                                chklTypesOfPackaging.SetItemChecked(i, true);
                        }
                    }
                }

                txtAdditionalInformation.Text = m_Declaration.Avfall.Tilleggsopplysninger;

                // properties
                for (int i = 0; i < chklProperties.Items.Count; i++)
                    chklProperties.SetItemChecked(i, false);

                // Same clear-then-match by exact Tekst for physical properties.
                if (m_Declaration.Avfall.FysiskeEgenskaper != null)
                {
                    for (int i = 0; i < chklProperties.Items.Count; i++)
                    {
                        var item = chklProperties.Items[i];

                        foreach (FysiskEgenskap fe in m_Declaration.Avfall.FysiskeEgenskaper.FysiskEgenskap)
                        {
                            if (chklProperties.GetItemText(item) == fe.Tekst)
                                chklProperties.SetItemChecked(i, true);
                        }
                    }
                }

                // analysis
                rbCHMYes.Checked = m_Declaration.Avfall.InneholderTungmetaller == "Ja";
                // Each question is a three-way answer stored as "Ja", "Nei" or "Vetikke". Any
                // other value, or null, leaves its three buttons unchecked.
                rbCHMNo.Checked = m_Declaration.Avfall.InneholderTungmetaller == "Nei";
                rbCHMDontk.Checked = m_Declaration.Avfall.InneholderTungmetaller == "Vetikke";

                rbCHYes.Checked = m_Declaration.Avfall.InneholderHalogener == "Ja";
                rbCHNo.Checked = m_Declaration.Avfall.InneholderHalogener == "Nei";
                rbCHDontk.Checked = m_Declaration.Avfall.InneholderHalogener == "Vetikke";

                rbFSYes.Checked = m_Declaration.Avfall.TaalerFrost == "Ja";
                rbFSNo.Checked = m_Declaration.Avfall.TaalerFrost == "Nei";
                rbFSDontk.Checked = m_Declaration.Avfall.TaalerFrost == "Vetikke";

                rbHRYes.Checked = m_Declaration.Avfall.TaalerVarme == "Ja";
                rbHRNo.Checked = m_Declaration.Avfall.TaalerVarme == "Nei";
                rbHRDontk.Checked = m_Declaration.Avfall.TaalerVarme == "Vetikke";

                txtFlashPoint.Text = m_Declaration.Avfall.Flammepunkt;

                // classification
                chkADR.Checked = m_Declaration.Avfall.ADR != null && m_Declaration.Avfall.ADR == "Ja";
                // These flags are checked only for exactly "Ja"; null or any other text unchecks
                // them.
                chkIMDG.Checked = m_Declaration.Avfall.IMDG != null && m_Declaration.Avfall.IMDG == "Ja";
                chkRID.Checked = m_Declaration.Avfall.RID != null && m_Declaration.Avfall.RID == "Ja";
                chkNotClassified.Checked = m_Declaration.Avfall.IkkeKlassifiseringspliktig != null && m_Declaration.Avfall.IkkeKlassifiseringspliktig == "Ja";

                txtUNNumber.Text = m_Declaration.Avfall.UNnr;

                // The selection is reset so a missing or unmatched ADRHovedklasse leaves nothing
                // selected. An item matches when its Tag without "ADR" equals the class without
                // dots, e.g. Tag ADR21 matches class 2.1.
                cboADRClass.SelectedIndex = -1;

                foreach (ACComboBoxItem comboItem in cboADRClass.Items)
                {
                    if (m_Declaration.Avfall.ADRHovedklasse != null && comboItem.Tag.ToString().Replace("ADR", string.Empty) == m_Declaration.Avfall.ADRHovedklasse.Replace(".", string.Empty))
                    {
                        cboADRClass.SelectedItem = comboItem;
                        break;
                    }
                }

                // Packing group flags follow the same exact "Ja" rule.
                chkPGI.Checked = m_Declaration.Avfall.EmballasjeGruppeI != null && m_Declaration.Avfall.EmballasjeGruppeI == "Ja";
                chkPGII.Checked = m_Declaration.Avfall.EmballasjeGruppeII != null && m_Declaration.Avfall.EmballasjeGruppeII == "Ja";
                chkPGIII.Checked = m_Declaration.Avfall.EmballasjeGruppeIII != null && m_Declaration.Avfall.EmballasjeGruppeIII == "Ja";
                chkPGNone.Checked = m_Declaration.Avfall.EmballasjeGruppeIngen != null && m_Declaration.Avfall.EmballasjeGruppeIngen == "Ja";

                // Status.Dato must be exactly in the form yyyy-MM-dd HH:mm:ss, parsed with the
                // invariant culture; any other form throws FormatException.
                txtFurtherInfo.Text = m_Declaration.Avfall.TranspKlassifiseringsBeskrivelse;

                // signature
                dtpDate.Value = DateTime.ParseExact(m_Declaration.Status.Dato, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

                // Only direct child CheckBoxes of the classification tab whose names start with
                // chk_A are touched. All are cleared, then one is ticked when its name without
                // chk_A_ equals an ADRKlasse Kode without dots, e.g. chk_A_21 for 2.1.
                foreach (Control c in tpClassification.Controls)
                    if (c is CheckBox && c.Name.StartsWith("chk_A"))
                        (c as CheckBox).Checked = false;

                if (m_Declaration.Avfall.ADRKlasser != null)
                {
                    foreach (Control c in tpClassification.Controls)
                        if (c is CheckBox && c.Name.StartsWith("chk_A"))
                        {
                            foreach (ADRKlasse adrk in m_Declaration.Avfall.ADRKlasser.ADRKlasse)
                            {
                                if (c.Name.Replace("chk_A_", string.Empty) == adrk.Kode.Replace(".", string.Empty))
                                    (c as CheckBox).Checked = true;
                            }
                        }
                }

                // receiver
                wasteFacilityQuickSelector.SelectedObject = m_Order.Supplier;
                // The receiver's plant number is read from the declaration; the other receiver
                // fields come from m_Order.Supplier.
                wasteFacilityOrgNo.Text = m_Order.Supplier.OrgNo;
                wasteFacilityPlantNo.Text = m_Declaration.AvfallsMottak?.ForurensningId;
                wasteFacilityAddress.Text = m_Order.Supplier.Address1;
                wasteFacilityPostNo.Text = m_Order.Supplier.PostCode.Code;
                wasteFacilityPostOffice.Text = m_Order.Supplier.PostCode.PostOffice;

                //transporter
                rbWasteProducer.Checked = m_Declaration.Transportoer == "Produsent";
                // Transportoer values "Produsent", "Mottaker" and "Andre" map to the three radio
                // buttons.
                rbWasteReception.Checked = m_Declaration.Transportoer == "Mottaker";
                rbOther.Checked = m_Declaration.Transportoer == "Andre";

                transporterQuickSelector.SelectedObject = m_Order.Haulier;
                transporterOrgNo.Text = m_Order.Haulier.OrgNo;
                transporterAddress.Text = m_Order.Haulier.Address1;
                transporterPostNo.Text = m_Order.Haulier.PostCode.Code;
                transporterPostOffice.Text = m_Order.Haulier.PostCode.PostOffice;

                // Run after all fields are filled and while the flag is still set, in this order.
                LoadSumDeclarations();
                CheckSumDeclarations();

                // Transporter details are editable only for "Andre"; the other two cases reuse the
                // producer's or receiver's record.
                transporterQuickSelector.Enabled = transporterOrgNo.Enabled = transporterAddress.Enabled = transporterPostNo.Enabled = transporterPostOffice.Enabled = m_Declaration.Transportoer == "Andre";

                this.Refresh();
            }
            finally
            {
                m_DeclarationToControls = false;
            }
        }

        /// <summary>
        /// With no declaration, all workflow buttons are disabled, the notes panel turns white and
        /// the reject button reads "Avvise". Otherwise the status code drives the panel colour, the
        /// buttons and which controls can be edited.
        /// </summary>
        internal void UpdateControlsEnabled()
        {
            if (m_Declaration == null)
            {
                btnReject.Text = "Avvise";
                pnlNotes.BackColor = System.Drawing.Color.White;
                btnReceive.Enabled = btnControl.Enabled = btnNewControl.Enabled = btnReject.Enabled = btnDeclarationSend.Enabled = false;
            }
            else
            {
                // The switch matches exact codes, and an unlisted code keeps the current colour.
                // The button rules below use Contains, so they match substrings.
                switch (m_Declaration.Status.Kode)
                {
                    case "PABEGYNT":
                    case "TILBAKEKALT":
                        pnlNotes.BackColor = System.Drawing.Color.LightYellow;
                        break;
                    case "SENDT":
                        pnlNotes.BackColor = System.Drawing.Color.LightSalmon;
                        break;
                    case "AVFALL_MOTTATT":
                        pnlNotes.BackColor = System.Drawing.Color.LightSkyBlue;
                        break;
                    case "NY_KONTROLL":
                        pnlNotes.BackColor = System.Drawing.Color.LightSteelBlue;
                        break;
                    case "AVFALL_KONTROLLERT":
                    case "AVFALL_KONTROLLERT_KORRIGERT":
                        pnlNotes.BackColor = System.Drawing.Color.LightGreen;
                        break;
                    case "AVVIST":
                        pnlNotes.BackColor = System.Drawing.Color.LightPink;
                        break;
                    case "FERDIG":
                        pnlNotes.BackColor = System.Drawing.Color.Green;
                        break;
                }

                // Selecting or clearing a declaration depends only on the order not being
                // complete.
                btnDeclarationSelect.Enabled = btnDeclarationClear.Enabled = m_Order.Status != OrderStatuses.Complete;//order is not complete
                btnDeclarationAdd.Enabled = m_Declaration.Status.Kode.Contains("PABEGYNT") || m_Declaration.Status.Kode.Contains("TILBAKEKALT") || m_Declaration.Status.Kode.Contains("AVVIST");
                btnDeclarationSend.Enabled = m_Declaration.Status.Kode.Contains("PABEGYNT") || m_Declaration.Status.Kode.Contains("AVVIST") || m_Declaration.Status.Kode.Contains("TILBAKEKALT");
                btnReceive.Enabled = m_Declaration.Status.Kode.Contains("SENDT");
                btnControl.Enabled = m_Declaration.Status.Kode.Contains("AVFALL_MOTTATT") || m_Declaration.Status.Kode.Contains("NY_KONTROLL");
                btnNewControl.Enabled = m_Declaration.Status.Kode.Contains("AVFALL_KONTROLLERT_KORRIGERT") || m_Declaration.Status.Kode.Contains("AVFALL_KONTROLLERT");
                btnReject.Enabled = m_Declaration.Status.Kode.Contains("SENDT") || m_Declaration.Status.Kode.Contains("NY_KONTROLL") || m_Declaration.Status.Kode.Contains("AVVIST");
                // The reject button reads "Slett" for AVVIST or PABEGYNT and "Avvise" otherwise.
                // In PABEGYNT the button is disabled but still relabelled.
                btnReject.Text = m_Declaration.Status.Kode.Contains("AVVIST") || m_Declaration.Status.Kode.Contains("PABEGYNT") ? "Slett" : "Avvise";
                btnPrintLabel.Visible = false;

                // Editable states are PABEGYNT, AVVIST, TILBAKEKALT and NY_KONTROLL.
                // AVFALL_MOTTATT gives partial editing: everything is disabled except the
                // exceptions applied below.
                bool enableControls = m_Declaration.Status.Kode.Contains("PABEGYNT") || m_Declaration.Status.Kode.Contains("AVVIST") || m_Declaration.Status.Kode.Contains("TILBAKEKALT") || m_Declaration.Status.Kode.Contains("NY_KONTROLL");
                bool enablePartially = m_Declaration.Status.Kode.Contains("AVFALL_MOTTATT");

                foreach (TabPage tp in this.tabHW.TabPages)
                {
                    foreach (Control c in tp.Controls)
                    {
                        // CheckedListBoxes are never disabled. Selection mode None stops selection
                        // instead, while One lets clicks through to their SelectedIndexChanged
                        // handlers. Labels and GroupBoxes are left untouched.
                        if (c is CheckedListBox)
                            (c as CheckedListBox).SelectionMode = enableControls || enablePartially ? SelectionMode.One : SelectionMode.None;
                        else if (!(c is Label | c is GroupBox))
                        {
                            c.Enabled = enableControls;

                            // Under partial editing, every direct child of the classification tab
                            // is re-enabled after the blanket disable.
                            if (enablePartially && this.tpClassification.Controls.Contains(c))
                                c.Enabled = true;

                            // Under partial editing these are also re-enabled: any control whose
                            // name contains Code or Description, the listed panels, and the flash
                            // point, amount, package count and unit controls.
                            if (enablePartially && (c.Name.Contains("Code") | c.Name.Contains("Description") | c.Name == "panel1" | c.Name == "panel3" | c.Name == "panel4" | c.Name == "panel5" | c.Name == "panel6" | c.Name == "txtFlashPoint" | c.Name == "txtAmount" | c.Name == "txtNoOfPackages" | c.Name == "cboUnit"))
                                c.Enabled = true;
                        }
                    }
                 }
            }

            // Runs even with no declaration, so m_Order must be set. When Direction is true, the
            // receive and control buttons show and the declarations tab is removed. When false,
            // the tab is appended back if missing.
            btnControl.Visible = btnReceive.Visible = btnNewControl.Visible = m_Order.Direction;

            if (m_Order.Direction && tabHW.TabPages.Contains(tpDeclarations))
                tabHW.TabPages.Remove(tpDeclarations);
            else if (!m_Order.Direction && !tabHW.TabPages.Contains(tpDeclarations))
                tabHW.TabPages.Add(tpDeclarations);
        }

        /// <summary>
        /// Resets every tab to its defaults and detaches the order's parties. The flag is set first
        /// so that clearing the selectors does not trigger their handlers.
        /// </summary>
        private void ClearControls()
        {
            m_DeclarationToControls = true;

            // clear controls
            txtDeclarationNumber.Clear();

            // check and uncheck radiobuttons and checkboxes
            foreach (TabPage tp in this.tabHW.TabPages)
            {
                foreach (Control c in tp.Controls)
                {
                    // Only direct children of each tab page are reset; controls nested inside
                    // panels or group boxes are not reached.
                    if (c is QuickSelectorControl)
                        (c as QuickSelectorControl).SelectedObject = null;
                    else if (c is RadioButton)
                        (c as RadioButton).Checked = false;
                    else if (c is CheckBox)
                        (c as CheckBox).Checked = false;
                    else if (c is InputTextBox)
                        (c as InputTextBox).Text = string.Empty;
                    else if (c is ACComboBox)
                        (c as ACComboBox).SelectedIndex = -1;
                    else if (c is CheckedListBox)
                    {
                        foreach (int i in (c as CheckedListBox).CheckedIndices)
                            (c as CheckedListBox).SetItemCheckState(i, CheckState.Unchecked);
                    }
                }
            }

            // and the some as well - so that get the default values, so the AutoPopulate method is called to determine the values by declaration contents
            txtNoOfPackages.Clear();
            // After the blanket reset, the default choices are restored: hazardous waste, business
            // activities, and the producer as transporter.
            rbHazardous.Checked = rbBusinessActivities.Checked = rbWasteProducer.Checked = true;

            // The signature date resets to now and the status label shows "Ikke begynt".
            dtpDate.Value = DateTime.Now;
            lblStatus.Text = "Status: Ikke begynt";

            // Client, Supplier, Haulier, the sum declarations and the declarations list are
            // cleared. The flag is released last, after every change that could raise an event.
            m_Order.Supplier = null;
            m_Order.Client = null;
            m_Order.Haulier = null;
            m_SumDeclarations = null;
            declarationsList.DataSource = null;
            m_DeclarationToControls = false;
        }

        /// <summary>
        /// Clearing the selection means no row stays highlighted after a tick, and
        /// DeclarationChanged is then called with null arguments.
        /// </summary>
        private void chklTypesOfPackaging_SelectedIndexChanged(object sender, EventArgs e)
        {
            chklTypesOfPackaging.ClearSelected();
            this.DeclarationChanged(null, null);
        }

        private void chklProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            chklProperties.ClearSelected();
            this.DeclarationChanged(null, null);
        }

        /// <summary>
        /// Ignored while the controls are being filled. Otherwise it puts the picked client on the
        /// order and shows its details, so the selection must be a non-null Client with a PostCode.
        /// </summary>
        private void producerQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            if (m_DeclarationToControls)
                return;

            // client selected
            m_Order.Client = producerQuickSelector.SelectedObject as Client;

            txtOrgNo.Text = m_Order.Client.OrgNo;
            txtPlantNo.Text = m_Order.Client.EcRemarks;
            txtAddress.Text = m_Order.Client.Address1;
            txtPostNo.Text = m_Order.Client.PostCode.Code;
            txtPostOffice.Text = m_Order.Client.PostCode.PostOffice;

            // A new client has its contact cleared. An existing client with exactly one contact
            // has that contact preselected; with several, the current selection is kept.
            if (m_Order.Client.IsNew)
            {
                contactQuickSelector.SelectedObject = null;
                txtContactPhone.Clear();
            }
            else
            {
                if (m_Order.Client.Contacts.Count == 1)
                {
                    contactQuickSelector.SelectedObject = m_Order.Client.Contacts[0] as ClientContact;
                }
            }

            // contact select client quickselector set
            contactQuickSelector.ParentObject = m_Order.Client;

            // When the producer is the transporter, the transporter selector follows the producer.
            if (rbWasteProducer.Checked)
                transporterQuickSelector.SelectedObject = m_Order.Client;

            // The county follows the client's post code unless that post code is new.
            countyQuickSelector.SelectedObject = m_Order.Client.PostCode.IsNew ? null : m_Order.Client.PostCode;

            this.DeclarationChanged(null, null);
        }

        private void contactQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            if (m_DeclarationToControls)
                return;

            // The phone shows the selected contact's Tel1, or stays empty when no contact is
            // selected.
            txtContactPhone.Text = contactQuickSelector.SelectedObject == null ? string.Empty : (contactQuickSelector.SelectedObject as ClientContact).Tel1;

            this.DeclarationChanged(null, null);
        }

        private void countyQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            if (m_DeclarationToControls)
                return;

            // The order's PostCode takes the pick, and the county name is shown only when that
            // post code is not new.
            m_Order.PostCode = countyQuickSelector.SelectedObject as PostCode;

            txtCountyName.Text = !m_Order.PostCode.IsNew ? m_Order.PostCode.CountyName : string.Empty;

            this.DeclarationChanged(null, null);
        }
    }
}
