/*
 * Wraps a Project so that a property grid can show its ordered, delivered and missing weights and
 * its weighing counts as read-only text. The constructor sets the culture and resource manager on
 * the GlobalizedObject base and builds one weight format from the default unit decimals, which
 * every weight property reuses. Each getter reads the project's current values on demand, converts
 * weights with BOLibrary.WeightFromDefaultMU and formats them. Only the format string is kept
 * between calls.
 */
using System.ComponentModel;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DDL;

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Read-only summary of quantities for a project, for a property grid. Every value is returned
	/// as a formatted string.
	/// </summary>
	internal class ProjectExtraInfoProperties : GlobalizedObject
	{
        /// <summary>
        /// Read on every getter call, so the grid always shows the project's current figures rather
        /// than a snapshot. It is set only in the constructor.
        /// </summary>
        private Project m_Project;
        /// <summary>
        /// Fixed at construction, so a later change to EDLibrary.DefaultUnitDecimals does not reach
        /// an instance that already exists.
        /// </summary>
        private string weightsFormat = string.Empty;

		internal ProjectExtraInfoProperties(Project project)
		{
			// Culture and ResMan go to the GlobalizedObject base, which uses them for the captions
			// named in the attributes below.
			Culture = LocLibrary.CultureInfo;
			ResMan = Properties.Resources.ResourceManager;
			m_Project = project;
            // Example: 2 default decimals give "###,###,##0.00", and 0 decimals give "###,###,##0"
            // with no decimal point.
            weightsFormat = "###,###,##0" + (EDLibrary.DefaultUnitDecimals > 0 ? "." : string.Empty) + (new string('0', EDLibrary.DefaultUnitDecimals));
		}

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyAttribute("Ordered", Description = "Ordered", Category = "General")]
        [CategoryAttribute("General")]
        public string Ordered
        {
            // Quantities pass through BOLibrary.WeightFromDefaultMU before formatting. For
            // example, with 2 decimals a converted 1234.5 shows as 1,234.50 in a culture that
            // groups with commas.
            get { return (BOLibrary.WeightFromDefaultMU(m_Project.OrderedQuantity)).ToString(weightsFormat); }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyAttribute("Delivered", Description = "Delivered", Category = "General")]
        [CategoryAttribute("General")]
        public string Delivered
        {
            get { return (BOLibrary.WeightFromDefaultMU(m_Project.DeliveredQuantity)).ToString(weightsFormat); }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyAttribute("Missing", Description = "Missing", Category = "General")]
        [CategoryAttribute("General")]
        public string StillMissing
        {
            // The difference is taken before unit conversion. It is negative when more was
            // delivered than ordered.
            get { return (BOLibrary.WeightFromDefaultMU(m_Project.OrderedQuantity - m_Project.DeliveredQuantity)).ToString(weightsFormat); }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyAttribute("WeighingsCount", Description = "WeighingsCount", Category = "Details")]
        [CategoryAttribute("Details")]
        public string WeighingsCount
        {
            // Counts skip the unit conversion and use a whole-number pattern, so 1234567 shows as
            // 1,234,567.
            get { return (m_Project.WeighingsCompletedCount).ToString("###,###,##0"); }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyAttribute("AverageWeight", Description = "AverageWeight", Category = "Details")]
        [CategoryAttribute("Details")]
        public string AverageWeight
        {
            get { return (BOLibrary.WeightFromDefaultMU(m_Project.AverageWeight)).ToString(weightsFormat); }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyAttribute("InProgress", Description = "InProgress", Category = "Details")]
        [CategoryAttribute("Details")]
        public string WeighingsInProgressCount
        {
            get { return (m_Project.WeighingsInProgressCount).ToString("###,###,##0"); }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyAttribute("Left", Description = "Left", Category = "Details")]
        [CategoryAttribute("Details")]
        public string WeighingsLeftCount
        {
            // Unlike the other counts, this one is formatted with two decimals.
            get { return (m_Project.WeighingsLeftCount.ToString("###,###,##0.00")); }
        }

		/// <summary>
		/// Always false, so the grid never treats this summary as having unsaved changes.
		/// </summary>
		[Browsable(false)]
		public override bool IsDirty { get { return false; } }
	}
}
