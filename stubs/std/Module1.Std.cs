// Stand-in for the C++ standard library: a vector or string is begin, end and capacity
// pointers in its first 24 bytes; a certificate element is 184 bytes.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe void* doc(ulong count, ulong size, bool tryAgain)
	{
		return NativeMemory.Alloc((nuint)(count * size));
	}

	internal static unsafe void dod(void* pointer, ulong count, ulong size)
	{
		NativeMemory.Free(pointer);
	}

	/// <summary>
	/// Replaces what the vector holds with count elements of elementSize bytes from first.
	/// </summary>
	private static unsafe void AssignElements(void* self, byte* first, ulong count, ulong elementSize)
	{
		var data = (byte*)doc(count, elementSize, true);
		memmove(data, first, count * elementSize);
		FreeElements(self);
		var vector = (byte**)self;
		vector[0] = data;
		// Capacity is set equal to the new size, and a new buffer is taken on every call, whereas
		// C++ standard containers keep storage that is already large enough.
		vector[1] = vector[2] = data + count * elementSize;
	}

	private static unsafe void* AssignRange(void* self, void* right, ulong offset, ulong count, ulong elementSize)
	{
		var vector = (byte**)right;
		ulong size = (ulong)(vector[1] - vector[0]) / elementSize;
		// An offset past the end is clamped, giving an empty result, whereas the C++ standard
		// library's positional string assign throws out_of_range.
		offset = Math.Min(offset, size);
		AssignElements(self, vector[0] + offset * elementSize, Math.Min(count, size - offset), elementSize);
		return self;
	}

	private static unsafe void FreeElements(void* self)
	{
		var vector = (byte**)self;
		dod(vector[0], 0, 1);
		vector[0] = vector[1] = vector[2] = null;
	}

	internal static unsafe std.gn* dpj(std.gn* self, std.gn* right, ulong offset, ulong count)
	{
		return (std.gn*)AssignRange(self, right, offset, count, sizeof(char));
	}

	internal static unsafe void dqu(std.gn* self, bool built, ulong newSize)
	{
		FreeElements(self);
	}

	internal static unsafe void eed(std.gn* self, std.gn* right)
	{
		AssignRange(self, right, 0, ulong.MaxValue, sizeof(char));
	}

	internal static unsafe std.ge* dqy(std.ge* self, std.ge* right, ulong offset, ulong count)
	{
		return (std.ge*)AssignRange(self, right, offset, count, 1);
	}

	internal static unsafe void eaf(BlockDescriptor* self, BlockDescriptor* other)
	{
		AssignRange(self, other, 0, ulong.MaxValue, 1);
	}

	internal static unsafe void edj(BlockDescriptor* self)
	{
		FreeElements(self);
	}

	internal static unsafe void ead(std.aaj* self, std.aaj* other)
	{
		AssignRange(self, other, 0, ulong.MaxValue, 1);
	}

	internal static unsafe void ecx(std.aaj* self)
	{
		FreeElements(self);
	}

	internal static unsafe void eab(ChunkHeader* self, ChunkHeader* other)
	{
		AssignRange(self, other, 0, ulong.MaxValue, 1);
	}

	internal static unsafe void eco(ChunkHeader* self)
	{
		FreeElements(self);
	}

	internal static unsafe void dzz(std.aah* self, std.aah* other)
	{
		AssignRange(self, other, 0, ulong.MaxValue, 1);
	}

	internal static unsafe void ecf(std.aah* self)
	{
		FreeElements(self);
	}

	internal static unsafe PeltaDex.X509Certificate* dzo(CertificateList* self, ulong index)
	{
		return (PeltaDex.X509Certificate*)(*(byte**)self + index * CertificateSize);
	}

	internal static unsafe PeltaDex.X509Certificate* hss(CertificateList* self, ulong index)
	{
		return dzo(self, index);
	}

	internal static unsafe void ebh(CertificateVector* self)
	{
		var vector = (byte**)self;
		for (byte* element = vector[0]; element < vector[1]; element += CertificateSize)
		{
			FreeHandle(element);
		}

		vector[1] = vector[0];
	}

	internal static unsafe void ebl(CertificateVector* self)
	{
		ebh(self);
	}

	/// <summary>
	/// Inserts count copies of value before where, in a new buffer; result points at the first.
	/// </summary>
	internal static unsafe void eez(CertificateVector* self, CertificateIterator* result, std.yi where, ulong count, PeltaDex.X509Certificate* value)
	{
		var vector = (byte**)self;
		ulong size = (ulong)(vector[1] - vector[0]);
		ulong at = (ulong)((byte*)where._Ptr - vector[0]);
		// Every insert reallocates to exactly the new size, whereas std::vector keeps its buffer
		// when capacity suffices.
		var data = (byte*)AllocateCertificates(null, size / CertificateSize + count);
		memmove(data, vector[0], at);
		memmove(data + at + count * CertificateSize, vector[0] + at, size - at);
		for (ulong i = 0; i < count; i++)
		{
			CopyHeld(data + at + i * CertificateSize, value, CertificateSize);
		}

		dod(vector[0], 0, CertificateSize);
		vector[0] = data;
		vector[1] = vector[2] = data + size + count * CertificateSize;
		*(byte**)result = data + at;
	}

	internal static unsafe void ejx(CertificateVector* self, CertificateIterator* result, std.yi where, PeltaDex.X509Certificate* value)
	{
		eez(self, result, where, 1, value);
	}

	internal static unsafe void htf(CertificateVector* self, PeltaDex.X509Certificate* certificate)
	{
		byte* inserted;
		eez(self, (CertificateIterator*)&inserted, new std.yi { _Ptr = (PeltaDex.X509Certificate*)((byte**)self)[1] }, 1, certificate);
	}

	internal static unsafe void ebo(CertificateVector* self, PeltaDex.X509Certificate* certificate)
	{
		htf(self, certificate);
	}

	internal static unsafe void dzg(CertificateVector* self, CertificateVector* other)
	{
		if (self != other)
		{
			ebh(self);
			var vector = (byte**)other;
			for (byte* element = vector[0]; element < vector[1]; element += CertificateSize)
			{
				htf(self, (PeltaDex.X509Certificate*)element);
			}
		}
	}
}
