/*
 * Writes each finished weighing as one comma-separated text line, appended to a monthly file in
 * the folder named by the department's InterfacePath setting. Only EndWeighing has a body. The
 * reading, field-building, input, output and dispose overrides are empty, and ProcessInput always
 * returns null.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderDrareno : RemoteOrder
	{
        // ==========================================================================================================================
        #region Declarations

		private string m_DateFormat = "dd-MM-yyyy";
		private string m_TimeFormat = "hh:mm";

        #endregion

        // ==========================================================================================================================
		#region Constructors

		public RemoteOrderDrareno(Department department, bool importLocally)
            : base(department, importLocally)
		{
        }

        #endregion

        // ==========================================================================================================================
		#region Methods
      
        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // No order lookup is done here, so a caller that checks this result for null always
            // sees no match.
            return null;
        }

        protected override void ProcessOutput()
        {
        }
        
        #endregion

        // ==========================================================================================================================
        #region Eventhandling
       
        public override bool EndWeighing(Order order)
        {
            try
            {
                // Open or deleted orders count as handled and write nothing, so they return
                // success without touching the file.
                if (order.Status != OrderStatuses.CompletelyDone || order.IsDeleted)
                    return true;

                string stPath = DBAccess.GetAppSetting("InterfacePath", "", null, order.Department, null).Value;
                DirectoryInfo dirInfo = new DirectoryInfo(stPath);
                // Creating the folder first lets the StreamWriter below open a file in a path that
                // did not exist yet.
                if (!dirInfo.Exists) dirInfo.Create();

                // Code page 1252 (Windows Western European) decides how non-ASCII client and
                // project names are written as bytes.
                Encoding encoding = Encoding.GetEncoding(1252);
                // The append flag is true, and the name is the current year and month as six
                // digits. Each weighing in a month adds a line to the same file, and a new month
                // starts a new file.
                TextWriter tw = new StreamWriter(stPath + "\\" + DateTime.Now.ToString("yyyyMM") + ".txt", true, encoding);
                // Thirteen values are joined with commas, in a fixed order. A new project leaves
                // its ref and name empty. The "####0" format rounds weights to whole numbers, so
                // 12345.6 becomes "12346" and 0 stays "0". The date-times use day/month/year with
                // a 24-hour clock, and the weighing type is written as its integer value.
                string stLine = string.Join(",", new string[] { order.DepRunningNo.ToString(), order.VehicleRefNo.ToString(), order.VehicleRegNo, order.Project.IsNew ? string.Empty : order.Project.RefNo.ToString(), order.Project.IsNew ? string.Empty : order.Project.Name, order.ClientRefNo.ToString(), order.ClientName, order.Lines[0].Brut.ToString("####0", CultureInfo.InvariantCulture.NumberFormat), order.Lines[0].BrutDateTime.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture), order.Lines[0].Tara.ToString("####0", CultureInfo.InvariantCulture.NumberFormat), order.Lines[0].TaraDateTime.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture), order.Lines[0].Net.ToString("####0", CultureInfo.InvariantCulture.NumberFormat), Convert.ToInt32(order.Lines[0].TypeOfWeighing).ToString() });
                tw.WriteLine(stLine);
                tw.Flush();
                tw.Close();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the setting, the file or the first
                // order line, is passed to the log handler, and the method then reports failure.
                OnLogRequest(ex);
            }

            return false;
        }
        
        #endregion

        // ==========================================================================================================================
        #region Dispose

        public override void Dispose()
        {
        }

        #endregion
    }
}
