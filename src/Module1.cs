internal partial class Module1
{
	/// <summary>
	/// Nothing is allocated: _Size is ignored and the caller's buffer address comes back unchanged,
	/// so the caller owns the storage and must make sure it is large enough.
	/// </summary>
	internal static unsafe void* PlacementNew(ulong _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Inputs whose signed value is zero or negative pass through unchanged, so 0 stays 0 and an
	/// input that is already a failure code is not wrapped twice. Any positive code keeps only its
	/// low 16 bits and gains 0x80070000; for example, 5 becomes 0x80070005, which is negative as an
	/// int.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		return (int)((int)x <= 0 ? x : (x & 0xFFFF) | 0x80070000);
	}

	internal static unsafe char* wmemmove(char* _S1, char* _S2, ulong _N)
	{
		return (char*)memmove(_S1, _S2, _N * sizeof(char));
	}

	/// <summary>
	/// Raises the exception with no arguments, because the argument count is 0 and the argument
	/// array is null.
	/// </summary>
	internal static unsafe void RaiseSehException(uint dwExceptionCode, uint dwExceptionFlags)
	{
		RaiseException(dwExceptionCode, dwExceptionFlags, 0, null);
	}

	/// <summary>
	/// Writes hr over the first four bytes of the exception object and returns the same pointer, so
	/// calls can be chained.
	/// </summary>
	internal static unsafe ATL.CAtlException* SetAtlExceptionHResult(ATL.CAtlException* self, int hr)
	{
		*(int*)self = hr;
		return self;
	}

	internal static unsafe void InitCriticalSection(ATL.CComCriticalSection* self)
	{
	}

	/// <summary>
	/// Returns 0 when fkb reports success, meaning a non-zero result. Otherwise it returns the
	/// thread's last error, converted the same way HRESULT_FROM_WIN32 converts it.
	/// </summary>
	internal static unsafe int InitCriticalSectionChecked(ATL.CComCriticalSection* self)
	{
		int hr = 0;
		if (fkb((_RTL_CRITICAL_SECTION*)self, 0, 0) == 0)
		{
			var error = GetLastError();
			uint code;

			// The conversion is done inline. An error of 0 or a value whose high bit is set is
			// kept as it is, and any other value is folded into the 0x80070000 range.
			if ((int)error <= 0)
			{
				code = error;
			}
			else
			{
				code = error & 0xFFFF | 0x80070000;
			}

			hr = (int)code;
		}

		return hr;
	}

	/// <summary>
	/// The result is always 0. Callers that check it for failure will never see one.
	/// </summary>
	internal static unsafe int DeleteCriticalSectionChecked(ATL.CComCriticalSection* self)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
		return 0;
	}

	/// <summary>
	/// Makes an independent copy rather than sharing the stored BSTR. The caller owns the returned
	/// string and must free it.
	/// </summary>
	internal static unsafe char* CopyBstr(ComBstr* self)
	{
		var bstr = (ulong)(*(long*)self);

		// A null stored pointer is copied as null, without calling into the allocator.
		if (bstr == 0)
		{
			return null;
		}

		// Copying by byte length keeps the exact length of the source, including any embedded
		// nulls and odd byte counts. A plain character copy would stop at the first null.
		return SysAllocStringByteLen(*(long*)self, SysStringByteLen(bstr));
	}

	/// <summary>
	/// Only a null pointer counts as empty. An allocated string of zero length returns false.
	/// </summary>
	internal static unsafe bool IsBstrEmpty(ComBstr* self)
	{
		return *(long*)self == 0;
	}

	/// <summary>
	/// The stored pointer is left in place after the string is freed. The owner must not read it or
	/// free it again unless the field is reset.
	/// </summary>
	internal static unsafe void FreeBstr(ComBstr* self)
	{
		SysFreeString(*(long*)self);
	}

	/// <summary>
	/// Returns the HRESULT from VariantCopy. VariantCopy clears the destination first, so self must
	/// already hold a valid or initialized VARIANT.
	/// </summary>
	internal static unsafe int CopyVariant(ATL.CComVariant* self, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)self, pSrc);
	}

	/// <summary>
	/// Hands ownership over from source to self: the source is zeroed, so only self will release
	/// the handle. Whatever self held before is overwritten without being closed, so it must be
	/// empty or already released.
	/// </summary>
	internal static unsafe ATL.CHandle* MoveHandle(ATL.CHandle* self, ATL.CHandle* source)
	{
		var handle = *(long*)source;
		*(long*)source = 0;
		*(long*)self = handle;
		return self;
	}

	/// <summary>
	/// Overwrites the stored handle as it is. A handle already held is not closed, so attach only
	/// to an empty holder.
	/// </summary>
	internal static unsafe void AttachHandle(ATL.CHandle* self, void* handle)
	{
		*(long*)self = (long)handle;
	}

	/// <summary>
	/// Gives the handle to the caller and zeroes the holder, so the holder will not release it
	/// later. The caller becomes responsible for closing it.
	/// </summary>
	internal static unsafe void* DetachHandle(ATL.CHandle* self)
	{
		var handle = *(long*)self;
		*(long*)self = 0;

		return (void*)handle;
	}

	internal static unsafe ATL.CAtlReleaseManagedClassFactories* ReturnSelf(ATL.CAtlReleaseManagedClassFactories* self)
	{
		return self;
	}

	/// <summary>
	/// Registers dmw with _atexit_m so that it runs at process exit. Calling this more than once
	/// registers it more than once.
	/// </summary>
	internal static unsafe void RegisterAtexitHandler()
	{
		_atexit_m(&dmw);
	}

	internal static unsafe void FreeDispIdName(ATL.CComTypeInfoHolder.stringdispid* self)
	{
		SysFreeString(*(long*)self);
	}

	/// <summary>
	/// Only negative values, meaning those with the severity bit set, raise the error. Success
	/// codes such as 0 and 1 both return normally.
	/// </summary>
	internal static void ThrowIfFailed(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	/// <summary>
	/// VariantInit has to run first. VariantCopy clears its destination before copying, and
	/// clearing uninitialized memory would free garbage pointers. If the copy fails,
	/// _com_issue_error is raised and self is left only initialized.
	/// </summary>
	internal static unsafe _variant_t* CopyVariantT(_variant_t* self, _variant_t* varSrc)
	{
		VariantInit((tagVARIANT*)self);
		var hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
		if (hr < 0)
		{
			_com_issue_error(hr);
		}

		return self;
	}

	/// <summary>
	/// Releases this exception_ptr's reference through the runtime helper. Once released, the
	/// object must not be used until it is assigned again.
	/// </summary>
	internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self)
	{
		__ExceptionPtrDestroy(self);
	}

	/// <summary>
	/// Copies _Rhs into self through the runtime helper and returns self, so assignments can be
	/// chained.
	/// </summary>
	internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	/// <summary>
	/// _Count is a number of 16-bit characters, not bytes. A count of 3 moves 6 bytes. A count of 0
	/// returns the destination without calling memmove. Overlapping ranges are allowed because
	/// memmove handles them.
	/// </summary>
	internal static unsafe char* MoveWideChars(char* _First1, char* _First2, ulong _Count)
	{
		return _Count switch
		{
			0 => _First1,
			_ => (char*)memmove(_First1, _First2, _Count * sizeof(char)),
		};
	}

	internal static unsafe void AssignWideChar(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	/// <summary>
	/// Same as MoveWideChars, but one element is one byte, so _Count is passed straight to memmove.
	/// </summary>
	internal static unsafe sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		return _Count switch
		{
			0 => _First1,
			_ => (sbyte*)memmove(_First1, _First2, _Count),
		};
	}

	internal static unsafe void AssignByte(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Zeroes the first field of self and never reads other, so nothing is copied from the source
	/// container.
	/// </summary>
	internal static unsafe std._Container_base12* ResetContainerBase(std._Container_base12* self, std._Container_base12* other)
	{
		*(long*)self = 0;
		return self;
	}

	/// <summary>
	/// A null parent leaves self unchanged. Otherwise the iterator takes the first field of the
	/// parent container.
	/// </summary>
	internal static unsafe void InitIteratorFromContainer(std._Iterator_base12* self, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(long*)self = *(long*)_Parent;
		}
	}

	internal static unsafe std.gd* AssignAllocatorStub(std.gd* self, std.gd* other)
	{
		return self;
	}

	/// <summary>
	/// Unlike AssignGnString, there is no self-assignment check here. Every call goes straight to
	/// dpj with start 0 and ulong.MaxValue.
	/// </summary>
	internal static unsafe std.gn* AssignWStringWithCopy(std.gn* self, std.gn* _Right)
	{
		return dpj(self, _Right, 0, ulong.MaxValue);
	}

	/// <summary>
	/// fkg always runs. Bit 0 of flags then decides whether the memory is also released: with flags
	/// 1 the object is freed, and with flags 0 it stays allocated for its owner. The pointer is
	/// returned in either case.
	/// </summary>
	internal static unsafe void* DeleteAboutImpl(CAboutImpl* self, uint flags)
	{
		fkg(self);
		if ((flags & 1) != 0)
		{
			delete(self, 1UL);
		}

		return self;
	}

	internal static unsafe void DestroyStringNode(std.ms* self)
	{
	}

	internal static unsafe void DestroyWStringNode(std.mt* self)
	{
	}

	internal static unsafe void DestroyListNode(std.mx* self)
	{
	}

	internal static unsafe void DestroyVectorNode(std.my* self)
	{
	}

	internal static unsafe void DestroyStringBase(std.nb* self)
	{
	}

	internal static unsafe void DestroyVectorBase(std.nc* self)
	{
	}

	internal static unsafe void DestroyStringBuffer(StringBuffer* self)
	{
	}

	/// <summary>
	/// Returns the caller-supplied result untouched. self is never read.
	/// </summary>
	internal static unsafe std.ne* MakeStringEnd(std.ne* self, std.ne* result, NilSentinel unused)
	{
		return result;
	}

	/// <summary>
	/// A plain reinterpretation with no offset adjustment, so the target layout must begin at the
	/// same address as the source object. The same holds for the other Cast methods below.
	/// </summary>
	internal static unsafe std.nb* CastToStringBase(std.ms* self)
	{
		return (std.nb*)self;
	}

	internal static unsafe std.ne* CastToStringIterator(std.ms* self)
	{
		return (std.ne*)self;
	}

	internal static unsafe std.ne* CastToStringIteratorAlt(std.ms* self)
	{
		return (std.ne*)self;
	}

	internal static unsafe void DestroyVectorBuffer(VectorBuffer* self)
	{
	}

	internal static unsafe std.ng* MakeWStringEnd(std.ng* self, std.ng* result, NilSentinel unused)
	{
		return result;
	}

	internal static unsafe std.ng* CastToWStringBase(std.mt* self)
	{
		return (std.ng*)self;
	}

	internal static unsafe std.ng* CastToWStringBaseAlt(std.mt* self)
	{
		return (std.ng*)self;
	}

	internal static unsafe std.nb* CastToListBase(std.mx* self)
	{
		return (std.nb*)self;
	}

	internal static unsafe std.ne* CastToListIterator(std.mx* self)
	{
		return (std.ne*)self;
	}

	internal static unsafe std.ne* CastToListIteratorAlt(std.mx* self)
	{
		return (std.ne*)self;
	}

	internal static unsafe std.ni* CopyAllocatorWide(std.ni* self, std.ni* _Al)
	{
		return self;
	}

	/// <summary>
	/// Passes the element width 2 along with the count. It must match the width that was used when
	/// the block was allocated in AllocateWideString.
	/// </summary>
	internal static unsafe void DeallocateWideString(std.ne* self, char* _Ptr, ulong _Count)
	{
		dod(_Ptr, _Count, 2);
	}

	internal static unsafe StringBuffer* CastToStringBuffer(std.ms* self)
	{
		return (StringBuffer*)self;
	}

	internal static unsafe std.nb* CastToStringBaseAlt(std.ms* self)
	{
		return (std.nb*)self;
	}

	internal static unsafe std.ng* CastToVectorBase(std.my* self)
	{
		return (std.ng*)self;
	}

	internal static unsafe std.ng* CastToVectorBaseAlt(std.my* self)
	{
		return (std.ng*)self;
	}

	internal static unsafe std.ns* CopyAllocatorNarrow(std.ns* self, std.ns* _Al)
	{
		return self;
	}

	/// <summary>
	/// The narrow counterpart of DeallocateWideString. It passes element width 1, which matches
	/// AllocateNarrowString.
	/// </summary>
	internal static unsafe void DeallocateNarrowString(std.ng* self, sbyte* _Ptr, ulong _Count)
	{
		dod(_Ptr, _Count, 1);
	}

	internal static unsafe VectorBuffer* CastToWStringBuffer(std.mt* self)
	{
		return (VectorBuffer*)self;
	}

	internal static unsafe std.nc* CastToWStringIterator(std.mt* self)
	{
		return (std.nc*)self;
	}

	internal static unsafe std.nc* CastToWStringIteratorAlt(std.mt* self)
	{
		return (std.nc*)self;
	}

	/// <summary>
	/// A fixed limit that does not depend on self. Callers compare requested lengths against it
	/// before they allocate.
	/// </summary>
	internal static unsafe ulong MaxSizeWString(std.gn* self)
	{
		return 9223372036854775806;
	}

	internal static unsafe std.ni* AssignAllocatorWide(std.ni* self, std.ni* other)
	{
		return self;
	}

	internal static unsafe std.nb* CastToListBaseAlt(std.mx* self)
	{
		return (std.nb*)self;
	}

	/// <summary>
	/// The wide limits return long.MaxValue, while the narrow ones further down return
	/// ulong.MaxValue.
	/// </summary>
	internal static unsafe ulong MaxSizeWideIterator(std.ne* self, NilSentinel unused)
	{
		return long.MaxValue;
	}

	/// <summary>
	/// _Count is in characters. The 2 passed to doc is the character width, and the block must be
	/// released through a width-2 deallocator with the same count.
	/// </summary>
	internal static unsafe char* AllocateWideString(std.ne* self, ulong _Count)
	{
		return (char*)doc(_Count, 2, true);
	}

	internal static unsafe std.nc* CastToVectorIterator(std.my* self)
	{
		return (std.nc*)self;
	}

	internal static unsafe std.nc* CastToVectorIteratorAlt(std.my* self)
	{
		return (std.nc*)self;
	}

	/// <summary>
	/// A fixed limit for ge that does not look at self.
	/// </summary>
	internal static unsafe ulong MaxSizeVector(std.ge* self)
	{
		return 18446744073709551614;
	}

	internal static unsafe void DeallocateWideBuffer(std.ni* self, char* _Ptr, ulong _Count)
	{
		dod(_Ptr, _Count, 2);
	}

	internal static unsafe void DeallocateNarrowBuffer(std.ns* self, sbyte* _Ptr, ulong _Count)
	{
		dod(_Ptr, _Count, 1);
	}

	internal static unsafe std.ns* AssignAllocatorNarrow(std.ns* self, std.ns* other)
	{
		return self;
	}

	internal static unsafe ulong MaxSizeAllocatorWide(std.ni* _Al)
	{
		return long.MaxValue;
	}

	internal static unsafe ulong MaxSizeNarrowIterator(std.ng* self, NilSentinel unused)
	{
		return ulong.MaxValue;
	}

	/// <summary>
	/// _Count is in bytes, because the element width passed to doc is 1. Release the block with
	/// DeallocateNarrowString or DeallocateNarrowBuffer.
	/// </summary>
	internal static unsafe sbyte* AllocateNarrowString(std.ng* self, ulong _Count)
	{
		return (sbyte*)doc(_Count, 1, true);
	}

	internal static unsafe char* AllocateWideBuffer(std.ni* self, ulong _Count)
	{
		return (char*)doc(_Count, 2, true);
	}

	internal static unsafe ulong MaxSizeAllocatorNarrow(std.ns* _Al)
	{
		return ulong.MaxValue;
	}

	internal static unsafe ulong MaxSizeAllocatorWideAlt(std.ni* self)
	{
		return long.MaxValue;
	}

	internal static unsafe sbyte* AllocateNarrowBuffer(std.ns* self, ulong _Count)
	{
		return (sbyte*)doc(_Count, 1, true);
	}

	internal static unsafe ulong MaxSizeAllocatorNarrowAlt(std.ns* self)
	{
		return ulong.MaxValue;
	}

	/// <summary>
	/// pszCategoryName is not read and nothing is stored. This method and each RegisterCategory
	/// method after it only return self.
	/// </summary>
	internal static unsafe ATL.ob* RegisterCategoryOb(ATL.ob* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.od* RegisterCategoryOd(ATL.od* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.of* RegisterCategoryOf(ATL.of* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.oh* RegisterCategoryOh(ATL.oh* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.oj* RegisterCategoryOj(ATL.oj* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.ol* RegisterCategoryOl(ATL.ol* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.oo* RegisterCategoryOo(ATL.oo* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.oq* RegisterCategoryOq(ATL.oq* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.ot* RegisterCategoryOt(ATL.ot* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.ov* RegisterCategoryOv(ATL.ov* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.ox* RegisterCategoryOx(ATL.ox* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.oz* RegisterCategoryOz(ATL.oz* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pb* RegisterCategoryPb(ATL.pb* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pd* RegisterCategoryPd(ATL.pd* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pf* RegisterCategoryPf(ATL.pf* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.ph* RegisterCategoryPh(ATL.ph* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pj* RegisterCategoryPj(ATL.pj* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pl* RegisterCategoryPl(ATL.pl* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pn* RegisterCategoryPn(ATL.pn* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pp* RegisterCategoryPp(ATL.pp* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pr* RegisterCategoryPr(ATL.pr* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pt* RegisterCategoryPt(ATL.pt* self, char* pszCategoryName)
	{
		return self;
	}

	internal static unsafe ATL.pv* RegisterCategoryPv(ATL.pv* self, char* pszCategoryName)
	{
		return self;
	}

	/// <summary>
	/// Passes the module object to dpr for teardown. self must not be used afterwards.
	/// </summary>
	internal static unsafe void DestroyAtlModule(ATL.mg* self)
	{
		dpr(self);
	}

	internal static unsafe std.ng* ReturnNarrowString(std.ng* _Arg)
	{
		return _Arg;
	}

	internal static unsafe char* ReturnWideChars(char* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe std.ne* ReturnWideIterator(std.ne* self, std.ni* _Right)
	{
		return self;
	}

	internal static unsafe std.ng* ReturnNarrowIterator(std.ng* self, std.ns* _Right)
	{
		return self;
	}

	internal static unsafe char** ReturnWidePointer(char** _Val)
	{
		return _Val;
	}

	internal static unsafe void ResetWidePointer(std.ne* self, char** _Ptr)
	{
	}

	internal static unsafe std.ne* ReturnWideIteratorSelf(std.ne* _Arg)
	{
		return _Arg;
	}

	internal static unsafe sbyte** ReturnNarrowPointer(sbyte** _Val)
	{
		return _Val;
	}

	internal static unsafe void ResetNarrowPointer(std.ng* self, sbyte** _Ptr)
	{
	}

	internal static unsafe sbyte* ReturnNarrowChars(sbyte* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// A null destination writes nothing. value is read only when _Ptr is not null, and then it
	/// must point to a readable pointer.
	/// </summary>
	internal static unsafe void CopyNarrowPointer(std.ng* self, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	/// <summary>
	/// The wide twin of CopyNarrowPointer: nothing is written when _Ptr is null.
	/// </summary>
	internal static unsafe void CopyWidePointer(std.ne* self, char** _Ptr, char** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal static unsafe std.ne* ReturnWideSelf(std.ne* self)
	{
		return self;
	}

	internal static unsafe std.ni* ReturnAllocatorWide(std.ni* self)
	{
		return self;
	}

	internal static unsafe StringBuffer* ReturnStringBuffer(StringBuffer* self)
	{
		return self;
	}

	internal static unsafe VectorBuffer* ReturnVectorBuffer(VectorBuffer* self)
	{
		return self;
	}

	internal static unsafe std.ne* ReturnWideArg(std.ne* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ng* ReturnNarrowArg(std.ng* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ni* ReturnAllocatorWideArg(std.ni* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ns* ReturnAllocatorNarrowArg(std.ns* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ResetAllocatorWide(std.ni* _Al, char** _Ptr)
	{
	}

	internal static unsafe void ResetAllocatorNarrow(std.ns* _Al, sbyte** _Ptr)
	{
	}

	internal static unsafe sbyte** ReturnNarrowPointerArg(sbyte** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same null-guarded copy as CopyNarrowPointer, reached through the allocator instead of the
	/// iterator.
	/// </summary>
	internal static unsafe void CopyAllocatorNarrowPointer(std.ns* _Al, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal static unsafe char** ReturnWidePointerArg(char** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void CopyAllocatorWidePointer(std.ni* _Al, char** _Ptr, char** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	/// <summary>
	/// _Right is ignored, so no characters are copied. Only self is returned.
	/// </summary>
	internal static unsafe std.ne* AssignWideString(std.ne* self, std.ne* _Right)
	{
		return self;
	}

	internal static unsafe std.ng* AssignNarrowString(std.ng* self, std.ng* _Right)
	{
		return self;
	}

	internal static unsafe void ResetAllocatorWidePointer(std.ni* self, char** _Ptr)
	{
	}

	internal static unsafe void ResetAllocatorNarrowPointer(std.ns* self, sbyte** _Ptr)
	{
	}

	internal static unsafe void CopyAllocatorNarrowPointerAlt(std.ns* self, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal static unsafe void CopyAllocatorWidePointerAlt(std.ni* self, char** _Ptr, char** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	/// <summary>
	/// This two-pointer overload does nothing. The ulong overload used by the Delete and Clone
	/// methods is a different method.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// Registers dwl with _atexit_m so that it runs at exit, separately from the handler added by
	/// RegisterAtexitHandler.
	/// </summary>
	internal static unsafe void RegisterAtexitHandlerAlt()
	{
		_atexit_m(&dwl);
	}

	/// <summary>
	/// Compares a single 16-bit unit by value, not whole strings.
	/// </summary>
	internal static unsafe bool WideCharEquals(char* _Left, char* _Right)
	{
		return *(ushort*)_Left == *(ushort*)_Right;
	}

	/// <summary>
	/// char and ushort are both 16 bits wide, so the cast loses nothing. 0x0041 comes back as 'A'.
	/// </summary>
	internal static unsafe char ReturnWideCharMeta(ushort* _Meta)
	{
		return (char)(*_Meta);
	}

	internal static unsafe ushort ReadWideChar(char* _Ch)
	{
		return *(ushort*)_Ch;
	}

	internal static unsafe bool UShortEquals(ushort* _Left, ushort* _Right)
	{
		return *_Left == *_Right;
	}

	internal static unsafe ushort ReadUShortMeta(ushort* _Meta)
	{
		ushort value = *_Meta;
		// ushort.MaxValue is mapped to 0. Every other value is returned as it is.
		if (value != ushort.MaxValue)
		{
			return value;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// ReadUShortMeta maps exactly this value to 0.
	/// </summary>
	internal static ushort MaxUShort()
	{
		return ushort.MaxValue;
	}

	internal static unsafe void DestroyContainerBase(std._Container_base0* self)
	{
	}

	internal static unsafe void AssignContainerBase(std._Container_base0* self, std._Container_base0* other)
	{
	}

	internal static unsafe void DestroyIteratorBase(std._Iterator_base0* self, void* unused)
	{
	}

	internal static unsafe TorviRia.TspException* CloneTspException(TorviRia.TspException* self)
	{
		TorviRia.TspException* copy = (TorviRia.TspException*)@new(80);
		bool constructed = false;
		TorviRia.TspException* result;
		try
		{
			if (copy != null)
			{
				result = fmb(copy, self);
			}
			else
			{
				result = null;
			}

			// This is reached only after fmb returns normally. From here on, the finally block
			// leaves the copy alive for the caller, who then owns it.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(copy, 80UL);
			}
		}

		return result;
	}

	internal static unsafe std.zf* AssignZf(std.zf* self, std.zf* other)
	{
		return self;
	}

	/// <summary>
	/// Follows the same pattern as CloneTspException, with a 128-byte block filled by dxx. A failed
	/// copy frees the 128 bytes, and a null allocation returns null.
	/// </summary>
	internal static unsafe QuaroTia.PDFException* ClonePdfException(QuaroTia.PDFException* self)
	{
		QuaroTia.PDFException* copy = (QuaroTia.PDFException*)@new(128);
		bool constructed = false;
		QuaroTia.PDFException* result;
		try
		{
			if (copy != null)
			{
				result = dxx(copy, self);
			}
			else
			{
				result = null;
			}

			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(copy, 128UL);
			}
		}

		return result;
	}

	/// <summary>
	/// Follows the same flag rule as DeleteAboutImpl: fls always runs, and the 8-byte block is
	/// freed only when bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteLogger(QuaroTia.Logger* self, uint flags)
	{
		fls(self);
		if ((flags & 1) != 0)
		{
			delete(self, 8UL);
		}

		return self;
	}

	/// <summary>
	/// Hands the object to dxe reinterpreted as a TspException, so the ProxyTSAException layout
	/// must begin with a TspException.
	/// </summary>
	internal static unsafe void ThrowProxyTsaException(ProxyTSATspClientLib.ProxyTSAException* self)
	{
		dxe((TorviRia.TspException*)self);
	}

	/// <summary>
	/// zh is reinterpreted as a BlockDescriptor for the copy. zi below shares the same eaf and edj
	/// pair, so the two must share that layout.
	/// </summary>
	internal static unsafe zalnevel.zh* AssignZh(zalnevel.zh* self, zalnevel.zh* other)
	{
		eaf((BlockDescriptor*)self, (BlockDescriptor*)other);
		return self;
	}

	internal static unsafe void DestroyZh(zalnevel.zh* self)
	{
		edj((BlockDescriptor*)self);
	}

	internal static unsafe zalnevel.zi* AssignZi(zalnevel.zi* self, zalnevel.zi* other)
	{
		eaf((BlockDescriptor*)self, (BlockDescriptor*)other);
		return self;
	}

	internal static unsafe void DestroyZi(zalnevel.zi* self)
	{
		edj((BlockDescriptor*)self);
	}

	internal static unsafe zalnevel.zj* AssignZj(zalnevel.zj* self, zalnevel.zj* other)
	{
		ead((std.aaj*)self, (std.aaj*)other);
		return self;
	}

	internal static unsafe zalnevel.zk* AssignZk(zalnevel.zk* self, zalnevel.zk* other)
	{
		eab((ChunkHeader*)self, (ChunkHeader*)other);
		return self;
	}

	internal static unsafe zalnevel.zl* AssignZl(zalnevel.zl* self, zalnevel.zl* other)
	{
		dzz((std.aah*)self, (std.aah*)other);
		return self;
	}

	internal static unsafe CertificateList* AssignCertificateList(CertificateList* self, CertificateList* other)
	{
		dzg((CertificateVector*)self, (CertificateVector*)other);
		return self;
	}

	/// <summary>
	/// Returns 1 when a module value is stored and 0 when the field is zero, as an int rather than
	/// a bool.
	/// </summary>
	internal static unsafe int IsLibraryLoaded(CLoadLibrary* self)
	{
		return *(long*)self != 0 ? 1 : 0;
	}

	/// <summary>
	/// FreeLibrary is called only for a non-zero module. The field is cleared in every case, so
	/// calling this again does nothing.
	/// </summary>
	internal static unsafe void UnloadLibrary(CLoadLibrary* self)
	{
		var module = (ulong)(*(long*)self);
		if (module != 0)
		{
			FreeLibrary(module);
		}

		*(long*)self = 0;
	}

	/// <summary>
	/// Same flag rule as DeleteLogger, except that the block freed is 104 bytes and flx runs first.
	/// </summary>
	internal static unsafe void* DeleteLogDispatcher(CLogger* self, uint flags)
	{
		flx(self);
		if ((flags & 1) != 0)
		{
			delete(self, 104UL);
		}

		return self;
	}

	/// <summary>
	/// Reads the first field as the address of element 0. The result is not null-checked, so an
	/// empty list can return null.
	/// </summary>
	internal static unsafe PeltaDex.X509Certificate* GetCertificateList(CertificateList* self)
	{
		return (PeltaDex.X509Certificate*)*(long*)self;
	}

	internal static unsafe PeltaDex.X509Certificate* GetCertificateListAlt(CertificateList* self)
	{
		return (PeltaDex.X509Certificate*)*(long*)self;
	}

	internal static unsafe PeltaDex.X509Certificate* GetCertificateAtZero(CertificateList* self)
	{
		return dzo(self, 0);
	}

	internal static unsafe PeltaDex.X509Certificate* GetCertificateAtZeroAlt(CertificateList* self)
	{
		return hss(self, 0);
	}

	internal static unsafe void ClearCertificateList(CertificateList* self)
	{
		ebl((CertificateVector*)self);
	}

	/// <summary>
	/// Finds the element at nIndex with dzo and hands it to flw together with certificate. nIndex
	/// must already refer to an existing element.
	/// </summary>
	internal static unsafe void SetCertificateAt(CertificateList* self, PeltaDex.X509Certificate* certificate, ulong nIndex)
	{
		flw(dzo(self, nIndex), certificate);
	}

	/// <summary>
	/// AddCertificate uses htf and AddCertificateAlt uses ebo. Both take the list as a
	/// CertificateVector.
	/// </summary>
	internal static unsafe void AddCertificate(CertificateList* self, PeltaDex.X509Certificate* certificate)
	{
		htf((CertificateVector*)self, certificate);
	}

	internal static unsafe void SetCertificateAtAlt(CertificateList* self, PeltaDex.X509Certificate* certificate, ulong nIndex)
	{
		flw(dzo(self, nIndex), certificate);
	}

	internal static unsafe void AddCertificateAlt(CertificateList* self, PeltaDex.X509Certificate* certificate)
	{
		ebo((CertificateVector*)self, certificate);
	}

	internal static unsafe PeltaDex.X509Certificate* GetCertificateByIndex(CertificateList* self, ulong nIndex)
	{
		return hss(self, nIndex);
	}

	internal static unsafe PeltaDex.X509Certificate* GetCertificateByIndexAlt(CertificateList* self, ulong nIndex)
	{
		return dzo(self, nIndex);
	}

	internal static unsafe void DestroyAahNode(std.aah* self)
	{
		ecf(self);
	}

	internal static unsafe void DestroyChunkHeaderNode(ChunkHeader* self)
	{
		eco(self);
	}

	internal static unsafe void DestroyAajNode(std.aaj* self)
	{
		ecx(self);
	}

	internal static unsafe void DestroyBlockDescriptorNode(BlockDescriptor* self)
	{
		edj(self);
	}

	internal static unsafe char* ReturnBuChars(std.bu* self)
	{
		return (char*)*(long*)self;
	}

	/// <summary>
	/// The self check skips both calls when the two arguments are the same object. That way dqu
	/// never runs on the string that eed would then read from.
	/// </summary>
	internal static unsafe std.gn* AssignGnString(std.gn* self, std.gn* _Right)
	{
		if (self != _Right)
		{
			dqu(self, true, 0);
			eed(self, _Right);
		}

		return self;
	}

	/// <summary>
	/// Skips the copy on self-assignment. AssignVectorWithCopy makes the same dqy call without this
	/// check.
	/// </summary>
	internal static unsafe std.ge* AssignGeVector(std.ge* self, std.ge* _Right)
	{
		if (self != _Right)
		{
			dqy(self, _Right, 0, ulong.MaxValue);
		}

		return self;
	}

	/// <summary>
	/// _Count is in certificates. It is released with the same CertificateSize that
	/// AllocateCertificates passes.
	/// </summary>
	internal static unsafe void DeallocateCertificates(CertificateAllocator* self, PeltaDex.X509Certificate* _Ptr, ulong _Count)
	{
		dod(_Ptr, _Count, CertificateSize);
	}

	internal static unsafe PeltaDex.X509Certificate** ReturnCertificatePointer(CertificateVectorBase* self)
	{
		return (PeltaDex.X509Certificate**)self;
	}

	internal static unsafe PeltaDex.X509Certificate** ReturnCertificatePointerAlt(CertificateVectorBase* self)
	{
		return (PeltaDex.X509Certificate**)self;
	}

	internal static unsafe CertificateAllocator* CastToCertificateAllocator(CertificateVectorBase* self)
	{
		return (CertificateAllocator*)self;
	}

	internal static unsafe CertificateAllocator* CastToCertificateAllocatorAlt(CertificateVectorBase* self)
	{
		return (CertificateAllocator*)self;
	}

	internal static unsafe void DestroyCertificateVectorBase(CertificateVectorBase* self)
	{
	}

	internal static unsafe void ResetCertificateVectorBase(CertificateVectorBase* self, CertificateAllocator* _Al)
	{
	}

	/// <summary>
	/// Passes a count of 1 to eez, so exactly one copy of _Val is placed at _Where. result is
	/// filled and returned.
	/// </summary>
	internal static unsafe CertificateIterator* ConstructCertificateAt(CertificateVector* self, CertificateIterator* result, std.yi _Where, PeltaDex.X509Certificate* _Val)
	{
		eez(self, result, _Where, 1, _Val);
		return result;
	}

	internal static unsafe PeltaDex.X509Certificate* GetCertificateBegin(CertificateVector* self)
	{
		return (PeltaDex.X509Certificate*)*(long*)self;
	}

	internal static unsafe PeltaDex.X509Certificate* GetCertificateBeginAlt(CertificateVector* self)
	{
		return (PeltaDex.X509Certificate*)*(long*)self;
	}

	/// <summary>
	/// Address arithmetic with no bounds check: element _Pos starts at begin + _Pos *
	/// CertificateSize bytes. _Pos 0 gives begin, and _Pos 2 gives begin plus two certificate
	/// sizes. The caller must keep _Pos below the element count.
	/// </summary>
	internal static unsafe PeltaDex.X509Certificate* GetCertificateAtPos(CertificateVector* self, ulong _Pos)
	{
		return (PeltaDex.X509Certificate*)((long)(_Pos * CertificateSize) + *(long*)self);
	}

	internal static unsafe PeltaDex.X509Certificate* GetCertificateAtPosAlt(CertificateVector* self, ulong _Pos)
	{
		return (PeltaDex.X509Certificate*)((long)(_Pos * CertificateSize) + *(long*)self);
	}

	/// <summary>
	/// Copies the begin pointer into result, so the iterator points to element 0.
	/// </summary>
	internal static unsafe CertificateIterator* CopyCertificateIterator(CertificateVector* self, CertificateIterator* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe void ClearCertificateVector(CertificateVector* self)
	{
		ebh(self);
	}

	/// <summary>
	/// Inserts through ejx and returns the iterator it wrote into result.
	/// </summary>
	internal static unsafe CertificateIterator* InsertCertificateAt(CertificateVector* self, CertificateIterator* result, std.yi _Where, PeltaDex.X509Certificate* _Val)
	{
		ejx(self, result, _Where, _Val);
		return result;
	}

	internal static unsafe std.aaa* ReturnAaaSelf(std.aaa* self)
	{
		return self;
	}

	/// <summary>
	/// Returns the caller's result untouched, in the same way as MakeStringEnd.
	/// </summary>
	internal static unsafe std.abf* MakeAbfEnd(std.abf* self, std.abf* result, NilSentinel unused)
	{
		return result;
	}

	internal static unsafe zalnevel.yo** CastToYoPointer(std.abh* self)
	{
		return (zalnevel.yo**)self;
	}

	internal static unsafe std.abf* CastToAbfBase(std.abh* self)
	{
		return (std.abf*)self;
	}

	internal static unsafe std.yk* CopyAahIterator(std.aah* self, std.yk* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe std.abi* MakeAbiEnd(std.abi* self, std.abi* result, NilSentinel unused)
	{
		return result;
	}

	internal static unsafe zalnevel.abl** CastToAblPointer(std.abk* self)
	{
		return (zalnevel.abl**)self;
	}

	internal static unsafe std.abi* CastToAbiBase(std.abk* self)
	{
		return (std.abi*)self;
	}

	internal static unsafe std.yl* CopyChunkHeaderIterator(ChunkHeader* self, std.yl* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe std.abm* MakeAbmEnd(std.abm* self, std.abm* result, NilSentinel unused)
	{
		return result;
	}

	internal static unsafe BelriLor.X509SanOtherName** CastToSanOtherNamePointer(std.abo* self)
	{
		return (BelriLor.X509SanOtherName**)self;
	}

	internal static unsafe std.abm* CastToAbmBase(std.abo* self)
	{
		return (std.abm*)self;
	}

	internal static unsafe std.ym* CopyAajIterator(std.aaj* self, std.ym* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Width 1, so _Count is a byte count.
	/// </summary>
	internal static unsafe void DeallocateBytes(std.abp* self, byte* _Ptr, ulong _Count)
	{
		dod(_Ptr, _Count, 1);
	}

	internal static unsafe std.abp* MakeAbpEnd(std.abp* self, std.abp* result, NilSentinel unused)
	{
		return result;
	}

	internal static unsafe byte** ReturnBytePointer(std.abr* self)
	{
		return (byte**)self;
	}

	internal static unsafe byte** ReturnBytePointerAlt(std.abr* self)
	{
		return (byte**)self;
	}

	internal static unsafe std.abp* CastToAbpBase(std.abr* self)
	{
		return (std.abp*)self;
	}

	internal static unsafe std.abp* CastToAbpBaseAlt(std.abr* self)
	{
		return (std.abp*)self;
	}

	internal static unsafe void DestroyAbrBase(std.abr* self)
	{
	}

	/// <summary>
	/// The range is ignored, and nothing is written to self.
	/// </summary>
	internal static unsafe void ResetBlockDescriptorRange(BlockDescriptor* self, byte* _First, byte* _Last)
	{
	}

	internal static unsafe std.yn* CopyBlockDescriptorIterator(BlockDescriptor* self, std.yn* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Two iterators are equal only when the addresses they store are identical.
	/// </summary>
	internal static unsafe bool BtEquals(std.bt* self, std.bt* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	/// <summary>
	/// The difference between the stored addresses is in bytes, and shifting right by 1 turns it
	/// into 16-bit characters. For example, 0x1010 minus 0x1000 is 16 bytes, which gives 8. Both
	/// iterators must point into the same buffer.
	/// </summary>
	internal static unsafe long BtDistance(std.bt* self, std.bt* _Right)
	{
		return (*(long*)self - *(long*)_Right) >> 1;
	}

	internal static unsafe char* ReturnBtChars(std.bt* self)
	{
		return (char*)*(long*)self;
	}

	/// <summary>
	/// Stores only the character address. The owning string pointer _Pstring is not recorded.
	/// </summary>
	internal static unsafe std.bu* InitBuFromChars(std.bu* self, char* _Parg, std._Container_base0* _Pstring)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe char* ReturnWideValue(std.ne* self, char* _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroyStringWithAllocator(std.ms* self, std.ne* _Al)
	{
	}

	internal static unsafe void DestroyWStringWithAllocator(std.mt* self, std.ng* _Al)
	{
	}

	/// <summary>
	/// Makes the same dqy call as AssignGeVector, but with no self-assignment guard.
	/// </summary>
	internal static unsafe std.ge* AssignVectorWithCopy(std.ge* self, std.ge* _Right)
	{
		return dqy(self, _Right, 0, ulong.MaxValue);
	}

	internal static unsafe char* ReturnWideCharsValue(char* _Val)
	{
		return _Val;
	}

	internal static unsafe PeltaDex.X509Certificate* GetYjCertificate(std.yj* self)
	{
		return (PeltaDex.X509Certificate*)*(long*)self;
	}

	internal static unsafe CertificateAllocator* CastToCertificateAllocatorFromAcc(std.acc* self)
	{
		return (CertificateAllocator*)self;
	}

	internal static unsafe CertificateAllocator* CastToCertificateAllocatorFromAccAlt(std.acc* self)
	{
		return (CertificateAllocator*)self;
	}

	internal static unsafe PeltaDex.X509Certificate* GetYiCertificate(std.yi* self)
	{
		return (PeltaDex.X509Certificate*)*(long*)self;
	}

	/// <summary>
	/// The offset is counted in elements and scaled to bytes. An _Off of -1 moves back one
	/// CertificateSize. No range is checked, so the result can point outside the vector.
	/// </summary>
	internal static unsafe CertificateIterator* OffsetCertificateIterator(CertificateIterator* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * CertificateSize;
		return self;
	}

	internal static unsafe PeltaDex.X509Certificate* GetCertificateIteratorCertificate(CertificateIterator* self)
	{
		return (PeltaDex.X509Certificate*)*(long*)self;
	}

	/// <summary>
	/// Stores only the element address, and _Pvector is ignored. An iterator built this way cannot
	/// be traced back to its vector.
	/// </summary>
	internal static unsafe CertificateIterator* InitCertificateIteratorFromCertificate(CertificateIterator* self, PeltaDex.X509Certificate* _Parg, std._Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe PeltaDex.X509Certificate* AllocateCertificates(CertificateAllocator* self, ulong _Count)
	{
		// The count is in certificates, not bytes.
		return (PeltaDex.X509Certificate*)doc(_Count, CertificateSize, true);
	}

	/// <summary>
	/// Reinterprets the vector base as an acd allocator without adjusting the address, in the same
	/// way as CastToCertificateAllocator.
	/// </summary>
	internal static unsafe std.acd* CastToAcdAllocator(CertificateVectorBase* self)
	{
		return (std.acd*)self;
	}

	internal static unsafe std.acd* CastToAcdAllocatorAlt(CertificateVectorBase* self)
	{
		return (std.acd*)self;
	}
}
