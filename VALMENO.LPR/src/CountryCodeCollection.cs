/*
 * Wraps a native country-code collection held through a handle, forwarding each operation to a
 * DTKLPRDLL function. The public constructor has the native side create the collection, while the
 * internal one adopts an existing handle, which this object will later destroy. Dispose or the
 * finalizer destroys the handle and zeroes it.
 */
using System;

namespace VALMENO.LPR
{
    public class CountryCodeCollection : IDisposable
    {
        /// <summary>
        /// Zero means no native collection; resetting it after Destroy keeps Dispose and the
        /// finalizer from destroying the same handle twice.
        /// </summary>
        internal IntPtr hCountryCodeCollection = IntPtr.Zero;

        public CountryCodeCollection()
        {
            DTKLPRDLL.CountryCodeCollection_Create(ref hCountryCodeCollection);
        }
        internal CountryCodeCollection( IntPtr hCountryCodeCollection)
        {
            this.hCountryCodeCollection = hCountryCodeCollection;
        }
        ~CountryCodeCollection()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (hCountryCodeCollection != IntPtr.Zero)
            {
                DTKLPRDLL.CountryCodeCollection_Destroy(hCountryCodeCollection);
                hCountryCodeCollection = IntPtr.Zero;
            }
        }

        public Int32 Count
        {
            get
            {
                // Starts at 0, so 0 is returned if the native call leaves it unwritten.
                Int32 rval=0;
                DTKLPRDLL.CountryCodeCollection_get_Count(hCountryCodeCollection,ref rval);
                return rval;
            }
        }

        public CountryCodeEnum this[Int32 index]
        {
            get
            {
                // The index is passed on unchecked, and the returned integer is cast to the enum
                // without validation.
                int rval = 0;
                DTKLPRDLL.CountryCodeCollection_get_Item(hCountryCodeCollection, index, ref rval);
                return (CountryCodeEnum)rval;
            }
        }

        public void Add(CountryCodeEnum val)
        {
            // Enum values cross the native boundary as Int32.
            DTKLPRDLL.CountryCodeCollection_Add(hCountryCodeCollection, (Int32)val);
        }
        public void Remove(CountryCodeEnum val)
        {
            DTKLPRDLL.CountryCodeCollection_Remove(hCountryCodeCollection, (Int32)val);
        }
        public void RemoveAt(Int32 index)
        {
            DTKLPRDLL.CountryCodeCollection_RemoveAt(hCountryCodeCollection, index);
        }
        public void Clear()
        {
            DTKLPRDLL.CountryCodeCollection_Clear(hCountryCodeCollection);
        }
    }
}
