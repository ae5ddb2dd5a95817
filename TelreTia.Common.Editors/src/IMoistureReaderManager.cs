/*
 * A contract for getting moisture data by product name and an event raised when moisture is
 * acquired.
 */
using System;

namespace TelreTia.Common.Editors
{	
	public interface IMoistureReaderManager
	{
		TelreTia.Common.BusinessObjects.MoistureReaderAquiredData GetMoistureReaderAquiredData(string productName);
		event EventHandler MoistureAquired;		
	}
}
