using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native object model: memory from @new/delete, and a native object that stands for
/// managed work keeps a GCHandle of that work in its first 8 bytes.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// The size of a native certificate (PeltaDex.X509Certificate), the stride of the certificate vectors.
	/// </summary>
	private const int CertificateSize = 184;

	private static unsafe CTsaOptions* tsaOptions;

	internal static unsafe void* @new(ulong size)
	{
		return NativeMemory.AllocZeroed((nuint)size);
	}

	internal static unsafe void delete(void* pointer, ulong size)
	{
		NativeMemory.Free(pointer);
	}

	internal static unsafe void* Hold(object work, ulong size)
	{
		void* self = @new(size);
		*(nint*)self = GCHandle.ToIntPtr(GCHandle.Alloc(work));
		return self;
	}

	internal static unsafe T Held<T>(void* self)
	{
		return (T)GCHandle.FromIntPtr(*(nint*)self).Target;
	}

	internal static unsafe void FreeHandle(void* self)
	{
		if (*(nint*)self != 0)
		{
			GCHandle.FromIntPtr(*(nint*)self).Free();
			*(nint*)self = 0;
		}
	}

	internal static unsafe void Release(void* self, ulong size)
	{
		FreeHandle(self);
		delete(self, size);
	}

	/// <summary>
	/// Copy-constructs size bytes from source; the copy holds its own handle of the same work.
	/// </summary>
	internal static unsafe void* CopyHeld(void* self, void* source, ulong size)
	{
		memmove(self, source, size);
		if (*(nint*)source != 0)
		{
			*(nint*)self = GCHandle.ToIntPtr(GCHandle.Alloc(Held<object>(source)));
		}

		return self;
	}

	internal static unsafe void AssignHeld(void* self, void* source, ulong size)
	{
		if (self != source)
		{
			FreeHandle(self);
			CopyHeld(self, source, size);
		}
	}

	internal static unsafe void _onexit_m(delegate*<int> function)
	{
		nint pointer = (nint)function;
		AppDomain.CurrentDomain.ProcessExit += (_, _) => ((delegate*<int>)pointer)();
	}

	internal static unsafe int GarsaRen_UnInitialize()
	{
		if (tsaOptions != null)
		{
			Release(tsaOptions, 8uL);
			tsaOptions = null;
		}

		return 0;
	}

	internal static unsafe CTsaOptions* fhx()
	{
		if (tsaOptions == null)
		{
			tsaOptions = (CTsaOptions*)@new(8uL);
		}

		return tsaOptions;
	}

	internal static unsafe void frv(CTsaOptions* options, CCertificateImpl* certificate)
	{
		AssignHeld(options, certificate, 8uL);
	}

	internal static unsafe CCertificateImpl* fme(CCertificateImpl* place, PeltaDex.X509Certificate* certificate)
	{
		return (CCertificateImpl*)CopyHeld(place, certificate, 8uL);
	}

	internal static unsafe void fkg(CAboutImpl* self)
	{
	}

	internal static unsafe void flx(CLogger* self)
	{
	}

	internal static void dmw()
	{
	}

	internal static void dwl()
	{
	}
}
