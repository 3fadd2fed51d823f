/*
 * Holds an image's width, height, bytes per row and total byte size as unsigned values. It is
 * built from a native size struct, from explicit values, or as all zeros. The native struct is
 * read as four 32-bit signed integers at offsets 0, 4, 8 and 12, in that order, and each is
 * reinterpreted as unsigned. No check ties ByteWidth or ImageSize to the width and height. Equals
 * compares all four fields, and GetHashCode mixes them with the factor 31.
 */
using IDRS;
using System.Runtime.CompilerServices;

namespace IDRSNET {
    public class CIDRSImageSize {
        private uint m_uiWidth;
        private uint m_uiHeight;
        private uint m_uiByteWidth;
        private uint m_uiImageSize;

        public CIDRSImageSize(uint iWidth, uint iHeight, uint iByteWidth, uint iImageSize) {
            m_uiWidth = iWidth;
            m_uiHeight = iHeight;
            m_uiByteWidth = iByteWidth;
            m_uiImageSize = iImageSize;
        }

        public CIDRSImageSize() {
            m_uiWidth = 0U;
            m_uiHeight = 0U;
            m_uiByteWidth = 0U;
            m_uiImageSize = 0U;
        }

        [SpecialName]
        public CIDRSImageSize op_Assign(CIDRSImageSize argImageSizeToAssign) {
            if (this != argImageSizeToAssign) {
                m_uiWidth = argImageSizeToAssign.m_uiWidth;
                m_uiHeight = argImageSizeToAssign.m_uiHeight;
                m_uiByteWidth = argImageSizeToAssign.m_uiByteWidth;
                m_uiImageSize = argImageSizeToAssign.m_uiImageSize;
            }
            return this;
        }

        public override bool Equals(object argOther) {
            bool result;
            if (argOther != null && GetType() == argOther.GetType()) {
                CIDRSImageSize other = (CIDRSImageSize)argOther;
                result = (m_uiWidth == other.m_uiWidth && m_uiHeight == other.m_uiHeight && m_uiByteWidth == other.m_uiByteWidth && m_uiImageSize == other.m_uiImageSize);
            } else {
                result = false;
            }
            return result;
        }

        public override int GetHashCode() {
            // For example, width 2, height 3, byte width 4 and size 24 give ((2*31+3)*31+4)*31+24
            // = 62613. Larger values wrap around before the final cast to int.
            return (int)(((m_uiWidth * 31 + m_uiHeight) * 31 + m_uiByteWidth) * 31 + m_uiImageSize);
        }

        public uint Width {
            get {
                return m_uiWidth;
            }
        }

        public uint Height {
            get {
                return m_uiHeight;
            }
        }

        public uint ByteWidth {
            get {
                return m_uiByteWidth;
            }
        }

        public uint ImageSize {
            get {
                return m_uiImageSize;
            }
        }

        private void Init() {
            m_uiWidth = 0U;
            m_uiHeight = 0U;
            m_uiByteWidth = 0U;
            m_uiImageSize = 0U;
        }

        internal unsafe CIDRSImageSize(IDRS_IMAGE_SIZE* pUnmanaged) {
            // A negative native value becomes a large unsigned one, so -1 reads as 4294967295.
            m_uiWidth = (uint)(*(int*)pUnmanaged);
            m_uiHeight = (uint)(*(int*)((byte*)pUnmanaged + 4));
            m_uiByteWidth = (uint)(*(int*)((byte*)pUnmanaged + 8));
            m_uiImageSize = (uint)(*(int*)((byte*)pUnmanaged + 12));
        }
    }
}
