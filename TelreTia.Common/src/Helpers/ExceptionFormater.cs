/*
 * Builds a text report of an exception's message and source, followed by the first inner
 * exception's message and source. The labels come from resources and the lines are separated by
 * CRLF. A null exception yields null rather than an empty string.
 */
using TelreTia.Common.Properties;
using System;
using System.Linq;
using System.Text;

namespace TelreTia.Common.Helpers
{
    public static class ExceptionFormater
    {
        public static string FormatExceptionMessage(Exception exc)
        {
            StringBuilder sb = null;

            if (exc != null)
            {
                sb = new StringBuilder();
                sb.Append(Resources.Message + ": " + exc.Message);
                sb.Append("\r\n");
                sb.Append(Resources.Source + ": " + exc.Source);
                sb.Append("\r\n--------------");

                // Only one inner level is reported. The inner message is appended straight after
                // the dashes, with no line break.
                if (exc.InnerException != null)
                {
                    sb.Append(Resources.InnnerExceptionMessage + ": " + exc.InnerException.Message);
                    sb.Append("\r\n");
                    sb.Append(Resources.Source + ": " + exc.InnerException.Source);
                }
            }
            return sb == null ? null : sb.ToString();
        }
    }
}
