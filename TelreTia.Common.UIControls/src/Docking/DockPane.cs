/*
 * Shows the contents docked on one side as tab pages, each page's Tag holding its Content, under a
 * caption bar that repeats the selected content's TabText and carries a close button. The pane and
 * its splitter stay hidden until the first Add and are hidden again when Remove takes away the
 * last tab. Add, Remove, Select and the user's own tab changes all end in
 * Tabs_SelectedIndexChanged. That handler marks only the selected content's window as activated
 * and resets the caption. IsTabAt hit-tests a screen point and, as a side effect, selects the tab
 * it hits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls.Helpers
{
	/// <summary>
	/// A side of a DockManager: the contents docked there, as tabs under a caption with a close button
	/// </summary>
	public class DockPane : Panel
	{
		private readonly DockManager m_DockManager;
		private readonly DockStyle m_Side;
		private readonly TabControl m_Tabs;
		private readonly Panel m_CaptionBar;
		private readonly Label m_Caption;
		private readonly Splitter m_Splitter;

		internal DockPane(DockManager dockManager, DockStyle side, Splitter splitter, ContextMenuStrip menu)
		{
			m_DockManager = dockManager;
			m_Side = side;
			m_Splitter = splitter;
			Dock = side;
			Size = new Size(200, 150);
			// Hidden together with its splitter so an empty side takes no space.
			Visible = false;
			m_Splitter.Visible = false;

			m_Tabs = new TabControl();
			m_Tabs.Dock = DockStyle.Fill;
			m_Tabs.ContextMenuStrip = menu;
			m_Tabs.SelectedIndexChanged += new EventHandler(Tabs_SelectedIndexChanged);

			m_CaptionBar = new Panel();
			m_CaptionBar.Dock = DockStyle.Top;
			m_CaptionBar.Height = 20;
			m_CaptionBar.BackColor = SystemColors.InactiveCaption;
			m_CaptionBar.ContextMenuStrip = menu;

			m_Caption = new Label();
			m_Caption.Dock = DockStyle.Fill;
			m_Caption.TextAlign = ContentAlignment.MiddleLeft;
			m_Caption.ForeColor = SystemColors.InactiveCaptionText;

			Button btnClose = new Button();
			btnClose.Dock = DockStyle.Right;
			btnClose.Width = 20;
			btnClose.Text = "x";
			btnClose.FlatStyle = FlatStyle.Flat;
			btnClose.FlatAppearance.BorderSize = 0;
			btnClose.TabStop = false;
			btnClose.Click += new EventHandler(btnClose_Click);

			m_CaptionBar.Controls.Add(m_Caption);
			m_CaptionBar.Controls.Add(btnClose);
			// The control added last is docked first, so the caption bar claims the top strip and
			// the tabs fill what remains. The close button and label follow the same rule: the
			// button takes the right edge and the label fills the rest.
			Controls.Add(m_Tabs);
			Controls.Add(m_CaptionBar);
		}

		internal DockStyle Side
		{
			get { return m_Side; }
		}

		/// <summary>
		/// Gets the content of the selected tab
		/// </summary>
		internal Content SelectedContent
		{
			// Null when no tab is selected or when a tab's Tag is not a Content.
			get { return m_Tabs.SelectedTab == null ? null : m_Tabs.SelectedTab.Tag as Content; }
		}

		internal IEnumerable<Content> Contents
		{
			get
			{
				// The direct cast relies on every page coming from Add, which always stores a
				// Content in Tag.
				foreach (TabPage page in m_Tabs.TabPages)
					yield return (Content)page.Tag;
			}
		}

		internal TabPage Add(Content content)
		{
			TabPage page = new TabPage(content.TabText);
			page.Tag = content;
			m_Tabs.TabPages.Add(page);
			Visible = m_Splitter.Visible = true;
			// A first tab may already be selected by the TabControl, so Select still forces the
			// handler.
			Select(page);
			return page;
		}

		internal void Remove(TabPage page)
		{
			m_Tabs.TabPages.Remove(page);
			// With tabs left, the handler is rerun so activation and caption follow whatever tab
			// is now selected.
			if (m_Tabs.TabPages.Count == 0)
				Visible = m_Splitter.Visible = false;
			else
				Tabs_SelectedIndexChanged(m_Tabs, EventArgs.Empty);
		}

		internal void Select(TabPage page)
		{
			if (m_Tabs.SelectedTab != page)
				m_Tabs.SelectedTab = page;
			// Called even when the selection did not change, so IsActivated and the caption are
			// always brought up to date.
			Tabs_SelectedIndexChanged(m_Tabs, EventArgs.Empty);
		}

		internal bool IsTabAt(Point screenPoint)
		{
			// GetTabRect works in the tab control's client coordinates, so the screen point is
			// converted first.
			Point p = m_Tabs.PointToClient(screenPoint);
			for (int i = 0; i < m_Tabs.TabCount; i++)
			{
				if (m_Tabs.GetTabRect(i).Contains(p))
				{
					// Selecting the hit tab fires SelectedIndexChanged. For example, a point over
					// the second tab makes its content the activated one.
					m_Tabs.SelectedIndex = i;
					return true;
				}
			}
			// When no tab is hit, the caption bar also counts, compared in screen coordinates.
			return m_CaptionBar.RectangleToScreen(m_CaptionBar.ClientRectangle).Contains(screenPoint);
		}

		internal void RefreshCaptions()
		{
			foreach (TabPage page in m_Tabs.TabPages)
				page.Text = ((Content)page.Tag).TabText;
			m_Caption.Text = SelectedContent == null ? string.Empty : SelectedContent.TabText;
		}

		private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
		{
			Content selected = SelectedContent;
			foreach (Content content in Contents)
				content.Window.IsActivated = content == selected;
			m_Caption.Text = selected == null ? string.Empty : selected.TabText;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Only asks the content to close; the tab itself is not removed here.
			if (SelectedContent != null) SelectedContent.Close();
		}
	}
}
