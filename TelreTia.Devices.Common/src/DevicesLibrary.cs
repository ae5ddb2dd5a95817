using System;
using System.Collections;
using TelreTia.Common.UIControls;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Library for any other operations
    /// </summary>
    public class DevicesLibrary
    {
        /// <summary>
        /// Get or Set main Dock Manager
        /// </summary>
        public static DockManager MainDockManager;
        /// <summary>
        /// DeviceSchedule inforamtion
        /// </summary>
        public static DeviceSchedule DeviceManagerSchedule = new DeviceSchedule();
        /// <summary>
        /// Get Path for Devices of one Type
        /// </summary>
        /// <param name="deviceType">Type of device</param>
        /// <returns>Path of Device Type</returns>
        public static String GetDevicePath(DeviceType deviceType)
        {
            // Paths end with a backslash so file names can be appended directly.
            return AppDomain.CurrentDomain.BaseDirectory + Enum.GetName(typeof(DeviceType), deviceType) + "\\";
        }
        /// <summary>
        /// Get Path for Device Classes of one Type
        /// </summary>
        /// <param name="deviceType">Type of device</param>
        /// <returns>Path of Device Type</returns>
        public static String GetDeviceClassPath(DeviceType deviceType)
        {
            return AppDomain.CurrentDomain.BaseDirectory + Enum.GetName(typeof(DeviceType), deviceType) + "\\Classes\\";
        }
        /// <summary>
        /// Get Path for receipts
        /// </summary>
        /// <returns>Path for Receipts</returns>
        public static String GetReciptsPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory + Enum.GetName(typeof(DeviceType), DeviceType.Terminal) + "\\Recipts\\";
        }
        /// <summary>
        /// Get extension for device configuration
        /// </summary>
        public static String GetDeviceExtension()
        {
            return ".config";
        }
        /// <summary>
        /// GEt extension for device class configuration
        /// </summary>
        public static String GetDeviceClassExtension()
        {
            return ".def";
        }
        public static String GetReciptsExtension()
        {
            return ".txt";
        }
        /// <summary>
        /// Loads Combobox from Enum type
        /// </summary>
        /// <param name="toCombo">Combos to load</param>
        /// <param name="fromEnum"> Enums to load values from</param>
        public static void LoadComboFromEnum(ref ACComboBox toCombo, Type fromEnum)
        {
            LoadComboFromEnum(ref toCombo, fromEnum, null);
        }
        /// <summary>
        /// Loads Combobox from Enum type with exceptions
        /// </summary>
        /// <param name="toCombo">Combobox which have to be loaded</param>
        /// <param name="fromEnum">Enum type to load values from</param>
        /// <param name="exceptions">Exceptions</param>
        public static void LoadComboFromEnum(ref ACComboBox toCombo, Type fromEnum, params object[] exceptions)
        {
            ArrayList arr = new ArrayList();
            // Items take each member's name as text and its integer value, so the enum must have
            // an int-compatible underlying type.
            foreach (object o in Enum.GetNames(fromEnum))
            {
                if (exceptions == null)
                    arr.Add(new ACComboBoxItem((int)Enum.Parse(fromEnum, o.ToString()), o.ToString()));
                else
                {
                    bool allowed = true;
                    foreach (object o1 in exceptions)
                    {
                        // Exceptions are matched by their ToString, so either enum values or their
                        // names can be passed.
                        if (o1.ToString() == o.ToString()) allowed = false;
                    }
                    if (allowed) arr.Add(new ACComboBoxItem((int)Enum.Parse(fromEnum, o.ToString()), o.ToString()));
                }
            }
            // A new list always replaces the data source, so earlier items are not kept.
            toCombo.DataSource = arr;
        }
        /// <summary>
        /// Converts value from one measurment unit to another one
        /// </summary>
        /// <param name="fromMu">From Measurement Unit</param>
        /// <param name="toMU">To Measurement Unit</param>
        /// <param name="value">Value to convert</param>
        /// <returns>Converted Value</returns>
        public static decimal ToMeasurementUnit(MeasurementUnits fromMu, MeasurementUnits toMU, decimal value)
        {
            // Converts through grams as the common unit: the first switch scales to grams, the
            // second scales out.
            decimal t = new decimal();
            switch (fromMu)
            {
                case MeasurementUnits.Kg:
                    {
                        // For example 2 lb to Kg gives 2 × 453.59237 = 907.18474 g, then / 1000 =
                        // 0.90718474 kg.
                        t = value * 1000;
                    } break;
                case MeasurementUnits.Tonn:
                // Cubic metres are treated like tonnes, i.e. as mass at one tonne per cubic metre.
                case MeasurementUnits.m3:
                    {
                        t = value * 1000000;
                    } break;
                case MeasurementUnits.lb:
                    {
                        t = value * 453.59237m;
                    } break;
                case MeasurementUnits.Ton_US:
                    {
                        t = value * 907184.74m;
                    } break;
                case MeasurementUnits.Ton_UK:
                    {
                        t = value * 1016046.9088m;
                    } break;
                case MeasurementUnits.oz:
                    {
                        t = value * 28.3495m;
                    } break;
                default:
                    {
                        // Any unit not listed is taken as already in grams and passes through
                        // unchanged.
                        t = value;
                    } break;
            }

            switch (toMU)
            {
                case MeasurementUnits.Kg: return t / 1000;
                case MeasurementUnits.Tonn: return t / 1000000;
                case MeasurementUnits.m3: return t / 1000000;
                case MeasurementUnits.lb: return t / 453.59237m;
                case MeasurementUnits.Ton_US: return t / 907184.74m;
                case MeasurementUnits.Ton_UK: return t / 1016046.9088m;
                case MeasurementUnits.oz: return t / 28.3495m;
                default: return t;
            }
        }
    }
}
