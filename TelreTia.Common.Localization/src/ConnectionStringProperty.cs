using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TelreTia.Common.Localization
{
	/// <summary>
	/// Property grid editor for an SQL Server connection string: the parts of the string (server,
	/// database, login...) are edited one by one in a dialog and joined again on OK.
	/// </summary>
	public class ConnectionStringProperty : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// A current value that is no connection string is started over empty. If the dialog is
		/// cancelled or no editor service is available, the incoming value is returned unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if (editorService != null)
			{
				SqlConnectionStringBuilder builder;
				try
				{
					builder = new SqlConnectionStringBuilder(value as string ?? string.Empty);
				}
				catch (ArgumentException)
				{
					builder = new SqlConnectionStringBuilder();
				}

				using (Form form = new Form())
				using (PropertyGrid grid = new PropertyGrid())
				using (Button btnOK = new Button())
				using (Button btnCancel = new Button())
				using (Panel pnlButtons = new Panel())
				{
					grid.Dock = DockStyle.Fill;
					grid.SelectedObject = builder;

					btnOK.Text = "OK";
					btnOK.DialogResult = DialogResult.OK;
					btnOK.Dock = DockStyle.Right;
					btnCancel.Text = "Cancel";
					btnCancel.DialogResult = DialogResult.Cancel;
					btnCancel.Dock = DockStyle.Right;
					pnlButtons.Height = 30;
					pnlButtons.Dock = DockStyle.Bottom;
					pnlButtons.Controls.Add(btnOK);
					pnlButtons.Controls.Add(btnCancel);

					form.Text = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : string.Empty;
					form.StartPosition = FormStartPosition.CenterParent;
					form.ShowInTaskbar = false;
					form.MinimizeBox = false;
					form.MaximizeBox = false;
					form.Size = new System.Drawing.Size(420, 480);
					form.AcceptButton = btnOK;
					form.CancelButton = btnCancel;
					form.Controls.Add(grid);
					form.Controls.Add(pnlButtons);

					if (editorService.ShowDialog(form) == DialogResult.OK) value = builder.ConnectionString;
				}
			}

			return value;
		}
	}
}
