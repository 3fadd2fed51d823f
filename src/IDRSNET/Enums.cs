using System;

namespace IDRSNET
{
	/// <summary>
	/// The native orientation bits: 1, 2, 4 and 8.
	/// </summary>
	[Flags]
	public enum eBarcodeDirection
	{
		None = 0,
		LeftToRight = 1,
		RightToLeft = 2,
		TopToBottom = 4,
		BottomToTop = 8
	}

	/// <summary>
	/// Cast to and from IDRS_BARCODE_TYPE, so both keep the same numbers.
	/// </summary>
	public enum eBarcodeType
	{
		Code128
	}

	public enum ErrorCode
	{
		Success = 0
	}

	public enum FileFormat
	{
	}

	public enum ColorMode
	{
		Greyscale
	}
}
