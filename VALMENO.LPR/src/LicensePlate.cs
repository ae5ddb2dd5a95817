using System;
using System.Text;

namespace VALMENO.LPR
{
	/// <summary>
	/// Snapshot of one detected plate. Every value is copied out of the native handle here, so the
	/// object stays usable after that handle is destroyed.
	/// </summary>
	public class LicensePlate
	{
		string m_Text;
		string m_Text2;
		CountryCodeEnum m_CountryCode;
		int m_Left;
		int m_Top;
		int m_Right;
		int m_Bottom;
		string m_State;
		int m_x1;
		int m_y1;
		int m_x2;
		int m_y2;
		int m_x3;
		int m_y3;
		int m_x4;
		int m_y4;
		ConfidenceLevelEnum m_ConfidenceLevel;
		PlateColorSchemaEnum m_PlateColorSchema;
		Int64 m_FrameId;

		internal LicensePlate(IntPtr hPlate)
		{
			// One 255-character buffer is reused for every string read. Each call overwrites it
			// before ToString copies the text out.
			StringBuilder buf = new StringBuilder(255);
			DTKLPRDLL.LicensePlate_GetText(hPlate, buf, 255);
			m_Text = buf.ToString();

			// If this native call throws, Text2 is set to empty and the rest of the plate is still
			// read.
			try
			{
				DTKLPRDLL.LicensePlate_GetText2(hPlate, buf, 255);
				m_Text2 = buf.ToString();
			}
			catch (Exception)
			{
				// Not supported
				m_Text2 = "";
			}
			
			// countryCode is also the scratch integer for the confidence level and colour schema
			// codes below.
			int countryCode = 0;
			DTKLPRDLL.LicensePlate_GetCountryCode(hPlate, ref countryCode);
			// Codes are cast without range checks, so an unknown code stays in the enum as a bare
			// number.
			m_CountryCode = (CountryCodeEnum)countryCode;
			DTKLPRDLL.LicensePlate_GetState(hPlate, buf, 255);
			m_State = buf.ToString();
			DTKLPRDLL.LicensePlate_GetLeft(hPlate, ref m_Left);
			DTKLPRDLL.LicensePlate_GetTop(hPlate, ref m_Top);
			DTKLPRDLL.LicensePlate_GetRight(hPlate, ref m_Right);
			DTKLPRDLL.LicensePlate_GetBottom(hPlate, ref m_Bottom);
			// Four corner points, kept separately from the Left/Top/Right/Bottom box.
			DTKLPRDLL.LicensePlate_GetPolygonPoints(hPlate, ref m_x1, ref m_y1, ref m_x2, ref m_y2, ref m_x3, ref m_y3, ref m_x4, ref m_y4);
			DTKLPRDLL.LicensePlate_GetConfidenceLevel(hPlate, ref countryCode);
			m_ConfidenceLevel = (ConfidenceLevelEnum)countryCode;
			DTKLPRDLL.LicensePlate_GetPlateColorSchema(hPlate, ref countryCode);
			m_PlateColorSchema = (PlateColorSchemaEnum)countryCode;
			DTKLPRDLL.LicensePlate_GetFrameId(hPlate, ref m_FrameId);
		}

		/// <summary>
		/// License plate text UTF-8 string
		/// </summary>
		public string Text
		{
			get { return m_Text; }
		}

		/// <summary>
		/// Additional text of license plate
		/// </summary>
		public string Text2
		{
			get { return m_Text2; }
		}

		/// <summary>
		/// Detected country
		/// </summary>
		public CountryCodeEnum CountryCode
		{
			get { return m_CountryCode; }
		}

		/// <summary>
		/// Left coordinate
		/// </summary>
		public int Left
		{
			get { return m_Left; }
		}

		/// <summary>
		/// Top coordinate
		/// </summary>
		public int Top
		{
			get { return m_Top; }
		}

		/// <summary>
		/// Right coordinate
		/// </summary>
		public int Right
		{
			get { return m_Right; }
		}

		/// <summary>
		/// Bottom coordinate
		/// </summary>
		public int Bottom
		{
			get { return m_Bottom; }
		}

		/// <summary>
		/// License plate state UTF-8 string
		/// </summary>
		public string State
		{
			get { return m_State; }
		}

		/// <summary>
		/// Get bounding polygon points
		/// </summary>
		/// <param name="x1">Point 1 x coordinate</param>
		/// <param name="y1">Point 1 y coordinate</param>
		/// <param name="x2">Point 2 x coordinate</param>
		/// <param name="y2">Point 2 y coordinate</param>
		/// <param name="x3">Point 3 x coordinate</param>
		/// <param name="y3">Point 3 y coordinate</param>
		/// <param name="x4">Point 4 x coordinate</param>
		/// <param name="y4">Point 4 y coordinate</param>
		public void GetPolygonPoints(out int x1, out int y1, out int x2, out int y2, out int x3, out int y3, out int x4, out int y4)
		{
			x1 = m_x1;
			x2 = m_x2;
			x3 = m_x3;
			x4 = m_x4;
			y1 = m_y1;
			y2 = m_y2;
			y3 = m_y3;
			y4 = m_y4;
		}

		/// <summary>
		/// Recognition confidence level
		/// </summary>
		public ConfidenceLevelEnum ConfidenceLevel
		{
			// Setters change only this managed copy; the native plate is not touched.
			get { return m_ConfidenceLevel; }
			set { m_ConfidenceLevel = value; }
		}

		/// <summary>
		/// License plate color schema
		/// </summary>
		public PlateColorSchemaEnum PlateColorSchema
		{
			get { return m_PlateColorSchema; }
			set { m_PlateColorSchema = value; }
		}

		/// <summary>
		/// Zero-based index of processed frame this plate is detected on
		/// </summary>
		public long FrameId
		{
			get { return m_FrameId; }
			set { m_FrameId = value; }
		}
	}
}
