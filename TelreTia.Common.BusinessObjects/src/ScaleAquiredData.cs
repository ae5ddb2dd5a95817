using System;
using System.Data.Common;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    #region "ScaleAquiredData"
    /// <summary>
    /// Business Object for the ScaleReader
    /// </summary>
    public class ScaleAquiredData
    {
        #region " Private Variables "
        private decimal m_Weight = 0;
        private decimal m_SecondWeight = 0;
        private string m_ScaleID = string.Empty;
        private string m_ScaleWeighingID = string.Empty;
        private string m_Name = string.Empty;
        /// <summary>
        /// MeasurementUnit starts empty, unlike ScaleReader.MU, which starts as "kg". No
        /// constructor sets it or Name, so the caller must assign both.
        /// </summary>
        private string m_MeasurementUnit = string.Empty;
        private bool m_IsSplitWeighing = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves both weights at 0, both IDs empty and SplitWeighing false.
        /// </summary>
        public ScaleAquiredData()
        { }
        /// <summary>
        /// SecondWeight stays 0 and SplitWeighing stays false. A single-weight reading is not
        /// split.
        /// </summary>
        public ScaleAquiredData(decimal weight, string scaleID, string scaleWeighingID)
        {
            this.m_Weight = weight;
            this.m_ScaleID = scaleID;
            this.m_ScaleWeighingID = scaleWeighingID;
        }
        /// <summary>
        /// Passing a second weight does not set SplitWeighing. The caller must set it separately
        /// when the reading is split.
        /// </summary>
        public ScaleAquiredData(decimal weight,decimal secondweight,  string scaleID, string scaleWeighingID)
        {
            this.m_Weight = weight;
            this.m_SecondWeight = secondweight;
            this.m_ScaleID = scaleID;
            this.m_ScaleWeighingID = scaleWeighingID;
        }


        #endregion

        #region " Public Properties "
        /// <summary>
        /// Gets or sets the value for the Name column from the ScaleReader object
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Gets or sets the value for the MeasurementUnit from the ScaleReader object
        /// </summary>
        public string MeasurementUnit
        {
            get { return m_MeasurementUnit; }
            set { m_MeasurementUnit = value; }
        }

        /// <summary>
        /// Gets or sets the value for the Weight column from the ScaleReader object
        /// </summary>
        public decimal Weight
        {
            get { return m_Weight; }
            set { m_Weight = value; }
        }
        /// <summary>
        /// Gets or sets the value for the SecondWeight column from the ScaleReader object
        /// </summary>
        public decimal SecondWeight
        {
            get { return m_SecondWeight; }
            set { m_SecondWeight = value; }
        }
        /// <summary>
        /// Gets or sets the value for the ScaleID column from the ScaleReader object
        /// </summary>
        public string ScaleID
        {
            get { return m_ScaleID; }
            set { m_ScaleID = value; }
        }
        /// <summary>
        /// Gets or sets the value for the ScaleWeighingID column from the ScaleReader object
        /// </summary>
        public string ScaleWeighingID
        {
            get { return m_ScaleWeighingID; }
            set { m_ScaleWeighingID = value; }
        }

        /// <summary>
        /// Exposed as SplitWeighing but backed by m_IsSplitWeighing; both names mean the same flag.
        /// </summary>
        public bool SplitWeighing
        {
            get { return m_IsSplitWeighing; }
            set { m_IsSplitWeighing = value; }
        }
        #endregion

    }
    #endregion
}
