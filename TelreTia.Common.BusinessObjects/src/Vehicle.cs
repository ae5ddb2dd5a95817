using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Linq;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
/// <summary>
/// Represents a vehicle object.
/// </summary>
public class Vehicle : PersistentObject, ITimeScheduler
{
	#region - - - - - - - - - - - CONSTANTS & LOCAL VARIABLES - - - - - - - - - - -

	/// <summary>
	/// Represents the PersistenObject's global variables.
	/// </summary>
	private const string m_TableName = "Vehicles";
	private const string m_RefNo_ColumnName = "RefNo";
	private const string m_RegNo_ColumnName = "RegNo";
	private const string m_Name_ColumnName = "Name";
	private const string m_Email_ColumnName = "Email";
	private const string m_TelSMS_ColumnName = "TelSMS";
	private const string m_CompanyID_ColumnName = "CompanyID";
	private const string m_VehicleGroupId_ColumnName = "VehicleGroupId";
	private const string m_OwnerId_ColumnName = "OwnerID";
	private const string m_OwnerText_ColumnName = "OwnerText";
	private const string m_DriverText_ColumnName = "DriverText";
	private const string m_InOrOut_ColumnName = "InOrOut";
	private const string m_LastSubRecEdit_ColumnName = "LastSubRecEdit";
	private const string m_UseSubRecords_ColumnName = "UseSubRecords";
	private const string m_LastBackup_ColumnName = "LastBackup";

	private const string m_ValidFromDate_ColumnName = "ValidFromDate";
	private const string m_ValidToDate_ColumnName = "ValidToDate";
	private const string m_ValidDays_ColumnName = "ValidDays";
	private const string m_ValidFromTime_ColumnName = "ValidFromTime";
	private const string m_ValidToTime_ColumnName = "ValidToTime";

	private const string m_Remarks_ColumnName = "Remarks";
	private const string m_IsTrailer_ColumnName = "IsTrailer";
	private const string m_WeighingsBeforeRetare_ColumnName = "WeighingsBeforeRetare";
	private const string m_TarePainted_ColumnName = "TarePainted";
	private const string m_Year_ColumnName = "Year";
	private const string m_Make_ColumnName = "Make";
	private const string m_Model_ColumnName = "Model";
	private const string m_Color_ColumnName = "Color";
	private const string m_State_ColumnName = "State";
	private const string m_UseRetareSchedule_ColumnName = "UseRetareSchedule";
	private const string m_RetareMonday_ColumnName = "RetareMonday";
	private const string m_RetareTuesday_ColumnName = "RetareTuesday";
	private const string m_RetareWednesday_ColumnName = "RetareWednesday";
	private const string m_RetareThursday_ColumnName = "RetareThursday";
	private const string m_RetareFriday_ColumnName = "RetareFriday";
	private const string m_RetareSaturday_ColumnName = "RetareSaturday";
	private const string m_RetareSunday_ColumnName = "RetareSunday";
    private const string m_VehicleImagePath_ColumnName = "VehicleImagePath";
    private const string m_VehicleImage_ColumnName = "VehicleImage";
	private const string m_UseWazzte_ColumnName = "UseWazzte";

	private VehicleGroup m_VehicleGroup;
	private Company m_Company;
	private Client m_Owner;
	private GenericCollection m_VehicleWeights;

	#endregion

	#region - - - - - - - - - - - CONSTRUCTORS - - - - - - - - - - -

	/// <summary>
	/// Initializes a new instance of the <see cref="Vehicle"/> class.
	/// </summary>
	public Vehicle() :base(m_TableName){}

	#endregion

	#region - - - - - - - - - - - PROPERTIES - - - - - - - - - - -

	/// <summary>
	/// Represent the ID of the vehicle.
	/// </summary>
	public int RefNo
	{
		get
		{
			if (IsNew)
			{
				// The first read of RefNo on a new vehicle reserves the next number for the
				// current company, and restoring IsDirty keeps that reservation alone from marking
				// the object as changed. Every later read returns the stored number.
				bool wasDirty = IsDirty;
				base[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName , BOLibrary.CurrentCompany);
				IsDirty = wasDirty;
			}
			return base[m_RefNo_ColumnName].ValueAsInt32();
		}
		set { base[m_RefNo_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the registration number of the vehicle.
	/// </summary>
	public string RegNo
	{
		get { return base[m_RegNo_ColumnName].ValueAsString(); }
		set { base[m_RegNo_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the Company owning the current vehicle.
	/// </summary>
	public Company Company
	{
		get
		{
			if (m_Company == null) m_Company = new Company();
			// The company is loaded only once, and only while the cached instance is still new and
			// the stored ID is positive. A zero or empty ID leaves an empty Company in place.
			if (m_Company.IsNew && base[m_CompanyID_ColumnName].ValueAsInt32() > 0)
			{
				m_Company.Read(base[m_CompanyID_ColumnName].ValueAsInt32());
			}
			return m_Company;
		}
		set
		{
			if (value == null)
			{
				// Null is replaced with an empty Company and the column is cleared, so the getter
				// never returns null.
				m_Company = new Company();
				base[m_CompanyID_ColumnName].Value = DBNull.Value;
			}
			else
			{
				m_Company = value;
				base[m_CompanyID_ColumnName].Value = m_Company.ID;
			}
		}
	}

	/// <summary>
	/// Represents the vehicle group to which this vehicle belongs.
	/// </summary>
	public VehicleGroup VehicleGroup
	{
		get
		{
			if (m_VehicleGroup == null) m_VehicleGroup = new VehicleGroup();
			// This follows the same lazy pattern as Company: the group is read only when the
			// cached instance is new and the stored ID is above zero.
			if (m_VehicleGroup.IsNew && base[m_VehicleGroupId_ColumnName].ValueAsInt32() > 0)
			{
				m_VehicleGroup.Read(base[m_VehicleGroupId_ColumnName].ValueAsInt32());
			}
			return m_VehicleGroup;
		}
		set
		{
			if (value == null)
			{
				// Null clears the column and leaves an empty group, which Write will still pass to
				// VehicleGroup.Write.
				m_VehicleGroup = new VehicleGroup();
				base[m_VehicleGroupId_ColumnName].Value = DBNull.Value;
			}
			else
			{
				m_VehicleGroup = value;
				base[m_VehicleGroupId_ColumnName].Value = m_VehicleGroup.ID;
			}
		}
	}

	/// <summary>
	/// Represents the customer to which this vehicle belongs to.
	/// </summary>
	public Client Owner
	{
		get
		{
			if (m_Owner == null) m_Owner = new Client();
			// The owner is loaded lazily on first access, and only when OwnerID is greater than
			// zero.
			if (m_Owner.IsNew && base[m_OwnerId_ColumnName].ValueAsInt32() > 0)
			{
				m_Owner.Read(base[m_OwnerId_ColumnName].ValueAsInt32());
			}
			return m_Owner;
		}
		set
		{
			if (value == null)
			{
				m_Owner = new Client();
				base[m_OwnerId_ColumnName].Value = DBNull.Value;
			}
			else
			{
				m_Owner = value;
				base[m_OwnerId_ColumnName].Value = m_Owner.ID;
			}
		}
	}

	/// <summary>
	/// Name of Vehicle.
	/// </summary>
	public string Name
	{
		get { return base[m_Name_ColumnName].ValueAsString(); }
		set { base[m_Name_ColumnName].Value = value; }
	}

	/// <summary>
	/// Email of Vehicle.
	/// </summary>
	public string Email
	{
		get { return base[m_Email_ColumnName].ValueAsString(); }
		set { base[m_Email_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the vehicle's TelSMS number.
	/// </summary>
	public string TelSMS
	{
		get { return base[m_TelSMS_ColumnName].ValueAsString(); }
		set { base[m_TelSMS_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the remarks for the current vehicle.
	/// </summary>
	public string Remarks
	{
		get { return base[m_Remarks_ColumnName].ValueAsString(); }
		set { base[m_Remarks_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the name of the vehicle's owner.
	/// </summary>
	public string OwnerText
	{
		get { return base[m_OwnerText_ColumnName].ValueAsString(); }
		set { base[m_OwnerText_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the name of the vehicle's driver.
	/// </summary>
	public string DriverText
	{
		get { return base[m_DriverText_ColumnName].ValueAsString(); }
		set { base[m_DriverText_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the rule defining where to take the vehicle
	/// from the scale for an ordinary unloading, weighin (false)
	/// or weighout (true).
	/// </summary>
	public bool InOrOut
	{
		get { return base[m_InOrOut_ColumnName].ValueAsBoolean(); }
		set { base[m_InOrOut_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the last edit date of the vehicle weigts.
	/// </summary>
	public DateTime LastSubRecEdit
	{
		get { return base[m_LastSubRecEdit_ColumnName].ValueAsDate(); }
		set { base[m_LastSubRecEdit_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents if the vehicle uses subrecords or not.
	/// </summary>
	public bool UseSubRecords
	{
		get { return base[m_UseSubRecords_ColumnName].ValueAsBoolean(); }
		set { base[m_UseSubRecords_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents if the vehicle is a trailer or truck.
	/// </summary>
	public bool IsTrailer
	{
		get { return base[m_IsTrailer_ColumnName].ValueAsBoolean(); }
		set { base[m_IsTrailer_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the last backup made of all weighings.
	/// </summary>
	public DateTime LastBackup
	{
		get { return base[m_LastBackup_ColumnName].ValueAsDate(); }
		set { base[m_LastBackup_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represents the maximum weighings before the next retare is mandatory
	/// (when doing normal weighings, not for the driving school)
	/// </summary>
	public Int32 WeighingsBeforeRetare
	{
		get { return base[m_WeighingsBeforeRetare_ColumnName].ValueAsInt32(); }
		set { base[m_WeighingsBeforeRetare_ColumnName].Value = value; }
	}

    public string VehicleImagePath
    {
        get { return base[m_VehicleImagePath_ColumnName].ValueAsString(); }
        set { base[m_VehicleImagePath_ColumnName].Value = value; }
    }

    public Bitmap VehicleImage
    {
        get
        {
            try
            {
                // The image column holds PNG bytes as text, one character per byte in code page
                // 1252. Reading encodes the text back to bytes with that same page. Any decoding
                // or image error returns null rather than throwing.
                Encoding enc1252 = Encoding.GetEncoding(1252);
                MemoryStream ms = new MemoryStream(enc1252.GetBytes(base[m_VehicleImage_ColumnName].ValueAsString()));
                return new Bitmap(ms);
            }
            catch
            {
                return null;
            }
        }
        set
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                Encoding enc1252 = Encoding.GetEncoding(1252);

                // The image is always saved as PNG, whatever format it had in memory.
                value.Save(ms, ImageFormat.Png);
                // GetBuffer returns the whole internal buffer, which can be longer than the bytes
                // written, so the stored text can carry trailing zero bytes past the PNG data.
                byte[] bt = ms.GetBuffer();
                // Code page 1252 maps each byte to one character, so the getter can turn the text
                // back into the same bytes. Any failure here, including a null value, is swallowed
                // and leaves the column unchanged.
                base[m_VehicleImage_ColumnName].Value = enc1252.GetString(bt, 0, bt.Length);
            }
            catch
            {
            }
        }
    }

    /// <summary>
	/// Represents the last VehicleWeight.
	/// </summary>
	public VehicleWeight LastVehicleWeight
	{
		get
		{
			GenericCollection lst = new GenericCollection("VehicleWeights");
			// This queries the database on every access and is never cached. The highest ID is
			// taken as the most recent weight, and an empty result gives a new, unsaved
			// VehicleWeight instead of null.
			lst.Criteria = "RecordDeleted = 0 AND VehicleID = " + this.ID;
			lst.OrderBy = "ID desc";
			lst.ReadCollection();
			if (lst.Count > 0)
				return (VehicleWeight)lst[0];
			else
				return new VehicleWeight();
		}
	}

	/// <summary>
	/// When a group of tares are taken, they are summed and saved as a 
	/// virtual pre-weigh.
	/// </summary>
	public VehicleWeight VehicleWeightsSum
	{
		get
		{
			GenericCollection lst = new GenericCollection("VehicleWeights");
			// The summed tare is looked up among rows marked deleted with the remark TSUM, so it
			// never shows in VehicleWeights or LastVehicleWeight.
			lst.Criteria = "Remarks = 'TSUM' AND RecordDeleted = 1 AND VehicleID = " + this.ID;
			lst.OrderBy = "ID desc";
			lst.ReadCollection();
			if (lst.Count > 0)
				return (VehicleWeight)lst[0];
			else
				return new VehicleWeight();
		}
	}

	public GenericCollection VehicleWeights
	{
		get
		{
			// The list is read once and then cached, ordered by Remarks. Weights written
			// afterwards are not seen until the setter replaces or clears the cache.
			if (m_VehicleWeights == null)
			{
				m_VehicleWeights = new GenericCollection("VehicleWeights");
				m_VehicleWeights.Criteria = "RecordDeleted = 0 AND VehicleID = " + this.ID;
				m_VehicleWeights.OrderBy = m_Remarks_ColumnName;
				m_VehicleWeights.ReadCollection();
			}

			return m_VehicleWeights;
		}
		set
		{
			m_VehicleWeights = value;
		}
	}

	public List<VehicleWeight> VehicleWeightsOnVehicleType(int scaleIndex, bool useSplitScales)
	{
		// Default: send all weights since the usage of vehicleTypes are not set.
		List<VehicleWeight> vehicleWeights = this.VehicleWeights.ToList<VehicleWeight>();

		// When vehicle types are off, every weight is returned. Scale 1 keeps only type A, scale 2
		// only type B, and any other index with split scales keeps only A+B. Any other case keeps
		// the full list, and a filter can return an empty list.
		if (BOLibrary.UseVehicleType)
		{
			// A: Get all VehicleWeights with {VehicleType = A}. Always first choice
			if (scaleIndex == 1)
				vehicleWeights = VehicleWeights.ToList<VehicleWeight>().Where(v => v.VehicleType.Name == "A").ToList();

			// B: Get all VehicleWeights with {VehicleType = B}. Always second choice
			else if (scaleIndex == 2)
				vehicleWeights = VehicleWeights.ToList<VehicleWeight>().Where(v => v.VehicleType.Name == "B").ToList();

			// A+B: Get all VehicleWeights with {VehicleType = A+B}. Preferred but NOT mandatory
			else if (useSplitScales)
				vehicleWeights = VehicleWeights.ToList<VehicleWeight>().Where(v => v.VehicleType.Name == "A+B").ToList();
		}

		return vehicleWeights;
	}



	/// <summary>
	/// Represents how much the vehicle weighs when pained.
	/// Note! This is not the Tara!
	/// </summary>
	public Decimal TarePainted
	{
		get { return base[m_TarePainted_ColumnName].ValueAsDecimal(); }
		set { base[m_TarePainted_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent if vehicle use Retare schedule or not.
	/// </summary>
	public Boolean UseRetareSchedule
	{
		get { return base[m_UseRetareSchedule_ColumnName].ValueAsBoolean(); }
		set { base[m_UseRetareSchedule_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent if Retaring is mandatory on Mondays.
	/// </summary>
	public Boolean RetareMonday
	{
		get { return base[m_RetareMonday_ColumnName].ValueAsBoolean(); }
		set { base[m_RetareMonday_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent if Retaring is mandatory on Thuesdays.
	/// </summary>
	public Boolean RetareTuesday
	{
		get { return base[m_RetareTuesday_ColumnName].ValueAsBoolean(); }
		set { base[m_RetareTuesday_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent if Retaring is mandatory on Wednesdays.
	/// </summary>
	public Boolean RetareWednesday
	{
		get { return base[m_RetareWednesday_ColumnName].ValueAsBoolean(); }
		set { base[m_RetareWednesday_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent if Retaring is mandatory on Thursdays.
	/// </summary>
	public Boolean RetareThursday
	{
		get { return base[m_RetareThursday_ColumnName].ValueAsBoolean(); }
		set { base[m_RetareThursday_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent if Retaring is mandatory on Fridays.
	/// </summary>
	public Boolean RetareFriday
	{
		get { return base[m_RetareFriday_ColumnName].ValueAsBoolean(); }
		set { base[m_RetareFriday_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent if Retaring is mandatory on Saturdays.
	/// </summary>
	public Boolean RetareSaturday
	{
		get { return base[m_RetareSaturday_ColumnName].ValueAsBoolean(); }
		set { base[m_RetareSaturday_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent if Retaring is mandatory on Sundays.
	/// </summary>
	public Boolean RetareSunday
	{
		get { return base[m_RetareSunday_ColumnName].ValueAsBoolean(); }
		set { base[m_RetareSunday_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent the date from which the account is valid.
	/// </summary>
	public DateTime ValidFromDate
	{
		get { return base[m_ValidFromDate_ColumnName].ValueAsDate(); }
		set { base[m_ValidFromDate_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent the date to which the account is valid.
	/// </summary>
	public DateTime ValidToDate
	{
		get { return base[m_ValidToDate_ColumnName].ValueAsDate(); }
		set { base[m_ValidToDate_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent the Days on which the account is valid.
	/// </summary>
	public Int32 ValidDays
	{
		get { return base[m_ValidDays_ColumnName].ValueAsInt32(); }
		set { base[m_ValidDays_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent the time from which the account is valid.
	/// </summary>
	public string ValidFromTime
	{
		get { return base[m_ValidFromTime_ColumnName].ValueAsString(); }
		set { base[m_ValidFromTime_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent the time to which the account is valid.
	/// </summary>
	public string ValidToTime
	{
		get { return base[m_ValidToTime_ColumnName].ValueAsString(); }
		set { base[m_ValidToTime_ColumnName].Value = value; }
	}

	/// <summary>
	/// Checks whether we're within the allowed weighing date/time period.
	/// </summary>
	/// <param name="onDate"></param>
	/// <returns>True/false</returns>
	public bool IsValidOnDate(DateTime onDate)
	{
		return TimeScheduler.IsValidOnDate(this, onDate);
	}

	/// <summary>
	/// Represent the year when vehicle was made.
	/// </summary>
	public string Year
	{
		get { return base[m_Year_ColumnName].ValueAsString(); }
		set { base[m_Year_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent the manifacturer of the vehicle.
	/// </summary>
	public string Make
	{
		get { return base[m_Make_ColumnName].ValueAsString(); }
		set { base[m_Make_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent the model of the vehicle.
	/// </summary>
	public string Model
	{
		get { return base[m_Model_ColumnName].ValueAsString(); }
		set { base[m_Model_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent the color of the vehicle.
	/// </summary>
	public string Color
	{
		get { return base[m_Color_ColumnName].ValueAsString(); }
		set { base[m_Color_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent the State of the vehicle.
	/// </summary>
	public string State
	{
		get { return base[m_State_ColumnName].ValueAsString(); }
		set { base[m_State_ColumnName].Value = value; }
	}

	/// <summary>
	/// Represent if Use Wazzte.
	/// </summary>
	public Boolean UseWazzte
	{
		get { return base[m_UseWazzte_ColumnName].ValueAsBoolean(); }
		set { base[m_UseWazzte_ColumnName].Value = value; }
	}

	#endregion

	#region - - - - - - - - - - - METHODS - - - - - - - - - - -

	/// <summary>
	/// Writes the current vehicle.
	/// </summary>
	/// <returns>True representing operation success.</returns>
	public override bool Write()
	{
		bool result = true;
		try
		{
			// The group is written before the vehicle inside one transaction, so a failure in
			// either rolls back both. A false result from either write is still committed; only an
			// exception rolls back.
			Engine.BeginTransaction();

			// The group is written only if it was touched through the property or setter in this
			// instance.
			if (m_VehicleGroup != null)
				result &= this.VehicleGroup.Write();

			result &= base.Write();

			Engine.CommitTransaction();
		}
		catch (Exception x)
		{
			Engine.RollbackTransaction();
			throw x;
		}
		return result;
	}

    public bool UseFastTaraOnDepartment(int departmentID)
    {
        // The department setting is read as an integer TaraMode, with "0" used when it is missing.
        TaraMode fastTaraDepartment = (TaraMode)Convert.ToInt32(DBAccess.GetDBSettings(departmentID, "UseFastTara", "0"));

        // Fast tare needs at least one stored weight. Under UseFastTaraFromVehicles it also needs
        // UseSubRecords on this vehicle.
        if (((fastTaraDepartment == TaraMode.UseFastTaraFromVehicles && this.UseSubRecords) || (fastTaraDepartment == TaraMode.AlwaysUseFastTara)) && VehicleWeights.Count >= 1)
            return true;
        else
            return false;
    }


	/// <summary>
	/// Returns a list of vehicles using certian optional selection criterias
	/// </summary>
	/// <param name="companyID"></param>
	/// <param name="groupID"></param>
	/// <param name="selectionCriteria"></param>
	/// <param name="orderColumns"></param>
	/// <returns></returns>
	public static GenericCollection GetVehicles(int? companyID, int? groupID, string selectionCriteria, string orderColumns)
	{
		// Deleted vehicles are always excluded. selectionCriteria is wrapped in brackets so that
		// an OR inside it cannot escape the other conditions.
		StringBuilder sb = new StringBuilder("(RecordDeleted = 0)");

		sb.Append(String.IsNullOrEmpty(selectionCriteria) ? String.Empty : " AND (" + selectionCriteria + ")");

		if (companyID.HasValue)
			sb.Append(" AND (" + m_CompanyID_ColumnName + " = " + companyID.ToString() + ")");
		if (groupID.HasValue)
			sb.Append(" AND (VehicleGroupID = " + groupID.ToString() + ")");

		GenericCollection lst = new GenericCollection(m_TableName);
		lst.Criteria = sb.ToString();

		if (!String.IsNullOrEmpty(orderColumns)) lst.OrderBy = orderColumns;
		lst.ReadCollection();
		// An empty result returns null rather than an empty collection, so callers must check for
		// null.
		if (lst.Count == 0)
			lst = null;

		return lst;
	}

	/// <summary>
	/// Checks whether or not the tara should be overwritten from the order
	/// or if it's safe to use what's already there. In the latter case, update
	/// the UseCount.
	/// </summary>
	/// <param name="vehicleWeight"></param>
	/// <param name="order"></param>
	public void UpdateTareUsed(VehicleWeight vehicleWeight, Order order)
	{
		UpdateTareUsed(vehicleWeight, order, null);
	}
	/// <summary>
	/// Checks whether or not the tara should be overwritten from the order
	/// or if it's safe to use what's already there. In the latter case, update
	/// the UseCount.
	/// </summary>
	/// <param name="vehicleWeight"></param>
	/// <param name="order"></param>
	/// <param name="user"></param>
	public void UpdateTareUsed(VehicleWeight vehicleWeight, Order order, User user)
	{
		// This reads settings from order.Vehicle, not from this, while the retare checks below use
		// this vehicle's schedule flags.
		if (!order.Vehicle.UseSubRecords) return;

		int i = 0;
		bool tareWeighingFound = false;

		// This finds the first order line whose unit category is not M3Stk. That line's tare and tare
		// time are used below. If no such line exists, nothing is updated.
		for (int j = 0; j < order.Lines.Count; j++)
		{
			if (order.Lines[j].Product.Unit.Category != (int)UnitCategory.M3Stk)
			{
				i = j;
				tareWeighingFound = true;
			}
			if(tareWeighingFound)
                {
				break;
				}
		}

		if (tareWeighingFound)
		{
			// First, check if a weight is given or there's only one
			if ((vehicleWeight != null && !vehicleWeight.IsNew) || order.Vehicle.VehicleWeights.Count == 1)
			{
				// A saved weight passed in wins. Otherwise the vehicle's only weight is used.
				VehicleWeight vw = (vehicleWeight != null && !vehicleWeight.IsNew) ? vehicleWeight : order.Vehicle.VehicleWeights[0] as VehicleWeight;

				//if there is some schedule set, this should override date limitation
				if (this.UseRetareSchedule)
				{
					if (!this.TareScheduleValid(vw, order) || order.ProjectType.IgnoreTare)
					{
                        // A Railway department with project type RefNo 1 takes the cleaned order
                        // tare instead of the line tare. Resetting UseCount restarts the weighing
                        // count for the new tare.
                        vw.TaraWeight = (order.Department.SpecialType == SpecialTypes.Railway && order.ProjectType.RefNo == 1) ? order.TareClean : order.Lines[i].Tara;
						vw.UseCount = 0;
						vw.TaraDate = order.Lines[i].TaraDateTime;
						if (user != null && !user.IsNew) vw.User = user;
						vw.Write();
					}
					else //Tare OK
					{
						// The stored tare is reused, and each reuse counts toward
						// WeighingsBeforeRetare.
						vw.UseCount++;
						vw.Write();
					}
				}
				else//Dates are not set, tare will be used on Retare interval and Weighings interval
				{
					//Handling USA doesn't need a tarereading the same day as weighing.
					if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
					{
						// In WeighingSystem, WeighingsBeforeRetare acts as a day limit (see
						// TareValidUSA), not a weighing count.
						if (!this.TareValidUSA(vw, order) || order.ProjectType.IgnoreTare)
						{
                            vw.TaraWeight = (order.Department.SpecialType == SpecialTypes.Railway && order.ProjectType.RefNo == 1) ? order.TareClean : order.Lines[i].Tara;
							vw.UseCount = 0;
							vw.TaraDate = order.Lines[i].TaraDateTime;
							if (user != null && !user.IsNew) vw.User = user;
							vw.Write();
						}
						else //Tare OK
						{
							vw.UseCount++;
							vw.Write();
						}

					}
					else
					{
						if (!this.TareValid(vw, order) || order.ProjectType.IgnoreTare)
						{
                            vw.TaraWeight = (order.Department.SpecialType == SpecialTypes.Railway && order.ProjectType.RefNo == 1) ? order.TareClean : order.Lines[i].Tara;
							vw.UseCount = 0;
							vw.TaraDate = order.Lines[i].TaraDateTime;
							if (user != null && !user.IsNew) vw.User = user;
							vw.Write();
						}
						else //Tare OK
						{
							vw.UseCount++;
							vw.Write();
						}
					}
				}
			}
			else if (order.Vehicle.VehicleWeights.Count == 0)
			{
				//If there are no tare found, create a new one with the geivven data
				VehicleWeight newVehicleWeight = new VehicleWeight();
				// With no stored weight, a first one is created with remark A. Unlike the update
				// branches, it always takes the line tare, even on Railway.
				newVehicleWeight.TaraWeight = order.Lines[i].Tara;
				newVehicleWeight.MaxWeight = 0;
				newVehicleWeight.Vehicle = order.Vehicle;
				newVehicleWeight.Remarks = "A";
				newVehicleWeight.UseCount = 0;
				newVehicleWeight.TaraDate = order.Lines[i].TaraDateTime;
				if (user != null && !user.IsNew) newVehicleWeight.User = user;
				newVehicleWeight.Write();
			}
			else
			{
				//problems with combo, if only new tara is choose, it is not the first choise
				if (order.Vehicle.VehicleWeights.Count > 1 && order.Lines[i].CarRef > 0)
				{
					try
					{
						VehicleWeight vw = new VehicleWeight();
						vw.Read(order.Lines[i].CarRef);
						vw.TaraWeight = order.Lines[i].Tara;
						vw.UseCount = 0;
						vw.TaraDate = order.Lines[i].TaraDateTime;
						if (user != null && !user.IsNew) vw.User = user;
						vw.Write();
					}
					catch { }
				}
			}
		}		
	}

	/// <summary>
	/// Checks whether the tara value is valid by the time rules.
	/// </summary>
	/// <param name="vehicleWeight"></param>
	/// <param name="order"></param>
	/// <returns></returns>
	public bool TareValid(VehicleWeight vehicleWeight, Order order)
	{
		// An unsaved weight is always treated as valid.
		if (vehicleWeight.IsNew) return true;

		int mintimeinterval = Convert.ToInt32(DBAccess.GetAppSetting("RetaraInterval", 0, null, order.Department, null).Value);
		TimeSpan timesincelastretare = DateTime.Now.Subtract(vehicleWeight.TaraDate);
		// A RetaraInterval of 0 turns off the age check. With an interval of 7, a tare is valid
		// while it is under 7 full days old. A negative setting makes the check fail.
		bool timesincelastretareok = (mintimeinterval == 0 || (mintimeinterval > 0 && timesincelastretare < new TimeSpan(mintimeinterval, 0, 0, 0)));
		// WeighingsBeforeRetare = 0 turns off the count limit. With a limit of 5, UseCount values
		// 0 to 4 are valid and 5 forces a retare.
		bool weighingssincelastretareok = (vehicleWeight.Vehicle.WeighingsBeforeRetare == 0 || (vehicleWeight.Vehicle.WeighingsBeforeRetare > 0 && vehicleWeight.Vehicle.WeighingsBeforeRetare > vehicleWeight.UseCount));

		return timesincelastretareok && weighingssincelastretareok;
	}
	// USA. To not get double tarereadings on entering and leaving we could not use timeinterval. But atleat not the same day
	/// <summary>
	/// Checks whether the tara value is valid by the time rules.
	/// </summary>
	/// <param name="vehicleWeight"></param>
	/// <param name="order"></param>
	/// <returns></returns>
	public bool TareValidUSA(VehicleWeight vehicleWeight, Order order)
	{			
		// Only calendar dates are compared, so the time of day is ignored. With
		// WeighingsBeforeRetare = 2, a tare taken yesterday is valid (1 < 2) and one from two days
		// ago is not. A value of 0 never expires, and a negative value is always invalid.
		TimeSpan timesincelastretare = DateTime.Now.Date.Subtract(vehicleWeight.TaraDate.Date);			
		bool weighingssincelastretareok = (vehicleWeight.Vehicle.WeighingsBeforeRetare == 0 || (vehicleWeight.Vehicle.WeighingsBeforeRetare > 0 && timesincelastretare.TotalDays < new TimeSpan(vehicleWeight.Vehicle.WeighingsBeforeRetare,0,0,0).TotalDays));
		return weighingssincelastretareok;
	}
	/// <summary>
	/// Checks whether the tara value is valid by Schedule rules.
	/// </summary>
	/// <param name="vehicleWeight"></param>
	/// <param name="order"></param>
	/// <returns></returns>
	public bool TareScheduleValid(VehicleWeight vehicleWeight, Order order)
	{		
		TimeSpan timesincelastretare = DateTime.Now.Date.Subtract(vehicleWeight.TaraDate.Date);
		bool retareScheduleOk = true;

		// A tare is stale only when today is a flagged retare day and the tare was not taken
		// today. On days without the flag, any tare is accepted, however old.
		switch(DateTime.Today.DayOfWeek)
		{
			case DayOfWeek.Monday:
                // The dates are compared as short-date strings in the current culture, so any time
                // on the same day matches.
                if (RetareMonday && vehicleWeight.TaraDate.ToShortDateString() != DateTime.Now.ToShortDateString())
                        retareScheduleOk = false;
                break;
			
			case DayOfWeek.Tuesday:
                if (RetareTuesday && vehicleWeight.TaraDate.ToShortDateString() != DateTime.Now.ToShortDateString())
                        retareScheduleOk = false;
                break;

			case DayOfWeek.Wednesday:
                if (RetareWednesday && vehicleWeight.TaraDate.ToShortDateString() != DateTime.Now.ToShortDateString())
                        retareScheduleOk = false;
                break;

			case DayOfWeek.Thursday:
                    if (RetareThursday && vehicleWeight.TaraDate.ToShortDateString() != DateTime.Now.ToShortDateString())
                        retareScheduleOk = false;
			     break;

			case DayOfWeek.Friday:
                if (RetareFriday && vehicleWeight.TaraDate.ToShortDateString() != DateTime.Now.ToShortDateString())
                        retareScheduleOk = false;
                break;
                

                
			case DayOfWeek.Saturday:
                                 if (RetareSaturday && vehicleWeight.TaraDate.ToShortDateString() != DateTime.Now.ToShortDateString())
                        retareScheduleOk = false;
                
                break;

			case DayOfWeek.Sunday:
                 if (RetareSunday && vehicleWeight.TaraDate.ToShortDateString() != DateTime.Now.ToShortDateString())
                        retareScheduleOk = false;
                break;

       }
				
		return retareScheduleOk;
	}
	/// <summary>
	/// Checks whether the current vehicle is valid on a specific department.
	/// </summary>
	/// <param name="department"></param>
	/// <returns></returns>
	public bool IsValidOnDepartment(Department department)
	{
		// A vehicle is allowed everywhere unless a live restriction row names this department. A
		// row blocks the vehicle; it does not grant access.
		return !Engine.Exists("DepartmentVehicleRestrictions", "RecordDeleted = 0 AND VehicleID = " + this.ID + " AND DepartmentId = " + department.ID);
	}

	/// <summary>
	/// Returns the list of valid departments for the vehicle.
	/// </summary>
	/// <returns></returns>
	public GenericCollection ValidDepartments()
	{
		GenericCollection lst = new GenericCollection("Departments");
		// These are all live departments that have no live restriction row for this vehicle.
		lst.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentVehicleRestrictions WHERE  VehicleId = " + this.ID + " AND RecordDeleted = 0)";
		lst.ReadCollection();
		return lst;
	}

	/// <summary>
	/// Gets a list with all valid departments of a Company for this vehicle.
	/// </summary>
	/// <param name="company">The Company for which we want to fetch all the valid departments.</param>
	/// <returns></returns>
	public GenericCollection ValidDepartments(Company company)
	{
		GenericCollection lst = new GenericCollection("Departments");
		// This is the same exclusion, limited to one company's departments.
		lst.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentVehicleRestrictions WHERE  VehicleId = " + this.ID + " AND RecordDeleted = 0) AND CompanyID = " + company.ID;
		lst.ReadCollection();
		return lst;
	}

/// <summary>
	/// Handles the object as string.
	/// </summary>
	/// <returns></returns>
	public override string ToString()
	{
		// A new vehicle shows as an empty string. Without this, reading RefNo would reserve a
		// number just to display it.
		return IsNew ? String.Empty : this.RefNo + " - " + this.RegNo;
	}

	#endregion

}

}
