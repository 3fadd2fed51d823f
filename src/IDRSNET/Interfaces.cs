namespace IDRSNET
{
	// Implemented by the library's callers; native code reaches them through the roots of Module1.

	public interface ILogger
	{
		/// <summary>
		/// The same numbers as the native IDRS.ILogger.eSeverityLevel.
		/// </summary>
		enum eSeverityLevel
		{
		}

		void OnReceivedMessage(eSeverityLevel evSeverityLevel, string strMessage);
	}

	public interface IFastReaderCallback
	{
		void OnStartLine(CIDRSRect rcLinePosition);

		void OnEndLine();

		void OnStartWord(CIDRSRect rcWordPosition);

		void OnEndWord();

		void OnReadTextElement(string strValue, uint uiStatus, CIDRSRect rcPosition, uint ui32Attributes);

		void OnReadAlternativeTextElement(string strValue, uint uiStatus);

		void OnReadBarcode(string strValue, uint uiStatus, uint uiType, CIDRSRect rcPosition);
	}

	public interface ILineReader
	{
		byte[] GetLine(uint ui32Line, uint ui32Bytes);
	}

	public interface IAdvancedBinarizeCallback
	{
		bool RemovePixel(byte ucRed, byte ucGreen, byte ucBlue);
	}

	public interface IAdvancedDespeckleCallback
	{
		bool RemoveBlobTest(uint uiBlobHeight, uint uiBlobWidth, uint uiBlobPixelsCount);
	}

	public interface IFontDataProviderCallback
	{
	}

	public interface IPageQueue
	{
	}

	public interface IPageSet
	{
	}
}
