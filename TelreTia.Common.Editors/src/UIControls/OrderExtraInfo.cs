using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// A side window listing the details of an order or of a project in a read-only property grid.
    /// One window is kept by each editor and reused: closing it only hides it.
    /// </summary>
    public class OrderExtraInfo : Content
    {
        private readonly PropertyGrid propertyGrid;

        public OrderExtraInfo()
        {
            Text = TabText = Editors.Properties.Resources.Information;
            ShowHint = DockState.DockRight;
            HideOnClose = true;

            propertyGrid = new PropertyGrid();
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.ToolbarVisible = false;
            Controls.Add(propertyGrid);
        }

        /// <summary>
        /// The order whose details are listed
        /// </summary>
        public Order Order
        {
            set { propertyGrid.SelectedObject = value == null ? null : new OrderExtraInfoProperties(value); }
        }

        /// <summary>
        /// The project whose details are listed
        /// </summary>
        public Project Project
        {
            set { propertyGrid.SelectedObject = value == null ? null : new ProjectExtraInfoProperties(value); }
        }
    }
}
