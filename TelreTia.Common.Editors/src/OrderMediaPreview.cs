/*
 * Shows the media of the assigned order's lines as a panel of zoomed thumbnails under a caption.
 * Each Order assignment rebuilds the panel: ClearPictures disposes the old images and empties the
 * panel, then GetMedia collects the media of every undeleted line, sorted by MediaDate. MediaFile
 * resolves each item to a path and NewPicture builds its box. A double click on a box opens that
 * path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The pictures taken for the order's lines (line media, files under BOLibrary.MediaPath),
    /// as thumbnails with their date; a double click opens the picture.
    /// </summary>
    public class OrderMediaPreview : UserControl, IUICustomize
    {
        /// <summary>
        /// Null until an Order is assigned, and null again after assigning null; GetMedia then
        /// returns an empty list, so the panel stays empty.
        /// </summary>
        private Order m_Order = null;
        protected Label lblTitle;
        protected FlowLayoutPanel pnlPictures;

        public event MessageEventHandler ShowMessage;

        public OrderMediaPreview()
        {
            lblTitle = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.GradientActiveCaption };
            pnlPictures = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(pnlPictures);
            Controls.Add(lblTitle);
            Size = new Size(300, 160);
            UpdateLanguage();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                // Assigning the same order again also rebuilds every thumbnail and reloads each
                // file from disk.
                ShowMedia();
            }
        }

        /// <summary>The media of the undeleted lines, oldest first.</summary>
        protected List<OrderMedia> GetMedia()
        {
            List<OrderMedia> media = new List<OrderMedia>();
            if (m_Order == null) return media;
            foreach (OrderLine line in m_Order.Lines)
            {
                if (line.IsDeleted) continue;
                foreach (OrderMedia item in line.Media)
                    media.Add(item);
            }
            // Ascending by MediaDate, so the oldest picture comes first. List.Sort is unstable, so
            // items with equal dates keep no fixed order.
            media.Sort(delegate (OrderMedia a, OrderMedia b) { return a.MediaDate.CompareTo(b.MediaDate); });
            return media;
        }

        protected static string MediaFile(OrderMedia media)
        {
            // A MediaName that already names an existing file is used as it is; any other name is
            // combined with BOLibrary.MediaPath, so "a.jpg" becomes "a.jpg" under MediaPath.
            return File.Exists(media.MediaName) ? media.MediaName : Path.Combine(BOLibrary.MediaPath, media.MediaName);
        }

        protected virtual void ShowMedia()
        {
            ClearPictures();
            foreach (OrderMedia media in GetMedia())
                pnlPictures.Controls.Add(NewPicture(media, new Size(160, 120)));
        }

        protected void ClearPictures()
        {
            // The images are disposed before Clear, because removing the controls leaves their
            // bitmaps undisposed.
            foreach (Control c in pnlPictures.Controls)
            {
                PictureBox box = c as PictureBox;
                if (box != null && box.Image != null) box.Image.Dispose();
            }
            pnlPictures.Controls.Clear();
        }

        protected PictureBox NewPicture(OrderMedia media, Size size)
        {
            string file = MediaFile(media);
            // Tag keeps the resolved path.
            PictureBox box = new PictureBox { Size = size, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Tag = file };
            new ToolTip().SetToolTip(box, media.MediaDate.ToString() + " " + media.ScaleName);
            // A missing file leaves a bordered box without an image. Its tooltip still shows the
            // date and ScaleName.
            if (File.Exists(file))
            {
                // The picture is copied so the file is not kept open.
                using (Image image = Image.FromFile(file))
                    box.Image = new Bitmap(image);
            }
            box.DoubleClick += delegate
            {
                // The path is checked again on each double click, so a file deleted after the
                // thumbnail was built is not opened.
                if (File.Exists(file)) System.Diagnostics.Process.Start(file);
            };
            return box;
        }

        internal void DisableInputControls(bool disabled)
        {
        }

        public virtual void UpdateLanguage()
        {
            lblTitle.Text = string.IsNullOrEmpty(Text) ? Properties.Resources.MediaReport : Text;
        }

        public void UpdateMU() { }

        public void UpdatePrices() { }

        public void UpdateSecurity() { }
    }
}
