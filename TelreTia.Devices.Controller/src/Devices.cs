/*
 * Keeps the program's devices in one thread-synchronized list and builds that list from per-type
 * device files on disk. It also keeps static collections on the other library classes, keyed by
 * device Guid, in step with the list, so those classes can find the displays, digital IOs, scales,
 * cameras and other devices they work with. Load reads every device type's folder, loads each
 * matching file and registers the device; Add and Remove do the same for one device through
 * ManageDevices, and RemoveAll empties the list and every collection. ManageEventHandlersForDevice
 * hooks each device's events on entry and unhooks them on exit. Each handler forwards the event to
 * DeviceGenericEvent, and some also write a log through CTLLibrary. A scale's picture request
 * starts a worker thread that makes every camera aimed at that scale take photos and gives the
 * file names to the scale.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using TelreTia.Devices.Common;

namespace TelreTia.Devices.Controller
{
    /// <summary>
    /// Provides a collection of devices.
    /// </summary>
    public class Devices : IEnumerable<Device>
    {
        #region Private Variable
        /// <summary>
        /// Holds only Device objects, and every cast in this class relies on that. The Synchronized
        /// wrapper serializes single calls such as Add, Remove and Count across threads, but it
        /// does not guard a foreach. A change made on another thread during enumeration makes the
        /// walk throw InvalidOperationException.
        /// </summary>
        private ArrayList m_Devices = ArrayList.Synchronized(new ArrayList());
        #endregion

        #region Constructors

        #endregion

        #region Events
        /// <summary>
        /// Handles the GenericEvent event.
        /// </summary>
        public event EventHandler DeviceGenericEvent;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a device from the collection.
        /// </summary>
        /// <param name="key">Device Guid</param>
        /// <returns>Device</returns>
        public Device this[object key]
        {
            // Does a linear search that compares string forms, so a Guid key and a string in
            // Guid's default lowercase hyphenated form both match. A braced or upper-case string
            // does not match, a null key throws when ToString is called on it, and no match
            // returns null.
            get
            {
                foreach (Device tmpDevice in m_Devices)
                {
                    if (tmpDevice.Guid.ToString() == key.ToString())
                        return tmpDevice;
                }
                return null;
            }
            // The setter ignores its value, so the collection changes only through Load, Add,
            // Remove and RemoveAll.
            set { }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Loads the collection of devices.
        /// </summary>
        public void Load()
        {
            // DISPLAYS
            DirectoryInfo devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.Display));

            // Creating a missing folder first keeps GetFiles from throwing
            // DirectoryNotFoundException on a first run. A newly made, empty folder simply yields
            // no devices of that type.
            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            // The pattern is a star followed by the shared device extension, so only files with
            // that extension in the type's own folder are loaded. Subfolders are not searched.
            FileInfo[] fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                Display newDevice = new Display();
                // FileInfo.Name is the bare file name without its folder. Handlers are hooked only
                // after the device's Load returns, so anything the device raises while loading is
                // not forwarded.
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                m_Devices.Add(newDevice);
                // Add to collections
                BatcherLibrary.Displays.Add(newDevice.Guid, newDevice);
                // Load fills the collections directly rather than through ManageDevices, so each
                // type's block must name the same collections ManageDevices uses for DeviceAdded
                // and RemoveAll clears. For a Display those are the batcher and scale display
                // collections.
                ScaleLibrary.Displays.Add(newDevice.Guid, newDevice);
            }

            // DIGITALIOS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.DigitalIO));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                DigitalIO newDevice = new DigitalIO();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                m_Devices.Add(newDevice);
                // Add to collections
                ScaleLibrary.DigitalIOs.Add(newDevice.Guid, newDevice);
                // A DigitalIO is shared by five libraries: scale, batch controller, batcher, card
                // reader and radiation monitor. The same five appear in ManageDevices and
                // RemoveAll.
                BatchControllerLibrary.DigitalIOs.Add(newDevice.Guid, newDevice);
                BatcherLibrary.DigitalIOs.Add(newDevice.Guid, newDevice);
                CardReaderLibrary.DigitalIOs.Add(newDevice.Guid, newDevice);
                RadiationMonitorLibrary.DigitalIOs.Add(newDevice.Guid, newDevice);
            }

            // CARDREADERS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.CardReader));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                CardReader newDevice = new CardReader();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                // Card readers only join the main list here; no library collection tracks them.
                m_Devices.Add(newDevice);
            }

            // RADIATIONMONITORS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.RadiationMonitor));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                RadiationMonitor newDevice = new RadiationMonitor();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                // Radiation monitors likewise only join the main list.
                m_Devices.Add(newDevice);
            }

            // SCALES
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.Scale));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                Scale newDevice = new Scale();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                m_Devices.Add(newDevice);
                // Add to collections
                RFIDLibrary.Scales.Add(newDevice.Guid, newDevice);
                // Each scale is registered in five collections. Unlike Add, this path does not
                // call SaveScaleDataToDataBase.
                TerminalLibrary.Scales.Add(newDevice.Guid, newDevice);
                BatchControllerLibrary.Scales.Add(newDevice.Guid, newDevice);
                BatcherLibrary.Scales.Add(newDevice.Guid, newDevice);
                CameraLibrary.Scales.Add(newDevice.Guid, newDevice);
            }

            // CAMERAS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.Camera));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                Camera newDevice = new Camera();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                m_Devices.Add(newDevice);
                // Add to collections
                TerminalLibrary.CameraControllers.Add(newDevice.Guid, newDevice);
                // Cameras are listed as camera controllers for terminals and RFIDs.
                RFIDLibrary.CameraControllers.Add(newDevice.Guid, newDevice);
            }

            // CASHMACHINES
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.CashMachine));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                CashMachine newDevice = new CashMachine();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                // Cash machines only join the main list.
                m_Devices.Add(newDevice);
            }

            // MOISTUREREADERS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.MoistureReader));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                MoistureReader newDevice = new MoistureReader();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                m_Devices.Add(newDevice);
                // Add to collections
                MoistureReaderLibrary.MoistureReaders.Add(newDevice.Guid, newDevice);
            }

            // BATCHCONTROLLERS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.BatchController));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                BatchController newDevice = new BatchController();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                // Batch controllers become visible to terminals only.
                m_Devices.Add(newDevice);
                // To Collections
                TerminalLibrary.BatchControllers.Add(newDevice.Guid, newDevice);
            }

            // BATCHERS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.Batcher));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                Batcher newDevice = new Batcher();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                // Batchers are likewise registered for terminals only.
                m_Devices.Add(newDevice);
                // To Collections
                TerminalLibrary.Batchers.Add(newDevice.Guid, newDevice);
            }

            // TERMINALS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.Terminal));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                Terminal newDevice = new Terminal();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                m_Devices.Add(newDevice);
                // Terminals are registered in the terminal library's own collection.
                TerminalLibrary.Terminals.Add(newDevice.Guid, newDevice);
            }

            // RFIDS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.RFID));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                RFID newDevice = new RFID();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                m_Devices.Add(newDevice);
                // RFID devices are registered in the RFID library's collection.
                RFIDLibrary.RFIDs.Add(newDevice.Guid, newDevice);
            }

            // VALVITECS
            devicesDirectoryInfo = new DirectoryInfo(
                DevicesLibrary.GetDevicePath(DeviceType.Valvitec));

            if (devicesDirectoryInfo.Exists == false)
                devicesDirectoryInfo.Create();

            fileInfoList = devicesDirectoryInfo.GetFiles("*" + DevicesLibrary.GetDeviceExtension());
            foreach (FileInfo fileInfo in fileInfoList)
            {
                Valvitec newDevice = new Valvitec();
                newDevice.FileName = fileInfo.Name;
                newDevice.Load();
                ManageEventHandlersForDevice(newDevice, true);
                // Valvitec devices only join the main list.
                m_Devices.Add(newDevice);
            }

            // ArrayList.Sort uses the default comparer, so the order comes from the Device
            // objects' own comparison. It throws InvalidOperationException if they cannot be
            // compared. Start and Stop then visit devices in this sorted order.
            m_Devices.Sort();
        }

        /// <summary>
        /// Adds a device to the collection.
        /// </summary>
        /// <param name="device">Device</param>
        public void Add(Device device)
        {
            // Add Event handlers
            ManageEventHandlersForDevice(device, true);
            // Then adds the device to the collection
            m_Devices.Add(device);
            // and manage
            ManageDevices(device, new DeviceEventArgs(DeviceEvents.DeviceAdded));
        }

        /// <summary>
        /// Removes a device from the collection.
        /// </summary>
        /// <param name="device">Device</param>
        public void Remove(Device device)
        {
            //First stop device if device is beeing packed out
            if (device.IsStarted == true)
                device.Stop();                   
            // Remove events
            ManageEventHandlersForDevice(device, false);
            // Then removes the device from the collection
            m_Devices.Remove(device);

            // Runs after the list removal and drops the device from whichever library collections
            // its type uses. If device.Stop throws above, none of this happens and the device
            // stays listed with its handlers attached.
            ManageDevices(device, new DeviceEventArgs(DeviceEvents.DeviceRemoved));
        }

        /// <summary>
        /// Removes all devices from the collection.
        /// </summary>
        public void RemoveAll()
        {
            // Walks backwards so removing an entry does not shift the indices still to be visited.
            // Each device is stopped and unhooked as Remove does, so a dropped device no longer
            // runs or raises events into this collection; one failing to stop does not keep the
            // rest in.
            for (int i = m_Devices.Count - 1; i >= 0; i--)
            {
                // The index walk reads the list directly instead of using foreach, so removing
                // entries during the loop does not invalidate an enumerator.
                Device device = (Device)m_Devices[i];
                try
                {
                    if (device.IsStarted == true)
                        device.Stop();
                }
                catch (Exception) { }
                ManageEventHandlersForDevice(device, false);
                m_Devices.Remove(device);
            }

            // The devices above are removed directly rather than through Remove, so ManageDevices
            // never sees DeviceRemoved for them. This list clears every collection that Load and
            // ManageDevices fill instead.
            BatcherLibrary.Displays.Clear();
            ScaleLibrary.Displays.Clear();
            ScaleLibrary.DigitalIOs.Clear();
            BatchControllerLibrary.DigitalIOs.Clear();
            BatcherLibrary.DigitalIOs.Clear();
            CardReaderLibrary.DigitalIOs.Clear();
            RadiationMonitorLibrary.DigitalIOs.Clear();
            RFIDLibrary.Scales.Clear();
            TerminalLibrary.Scales.Clear();
            BatchControllerLibrary.Scales.Clear();
            BatcherLibrary.Scales.Clear();
            CameraLibrary.Scales.Clear();
            TerminalLibrary.CameraControllers.Clear();
            RFIDLibrary.CameraControllers.Clear();
            MoistureReaderLibrary.MoistureReaders.Clear();
            TerminalLibrary.BatchControllers.Clear();
            TerminalLibrary.Batchers.Clear();
            TerminalLibrary.Terminals.Clear();
            RFIDLibrary.RFIDs.Clear();
        }

        /// <summary>
        /// Starts all devices in the collection.
        /// </summary>
        public void Start()
        {
            // Uses foreach over the live synchronized list, so an Add or Remove on another thread
            // during the walk can throw out of this method.
            foreach (Device tmpDevice in m_Devices)
            {
                try
                {
                    // Only devices flagged AutoStart are started. An exception from one start is
                    // swallowed so the remaining devices still get their turn.
                    if (tmpDevice.AutoStart == true)
                        tmpDevice.Start();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Stops all devices in the collection.
        /// </summary>
        public void Stop()
        {
            // Unlike Start, this does not check IsStarted before calling Stop.
            foreach (Device tmpDevice in m_Devices)
            {
                try
                {
                    // Only Terminal instances are stopped here; every other device is left
                    // running.
                    if (tmpDevice is Terminal)
                        tmpDevice.Stop();
                }
                catch (Exception) { }
            }
        }
        #endregion

        #region Events Handling
        // EVENTS HANDLING
        private void TerminalEvent(Terminal sender, EventArgs e)
        {
            // Handlers copy no delegate reference: they test the event for null and then raise it.
            // Every handler in this region forwards first and does its own work afterwards.
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender, e);

            // Expects e to be TerminalEventArgs. Any other type makes the as-cast yield null, and
            // reading Event then throws. StatusChanged, ShowError and ShowLog all arrive here, and
            // only the SaveLog event is written to the weighing log.
            if ((e as TerminalEventArgs).Event == TerminalControllerEvents.SaveLog)
            {
                CTLLibrary.LogTerminalWeighingInfo(
                   sender, (e as TerminalEventArgs).Message);
            }
        }
        /// <summary>
        /// WeightChanged is forwarded with no further handling.
        /// </summary>
        private void ScaleEvent(Scale sender, EventArgs e)
        {
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender, e);
        }
        /// <summary>
        /// Runs on whatever thread the scale raises PicturesRequest from. The photo work is moved
        /// to a new thread so that caller returns at once instead of waiting for every camera.
        /// </summary>
        private void ScalePicturesRequest(Scale sender, EventArgs e)
        {
            // Prevents blocking the monitor
            ParameterizedThreadStart threadStart = new ParameterizedThreadStart(TakePictures);

            // Each request gets its own thread, so two quick requests from one scale can run
            // TakePictures concurrently.
            Thread workerThread = new Thread(threadStart);
            // The scale is passed as the first element of an ArrayList, which is where
            // TakePictures reads it.
            ArrayList parameters = new ArrayList();
            parameters.Add(sender);

            workerThread.Name = "Pictures Thread";
            // A new Thread is a foreground thread by default, so it keeps running to completion
            // even if the application starts to exit.
            workerThread.Start(parameters);
        }
        /// <summary>
        /// DigitalIO and Valvitec events arrive with an object sender, so it is cast to Device
        /// before forwarding; a non-device sender is passed on as null.
        /// </summary>
        private void DigitalIOEvent(object sender, EventArgs e)
        {
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender as Device, e);
        }
        private void ValvitecEvent(object sender, EventArgs e)
        {
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender as Device, e);
        }

        /// <summary>
        /// Receives both StatusChanged and ShowLog. The cast to BatchControllerEventArgs assumes
        /// those are the only arguments sent.
        /// </summary>
        private void BatchControllerEvent(BatchController sender, EventArgs e)
        {
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender, e);

            // Only entries marked SaveLog go to the batch controller log; other events are just
            // forwarded.
            if ((e as BatchControllerEventArgs).Event == BatchControllerEvents.SaveLog)
            {
                CTLLibrary.LogBatchControllerInfo(
                   sender, (e as BatchControllerEventArgs).Message);
            }
        }

        /// <summary>
        /// Receives both StatusChanged and ShowLog from a batcher.
        /// </summary>
        private void BatcherEvent(Batcher sender, EventArgs e)
        {
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender, e);

            // Here the logging trigger is BatcherEvents.Log, not a SaveLog value as for terminals
            // and batch controllers.
            if ((e as BatcherEventArgs).Event == BatcherEvents.Log)
            {
                CTLLibrary.LogBatcherInfo(
                   sender, (e as BatcherEventArgs).Message);
            }
        }
        /// <summary>
        /// The arguments are already typed, so no cast is needed before reading Event.
        /// </summary>
        private void CardReaderEvent(CardReader sender, CardReaderEventArgs e)
        {
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender, e);

            // Info, warning and error messages are all logged; any other card reader event is only
            // forwarded.
            if (e.Event == CardReaderEvents.ShowInfo ||
                e.Event == CardReaderEvents.ShowWarning ||
                e.Event == CardReaderEvents.ShowError)
            {
                CTLLibrary.LogCardReaderInfo(
                   sender, e.Message);
            }
        }

        /// <summary>
        /// Receives only the monitor's ShowLog event.
        /// </summary>
        private void RadiationMonitorEvent(RadiationMonitor sender, RadiationMonitorEventArgs e)
        {
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender, e);

            // Unlike the other handlers, every radiation monitor event is logged, with no filter
            // on its kind.
            CTLLibrary.LogRadiationMonitorInfo(   
               sender, e.Message);
        }
        /// <summary>
        /// Moisture readings are only forwarded.
        /// </summary>
        private void MoistureReaderEvent(MoistureReader sender, MoistureReaderEventArgs e)
        {
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender, e);
        }

        // DEVICE EVENTS HANDLING
        private void DeviceEvent(Device sender, DeviceEventArgs e)
        {
            // Every device is hooked to this handler, whatever its type.
            if (DeviceGenericEvent != null)
                DeviceGenericEvent(sender, e);

            // A device that raises DeviceAdded or DeviceRemoved through its own event updates the
            // library collections the same way Add and Remove do. Other event kinds leave them
            // unchanged, except for the scale call below.
            ManageDevices(sender, e);
        }

        /// <summary>
        /// The type tests are separate ifs, not else-ifs, so an object matching several types would
        /// be handled by each matching block. A plain Device of none of these types changes
        /// nothing.
        /// </summary>
        private void ManageDevices(Device sender, DeviceEventArgs e)
        {
            // Dispatches on the runtime type, unlike ManageEventHandlersForDevice, which goes by
            // the DeviceType property.
            if (sender is Scale)
            {
                if (e.Event == DeviceEvents.DeviceAdded)
                {
                    RFIDLibrary.Scales.Add(sender.Guid, sender as Scale);
                    TerminalLibrary.Scales.Add(sender.Guid, sender as Scale);
                    BatchControllerLibrary.Scales.Add(sender.Guid, sender as Scale);
                    BatcherLibrary.Scales.Add(sender.Guid, sender as Scale);
                    CameraLibrary.Scales.Add(sender.Guid, sender as Scale);
                }
                else if (e.Event == DeviceEvents.DeviceRemoved)
                {
                    RFIDLibrary.Scales.Remove(sender.Guid);
                    TerminalLibrary.Scales.Remove(sender.Guid);
                    BatchControllerLibrary.Scales.Remove(sender.Guid);
                    BatcherLibrary.Scales.Remove(sender.Guid);
                    CameraLibrary.Scales.Remove(sender.Guid);
                }

                
                // Sits outside the Added/Removed branches, so it runs for every device event a
                // scale raises, not only on add or remove.
                SaveScaleDataToDataBase(sender as Scale);
            }

            // The five collections here must match the DigitalIO block in Load and the clears in
            // RemoveAll.
            if (sender is DigitalIO)
            {
                if (e.Event == DeviceEvents.DeviceAdded)
                {
                    ScaleLibrary.DigitalIOs.Add(sender.Guid, sender as DigitalIO);
                    BatchControllerLibrary.DigitalIOs.Add(sender.Guid, sender as DigitalIO);
                    BatcherLibrary.DigitalIOs.Add(sender.Guid, sender as DigitalIO);
                    CardReaderLibrary.DigitalIOs.Add(sender.Guid, sender as DigitalIO);
                    RadiationMonitorLibrary.DigitalIOs.Add(sender.Guid, sender as DigitalIO);
                }
                else if (e.Event == DeviceEvents.DeviceRemoved)
                {
                    ScaleLibrary.DigitalIOs.Remove(sender.Guid);
                    BatchControllerLibrary.DigitalIOs.Remove(sender.Guid);
                    BatcherLibrary.DigitalIOs.Remove(sender.Guid);
                    CardReaderLibrary.DigitalIOs.Remove(sender.Guid);
                    RadiationMonitorLibrary.DigitalIOs.Remove(sender.Guid);
                }
            }

            // Displays are tracked by the batcher and scale libraries.
            if (sender is Display)
            {
                if (e.Event == DeviceEvents.DeviceAdded)
                {
                    BatcherLibrary.Displays.Add(sender.Guid, sender as Display);
                    ScaleLibrary.Displays.Add(sender.Guid, sender as Display);
                }
                else if (e.Event == DeviceEvents.DeviceRemoved)
                {
                    BatcherLibrary.Displays.Remove(sender.Guid);
                    ScaleLibrary.Displays.Remove(sender.Guid);
                }
            }
            // Batchers, cameras, moisture readers, batch controllers, terminals and RFIDs follow
            // the same pattern: add the device by Guid on DeviceAdded and remove it by Guid on
            // DeviceRemoved.
            if (sender is Batcher)
            {
                if (e.Event == DeviceEvents.DeviceAdded)
                    TerminalLibrary.Batchers.Add(sender.Guid, sender as Batcher);
                else if (e.Event == DeviceEvents.DeviceRemoved)
                    TerminalLibrary.Batchers.Remove(sender.Guid);
            }
            // A camera appears as a camera controller for both terminals and RFIDs.
            if (sender is Camera)
            {
                if (e.Event == DeviceEvents.DeviceAdded)
                {
                    TerminalLibrary.CameraControllers.Add(sender.Guid, sender as Camera);
                    RFIDLibrary.CameraControllers.Add(sender.Guid, sender as Camera);
                }
                else if (e.Event == DeviceEvents.DeviceRemoved)
                {
                    TerminalLibrary.CameraControllers.Remove(sender.Guid);
                    RFIDLibrary.CameraControllers.Remove(sender.Guid);
                }
            }
            if (sender is MoistureReader)
            {
                if (e.Event == DeviceEvents.DeviceAdded)
                    MoistureReaderLibrary.MoistureReaders.Add(sender.Guid, sender as MoistureReader);
                else if (e.Event == DeviceEvents.DeviceRemoved)
                    MoistureReaderLibrary.MoistureReaders.Remove(sender.Guid);
            }
            if (sender is BatchController)
            {
                if (e.Event == DeviceEvents.DeviceAdded)
                    TerminalLibrary.BatchControllers.Add(sender.Guid, sender as BatchController);
                else if (e.Event == DeviceEvents.DeviceRemoved)
                    TerminalLibrary.BatchControllers.Remove(sender.Guid);
            }
            if (sender is Terminal)
            {
                if (e.Event == DeviceEvents.DeviceAdded)
                    TerminalLibrary.Terminals.Add(sender.Guid, sender as Terminal);
                else if (e.Event == DeviceEvents.DeviceRemoved)
                    TerminalLibrary.Terminals.Remove(sender.Guid);
            }
            if (sender is RFID)
            {
                if (e.Event == DeviceEvents.DeviceAdded)
                    RFIDLibrary.RFIDs.Add(sender.Guid, sender as RFID);
                else if (e.Event == DeviceEvents.DeviceRemoved)
                    RFIDLibrary.RFIDs.Remove(sender.Guid);
            }
        }

        // EVENTS HANDLERS
        private void ManageEventHandlersForDevice(Device device, bool addHandlers)
        {
            // Removing with a fresh delegate works because delegates compare equal when their
            // target and method match. Each -= removes one subscription, so hooking a device twice
            // needs two unhooks.
            if (addHandlers)
                device.DeviceEvent += new DeviceEventHandler(DeviceEvent);
            else
                device.DeviceEvent -= new DeviceEventHandler(DeviceEvent);

            // SCALE
            if (device.DeviceType == DeviceType.Scale)
            {
                // The type-specific blocks choose by the DeviceType property and then cast with
                // as. A device whose DeviceType does not match its class would get null from the
                // cast and throw here.
                if (addHandlers)
                {
                    (device as Scale).WeightChanged += new ScaleEventHandler(ScaleEvent);
                    (device as Scale).PicturesRequest += new ScaleEventHandler(ScalePicturesRequest);
                }
                else
                {
                    (device as Scale).WeightChanged -= new ScaleEventHandler(ScaleEvent);
                    (device as Scale).PicturesRequest -= new ScaleEventHandler(ScalePicturesRequest);
                }
            }

            // DIGITALIO
            if (device.DeviceType == DeviceType.DigitalIO)
            {
                // PortsChanged uses the plain EventHandler signature, which is why DigitalIOEvent
                // takes an object sender.
                if (addHandlers)
                    (device as DigitalIO).PortsChanged += new EventHandler(DigitalIOEvent);
                else
                    (device as DigitalIO).PortsChanged -= new EventHandler(DigitalIOEvent);
            }

            // TERMINAL
            if (device.DeviceType == DeviceType.Terminal)
            {
                // All three terminal events share one handler; TerminalEvent tells them apart by
                // the Event value in the arguments.
                if (addHandlers)
                {
                    (device as Terminal).StatusChanged += new TerminalEventHandler(TerminalEvent);
                    (device as Terminal).ShowError += new TerminalEventHandler(TerminalEvent);
                    (device as Terminal).ShowLog += new TerminalEventHandler(TerminalEvent);
                }
                else
                {
                    (device as Terminal).StatusChanged -= new TerminalEventHandler(TerminalEvent);
                    (device as Terminal).ShowError -= new TerminalEventHandler(TerminalEvent);
                    (device as Terminal).ShowLog -= new TerminalEventHandler(TerminalEvent);
                }
            }

            // Valvitec
            if (device.DeviceType == DeviceType.Valvitec)
            {
                // ShowMessage is hooked to ValvitecEvent, which forwards it unchanged.
                if (addHandlers)
                    (device as Valvitec).ShowMessage += new ValvitecEventHandler(ValvitecEvent);
                else
                    (device as Valvitec).ShowMessage -= new ValvitecEventHandler(ValvitecEvent);
            }

            // BatchController
            if (device.DeviceType == DeviceType.BatchController)
            {
                // StatusChanged and ShowLog share BatchControllerEvent.
                if (addHandlers)
                {
                    (device as BatchController).StatusChanged += new BatchControllerEventHandler(BatchControllerEvent);
                    (device as BatchController).ShowLog += new BatchControllerEventHandler(BatchControllerEvent);
                }
                else
                {
                    (device as BatchController).StatusChanged -= new BatchControllerEventHandler(BatchControllerEvent);
                    (device as BatchController).ShowLog -= new BatchControllerEventHandler(BatchControllerEvent);
                }
            }

            // Batcher
            if (device.DeviceType == DeviceType.Batcher)
            {
                // StatusChanged and ShowLog share BatcherEvent.
                if (addHandlers)
                {
                    (device as Batcher).StatusChanged += new BatcherEventHandler(BatcherEvent);
                    (device as Batcher).ShowLog += new BatcherEventHandler(BatcherEvent);
                }
                else
                {
                    (device as Batcher).StatusChanged -= new BatcherEventHandler(BatcherEvent);
                    (device as Batcher).ShowLog -= new BatcherEventHandler(BatcherEvent);
                }
            }

            // Card Reader
            if (device.DeviceType == DeviceType.CardReader)
            {
                // Only ShowLog is taken from card readers.
                if (addHandlers)
                    (device as CardReader).ShowLog += new CardReaderEventHandler(CardReaderEvent);
                else
                    (device as CardReader).ShowLog -= new CardReaderEventHandler(CardReaderEvent);
            }

            // Only ShowLog is taken from radiation monitors.
            if (device.DeviceType == DeviceType.RadiationMonitor)
            {
                if (addHandlers)
                    (device as RadiationMonitor).ShowLog += new RadiationMonitorEventHandler(RadiationMonitorEvent);
                else
                    (device as RadiationMonitor).ShowLog -= new RadiationMonitorEventHandler(RadiationMonitorEvent);
            }

            // Displays, cameras and cash machines have no block, so they get only the common
            // DeviceEvent hook above.
            if (device.DeviceType == DeviceType.MoistureReader)
            {
                // MoistureAquired is the only moisture reader event hooked.
                if (addHandlers)
                    (device as MoistureReader).MoistureAquired += new MoistureReaderEventHandler(MoistureReaderEvent);
                else
                    (device as MoistureReader).MoistureAquired -= new MoistureReaderEventHandler(MoistureReaderEvent);
            }
        }
        #endregion

        #region Enumerable Members

        /// <summary>
        /// Gets the enumerator for the containing classes
        /// </summary>
        /// <returns>IEnumerator</returns>
        public IEnumerator<Device> GetEnumerator()
        {
            // The iterator is lazy: it walks the live synchronized list while the caller loops, so
            // a change on another thread during the loop can throw InvalidOperationException.
            foreach (Device tmpDevice in m_Devices)
            {
                yield return tmpDevice;
            }
        }

        /// <summary>
        /// The non-generic form reuses the generic iterator, so both walk the same list in the same
        /// order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns the count of devices in the collection.
        /// </summary>
        public int Count
        {
            // Reads the list's count at that moment; on another thread it can change right after.
            get
            {
                return m_Devices.Count;
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Returns an empty string for any scale. ManageDevices calls it on every scale event and
        /// discards the result.
        /// </summary>
        internal static string SaveScaleDataToDataBase(Scale scale)
        {
            return "";
        }

        // TAKE PICTURES
        private void TakePictures(object param)
        {
            // The parameter is the ArrayList built in ScalePicturesRequest, and only its first
            // element, the scale, is used.
            ArrayList parameters = (ArrayList)param;
            Scale hereScale = parameters[0] as Scale;
            // File names are queued in camera order, then in target-slot order within each camera.
            Queue<string> pictureFileNames = new Queue<string>();
            // Walks a copy of every device taken on the worker thread, so cameras are found however
            // they were added, whether loaded from disk or passed to Add later, and a device added
            // or removed meanwhile does not break the walk.
            foreach (Device device in m_Devices.ToArray())
            {
                try
                {
                    if (device is Camera)
                    {
                        Camera tmpCamera = (device as Camera);

                        // Each of the four target slots is checked on its own, and CompareTo
                        // returning zero means the Guids are equal. For example, a camera whose
                        // Target1 and Target3 both point at this scale shoots twice, passing 1 and
                        // then 3, and queues those two names in that order. The catch is per
                        // camera, so an exception drops only that camera's remaining slots.
                        if (!(tmpCamera.Target1 == null) && tmpCamera.Target1.Guid.CompareTo(hereScale.Guid) == 0)
                            pictureFileNames.Enqueue(tmpCamera.AquirePhotoAndSave(1));

                        if (!(tmpCamera.Target2 == null) && tmpCamera.Target2.Guid.CompareTo(hereScale.Guid) == 0)
                            pictureFileNames.Enqueue(tmpCamera.AquirePhotoAndSave(2));

                        if (!(tmpCamera.Target3 == null) && tmpCamera.Target3.Guid.CompareTo(hereScale.Guid) == 0)
                            pictureFileNames.Enqueue(tmpCamera.AquirePhotoAndSave(3));

                        if (!(tmpCamera.Target4 == null) && tmpCamera.Target4.Guid.CompareTo(hereScale.Guid) == 0)
                            pictureFileNames.Enqueue(tmpCamera.AquirePhotoAndSave(4));

                    }
                }
                catch (Exception)
                {
                }
            }

            // The queue is assigned even when no camera matched, leaving it empty. If the scale
            // has no weight saver, the names collected are discarded.
            if (hereScale.ScaleWeightSaver != null)
                hereScale.ScaleWeightSaver.Pictures = pictureFileNames;
        }
        #endregion
    }
}
