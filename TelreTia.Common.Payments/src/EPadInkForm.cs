using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Payments
{
    public partial class EPadInkForm : Form, ISignatureDevice
    {
        private Graphics picGraphics = null;
        private long xMin = 0;
        private long xMax = 0;
        private long yMin = 0;
        private long yMax = 0;
        private bool fFirstTouch = true;
        private long lastX = 0;
        private long lastY = 0;

        public event EventHandler SignatureChanged;
        public event EventHandler SignatureEnd;

        public EPadInkForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called for each pad sample. Each sample restarts the done timer, so the signature ends 3
        /// seconds (tmrDone.Interval 3000) after the last data.
        /// </summary>
        void pad_FirePadData(object sender, AxEpadInkLib._DEpadInkEvents_FirePadDataEvent e)
        {
            // Restart the timer     
            tmrDone.Enabled = false;
            // Turning a Windows Forms timer off and on again resets its countdown.
            tmrDone.Enabled = true;
            tmrDone.Start();

            long mapX, mapY;		// Mapped X and Y
            Pen updatePen = new Pen(Color.MidnightBlue, 1);	// Pen to draw a line while signing
            //Map the actual positions to the picture box size
            mapX = picSignature.Width * (e.abs_x - xMin) / (xMax - xMin);
            // Maps pad coordinates to picture box pixels with truncating integer division. For
            // example, width 207, range 0..2000 and abs_x 1000 give 207 * 1000 / 2000 = 103.
            mapY = picSignature.Height * (e.abs_y - yMin) / (yMax - yMin);

            if (e.fTouch == 1)
            {			// Pen is touching the pad
                if (fFirstTouch)
                {
                    // If first touch, start the signature using the updatePen Pen
                    picGraphics.DrawLine(updatePen, mapX, mapY, mapX, mapY);
                    fFirstTouch = false;
                }
                else
                {
                    // If not the first touch, continue the signature by drawing
                    // the line from the lastX and lastY - updx, updy are the x, y position of the 
                    // tip of the pen read from the pad
                    picGraphics.DrawLine(updatePen, lastX, lastY, mapX, mapY);
                }
                // Repaint before listeners receive the image.
                picSignature.Refresh();
                if (SignatureChanged != null) SignatureChanged(this.picSignature.Image, new System.EventArgs());
            }
            else
            {
                // Pen is off the signature area, so the next signature is a fresh start.
                // Hence set fFirstTouch to true. If you don't do this, then your signature
                // will be a long and continuous one
                fFirstTouch = true;
            }

            // OK save the tip x, tip y position of the pen to use next time to create the signature
            // as the pen / stylus moves we note the current position of the pen / stylus
            lastX = mapX;
            // Stored even while the pen is up. The next touch still starts fresh because
            // fFirstTouch is true.
            lastY = mapY;
        }

        // Open the actual konnection to the device
        public void OpenConnection(string aText)
        {
            // Reflect that the first touch for the launch
            fFirstTouch = true;
            // Open connection with the device - make it 0 to use any port
            pad.OpenConnection(0);
            // Get the min/max values for the x of data based on the min/max 
            xMin = pad.connGetDataRangeMinX();
            xMax = pad.connGetDataRangeMaxX();
            // Minimum/Maximum for the y values
            yMin = pad.connGetDataRangeMinY();
            yMax = pad.connGetDataRangeMaxY();

            // The device is treated as absent only when both axis ranges collapse.
            if ((xMin == xMax) & (yMin == yMax))
                throw new Exception("No suitable device found in your system");

            // From last position - initialize to empty picture
            picSignature.Image = new Bitmap(picSignature.Width, picSignature.Height);
            // Get the graphics of the picture box to paint the signature
            picGraphics = Graphics.FromImage(picSignature.Image);

            // Subscribed last, after picGraphics exists, so no sample is drawn before there is a
            // surface.
            pad.FirePadData += new AxEpadInkLib._DEpadInkEvents_FirePadDataEventHandler(pad_FirePadData);
        }

        // Close the connection
        public void CloseConnection()
        {
            // Unsubscribe first so no further samples are handled while the pad is cleared and
            // closed.
            pad.FirePadData -= new AxEpadInkLib._DEpadInkEvents_FirePadDataEventHandler(pad_FirePadData);
            ClearSignature();
            pad.CloseConnection();
        }

        public void ClearSignature()
        {
            // Clear the device and the picture box
            pad.connClearInk();
            picSignature.Image = new Bitmap(picSignature.Width, picSignature.Height);
            picGraphics = Graphics.FromImage(picSignature.Image);
            fFirstTouch = true;
        }

        /// <summary>
        /// Runs once no pad data has arrived for the timer interval. The timer is disabled first so
        /// it cannot tick again during the close.
        /// </summary>
        private void tmrDone_Tick(object sender, EventArgs e)
        {
            // Close the connection after timeout
            tmrDone.Enabled = false;
            Image signature = this.picSignature.Image;
            CloseConnection();
            if (SignatureEnd != null) SignatureEnd(signature, new System.EventArgs());
        }

        /// <summary>
        /// This probe opens and closes the pad, and it overwrites the stored data ranges as a side
        /// effect.
        /// </summary>
        public bool isConnected()
        {
            pad.OpenConnection(0);
            // Get the min/max values for the x of data based on the min/max 
            xMin = pad.connGetDataRangeMinX();
            xMax = pad.connGetDataRangeMaxX();
            // Minimum/Maximum for the y values
            yMin = pad.connGetDataRangeMinY();
            yMax = pad.connGetDataRangeMaxY();
            pad.CloseConnection();

            if ((xMin == xMax) & (yMin == yMax))
                return false;
            else
                return true;
        }
    }
}
