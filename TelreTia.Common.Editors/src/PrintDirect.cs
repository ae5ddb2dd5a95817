/*
 * Declares P/Invoke entry points into the Windows spooler library winspool.drv for sending data
 * straight to a printer. The expected call order is OpenPrinter, StartDocPrinter,
 * StartPagePrinter, WritePrinter, EndPagePrinter, EndDocPrinter and then ClosePrinter. Each call
 * returns a nonzero int on success.
 */
using System;
using System.Runtime.InteropServices;

namespace TelreTia.Common.Editors
{
	class PrintDirect
	{
		[DllImport("winspool.drv", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern int OpenPrinter(string pPrinterName, ref IntPtr phPrinter, int pDefault);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern int StartDocPrinter(IntPtr hPrinter, Int32 Level, ref DOCINFO pDocInfo);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
		public static extern int StartPagePrinter(IntPtr hPrinter);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall, ThrowOnUnmappableChar = true)]
		public static extern int WritePrinter(IntPtr hPrinter, String data, int buf, ref int pcWritten);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
		public static extern int EndPagePrinter(IntPtr hPrinter);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
		public static extern int EndDocPrinter(IntPtr hPrinter);

		[DllImport("winspool.drv", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
		public static extern int ClosePrinter(IntPtr hPrinter);

	}
}
