using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TelreTia.Common.Localization
{
	/// <summary>
	/// Property grid editor that lets the user pick a folder and stores its path as a string.
	/// </summary>
	public class FolderProperty : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// The dialog opens on the current folder. If it is cancelled or no editor service is
		/// available, the incoming value is returned unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if (editorService != null)
			{
				using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
				{
					folderDialog.SelectedPath = value as string ?? string.Empty;
					if (folderDialog.ShowDialog() == DialogResult.OK) value = folderDialog.SelectedPath;
				}
			}

			return value;
		}
	}
}
