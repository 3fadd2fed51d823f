/*
 * Carries an iDRS failure as an error code, the source file and line it was raised at, and an
 * optional inner exception of the same type. The base message is the same fixed string for every
 * instance, so the details are in the properties. Each path that takes an inner exception
 * deep-copies it through the copy constructor. The copy constructor recurses down the chain, so a
 * new exception never shares inner objects with its source. Dispose has no native state to free.
 */
using IDRS;
using System;
using System.Runtime.CompilerServices;

namespace IDRSNET
{
	public class CIDRSException : Exception, IDisposable
	{
		private string m_strSrcFile;

		private int m_iSrcLine;

		private ErrorCode m_ecErCode;

		private CIDRSException m_pobjIDRSExceptionInner;

		public CIDRSException IdrsInnerException
		{
			get
			{
				return m_pobjIDRSExceptionInner;
			}
		}

		public string SrcFile
		{
			get
			{
				return m_strSrcFile;
			}
		}

		public int SrcLine
		{
			get
			{
				return m_iSrcLine;
			}
		}

		public ErrorCode ErCode
		{
			get
			{
				return m_ecErCode;
			}
		}

		/// <summary>
		/// Copies every field and rebuilds the inner chain. A chain of three nested exceptions
		/// produces three new objects through the recursion below.
		/// </summary>
		public CIDRSException(CIDRSException argCIDRSExceptionToCopy) : base(CIDRSException.m_strMessage)
		{
			if (this != argCIDRSExceptionToCopy)
			{
				m_strSrcFile = argCIDRSExceptionToCopy.m_strSrcFile;
				m_iSrcLine = argCIDRSExceptionToCopy.m_iSrcLine;
				m_ecErCode = argCIDRSExceptionToCopy.m_ecErCode;
				if (argCIDRSExceptionToCopy.m_pobjIDRSExceptionInner != null)
				{
					// This recurses once per level of the inner chain and ends at the first null
					// inner exception.
					m_pobjIDRSExceptionInner = new CIDRSException(argCIDRSExceptionToCopy.m_pobjIDRSExceptionInner);
				}
			}
		}

		public CIDRSException(CIDRSException argIDRSExceptionInner, string strSrcFile, int iSrcLine, ErrorCode ecErCode) : base(CIDRSException.m_strMessage)
		{
			m_strSrcFile = strSrcFile;
			m_iSrcLine = iSrcLine;
			m_ecErCode = ecErCode;
			// A null inner leaves the chain empty, as the copy constructor does.
			if (argIDRSExceptionInner != null)
			{
				m_pobjIDRSExceptionInner = new CIDRSException(argIDRSExceptionInner);
			}
		}

		/// <summary>
		/// This makes an exception with no inner chain.
		/// </summary>
		public CIDRSException(string strSrcFile, int iSrcLine, ErrorCode ecErCode) : base(CIDRSException.m_strMessage)
		{
			m_strSrcFile = strSrcFile;
			m_iSrcLine = iSrcLine;
			m_ecErCode = ecErCode;
			m_pobjIDRSExceptionInner = null;
		}

		public CIDRSException() : base(CIDRSException.m_strMessage)
		{
			m_strSrcFile = "";
			m_iSrcLine = 0;
			m_ecErCode = ErrorCode.Success;
			m_pobjIDRSExceptionInner = null;
		}

        /// <summary>
        /// The inner chain becomes a deep copy of the source's, or none when the source has none.
        /// </summary>
        [SpecialName]
		public CIDRSException op_Assign(CIDRSException argIDRSExceptionToAssign)
		{
			if (this != argIDRSExceptionToAssign)
			{
				m_strSrcFile = argIDRSExceptionToAssign.m_strSrcFile;
				m_iSrcLine = argIDRSExceptionToAssign.m_iSrcLine;
				m_ecErCode = argIDRSExceptionToAssign.m_ecErCode;
				// Without the else branch, an inner chain left over from a previous assignment
				// would survive when the source has none.
				if (argIDRSExceptionToAssign.m_pobjIDRSExceptionInner != null)
				{
					m_pobjIDRSExceptionInner = new CIDRSException(argIDRSExceptionToAssign.m_pobjIDRSExceptionInner);
				}
				else
				{
					m_pobjIDRSExceptionInner = null;
				}
			}
			return this;
		}

		private void ReleaseResources()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// This one message is handed to the base class by every constructor.
		/// </summary>
		private static string m_strMessage = "An error occurred in the iDRS.";
	}
}
