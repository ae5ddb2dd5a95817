/*
 * Lets a user try a device link by hand. The mode list shows either the serial or the TCP/IP
 * settings control; Connect opens a SerialPort or a TcpClient from those settings, and pressing it
 * again or closing the window disconnects. Incoming bytes arrive on the port's event thread or
 * through a chain of asynchronous TCP reads. They are turned into readable text by ToText and
 * appended to the received box on the window's thread. Send writes the typed line as ASCII
 * followed by CR LF.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

using TelreTia.Common.UIControls;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Communication test window: opens a serial port or a TCP connection, shows everything the
    /// device sends (control characters as &lt;hex&gt;) and sends typed text to it.
    /// </summary>
    public class CommunicationTest : Content
    {
        /// <summary>
        /// Disconnect closes whichever of these two exists and sets it to null, so Connected is
        /// false afterwards.
        /// </summary>
        private SerialPort m_SerialPort = null;
        private TcpClient m_TcpClient = null;
        /// <summary>
        /// One buffer serves every TCP read. The next BeginRead starts only after ShowReceived has
        /// turned the previous data into a string, so a read never overwrites bytes not yet shown.
        /// </summary>
        private byte[] m_TcpBuffer = new byte[4096];

        private ToolStrip tsMenu = new ToolStrip();
        private ToolStripComboBox tscMode = new ToolStripComboBox();
        private ToolStripButton tsbConnect = new ToolStripButton();
        private ToolStripButton tsbClear = new ToolStripButton();
        private SerialCommunicationControl serialCommunicationControl = new SerialCommunicationControl();
        private TCPIPCommunicationControl tcpipCommunicationControl = new TCPIPCommunicationControl();
        private TextBox txtReceived = new TextBox();
        private Panel pnlSend = new Panel();
        private TextBox txtSend = new TextBox();
        private Button btnSend = new Button();

        public CommunicationTest()
        {
            SuspendLayout();
            tscMode.DropDownStyle = ComboBoxStyle.DropDownList;
            tscMode.Items.AddRange(new object[] { CommunicationType.Serial, CommunicationType.TCPIP });
            tscMode.SelectedIndexChanged += new EventHandler(tscMode_SelectedIndexChanged);
            tsbConnect.Click += new EventHandler(tsbConnect_Click);
            tsbClear.Text = "Clear";
            // Clears only the received text; the connection stays as it is.
            tsbClear.Click += delegate { txtReceived.Clear(); };
            tsMenu.Items.AddRange(new ToolStripItem[] { tscMode, tsbConnect, tsbClear });

            serialCommunicationControl.Dock = DockStyle.Top;
            tcpipCommunicationControl.Dock = DockStyle.Top;
            txtReceived.Multiline = true;
            txtReceived.ReadOnly = true;
            txtReceived.ScrollBars = ScrollBars.Both;
            txtReceived.Font = new Font(FontFamily.GenericMonospace, 9F);
            txtReceived.Dock = DockStyle.Fill;

            pnlSend.Dock = DockStyle.Bottom;
            pnlSend.Height = 28;
            btnSend.Text = "Send";
            btnSend.Dock = DockStyle.Right;
            btnSend.Click += new EventHandler(btnSend_Click);
            txtSend.Dock = DockStyle.Fill;
            pnlSend.Controls.Add(txtSend);
            pnlSend.Controls.Add(btnSend);

            Controls.Add(txtReceived);
            Controls.Add(pnlSend);
            Controls.Add(tcpipCommunicationControl);
            Controls.Add(serialCommunicationControl);
            Controls.Add(tsMenu);
            ClientSize = new Size(800, 488);
            // Closing the window always drops the connection, so no port or socket stays open
            // behind it.
            FormClosing += delegate { Disconnect(); };
            // Selecting Serial here raises tscMode_SelectedIndexChanged, which hides the TCP/IP
            // control before the window first shows.
            tscMode.SelectedIndex = 0;
            ResumeLayout(false);
            PerformLayout();

            serialCommunicationControl.UpdateLanguage();
            tcpipCommunicationControl.UpdateLanguage();
            Text = TabText = Properties.Resources.CommunicationDetails;
            SetConnected();
        }

        public void SetSize()
        {
            if (ContentWindow != null && ContentWindow.FloatWindow != null)
                ContentWindow.FloatWindow.FixedWindowSize = new Size(800, 488);
        }

        /// <summary>
        /// True while the port is open or the socket reports connected; TcpClient.Connected
        /// reflects the last operation, so after the peer goes away it can stay true until a read
        /// returns zero.
        /// </summary>
        private bool Connected
        {
            get { return (m_SerialPort != null && m_SerialPort.IsOpen) || (m_TcpClient != null && m_TcpClient.Connected); }
        }

        private void tscMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            serialCommunicationControl.Visible = (CommunicationType)tscMode.SelectedItem == CommunicationType.Serial;
            tcpipCommunicationControl.Visible = (CommunicationType)tscMode.SelectedItem == CommunicationType.TCPIP;
        }

        private void tsbConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (Connected)
                    Disconnect();
                else if ((CommunicationType)tscMode.SelectedItem == CommunicationType.Serial)
                {
                    m_SerialPort = new SerialPort(serialCommunicationControl.PortName, (int)serialCommunicationControl.BaudRates,
                        serialCommunicationControl.Parity, (int)serialCommunicationControl.DataBits, serialCommunicationControl.StopBits);
                    m_SerialPort.Handshake = serialCommunicationControl.Handshake;
                    m_SerialPort.DtrEnable = serialCommunicationControl.DTREnabled;
                    m_SerialPort.RtsEnable = serialCommunicationControl.RTSEnabled;
                    // Attached before Open, so data arriving as soon as the port opens still
                    // raises the handler.
                    m_SerialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                    m_SerialPort.Open();
                }
                else
                {
                    m_TcpClient = new TcpClient();
                    m_TcpClient.Connect(tcpipCommunicationControl.IPAddress, tcpipCommunicationControl.TCPPort);
                    // Starts the first asynchronous read; TcpReceived starts each following one
                    // and passes the client along as state.
                    m_TcpClient.GetStream().BeginRead(m_TcpBuffer, 0, m_TcpBuffer.Length, new AsyncCallback(TcpReceived), m_TcpClient);
                }
            }
            catch (Exception ex)
            {
                // A failed open or connect closes anything half made, so SetConnected below finds
                // nothing connected and unlocks the settings.
                Disconnect();
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            SetConnected();
        }

        private void Disconnect()
        {
            if (m_SerialPort != null)
            {
                // Unhooked before Dispose, so no further received data calls into this window.
                m_SerialPort.DataReceived -= new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                m_SerialPort.Dispose();
                m_SerialPort = null;
            }
            if (m_TcpClient != null)
            {
                m_TcpClient.Close();
                m_TcpClient = null;
            }
        }

        private void SetConnected()
        {
            tsbConnect.Text = Connected ? "Disconnect" : "Connect";
            // Mode and settings are locked while connected, so they always match the open link.
            tscMode.Enabled = serialCommunicationControl.Enabled = tcpipCommunicationControl.Enabled = !Connected;
            btnSend.Enabled = Connected;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Every send is ASCII text plus CR LF; Encoding.ASCII turns characters outside
                // ASCII into '?'.
                byte[] data = Encoding.ASCII.GetBytes(txtSend.Text + "\r\n");
                if (m_SerialPort != null && m_SerialPort.IsOpen)
                    m_SerialPort.Write(data, 0, data.Length);
                else if (m_TcpClient != null && m_TcpClient.Connected)
                    m_TcpClient.GetStream().Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Reads only what is buffered right now. This runs on the port's event thread, so
                // ShowReceived passes the text to the window, and any exception, as when the port
                // has just closed, is dropped.
                byte[] data = new byte[m_SerialPort.BytesToRead];
                int count = m_SerialPort.Read(data, 0, data.Length);
                ShowReceived(data, count);
            }
            catch { }
        }

        private void TcpReceived(IAsyncResult result)
        {
            TcpClient client = (TcpClient)result.AsyncState;
            try
            {
                int count = client.GetStream().EndRead(result);
                // A read of zero bytes means the peer closed the connection; disconnecting and
                // updating the buttons are passed to the window's thread, which owns the controls.
                if (count == 0)
                {
                    BeginInvoke(new MethodInvoker(delegate { Disconnect(); SetConnected(); }));
                    return;
                }
                ShowReceived(m_TcpBuffer, count);
                // Chains the next read only after a successful one; an exception ends the chain,
                // and the client stays as it is until the user disconnects.
                client.GetStream().BeginRead(m_TcpBuffer, 0, m_TcpBuffer.Length, new AsyncCallback(TcpReceived), client);
            }
            catch { }
        }

        /// <summary>
        /// Printable characters are shown as they are, line breaks break the line, and any other
        /// byte is shown as &lt;XX&gt;.
        /// </summary>
        internal static string ToText(byte[] data, int count)
        {
            // Example: the bytes 'O', 'K', 13, 10, 7 give "OK", a line break and "<07>". CR is
            // dropped, LF becomes CR LF, and byte 7, outside 32 to 126, is shown as two hex
            // digits.
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                byte b = data[i];
                if (b == '\n') text.Append("\r\n");
                else if (b >= 32 && b < 127) text.Append((char)b);
                else if (b != '\r') text.Append("<" + b.ToString("X2") + ">");
            }
            return text.ToString();
        }

        private void ShowReceived(byte[] data, int count)
        {
            // The text is built right away on the receiving thread, so the shared TCP buffer can
            // be reused by the next read; only the append goes to the window's thread.
            string text = ToText(data, count);
            // BeginInvoke does not wait, so the serial or TCP thread is never held up by the
            // window; if the window's handle is gone the call throws and the text is dropped.
            try { BeginInvoke(new MethodInvoker(delegate { txtReceived.AppendText(text); })); }
            catch { }
        }
    }
}
