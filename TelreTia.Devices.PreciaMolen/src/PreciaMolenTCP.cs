using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;

namespace TelreTia.Devices.PreciaMolen
{
    /// <summary>
    /// Shared by both classes; sender carries the payload (badge, key or input), not the raising
    /// object.
    /// </summary>
    public delegate void MachineEventHandler(object sender, MachineEventArgs e);

    /// <summary>
    /// Conexión / Connection
    /// </summary>
    public class PreciaMolenTCP
    {
        /// <summary>
        /// These are raised only from ReadIncomingMessages, which only GetWeight calls, so they
        /// fire synchronously on the thread polling the weight.
        /// </summary>
        public event MachineEventHandler OnBadge;
        public event MachineEventHandler OnKeyPressed;
        public event MachineEventHandler OnKeyboardInput;

        #region Propiedades / Properties
        /// <summary>
        /// Dirección IP / IP address
        /// </summary>             
        private string m_IPAddress = string.Empty;

        /// <summary>
        /// Puerto TCP / TCP Port
        /// </summary>
        private Int32 m_TCPPort = 0;

        /// <summary>
        /// Última comunicación con el equipo / Last connection    
        /// </summary>
        private DateTime m_LastConnect = DateTime.Now;

        /// <summary>
        /// Peso actual / Actual Weight
        /// </summary>
        private decimal m_Weight = 0;

        /// <summary>
        /// Reconexión / Reconnection
        /// </summary>
        private TcpClient m_TCPClient = null;

        /// <summary>
        /// Datos recibidos sin completar / Received data of an incomplete frame
        /// </summary>
        private string m_Pending = string.Empty;
        #endregion

        #region Métodos públicos / Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public PreciaMolenTCP()
        {
            // The client starts unconnected; only GetWeight ever connects it.
            if (m_TCPClient == null)
                m_TCPClient = new TcpClient();

        }

        /// <summary>
        /// Inicialiación / Initialize
        /// </summary>
        /// <param name="ipAddress">Dirección IP / IP Address</param>
        /// <param name="tcpPort">Puerto TCP / TCP Port</param>
        public void Initialze(string ipAddress, int tcpPort)
        {
            // Only stored here; the connection is made later by GetWeight.
            m_IPAddress = ipAddress;
            m_TCPPort = tcpPort;
        }

        /// <summary>
        /// Parar / Stop
        /// </summary>
        public void Stop()
        {           
           m_TCPClient.Close();           
        }

        /// <summary>
        /// Mostrar el peso actual / Display current weight
        /// </summary>        
        public decimal GetWeight()
        {
            try
            {

                // Reconnects at most once per 5 seconds. m_LastConnect starts at construction and
                // is set before Connect, so the first attempt waits 5 seconds and a failed one
                // also waits 5 seconds before retrying.
                if (m_TCPClient != null && (m_TCPClient.Client == null || !m_TCPClient.Connected) && DateTime.Now.Subtract(m_LastConnect).TotalSeconds > 5)
                {

                    //Save last connect attempt
                    m_LastConnect = DateTime.Now;

                    //Close that old client
                    m_TCPClient.Close();

                    //Create a new object
                    m_TCPClient = new TcpClient();
                    m_Pending = string.Empty;

                    //Connect
                    m_TCPClient.Connect(IPAddress.Parse(m_IPAddress), m_TCPPort);

                    //Signal in requires FIL - Command 004
                    m_TCPClient.Client.Send(System.Text.Encoding.ASCII.GetBytes("0016FIL0009BDGWDGTOU"));
                }
                if (m_TCPClient.Client != null && m_TCPClient.Connected)

                {
                    // Frames are a four-digit length followed by that many characters: 0007 counts
                    // PDC0000, and 0016 above counts FIL0009BDGWDGTOU.
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes("0007PDC0000");
                    //Send Message
                    m_TCPClient.Client.Send(bytes);

                    //Read Messages
                    ReadIncomingMessages();

                }
              // Only data already buffered is read, so this may be the weight from an earlier
              // reply.
              return m_Weight;


            }
            catch (Exception)
            {
                // Connect, send and parse failures all return 0, which callers cannot tell from a
                // real zero weight.
                return 0;
            }
        }

        /// <summary>
        /// Mostrar texto / Display text
        /// </summary>
        /// <param name="terminalNumber">Número de terminal / Terminal number</param>
        /// <param name="message">Mensaje que será mostrado / Message that is sent to display</param>
        /// <param name="lineNo">Linea donde se visualizará / Line number</param>
        public void DisplayMessage(Int16 terminalNumber, Int16 lineNo, string message)
        {
            int attributo1 = 1;
            
            // The terminal's lines are one-based. The "000" pad below gives a four-character field
            // only while lineNo + 1 is one digit.
            lineNo = (short)(lineNo + 1);
            

            // Four-digit length prefix: "Peso" becomes "0004Peso"; an empty message becomes
            // "0000"; 1000 or more characters get no prefix.
            if (message.Length.ToString().Length == 1)
                message = "000" + message.Length.ToString() + message;
            else if (message.Length.ToString().Length == 2)
                message = "00" + message.Length.ToString() + message;
            else if (message.Length.ToString().Length == 3)
                message = "0" + message.Length.ToString() + message;

            // attributo1 is always 1 here, so the text is always tagged P.
            if (attributo1 == 1)
                message = "P" + message ;
            if (attributo1 == 2)
                message = "M" + message ;
            if (attributo1 == 3)
                message = "G" + message ;

            // Example: "Peso" on lineNo 0 gives "AFM0001P0004Peso", then the outer prefix makes
            // "0016AFM0001P0004Peso".
            message = "AFM" + "000" + lineNo.ToString() + message;

            if (message.Length.ToString().Length == 1)
                message = "000" + message.Length.ToString() + message;
            else if (message.Length.ToString().Length == 2)
                message = "00" + message.Length.ToString() + message;
            else if (message.Length.ToString().Length == 3)
                message = "0" + message.Length.ToString() + message;

            // When not connected the frame is dropped silently; only GetWeight reconnects.
            if (m_TCPClient.Client != null && m_TCPClient.Connected)

            {
                //AFM0011PPeso 4
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(message);
                //Send Message
                m_TCPClient.Client.Send(bytes);
            }
        }

        /// <summary>
        ///  Mostrar entrada
        /// </summary>
        /// <param name="terminalNumber">Número de terminal / Terminal number</param>
        /// <param name="message">Mensaje que será enviado al teclado / Message that will be sent to Keyboard</param>
        public void DisplayInput(Int16 terminalNumber, string message)
        {
            // Example: "Nome" becomes "0004Nome0020", then "SCC0004Nome0020", then
            // "0015SCC0004Nome0020".
            int minNumberOfCharacters = 20;
            //SCC000EInformação   020

            //Length
            if (message.Length.ToString().Length == 1)
                message = "000" + message.Length.ToString() + message;
            else if (message.Length.ToString().Length == 2)
                message = "00" + message.Length.ToString() + message;
            else if (message.Length.ToString().Length == 3)
                message = "0" + message.Length.ToString() + message;

            //Min action                      
            if (minNumberOfCharacters.ToString().Length == 1)
                message = message + "000" + minNumberOfCharacters.ToString();
            if (minNumberOfCharacters.ToString().Length == 2)
                message = message + "00" + minNumberOfCharacters.ToString();
            if (minNumberOfCharacters.ToString().Length == 3)
                message = message + "0" + minNumberOfCharacters.ToString();

            message = "SCC" + message;
            //Length
            if (message.Length.ToString().Length == 1)
                message = "000" + message.Length.ToString() + message;
            else if (message.Length.ToString().Length == 2)
                message = "00" + message.Length.ToString() + message;
            else if (message.Length.ToString().Length == 3)
                message = "0" + message.Length.ToString() + message;

            if (m_TCPClient.Client != null && m_TCPClient.Connected)

            {
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(message);
                //Send Message
                m_TCPClient.Client.Send(bytes);
            }
        }

        /// <summary>
        /// Limpiar pantalla / Clear Screen
        /// </summary>
        /// <param name="terminalNumber">Número de terminal / Terminal number</param>
        public void ClearScreen(Int16 terminalNumber)
        {
        }

        /// <summary>
        /// Imprimir ticket / Print a ticket
        /// </summary>
        /// <param name="terminalNumber">Número de terminal / Terminal number</param>
        /// <param name="ticket">Texto a imprimir</param>
        public void PrintTicket(Int16 terminalNumber, string ticket)
        {


            //IMP000Eleição 8
            //IMP000J{1122334455}Decidir 2
            string[] ticketFields = ticket.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            // One field per CRLF-separated line; text without CRLF is one field, and a trailing
            // CRLF adds an empty one.
            string output = "IMP" + (ticketFields.GetUpperBound(0) + 1).ToString("0000");
            foreach (string field in ticketFields)
            {
                // Fields containing "{" are typed 0002, others 0001; braces are removed before
                // counting, so "{12}" becomes "0002000212".
                output += (field.Contains("{") ? "0002" : "0001") + field.Replace("{", string.Empty).Replace("}", string.Empty).Length.ToString("0000") + field.Replace("{", string.Empty).Replace("}", string.Empty);
            }
            // ToString("0000") pads to four digits but writes more once the frame reaches 10000
            // characters.
            output = output.Length.ToString("0000") + output;

            if (m_TCPClient.Client != null && m_TCPClient.Connected)

            {
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(output);
                //Send Message
                m_TCPClient.Client.Send(bytes);
            }
        }

        #endregion

        #region Events
        private void PreciaTCP_Badge(object sender, MachineEventArgs e)
        {
            if (OnBadge != null)
                OnBadge(sender, e);
        }

        private void PreciaTCP_Keypressed(object sender, MachineEventArgs e)
        {
            if (OnKeyPressed != null)
                OnKeyPressed(sender, e);
        }

        private void Precia_KeyboardInput(object sender, MachineEventArgs e)
        {
            if (OnKeyboardInput != null)
                OnKeyboardInput(sender, e);
        }
        #endregion

        #region Métodos privados / Private Methods
        /// <summary>
        /// Lectura de los mensajes por el TCP / Read TCP incoming message 
        /// </summary>
        private void ReadIncomingMessages()
        {
            // Nothing waits for a reply; a response not yet arrived is picked up on a later call.
            if (m_TCPClient.Available > 0)
            {
                // All buffered bytes are read; an incomplete trailing frame is kept for the next
                // call, and '\0' characters are removed before parsing.
                byte[] buffer = new byte[Math.Max(256, m_TCPClient.Available)];
                Int32 readBytes = m_TCPClient.Client.Receive(buffer);
                string messages = m_Pending + System.Text.Encoding.ASCII.GetString(buffer, 0, readBytes).Replace("\0", string.Empty);
                int complete = GetCompleteLength(messages);
                m_Pending = messages.Substring(complete);
                messages = messages.Substring(0, complete);
                if (messages.Length == 0)
                    return;

                // Frames are joined with '§' and split again, so a '§' inside a payload would
                // split that frame.
                string[] separated = GetMessages(messages).Split('§');
                foreach (string message in separated)
                {
                    System.Diagnostics.Debug.WriteLine(message);
                    // Watchdog frames are answered at once with a bare WDG frame.
                    if (message.StartsWith("WDG"))
                    {
                        //Ping                    
                        m_TCPClient.Client.Send(System.Text.Encoding.ASCII.GetBytes("0003WDG"));

                    }
                    else if (message.StartsWith("PDC"))
                    {
                        //Peso
                        //PDC000B000010  210000554§\r\nSTATUS,1010000000\0k
                        string[] responses = message.Split('k');
                        // The weight comes from this frame: the text
                        // before the first 'k', then the piece between the first and second 'S'.
                        // decimal.Parse uses the current culture.
                        string[] pesoEstado = responses[0].Split('S');

                        m_Weight = decimal.Parse(pesoEstado[1]);

                    }
                    else if (message.StartsWith("BDG"))
                    {
                     
                        // Only badge frames whose fourth character is "1" are raised; the badge
                        // value starts at index 8.
                        if (message.Substring(3,1)=="1")
                        {
                            // Convert.ToInt16 throws OverflowException for ports above 32767;
                            // GetWeight's catch then returns 0.
                            PreciaTCP_Badge(message.Substring(8), new MachineEventArgs(Convert.ToInt16(m_TCPPort)));
                        }
                    }
                    else if (message.StartsWith("TOU"))
                    {
                        // Only six-character TOU frames are handled. For function keys the last
                        // two characters minus one are raised, as an int: "TOUF05" gives 4.
                        if (message.Length == 6 && message.Contains("TOUF"))
                        {
                            Precia_KeyboardInput(Convert.ToInt32(message.Substring(4))-1, new MachineEventArgs(Convert.ToInt16(m_TCPPort)));
                        }
                        else if (message.Length == 6 && message.Contains("TOUENT"))
                        {
                            // The enter key is raised as the string "EN".
                            PreciaTCP_Keypressed("EN", new MachineEventArgs(Convert.ToInt16(m_TCPPort)));
                        }
                        else if (message.Length == 6)
                        {
                            // Non-numeric characters here throw FormatException, caught in
                            // GetWeight.
                            Precia_KeyboardInput(Convert.ToInt32(message.Substring(4))-1, new MachineEventArgs(Convert.ToInt16(m_TCPPort)));
                        }
                    }
                    else if (message.StartsWith("SCC"))
                    {                        
                            // The answer to an SCC prompt is the text from index 7 on.
                            Precia_KeyboardInput(message.Substring(7), new MachineEventArgs(Convert.ToInt16(m_TCPPort)));                        
                    }
                    
                }
            }
        }

        /// <summary>
        /// Recibe los mensajes / Get incoming messages
        /// </summary>
        /// <param name="receivedMessage">Mensaje a analizar / Message to analise</param>
        /// <returns></returns>
        private string GetMessages(string receivedMessage)
        {
            // Splits concatenated frames by their length prefixes: "0003WDG0007PDC0000" yields
            // "WDG§PDC0000". Only whole frames are passed in; a non-numeric prefix throws, and
            // GetWeight returns 0.
            int lenMessage = Convert.ToInt32(receivedMessage.Substring(0, 4));
            string message = receivedMessage.Substring(4, lenMessage);
            if (receivedMessage.Length > lenMessage + 4)
                return message + "§" + GetMessages(receivedMessage.Substring(lenMessage + 4));
            else
                return message;
        }

        /// <summary>
        /// Longitud de las tramas completas / Length of the complete frames at the start
        /// </summary>
        private int GetCompleteLength(string receivedMessage)
        {
            int start = 0;
            int lenMessage;
            while (start < receivedMessage.Length)
            {
                if (receivedMessage.Length - start < 4)
                    return start;
                if (!Int32.TryParse(receivedMessage.Substring(start, 4), out lenMessage) || lenMessage < 0)
                    return receivedMessage.Length;
                if (receivedMessage.Length - start - 4 < lenMessage)
                    return start;
                start += lenMessage + 4;
            }
            return start;
        }

        #endregion
    }
}
