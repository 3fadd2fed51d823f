/*
 * Owns one native barcode result set and frees it once, from Dispose or else from the finalizer;
 * the null check and reset make any further call do nothing.
 */
using IDRS;
using System;

namespace IDRSNET
{
    public partial class CBarcodeResultSet : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (m_pUnmanagedObject != null)
            {
                Module1.delete(m_pUnmanagedObject);
                m_pUnmanagedObject = null;
            }
        }

        ~CBarcodeResultSet()
        {
            Dispose(false);
        }

        /// <summary>
        /// This is the owned native set. It is null after disposal.
        /// </summary>
        internal unsafe IDRS.CBarcodeResultSet* m_pUnmanagedObject;
    }
}
