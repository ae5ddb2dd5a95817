using System;
using System.Windows.Forms;

namespace TelreTia.Common.ImportExport
{
    static class Program
    {
        /// <summary>
        /// Main entry point of the application: opens the data copy form.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DataCopy());
        }
    }
}
