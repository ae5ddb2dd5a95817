/*
 * Points the inherited notes editor at Order.Notes2 for reading and writing; the label shows the
 * control's Text, or the Notes2 resource when Text is empty.
 */
namespace TelreTia.Common.Editors
{
    /// <summary>The order's second notes field (Order.Notes2).</summary>
    public class OrderNotes2 : OrderNotes
    {
        protected override string ReadNotes()
        {
            return Order.Notes2;
        }

        protected override void WriteNotes(string notes)
        {
            Order.Notes2 = notes;
        }

        public override void UpdateLanguage()
        {
            lblNotes.Text = string.IsNullOrEmpty(Text) ? Properties.Resources.Notes2 : Text;
        }
    }
}
