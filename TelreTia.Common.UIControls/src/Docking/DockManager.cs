/*
 * A WinForms panel that hosts Content forms as centre tabs, side panes or floating windows.
 * ShowContent is the only path into a place: it first detaches the content from wherever it was,
 * then hosts it in a TabPage, a DockPane page or a FloatWindow, and records the placement in the
 * content's ContentWindow. A shared context menu drives moves and closing for whichever tab lies
 * under the mouse. SaveAsXml writes the pane sizes and each content's state, and LoadFromXml
 * replays them through ShowContent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TelreTia.Common.UIControls.Helpers;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// The dock panel of a main window: documents as tabs in the centre, panes at the four sides and
	/// floating windows. The layout is saved and loaded as XML.
	/// </summary>
	public class DockManager : Panel
	{
		/// <summary>
		/// Every content the manager holds, shown or hidden, in the order first shown; SaveAsXml
		/// writes them in this order.
		/// </summary>
		private readonly List<Content> m_Contents = new List<Content>();
		private readonly TabControl m_Documents;
		/// <summary>
		/// One DockPane per side, keyed by Left, Right, Top and Bottom; filled once in the
		/// constructor.
		/// </summary>
		private readonly Dictionary<DockStyle, DockPane> m_Panes = new Dictionary<DockStyle, DockPane>();
		private readonly ContextMenuStrip m_Menu;
		/// <summary>
		/// The content the context menu acts on. Menu_Opening sets it and the menu items read it.
		/// </summary>
		private Content m_MenuContent;
		/// <summary>
		/// The last document reported through ActiveDocumentChanged, so the event fires only when
		/// the selection really changes.
		/// </summary>
		private Content m_LastActiveDocument;
		private Size m_DefaultFloatWindowSize = new Size(300, 300);
		private bool m_AllowEndUserDocking = true;
		/// <summary>
		/// Set during Dispose; it makes RemoveContent skip detaching and the active-document check
		/// while the controls are being torn down.
		/// </summary>
		private bool m_Disposing;

		/// <summary>
		/// Raised when another document tab becomes the active one
		/// </summary>
		public event EventHandler ActiveDocumentChanged;

		public DockManager()
		{
			m_Menu = BuildMenu();

			m_Documents = new TabControl();
			m_Documents.Dock = DockStyle.Fill;
			m_Documents.ContextMenuStrip = m_Menu;
			m_Documents.SelectedIndexChanged += new EventHandler(Documents_SelectedIndexChanged);
			// The centre is docked last: it goes on top of the z-order, the sides below it
			Controls.Add(m_Documents);

			foreach (DockStyle side in new[] { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom })
			{
				Splitter splitter = new Splitter();
				splitter.Dock = side;
				// Each pane is added after its splitter, so the pane docks first against the outer
				// edge and the splitter sits between it and the centre.
				DockPane pane = new DockPane(this, side, splitter, m_Menu);
				Controls.Add(splitter);
				Controls.Add(pane);
				m_Panes.Add(side, pane);
			}
		}

		#region Properties

		/// <summary>
		/// Gets the contents the manager holds, shown or hidden
		/// </summary>
		public ReadOnlyCollection<IDockContent> Contents
		{
			// Builds a new read-only copy on every call; contents added or removed later do not
			// appear in a copy already taken.
			get { return m_Contents.ConvertAll<IDockContent>(c => c).AsReadOnly(); }
		}

		/// <summary>
		/// Gets the content of the selected document tab, null when there is none
		/// </summary>
		public IDockContent ActiveDocument
		{
			get { return SelectedDocument; }
		}

		/// <summary>
		/// Gets/sets the size of a new floating window whose content has no BoundsEx
		/// </summary>
		public Size DefaultFloatWindowSize
		{
			get { return m_DefaultFloatWindowSize; }
			set { m_DefaultFloatWindowSize = value; }
		}

		/// <summary>
		/// Gets/sets whether the user may move contents (the tab and caption menu)
		/// </summary>
		public bool AllowEndUserDocking
		{
			get { return m_AllowEndUserDocking; }
			set { m_AllowEndUserDocking = value; }
		}

		private Content SelectedDocument
		{
			get { return m_Documents.SelectedTab == null ? null : m_Documents.SelectedTab.Tag as Content; }
		}

		#endregion

		#region Showing contents

		/// <summary>
		/// Shows a content in the given state, moving it there if it is shown elsewhere
		/// </summary>
		internal void ShowContent(Content content, DockState state)
		{
			// A content belongs to only one manager at a time, so it is first removed from any
			// other manager.
			if (content.Manager != null && content.Manager != this) content.Manager.RemoveContent(content);
			if (!m_Contents.Contains(content))
			{
				m_Contents.Add(content);
				content.SetDockManager(this);
			}

			// Unknown falls back to Document, so callers may pass Unknown to mean a tab in the
			// centre.
			if (state == DockState.Unknown) state = DockState.Document;
			// Already shown in the requested state: the content is only brought forward, with no
			// re-hosting.
			if (state == content.DockState && content.Parent != null)
			{
				ActivateContent(content);
				return;
			}

			// The old page or floating window is released before the content is hosted anywhere
			// new.
			Detach(content);
			ContentWindow window = content.Window;
			if (state == DockState.Hidden)
			{
				// Hidden keeps the previous VisibleState, so the content remembers where it was
				// shown; LoadFromXml overwrites this afterwards with the saved value.
				content.SetDockState(DockState.Hidden, content.VisibleState);
				window.IsActivated = false;
				content.Visible = false;
			}
			else
			{
				// Every visible state records itself as the visible state.
				content.SetDockState(state, state);
				if (state == DockState.Document)
				{
					window.Page = new TabPage(content.TabText);
					window.Page.Tag = content;
					Host(content, window.Page);
					m_Documents.TabPages.Add(window.Page);
				}
				else if (state == DockState.Float || state == DockState.Content)
				{
					FloatWindow floatWindow = new FloatWindow(this, content);
					floatWindow.Bounds = FloatBounds(content);
					// FixedFloatSize was stored by Detach, so a window that had a fixed size gets
					// it back when it floats again.
					if (!window.FixedFloatSize.IsEmpty)
					{
						floatWindow.FixedWindowSize = window.FixedFloatSize;
						floatWindow.EnableFixedSize = true;
					}
					window.FloatWindow = floatWindow;
					Host(content, floatWindow);
					Form owner = FindForm();
					// The floating window is owned by the top-level form, which keeps it above
					// that form.
					if (owner != null && owner.TopLevel) floatWindow.Owner = owner;
					floatWindow.Show();
				}
				else
				{
					// Docked and auto-hide states share one pane per side through SideOf.
					window.Pane = m_Panes[SideOf(state)];
					window.Page = window.Pane.Add(content);
					Host(content, window.Page);
				}
				ActivateContent(content);
			}
			CheckActiveDocument();
		}

		/// <summary>
		/// Makes a shown content the active one of its place
		/// </summary>
		internal void ActivateContent(Content content)
		{
			ContentWindow window = content.Window;
			if (window.FloatWindow != null)
			{
				window.IsActivated = true;
				window.FloatWindow.Activate();
			}
			else if (window.Pane != null)
			{
				window.Pane.Select(window.Page);
			}
			else if (window.Page != null)
			{
				if (m_Documents.SelectedTab != window.Page) m_Documents.SelectedTab = window.Page;
				// Called directly because setting SelectedTab to the page already selected raises
				// no event, and the IsActivated flags must still be refreshed.
				Documents_SelectedIndexChanged(m_Documents, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Takes a content out of the manager (it was closed)
		/// </summary>
		internal void RemoveContent(Content content)
		{
			// While disposing, only the bookkeeping is done; the controls are already going away.
			m_Contents.Remove(content);
			if (!m_Disposing) Detach(content);
			content.SetDockManager(null);
			if (!m_Disposing) CheckActiveDocument();
		}

		internal void UpdateCaption(Content content)
		{
			ContentWindow window = content.Window;
			if (window.Page != null) window.Page.Text = content.TabText;
			if (window.Pane != null) window.Pane.RefreshCaptions();
			if (window.FloatWindow != null) window.FloatWindow.Text = content.TabText;
		}

		/// <summary>
		/// Shows the documents' tab texts again
		/// </summary>
		public void RefreshDocuments()
		{
			foreach (TabPage page in m_Documents.TabPages)
				page.Text = ((Content)page.Tag).TabText;
			foreach (DockPane pane in m_Panes.Values)
				pane.RefreshCaptions();
			m_Documents.Refresh();
		}

		private static void Host(Content content, Control parent)
		{
			content.TopLevel = false;
			content.FormBorderStyle = FormBorderStyle.None;
			content.Dock = DockStyle.Fill;
			parent.Controls.Add(content);
			content.Visible = true;
		}

		private void Detach(Content content)
		{
			ContentWindow window = content.Window;
			if (window.FloatWindow != null)
			{
				FloatWindow floatWindow = window.FloatWindow;
				window.FloatWindow = null;
				// Size.Empty here means the window had no fixed size; ShowContent tests for this
				// with IsEmpty.
				window.FixedFloatSize = floatWindow.EnableFixedSize ? floatWindow.FixedWindowSize : Size.Empty;
				content.KeepFloatBounds(floatWindow.Bounds);
				floatWindow.Controls.Remove(content);
				floatWindow.Release();
			}
			else if (window.Page != null)
			{
				TabPage page = window.Page;
				// Focus leaves the page before the page goes: Mono runs the Leave handlers inside the removal, while
				// the tabs still select the removed page, and a paint there throws and ends the program
				if (page.ContainsFocus && page.Parent != null) page.Parent.Focus();
				if (window.Pane != null)
					window.Pane.Remove(page);
				else
					m_Documents.TabPages.Remove(page);
				// The content is taken off the page before the page is disposed, so it is not
				// disposed along with the page.
				page.Controls.Remove(content);
				page.Dispose();
			}
			window.Page = null;
			window.Pane = null;
			window.IsActivated = false;
		}

		private Rectangle FloatBounds(Content content)
		{
			if (!content.BoundsEx.IsEmpty) return content.BoundsEx;
			// Centres the default size on the manager once it has a handle, otherwise on the
			// primary screen's working area. For an area of 0,0,1000,800 and the default 300×300,
			// the result is 350,250,300,300.
			Rectangle area = IsHandleCreated ? RectangleToScreen(ClientRectangle) : Screen.PrimaryScreen.WorkingArea;
			return new Rectangle(area.X + (area.Width - m_DefaultFloatWindowSize.Width) / 2,
				area.Y + (area.Height - m_DefaultFloatWindowSize.Height) / 2,
				m_DefaultFloatWindowSize.Width, m_DefaultFloatWindowSize.Height);
		}

		private static DockStyle SideOf(DockState state)
		{
			switch (state)
			{
				case DockState.DockLeft:
				case DockState.DockLeftAutoHide:
					return DockStyle.Left;
				case DockState.DockRight:
				case DockState.DockRightAutoHide:
					return DockStyle.Right;
				case DockState.DockTop:
				case DockState.DockTopAutoHide:
					return DockStyle.Top;
				// Every other state lands here, including DockBottom and DockBottomAutoHide;
				// ShowContent calls SideOf only for docked states.
				default:
					return DockStyle.Bottom;
			}
		}

		private void Documents_SelectedIndexChanged(object sender, EventArgs e)
		{
			Content selected = SelectedDocument;
			foreach (TabPage page in m_Documents.TabPages)
				((Content)page.Tag).Window.IsActivated = page.Tag == selected;
			CheckActiveDocument();
		}

		private void CheckActiveDocument()
		{
			Content active = SelectedDocument;
			if (active == m_LastActiveDocument) return;
			m_LastActiveDocument = active;
			if (ActiveDocumentChanged != null) ActiveDocumentChanged(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_Disposing = true;
				// Iterates over a copy, so changes to m_Contents while contents are disposed do
				// not break the loop. Floating windows are disposed together with their content.
				foreach (Content content in m_Contents.ToArray())
				{
					if (content.Window.FloatWindow != null) content.Window.FloatWindow.Dispose();
					// Hidden contents have no parent that would dispose them
					else if (content.Parent == null) content.Dispose();
				}
				m_Menu.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Menu

		private ContextMenuStrip BuildMenu()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add(MenuItem("Float", DockState.Float));
			menu.Items.Add(MenuItem("Dock Left", DockState.DockLeft));
			menu.Items.Add(MenuItem("Dock Right", DockState.DockRight));
			menu.Items.Add(MenuItem("Dock Top", DockState.DockTop));
			menu.Items.Add(MenuItem("Dock Bottom", DockState.DockBottom));
			menu.Items.Add(MenuItem("Document", DockState.Document));
			menu.Items.Add(new ToolStripSeparator());
			ToolStripMenuItem close = new ToolStripMenuItem("Close");
			close.Click += delegate { if (m_MenuContent != null) m_MenuContent.Close(); };
			menu.Items.Add(close);
			menu.Opening += new System.ComponentModel.CancelEventHandler(Menu_Opening);
			return menu;
		}

		private ToolStripMenuItem MenuItem(string text, DockState state)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Tag = state;
			// Each item captures its own state, and acts only when Menu_Opening found a content
			// under the mouse.
			item.Click += delegate { if (m_MenuContent != null) ShowContent(m_MenuContent, state); };
			return item;
		}

		private void Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The menu is for the tab (or pane caption) under the mouse
			m_MenuContent = null;
			Point mouse = Control.MousePosition;
			Control source = m_Menu.SourceControl;
			if (source == m_Documents)
			{
				Point p = m_Documents.PointToClient(mouse);
				// Tests every tab's rectangle against the mouse in client coordinates; the tab
				// under the pointer becomes the menu's content.
				for (int i = 0; i < m_Documents.TabCount; i++)
					if (m_Documents.GetTabRect(i).Contains(p))
						m_MenuContent = m_Documents.TabPages[i].Tag as Content;
			}
			else
			{
				foreach (DockPane pane in m_Panes.Values)
					if (source != null && source.Parent == pane && pane.IsTabAt(mouse))
						m_MenuContent = pane.SelectedContent;
			}
			if (m_MenuContent == null)
			{
				// Nothing lies under the mouse, so the menu is not shown at all.
				e.Cancel = true;
				return;
			}
			foreach (ToolStripItem item in m_Menu.Items)
			{
				if (item.Tag is DockState)
				{
					DockState state = (DockState)item.Tag;
					// A move is offered only when the manager and the content both allow
					// redocking, the content is not already in that state, and the content accepts
					// it.
					item.Enabled = m_AllowEndUserDocking && m_MenuContent.AllowRedocking && m_MenuContent.DockState != state
						&& m_MenuContent.IsStateAllowed(state);
				}
			}
		}

		#endregion

		#region Layout persistence

		/// <summary>
		/// Saves the layout (where each content is shown, the side sizes) to a file
		/// </summary>
		public void SaveAsXml(string fileName)
		{
			// FileMode.Create overwrites any existing file, and the layout is written as UTF-16
			// through Encoding.Unicode.
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				SaveAsXml(stream, Encoding.Unicode);
			}
		}

		public void SaveAsXml(Stream stream, Encoding encoding)
		{
			// The writer is flushed but never closed, so the caller's stream stays open.
			XmlTextWriter writer = new XmlTextWriter(stream, encoding);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteStartElement("DockManager");
			foreach (DockPane pane in m_Panes.Values)
			{
				writer.WriteStartElement("Pane");
				writer.WriteAttributeString("Side", pane.Side.ToString());
				// Left and right panes store their width, top and bottom their height, in
				// invariant culture so the file reads back under any locale.
				writer.WriteAttributeString("Size", (pane.Side == DockStyle.Left || pane.Side == DockStyle.Right ? pane.Width : pane.Height).ToString(CultureInfo.InvariantCulture));
				writer.WriteEndElement();
			}
			Content activeDocument = SelectedDocument;
			foreach (Content content in m_Contents)
			{
				Rectangle bounds = content.BoundsEx;
				writer.WriteStartElement("Content");
				writer.WriteAttributeString("PersistString", content.GetPersistString());
				writer.WriteAttributeString("DockState", content.DockState.ToString());
				writer.WriteAttributeString("VisibleState", content.VisibleState.ToString());
				// Stored as "X,Y,Width,Height", for example "100,50,300,300"; LoadFromXml splits
				// it on commas.
				writer.WriteAttributeString("Bounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height));
				// Only the selected document gets this attribute; every other content omits it.
				if (content == activeDocument) writer.WriteAttributeString("ActiveDocument", "true");
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();
		}

		/// <summary>
		/// Loads a layout saved by SaveAsXml; deserializeContent gives the content of each persist string
		/// </summary>
		public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				LoadFromXml(stream, deserializeContent);
			}
		}

		public void LoadFromXml(Stream stream, DeserializeDockContent deserializeContent)
		{
			XmlDocument document = new XmlDocument();
			document.Load(stream);
			XmlElement root = document.DocumentElement;
			// Rejects any file whose root element is not DockManager before anything is changed.
			if (root == null || root.Name != "DockManager")
				throw new XmlException("The stream holds no DockManager layout.");

			foreach (XmlElement element in root.SelectNodes("Pane"))
			{
				DockPane pane;
				// Enum.Parse and int.Parse throw on a malformed attribute; a valid side with no
				// matching pane is skipped.
				DockStyle side = (DockStyle)Enum.Parse(typeof(DockStyle), element.GetAttribute("Side"));
				int size = int.Parse(element.GetAttribute("Size"), CultureInfo.InvariantCulture);
				if (!m_Panes.TryGetValue(side, out pane)) continue;
				if (side == DockStyle.Left || side == DockStyle.Right) pane.Width = size;
				else pane.Height = size;
			}

			Content activeDocument = null;
			foreach (XmlElement element in root.SelectNodes("Content"))
			{
				IDockContent dockContent = deserializeContent(element.GetAttribute("PersistString"));
				// A persist string that deserializeContent does not recognise, or a form that is
				// not a Content, is skipped.
				Content content = dockContent == null ? null : dockContent.DockHandler.Form as Content;
				if (content == null) continue;

				DockState state = (DockState)Enum.Parse(typeof(DockState), element.GetAttribute("DockState"));
				DockState visibleState = (DockState)Enum.Parse(typeof(DockState), element.GetAttribute("VisibleState"));
				string[] bounds = element.GetAttribute("Bounds").Split(',');
				// Bounds without exactly four parts, or an empty rectangle, leave BoundsEx as it
				// was.
				if (bounds.Length == 4)
				{
					Rectangle rect = new Rectangle(int.Parse(bounds[0], CultureInfo.InvariantCulture), int.Parse(bounds[1], CultureInfo.InvariantCulture),
						int.Parse(bounds[2], CultureInfo.InvariantCulture), int.Parse(bounds[3], CultureInfo.InvariantCulture));
					if (!rect.IsEmpty) content.BoundsEx = rect;
				}

				if (state == DockState.Hidden)
				{
					// The content is hidden first, then its saved VisibleState is restored, which
					// ShowContent alone would not do.
					ShowContent(content, DockState.Hidden);
					content.SetDockState(DockState.Hidden, visibleState);
				}
				else if (state != DockState.Unknown)
				{
					ShowContent(content, state);
				}
				if (element.GetAttribute("ActiveDocument") == "true") activeDocument = content;
			}
			// Every document shown during loading activates itself, so the saved active document
			// is selected once more at the end.
			if (activeDocument != null && activeDocument.DockState == DockState.Document) ActivateContent(activeDocument);
		}

		#endregion
	}
}
