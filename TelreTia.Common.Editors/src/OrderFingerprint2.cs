/*
 * Shows, captures and saves an order's second fingerprint image. BOLibrary.FingerprintReader picks
 * the mode. With 2, the ActiveX control writes one JPG per button click. Otherwise a timer polls
 * FingerprintLibrary.GetImage into the picture box as a live feed. The button's Text carries the
 * state: "Capture" means the feed is running, and "Live Feed" means a still is shown. Captures are
 * saved as FP plus a yyyyMMddHHmmss timestamp with .jpg under MediaPath\yyyyMM, and only the bare
 * file name goes into Order.FingerPrint2Path, from which loading and double-click rebuild the
 * folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.Helpers;
using TelreTia.Common.Localization;
using TelreTia.Common.Payments;

using TelreTia.Common;
namespace TelreTia.Common.Editors
{
    public partial class OrderFingerprint2 : UserControl , IUICustomize
    {
        /// <summary>
        /// Raised with null event args after every click made in "Capture" state, whether or not
        /// the save succeeded.
        /// </summary>
        public event EventHandler ObjectChanged;

        /// <summary>
        /// ObjectToControl and both capture paths read this directly, so Order should be assigned
        /// before they run.
        /// </summary>
        private Order m_Order = null;
        Stopwatch st = new Stopwatch();
        /// <summary>
        /// Drives the live feed; only the constructor attaches its handler, and that happens only
        /// for readers other than 2 that report connected.
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

     

        private delegate void ObjectToControlCallback();
        

        public OrderFingerprint2()
        {
            InitializeComponent();
            // Without the reader's ActiveX control installed (Mono hosts none) the panel goes on
            // without it, as with no reader.
            if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\{" + ((AxHost.ClsidAttribute)Attribute.GetCustomAttribute(typeof(AxSigIDp.AxSigIDp1), typeof(AxHost.ClsidAttribute))).Value + "}") == null)
            {
                Controls.Remove(axSigIDp11);
                // With reader 2 and no control there is nothing to capture from, so the button is
                // disabled.
                if (BOLibrary.FingerprintReader == 2) tsbCapture.Enabled = false;
            }
            if (BOLibrary.FingerprintReader == 2)
            {
                if (axSigIDp11 == null)
                {
                    try
                    {
                        axSigIDp11.BeginInit();
                    }
                    catch (Exception)
                    {

                        tsbCapture.Enabled = false;
                    }
                }

                // The ActiveX branch never switches the text to "Capture", so every click in this
                // mode takes a fresh JPG.
                tsbCapture.Text = "Live Feed";
                
            }
            else
            {
                // Live polling starts only when the reader reports connected; otherwise capture is
                // disabled for good.
                if (FingerprintLibrary.IsConnected())
                {
                    // 250 ms gives about four frames per second.
                    timer.Interval = 250;
                    timer.Tick += new EventHandler(timer_Tick);
                    timer.Enabled = true;

                }
                else
                    tsbCapture.Enabled = false;
            }
        }

        /// <summary>
        /// Swaps in the newest frame and disposes the previous one, unless it is the same object or
        /// the order's stored Fingerprint_2, which the order still holds.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            Bitmap img = FingerprintLibrary.GetImage();
            Image old = pictureBox1.BackgroundImage;
            pictureBox1.BackgroundImage = img;
            if (old != null && old != img && (m_Order == null || old != m_Order.Fingerprint_2))
                old.Dispose();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                // Assigning an order immediately pushes its stored fingerprint into the picture
                // box.
                ObjectToControl();
            }

        }

        protected override void Dispose(bool disposing)
        {
            // The timer stops before Disconect so no later tick calls GetImage on a closed reader.
            timer.Stop();
            timer.Dispose();
            
            FingerprintLibrary.Disconect();
            if (BOLibrary.FingerprintReader == 2)
            {
                GC.Collect();
            }
      
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Prefers the in-memory Fingerprint_2 and falls back to the stored file. Either way it
        /// stops the feed and sets "Live Feed" so the next tick cannot overwrite the shown image. A
        /// load failure leaves the previous image in place.
        /// </summary>
        private void ObjectToControl()
        {
            if (m_Order.Fingerprint_2 != null)
            {
                timer.Enabled = false;
                tsbCapture.Text = "Live Feed";
                this.pictureBox1.BackgroundImage = m_Order.Fingerprint_2;
            }
            else if (m_Order.FingerPrint2Path != string.Empty)
            {
                tsbCapture.Text = "Live Feed";
                timer.Enabled = false;
                try
                {
                    // Names are "FP" plus a 14-digit timestamp, so characters 2 to 7 are the
                    // yyyyMM folder the capture wrote to. A name shorter than 8 characters throws
                    // here and is swallowed.
                    string dateFolder = m_Order.FingerPrint2Path.Substring(2, 6);
                    DirectoryInfo folder = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, dateFolder));
                    
                    // Files not found in a month folder are looked for directly in MediaPath.
                    if (folder.Exists)

                        this.pictureBox1.BackgroundImage = ImageHelper.GetImageFromFile(folder + (folder.FullName.EndsWith("\\") ? string.Empty : "\\") + m_Order.FingerPrint2Path);
                    else

                        this.pictureBox1.BackgroundImage = ImageHelper.GetImageFromFile(BOLibrary.MediaPath + @"\" + m_Order.FingerPrint2Path);
                } catch (Exception)
                {
                    
                }
            }
        }

        private void ControlToObject()
        {
        }

        #region IUICustomize Members
        public event MessageEventHandler ShowMessage;
        public void UpdateLanguage()
        {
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

        /// <summary>
        /// Sets the button from the flag alone, so passing false enables it even where the
        /// constructor had disabled it.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            tsbCapture.Enabled =!disabled;

        }
#endregion

        private void tsbCapture_Click(object sender, EventArgs e)
        {
            // The name and folder come from the clock at click time, and the folder is created on
            // every click, even one that saves nothing.
            string filename = "FP" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg";
            string dateFolder = DateTime.Now.ToString("yyyyMM");
            DirectoryInfo folder = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, dateFolder));
            if (!folder.Exists)
                folder.Create();
            // The feed is running: freeze the current frame by stopping the timer, then save it.
            if (tsbCapture.Text == "Capture")
            {
                
                tsbCapture.Text = "Live Feed";
                timer.Enabled = false;

                if (BOLibrary.MediaPath != string.Empty)
                {
                    try
                    {
                        // Saves whatever image is displayed; if this throws, FingerPrint2Path
                        // keeps its old value.
                        pictureBox1.BackgroundImage.Save(folder + (folder.FullName.EndsWith("\\") ? string.Empty : @"\") + filename);
                        m_Order.FingerPrint2Path = filename;
                        
                    }
                    catch
                    {
                        
                    }
                }
                else
                    MessageBox.Show(
                       "Please setup Media Path is Settings->Parameters before taking any pictures.",
                       "Invalid Media Path", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                

                if (ObjectChanged != null)
                    ObjectChanged(this, null);

                ControlToObject();

            }
            else
            {
                // A still is showing: reader 2 takes a new JPG, while other readers resume the
                // live feed.
                if (BOLibrary.FingerprintReader == 2)
                {
                    // The same temp file in the startup folder is overwritten on each capture.
                    string Location = Application.StartupPath + "\\" + "tempSig.jpg";
                    this.pictureBox1.BackgroundImage = null;
                    // CreateJpg writes to the given path and returns 0 on success; any other value
                    // shows "Invalid Fingerprint" and leaves the box empty.
                    int nRetVal = axSigIDp11.CreateJpg(ref Location);

                    if (nRetVal == 0)
                    {
                        // Copying the bytes into memory first leaves no open handle on
                        // tempSig.jpg, so the next CreateJpg can overwrite it.
                        Image im = Image.FromStream(new MemoryStream(File.ReadAllBytes(Location)));
                        this.pictureBox1.BackgroundImage = im;
                        try
                        {
                            pictureBox1.BackgroundImage.Save(folder + (folder.FullName.EndsWith("\\") ? string.Empty : @"\") + filename);
                            m_Order.FingerPrint2Path = filename;

                        }
                        catch
                        {
                            
                        }
                    }
                    else
                        MessageBox.Show("Invalid Fingerprint");
                }
                else
                {
                    tsbCapture.Text = "Capture";
                    timer.Enabled = true;
                    // One frame is fetched and its image dropped before the first tick.
                    FingerprintLibrary.GetImage(); 
                }
            }
        }

        /// <summary>
        /// Opens the stored file with the shell's default program, only while a still is shown. It
        /// resolves the folder the same way ObjectToControl does, and any failure, including a bad
        /// name, reports a missing file.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            if(tsbCapture.Text == "Live Feed")
            if (m_Order != null && m_Order.FingerPrint2Path != string.Empty)
                try
                {
                    string dateFolder = m_Order.FingerPrint2Path.Substring(2, 6);
                    DirectoryInfo folder = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, dateFolder));
                    if (folder.Exists)
                        Process.Start(folder.FullName + "\\" + m_Order.FingerPrint2Path);
                    else
                        Process.Start(BOLibrary.MediaPath + "\\" + m_Order.FingerPrint2Path);
                } catch(Exception)
                {
                    MessageBox.Show("File does not exist.");
                }
        }
    }
}
