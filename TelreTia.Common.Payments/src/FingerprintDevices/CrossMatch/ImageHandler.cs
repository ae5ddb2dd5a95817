/*
 * Copies a fingerprint image from the CrossMatch driver's unmanaged memory into static buffers and
 * turns it into an 8-bit grayscale Bitmap. RetrieveImage asks the driver for a still or live
 * frame, reads the width and height from the frame's 40-byte bitmap info header, and copies out
 * the pixels that follow the 256-entry palette. It then hands the pixels to ByteArrayToBitmap,
 * which builds the Bitmap with a gray palette and reverses the row order. The buffers are static
 * and shared, so each call overwrites the data of the one before.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace TelreTia.Common.Payments.FingerprintDevices.CrossMatch
{
    internal class ImageHandler
    {
        /// <summary>
        /// These sizes follow the Windows bitmap layout: 4-byte palette entries, a 40-byte info
        /// header and a 14-byte file header.
        /// </summary>
        private static int sizeRgb = 4;
        private static int sizeBmih = 40;
        private static int sizeBmfh = 14;
        private static int NumGrayScales = 256;
        private static int sizeLong = 4;
        private static byte[] bytBmih = new byte[sizeBmih];
        /// <summary>
        /// Pixels start after the header and the palette, at 40 + 4 * 256 = 1064 bytes into the
        /// driver's image.
        /// </summary>
        private static int nDataOffset = sizeBmih + (sizeRgb * NumGrayScales);
        /// <summary>
        /// The buffers hold at most 1280 * 1024 = 1310720 pixels, and Marshal.Copy throws if a
        /// frame reports more.
        /// </summary>
        private static int sizeData = 1280 * 1024; // Maximum possible image size
        private static byte[] bytUsbImage = new byte[nDataOffset + sizeData];
        private static byte[] bytUsbPixels = new byte[sizeData];
        private static int nSizebytUsbPixels = 0;
        private static int nSizebytUsbImage;
        /// <summary>
        /// Holds the header, palette and pixels after 14 leading bytes left free for a file header;
        /// only the still-image path fills it.
        /// </summary>
        private static byte[] bytUsbBitmap = new byte[nDataOffset + sizeData + sizeBmfh];

        // Private constructor so class cannot be instantiated
        private ImageHandler()
        {
        }

        /// <summary>
        /// RetrieveImage only ever passes Format8bppIndexed, so only the first copy branch is
        /// reached from this file.
        /// </summary>
        private static Bitmap ByteArrayToBitmap(byte[] byteArray, Size hwSize, PixelFormat format)
        {
            Bitmap bitmap = new Bitmap(hwSize.Width, hwSize.Height, format);
            // Update the palette if its grayscale
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette theColorPalette = bitmap.Palette;
                // Entry i becomes the gray (i, i, i), so pixel value 0 shows black and 255 shows
                // white.
                for (int nColIndex = 0; nColIndex < NumGrayScales; nColIndex++)
                {
                    theColorPalette.Entries[nColIndex] = Color.FromArgb(nColIndex, nColIndex, nColIndex);
                }
                bitmap.Palette = theColorPalette;
            }

            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            bitmapData.Stride = -(bitmap.Width);

            if (format == PixelFormat.Format8bppIndexed)
            {
                for (int nRow = 0; nRow < bitmap.Height; nRow++)
                {
                    // Source rows are read from the bottom up. With Height 750, destination row 0
                    // takes source row 749, which turns the driver's bottom-up rows into the
                    // Bitmap's top-down order.
                    Marshal.Copy(byteArray, (bitmap.Width * ((bitmap.Height - 1) - nRow)),
                        (IntPtr)(bitmapData.Scan0.ToInt64() + (bitmap.Width * nRow)), bitmap.Width);
                }
            }
            else if (format == PixelFormat.Format24bppRgb)
            {
                for (int nRow = 0; nRow < bitmap.Height; nRow++)
                {
                    Marshal.Copy(byteArray, (nRow * bitmap.Width * 3),
                        (IntPtr)(bitmapData.Scan0.ToInt64() + (bitmapData.Stride * nRow)), bitmap.Width * 3);
                }
            }
            else if (format == PixelFormat.Format32bppArgb)
            {
                for (int nRow = 0; nRow < bitmap.Height; nRow++)
                {
                    Marshal.Copy(byteArray, (nRow * bitmap.Width * 4),
                        (IntPtr)(bitmapData.Scan0.ToInt64() + (bitmapData.Stride * nRow)), bitmap.Width * 4);
                }
            }
            // UnlockBits commits the copied pixels, and the returned Bitmap belongs to the caller,
            // who must dispose it.
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        /// <summary>
        /// Returns true with the frame only when the driver reports Ok. For any other status, and
        /// for the cropped image types that no case handles, it returns false with a blank 800 by
        /// 750 bitmap, so bmpImage is never null.
        /// </summary>
        public static bool RetrieveImage(ImageType imageType, out Bitmap bmpImage)
        {
            bool bRetValue = false;
            VerifierStatus iStatus = VerifierStatus.Fail;
            int width = 0;
            int height = 0;
            int offset = sizeBmih + (NumGrayScales * sizeRgb);
            Size hwSize;
            byte[] retainInteger = new byte[sizeLong];
            IntPtr retainPointer = IntPtr.Zero;
            IntPtr colorData = IntPtr.Zero;

            switch (imageType)
            {
                case ImageType.StillImage:
                    iStatus = VeriferNativeMethods.USB_GetStillImage(ref retainPointer);
                    if (VeriferNativeMethods.USBSucceeded(iStatus))
                    {
                        Marshal.Copy(retainPointer, bytBmih, 0, sizeBmih);

                        // Takes header bytes 4 and 5 as a little-endian 16-bit width: bytes 0x20
                        // and 0x03 give 32 + 3 * 256 = 800. The higher bytes are ignored.
                        Array.Copy(bytBmih, 2, retainInteger, 0, sizeLong);
                        width = retainInteger[2];
                        width = width + retainInteger[3] * 256;

                        // The height is read the same way from header bytes 8 and 9.
                        Array.Copy(bytBmih, 6, retainInteger, 0, sizeLong);
                        height = retainInteger[2];
                        height = height + retainInteger[3] * 256;

                        nSizebytUsbPixels = width * height;
                        nSizebytUsbImage = nSizebytUsbPixels + nDataOffset;

                        // Copies the header, palette and pixels together first, then copies the
                        // pixels alone, starting at the 1064-byte offset.
                        Marshal.Copy(retainPointer, bytUsbImage, 0, (nDataOffset + nSizebytUsbPixels));
                        colorData = new IntPtr(retainPointer.ToInt64() + (offset));
                        Marshal.Copy(colorData, bytUsbPixels, 0, nSizebytUsbPixels);
                        // Only the still image keeps this copy in bytUsbBitmap.
                        Array.Copy(bytUsbImage, 0, bytUsbBitmap, sizeBmfh, nSizebytUsbImage);
                    }
                    break;

                // Parses the frame the same way as the still case, but without the bytUsbBitmap
                // copy.
                case ImageType.LiveImage:
                    iStatus = VeriferNativeMethods.USB_GetLiveImage(ref retainPointer);

                    if (VeriferNativeMethods.USBSucceeded(iStatus))
                    {
                        Marshal.Copy(retainPointer, bytBmih, 0, sizeBmih);

                        Array.Copy(bytBmih, 2, retainInteger, 0, sizeLong);
                        width = retainInteger[2];
                        width = width + retainInteger[3] * 256;
                        Array.Copy(bytBmih, 6, retainInteger, 0, sizeLong);
                        height = retainInteger[2];
                        height = height + retainInteger[3] * 256;

                        nSizebytUsbPixels = width * height;
                        nSizebytUsbImage = nSizebytUsbPixels + nDataOffset;

                        Marshal.Copy(retainPointer, bytUsbImage, 0, (nDataOffset + nSizebytUsbPixels));
                        colorData = new IntPtr(retainPointer.ToInt64() + (offset));
                        Marshal.Copy(colorData, bytUsbPixels, 0, nSizebytUsbPixels);
                    }
                    break;
            }

            //Display the image
            if (VeriferNativeMethods.USBSucceeded(iStatus))
            {
                hwSize = new Size(width, height);
                bmpImage = ByteArrayToBitmap(bytUsbPixels, hwSize, PixelFormat.Format8bppIndexed);
                bRetValue = true;
            }
            else
            {
                // Initialize the bitmap with a default size.
                Bitmap b = new Bitmap(800, 750, PixelFormat.Format8bppIndexed);
                bmpImage = b;
                bRetValue = false;
            }
            return bRetValue;
        }
    }
}
