namespace TelreTia.Common.Editors
{
    /// <summary>The order's delivery note text (Order.OrderTxt, the terminal's delivery note step).</summary>
    public class OrderDeliveryNotes : OrderNotes
    {
        protected override string ReadNotes()
        {
            return Order.OrderTxt;
        }

        protected override void WriteNotes(string notes)
        {
            Order.OrderTxt = notes;
        }

        public override void UpdateLanguage()
        {
            lblNotes.Text = string.IsNullOrEmpty(Text) ? "Delivery notes" : Text;
        }
    }
}
