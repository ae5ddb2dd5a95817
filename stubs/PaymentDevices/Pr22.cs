// Stand-in for the ARH passport reader SDK (Pr22). No reader is attached: the device list is empty, the
// device never connects, and every scanner or engine call fails with Pr22.Exceptions.General.
using System;
using System.Collections.Generic;

namespace Pr22.Exceptions
{
    public class General : Exception
    {
        public General(string message) : base(message) { }
    }

    public class InvalidParameter : General
    {
        public InvalidParameter(string message) : base(message) { }
    }
}

namespace Pr22.Events
{
    public class ConnectionEventArgs : EventArgs
    {
        public ConnectionEventArgs(int deviceNumber) { DeviceNumber = deviceNumber; }
        public int DeviceNumber { get; }
    }

    public class DetectionEventArgs : EventArgs
    {
        public DetectionEventArgs(Pr22.Util.PresenceState state) { State = state; }
        public Pr22.Util.PresenceState State { get; }
    }

    public class PageEventArgs : EventArgs
    {
        public PageEventArgs(int page) { Page = page; }
        public int Page { get; }
    }
}

namespace Pr22.Util
{
    public enum PresenceState
    {
        Empty,
        Moving,
        NoMove,
        Present
    }
}

namespace Pr22.Imaging
{
    public enum Light
    {
        White,
        Infra,
        UV
    }
}

namespace Pr22.Processing
{
    public enum FieldSource
    {
        Mrz,
        Viz
    }

    public enum FieldId
    {
        All
    }

    public enum Status
    {
        Ok,
        NoCheck,
        Error
    }

    public class Page { }

    public class Variant
    {
        public Variant GetChild(int id, int index) { throw new Pr22.Exceptions.General("No document reader device"); }
        /// <summary>
        /// Converting any Variant to string gives null here, not the value it holds as in the real
        /// SDK.
        /// </summary>
        public static explicit operator string(Variant v) { return null; }
    }

    public class FieldReference
    {
        public string ToString(string separator) { return string.Empty; }
    }

    public class Field
    {
        private static Pr22.Exceptions.General NoDevice() { return new Pr22.Exceptions.General("No document reader device"); }
        public string GetBestStringValue() { throw NoDevice(); }
        public byte[] GetBinaryValue() { throw NoDevice(); }
        public Status GetStatus() { throw NoDevice(); }
        public Variant ToVariant() { throw NoDevice(); }
    }

    public class Document
    {
        public List<FieldReference> GetFields() { return new List<FieldReference>(); }
        public Field GetField(FieldReference reference) { throw new Pr22.Exceptions.General("No document reader device"); }
    }
}

namespace Pr22.Task
{
    public enum PagePosition
    {
        Next,
        Current,
        First
    }

    public class FreerunTask
    {
        public static FreerunTask Detection() { return new FreerunTask(); }
    }

    public class DocScannerTask
    {
        private readonly List<Pr22.Imaging.Light> m_Lights = new List<Pr22.Imaging.Light>();
        public DocScannerTask Add(Pr22.Imaging.Light light) { m_Lights.Add(light); return this; }
    }

    public class EngineTask
    {
        private readonly List<KeyValuePair<Pr22.Processing.FieldSource, Pr22.Processing.FieldId>> m_Fields = new List<KeyValuePair<Pr22.Processing.FieldSource, Pr22.Processing.FieldId>>();
        public EngineTask Add(Pr22.Processing.FieldSource source, Pr22.Processing.FieldId id)
        {
            m_Fields.Add(new KeyValuePair<Pr22.Processing.FieldSource, Pr22.Processing.FieldId>(source, id));
            return this;
        }
    }

    public class TaskControl
    {
        /// <summary>
        /// Wait returns at once here instead of blocking until the started task has finished.
        /// </summary>
        public void Wait() { }
    }
}

namespace Pr22
{
    public class DocScanner
    {
        private static Pr22.Exceptions.General NoDevice() { return new Pr22.Exceptions.General("No document reader device"); }
        public Pr22.Task.TaskControl StartTask(Pr22.Task.FreerunTask task) { throw NoDevice(); }
        public Pr22.Task.TaskControl StartScanning(Pr22.Task.DocScannerTask task, Pr22.Task.PagePosition position) { throw NoDevice(); }
        public Pr22.Processing.Page GetPage(int index) { throw NoDevice(); }
    }

    public class Engine
    {
        public Pr22.Processing.Document Analyze(Pr22.Processing.Page page, Pr22.Task.EngineTask task) { throw new Pr22.Exceptions.General("No document reader device"); }
    }

    public class DocumentReaderDevice
    {
        public event EventHandler<Pr22.Events.ConnectionEventArgs> Connection;
        public event EventHandler<Pr22.Events.DetectionEventArgs> PresenceStateChanged;
        public event EventHandler<Pr22.Events.PageEventArgs> ScanFinished;

        public DocScanner Scanner { get; } = new DocScanner();
        public Engine Engine { get; } = new Engine();

        /// <summary>No reader is attached.</summary>
        public static List<string> GetDeviceList() { return new List<string>(); }

        /// <summary>
        /// Always throws, because no reader exists; the real SDK connects to the named device and
        /// returns it.
        /// </summary>
        public DocumentReaderDevice UseDevice(string name) { throw new Pr22.Exceptions.General("No document reader device: " + name); }

        public void Close() { }
    }
}
