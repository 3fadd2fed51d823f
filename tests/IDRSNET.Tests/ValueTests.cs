/*
 * Checks CIDRSRect, CIDRSColor and CIDRSImageSize: building them from native memory by field
 * offset, copying them with op_Assign, comparing them by value, and hashing that agrees with that
 * comparison.
 */
using System.Collections.Generic;
using IDRS;
using IDRSNET;
using Xunit;

public unsafe class ValueTests
{
    [Fact]
    public void RectIsMadeFromNativeCopiedAndCompared()
    {
        int* native = stackalloc int[] { 1, 2, 3, 4 };
        var rect = new CIDRSRect((IDRS_RECT*)native);
        var copy = new CIDRSRect().op_Assign(rect);
        Assert.Equal(new CIDRSRect(1, 2, 3, 4), copy);
        // Differing only in Right is enough to make the two rectangles unequal.
        Assert.NotEqual(new CIDRSRect(1, 2, 3, 5), copy);
        Assert.Equal(new CIDRSColor(9, 8, 7), new CIDRSColor().op_Assign(new CIDRSColor(9, 8, 7)));
        Assert.Equal(new CIDRSImageSize(1, 2, 3, 4), new CIDRSImageSize().op_Assign(new CIDRSImageSize(1, 2, 3, 4)));
    }

    [Fact]
    public void NativeLayoutsAreReadByOffset()
    {
        int* rect = stackalloc int[] { 10, 20, 30, 40 };
        var r = new CIDRSRect((IDRS_RECT*)rect);
        Assert.Equal(new[] { 10, 20, 30, 40 }, new[] { r.Top, r.Left, r.Bottom, r.Right });
        byte* color = stackalloc byte[] { 1, 2, 3 };
        var c = new CIDRSColor((IDRS_COLOR*)color);
        // The native color bytes are blue, green and red, so {1, 2, 3} reads as red 3, green 2 and
        // blue 1.
        Assert.Equal(new byte[] { 3, 2, 1 }, new[] { c.Red, c.Green, c.Blue });
        int* size = stackalloc int[] { 5, 6, 7, -1 };
        var s = new CIDRSImageSize((IDRS_IMAGE_SIZE*)size);
        // -1 read as unsigned becomes uint.MaxValue.
        Assert.Equal(new uint[] { 5, 6, 7, uint.MaxValue }, new[] { s.Width, s.Height, s.ByteWidth, s.ImageSize });
    }

    [Fact]
    public void EqualValuesHashAlike()
    {
        // HashSet checks the hash before Equals, so equal values must hash alike for these lookups
        // to succeed.
        var set = new HashSet<object> { new CIDRSRect(1, 2, 3, 4), new CIDRSColor(1, 2, 3), new CIDRSImageSize(1, 2, 3, 4) };
        Assert.Contains(new CIDRSRect(1, 2, 3, 4), set);
        Assert.Contains(new CIDRSColor(1, 2, 3), set);
        Assert.Contains(new CIDRSImageSize(1, 2, 3, 4), set);
        // The same bytes in another order make a different color.
        Assert.DoesNotContain(new CIDRSColor(3, 2, 1), set);
    }
}
