using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TelreTia.Common.Localization
{
	/// <summary>
	/// Property grid editor that lets the user pick a file and stores its full path as a string.
	/// </summary>
	public class FileProperty : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// The dialog opens on the current path. If it is cancelled or no editor service is
		/// available, the incoming value is returned unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if (editorService != null)
			{
				using (OpenFileDialog fileDialog = new OpenFileDialog())
				{
					fileDialog.CheckFileExists = false;
					fileDialog.FileName = value as string ?? string.Empty;
					fileDialog.Filter = Filter;
					if (fileDialog.ShowDialog() == DialogResult.OK) value = fileDialog.FileName;
				}
			}

			return value;
		}

		/// <summary>
		/// The file types the dialog offers.
		/// </summary>
		protected virtual string Filter
		{
			get { return "*.*|*.*"; }
		}
	}

	/// <summary>
	/// Property grid editor that lets the user pick a program (.exe) and stores its full path.
	/// </summary>
	public class ExeFileProperty : FileProperty
	{
		protected override string Filter
		{
			get { return "*.exe|*.exe"; }
		}
	}
}
