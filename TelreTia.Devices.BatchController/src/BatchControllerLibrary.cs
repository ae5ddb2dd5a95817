/*
 * Static helpers for controller traffic: hex encoding with one implied decimal place, byte-order
 * reversal, tolerant hex parsing, and debug logging. Logging posts its work to the UI thread
 * through the main dock manager. It then writes each line to a top-most log window and appends it
 * to a daily file.
 */
using System;
using System.Windows.Forms;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public class BatchControllerLibrary
    {
        public static System.Collections.Hashtable Scales = new System.Collections.Hashtable();
        public static System.Collections.Hashtable DigitalIOs = new System.Collections.Hashtable();

        public static bool IsDebug = false;
        public static Form m_LogForm = null;
        /// <summary>
        /// Convert.ToInt32 rounds halves to even, so 0.25 gives 2.5 and then 2. Longer results are
        /// not truncated, and negatives become eight two's-complement hex digits.
        /// </summary>
        public static string DecimalToHexa(decimal number, int size)
        {
            /************* One decimal point ********************/
            number = number * 10;
            /***** End One decimal point **********************/

            string hexaNumber = Convert.ToInt32(number).ToString("X").PadLeft(size * 2, '0');

            return hexaNumber;
        }

        /// <summary>
        /// Any parse failure, including null, returns 0, so a bad string cannot be told apart from
        /// "0".
        /// </summary>
        public static Int32 HexaToInt(string hexa)
        {
            try
            {
                return Int32.Parse(hexa, System.Globalization.NumberStyles.HexNumber);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Splits the string into two-char groups and reverses their order: "12345678" becomes
        /// "78563412". With odd length the last group is one char, so "ABC" becomes "CAB".
        /// </summary>
        public static string ReverseLSBMSB(string input)
        {
            string output = string.Empty;
            for (int i = 0; i < input.Length; i++)
            {
                if (i % 2 == 0 && i > 0)
                    output += ",";

                output += input.Substring(i, 1);
            }

            string[] splittedResult = output.Split(new char[] { ',' });
            string result = string.Empty;
            for (int i = splittedResult.GetUpperBound(0); i >= 0; i--)
                result += splittedResult[i];

            return result;
        }

        public static void LogCommunication(string data)
        {
            // Entries starting with ">" are always logged; anything else is logged only while
            // IsDebug is set.
            if (!BatchControllerLibrary.IsDebug & !data.StartsWith(">"))
                return;

            // BeginInvoke returns at once, so a caller on any thread does not wait for the window
            // or file write.
            DevicesLibrary.MainDockManager.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                // Closing the window hides or disposes it, so the next entry builds a fresh one.
                if (m_LogForm == null || !m_LogForm.Visible)
                {
                    m_LogForm = new System.Windows.Forms.Form();
                    m_LogForm.Text = "Log";
                    m_LogForm.Height = 800;
                    m_LogForm.Width = 280;

                    System.Windows.Forms.TextBox txtBox = new TextBox();
                    txtBox.Name = "txtLog";
                    txtBox.Multiline = true;
                    txtBox.ScrollBars = ScrollBars.Both;
                    m_LogForm.Controls.Add(txtBox);
                    txtBox.Dock = DockStyle.Fill;
                    m_LogForm.TopMost = true;
                    m_LogForm.Show();
                }


                if (m_LogForm != null)
                {
                    // Clears the box once it exceeds 20000 chars; new entries are prepended, so
                    // the newest line is on top.
                    if ((m_LogForm.Controls["txtLog"] as TextBox).Text.Length > 20000)
                    {
                        (m_LogForm.Controls["txtLog"] as TextBox).Text = string.Empty;
                    }
                    (m_LogForm.Controls["txtLog"] as TextBox).Text =
                        DateTime.Now.ToString("HH:mm:ss")
                        + "\t"
                        + data
                        + "\r\n"
                        + (m_LogForm.Controls["txtLog"] as TextBox).Text;
                    (m_LogForm.Controls["txtLog"] as TextBox).ScrollToCaret();
                try
                {
                    // The relative path resolves against the current directory, with one dated
                    // file per day; any I/O error, such as a missing Logs folder, is swallowed.
                    System.IO.FileInfo fi = new System.IO.FileInfo(@"Logs\JALVIRIO debug " + DateTime.Now.ToString("yyyy.MM.dd") + ".txt");
                    System.IO.StreamWriter sw = fi.AppendText();
                    sw.WriteLine(
                        DateTime.Now.ToString("HH:mm:ss")
                        + "\t"
                        + data
                        );
                    sw.Close();
                }
                catch
                { }
                }
            }));
            
        }
    }

}
