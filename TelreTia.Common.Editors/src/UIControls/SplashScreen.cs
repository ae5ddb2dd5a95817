using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.Editors;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// The start-up window: the application's picture with the current step, the logged-in user and
    /// whether the database is a replication subscriber. It shows itself on the first message and is
    /// closed by Done (or Close) once the main window is up.
    /// </summary>
    public class SplashScreen : Form
    {
        private readonly Label lblApplication;
        private readonly Label lblMessage;
        private readonly Label lblUser;
        private readonly Label lblReplication;

        public SplashScreen(TelreTiaApplications application)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(500, 300);
            BackColor = Color.White;
            BackgroundImageLayout = ImageLayout.Stretch;

            lblApplication = new Label();
            lblApplication.Text = application.ToString();
            lblApplication.Font = new Font(Font.FontFamily, 14F, FontStyle.Bold);
            lblApplication.BackColor = Color.Transparent;
            lblApplication.SetBounds(12, 12, 476, 30);

            lblUser = new Label();
            lblUser.BackColor = Color.Transparent;
            lblUser.SetBounds(12, 222, 300, 20);

            lblReplication = new Label();
            lblReplication.BackColor = Color.Transparent;
            lblReplication.TextAlign = ContentAlignment.MiddleRight;
            lblReplication.SetBounds(318, 222, 170, 20);

            lblMessage = new Label();
            lblMessage.BackColor = Color.Transparent;
            lblMessage.SetBounds(12, 250, 476, 38);

            Controls.AddRange(new Control[] { lblApplication, lblUser, lblReplication, lblMessage });
        }

        /// <summary>
        /// The picture shown behind the texts
        /// </summary>
        public Image Splash
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        /// <summary>
        /// Shows the window (when hidden) with the step now running
        /// </summary>
        public void ShowMessage(string message)
        {
            lblMessage.Text = message;
            Display();
        }

        /// <summary>
        /// Shows the name of the user who logged in
        /// </summary>
        public void ShowUser(string userName)
        {
            lblUser.Text = Editors.Properties.Resources.User + ": " + userName;
            Display();
        }

        /// <summary>
        /// Tells whether the database is a replication subscriber
        /// </summary>
        public void ShowReplication(bool isSubscriber)
        {
            lblReplication.Text = isSubscriber ? "Replication subscriber" : string.Empty;
            Display();
        }

        /// <summary>
        /// Loading is over: the window goes away
        /// </summary>
        public void Done()
        {
            if (!IsDisposed)
                Close();
        }

        private void Display()
        {
            if (IsDisposed) return;
            if (!Visible) Show();
            Refresh();
        }
    }
}
