// Stand-in for the unknown namespace `Devices`: 041 (SettingsEx.MoistureReadersAndLawExport.cs) imports it, but nothing from it is used,
// so it holds one placeholder type.
namespace Devices
{
    internal static class Placeholder { }
}
