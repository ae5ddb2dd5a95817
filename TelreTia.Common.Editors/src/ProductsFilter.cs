/*
 * Builds a product search condition from one text box, matching reference numbers and the start or
 * any part of names and remarks. Filter yields nothing while the panel has no ParentObject, and
 * ClearFilter empties the box after the base reset.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class ProductsFilter : DefaultFilter
    {
        public ProductsFilter()
        {
            Init();
        }
        public ProductsFilter(PersistentObject parentObject)
            : base(parentObject)
        {
            Init();
        }

        private void Init()
        {
            InitializeComponent();

            // This is read after InitializeComponent, so OriginalSize reports the designer size.
            m_originalSize = Size;
        }

        public override string Filter
        {
            get
            {
                StringBuilder filterText = new StringBuilder();

                // Without a parent object the text is ignored and Filter returns null.
                if (ParentObject != null)
                {
                    //Filter building
                    if (txtFilter.Text.Trim().Length > 0)
                    {
                        if (EDLibrary.IsNumeric(txtFilter.Text) | EDLibrary.IsNumericInterval(txtFilter.Text))
                            filterText.Append((filterText.Length == 0 ? " " : " AND ") + this.FormatNumericFilter(txtFilter.Text.Trim(), "RefNo"));

                        filterText.Append((filterText.Length == 0 ? " " : " OR (") + "Name LIKE '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (filterText.Length > 0 ? ")" : string.Empty));

                        // After the Name clause the builder is never empty, so Remarks is always
                        // joined with OR; "bolt" without anywhere search gives "( Name LIKE
                        // 'bolt%' OR (Remarks LIKE 'bolt%'))".
                        filterText.Append((filterText.Length == 0 ? " " : " OR (") + "Remarks LIKE '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (filterText.Length > 0 ? ")" : string.Empty));
                    }
                }

                // The outer parentheses keep the OR chain together when the caller combines this
                // condition with others.
                return (filterText.Length == 0 ? null : "(" + filterText.ToString() + ")");
            }
        }

        public override Size OriginalSize
        {
            get
            {
                return m_originalSize;
            }
        }

        public override void ClearFilter()
        {
            base.ClearFilter();

            txtFilter.Text = "";
        }
    }
}
