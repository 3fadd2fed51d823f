/*
 * Owns the native engine and a logger helper and frees both in dhi. Both branches of Dispose(bool)
 * end in that call, so explicit disposal and finalization do the same work. dhi nulls each pointer
 * after freeing it, so running it again does nothing.
 */
using System;
using System.Runtime.ExceptionServices;

namespace IDRSNET {
    public partial class CIDRS : IDisposable {
        internal unsafe IDRS.CIDRS* m_pCIDRS;

        internal unsafe CLoggerHelper* m_pLoggerHelper;

        private void ReleaseResources() {
            dhi();
        }

        /// <summary>
        /// Both branches end in dhi, so the value of disposing does not change what gets freed.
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

        /// <summary>
        /// Releases the logger helper, its root first, then the native engine.
        /// </summary>
        private unsafe void dhi() {
            if (m_pLoggerHelper != null) {
                // The logger root sits 4 bytes into the helper's memory. It is torn down before
                // that memory is deleted on the next line.
                Module1.DestroyLoggerRoot((LoggerRoot*)((byte*)m_pLoggerHelper + 4));
                Module1.delete(m_pLoggerHelper);
                m_pLoggerHelper = null;
            }
            if (m_pCIDRS != null) {
                Module1.delete(m_pCIDRS);
                m_pCIDRS = null;
            }
        }

        ~CIDRS() {
            Dispose(false);
        }
    }
}
