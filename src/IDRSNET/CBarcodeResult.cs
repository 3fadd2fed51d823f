/*
 * Wraps one native barcode result, which is made in the constructor and freed once, from Dispose
 * or else from the finalizer. Each property reads or writes a field of that native object through
 * Module1 accessors on m_pUnmanagedObject. The orientation getter turns the native bit mask into
 * eBarcodeDirection flags, and the setter hands the reverse work to
 * ConversionUtils.ConvertToIdrsOrientation. Properties need a live object: after disposal the
 * pointer is null and is passed to the native calls without a check.
 */
using IDRS;
using System;

namespace IDRSNET
{
    public partial class CBarcodeResult : IDisposable
    {
        public unsafe byte ConfidenceLevel
        {
            get
            {
                return Module1.chn(m_pUnmanagedObject);
            }
            set
            {
                Module1.cho(m_pUnmanagedObject, value);
            }
        }

        public unsafe eBarcodeType BarcodeType
        {
            get
            {
                return (eBarcodeType)Module1.chp(m_pUnmanagedObject);
            }
            set
            {
                // The enum is cast straight across, so eBarcodeType and the native type must share
                // numeric values.
                Module1.chq(m_pUnmanagedObject, (IDRS.IDRS_BARCODE_TYPE)value);
            }
        }

        public unsafe uint CustomBarcodeType
        {
            get
            {
                return Module1.chr(m_pUnmanagedObject);
            }
            set
            {
                Module1.chs(m_pUnmanagedObject, value);
            }
        }

        public unsafe eBarcodeDirection Orientation
        {
            get
            {
                // Each native bit adds one flag. For example, 5 (bits 1 and 4) gives LeftToRight |
                // TopToBottom, and bits above 8 are ignored.
                uint uiOrientation = Module1.cht(m_pUnmanagedObject);
                eBarcodeDirection eBarcodeDirection = eBarcodeDirection.None;
                if ((uiOrientation & 1U) != 0U)
                {
                    eBarcodeDirection = eBarcodeDirection.LeftToRight;
                }
                if ((uiOrientation & 2U) != 0U)
                {
                    eBarcodeDirection |= eBarcodeDirection.RightToLeft;
                }
                if ((uiOrientation & 4U) != 0U)
                {
                    eBarcodeDirection |= eBarcodeDirection.TopToBottom;
                }
                if ((uiOrientation & 8U) != 0U)
                {
                    eBarcodeDirection |= eBarcodeDirection.BottomToTop;
                }
                return eBarcodeDirection;
            }
            set
            {
                // This is the reverse of the getter, so LeftToRight | TopToBottom is stored as 5.
                Module1.chu(m_pUnmanagedObject, ConversionUtils.ConvertToIdrsOrientation(value));
            }
        }

        public unsafe uint BarcodeEngineUniqueIdentifier
        {
            get
            {
                return Module1.chw(m_pUnmanagedObject);
            }
            set
            {
                Module1.chx(m_pUnmanagedObject, value);
            }
        }

        public unsafe CBarcodeResult()
        {
            m_pUnmanagedObject = Module1.NewBarcodeResult();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The native object is freed whatever the value of disposing. Resetting the pointer to
        /// null makes a second call do nothing.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (m_pUnmanagedObject != null)
            {
                Module1.delete(m_pUnmanagedObject);
                m_pUnmanagedObject = null;
            }
        }

        /// <summary>
        /// This only runs when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~CBarcodeResult()
        {
            Dispose(false);
        }

        /// <summary>
        /// This is the native object the instance owns. It is null once disposed.
        /// </summary>
        internal unsafe IDRS.CBarcodeResult* m_pUnmanagedObject;
    }
}
