/*
 * Plain property bags for one registration record: two dates, two weights plus WeightNet and Tara,
 * an int Direction, text references to vehicle, product, customer, agreement and project, and a
 * comment, amount, unit and line number. The two classes hold the same values, except that
 * TelreTiaRegistrationPatch has no AgreementNo or ProjectNo.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TelreTia.Common.BusinessObjects;
using System;

namespace TelreTia.Common.RemoteOrders.CalbeVik
{
    /// <summary>
    /// Has no behaviour. Unset DateTime members read as DateTime.MinValue, unset decimal and int
    /// members read as 0, and unset strings read as null.
    /// </summary>
    public class TelreTiaRegistration
    {
        public int RegistrationNo { get; set; }

        public DateTime DateFirst { get; set; }

        public DateTime DateSecond { get; set; }

        public decimal WeightFirst { get; set; }

        public decimal WeightSecond { get; set; }

        /// <summary>
        /// WeightNet is stored as given. Nothing in this class derives it from WeightFirst,
        /// WeightSecond or Tara.
        /// </summary>
        public decimal WeightNet { get; set; }

        public decimal Tara { get; set; }

        public int Direction { get; set; }

        public string VehicleLicenseNo { get; set; }

        public string ProductNo { get; set; }

        public string CustomerNo { get; set; }

        public string AgreementNo { get; set; }

        public string ProjectNo { get; set; }

        public string Comment { get; set; }

        public int DetailAmount { get; set; }

        public string Unit { get; set; }

        public int LineNo { get; set; }
    }

    /// <summary>
    /// Same fields as TelreTiaRegistration but without AgreementNo and ProjectNo. The DateTime and
    /// decimal values always serialize, defaulting to their minimum value or zero.
    /// </summary>
    public class TelreTiaRegistrationPatch
    {
        /// <summary>
        /// RegistrationNo and LineNo are plain ints, so an unset value is 0 rather than absent.
        /// </summary>
        public int RegistrationNo { get; set; }

        public DateTime DateFirst { get; set; }

        public DateTime DateSecond { get; set; }

        public decimal WeightFirst { get; set; }

        public decimal WeightSecond { get; set; }

        public decimal WeightNet { get; set; }

        public decimal Tara { get; set; }

        public int Direction { get; set; }

        public string VehicleLicenseNo { get; set; }

        public string CustomerNo { get; set; }

        public string ProductNo { get; set; }

        public string Comment { get; set; }

        public int DetailAmount { get; set; }

        public string Unit { get; set; }

        public int LineNo { get; set; }
    }
}
