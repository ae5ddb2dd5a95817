/*
 * Lists three error categories, valued 0, 1 and 2 in declaration order.
 */
namespace TelreTia.Common.Editors.Forms
{
	public enum ErrorType
	{
		Generic,
		Stimulsoft,
		TicketPrint
	}
}
