using System;

namespace TelreTia.Devices
{
    public class PictureSavedEventArgs : EventArgs
    {
        string fileName;
        
        /// <summary>
        /// Constructor, initializes structure.
        /// </summary>
        /// <param name="file">Name of the saved picture file, stored in structure.</param>
        public PictureSavedEventArgs(string file)
        {
            // Stored as given with no check, so FileName can be null or empty.
            this.fileName = file;
        }

        /// <summary>
        /// Read-only; handlers cannot change the name passed to the constructor.
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
        }
    }
}
