/*
 * A professional color table that paints checked toolbar buttons with a gradient running from
 * DodgerBlue to Black.
 */
using System.Windows.Forms;
using System.Drawing;

namespace TelreTia.Common.Editors
{
	class CustomProfessionalColors : System.Windows.Forms.ProfessionalColorTable
	{
		public override Color ButtonCheckedGradientBegin
		{
			get
			{
				return Color.DodgerBlue;
			}
		}

		public override Color ButtonCheckedGradientEnd
		{
			get
			{
				return Color.Black;
			}
		}

	}

}
