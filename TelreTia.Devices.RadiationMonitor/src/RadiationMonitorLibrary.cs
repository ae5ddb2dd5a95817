/*
 * Shared static registries for database connections and DigitalIO devices, searched by
 * RadiationMonitor.Load.
 */
using System;
using System.Collections;

namespace TelreTia.Devices
{
    [Serializable()]
    public class RadiationMonitorLibrary
    {
        public static ArrayList DatabaseConnections;
        public static Hashtable DigitalIOs = new Hashtable();
    }
}
