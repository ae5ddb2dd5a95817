using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The camera view of the order screen: the last picture the cameras took for the order
    /// (pictures are taken by the main window's camera devices and added to the line media).
    /// </summary>
    public class OrderCamera : OrderMediaPreview
    {
        protected override void ShowMedia()
        {
            ClearPictures();
            List<OrderMedia> media = GetMedia();
            if (media.Count == 0) return;
            PictureBox box = NewPicture(media[media.Count - 1], pnlPictures.ClientSize);
            box.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            pnlPictures.Controls.Add(box);
        }

        public override void UpdateLanguage()
        {
            lblTitle.Text = string.IsNullOrEmpty(Text) ? "Camera" : Text;
        }
    }
}
