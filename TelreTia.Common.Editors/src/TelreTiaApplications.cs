/*
 * Lists applications as implicit integers starting at 0 for TelreTia. Members that share a line
 * still count up one at a time, so DriveThru is 9 and TicketCutter is 25.
 */
namespace TelreTia.Common.Editors
{
	public enum TelreTiaApplications
	{
		TelreTia = 0,
		DeviceManager,
		Picker,
		TelreTiaLaboratory,
		TelreTiaGaldaria,
		WeighingSystem,
		TelreTiaEU,
		TelreTiaTouch,
		BarterSystem,
		DriveThru, OTMS, CSI_WeighingSystem, TelreTia_ProAdministration, IWAssetsObtevo,
		FeedIT, FeedITLite, Clouds, Reports,
		CraneScale, CerealScale, BilanceConsola, TelreTiaMultitrade,
		ScaleToTruckBulk, AppsManagement, TerminalInsideTruck, TicketCutter
	}
}
