/*
 * Binds the C runtime allocator and a set of native engine functions through P/Invoke. It also
 * keeps managed objects reachable from native memory by storing a GCHandle, as a 32-bit integer,
 * in the first four bytes of a native "root" slot. Each root kind has a Construct method that
 * allocates the handle, a Destroy method that frees it and zeroes the slot, and often a Get
 * method, plus an Assign method where Construct starts with a null target. Static helper entry
 * points receive a native helper pointer and step a fixed 4 or 8 bytes into it to find the root.
 * They then resolve the managed object and forward the call, after converting native rectangles,
 * strings and enums. Construct must run before any Assign or Get on the same slot, and Destroy
 * must run exactly once, last.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using IDRSNET;

internal partial class Module1
{
	[DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Binds to the C runtime's malloc, with the byte count passed as a native-sized unsigned
	/// integer. Pointers it returns are released through delete above, never through a managed
	/// allocator.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(nuint p0);

	// The native engine's constructors and accessors; its library is 'engine'.

	[DllImport("engine", EntryPoint = "NewBarcodeResult", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe global::IDRS.CBarcodeResult* NewBarcodeResult();

	/// <summary>
	/// Creates a native pixel object from an integer, a pointer to an image size structure and a
	/// raw byte pointer. The object lives in native memory, and nothing in this class frees it.
	/// </summary>
	[DllImport("engine", EntryPoint = "NewImagePixels", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe global::IDRS.CImagePixels* NewImagePixels(int p0, global::IDRS.IDRS_IMAGE_SIZE* p1, byte* p2);

	/// <summary>
	/// Creates a native load-options object from a single integer. Its format can be read back
	/// through cfs below.
	/// </summary>
	[DllImport("engine", EntryPoint = "NewImageLoadOptions", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe global::IDRS.CImageLoadOptions* NewImageLoadOptions(int p0);

	/// <summary>
	/// Reads the confidence level of a native barcode result as one byte, so the value is in 0 to
	/// 255. The setter cho takes the same byte range, and the same result pointer comes first in
	/// each.
	/// </summary>
	[DllImport("engine", EntryPoint = "BarcodeResultGetConfidenceLevel", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe byte chn(global::IDRS.CBarcodeResult* p0);

	[DllImport("engine", EntryPoint = "BarcodeResultSetConfidenceLevel", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cho(global::IDRS.CBarcodeResult* p0, byte p1);

	/// <summary>
	/// Reads the barcode type as the engine's IDRS_BARCODE_TYPE enum. chq writes the same enum
	/// back, so its values pass through unchanged.
	/// </summary>
	[DllImport("engine", EntryPoint = "BarcodeResultGetBarcodeType", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe global::IDRS.IDRS_BARCODE_TYPE chp(global::IDRS.CBarcodeResult* p0);

	[DllImport("engine", EntryPoint = "BarcodeResultSetBarcodeType", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void chq(global::IDRS.CBarcodeResult* p0, global::IDRS.IDRS_BARCODE_TYPE p1);

	/// <summary>
	/// The custom barcode type is carried as a plain uint, separate from the enum above. chr reads
	/// it and chs writes it.
	/// </summary>
	[DllImport("engine", EntryPoint = "BarcodeResultGetCustomBarcodeType", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint chr(global::IDRS.CBarcodeResult* p0);

	[DllImport("engine", EntryPoint = "BarcodeResultSetCustomBarcodeType", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void chs(global::IDRS.CBarcodeResult* p0, uint p1);

	/// <summary>
	/// Orientation travels as a raw uint with no enum mapping on this side. cht reads it and chu
	/// sets it.
	/// </summary>
	[DllImport("engine", EntryPoint = "BarcodeResultGetOrientation", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint cht(global::IDRS.CBarcodeResult* p0);

	[DllImport("engine", EntryPoint = "BarcodeResultSetOrientation", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void chu(global::IDRS.CBarcodeResult* p0, uint p1);

	/// <summary>
	/// The unique identifier of the barcode engine that produced the result is a uint. chw reads it
	/// and chx writes it.
	/// </summary>
	[DllImport("engine", EntryPoint = "BarcodeResultGetBarcodeEngineUniqueIdentifier", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint chw(global::IDRS.CBarcodeResult* p0);

	[DllImport("engine", EntryPoint = "BarcodeResultSetBarcodeEngineUniqueIdentifier", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void chx(global::IDRS.CBarcodeResult* p0, uint p1);

	/// <summary>
	/// Returns the load-options format as an int with no managed enum mapping. The pointer must
	/// come from NewImageLoadOptions or an equivalent native object.
	/// </summary>
	[DllImport("engine", EntryPoint = "ImageLoadOptionsGetFormat", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cfs(global::IDRS.CImageLoadOptions* p0);

	/// <summary>
	/// Returns the pixel object's color mode as an int. The pointer is the kind that NewImagePixels
	/// returns.
	/// </summary>
	[DllImport("engine", EntryPoint = "ImagePixelsGetColorMode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cfm(global::IDRS.CImagePixels* p0);

	/// <summary>
	/// One-step pattern: allocates a normal GCHandle on the delegate right away and writes its
	/// integer value into the root's first four bytes. A normal handle keeps the delegate from
	/// being collected while the slot holds it, but it does not pin it. The root pointer is
	/// returned unchanged so the caller can use it inline.
	/// </summary>
	internal unsafe static PostprocessDelegateRoot* ConstructPostprocessRoot(PostprocessDelegateRoot* root, PostprocessDelegate target)
	{
		// The slot is exactly four bytes wide. The int written here is the same value that every
		// Destroy, Get and Assign method reads back with new IntPtr(int).
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	/// <summary>
	/// Rebuilds the handle from the stored int, frees it, then writes 0 into the slot. This must
	/// run once per Construct. After zeroing, a second call would convert IntPtr.Zero, which
	/// GCHandle rejects with InvalidOperationException.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyPostprocessRoot(PostprocessDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		// Once the handle is freed, the delegate can be collected as soon as no other managed
		// reference remains. Until then, this slot alone is enough to keep it alive.
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Preprocess delegates use the same one-step pattern as the postprocess root above. The handle
	/// exists from construction, with its target set.
	/// </summary>
	internal unsafe static PreprocessDelegateRoot* ConstructPreprocessRoot(PreprocessDelegateRoot* root, PreprocessDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyPreprocessRoot(PreprocessDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Pins nothing and copies nothing. It only records a handle to the CBarcodeEnginePostprocess
	/// object, so the native side can reach it later through the slot.
	/// </summary>
	internal unsafe static BarcodeEnginePostprocessRoot* ConstructBarcodeEnginePostprocessRoot(BarcodeEnginePostprocessRoot* root, CBarcodeEnginePostprocess target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyBarcodeEnginePostprocessRoot(BarcodeEnginePostprocessRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Same one-step Construct as the postprocess variant, this time for a CBarcodeEnginePreprocess
	/// object.
	/// </summary>
	internal unsafe static BarcodeEnginePreprocessRoot* ConstructBarcodeEnginePreprocessRoot(BarcodeEnginePreprocessRoot* root, CBarcodeEnginePreprocess target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyBarcodeEnginePreprocessRoot(BarcodeEnginePreprocessRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// The native CBarcodeEngineHelper object keeps its BarcodeEngineRoot at byte offset 4. For
	/// example, a helper at address 1000 has its slot read at 1004, and the handle found there is
	/// resolved by GetBarcodeEngine.
	/// </summary>
	internal unsafe static CBarcodeEngine BarcodeEngineHelperGetBarcodeEngine(CBarcodeEngineHelper* helper)
	{
		return GetBarcodeEngine((BarcodeEngineRoot*)((byte*)helper + 4));
	}

	/// <summary>
	/// The engine root is built with its target at once, so GetBarcodeEngine can be called any time
	/// between this and DestroyBarcodeEngineRoot.
	/// </summary>
	internal unsafe static BarcodeEngineRoot* ConstructBarcodeEngineRoot(BarcodeEngineRoot* root, CBarcodeEngine target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyBarcodeEngineRoot(BarcodeEngineRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Reads the slot, rebuilds the handle and casts its Target. A handle holding an object of
	/// another type makes the cast throw InvalidCastException. A zeroed slot fails during the
	/// handle conversion instead.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static CBarcodeEngine GetBarcodeEngine(BarcodeEngineRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		return (CBarcodeEngine)gCHandle.Target;
	}

	/// <summary>
	/// Each engine-capability delegate (unique identifier, capabilities count, has-capability) gets
	/// its own root and handle. Freeing one leaves the others untouched.
	/// </summary>
	internal unsafe static UniqueIdentifierDelegateRoot* ConstructUniqueIdentifierRoot(UniqueIdentifierDelegateRoot* root, GetBarcodeEngineUniqueIdentifierDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyUniqueIdentifierRoot(UniqueIdentifierDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static CapabilitiesCountDelegateRoot* ConstructCapabilitiesCountRoot(CapabilitiesCountDelegateRoot* root, GetCapabilitiesCountDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyCapabilitiesCountRoot(CapabilitiesCountDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static HasCapabilityDelegateRoot* ConstructHasCapabilityRoot(HasCapabilityDelegateRoot* root, HasCapabilityDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyHasCapabilityRoot(HasCapabilityDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Two-step pattern: the handle is allocated with a null target, so the slot is valid from the
	/// start but resolves to null until Target is set.
	/// </summary>
	[SecuritySafeCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static OpenSessionDelegateRoot* ConstructOpenSessionRoot(OpenSessionDelegateRoot* root)
	{
		// Allocating on null still yields a real handle. Any later change of Target reuses it
		// without another Alloc, so the matching Destroy frees exactly one handle whatever was
		// stored.
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyOpenSessionRoot(OpenSessionDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Close-session delegates use the one-step pattern, unlike open-session roots, which start
	/// empty.
	/// </summary>
	internal unsafe static CloseSessionDelegateRoot* ConstructCloseSessionRoot(CloseSessionDelegateRoot* root, CloseSessionDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyCloseSessionRoot(CloseSessionDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// The session delegates for enabling barcode types, setting barcode properties, setting
	/// parameters and processing images each follow this one-step Construct and Destroy pair.
	/// </summary>
	internal unsafe static EnableBarcodeTypeDelegateRoot* ConstructEnableBarcodeTypeRoot(EnableBarcodeTypeDelegateRoot* root, SessionEnableBarcodeTypeDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyEnableBarcodeTypeRoot(EnableBarcodeTypeDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static SetBarcodePropertiesDelegateRoot* ConstructSetBarcodePropertiesRoot(SetBarcodePropertiesDelegateRoot* root, SessionSetBarcodePropertiesDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroySetBarcodePropertiesRoot(SetBarcodePropertiesDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static SetParametersDelegateRoot* ConstructSetParametersRoot(SetParametersDelegateRoot* root, SessionSetParametersDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroySetParametersRoot(SetParametersDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static ProcessImageDelegateRoot* ConstructProcessImageRoot(ProcessImageDelegateRoot* root, ProcessImageDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyProcessImageRoot(ProcessImageDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// The supported-capability and supported-type queries, standard and custom, each get an
	/// independent root. They are built and freed in the same way as the session delegates above.
	/// </summary>
	internal unsafe static SupportedCapabilitiesDelegateRoot* ConstructSupportedCapabilitiesRoot(SupportedCapabilitiesDelegateRoot* root, GetSupportedCapabilitiesDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroySupportedCapabilitiesRoot(SupportedCapabilitiesDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static SupportedBarcodeTypesCountDelegateRoot* ConstructSupportedBarcodeTypesCountRoot(SupportedBarcodeTypesCountDelegateRoot* root, GetSupportedBarcodeTypesCountDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroySupportedBarcodeTypesCountRoot(SupportedBarcodeTypesCountDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static SupportedBarcodeTypesDelegateRoot* ConstructSupportedBarcodeTypesRoot(SupportedBarcodeTypesDelegateRoot* root, GetSupportedBarcodeTypesDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroySupportedBarcodeTypesRoot(SupportedBarcodeTypesDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static IsBarcodeTypeSupportedDelegateRoot* ConstructIsBarcodeTypeSupportedRoot(IsBarcodeTypeSupportedDelegateRoot* root, IsBarcodeTypeSupportedDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyIsBarcodeTypeSupportedRoot(IsBarcodeTypeSupportedDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static SupportedCustomBarcodeTypesCountDelegateRoot* ConstructSupportedCustomBarcodeTypesCountRoot(SupportedCustomBarcodeTypesCountDelegateRoot* root, GetSupportedCustomBarcodeTypesCountDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroySupportedCustomBarcodeTypesCountRoot(SupportedCustomBarcodeTypesCountDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static SupportedCustomBarcodeTypesDelegateRoot* ConstructSupportedCustomBarcodeTypesRoot(SupportedCustomBarcodeTypesDelegateRoot* root, GetSupportedCustomBarcodeTypesDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroySupportedCustomBarcodeTypesRoot(SupportedCustomBarcodeTypesDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	internal unsafe static IsCustomBarcodeTypeSupportedDelegateRoot* ConstructIsCustomBarcodeTypeSupportedRoot(IsCustomBarcodeTypeSupportedDelegateRoot* root, IsCustomBarcodeTypeSupportedDelegate target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyIsCustomBarcodeTypeSupportedRoot(IsCustomBarcodeTypeSupportedDelegateRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// The binarize root starts with a null target. AssignAdvancedBinarizeRoot must run before the
	/// native side calls AdvancedBinarizeHelperRemovePixel, or the callback lookup yields null.
	/// </summary>
	[SecuritySafeCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static AdvancedBinarizeCallbackRoot* ConstructAdvancedBinarizeRoot(AdvancedBinarizeCallbackRoot* root)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyAdvancedBinarizeRoot(AdvancedBinarizeCallbackRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Sets the Target of the existing handle in place and returns the root. The previous target
	/// loses this reference, and no handle is allocated or freed. The slot must already hold a
	/// handle from ConstructAdvancedBinarizeRoot.
	/// </summary>
	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static AdvancedBinarizeCallbackRoot* AssignAdvancedBinarizeRoot(AdvancedBinarizeCallbackRoot* root, IAdvancedBinarizeCallback target)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Target = target;
		return root;
	}

	/// <summary>
	/// Native callback entry for binarization. This helper keeps its root at byte offset 8, not 4.
	/// The managed bool is turned into the int the native side expects: a RemovePixel(255, 255,
	/// 255) that returns true yields 1, and false yields 0.
	/// </summary>
	internal unsafe static int AdvancedBinarizeHelperRemovePixel(CAdvancedBinarizeCallbackHelper* helper, byte ucRed, byte ucGreen, byte ucBlue)
	{
		return GetAdvancedBinarizeCallback((AdvancedBinarizeCallbackRoot*)((byte*)helper + 8)).RemovePixel(ucRed, ucGreen, ucBlue) ? 1 : 0;
	}

	[SecuritySafeCritical]
	internal unsafe static IAdvancedBinarizeCallback GetAdvancedBinarizeCallback(AdvancedBinarizeCallbackRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		return (IAdvancedBinarizeCallback)gCHandle.Target;
	}

	/// <summary>
	/// Despeckle roots follow the same two-step pattern as binarize roots: Construct with null,
	/// then AssignAdvancedDespeckleRoot, then Destroy.
	/// </summary>
	[SecuritySafeCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static AdvancedDespeckleCallbackRoot* ConstructAdvancedDespeckleRoot(AdvancedDespeckleCallbackRoot* root)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyAdvancedDespeckleRoot(AdvancedDespeckleCallbackRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static AdvancedDespeckleCallbackRoot* AssignAdvancedDespeckleRoot(AdvancedDespeckleCallbackRoot* root, IAdvancedDespeckleCallback target)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Target = target;
		return root;
	}

	/// <summary>
	/// The blob height, width and pixel count are passed unchanged as uints. The bool answer
	/// becomes 1 or 0, and the root is at offset 8 as in the binarize helper.
	/// </summary>
	internal unsafe static int AdvancedDespeckleHelperRemoveBlobTest(CAdvancedDespeckleCallbackHelper* helper, uint uiBlobHeight, uint uiBlobWidth, uint uiBlobPixelsCount)
	{
		return GetAdvancedDespeckleCallback((AdvancedDespeckleCallbackRoot*)((byte*)helper + 8)).RemoveBlobTest(uiBlobHeight, uiBlobWidth, uiBlobPixelsCount) ? 1 : 0;
	}

	[SecuritySafeCritical]
	internal unsafe static IAdvancedDespeckleCallback GetAdvancedDespeckleCallback(AdvancedDespeckleCallbackRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		return (IAdvancedDespeckleCallback)gCHandle.Target;
	}

	/// <summary>
	/// Native deleting-destructor entry: frees the root's handle first, then releases the helper
	/// memory itself only when bit 0 of pvFlags is set. With pvFlags 1, the handle is freed and
	/// then the memory. With pvFlags 0, only the handle is freed and the memory stays with its
	/// owner.
	/// </summary>
	internal unsafe static void* FontDataProviderHelperDeletingDestructor(CFontDataProviderCallbackHelper* helper, uint pvFlags)
	{
		DestroyFontDataProviderRoot((FontDataProviderCallbackRoot*)((byte*)helper + 4));
		// Only the lowest bit is tested. pvFlags 3 behaves like 1, and pvFlags 2 behaves like 0.
		if ((pvFlags & 1u) != 0)
		{
			delete(helper);
		}
		// The same pointer value is returned in both cases. After delete, it no longer refers to
		// live memory.
		return helper;
	}

	/// <summary>
	/// Non-deleting variant: releases only the handle stored at offset 4 and leaves the helper
	/// memory alone.
	/// </summary>
	internal unsafe static void FontDataProviderHelperDestructor(CFontDataProviderCallbackHelper* helper)
	{
		DestroyFontDataProviderRoot((FontDataProviderCallbackRoot*)((byte*)helper + 4));
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyFontDataProviderRoot(FontDataProviderCallbackRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Image plugin roots use the two-step pattern. AssignImagePluginRoot later supplies the
	/// CBaseImagePlugin object.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ImagePluginRoot* ConstructImagePluginRoot(ImagePluginRoot* root)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyImagePluginRoot(ImagePluginRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Replaces the plugin held by the existing handle. Calling it again with another plugin drops
	/// this slot's reference to the first one.
	/// </summary>
	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static ImagePluginRoot* AssignImagePluginRoot(ImagePluginRoot* root, CBaseImagePlugin target)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Target = target;
		return root;
	}

	/// <summary>
	/// Page queue, document output page, page set and stream roots all start with a null target and
	/// are filled by their Assign methods.
	/// </summary>
	[SecuritySafeCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static PageQueueRoot* ConstructPageQueueRoot(PageQueueRoot* root)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyPageQueueRoot(PageQueueRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static PageQueueRoot* AssignPageQueueRoot(PageQueueRoot* root, IPageQueue target)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Target = target;
		return root;
	}

	[SecuritySafeCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static DocumentOutputPageRoot* ConstructDocumentOutputPageRoot(DocumentOutputPageRoot* root)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyDocumentOutputPageRoot(DocumentOutputPageRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static DocumentOutputPageRoot* AssignDocumentOutputPageRoot(DocumentOutputPageRoot* root, CDocumentOutputPage target)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Target = target;
		return root;
	}

	/// <summary>
	/// Returns null if AssignDocumentOutputPageRoot has not been called yet, because the handle was
	/// allocated on null. Callers get no other signal for that case.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static CDocumentOutputPage GetDocumentOutputPage(DocumentOutputPageRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		return (CDocumentOutputPage)gCHandle.Target;
	}

	[SecuritySafeCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static PageSetRoot* ConstructPageSetRoot(PageSetRoot* root)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyPageSetRoot(PageSetRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static PageSetRoot* AssignPageSetRoot(PageSetRoot* root, IPageSet target)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Target = target;
		return root;
	}

	[SecuritySafeCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static StreamRoot* ConstructStreamRoot(StreamRoot* root)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyStreamRoot(StreamRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Holds a reference to the Stream only. Neither this method nor DestroyStreamRoot opens,
	/// closes or disposes it; freeing the handle merely stops this slot from keeping it alive.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static StreamRoot* AssignStreamRoot(StreamRoot* root, global::System.IO.Stream target)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Target = target;
		return root;
	}

	/// <summary>
	/// Same deleting-destructor rule as the font data provider helper: the handle at offset 4 is
	/// freed first, and the memory is released only when bit 0 of pvFlags is set.
	/// </summary>
	internal unsafe static void* AdvancedDecisionHelperDeletingDestructor(CAdvancedDecisionHelper* helper, uint pvFlags)
	{
		DestroyAdvancedDecisionRoot((AdvancedDecisionRoot*)((byte*)helper + 4));
		if ((pvFlags & 1u) != 0)
		{
			delete(helper);
		}
		return helper;
	}

	/// <summary>
	/// Releases only the decision root's handle. The helper's own memory is left to its owner.
	/// </summary>
	internal unsafe static void AdvancedDecisionHelperDestructor(CAdvancedDecisionHelper* helper)
	{
		DestroyAdvancedDecisionRoot((AdvancedDecisionRoot*)((byte*)helper + 4));
	}

	/// <summary>
	/// Fast reader callbacks resolve their root at offset 8. Each native IDRS_RECT is wrapped in a
	/// CIDRSRect before being passed to the managed OnStartLine.
	/// </summary>
	internal unsafe static void FastReaderHelperOnStartLine(CFastReaderCallbackHelper* helper, global::IDRS.IDRS_RECT* rcLinePosition)
	{
		CIDRSRect linePosition = new CIDRSRect(rcLinePosition);
		GetFastReaderCallback((FastReaderCallbackRoot*)((byte*)helper + 8)).OnStartLine(linePosition);
	}

	/// <summary>
	/// End-of-line and end-of-word events carry no data. They only resolve the callback and forward
	/// the call, so the managed side must pair them with the matching start events itself.
	/// </summary>
	internal unsafe static void FastReaderHelperOnEndLine(CFastReaderCallbackHelper* helper)
	{
		GetFastReaderCallback((FastReaderCallbackRoot*)((byte*)helper + 8)).OnEndLine();
	}

	internal unsafe static void FastReaderHelperOnStartWord(CFastReaderCallbackHelper* helper, global::IDRS.IDRS_RECT* rcWordPosition)
	{
		CIDRSRect wordPosition = new CIDRSRect(rcWordPosition);
		GetFastReaderCallback((FastReaderCallbackRoot*)((byte*)helper + 8)).OnStartWord(wordPosition);
	}

	internal unsafe static void FastReaderHelperOnEndWord(CFastReaderCallbackHelper* helper)
	{
		GetFastReaderCallback((FastReaderCallbackRoot*)((byte*)helper + 8)).OnEndWord();
	}

	/// <summary>
	/// The native wide string is converted through ConversionUtils before the callback is resolved.
	/// Status and attribute flags pass through as raw uints.
	/// </summary>
	internal unsafe static void FastReaderHelperOnReadTextElement(CFastReaderCallbackHelper* helper, ushort* wstrValue, uint uiStatus, global::IDRS.IDRS_RECT* rcPosition, uint ui32Attributes)
	{
		CIDRSRect position = new CIDRSRect(rcPosition);
		GetFastReaderCallback((FastReaderCallbackRoot*)((byte*)helper + 8)).OnReadTextElement(ConversionUtils.ConvertIdrsCWstrToString(wstrValue), uiStatus, position, ui32Attributes);
	}

	/// <summary>
	/// Alternative text elements carry only a string and a status, with no position. No rectangle
	/// is built here.
	/// </summary>
	internal unsafe static void FastReaderHelperOnReadAlternativeTextElement(CFastReaderCallbackHelper* helper, ushort* wstrValue, uint uiStatus)
	{
		GetFastReaderCallback((FastReaderCallbackRoot*)((byte*)helper + 8)).OnReadAlternativeTextElement(ConversionUtils.ConvertIdrsCWstrToString(wstrValue), uiStatus);
	}

	/// <summary>
	/// Native order is value, status, type, rectangle, and OnReadBarcode receives them in the same
	/// order. The type stays a raw uint, not the IDRS_BARCODE_TYPE enum used by the barcode result
	/// accessors above.
	/// </summary>
	internal unsafe static void FastReaderHelperOnReadBarcode(CFastReaderCallbackHelper* helper, ushort* wstrValue, uint uiStatus, uint uiType, global::IDRS.IDRS_RECT* rcPosition)
	{
		CIDRSRect position = new CIDRSRect(rcPosition);
		GetFastReaderCallback((FastReaderCallbackRoot*)((byte*)helper + 8)).OnReadBarcode(ConversionUtils.ConvertIdrsCWstrToString(wstrValue), uiStatus, uiType, position);
	}

	/// <summary>
	/// Decision roots start empty. AdvancedDecisionHelperDestructor and
	/// AdvancedDecisionHelperDeletingDestructor free the handle allocated here.
	/// </summary>
	[SecuritySafeCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static AdvancedDecisionRoot* ConstructAdvancedDecisionRoot(AdvancedDecisionRoot* root)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyAdvancedDecisionRoot(AdvancedDecisionRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Swaps the CAdvancedDecision object in the existing handle. It must follow
	/// ConstructAdvancedDecisionRoot and precede either decision destructor.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static AdvancedDecisionRoot* AssignAdvancedDecisionRoot(AdvancedDecisionRoot* root, CAdvancedDecision target)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Target = target;
		return root;
	}

	/// <summary>
	/// Unlike the decision root, the fast reader root receives its callback at construction.
	/// GetFastReaderCallback works immediately afterwards.
	/// </summary>
	internal unsafe static FastReaderCallbackRoot* ConstructFastReaderCallbackRoot(FastReaderCallbackRoot* root, IFastReaderCallback target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyFastReaderCallbackRoot(FastReaderCallbackRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static IFastReaderCallback GetFastReaderCallback(FastReaderCallbackRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		return (IFastReaderCallback)gCHandle.Target;
	}

	/// <summary>
	/// The font data provider root is built with its target. It is released through the helper
	/// destructors above rather than through its own Destroy call.
	/// </summary>
	internal unsafe static FontDataProviderCallbackRoot* ConstructFontDataProviderRoot(FontDataProviderCallbackRoot* root, IFontDataProviderCallback target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	/// <summary>
	/// Resolves the callback from a root pointer that is already adjusted. A caller holding a
	/// helper pointer must add the 4-byte offset first, as the font destructors do.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IFontDataProviderCallback GetFontDataProviderCallback(FontDataProviderCallbackRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		return (IFontDataProviderCallback)gCHandle.Target;
	}

	/// <summary>
	/// Logger roots use the two-step pattern. AssignLoggerRoot supplies the ILogger, and until then
	/// GetLogger returns null.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static LoggerRoot* ConstructLoggerRoot(LoggerRoot* root)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyLoggerRoot(LoggerRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static LoggerRoot* AssignLoggerRoot(LoggerRoot* root, ILogger target)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Target = target;
		return root;
	}

	internal unsafe static void LineReaderHelperGetLine(CLineReaderHelper* helper, void* pvLine, uint ui32Line, uint ui32Bytes)
	{
		byte[] line = GetLineReader((LineReaderRoot*)((byte*)helper + 8)).GetLine(ui32Line, ui32Bytes);
		int length = line.Length;
		int i = 0;
		// The guard is needed because the do-while body runs once before its test. Without it, an
		// empty array would read line[0] and throw IndexOutOfRangeException; with it, nothing is
		// written.
		if (0 < length)
		{
			do
			{
				*(i + (byte*)pvLine) = line[i];
			}
			while (++i < length);
		}
	}

	/// <summary>
	/// The line reader root is built with its target and resolved at offset 8 by
	/// LineReaderHelperGetLine.
	/// </summary>
	internal unsafe static LineReaderRoot* ConstructLineReaderRoot(LineReaderRoot* root, ILineReader target)
	{
		global::System.IntPtr intPtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(target);
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[SecurityCritical]
	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyLineReaderRoot(LineReaderRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		gCHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Casts the handle's Target to ILineReader. A null target produces null here, and GetLine is
	/// then called on it.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ILineReader GetLineReader(LineReaderRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		return (ILineReader)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static ILogger GetLogger(LoggerRoot* root)
	{
		global::System.IntPtr intPtr = new global::System.IntPtr(*(int*)root);
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
		return (ILogger)gCHandle.Target;
	}

	/// <summary>
	/// The message is converted from a narrow C string before the logger is resolved at offset 4.
	/// The native severity is cast to the managed ILogger.eSeverityLevel by numeric value, so both
	/// enums must keep the same numbering. For example, native 2 becomes managed 2 whatever its
	/// name.
	/// </summary>
	internal unsafe static void LoggerHelperMessageReceived(CLoggerHelper* helper, global::IDRS.ILogger.eSeverityLevel evSeverityLevel, sbyte* strMessage)
	{
		string message = ConversionUtils.ConvertIdrsCstrToString(strMessage);
		GetLogger((LoggerRoot*)((byte*)helper + 4)).OnReceivedMessage((ILogger.eSeverityLevel)evSeverityLevel, message);
	}
}
