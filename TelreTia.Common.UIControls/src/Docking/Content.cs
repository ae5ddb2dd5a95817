using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// A form shown inside a DockManager: as a document tab, in a side pane or floating
	/// </summary>
	public class Content : Form, IDockContent
	{
		private readonly ContentHandler m_DockHandler;
		private readonly ContentWindow m_ContentWindow = new ContentWindow();
		private DockManager m_DockManager;
		private DockState m_DockState = DockState.Unknown;
		private DockState m_VisibleState = DockState.Unknown;
		private DockState m_ShowHint = DockState.Unknown;
		private ContentStates m_AllowedStates = ContentStates.Normal;
		private bool m_AllowRedocking = true;
		private bool m_HideOnClose;
		private string m_TabText;
		private Rectangle m_BoundsEx = Rectangle.Empty;

		/// <summary>
		/// Image indexes for trees in content forms, in the order of the tree image list
		/// (branch, cubes, cube, data, delete, router icons)
		/// </summary>
		public enum TreeImages { Branch = 0, GroupLight = 1, DataGrey = 3, Deleted = 4, ScaleOnline = 5 }

		public Content()
		{
			m_DockHandler = new ContentHandler(this);
		}

		#region Properties

		[Browsable(false)]
		public ContentHandler DockHandler
		{
			get { return m_DockHandler; }
		}

		/// <summary>
		/// Gets/sets the text of the tab; the form's Text when not set
		/// </summary>
		public string TabText
		{
			get { return string.IsNullOrEmpty(m_TabText) ? Text : m_TabText; }
			set
			{
				m_TabText = value;
				if (m_DockManager != null) m_DockManager.UpdateCaption(this);
			}
		}

		/// <summary>
		/// Gets/sets whether closing only hides the content
		/// </summary>
		public bool HideOnClose
		{
			get { return m_HideOnClose; }
			set { m_HideOnClose = value; }
		}

		/// <summary>
		/// Gets/sets the state Show(DockManager) uses the first time
		/// </summary>
		public DockState ShowHint
		{
			get { return m_ShowHint; }
			set { m_ShowHint = value; }
		}

		/// <summary>
		/// Gets/sets the states the user may move the content to
		/// </summary>
		public ContentStates AllowedStates
		{
			get { return m_AllowedStates; }
			set { m_AllowedStates = value; }
		}

		/// <summary>
		/// Gets/sets whether the user may move the content elsewhere
		/// </summary>
		public bool AllowRedocking
		{
			get { return m_AllowRedocking; }
			set { m_AllowRedocking = value; }
		}

		/// <summary>
		/// Gets/sets the bounds of the content's floating window
		/// </summary>
		[Browsable(false)]
		public Rectangle BoundsEx
		{
			get
			{
				if (m_ContentWindow.FloatWindow != null) return m_ContentWindow.FloatWindow.Bounds;
				return m_BoundsEx;
			}
			set
			{
				m_BoundsEx = value;
				if (m_ContentWindow.FloatWindow != null) m_ContentWindow.FloatWindow.Bounds = value;
			}
		}

		[Browsable(false)]
		public DockState DockState
		{
			get { return m_DockState; }
		}

		/// <summary>
		/// Gets the state the content is shown in when visible (also while hidden)
		/// </summary>
		[Browsable(false)]
		public DockState VisibleState
		{
			get { return m_VisibleState; }
		}

		/// <summary>
		/// Gets the place the content is shown in, null before it is shown in a DockManager
		/// </summary>
		[Browsable(false)]
		public ContentWindow ContentWindow
		{
			get { return m_DockManager == null ? null : m_ContentWindow; }
		}

		[Browsable(false)]
		public bool IsActivated
		{
			get { return m_DockManager != null && m_ContentWindow.IsActivated; }
		}

		internal DockManager Manager
		{
			get { return m_DockManager; }
		}

		internal ContentWindow Window
		{
			get { return m_ContentWindow; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Shows the content in the dock manager where it was last shown, else as ShowHint says
		/// </summary>
		public void Show(DockManager dockManager)
		{
			Show(dockManager, DefaultDockState);
		}

		public void Show(DockManager dockManager, DockState dockState)
		{
			if (dockManager == null) throw new ArgumentNullException("dockManager");
			dockManager.ShowContent(this, dockState);
		}

		/// <summary>
		/// Brings the content forward in its dock manager
		/// </summary>
		public new void Activate()
		{
			if (m_DockManager != null && m_DockState != DockState.Hidden && m_DockState != DockState.Unknown)
				m_DockManager.ActivateContent(this);
			else
				base.Activate();
		}

		/// <summary>
		/// The name a saved layout keeps the content under: the form's Name (the main window restores
		/// "Scales", "RFIDReaders"... by it), else the type's full name
		/// </summary>
		public virtual string GetPersistString()
		{
			return string.IsNullOrEmpty(Name) ? GetType().ToString() : Name;
		}

		internal bool IsStateAllowed(DockState state)
		{
			switch (state)
			{
				case DockState.Float:
				case DockState.Content:
					return (m_AllowedStates & (ContentStates.Float | ContentStates.ContentWindow)) != 0;
				case DockState.Document:
					return (m_AllowedStates & ContentStates.Document) != 0;
				case DockState.DockLeft:
				case DockState.DockLeftAutoHide:
					return (m_AllowedStates & ContentStates.DockLeft) != 0;
				case DockState.DockRight:
				case DockState.DockRightAutoHide:
					return (m_AllowedStates & ContentStates.DockRight) != 0;
				case DockState.DockTop:
				case DockState.DockTopAutoHide:
					return (m_AllowedStates & ContentStates.DockTop) != 0;
				case DockState.DockBottom:
				case DockState.DockBottomAutoHide:
					return (m_AllowedStates & ContentStates.DockBottom) != 0;
				default:
					return true;
			}
		}

		private DockState DefaultDockState
		{
			get
			{
				if (m_VisibleState != DockState.Unknown) return m_VisibleState;
				if (m_ShowHint != DockState.Unknown && m_ShowHint != DockState.Hidden) return m_ShowHint;
				// Contents given a floating position, or not allowed as documents, float
				if (m_BoundsEx.IsEmpty && IsStateAllowed(DockState.Document)) return DockState.Document;
				if (IsStateAllowed(DockState.Float)) return DockState.Float;
				foreach (DockState side in new[] { DockState.DockLeft, DockState.DockRight, DockState.DockTop, DockState.DockBottom })
					if (IsStateAllowed(side)) return side;
				return DockState.Float;
			}
		}

		internal void SetDockManager(DockManager dockManager)
		{
			m_DockManager = dockManager;
			if (dockManager == null)
			{
				m_DockState = m_VisibleState = DockState.Unknown;
				m_ContentWindow.IsActivated = false;
			}
		}

		internal void SetDockState(DockState state, DockState visibleState)
		{
			m_DockState = state;
			m_VisibleState = visibleState;
		}

		internal void KeepFloatBounds(Rectangle bounds)
		{
			m_BoundsEx = bounds;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (m_DockManager != null && string.IsNullOrEmpty(m_TabText)) m_DockManager.UpdateCaption(this);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (!e.Cancel && m_HideOnClose && m_DockManager != null && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				m_DockManager.ShowContent(this, DockState.Hidden);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_DockManager != null) m_DockManager.RemoveContent(this);
			base.Dispose(disposing);
		}

		#endregion
	}
}
