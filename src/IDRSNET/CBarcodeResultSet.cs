using IDRS;
using Microsoft.VisualC;
using System;

namespace IDRSNET
{
    public partial class CBarcodeResultSet : IDisposable
    {
        /// <summary>
        /// Native cleanup happens in Dispose(bool); SuppressFinalize stops it from running a second
        /// time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal unsafe IDRS.CBarcodeResultSet* m_pUnmanagedObject;
    }
}
