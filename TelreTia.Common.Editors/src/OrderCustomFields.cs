/*
 * Shows an order's five custom strings as labelled text boxes, captioned from the department's
 * custom field definitions passed to the constructor. The first Order set builds the rows once;
 * every later Order reuses that layout and only reloads the texts. Slot i of m_Inputs always
 * stands for Custom(i+1) and holds null for a hidden slot, so GetCustom, Input_TextChanged and
 * DisableInputControls index the same five places and skip the nulls. Edits write back to the
 * order and raise ObjectChanged, except while m_Loading is set during a load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The order's five custom fields (Order.Custom1..Custom5). The department's custom field
    /// definitions (read by the layout) give the captions, in RefNo order: the first definition is Custom1 and so on.
    /// A definition still carrying its placeholder name ("Custom 3") is not shown.
    /// </summary>
    public class OrderCustomFields : UserControl, IUICustomize
    {
        private Order m_Order = null;
        private readonly List<TextBox> m_Inputs = new List<TextBox>();
        private readonly TableLayoutPanel m_Table;
        /// <summary>
        /// True only while Order fills the boxes; it stops those fills from being written back as
        /// edits.
        /// </summary>
        private bool m_Loading = false;

        public event EventHandler ObjectChanged;
        public event MessageEventHandler ShowMessage;

        private readonly GenericCollection m_Fields;

        /// <summary>The department's custom field definitions are given by the layout.</summary>
        public OrderCustomFields(GenericCollection customFields)
        {
            m_Fields = customFields;
            m_Table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            m_Table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            m_Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Controls.Add(m_Table);
            Size = new Size(300, 140);
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                if (m_Inputs.Count == 0)
                    BuildFields();
                m_Loading = true;
                // value must not be null when any slot is shown, since GetCustom reads its fields.
                for (int i = 0; i < m_Inputs.Count; i++)
                    if (m_Inputs[i] != null)
                        m_Inputs[i].Text = GetCustom(i);
                m_Loading = false;
            }
        }

        private void BuildFields()
        {
            List<CustomField> ordered = new List<CustomField>();
            foreach (PersistentObject p in m_Fields)
            {
                CustomField cf = new CustomField();
                // Each entry of the collection is read again by its ID into a full CustomField,
                // which supplies the Name and RefNo used below.
                cf.Read(p.ID);
                ordered.Add(cf);
            }
            // Sorted by RefNo so that slot order follows it: definitions with RefNo 3, 1, 2 give
            // Custom1 from RefNo 1, Custom2 from 2 and Custom3 from 3.
            ordered.Sort((a, b) => a.RefNo.CompareTo(b.RefNo));

            for (int i = 0; i < 5; i++)
            {
                // Fewer than five definitions leave the remaining slots null; a null still takes
                // its place in m_Inputs so the indexes stay aligned with Custom1..Custom5.
                if (i >= ordered.Count || CustomField.DefaultNames.Contains(ordered[i].Name))
                {
                    m_Inputs.Add(null);
                    continue;
                }
                // A copy is taken on each pass, because the lambda would otherwise share the loop
                // variable and every box would report index 5.
                int index = i;
                TextBox input = new TextBox { Dock = DockStyle.Fill };
                input.TextChanged += (s, e) => Input_TextChanged(index);
                // Rows are added only for shown slots, so RowCount counts visible rows and can
                // differ from the slot index.
                m_Table.Controls.Add(new Label { Text = ordered[i].Name, AutoSize = true, Anchor = AnchorStyles.Left }, 0, m_Table.RowCount);
                m_Table.Controls.Add(input, 1, m_Table.RowCount);
                m_Table.RowCount++;
                m_Inputs.Add(input);
            }
        }

        private string GetCustom(int index)
        {
            switch (index)
            {
                case 0: return m_Order.Custom1;
                case 1: return m_Order.Custom2;
                case 2: return m_Order.Custom3;
                case 3: return m_Order.Custom4;
                // Index 4 lands on the default branch and reads Custom5.
                default: return m_Order.Custom5;
            }
        }

        private void Input_TextChanged(int index)
        {
            if (m_Loading || m_Order == null)
                return;
            string text = m_Inputs[index].Text;
            switch (index)
            {
                case 0: m_Order.Custom1 = text; break;
                case 1: m_Order.Custom2 = text; break;
                case 2: m_Order.Custom3 = text; break;
                case 3: m_Order.Custom4 = text; break;
                default: m_Order.Custom5 = text; break;
            }
            if (ObjectChanged != null)
                ObjectChanged(this, new EventArgs());
        }

        internal void DisableInputControls(bool disabled)
        {
            foreach (TextBox input in m_Inputs)
                if (input != null)
                    input.ReadOnly = disabled;
        }

        public void UpdateLanguage() { }

        public void UpdateMU() { }

        public void UpdatePrices() { }

        public void UpdateSecurity() { }
    }
}
