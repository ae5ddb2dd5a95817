using TelreTia.Common.Scanners;

/// <summary>
/// This class sits in the global namespace and shares its name with the namespaced definition.
/// </summary>
public class ScannerDefinition
{
	public ScannerDefinition( )
	{
	
	}
}
