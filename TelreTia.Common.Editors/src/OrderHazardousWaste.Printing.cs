/*
 * Fills a fillable PDF declaration form from the control's current declaration and opens the
 * result, alongside a few members the surrounding control uses. PrintDeclaration reads a template
 * from the startup folder and writes each form field from m_Declaration, plus the first order
 * line's product name. It then flattens the form, saves the output file and hands it to the shell.
 * ToFormattedLength and EALDescription pad text and look up code descriptions for the candidate
 * table rows. The remaining members report whether sending is allowed, forward a send to the add
 * button handler, copy the order total into the amount box and refresh the total after a grid
 * click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.AxaptaWSClient;

namespace TelreTia.Common.Editors
{
	public partial class OrderHazardousWaste: UserControl, IUICustomize
	{
		/// <summary>
		/// Writes "Deklarasjon &lt;Nummer&gt;.pdf" to the startup folder and opens it. Any
		/// exception along the way is shown in a message box instead of being rethrown, and the
		/// cursor is reset in finally in every case.
		/// </summary>
		internal void PrintDeclaration()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

			    string templateFile = Application.StartupPath + @"\Reports\System\samledeklarasjon_farligavfall.pdf";
                string targetFile = Application.StartupPath + @"\Deklarasjon " + m_Declaration.Nummer + ".pdf";

                FileInfo file = new FileInfo(templateFile);
                // A missing template ends the method with no message; the finally block still
                // restores the cursor.
                if (!file.Exists) return;

				iTextSharp.text.pdf.PdfReader reader;
				iTextSharp.text.pdf.PdfStamper stamper;

				reader = new iTextSharp.text.pdf.PdfReader(templateFile);

				// FileMode.Create overwrites an existing file with the same declaration number.
				stamper = new iTextSharp.text.pdf.PdfStamper(reader, new System.IO.FileStream(targetFile, System.IO.FileMode.Create));

				iTextSharp.text.pdf.AcroFields formFields = stamper.AcroFields;

				formFields.SetField("Organisasjonsnummer", m_Declaration.AvfallsMottak.Orgnr);
				formFields.SetField("Samledeklarasjonsnummer", m_Declaration.Nummer);
				formFields.SetField("Navn avfallsmottak", m_Declaration.AvfallsMottak.Navn);
				formFields.SetField("Besøksadresse", m_Declaration.AvfallsMottak.Adresse.Adresse1);
				formFields.SetField("Postnummer", m_Declaration.AvfallsMottak.Adresse.Postnr);
				formFields.SetField("Poststed", m_Declaration.AvfallsMottak.Adresse.Poststed);
				// Status.Dato must match "yyyy-MM-dd HH:mm:ss" exactly, or ParseExact throws a
				// FormatException that ends in the catch block; the form gets day.month.year only,
				// without the time.
				formFields.SetField("Dato", DateTime.ParseExact(m_Declaration.Status.Dato,"yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString("dd.MM.yyyy"));

				formFields.SetField("EALkode", m_Declaration.Avfall.EALKode.Kode);
				formFields.SetField("Beskrivelse", m_Declaration.Avfall.EALKode.Tekst);
				formFields.SetField("Avfallsstoffnummer", m_Declaration.Avfall.AvfallsstoffnrFA.Kode);
				formFields.SetField("Beskrivelse_2", m_Declaration.Avfall.AvfallsstoffnrFA.Tekst);
				formFields.SetField("Mengde", m_Declaration.Avfall.Mengde);

				// The kg checkbox has the field name "undefined" in the template. ToLower makes
				// the unit test case-insensitive, so "KG" also ticks it, and a unit that is
				// neither kg nor l leaves both boxes Off.
				formFields.SetField("undefined", m_Declaration.Avfall.Maleenhet.ToLower() == "kg" ? "On" : "Off");
				formFields.SetField("liter", m_Declaration.Avfall.Maleenhet.ToLower() == "l" ? "On" : "Off");

				formFields.SetField("Antall kolli", m_Declaration.Avfall.AntallKolli);

				// Each packaging type's Tekst is used directly as the field name, so a box is
				// ticked only when that text matches a checkbox name in the template.
				foreach (Emballasjetype emballasje in m_Declaration.Avfall.Emballasjetyper.Emballasjetype)
					formFields.SetField(emballasje.Tekst, "On");

				foreach (FysiskEgenskap fysiskegenskap in m_Declaration.Avfall.FysiskeEgenskaper.FysiskEgenskap)
					formFields.SetField(fysiskegenskap.Tekst, "On");

				// Each group sets every one of its boxes explicitly. Exactly one is On when the
				// value equals one of the expected strings, and all are Off otherwise; the
				// comparisons are case-sensitive.
				formFields.SetField("Ja", m_Declaration.Opprinnelse == "H" ? "On" : "Off");
				formFields.SetField("Nei", m_Declaration.Opprinnelse == "N" ? "On" : "Off");

				formFields.SetField("Ja_2", m_Declaration.Avfall.InneholderHalogener == "Ja" ? "On" : "Off");
				formFields.SetField("Nei_2", m_Declaration.Avfall.InneholderHalogener == "Nei" ? "On" : "Off");
				formFields.SetField("Vet ikke_2", m_Declaration.Avfall.InneholderHalogener == "Vetikke" ? "On" : "Off");

				formFields.SetField("Ja_3", m_Declaration.Avfall.InneholderTungmetaller == "Ja" ? "On" : "Off");
				formFields.SetField("Nei_3", m_Declaration.Avfall.InneholderTungmetaller == "Nei" ? "On" : "Off");
				formFields.SetField("Vet ikke_3", m_Declaration.Avfall.InneholderTungmetaller == "Vetikke" ? "On" : "Off");

				formFields.SetField("Ja_4", m_Declaration.Avfall.TaalerFrost == "Ja" ? "On" : "Off");
				formFields.SetField("Nei_4", m_Declaration.Avfall.TaalerFrost == "Nei" ? "On" : "Off");
				formFields.SetField("Vet ikke_4", m_Declaration.Avfall.TaalerFrost == "Vetikke" ? "On" : "Off");

				formFields.SetField("Ja_5", m_Declaration.Avfall.TaalerVarme == "Ja" ? "On" : "Off");
				formFields.SetField("Nei_5", m_Declaration.Avfall.TaalerVarme == "Nei" ? "On" : "Off");
				formFields.SetField("Vet ikke_5", m_Declaration.Avfall.TaalerVarme == "Vetikke" ? "On" : "Off");



				formFields.SetField("FLAMMEPUNKT", m_Declaration.Avfall.Flammepunkt);
				formFields.SetField("NÆRMERE BESKRIVELSE", m_Declaration.Avfall.Tilleggsopplysninger);
				formFields.SetField("UNNUMMER", m_Declaration.Avfall.UNnr);		
				formFields.SetField("ADRKLASSE", m_Declaration.Avfall.ADRHovedklasse);

				List<string> emballasjegrupper = new List<string>();
				if (m_Declaration.Avfall.EmballasjeGruppeI == "Ja") emballasjegrupper.Add("I");
				if (m_Declaration.Avfall.EmballasjeGruppeII == "Ja") emballasjegrupper.Add("II");
				if (m_Declaration.Avfall.EmballasjeGruppeIII == "Ja") emballasjegrupper.Add("III");
				if (m_Declaration.Avfall.EmballasjeGruppeIngen == "Ja") emballasjegrupper.Add("Ingen");
				formFields.SetField("EMBALLASJEGR", String.Join(" / ", emballasjegrupper.ToArray()));

				formFields.SetField("ADR", m_Declaration.Avfall.ADR == "Ja" ? "On" : "Off");
				formFields.SetField("RID", m_Declaration.Avfall.RID == "Ja" ? "On" : "Off");
				formFields.SetField("IMDG", m_Declaration.Avfall.IMDG == "Ja" ? "On" : "Off");
				formFields.SetField("Ikke klassifi", m_Declaration.Avfall.IkkeKlassifiseringspliktig == "Ja" ? "On" : "Off");

				// These checkboxes use "Yes" as their on-value rather than "On". A box is ticked
				// when any listed class has exactly that Kode. Field names use a comma for the 2.x
				// subclasses ("2,1") while Kode is matched with a dot ("2.1"). When ADRKlasser is
				// null, the boxes keep their template state.
				if (m_Declaration.Avfall.ADRKlasser != null)
				{
					formFields.SetField("2", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "2").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("2,1", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "2.1").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("2,2", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "2.2").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("2,3", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "2.3").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("3", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "3").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("4.1", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "4.1").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("4.2", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "4.2").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("4.3", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "4.3").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("5.1", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "5.1").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("5.2", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "5.2").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("6.1", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "6.1").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("7", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "7").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("8", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "8").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("9", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "9").FirstOrDefault() != null ? "Yes" : "Off");
					formFields.SetField("M", m_Declaration.Avfall.ADRKlasser.ADRKlasse.Where(a => a.Kode == "M").FirstOrDefault() != null ? "Yes" : "Off");
				}

				if (m_Declaration.SamdeklarasjonsKandidater != null)
				{
					string declarationsNumbers = string.Empty;
					// Fewer than 22 candidates are written as a column table, one line per
					// candidate; 22 or more fall back to a list of numbers only.
					if (m_Declaration.SamdeklarasjonsKandidater.Deklarasjon.Count < 22)
					{
						declarationsNumbers += "  Deklarasjonsnr   Avfallsstoffnummer                                       EalKode                                                                               Mengde\r\n";
						declarationsNumbers += new string('-', 170) + "\r\n";
						// Every row uses the first order line's product name, padded or cut to 50
						// characters, so m_Order.Lines must hold at least one line. The
						// candidate's EAL description is cut to 70 characters, and Mengde is
						// right-aligned in six.
						foreach (SamDeklarasjon samdeclaration in m_Declaration.SamdeklarasjonsKandidater.Deklarasjon)
							declarationsNumbers += String.Format("    {0}      {1} {2}   {3} {4}   {5,6}\r\n", samdeclaration.Nummer, samdeclaration.Avfallsstoffnummer, ToFormattedLength(m_Order.Lines[0].Product.Name, 50), samdeclaration.EalKode, ToFormattedLength(EALDescription(samdeclaration.EalKode), 70), samdeclaration.Mengde);

					}
					else
					{
						// The numbers are appended in a single pass, so the field holds each
						// number once, separated by ", ", and the trailing separator is
						// trimmed afterwards.
						for (int i = 0; i < 1; i++)
						{
							foreach (SamDeklarasjon samdeclaration in m_Declaration.SamdeklarasjonsKandidater.Deklarasjon)
								declarationsNumbers += samdeclaration.Nummer + ", ";
						}
						// TrimEnd removes any trailing run of spaces and commas, so an empty
						// candidate list leaves the field empty.
						declarationsNumbers = declarationsNumbers.TrimEnd(new char[] { ' ', ',' });
					}
					formFields.SetField("Deklarasjonsnummer som inngår i denne samledeklarasjonen", declarationsNumbers);

				}
				// Flattening turns the fields into static page content, so the saved PDF is no
				// longer an editable form. Close writes the output and must come before
				// Process.Start so that the viewer opens a complete file.
				stamper.FormFlattening = true;

				stamper.Close();

				// The shell opens the file with whatever program is associated with .pdf.
				System.Diagnostics.Process.Start(targetFile);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Telretia", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Returns exactly length characters: shorter text is padded with spaces on the right and
		/// longer text is cut. For example, "Oil" with 5 gives "Oil  ". A null text throws.
		/// </summary>
		private string ToFormattedLength(string text, int length)
		{
			if (text.Length < length) return text.PadRight(length, ' ');
			else return text.Substring(0, length);
		}

		private string EALDescription(string code)
		{
			if (TelreTia.Common.BusinessObjects.BOLibrary.WasteCodesList != null)
			{
				// Single quotes in the code are doubled for the DataTable filter expression, and a
				// null code becomes empty. The description is the third column of the first
				// matching row; a missing list or no match returns an empty string.
				DataRow[] result = TelreTia.Common.BusinessObjects.BOLibrary.WasteCodesList.Tables[0].Select("Kode = '" + (code ?? string.Empty).Replace("'", "''") + "'");
				if (result.GetLength(0) > 0)
					return result[0][2].ToString();
				else
					return string.Empty;
			}
			else
				return string.Empty;
		}

		
		public bool CanSendDeclaration
		{
			get 
			{
				// With no declaration or no status, sending is allowed; otherwise Status.Kode must
				// contain "AVVIST" or "PABEGYNT". The single | evaluates both Contains calls, and
				// a null Kode throws.
				return ((m_Declaration != null  && m_Declaration.Status != null) ? m_Declaration.Status.Kode.Contains("AVVIST") | m_Declaration.Status.Kode.Contains("PABEGYNT") : true);
			}
		}
		
		internal bool SendOutgoingDeclaration()
		{
			// Runs the add button's handler with null arguments, then returns whatever
			// m_DeclarationSavedNoError holds after the handler finishes.
			btnDeclarationAdd_Click(null, null);
			return m_DeclarationSavedNoError;
		}

		internal void UpdateQuantity()
		{
			// Replaces the amount text with the order lines' net total, formatted with the current
			// culture's default number format.
			this.txtAmount.Text = this.m_Order.Lines.TotalNet().ToString();
		}


		private void declarationsList_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			// EndEdit commits the pending cell value, such as a checkbox just clicked, so
			// DisplayTotal counts the new value instead of the old one.
			this.declarationsList.EndEdit();
			this.DisplayTotal();
		}


		protected override void Dispose(bool disposing)
		{
			// The designer components are disposed only on an explicit Dispose, before the base
			// control releases its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		


	}
}
