/*
 * Holds one Content reference, given at construction and readable or replaceable through the
 * ScalesForm property; the class adds no other behaviour.
 */
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public class ScaleWeightsManager : object
    {

        # region Class Immediate

        /// <summary>
        /// Starts null; the constructor overwrites it with whatever it is given, null included.
        /// </summary>
        private Content m_ScalesForm = null;

        #endregion Class Immediate

        #region Constructors/Destructors

        public ScaleWeightsManager(Content scalesForm)
        {            
            m_ScalesForm = scalesForm; 
        }
        
        #endregion Constructors/Destructors

        #region Indexers/Properties

        /// <summary>
        /// Returns the current Scales Form of this ScalesForm manager
        /// </summary>
        public Content ScalesForm
        {
            get { return m_ScalesForm; }
            // Replaces the reference without any check, so null is accepted.
            set { m_ScalesForm = value; }
        }

        #endregion Indexers/Properties
    }
}
