using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// A filter panel with one Find box: a number or an interval ("10-20") matches the
    /// reference number, and any text matches the named text columns (from their start, or
    /// anywhere when EDLibrary.SearchAnyhereInString is set), as PostCodesFilter does.
    /// </summary>
    public class TextSearchFilter : DefaultFilter
    {
        private readonly string m_NumberColumn;
        private readonly string[] m_TextColumns;
        protected Label lblFind;
        protected InputTextBox txtFilter;

        protected TextSearchFilter(PersistentObject parentObject, string numberColumn, params string[] textColumns)
            : base(parentObject)
        {
            m_NumberColumn = numberColumn;
            m_TextColumns = textColumns;

            lblFind = new Label { AutoSize = true, Location = new Point(3, 28), Text = Properties.Resources.Find };
            txtFilter = new InputTextBox { Location = new Point(98, 25), Width = 200, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            txtFilter.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) OnFilterChanged(this, EventArgs.Empty); };
            Controls.Add(lblFind);
            Controls.Add(txtFilter);
            Size = new Size(310, 52);
            m_originalSize = Size;
        }

        public override string Filter
        {
            get
            {
                string text = txtFilter.Text.Trim();
                if (text.Length == 0)
                    return null;
                StringBuilder filter = new StringBuilder();
                if (m_NumberColumn != null && (EDLibrary.IsNumeric(text) | EDLibrary.IsNumericInterval(text)))
                    filter.Append(FormatNumericFilter(text, m_NumberColumn));
                string like = "'" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + text.Replace("'", "''") + "%'";
                foreach (string column in m_TextColumns)
                    filter.Append((filter.Length == 0 ? string.Empty : " OR ") + column + " LIKE " + like);
                return filter.ToString();
            }
        }

        public override void ClearFilter()
        {
            base.ClearFilter();
            txtFilter.Text = string.Empty;
        }

        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            if (lblFind != null)
                lblFind.Text = Properties.Resources.Find;
        }
    }

    /// <summary>Clients by reference number or name.</summary>
    public class ClientsFilter : TextSearchFilter
    {
        public ClientsFilter(PersistentObject parentObject) : base(parentObject, "RefNo", "Name") { }
    }

    /// <summary>Cards by reference number, vehicle registration or client.</summary>
    public class CardsFilter : TextSearchFilter
    {
        public CardsFilter(PersistentObject parentObject) : base(parentObject, "RefNo", "VehicleRegNo", "ClientName") { }
    }

    /// <summary>CTC applications by card number or name.</summary>
    public class CTCFilter : TextSearchFilter
    {
        public CTCFilter(PersistentObject parentObject) : base(parentObject, null, "CardNumber", "Name") { }
    }

    /// <summary>Inventory by reference number or name.</summary>
    public class InventoryFilter : TextSearchFilter
    {
        public InventoryFilter(PersistentObject parentObject) : base(parentObject, "RefNo", "Name") { }
    }

    /// <summary>Purchased vehicles by reference number or VIN.</summary>
    public class VINDataFilter : TextSearchFilter
    {
        public VINDataFilter(PersistentObject parentObject) : base(parentObject, "RefNo", "VIN") { }
    }
}
