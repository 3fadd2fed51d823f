/*
 * Declares the managed handler classes and the delegate signatures whose targets native code
 * reaches through GC handles held in Module1's roots. The classes carry no members, so a handler
 * instance matters only as the object a root keeps alive and hands back.
 */
namespace IDRSNET
{
	// Managed handlers that native code keeps alive through the roots of Module1. No member is
	// called here.

	public class CBarcodeEngine
	{
	}

	public class CBarcodeEnginePostprocess
	{
	}

	public class CBarcodeEnginePreprocess
	{
	}

	public class CBaseImagePlugin
	{
	}

	public class CDocumentOutputPage
	{
	}

	/// <summary>
	/// AssignAdvancedDecisionRoot stores an instance of this type in a root, and the helper's
	/// deleting destructor releases that root's handle.
	/// </summary>
	public class CAdvancedDecision
	{
	}

	public delegate void PostprocessDelegate();

	public delegate void PreprocessDelegate();

	public delegate uint GetBarcodeEngineUniqueIdentifierDelegate();

	public delegate uint GetCapabilitiesCountDelegate();

	public delegate bool HasCapabilityDelegate(uint uiCapability);

	public delegate void CloseSessionDelegate();

	public delegate void SessionEnableBarcodeTypeDelegate(eBarcodeType evBarcodeType);

	public delegate void SessionSetBarcodePropertiesDelegate(CIDRSBarcodeAdvancedParameters argBarcodeProperties);

	public delegate void SessionSetParametersDelegate();

	public delegate void ProcessImageDelegate(CImagePixels argImagePixels);

	public delegate uint[] GetSupportedCapabilitiesDelegate();

	public delegate uint GetSupportedBarcodeTypesCountDelegate();

	public delegate eBarcodeType[] GetSupportedBarcodeTypesDelegate();

	public delegate bool IsBarcodeTypeSupportedDelegate(eBarcodeType evBarcodeType);

	public delegate uint GetSupportedCustomBarcodeTypesCountDelegate();

	public delegate uint[] GetSupportedCustomBarcodeTypesDelegate();

	public delegate bool IsCustomBarcodeTypeSupportedDelegate(uint uiCustomBarcodeType);
}
