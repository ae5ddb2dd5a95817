/*
 * A WinForms user control that edits the settings of a serial port: port name, baud rate, data
 * bits, parity, stop bits, handshake, read and write timeouts, and the DTR and RTS flags. The
 * constructor fills the port list and the enum-backed combo boxes. Each public property reads or
 * writes its child control directly, so the control keeps no copy of the settings. UpdateLanguage
 * swaps the designer's label texts for resource strings.
 */
#region Using

using System.Windows.Forms;

using System.IO.Ports;

using TelreTia.Common.Editors;
using TelreTia.Common.UIControls;

#endregion

namespace TelreTia.Devices.Common
{
    public partial class SerialCommunicationControl : UserControl, IUICustomize
    {
        public SerialCommunicationControl()
        {
            // Must run first, because the combo boxes filled below are created here.
            InitializeComponent();
            // The port list is taken once, when the control is built, so ports that appear later
            // are not listed.
            cmbCOMPorts.DataSource = SerialPort.GetPortNames();
            DevicesLibrary.LoadComboFromEnum(ref cmbBytesPerSecond, typeof(BaudRates));
            DevicesLibrary.LoadComboFromEnum(ref cmbDataBits, typeof(DataBits));
            DevicesLibrary.LoadComboFromEnum(ref cmbParities, typeof(Parity));
            DevicesLibrary.LoadComboFromEnum(ref cmbStopBits, typeof(StopBits));
            DevicesLibrary.LoadComboFromEnum(ref cmbHandshake, typeof(Handshake));
        }

        #region Public methods

        public string PortName
        {
            get { return cmbCOMPorts.Text; }
            set { cmbCOMPorts.Text = value; }
        }

        public BaudRates BaudRates
        {
            // SelectedValue is unboxed to the enum, so reading with nothing selected (a null
            // value) throws; the setter passes an int to match the values held in the list.
            get { return (BaudRates)cmbBytesPerSecond.SelectedValue; }
            set { cmbBytesPerSecond.SelectedValue = (int)value; }
        }

        public DataBits DataBits
        {
            get { return (DataBits)cmbDataBits.SelectedValue; }
            set { cmbDataBits.SelectedValue = (int)value; }
        }

        public Parity Parity
        {
            get { return (Parity)cmbParities.SelectedValue; }
            set { cmbParities.SelectedValue = (int)value; }
        }

        public StopBits StopBits
        {
            get { return (StopBits)cmbStopBits.SelectedValue; }
            set { cmbStopBits.SelectedValue = (int)value; }
        }

        public Handshake Handshake
        {
            get { return (Handshake)cmbHandshake.SelectedValue; }
            set { cmbHandshake.SelectedValue = (int)value; }
        }

        public int ReadTimeout
        {
            // The designer limits both timeouts to 0–65536 in steps of 100, so the setters throw
            // for values outside that range.
            get { return (int)nupReadTimeout.Value; }
            set { nupReadTimeout.Value = value; }
        }

        public int WriteTimeout
        {
            get { return (int)nupWriteTimeout.Value; }
            set { nupWriteTimeout.Value = value; }
        }

        public bool DTREnabled
        {
            get { return chkDTREnable.Checked; }
            set { chkDTREnable.Checked = value; }
        }

        public bool RTSEnabled
        {
            get { return chkRTSEnable.Checked; }
            set { chkRTSEnable.Checked = value; }
        }
        #endregion

        #region IUICustomize Members

        public void UpdateLanguage()
        {
            // The two "ms" unit labels are not included and keep their designer text.
            grp.Text = Properties.Resources.CommunicationDetails;
            lblCOMPort.Text = Properties.Resources.COMPort;
            lblBitsPerSecond.Text = Properties.Resources.BitsPerSecond;
            lblDataBits.Text = Properties.Resources.DataBits;
            lblParity.Text = Properties.Resources.Parity;
            lblStopBits.Text = Properties.Resources.StopBits;
            lblHandshake.Text = Properties.Resources.Handshake;
            lblReadTimeout.Text = Properties.Resources.ReadTimeout;
            lblWriteTimeout.Text = Properties.Resources.WriteTimeout;
            chkDTREnable.Text = Properties.Resources.DTREnabled;
            chkRTSEnable.Text = Properties.Resources.RTSEnabled;
        }

        public void UpdateMU()
        {

        }

        public void UpdatePrices()
        {

        }

        public void UpdateSecurity()
        {

        }

        public event MessageEventHandler ShowMessage;
        #endregion

    }
}
