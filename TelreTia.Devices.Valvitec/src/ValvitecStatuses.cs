/*
 * Two states a Valvitec can report: ready for work or busy.
 */
namespace TelreTia.Devices
{
	public enum ValvitecStatuses
	{
		Ready,
		Working
	}
}
