/*
 * Shows one picture from a camera controller in a zoomed picture box on a black background, and
 * asks the controller for a new picture every second while the window is open. Setting Camera or
 * Number rebuilds the title. The Shown event draws a first picture and starts the timer, and
 * FormClosed stops and disposes it, so polling runs only between those two events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Devices
{
    /// <summary>
    /// Window showing one camera of a camera controller at full size, refreshed once a second while
    /// it is open.
    /// </summary>
    public class CameraDetails : TelreTia.Common.UIControls.Content
    {
        private Camera m_Camera;
        /// <summary>
        /// Starts at 1 and is passed unchanged to GetPicture as the camera number.
        /// </summary>
        private int m_Number = 1;
        private PictureBox picCamera;
        private Timer m_RefreshTimer;

        public CameraDetails()
        {
            picCamera = new PictureBox();
            picCamera.Dock = DockStyle.Fill;
            picCamera.SizeMode = PictureBoxSizeMode.Zoom;
            picCamera.BackColor = Color.Black;
            Controls.Add(picCamera);

            Size = new Size(465, 349);
            m_RefreshTimer = new Timer();
            // 1000 ms gives one refresh a second; a Windows Forms timer ticks on the window's
            // thread, so Tick can set the picture box directly.
            m_RefreshTimer.Interval = 1000;
            m_RefreshTimer.Tick += new EventHandler(m_RefreshTimer_Tick);
            Shown += new EventHandler(CameraDetails_Shown);
            FormClosed += new FormClosedEventHandler(CameraDetails_FormClosed);
        }

        /// <summary>The camera controller whose picture is shown.</summary>
        public Camera Camera
        {
            get { return m_Camera; }
            set { m_Camera = value; UpdateTitle(); }
        }

        /// <summary>1-based number of the camera of the controller.</summary>
        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; UpdateTitle(); }
        }

        private void UpdateTitle()
        {
            // Example: a camera named Gate with Number 2 gives the title "Gate - 2"; with no
            // camera set the title is just "2".
            Text = TabText = (m_Camera == null ? string.Empty : m_Camera.Name + " - ") + m_Number;
        }

        private void CameraDetails_Shown(object sender, EventArgs e)
        {
            // Draws at once so the window is not blank for the first second before the timer's
            // first tick.
            RefreshPicture();
            m_RefreshTimer.Start();
        }

        private void CameraDetails_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_RefreshTimer.Stop();
            m_RefreshTimer.Dispose();
        }

        private void m_RefreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshPicture();
        }

        private void RefreshPicture()
        {
            if (m_Camera == null) return;
            try
            {
                Bitmap picture = m_Camera.GetPicture(m_Number);
                // A null picture leaves the last image on screen, and any exception from
                // GetPicture is dropped, so the old image stays until a later tick succeeds.
                if (picture != null) picCamera.Image = picture;
            }
            catch { }
        }
    }
}
