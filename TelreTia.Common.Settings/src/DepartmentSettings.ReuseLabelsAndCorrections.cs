/*
 * Exposes one department's settings as typed properties for a property grid, each backed by a
 * setting record that DBAccess.GetAppSetting loads for m_Department. A getter loads the record
 * only while its backing field is null, caches it, adds it to the shared m_DepartmentSettings
 * collection, and then converts the record's string Value into an int, an enum or plain text.
 * Setters write the new value back into the cached record's Value as text, so each property must
 * be read once before it is assigned. The GlobalizedProperty attributes carry resource keys for
 * localized names, descriptions and categories, and the Editor attributes attach UITypeEditors for
 * printer, file and connection-string values.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using TelreTia.Common;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Settings
{
	#region Department_Settings

	/// <summary>
	/// Class represents settings for selected department
	/// </summary>
	public partial class DepartmentSettings : GlobalizedObject
	{
		#region Application_Settings

		/// <summary>
		/// Use fast tara functionality by default
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseFastTaraByDefault_Name", Description = "ApplicationSettings_UseFastTaraByDefault_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.Yes)]
		public BooleanExtendedNoInherited UseFastTaraByDefault 
		{
			// The record is loaded at most once per backing field: while m_UseFastTaraByDefault is
			// null the getter fetches and registers it, and later reads reuse the cached record.
			// The stored text is parsed with int.Parse and cast to the enum, so non-numeric text
			// throws FormatException, and an integer with no matching member still casts without
			// error.
			get
			{
				if (m_UseFastTaraByDefault == null)
				{
					// The enum default is passed as an int so that it has the same integer form
					// that the getter later parses back from Value.
					m_UseFastTaraByDefault = DBAccess.GetAppSetting("UseFastTaraByDefault", (int)BooleanExtendedNoInherited.Yes, null, m_Department);
					// Registering inside the null check adds each record to m_DepartmentSettings
					// only on the read that creates it, not on every read.
					m_DepartmentSettings.Add(m_UseFastTaraByDefault);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseFastTaraByDefault.Value);
			}

			// The setter writes into the cached record and does not load it, so on a new instance
			// that has never read this property the field is still null and the assignment throws
			// NullReferenceException.
			set
			{
				// The enum is stored as its integer text, the only form the getter can parse back.
				m_UseFastTaraByDefault.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Use volume for piece goods
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseVolume_Name", Description = "ApplicationSettings_UseVolume_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.Yes)]
		public BooleanExtendedNoInherited UseVolume 
		{
			// Same load-once pattern as UseFastTaraByDefault, keyed by "UseVolume" and passing Yes
			// as the default argument.
			get
			{
				if (m_UseVolume == null)
				{
					m_UseVolume = DBAccess.GetAppSetting("UseVolume", (int)BooleanExtendedNoInherited.Yes, null, m_Department);
					m_DepartmentSettings.Add(m_UseVolume);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseVolume.Value);
			}

			set
			{
				// The getter must have run first so that m_UseVolume refers to a record.
				m_UseVolume.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Handle SWI filtering on Einwaage - Schwerkraft
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_SWI_Name", Description = "ApplicationSettings_SWI_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited SWI 
		{
			// Reads the "SWI" record for this department and returns it as the enum, loading and
			// registering it on first use.
			get
			{
				if (m_SWI == null)
				{
					m_SWI = DBAccess.GetAppSetting("SWI", (int)BooleanExtendedNoInherited.Yes, null, m_Department);
					m_DepartmentSettings.Add(m_SWI);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_SWI.Value);
			}

			set
			{
				// Stores the integer text of the enum into the record that the getter cached.
				m_SWI.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Reuse data from last weighing filtering on Einwaage - Schwerkraft
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_ReuseDataFromPreviousWh_Name", Description = "ApplicationSettings_ReuseDataFromLastWh_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.Yes)]
		public BooleanExtendedNoInherited ReuseDataFromLastWeighing 
		{
			// Loads the "ReuseDataFromLastWeighing" record on first read; the related
			// ReuseClientOnly, ReuseCustomFields and ReuseUnitPrice settings read their own
			// records and do not consult this one.
			get
			{
				if (m_ReuseDataFromLastWeighing == null)
				{
					m_ReuseDataFromLastWeighing = DBAccess.GetAppSetting("ReuseDataFromLastWeighing", (int)BooleanExtendedNoInherited.Yes, null, m_Department);
					m_DepartmentSettings.Add(m_ReuseDataFromLastWeighing);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ReuseDataFromLastWeighing.Value);
			}

			set
			{
				// Changes only this record; the dependent reuse settings keep their own stored
				// values.
				m_ReuseDataFromLastWeighing.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Reuse only client from last weighing
		/// This setting is valid only when ReuseDataFromLastWeighing is No
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_ReuseClientOnlyFromLastWeighing_Name", Description = "ApplicationSettings_ReuseClientOnlyFromLastWeighing_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited ReuseClientOnlyFromLastWeighing 
		{
			// The summary makes this setting depend on ReuseDataFromLastWeighing being No, but the
			// getter reads only its own record, so any caller that needs that rule has to read
			// both properties and combine them.
			get
			{
				if (m_ReuseClientOnlyFromLastWeighing == null)
				{
					// Passes No as the default argument for this key.
					m_ReuseClientOnlyFromLastWeighing = DBAccess.GetAppSetting("ReuseClientOnlyFromLastWeighing", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_ReuseClientOnlyFromLastWeighing);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ReuseClientOnlyFromLastWeighing.Value);
			}

			set
			{
				// Writes the integer text of the enum; the value of ReuseDataFromLastWeighing is
				// not checked.
				m_ReuseClientOnlyFromLastWeighing.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Reuse data from last weighing of currently selected project
		/// </summary>
		[ReadOnly(false), Browsable(false), 
		GlobalizedProperty("ApplicationSettings_ReuseDataFromLastWeighingOfProject_Name", Description = "ApplicationSettings_ReuseDataFromLastWeighingOfProject_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited ReuseDataFromLastWeighingOfProject 
		{
			// Browsable(false) keeps this property out of the property grid, but calls from code
			// still load, register and return the record in the same way as the visible settings.
			get
			{
				if (m_ReuseDataFromLastWeighingOfProject == null)
				{
					m_ReuseDataFromLastWeighingOfProject = DBAccess.GetAppSetting("ReuseDataFromLastWeighingOfProject", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_ReuseDataFromLastWeighingOfProject);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ReuseDataFromLastWeighingOfProject.Value);
			}

			set
			{
				// Because the property is hidden from the grid, only code can set it, and that
				// code must read the property first so the cached record exists.
				m_ReuseDataFromLastWeighingOfProject.Value = Convert.ToString((int)value);
			}
		}


		/// <summary>
		/// Reuse custom fields from last weighing
		/// This setting is valid only whne ReuseDataFromLastWeighing is No
		/// </summary>
		[ReadOnly(false), Browsable(false), 
		GlobalizedProperty("ApplicationSettings_ReuseCustomFieldsFromPreviousWh_Name", Description = "ApplicationSettings_ReuseCustomFieldsFromLastWh_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.Yes)]
		public BooleanExtendedNoInherited ReuseCustomFieldsFromLastWeighing 
		{
			// Hidden from the grid and, like ReuseClientOnlyFromLastWeighing, returned without
			// checking ReuseDataFromLastWeighing.
			get
			{
				if (m_ReuseCustomFieldsFromLastWeighing == null)
				{
					// Passes No as the default argument for the
					// "ReuseCustomFieldsFromLastWeighing" key.
					m_ReuseCustomFieldsFromLastWeighing = DBAccess.GetAppSetting("ReuseCustomFieldsFromLastWeighing", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_ReuseCustomFieldsFromLastWeighing);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ReuseCustomFieldsFromLastWeighing.Value);
			}

			set
			{
				m_ReuseCustomFieldsFromLastWeighing.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Reuse unit price from last weighing
		/// This setting is valid only whne ReuseDataFromLastWeighing is No
		/// </summary>
		[ReadOnly(false), Browsable(false), 
		GlobalizedProperty("ApplicationSettings_ReuseUnitPriceFromPreviousWh_Name", Description = "ApplicationSettings_ReuseUnitPriceFromLastWh_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.Yes)]
		public BooleanExtendedNoInherited ReuseUnitPriceFromLastWeighing 
		{
			// Same hidden, load-once enum pattern for the unit-price reuse setting, again without
			// checking ReuseDataFromLastWeighing.
			get
			{
				if (m_ReuseUnitPriceFromLastWeighing == null)
				{
					m_ReuseUnitPriceFromLastWeighing = DBAccess.GetAppSetting("ReuseUnitPriceFromLastWeighing", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_ReuseUnitPriceFromLastWeighing);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ReuseUnitPriceFromLastWeighing.Value);
			}

			set
			{
				// Stores the integer text of the enum into the cached unit-price record.
				m_ReuseUnitPriceFromLastWeighing.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Selected print device name for labels
		/// </summary>
        [Browsable(true),
        GlobalizedProperty("DepartmentSettings_LabelPrinter_Name", Description = "DepartmentSettings_LabelPrinter_Description", Category = "DepartmentSettings_Label_Category"),
        Category("DepartmentSettings"), Editor(typeof(PrinterProperty), typeof(System.Drawing.Design.UITypeEditor))]
		public string LabelPrinterName
		{
			// Returns the stored text directly with no parsing, so no format error can occur here,
			// and an empty string comes back unchanged; string.Empty is the default argument
			// passed for this key.
			get
			{
				if (m_LabelPrinterName == null)
				{
					m_LabelPrinterName = DBAccess.GetAppSetting("LabelPrinterName", string.Empty, null, m_Department);
					m_DepartmentSettings.Add(m_LabelPrinterName);
				}
				return m_LabelPrinterName.Value;
			}
			set
			{
				// ToString is called on the incoming value, so a null assignment throws
				// NullReferenceException before the record is changed. Like the other setters, it
				// needs the getter to have loaded m_LabelPrinterName first.
				m_LabelPrinterName.Value = value.ToString();
			}
		}

		/// <summary>
		/// File name of the label template document
		/// </summary>
        [Browsable(true),
		GlobalizedProperty("DepartmentSettings_LabelTemplate_Name", Description = "DepartmentSettings_LabelTemplate_Description", Category = "DepartmentSettings_Label_Category"),
        Category("DepartmentSettings"), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor))]
		public string LabelTemplate
		{
			// Text setting edited through FileProperty in the grid; the getter returns the stored
			// name exactly as saved and does not check that the file exists.
			get
			{
				if (m_LabelTemplate == null)
				{
					m_LabelTemplate = DBAccess.GetAppSetting("LabelTemplate", string.Empty, null, m_Department);
					m_DepartmentSettings.Add(m_LabelTemplate);
				}
				return m_LabelTemplate.Value;
			}
			set
			{
				// Same rules as LabelPrinterName: the value must not be null, and the record must
				// already be cached by a read.
				m_LabelTemplate.Value = value.ToString();
			}
		}

		/// <summary>
		/// Copies of printed labels
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_LabelCopies", Description = "ApplicationSettings_LabelCopies_Description", Category = "DepartmentSettings_Label_Category"), 
		Category("DepartmentSettings"), DefaultValue(1)]
		public int LabelCopies 
		{
			// Parsed as a plain int: after setting 3, the record holds "3" and the next read
			// returns 3. No range is enforced, so a stored 0 or a negative number is returned as
			// it is.
			get
			{
				if (m_LabelCopies == null)
				{
                    // The default argument is the int 1, the same as the DefaultValue attribute on
                    // this property.
                    m_LabelCopies = DBAccess.GetAppSetting("LabelCopies", 1, null, m_Department);
					m_DepartmentSettings.Add(m_LabelCopies);
				}
				return int.Parse(m_LabelCopies.Value);
			}

			set
			{
				// Convert.ToString(int) produces the text that int.Parse reads back in the getter,
				// for example -2 becomes "-2" and returns as -2.
				m_LabelCopies.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// Set status of second weighing (Status) to Completed, when printing label
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_LabelPrintStatus_Name", Description = "ApplicationSettings_LabelPrintStatus_Description", Category = "DepartmentSettings_Label_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited LabelPrintStatus
		{
			// Loads the "LabelPrintStatus" record once and returns it as the enum; this property
			// only reports the flag, and the status change during printing is not made here.
			get
			{
				if (m_LabelPrintStatus == null)
				{
                    m_LabelPrintStatus = DBAccess.GetAppSetting("LabelPrintStatus", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_LabelPrintStatus);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_LabelPrintStatus.Value);
			}

			set
			{
				// Stores the integer text of the enum in the cached record.
				m_LabelPrintStatus.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// While calculations for kg -> piece transformation use piece correction
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseCorrectionAsPiecesCount_Name", Description = "ApplicationSettings_UseCorrectionAsPiecesCount_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseCorrectionAsPiecesCount
		{
			// Loads the "UseCorrectionAsPiecesCount" record for this department on first read.
			// This is the first of four correction settings that share the same pattern.
			get
			{
				if (m_UseCorrectionAsPiecesCount == null)
				{
					m_UseCorrectionAsPiecesCount = DBAccess.GetAppSetting("UseCorrectionAsPiecesCount", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_UseCorrectionAsPiecesCount);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseCorrectionAsPiecesCount.Value);
			}

			set
			{
				// Writes only this correction flag. The four correction flags are stored
				// independently, and nothing here stops more than one of them from being set to
				// Yes.
				m_UseCorrectionAsPiecesCount.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Correction-as-supply-weight flag: lazy enum setting with No as both the attribute
		/// default and the default argument.
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseCorrectionAsSupplyWeight_Name", Description = "ApplicationSettings_UseCorrectionAsSupplyWeight_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseCorrectionAsSupplyWeight
		{
			get
			{
				if (m_UseCorrectionAsSupplyWeight == null)
				{
					m_UseCorrectionAsSupplyWeight = DBAccess.GetAppSetting("UseCorrectionAsSupplyWeight", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_UseCorrectionAsSupplyWeight);
				}
				// Same parse and cast as the other enum settings, so non-numeric stored text
				// throws FormatException here.
				return (BooleanExtendedNoInherited)int.Parse(m_UseCorrectionAsSupplyWeight.Value);
			}

			set
			{
				m_UseCorrectionAsSupplyWeight.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Correction-as-tara flag: same load-once enum pattern, keyed by "UseCorrectionAsTara".
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseCorrectionAsTara_Name", Description = "ApplicationSettings_UseCorrectionAsTara_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseCorrectionAsTara 
		{
			get
			{
				if (m_UseCorrectionAsTara == null)
				{
					m_UseCorrectionAsTara = DBAccess.GetAppSetting("UseCorrectionAsTara", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_UseCorrectionAsTara);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseCorrectionAsTara.Value);
			}

			set
			{
				// The getter must run before this assignment so that m_UseCorrectionAsTara is not
				// null.
				m_UseCorrectionAsTara.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Correction-lines flag: same load-once enum pattern, keyed by "UseCorrectionLines", with
		/// No as the default.
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseCorrectionLines_Name", Description = "ApplicationSettings_UseCorrectionLines_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseCorrectionLines 
		{
			get
			{
				if (m_UseCorrectionLines == null)
				{
					m_UseCorrectionLines = DBAccess.GetAppSetting("UseCorrectionLines", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_UseCorrectionLines);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseCorrectionLines.Value);
			}

			set
			{
				// Stores the integer text of the enum in the cached correction-lines record.
				m_UseCorrectionLines.Value = Convert.ToString((int)value);
			}
		}

		#endregion

		#region Transport Settings


		/// <summary>
		/// Use delivery date as weighing date
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseDeliveryDateAsWeighingDate_Name", Description = "ApplicationSettings_UseDeliveryDateAsWeighingDate_Description", Category = "ApplicationSettings_Transport_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseDeliveryDateAsWeighingDate 
		{
			// First of the transport settings: loads the "UseDeliveryDateAsWeighingDate" record
			// once and returns it as the enum.
			get
			{
				if (m_UseDeliveryDateAsWeighingDate == null)
				{
					m_UseDeliveryDateAsWeighingDate = DBAccess.GetAppSetting("UseDeliveryDateAsWeighingDate", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_UseDeliveryDateAsWeighingDate);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseDeliveryDateAsWeighingDate.Value);
			}

			set
			{
				// Writes the integer text of the enum into the cached record.
				m_UseDeliveryDateAsWeighingDate.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Check the limits of Delivery date
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseDeliveryDateLimits_Name", Description = "ApplicationSettings_UseDeliveryDateLimits_Description", Category = "ApplicationSettings_Transport_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseDeliveryDateLimits
		{
			// On/off switch for the delivery date limits. The Min and Max properties below are
			// stored separately and are read whatever this switch says.
			get
			{
				if (m_UseDeliveryDateLimits == null)
				{
					m_UseDeliveryDateLimits = DBAccess.GetAppSetting("UseDeliveryDateLimits", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_UseDeliveryDateLimits);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseDeliveryDateLimits.Value);
			}

			set
			{
				// Changing this flag leaves UseDeliveryDateLimitsMin and UseDeliveryDateLimitsMax
				// untouched.
				m_UseDeliveryDateLimits.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Minimum value (-x) for Delivery date
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseDeliveryDateLimitsMin_Name", Description = "ApplicationSettings_UseDeliveryDateLimitsMin_Description", Category = "ApplicationSettings_Transport_Category"), 
		Category("DepartmentSettings"), DefaultValue(0)]
		public int UseDeliveryDateLimitsMin
		{
			// Returned as a signed int parsed from text. Setting -3 stores "-3" and the next read
			// returns -3. Nothing here makes sure that Min is less than or equal to Max.
			get
			{
				if (m_UseDeliveryDateLimitsMin == null)
				{
					m_UseDeliveryDateLimitsMin = DBAccess.GetAppSetting("UseDeliveryDateLimitsMin", 0, null, m_Department);
					m_DepartmentSettings.Add(m_UseDeliveryDateLimitsMin);
				}
				return int.Parse(m_UseDeliveryDateLimitsMin.Value);
			}

			set
			{
				// Stores the number as text with Convert.ToString, the form that int.Parse reads
				// back.
				m_UseDeliveryDateLimitsMin.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// Maximum value (y) for Delivery date
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseDeliveryDateLimitsMax_Name", Description = "ApplicationSettings_UseDeliveryDateLimitsMax_Description", Category = "ApplicationSettings_Transport_Category"), 
		Category("DepartmentSettings"), DefaultValue(0)]
		public int UseDeliveryDateLimitsMax 
		{
			// Upper limit loaded the same way as the lower limit, with 0 as the default argument;
			// the two limits are not compared here.
			get
			{
				if (m_UseDeliveryDateLimitsMax == null)
				{
					m_UseDeliveryDateLimitsMax = DBAccess.GetAppSetting("UseDeliveryDateLimitsMax", 0, null, m_Department);
					m_DepartmentSettings.Add(m_UseDeliveryDateLimitsMax);
				}
				return int.Parse(m_UseDeliveryDateLimitsMax.Value);
			}

			set
			{
				// Writes the number as text without comparing it to UseDeliveryDateLimitsMin.
				m_UseDeliveryDateLimitsMax.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// Handle vehicle type filtering by default
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseVehicleType_Name", Description = "ApplicationSettings_UseVehicleType_Description", Category = "ApplicationSettings_Transport_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseVehicleType
		{
			// Loads the "UseVehicleType" record once per instance and returns it as the enum.
			get
			{
				if (m_UseVehicleType == null)
				{
					m_UseVehicleType = DBAccess.GetAppSetting("UseVehicleType", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_UseVehicleType);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseVehicleType.Value);
			}

			set
			{
				// Stores the integer text of the enum in the cached record.
				m_UseVehicleType.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Use advanced transport documentation
		/// </summary>
		[ReadOnly(false), Browsable(true), 
        GlobalizedProperty("ApplicationSettings_UseAdvancedTransport_Name", Description = "ApplicationSettings_UseAdvancedTransport_Description", Category = "ApplicationSettings_Transport_Category"),
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseAdvancedTransport 
		{
			// Same load-once enum pattern for the advanced transport documentation flag.
			get
			{
				if (m_UseAdvancedTransport == null)
				{
					m_UseAdvancedTransport = DBAccess.GetAppSetting("UseAdvancedTransport", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_UseAdvancedTransport);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseAdvancedTransport.Value);
			}

			set
			{
				// The record must already have been cached by a read of UseAdvancedTransport.
				m_UseAdvancedTransport.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Use cost price for supply transaction
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseCostPrice_Name", Description = "ApplicationSettings_UseCostPrice_Description", Category = "ApplicationSettings_Transport_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.Yes)]
		public BooleanExtendedNoInherited UseCostPrice 
		{
			// Loads the "UseCostPrice" record with Yes as the default argument, matching its
			// DefaultValue attribute.
			get
			{
				if (m_UseCostPrice == null)
				{
					m_UseCostPrice = DBAccess.GetAppSetting("UseCostPrice", (int)BooleanExtendedNoInherited.Yes, null, m_Department);
					m_DepartmentSettings.Add(m_UseCostPrice);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseCostPrice.Value);
			}

			set
			{
				// Stores the integer text of the enum in the cached cost-price record.
				m_UseCostPrice.Value = Convert.ToString((int)value);
			}
		}

		#endregion

		/// <summary>
		/// Use end data from first line when ending transport
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseFirstLineEndDate_Name", Description = "ApplicationSettings_UseFirstLineEndDate_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.Yes)]
		public BooleanExtendedNoInherited UseFirstLineEndDate 
		{
			// Listed under the general category, outside the transport region. It loads
			// "UseFirstLineEndDate" with Yes as the default argument.
			get
			{
				if (m_UseFirstLineEndDate == null)
				{
					m_UseFirstLineEndDate = DBAccess.GetAppSetting("UseFirstLineEndDate", (int)BooleanExtendedNoInherited.Yes, null, m_Department);
					m_DepartmentSettings.Add(m_UseFirstLineEndDate);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseFirstLineEndDate.Value);
			}

			set
			{
				// Writes the integer text of the enum into the cached record.
				m_UseFirstLineEndDate.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// When user confirms deletion of weighings current date is used instead of date of weighing
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_UseCurrentDateWhenDeleteWeighings_Name", Description = "ApplicationSettings_UseCurrentDateWhenDeleteWeighings_Description", Category = "ApplicationSettings_General_Category"), 
		Category("DepartmentSettings"), DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseCurrentDateWhenDeleteWeighings
		{
			// Loads the "UseCurrentDateWhenDeleteWeighings" record once and returns it as the
			// enum; the date choice during deletion is not made here.
			get
			{
				if (m_UseCurrentDateWhenDeleteWeighings == null)
				{
					m_UseCurrentDateWhenDeleteWeighings = DBAccess.GetAppSetting("UseCurrentDateWhenDeleteWeighings", (int)BooleanExtendedNoInherited.No, null, m_Department);
					m_DepartmentSettings.Add(m_UseCurrentDateWhenDeleteWeighings);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseCurrentDateWhenDeleteWeighings.Value);
			}

			set
			{
				// The getter must run first so that the cached record exists.
				m_UseCurrentDateWhenDeleteWeighings.Value = Convert.ToString((int)value);
			}
		}

		#region Export_TransportEnd

		/// <summary>
		/// SQL Connection string for export details of ending transport
		/// </summary>
		[ReadOnly(false), Browsable(true), 
		GlobalizedProperty("ApplicationSettings_ExportSQL_Name", Description = "ApplicationSettings_ExportSQL_Description", Category = "ApplicationSettings_ExportDetails_Category"), 
		Category("DepartmentSettings"), Editor(typeof(ConnectionStringProperty), typeof(System.Drawing.Design.UITypeEditor))]
		public string ExportSQL 
		{
			// Connection string edited through ConnectionStringProperty. It is stored and returned
			// as plain text, with no parsing or validation in this class.
			get
			{
				if (m_ExportSQL == null)
				{
					m_ExportSQL = DBAccess.GetAppSetting("ExportSQL", string.Empty, null, m_Department);
					m_DepartmentSettings.Add(m_ExportSQL);
				}
				// Calling ToString on a string returns that same string, so this returns the
				// stored Value as it is; it throws NullReferenceException if Value is null.
				return m_ExportSQL.Value.ToString();
			}
			set
			{
				// Convert.ToString(string) returns its argument unchanged, so the record holds
				// exactly the assigned text.
				m_ExportSQL.Value = Convert.ToString(value);
			}
		}
		#endregion Export_TransportEnd
		}
	#endregion
}
