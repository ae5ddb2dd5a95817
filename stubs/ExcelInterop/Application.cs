// Stand-in for the Excel COM interop assembly (Microsoft.Office.Interop.Excel): only the types and members RemoteOrders
// uses (RemoteOrderNewMexico), with the type library's GUIDs. RemoteOrders carried embedded copies of some of them
// (src/Microsoft/Office/Interop/Excel/*.cs); with this assembly referenced those copies are left out of its build.
// Excel is not installed here, so creating an Application fails the way CoCreateInstance does for an
// unregistered class; no call ever reaches the interfaces.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: ImportedFromTypeLib("Excel")]
[assembly: Guid("00020813-0000-0000-C000-000000000046")]

namespace Microsoft.Office.Interop.Excel
{
	public enum XlSheetType
	{
		xlChart = -4109,
		xlDialogSheet = -4116,
		xlExcel4IntlMacroSheet = 4,
		xlExcel4MacroSheet = 3,
		xlWorksheet = -4167
	}

	public enum XlFileFormat
	{
		xlWorkbookNormal = -4143
	}

	public enum XlSaveAsAccessMode
	{
		xlExclusive = 3,
		xlNoChange = 1,
		xlShared = 2
	}

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020846-0000-0000-C000-000000000046")]
	public interface Range : IEnumerable
	{
		[IndexerName("_Default")]
		object this[[Optional] object RowIndex, [Optional] object ColumnIndex] { get; set; }
	}

	[ComImport, Guid("000208D8-0000-0000-C000-000000000046")]
	public interface _Worksheet
	{
		string Name { get; set; }
		Range Cells { get; }
	}

	[ComImport, Guid("000208D8-0000-0000-C000-000000000046")]
	public interface Worksheet : _Worksheet
	{
	}

	[ComImport, Guid("000208DA-0000-0000-C000-000000000046")]
	public interface _Workbook
	{
		void Close([Optional] object SaveChanges, [Optional] object Filename, [Optional] object RouteWorkbook);
		void SaveAs([Optional] object Filename, [Optional] object FileFormat, [Optional] object Password,
			[Optional] object WriteResPassword, [Optional] object ReadOnlyRecommended, [Optional] object CreateBackup,
			[Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [Optional] object ConflictResolution,
			[Optional] object AddToMru, [Optional] object TextCodepage, [Optional] object TextVisualLayout, [Optional] object Local);
	}

	[ComImport, Guid("000208DA-0000-0000-C000-000000000046")]
	public interface Workbook : _Workbook
	{
	}

	[ComImport, Guid("000208DB-0000-0000-C000-000000000046")]
	public interface Workbooks : IEnumerable
	{
		Workbook Add([Optional] object Template);
	}

	[ComImport, Guid("000208D5-0000-0000-C000-000000000046")]
	public interface _Application
	{
		bool Visible { get; set; }
		bool DisplayAlerts { get; set; }
		Workbooks Workbooks { get; }
		object ActiveSheet { get; }
		void Quit();
	}

	/// <summary>The Excel application coclass (CLSID 00024500-0000-0000-C000-000000000046).</summary>
	[ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
	public interface Application : _Application
	{
	}

	/// <summary>
	/// The COM class behind Application. Excel is not installed here, so creating it fails as CoCreateInstance
	/// does for an unregistered class.
	/// </summary>
	[Guid("00024500-0000-0000-C000-000000000046")]
	public class ApplicationClass
	{
		public ApplicationClass()
		{
			throw new COMException("Retrieving the COM class factory for component with CLSID {00024500-0000-0000-C000-000000000046} failed: Class not registered (Excel is not installed).", unchecked((int)0x80040154));
		}
	}
}
