using System;
using System.Globalization;
using System.Text.RegularExpressions;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Reads a scale's data stream as its scale class defines it (ScaleClass.Stream): cuts the
    /// received characters into frames and takes weight, sign, stability, zero center and weight
    /// id from each frame into the scale.
    /// </summary>
    internal class ScaleStream
    {
        private string m_Buffer = string.Empty;
        private int m_StableReadings = 0;

        /// <summary>
        /// Adds received characters to what is left of earlier data and reads every complete frame in it. Returns
        /// true when at least one frame was read; an incomplete frame stays in the buffer.
        /// </summary>
        internal bool Read(Scale scale, string data)
        {
            ScaleClassStreamProperties stream = (scale.DeviceClass as ScaleClass).Stream;
            string begin = Unescape(stream[ScaleStreamProperties.Stream_BeginCommand].Samples);
            int length = 0;
            int.TryParse(stream[ScaleStreamProperties.Stream_Length].Samples, out length);

            string buffer = m_Buffer + data;
            bool read = false;
            while (true)
            {
                string frame = null;
                if (begin.Length > 0)
                {
                    int start = buffer.IndexOf(begin, StringComparison.Ordinal);
                    if (start < 0)
                    {
                        // Nothing before a begin sequence can belong to a frame; only a possible
                        // start of the sequence is kept.
                        buffer = buffer.Length >= begin.Length ? buffer.Substring(buffer.Length - begin.Length + 1) : buffer;
                        break;
                    }
                    buffer = buffer.Substring(start);
                }

                if (length > 0)
                {
                    if (buffer.Length < length) break;
                    frame = buffer.Substring(0, length);
                    buffer = buffer.Substring(length);
                }
                else
                {
                    int end = buffer.IndexOfAny(new char[] { '\r', '\n' }, begin.Length);
                    if (end < 0) break;
                    frame = buffer.Substring(0, end);
                    buffer = buffer.Substring(end + 1).TrimStart('\r', '\n');
                }

                if (frame.Trim().Length > 0 && ReadFrame(scale, stream, frame))
                    read = true;
            }
            m_Buffer = buffer;
            return read;
        }

        /// <summary>
        /// Takes one frame into the scale. A frame whose weight field is not a number is skipped.
        /// Without a stability field, the weight counts as stable once it was read StabilityCount
        /// times in a row.
        /// </summary>
        internal bool ReadFrame(Scale scale, ScaleClassStreamProperties stream, string frame)
        {
            string weightText = Field(frame, stream[ScaleStreamProperties.Weight]);
            if (weightText == null)
                weightText = frame;
            weightText = weightText.Replace(" ", string.Empty);
            if (scale.DecimalSeparator != '.')
                weightText = weightText.Replace(scale.DecimalSeparator, '.');
            // Units or other letters around the number are not part of it.
            Match number = Regex.Match(weightText, @"[-+]?\d+(\.\d+)?");
            if (!number.Success)
                return false;

            decimal weight = decimal.Parse(number.Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            ScaleClassStreamProperty sign = stream[ScaleStreamProperties.Sign];
            string signText = Field(frame, sign);
            if (signText != null && sign.Samples.Length > 0 && signText.Trim() == Unescape(sign.Samples).Trim())
                weight = -Math.Abs(weight);

            string stabilityText = Field(frame, stream[ScaleStreamProperties.Stability]);
            bool stable;
            if (stabilityText != null)
            {
                stable = IsOneOf(stabilityText, stream[ScaleStreamProperties.Stability].Samples);
                m_StableReadings = 0;
            }
            else
            {
                m_StableReadings = weight == scale.Weight ? m_StableReadings + 1 : 1;
                stable = m_StableReadings >= scale.StabilityCount;
            }

            string zeroText = Field(frame, stream[ScaleStreamProperties.ZeroCenter]);
            bool zeroCenter = zeroText != null ? IsOneOf(zeroText, stream[ScaleStreamProperties.ZeroCenter].Samples) : weight == 0;

            scale.Weight = weight;
            scale.ScaleStatus = !stable ? ScaleStatuses.Unstable : (zeroCenter ? ScaleStatuses.ZeroCenterStable : ScaleStatuses.Stable);

            string weightID = Field(frame, stream[ScaleStreamProperties.WeightID]);
            if (!string.IsNullOrEmpty(weightID) && weightID.Trim().Length > 0)
            {
                scale.WeightID = weightID.Trim();
                // The acquire command was answered, so AquireWeight stops repeating it.
                scale.CommandIssued = DateTime.MinValue;
            }
            return true;
        }

        /// <summary>
        /// The text between Start and End (both included); null when the field is not defined or
        /// lies outside the frame.
        /// </summary>
        private static string Field(string frame, ScaleClassStreamProperty property)
        {
            if (property == null || property.Start < 0 || property.End < property.Start || property.Start >= frame.Length)
                return null;
            return frame.Substring(property.Start, Math.Min(property.End, frame.Length - 1) - property.Start + 1);
        }

        private static bool IsOneOf(string text, string samples)
        {
            foreach (string sample in Unescape(samples).Split(','))
                if (sample.Length > 0 && text.Trim() == sample.Trim())
                    return true;
            return false;
        }

        /// <summary>
        /// Samples may hold control characters written as escapes, e.g. \x02 for STX or \r.
        /// </summary>
        internal static string Unescape(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            try { return Regex.Unescape(text); }
            catch (ArgumentException) { return text; }
        }
    }
}
