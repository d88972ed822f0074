// The C runtime's pieces that the module calls. fread and fwrite are the C library's own, through
// libc; _iobuf is its FILE. The rest are small replacements written from their callers.
using System;
using System.Runtime.InteropServices;

internal struct _iobuf {}

internal unsafe partial class Module1
{
	[DllImport("libc")]
	internal static extern ulong fread(void* buffer, ulong size, ulong count, _iobuf* stream);

	[DllImport("libc")]
	internal static extern ulong fwrite(void* buffer, ulong size, ulong count, _iobuf* stream);

	internal static void* memmove(void* dest, void* src, ulong count)
	{
		Buffer.MemoryCopy(src, dest, count, count);
		return dest;
	}

	/// <summary>
	/// Returns 0, or 22 (EINVAL) for a null pointer or a zero size, or 34 (ERANGE) when src and its
	/// terminator do not fit; on ERANGE dest is left empty.
	/// </summary>
	internal static int strcpy_s(sbyte* dest, ulong size, sbyte* src)
	{
		if (dest == null || size == 0)
		{
			return 22;
		}
		if (src == null)
		{
			*dest = 0;
			return 22;
		}
		ulong length = (ulong)MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)src).Length;
		if (length >= size)
		{
			*dest = 0;
			return 34;
		}
		Buffer.MemoryCopy(src, dest, size, length + 1);
		return 0;
	}

	internal static double _hypot(double x, double y) => double.Hypot(x, y);

	/// <summary>
	/// Runs func when the process exits.
	/// </summary>
	internal static int _atexit_m(delegate*<void> func)
	{
		AppDomain.CurrentDomain.ProcessExit += (sender, args) => func();
		return 0;
	}
}
