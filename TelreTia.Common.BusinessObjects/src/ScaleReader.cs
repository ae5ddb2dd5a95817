using System;
using System.Data.Common;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	#region "ScaleReader"
	/// <summary>
	/// Business Object for the ScaleReader
	/// </summary>
	public class ScaleReader
    {
		#region " Declarations "
 		#region " Public Constants "
        /// <summary>
        /// In-memory settings and last reading for one scale. Like RFIDReader, it reads or writes
        /// no table here.
        /// </summary>
        private const string m_TableName = "Scales";
        private const string m_RefID_ColumnName = "RefID";
        private const string m_Name_ColumnName = "Name";
        private const string m_PCID_ColumnName = "PCID";
        private const string m_Weight_ColumnName = "Weight";
        private const string m_Stability_ColumnName = "Stability";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_SplitWeighing_ColumnName = "SplitWeighing";
        private const string m_SecondWeight_ColumnName = "SecondWeight";
        #endregion

        #region " Private Variables "
        private string m_RefID = string.Empty;
        /// <summary>
        /// This field is public, so writing it directly and setting Name change the same value.
        /// </summary>
        public string m_Name = string.Empty;
        private string m_PCID = string.Empty;
        /// <summary>
        /// Weights start at 0, so a reading of zero and no reading at all look the same.
        /// </summary>
        private decimal m_Weight = 0;
        private decimal m_SecondWeight = 0;
        /// <summary>
        /// DeliveryWeight, StorageID, PLCStarted and DefaultOrderQuantity have no column-name
        /// constant above. They are held only on this object.
        /// </summary>
        private decimal m_DeliveryWeight = 0;
        private int m_Stability = 0;
        private string m_Remarks = string.Empty;
        /// <summary>
        /// MU is the only value with a non-empty default. A scale reads "kg" until something else
        /// is assigned.
        /// </summary>
        private string m_MU = "kg";
        private int m_StorageID = 0;
        private bool m_PLCStarted = false;
        private decimal m_DefaultOrderQuantity = 0;
        private bool m_SplitWeighing = false;        
        #endregion
		#endregion

		#region " Public Properties "
		/// <summary>
		/// Gets or sets the value for the RefID column from the ScaleReader object
		/// </summary>
		public string RefID 
		{
			get {return m_RefID;}
			set {m_RefID = value;}
		}
		/// <summary>
		/// Gets or sets the value for the Name column from the ScaleReader object
		/// </summary>
		public string Name 
		{
			get {return m_Name;}
			set {m_Name = value;}
		}
		/// <summary>
		/// Gets or sets the value for the PCID column from the ScaleReader object
		/// </summary>
		public string PCID 
		{
			get {return m_PCID;}
			set {m_PCID = value;}
		}
		/// <summary>
		/// Gets or sets the value for the Weight column from the ScaleReader object
		/// </summary>
		public decimal Weight 
		{
			get {return m_Weight;}
			set {m_Weight = value;}
		}
		/// <summary>
		/// Gets or sets the value for the SecondWeight column from the ScaleReader object
		/// </summary>
		public decimal SecondWeight 
		{
			get {return m_SecondWeight;}
			set {m_SecondWeight = value;}
		}
		/// <summary>
		/// Gets or sets the value for the DeliveryWeight column from the ScaleReader object
		/// </summary>
		public decimal DeliveryWeight
		{
			get {return m_DeliveryWeight;}
			set {m_DeliveryWeight = value;}
		}

		/// <summary>
		/// Gets or sets the value for the Stability column from the ScaleReader object
		/// </summary>
		public int Stability 
		{
			get {return m_Stability;}
			set {m_Stability = value;}
		}
		/// <summary>
		/// Gets or sets the value for the Remarks column from the ScaleReader object
		/// </summary>
		public string Remarks 
		{
			get {return m_Remarks;}
			set {m_Remarks = value;}
		}

		/// <summary>
		/// Gets or sets the value for the Measurement from the ScaleReader object
		/// </summary>
		public string MU 
		{
			get {return m_MU;}
			set {m_MU = value;}
		}

		/// <summary>
		/// Gets or sets the value for the StorageID column from the ScaleReader object
		/// </summary>
		public int StorageID 
		{
			get {return m_StorageID;}
			set {m_StorageID = value;}
		}

		/// <summary>
		/// Gets or sets the value for the PLCStarted column from the ScaleReader object
		/// </summary>
		public bool PLCStarted 
		{
			get {return m_PLCStarted;}
			set {m_PLCStarted = value;}
		}

		/// <summary>
		/// Gets or sets the value for the DefaultOrderQuantity column from the ScaleReader object
		/// </summary>
		public decimal DefaultOrderQuantity 
		{
			get {return m_DefaultOrderQuantity;}
			set {m_DefaultOrderQuantity = value;}
		}

		/// <summary>
		/// Gets or sets the value for the SplitWeighing column from the ScaleReader object
		/// </summary>
		public bool SplitWeighing 
		{
			get {return m_SplitWeighing;}
			set {m_SplitWeighing = value;}
		}		
		#endregion

		#region " Public Methods "
		/// <summary>
		/// Displays the scale by Name, which is empty until set.
		/// </summary>
		public override string ToString()
        {
			  return Name;
        }
		#endregion
	}
	#endregion
}
