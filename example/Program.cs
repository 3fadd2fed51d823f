/*
 * Runs the public API as a caller would and prints what comes back: barcode result fields set and
 * read back, a 2 x 2 greyscale pixel buffer, two rectangles compared by value, and an error chain
 * walked from the outer error inward.
 */
using System;
using IDRSNET;

/// <summary>
/// The library's start: uses the public API as a caller would and prints what it did.
/// </summary>
internal static class Program
{
    private static void Main()
    {
        // Leaving the block disposes the result, which releases the native object behind its
        // properties.
        using (var result = new CBarcodeResult())
        {
            result.ConfidenceLevel = 87;
            result.BarcodeType = eBarcodeType.Code128;
            result.CustomBarcodeType = 3;
            result.Orientation = eBarcodeDirection.LeftToRight | eBarcodeDirection.TopToBottom;
            result.BarcodeEngineUniqueIdentifier = 42;
            Console.WriteLine("Barcode result: confidence {0}, type {1}, custom type {2}, orientation {3}, engine {4}",
                result.ConfidenceLevel, result.BarcodeType, result.CustomBarcodeType, result.Orientation, result.BarcodeEngineUniqueIdentifier);
        }

        using (var pixels = new CImagePixels(ColorMode.Greyscale, new CIDRSImageSize(2, 2, 2, 4), new byte[] { 0, 85, 170, 255 }))
        {
            Console.WriteLine("Image pixels: 2 x 2, colour mode {0}", pixels.ColorMode);
        }

        var first = new CIDRSRect(10, 20, 110, 220);
        var second = new CIDRSRect(10, 20, 110, 220);
        // Equals compares the four coordinates, so the two separately built rectangles print True.
        Console.WriteLine("Rectangles ({0}, {1}, {2}, {3}) equal: {4}", first.Top, first.Left, first.Bottom, first.Right, first.Equals(second));

        try
        {
            throw new CIDRSException(new CIDRSException("reader.cpp", 12, (ErrorCode)2), "engine.cpp", 340, (ErrorCode)1);
        }
        catch (CIDRSException error)
        {
            // Prints the outer error first (1 at engine.cpp:340), then its inner (2 at
            // reader.cpp:12); that inner has a null inner of its own, which ends the loop.
            for (var link = error; link != null; link = link.IdrsInnerException)
            {
                Console.WriteLine("Error {0} at {1}:{2}", link.ErCode, link.SrcFile, link.SrcLine);
            }
        }
    }
}
