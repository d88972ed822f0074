/*
 * Runs the module's tree sets and maps, vector, list and string helpers on raw native memory, and
 * checks the layouts and results they leave behind. Each tree test builds an empty tree with
 * MakeTree on a head node from the matching allocator. It then inserts through the module, finds,
 * walks or steps iterators, and ends with FinalizeTree on the same object. Results come back in
 * out-parameters read at fixed offsets: word 0 is a node pointer and byte 8 an inserted flag. An
 * iterator equal to the head means end or not found. String tests build 32-byte small strings with
 * MakeString, and the vector and list objects are set up by hand.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

public unsafe class ContainerTests
{
	// Gives a tree object the head that the module's trees arrive with: three self links, is-head.
	private static byte* MakeTree(void* tree, void* head)
	{
		*(void**)head = *((void**)head + 1) = *((void**)head + 2) = head;
		((byte*)head)[24] = ((byte*)head)[25] = 1;
		*(void**)tree = head;
		*((long*)tree + 1) = 0;
		// The tree object is two words, the head pointer and then an element count that starts at
		// zero. The head is returned so tests can compare iterators with it.
		return (byte*)head;
	}

	/// <summary>
	/// The second and third fields stay zero. Only First and Fourth vary, and the id-set test shows
	/// both count when ids are told apart.
	/// </summary>
	private static IdHolder Id(int first, int fourth) => new IdHolder { First = first, Fourth = fourth };

	[Fact]
	public void PointerSetInsertsOnceAndWalksInAscendingOrder()
	{
		std.NativeBlock16J set;
		byte* head = MakeTree(&set, Module1.AllocateTreeNodes(null, 1));
		std.NativeBlock16A result;
		long node20 = 0;
		foreach (long key in new long[] { 0x30, 0x10, 0x20 })
		{
			// The keys are small integers cast to pointers. None is a valid address, so the set
			// can only compare them, never read through them.
			WideUnitHolder* value = (WideUnitHolder*)key;
			Module1.BuildTreeFromValue(&set, &result, &value);
			Assert.Equal(1, ((byte*)&result)[8]);
			// 0x20 is inserted last, so node20 ends up holding its node.
			node20 = *(long*)&result;
		}
		WideUnitHolder* repeat = (WideUnitHolder*)0x20;
		// Inserting 0x20 again through the other entry point must report not inserted and hand
		// back the node that already holds 0x20.
		Module1.BuildTreeFromValueAlt((std.TreeHeadHolder*)&set, &result, &repeat);
		Assert.Equal(0, ((byte*)&result)[8]);
		Assert.Equal(node20, *(long*)&result);
		List<long> walked = new List<long>();
		// The walk starts at the head's leftmost link, the smallest key, and steps until it is
		// back at the head. Insertion order 0x30, 0x10, 0x20 must therefore come out sorted.
		TreeIterator iterator = *(TreeIterator*)Module1.GetHeadLeftmostLink((std.TreeHeadHolder*)&set);
		for (TreeIterator* it = &iterator; *(byte**)it != head; Module1.IncrementIterator(it))
		{
			walked.Add((long)*Module1.GetWideUnitNodeValue(it));
		}
		Assert.Equal(new long[] { 0x10, 0x20, 0x30 }, walked);
		Module1.FinalizeTree((std.nm*)&set);
	}

	[Fact]
	public void IdSetFindsPresentIdsAndGivesTheHeadForAbsentOnes()
	{
		std.NativeBlock16H set;
		byte* head = MakeTree(&set, Module1.AllocateEntries(null, 1));
		std.TreeInsertResult inserted;
		foreach (IdHolder id in new[] { Id(2, 0), Id(1, 9), Id(1, 3) })
		{
			IdHolder value = id;
			Module1.BuildTreeFromIdValue(&set, &inserted, &value);
		}
		// (1,5) shares First with two stored ids and differs only in Fourth, so finding it absent
		// shows that Fourth takes part in the comparison.
		IdHolder present = Id(1, 9), absent = Id(1, 5);
		std.TreeInsertHandle found;
		// Despite their names, both calls act as finds here. A present id yields its node and an
		// absent one yields the head, and the second call shows the first did not add it.
		Module1.InsertTreeValue((std.TreeBase*)&set, &found, &present);
		// Node values sit at byte 28, after the three link words and the two flag bytes that
		// MakeTree sets at 24 and 25.
		Assert.Equal(9, ((IdHolder*)(*(byte**)&found + 28))->Fourth);
		Module1.InsertTreeValueAlt((std.TreeBase*)&set, &found, &absent);
		Assert.True(*(byte**)&found == head);
		Module1.InsertTreeValue((std.TreeBase*)&set, &found, &absent);
		Assert.True(*(byte**)&found == head);
		Module1.FinalizeTree((std.nm*)&set);
	}

	[Fact]
	public void MapsFindKeysAndIteratorsStepBothWays()
	{
		long* idMap = stackalloc long[2];
		byte* idHead = MakeTree(idMap, Module1.AllocateEntries(null, 1));
		long* intMap = stackalloc long[2];
		byte* intHead = MakeTree(intMap, Module1.AllocateMapNodes(null, 1));
		std.NativeBlock16A result;
		byte* entry = stackalloc byte[20];
		for (int key = 1; key <= 2; key++)
		{
			IdHolder id = Id(key, key);
			std.NativeBlock8C tuple;
			Module1.InitIdTuple(&tuple, &id);
			// EmplaceNode builds the 20-byte id entry, the id followed by a zero int, from the
			// tuple, which holds one pointer to the id.
			Module1.EmplaceNode(null, (std.ValueSlot*)entry, null, &tuple, null);
			// The numbers match the node layout: 20 bytes at 28 fill a 48-byte node, and an 8-byte
			// pair at 28 ends at 36, padded to 40.
			Module1.TreeInsert(idMap, &result, entry, 20, 28, 48, &Module1.LessId);
			// On a little-endian machine the long key*10 puts the int key in its low half and a
			// zero mapped value in its high half, so the keys are 10 and 20.
			long pair = key * 10;
			Module1.TreeInsert(intMap, &result, &pair, 8, 28, 40, &Module1.LessInt);
		}
		IdHolder second = Id(2, 2), absentId = Id(2, 3);
		std.NodeIterator node;
		Module1.AssignNodeFromKey((std.TreeNodeAllocator*)idMap, &node, &absentId);
		Assert.True(*(byte**)&node == idHead);
		Module1.DecrementForwardIterator((std.ForwardIterator*)&node);
		// From (2,2), one step back reaches (1,1). Two steps forward pass (2,2) and arrive at the
		// head, the end of a two-entry map.
		Module1.AssignNodeFromKey((std.TreeNodeAllocator*)idMap, &node, &second);
		Assert.Equal(2, ((IdHolder*)Module1.GetNodeValueOffset(&node))->Fourth);
		Module1.DecrementForwardIterator((std.ForwardIterator*)&node);
		Assert.Equal(1, ((IdHolder*)Module1.GetNodeValueOffset(&node))->First);
		Module1.IncrementNodeIterator(&node);
		Assert.Equal(2, ((IdHolder*)Module1.GetNodeValueOffset(&node))->First);
		Module1.IncrementNodeIterator(&node);
		Assert.True(*(byte**)&node == idHead);
		int key20 = 20, absentInt = 15;
		std.MapIterator map;
		Module1.AssignMapIteratorFromKey((std.MapAllocator*)intMap, &map, &key20);
		Assert.Equal(20, *(int*)Module1.GetMapValueOffset(&map));
		Module1.DecrementForwardHandle((std.ForwardIteratorHandle*)&map);
		Assert.Equal(10, *(int*)Module1.GetMapValueOffset(&map));
		// 15 lies between the stored 10 and 20, yet the find must give the head, not a neighbour.
		Module1.AssignMapIteratorFromKey((std.MapAllocator*)intMap, &map, &absentInt);
		Assert.True(*(byte**)&map == intHead);
		Module1.FinalizeTree((std.nm*)idMap);
		Module1.FinalizeTree((std.nm*)intMap);
	}

	[Fact]
	public void WordMapInsertsLooksUpAndSteps()
	{
		NativeBlock16I map;
		byte* head = MakeTree(&map, Module1.AllocateWordMapNode(null, 1));
		std.WordMapInsertResult result;
		// Each value is two longs, a key and then its mapped word: 9 maps to 900 and 5 to 500.
		long* value = stackalloc long[2];
		foreach (long key in new long[] { 9, 5 })
		{
			value[0] = key;
			value[1] = key * 100;
			Module1.InsertValue(&map, &result, (std.WordMapEntry*)value);
		}
		long* repeat = stackalloc long[] { 5, 1 };
		// Repeating key 5 with mapped word 1 reports not inserted, and the lookup below still
		// reads 500, so the stored value is kept.
		Module1.InsertTreeValue((std.WordMap*)&map, &result, (std.WordMapEntry*)repeat);
		Assert.Equal(0, ((byte*)&result)[8]);
		std.WordMapIteratorAlt found;
		// This matches key 5 although the second word is 1, not 500, so only the key is compared.
		// The result is then read through the 8-byte iterator type.
		Module1.LookupKey((std.WordMap*)&map, &found, (std.WordMapEntry*)repeat);
		std.WordMapIterator* iterator = (std.WordMapIterator*)&found;
		Assert.Equal(500, ((long*)Module1.GetWordMapIteratorValue(iterator))[1]);
		// In key order 5 comes before 9, so one step forward reaches 9 and one back returns to 5.
		Module1.IncrementWordMapIterator(iterator);
		Assert.Equal(9, *(long*)Module1.GetWordMapIteratorValueRef(iterator));
		Module1.DecrementWordMapIterator(iterator);
		Assert.Equal(5, *(long*)Module1.GetWordMapIteratorValueRef(iterator));
		long absent = 7;
		Module1.LookupKey((std.WordMap*)&map, &found, (std.WordMapEntry*)&absent);
		Assert.True(*(byte**)&found == head);
		Module1.FinalizeTree((std.nm*)&map);
	}

	[Fact]
	public void SectorMapFindsSectorsAndTheirRanges()
	{
		long* sectors = stackalloc long[2];
		byte* head = MakeTree(sectors, Module1.AllocateSectorMapNode(null, 1));
		std.NativeBlock16A result;
		byte* node200 = null;
		long* value = stackalloc long[2];
		foreach (long key in new long[] { 0x200, 0x100 })
		{
			value[0] = key;
			// The 16-byte value starts with the key word. Its offset of 32 is the 28 used
			// elsewhere rounded up to 8 bytes. 0x200 goes in first, so node200 keeps that first
			// result.
			Module1.TreeInsert(sectors, &result, value, 16, 32, 48, &Module1.LessSectorKey);
			node200 = node200 == null ? *(byte**)&result : node200;
		}
		Sector* present = (Sector*)0x200, absent = (Sector*)0x150;
		std.SectorMapIterator found;
		Module1.FindSector((std.SectorMap*)sectors, &found, &present);
		Assert.True(*(byte**)&found == node200);
		Module1.FindSector((std.SectorMap*)sectors, &found, &absent);
		Assert.True(*(byte**)&found == head);
		NativeBlock16C range;
		// For 0x200 the first key not below it is node200, and no key is above it, so the upper
		// bound is the head. For 0x150, which sits between 0x100 and 0x200, both bounds are
		// node200, an empty range.
		Module1.EqualRangeSector((std.SectorMap*)sectors, &range, &present);
		Assert.True(((byte**)&range)[0] == node200 && ((byte**)&range)[1] == head);
		Module1.EqualRangeSector((std.SectorMap*)sectors, &range, &absent);
		Assert.True(((byte**)&range)[0] == node200 && ((byte**)&range)[1] == node200);
		Module1.FinalizeTree((std.nm*)sectors);
	}

	[Fact]
	public void EntriesAreBuiltFromTheKeyWithAZeroMappedValue()
	{
		// The -1 written before each call shows which bytes the call has to zero.
		long* entry = stackalloc long[3];
		IdHolder id = Id(4, 8);
		std.NativeBlock8C idTuple;
		Module1.InitIdTuple(&idTuple, &id);
		entry[2] = -1;
		Module1.EmplaceNode(null, (std.ValueSlot*)entry, null, &idTuple, null);
		// The id fills the first 16 bytes and the int after it must be 0. The cast reads only the
		// low four bytes of entry[2].
		Assert.Equal((4, 8, 0), (((IdHolder*)entry)->First, ((IdHolder*)entry)->Fourth, (int)entry[2]));
		NativeBlock8B pairTuple = *(NativeBlock8B*)&idTuple;
		entry[2] = -1;
		Module1.ConstructPair(null, (std.hj*)entry, null, &pairTuple, null);
		Assert.Equal((4, 8, 0), (((IdHolder*)entry)->First, ((IdHolder*)entry)->Fourth, (int)entry[2]));
		int key = 12;
		std.NativeBlock8D intTuple;
		Module1.InitIntTuple(&intTuple, &key);
		entry[0] = -1;
		Module1.EmplaceHandle(null, (std.ValueRef*)entry, null, &intTuple, null);
		// Comparing all of entry[0] with 12 checks two things: the int key in the low half, and a
		// zero written over the -1 in the high half.
		Assert.Equal(12L, entry[0]);
		short shortKey = -2;
		NativeBlock8F shortTuple;
		*(short**)&shortTuple = &shortKey;
		entry[1] = -1;
		// For a short key the mapped part is a full long at byte 8, and it must be zeroed.
		Module1.ConstructPairNode(null, (std.np*)entry, null, &shortTuple, null);
		Assert.Equal((-2, 0L), (*(short*)entry, entry[1]));
	}

	[Fact]
	public void IdSetBlockKeepsIdsUnique()
	{
		std.NativeBlock40A block;
		Module1.InitializeTreeSet(&block);
		IdHolder first = Id(1, 1), second = Id(2, 0);
		Module1.InsertTreeSetValue(&block, &first);
		Module1.InsertTreeSetValueAlt(&block, &first);
		Module1.InsertTreeSetValue(&block, &second);
		// The element count sits at word 1 of the 40-byte block. Inserting (1,1) twice, through
		// the two entry points, plus (2,0) leaves 2.
		Assert.Equal(2, *((long*)&block + 1));
		Module1.ClearTreeSet(&block);
	}

	[Fact]
	public void VectorInsertsCopiesGrowsAndTidies()
	{
		// The vector is three pointers, first, last and end of storage. default makes it empty
		// with all three null.
		NativeBlock24F vector = default;
		std.up first;
		long seven = 7, eight = 8, nine = 9;
		// Two 7s go in at a null position, the start of the empty vector, and the returned
		// iterator is the first new element.
		Module1.InsertCopies(&vector, &first, default, 2, (std.sm*)&seven);
		Assert.True(*(long*)&first == *(long*)&vector);
		std.sl where;
		*(long*)&where = ((long*)&vector)[1];
		// where is word 1, the last pointer, so 8 is appended: [7, 7, 8].
		Module1.InsertCopies(&vector, &first, where, 1, (std.sm*)&eight);
		*(long*)&where = (long)Module1.ElementAt(&vector, 1);
		// where is taken fresh because an insert can move the storage. Two 9s before element 1
		// give [7, 9, 9, 7, 8], and first points at the first 9.
		Module1.InsertCopies(&vector, &first, where, 2, (std.sm*)&nine);
		Assert.True(*(long*)&first == (long)Module1.ElementAt(&vector, 1));
		long[] elements = new long[5];
		for (ulong i = 0; i < 5; i++)
		{
			elements[i] = *(long*)Module1.ElementAt(&vector, i);
		}
		Assert.Equal(new long[] { 7, 9, 9, 7, 8 }, elements);
		// Five 8-byte elements span 40 bytes between first and last.
		Assert.Equal(40, ((long*)&vector)[1] - ((long*)&vector)[0]);
		Module1.TidyVector(&vector);
		Assert.Equal((0L, 0L, 0L), (((long*)&vector)[0], ((long*)&vector)[1], ((long*)&vector)[2]));
		long* filled = stackalloc long[3];
		// UninitializedFill writes three copies of 9 into storage that holds no elements yet.
		Module1.UninitializedFill((std.sm*)filled, 3, (std.sm*)&nine, null);
		Assert.Equal((9L, 9L, 9L), (filled[0], filled[1], filled[2]));
	}

	[Fact]
	public void ListHeadLinksToItselfAndTidyFreesTheNodes()
	{
		std.ug* head = Module1.BuildHeadNode(null);
		// An empty list's head has its two words, next and then previous, both pointing back at
		// itself.
		Assert.True(*(std.ug**)head == head && *((std.ug**)head + 1) == head);
		// The remaining links are patched by hand so that head, first and second form a ring in
		// both directions.
		std.ug* second = Module1.AllocateListNode(null, head, null);
		std.ug* first = Module1.AllocateListNode(null, second, head);
		*((std.ug**)second + 1) = first;
		*(std.ug**)head = first;
		*((std.ug**)head + 1) = second;
		// The list object is the head pointer followed by the count 2. TidyTc must free both nodes
		// without faulting, and nothing is checked after it.
		long* list = stackalloc long[] { (long)head, 2 };
		Module1.TidyTc((std.tc*)list);
	}

	/// <summary>
	/// Builds a 32-byte byte string in its small form. The characters sit in the object's first 16
	/// bytes, zeroed beforehand so a terminator follows, with size at word 2 and capacity 15 at
	/// word 3. Values must stay under 16 characters.
	/// </summary>
	private static void MakeString(std.StlPointerHolder* text, string value)
	{
		*text = default;
		Encoding.ASCII.GetBytes(value, new Span<byte>(text, 16));
		((long*)text)[2] = value.Length;
		((long*)text)[3] = 15;
	}

	[Fact]
	public void ByteAndWideCopiesAllowOverlap()
	{
		byte* bytes = stackalloc byte[] { 1, 2, 3, 4, 5 };
		// Copying 3 bytes from bytes to bytes+1 must act like memmove, giving 1,1,2,3,5. A plain
		// forward byte loop would give 1,1,1,1.
		Module1.CopyBytes((sbyte*)bytes + 1, (sbyte*)bytes, 3);
		Assert.Equal(new byte[] { 1, 1, 2, 3, 5 }, new Span<byte>(bytes, 5).ToArray());
		char* chars = stackalloc char[] { 'a', 'b', 'c', 'd' };
		// Here the source is one char ahead of the destination, so b, c and d move down one place
		// and the last d stays.
		Module1.CopyWideChars(chars, chars + 1, 3);
		Assert.Equal("bcdd", new string(chars, 0, 4));
	}

	[Fact]
	public void StringsInsertAppendAndReset()
	{
		std.StlPointerHolder text, right;
		MakeString(&text, "held");
		MakeString(&right, "XY");
		// InsertString returns the string it changed. Inserting "XY" at 2 turns "held" into
		// "heXYld", 6 characters and still inline.
		Assert.True(Module1.InsertString(&text, 2, &right) == &text);
		Assert.Equal("heXYld", new string((sbyte*)&text));
		Assert.Equal(6, ((long*)&text)[2]);
		MakeString(&right, "0123456789");
		// Appending 10 more characters makes 16, past the 15 the inline buffer holds, so word 0
		// now holds a pointer to the text.
		Module1.AppendString(&text, &right);
		sbyte* heap = *(sbyte**)&text;
		Assert.Equal("heXYld0123456789", new string(heap));
		Assert.Equal(16, ((long*)&text)[2]);
		Assert.True(((long*)&text)[3] >= 16);
		// ResetByteString returns the string to the empty small form: size 0, capacity 15 and a
		// zero first byte.
		Module1.ResetByteString(&text);
		Assert.Equal((0L, 15L, (byte)0), (((long*)&text)[2], ((long*)&text)[3], *(byte*)&text));
		StlSizeHolder wide;
		*(char**)&wide = Module1.AllocateWideChars(10, null);
		((long*)&wide)[2] = 3;
		((long*)&wide)[3] = 9;
		// The wide string starts with an allocated buffer, size 3 and capacity 9. Afterwards it is
		// empty with capacity 7, since 16 bytes hold 8 two-byte chars and one is kept for the
		// terminator.
		Module1.InitializeWideString(&wide);
		Assert.Equal((0L, 7L, '\0'), (((long*)&wide)[2], ((long*)&wide)[3], *(char*)&wide));
	}
}
