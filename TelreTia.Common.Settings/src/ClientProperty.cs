using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Settings
{
	#region ClientProperty

	/// <summary>
	/// Modal grid editor that picks a Client through the shared selector dialog.
	/// </summary>
	public class ClientProperty : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(
			System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(
			System.ComponentModel.ITypeDescriptorContext context, 
			System.IServiceProvider provider,
			object value)
		{
			IWindowsFormsEditorService editorService = provider.GetService(
				typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if(editorService != null)
			{
				// The current value is not passed to the selector. Only the returned selection is
				// used.
				value = Selector.ShowSelector(Editors.Editors.Clients, null, null, true, false, true);
			}

			// The cast throws if the selector returns something other than a Client. When there is
			// no editor service, the incoming value is cast and returned unchanged.
			return (Client)value;
		}

		#region Constructor

		public ClientProperty()
		{
		}

		#endregion

	}

	#endregion

}
