using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Unit of measure row in the Units table.
    /// </summary>
    public class Unit : PersistentObject
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Unit class. 
        /// </summary>
        public Unit() : base(m_TableName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Unit class without binding it to the Units table. 
        /// </summary>
        public Unit(bool initializePersistentObject)
        {
            // Throws for true; callers wanting a stored unit must use the parameterless
            // constructor.
            if (initializePersistentObject)
                throw new Exception("Unit constructor failed! Use constructor without parameter, instead...");
        }

        #endregion

        #region Private Constrants

        private const string m_TableName = "Units";

        #region Column names

        private const string m_Col_Name = "Name";
        private const string m_Col_Symbol = "Symbol";
        private const string m_Col_Factor = "Factor";
        private const string m_Col_BaseFactor = "BaseFactor";
        private const string m_Col_BaseIndex = "BaseIndex";
        private const string m_Col_Remarks = "Remarks";
        private const string m_Col_Category = "Category";

        #endregion

        #endregion

        #region Public Accessors

        /// <summary>
        /// Gets or sets the Name of the object
        /// </summary>
        public string Name
        {
            get { return this[m_Col_Name].ValueAsString(); }
            set { this[m_Col_Name].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Symbol of the object
        /// </summary>
        public string Symbol
        {
            get { return this[m_Col_Symbol].ValueAsString(); }
            set { this[m_Col_Symbol].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Factor of the object
        /// </summary>
        public decimal Factor
        {
            get { return this[m_Col_Factor].ValueAsDecimal(); }
            set { this[m_Col_Factor].Value = value; }
        }

        /// <summary>
        /// Gets or sets the BaseFactor of the object
        /// </summary>
        public decimal BaseFactor
        {
            // Zero, including a null column, reads as one, so code that divides by BaseFactor
            // never sees zero. Example: stored 0 returns 1, stored 1000 returns 1000.
            get { decimal bf = this[m_Col_BaseFactor].ValueAsDecimal(); return bf == decimal.Zero ? decimal.One : bf; }
            // The raw value is stored, so writing zero is allowed and still reads back as one.
            set { this[m_Col_BaseFactor].Value = value; }
        }

        /// <summary>
        /// Gets or sets the BaseIndex of the object
        /// </summary>
        public int BaseIndex
        {
            get { return this[m_Col_BaseIndex].ValueAsInt32(); }
            set { this[m_Col_BaseIndex].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Remarks of the object
        /// </summary>
        public string Remarks
        {
            get { return this[m_Col_Remarks].ValueAsString(); }
            set { this[m_Col_Remarks].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Category of the object
        /// </summary>
        public int Category
        {
            get { return this[m_Col_Category].ValueAsInt32(); }
            set { this[m_Col_Category].Value = value; }
        }

        public override string ToString()
        {
            // New units show as an empty string; saved ones show only the name.
            return IsNew ? string.Empty : Name;
        }

        #endregion
    }
}
