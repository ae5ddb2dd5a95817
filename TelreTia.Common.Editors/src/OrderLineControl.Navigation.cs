using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public partial class OrderLineControl
    {
        /// <summary>Puts the product on the line as if it had been picked in the product box.</summary>
        public void SetProduct(Product product)
        {
            productQuickSelector.SelectedObject = product;
        }

        private static bool IsArrow(Keys key)
        {
            return key == Keys.Down || key == Keys.Up || key == Keys.Right || key == Keys.Left;
        }

        // The arrow keys move between the line's boxes and the lines, as in the price,
        // discount and correction boxes.
        private void txtNotes_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsArrow(e.KeyCode)) FormNavigation(sender, e);
        }

        private void txtNotes1_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsArrow(e.KeyCode)) FormNavigation(sender, e);
        }

        private void txtNet_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsArrow(e.KeyCode)) FormNavigation(sender, e);
        }

        private void cmbChooseUnit_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and down choose the unit in the list; left and right leave the box.
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left) FormNavigation(sender, e);
        }

        private void productQuickSelector_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsArrow(e.KeyCode)) FormNavigation(sender, e);
        }

        /// <summary>The arrow keys reach the product box's key handlers instead of moving focus.</summary>
        private void productQuickSelector_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (IsArrow(e.KeyCode))
                e.IsInputKey = true;
        }

        /// <summary>Entering the correction box selects its value, so typing replaces it.</summary>
        private void txtCorr_Enter(object sender, EventArgs e)
        {
            txtCorr.SelectAll();
        }
    }
}
