/*
 * Exposes per-department options for ID card printing, import folders, exports and several
 * display, search and pricing flags as typed properties of DepartmentSettings. Each property works
 * on one row that DBAccess.GetAppSetting returns for a fixed key and m_Department, and keeps that
 * row in its own field. The row holds its value as text, so each property converts it. Bool
 * options use bool.Parse and Convert.ToString. Enum options use int.Parse and an int cast. Strings
 * pass through, and the signature image is turned into PNG bytes mapped to characters.
 * m_Department must already name the intended department when a property is first touched, because
 * the row fetched then is reused by later gets and sets.
 */
using System;
using System.Data;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Settings
{
	public partial class DepartmentSettings:GlobalizedObject
	{
		/// <summary>
		/// Each option follows the same lazy pattern. On the first get or set, the row is fetched for
		/// this department, using the given default when it does not exist. The row is then added to
		/// m_DepartmentSettings so it is saved with the others, and cached in its field so later
		/// gets skip the database.
		/// </summary>
		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_AllowZeroNetWeight_Name", Description="ApplicationSettings_AllowZeroNetWeight_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public bool AllowZeroNetWeight
		{
			get
			{
                if (m_AllowZeroNetWeight == null)
                {
                    // The key string here must match the one in the setter exactly; otherwise the
                    // getter and setter could each load a different row into the same field.
                    m_AllowZeroNetWeight = DBAccess.GetAppSetting("AllowZeroNetWeight", false, department: m_Department);
                    m_DepartmentSettings.Add(m_AllowZeroNetWeight);
                }
                // bool.Parse accepts only "True" or "False" (any case, surrounding white space
                // allowed), which is what Convert.ToString(bool) writes in the setter; any other
                // stored text makes this getter throw FormatException.
                return bool.Parse(m_AllowZeroNetWeight.Value);
            }

			set
			{
                if (m_AllowZeroNetWeight == null)
                {
                    m_AllowZeroNetWeight = DBAccess.GetAppSetting("AllowZeroNetWeight", false, department: m_Department);
                    m_DepartmentSettings.Add(m_AllowZeroNetWeight);
                }
				// This setter writes through the cached field, loading the row first when no get
				// has done so yet.
				m_AllowZeroNetWeight.Value = Convert.ToString(value);				
			}
		}

		/// <summary>
		/// Like the other options, this setter loads the row itself when needed, so the printer
		/// name can be set before it has been read.
		/// </summary>
		[Browsable(false), Editor(typeof(PrinterProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("DepartmentSettings_CTCIDPrinter_Name", Description="DepartmentSettings_CTCIDPrinter_Description", Category="DepartmentSettings_Printer_Category")]
		[Category("DepartmentSettings")]
		public string CTCIDPrinterName
		{
			// Returns the stored printer name as text; when the department has no row, the result
			// comes from the string.Empty default handed to GetAppSetting.
			get
			{
                if (m_CTCIDPrinterName == null)
                {
                    m_CTCIDPrinterName = DBAccess.GetAppSetting("CTCIDPrinterName", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_CTCIDPrinterName);
                }
                return m_CTCIDPrinterName.Value;
			}

			set
			{
                if (m_CTCIDPrinterName == null)
                {
                    m_CTCIDPrinterName = DBAccess.GetAppSetting("CTCIDPrinterName", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_CTCIDPrinterName);
                }
                // value.ToString() throws NullReferenceException for a null name; by then the row
                // has already been loaded and added to m_DepartmentSettings, and its previous
                // value is kept.
                m_CTCIDPrinterName.Value = value.ToString();
			}
		}

		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_CTCMagStripe_Name", Description="ApplicationSettings_CTCMagStripe_Description", Category="ApplicationSettings_Printer_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited CTCMagStripe
		{
			// The row holds the enum's underlying integer as text. The default passed to
			// GetAppSetting is the integer 0, not an enum member, which matches the integer text
			// the setter writes.
			get
			{
                if (m_CTCMagStripe == null)
                {
                    m_CTCMagStripe = DBAccess.GetAppSetting("CTCMagStripe", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_CTCMagStripe);
                }
                // int.Parse throws on empty or non-numeric text. The cast checks nothing, so any
                // stored integer comes back, even one that matches no BooleanExtendedNoInherited
                // member.
                return (BooleanExtendedNoInherited)int.Parse(m_CTCMagStripe.Value);
			}

			set
			{
                if (m_CTCMagStripe == null)
                {
                    m_CTCMagStripe = DBAccess.GetAppSetting("CTCMagStripe", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_CTCMagStripe);
                }
				// Example: a value whose underlying integer is 2 is stored as "2", and the getter
				// reads it back as (BooleanExtendedNoInherited)2.
				m_CTCMagStripe.Value = Convert.ToString((int)value);				
			}
		}

		[Browsable(false), Editor(typeof(FileProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("DepartmentSettings_CTCIDTemplate_Name", Description="DepartmentSettings_CTCIDTemplate_Description", Category="DepartmentSettings_Printer_Category")]
		[Category("DepartmentSettings")]
		public string CTCIDTemplate
		{
			// Edited through FileProperty, but stored and returned as plain text; nothing here
			// checks that the path exists or points to a usable template.
			get
			{
                if (m_CTCIDTemplate == null)
                {
                    m_CTCIDTemplate = DBAccess.GetAppSetting("CTCIDTemplate", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_CTCIDTemplate);
                }
                return m_CTCIDTemplate.Value;
			}

			set
			{
                if (m_CTCIDTemplate == null)
                {
                    m_CTCIDTemplate = DBAccess.GetAppSetting("CTCIDTemplate", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_CTCIDTemplate);
                }
                // As with the printer name, a null template throws in ToString after the row has
                // been loaded, so a caller clearing the value must pass string.Empty.
                m_CTCIDTemplate.Value = value.ToString();
			}
		}

		[Browsable(false),Editor(typeof(FileProperty),typeof(UITypeEditor))]
		[GlobalizedProperty("DepartmentSettings_CTCApprovalSignature_Name",Description="DepartmentSettings_CTCApprovalSignature_Description",Category="DepartmentSettings_General_Category")]
		[Category("DepartmentSettings")]
		public System.Drawing.Bitmap CTCApprovalSignature
		{
			// Stored as text, not as binary: the PNG bytes are mapped to characters through code
			// page 1252 and kept in ValueEx, not Value, unlike every other option here.
			get
			{
				try	
				{
                    // Unlike the other getters, this one does not test the cached field first, so
                    // each get calls GetAppSetting again and overwrites m_CTCApprovalSignature.
                    m_CTCApprovalSignature = DBAccess.GetAppSetting("CTCApprovalSignature", string.Empty, department: m_Department); //here we are transfering the CTCApprovalSignature value to datastring.
                    // Uses the same code page as the setter, so each character is turned back into
                    // a byte with the same table that produced it.
                    MemoryStream ms = new MemoryStream(System.Text.Encoding.GetEncoding(1252).GetBytes(m_CTCApprovalSignature.ValueEx.ToString()));
                    m_DepartmentSettings.Add(m_CTCApprovalSignature);
                    // For the default string.Empty the stream has zero bytes and the Bitmap
                    // constructor throws, so a department without a stored signature gets null
                    // rather than an image.
                    return new Bitmap(ms);						
				}
				catch
				{
					// Any exception from the fetch, the decoding or the Bitmap constructor becomes
					// null, so callers cannot tell an absent signature from unreadable data.
					return null;
				}
			}

			set
			{
                // The whole setter sits in a try with an empty catch, so it never throws. A null
                // value fails in value.Save, and ValueEx keeps its old text, although the row may
                // already have been loaded and added.
                try
                {
                    if (m_CTCApprovalSignature == null) //here we iitialising m_CTCApprovalSignature.Also checking for null.
                    {
                        m_CTCApprovalSignature = DBAccess.GetAppSetting("CTCApprovalSignature", string.Empty, department: m_Department);
                        m_DepartmentSettings.Add(m_CTCApprovalSignature);
                    }
                    System.IO.MemoryStream memStream = new MemoryStream();
                    // PNG is the format written, but the getter does not depend on it: new
                    // Bitmap(Stream) reads any image format that GDI+ can decode.
                    value.Save(memStream, ImageFormat.Png);
                    // GetBuffer hands back the stream's internal array instead of copying it;
                    // memStream is not used again after this point.
                    byte[] pData = memStream.GetBuffer(); //convert image to data string.
                    // Code page 1252 maps each byte to one character, so the image fits the text
                    // value; Convert.ToString on a string returns that string unchanged.
                    m_CTCApprovalSignature.ValueEx = Convert.ToString(System.Text.Encoding.GetEncoding(1252).GetString(pData));
                }
                catch
                {
                }
			}
		}

		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ExportVoidedTickets_Name", Description="ApplicationSettings_ExportVoidedTickets_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited ExportVoidedTickets
		{
			// Same integer-text storage as CTCMagStripe; empty or non-numeric stored text makes
			// int.Parse throw here on every get.
			get
			{
                if (m_ExportVoidedTickets == null)
                {
                    m_ExportVoidedTickets = DBAccess.GetAppSetting("ExportVoidedTickets", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ExportVoidedTickets);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ExportVoidedTickets.Value);
            }

			set
			{
                if (m_ExportVoidedTickets == null)
                {
                    m_ExportVoidedTickets = DBAccess.GetAppSetting("ExportVoidedTickets", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ExportVoidedTickets);
                }
				// Casting to int before converting stores the numeric value, not the member name,
				// so int.Parse in the getter can read it back.
				m_ExportVoidedTickets.Value = Convert.ToString((int)value);				
			}
		}
		
		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ShowCorrectionWarning_Name", Description="ApplicationSettings_ShowCorrectionWarning_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited ShowCorrectionWarning
		{
			// Lazily loads the ShowCorrectionWarning row; because getter and setter both load it,
			// either can be called first.
			get
			{
                if (m_ShowCorrectionWarning == null)
                {
                    m_ShowCorrectionWarning = DBAccess.GetAppSetting("ShowCorrectionWarning", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ShowCorrectionWarning);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ShowCorrectionWarning.Value);
            }

			set
			{
                if (m_ShowCorrectionWarning == null)
                {
                    m_ShowCorrectionWarning = DBAccess.GetAppSetting("ShowCorrectionWarning", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ShowCorrectionWarning);
                }
				// Writes into the cached row only; the change is not stored by this setter, and it
				// lasts only as long as m_DepartmentSettings keeps the row.
				m_ShowCorrectionWarning.Value = Convert.ToString((int)value);				
			}
		}
		
		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_DisableCorrectionField_Name", Description="ApplicationSettings_DisableCorrectionField_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited DisableCorrectionField
		{
			// Same integer-text pattern, under its own key, so this flag and ShowCorrectionWarning
			// are stored and changed independently.
			get
			{
                if (m_DisableCorrectionField == null)
                {
                    m_DisableCorrectionField = DBAccess.GetAppSetting("DisableCorrectionField", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_DisableCorrectionField);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_DisableCorrectionField.Value);
            }
			
			set
			{
                if (m_DisableCorrectionField == null)
                {
                    m_DisableCorrectionField = DBAccess.GetAppSetting("DisableCorrectionField", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_DisableCorrectionField);
                }
				// Only the number reaches the row. Renaming an enum member keeps existing rows
				// valid, but changing the member's number changes what stored rows mean.
				m_DisableCorrectionField.Value = Convert.ToString((int)value);				
			}
		}

		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_InverseDiscountPercentage_Name", Description="ApplicationSettings_InverseDiscountPercentage_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited InverseDiscountPercentage
		{
			// A stored number that matches no member is returned as is, because the cast does not
			// validate; comparisons against named members then all fail.
			get
			{
                if (m_InverseDiscountPercentage == null)
                {
                    m_InverseDiscountPercentage = DBAccess.GetAppSetting("InverseDiscountPercentage", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_InverseDiscountPercentage);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_InverseDiscountPercentage.Value);
            }

			set
			{
                if (m_InverseDiscountPercentage == null)
                {
                    m_InverseDiscountPercentage = DBAccess.GetAppSetting("InverseDiscountPercentage", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_InverseDiscountPercentage);
                }
				// Example: assigning a member whose underlying value is 1 stores "1", and the next
				// get on this object returns that member without a database call.
				m_InverseDiscountPercentage.Value = Convert.ToString((int)value);				
			}
		}

		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_PercentageBasedWeightReduction_Name", Description="ApplicationSettings_PercentageBasedWeightReduction_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited PercentageBasedWeightReduction
		{
			// Same integer-text storage. The getter throws FormatException rather than falling
			// back to the default when the row holds non-numeric text.
			get
			{
                if (m_PercentageBasedWeightReduction == null)
                {
                    m_PercentageBasedWeightReduction = DBAccess.GetAppSetting("PercentageBasedWeightReduction", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_PercentageBasedWeightReduction);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_PercentageBasedWeightReduction.Value);
            }

			set
			{
                if (m_PercentageBasedWeightReduction == null)
                {
                    m_PercentageBasedWeightReduction = DBAccess.GetAppSetting("PercentageBasedWeightReduction", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_PercentageBasedWeightReduction);
                }
				// Convert.ToString(int) gives plain digits that int.Parse reads back, for example
				// 1 becomes "1" and then 1 again.
				m_PercentageBasedWeightReduction.Value = Convert.ToString((int)value);				
			}
		}

		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ShowWeight2Units_Name", Description="ApplicationSettings_ShowWeight2Units_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited ShowWeight2Units
		{
			// Paired with ShowWeight2UnitsUnit below, but the two are separate rows: setting one
			// does not load or change the other.
			get
			{
                if (m_ShowWeight2Units == null)
                {
                    m_ShowWeight2Units = DBAccess.GetAppSetting("ShowWeight2Units", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ShowWeight2Units);
                }
                // int.Parse runs on every get, even when the row is cached, so a bad stored value
                // keeps throwing until it is overwritten.
                return (BooleanExtendedNoInherited)int.Parse(m_ShowWeight2Units.Value);
            }

			set
			{
                if (m_ShowWeight2Units == null)
                {
                    m_ShowWeight2Units = DBAccess.GetAppSetting("ShowWeight2Units", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ShowWeight2Units);
                }
				m_ShowWeight2Units.Value = Convert.ToString((int)value);				
			}
		}

		[Browsable(false), ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_ShowWeight2UnitsUnit_Name", Description="ApplicationSettings_ShowWeight2UnitsUnit_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public string ShowWeight2UnitsUnit
		{
			// Holds free text with no default attribute. The empty string passed to GetAppSetting
			// is the value for departments without a row.
			get
			{
                if (m_ShowWeight2UnitsUnit == null)
                {
                    m_ShowWeight2UnitsUnit = DBAccess.GetAppSetting("ShowWeight2UnitsUnit", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ShowWeight2UnitsUnit);
                }
                return m_ShowWeight2UnitsUnit.Value.ToString();
			}
			set
			{
                if (m_ShowWeight2UnitsUnit == null)
                {
                    m_ShowWeight2UnitsUnit = DBAccess.GetAppSetting("ShowWeight2UnitsUnit", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ShowWeight2UnitsUnit);
                }
				// Convert.ToString(string) returns its argument unchanged, so a null unit is
				// stored as null, whereas CTCIDPrinterName's value.ToString() throws on null.
				m_ShowWeight2UnitsUnit.Value = Convert.ToString(value);
			}
		}

		[Browsable(false), ReadOnly(false)]
		[GlobalizedProperty("DepartmentSettingss_ImportFolderName_Name", Description="DepartmentSettings_ImportFolderName_Description", Category="DepartmentSettings_General_Category")]
		[Category("DepartmentSettings")]
		public string ImportFolderName
		{
			// The folder and the file name are two separate rows; nothing here joins them into a
			// path or checks that the folder exists.
			get
			{
                if (m_ImportFolderName == null)
                {
                    m_ImportFolderName = DBAccess.GetAppSetting("ImportFolderName", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ImportFolderName);
                }
                return m_ImportFolderName.Value.ToString();
			}
			set
			{
                if (m_ImportFolderName == null)
                {
                    m_ImportFolderName = DBAccess.GetAppSetting("ImportFolderName", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ImportFolderName);
                }
				// Any text, including null or empty, is accepted and stored as given.
				m_ImportFolderName.Value = Convert.ToString(value);
			}
		}

		[Browsable(false), ReadOnly(false)]
		[GlobalizedProperty("DepartmentSettings_ImportFolderFileName_Name", Description="DepartmentSettings_ImportFolderFileName_Description", Category="DepartmentSettings_General_Category")]
		[Category("DepartmentSettings")]
		public string ImportFolderFileName
		{
			// Read independently of ImportFolderName; callers that need both must read both
			// properties.
			get
			{
                if (m_ImportFolderFileName == null)
                {
                    m_ImportFolderFileName = DBAccess.GetAppSetting("ImportFolderFileName", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ImportFolderFileName);
                }
                return m_ImportFolderFileName.Value.ToString();
			}
			set
			{
                if (m_ImportFolderFileName == null)
                {
                    m_ImportFolderFileName = DBAccess.GetAppSetting("ImportFolderFileName", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ImportFolderFileName);
                }
				// As with the folder, no check on characters or length is made before the text is
				// stored.
				m_ImportFolderFileName.Value = Convert.ToString(value);
			}
		}

		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_SearchRefNoOnly_Name", Description="ApplicationSettings_SearchRefNoOnly_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited SearchRefNoOnly
		{
			// Integer-text flag like the others; only the key string tells it apart from its
			// neighbours.
			get
			{
                if (m_SearchRefNoOnly == null)
                {
                    m_SearchRefNoOnly = DBAccess.GetAppSetting("SearchRefNoOnly", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_SearchRefNoOnly);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_SearchRefNoOnly.Value);
            }

			set
			{
                if (m_SearchRefNoOnly == null)
                {
                    m_SearchRefNoOnly = DBAccess.GetAppSetting("SearchRefNoOnly", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_SearchRefNoOnly);
                }
				// Writes the numeric value as text; the row is loaded first when no get has loaded
				// it yet.
				m_SearchRefNoOnly.Value = Convert.ToString((int)value);				
			}
		}

		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ChooseUnit_Name", Description="ApplicationSettings_ChooseUnit_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited ChooseUnit
		{
			// Loaded on first use like the rest; reading it before m_Department is set ties the
			// cached row to whatever department was current then.
			get
			{
                if (m_ChooseUnit == null)
                {
                    m_ChooseUnit = DBAccess.GetAppSetting("ChooseUnit", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ChooseUnit);
                }
                // Parses the cached text on each get and casts it to the enum without a range
                // check.
                return (BooleanExtendedNoInherited)int.Parse(m_ChooseUnit.Value);
            }

			set
			{
                if (m_ChooseUnit == null)
                {
                    m_ChooseUnit = DBAccess.GetAppSetting("ChooseUnit", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ChooseUnit);
                }
				m_ChooseUnit.Value = Convert.ToString((int)value);				
			}
		}

		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ShortenedProductLine_Name", Description="ApplicationSettings_ShortenedProductLine_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited ShortenedProductLine
		{
			// Same integer-text flag pattern under the ShortenedProductLine key.
			get
			{
                if (m_ShortenedProductLine == null)
                {
                    m_ShortenedProductLine = DBAccess.GetAppSetting("ShortenedProductLine", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ShortenedProductLine);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ShortenedProductLine.Value);
            }

			set
			{
                if (m_ShortenedProductLine == null)
                {
                    m_ShortenedProductLine = DBAccess.GetAppSetting("ShortenedProductLine", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_ShortenedProductLine);
                }
				// Example: setting a member whose number is 0 stores "0", which matches the
				// default GetAppSetting receives for a missing row.
				m_ShortenedProductLine.Value = Convert.ToString((int)value);				
			}
		}

		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_PLCreationOnAccCreation_Name", Description="ApplicationSettings_PLCreationOnAccCreation_Description", Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited PLCreationOnAccCreation
		{
			// Integer-text flag; the getter throws if the stored text is not a whole number.
			get
			{
                if (m_PLCreationOnAccCreation == null)
                {
                    m_PLCreationOnAccCreation = DBAccess.GetAppSetting("PLCreationOnAccCreation", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_PLCreationOnAccCreation);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_PLCreationOnAccCreation.Value);
            }

			set
			{
                if (m_PLCreationOnAccCreation == null)
                {
                    m_PLCreationOnAccCreation = DBAccess.GetAppSetting("PLCreationOnAccCreation", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_PLCreationOnAccCreation);
                }
				// Stores the member's number, not its name, like the other enum options.
				m_PLCreationOnAccCreation.Value = Convert.ToString((int)value);				
			}
		}

		[Browsable(true),ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_ExportClientView_Name",Description="ApplicationSettings_ExportClientView_Description",Category="ApplicationSettings_ExportDetails_Category")]
		[Category("DepartmentSettings")]
		public string ExportClientView
		{
			// Browsable(true), so property grids list it, while most options in this file are
			// marked Browsable(false) and stay hidden.
			get
			{
                if (m_ExportClientView == null)
                {
                    m_ExportClientView = DBAccess.GetAppSetting("ExportClientView", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ExportClientView);
                }
                // Returns the stored text; Value.ToString() adds no conversion for string content.
                return m_ExportClientView.Value.ToString();
			}
			set
			{
                if (m_ExportClientView == null)
                {
                    m_ExportClientView = DBAccess.GetAppSetting("ExportClientView", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ExportClientView);
                }
				m_ExportClientView.Value = Convert.ToString(value);
			}
		}

		[Browsable(true),ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_ExportProductView_Name",Description="ApplicationSettings_ExportProductView_Description",Category="ApplicationSettings_ExportDetails_Category")]
		[Category("DepartmentSettings")]
		public string ExportProductView
		{
			// Separate row from ExportClientView; the two are loaded and cached independently.
			get
			{
                if (m_ExportProductView == null)
                {
                    m_ExportProductView = DBAccess.GetAppSetting("ExportProductView", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ExportProductView);
                }
                return m_ExportProductView.Value.ToString();
			}
			set
			{
                if (m_ExportProductView == null)
                {
                    m_ExportProductView = DBAccess.GetAppSetting("ExportProductView", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ExportProductView);
                }
				// Accepts any text; no check here that it names something that exists.
				m_ExportProductView.Value = Convert.ToString(value);
			}
		}
		
		[Browsable(true),ReadOnly(false)]
		[GlobalizedProperty("Parameters",Description="Parameters",Category="ApplicationSettings_ExportDetails_Category")]
		[Category("DepartmentSettings")]
		public string ExportParameters
		{
			// Its GlobalizedProperty name and description both use the plain key "Parameters",
			// unlike the prefixed keys of its neighbours.
			get
			{
                if (m_ExportParameters == null)
                {
                    m_ExportParameters = DBAccess.GetAppSetting("ExportParameters", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ExportParameters);
                }
                return m_ExportParameters.Value.ToString();
			}
			set
			{
                if (m_ExportParameters == null)
                {
                    m_ExportParameters = DBAccess.GetAppSetting("ExportParameters", string.Empty, department: m_Department);
                    m_DepartmentSettings.Add(m_ExportParameters);
                }
				// Stored as given; any format the text needs is up to the code that reads this
				// option.
				m_ExportParameters.Value = Convert.ToString(value);
			}
		}
		
		[Browsable(false),ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ShowPrintPopup_Name",Description="ApplicationSettings_ShowPrintPopup_Description",Category="ApplicationSettings_Printer_Category")]
		[Category("DepartmentSettings")]
		public bool ShowPrintPopup
		{
			// Plain bool option, stored as "True" or "False" text, with false as the default
			// passed to GetAppSetting.
			get
			{
                if (m_ShowPrintPopup == null)
                {
                    m_ShowPrintPopup = DBAccess.GetAppSetting("ShowPrintPopup", false, department: m_Department);
                    m_DepartmentSettings.Add(m_ShowPrintPopup);
                }
                return bool.Parse(m_ShowPrintPopup.Value);
            }

			set
			{
                if (m_ShowPrintPopup == null)
                {
                    m_ShowPrintPopup = DBAccess.GetAppSetting("ShowPrintPopup", false, department: m_Department);
                    m_DepartmentSettings.Add(m_ShowPrintPopup);
                }
				// Convert.ToString(bool) writes "True" or "False", which bool.Parse in the getter
				// reads back.
				m_ShowPrintPopup.Value = Convert.ToString(value);				
			}
		}

		[Browsable(false),ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("DepartmentSettings_m_EnableFolderMonitoring_Name",Description="DepartmentSettings_m_EnableFolderMonitoring_Description",Category="DepartmentSettings_m_EnableFolderMonitoring_Category")]
		[Category("DepartmentSettings")]
		public bool EnableFolderMonitoring
		{
			// Only stores the flag; this code does not read ImportFolderName or
			// ImportFolderFileName or act on them.
			get
			{
                if (m_EnableFolderMonitoring == null)
                {
                    m_EnableFolderMonitoring = DBAccess.GetAppSetting("EnableFolderMonitoring", false, department: m_Department);
                    m_DepartmentSettings.Add(m_EnableFolderMonitoring);
                }
                return bool.Parse(m_EnableFolderMonitoring.Value);
            }

			set
			{
                if (m_EnableFolderMonitoring == null)
                {
                    m_EnableFolderMonitoring = DBAccess.GetAppSetting("EnableFolderMonitoring", false, department: m_Department);
                    m_DepartmentSettings.Add(m_EnableFolderMonitoring);
                }
				// Changes the cached row only; nothing here starts or stops anything when the flag
				// changes.
				m_EnableFolderMonitoring.Value = Convert.ToString(value);				
			}
		}
		
		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_DoNotBuyCheck_Name",Description="ApplicationSettings_DoNotBuyCheck_Description",Category="ApplicationSettings_ExportDetails_Category")]
		[Category("DepartmentSettings")]
		public bool DoNotBuyCheck
		{
			// Bool option under the DoNotBuyCheck key; the getter throws FormatException if the
			// stored text is not a boolean.
			get
			{
                if (m_DoNotBuyCheck == null)
                {
                    m_DoNotBuyCheck = DBAccess.GetAppSetting("DoNotBuyCheck", false, department: m_Department);
                    m_DepartmentSettings.Add(m_DoNotBuyCheck);
                }
                return bool.Parse(m_DoNotBuyCheck.Value);
            }

			set
			{
                if (m_DoNotBuyCheck == null)
                {
                    m_DoNotBuyCheck = DBAccess.GetAppSetting("DoNotBuyCheck", false, department: m_Department);
                    m_DepartmentSettings.Add(m_DoNotBuyCheck);
                }
				// The row is loaded first when needed, so assigning before any get still changes
				// the right row.
				m_DoNotBuyCheck.Value = Convert.ToString(value);				
			}
		}
		
		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_UseInvoicesForBalance_Name",Description="ApplicationSettings_UseInvoicesForBalance_Description",Category="ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited UseInvoicesForBalance
		{
			// Integer-text enum option, unlike the bool options around it, so it is read with
			// int.Parse rather than bool.Parse.
			get
			{
                if (m_UseInvoicesForBalance == null)
                {
                    m_UseInvoicesForBalance = DBAccess.GetAppSetting("UseInvoicesForBalance", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_UseInvoicesForBalance);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_UseInvoicesForBalance.Value);
            }

			set
			{
                if (m_UseInvoicesForBalance == null)
                {
                    m_UseInvoicesForBalance = DBAccess.GetAppSetting("UseInvoicesForBalance", 0, department: m_Department);
                    m_DepartmentSettings.Add(m_UseInvoicesForBalance);
                }
				// Writes the member's number as text; example: a member numbered 1 is stored as
				// "1".
				m_UseInvoicesForBalance.Value = Convert.ToString((int)value);				
			}
		}
		
		[Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_DisableQBCharLimits_Name",Description="ApplicationSettings_DisableQBCharLimits_Description",Category="ApplicationSettings_ExportDetails_Category")]
		[Category("DepartmentSettings")]
		public bool DisableQBCharLimits
		{
			// Bool option with false as the default for departments that have no row.
			get
			{
                if (m_DisableQBCharLimits == null)
                {
                    m_DisableQBCharLimits = DBAccess.GetAppSetting("DisableQBCharLimits", false, department: m_Department);
                    m_DepartmentSettings.Add(m_DisableQBCharLimits);
                }
                return bool.Parse(m_DisableQBCharLimits.Value);
            }

			set
			{
                if (m_DisableQBCharLimits == null)
                {
                    m_DisableQBCharLimits = DBAccess.GetAppSetting("DisableQBCharLimits", false, department: m_Department);
                    m_DepartmentSettings.Add(m_DisableQBCharLimits);
                }
				// Stores "True" or "False"; like every option in this file, the change stays in
				// the cached row object.
				m_DisableQBCharLimits.Value = Convert.ToString(value);				
			}
		}
	}
}
