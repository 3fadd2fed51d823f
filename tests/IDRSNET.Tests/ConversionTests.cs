/*
 * Checks ConversionUtils on native memory laid out by hand: advanced barcode parameters, barcode
 * types, orientation bits, booleans, strings and rectangles, and what each conversion returns for
 * a null pointer.
 */
using IDRS;
using IDRSNET;
using Xunit;

public unsafe class ConversionTests
{
    [Fact]
    public void AdvancedParametersAreReadFromNativeMemoryAndAssigned()
    {
        // Min length 2, max length 9, directions 5 (LeftToRight | TopToBottom) and partial flag 1.
        int* native = stackalloc int[] { 2, 9, 5, 1 };
        var read = ConversionUtils.ConvertToBarcodeAdvancedParameters((IDRS_BARCODE_ADVANCED_PARAMETERS*)native);
        // op_Assign copies all four fields onto an object that starts at zero.
        var parameters = new CIDRSBarcodeAdvancedParameters(0, 0, eBarcodeDirection.None, false).op_Assign(read);
        Assert.Equal(2, parameters.MinLength);
        Assert.Equal(9, parameters.MaxLength);
        Assert.Equal(eBarcodeDirection.LeftToRight | eBarcodeDirection.TopToBottom, parameters.DetectionDirections);
        Assert.True(parameters.DetectPartialBarcodes);
        // A value with no named member still keeps its number through both casts.
        Assert.Equal((eBarcodeType)7, ConversionUtils.ConvertIdrsBarcodeType(ConversionUtils.ConvertToIdrsBarcodeType((eBarcodeType)7)));
        Assert.Equal(3u, ConversionUtils.GetEnumeratorCount(new[] { 'a', 'b', 'c' }));
    }

    [Fact]
    public void PartialFlagIsAnyNonZeroAndDirectionsAreTheLowByte()
    {
        // Only the low byte 0x08 of 0x108 becomes a direction, so just BottomToTop remains; the
        // partial flag -7 is non-zero and so reads as true.
        int* native = stackalloc int[] { 0, 0, 0x108, -7 };
        var read = ConversionUtils.ConvertToBarcodeAdvancedParameters((IDRS_BARCODE_ADVANCED_PARAMETERS*)native);
        Assert.True(read.DetectPartialBarcodes);
        Assert.Equal(eBarcodeDirection.BottomToTop, read.DetectionDirections);
        native[3] = 0;
        Assert.False(ConversionUtils.ConvertToBarcodeAdvancedParameters((IDRS_BARCODE_ADVANCED_PARAMETERS*)native).DetectPartialBarcodes);
    }

    [Fact]
    public void OrientationBitsGoToFlagsAndBack()
    {
        // 10 is bits 2 and 8.
        Assert.Equal(eBarcodeDirection.RightToLeft | eBarcodeDirection.BottomToTop, ConversionUtils.ConvertIdrsOrientation(10));
        // All sixteen combinations of the four direction bits survive the round trip.
        for (uint bits = 0; bits < 16; bits++)
        {
            Assert.Equal(bits, ConversionUtils.ConvertToIdrsOrientation(ConversionUtils.ConvertIdrsOrientation(bits)));
        }
    }

    [Fact]
    public void OnlyOneIsTrue()
    {
        // Unlike the partial flag, only exactly 1 maps to true, so 2 and -1 both give false.
        Assert.True(ConversionUtils.ConvertIdrsBool(1));
        Assert.False(ConversionUtils.ConvertIdrsBool(0));
        Assert.False(ConversionUtils.ConvertIdrsBool(2));
        Assert.False(ConversionUtils.ConvertIdrsBool(-1));
    }

    [Fact]
    public void NativeStringsAndRectsConvertAndNullStaysNull()
    {
        fixed (char* wide = "wide")
        {
            Assert.Equal("wide", ConversionUtils.ConvertIdrsCWstrToString((ushort*)wide));
        }
        sbyte* narrow = stackalloc sbyte[] { 0x61, 0x62, 0 };
        Assert.Equal("ab", ConversionUtils.ConvertIdrsCstrToString(narrow));
        int* rect = stackalloc int[] { 1, 2, 3, 4 };
        Assert.Equal(new CIDRSRect(1, 2, 3, 4), ConversionUtils.ConvertIdrsRect((IDRS_RECT*)rect));
        Assert.Null(ConversionUtils.ConvertIdrsCWstrToString(null));
        Assert.Null(ConversionUtils.ConvertIdrsCstrToString(null));
        Assert.Null(ConversionUtils.ConvertIdrsRect(null));
        // A null pointer passed to the constructor gives the default rectangle, whereas
        // ConvertIdrsRect returns null for it.
        Assert.Equal(new CIDRSRect(), new CIDRSRect((IDRS_RECT*)null));
    }
}
