using IDRS;
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// Pointers in the exit list are stored encoded and must be decoded with this before being
	/// dereferenced.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static extern unsafe void* DecodePointer(void* Ptr);

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	public static extern unsafe void* EncodePointer(void* Ptr);

    /// <summary>
    /// Appends func to an encoded exit list, growing the buffer when full. Returns 0 when the entry
    /// was stored, and -1 for a null func, when cdh() does not return true, or when memory runs
    /// out.
    /// </summary>
    [SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, void*** __ponexitend_e,
		void*** __ponexitbegin_e)
	{
		void** end;
		void** begin;
		uint size;
		uint growth;
		int usedBytes;
		uint slot = (uint)sizeof(void*);
		delegate*<void> addedEntry = null;
		if (func == null)
		{
			return -1;
		}
		if (cdh())
		{
			try
			{
				try
				{
					begin = (void**)DecodePointer(*__ponexitbegin_e);
					end = (void**)DecodePointer(*__ponexitend_e);
					// Byte distance between list start and end; each slot is one pointer wide, so
					// usedBytes / slot is the number of entries in use.
					usedBytes = (int)((byte*)end - (byte*)begin);
					// The list is full when the used count reaches capacity. With a capacity of 0
					// the unsigned subtraction wraps to uint.MaxValue, so no growth happens.
					if (*__pexit_list_size - 1U < (uint)usedBytes / slot)
					{
						try
						{
							// Grows the byte size by at most 2048 bytes. For example, with 8-byte
							// slots, 32 slots is 256 bytes and becomes 512 bytes; 1000 slots is
							// 8000 bytes and becomes 10048.
							size = *__pexit_list_size * slot;
							if (size < 2048U)
							{
								growth = size;
							}
							else
							{
								growth = 2048U;
							}
							// Reallocation may move the block, so the end pointer is rebuilt from
							// the saved byte offset rather than reused.
							IntPtr cb = new IntPtr((int)(size + growth));
							IntPtr pv = new IntPtr(begin);
							void* pointer = Marshal.ReAllocHGlobal(pv, cb).ToPointer();
							end = (void**)((byte*)pointer + usedBytes);
							begin = (void**)pointer;
							// Slot capacity grows by the same amount as the byte size: at most 2048
							// bytes divided by the slot width.
							size = *__pexit_list_size;
							if (2048U / slot < size)
							{
								growth = 2048U / slot;
							}
							else
							{
								growth = size;
							}
							*__pexit_list_size = size + growth;
						}
						catch (OutOfMemoryException)
						{
							// When the larger growth fails, a smaller step is tried: the block and
							// the recorded capacity grow by 4 slots.
							IntPtr cb2 = new IntPtr((int)((*__pexit_list_size + 4) * slot));
							IntPtr pv2 = new IntPtr(begin);
							void* pointer2 = Marshal.ReAllocHGlobal(pv2, cb2).ToPointer();
							end = (void**)((byte*)pointer2 + ((byte*)end - (byte*)begin));
							begin = (void**)pointer2;
							*__pexit_list_size = *__pexit_list_size + 4;
						}
					}
					*end = func;
					// Advances by one slot.
					end = (void**)((byte*)end + slot);
					addedEntry = func;
					*__ponexitbegin_e = (void**)EncodePointer(begin);
					*__ponexitend_e = (void**)EncodePointer(end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				// cdi() runs on every path, including out-of-memory, so whatever cdh() began is
				// always ended.
				cdi();
			}
			if (addedEntry != null)
			{
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Allocates 32 pointer-wide slots and stores the pointer encoded, with begin equal to end for
	/// an empty list. Returns 1 only when cdj() returns true.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (cdj())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(32 * sizeof(void*));
			bsr = (void**)EncodePointer(intPtr.ToPointer());
			bss = bsr;
			bsq = 32u;
			result = 1;
		}
		return result;
	}

    /// <summary>
    /// Same setup as _initatexit_m for the app-domain list, but it returns 1 even when cdj() does
    /// not return true and nothing is allocated.
    /// </summary>
    [SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (cdj())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(32 * sizeof(void*));
			__onexitbegin_app_domain = (void**)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle cdl()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

    /// <summary>
    /// Treats the pointer value as a metadata method token, resolves it in this module and returns
    /// its native entry point.
    /// </summary>
    [SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> cdm(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = cdl();
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

    [FixedAddressValueType]
    internal static unsafe void** __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe void** __onexitend_app_domain;

    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

	// The process list, beside the app-domain one: its begin and end, stored encoded, and its size
	// in slots.
	[FixedAddressValueType]
	internal static unsafe void** bsr;
	[FixedAddressValueType]
	internal static unsafe void** bss;
	[FixedAddressValueType]
	internal static uint bsq;

	private static object __global_lock;

	/// <summary>
	/// Makes the lock that guards the exit lists, once, and returns true when it is there.
	/// </summary>
	internal static bool cdj()
	{
		Interlocked.CompareExchange(ref __global_lock, new object(), null);
		return true;
	}

	/// <summary>
	/// Takes the lock made by cdj() and returns true once it is held; cdi() lets it go.
	/// </summary>
	internal static bool cdh()
	{
		Monitor.Enter(__global_lock);
		return true;
	}

	internal static void cdi()
	{
		Monitor.Exit(__global_lock);
	}
}

/// <summary>
/// Its ThisModule marks this module for cdl().
/// </summary>
internal class b
{
	internal class ThisModule
	{
	}
}
