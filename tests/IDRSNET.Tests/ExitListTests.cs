/*
 * Tests Module1's exit lists. Each list is a begin and end pair of encoded pointers plus a
 * capacity; _atexit_helper appends a function to a list and grows it when full. Entries decodes
 * both ends to read the stored function pointers back in order.
 */
using System.Linq;
using System.Reflection;
using IDRSNET;
using Xunit;

/// <summary>
/// Plays the module's startup: it sets up the exit lists and appends to them.
/// </summary>
public unsafe class ExitListTests
{
    private static void Nothing()
    {
    }

    /// <summary>
    /// Begin and end are stored encoded, so both are decoded before their difference gives the
    /// entry count.
    /// </summary>
    private static long[] Entries(void** begin, void** end)
    {
        var first = (void**)Module1.DecodePointer(begin);
        var entries = new long[(void**)Module1.DecodePointer(end) - first];
        for (int i = 0; i < entries.Length; i++)
        {
            entries[i] = (long)first[i];
        }
        return entries;
    }

    [Fact]
    public void StartupListTakesItsExitFunctions()
    {
        Assert.Equal(1, Module1._initatexit_m());
        fixed (uint* size = &Module1.bsq)
        fixed (void*** begin = &Module1.bsr, end = &Module1.bss)
        {
            // A null function is rejected with -1 and the list stays empty, while a real function
            // returns 0.
            Assert.Equal(-1, Module1._atexit_helper(null, size, end, begin));
            Assert.Empty(Entries(*begin, *end));
            delegate*<void> function = &Nothing;
            Assert.Equal(0, Module1._atexit_helper(function, size, end, begin));
            Assert.Equal(new[] { (long)function }, Entries(*begin, *end));
        }
    }

    [Fact]
    public void AppDomainListGrowsAndKeepsItsEntriesInOrder()
    {
        void** processList = Module1.bsr;
        Assert.Equal(1, Module1._initatexit_app_domain());
        // Setting up the app-domain list leaves the process list's begin pointer where it was.
        Assert.True(Module1.bsr == processList);
        fixed (uint* size = &Module1.__exit_list_size_app_domain)
        fixed (void*** begin = &Module1.__onexitbegin_app_domain, end = &Module1.__onexitend_app_domain)
        {
            // The list starts with room for 32 entries.
            Assert.Equal(32u, *size);
            for (long i = 1; i <= 40; i++)
            {
                Assert.Equal(0, Module1._atexit_helper((delegate*<void>)i, size, end, begin));
            }
            // The 33rd append grew the list, and all 40 entries kept their order.
            Assert.Equal(Enumerable.Range(1, 40).Select(i => (long)i), Entries(*begin, *end));
            // Growing doubled the capacity from 32 to 64.
            Assert.Equal(64u, *size);
        }
    }

    [Fact]
    public void MethodTokenResolvesToAnEntryPointThatCallsIt()
    {
        int token = typeof(ConversionUtils).GetMethod("ConvertToIdrsOrientation", BindingFlags.Public | BindingFlags.Static).MetadataToken;
        // LeftToRight | BottomToTop is bits 1 and 8, so the call returns 9.
        var entry = (delegate*<eBarcodeDirection, uint>)Module1.cdm((delegate*<void*>)token);
        Assert.Equal(9u, entry(eBarcodeDirection.LeftToRight | eBarcodeDirection.BottomToTop));
    }

    [Fact]
    public void EncodedPointerDiffersAndDecodesBack()
    {
        // Encoding changes the value, and decoding gives back the original.
        void* plain = (void*)0x12345678;
        void* encoded = Module1.EncodePointer(plain);
        Assert.True(encoded != plain);
        Assert.True(Module1.DecodePointer(encoded) == plain);
    }
}
