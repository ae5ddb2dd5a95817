/*
 * Holds transport flags and two text values as plain auto-properties with no database binding, so
 * values live only in the instance and are never checked.
 */
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class ProductHWTransport
    {
        #region Accessors

        public bool ADR 
        { 
            get; 
            set; 
        }
        public bool RID
        {
            get;
            set;
        }
        public bool IMDG 
        {
            get; 
            set; 
        }
        public bool NoClass 
        {
            get; 
            set; 
        }
        /// <summary>
        /// UNnr and ADRClass are free strings, and an unset one stays null.
        /// </summary>
        public string UNnr 
        {
            get; 
            set; 
        }
        /// <summary>
        /// The four EmbGr flags are independent, so several can be true at once.
        /// </summary>
        public bool EmbGrI 
        {
            get; 
            set; 
        }
        public bool EmbGrII 
        {
            get; 
            set; 
        }
        public bool EmbGrIII 
        {
            get; 
            set; 
        }
        public bool EmbGrIngen 
        {
            get; 
            set; 
        }
        public string ADRClass
        {
            get;
            set;
        }

        #endregion
    }
}
