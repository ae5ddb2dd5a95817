using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelreTia.Common.Updater
{
	/// <summary>
	/// Chooses the files of the application folder that go into a new update package and the
	/// folder the package is written to.
	/// </summary>
	public partial class UpdaterSelection : Form
	{
		public UpdaterSelection()
		{
			InitializeComponent();
			txtUpdatePath.Text = Application.StartupPath + @"\New update " + DateTime.Now.ToString("yyyyMMddHHmm");
			foreach (FileInfo file in new DirectoryInfo(Application.StartupPath).GetFiles("*.*", SearchOption.AllDirectories))
			{
				if (file.Name.ToLower() == "version.txt" || file.Name.EndsWith(".upd")) continue;
				clbFiles.Items.Add(file.FullName, true);
			}
		}

		/// <summary>Full paths of the checked files.</summary>
		public List<String> FileList
		{
			get
			{
				List<String> list = new List<String>();
				foreach (Object item in clbFiles.CheckedItems) list.Add(item.ToString());
				return list;
			}
		}

		public String UpdatePath
		{
			get { return txtUpdatePath.Text.Trim(); }
		}
	}
}
