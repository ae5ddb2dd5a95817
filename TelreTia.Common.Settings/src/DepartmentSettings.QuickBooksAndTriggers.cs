/*
 * Exposes a department's QuickBooks export switches, delivery-trigger and external-order options,
 * end-of-day e-mail options, rounding, ticket and seller-form options as typed properties over
 * text setting objects. Each getter loads its setting once through DBAccess.GetAppSetting, scoped
 * by m_Department and given a fallback value. It caches the result in a private field and adds it
 * to the shared m_DepartmentSettings collection, then parses the stored text into bool, int,
 * string or an enum. Each setter converts the value back to text and writes it into that cached
 * object. A setter uses only the field its getter fills, so a property must be read at least once
 * on an instance before it is assigned.
 */
using System;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using System.ComponentModel;
using System.Drawing.Design;

namespace TelreTia.Common.Settings
{
    /// <summary>
    /// Summary description for DepartmentSettings.
    /// </summary>
    public partial class DepartmentSettings : GlobalizedObject
    {
        #region Properties

        #region QuickbooksVendorPO

        /// <summary>
        /// Browsable(false) keeps this property out of a PropertyGrid, and Category groups it under
        /// "DepartmentSettings". The plain-bool properties that follow share this shape: lazy load,
        /// cache, register once, then Boolean.Parse.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_QuickbooksVendorPO_Name",
            Description = "ApplicationSettings_QuickbooksVendorPO_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public bool QuickbooksVendorPO
        {
            // On first read the setting is fetched with a fallback of false; later reads reuse the
            // cached object without another DBAccess call.
            get
            {
                // The null test is the only load guard. It keeps the setting object from being
                // fetched or added to m_DepartmentSettings more than once per instance.
                if (m_QuickBooksVendorPO == null)
                {
                    // The first argument is the stored key and must match it exactly. The second
                    // is the fallback, and m_Department scopes the lookup to this department.
                    m_QuickBooksVendorPO = DBAccess.GetAppSetting("QuickbooksVendorPO", false, null, m_Department, null);
                    // The loaded object joins m_DepartmentSettings, which holds every setting this
                    // instance has read. Each object is added once, on the read that first fills
                    // the field.
                    m_DepartmentSettings.Add(m_QuickBooksVendorPO);

                }
                // Boolean.Parse accepts only "True" or "False", in any letter case and with
                // surrounding spaces trimmed. A stored "1" or empty text throws a FormatException,
                // and null text throws an ArgumentNullException.
                return Boolean.Parse(m_QuickBooksVendorPO.Value);

            }
            set
            {
                // Convert.ToString on a bool writes "True" or "False", which Boolean.Parse in the
                // getter reads back unchanged. This field is filled only by the getter, so the
                // property must have been read first.
                m_QuickBooksVendorPO.Value = Convert.ToString(value);

            }
        }

        #endregion

        #region QBVendorCheck

        /// <summary>
        /// Same lazy bool pattern as QuickbooksVendorPO, stored under the key "QBVendorCheck" with
        /// fallback false.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_QBVendorCheck_Name",
            Description = "ApplicationSettings_QBVendorCheck_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public bool QBVendorCheck
        {
            get
            {
                if (m_QBVendorCheck == null)
                {
                    m_QBVendorCheck = DBAccess.GetAppSetting("QBVendorCheck", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_QBVendorCheck);

                }
                // For example, stored "true" parses to true and stored "False" to false, while any
                // numeric text makes this getter throw.
                return Boolean.Parse(m_QBVendorCheck.Value);

            }
            set
            {
                // Writes "True" or "False" into the cached object. A read must come first so
                // m_QBVendorCheck is not null here.
                m_QBVendorCheck.Value = Convert.ToString(value);

            }
        }

        #endregion

        #region QBVendorCheckLineItems

        /// <summary>
        /// Hidden bool setting under key "QBVendorCheckLineItems". It is a separate stored value
        /// from QBVendorCheck, and neither property reads the other.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_QBVendorCheckLineItems_Name",
            Description = "ApplicationSettings_QBVendorCheckLineItems_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public bool QBVendorCheckLineItems
        {
            get
            {
                if (m_QBVendorCheckLineItems == null)
                {
                    m_QBVendorCheckLineItems = DBAccess.GetAppSetting("QBVendorCheckLineItems", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_QBVendorCheckLineItems);

                }
                // Parsed the same way as the other bool settings, so the stored text must be a
                // Boolean.Parse-compatible "True" or "False".
                return Boolean.Parse(m_QBVendorCheckLineItems.Value);

            }
            set
            {
                m_QBVendorCheckLineItems.Value = Convert.ToString(value);

            }
        }

        #endregion

        #region QBCheckLineItemsSDK

        /// <summary>
        /// Hidden bool setting stored under "QBCheckLineItemsSDK", with fallback false when the
        /// department has no stored value.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_QBCheckLineItemsSDK_Name",
            Description = "ApplicationSettings_QBCheckLineItemsSDK_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public bool QBCheckLineItemsSDK
        {
            get
            {
                if (m_QBCheckLineItemsSDK == null)
                {
                    m_QBCheckLineItemsSDK = DBAccess.GetAppSetting("QBCheckLineItemsSDK", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_QBCheckLineItemsSDK);

                }
                // A FormatException here points to stored text other than "True" or "False".
                return Boolean.Parse(m_QBCheckLineItemsSDK.Value);

            }
            set
            {
                m_QBCheckLineItemsSDK.Value = Convert.ToString(value);

            }
        }

        #endregion

        #region QuickbooksStatementCharge

        /// <summary>
        /// The stored key is spelled "QuickbooksStatementCharge", matching the property rather than
        /// the capital B in the field name m_QuickBooksStatementCharge.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_QuickbooksStatementCharge_Name",
            Description = "ApplicationSettings_QuickbooksStatementCharge_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public bool QuickbooksStatementCharge
        {
            get
            {
                if (m_QuickBooksStatementCharge == null)
                {
                    m_QuickBooksStatementCharge = DBAccess.GetAppSetting("QuickbooksStatementCharge", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_QuickBooksStatementCharge);

                }
                // Returns the cached setting's text parsed as a bool.
                return Boolean.Parse(m_QuickBooksStatementCharge.Value);

            }
            set
            {
                m_QuickBooksStatementCharge.Value = Convert.ToString(value);

            }
        }

        #endregion

        #region QBSalesReceipts

        /// <summary>
        /// Hidden bool setting under key "QBSalesReceipts", loaded lazily with fallback false.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_QBSalesReceipts_Name",
            Description = "ApplicationSettings_QBSalesReceipts_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public bool QBSalesReceipts
        {
            get
            {
                if (m_QBSalesReceipts == null)
                {
                    m_QBSalesReceipts = DBAccess.GetAppSetting("QBSalesReceipts", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_QBSalesReceipts);

                }
                return Boolean.Parse(m_QBSalesReceipts.Value);

            }
            set
            {
                m_QBSalesReceipts.Value = Convert.ToString(value);

            }
        }

        #endregion

        #region AutoAssignInvoiceNumber

        /// <summary>
        /// The property and its stored key are both "AutoAssignInvoiceNumbers", plural, although
        /// the region label is singular.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_AutoAssignInvoiceNumbers_Name",
            Description = "ApplicationSettings_AutoAssignInvoiceNumbers_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public bool AutoAssignInvoiceNumbers
        {
            get
            {
                if (m_AutoAssignInvoiceNumbers == null)
                {
                    m_AutoAssignInvoiceNumbers = DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AutoAssignInvoiceNumbers);

                }
                // Parses the stored text with Boolean.Parse, so only "True" or "False" text is
                // accepted.
                return Boolean.Parse(m_AutoAssignInvoiceNumbers.Value);

            }
            set
            {
                m_AutoAssignInvoiceNumbers.Value = Convert.ToString(value);

            }
        }

        #endregion

        #region UseWeighingType

        /// <summary>
        /// From here most settings are BooleanExtendedNoInherited values stored as integer text.
        /// Browsable(true) lets this one appear in a PropertyGrid under "DepartmentSettings".
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_UseWeighingType_Name",
            Description = "ApplicationSettings_UseWeighingType_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseWeighingType
        {
            get
            {
                if (m_UseWeighingType == null)
                {
                    // The fallback is the integer 0, so a department with no stored value reads as
                    // the enum member whose numeric value is 0.
                    m_UseWeighingType = DBAccess.GetAppSetting("UseWeighingType", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseWeighingType);

                }
                // int.Parse turns the text into a number, and the cast maps it onto the enum
                // without checking that the number names a defined member. Stored "7" yields
                // (BooleanExtendedNoInherited)7, non-numeric text throws a FormatException, and
                // text beyond Int32 range throws an OverflowException.
                return (BooleanExtendedNoInherited)int.Parse(m_UseWeighingType.Value);

            }
            set
            {
                // The enum is stored by its numeric value. A member whose value is 1 is written as
                // "1", which the getter parses back to the same member.
                m_UseWeighingType.Value = Convert.ToString((int)value);
            }
        }

        #endregion

        #region UseProductDeliveryTrigger

        /// <summary>
        /// Integer-backed enum setting grouped under the transport localization category, stored
        /// under "UseProductDeliveryTrigger" with fallback 0.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_UseProductDeliveryTrigger_Name",
            Description = "ApplicationSettings_UseProductDeliveryTrigger_Description",
            Category = "ApplicationSettings_Transport_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseProductDeliveryTrigger
        {
            get
            {
                if (m_UseProductDeliveryTrigger == null)
                {
                    m_UseProductDeliveryTrigger = DBAccess.GetAppSetting("UseProductDeliveryTrigger", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseProductDeliveryTrigger);

                }
                // Same parse-and-cast as UseWeighingType; out-of-range numbers pass through the
                // cast unchanged.
                return (BooleanExtendedNoInherited)int.Parse(m_UseProductDeliveryTrigger.Value);

            }
            set
            {
                m_UseProductDeliveryTrigger.Value = Convert.ToString((int)value);
            }
        }

        #endregion

        #region UseProductGroupDeliveryTrigger

        /// <summary>
        /// Transport-category enum setting under "UseProductGroupDeliveryTrigger". It is
        /// independent of the product and product-type trigger settings around it.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_UseProductGroupDeliveryTrigger_Name",
            Description = "ApplicationSettings_UseProductGroupDeliveryTrigger_Description",
            Category = "ApplicationSettings_Transport_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseProductGroupDeliveryTrigger
        {
            get
            {
                if (m_UseProductGroupDeliveryTrigger == null)
                {
                    m_UseProductGroupDeliveryTrigger = DBAccess.GetAppSetting("UseProductGroupDeliveryTrigger", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseProductGroupDeliveryTrigger);

                }
                // Parses the stored integer text and casts it to BooleanExtendedNoInherited.
                return (BooleanExtendedNoInherited)int.Parse(m_UseProductGroupDeliveryTrigger.Value);

            }
            set
            {
                m_UseProductGroupDeliveryTrigger.Value = Convert.ToString((int)value);
            }
        }

        #endregion

        #region UseProductTypeDeliveryTrigger

        /// <summary>
        /// Transport-category enum setting under "UseProductTypeDeliveryTrigger", fallback 0.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_UseProductTypeDeliveryTrigger_Name",
            Description = "ApplicationSettings_UseProductTypeDeliveryTrigger_Description",
            Category = "ApplicationSettings_Transport_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseProductTypeDeliveryTrigger
        {
            get
            {
                if (m_UseProductTypeDeliveryTrigger == null)
                {
                    m_UseProductTypeDeliveryTrigger = DBAccess.GetAppSetting("UseProductTypeDeliveryTrigger", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseProductTypeDeliveryTrigger);

                }
                // A number that names no enum member still comes back as that raw value.
                return (BooleanExtendedNoInherited)int.Parse(m_UseProductTypeDeliveryTrigger.Value);

            }
            set
            {
                m_UseProductTypeDeliveryTrigger.Value = Convert.ToString((int)value);
            }
        }

        #endregion

        #region UseExternalOrdersOnly

        /// <summary>
        /// The property and its stored key are "ExternalOrdersUseOnly", although the region label
        /// reads UseExternalOrdersOnly. Searches for the key must use the property's spelling.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_ExternalOrdersUseOnly_Name",
            Description = "ApplicationSettings_ExternalOrdersUseOnly_Description",
            Category = "ApplicationSettings_Transport_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ExternalOrdersUseOnly
        {
            get
            {
                if (m_ExternalOrdersUseOnly == null)
                {
                    m_ExternalOrdersUseOnly = DBAccess.GetAppSetting("ExternalOrdersUseOnly", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ExternalOrdersUseOnly);

                }
                // Reads integer text like the other enum settings, unlike
                // ExternalOrdersAdvancedMultipleUse below, which stores words.
                return (BooleanExtendedNoInherited)int.Parse(m_ExternalOrdersUseOnly.Value);

            }
            set
            {
                m_ExternalOrdersUseOnly.Value = Convert.ToString((int)value);
            }
        }

        #endregion

        #region ExternalOrdersAdvancedMultipleUse

        /// <summary>
        /// Unlike its neighbours, this enum setting is stored as the words "False" or "True", not
        /// as integer text. Its getter and setter convert between the two forms.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_ExternalOrdersAdvancedMultipleUse_Name",
            Description = "ApplicationSettings_ExternalOrdersAdvancedMultipleUse_Description",
            Category = "ApplicationSettings_Transport_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ExternalOrdersAdvancedMultipleUse
        {
            get
            {
                if (m_ExternalOrdersAdvancedMultipleUse == null)
                {
                    // The fallback is the string "False", so an unset department reads as the
                    // member with value 0.
                    m_ExternalOrdersAdvancedMultipleUse = DBAccess.GetAppSetting("ExternalOrdersAdvancedMultipleUse", "False", null, m_Department, null);
                    m_DepartmentSettings.Add(m_ExternalOrdersAdvancedMultipleUse);

                }
                // Only the exact, case-sensitive text "False" maps to 0, and any other text maps
                // to 1. For example, stored "True" gives 1, while stored "false" or "0" also gives
                // 1.
                return (BooleanExtendedNoInherited)int.Parse(m_ExternalOrdersAdvancedMultipleUse.Value == "False" ? "0" : "1");

            }
            set
            {
                // Numeric value 0 is written as "False" and every other value as "True". A value
                // of 2 is stored as "True" and reads back as 1, so only 0 and 1 survive a round
                // trip.
                m_ExternalOrdersAdvancedMultipleUse.Value = Convert.ToString((int)value) == "0" ? "False" : "True";
            }
        }

        #endregion

        #region DisableOrdersFilterForNonAdminUsers

        /// <summary>
        /// Browsable enum setting whose localization keys use the "DepartmentSettings_" prefix
        /// instead of "ApplicationSettings_". It is stored as integer text under
        /// "DisableOrdersFilterForNonAdminUsers".
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("DepartmentSettings_DisableOrdersFilterForNonAdminUsers_Name",
            Description = "DepartmentSettings_DisableOrdersFilterForNonAdminUsers_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited DisableOrdersFilterForNonAdminUsers
        {
            get
            {
                if (m_DisableOrdersFilterForNonAdminUsers == null)
                {
                    m_DisableOrdersFilterForNonAdminUsers = DBAccess.GetAppSetting("DisableOrdersFilterForNonAdminUsers", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_DisableOrdersFilterForNonAdminUsers);

                }
                return (BooleanExtendedNoInherited)int.Parse(m_DisableOrdersFilterForNonAdminUsers.Value);

            }
            set
            {
                m_DisableOrdersFilterForNonAdminUsers.Value = Convert.ToString((int)value);
            }
        }

        #endregion

        #region SendDayEmail

        /// <summary>
        /// The property is named SendDayEmail, but its stored key is "SendTicketsAtTheEndOfDay",
        /// matching its localization key. Hidden from property grids.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("DepartmentSettings_SendTicketsAtTheEndOfDay",
            Description = "DepartmentSettings_SendTicketsAtTheEndOfDay_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SendDayEmail
        {
            get
            {
                if (m_SendDayEmail == null)
                {
                    // The lookup uses the key "SendTicketsAtTheEndOfDay", not the property name,
                    // with fallback 0.
                    m_SendDayEmail = DBAccess.GetAppSetting("SendTicketsAtTheEndOfDay", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendDayEmail);

                }
                // Integer text cast to BooleanExtendedNoInherited, as for the other enum settings.
                return (BooleanExtendedNoInherited)int.Parse(m_SendDayEmail.Value);

            }
            set
            {
                m_SendDayEmail.Value = Convert.ToString((int)value);

            }
        }

        #endregion

        #region HourToSend

        /// <summary>
        /// Gets or sets the horuToSend.
        /// </summary>
        /// <value>The horuToSend.</value>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(0),
        GlobalizedProperty("DepartmentSettings_HourToSendEmail_Name",
            Description = "DepartmentSettings_HourToSendEmail_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public string HourToSend
        {
            // Stored under the key "HourToSendEmail" with fallback text "00:00". The value is kept
            // as free text and never parsed as a time.
            get
            {
                if (m_HourToSend == null)
                {
                    m_HourToSend = DBAccess.GetAppSetting("HourToSendEmail", "00:00", null, m_Department, null);
                    m_DepartmentSettings.Add(m_HourToSend);

                }
                // Returns the cached text as is. Nothing checks that it has an hours-and-minutes
                // shape, so any stored string is passed back to the caller.
                return m_HourToSend.Value.ToString();
            }
            set
            {
                // Stores the given string unchanged, without validating or normalizing it.
                m_HourToSend.Value = Convert.ToString(value);
            }
        }

        #endregion

        #region GroupEmailType

        /// <summary>
        /// Enum of type GroupEmailTypes, stored as integer text under "GroupEmailType" and hidden
        /// from property grids.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(GroupEmailTypes.SingleGroupEmail),
        GlobalizedProperty("DepartmentSettings_GroupEmailTypes",
            Description = "DepartmentSettings_GroupEmailTypes_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public GroupEmailTypes GroupEmailType
        {
            get
            {
                if (m_GroupEmailType == null)
                {
                    // The stored fallback is the integer 0.
                    m_GroupEmailType = DBAccess.GetAppSetting("GroupEmailType", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_GroupEmailType);

                }
                // Same parse-and-cast rule: the number is not checked against the defined
                // GroupEmailTypes members.
                return (GroupEmailTypes)int.Parse(m_GroupEmailType.Value);

            }
            set
            {
                m_GroupEmailType.Value = Convert.ToString((int)value);

            }
        }

        #endregion

        #region RoundUpDecimals

        /// <summary>
        /// Integer setting under "RoundUpDecimals" with stored fallback 2, shown in property grids.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(2),
        GlobalizedProperty("ApplicationSettings_RoundUpDecimals_Name",
            Description = "ApplicationSettings_RoundUpDecimals_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public int RoundUpDecimals
        {
            get
            {
                if (m_RoundUpDecimals == null)
                {
                    // A department with no stored value gets 2 here.
                    m_RoundUpDecimals = DBAccess.GetAppSetting("RoundUpDecimals", 2, null, m_Department, null);
                    m_DepartmentSettings.Add(m_RoundUpDecimals);

                }
                // Int32.Parse applies no range check, so stored "-1" or "30" is returned as is.
                // Non-numeric text throws a FormatException.
                return Int32.Parse(m_RoundUpDecimals.Value);

            }
            set
            {
                // Writes the integer as its decimal text, e.g. 3 becomes "3".
                m_RoundUpDecimals.Value = Convert.ToString(value);

            }
        }

        #endregion

        #region SaveTicketWithNewLineItem

        /// <summary>
        /// Hidden enum setting under "SaveTicketWithNewLineItem".
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_SaveTicketWithNewLineItem_Name",
            Description = "ApplicationSettings_SaveTicketWithNewLineItem_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SaveTicketWithNewLineItem
        {
            get
            {
                if (m_SaveTicketWithNewLineItem == null)
                {
                    // The stored fallback is 1, not the 0 used by the other enum settings, so an
                    // unset department reads as the member with numeric value 1.
                    m_SaveTicketWithNewLineItem = DBAccess.GetAppSetting("SaveTicketWithNewLineItem", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SaveTicketWithNewLineItem);

                }
                return (BooleanExtendedNoInherited)int.Parse(m_SaveTicketWithNewLineItem.Value);

            }
            set
            {
                m_SaveTicketWithNewLineItem.Value = Convert.ToString((int)value);

            }
        }

        #endregion

        #region ShowRestricted

        /// <summary>
        /// Browsable enum setting under "ShowRestricted", fallback 0, parsed with
        /// System.Int32.Parse, which is the same method as int.Parse.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("DepartmentSettings_ShowRestricted_Name",
            Description = "DepartmentSettings_ShowRestricted_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ShowRestricted
        {
            get
            {
                if (m_ShowRestricted == null)
                {
                    m_ShowRestricted = DBAccess.GetAppSetting("ShowRestricted", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ShowRestricted);

                }
                return (BooleanExtendedNoInherited)System.Int32.Parse(m_ShowRestricted.Value);

            }
            set
            {
                m_ShowRestricted.Value = Convert.ToString((int)value);

            }
        }

        #endregion

        #region UpdatablePriceLists

        /// <summary>
        /// Browsable enum setting under "UpdatablePriceLists", stored as integer text with fallback
        /// 0.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("DepartmentSettings_UpdatablePriceLists_Name",
            Description = "DepartmentSettings_UpdatablePriceLists_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UpdatablePriceLists
        {
            get
            {
                if (m_UpdatablePriceLists == null)
                {
                    m_UpdatablePriceLists = DBAccess.GetAppSetting("UpdatablePriceLists", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UpdatablePriceLists);

                }
                return (BooleanExtendedNoInherited)System.Int32.Parse(m_UpdatablePriceLists.Value);

            }
            set
            {
                m_UpdatablePriceLists.Value = Convert.ToString((int)value);

            }
        }

        #endregion

        #region AffirmationText

        /// <summary>
        /// Hidden string setting under "AffirmationText". The Editor attribute assigns
        /// ConnectionStringProperty as its UITypeEditor for design-time editing.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        Editor(typeof(ConnectionStringProperty), typeof(System.Drawing.Design.UITypeEditor)),
        GlobalizedProperty("DepartmentSettings_AffirmationText_Name",
            Description = "DepartmentSettings_AffirmationText_Description",
            Category = "DepartmentSettings_AffirmationText_Category"),
        Category("DepartmentSettings")]
        public string AffirmationText
        {
            get
            {
                if (m_AffirmationText == null)
                {
                    // Fetched with an empty-string fallback, so an unset department yields an
                    // empty affirmation text.
                    m_AffirmationText = DBAccess.GetAppSetting("AffirmationText", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AffirmationText);

                }
                // Reads ValueEx instead of Value, the only setting in this part of the class that
                // does. Its getter and setter must keep using the same member.
                return m_AffirmationText.ValueEx.ToString();
            }
            set
            {
                // Writes through ValueEx, pairing with the getter. Like the others, this requires
                // the property to have been read first.
                m_AffirmationText.ValueEx = Convert.ToString(value);
            }
        }

        #endregion

        #region WirelessPad

        /// <summary>
        /// Hidden enum setting under "WirelessPad". Its Category attribute is
        /// "ApplicationSettings", unlike the "DepartmentSettings" category on its neighbours,
        /// though it is still loaded per department.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_Wireless_Pad",
            Description = "ApplicationSettings_Wireless_Pad_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("ApplicationSettings")]
        public BooleanExtendedNoInherited WirelessPad
        {
            get
            {
                if (m_WirelessPad == null)
                {
                    m_WirelessPad = DBAccess.GetAppSetting("WirelessPad", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_WirelessPad);

                }
                // Integer text cast to BooleanExtendedNoInherited.
                return (BooleanExtendedNoInherited)int.Parse(m_WirelessPad.Value);
            }
            set
            {
                m_WirelessPad.Value = Convert.ToString((int)value);

            }
        }

        #endregion

        #region SingleWeightMode

        /// <summary>
        /// Browsable enum setting under "SingleWeightMode", stored as integer text with fallback 0.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_SingleWeightMode_Name",
            Description = "ApplicationSettings_SingleWeightMode_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SingleWeightMode
        {
            get
            {
                if (m_SingleWeightMode == null)
                {
                    m_SingleWeightMode = DBAccess.GetAppSetting("SingleWeightMode", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SingleWeightMode);

                }
                return (BooleanExtendedNoInherited)System.Int32.Parse(m_SingleWeightMode.Value);

            }
            set
            {
                m_SingleWeightMode.Value = Convert.ToString((int)value);

            }
        }

        #endregion

        #region SellerPhoneNumberRequired

        /// <summary>
        /// Hidden enum setting under "SellerPhoneNumberRequired", fallback 0. It is read and
        /// written independently of SellerAddressRequired.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("DepartmentSettings_SellerPhoneNumberRequired_Name",
            Description = "DepartmentSettings_SellerPhoneNumberRequired_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerPhoneNumberRequired
        {
            get
            {
                if (m_SellerPhoneNumberRequired == null)
                {
                    m_SellerPhoneNumberRequired = DBAccess.GetAppSetting("SellerPhoneNumberRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerPhoneNumberRequired);

                }
                return (BooleanExtendedNoInherited)System.Int32.Parse(m_SellerPhoneNumberRequired.Value);

            }
            set
            {
                m_SellerPhoneNumberRequired.Value = Convert.ToString((int)value);

            }
        }

        #endregion

        #region SellerAddressRequired
        /// <summary>
        /// Hidden enum setting under "SellerAddressRequired", fallback 0, using the same
        /// parse-and-cast and read-before-write rules as the other enum settings.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("DepartmentSettings_SellerAddressRequired_Name",
            Description = "DepartmentSettings_SellerAddressRequired_Description",
            Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerAddressRequired
        {
            get
            {
                if (m_SellerAddressRequired == null)
                {
                    m_SellerAddressRequired = DBAccess.GetAppSetting("SellerAddressRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerAddressRequired);

                }
                return (BooleanExtendedNoInherited)System.Int32.Parse(m_SellerAddressRequired.Value);

            }
            set
            {
                m_SellerAddressRequired.Value = Convert.ToString((int)value);

            }
        }
        #endregion
        #endregion Properties
    }
}
