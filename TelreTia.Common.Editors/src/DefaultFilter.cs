using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Base of the selector filter panels. It carries the "show deleted" check box and the parent
    /// object the selector is opened for; each filter builds its own SQL condition in Filter.
    /// Changing the check box raises FilterChanged so the selector searches again.
    /// </summary>
    public class DefaultFilter : UserControl
    {
        protected CheckBox chkShowDeleted;
        protected Size m_originalSize;
        private PersistentObject m_ParentObject;

        [Category("Common")]
        public event EventHandler FilterChanged;

        public DefaultFilter()
        {
            chkShowDeleted = new CheckBox();
            chkShowDeleted.AutoSize = true;
            chkShowDeleted.Location = new Point(3, 3);
            chkShowDeleted.Name = "chkShowDeleted";
            chkShowDeleted.CheckedChanged += new EventHandler(chkShowDeleted_CheckedChanged);
            Controls.Add(chkShowDeleted);
            chkShowDeleted.Text = Properties.Resources.ShowDeleted;
            // As high as its check box; a derived filter sizes itself in its InitializeComponent
            Size = new Size(150, 26);
            m_originalSize = Size;
        }

        public DefaultFilter(PersistentObject parentObject)
            : this()
        {
            m_ParentObject = parentObject;
        }

        /// <summary>The object the selector lists children of (a client, a company...), or null.</summary>
        public PersistentObject ParentObject
        {
            get { return m_ParentObject; }
            set { m_ParentObject = value; }
        }

        /// <summary>The SQL condition of the filter; null means no condition.</summary>
        public virtual string Filter
        {
            get { return null; }
        }

        public virtual Size OriginalSize
        {
            get { return m_originalSize; }
        }

        public bool ShowDeleted
        {
            get { return chkShowDeleted.Checked; }
            set { chkShowDeleted.Checked = value; }
        }

        public virtual void ClearFilter()
        {
        }

        public virtual void UpdateLanguage()
        {
            chkShowDeleted.Text = Properties.Resources.ShowDeleted;
        }

        protected virtual void OnFilterChanged(object sender, EventArgs e)
        {
            if (FilterChanged != null)
                FilterChanged(this, e);
        }

        private void chkShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
            OnFilterChanged(sender, e);
        }

        /// <summary>
        /// The condition for a number ("12" gives "column = 12") or an interval of two numbers
        /// ("10-20" gives "column BETWEEN 10 AND 20") typed in a filter box.
        /// </summary>
        protected string FormatNumericFilter(string text, string column)
        {
            text = text.Trim();
            if (EDLibrary.IsNumericInterval(text))
            {
                string[] bounds = text.Split('-');
                return "(" + column + " BETWEEN " + bounds[0].Trim() + " AND " + bounds[1].Trim() + ")";
            }
            return "(" + column + " = " + text + ")";
        }
    }
}
