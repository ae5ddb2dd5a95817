using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Signature capture on a Topaz SigLite 1x5 (T-S460) pad. The pad is reached through the
    /// Topaz SigPlus driver, which is not installed here: isConnected answers false, so the
    /// callers fall back to the other pads or to no signature, and the dialog ends with Cancel
    /// and no image.
    /// </summary>
    public class TopazSigLite43Form : Form
    {
        public Order m_Order;

        public TopazSigLite43Form()
        {
            Text = "Topaz SigLite";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(520, 220);
        }

        /// <summary>The captured signature; null until one has been signed.</summary>
        public Image SignatureImage { get; private set; }

        /// <summary>True when a Topaz pad answers through the SigPlus driver: never here.</summary>
        public bool isConnected()
        {
            return false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!isConnected())
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
