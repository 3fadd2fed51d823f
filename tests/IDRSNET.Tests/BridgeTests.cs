/*
 * Tests the native-to-managed callback path with this class as the target of every interface. Each
 * handler records its call as one string, so a single assertion on that list checks that each
 * thunk reached the right method with converted arguments. A test allocates a helper, builds the
 * root at its offset, calls Module1's thunks, and destroys the root before freeing the helper.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using IDRSNET;
using Xunit;

/// <summary>
/// Plays the native side: a helper in native memory, its root constructed at the offset the thunk
/// reads, then the thunk called as native code calls it.
/// </summary>
public unsafe class BridgeTests : ILogger, IFastReaderCallback, ILineReader, IAdvancedBinarizeCallback, IAdvancedDespeckleCallback, IFontDataProviderCallback
{
    /// <summary>
    /// Tests compare the whole list, so both the order and the number of calls matter.
    /// </summary>
    private readonly List<string> calls = new List<string>();
    /// <summary>
    /// GetLine returns this array; the line reader test swaps it between calls to try a 3-byte line
    /// and then an empty one.
    /// </summary>
    private byte[] line;

    void ILogger.OnReceivedMessage(ILogger.eSeverityLevel evSeverityLevel, string strMessage) => calls.Add((int)evSeverityLevel + " " + strMessage);
    /// <summary>
    /// Each rectangle handler records a different field, so one rectangle of 1, 2, 3, 4 checks
    /// every field's offset: Right 4 here, Bottom 3, Left 2 and Top 1 below.
    /// </summary>
    void IFastReaderCallback.OnStartLine(CIDRSRect rcLinePosition) => calls.Add("line " + rcLinePosition.Right);
    void IFastReaderCallback.OnEndLine() => calls.Add("end line");
    void IFastReaderCallback.OnStartWord(CIDRSRect rcWordPosition) => calls.Add("word " + rcWordPosition.Bottom);
    void IFastReaderCallback.OnEndWord() => calls.Add("end word");
    void IFastReaderCallback.OnReadTextElement(string strValue, uint uiStatus, CIDRSRect rcPosition, uint ui32Attributes) => calls.Add($"text {strValue} {uiStatus} {rcPosition.Left} {ui32Attributes}");
    void IFastReaderCallback.OnReadAlternativeTextElement(string strValue, uint uiStatus) => calls.Add($"alternative {strValue} {uiStatus}");
    void IFastReaderCallback.OnReadBarcode(string strValue, uint uiStatus, uint uiType, CIDRSRect rcPosition) => calls.Add($"barcode {strValue} {uiStatus} {uiType} {rcPosition.Top}");
    byte[] ILineReader.GetLine(uint ui32Line, uint ui32Bytes) => line;
    /// <summary>
    /// True when red exceeds blue: (200, 0, 100) gives true and (100, 0, 200) gives false.
    /// </summary>
    bool IAdvancedBinarizeCallback.RemovePixel(byte ucRed, byte ucGreen, byte ucBlue) => ucRed > ucBlue;
    /// <summary>
    /// Only blobs under three pixels are removed: 2 pixels gives true and 81 gives false.
    /// </summary>
    bool IAdvancedDespeckleCallback.RemoveBlobTest(uint uiBlobHeight, uint uiBlobWidth, uint uiBlobPixelsCount) => uiBlobPixelsCount < 3;

    [Fact]
    public void NativeLoggerCallReachesTheManagedLogger()
    {
        var helper = (CLoggerHelper*)Marshal.AllocHGlobal(8);
        var root = (LoggerRoot*)((byte*)helper + 4);
        Module1.AssignLoggerRoot(Module1.ConstructLoggerRoot(root), this);
        // The thunk reads a null-terminated narrow string, so the terminator is written into the
        // bytes by hand.
        fixed (byte* message = Encoding.ASCII.GetBytes("page read\0"))
        {
            Module1.LoggerHelperMessageReceived(helper, (IDRS.ILogger.eSeverityLevel)2, (sbyte*)message);
        }
        // The root lives inside the helper's memory, so it is destroyed before that memory is
        // freed.
        Module1.DestroyLoggerRoot(root);
        Marshal.FreeHGlobal((IntPtr)helper);
        Assert.Equal(new[] { "2 page read" }, calls);
    }

    [Fact]
    public void FastReaderThunksReachTheHandler()
    {
        var helper = (CFastReaderCallbackHelper*)Marshal.AllocHGlobal(12);
        var root = (FastReaderCallbackRoot*)((byte*)helper + 8);
        Module1.ConstructFastReaderCallbackRoot(root, this);
        // Laid out as IDRS_RECT's top, left, bottom and right, which gives 1, 2, 3 and 4.
        int* values = stackalloc int[] { 1, 2, 3, 4 };
        var rect = (IDRS.IDRS_RECT*)values;
        // Pinning the string yields its null-terminated UTF-16 code units, which are the wide form
        // the thunks take as ushort*.
        fixed (char* value = "A1")
        {
            var wide = (ushort*)value;
            Module1.FastReaderHelperOnStartLine(helper, rect);
            Module1.FastReaderHelperOnStartWord(helper, rect);
            Module1.FastReaderHelperOnReadTextElement(helper, wide, 5, rect, 6);
            Module1.FastReaderHelperOnReadAlternativeTextElement(helper, wide, 7);
            Module1.FastReaderHelperOnReadBarcode(helper, wide, 8, 9, rect);
            Module1.FastReaderHelperOnEndWord(helper);
            Module1.FastReaderHelperOnEndLine(helper);
        }
        Module1.DestroyFastReaderCallbackRoot(root);
        Marshal.FreeHGlobal((IntPtr)helper);
        // "text A1 5 2 6" traces to value A1, status 5, Left 2 and attributes 6, and "barcode A1 8
        // 9 1" to status 8, type 9 and Top 1.
        Assert.Equal(new[] { "line 4", "word 3", "text A1 5 2 6", "alternative A1 7", "barcode A1 8 9 1", "end word", "end line" }, calls);
    }

    [Fact]
    public void LineReaderBytesLandInTheNativeLine()
    {
        var helper = (CLineReaderHelper*)Marshal.AllocHGlobal(12);
        var root = (LineReaderRoot*)((byte*)helper + 8);
        Module1.ConstructLineReaderRoot(root, this);
        // The 0xEE in the last byte shows whether more than the returned bytes are ever written.
        byte* native = stackalloc byte[] { 0, 0, 0, 0xEE };
        line = new byte[] { 7, 8, 9 };
        // Four bytes are asked for but only three come back, so only native[0..2] become 7, 8, 9
        // and 0xEE survives.
        Module1.LineReaderHelperGetLine(helper, native, 0, 4);
        line = new byte[0];
        native[0] = 0xAA;
        // An empty array copies nothing, so the 0xAA written just before is kept.
        Module1.LineReaderHelperGetLine(helper, native, 1, 4);
        Module1.DestroyLineReaderRoot(root);
        Marshal.FreeHGlobal((IntPtr)helper);
        Assert.Equal(new byte[] { 0xAA, 8, 9, 0xEE }, new[] { native[0], native[1], native[2], native[3] });
    }

    [Fact]
    public void BinarizeAndDespeckleAnswerOneOrZero()
    {
        var binarize = (CAdvancedBinarizeCallbackHelper*)Marshal.AllocHGlobal(12);
        var despeckle = (CAdvancedDespeckleCallbackHelper*)Marshal.AllocHGlobal(12);
        // The construct call returns the root pointer, which the assign call then targets.
        Module1.AssignAdvancedBinarizeRoot(Module1.ConstructAdvancedBinarizeRoot((AdvancedBinarizeCallbackRoot*)((byte*)binarize + 8)), this);
        Module1.AssignAdvancedDespeckleRoot(Module1.ConstructAdvancedDespeckleRoot((AdvancedDespeckleCallbackRoot*)((byte*)despeckle + 8)), this);
        // The managed bool crosses back as an int, 1 for true and 0 for false.
        Assert.Equal(1, Module1.AdvancedBinarizeHelperRemovePixel(binarize, 200, 0, 100));
        Assert.Equal(0, Module1.AdvancedBinarizeHelperRemovePixel(binarize, 100, 0, 200));
        Assert.Equal(1, Module1.AdvancedDespeckleHelperRemoveBlobTest(despeckle, 1, 1, 2));
        Assert.Equal(0, Module1.AdvancedDespeckleHelperRemoveBlobTest(despeckle, 9, 9, 81));
        Module1.DestroyAdvancedBinarizeRoot((AdvancedBinarizeCallbackRoot*)((byte*)binarize + 8));
        Module1.DestroyAdvancedDespeckleRoot((AdvancedDespeckleCallbackRoot*)((byte*)despeckle + 8));
        Marshal.FreeHGlobal((IntPtr)binarize);
        Marshal.FreeHGlobal((IntPtr)despeckle);
    }

    [Fact]
    public void BarcodeEngineIsFoundAtHelperPlusFour()
    {
        var engine = new CBarcodeEngine();
        var helper = (CBarcodeEngineHelper*)Marshal.AllocHGlobal(8);
        Module1.ConstructBarcodeEngineRoot((BarcodeEngineRoot*)((byte*)helper + 4), engine);
        Assert.Same(engine, Module1.BarcodeEngineHelperGetBarcodeEngine(helper));
        Module1.DestroyBarcodeEngineRoot((BarcodeEngineRoot*)((byte*)helper + 4));
        Marshal.FreeHGlobal((IntPtr)helper);
    }

    [Fact]
    public void TwoStepRootsStartEmptyAndAreRetargetedInPlace()
    {
        var helper = (CLoggerHelper*)Marshal.AllocHGlobal(8);
        var root = (LoggerRoot*)((byte*)helper + 4);
        Module1.ConstructLoggerRoot(root);
        // The handle is non-zero even though no target has been assigned yet.
        int handle = *(int*)root;
        Assert.NotEqual(0, handle);
        Assert.Null(Module1.GetLogger(root));
        sbyte* empty = stackalloc sbyte[] { 0 };
        // With no target, the thunk has no logger to call and throws NullReferenceException.
        Assert.Throws<NullReferenceException>(() => Module1.LoggerHelperMessageReceived(helper, 0, empty));
        Module1.AssignLoggerRoot(root, this);
        // Assigning a target keeps the same handle value instead of allocating a new one.
        Assert.Equal(handle, *(int*)root);
        Assert.Same(this, Module1.GetLogger(root));
        Module1.DestroyLoggerRoot(root);
        Assert.Equal(0, *(int*)root);
        // The root's handle is already zero, so a second destroy throws.
        Assert.Throws<InvalidOperationException>(() => Module1.DestroyLoggerRoot(root));
        Marshal.FreeHGlobal((IntPtr)helper);
    }

    [Fact]
    public void DeletingDestructorsReleaseTheHandleAndFreeOnlyWithBitZero()
    {
        // Bit 0 set: the helper is freed, so only what the call returns can be read after it.
        var provider = (CFontDataProviderCallbackHelper*)Module1.@new(8);
        var providerRoot = (FontDataProviderCallbackRoot*)((byte*)provider + 4);
        Module1.ConstructFontDataProviderRoot(providerRoot, this);
        // The same pointer comes back as was passed in, which is the only check the test can still
        // make.
        Assert.True(Module1.FontDataProviderHelperDeletingDestructor(provider, 1) == provider);

        // Allocated with AllocHGlobal, unlike the provider above, because flag 0 leaves the caller
        // to free the helper.
        var decision = (CAdvancedDecisionHelper*)Marshal.AllocHGlobal(8);
        var decisionRoot = (AdvancedDecisionRoot*)((byte*)decision + 4);
        Module1.AssignAdvancedDecisionRoot(Module1.ConstructAdvancedDecisionRoot(decisionRoot), new CAdvancedDecision());
        Assert.True(Module1.AdvancedDecisionHelperDeletingDestructor(decision, 0) == decision);
        // Even without bit 0 set, the destructor releases the handle and zeroes the root in place.
        Assert.Equal(0, *(int*)decisionRoot);
        Marshal.FreeHGlobal((IntPtr)decision);
    }
}
