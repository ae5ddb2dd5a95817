using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// Where a Content is shown in its DockManager
	/// </summary>
	public enum DockState
	{
		Unknown,
		Float,
		DockTopAutoHide,
		DockLeftAutoHide,
		DockBottomAutoHide,
		DockRightAutoHide,
		Document,
		DockTop,
		DockLeft,
		DockBottom,
		DockRight,
		Hidden,
		/// <summary>
		/// In a window of its own, like Float
		/// </summary>
		Content
	}

	/// <summary>
	/// The states a Content allows (Content.AllowedStates)
	/// </summary>
	[Flags]
	public enum ContentStates
	{
		Float = 1,
		Floating = Float,
		DockLeft = 2,
		DockRight = 4,
		DockTop = 8,
		DockBottom = 16,
		Docking = DockLeft | DockRight | DockTop | DockBottom,
		Document = 32,
		Docked = Docking | Document,
		Hide = 64,
		Auto = 128,
		Resize = 256,
		ContentWindow = 512,
		ViewOnly = 1024,
		InMemory = 2048,
		Normal = Float | Docked | Hide | Auto | Resize | ContentWindow
	}

	/// <summary>
	/// A window a DockManager can hold
	/// </summary>
	public interface IDockContent
	{
		ContentHandler DockHandler { get; }
	}

	/// <summary>
	/// Gives back the window saved under a persist string when a layout is loaded; null leaves it out
	/// </summary>
	public delegate IDockContent DeserializeDockContent(string persistString);

	/// <summary>
	/// Links a docked window to its form
	/// </summary>
	public class ContentHandler
	{
		private readonly Form m_Form;

		public ContentHandler(Form form)
		{
			m_Form = form;
		}

		public Form Form
		{
			get { return m_Form; }
		}
	}

	/// <summary>
	/// The place a Content is shown in: a document tab, a side pane or a floating window
	/// </summary>
	public class ContentWindow
	{
		internal ContentWindow()
		{
		}

		/// <summary>
		/// Gets/sets whether the content is the active one of its place
		/// </summary>
		public bool IsActivated { get; set; }

		/// <summary>
		/// Gets the floating window the content is in, null when it is docked
		/// </summary>
		public FloatWindow FloatWindow { get; internal set; }

		internal TabPage Page { get; set; }

		/// <summary>
		/// The fixed size of the last floating window, kept for the next one (empty when not fixed)
		/// </summary>
		internal Size FixedFloatSize { get; set; }

		internal Helpers.DockPane Pane { get; set; }
	}
}
