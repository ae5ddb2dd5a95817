// Stand-in for the unknown namespace `Devices`: WeighingSystem (SettingsEx.MoistureReadersAndLawExport.cs) imports it, but nothing from it is used,
// so it holds one placeholder type.
namespace Devices
{
    internal static class Placeholder { }
}
