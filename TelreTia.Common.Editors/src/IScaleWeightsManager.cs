/*
 * A contract for getting acquired scale data with no argument, for a given ScaleReader, or by
 * scale name, plus an event raised when a weight is acquired.
 */
using System;

namespace TelreTia.Common.Editors
{
	public interface IScaleWeightsManager
	{
		event EventHandler WeightAquired;
		TelreTia.Common.BusinessObjects.ScaleAquiredData GetScaleAquiredData();
		TelreTia.Common.BusinessObjects.ScaleAquiredData GetScaleAquiredData(BusinessObjects.ScaleReader scaleReader);
		TelreTia.Common.BusinessObjects.ScaleAquiredData GetScaleAquiredData(string scaleName);		
	}
}
