using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The window a SelectorControl is shown in: docked in the main window as a list, or as a
    /// modal picker that ends with OK when an object is selected. The selection is the
    /// selector's.
    /// </summary>
    public class ObjectSelectorForm : Content
    {
        private readonly SelectorControl m_SelectorControl;

        public ObjectSelectorForm(SelectorControl selectorControl)
        {
            m_SelectorControl = selectorControl;
            m_SelectorControl.Dock = DockStyle.Fill;
            Controls.Add(m_SelectorControl);
            Text = TabText = m_SelectorControl.ObjectType.ToString();
            StartPosition = FormStartPosition.CenterParent;
            Icon = null;
            ShowIcon = false;
        }

        public SelectorControl SelectorControl
        {
            get { return m_SelectorControl; }
        }

        public object SelectedObject
        {
            get { return m_SelectorControl.SelectedObject; }
        }

        public List<PersistentObject> SelectedObjects
        {
            get { return m_SelectorControl.SelectedObjects; }
        }

        public void UpdateSecurity()
        {
            m_SelectorControl.UpdateSecurity();
        }
    }
}
