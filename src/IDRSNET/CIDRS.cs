using System;
using Microsoft.VisualC;
using System.Runtime.ExceptionServices;

namespace IDRSNET {
    public partial class CIDRS : IDisposable {
        internal unsafe IDRS.CIDRS* m_pCIDRS;

        internal unsafe CLoggerHelper* m_pLoggerHelper;

        private void ReleaseResources() {
            dhi();
        }

        /// <summary>
        /// Both the disposing and finalizer paths reach dhi().
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                ReleaseResources();
            } else {
                dhi();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
