/*
 * Fills a text receipt template with one order's data and sends the result to a printer, a preview
 * string or a file. GetTemplate first expands the GRPH/GRPF and GRPPL/GRPTL blocks through
 * GetTemplateNew, then walks the ">" content lines and the ";" directive lines, resolving each
 * "§var…§" segment through ReplaceVariables and a converter object. SendToPrinter either spools
 * the text raw through PrintDirect or draws it page by page through PrintTextFileHandler. The
 * lines, print-mode flags, skip counter and logo array are fields shared between these steps, so
 * GetTemplate has to run before printing for its directives to take effect.
 */
using System;
using System.IO;

using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using System.Drawing.Printing;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.Editors.Classes;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Prints orders using the selected template. Conversion of the template file to printable content is resolving in this class.
    /// </summary>
    public class OrderPrint
    {
        /// <summary>
        /// The printable content in lines
        /// </summary>
        string[] lines;
        /// <summary>
        /// Null only when a null order was passed in; every public entry point that prints,
        /// previews or exports reads it.
        /// </summary>
        private Order m_Order = null;
        /// <summary>
        /// Set by an "LE" template line so the buffered order-line output is flushed exactly once,
        /// then cleared again by InsertOrderLines.
        /// </summary>
        private bool m_OrderLinesEnd = false;
        /// <summary>
        /// Count of blank "&gt;" lines still to drop after order lines are inserted;
        /// InsertOrderLines sets it and GetTemplate counts it down.
        /// </summary>
        private int m_LinesToSkip = 0;
        private string m_PrinterName = string.Empty;
        /// <summary>
        /// Only PrintOrder sets this, so PrintLabel reuses whatever name an earlier PrintOrder left
        /// (empty at first) when choosing the spool data type.
        /// </summary>
        private string m_FileName = string.Empty;
        /// <summary>
        /// Set only by ";" directive lines in GetTemplate and never reset, so a mode read from one
        /// template also applies to later prints on the same instance.
        /// </summary>
        private bool m_PrintAsText = true, m_PrintAsCommands = false;
        /// <summary>
        /// Passed to the EU converter; the only assignment in this class sets it to null.
        /// </summary>
        private Client m_Client = null;
        /// <summary>
        /// Default font; PrintTextFileHandler replaces it for every line it draws.
        /// </summary>
        private System.Drawing.Font font = new System.Drawing.Font("Courier New", 10f);

        /// <summary>
        /// A saved order is read again by ID, so printing uses the stored state rather than the
        /// caller's in-memory copy; a new order is used as given, and a null order leaves m_Order
        /// null so that the print methods throw.
        /// </summary>
        public OrderPrint(Order order)
        {
            if (order != null && !order.IsNew)
            {
                m_Order = new Order();
                m_Order.Read(order.ID);
            }
            else
            {
                if (order != null && order.IsNew)
                    m_Order = order;
            }

        }

        /// <summary>
        /// With reload true a non-null order is read again by ID; otherwise the passed object, or
        /// null, is used directly.
        /// </summary>
        public OrderPrint(Order order, bool reload)
        {
            if (order != null & reload)
            {
                m_Order = new Order();
                m_Order.Read(order.ID);
            }
            else
                m_Order = order;
        }

        /// <summary>
        /// Gets the template and sends it to printer
        /// </summary>
        /// <param name="templateFileName">The name of the template file</param>
        /// <param name="printerName">The name of the printer</param>
        public void PrintOrder(string templateFileName, string printerName)
        {
            if (m_Order == null)
                throw new System.ArgumentNullException();
            m_PrinterName = printerName;
            m_FileName = templateFileName;
            // GetTemplate runs before SendToPrinter on purpose: it sets the text/command/graphics
            // flags from the template directives that SendToPrinter then reads.
            SendToPrinter(GetTemplate(templateFileName));
        }
        /// <summary>
        /// Sends the given text without any template or variable substitution; the print mode comes
        /// from flags left by earlier GetTemplate calls on this instance.
        /// </summary>
        public void PrintLabel(string label, string printerName)
        {
            if (m_Order == null)
                throw new System.ArgumentNullException();
            m_PrinterName = printerName;
            SendToPrinter(new StringBuilder(label));
        }

        /// <summary>
        /// Resolves file to a template
        /// </summary>
        /// <param name="templateFileName">The name of the template file</param>
        /// <returns>Returns the printable content of the order</returns>
        public System.Text.StringBuilder GetTemplate(string templateFileName)
        {
            // For any status other than FullyCompleted, a sibling template is preferred when it
            // exists.
            if (m_Order.Status != OrderStatuses.FullyCompleted) // load alternated receipt template for unclosed tickets, if there is one
            {
                // Replace swaps every ".txt" in the path, e.g. "C:\\rcpt\\receipt.txt" becomes
                // "C:\\rcpt\\receipt-1.txt"; if that file is missing the original name is kept.
                FileInfo modifiedFile = new FileInfo(templateFileName.Replace(".txt", "-1.txt"));
                if (modifiedFile.Exists)
                    templateFileName = modifiedFile.FullName;
            }

            if (templateFileName == string.Empty)
                throw new Exception(Resources.PleaseCheckReceiptSettings);
            FileInfo templateFile = new FileInfo(templateFileName);
            if (!templateFile.Exists)
                throw new Exception(Resources.PleaseCheckReceiptSettings);

            StreamReader tmpFile;

            // A name containing "-ru" (any case) is read as ISO-8859-5; otherwise the mobile EU
            // application reads UTF-8 and all others ISO-8859-15.
            if (templateFileName.ToLower().Contains("-ru"))
                tmpFile = new StreamReader(templateFileName, Encoding.GetEncoding("iso-8859-5"));
            else
            {
                if (BOLibrary.CurrentApplication == TelreTiaApps.TelreTia_EU_Mobile)
                    tmpFile = new StreamReader(templateFileName, Encoding.GetEncoding("UTF-8"));
                else
                    tmpFile = new StreamReader(templateFileName, Encoding.GetEncoding("iso-8859-15"));
            }

            StringBuilder printableContent = new StringBuilder();
            StringBuilder tmpTemplateLines = new StringBuilder();
            string fullTemplate = tmpFile.ReadToEnd();
            // The group blocks are expanded, and their variables already replaced, before the
            // line-by-line pass below.
            fullTemplate = GetTemplateNew(fullTemplate);
            string[] templateLines = fullTemplate.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            // Only lines starting with ">" produce output and lines starting with ";" are
            // directives; every other line is dropped.
            foreach (string line in templateLines)
            {
                if (line.StartsWith(">")) // replaceable: actually all relevant lines
                {
                    // TrimStart removes every leading '>', so ">>L x" is treated like ">L x".
                    string tmpLine = line.TrimStart('>');
                    // An "L " line is not output here: it is filled once per non-deleted order
                    // line and buffered until the "LE" line, where InsertOrderLines regroups the
                    // buffer by order line.
                    if (tmpLine.StartsWith("L ")) // check for order line requirement
                    {
                        foreach (OrderLine orderLine in m_Order.Lines)
                        {
                            if (orderLine.IsDeleted)
                                continue;
                            tmpTemplateLines.AppendLine(ReplaceVariables(tmpLine.Remove(0, 2), orderLine));
                        }
                    }
                    else
                    {
                        // "LE" marks the end of the order-line section; the two marker characters
                        // are removed and the rest of the line is handled like any other content
                        // line.
                        if (tmpLine.StartsWith("LE"))
                        {
                            this.m_OrderLinesEnd = true;
                            tmpLine = tmpLine.Remove(0, 2);
                        }
                        // The buffered order lines are inserted before the LE line's own content,
                        // so they appear above it.
                        if (m_OrderLinesEnd)
                            InsertOrderLines(ref printableContent, tmpTemplateLines);

                        // After an insertion, blank lines are consumed against m_LinesToSkip
                        // instead of printed, while non-blank lines still print with their
                        // variables filled.
                        if (m_LinesToSkip > 0)
                        {
                            if (tmpLine.Trim() == string.Empty)
                                m_LinesToSkip--;
                            else
                                printableContent.AppendLine(ReplaceVariables(tmpLine, null));
                        }
                        else
                        {
                            string orderLine = tmpLine;
                            // Only lines with a "§" marker go through variable replacement; other
                            // lines are copied as written.
                            if (tmpLine.Contains("§"))
                            {
                                orderLine = ReplaceVariables(tmpLine, null);
                            }

                            // When a variable expands to several lines, each continuation is
                            // indented to the column where "§var" starts in the template line;
                            // e.g. with "§var" at column 6, "A\r\nB" becomes "A\r\n      B".
                            if (orderLine.Contains("\r\n"))
                            {
                                string[] tmpLines = orderLine.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                                int found = 0;
                                foreach (string s in tmpLines)
                                {
                                    found = orderLine.IndexOf("\r\n", found + 2);
                                    if (found < 0)
                                        break;
                                    orderLine = orderLine.Insert(found + 2, new string(' ', tmpLine.ToLower().IndexOf("§var")));
                                }
                            }
                            printableContent.AppendLine(orderLine);
                        }
                    }
                }
                else
                    if (line.StartsWith(";"))
                    {
                        // Spaces are removed and case is ignored, so "; Printer = G" switches off
                        // text mode and "printer=c" switches on command mode.
                        if (line.Replace(" ", string.Empty).ToLower().Contains("printer=g"))
                            m_PrintAsText = false;
                        if (line.Replace(" ", string.Empty).ToLower().Contains("printer=c"))
                            m_PrintAsCommands = true;
                    }

            }
            tmpFile.Close();
            // A trailing "<" followed by a line break is removed, so a template can end without a
            // final newline.
            if (printableContent.ToString().EndsWith("<\r\n"))
                printableContent.Remove(printableContent.Length - 3, 3);
            return printableContent;



        }
        /// <summary>
        /// Opens the file with StreamReader's own encoding detection.
        /// </summary>
        private static Encoding GetEncodingFromFile(string templateFileName)
        {
            Encoding encoding;
            using (StreamReader sr = new StreamReader(templateFileName))
            {
                // Peek forces a first read, so CurrentEncoding reflects any byte-order mark found
                // instead of the reader's initial guess.
                sr.Peek();
                encoding = sr.CurrentEncoding;
            }
            return encoding;

        }
        /// <summary>
        /// Returns the raw label template text with no variable replacement, after clearing
        /// m_Client; it uses the same encoding choice as GetTemplate except for the "-ru" case.
        /// </summary>
        public string GetLabelTemplate(string templateFileName)
        {
            m_Client = null;
            if (templateFileName == string.Empty)
                throw new Exception(Resources.PleaseCheckReceiptSettings);
            FileInfo templateFile = new FileInfo(templateFileName);
            if (!templateFile.Exists)
                throw new Exception(Resources.PleaseCheckReceiptSettings);

            StreamReader tmpFile;
            if (BOLibrary.CurrentApplication == TelreTiaApps.TelreTia_EU_Mobile)
                tmpFile = new StreamReader(templateFileName, Encoding.GetEncoding("UTF-8"));
            else
                tmpFile = new StreamReader(templateFileName, Encoding.GetEncoding("iso-8859-15"));

            return tmpFile.ReadToEnd();
        }

        /// <summary>
        /// Fills the template and returns it for UI preview.
        /// </summary>
        /// <param name="templateFileName">The name of the template file</param>
        /// <param name="printerName">The name of the printer</param>
        /// <returns>A string that contains all the lines of an ASCII formatted receipt</returns>
        public string PrintPreviewOrder(string templateFileName, string printerName)
        {
            if (m_Order == null)
                throw new System.ArgumentNullException();

            // Uses the same filling as PrintOrder, so it also sets the print-mode flags and
            // advances OrderLineNumber on this instance.
            return GetTemplate(templateFileName).ToString();
        }

        /// <summary>
        /// Returns HEADERFOOTER block of conditional printable content
        /// </summary>
        /// <param name="template">The template content</param>
        /// <returns>Header or footer content that has been found in the template</returns>
        private string GetHeaderFooter(string template)
        {
            // Expands one GRPH or GRPF block per call, then calls itself on the rebuilt text until
            // no complete block is left.
            string[] templateAllLines = template.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            StringBuilder tmpTemplateLines = new StringBuilder();
            StringBuilder expectedTemplateLines = new StringBuilder();
            int startGrp = -1, endGrp = -1;
            int i = 0;
            foreach (string templateLine in templateAllLines)
            {
                if (templateLine.ToLower().Contains("<grph>") | templateLine.ToLower().Contains("<grpf>"))
                    startGrp = i;
                if (templateLine.ToLower().Contains("</grph>") | templateLine.ToLower().Contains("</grpf>"))
                    endGrp = i;
                // The check runs on every line, so it fires on the line holding the closing tag,
                // once both tags have been seen.
                if (startGrp > 0 & endGrp > 0)
                {
                    for (int j = 0; j < startGrp; j++)
                        expectedTemplateLines.AppendLine(templateAllLines[j]);
                    tmpTemplateLines = GetTemplateHeaderFooter(templateAllLines, startGrp, endGrp);
                    // TrimEnd drops the block's final line break before splitting, so the
                    // re-appended lines don't add a blank line.
                    foreach (string s in tmpTemplateLines.ToString().TrimEnd(new char[] { '\r', '\n' }).Split(new string[] { "\r\n" }, StringSplitOptions.None))
                        expectedTemplateLines.AppendLine(s);
                    for (int j = endGrp + 1; j <= templateAllLines.GetUpperBound(0); j++)
                        expectedTemplateLines.AppendLine(templateAllLines[j]);
                    // Each pass removes one block's tags, so the recursion stops once every block
                    // has been expanded.
                    return GetHeaderFooter(expectedTemplateLines.ToString());
                }
                i++;
            }
            // An empty builder means no block was found, and the input is returned unchanged.
            return expectedTemplateLines.Length == 0 ? template : expectedTemplateLines.ToString();
        }

        /// <summary>
        /// Returns DETAILS block of conditional printable content
        /// </summary>
        /// <param name="template">The template content</param>
        /// <returns>Details content that has been found in the template</returns>
        private string GetDetails(string template)
        {
            // Same scan-and-recurse scheme as GetHeaderFooter, but the block is replaced by one
            // filled copy per matching order line.
            string[] templateAllLines = template.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            StringBuilder tmpTemplateLines = new StringBuilder();
            StringBuilder expectedTemplateLines = new StringBuilder();
            int startGrp = -1, endGrp = -1;
            int i = 0;
            foreach (string templateLine in templateAllLines)
            {
                if (templateLine.ToLower().Contains("<grppl>") | templateLine.ToLower().Contains("<grptl>"))
                    startGrp = i;
                if (templateLine.ToLower().Contains("</grppl>") | templateLine.ToLower().Contains("</grptl>"))
                    endGrp = i;
                if (startGrp > 0 & endGrp > 0)
                {
                    for (int j = 0; j < startGrp; j++)
                        expectedTemplateLines.AppendLine(templateAllLines[j]);
                    tmpTemplateLines = GetTemplateProductTransportLines(templateAllLines, startGrp, endGrp);
                    // When no order line matches, the builder is empty and Split yields one empty
                    // string, so the block collapses to a single blank line.
                    foreach (string s in tmpTemplateLines.ToString().TrimEnd('\r', '\n').Split(new string[] { "\r\n" }, StringSplitOptions.None))
                        expectedTemplateLines.AppendLine(s);
                    for (int j = endGrp + 1; j <= templateAllLines.GetUpperBound(0); j++)
                        expectedTemplateLines.AppendLine(templateAllLines[j]);
                    return GetDetails(expectedTemplateLines.ToString());
                }
                i++;
            }
            return expectedTemplateLines.Length == 0 ? template : expectedTemplateLines.ToString();
        }

        /// <summary>
        /// Header/footer blocks are expanded first and detail blocks second; both return the
        /// template unchanged when it holds no blocks.
        /// </summary>
        private string GetTemplateNew(string template)
        {
            template = GetHeaderFooter(template);
            template = GetDetails(template);
            return template;
        }

        /// <summary>
        /// Returns the Header or Footer block of conditional printable content
        /// </summary>
        /// <param name="content">Content obtained from template</param>
        /// <param name="startGrp">First line of Header or Footer</param>
        /// <param name="endGrp">Last line of Header or Footer</param>
        /// <returns>Header or Footer printable content</returns>
        private StringBuilder GetTemplateHeaderFooter(string[] content, int startGrp, int endGrp)
        {
            StringBuilder tmpTemplateLines = new StringBuilder();

            int i = 0;
            foreach (string templateLine in content)
            {
                // Copies lines startGrp to endGrp inclusive and strips the GRPH/GRPF tags,
                // case-insensitively, wherever they occur in those lines.
                if (i >= startGrp & i <= endGrp)
                    tmpTemplateLines.AppendLine(Regex.Replace(templateLine, "</?GRP[HF]>", string.Empty, RegexOptions.IgnoreCase));
                i++;
            }

            return tmpTemplateLines;
        }

        /// <summary>
        /// Returns the DETAILS block (product lines or transport lines) of conditional printable content
        /// </summary>
        /// <param name="content">Content obtained from template</param>
        /// <param name="startGrp">First line of DETAILS</param>
        /// <param name="endGrp">Last line of DETAILS</param>
        /// <returns>DETAILS printable content</returns>
        private StringBuilder GetTemplateProductTransportLines(string[] content, int startGrp, int endGrp)
        {
            StringBuilder tmpTemplateLines = new StringBuilder();

            string templateLines = string.Empty;
            int i = 0;
            foreach (string templateLine in content)
            {
                if (i >= startGrp & i <= endGrp)
                    templateLines = templateLines + templateLine + "\r\n";
                i++;
            }
            // The block keeps its inner line breaks but loses the trailing one, so each AppendLine
            // below ends exactly one copy.
            string tempLines = templateLines.TrimEnd(new char[] { '\r', '\n' });

            tmpTemplateLines = new StringBuilder();
            foreach (OrderLine orderLine in m_Order.Lines)
            {
                if (orderLine.IsDeleted)
                    continue;
                // A GRPPL block keeps only ProductWeighing lines and any other block keeps only
                // non-weighing lines; e.g. three order lines, two weighing, give two copies of a
                // GRPPL block and one of a GRPTL block.
                if (orderLine.Product.Category != ProductCategory.ProductWeighing && templateLines.ToUpper().Contains("GRPPL>"))
                    continue;
                if (orderLine.Product.Category == ProductCategory.ProductWeighing && !templateLines.ToUpper().Contains("GRPPL>"))
                    continue;
                // Variables are filled with this order line before the group tags are removed from
                // the copy.
                tmpTemplateLines.AppendLine(Regex.Replace(ReplaceVariables(tempLines, orderLine), "</?GRP(PL|TL)>", string.Empty, RegexOptions.IgnoreCase));
            }

            return tmpTemplateLines;
        }

        /// <summary>
        /// Sends the printable content to printer queue.
        /// </summary>
        /// <param name="template">The content</param>
        private void SendToPrinter(System.Text.StringBuilder template)
        {
            string templateContent = template.ToString();

            // Command mode puts a fixed control sequence in front of the text and turns the $CUT,
            // $SDB and $DFT placeholders into character-code sequences beginning with ESC (27).
            if (m_PrintAsCommands)
            {
                templateContent = Convert.ToString((char)27) + Convert.ToString((char)114) + Convert.ToString((char)5) + templateContent;
                templateContent = templateContent.Replace("$CUT", Convert.ToString((char)27) + Convert.ToString((char)105));
                templateContent = templateContent.Replace("$SDB", Convert.ToString((char)27) + Convert.ToString((char)33) + Convert.ToString((char)56));
                templateContent = templateContent.Replace("$DFT", Convert.ToString((char)27) + Convert.ToString((char)33) + Convert.ToString((char)0));
            }

            // Stored in the field because the PrintPage handler has no other way to reach the
            // content.
            lines = templateContent.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            

            // The weighing system, or graphics mode (printer=g without printer=c), draws through a
            // PrintDocument; text and command modes write directly to the spooler.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem || !(m_PrintAsText | m_PrintAsCommands))
            {
                PrintDocument pd = new PrintDocument();
                pd.PrinterSettings.PrinterName = m_PrinterName;
                pd.PrintPage += new PrintPageEventHandler(PrintTextFileHandler);
                pd.Print();
            }
            else
            {
                IntPtr ptrPrinter;
                ptrPrinter = IntPtr.Zero;
                DOCINFO di;
                di = new DOCINFO();
                Int32 dwWritten = 0;
                di.pDocName = "TelreTia receipt - " + m_Order.ID.ToString();
                // The match is case-sensitive and uses the template name set by PrintOrder.
                if (m_FileName.Contains("TEXT"))
                    di.pDataType = "TEXT";
                else
                    di.pDataType = "RAW";

                // Printer, document and page are opened in this order and closed below in reverse
                // order.
                PrintDirect.OpenPrinter(m_PrinterName, ref ptrPrinter, 0);
                PrintDirect.StartDocPrinter(ptrPrinter, 1, ref di);
                PrintDirect.StartPagePrinter(ptrPrinter);
                try
                {
                    string recipt = GetReceipt();
                    //cod ascii
                    byte[] fromEncoding = Encoding.Default.GetBytes(recipt);
                    // The single-byte bytes from the default code page are packed two per UTF-16
                    // character, while the length passed below is the character count of the
                    // unpacked receipt.
                    string toEncoding = Encoding.Unicode.GetString(fromEncoding);
                    //end cod ascii
                    PrintDirect.WritePrinter(ptrPrinter, toEncoding, recipt.Length, ref dwWritten);
                }
                catch (Exception ex)
                {
                    // A failure while building or writing is only written to the console, and
                    // execution carries on to close the page, document and printer.
                    Console.WriteLine(ex.Message);
                }
                PrintDirect.EndPagePrinter(ptrPrinter);
                PrintDirect.EndDocPrinter(ptrPrinter);
                PrintDirect.ClosePrinter(ptrPrinter);
            }
        }


        /// <summary>
        /// Sends the printable content to printer queue.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="ppeArgs">The event arguments</param>
        public void PrintTextFileHandler(object sender, PrintPageEventArgs ppeArgs)
        {
            // Forwards to the overload using the field filled by SendToPrinter.
            PrintTextFileHandler(sender, ppeArgs, lines);

        }

        public void PrintTextFileHandler(object sender, PrintPageEventArgs ppeArgs, string[] lines)
        {
            System.Drawing.Graphics g = ppeArgs.Graphics;

            // Slot 0 holds the logo count, and a null slot converts to 0, so nothing is drawn;
            // logo 1 takes its top and left offsets from slots 5 and 6, and every later logo from
            // slots 11 and 12.
            for (int i = 1; i <= Convert.ToInt32(m_ImageLogoArray[0]); i++)
            {
                Bitmap logoImage = GetLogoImage(m_ImageLogoArray, i);
                if (logoImage != null)
                {
                    int topMargin, leftMargin;
                    if (i == 1)
                    {
                        topMargin = Convert.ToInt32(m_ImageLogoArray[5]);
                        leftMargin = Convert.ToInt32(m_ImageLogoArray[6]);
                    }
                    else
                    {
                        topMargin = Convert.ToInt32(m_ImageLogoArray[11]);
                        leftMargin = Convert.ToInt32(m_ImageLogoArray[12]);
                    }
                    g.DrawImage(logoImage, new Point(leftMargin, topMargin));
                }
            }

            // The static array is cleared after drawing, so logos gathered by the converters are
            // drawn once and do not carry into the next print on any instance.
            m_ImageLogoArray = new string[13];

            int lineIndex = 0;
            float xpos = ppeArgs.MarginBounds.Left;
            float ypos = ppeArgs.MarginBounds.Top;

            // Only the weighing system starts at the page margins; other applications start at the
            // page origin.
            if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
                xpos = ypos = 0;

            float fontTopMargin = 0.0f;
            float fontLeftMargin = 0.0f;
            string fontName = "Courier New"; // default font
            float fontSize = 10f;
            // A first line like "Margin 10,20;" sets top 10 and left 20 and is then removed from
            // the drawn lines; float.Parse uses the current culture.
            if (lines[0].Contains("Margin"))
            {
                string tokenLeft = lines[0].Trim();
                tokenLeft = tokenLeft.Replace("Margin", "").Trim();
                fontTopMargin = float.Parse(tokenLeft.Substring(0, tokenLeft.IndexOf(',')).Trim());
                fontLeftMargin = float.Parse(tokenLeft.Substring(tokenLeft.IndexOf(',') + 1, tokenLeft.IndexOf(';') - 1 - tokenLeft.IndexOf(',')).Trim());
                System.Collections.Generic.List<string> tmpLines = new System.Collections.Generic.List<string>(lines);
                tmpLines.RemoveAt(0);
                lines = tmpLines.ToArray();
            }

            // Checked after Margin, so a Font line must come first or directly after a Margin
            // line; "Font Arial,12;" gives Arial at size 12.
            if (lines[0].Contains("Font"))
            {
                string tokenLeft = lines[0].Trim();
                tokenLeft = tokenLeft.Replace("Font", "").Trim();
                fontName = tokenLeft.Substring(0, tokenLeft.IndexOf(',')).Trim();
                fontSize = float.Parse(tokenLeft.Substring(tokenLeft.IndexOf(',') + 1, tokenLeft.IndexOf(';') - 1 - tokenLeft.IndexOf(',')).Trim());
                System.Collections.Generic.List<string> tmpLines = new System.Collections.Generic.List<string>(lines);
                tmpLines.RemoveAt(0);
                lines = tmpLines.ToArray();
            }
            float yOffset = 0f;
            // Every array element is drawn; content built with AppendLine ends in a line
            // break, so splitting it leaves an empty final element.
            while (lineIndex <= lines.GetUpperBound(0))
            {
                // A nonzero top margin from the Margin line replaces the page top; each line
                // moves the next one down by the height of the font it was drawn with.
                float yPosition = (fontTopMargin != 0 ? fontTopMargin : ypos) + yOffset;


                string tmpLine = lines[lineIndex].TrimStart(' ').TrimEnd(' ');
                
                // A line wrapped in braces, ignoring outer spaces, is drawn bold at 14 points with
                // all its braces removed; that removal writes into the array, which is the field's
                // own array unless a Margin or Font line was removed.
                if (tmpLine.StartsWith("{") && tmpLine.EndsWith("}"))
                {
                    font = new System.Drawing.Font(fontName, 14f, FontStyle.Bold);
                    lines[lineIndex] = lines[lineIndex].Replace("{", string.Empty).Replace("}",string.Empty);
                }
                else
                    font = new System.Drawing.Font(fontName, fontSize);

                // A nonzero left margin from the Margin line replaces the starting x position.
                g.DrawString(lines[lineIndex], font, System.Drawing.Brushes.Black, fontLeftMargin != 0 ? fontLeftMargin : xpos, yPosition, new StringFormat());
                yOffset += font.GetHeight(g);
                lineIndex++;
            }

            // All content goes on a single page.
            ppeArgs.HasMorePages = false;
        }


        public string GetReciptAsText(string templateFileName)
        {
            // Fills the template into the lines field and returns it in the same form that raw
            // printing would send.
            lines = GetTemplate(templateFileName).ToString().Split(new string[] { "\r\n" }, StringSplitOptions.None);
            return GetReceipt();
        }

        /// <summary>
        /// Returns the lines of content
        /// </summary>
        /// <returns></returns>
        private string GetReceipt()
        {
            string receipt = string.Empty;
            foreach (string line in lines)
            {
                string tmpReceipt = line;

                // Outside command mode, braces are turned into control characters 14 and 20
                // instead of being printed.
                if (!m_PrintAsCommands)
                    tmpReceipt = tmpReceipt.Replace('{', (char)14).Replace('}', (char)20);

                // A line break is added after every element, including the empty one that Split
                // leaves after a trailing newline.
                tmpReceipt = tmpReceipt + "\r\n";

                receipt = receipt + tmpReceipt;
            }
            return receipt;
        }

        /// <summary>
        /// Interates the order lines for DETAILS section.
        /// </summary>
        /// <param name="template">Template reference</param>
        /// <param name="templateLines">Template lines containing variables</param>
        private void InsertOrderLines(ref StringBuilder template, StringBuilder templateLines)
        {
            // The buffer holds one entry per order line for the first "L " template line, then for
            // the second, and so on; this regroups it so each order line's entries print together.
            string[] tmpTemplateLines = templateLines.ToString().Split(new string[] { "\r\n" }, StringSplitOptions.None);
            // Inserts nothing when every order line is deleted.
            int total = tmpTemplateLines.GetUpperBound(0), orderlineCount = m_Order.Lines.CountNotDeleted;
            // Split leaves an empty last element, so the upper bound equals the number of filled
            // lines; e.g. 2 "L " lines and 3 order lines give total 6 and tplItterations 2.
            int tplItterations = orderlineCount == 0 ? 0 : total / orderlineCount;
            for (int i = 0; i <= orderlineCount - 1; i++)
            {
                for (int j = 0; j < tplItterations; j++)
                {
                    template.AppendLine(tmpTemplateLines[i + j * orderlineCount]);
                }
                m_LinesToSkip += i * tplItterations;
            }
            m_OrderLinesEnd = false;
            // This overwrites the sum built in the loop; with total 6 and tplItterations 2, the
            // next 4 blank ">" lines are dropped.
            m_LinesToSkip = total - tplItterations;

        }

        private int OrderLineNumber = 0;
        /// <summary>
        /// Counts var998 segments (EU) or all "var." segments (US); it is never reset, so numbering
        /// continues across templates filled on the same instance.
        /// </summary>
        internal string ReplaceVariables(string inputString, OrderLine orderLine)
        {
            // Splitting on "§" leaves every variable as its own segment: "Total: §var5,2§ EUR"
            // gives "Total: ", "var5,2" and " EUR", and joining without a separator removes the
            // markers.
            string[] tmpString = inputString.Split(new string[] { "§" }, StringSplitOptions.None);
            ReplaceVariables(ref tmpString, orderLine); // replaces the variables with real content
            return string.Join(string.Empty, tmpString);

        }

        /// <summary>
        /// Converts the tag in the designated format
        /// </summary>
        /// <param name="tmpString">Content obtained from template</param>
        /// <param name="orderLine">The objects orderLine property</param>
        private void ReplaceVariables(ref string[] tmpString, OrderLine orderLine)
        {

            // The weighing system uses the US converter for any segment containing "var.", split
            // by commas and numbered with the running counter.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)//converter for telretia US
            {
                VariableToTextConverterUS converter = new VariableToTextConverterUS(m_Order, orderLine);
                for (int i = 0; i <= tmpString.GetUpperBound(0); i++)
                {
                    if (tmpString[i].ToLower().Contains("var."))
                    {
                        string[] tmp = tmpString[i].Split(',');
                        OrderLineNumber++;
                        tmpString[i] = converter.Controller(tmp, orderLine, OrderLineNumber, ref m_ImageLogoArray);
                    }
                }
            }
            else //converters apps databased
            {
                // Other applications use the EU converter; ordinary variables need a leading "var"
                // and a comma and are passed number 0.
                VariableToTextConverterEU converter = new VariableToTextConverterEU(m_Order, orderLine, m_Client);
                for (int i = 0; i <= tmpString.GetUpperBound(0); i++)
                {
                    if (tmpString[i].ToLower().StartsWith("var") && (tmpString[i].Contains(",")) && !tmpString[i].Contains("var998"))
                    {
                        string[] tmpVar = tmpString[i].Split(',');
                        tmpString[i] = converter.GetVariable(tmpVar, orderLine, 0, ref m_ImageLogoArray);
                    }

                    // This runs on the segment as left by the step above; only var998 segments
                    // advance and receive the running line number.
                    if (tmpString[i].ToLower().Contains("var998"))
                    {
                        string[] tmpVar = tmpString[i].Split(',');
                        OrderLineNumber++;
                        tmpString[i] = converter.GetVariable(tmpVar, orderLine, OrderLineNumber, ref m_ImageLogoArray);
                    }

                }
            }
        }


        /// <summary>
        /// Static, so all OrderPrint instances share it: the converters fill the logo slots through
        /// ref and PrintTextFileHandler reads and clears them.
        /// </summary>
        private static string[] m_ImageLogoArray = new string[13];

        /// <summary>
        /// Reads the image from the designated path
        /// </summary>
        /// <param name="variable">string containing the path to file</param>
        /// <returns>Image of logo</returns>
        private System.Drawing.Bitmap GetLogoImage(string[] variable, int count)
        {
            Bitmap logo = null;

            // Logos are present only when slot 0 is non-empty; logo 1 uses slots 2 to 4 (path,
            // width, height) and every other logo uses slots 8 to 10.
            bool imageLogo = !string.IsNullOrEmpty(variable[0])  ? true : false;
            if (imageLogo)
            {
                string pathLogo;
                int widthLogo, heightLogo;
                if (count == 1)
                {
                    // An empty path falls back to logo.jpg in the application base directory.
                    pathLogo = string.IsNullOrEmpty(variable[2]) ? AppDomain.CurrentDomain.BaseDirectory + "\\logo.jpg" : m_ImageLogoArray[2];
                    widthLogo = Convert.ToInt32(variable[3]);
                    heightLogo = Convert.ToInt32(variable[4]);
                }
                else
                {
                    pathLogo = string.IsNullOrEmpty(variable[8]) ? AppDomain.CurrentDomain.BaseDirectory + "\\logo.jpg" : m_ImageLogoArray[8];
                    widthLogo = Convert.ToInt32(variable[9]);
                    heightLogo = Convert.ToInt32(variable[10]);
                }

                FileInfo file = new FileInfo(pathLogo);

                if (file.Exists)
                {
                    // The file is loaded and then scaled to the width and height from the slots; a
                    // missing file gives null, and the caller skips it.
                    logo = new Bitmap(pathLogo, true);
                    logo = new Bitmap(logo, new Size(widthLogo, heightLogo));
                }
            }
            return logo;
        }

        /// <summary>
        /// Method for generated filed for IW8 using template field by TelreTia
        /// </summary>
        /// <param name="templatePath">Path to TelreTia field template</param>
        public void ExportToIW8(string templatePath)
        {
            //create path for IW8 images if not exists
            if (!Directory.Exists(BOLibrary.MediaPath + "\\IW8_Images"))
            {
                Directory.CreateDirectory(BOLibrary.MediaPath + "\\IW8_Images");
            }

            //final path and filename for IW8 ticket
            string path = BOLibrary.MediaPath + $"\\IW8_Images\\Ticket_{m_Order.ID}.txt";

            //try to write data in file
            try
            {
                //get ticket in string format
                string data = GetTemplate(templatePath).ToString();

                // The target path is built before the try, so a null order throws, while any
                // failure in filling or writing is swallowed and leaves no file.
                File.WriteAllText(path, data);
            }
            catch
            { }
        }
    }
}
