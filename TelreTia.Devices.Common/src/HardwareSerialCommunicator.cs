/*
 * Wraps a System.IO.Ports serial port as a device communicator. Callers set the line settings
 * through the properties, then Start copies them onto a newly built port, hooks the derived
 * class's receive handler and opens the port. Settings changed after Start take effect only on the
 * next Start, because InitializePort reads them once. Stop unhooks the handler, disposes the port
 * and marks the device disconnected, and the byte Write overload sends data straight to the open
 * port.
 */
using System;
using System.IO.Ports;

namespace TelreTia.Devices.Common
{
    public abstract class HardwareSerialCommunicator : HardwareCommunicator
    {
        #region SerialPort Management

        /// <summary>
        /// Defaults used when nothing is assigned are COM1, the Br1200 rate, 7 data bits, even
        /// parity, one stop bit and no handshake.
        /// </summary>
        private string m_PortName = "COM1";
        private BaudRates m_BaudRates = BaudRates.Br1200;
        private DataBits m_DataBits = DataBits.Db7;
        private Parity m_Parity = Parity.Even;
        private StopBits m_StopBits = StopBits.One;
        private Handshake m_Handshake = Handshake.None;
        /// <summary>
        /// Zero means the port keeps its own timeout, since InitializePort copies only non-zero
        /// values.
        /// </summary>
        private int m_ReadTimeout = 0;
        private int m_WriteTimeout = 0;
        private bool m_RTSEnabled = false;
        private bool m_DTREnabled = false;
        /// <summary>
        /// An empty value leaves the port's default NewLine in place.
        /// </summary>
        private string m_Newline = string.Empty;


        #endregion

        public HardwareSerialCommunicator()
        {
            this.CommunicationType = CommunicationType.Serial;
        }

        #region Public Fields
        /// <summary>
        /// Start replaces this instance each time, so a reference kept from before a Start points
        /// at a disposed port.
        /// </summary>
        protected SerialPort m_SerialPort = new SerialPort();

        public string PortName
        {
            get { return m_PortName; }
            set { m_PortName = value; }
        }
        public BaudRates BaudRates
        {
            get { return m_BaudRates; }
            set { m_BaudRates = value; }
        }
        public DataBits DataBits
        {
            get { return m_DataBits; }
            set { m_DataBits = value; }
        }
        public Parity Parity
        {
            get { return m_Parity; }
            set { m_Parity = value; }
        }
        public StopBits StopBits
        {
            get { return m_StopBits; }
            set { m_StopBits = value; }
        }
        public Handshake Handshake
        {
            get { return m_Handshake; }
            set { m_Handshake = value; }
        }
        public int ReadTimeout
        {
            get { return m_ReadTimeout; }
            set { m_ReadTimeout = value; }
        }
        public int WriteTimeout
        {
            get { return m_WriteTimeout; }
            set { m_WriteTimeout = value; }
        }
        public bool RTSEnabled
        {
            get { return m_RTSEnabled; }
            set{ m_RTSEnabled = value; }
        }
        public bool DTREnabled
        {
            get{ return m_DTREnabled; }
            set{ m_DTREnabled = value; }
        }
        public string Newline
        {
            get { return m_Newline; }
            set{ m_Newline = value; }
        }

        #endregion

        public override void Start()
        {
            if (m_SerialPort == null)
                m_SerialPort = new SerialPort();

            InitializePort();

            // The handler is attached only after InitializePort, because that call replaces
            // m_SerialPort and an earlier subscription would land on the disposed instance.
            m_SerialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
            m_SerialPort.Open();
            m_Status = DeviceStatus.Idle;
        }

        /// <summary>
        /// SerialPort raises this on a worker thread rather than the caller's thread, so
        /// implementations run alongside other code.
        /// </summary>
        protected abstract void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e);

        public override void Stop()
        {
            // A new delegate over the same method compares equal to the one added in Start, so
            // this removes that handler.
            m_SerialPort.DataReceived -= new SerialDataReceivedEventHandler(SerialPort_DataReceived);
            m_SerialPort.Dispose();
            m_Status = DeviceStatus.Disconnected;
        }

        public override object Read()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Write(object objectToWrite)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Bytes pass through unchanged, and the port must already be open from Start because
            // SerialPort rejects writes on a closed port.
            this.m_SerialPort.Write(buffer, offset, count);
        }

        private void InitializePort()
        {
            //Strop port first to make shure
            if (m_SerialPort != null)
                m_SerialPort.Dispose();

            // Each call throws away the earlier port and builds a new one, so no setting from a
            // previous session carries over.
            m_SerialPort = new SerialPort();

            //Initialize
            m_SerialPort.PortName = PortName;
            // The enum's numeric value is used as the baud rate, and DataBits is cast the same way
            // to give the bit count.
            m_SerialPort.BaudRate = (int)this.BaudRates;
            m_SerialPort.DataBits = (int)this.DataBits;
            m_SerialPort.Parity = Parity;
            m_SerialPort.StopBits = StopBits;
            m_SerialPort.Handshake = Handshake;

            // Only non-zero timeouts are applied, so zero leaves SerialPort's default timeout.
            if (ReadTimeout != 0)
                m_SerialPort.ReadTimeout = ReadTimeout;

            if (WriteTimeout != 0)
                m_SerialPort.WriteTimeout = WriteTimeout;

            m_SerialPort.DtrEnable = DTREnabled;
            m_SerialPort.RtsEnable = RTSEnabled;

            if(!string.IsNullOrEmpty(Newline))
                m_SerialPort.NewLine = Newline;
        }

        /// <summary>
        /// Derived classes must supply both events along with the receive handler.
        /// </summary>
        public abstract override event EventHandler DataReceived;

        public abstract override event EventHandler DataSent;
    }
}
