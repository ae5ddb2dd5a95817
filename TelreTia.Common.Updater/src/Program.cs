/*
 * Entry point that picks the updater mode from the argument count: none builds an update package,
 * one rolls back the named update folder, four runs an unlicensed silent update, and any other
 * count runs a licensed update whose fifth argument is the silent flag.
 */
using System;
using System.Windows.Forms;

namespace TelreTia.Common.Updater
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			try
			{
				// GetUpperBound(0) is Length - 1, so -1 means no arguments and 0 means exactly
				// one.
				if (args.GetUpperBound(0) == -1)
				{
					Updater.CreateUpdate();
					return;
				}

				if (args.GetUpperBound(0) == 0)
				{
					Updater.RollbackUpdate(args[0]);
					return;
				}

				if (args.Length == 4)
				{
					Updater.DoUpdateUS(args[0], args[1], args[2], args[3]);
				}
				else
				{
					// Boolean.Parse accepts "true" or "false" in any case; other text throws and
					// is shown below.
					Updater.DoUpdate(args[0], args[1], args[2], args[3], Boolean.Parse(args[4]));
				}
			}

			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
	}
}
