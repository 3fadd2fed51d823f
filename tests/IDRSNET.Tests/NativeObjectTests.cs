/*
 * Checks the managed owners of native objects. Values set through properties read back unchanged,
 * and constructors copy their inputs into native memory. Dispose and the finalizer each release
 * that memory and null the pointers, and a second Dispose does not throw. The nested subclasses
 * let the tests construct CImageLoadOptions, CImageOptions and CObjIdrs.
 */
using System.Reflection;
using IDRSNET;
using Xunit;

public unsafe class NativeObjectTests
{
    private class LoadOptions : CImageLoadOptions
    {
        public LoadOptions(FileFormat argFormat) : base(argFormat) { }
    }

    private class Options : CImageOptions
    {
    }

    private class Engine : CObjIdrs
    {
        public Engine(CIDRS argIdrs) : base(argIdrs) { }
    }

    [Fact]
    public void BarcodeResultFieldsRoundTripThroughTheNativeResult()
    {
        var result = new CBarcodeResult();
        result.ConfidenceLevel = 87;
        result.BarcodeType = (eBarcodeType)6;
        result.CustomBarcodeType = 1234;
        result.Orientation = eBarcodeDirection.LeftToRight | eBarcodeDirection.TopToBottom;
        result.BarcodeEngineUniqueIdentifier = 42;
        Assert.Equal(87, result.ConfidenceLevel);
        Assert.Equal((eBarcodeType)6, result.BarcodeType);
        Assert.Equal(1234u, result.CustomBarcodeType);
        Assert.Equal(eBarcodeDirection.LeftToRight | eBarcodeDirection.TopToBottom, result.Orientation);
        Assert.Equal(5u, Module1.cht(result.m_pUnmanagedObject));
        Assert.Equal(42u, result.BarcodeEngineUniqueIdentifier);
        result.Dispose();
        // Dispose nulls the pointer, so the second call finds nothing to release.
        Assert.True(result.m_pUnmanagedObject == null);
        result.Dispose();
    }

    [Fact]
    public void ImagePixelsCopyTheBytesToNativeMemory()
    {
        // The four bytes are copied into m_pUnmanagedDataCopy, which the test reads directly.
        var pixels = new CImagePixels((ColorMode)2, new CIDRSImageSize(2, 2, 2, 4), new byte[] { 1, 2, 3, 255 });
        Assert.Equal((ColorMode)2, pixels.ColorMode);
        Assert.Equal(new byte[] { 1, 2, 3, 255 }, new[] { pixels.m_pUnmanagedDataCopy[0], pixels.m_pUnmanagedDataCopy[1], pixels.m_pUnmanagedDataCopy[2], pixels.m_pUnmanagedDataCopy[3] });
        var options = new LoadOptions((FileFormat)3);
        Assert.Equal((FileFormat)3, options.Format);
        pixels.Dispose();
        options.Dispose();
        Assert.True(pixels.m_pImagePixels == null && pixels.m_pUnmanagedDataCopy == null);
        Assert.True(options.m_objImageLoadOptions == null);
    }

    [Fact]
    public void EngineHandleReleasesItsEngineAndLoggerHelper()
    {
        // Builds the engine by hand with native memory and a logger helper whose root is at +4, so
        // that Dispose has both to release.
        var idrs = new CIDRS();
        idrs.m_pCIDRS = (IDRS.CIDRS*)Module1.@new(16);
        idrs.m_pLoggerHelper = (CLoggerHelper*)Module1.@new(8);
        Module1.ConstructLoggerRoot((LoggerRoot*)((byte*)idrs.m_pLoggerHelper + 4));
        // Handle returns the same CIDRS that was passed to the CObjIdrs constructor.
        Assert.Same(idrs, new Engine(idrs).Handle);
        idrs.Dispose();
        Assert.True(idrs.m_pCIDRS == null && idrs.m_pLoggerHelper == null);
        idrs.Dispose();
    }

    [Fact]
    public void FinalizersReleaseTheNativeObjects()
    {
        var result = new CBarcodeResult();
        var set = new CBarcodeResultSet { m_pUnmanagedObject = (IDRS.CBarcodeResultSet*)Module1.@new(8) };
        // A default size with an empty byte array is still accepted.
        var pixels = new CImagePixels((ColorMode)1, new CIDRSImageSize(), new byte[0]);
        var loadOptions = new LoadOptions((FileFormat)1);
        var options = new Options { m_objImageOptions = (IDRS.CImageOptions*)Module1.@new(8) };
        var idrs = new CIDRS { m_pCIDRS = (IDRS.CIDRS*)Module1.@new(8) };
        foreach (object owner in new object[] { result, set, pixels, loadOptions, options, idrs })
        {
            // Invoking object.Finalize by reflection dispatches to each type's override, so each
            // owner is finalized now instead of whenever the collector runs.
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, null);
        }
        Assert.True(result.m_pUnmanagedObject == null && set.m_pUnmanagedObject == null);
        Assert.True(pixels.m_pImagePixels == null && pixels.m_pUnmanagedDataCopy == null);
        Assert.True(loadOptions.m_objImageLoadOptions == null && options.m_objImageOptions == null && idrs.m_pCIDRS == null);
    }
}
