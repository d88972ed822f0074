/*
 * Checks the module's free functions one behaviour at a time. These cover bit transforms on 24-bit
 * halves, combination stepping and bit counting, record I/O through C stdio streams, name copying
 * and sign extension. They also cover element comparison, the sized allocators, exception objects
 * and a few runtime set-up calls. The tests share no state except the console, which the message
 * box test redirects and then restores.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class ModuleTests
{
	/// <summary>
	/// fopen and fclose come from the C library, so the module's record functions get a real stdio
	/// stream.
	/// </summary>
	[DllImport("libc")]
	private static extern _iobuf* fopen(string path, string mode);

	[DllImport("libc")]
	private static extern int fclose(_iobuf* stream);

	[Fact]
	public void SymmetriesPermuteEachHalfWithTheNumberedTransform()
	{
		Func<int, int>[] transforms =
		{
			Module1.id, Module1.rot90, Module1.rot180, Module1.rot270, Module1.tt_fuggoleges, Module1.tt_vizszintes, Module1.tt_bslash, Module1.tt_slash,
			Module1.swap, Module1.swap_rot90, Module1.swap_rot180, Module1.swap_rot270, Module1.swap_tt_fuggoleges, Module1.swap_tt_vizszintes, Module1.swap_tt_bslash, Module1.swap_tt_slash,
		};
		const int high = 0x123456, low = 0xC0FF01;
		for (int op = 0; op < 16; op++)
		{
			// Transform op is the op-th entry of the table above. The result must equal applying
			// it to each 24-bit half separately, with the high half shifted back up by 24.
			Assert.Equal(((long)transforms[op](high) << 24) | (long)transforms[op](low), Module1.SymmetricPermute48(op, ((long)high << 24) | low));
		}
		Assert.Equal(low, Module1.rot90(Module1.rot90(Module1.rot90(Module1.rot90(low)))));
		// swap reverses the three bytes of a 24-bit value.
		Assert.Equal(0x563412, Module1.swap(0x123456));
	}

	[Fact]
	public void CombinationsStepCollapseAndCount()
	{
		// 7 = 0b111 steps to 11 = 0b1011, the next larger value with the same number of set bits.
		// 0 gives 1 << 24.
		Assert.Equal(11, Module1.next_choose(7));
		Assert.Equal(1 << 24, Module1.next_choose(0));
		long spread = Module1.uncollapse((3L << 24) | 5);
		// The low half 5 = 0b101 leaves bit positions 1 and 3 clear. The two bits of the high half
		// 3 land there, giving 0b1010 = 10, and collapse takes them back out to 3.
		Assert.Equal((10L << 24) | 5, spread);
		Assert.Equal(3, Module1.collapse(spread));
		Assert.Equal(32u, Module1.manual_popcnt(uint.MaxValue));
		// The expected counts are the top bit plus the two low bits of 0x80000003.
		Assert.Equal(3u, Module1.manual_popcnt(0x80000003));
	}

	[Fact]
	public void RecordFilesWriteAndReadBack()
	{
		string path = Path.GetTempFileName();
		_iobuf* file = fopen(path, "wb");
		int number = -123456;
		sbyte letter = -7;
		// Each call returns how many items it moved: 1 per field, and 0 once the int and the byte
		// have been read.
		Assert.Equal(1ul, Module1.WriteInt(&number, file));
		Assert.Equal(1ul, Module1.WriteByte(&letter, file));
		fclose(file);
		file = fopen(path, "rb");
		int readNumber = 0;
		sbyte readLetter = 0;
		Assert.Equal(1ul, Module1.ReadInt(&readNumber, file));
		Assert.Equal(1ul, Module1.ReadByte(&readLetter, file));
		Assert.Equal(0ul, Module1.ReadInt(&readNumber, file));
		fclose(file);
		File.Delete(path);
		Assert.Equal((number, letter), (readNumber, readLetter));
	}

	[Fact]
	public void CopyNameTakesAShortNameAndRefusesAFullOne()
	{
		d.NameBuffer buffer;
		sbyte* name = (sbyte*)Marshal.StringToHGlobalAnsi("board");
		// A short name is copied and 0 is returned. A 255-character name is refused with a nonzero
		// result, and the buffer is left empty.
		Assert.Equal(0, Module1.CopyName(&buffer, name));
		Assert.Equal("board", new string((sbyte*)&buffer));
		sbyte* longName = (sbyte*)Marshal.StringToHGlobalAnsi(new string('x', 255));
		Assert.NotEqual(0, Module1.CopyName(&buffer, longName));
		Assert.Equal(0, *(sbyte*)&buffer);
		Marshal.FreeHGlobal((IntPtr)name);
		Marshal.FreeHGlobal((IntPtr)longName);
	}

	[Fact]
	public void SignExtensionFillsTheHighBitsOnlyForNegativeValues()
	{
		// Bit 13 is the sign, so 14-bit values run from -8192 to 8191. The 10-bit version uses bit
		// 9 and runs from -512 to 511.
		Assert.Equal(-1, Module1.SignExtend14Bit(0x3FFF));
		Assert.Equal(-8192, Module1.SignExtend14Bit(0x2000));
		Assert.Equal(8191, Module1.SignExtend14Bit(0x1FFF));
		Assert.Equal(-1, Module1.SignExtend10Bit(0x3FF));
		Assert.Equal(-512, Module1.SignExtend10Bit(0x200));
		Assert.Equal(511, Module1.SignExtend10Bit(0x1FF));
	}

	[Fact]
	public void ElementsOrderByTheirFirstField()
	{
		eval_elem2 small = new eval_elem2 { Key = -3 }, large = new eval_elem2 { Key = 4 }, same = new eval_elem2 { Key = -3 };
		Assert.True(Module1.IsEquivalentElement(&small, &same));
		Assert.False(Module1.IsEquivalentElement(&small, &large));
		Assert.True(Module1.IsNotEquivalentElement(&large, &small));
		Assert.True(Module1.IsGreaterElement(&large, &small));
		Assert.False(Module1.IsGreaterElement(&small, &same));
		Assert.True(Module1.IsLessOrEqualElement(&small, &same));
		Assert.False(Module1.IsLessOrEqualElement(&large, &small));
		Assert.True(Module1.IsGreaterOrEqualElement(&small, &same));
		Assert.False(Module1.IsGreaterOrEqualElement(&small, &large));
		eval_elem2 zero = default;
		// A zero element maps to Case1, and Key 4 maps to Case0.
		Assert.Equal(EvalElementCase.Case1, Module1.ConvertToElementCase(&zero));
		Assert.Equal(EvalElementCase.Case0, Module1.ConvertToElementCase(&large));
	}

	[Fact]
	public void AllocationsGiveNullForZeroMemoryForAFewAndThrowOverTheLimit()
	{
		// Each allocator gives null for a count of 0 and throws OutOfMemoryException one past its
		// maximum count.
		Assert.True(Module1.AllocateSectorArray(null, 0) == null);
		Sector** sectors = Module1.AllocateSectorArray(null, 3);
		sectors[2] = (Sector*)42;
		Assert.Equal(42, (long)sectors[2]);
		Module1.FreeSectorArray(null, sectors, 3);
		Assert.Throws<OutOfMemoryException>(() => Module1.AllocateSectorArray(null, Module1.MaxSectorArrayCount(null) + 1));
		Assert.True(Module1.AllocateSm(null, 0) == null);
		std.sm* elements = Module1.AllocateSm(null, 2);
		((long*)elements)[1] = 7;
		Module1.DeallocateSm(null, elements, 2);
		Assert.Throws<OutOfMemoryException>(() => Module1.AllocateSm(null, Module1.MaxUjCount(null) + 1));
		Assert.True(Module1.AllocateWideChars(0, null) == null);
		char* text = Module1.AllocateWideChars(4, null);
		text[3] = 'z';
		Module1.DeallocateWideStringChars(null, text, 4);
		// 2^63 two-byte chars would need 2^64 bytes, so this must throw as well.
		Assert.Throws<OutOfMemoryException>(() => Module1.AllocateWideChars(9223372036854775808, null));
	}

	[Fact]
	public void DestroyingAnExceptionFreesOnlyAMessageItOwns()
	{
		// Word 1 holds the message pointer, and word 2 is a flag marking the message as owned.
		long* exception = stackalloc long[3];
		exception[1] = (long)Module1.@new(16);
		exception[2] = 1;
		Module1.DestroyRuntimeError((std.runtime_error*)exception);
		Assert.Equal(0, exception[1]);
		Assert.Equal(0, exception[2]);
		long message = 0;
		exception[1] = (long)&message;
		// Word 2 is still 0 from the call above, so this stack message is not owned: it must not
		// be freed, and only its pointer is cleared.
		Module1.DestroyRangeError((std.range_error*)exception);
		Assert.Equal(0, exception[1]);
	}

	[Fact]
	public void ExceptionPointerAssignmentCopiesBothWords()
	{
		long* pointers = stackalloc long[] { 1, 2, 3, 4 };
		Module1.AssignExceptionPtr((std.exception_ptr*)pointers, (std.exception_ptr*)(pointers + 2));
		Assert.Equal(3, pointers[0]);
		Assert.Equal(4, pointers[1]);
	}

	[Fact]
	public void MessageBoxPrintsCaptionAndTextAndAnswersOk()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		fixed (char* text = "Saved.", caption = "Board")
		{
			// MessageBox writes the caption and text to the console and returns 1.
			Assert.Equal(1, Module1.MessageBox(null, text, caption, 0));
		}
		Console.SetOut(console);
		Assert.Contains("Board", output.ToString());
		Assert.Contains("Saved.", output.ToString());
	}

	[Fact]
	public void RuntimeSetUpSharesOneLocaleAndDisposesHashes()
	{
		long first = 0, second = 0;
		Module1.InitLocaleGlobal((std.locale*)&first);
		Module1.InitLocaleGlobal((std.locale*)&second);
		Assert.NotEqual(0, first);
		// Both calls must give the same nonzero locale word.
		Assert.Equal(first, second);
		Hash* hash = (Hash*)Module1.@new(8);
		// Flag 1 gets a block from @new and flag 0 a stack value, so only flag 1 may release
		// memory. Both calls return the pointer they were given.
		Assert.True(Module1.DisposeHash(hash, 1) == hash);
		Hash kept;
		Assert.True(Module1.DisposeHash(&kept, 0) == &kept);
		// For these inputs the flags come back doubled: 1 gives 2 and 14 gives 28.
		Assert.Equal(2, Module1.ConvertStreamModeFlags(null, 1));
		Assert.Equal(28, Module1.ConvertStreamModeFlags(null, 14));
		Assert.Equal(5.0, Module1.hypot(3, 4));
		// The two registrations are only checked not to throw.
		Module1.RegisterAtExitHandler();
		Module1.RegisterExitHandler();
	}
}
