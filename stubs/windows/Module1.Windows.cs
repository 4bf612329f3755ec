// Stand-in for the Windows API, OLE Automation, the C runtime and COM support: the members
// that the product's native helpers call, doing the same work on managed memory.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	private const ushort VT_BSTR = 8;

	internal static unsafe void* memmove(void* destination, void* source, ulong count)
	{
		Buffer.MemoryCopy(source, destination, count, count);
		return destination;
	}

	internal static unsafe void RaiseException(uint dwExceptionCode, uint dwExceptionFlags, uint nNumberOfArguments, ulong* lpArguments)
	{
		throw new ExternalException($"Exception 0x{dwExceptionCode:X8}", (int)dwExceptionCode);
	}

	/// <summary>
	/// InitializeCriticalSectionEx: the section holds a handle of its lock object.
	/// </summary>
	internal static unsafe int fkb(_RTL_CRITICAL_SECTION* section, uint spinCount, uint flags)
	{
		*(nint*)section = GCHandle.ToIntPtr(GCHandle.Alloc(new object()));
		return 1;
	}

	internal static uint GetLastError()
	{
		return (uint)Marshal.GetLastSystemError();
	}

	internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section)
	{
		FreeHandle(section);
	}

	/// <summary>
	/// A BSTR: a 4-byte length prefix, the bytes, then two terminating nulls.
	/// </summary>
	internal static unsafe char* SysAllocStringByteLen(long psz, uint len)
	{
		if (psz == 0)
		{
			return null;
		}

		byte* block = (byte*)NativeMemory.Alloc(len + 6);
		*(uint*)block = len;
		memmove(block + 4, (void*)psz, len);
		*(char*)(block + 4 + len) = '\0';
		return (char*)(block + 4);
	}

	internal static unsafe uint SysStringByteLen(ulong bstr)
	{
		return bstr == 0 ? 0 : *(uint*)(bstr - 4);
	}

	internal static unsafe void SysFreeString(long bstr)
	{
		if (bstr != 0)
		{
			NativeMemory.Free((byte*)bstr - 4);
		}
	}

	internal static unsafe void VariantInit(tagVARIANT* variant)
	{
		*(ushort*)variant = 0;
	}

	/// <summary>
	/// Clears the destination, then copies the 24-byte variant; a BSTR is copied deep.
	/// </summary>
	internal static unsafe int VariantCopy(tagVARIANT* destination, tagVARIANT* source)
	{
		if (*(ushort*)destination == VT_BSTR)
		{
			SysFreeString(((long*)destination)[1]);
		}

		memmove(destination, source, 24);
		if (*(ushort*)source == VT_BSTR)
		{
			long bstr = ((long*)source)[1];
			((long*)destination)[1] = (long)SysAllocStringByteLen(bstr, SysStringByteLen((ulong)bstr));
		}

		return 0;
	}

	internal static unsafe void _atexit_m(delegate*<void> function)
	{
		nint pointer = (nint)function;
		AppDomain.CurrentDomain.ProcessExit += (_, _) => ((delegate*<void>)pointer)();
	}

	internal static void _com_issue_error(int hr)
	{
		throw new COMException($"HRESULT 0x{hr:X8}", hr);
	}

	internal static unsafe void __ExceptionPtrCopy(std.exception_ptr* destination, std.exception_ptr* source)
	{
		CopyHeld(destination, source, 8);
	}

	internal static unsafe void __ExceptionPtrDestroy(std.exception_ptr* self)
	{
		FreeHandle(self);
	}

	internal static int FreeLibrary(ulong module)
	{
		NativeLibrary.Free((nint)module);
		return 1;
	}
}
