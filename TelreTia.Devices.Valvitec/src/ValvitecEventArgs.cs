/*
 * Carries a ValvitecEvents kind and optional text to ValvitecEventHandler subscribers, whose
 * sender is typed as the Valvitec itself; the one-argument constructor leaves Message null.
 */
using System;

namespace TelreTia.Devices
{
	public delegate void ValvitecEventHandler(Valvitec sender, ValvitecEventArgs e);

	public class ValvitecEventArgs : EventArgs
	{
		private ValvitecEvents	m_ValvitecEvent;
		private string			m_ValvitecMessage;

		public ValvitecEventArgs(ValvitecEvents se)
		{
			m_ValvitecEvent	= se;
		}
		public ValvitecEventArgs(ValvitecEvents se, string message)
			:
			this(se)
		{
			m_ValvitecMessage = message;
		}
		public ValvitecEvents Event
		{
			get
			{
				return m_ValvitecEvent;
			}
		}
		public string Message
		{
			get
			{
				return m_ValvitecMessage;
			}
		}
	}
}
