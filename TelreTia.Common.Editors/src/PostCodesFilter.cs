/*
 * Builds a post-code search condition from one text box for the shared DefaultFilter panel. Post
 * codes are matched numerically and post office names by prefix or by any part. Init runs from
 * both constructors, and ClearFilter empties the box after the base reset.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using System.Linq;

namespace TelreTia.Common.Editors
{
    public partial class PostCodesFilter : DefaultFilter
    {
        public PostCodesFilter()
        {
            Init();
        }
        public PostCodesFilter(PersistentObject parentObject)
            : base(parentObject)
        {
            Init();
        }

        public static string c;
        private void Init()
        {
            InitializeComponent();

            // This is read after InitializeComponent, so OriginalSize reports the panel's designer
            // size.
            m_originalSize = Size;

        }

        /// <summary>
        /// Returns null when the box is empty or holds only spaces. Numeric or interval input first
        /// adds FormatNumericFilter on PostCode, and the name test is then joined to it with OR in
        /// parentheses; otherwise the name test stands alone. Quotes are doubled, so "Bergen"
        /// without anywhere search gives " PostOffice LIKE 'Bergen%'".
        /// </summary>
        public override string Filter
        {
            get
            {
                StringBuilder filterText = new StringBuilder();

                //Filter building
                if (txtFilter.Text.Trim().Length > 0)
                {
                    if (EDLibrary.IsNumeric(txtFilter.Text) | EDLibrary.IsNumericInterval(txtFilter.Text))
                        filterText.Append((filterText.Length == 0 ? " " : " AND ") + this.FormatNumericFilter(txtFilter.Text.Trim(), "PostCode"));

                    filterText.Append((filterText.Length == 0 ? " " : " OR (") + "PostOffice LIKE '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (filterText.Length > 0 ? ")" : string.Empty)) ;
                }

                return (filterText.Length == 0 ? null : filterText.ToString());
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

        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
        }
    }
}
