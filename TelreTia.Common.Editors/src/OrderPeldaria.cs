/*
 * Hosts an OrderCustomFields editor filled with only the custom fields that belong to the current
 * department, and passes the order and the enabled state straight through to it.
 */
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The Peldaria layout's panel: the department's custom fields of the order, as the custom
    /// fields editor shows them.
    /// </summary>
    public class OrderPeldaria : UserControl
    {
        private readonly OrderCustomFields m_CustomFields;

        public OrderPeldaria()
        {
            GenericCollection allFields = new GenericCollection("CustomFields");
            allFields.ReadCollection(true);
            GenericCollection customFields = new GenericCollection("CustomFields");
            // The department test runs once, here, so the editor keeps the fields of the
            // department that was current when the panel was built.
            foreach (CustomField field in allFields)
                if (field.Department.ID == BOLibrary.CurrentDepartment.ID) customFields.Add(field);
            m_CustomFields = new OrderCustomFields(customFields);
            m_CustomFields.Dock = DockStyle.Fill;
            Controls.Add(m_CustomFields);
        }

        public Order Order
        {
            get { return m_CustomFields.Order; }
            set { m_CustomFields.Order = value; }
        }

        internal void DisableInputControls(bool disabled)
        {
            m_CustomFields.Enabled = !disabled;
        }
    }
}
