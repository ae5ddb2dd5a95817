/*
 * Drives a serial text display as a Device. The constructor attaches a serial communicator and a
 * "Display" configuration table, and Load and Save copy the framing settings between that table
 * and the properties. Start and Stop send framing and reset sequences around a cleared screen.
 * Text goes out through WriteText, either wrapped in optional start and end characters or rendered
 * through a mask that pads a value, shows a ping section on some writes and picks a red or green
 * light value by threshold.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TelreTia.Devices.Common;
using System.Data;

namespace TelreTia.Devices
{
    public class Display : Device
    {
        /// <summary>
        /// Last text passed to WriteText, kept unformatted.
        /// </summary>
        private String m_CurrentText = String.Empty;
        /// <summary>
        /// Start and stop codes are written as single characters by Start and Stop; a value of 0 or
        /// below means nothing is sent.
        /// </summary>
        private Int32 m_StartChar = 2;
        private Int32 m_StopChar = 3;
        /// <summary>
        /// Wrapped around each unmasked write; the end code is also appended to masked output and
        /// to the reset sequence. A value of 0 or below suppresses the character.
        /// </summary>
        private Int32 m_MessageStartChar = 0;
        private Int32 m_MessageEndChar = 13;
        /// <summary>
        /// When non-empty, output is built from this template by GetFormatedOutput instead of the
        /// plain framing.
        /// </summary>
        private String m_Mask = String.Empty;
        /// <summary>
        /// Sent together with the end code on both Start and Stop when non-empty.
        /// </summary>
        private String m_ResetMask = string.Empty;
        /// <summary>
        /// Refilled from the mask's PING section on every masked write.
        /// </summary>
        private String m_PingString = string.Empty;
        /// <summary>
        /// Set by SetLights; it forces the GREEN value of a light section.
        /// </summary>
        private Boolean m_OverrideToGreenLight = false;

        /// <summary>
        /// Raised after every WriteText, including the empty writes from Clear.
        /// </summary>
        public event EventHandler TextChanged;

        public Display()
		{
			DeviceType = Common.DeviceType.Display;
			HardwareCommunicator = new DisplayHardwareSerialCommunicator();

			// The table is removed from the definition set before it is added, because a DataTable
			// still owned by one DataSet cannot be added to another.
			DisplayDefinition displayDefinition = new DisplayDefinition();
			DataTable displayTable = displayDefinition.Tables["Display"];
			displayDefinition.Tables.Remove(displayTable);

			DeviceConfiguration.Tables.Add(displayTable);
		}

		public String CurrentText
		{
			get { return m_CurrentText; }
			set { m_CurrentText = value; }
		}

		public override void Start()
		{


			try
			{
				// Repeat calls do nothing. The communicator is started before base.Start so that
				// the writes below go to an open port.
				if (IsStarted) return;
				HardwareCommunicator.Start();
				base.Start();

                if (StartChar > 0)
                    HardwareCommunicator.Write((Char)StartChar);

                if (!String.IsNullOrEmpty(ResetMask))
                    HardwareCommunicator.Write(ResetMask + (MessageEndChar > 0 ? ((Char)MessageEndChar).ToString() : String.Empty));

                // Clearing writes an empty message. Without a mask this is the start and end codes
                // alone; with a mask nothing is sent, because the formatter returns an empty
                // string for empty text.
                Clear();

				TelreTia.Common.AppManagement.ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, Name, "Display started", String.Empty, null, null, String.Empty);
			}
			catch (Exception ex)
			{
				// Failures are logged to the database and rethrown to the caller.
				TelreTia.Common.AppManagement.ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, String.Empty);
				throw ex;
			}
		}
		public override void Stop()
		{
			try
			{
				// Clear runs while the port is still open, before the stop code and reset, and the
				// communicator is stopped last.
				if (!IsStarted) return;
                Clear();

                if (StopChar > 0)
                    HardwareCommunicator.Write((Char)StopChar);

                if (!String.IsNullOrEmpty(ResetMask))
                    HardwareCommunicator.Write(ResetMask + (MessageEndChar > 0 ? ((Char)MessageEndChar).ToString() : String.Empty));

				HardwareCommunicator.Stop();
				base.Stop();

				TelreTia.Common.AppManagement.ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, Name, "Display stopped", String.Empty, null, null, String.Empty);
			}
			catch (Exception ex)
			{
				TelreTia.Common.AppManagement.ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, String.Empty);
				throw ex;
			}
		}

		public override void Load()
		{
			base.Load();
			// With no file name, the current property values, defaults included, are kept.
			if (FileName == null)
				return;

			DataTable displayTable = DeviceConfiguration.Tables["Display"];
			// Each setting comes from the first row and falls back to its default when the column
			// is missing or holds DBNull. If the table or row is absent, the exception is
			// swallowed and the remaining settings keep their previous values.
			try
			{
                StartChar = (displayTable.Columns.Contains("StartChar") && displayTable.Rows[0]["StartChar"] != System.DBNull.Value ? (Int32)displayTable.Rows[0]["StartChar"] : 2);
                StopChar = (displayTable.Columns.Contains("StopChar") && displayTable.Rows[0]["StopChar"] != System.DBNull.Value ? (Int32)displayTable.Rows[0]["StopChar"] : 3);
                MessageStartChar = (displayTable.Columns.Contains("MessageStartChar") && displayTable.Rows[0]["MessageStartChar"] != System.DBNull.Value ? (Int32)displayTable.Rows[0]["MessageStartChar"] : 0);
                MessageEndChar = (displayTable.Columns.Contains("MessageEndChar") && displayTable.Rows[0]["MessageEndChar"] != System.DBNull.Value ? (Int32)displayTable.Rows[0]["MessageEndChar"] : 13);
                Mask = (displayTable.Columns.Contains("Mask") && displayTable.Rows[0]["Mask"] != System.DBNull.Value ? (String)displayTable.Rows[0]["Mask"] : String.Empty);
                ResetMask = (displayTable.Columns.Contains("ResetMask") && displayTable.Rows[0]["ResetMask"] != System.DBNull.Value ? (String)displayTable.Rows[0]["ResetMask"] : String.Empty);
			}
			catch { }
		}
		public override void Save()
		{
			DataTable displayTable = DeviceConfiguration.Tables["Display"];
			// A row is created on first save so the indexed writes below have a target; only row 0
			// is used.
			if (displayTable.Rows.Count == 0)
				displayTable.Rows.Add(displayTable.NewRow());

            displayTable.Rows[0]["StartChar"] = StartChar;
            displayTable.Rows[0]["StopChar"] = StopChar;
            displayTable.Rows[0]["MessageStartChar"] = MessageStartChar;
            displayTable.Rows[0]["MessageEndChar"] = MessageEndChar;
            displayTable.Rows[0]["Mask"] = Mask;
            displayTable.Rows[0]["ResetMask"] = ResetMask;

			// The values are placed in the table before base.Save runs.
			base.Save();
		}

		public Int32 StartChar
		{
			get { return m_StartChar; }
			set { m_StartChar = value; }
		}

		public Int32 StopChar
		{
			get { return m_StopChar; }
			set { m_StopChar = value; }
		}

		public Int32 MessageStartChar
		{
			get { return m_MessageStartChar; }
			set { m_MessageStartChar = value; }
		}

		public Int32 MessageEndChar
		{
			get { return m_MessageEndChar; }
			set { m_MessageEndChar = value; }
		}

		public String Mask
		{
			get { return m_Mask; }
            set { m_Mask = value; }
		}

        public String ResetMask
        {
            get { return m_ResetMask; }
            set { m_ResetMask = value; }
        }

        /// <summary>
        /// Example without a mask, with start code 0 and end code 13: "1,5" is sent as "1.5"
        /// followed by the character with code 13. With a mask, the raw text goes to the formatter
        /// instead and its commas are kept.
        /// </summary>
        public void WriteText( String text)
        {
            if (String.IsNullOrEmpty(m_Mask))
                HardwareCommunicator.Write((MessageStartChar > 0 ? ((Char)MessageStartChar).ToString() : String.Empty) +
                                            text.Replace(",", ".") +
                                            (MessageEndChar > 0 ? ((Char)MessageEndChar).ToString() : String.Empty));
            else
                HardwareCommunicator.Write(GetFormatedOutput(text));

            // The text as passed in is stored, not what was sent, and listeners are notified after
            // the write.
            CurrentText = text;

            // Fire text changed event
			if (TextChanged != null)
                TextChanged(this, new EventArgs());
		}

        /// <summary>
        /// Also resets CurrentText to empty and raises TextChanged.
        /// </summary>
        public void Clear()
        {
            WriteText(string.Empty);
        }

        /// <summary>
        /// Returns an empty string for empty input. Otherwise it builds the output from the mask in
        /// stages and appends the end code. Any exception stops formatting and returns the output
        /// built so far, without the end code.
        /// </summary>
        private Object GetFormatedOutput(String text)
        {
            if (String.IsNullOrEmpty(text))
                return string.Empty;

            String output = string.Empty;

            try
            { 
                // The first and last '#' define the value field, whose width is the distance
                // between them plus one. The run of '#' of that width is replaced by the text,
                // right-aligned with spaces. Example: mask "T:###" with text "7" gives width 3 and
                // output "T:  7".
                Int32 start = this.m_Mask.IndexOf('#');
                Int32 end = this.m_Mask.LastIndexOf('#');

                String sample = new String('0', text.Length).PadLeft(end - start + 1, ' ');

                output = this.m_Mask.Replace(new String('#', end - start + 1), text.PadLeft( end - start + 1, ' '));

                // The PING section is cut out at positions taken from the mask; the offsets 6 and
                // 7 are the lengths of "<PING>" and "</PING>". Its inner text is inserted only
                // when the current second is a multiple of 3, and a single space otherwise.
                Int32 pingStart = this.m_Mask.IndexOf("<PING>");
                Int32 pingEnd = this.m_Mask.LastIndexOf("</PING>");

                if (pingStart >= 0)
                {
                    m_PingString = this.m_Mask.Substring(pingStart + 6, pingEnd - pingStart - 6);
                    output = output.Remove(pingStart, pingEnd - pingStart + 7);

                    if (DateTime.Now.Second % 3 == 0)
                        output = output.Insert(pingStart, m_PingString);
                    else
                        output = output.Insert(pingStart, " ");
                }

                // A light section has the form "<TL>GREEN:g,RED:r,TRESHOLD:n</TL>" and is located
                // in the built output, not in the mask.
                Int32 trlidsStart = output.IndexOf("<TL>");
                Int32 trlidsEnd = output.IndexOf("</TL>");

                if (trlidsStart > 0)
                {
                    // udmetni trlids
                    String trlids = output.Substring(trlidsStart, (trlidsEnd - trlidsStart) + 5);

                    // The tags are stripped and the parts are split on commas, each read as a name
                    // and a value around a colon; a missing threshold stays 0.
                    String[] attributes = trlids.Replace("<TL>", string.Empty).Replace("</TL>", string.Empty).Split(new Char[] { ',' });

                    String red = string.Empty;
                    String green =string.Empty;
                    Decimal treshold = 0;

                    for (Int32 i = 0; i <= attributes.GetUpperBound(0); i++)
                    {
                        if (attributes[i].StartsWith("GREEN"))
                            green = attributes[i].Split(new Char[] { ':' })[1];

                        if (attributes[i].StartsWith("RED"))
                            red = attributes[i].Split(new Char[] { ':' })[1];

                        if (attributes[i].StartsWith("TRESHOLD"))
                        treshold = Convert.ToDecimal(attributes[i].Split(new Char[] { ':' })[1]);
                    }

                    // Example: with threshold 50, text "42" selects the GREEN value and "60" the
                    // RED value, unless SetLights(true) forced green. Everything from the light
                    // section onward is replaced by the chosen value.
                    if (Convert.ToDecimal(text) < treshold || m_OverrideToGreenLight)
                        output = output.Substring(0, trlidsStart).Insert(trlidsStart, green);
                    else
                        output = output.Substring(0, trlidsStart).Insert(trlidsStart, red);

                }

                // Add end char to formatted output
                output += (MessageEndChar > 0 ? ((Char)MessageEndChar).ToString() : String.Empty);
            }
            catch(Exception)
            { }

            return output;


        }

        /// <summary>
        /// Takes effect on the next masked write; true makes every light section show its GREEN
        /// value.
        /// </summary>
        public void SetLights(Boolean reversed)
        {
            m_OverrideToGreenLight = reversed;
        }
    }
}
