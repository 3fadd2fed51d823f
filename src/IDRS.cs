using System.Runtime.InteropServices;

namespace IDRS
{
	// The native engine's types, opaque: the library reads and writes their fields by offset.

	/// <summary>
	/// top, left, bottom and right: four ints.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct IDRS_RECT
	{
	}

	/// <summary>
	/// blue, green and red: three bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 3)]
	internal struct IDRS_COLOR
	{
	}

	/// <summary>
	/// width, height, byte width and image size: four ints.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct IDRS_IMAGE_SIZE
	{
	}

	/// <summary>
	/// min length, max length, direction and partial flag: four ints.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct IDRS_BARCODE_ADVANCED_PARAMETERS
	{
	}

	internal enum IDRS_BARCODE_TYPE
	{
		Code128
	}

	internal struct ILogger
	{
		internal enum eSeverityLevel
		{
		}
	}

	internal struct CBarcodeResult
	{
	}

	internal struct CBarcodeResultSet
	{
	}

	internal struct CIDRS
	{
	}

	internal struct CImageLoadOptions
	{
	}

	internal struct CImageOptions
	{
	}

	internal struct CImagePixels
	{
	}
}
