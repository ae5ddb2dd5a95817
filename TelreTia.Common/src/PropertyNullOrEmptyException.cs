/*
 * Raised when an argument's property is null or empty. Built from a property name, its Message
 * comes from a resource format string; otherwise the ArgumentNullException message is used.
 */
using System;
using System.Runtime.Serialization;
using TelreTia.Common.Properties;


namespace TelreTia.Common
{
    [Serializable]
    public class PropertyNullOrEmptyException : ArgumentNullException
    {
        private string _message;

        public PropertyNullOrEmptyException() : base()
        { 
        }

        public PropertyNullOrEmptyException(string propertyName)
            : base(propertyName)
        {
            this._message = string.Format(Resources.PropertyEmptyNullException, propertyName);
        }

        public PropertyNullOrEmptyException(String message, Exception innerException)
            : base(message, innerException)
        {
            
        }

        protected PropertyNullOrEmptyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { 
        
        }


        /// <summary>
        /// Only the property-name constructor sets _message. Every other constructor, including
        /// deserialization, falls back to base.Message.
        /// </summary>
        public override string Message
        {
            get { return this._message ?? base.Message; }
        }

        
    }
}
