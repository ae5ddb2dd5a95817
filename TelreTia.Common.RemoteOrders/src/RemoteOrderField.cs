/*
 * Holds one named field of a remote order: its text value plus the fixed length, pad direction and
 * pad character that describe its layout. Shorter constructors chain into fuller ones and default
 * to right padding with a space; nothing here applies padding or enforces the length.
 */
using System;
using System.Data.SqlClient;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
   public class RemoteOrderField
    {
      private TelreTia.Common.RemoteOrders.RemoteOrderFields m_FieldName;
      private int m_FieldLength;
      private TelreTia.Common.RemoteOrders.PadDirection m_PadDirection;
      /// <summary>
      /// Starts empty, not null, so FieldValueTrimmed can be read before any value is assigned.
      /// </summary>
      private string m_FieldValue = string.Empty;
      private System.Char m_PadChar = ' ';
      public RemoteOrderField(TelreTia.Common.RemoteOrders.RemoteOrderFields fieldName, int fieldLength, TelreTia.Common.RemoteOrders.PadDirection padDirection)
        {
            m_FieldName = fieldName;
            m_FieldLength = fieldLength;
            m_PadDirection = padDirection;
        }
      public RemoteOrderField(TelreTia.Common.RemoteOrders.RemoteOrderFields fieldName, int fieldLength, TelreTia.Common.RemoteOrders.PadDirection padDirection, char padChar)
          : this(fieldName, fieldLength, padDirection)
        {
            m_PadChar = padChar;
        }
      public RemoteOrderField(TelreTia.Common.RemoteOrders.RemoteOrderFields fieldName, int fieldLength)
          : this(fieldName, fieldLength, TelreTia.Common.RemoteOrders.PadDirection.PadRight, ' ')
        {
        }
       public TelreTia.Common.RemoteOrders.RemoteOrderFields FieldName
        {
            get { return m_FieldName; } set { m_FieldName = value; }
        }
       public string FieldValue
        {
            get { return m_FieldValue; } set { m_FieldValue = value; }
        }
       public string FieldValueTrimmed
       {
           // Trim runs before NUL removal, so whitespace sitting before a trailing NUL survives:
           // "AB \0" stays "AB \0" after Trim and becomes "AB ".
           get { return m_FieldValue.Trim().Replace("\0",string.Empty); }
       }
       public int FieldLength
        {
            get { return m_FieldLength; } set { m_FieldLength = value; }
        }
        public TelreTia.Common.RemoteOrders.PadDirection PadDirection
        {
            get { return m_PadDirection; } set { m_PadDirection = value; }
        }
        public char PadChar
        {
            get { return m_PadChar; } set { m_PadChar = value; }
        }
    }
}
