/*
 * Turns the scale's WeightChanged events into a list of axle weights for each vehicle. A stable
 * reading above MinLoad records one axle, and no further axle is taken until an unstable reading
 * or a stable empty one re-arms it. A stable empty reading after at least one axle starts a
 * one-shot timer, and a stable loaded reading stops it, so a vehicle ends only after EmptyTime
 * seconds without a load. The timer callback runs on a pool thread, so weights and picture files
 * are shared under the lock on m_AxleWeights.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;

namespace TelreTia.Devices
{
    /// <summary>
    /// Axle weighing on a scale marked "(A)": every stable non-zero weight after the scale was
    /// unstable or empty is one axle. Pictures are requested for each axle. When the scale has been
    /// empty for EmptyTime, the vehicle's axle weights, their total and the picture files are
    /// written to the scale's axle log (Logs\&lt;scale&gt; Axles yyyy.MM.Log).
    /// </summary>
    public class CScaleWeightSaver
    {
        /// <summary>Seconds the scale must stay empty before the vehicle counts as gone.</summary>
        public const int EmptyTime = 5;

        private Scale m_Scale;
        /// <summary>
        /// Also the lock object guarding m_PictureFiles and m_AxleTaken's list state, shared
        /// between the event thread and the timer thread.
        /// </summary>
        private List<decimal> m_AxleWeights = new List<decimal>();
        private Queue<string> m_Pictures = new Queue<string>();
        private List<string> m_PictureFiles = new List<string>();
        private bool m_AxleTaken = false;
        /// <summary>
        /// The interval is EmptyTime in milliseconds: 5 × 1000 = 5000.
        /// </summary>
        private Timer m_EmptyTimer = new Timer(EmptyTime * 1000);

        public event EventHandler AxleWeightAcquired;
        public event EventHandler AxleWeightAcquiredDone;

        public CScaleWeightSaver(Scale scale)
        {
            m_Scale = scale;
            // One-shot, so each empty period logs at most one vehicle.
            m_EmptyTimer.AutoReset = false;
            m_EmptyTimer.Elapsed += new ElapsedEventHandler(m_EmptyTimer_Elapsed);
        }

        /// <summary>
        /// Picture files taken for the last axle; they are kept with the vehicle's axle weights.
        /// </summary>
        public Queue<string> Pictures
        {
            get { return m_Pictures; }
            set
            {
                // The files are also appended to the per-vehicle list under the lock; passing null
                // makes AddRange throw.
                m_Pictures = value;
                lock (m_AxleWeights)
                    m_PictureFiles.AddRange(value);
            }
        }

        public decimal[] AxleWeights
        {
            get { lock (m_AxleWeights) return m_AxleWeights.ToArray(); }
        }

        public void Start()
        {
            lock (m_AxleWeights)
            {
                m_AxleWeights.Clear();
                m_PictureFiles.Clear();
                m_AxleTaken = false;
            }
            // Removing before adding keeps a second Start from subscribing the handler twice.
            m_Scale.WeightChanged -= new ScaleEventHandler(Scale_WeightChanged);
            m_Scale.WeightChanged += new ScaleEventHandler(Scale_WeightChanged);
        }

        public void Stop()
        {
            // Axles collected so far stay in the list and are not logged; the next Start clears
            // them.
            m_Scale.WeightChanged -= new ScaleEventHandler(Scale_WeightChanged);
            m_EmptyTimer.Stop();
        }

        private void Scale_WeightChanged(Scale sender, ScaleEventArgs e)
        {
            if (e.Event != ScaleEvents.WeightChanged)
                return;

            bool stable = sender.ScaleStatus == ScaleStatuses.Stable | sender.ScaleStatus == ScaleStatuses.ZeroCenterStable;
            bool empty = sender.Weight <= sender.MinLoad;

            // For example, stable 0, unstable 3000, stable 3000, stable 3000, unstable 7000,
            // stable 7000 records two axles, 3000 and 7000; m_AxleTaken skips the repeated 3000.
            if (!stable)
            {
                m_AxleTaken = false;
                return;
            }

            if (empty)
            {
                m_AxleTaken = false;
                bool vehicle;
                lock (m_AxleWeights) vehicle = m_AxleWeights.Count > 0;
                // The Enabled check keeps the countdown running from the first empty reading
                // instead of restarting it; unstable readings do not stop it, only a stable loaded
                // one does.
                if (vehicle && !m_EmptyTimer.Enabled)
                    m_EmptyTimer.Start();
                return;
            }

            // A stable load within the empty time cancels the countdown, so a later axle joins the
            // same vehicle.
            m_EmptyTimer.Stop();
            if (m_AxleTaken)
                return;

            m_AxleTaken = true;
            lock (m_AxleWeights) m_AxleWeights.Add(sender.Weight);
            sender.PicturesRequested();
            if (AxleWeightAcquired != null) AxleWeightAcquired(this, new EventArgs());
        }

        private void m_EmptyTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            decimal[] axles;
            string[] pictures;
            // Copying and clearing under the lock hands these axles to the log, while any new axle
            // starts the next vehicle.
            lock (m_AxleWeights)
            {
                axles = m_AxleWeights.ToArray();
                pictures = m_PictureFiles.ToArray();
                m_AxleWeights.Clear();
                m_PictureFiles.Clear();
            }
            // Nothing is logged and no done event is raised when the list was emptied before the
            // timer fired, for example by Start.
            if (axles.Length == 0)
                return;

            // Write errors are swallowed; the axles are already cleared, so that vehicle is lost,
            // but the done event still fires.
            try
            {
                decimal total = 0;
                foreach (decimal axle in axles) total += axle;

                string folder = AppDomain.CurrentDomain.BaseDirectory + "Logs";
                Directory.CreateDirectory(folder);
                using (StreamWriter log = new StreamWriter(Path.Combine(folder, m_Scale.Name + " Axles " + DateTime.Now.ToString("yyyy.MM") + ".Log"), true))
                {
                    // One tab-separated line per vehicle: time, axle count, each weight, total,
                    // then picture files; axles 3000 and 7000 give "...\t2\t3000\t7000\t10000".
                    // Times and numbers use the current culture.
                    log.Write(DateTime.Now.ToString() + "\t" + axles.Length + "\t" + string.Join("\t", Array.ConvertAll(axles, a => a.ToString())) + "\t" + total);
                    if (pictures.Length > 0) log.Write("\t" + string.Join("\t", pictures));
                    log.Write("\r\n");
                }
            }
            catch { }

            if (AxleWeightAcquiredDone != null) AxleWeightAcquiredDone(this, new EventArgs());
        }
    }
}
