/*
 * Static helpers that turn native values into managed ones and back: C strings, rectangles,
 * booleans, orientation bit masks, barcode types and the packed advanced-parameter struct. The
 * pointer helpers return null for a null pointer rather than an empty object. Orientation bits 1,
 * 2, 4 and 8 map to LeftToRight, RightToLeft, TopToBottom and BottomToTop in both directions, so a
 * round trip keeps those four flags and drops any other bits. Barcode types are cast straight
 * across, so the two enums must share numeric values.
 */
using IDRS;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IDRSNET
{
	internal class ConversionUtils
	{
		public const int MaxPath = 260;

		/// <summary>
		/// The string is read as null-terminated UTF-16.
		/// </summary>
		public static unsafe string ConvertIdrsCWstrToString(ushort* strValue)
		{
			if (strValue == null)
			{
				return null;
			}
			return Marshal.PtrToStringUni(new IntPtr(strValue));
		}

		/// <summary>
		/// The string is read as null-terminated ANSI text in the system code page.
		/// </summary>
		public static unsafe string ConvertIdrsCstrToString(sbyte* strValue)
		{
			if (strValue == null)
			{
				return null;
			}
			return Marshal.PtrToStringAnsi(new IntPtr(strValue));
		}

		public static unsafe CIDRSRect ConvertIdrsRect(IDRS_RECT* pRectangle)
		{
			if (pRectangle == null)
			{
				return null;
			}
			return new CIDRSRect(pRectangle);
		}

		/// <summary>
		/// Walks the whole sequence once, so a lazy sequence is fully run. An empty sequence gives
		/// 0.
		/// </summary>
		public static uint GetEnumeratorCount<T>(IEnumerable<T> argEnum)
		{
			uint count = 0U;
			IEnumerator<T> enumerator = argEnum.GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					count += 1U;
				}
				while (enumerator.MoveNext());
			}
			return count;
		}

		/// <summary>
		/// Only exactly 1 counts as true, so 2 or -1 give false.
		/// </summary>
		public static bool ConvertIdrsBool(int bBoolean)
		{
			return bBoolean == 1;
		}

		public static eBarcodeDirection ConvertIdrsOrientation(uint uiOrientation)
		{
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

		/// <summary>
		/// Each flag adds its bit. For example, LeftToRight | BottomToTop gives 9.
		/// </summary>
		public static uint ConvertToIdrsOrientation(eBarcodeDirection evBarcodeDirection)
		{
			uint result = 0U;
			if ((evBarcodeDirection & eBarcodeDirection.BottomToTop) == eBarcodeDirection.BottomToTop)
			{
				result = 8U;
			}
			if ((evBarcodeDirection & eBarcodeDirection.LeftToRight) == eBarcodeDirection.LeftToRight)
			{
				result |= 1U;
			}
			if ((evBarcodeDirection & eBarcodeDirection.RightToLeft) == eBarcodeDirection.RightToLeft)
			{
				result |= 2U;
			}
			if ((evBarcodeDirection & eBarcodeDirection.TopToBottom) == eBarcodeDirection.TopToBottom)
			{
				result |= 4U;
			}
			return result;
		}

		public static IDRS_BARCODE_TYPE ConvertToIdrsBarcodeType(eBarcodeType btBcType)
		{
			return (IDRS_BARCODE_TYPE)btBcType;
		}

		public static eBarcodeType ConvertIdrsBarcodeType(IDRS_BARCODE_TYPE evBarcodeType)
		{
			return (eBarcodeType)evBarcodeType;
		}

		public unsafe static CIDRSBarcodeAdvancedParameters ConvertToBarcodeAdvancedParameters(IDRS_BARCODE_ADVANCED_PARAMETERS* argBarcodeAdvancedParams)
		{
			// Any nonzero int at offset 12 counts as true, unlike ConvertIdrsBool, which accepts
			// only 1.
			bool bDetectPartialBarcodes = *(int*)((byte*)argBarcodeAdvancedParams + 12) != 0;
			// Only the single byte at offset 8 is read. That byte is enough, because only bits 1
			// through 8 are decoded below.
			uint uiOrientation = *((byte*)argBarcodeAdvancedParams + 8);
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
			// The minimum length is read from offset 0 and the maximum from offset 4.
			return new CIDRSBarcodeAdvancedParameters(*(int*)argBarcodeAdvancedParams, *(int*)((byte*)argBarcodeAdvancedParams + 4), eBarcodeDirection, bDetectPartialBarcodes);
		}
	}
}
