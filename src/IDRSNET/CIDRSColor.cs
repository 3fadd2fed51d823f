/*
 * Holds an RGB color as three bytes. It is built from a native color struct, from explicit
 * channels, or as black. The native struct is read blue first at offset 0, then green, then red at
 * offset 2, while the public constructor takes red first. Equality and the hash code use only the
 * three channels, so equal colors hash alike.
 */
using IDRS;
using System.Runtime.CompilerServices;

namespace IDRSNET
{
	public class CIDRSColor
	{
		private byte m_bBlue;

		private byte m_bGreen;

		private byte m_bRed;

		internal unsafe CIDRSColor(IDRS_COLOR* pColor)
		{
			m_bBlue = *(byte*)pColor;
			m_bGreen = *((byte*)pColor + 1);
			m_bRed = *((byte*)pColor + 2);
		}

		/// <summary>
		/// The parameter order is red, green, blue, which is the reverse of the native byte layout.
		/// </summary>
		public CIDRSColor(byte bRed, byte bGreen, byte bBlue)
		{
			m_bBlue = bBlue;
			m_bGreen = bGreen;
			m_bRed = bRed;
		}

		public CIDRSColor()
		{
			m_bBlue = 0;
			m_bGreen = 0;
			m_bRed = 0;
		}

        [SpecialName]
		public CIDRSColor op_Assign(CIDRSColor argColorToAssign)
		{
			if (this != argColorToAssign)
			{
				m_bBlue = argColorToAssign.m_bBlue;
				m_bGreen = argColorToAssign.m_bGreen;
				m_bRed = argColorToAssign.m_bRed;
			}
			return this;
		}

		/// <summary>
		/// Compares only the three channels.
		/// </summary>
		public override bool Equals(object argOther)
		{
			bool result;
			// The types must match exactly, so an instance of a derived type never equals a plain
			// CIDRSColor.
			if (argOther != null && GetType() == argOther.GetType())
			{
				CIDRSColor other = (CIDRSColor)argOther;
				result = (m_bBlue == other.m_bBlue && m_bGreen == other.m_bGreen && m_bRed == other.m_bRed);
			}
			else
			{
				result = false;
			}
			return result;
		}

		public override int GetHashCode()
		{
			// The three channels are packed into 24 bits, so distinct colors never share a hash.
			// For example, red 255, green 0 and blue 16 give 0xFF0010, which is 16711696.
			return (m_bRed << 16) | (m_bGreen << 8) | m_bBlue;
		}

		public byte Blue
		{
			get
			{
				return m_bBlue;
			}
		}

		public byte Green
		{
			get
			{
				return m_bGreen;
			}
		}

		public byte Red
		{
			get
			{
				return m_bRed;
			}
		}
	}
}
