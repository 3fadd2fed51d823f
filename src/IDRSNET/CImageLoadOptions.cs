/*
 * Owns a native image-load options object created for a given file format, and frees it once in
 * Dispose or the finalizer. Format reads the format back from that native object. GC.KeepAlive
 * holds this instance alive until the native call returns, so the finalizer cannot free the object
 * while the call is running.
 */
using IDRS;
using System;

namespace IDRSNET {
    public partial class CImageLoadOptions : IDisposable {
        public unsafe FileFormat Format {
            get {
                FileFormat result;
                try {
                    result = (FileFormat)Module1.cfs(m_objImageLoadOptions);
                } finally {
                    // Without this, the instance could be collected once the field has been read,
                    // and its finalizer could delete the native object during cfs.
                    GC.KeepAlive(this);
                }
                return result;
            }
        }

        protected unsafe CImageLoadOptions() {
            // With a null pointer, Dispose has nothing to free.
            m_objImageLoadOptions = null;
        }

        protected unsafe CImageLoadOptions(FileFormat argFormat) {
            m_objImageLoadOptions = Module1.NewImageLoadOptions((int)argFormat);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual unsafe void Dispose(bool disposing) {
            if (m_objImageLoadOptions != null) {
                Module1.delete(m_objImageLoadOptions);
                m_objImageLoadOptions = null;
            }
        }

        ~CImageLoadOptions() {
            Dispose(false);
        }

        internal unsafe IDRS.CImageLoadOptions* m_objImageLoadOptions;
    }
}
