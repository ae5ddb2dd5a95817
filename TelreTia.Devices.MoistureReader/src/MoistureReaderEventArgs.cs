/*
 * Carries the MoistureReaderEvents value a MoistureAquired notification reports; it cannot change
 * after construction.
 */
using System;

namespace TelreTia.Devices
{
	public class MoistureReaderEventArgs: EventArgs
	{
		private MoistureReaderEvents m_MoistureReaderEvent;

		public MoistureReaderEventArgs(MoistureReaderEvents se) 
		{
			m_MoistureReaderEvent = se;
		}

		public MoistureReaderEvents Event
		{
			get {return m_MoistureReaderEvent;}
		}
	}
}
