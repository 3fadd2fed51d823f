/*
 * Sets exact sizes for the native structs of the callback bridge, so that pointer arithmetic on
 * them steps by the same bytes native code uses. Each root is four bytes and each helper eight or
 * twelve, and a helper's root fills its last four bytes: an 8-byte helper keeps it at +4 and a
 * 12-byte helper at +8. A root is constructed in place inside its helper and ties one managed
 * target to native code through its handle, and a helper thunk reaches that target through the
 * root. The root is destroyed, which zeroes its handle, before the helper's memory is freed.
 */
using System.Runtime.InteropServices;

// Native structs of the callback bridge, opaque. A root holds a GC handle as an int in its four
// bytes; a helper holds its root at the offset that Module1 reads: +4 or +8.

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct PostprocessDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct PreprocessDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct BarcodeEnginePostprocessRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct BarcodeEnginePreprocessRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct BarcodeEngineRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct UniqueIdentifierDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CapabilitiesCountDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HasCapabilityDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct OpenSessionDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CloseSessionDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct EnableBarcodeTypeDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SetBarcodePropertiesDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SetParametersDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct ProcessImageDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SupportedCapabilitiesDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SupportedBarcodeTypesCountDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SupportedBarcodeTypesDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct IsBarcodeTypeSupportedDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SupportedCustomBarcodeTypesCountDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SupportedCustomBarcodeTypesDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct IsCustomBarcodeTypeSupportedDelegateRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct AdvancedBinarizeCallbackRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct AdvancedDespeckleCallbackRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct FontDataProviderCallbackRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct ImagePluginRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct PageQueueRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct DocumentOutputPageRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct PageSetRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StreamRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct AdvancedDecisionRoot
{
}

/// <summary>
/// Built in one step: the construct call takes the target directly, as it also does for the line
/// reader, font provider and barcode engine roots.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct FastReaderCallbackRoot
{
}

/// <summary>
/// Built in two steps. ConstructLoggerRoot allocates a non-zero handle with no target,
/// AssignLoggerRoot retargets that same handle value, and DestroyLoggerRoot writes zero back.
/// Destroying an already zeroed root throws InvalidOperationException.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct LoggerRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct LineReaderRoot
{
}

/// <summary>
/// The 8-byte helpers are this one, the font provider, the advanced decision and the logger. The
/// font-provider and advanced-decision helpers' deleting destructors release the root's handle and
/// free the helper only when bit 0 of their flag is set.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CBarcodeEngineHelper
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CFontDataProviderCallbackHelper
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CAdvancedDecisionHelper
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CLoggerHelper
{
}

/// <summary>
/// The 12-byte helpers are binarize, despeckle, fast reader and line reader, and the tests
/// construct each one's root at +8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CAdvancedBinarizeCallbackHelper
{
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CAdvancedDespeckleCallbackHelper
{
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CFastReaderCallbackHelper
{
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CLineReaderHelper
{
}
