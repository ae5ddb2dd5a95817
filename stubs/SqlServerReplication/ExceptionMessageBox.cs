// Stand-in for Microsoft.SqlServer.MessageBox.ExceptionMessageBox (SQL Server Management Studio
// redistributable): shows the text or exception in a plain Windows Forms message box.
using System;
using System.Windows.Forms;

namespace Microsoft.SqlServer.MessageBox
{
    public enum ExceptionMessageBoxSymbol { None, Information, Warning, Error, Question }

    public class ExceptionMessageBox
    {
        private readonly string m_Text;

        public ExceptionMessageBox(Exception exception)
        {
            // Only the top exception's own message is kept in this stub, whereas the real
            // ExceptionMessageBox also shows the messages of the inner exceptions.
            m_Text = exception.Message;
            Symbol = ExceptionMessageBoxSymbol.Error;
            Caption = "Error";
        }

        public ExceptionMessageBox(string text)
        {
            m_Text = text;
            Caption = string.Empty;
        }

        public string Caption { get; set; }
        public ExceptionMessageBoxSymbol Symbol { get; set; }

        public DialogResult Show(IWin32Window owner)
        {
            MessageBoxIcon icon = MessageBoxIcon.None;
            switch (Symbol)
            {
                case ExceptionMessageBoxSymbol.Information: icon = MessageBoxIcon.Information; break;
                case ExceptionMessageBoxSymbol.Warning: icon = MessageBoxIcon.Warning; break;
                case ExceptionMessageBoxSymbol.Error: icon = MessageBoxIcon.Error; break;
                case ExceptionMessageBoxSymbol.Question: icon = MessageBoxIcon.Question; break;
            }
            return System.Windows.Forms.MessageBox.Show(owner, m_Text, Caption, MessageBoxButtons.OK, icon);
        }
    }
}
