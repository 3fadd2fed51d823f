/*
 * Holds a rectangle as signed top, left, bottom and right edges. It is built from a native rect,
 * from signed or unsigned values, or as all zeros. The native rect is read in that field order at
 * offsets 0, 4, 8 and 12. A null pointer gives an all-zero rect here, whereas
 * ConversionUtils.ConvertIdrsRect returns null for a null pointer. Nothing checks that top is at
 * most bottom or that left is at most right.
 */
using IDRS;
using System.Runtime.CompilerServices;

namespace IDRSNET
{
	public class CIDRSRect
	{
		private int m_iTop;

		private int m_iLeft;

		private int m_iBottom;

		private int m_iRight;

		internal unsafe CIDRSRect(IDRS_RECT* pRect)
		{
			if (pRect != null)
			{
				m_iTop = *(int*)pRect;
				m_iLeft = *(int*)((byte*)pRect + 4);
				m_iBottom = *(int*)((byte*)pRect + 8);
				m_iRight = *(int*)((byte*)pRect + 12);
				// Returning here stops the zero-fill below from overwriting the values just read.
				return;
			}
			m_iTop = 0;
			m_iLeft = 0;
			m_iBottom = 0;
			m_iRight = 0;
		}

		public CIDRSRect(uint uiTop, uint uiLeft, uint uiBottom, uint uiRight)
		{
			// Each unsigned value is reinterpreted as signed, so 4294967295 becomes -1.
			m_iTop = (int)uiTop;
			m_iLeft = (int)uiLeft;
			m_iBottom = (int)uiBottom;
			m_iRight = (int)uiRight;
		}

		public CIDRSRect(int iTop, int iLeft, int iBottom, int iRight)
		{
			m_iTop = iTop;
			m_iLeft = iLeft;
			m_iBottom = iBottom;
			m_iRight = iRight;
		}

		public CIDRSRect()
		{
			m_iTop = 0;
			m_iLeft = 0;
			m_iBottom = 0;
			m_iRight = 0;
		}

        [SpecialName]
		public CIDRSRect op_Assign(CIDRSRect argRectToAssign)
		{
			if (this != argRectToAssign)
			{
				m_iTop = argRectToAssign.m_iTop;
				m_iLeft = argRectToAssign.m_iLeft;
				m_iBottom = argRectToAssign.m_iBottom;
				m_iRight = argRectToAssign.m_iRight;
			}
			return this;
		}

		public override bool Equals(object argOther)
		{
			bool result;
			// The types must match exactly, so an instance of a derived type never equals a plain
			// CIDRSRect.
			if (argOther != null && GetType() == argOther.GetType())
			{
				CIDRSRect other = (CIDRSRect)argOther;
				result = (m_iTop == other.m_iTop && m_iLeft == other.m_iLeft && m_iBottom == other.m_iBottom && m_iRight == other.m_iRight);
			}
			else
			{
				result = false;
			}
			return result;
		}

		public override int GetHashCode()
		{
			// For example, top 1, left 2, bottom 3 and right 4 give ((1*31+2)*31+3)*31+4 = 31810.
			return ((m_iTop * 31 + m_iLeft) * 31 + m_iBottom) * 31 + m_iRight;
		}

		public int Top
		{
			get
			{
				return m_iTop;
			}
		}

		public int Left
		{
			get
			{
				return m_iLeft;
			}
		}

		public int Bottom
		{
			get
			{
				return m_iBottom;
			}
		}

		public int Right
		{
			get
			{
				return m_iRight;
			}
		}
	}
}
