/*
 * Builds names and paths for captured media files, which are stored under BOLibrary.MediaPath in a
 * folder named after the year and month. A new name is a prefix chosen by capture type plus a
 * timestamp, created on first read and then kept. ExistingPathInfo wraps a stored name in the
 * matching subclass, whose MonthFolder recovers the month from the timestamp inside the name, so
 * FilePath points at where the file was saved.
 */
using System;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace TelreTia.Common.BusinessObjects
{
    public class MediaPathInfo
    {
        // controls the format of the date/time stamps
        protected static string DateFormat = "yyyyMMddHHmmss";
        protected static string DateFolderFormat = "yyyyMM";

        #region implementation helpers
        
        protected string m_pathPrefix;
        protected string m_fileName;

        #endregion
        #region constructors
        /// <summary>
        /// Creates an instance with no supplied information
        /// </summary>
        public MediaPathInfo()
        {
        }

        #endregion
        #region public interface

        /// <summary>
        /// The generated name uses the time of the first get and is cached, so later reads of
        /// FileName and FilePath agree.
        /// </summary>
        public virtual string FileName
        {
            get
            {
                // if the filename is already set, no more processing has to be done
                if (string.IsNullOrEmpty(m_fileName))
                {
                    // this the default format when the filename is unknown
                    string timeStampPart = DateTime.Now.ToString(DateFormat);
                    m_fileName = m_pathPrefix + timeStampPart + ".jpg";
                }
                return m_fileName;
            }
            set
            {
                m_fileName = value;
            }
        }

        /// <summary>
        /// MonthFolder comes first in the path; in the base class it is the current month, not the
        /// month held in the file name.
        /// </summary>
        public virtual string FilePath
        {
            get
            {
                return Path.Combine(BOLibrary.MediaPath, MonthFolder, FileName);
            }
        }

        /// <summary>
        /// The same file name directly under MediaPath, without a month folder.
        /// </summary>
        public virtual string LegacyFilePath
        {
            get
            {
                return Path.Combine(BOLibrary.MediaPath, FileName);
            }
        }

        public virtual string MonthFolder
        {
            get
            {
                return DateTime.Now.ToString(DateFolderFormat);
            }
        }

        /// <summary>
        /// A hyphen marks a product name, since the ScaleImage prefix contains " - "; any other
        /// name is treated as a basic capture. A null name throws at Contains.
        /// </summary>
        public static MediaPathInfo ExistingPathInfo(string fileName)
        {
            MediaPathInfo info;
            if (fileName.Contains("-"))
            {
                info = new ProductMediaInfo();
                info.FileName = fileName;
            }
            else
            {
                info = new BasicMediaInfo();
                info.FileName = fileName;
            }
            return info;
        }

        #endregion

        #region overrides

        /// <summary>
        /// ScaleImage yields a format string whose {0} takes an order ID; capture types not listed
        /// give an empty prefix.
        /// </summary>
        protected string PrefixForType(CaptureType captureType)
        {
            string prefix = string.Empty;
            switch (captureType)
            {
                case CaptureType.ScaleImage:
                    prefix = "{0} - ";
                    break;
                case CaptureType.DriversLicenseImage:
                    prefix = "DL";
                    break;
                case CaptureType.FaceImage:
                    prefix = "SP";
                    break;
                case CaptureType.SignatureImage:
                    prefix = "SIG";
                    break;
                case CaptureType.FingerprintImage:
                    prefix = "FP";
                    break;
            }
            return prefix;
        }

        #endregion
    }

    public class ProductMediaInfo : MediaPathInfo
    {
        #region constructors

        public ProductMediaInfo(string OrderId)
        {
            string prefixFolderFormat = PrefixForType(CaptureType.ScaleImage);
            // An order ID of 57 gives the prefix "57 - " and, via FileName, a name of "57 - "
            // followed by 14 digits and "_1.jpg".
            m_pathPrefix = string.Format(prefixFolderFormat, OrderId);
        }
        public ProductMediaInfo()
        {}

        #endregion

        #region overrides

        public override string FileName
        {
            get
            {
                if (string.IsNullOrEmpty(m_fileName))
                {
                    string timeStampPart = DateTime.Now.ToString(DateFormat);
                    m_fileName = m_pathPrefix+timeStampPart + "_1.jpg";
                }
                return m_fileName;
            }
        }

        public override string MonthFolder
        {
            get
            {
                if (FileName.Contains('-'))
                {
                    // Takes the piece after the first hyphen, trims the leading space and keeps
                    // six characters, the year and month of the stamp; fewer than six characters
                    // throws.
                    return FileName.Split('-')[1].Trim().Substring(0, 6);
                }
                else
                    return base.MonthFolder;
            }
        }

        #endregion
    }
    public class BasicMediaInfo : MediaPathInfo
    {
        #region constructors

        public BasicMediaInfo(CaptureType type)
        {
            m_pathPrefix = PrefixForType(type);
        }

        public BasicMediaInfo():base()
        {
        }
        #endregion

        #region overrides

        public override string MonthFolder
        {
            get
            {
                if (string.IsNullOrEmpty(m_fileName))
                {
                    return base.MonthFolder;
                }
                else
                {
                    // Every run of non-digits is removed, so "SIG" followed by 14 digits and
                    // ".jpg" leaves only the 14 digits, whose first six are the year and month.
                    string justTimeStampPart = Regex.Replace(FileName,@"\D{1,5}","");

                    return justTimeStampPart.Substring(0, 6);
                }
            }
        }
        #endregion
    }
}
