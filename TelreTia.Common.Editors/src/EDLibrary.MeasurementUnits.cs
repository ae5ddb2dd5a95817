namespace TelreTia.Common.Editors
{
    public partial class EDLibrary
    {
        /// <summary>
        /// IDs of the rows of the Units table the totals are converted for. The default data
        /// inserts Ton as 1 and Kilogram as 2; the other units follow in this order.
        /// </summary>
        public enum MeasurementUnits
        {
            Tons = 1,
            Kilograms = 2,
            Pounds,
            Centner,
            Grams
        }
    }
}
