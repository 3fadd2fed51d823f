/*
 * Holds barcode detection settings as plain managed values: minimum and maximum length, the
 * allowed directions as flags, and whether partial barcodes are reported. No check keeps the
 * minimum below the maximum or limits either value. op_Assign gives copy-assignment into an
 * existing instance.
 */
using System.Runtime.CompilerServices;

namespace IDRSNET
{
	public class CIDRSBarcodeAdvancedParameters
	{
		private int m_iMinLength;

		private int m_iMaxLength;

		private eBarcodeDirection m_bDetectionDirections;

		private bool m_bDetectPartialBarcodes;

		/// <summary>
		/// The values are stored exactly as given, with no range check.
		/// </summary>
		public CIDRSBarcodeAdvancedParameters(int iMinLength, int iMaxLength, eBarcodeDirection bDetectionDirections, bool bDetectPartialBarcodes)
		{
			m_iMinLength = iMinLength;
			m_iMaxLength = iMaxLength;
			m_bDetectionDirections = bDetectionDirections;
			m_bDetectPartialBarcodes = bDetectPartialBarcodes;
		}

        [SpecialName]
		public CIDRSBarcodeAdvancedParameters op_Assign(CIDRSBarcodeAdvancedParameters argBAPToAssign)
		{
			// Assigning an instance to itself copies nothing. Either way this is returned, so
			// assignments can be chained.
			if (this != argBAPToAssign)
			{
				m_iMinLength = argBAPToAssign.m_iMinLength;
				m_iMaxLength = argBAPToAssign.m_iMaxLength;
				m_bDetectionDirections = argBAPToAssign.m_bDetectionDirections;
				m_bDetectPartialBarcodes = argBAPToAssign.m_bDetectPartialBarcodes;
			}
			return this;
		}

		public int MinLength
		{
			get
			{
				return m_iMinLength;
			}
			set
			{
				m_iMinLength = value;
			}
		}

		public int MaxLength
		{
			get
			{
				return m_iMaxLength;
			}
			set
			{
				m_iMaxLength = value;
			}
		}

		public eBarcodeDirection DetectionDirections
		{
			get
			{
				return m_bDetectionDirections;
			}
			set
			{
				m_bDetectionDirections = value;
			}
		}

		public bool DetectPartialBarcodes
		{
			get
			{
				return m_bDetectPartialBarcodes;
			}
			set
			{
				m_bDetectPartialBarcodes = value;
			}
		}
	}
}
