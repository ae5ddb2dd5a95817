/*
 * Lets a property grid edit a Unit value by picking it in a modal selector dialog.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Settings
{
	#region UnitProperty

	public class UnitProperty : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(
			System.ComponentModel.ITypeDescriptorContext context)
		{
			// The modal style makes the grid show a button that calls EditValue.
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(
			System.ComponentModel.ITypeDescriptorContext context, 
			System.IServiceProvider provider,
			object value)
		{
			IWindowsFormsEditorService editorService = provider.GetService(
				typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			// Without the forms editor service, the incoming value is returned unchanged, cast to
			// Unit.
			if(editorService != null)
			{
				value = Selector.ShowSelector(Editors.Editors.UnitSelector, null, null, true, false, true);
			}

			return (Unit)value;
		}

		#region Constructor

		public UnitProperty()
		{
		}

		#endregion

	}

	#endregion

}
