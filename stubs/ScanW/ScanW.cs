// Stand-in for the Card Scanning Solutions ScanW SDK (SCANWLib, SCANWEXLib) and CardTrackerWin.enumScanner:
// the ID-card scanner and its COM libraries cannot be had here. Every library answers as on a machine with no
// scanner connected: initialisation reports "no scanner found", nothing is scanned and no data is read.
namespace SCANWLib
{
	internal static class ScanWStatus
	{
		public const int NoScannerFound = -13; // SLibErr_NoScannerFoud, as the callers name it
	}

	public class SLibExClass
	{
		public int DebugFlag { get; set; }
		public int Resolution { get; set; }
		public int ScanWidth { get; set; }
		public int ScanHeight { get; set; }
		public int ScannerColorScheme { get; set; }
		public int IsScannerValid { get { return 0; } }
		public int IsNeedCalibration { get { return 0; } }
		public int ScannerType { get { return 0; } }
		public int LastErrorStatus { get { return ScanWStatus.NoScannerFound; } }
		public int InitLibrary(string licenseKey) { return ScanWStatus.NoScannerFound; }
		public int CalibrateScanner() { return ScanWStatus.NoScannerFound; }
		/// <summary>
		/// ScanToFileEx never scans or writes the named file in this stub and always returns -13,
		/// whereas the SDK scans the card into that file.
		/// </summary>
		public int ScanToFileEx(string fileName) { return ScanWStatus.NoScannerFound; }
	}

	public class IdDataClass
	{
		public int DebugFlag { get; set; }
		/// <summary>
		/// Every card field is an empty string in this stub, since no card is ever read, whereas
		/// the SDK fills these fields from the processed card.
		/// </summary>
		public string Name { get { return string.Empty; } }
		public string NameFirst { get { return string.Empty; } }
		public string NameMiddle { get { return string.Empty; } }
		public string NameLast { get { return string.Empty; } }
		public string NameSuffix { get { return string.Empty; } }
		public string Address { get { return string.Empty; } }
		public string Address2 { get { return string.Empty; } }
		public string Address3 { get { return string.Empty; } }
		public string Address4 { get { return string.Empty; } }
		public string Address5 { get { return string.Empty; } }
		public string City { get { return string.Empty; } }
		public string State { get { return string.Empty; } }
		public string Zip { get { return string.Empty; } }
		public string County { get { return string.Empty; } }
		public string Id { get { return string.Empty; } }
		public string license { get { return string.Empty; } }
		public string Class { get { return string.Empty; } }
		public string Restriction { get { return string.Empty; } }
		public string Endorsements { get { return string.Empty; } }
		public string Sex { get { return string.Empty; } }
		public string Height { get { return string.Empty; } }
		public string Weight { get { return string.Empty; } }
		public string Hair { get { return string.Empty; } }
		public string Eyes { get { return string.Empty; } }
		public string DateOfBirth { get { return string.Empty; } }
		public string IssueDate { get { return string.Empty; } }
		public string ExpirationDate { get { return string.Empty; } }
		public string Audit { get { return string.Empty; } }
		public string CSC { get { return string.Empty; } }
		public string Dup_Test { get { return string.Empty; } }
		public string Fee { get { return string.Empty; } }
		public string SigNum { get { return string.Empty; } }
		public string SocialSecurity { get { return string.Empty; } }
		public string Text1 { get { return string.Empty; } }
		public string Text2 { get { return string.Empty; } }
		public string Text3 { get { return string.Empty; } }
		public string Type { get { return string.Empty; } }
		public int InitLibrary(string licenseKey) { return ScanWStatus.NoScannerFound; }
		public int AutoDetectStateEx(string fileName, out int state) { state = -1; return ScanWStatus.NoScannerFound; }
		public int Id2State(int state, out string stateName) { stateName = string.Empty; return ScanWStatus.NoScannerFound; }
		public int RefreshData() { return ScanWStatus.NoScannerFound; }
		public int GetFaceImage(string fileName, string imageFile, int state) { return ScanWStatus.NoScannerFound; }
		public int GetSignImage(string fileName, string imageFile, int state) { return ScanWStatus.NoScannerFound; }
	}

	public class CImageClass
	{
		public int DebugFlag { get; set; }
		public int InitLibrary(string licenseKey) { return ScanWStatus.NoScannerFound; }
		public int ConatenateImage(string file1, int a, string file2, int b, int c, int d, string result) { return ScanWStatus.NoScannerFound; }
		public int ReformatImage(string file, int a, int quality, string result) { return ScanWStatus.NoScannerFound; }
		public int RotateImage(string file, int angle, int a, string result) { return ScanWStatus.NoScannerFound; }
	}

	public class COcrClass
	{
		public string mText { get { return string.Empty; } }
		public int InitLibrary(string licenseKey) { return ScanWStatus.NoScannerFound; }
		public int ExtractTextEx(string fileName) { return ScanWStatus.NoScannerFound; }
	}

	public class CBarCodeClass
	{
		public int InitLibrary(string licenseKey) { return ScanWStatus.NoScannerFound; }
		public int ProcImage(string fileName) { return ScanWStatus.NoScannerFound; }
		public int GetRawData(out string data) { data = null; return ScanWStatus.NoScannerFound; }
	}

	public class MagLibClass
	{
		public int InitLibrary(string licenseKey) { return ScanWStatus.NoScannerFound; }
		public int IsReaderValid() { return 0; }
		public int WasCardSweeped() { return 0; }
		public int Process() { return ScanWStatus.NoScannerFound; }
		public int GetRawData(ref string data) { data = null; return 0; }
	}

	public class CPassportClass
	{
		public int Init(string licenseKey) { return ScanWStatus.NoScannerFound; }
	}
}

namespace SCANWEXLib
{
	public class SLibExClass
	{
		public short DefaultScanner { get; set; }
		public short Duplex { get; set; }
		public short InOutScan { get; set; }
		public int UnInit() { return 0; }
	}

	public class IdDataClass
	{
		public string Address6 { get { return string.Empty; } }
		public string CountryShort { get { return string.Empty; } }
		public string DateOfBirth4 { get { return string.Empty; } }
		public string DocType { get { return string.Empty; } }
		public string ExpirationDate4 { get { return string.Empty; } }
		public string IssueDate4 { get { return string.Empty; } }
		public string Original { get { return string.Empty; } }
		public int DetectProcessDuplexEX(string file1, string file2, int state, ref int h, ref int i, ref int j, int flags) { return -13; }
	}

	public class MagLibClass
	{
		public int GetMagneticCOMPort() { return 0; }
		public int ReleasePort() { return 0; }
	}

	public class CImageClass { }

	public class CBarCodeClass { }

	public class CPassportClass { }
}

namespace CardTrackerWin
{
	public enum enumScanner
	{
		tcScanShell600, tcScanShell800, tcScanShell800E, tcScanShell800EN, tcScanShell800G, tcScanShell800N,
		tcScanShell1000, tcScanShell2000, tcScanShell2000N, tcScanShell3000, tcScanShell3100, tcScanShell4000,
		tcScanShell5000, tcSnapShellFDA, tcSnapShellIDI, tcSnapShellTWN
	}
}
