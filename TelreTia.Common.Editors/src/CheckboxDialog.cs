/*
 * Builds and shows a modal warning prompt entirely in code: a message beside an enlarged warning
 * icon, Yes and No buttons, and an optional "Do Not Show Again" check box. It returns the button
 * pressed together with the check box state. The nested label subclass keeps left padding free for
 * its image and paints the image itself. ShowDialog places every control at fixed pixel positions
 * in a fixed-size form, and the button handlers pass the choice out through a captured local.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public static class CheckboxDialog
    {
        private class ImageLabel : Label
        {
            private Image _image;

            public ImageLabel()
            {
                ImageAlign = ContentAlignment.MiddleLeft;
            }

            public Image Image
            {
                get
                {
                    return _image;
                }
                set
                {
                    // The old image's width plus the 15-pixel gap is subtracted before the new one
                    // is added, so padding does not grow when Image is set more than once; e.g. a
                    // 75-wide image on zero padding gives Left 90, and swapping in a 32-wide one
                    // gives 90 - 90 + 47 = 47.
                    if (_image != null)
                        Padding = new Padding(Padding.Left - 15 - _image.Width, Padding.Top, Padding.Right, Padding.Bottom);
                    if (value != null)
                        Padding = new Padding(Padding.Left + 15 + value.Width, Padding.Top, Padding.Right, Padding.Bottom);
                    _image = value;
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                if (Image != null)
                {
                    // The bounds are computed over the whole client area using ImageAlign, so with
                    // MiddleLeft the image sits at the left edge, in the strip the padding keeps
                    // clear of text.
                    Rectangle imageRenderBounds = CalcImageRenderBounds(Image, ClientRectangle, ImageAlign);
                    e.Graphics.DrawImage(Image, imageRenderBounds);
                }
                // The base label paints only the text here, because this Image property hides
                // Label.Image and leaves the base image unset.
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// Item1 is Yes or No, or None if the form closes by any other route. Item2 is the check
        /// box state, which stays false while doNotShowVisibile keeps the box hidden.
        /// </summary>
        public static Tuple<DialogResult, bool> ShowDialog(string title, string message, bool doNotShowVisibile)
        {
			// Only the two button handlers change dr, so it stays None unless one of them runs.
			DialogResult dr = DialogResult.None;
			Form prompt = new Form();
            prompt.Text = title;
            prompt.Icon = SystemIcons.Warning;
            // With no control box there are no title-bar buttons, which leaves Yes and No as the
            // visible ways to close.
            prompt.ControlBox = false;
            prompt.StartPosition = FormStartPosition.CenterScreen;
            Panel panel = new Panel();
            panel.Width = 450;
            panel.Height = 150;
            ImageLabel lblReason = new ImageLabel();
            Icon icon = new Icon(SystemIcons.Warning, 75, 75);
            Bitmap bmp = icon.ToBitmap();
            // Setting Image here adds the bitmap width plus 15 to the label's left padding, so the
            // auto-sized text starts to the right of the icon.
            lblReason.Image = bmp;
            lblReason.ImageAlign = ContentAlignment.MiddleLeft;
            lblReason.TextAlign = ContentAlignment.MiddleLeft;
            lblReason.Text = message;
            lblReason.Font = new Font(lblReason.Font.FontFamily, 10);
            lblReason.AutoSize = true;
            CheckBox chkDoNotShowAgain = new CheckBox();
            chkDoNotShowAgain.Visible = doNotShowVisibile;
            chkDoNotShowAgain.Text = "Do Not Show Again";
            chkDoNotShowAgain.TextAlign = ContentAlignment.MiddleLeft;
            chkDoNotShowAgain.Font = new Font(chkDoNotShowAgain.Font.FontFamily, 6);
            chkDoNotShowAgain.AutoSize = true;
            chkDoNotShowAgain.Location = new Point(5, 120);
            Button btnYes = new Button() { Text = "Yes", Size = new Size(75, 25), Location = new Point(235, 112) };
            Button btnNo = new Button() { Text = "No", Size = new Size(75, 25), Location = new Point(320, 112) };
            btnYes.Click += (sender, e) =>
            {
                dr = DialogResult.Yes;
                prompt.Close();
            };
            btnNo.Click += (sender, e) =>
            {
                dr = DialogResult.No;
                prompt.Close();
            };
            panel.Controls.Add(lblReason);
            panel.Controls.Add(chkDoNotShowAgain);
            panel.Controls.Add(btnYes);
            panel.Controls.Add(btnNo);
            // Equal minimum and maximum sizes pin the form at 450 by 200.
            prompt.MinimumSize = new Size(450, 200);
            prompt.MaximumSize = new Size(450, 200);
            prompt.Controls.Add(panel);
            // Controls[0] is the panel added on the line above, so this offsets the whole layout
            // by 15, 20.
            prompt.Controls[0].Location = new Point(15, 20);
            prompt.ShowDialog();
            // ShowDialog blocks until a handler closes the form, so dr already holds the choice
            // when the tuple is built.
            return new Tuple<DialogResult, bool>(dr, chkDoNotShowAgain.Checked);
        }
    }
}
