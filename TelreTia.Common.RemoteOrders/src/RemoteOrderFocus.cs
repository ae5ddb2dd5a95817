using System;
using System.Net;

using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Remote order source for plants whose silos are read from the plant's web server. It imports and
	/// exports nothing; the terminal asks it for the silo list before a weighing.
	/// </summary>
	public class RemoteOrderFocus : RemoteOrder
	{
		public RemoteOrderFocus(Department department, bool importLocally)
			: base(department, importLocally)
		{
		}

		public override void ReadRemoteOrders()
		{
		}

		protected override void BuildFields()
		{
		}

		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return null;
		}

		protected override void ProcessOutput()
		{
		}

		/// <summary>
		/// Reads the silo list from the plant's web address: a header line, then one line per silo with
		/// '|'-separated fields. A server that cannot be reached throws, and the weighing is not started.
		/// </summary>
		public string GetSiloInformation(string server)
		{
			using (WebClient client = new WebClient())
			{
				return client.DownloadString(server);
			}
		}

		public override void Dispose()
		{
		}
	}
}
