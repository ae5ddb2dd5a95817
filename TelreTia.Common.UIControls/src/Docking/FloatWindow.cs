using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// The window a floating Content is shown in
	/// </summary>
	public class FloatWindow : Form
	{
		private readonly DockManager m_DockPanel;
		private readonly Content m_Content;
		private bool m_EnableFixedSize;
		private Size m_FixedWindowSize = Size.Empty;
		private bool m_Releasing;
		private bool m_InClosing;

		internal FloatWindow(DockManager dockPanel, Content content)
		{
			m_DockPanel = dockPanel;
			m_Content = content;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			Text = content.TabText;
			Icon = content.Icon;
		}

		/// <summary>
		/// Gets the dock manager the window belongs to
		/// </summary>
		public DockManager DockPanel
		{
			get { return m_DockPanel; }
		}

		/// <summary>
		/// Gets/sets whether the window keeps FixedWindowSize and can't be resized
		/// </summary>
		public bool EnableFixedSize
		{
			get { return m_EnableFixedSize; }
			set
			{
				m_EnableFixedSize = value;
				FormBorderStyle = value ? FormBorderStyle.FixedToolWindow : FormBorderStyle.SizableToolWindow;
				MaximizeBox = !value;
				if (value && !m_FixedWindowSize.IsEmpty) Size = m_FixedWindowSize;
			}
		}

		/// <summary>
		/// Gets/sets the size the window keeps while EnableFixedSize is set. Callers show a window off screen
		/// and leave its place to this call: a window whose corner is off screen is centred on the screen.
		/// </summary>
		public Size FixedWindowSize
		{
			get { return m_FixedWindowSize; }
			set
			{
				m_FixedWindowSize = value;
				if (m_EnableFixedSize) Size = value;
				Rectangle area = Screen.FromControl(this).WorkingArea;
				if (!area.Contains(Location)) Location = new Point(area.X + (area.Width - Width) / 2, area.Y + (area.Height - Height) / 2);
			}
		}

		internal Content Content
		{
			get { return m_Content; }
		}

		internal void Release()
		{
			m_Releasing = true;
			if (m_InClosing || Disposing || IsDisposed) return;
			Close();
			Dispose();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (m_Releasing || e.Cancel || e.CloseReason != CloseReason.UserClosing || m_Content.IsDisposed) return;
			// Closing the window closes its content; the window goes only when the content went
			// (closed, or hidden when it hides on close)
			m_InClosing = true;
			try
			{
				m_Content.Close();
			}
			finally
			{
				m_InClosing = false;
			}
			e.Cancel = !m_Content.IsDisposed && m_Content.Parent == this;
		}

		protected override void OnActivated(System.EventArgs e)
		{
			base.OnActivated(e);
			if (!m_Content.IsDisposed) m_Content.Window.IsActivated = true;
		}
	}
}
