/*
 * Abstract base that records a file format and may own a native image options pointer. That
 * pointer is freed once, in Dispose or else in the finalizer. The constructor leaves the pointer
 * null, and the format is kept on the managed side only.
 */
using IDRS;
using System;

namespace IDRSNET {
    public abstract partial class CImageOptions : IDisposable {
        FileFormat Format {
            get {
                return m_FileFormat;
            }

            set {
                m_FileFormat = value;
            }
        }

        public CImageOptions() {
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual unsafe void Dispose(bool disposing) {
            // The null check and reset make repeated disposal do nothing.
            if (m_objImageOptions != null) {
                Module1.delete(m_objImageOptions);
                m_objImageOptions = null;
            }
        }

        ~CImageOptions() {
            Dispose(false);
        }

        internal FileFormat m_FileFormat;
        internal unsafe IDRS.CImageOptions* m_objImageOptions;
    }
}
