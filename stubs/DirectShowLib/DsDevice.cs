// Stand-in for DirectShowLib (Windows DirectShow wrapper): there is no DirectShow here, so enumerating the
// devices of a category finds none.
using System;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
        public static readonly Guid AudioInputDevice = new Guid("33D9A762-90C8-11d0-BD43-00A0C911CE86");
    }

    public class DsDevice : IDisposable
    {
        public DsDevice(string name, string devicePath)
        {
            Name = name;
            DevicePath = devicePath;
        }

        public string Name { get; private set; }
        public string DevicePath { get; private set; }

        /// <summary>No DirectShow devices can be found here.</summary>
        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            return new DsDevice[0];
        }

        public void Dispose() { }
    }
}
