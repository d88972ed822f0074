// Stand-in for the C++ library's strings that the module calls, written from the layout its
// accessors read: a 16-byte inline buffer or heap pointer @0, size @16, capacity @24. The text is
// inline while the capacity is below 16 bytes (15 one-byte or 7 two-byte chars), with a terminator.
using System;

internal unsafe partial class Module1
{
	internal static byte* StringText(void* self, ulong unit) => *(ulong*)((byte*)self + 24) * unit >= 16 ? *(byte**)self : (byte*)self;

	/// <summary>
	/// Frees a heap buffer and leaves an inline string of _Newsize chars, which it keeps.
	/// </summary>
	internal static void StringTidy(void* self, bool _Built, ulong _Newsize, ulong unit)
	{
		byte* text = StringText(self, unit);
		if (_Built && text != self)
		{
			memmove(self, text, _Newsize * unit);
			@delete(text);
		}
		*(ulong*)((byte*)self + 16) = _Newsize;
		*(ulong*)((byte*)self + 24) = 16 / unit - 1;
		for (ulong i = 0; i < unit; i++)
		{
			((byte*)self)[_Newsize * unit + i] = 0;
		}
	}

	internal static void TidyByteString(StlPointerHolder* self, bool _Built, ulong _Newsize) => StringTidy(self, _Built, _Newsize, 1);

	internal static void TidyWideString(StlSizeHolder* self, bool _Built, ulong _Newsize) => StringTidy(self, _Built, _Newsize, 2);

	/// <summary>
	/// Inserts _Right's chars [_Roff, _Roff + _Count), clipped to its end, at _Off, moving to a
	/// larger heap buffer when they do not fit.
	/// </summary>
	internal static std.StlPointerHolder* InsertStringRange(std.StlPointerHolder* self, ulong _Off, std.StlPointerHolder* _Right, ulong _Roff, ulong _Count)
	{
		ulong* fields = (ulong*)self;
		_Count = Math.Min(_Count, ((ulong*)_Right)[2] - _Roff);
		byte* source = StringText(_Right, 1) + _Roff;
		byte* text = StringText(self, 1);
		ulong size = fields[2];
		ulong capacity = Math.Max(size + _Count, fields[3] * 2);
		byte* target = size + _Count > fields[3] ? (byte*)AllocateBytes(capacity + 1, null) : text;
		if (target != text)
		{
			memmove(target, text, _Off);
		}
		memmove(target + _Off + _Count, text + _Off, size - _Off + 1);
		memmove(target + _Off, source, _Count);
		if (target != text)
		{
			if (text != self)
			{
				@delete(text);
			}
			*(byte**)self = target;
			fields[3] = capacity;
		}
		fields[2] = size + _Count;
		return self;
	}

	internal static std.StlPointerHolder* AppendStringRange(std.StlPointerHolder* self, std.StlPointerHolder* _Right, ulong _Roff, ulong _Count) => InsertStringRange(self, ((ulong*)self)[2], _Right, _Roff, _Count);
}
