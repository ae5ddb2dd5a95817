/*
 * Shows an order report in a print preview panel and prints it or saves it as text. When
 * TextToDisplay holds text, every page is drawn by OrderPrint from that text's lines. Otherwise
 * the media report is drawn from the order: a header, each order line's weights, and the line's
 * stored images, four to a page. The Order setter must run before Load builds the document,
 * because the setter and the media drawing read the order. m_Page is shared page state: BeginPrint
 * resets it and each media page that asks for more pages advances it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Content panel holding the preview, zoom selector, Save and Design buttons.
    /// </summary>
    public class OrderReceiptViewer : TelreTia.Common.UIControls.Content
    {
        #region Members

        private Order m_Order;
        private PrintPreviewControl pprv;
        private ComboBox cboZoom;
        private Label label1;
        private PrintDialog prDlg;
        private Button btnSave;
        private Button btnDesign;
        /// <summary>
        /// Folder the media images are read from, taken from BOLibrary again on each media page.
        /// </summary>
        private string m_MediaPath = string.Empty;
        private string m_Title = string.Empty;
        private string m_SubTitle = string.Empty;
        private string m_FileName = string.Empty;
        /// <summary>
        /// Zero-based number of the media page being drawn.
        /// </summary>
        private int m_Page = 0;

        /// <summary>
        /// When not empty, pages are drawn from this text instead of from the order's media, and
        /// Save writes it out.
        /// </summary>
        private string m_TextToDisplay = string.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion  //members

        #region Procedures
        public OrderReceiptViewer()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Properties
        public Order Order
        {
            set
            {
                m_Order = value;
                // Reads value's members right away, so a null order throws here. The tab and
                // window get a caption such as "[12 - plate] " followed by the MediaReport text.
                this.Text = base.TabText = "[" + m_Order.DepRunningNo.ToString() + " - " + m_Order.VehicleRegNo + "] " + Resources.MediaReport;
            }
        }
        public string TextToDisplay
        {
            set
            {
                m_TextToDisplay = value;
            }
        }
        public string fileName
        {
            set
            {
                m_FileName = value;
            }
        }
        #endregion  //properties

        private void OrderMediaViewer_Load(object sender, EventArgs e)
        {
            cboZoom.Text = "100 %";
            cboZoom.SelectedIndexChanged += new EventHandler(cboZoom_SelectedIndexChanged);

            PrintDocument pd; pd = new PrintDocument();
            // Read but not used afterwards.
            PrinterSettings.PaperSizeCollection printerPaperSizes = pd.PrinterSettings.PaperSizes;
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            // Each preview render or print starts again at page 0, so an earlier run's page count
            // does not carry over.
            pd.BeginPrint += delegate { m_Page = 0; };
            // PaperSize takes hundredths of an inch, so 827 x 1169 is the A4 size of 8.27 x 11.69
            // inches. The 100 margins are one inch each.
            pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            pd.DefaultPageSettings.Margins = new Margins(100, 100, 100, 100);
            // Giving the document to the preview control makes it render the pages through
            // pd_PrintPage.
            pprv.Document = pd;

            btnSave.Text = Resources.Save;
        }

        void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            if (!String.IsNullOrEmpty(m_TextToDisplay))
            {
                //desing view printer
                OrderPrint p = new OrderPrint(null);
                // Splits only on CRLF and keeps empty entries, so blank lines stay in place as
                // empty strings.
                string[] lines = m_TextToDisplay.Split(new string[]{"\r\n"},StringSplitOptions.None);
                p.PrintTextFileHandler(sender, ev, lines);
     
            }
            else
            { 
                        //image view printer
                    try
                    {
                        int xTopPosition = 30;
                        int xBottomPosition = 430;
                        int yPosition = 300;
                        int imageCount = 1;
                        // Grows by 32 for each order line, moving that line's product and weight
                        // text down the page.
                        int lineOffset = 0;


                        m_MediaPath = BOLibrary.MediaPath;

                        m_Title = Resources.WeighingNo + ": " + m_Order.DepRunningNo.ToString();
                        // Labels are padded to 20 characters so that, in the monospaced Courier
                        // New font, the values line up in one column.
                        m_SubTitle = Resources.Department.PadRight(20, ' ') + m_Order.Department.RefNo.ToString() + " " + m_Order.Department.Name + "\r\n";
                        m_SubTitle += Resources.Vehicle.PadRight(20, ' ') + m_Order.VehicleRegNo + "\r\n";

                        // Only the supplier label changes with the running application. In both
                        // cases the supplier row is left out when the supplier is new.
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            if (!m_Order.Supplier.IsNew) m_SubTitle += Resources.Seller.PadRight(20, ' ') + m_Order.Supplier.RefNo.ToString() + " " + m_Order.Supplier.Name + "\r\n";
                        }
                        else
                        {
                            if (!m_Order.Supplier.IsNew) m_SubTitle += Resources.Supplier.PadRight(20, ' ') + m_Order.Supplier.RefNo.ToString() + " " + m_Order.Supplier.Name + "\r\n";
                        }
                        if (!m_Order.Client.IsNew) m_SubTitle += Resources.Customer.PadRight(20, ' ') + m_Order.Client.RefNo.ToString() + " " + m_Order.Client.Name + "\r\n";
                        if (!m_Order.Project.IsNew) m_SubTitle += Resources.Project.PadRight(20, ' ') + m_Order.Project.RefNo.ToString() + " " + m_Order.Project.Name + "\r\n";

                        // The header and every line's product and weight text are drawn on each
                        // page. Only the images move on to later pages.
                        g.DrawString(m_Title, new Font("Arial", 22, FontStyle.Bold), Brushes.Black, 250, 80, new StringFormat());
                        g.DrawString(m_SubTitle, new Font("Courier New", 12), Brushes.Black, 100, 140, new StringFormat());

                        // With DefaultUnitDecimals 2 the pattern is "###,###,##0.00", and with 0
                        // it is "###,###,##0", with no decimal point.
                        string weightSpecification = "###,###,##0" + (EDLibrary.DefaultUnitDecimals > 0 ? "." : string.Empty) + new string('0', EDLibrary.DefaultUnitDecimals);
                        string muSymbol = " [" + BOLibrary.CurrentMU.Symbol  + "]";

                        foreach (OrderLine olin in m_Order.Lines)
                        {
                            string tmpTitle = Resources.Product + ": " + olin.ProductName;
                            
                            // Tare, gross and net are converted from the default unit before
                            // formatting, and each is followed by the unit symbol in brackets.
                            string tmpLine = Resources.TareWeight + " " + BOLibrary.WeightFromDefaultMU(olin.Tara).ToString(weightSpecification) + muSymbol;
                            tmpLine += "  " + Resources.GrossWeight + " " + BOLibrary.WeightFromDefaultMU(olin.Brut).ToString(weightSpecification)  + muSymbol;
                            tmpLine += "  " + Resources.NetWeight + " " + BOLibrary.WeightFromDefaultMU(olin.Net).ToString(weightSpecification)  + muSymbol;

                            g.DrawString(tmpTitle, new Font("Courier New", 10), Brushes.Black, 80, 250 + lineOffset, new StringFormat());
                            g.DrawString(tmpLine, new Font("Courier New", 10), Brushes.Black, 100, 266 + lineOffset, new StringFormat());
                            lineOffset += 32;

                            // imageCount runs across the media of all order lines, so page breaks
                            // fall every four images of the whole order, not of each line.
                            foreach (OrderMedia olm in olin.Media)
                            {
                                FileInfo fi = new FileInfo(m_MediaPath + @"\" + olm.MediaName);
                                // Four images go on a page. Odd image numbers go to the left
                                // column (x 30) and even ones to the right (x 430). The first two
                                // of a page sit at y 300 and the other two at y 690. For example,
                                // image 3 is drawn at (30, 690) and image 5 at (30, 300) of page 2.
                                // Images of earlier pages are skipped, and one of a later page asks
                                // for another page.
                                if ((imageCount - 1) / 4 < m_Page) { imageCount++; continue; }
                                // The break leaves only this line's media loop, and imageCount is
                                // not advanced. The next order line's first image therefore breaks
                                // here as well.
                                if ((imageCount - 1) / 4 > m_Page) { ev.HasMorePages = true; break; }
                                int xPosition = (imageCount % 2 == 0) ? xBottomPosition : xTopPosition;
                                int yCorrection = ((imageCount - 1) % 4 < 2) ? 0 : 390;

                                // This blank size still sets the caption offset when the file is
                                // missing. The caption then sits at 288 + 15 below the image slot.
                                Bitmap outImage = new Bitmap(352, 288);

                                if (fi.Exists)
                                {
                                    outImage = new Bitmap(m_MediaPath + @"\" + olm.MediaName, true);
                                    // Wider images are scaled to 352 x 288 and others to 288 x
                                    // 352. So a portrait image in slot (30, 300) gets its date
                                    // caption at y 300 + 352 + 15 = 667.
                                    if (outImage.Width > outImage.Height)
                                        outImage = new Bitmap(outImage, new Size(352, 288));
                                    else
                                        outImage = new Bitmap(outImage, new Size(288, 352));

                                    g.DrawImage(outImage, xPosition, yPosition + yCorrection);
                                }
                                else
                                    g.DrawString(" X ", new Font("Arial", 8), Brushes.Black, xPosition, yPosition + yCorrection, new StringFormat());

                                g.DrawString(olm.MediaDate.ToString(), new Font("Arial", 8), Brushes.Black, xPosition, yPosition + yCorrection + outImage.Height + 15, new StringFormat());
                                // Prints only the part of the scale name after the last '|'. With
                                // no '|', LastIndexOf gives -1, so the whole name is printed.
                                g.DrawString(olm.ScaleName.Substring(olm.ScaleName.LastIndexOf('|') + 1), new Font("Arial", 8), Brushes.Black, xPosition + 220, yPosition + yCorrection + outImage.Height + 15, new StringFormat());
                                imageCount++;
                            }

                            // Drawn at the same spot near the page foot once for each order line.
                            g.DrawString("Telretia Weighing System  - weighing media report      " + DateTime.Now.ToString(), new Font("Arial", 8), Brushes.Black, 220, 1080, new StringFormat());
                        }
                    }
                    catch (Exception ex)
                    {
                        // A drawing error is shown to the user, and the page keeps whatever was
                        // drawn before it.
                        MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Advances the page only when a later image asked for one, so the next
                    // PrintPage call draws the next four images.
                    if (ev.HasMorePages) m_Page++;
            }
        }

        private void cboZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the combo's text to a scale factor. Text that matches no case leaves the zoom
            // unchanged.
            switch (cboZoom.Text)
            {
                case "50 %":
                    pprv.Zoom = 0.5;
                    break;
                case "75 %":
                    pprv.Zoom = 0.75;
                    break;
                case "100 %":
                    pprv.Zoom = 1.0;
                    break;
                case "150 %":
                    pprv.Zoom = 1.5;
                    break;
                case "200 %":
                    pprv.Zoom = 2.0;
                    break;
            }
        }

        public void PrintMedia(object sender, EventArgs e)
        {
            // The dialog edits the preview's own document, so the chosen printer applies to this
            // print. Print raises BeginPrint again, which starts from page 0.
            prDlg.Document = pprv.Document;

            if (prDlg.ShowDialog() == DialogResult.OK)
                pprv.Document.Print();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Text files (*.txt)|*.txt";
                sfd.FilterIndex = 1;
                sfd.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // Suggests the tab caption as the file name, in the application's base folder.
                sfd.FileName = base.TabText + ".txt";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    //desing view printer
                    TextWriter tw = new StreamWriter(sfd.FileName, false);
                    // Writes the text view's contents. In media mode this text is empty, so the
                    // file is empty too.
                    tw.Write(m_TextToDisplay);
                    tw.Flush();
                    tw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDesign_Click(object sender, EventArgs e)
        {
            // Opens the path given through fileName with the program the system associates with
            // it.
            Process.Start(m_FileName);
        }
        #endregion  //procedures

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer-created components are disposed here; the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pprv = new System.Windows.Forms.PrintPreviewControl();
            this.cboZoom = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.prDlg = new System.Windows.Forms.PrintDialog();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDesign = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pprv
            // 
            this.pprv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pprv.Location = new System.Drawing.Point(1, 29);
            this.pprv.Name = "pprv";
            this.pprv.Size = new System.Drawing.Size(748, 574);
            this.pprv.TabIndex = 0;
            this.pprv.UseAntiAlias = true;
            // 
            // cboZoom
            // 
            this.cboZoom.FormattingEnabled = true;
            this.cboZoom.Items.AddRange(new object[] {
            "50 %",
            "75 %",
            "100 %",
            "150 %",
            "200 %"});
            this.cboZoom.Location = new System.Drawing.Point(70, 4);
            this.cboZoom.Name = "cboZoom";
            this.cboZoom.Size = new System.Drawing.Size(121, 21);
            this.cboZoom.TabIndex = 1;
            this.cboZoom.SelectedIndexChanged += new System.EventHandler(this.cboZoom_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Zoom";
            // 
            // prDlg
            // 
            this.prDlg.UseEXDialog = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(209, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDesign
            // 
            this.btnDesign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesign.Location = new System.Drawing.Point(669, 4);
            this.btnDesign.Name = "btnDesign";
            this.btnDesign.Size = new System.Drawing.Size(61, 22);
            this.btnDesign.TabIndex = 6;
            this.btnDesign.Text = "Design";
            this.btnDesign.UseVisualStyleBackColor = true;
            this.btnDesign.Click += new System.EventHandler(this.btnDesign_Click);
            // 
            // OrderReceiptViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 605);
            this.Controls.Add(this.btnDesign);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboZoom);
            this.Controls.Add(this.pprv);
            this.Name = "OrderReceiptViewer";
            this.TabText = "Media report";
            this.Text = "Media report";
            this.Load += new System.EventHandler(this.OrderMediaViewer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion  //designer
    }
}
