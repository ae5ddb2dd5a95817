using System;
using System.Linq;
using System.Text;

namespace VALMENO.LPR
{
	/// <summary>
	/// A rectangle and polygon presenting recognition zone.
	/// SDK will not analyze things out of this zone
	/// </summary>
	public class RecognitionZone : IDisposable
	{
		/// <summary>
		/// RecognitionZone constructor
		/// </summary>
		public RecognitionZone()
		{
			// Creates its own native zone. The internal constructor instead wraps a handle taken
			// from a settings object.
			DTKLPRDLL.RecognitionZone_Create(ref hRecognitionZone);
		}

		internal RecognitionZone(IntPtr hRecognitionZone)
		{
			this.hRecognitionZone = hRecognitionZone;
		}

		~RecognitionZone()
		{
			Dispose(false);
		}

		/// <summary>
		/// RecognitionZone destructor
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Zeroing the handle turns repeated Dispose calls and the finalizer into no-ops.
			if (hRecognitionZone != IntPtr.Zero)
			{
				DTKLPRDLL.RecognitionZone_Destroy(hRecognitionZone);
				hRecognitionZone = IntPtr.Zero;
			}
		}

		/// <summary>
		/// LPRSettings reads this field directly when a zone is assigned, so it must hold the live
		/// native handle.
		/// </summary>
		internal IntPtr hRecognitionZone = IntPtr.Zero;

		public int RectX 
		{
			get 
			{
				int val = 0;
				DTKLPRDLL.RecognitionZone_get_RectX(hRecognitionZone, ref val);
				return val;
			}
			// Rectangle values go straight to the native side; none is checked here.
			set { DTKLPRDLL.RecognitionZone_put_RectX(hRecognitionZone, value); }
		}

		public int RectY
		{
			get
			{
				int val = 0;
				DTKLPRDLL.RecognitionZone_get_RectY(hRecognitionZone, ref val);
				return val;
			}
			set { DTKLPRDLL.RecognitionZone_put_RectY(hRecognitionZone, value); }
		}

		public int RectWidth
		{
			get
			{
				int val = 0;
				DTKLPRDLL.RecognitionZone_get_RectWidth(hRecognitionZone, ref val);
				return val;
			}
			set { DTKLPRDLL.RecognitionZone_put_RectWidth(hRecognitionZone, value); }
		}

		public int RectHeight
		{
			get
			{
				int val = 0;
				DTKLPRDLL.RecognitionZone_get_RectHeight(hRecognitionZone, ref val);
				return val;
			}
			set { DTKLPRDLL.RecognitionZone_put_RectHeight(hRecognitionZone, value); }
		}

		/// <summary>
		/// Insert a new X,Y point to polygonal recognition zone
		/// </summary>
		/// <param name="x">X coordinate of point</param>
		/// <param name="y">Y coordinate of point</param>
		/// <returns>0 if successfull, code of error otherwise</returns>
		/// <remarks> Polygon rules:
		/// They MUST be added in clockwise direction;
		/// min points number is 3; 
		/// NO STRAIGHT LINE is possible; due to this reason maximal points number is width*height*2/3.
		/// </remarks>
		public int PolygonAddPixel(int x, int y)
		{
			// Points are appended in call order, so clockwise order is up to the caller. By the
			// remark's limit a 3 by 3 zone allows 3*3*2/3 = 6 points.
			return DTKLPRDLL.RecognitionZone_PolygonAddPixel(hRecognitionZone, x, y);
		}

		/// <summary>
		/// Erase a X,Y point from polygonal recognition region
		/// </summary>
		/// <param name="index">0 or greater pixel index</param>
		/// <returns>0 if successfull, code of error otherwise</returns>
		public int PolygonRemovePixel(int index)
		{
			return DTKLPRDLL.RecognitionZone_PolygonRemovePixel(hRecognitionZone, index);
		}

		/// <summary>
		/// Get a X,Y point from polygonal recognition region
		/// </summary>
		/// <param name="index">0 or greater pixel index</param>
		/// <param name="x">X coordinate of point on output</param>
		/// <param name="y">Y coordinate of point on output</param>
		/// <returns>0 if successfull, code of error otherwise</returns>
		public int PolygonGetPixel(int index, out int x, out int y)
		{
			// C# requires these to be assigned before they can be passed by ref. 0 remains if the
			// native call writes nothing.
			x = 0;
			y = 0;
			return DTKLPRDLL.RecognitionZone_PolygonGetPixel(hRecognitionZone, index, ref x, ref y);
		}

		/// <summary>
		/// Move pixel at given index to another X, Y
		/// </summary>
		/// <param name="index">0 or greater pixel index</param>
		/// <param name="x">X coordinate of new location</param>
		/// <param name="y">Y coordinate of new location</param>
		/// <returns>0 if successfull, code of error otherwise</returns>
		public int PolygonSetPixel(int index, int x, int y)
		{
			return DTKLPRDLL.RecognitionZone_PolygonSetPixel(hRecognitionZone, index, x, y);
		}

		/// <summary>
		/// Gets number of pixels in polygonal region
		/// </summary>
		/// <returns>Pixels count</returns>
		public int PolygonGetPixelCount()
		{
			int count = 0;
			// 0 is returned both for an empty polygon and when the native call writes nothing.
			DTKLPRDLL.RecognitionZone_PolygonGetPixelCount(hRecognitionZone, ref count);
			return count;
		}

		/// <summary>
		/// Sets recognition zone parameters as xml string
		/// </summary>
		/// <param name="xmlString">UTF-8 encoded xml string</param>
		public void SetConfigXml(string xmlString)
		{
			DTKLPRDLL.RecognitionZone_SetConfigXml(hRecognitionZone, xmlString);
		}

		/// <summary>
		/// Gets recognition zone parameters in xml string
		/// </summary>
		/// <param name="xmlConfig">UTF-8 encoded xml string on output</param>
		/// <returns>0 if successfull or code of error</returns>
		public int GetConfigXml(out string xmlConfig)
		{
			// The native side is told the buffer holds 4096 characters. Check the result code
			// before trusting the text.
			StringBuilder sb = new StringBuilder(4096);
			int res = DTKLPRDLL.RecognitionZone_GetConfigXml(hRecognitionZone, sb, 4096);
			xmlConfig = sb.ToString();
			return res;
		}
	}
}
