/*
 * Converts a string to Int32, Int64 or decimal through Convert, and returns 0 whenever the
 * conversion throws, for example for "12a" or a value out of range. A null string also gives 0,
 * because Convert returns the default value for null. Parsing follows the current culture.
 */
using System;

namespace TelreTia.Common.RemoteOrders
{
    public class ROLibrary
    {
        #region public static methods

        public static int NumericValue(string inputString)
        {
            try
            {
                return Convert.ToInt32(inputString);
            }
            catch
            {
                return 0;
            }
        }

        public static Int64 NumericLongValue(string inputString)
        {
            try
            {
                return Convert.ToInt64(inputString);
            }
            catch
            {
                return 0;
            }
        }

        public static decimal DecimalValue(string inputString)
        {
            try
            {
                return Convert.ToDecimal(inputString);
            }
            catch
            {
                return 0;
            }
        }

        #endregion public static methods
    }
}  
