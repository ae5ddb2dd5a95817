using TelreTia.Common.Scanners;

/// <summary>
/// This class sits in the global namespace and shares its name with the namespaced definition.
/// It holds the scanner definition tables; Scanner reads its "Scanner" table.
/// </summary>
public class ScannerDefinition : System.Data.DataSet
{
	public ScannerDefinition( )
	{
		Tables.Add("Scanner");
	}
}
