using System;
using System.Data.Common;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	#region "RFIDReader"
	/// <summary>
	/// Business Object for the RFIDReader
	/// </summary>
	public class RFIDReader
    {
		#region " Declarations "
 		#region " Public Constants "
        /// <summary>
        /// This class has no base class and no data access. Every value below lives only in memory
        /// on this object.
        /// </summary>
        private const string m_TableName = "RFID";
        private const string m_RefID_ColumnName = "RefID";
        private const string m_Name_ColumnName = "Name";
        private const string m_Scale_ColumnName = "Scale";
        private const string m_AutoWeighing_ColumnName = "AutoWeighing";
        private const string m_COMPort_ColumnName = "COMPort";
        private const string m_Baudrate_ColumnName = "Baudrate";
        private const string m_TCPPort_ColumnName = "TCPPort";
        private const string m_IPAddress_ColumnName = "IPAddress";
        private const string m_CardType_ColumnName = "CardType";
        private const string m_RFPower_ColumnName = "RFPower";
        private const string m_ConnType_ColumnName = "ConnType";
        private const string m_Stability_ColumnName = "Stability";
        private const string m_CardID_ColumnName = "CardID";
        #endregion

        #region " Private Variables "
        /// <summary>
        /// Strings start empty rather than null, so unset settings read as "". They become null
        /// only if null is assigned.
        /// </summary>
        private string m_Name = string.Empty;
        private string m_RefID = string.Empty;
        private string m_Scale = string.Empty;
        private bool m_AutoWeighing = false;
        private string m_COMPort = string.Empty;
        /// <summary>
        /// Baudrate and TCPPort are kept as text. Callers that need numbers must parse them and
        /// handle the empty default.
        /// </summary>
        private string m_Baudrate = string.Empty;
        private string m_TCPPort = string.Empty;
        private string m_IPAddress = string.Empty;
        private string m_CardType = string.Empty;
        /// <summary>
        /// RFPower starts at 0. The byte type limits it to 0 through 255.
        /// </summary>
        private Byte m_RFPower = Convert.ToByte(0);
        private string m_ConnType = string.Empty;
        private int m_Stability = 0;
        private string m_CardID = "";
        #endregion
		#endregion

		#region " Public Properties "
		/// <summary>
		/// Gets or sets the value for the Name column from the RFIDReader object
		/// </summary>
		public string Name 
		{
			get {return m_Name;}
			set {m_Name = value;}
		}
		/// <summary>
		/// Gets or sets the value for the RefID column from the RFIDReader object
		/// </summary>
		public string RefID 
		{
			get {return m_RefID;}
			set {m_RefID = value;}
		}
		/// <summary>
		/// Gets or sets the value for the Scale column from the RFIDReader object
		/// </summary>
		public string Scale 
		{
			get {return m_Scale;}
			set {m_Scale = value;}
		}
		/// <summary>
		/// Gets or sets the value for the AutoWeighing column from the RFIDReader object
		/// </summary>
		public bool AutoWeighing 
		{
			get {return m_AutoWeighing;}
			// Convert.ToBoolean on a bool returns the same value, so this setter behaves like a
			// plain assignment.
			set {m_AutoWeighing = Convert.ToBoolean(value);}
		}
		/// <summary>
		/// Gets or sets the value for the COMPort column from the RFIDReader object
		/// </summary>
		public string COMPort 
		{
			get {return m_COMPort;}
			set {m_COMPort = value;}
		}
		/// <summary>
		/// Gets or sets the value for the Baudrate column from the RFIDReader object
		/// </summary>
		public string Baudrate 
		{
			get {return m_Baudrate;}
			set {m_Baudrate = value;}
		}
		/// <summary>
		/// Gets or sets the value for the TCPPort column from the RFIDReader object
		/// </summary>
		public string TCPPort 
		{
			get {return m_TCPPort;}
			set {m_TCPPort = value;}
		}
		/// <summary>
		/// Gets or sets the value for the IPAddress column from the RFIDReader object
		/// </summary>
		public string IPAddress 
		{
			get {return m_IPAddress;}
			set {m_IPAddress = value;}
		}
		/// <summary>
		/// Gets or sets the value for the CardType column from the RFIDReader object
		/// </summary>
		public string CardType 
		{
			get {return m_CardType;}
			set {m_CardType = value;}
		}
		/// <summary>
		/// Gets or sets the value for the RFPower column from the RFIDReader object
		/// </summary>
		public Byte RFPower 
		{
			get {return m_RFPower;}
			// Convert.ToByte on a byte returns the same value. The type already rules out anything
			// outside 0 to 255.
			set {m_RFPower = Convert.ToByte(value);}
		}
		/// <summary>
		/// Gets or sets the value for the ConnType column from the RFIDReader object
		/// </summary>
		public string ConnType 
		{
			get {return m_ConnType;}
			set {m_ConnType = value;}
		}
		/// <summary>
		/// Gets or sets the value for the Stability column from the RFIDReader object
		/// </summary>
		public int Stability 
		{
			get {return m_Stability;}
			set {m_Stability = value;}
		}

		/// <summary>
		/// Gets or sets the value for the CardID column from the RFIDReader object
		/// </summary>
		public string CardID
		{
			get {return m_CardID;}
			set {m_CardID = value;}
		}
		#endregion

		#region " Public Methods "
		/// <summary>
		/// Name 
		/// </summary>
		public override string ToString()
        {
			  // Shows the reader by Name. This is empty for a new object, or null if null was
			  // assigned.
			  return Name;
        }
		#endregion
	}
	#endregion
}
