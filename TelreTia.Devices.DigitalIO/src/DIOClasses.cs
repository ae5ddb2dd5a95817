namespace TelreTia.Devices
{
    /// <summary>
    /// Digital I/O device models. The values follow the order of the model list in DigitalIOForm
    /// (the combo index is used as the value), and are saved as numbers.
    /// </summary>
    public enum DIOClasses
    {
        Moxa_7250_PCI,
        ICP_CON_7188EA,
        Moxa_E1212_TCP,
        Adam_6052,
        Moxa_7230_PCI,
        Moxa_7260_PCI,
        Moxa_E1214_TCP,
        Artemis_Serial
    }
}
