/*
 * Three message box variants, Ok, YesNo and OkSkip, with Ok as the zero default.
 */
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public enum TelretiaMessageBoxType
    {
        Ok, YesNo, OkSkip
    }
}
