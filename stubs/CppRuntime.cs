// Stand-in for the C++ library's runtime pieces that the module calls: operator new and delete,
// the bad_alloc report, the exception destructor, exception_ptr's copy and the global locale.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// operator new: native memory, or OutOfMemoryException (the C++ bad_alloc).
	/// </summary>
	internal static void* @new(ulong size) => NativeMemory.Alloc((nuint)size);

	/// <summary>
	/// operator delete. The two-argument placement form in Module1.cs frees nothing.
	/// </summary>
	internal static void @delete(void* memory) => NativeMemory.Free(memory);

	/// <summary>
	/// Reports a failed or oversized allocation, as the C++ library's bad_alloc.
	/// </summary>
	internal static void ThrowBadAlloc() => throw new OutOfMemoryException();

	/// <summary>
	/// The exception's destructor: {vtable @0, message @8, owns-message byte @16}. An owned message
	/// is freed, and both fields are cleared.
	/// </summary>
	internal static void DestroyException(std.exception* self)
	{
		byte* exception = (byte*)self;
		if (exception[16] != 0)
		{
			@delete(*(void**)(exception + 8));
		}
		*(void**)(exception + 8) = null;
		exception[16] = 0;
	}

	internal static void __ExceptionPtrCopy(std.exception_ptr* self, std.exception_ptr* other) => *self = *other;

	internal static void* globalLocale;

	/// <summary>
	/// Returns the one process-wide locale object, made on the first call.
	/// </summary>
	internal static void* GetGlobalLocale(bool _Do_incref)
	{
		if (globalLocale == null)
		{
			globalLocale = @new(16);
			*(Int128*)globalLocale = 0;
		}
		return globalLocale;
	}
}
