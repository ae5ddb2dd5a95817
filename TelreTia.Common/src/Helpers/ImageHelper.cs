/*
 * Loads images from bytes, files or streams into a fresh Bitmap detached from the source stream.
 * Every loader returns null on failure instead of throwing. GetImageFromStream does the actual
 * work: indexed images get a raw pixel copy plus their palette, and all others are redrawn through
 * Graphics.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;

namespace TelreTia.Common.Helpers
{
    public static class ImageHelper
    {
        /// <summary>
        /// Null or empty input returns null. Any decoding error inside GetImageFromStream also ends
        /// as null.
        /// </summary>
        public static Image GetImageFromBytes(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;

            using (MemoryStream ms = new MemoryStream(bytes))
            {
                try
                {
                    return GetImageFromStream(ms);
                }
                catch
                {
                    return null;
                }
            }
        }

        public static Image GetImageFromBytes(byte[] bytes, int index, int total)
        {
            if (bytes == null || bytes.Length == 0)
                return null;

            // The stream is created outside the try, so an index or total that falls outside the
            // array throws instead of returning null.
            using (MemoryStream ms = new MemoryStream(bytes, index, total))
            {
                try
                {
                    return GetImageFromStream(ms);
                }
                catch
                {
                    return null;
                }
            }
        }

        public static Image GetImageFromFile(string fileName)
        {
            try
            {
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing. Any error, including a missing file, yields null.
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return GetImageFromStream(fs);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Throws if image is null. Only the indexed pixel formats count as palette-based.
        /// </summary>
        public static bool IsImageIndexed(Image image)
        {
            switch (image.PixelFormat)
            {
                case PixelFormat.Indexed:
                case PixelFormat.Format1bppIndexed:
                case PixelFormat.Format4bppIndexed:
                case PixelFormat.Format8bppIndexed:
                    return true;
                default: return false;
            }
        }

        public static Image GetImageFromStream(Stream stream)
        {
            try
            {
                // The decoded image is disposed at the end of this block. The returned copy is a
                // separate Bitmap, so the caller may close the stream.
                using (Image result = Image.FromStream(stream))
                {
                    Bitmap srcBitmap = result as Bitmap;
                    // The copy keeps the source's size and pixel format, so both bitmaps have
                    // matching strides for the raw copy below.
                    Bitmap newBitmap = new Bitmap(result.Width,
                                                  result.Height,
                                                  result.PixelFormat);

                    // Graphics.FromImage cannot draw onto an indexed bitmap, so indexed images are
                    // copied byte for byte instead.
                    if (IsImageIndexed(result) && srcBitmap != null)
                    {
                        Rectangle rect = new Rectangle(0, 0, result.Width, result.Height);
                        BitmapData srcData = srcBitmap.LockBits(rect, ImageLockMode.ReadOnly,
                                                                result.PixelFormat);
                        Rectangle rect2 = new Rectangle(0, 0, result.Width, result.Height);
                        BitmapData newData = newBitmap.LockBits(rect2, ImageLockMode.WriteOnly,
                                                                result.PixelFormat);

                        IntPtr srcScan0 = srcData.Scan0;
                        IntPtr newScan0 = newData.Scan0;

                        // Stride is the padded byte width of a row. An 8bpp image that is 10
                        // pixels wide has a stride of 12, so 12 times Height bytes are copied.
                        byte[] data = new byte[srcData.Stride * result.Height];
                        Marshal.Copy(srcScan0, data, 0, data.Length);
                        Marshal.Copy(data, 0, newScan0, data.Length);

                        srcBitmap.UnlockBits(srcData);
                        newBitmap.UnlockBits(newData);

                        // The raw bytes are palette indexes, so the source palette must be set for
                        // the colours to come out right.
                        newBitmap.Palette = srcBitmap.Palette; // Keep palette
                    }
                    else
                    {
                        // No palette used
                        using (Graphics graphics = Graphics.FromImage(newBitmap))
                        {
                            // Non-indexed images are rendered at full size onto the new bitmap,
                            // which converts them into its pixel format.
                            graphics.DrawImage(result, 0, 0, result.Width, result.Height);
                        }
                    }

                     return newBitmap;
                }
            }
            catch
            {
                return null;
            }

        }
    }
}
