/*
 * Low-level helpers for string, vector and tree storage, plus a few standalone bit routines. The
 * allocators check a count against a limit tied to the element size (1, 2, 4 or 40 bytes), call
 * @new for count times size bytes and call ThrowBadAlloc when nothing comes back; the Deallocate
 * methods pass the pointer to single-argument @delete and ignore the count. Iterators, holders and
 * vectors are read and written through casts to long, so each of these types must keep its pointer
 * in its first eight bytes. The bit routines are a population count, a step to the next value with
 * the same number of set bits, and a collapse/uncollapse pair that packs and unpacks bits around a
 * 24-bit mask.
 */
using System.Security;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal partial class Module1
{
	/// <summary>
	/// Writes the address in _First2 into the pointer slot at _Mid2 and reports 0. No other
	/// argument is read, so nothing is checked or advanced.
	/// </summary>
	internal static unsafe int StorePointerAt(StlAllocatorBase* self, int* state, sbyte* _First2, sbyte* unusedLast, sbyte** _Mid2) 
	{
		*(long*)_Mid2 = (long)_First2;
		return (int)0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AlwaysFalse(StlAllocatorBase* self) => false;

	/// <summary>
	/// Returns a fixed 6 whatever self points to. GetZeroCount below returns 0 the same way.
	/// </summary>
	internal static unsafe int GetMaxCount(StlAllocatorBase* self) => (int)6;

	internal static unsafe int GetZeroCount(StlAllocatorBase* self) => 0;

	internal static unsafe StlPointerHolder* ReturnApPointer(StlPointerHolder* _Arg) => _Arg;

	[SpecialName]
	internal static unsafe StlOperatorHolder* AssignFromAz(StlOperatorHolder* self, StlOperatorHolder* other) => self;

	internal static unsafe StlSizeHolder* ReturnAoPointer(StlSizeHolder* _Arg) => _Arg;

	/// <summary>
	/// These destructors cast to std.exception* and run DestroyException, so a runtime_error or
	/// range_error is torn down exactly as a plain exception. The ios_base.failure and system_error
	/// destructors further down work the same way.
	/// </summary>
	internal static unsafe void DestroyRuntimeError(std.runtime_error* self) => DestroyException((std.exception*)self);

	internal static unsafe void DestroyRangeError(std.range_error* self) => DestroyException((std.exception*)self);

	internal static unsafe WideStringAllocator* ReturnCwFromCz(WideStringAllocator* self, NarrowStringAllocator* _Right) => self;

	[SpecialName]
	internal static unsafe NarrowStringAllocator* AssignCz(NarrowStringAllocator* self, NarrowStringAllocator* other) => self;

	internal static unsafe NarrowStringAllocator* ReturnSecondCz(NarrowStringAllocator* self, NarrowStringAllocator* other) => other;

	internal static unsafe NarrowStringAllocator* ReturnFirstCz(NarrowStringAllocator* self, NarrowStringAllocator* _Al) => self;

	internal static unsafe WideStringAllocator* ReturnSecondCw(WideStringAllocator* self, WideStringAllocator* other) => other;

	/// <summary>
	/// The count is in two-byte characters, so the byte length given to memmove is _N times 2. For
	/// example, _N = 5 moves 10 bytes. memmove allows the source and destination ranges to overlap.
	/// </summary>
	internal static unsafe char* wmemmove(char* _S1, char* _S2, ulong _N) => (char*)memmove((void*)_S1, (void*)_S2, _N * 2U);

	/// <summary>
	/// With a zero count this returns the destination without calling memmove. Otherwise it moves
	/// _Count times 2 bytes and returns what memmove returns.
	/// </summary>
	internal static unsafe char* CopyWideChars(char* _First1, char* _First2, ulong _Count) => _Count == 0U ? _First1 : (char*)memmove((void*)_First1, (void*)_First2, _Count * 2U);

	/// <summary>
	/// Has an empty body, so resetting this iterator base changes nothing.
	/// </summary>
	internal static unsafe void ResetIteratorBase(std._Iterator_base0* self, void* unused) {}

	/// <summary>
	/// The iterator is just the character pointer stored in its first eight bytes. _Pstring is not
	/// recorded. GetStringIteratorPointer reads that same field back.
	/// </summary>
	internal static unsafe StringIterator* InitStringIterator(StringIterator* self, char* _Parg, std._Container_base0* _Pstring) 
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe StringConstIterator* InitStringConstIterator(StringConstIterator* self, char* _Parg, std._Container_base0* _Pstring) 
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	/// <summary>
	/// Reads back the pointer that InitStringIterator stored. The const variant below uses the same
	/// layout.
	/// </summary>
	internal static unsafe char* GetStringIteratorPointer(StringIterator* self) => (char*)*(long*)self;

	internal static unsafe char* GetStringConstIteratorPointer(StringConstIterator* self) => (char*)*(long*)self;

	/// <summary>
	/// long.MaxValue matches the count limit in AllocateWideChars. At two bytes per character, the
	/// largest count times 2 is 18446744073709551614, which still fits in a ulong.
	/// </summary>
	internal static unsafe ulong MaxSizeNarrowString(NarrowStringAllocator* self) => long.MaxValue;

	internal static unsafe ulong MaxSizeNarrowStringAlloc(NarrowStringAllocator* _Al) => long.MaxValue;

	internal static unsafe ulong MaxSizeWideString(WideStringAllocator* self) => long.MaxValue;

	/// <summary>
	/// This returns long.MaxValue minus 1, one less than the allocator maximum above.
	/// </summary>
	internal static unsafe ulong MaxSizeStlSizeHolder(StlSizeHolder* self) => 9223372036854775806LU;

	/// <summary>
	/// Allocations check the count against the largest value that keeps count times element size
	/// from overflowing. A zero count returns null without allocating. A failed allocation calls
	/// ThrowBadAlloc.
	/// </summary>
	internal static unsafe char* AllocateWideChars(ulong _Count, char* unused)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		// Worked limit: 9223372036854775807 times 2 gives 18446744073709551614, below
		// ulong.MaxValue, so the multiply on the next line cannot wrap. A larger count leaves
		// result null and goes on to ThrowBadAlloc.
		if (_Count > 0U && _Count <= 9223372036854775807LU)
		{
			result = @new(_Count * 2U);
		}
		if (result != null)
		{
			return (char*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe char* AllocateNarrowStringChars(NarrowStringAllocator* self, ulong _Count)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		if (_Count > 0U && _Count <= 9223372036854775807LU)
		{
			result = @new(_Count * 2U);
		}
		if (result != null)
		{
			return (char*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	/// <summary>
	/// This has the same steps and numbers as AllocateNarrowStringChars. The allocator argument is
	/// not read.
	/// </summary>
	internal static unsafe char* AllocateWideStringChars(WideStringAllocator* self, ulong _Count)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		if (_Count > 0U && _Count <= 9223372036854775807LU)
		{
			result = @new(_Count * 2U);
		}
		if (result != null)
		{
			return (char*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe void ConstructCzPointer(NarrowStringAllocator* self, char** _Ptr, char** source)
	{
		char** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = (long)((*(long*)source));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// This uses the same guarded store as ConstructCzPointer. The allocator argument is not read.
	/// </summary>
	internal static unsafe void CopyCzPointer(NarrowStringAllocator* _Al, char** _Ptr, char** source)
	{
		char** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = (long)((*(long*)source));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe char** ReturnCharPointerRef(char** _Arg) => _Arg;

	/// <summary>
	/// This is the same guarded pointer store as ConstructCzPointer, for the wide allocator.
	/// </summary>
	internal static unsafe void CopyCwPointer(WideStringAllocator* self, char** _Ptr, char** source)
	{
		char** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = (long)((*(long*)source));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// The locale stores only the pointer returned by GetGlobalLocale(true) in its first field.
	/// </summary>
	internal static unsafe std.locale* InitLocaleGlobal(std.locale* self) 
	{
		*(long*)self = (long)GetGlobalLocale(true);
		return self;
	}

	internal static unsafe int MessageBox(WindowHandle* hWnd, char* lpText, char* lpCaption, uint uType) => MessageBoxW(hWnd, lpText, lpCaption, uType);

	/// <summary>
	/// Each element is a plain pointer, so destroying one has nothing to run. Its sibling destroy
	/// methods are empty too.
	/// </summary>
	internal static unsafe void DestroyCzPointer(NarrowStringAllocator* self, char** _Ptr) {}

	internal static unsafe void DestroyCzPointerAlloc(NarrowStringAllocator* _Al, char** _Ptr) {}

	internal static unsafe void DestroyCwPointer(WideStringAllocator* self, char** _Ptr) {}

	internal static unsafe void DeallocateNarrowStringChars(NarrowStringAllocator* self, char* _Ptr, ulong unusedCount) => @delete((void*)_Ptr);

	internal static unsafe void DeallocateWideStringChars(WideStringAllocator* self, char* _Ptr, ulong _Count) => @delete((void*)_Ptr);

	internal static unsafe NarrowStringAllocator* CopyCz(NarrowStringAllocator* self) => self;

	internal static unsafe WideStringAllocator* CopyCw(WideStringAllocator* self) => self;

	internal static unsafe WideStringAllocator* ReturnCwFromDg(WideStringBase* self, WideStringAllocator* other) => other;

	/// <summary>
	/// Copies one 16-bit unit by reading both pointers as ushort.
	/// </summary>
	internal static unsafe void AssignWideChar(char* _Left, char* _Right) 
	{
		ushort* ptr = (ushort*)_Left;
		ushort* ptr2 = (ushort*)_Right;
		*ptr = *ptr2;
	}

	internal static unsafe char* ReturnCharPointer(char* _Val) => _Val;

	/// <summary>
	/// TidyWideString does the work, with true and a zero length passed in.
	/// </summary>
	internal static unsafe void InitializeWideString(StlSizeHolder* self) => TidyWideString(self, true, 0UL);

	internal static unsafe StlPointerHolder* ReturnApReference(StlPointerHolder* _Arg) => _Arg;

	/// <summary>
	/// TidyByteString does the work, with true and a zero length, in the same way as
	/// InitializeWideString.
	/// </summary>
	internal static unsafe void ResetByteString(StlPointerHolder* self) => TidyByteString(self, true, 0UL);

	/// <summary>
	/// A zero count returns _First1 without touching memory. Otherwise _Count bytes are moved, and
	/// the ranges may overlap.
	/// </summary>
	internal static unsafe sbyte* CopyBytes(sbyte* _First1, sbyte* _First2, ulong _Count) => _Count == 0U ? _First1 : ((sbyte*)memmove((void*)_First1, (void*)_First2, _Count));

	/// <summary>
	/// With one-byte elements, the limit is all of ulong.MaxValue because count times size can
	/// never wrap.
	/// </summary>
	internal static unsafe ulong MaxSizeByteString(ByteStringAllocator* self) => ulong.MaxValue;

	internal static unsafe ulong MaxSizeByteStringAlloc(ByteStringAllocator* _Al) => ulong.MaxValue;

	internal static unsafe ulong MaxSizeByteStringAlt(ByteStringAllocatorAlt* self) => ulong.MaxValue;

	/// <summary>
	/// This returns ulong.MaxValue minus 1, which is 18446744073709551614.
	/// </summary>
	internal static unsafe ulong MaxSizeStlPointerHolder(StlPointerHolder* self) => 18446744073709551614LU;

	internal static unsafe sbyte* AllocateBytes(ulong _Count, sbyte* unused)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		// The limit equals ulong.MaxValue, so every nonzero count passes. The count goes to @new
		// unmultiplied because each element is one byte.
		if (_Count > 0U && _Count <= 18446744073709551615LU)
		{
			result = @new(_Count);
		}
		if (result != null)
		{
			return (sbyte*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe sbyte* AllocateByteStringBytes(ByteStringAllocator* self, ulong _Count)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		if (_Count > 0U && _Count <= 18446744073709551615LU)
		{
			result = @new(_Count);
		}
		if (result != null)
		{
			return (sbyte*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe sbyte* AllocateByteStringAltBytes(ByteStringAllocatorAlt* self, ulong _Count)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		if (_Count > 0U && _Count <= 18446744073709551615LU)
		{
			result = @new(_Count);
		}
		if (result != null)
		{
			return (sbyte*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	/// <summary>
	/// Returns _Where unchanged and never reads size. Storage at _Where must already be reserved by
	/// the caller.
	/// </summary>
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where) => _Where;

	internal static unsafe void @delete(void* memory, void* place) {}

	internal static unsafe void CopyDkBytePointer(ByteStringAllocator* self, sbyte** _Ptr, sbyte** source)
	{
		sbyte** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = (long)((*(long*)source));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe void CopyDkBytePointerAlloc(ByteStringAllocator* _Al, sbyte** _Ptr, sbyte** source)
	{
		sbyte** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = (long)((*(long*)source));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe sbyte** ReturnBytePointerRef(sbyte** _Arg) => _Arg;

	internal static unsafe void CopyDnBytePointer(ByteStringAllocatorAlt* self, sbyte** _Ptr, sbyte** source)
	{
		sbyte** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = (long)((*(long*)source));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe void DestroyDkBytePointer(ByteStringAllocator* self, sbyte** _Ptr) {}

	internal static unsafe void DestroyDkBytePointerAlloc(ByteStringAllocator* _Al, sbyte** _Ptr) {}

	internal static unsafe void DestroyDnBytePointer(ByteStringAllocatorAlt* self, sbyte** _Ptr) {}

	internal static unsafe void DeallocateByteStringBytes(ByteStringAllocator* self, sbyte* _Ptr, ulong unusedCount) => @delete((void*)_Ptr);

	internal static unsafe void DeallocateByteStringAltBytes(ByteStringAllocatorAlt* self, sbyte* _Ptr, ulong _Count) => @delete((void*)_Ptr);

	internal static unsafe ByteStringAllocator* ReturnDk(ByteStringAllocator* self) => self;

	internal static unsafe ByteStringAllocatorAlt* ReturnDn(ByteStringAllocatorAlt* self) => self;

	internal static unsafe ByteStringAllocatorAlt* ReturnDnFromDj(ByteStringBase* self, ByteStringAllocatorAlt* other) => other;

	internal static unsafe void AssignByte(sbyte* _Left, sbyte* _Right) 
	{
		sbyte* ptr = _Left;
		sbyte* ptr2 = _Right;
		*ptr = *ptr2;
	}

	internal static unsafe sbyte* ReturnBytePointer(sbyte* _Val) => _Val;

	/// <summary>
	/// Counts the set bits of x by keeping four running totals, one for each bit position within a
	/// group of four. For example, x = 0b1011 adds 1 to result, secondCount and fourthCount at i =
	/// 2, giving 3.
	/// </summary>
	internal static uint manual_popcnt(uint x)
	{
		uint result = 0U;
		uint secondCount = 0U;
		uint thirdCount = 0U;
		uint fourthCount = 0U;
		int current;
		// i takes the values 2, 6, ..., 30, which is eight passes. Each pass covers bits i - 2
		// through i + 1, so the passes together cover bits 0 to 31.
		for (int i = 2; i < 34; i = current + 4)
		{
			result += x >> i - 2 & 1U;
			secondCount += x >> i - 1 & 1U;
			thirdCount += x >> i & 1U;
			// i + 1 is at most 31 inside the loop, so masking with 31 never changes the shift
			// amount.
			fourthCount += x >> (i + 1 & 31) & 1U;
			current = i;
		}
		// Adding the other three totals into result gives the full count. For example, 0xFFFFFFFF
		// yields 8 from each total, 32 in all.
		result += fourthCount + thirdCount + secondCount;
		return result;
	}

	/// <summary>
	/// VectorTidy does the work for this vector block.
	/// </summary>
	internal static unsafe void ResetVectorBase(NativeBlock24E* self) => VectorTidy(self);

	/// <summary>
	/// The first field holds the vector's base address, and _Pos is scaled by four bytes per int.
	/// For example, a base of 0x1000 and _Pos = 3 gives 0x100C. Callers must keep _Pos within the
	/// stored elements, since the address is formed without any check.
	/// </summary>
	internal static unsafe int* GetVectorElementAddress(NativeBlock24E* self, ulong _Pos) => (int*)((long)((ulong)(_Pos * 4U)) + (*(long*)self));

	internal static unsafe IntAllocator* ReturnEb(IntAllocator* self) => self;

	/// <summary>
	/// Ints need no per-element teardown, so releasing a range does nothing.
	/// </summary>
	internal static unsafe void ReleaseVectorRange(NativeBlock24E* self, int* _First, int* _Last) {}

	internal static unsafe IntVectorAllocatorAlt* ReturnEfFromEc(IntVectorBase* self, IntVectorAllocatorAlt* other) => other;

	internal static unsafe void DeallocateIntVectorInts(IntVectorAllocatorAlt* self, int* _Ptr, ulong _Count) => @delete((void*)_Ptr);

	/// <summary>
	/// Maps the bits of _Mode to another flag set. Bit 1 clear starts from 4, otherwise from 0. Bit
	/// 2 clear adds 2, bit 8 adds 8, and bit 4 adds 16. For example, _Mode = 0 gives 6, _Mode = 4
	/// gives 22, and _Mode = 11 gives 8.
	/// </summary>
	internal static unsafe int ConvertStreamModeFlags(StreamModeFlags* self, int _Mode)
	{
		int flags = 0;
		int initial;
		if ((_Mode & 1) != 0)
		{
			initial = flags;
		}
		else
		{
			initial = 4;
		}
		flags = initial;
		// Here the test is inverted: 2 is added when the bit is absent, not when it is present.
		if ((_Mode & 2) == 0)
		{
			flags |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			flags |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			flags |= 16;
		}
		return flags;
	}

	/// <summary>
	/// 4611686018427387903 is ulong.MaxValue / 4, the largest count whose size at four bytes per
	/// int still fits in a ulong. The int allocators below use the same limit.
	/// </summary>
	internal static unsafe ulong MaxSizeVector(NativeBlock24E* self) => 4611686018427387903U;

	internal static unsafe void DeallocateInts(IntAllocator* self, int* _Ptr, ulong unusedCount) => @delete((void*)_Ptr);

	internal static unsafe IntVectorAllocatorAlt* ReturnEf(IntVectorAllocatorAlt* self) => self;

	internal static unsafe int* AllocateIntVectorInts(IntVectorAllocatorAlt* self, ulong _Count)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		// Worked limit: 4611686018427387903 times 4 gives 18446744073709551612, which fits in a
		// ulong. Any larger count skips @new and reaches ThrowBadAlloc.
		if (_Count > 0U && _Count <= 4611686018427387903LU)
		{
			result = @new(_Count * 4U);
		}
		if (result != null)
		{
			return (int*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	/// <summary>
	/// This has the same steps and limit as AllocateIntVectorInts. The allocator argument is not
	/// read.
	/// </summary>
	internal static unsafe int* AllocateInts(IntAllocator* self, ulong _Count)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		if (_Count > 0U && _Count <= 4611686018427387903LU)
		{
			result = @new(_Count * 4U);
		}
		if (result != null)
		{
			return (int*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe ulong MaxSizeIntVector(IntVectorAllocatorAlt* self) => 4611686018427387903U;

	internal static unsafe ulong MaxSizeIntsAlloc(IntAllocator* _Al) => 4611686018427387903U;

	internal static unsafe ulong MaxSizeInts(IntAllocator* self) => 4611686018427387903U;

	internal static unsafe int* ReturnIntPointer(int* _Val) => _Val;

	internal static unsafe void ReleaseIntRange(int* _First, int* _Last, IntVectorAllocatorAlt* _Al) {}

	/// <summary>
	/// This is the same four-byte allocation as AllocateInts. The second parameter is only there to
	/// pick this overload and is never read.
	/// </summary>
	internal static unsafe int* AllocateIntsNoArg(ulong _Count, int* unused)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		if (_Count > 0U && _Count <= 4611686018427387903LU)
		{
			result = @new(_Count * 4U);
		}
		if (result != null)
		{
			return (int*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	/// <summary>
	/// Returns an empty tag value. That value selects the four-argument ReleaseIntRange overload,
	/// which is also empty.
	/// </summary>
	internal static unsafe std._Scalar_ptr_iterator_tag GetScalarIteratorTag(int* first, int* last)
	{
		std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
		return result;
	}

	internal static unsafe void ReleaseIntRange(int* _First, int* _Last, IntVectorAllocatorAlt* _Al, std._Scalar_ptr_iterator_tag tag) {}

	/// <summary>
	/// Ignores its argument and always returns null.
	/// </summary>
	internal static unsafe int* GetNullIntPointer(int* unused) => null;

	/// <summary>
	/// Casting through byte maps the signed range onto 0 to 255. For example, -128 becomes 128, so
	/// the result can never equal the -1 that GetEofValue returns.
	/// </summary>
	internal static unsafe int ReadUnsignedByte(sbyte* _Ch) 
	{
		sbyte* ptr = _Ch;
		return (byte)(*ptr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreBytesEqual(sbyte* _Left, sbyte* _Right) 
	{
		sbyte* ptr = _Left;
		sbyte* ptr2 = _Right;
		return *ptr == *ptr2;
	}

	/// <summary>
	/// Keeps only the low eight bits of the int, so 200 comes back as -56.
	/// </summary>
	internal static unsafe sbyte ToSignedByte(int* _Meta) 
	{
		int* ptr = _Meta;
		return (sbyte)(*ptr);
	}

	/// <summary>
	/// Only -1, the value GetEofValue returns, is replaced, and it becomes 0. Every other value
	/// passes through unchanged.
	/// </summary>
	internal static unsafe int NormalizeCharValue(int* _Meta)
	{
		int* ptr = _Meta;
		int value = *ptr;
		if (value == -1)
		{
			return 0;
		}
		return value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreIntsEqual(int* _Left, int* _Right)
	{
		int* ptr = _Left;
		int* ptr2 = _Right;
		return *ptr == *ptr2;
	}

	internal static int GetEofValue() => -1;

	internal static unsafe ByteStringAllocatorAlt* ReturnDnFromDk(ByteStringAllocatorAlt* self, ByteStringAllocator* _Right) => self;

	[SpecialName]
	internal static unsafe ByteStringAllocator* AssignDk(ByteStringAllocator* self, ByteStringAllocator* other) => self;

	internal static unsafe ByteStringAllocator* ReturnSecondDk(ByteStringAllocator* self, ByteStringAllocator* other) => other;

	internal static unsafe ByteStringAllocator* ReturnFirstDk(ByteStringAllocator* self, ByteStringAllocator* _Al) => self;

	internal static unsafe ByteStringAllocatorAlt* ReturnSecondDn(ByteStringAllocatorAlt* self, ByteStringAllocatorAlt* other) => other;

	/// <summary>
	/// Reads the int at offset 0 of the error_code. GetErrorConditionValue does the same for
	/// error_condition.
	/// </summary>
	internal static unsafe int GetErrorCodeValue(std.error_code* self) 
	{
		int* ptr = (int*)self;
		return *ptr;
	}

	/// <summary>
	/// Compares addresses, not contents. Two categories match only when they are the same object.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreCategoriesSame(std.error_category* self, std.error_category* _Right) 
	{
		std.error_category* ptr = self;
		std.error_category* ptr2 = _Right;
		return ptr == ptr2;
	}

	internal static unsafe int GetErrorConditionValue(std.error_condition* self) 
	{
		int* ptr = (int*)self;
		return *ptr;
	}

	internal static unsafe void DestroyIosFailure(std.ios_base.failure* self) => DestroyException((std.exception*)self);

	internal static unsafe void DestroySystemError(std.system_error* self) => DestroyException((std.exception*)self);

	internal static unsafe void DestroySystemErrorBase(std._System_error* self) => DestroyException((std.exception*)self);

	internal static unsafe IdHolder* ReturnIdPointer(IdHolder* self) => self;

	/// <summary>
	/// Reads the first 16-bit field. Zero maps to case 1, and any other value maps to case 0.
	/// </summary>
	internal static unsafe EvalElementCase ConvertToElementCase(eval_elem2* self)
	{
		short* ptr = (short*)self;
		EvalElementCase result = (EvalElementCase)((*ptr == 0) ? 1 : 0);
		return result;
	}

	/// <summary>
	/// The elements' order: true when the first 16-bit field of _Left is less.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessElement(eval_elem2* _Left, eval_elem2* _Right) => _Left->Key < _Right->Key;

	/// <summary>
	/// Two elements are equivalent when neither orders before the other under IsLessElement. This
	/// needs IsLessElement to be a strict weak ordering.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEquivalentElement(eval_elem2* self, eval_elem2* other) => !IsLessElement(other, self) && !IsLessElement(self, other);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEquivalentElement(eval_elem2* self, eval_elem2* other) => !Module1.IsEquivalentElement(self, other);

	/// <summary>
	/// "Greater", "less or equal" and "greater or equal" are all built from the same IsLessElement
	/// relation with the arguments swapped or the result negated.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGreaterElement(eval_elem2* self, eval_elem2* other) => IsLessElement(other, self);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessOrEqualElement(eval_elem2* self, eval_elem2* other) => !IsLessElement(other, self);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGreaterOrEqualElement(eval_elem2* self, eval_elem2* other) => !IsLessElement(self, other);

	/// <summary>
	/// Frees the block whose address is stored in the holder's first field. The holder itself is
	/// not freed.
	/// </summary>
	internal static unsafe void DeallocateTreeNodeHolderA(TreeNodeHolderA* self) => @delete((void*)*(long*)self);

	internal static unsafe void DeallocateTreeNodeHolderB(TreeNodeHolderB* self) => @delete((void*)*(long*)self);

	internal static unsafe TreeNodeRef* ReturnFq(TreeNodeRef* self) => self;

	internal static unsafe void DeallocateTreeAllocatorA(TreeAllocatorA* self) => @delete((void*)*(long*)self);

	/// <summary>
	/// Copies the pointer held in self's first field into the iterator other, and returns other.
	/// </summary>
	internal static unsafe TreeIterator* CopyFmToFk(TreeHeadHolder* self, TreeIterator* other) 
	{
		*(long*)other = (long)((*(long*)self));
		return other;
	}

	internal static unsafe void DeallocateTreeNode(TreeAllocatorA* self, TreeNode* _Pnode) => @delete((void*)_Pnode);

	/// <summary>
	/// Returns the address stored in the holder's first field, retyped as TreeNode**. So it points
	/// at the pointer slot at offset 0 of that node. The root and rightmost getters below use
	/// offsets 8 and 16 of the same node.
	/// </summary>
	internal static unsafe TreeNode** GetHeadLeftmostLink(TreeHeadHolder* self) => (TreeNode**)*(long*)self;

	internal static unsafe TreeAllocator* ReturnFtFromFr(TreeAllocatorA* self, TreeAllocator* other) => other;

	internal static unsafe void DeallocateTreeNodes(TreeAllocator* self, TreeNode* _Ptr, ulong _Count) => @delete((void*)_Ptr);

	internal static unsafe TreeNode** ReinterpretNodePointer(TreeNode* _Pnode) => (TreeNode**)_Pnode;

	/// <summary>
	/// A tree iterator is the node pointer in its first field, and _Plist is not recorded. Equality
	/// below compares only those pointers.
	/// </summary>
	internal static unsafe TreeIterator* InitIteratorFromNode(TreeIterator* self, TreeNode* _Pnode, TreeListBase* _Plist) 
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreIteratorsEqual(TreeIterator* self, TreeIterator* _Right) => *(long*)self == (*(long*)_Right);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreIteratorsNotEqual(TreeIterator* self, TreeIterator* _Right) => !Module1.AreIteratorsEqual(self, _Right);

	/// <summary>
	/// This is offset 16 of the node whose address the holder stores, the third pointer-sized slot.
	/// </summary>
	internal static unsafe TreeNode** GetHeadRightmostLink(TreeHeadHolder* self) => (TreeNode**)((*(long*)self) + 16L);

	/// <summary>
	/// This is offset 8 of the same node, the second pointer-sized slot.
	/// </summary>
	internal static unsafe TreeNode** GetHeadRootLink(TreeHeadHolder* self) => (TreeNode**)((*(long*)self) + 8L);

	internal static unsafe TreeAllocator* ReturnFt(TreeAllocator* self) => self;

	internal static unsafe void DeallocateTreeNodesB(TreeAllocatorB* self, TreeNode* _Ptr, ulong unusedCount) => @delete((void*)_Ptr);

	/// <summary>
	/// TreeNext moves the iterator in place. Returning self lets calls be chained.
	/// </summary>
	internal static unsafe TreeIterator* IncrementIterator(TreeIterator* self)
	{
		TreeNext(self);
		return self;
	}

	internal static unsafe TreeNodeIterator* InitNodeIteratorFromNode(TreeNodeIterator* self, TreeNode* _Pnode, TreeListBase* _Plist) 
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe TreeNode* GetNodeIteratorNode(TreeNodeIterator* self) => (TreeNode*)*(long*)self;

	internal static unsafe TreeAllocatorB* ReturnFv(TreeAllocatorB* self) => self;

	/// <summary>
	/// Tree nodes are 40 bytes each. 461168601842738790 is ulong.MaxValue / 40 rounded down, and
	/// that count times 40 gives 18446744073709551600, which still fits in a ulong.
	/// </summary>
	internal static unsafe TreeNode* AllocateTreeNodes(TreeAllocator* self, ulong _Count)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		if (_Count > 0U && _Count <= 461168601842738790LU)
		{
			result = @new(_Count * 40U);
		}
		if (result != null)
		{
			return (TreeNode*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	/// <summary>
	/// This has the same 40-byte sizing and limit as AllocateTreeNodes. The allocator argument is
	/// not read.
	/// </summary>
	internal static unsafe TreeNode* AllocateTreeNodesB(TreeAllocatorB* self, ulong _Count)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		if (_Count > 0U && _Count <= 461168601842738790LU)
		{
			result = @new(_Count * 40U);
		}
		if (result != null)
		{
			return (TreeNode*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	/// <summary>
	/// Returns the sign of x as -1, 0 or 1. For example, -5 gives -1 and 7 gives 1.
	/// </summary>
	internal static int CompareLongSign(long x) => (x < 0L) ? -1 : ((x > 0L) ? 1 : 0);

	internal static unsafe TreeNode** ReturnTreeNodePointerRef(TreeNode** _Val) => _Val;

	internal static unsafe void ReleaseTreeNodePointers(TreeAllocator* self, TreeNode** _Ptr) {}

	/// <summary>
	/// Swaps through a temporary, so passing the same address for both arguments leaves the byte
	/// unchanged.
	/// </summary>
	internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
	{
		sbyte temp = (sbyte)(*_Left);
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe WideUnitHolder** ReturnWuPointerRef(WideUnitHolder** _Val) => _Val;

	internal static unsafe void ReleaseWuPointers(TreeAllocator* self, WideUnitHolder** _Ptr) {}

	/// <summary>
	/// This is the same guarded pointer store as ConstructCzPointer, for tree-node pointers.
	/// </summary>
	internal static unsafe void CopyTreeNodePointer(TreeAllocator* self, TreeNode** _Ptr, TreeNode** source)
	{
		TreeNode** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = (long)((*(long*)source));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// This is the same 40-byte node allocation as AllocateTreeNodes, without an allocator
	/// argument.
	/// </summary>
	internal static unsafe TreeNode* AllocateTreeNodeArray(ulong _Count, TreeNode* unused)
	{
		if (_Count == 0U)
		{
			return null;
		}
		void* result = null;
		if (_Count > 0U && _Count <= 461168601842738790LU)
		{
			result = @new(_Count * 40U);
		}
		if (result != null)
		{
			return (TreeNode*)result;
		}
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe void ReleaseTreeNodePointersAlloc(TreeAllocatorB* _Al, TreeNode** _Ptr) {}

	internal static unsafe sbyte* ReturnBytePointerArg(sbyte* _Arg) => _Arg;

	internal static unsafe void ReleaseWuPointersAlloc(TreeAllocatorB* _Al, WideUnitHolder** _Ptr) {}

	internal static unsafe TreeNode** ReturnTreeNodePointerArg(TreeNode** _Arg) => _Arg;

	internal static unsafe void CopyTreeNodePointerAlloc(TreeAllocatorB* _Al, TreeNode** _Ptr, TreeNode** source)
	{
		TreeNode** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = (long)((*(long*)source));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe void ReleaseTreeNodePointersFv(TreeAllocatorB* self, TreeNode** _Ptr) {}

	internal static unsafe void ReleaseWuPointersFv(TreeAllocatorB* self, WideUnitHolder** _Ptr) {}

	internal static unsafe void CopyTreeNodePointerFv(TreeAllocatorB* self, TreeNode** _Ptr, TreeNode** source)
	{
		TreeNode** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = (long)((*(long*)source));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Returns the next larger int with the same number of set bits. Zero has no such successor, so
	/// it returns 1 &lt;&lt; 24, the first bit above the 24 bits that collapse and uncollapse
	/// visit.
	/// </summary>
	internal static int next_choose(int x)
	{
		if (x == 0)
		{
			return 16777216;
		}
		// In two's complement, -x & x isolates the lowest set bit. For x = 0b0011 this gives 1.
		int lowest = -x & x;
		// Adding that bit carries through the lowest run of ones. For x = 3 the sum is 4.
		int ripple = lowest + x;
		// For x = 3: 4 ^ 3 = 7, shifted right by 2 gives 1, divided by 1 gives 1, and OR 4 gives 5
		// (0b101). The division moves the leftover ones down to the bottom.
		return ((ripple ^ x) >> 2) / lowest | ripple;
	}

	/// <summary>
	/// Spreads the low bits of the upper part into the positions that are clear in the 24-bit mask,
	/// skipping the masked positions. It returns the spread value shifted up by 24, with the mask
	/// kept in the low 24 bits.
	/// </summary>
	internal static long uncollapse(long a)
	{
		// The mask is the low 24 bits of a. The bits from 24 upward, truncated to an int, are the
		// packed source.
		int mask = (int)a & 16777215;
		int source = (int)(a >> 24);
		int result = 0;
		int bit = 1;
		do
		{
			// A masked position consumes no source bit, so shifting source left keeps its next bit
			// lined up with the next free position. For example, mask 0b10 and source 0b11 give
			// result 0b101.
			if ((bit & mask) != 0)
			{
				source <<= 1;
			}
			else
			{
				result |= (bit & source);
			}
			bit <<= 1;
		}
		while (bit < 16777216);
		// For the example above, this returns (5 << 24) | 2, which collapse turns back into 3.
		return (long)result << 24 | (long)mask;
	}

	/// <summary>
	/// This is the inverse of uncollapse. It gathers the bits at positions clear in the mask and
	/// packs them into consecutive low bits of the result.
	/// </summary>
	internal static int collapse(long a)
	{
		int mask = (int)a & 16777215;
		int source = (int)(a >> 24);
		int bit = 1;
		int outputBit = 1;
		int result = 0;
		do
		{
			// A free position copies the source bit into the next output slot. For (5 << 24) | 2,
			// positions 0 and 2 give 1 and 2, so the result is 3.
			if ((bit & mask) == 0)
			{
				result |= (outputBit & source);
				outputBit <<= 1;
			}
			else
			{
				// A masked position drops one source bit, so the source stays aligned with the
				// scan position.
				source >>= 1;
			}
			bit <<= 1;
		}
		while (bit < 16777216);
		return result;
	}

	/// <summary>
	/// Starts the iterator at the vector's base pointer, which is read from its first field.
	/// </summary>
	internal static unsafe IntIterator* InitIntIteratorFromVector(NativeBlock24E* self, IntIterator* other) 
	{
		*(long*)other = (long)((*(long*)self));
		return other;
	}

	internal static unsafe int* GetIntIteratorPointer(IntIterator* self) => (int*)*(long*)self;

	/// <summary>
	/// Advances by four bytes, exactly one int. The const variant below does the same.
	/// </summary>
	internal static unsafe IntIterator* IncrementIntIterator(IntIterator* self) 
	{
		*(long*)self = *(long*)self + 4L;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreConstIteratorsNotEqual(IntConstIterator* self, IntConstIterator* _Right) => *(long*)self != (*(long*)_Right);

	internal static unsafe void ReleaseVectorInts(NativeBlock24E* self, int* first, int* last) {}

	internal static unsafe IntIterator* InitIntIteratorFromPointer(IntIterator* self, int* _Parg, std._Container_base0* _Pvector) 
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe int* GetConstIteratorPointer(IntConstIterator* self) => (int*)*(long*)self;

	internal static unsafe IntConstIterator* IncrementConstIterator(IntConstIterator* self) 
	{
		*(long*)self = *(long*)self + 4L;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreConstIteratorsEqual(IntConstIterator* self, IntConstIterator* _Right) => *(long*)self == (*(long*)_Right);

	internal static unsafe IntConstIterator* InitConstIteratorFromPointer(IntConstIterator* self, int* _Parg, std._Container_base0* _Pvector) 
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe void ReleaseConstIterator(IntConstIterator* self, IntConstIterator* other) {}

	/// <summary>
	/// This is the same guarded store as ConstructCzPointer, but it copies the int value itself
	/// rather than a pointer.
	/// </summary>
	internal static unsafe void ConstructIntElement(IntVectorAllocatorAlt* self, int* _Ptr, int* source)
	{
		int* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*_Ptr = *source;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// This is a plain store with no try/finally. A null _Ptr leaves memory untouched.
	/// </summary>
	internal static unsafe void AssignIntElement(IntVectorAllocatorAlt* self, int* _Ptr, int* source)
	{
		if (_Ptr != null)
		{
			*_Ptr = *source;
		}
	}

	internal static unsafe int* ReturnIntArgument(int* _Arg) => _Arg;

	internal static unsafe int* ReturnIntArgumentAlt(int* _Arg) => _Arg;

	internal static unsafe std.random_access_iterator_tag* ReturnRandomAccessTag(std.random_access_iterator_tag* self, IntIterator* iterator) => self;

	internal static unsafe int* ReturnIntArgumentThird(int* _Arg) => _Arg;

	internal static unsafe eval_elem_sym2* ReturnElementSymbol(eval_elem_sym2* _Arg) => _Arg;

	internal static unsafe eval_elem_sym2* ReturnElementSymbolAlt(eval_elem_sym2* _Arg) => _Arg;

	internal static unsafe eval_elem2* ReturnElement(eval_elem2* _Arg) => _Arg;

	internal static unsafe void ConstructIntAllocElement(IntAllocator* _Al, int* _Ptr, int* source)
	{
		int* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*_Ptr = *source;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe void AssignIntAllocElement(IntAllocator* _Al, int* _Ptr, int* source)
	{
		if (_Ptr != null)
		{
			*_Ptr = *source;
		}
	}

	internal static unsafe void AssignIntAllocValue(IntAllocator* self, int* _Ptr, int* _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	internal static unsafe int* GetIntValuePointer(IntIterator* self) => (int*)*(long*)self;

	/// <summary>
	/// Swaps through a temporary. Equal addresses leave the value unchanged.
	/// </summary>
	internal static unsafe void SwapInts(int* _Left, int* _Right)
	{
		int* ptr = _Left;
		int temp = *ptr;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe void ConstructIntAllocElementAlt(IntAllocator* self, int* _Ptr, int* source)
	{
		int* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*_Ptr = *source;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				@delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe int* ReturnIntSource(int* _Src) => _Src;

	/// <summary>
	/// Writes the address _Src into the slot at _Dest and returns _Dest, so the caller can keep
	/// using the slot.
	/// </summary>
	internal static unsafe int** AssignIntPointer(int** _Dest, int* _Src) 
	{
		*(long*)_Dest = (long)_Src;
		return _Dest;
	}

	internal static unsafe int* ReturnIntArgumentB(int* _Arg) => _Arg;

	/// <summary>
	/// This gives the same result as SwapInts, reached through extra local copies of the pointers.
	/// </summary>
	internal static unsafe void SwapIntValues(int* _Left, int* _Right)
	{
		int* ptr = _Left;
		int temp = *ptr;
		int* ptr2 = _Left;
		int* ptr3 = _Right;
		*ptr2 = *ptr3;
		*_Right = temp;
	}

	/// <summary>
	/// AtExitHandler is registered to run at process exit through _atexit_m.
	/// </summary>
	internal static unsafe void RegisterAtExitHandler() => _atexit_m(&AtExitHandler);

	internal static void AtExitHandler()
	{
		// Exit-time destructor of a static; nothing in the module says what that static owns.
	}

	internal static unsafe void DestroyHash(Hash* self)
	{
		// Hash's destructor; nothing in the module says what a Hash owns.
	}

	/// <summary>
	/// The flags argument decides ownership. Cleanup through DestroyHash always runs, and bit 1 also
	/// frees the object itself. The returned pointer points to freed memory when bit 1 is set.
	/// </summary>
	internal static unsafe void* DisposeHash(Hash* self, uint flags)
	{
		DestroyHash(self);
		if ((flags & 1U) != 0U)
		{
			@delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// VectorTidy does the work for this block.
	/// </summary>
	internal static unsafe void DestroyGuardA(NativeBlock24C* self) => VectorTidy(self);

	/// <summary>
	/// Frees the block whose address sits in the holder's first field, as DeallocateGuardC does
	/// too.
	/// </summary>
	internal static unsafe void DeallocateGuardB(GuardHolderB* self) => @delete((void*)*(long*)self);

	internal static unsafe void DeallocateGuardC(GuardHolderC* self) => @delete((void*)*(long*)self);
}
