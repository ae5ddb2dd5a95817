/*
 * User control whose constructor builds required server, database, credentials, company and
 * department inputs.
 */
using System.Windows.Forms;

namespace TelreTia.Devices.Common
{
    public partial class DatabaseCommunicationControl : UserControl
    {
        public DatabaseCommunicationControl()
        {
            InitializeComponent();
        }
    }
}
