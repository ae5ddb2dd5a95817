using System;
using System.Runtime.Serialization;

namespace TelreTia.Common.Payments.FingerprintDevices.CrossMatch
{
    /// <summary>
    /// Verifier exception encapsulation 
    /// </summary>
    public class VerifierException : Exception
    {
        /// <summary>
        /// Constructor for VerifierException
        /// </summary>
        public VerifierException()
            : base()
        {
        }

        /// <summary>
        /// Constructor for VerifierException
        /// </summary>
        /// <param name="status">verifier error status</param>
        public VerifierException(VerifierStatus status)
            : base()
        {
            // Instances built without a status keep ErrorCode at the enum default.
            errCode = status;
        }

        /// <summary>
        /// Constructor for VerifierException
        /// </summary>
        /// <param name="message">Error message</param>
        public VerifierException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor for VerifierException
        /// </summary>
        /// <param name="message">Error massage to be cascaded</param>
        /// <param name="ex">Cascaded error information</param>
        public VerifierException(string message, Exception ex) : base(message, ex)
        {
        }

        /// <summary>
        /// Constructor for VerifierException
        /// </summary>
        protected VerifierException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region Property Message override
        /// <summary>
        /// Error message
        /// </summary>
        public override string Message
        {
            get
            {
                // Overrides the base message, so a message passed to a constructor is never
                // returned here.
                return GetErrorMessage();
            }
        }

        private string GetErrorMessage()
        {
            switch (ErrorCode)
            {
                case VerifierStatus.NotSupported:
                    return "This property is not supported for this scanning device.";
                case VerifierStatus.LiveMode:
                    return "The scanner cannot perform that function in live mode.";
                case VerifierStatus.IOFailed:
                    return "The scanner cannot currently communicate to the system";
            }
            // Unmapped codes show name and number, as in "Verifier Status X (n)".
            return "Verifier Status " + ErrorCode.ToString() + " (" + ErrorCode.ToString("D") + ")";
        }
        #endregion

        /// <summary>
        /// Error status
        /// </summary>
        public VerifierStatus ErrorCode
        {
            get { return errCode; }
        }

        private VerifierStatus errCode;
    }
}
