/*
 * Hands a pixel buffer to the native imaging layer. The constructor copies the managed bytes into
 * native memory, fills a native size struct from the CIDRSImageSize, and creates native pixels
 * over that copy. The instance owns both the native pixels object and the copied bytes, and dhg
 * frees them. Both disposal paths end in dhg. ColorMode reads from the native object and uses
 * GC.KeepAlive to keep this instance alive over the call.
 */
using IDRS;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace IDRSNET {
    public partial class CImagePixels : IDisposable {
        public unsafe ColorMode ColorMode {
            get {
                ColorMode result;
                try {
                    result = (ColorMode)Module1.cfm(m_pImagePixels);
                } finally {
                    GC.KeepAlive(this);
                }
                return result;
            }
        }

        public unsafe CImagePixels() {
            m_pImagePixels = null;
            m_pUnmanagedDataCopy = null;
        }

        /// <summary>
        /// Copies the bytes to native memory and makes the native pixels over that copy.
        /// </summary>
        public unsafe CImagePixels(ColorMode argColorMode, CIDRSImageSize argImageSize, byte[] xPixels) {
            // The size struct lives on the stack and only needs to last for the NewImagePixels
            // call.
            IDRS.IDRS_IMAGE_SIZE idrsImageSize;
            // The copy is made first so that the native pixels get a buffer that later changes to
            // the managed array cannot touch.
            m_pUnmanagedDataCopy = ConvertToByteBuffer(xPixels);
            m_pImagePixels = Module1.NewImagePixels((int)argColorMode, ConvertToIdrsImageSize(&idrsImageSize, argImageSize), m_pUnmanagedDataCopy);
        }

        private void ReleaseResources() {
            dhg();
        }

        /// <summary>
        /// Each unsigned field is stored as a 32-bit int at offsets 0, 4, 8 and 12, so 4294967295
        /// becomes -1.
        /// </summary>
        private unsafe IDRS.IDRS_IMAGE_SIZE* ConvertToIdrsImageSize(IDRS.IDRS_IMAGE_SIZE* t, CIDRSImageSize argImageSize) {
            *(int*)t = (int)argImageSize.Width;
            *(int*)((byte*)t + 4) = (int)argImageSize.Height;
            *(int*)((byte*)t + 8) = (int)argImageSize.ByteWidth;
            *(int*)((byte*)t + 12) = (int)argImageSize.ImageSize;
            return t;
        }

        /// <summary>
        /// A null array throws at .Length before anything is allocated. An empty array asks for 0
        /// bytes and copies nothing.
        /// </summary>
        private unsafe byte* ConvertToByteBuffer(byte[] xPixels) {
            int length = xPixels.Length;
            byte* ptr = (byte*)Module1.@new((uint)length);
            int i = 0;
            if (0 < length) {
                do {
                    *(ptr + i) = xPixels[i];
                    i = i + 1;
                }
                while (i < length);
            }
            return ptr;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                ReleaseResources();
            } else {
                dhg();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe void dhg() {
            // The pixels object is freed before the buffer it was made over.
            if (m_pImagePixels != null) {
                Module1.delete(m_pImagePixels);
                m_pImagePixels = null;
            }
            if (m_pUnmanagedDataCopy != null) {
                Module1.delete(m_pUnmanagedDataCopy);
                m_pUnmanagedDataCopy = null;
            }
        }

        ~CImagePixels() {
            Dispose(false);
        }

        internal unsafe IDRS.CImagePixels* m_pImagePixels;

        /// <summary>
        /// This is the native copy of the caller's bytes. It belongs to this instance, not to the
        /// native pixels object.
        /// </summary>
        internal unsafe byte* m_pUnmanagedDataCopy;
    }
}
