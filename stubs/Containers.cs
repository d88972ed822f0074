// Stand-in for the C++ library's ordered trees, vectors and lists that the module calls, written
// from the layouts its accessors read. One small tree core serves every tree: find, equal range,
// insert without rebalancing, in-order next and previous, free all.
//   tree object: head node @0, size @8
//   tree node:   left @0, parent @8, right @16, colour byte @24, is-head byte @25, value @28 or @32
//   The head's left is the leftmost node, its parent the root, its right the rightmost; a leaf
//   link points at the head, and an empty tree's head points at itself three times.
//   vector: first @0, last @8, end of storage @16
//   list: head node @0, size @8; list node: next @0, prev @8, value @16
using System;

internal unsafe partial class Module1
{
	internal static std._Nil Nil;

	internal static bool IsHead(byte* node) => node[25] != 0;

	internal static byte* Left(byte* node) => *(byte**)node;

	internal static byte* Parent(byte* node) => *(byte**)(node + 8);

	internal static byte* Right(byte* node) => *(byte**)(node + 16);

	/// <summary>
	/// The first node whose value is not less than key, or with upper the first whose value is
	/// greater; the head when there is none.
	/// </summary>
	internal static byte* TreeBound(void* tree, void* key, int valueOffset, delegate*<byte*, byte*, bool> less, bool upper)
	{
		byte* bound = *(byte**)tree;
		for (byte* node = Parent(bound); !IsHead(node);)
		{
			if (upper ? !less((byte*)key, node + valueOffset) : less(node + valueOffset, (byte*)key))
			{
				node = Right(node);
			}
			else
			{
				bound = node;
				node = Left(node);
			}
		}
		return bound;
	}

	internal static byte* TreeFind(void* tree, void* key, int valueOffset, delegate*<byte*, byte*, bool> less)
	{
		byte* node = TreeBound(tree, key, valueOffset, less, false);
		return IsHead(node) || less((byte*)key, node + valueOffset) ? *(byte**)tree : node;
	}

	/// <summary>
	/// Inserts a copy of value as a new leaf unless its key is there already, and writes {node,
	/// inserted} into result.
	/// </summary>
	internal static void TreeInsert(void* tree, void* result, void* value, ulong valueSize, int valueOffset, ulong nodeSize, delegate*<byte*, byte*, bool> less)
	{
		byte* head = *(byte**)tree;
		byte* node = TreeFind(tree, value, valueOffset, less);
		bool inserted = node == head;
		if (inserted)
		{
			byte* parent = head;
			bool left = true;
			for (byte* child = Parent(head); !IsHead(child); child = left ? Left(child) : Right(child))
			{
				parent = child;
				left = less((byte*)value, child + valueOffset);
			}
			node = (byte*)@new(nodeSize);
			*(byte**)node = head;
			*(byte**)(node + 8) = parent;
			*(byte**)(node + 16) = head;
			node[24] = 0;
			node[25] = 0;
			memmove(node + valueOffset, value, valueSize);
			if (parent == head)
			{
				*(byte**)head = *(byte**)(head + 8) = *(byte**)(head + 16) = node;
			}
			else if (left)
			{
				*(byte**)parent = node;
				if (parent == Left(head))
				{
					*(byte**)head = node;
				}
			}
			else
			{
				*(byte**)(parent + 16) = node;
				if (parent == Right(head))
				{
					*(byte**)(head + 16) = node;
				}
			}
			*(ulong*)((byte*)tree + 8) += 1;
		}
		*(byte**)result = node;
		*((byte*)result + 8) = inserted ? (byte)1 : (byte)0;
	}

	internal static void TreeNext(void* iterator)
	{
		byte* node = *(byte**)iterator;
		if (!IsHead(Right(node)))
		{
			for (node = Right(node); !IsHead(Left(node)); node = Left(node)) {}
		}
		else
		{
			byte* parent;
			while (!IsHead(parent = Parent(node)) && node == Right(parent))
			{
				node = parent;
			}
			node = parent;
		}
		*(byte**)iterator = node;
	}

	internal static void TreePrevious(void* iterator)
	{
		byte* node = *(byte**)iterator;
		if (IsHead(node))
		{
			node = Right(node);
		}
		else if (!IsHead(Left(node)))
		{
			for (node = Left(node); !IsHead(Right(node)); node = Right(node)) {}
		}
		else
		{
			byte* parent;
			while (!IsHead(parent = Parent(node)) && node == Left(parent))
			{
				node = parent;
			}
			node = parent;
		}
		*(byte**)iterator = node;
	}

	internal static void TreeFreeNodes(byte* node)
	{
		if (!IsHead(node))
		{
			TreeFreeNodes(Left(node));
			TreeFreeNodes(Right(node));
			@delete(node);
		}
	}

	internal static void TreeFree(void* tree)
	{
		byte* head = *(byte**)tree;
		TreeFreeNodes(Parent(head));
		@delete(head);
	}

	internal static bool LessId(byte* left, byte* right) => IsLessThanId(null, (IdHolder*)left, (IdHolder*)right);

	internal static bool LessInt(byte* left, byte* right) => IsLessThanInt(null, (int*)left, (int*)right);

	internal static bool LessWord(byte* left, byte* right) => *(ulong*)left < *(ulong*)right;

	internal static bool LessSectorKey(byte* left, byte* right) => LessSector(null, (Sector**)left, (Sector**)right);

	// The id -> int map: 48-byte nodes, value @28.
	internal static std.ForwardNode* FindIdMapNode(std.TreeNodeAllocator* self, IdHolder* _Keyval) => (std.ForwardNode*)TreeFind(self, _Keyval, 28, &LessId);

	// The int -> int map: 40-byte nodes, value @28.
	internal static std.MapNode* FindIntMapNode(std.MapAllocator* self, int* _Keyval) => (std.MapNode*)TreeFind(self, _Keyval, 28, &LessInt);

	// The set of WideUnitHolder pointers: 40-byte nodes, value @32.
	internal static void InsertWideUnitSetNode(std.TreeHeadHolder* self, std.NativeBlock16A* result, bool _Leftish, WideUnitHolder** _Val, std._Nil _Nil) => TreeInsert(self, result, _Val, 8, 32, 40, &LessWord);

	// The id set: 48-byte nodes, value @28.
	internal static void InsertIdSetNode(std.TreeBase* self, std.TreeInsertResult* result, bool _Leftish, IdHolder* _Val, std._Nil _Nil) => TreeInsert(self, result, _Val, 16, 28, 48, &LessId);

	internal static void FindIdSetNode(std.TreeBase* self, std.TreeInsertHandle* result, IdHolder* _Keyval) => *(std.ForwardNode**)result = FindIdMapNode((std.TreeNodeAllocator*)self, _Keyval);

	// The word map: 48-byte nodes, a 16-byte value @32 keyed by its first 8 bytes.
	internal static void InsertWordMapNode(std.WordMap* self, std.WordMapInsertResult* result, bool _Leftish, std.WordMapEntry* _Val, std._Nil _Nil) => TreeInsert(self, result, _Val, 16, 32, 48, &LessWord);

	internal static void FindWordMapNode(std.WordMap* self, std.WordMapIteratorAlt* result, std.WordMapEntry* _Keyval) => *(byte**)result = TreeFind(self, _Keyval, 32, &LessWord);

	// The sector map: 48-byte nodes, value @32 keyed by a sector pointer.
	internal static std.SectorMapNode* FindSectorNode(std.SectorMap* self, Sector** _Keyval) => (std.SectorMapNode*)TreeFind(self, _Keyval, 32, &LessSectorKey);

	internal static void EqualRangeSectorNodes(std.SectorMap* self, NativeBlock16C* result, Sector** _Keyval)
	{
		*(byte**)result = TreeBound(self, _Keyval, 32, &LessSectorKey, false);
		*((byte**)result + 1) = TreeBound(self, _Keyval, 32, &LessSectorKey, true);
	}

	/// <summary>
	/// Makes an empty id set in the first 16 bytes of self.
	/// </summary>
	internal static void ConstructIdSet(std.TreeSetBase* self)
	{
		byte* head = (byte*)@new(48);
		*(byte**)head = head;
		*(byte**)(head + 8) = head;
		*(byte**)(head + 16) = head;
		head[24] = 1;
		head[25] = 1;
		*(byte**)self = head;
		*(ulong*)((byte*)self + 8) = 0;
	}

	internal static void InsertId(std.TreeSetBase* self, IdHolder* _Val)
	{
		std.TreeInsertResult result;
		InsertIdSetNode((std.TreeBase*)self, &result, false, _Val, Nil);
	}

	/// <summary>
	/// Build a map entry in place from the key in the one-pointer tuple, with the mapped value zero.
	/// </summary>
	internal static void ConstructIdMapEntry(std.EntryAllocatorBase* _Al, std.ValueSlot* _Ptr, std.piecewise_construct_t* tag, std.NativeBlock8C* keyArgs, std.StlOperatorHolder* valueArgs)
	{
		*(IdHolder*)_Ptr = *GetTupleId(keyArgs);
		*(int*)((byte*)_Ptr + 16) = 0;
	}

	internal static void ConstructIntMapEntry(std.EntryAllocatorAlt* _Al, std.ValueRef* _Ptr, std.piecewise_construct_t* tag, std.NativeBlock8D* keyArgs, std.StlOperatorHolder* valueArgs)
	{
		*(int*)_Ptr = *GetTupleInt(keyArgs);
		*((int*)_Ptr + 1) = 0;
	}

	internal static void ConstructIdPairEntry(std.ih* _Al, std.hj* _Ptr, std.piecewise_construct_t* tag, NativeBlock8B* keyArgs, StlOperatorHolder* valueArgs) => ConstructIdMapEntry((std.EntryAllocatorBase*)_Al, (std.ValueSlot*)_Ptr, tag, (std.NativeBlock8C*)keyArgs, valueArgs);

	internal static void ConstructShortPairEntry(std.nu* _Al, std.np* _Ptr, std.piecewise_construct_t* tag, NativeBlock8F* keyArgs, StlOperatorHolder* valueArgs)
	{
		*(short*)_Ptr = *GetTupleShort(keyArgs);
		*(long*)((byte*)_Ptr + 8) = 0;
	}

	/// <summary>
	/// Frees a vector's storage and nulls its three pointers.
	/// </summary>
	internal static void VectorTidy(void* self)
	{
		void** vector = (void**)self;
		@delete(vector[0]);
		vector[0] = vector[1] = vector[2] = null;
	}

	/// <summary>
	/// Inserts _Count copies of the 8-byte value before _Where, growing the storage when it is
	/// full, and writes the first inserted element into result.
	/// </summary>
	internal static void InsertVectorCopies(NativeBlock24F* self, std.up* result, std.sl _Where, ulong _Count, std.sm* _Val)
	{
		long** vector = (long**)self;
		long value = *(long*)_Val;
		ulong offset = (ulong)(*(long**)&_Where - vector[0]);
		ulong size = (ulong)(vector[1] - vector[0]);
		if (_Count > (ulong)(vector[2] - vector[1]))
		{
			ulong capacity = Math.Max(size + _Count, size + size / 2);
			long* storage = (long*)AllocateSm(null, capacity);
			memmove(storage, vector[0], size * 8);
			@delete(vector[0]);
			vector[0] = storage;
			vector[1] = storage + size;
			vector[2] = storage + capacity;
		}
		long* first = vector[0] + offset;
		memmove(first + _Count, first, (size - offset) * 8);
		FillCopies((std.sm*)first, _Count, (std.sm*)&value, null, null, default);
		vector[1] += _Count;
		*(long**)result = first;
	}

	/// <summary>
	/// Writes _Count copies of the 8-byte value from _First.
	/// </summary>
	internal static void FillCopies(std.sm* _First, ulong _Count, std.sm* _Val, std.uj* _Al, void* unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (ulong i = 0; i < _Count; i++)
		{
			((long*)_First)[i] = *(long*)_Val;
		}
	}

	/// <summary>
	/// Allocates a 40-byte list node linked to _Next and _Prev, or to itself when both are null.
	/// </summary>
	internal static std.ug* AllocateListNode(std.ty* self, std.ug* _Next, std.ug* _Prev)
	{
		std.ug* node = AllocateUg(null, 1);
		*(std.ug**)node = _Next == null ? node : _Next;
		*((std.ug**)node + 1) = _Prev == null ? node : _Prev;
		return node;
	}

	/// <summary>
	/// Frees every node of the list and its head.
	/// </summary>
	internal static void FreeList(std.tc* self)
	{
		byte* head = *(byte**)self;
		for (byte* node = *(byte**)head; node != head;)
		{
			byte* next = *(byte**)node;
			@delete(node);
			node = next;
		}
		@delete(head);
	}
}
