/*
 * Provides native-layout helpers for ordered trees keyed by four-int ids or by ints, for arrays of
 * sector pointers, for id vectors and sets, and for small file reads and writes. The iterator and
 * handle types here are treated as one 8-byte node pointer. Accessors add fixed byte offsets to
 * that pointer: 0, 8 and 16 for links and 28 for the stored value. The allocators share one rule:
 * a zero count returns null, and a count above ulong.MaxValue divided by the element size, or a
 * null from @new, reaches ThrowBadAlloc. The matching Max helpers return those same limits.
 * Stepping, searching and construction are handed to TreeNext, TreePrevious, the Find helpers and
 * the Construct helpers.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Ignores the comparer object and defers to IsLessId, so two ids order the same whichever
    /// comparer instance is passed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessThanId(std.IterCompare* self, IdHolder* _Left, IdHolder* _Right)
    {
        return IsLessId(_Left, _Right);
    }

    /// <summary>
    /// The ids' order: true when _Left orders before _Right, the four fields compared in turn.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessId(IdHolder* _Left, IdHolder* _Right)
    {
        // Each IdHolder is read as four consecutive 32-bit ints, 16 bytes, the same stride the id
        // vector helpers below use.
        int* left = (int*)_Left;
        int* right = (int*)_Right;
        // The first differing field decides, compared as signed ints. For example, {1,2,3,4}
        // against {1,2,5,0} differs at index 2, and 3 < 5 gives true; index 3 is never read.
        for (int i = 0; i < 4; i++)
        {
            if (left[i] != right[i])
            {
                return left[i] < right[i];
            }
        }

        // Equal ids give false in both directions, so the order is strict and equal keys count as
        // equivalent.
        return false;
    }

    /// <summary>
    /// result receives the 8-byte node pointer stored at the start of self, so both refer to the
    /// same node; no node memory is read.
    /// </summary>
    internal static unsafe std.NodeIterator* CopyNodeIterator(std.TreeNodeAllocator* self, std.NodeIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Stores whatever node pointer FindIdMapNode returns for _Keyval; the result for a missing key
    /// is decided by FindIdMapNode.
    /// </summary>
    internal static unsafe std.NodeIterator* AssignNodeFromKey(std.TreeNodeAllocator* self, std.NodeIterator* result, IdHolder* _Keyval)
    {
        *(long*)result = (long)FindIdMapNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// Writes nothing: result comes back in whatever state the caller gave it, and self is not
    /// read.
    /// </summary>
    internal static unsafe std.IterCompare* ReturnComparer(std.NodeRef* self, std.IterCompare* result)
    {
        return result;
    }

    /// <summary>
    /// Same 8-byte copy as CopyNodeIterator, for the int-keyed map.
    /// </summary>
    internal static unsafe std.MapIterator* CopyMapIterator(std.MapAllocator* self, std.MapIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Int-keyed counterpart of AssignNodeFromKey, filled from FindIntMapNode.
    /// </summary>
    internal static unsafe std.MapIterator* AssignMapIteratorFromKey(std.MapAllocator* self, std.MapIterator* result, int* _Keyval)
    {
        *(long*)result = (long)FindIntMapNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// self's first 8 bytes hold the head node address, returned reinterpreted as a link slot,
    /// which is the head's field at offset 0.
    /// </summary>
    internal static unsafe std.MapNode** GetMapHeadNode(std.MapAllocator* self)
    {
        return (std.MapNode**)*(long*)self;
    }

    internal static unsafe std.MapNode** GetMapRightLink(std.MapAllocator* self)
    {
        // Returns the address of the field 16 bytes into the head node. GetMapRootLink uses offset
        // 8. Both must agree with the node layout.
        return (std.MapNode**)(*(long*)self + 16);
    }

    /// <summary>
    /// The result is a slot address inside the head node, so writing through it changes the head
    /// node itself.
    /// </summary>
    internal static unsafe std.MapNode** GetMapRootLink(std.MapAllocator* self)
    {
        return (std.MapNode**)(*(long*)self + 8);
    }

    /// <summary>
    /// Compares the pointed-to ints as signed values; the functor is never read, and equal values
    /// give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessThanInt(std.LessFunctor* self, int* _Left, int* _Right)
    {
        return *_Left < *_Right;
    }

    internal static unsafe std.LessFunctor* ReturnLessFunctor(std.GuardHolderB* self, std.LessFunctor* result)
    {
        return result;
    }

    internal static unsafe std.AllocatorBase* ReturnAllocatorBase(std.AllocatorBase* self)
    {
        return self;
    }

    /// <summary>
    /// Frees the block whose address sits in self's first 8 bytes; self stays allocated and still
    /// holds that address afterwards.
    /// </summary>
    internal static unsafe void ReleaseNodeAlloc(std.NodeAlloc* self)
    {
        delete(*(void**)self);
    }

    /// <summary>
    /// Takes no action on the range, so the sectors the pointers refer to are left untouched.
    /// </summary>
    internal static unsafe void NoOpSectorRange(std.NativeBlock24C* self, Sector** first, Sector** last)
    {
    }

    internal static unsafe std.SectorAllocator* ReturnSectorAllocator(std.SectorAllocator* self)
    {
        return self;
    }

    internal static unsafe std.SectorArray* ReturnSectorArray(std.SectorHolder* self, std.SectorArray* result)
    {
        return result;
    }

    /// <summary>
    /// The stored value begins 28 bytes into a node. Every value accessor in this class uses that
    /// offset, so a node layout change must update them all together.
    /// </summary>
    internal static unsafe std.ValueSlot* GetNodeValueOffset(std.NodeIterator* self)
    {
        return (std.ValueSlot*)(*(long*)self + 28);
    }

    /// <summary>
    /// Compares only the node pointers, so two iterators are equal exactly when they refer to the
    /// same node.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameForwardIterator(std.ForwardIterator* self, std.ForwardIterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Returns the held node pointer as it is, without stepping to a neighbouring node.
    /// </summary>
    internal static unsafe std.ForwardNode* GetReverseBaseNode(std.ReverseIteratorBase* self)
    {
        return (std.ForwardNode*)*(long*)self;
    }

    /// <summary>
    /// Same 28-byte offset as GetNodeValueOffset, applied to the int-keyed map node.
    /// </summary>
    internal static unsafe std.ValueRef* GetMapValueOffset(std.MapIterator* self)
    {
        return (std.ValueRef*)(*(long*)self + 28);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameForwardHandle(std.ForwardIteratorHandle* self, std.ForwardIteratorHandle* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Returns the held pointer unchanged, like GetReverseBaseNode.
    /// </summary>
    internal static unsafe std.MapNode* GetReverseHandleNode(std.ReverseHandle* self)
    {
        return (std.MapNode*)*(long*)self;
    }

    /// <summary>
    /// Reinterprets the value slot as the id key in place; no copy is made, so the pointer is valid
    /// only while the node lives.
    /// </summary>
    internal static unsafe IdHolder* ToIdFromValueSlot(std.TreeNodeAllocator* self, std.ValueSlot* _Val)
    {
        return (IdHolder*)_Val;
    }

    /// <summary>
    /// Same in-place reinterpretation for the int-keyed map, with the value slot read as an int.
    /// </summary>
    internal static unsafe int* ToIntFromValueRef(std.MapAllocator* self, std.ValueRef* _Val)
    {
        return (int*)_Val;
    }

    /// <summary>
    /// Frees only the node passed; any nodes it links to are not touched.
    /// </summary>
    internal static unsafe void FreeMapNode(std.NodeAlloc* self, std.MapNode* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe std.EntryAllocator* ReturnEntryAllocator(std.NodeAlloc* self, std.EntryAllocator* result)
    {
        return result;
    }

    internal static unsafe void FreeEntryBuffer(std.EntryAllocator* self, std.MapNode* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static unsafe std.MapNode** ToMapNodeLink(std.MapNode* _Pnode)
    {
        return (std.MapNode**)_Pnode;
    }

    internal static unsafe ulong MaxSectorAllocCount(std.NativeBlock24C* self)
    {
        // Must stay equal to the limit checked by the 8-byte sector allocators. A caller that
        // sizes a request by a larger value would get OutOfMemoryException from ThrowBadAlloc.
        return 2305843009213693951;
    }

    internal static unsafe void NoOpSectorRangeAlt(std.NativeBlock24C* self, Sector** _First, Sector** _Last)
    {
    }

    internal static unsafe std.SectorArray* ReturnSectorArrayAlt(std.SectorArray* self)
    {
        return self;
    }

    /// <summary>
    /// As in FreeEntryBuffer, the count plays no part in the release.
    /// </summary>
    internal static unsafe void FreeSectorArray(std.SectorArray* self, Sector** _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// _Plist is not stored; the iterator carries only the node pointer.
    /// </summary>
    internal static unsafe std.NodeIterator* InitNodeIteratorWithList(std.NodeIterator* self, std.ForwardNode* _Pnode, std.ListTag* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ValueSlot* GetIteratorValueOffset(std.NodeIterator* self)
    {
        return (std.ValueSlot*)(*(long*)self + 28);
    }

    internal static unsafe std.MapIterator* InitMapIteratorWithList(std.MapIterator* self, std.MapNode* _Pnode, std.ListTagAlt* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ValueRef* GetMapIteratorValueOffset(std.MapIterator* self)
    {
        return (std.ValueRef*)(*(long*)self + 28);
    }

    internal static unsafe std.ValueSlot* IdentityValueSlot(std.ValueSlot* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ValueRef* IdentityValueRef(std.ValueRef* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ForwardNode** GetForwardRootLink(std.TreeNodeAllocator* self)
    {
        // Returns the address of the field 8 bytes into the node that self points at.
        // GetForwardRightmostLink uses 16 and GetForwardLeftmostLink uses 0.
        return (std.ForwardNode**)(*(long*)self + 8);
    }

    internal static unsafe std.ForwardNode** ToForwardNodeLink(std.ForwardNode* _Pnode)
    {
        return (std.ForwardNode**)_Pnode;
    }

    internal static unsafe std.EntryAllocator* ReturnEntryAllocatorAlt(std.EntryAllocator* self)
    {
        return self;
    }

    internal static unsafe void FreeEntryBufferAlt(std.EntryAllocatorAlt* self, std.MapNode* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe void FreeSectorBlockBuffer(std.SectorAllocator* self, Sector** _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe Sector** AllocateSectorArray(std.SectorArray* self, ulong _Count)
    {
        void* block = null;

        // Zero never reaches @new, so block stays null.
        if (_Count != 0)
        {
            // The limit is ulong.MaxValue / 8, rounded down, so _Count * 8 cannot wrap:
            // 2305843009213693951 * 8 is 18446744073709551608, just under ulong.MaxValue. A larger
            // count or a failed allocation calls ThrowBadAlloc, which throws.
            if (_Count > 2305843009213693951 || (block = @new(_Count * 8)) == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (Sector**)block;
    }

    /// <summary>
    /// Must equal the limit in AllocateSectorArray, so that any count passing this check is
    /// accepted there.
    /// </summary>
    internal static unsafe ulong MaxSectorArrayCount(std.SectorArray* self)
    {
        return 2305843009213693951;
    }

    internal static unsafe std.ForwardIterator* InitForwardIterator(std.ForwardIterator* self, std.ForwardNode* _Pnode, std.ListTag* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ValueSlot* GetForwardIteratorValue(std.ForwardIterator* self)
    {
        return (std.ValueSlot*)(*(long*)self + 28);
    }

    internal static unsafe std.ForwardIteratorHandle* InitForwardHandle(std.ForwardIteratorHandle* self, std.MapNode* _Pnode, std.ListTagAlt* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ValueRef* GetForwardHandleValue(std.ForwardIteratorHandle* self)
    {
        return (std.ValueRef*)(*(long*)self + 28);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualForwardHandle(std.ForwardIteratorHandle* self, std.ForwardIteratorHandle* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe std.EntryAllocatorAlt* ReturnEntryAllocatorBase(std.EntryAllocatorAlt* self)
    {
        return self;
    }

    internal static unsafe Sector** AllocateSectorBlocks(std.SectorAllocator* self, ulong _Count)
    {
        void* block = null;

        if (_Count != 0)
        {
            if (_Count > 2305843009213693951 || (block = @new(_Count * 8)) == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (Sector**)block;
    }

    internal static unsafe ulong MaxSectorBlockCount(std.SectorAllocator* _Al)
    {
        return 2305843009213693951;
    }

    internal static unsafe std.ReverseIteratorBase* InitReverseIterator(std.ReverseIteratorBase* self, std.ForwardNode* _Pnode, std.ListTag* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Steps the handle back one node in place through TreePrevious and returns the same handle so
    /// calls can chain.
    /// </summary>
    internal static unsafe std.ForwardIteratorHandle* DecrementForwardHandle(std.ForwardIteratorHandle* self)
    {
        TreePrevious(self);
        return self;
    }

    internal static unsafe std.ReverseHandle* InitReverseHandle(std.ReverseHandle* self, std.MapNode* _Pnode, std.ListTagAlt* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe ulong MaxSectorBlockCountAlt(std.SectorAllocator* self)
    {
        return 2305843009213693951;
    }

    internal static unsafe std.MapNode* AllocateMapNodes(std.EntryAllocator* self, ulong _Count)
    {
        void* block = null;

        if (_Count != 0)
        {
            // 461168601842738790 is ulong.MaxValue / 40, rounded down, so _Count * 40 stays below
            // 2^64. For example 461168601842738790 * 40 is 18446744073709551600. A larger count or
            // a failed allocation calls ThrowBadAlloc, which throws.
            if (_Count > 461168601842738790 || (block = @new(_Count * 40)) == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (std.MapNode*)block;
    }

    /// <summary>
    /// Same 40-byte limit and failure path as AllocateMapNodes; that limit, this one and
    /// MaxMapNodeCount have to stay equal.
    /// </summary>
    internal static unsafe std.MapNode* AllocateMapNodesAlt(std.EntryAllocatorAlt* self, ulong _Count)
    {
        void* block = null;

        if (_Count != 0)
        {
            if (_Count > 461168601842738790 || (block = @new(_Count * 40)) == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (std.MapNode*)block;
    }

    /// <summary>
    /// 255 is the destination capacity including the terminator, so a source of up to 254
    /// characters fits. The return is strcpy_s's error code, zero on success.
    /// </summary>
    internal static unsafe int CopyName(d.NameBuffer* _Dest, sbyte* _Source)
    {
        return strcpy_s((sbyte*)_Dest, 255, _Source);
    }

    /// <summary>
    /// Reads one 4-byte item into x and returns fread's item count: 1 when all four bytes arrived,
    /// 0 on end of file or error. The bytes are stored in host order with no conversion.
    /// </summary>
    internal static unsafe ulong ReadInt(int* x, _iobuf* f)
    {
        return fread((void*)x, 4, 1, f);
    }

    /// <summary>
    /// Reads a single byte; the result is 1 on success and 0 otherwise.
    /// </summary>
    internal static unsafe ulong ReadByte(sbyte* x, _iobuf* f)
    {
        return fread((void*)x, 1, 1, f);
    }

    /// <summary>
    /// Writes the 4 bytes of *x in host order; the result is 1 when the item was written.
    /// </summary>
    internal static unsafe ulong WriteInt(int* x, _iobuf* f)
    {
        return fwrite((void*)x, 4, 1, f);
    }

    internal static unsafe ulong WriteByte(sbyte* x, _iobuf* f)
    {
        return fwrite((void*)x, 1, 1, f);
    }

    /// <summary>
    /// Widens a 14-bit two's complement value held in a short. Bit 13 (8192) is the sign bit; when
    /// it is set, OR with -16384 fills bits 14 and 15. Example: 16383 becomes -1, 8192 becomes
    /// -8192, and 8191 stays 8191. When bit 13 is clear the input comes back untouched, so bits
    /// above 13 must already be zero.
    /// </summary>
    internal static short SignExtend14Bit(short x)
    {
        if ((x & 8192) != 0)
        {
            return (short)(x | -16384);
        }

        return x;
    }

    /// <summary>
    /// Same widening for 10 bits: bit 9 (512) is the sign and -1024 fills bits 10 to 15. Example:
    /// 1023 becomes -1, 512 becomes -512, and 511 stays 511, giving a range of -512 to 511.
    /// </summary>
    internal static short SignExtend10Bit(short x)
    {
        if ((x & 512) != 0)
        {
            return (short)(x | -1024);
        }

        return x;
    }

    /// <summary>
    /// Stores the address of value, not a copy, so the tuple is valid only while *value lives;
    /// GetTupleId reads it back.
    /// </summary>
    internal static unsafe std.NativeBlock8C* InitIdTuple(std.NativeBlock8C* self, IdHolder* value)
    {
        *(long*)self = (long)value;
        return self;
    }

    internal static unsafe std.NativeBlock8D* InitIntTuple(std.NativeBlock8D* self, int* value)
    {
        *(long*)self = (long)value;
        return self;
    }

    internal static unsafe Sector** IdentitySectorPointer(Sector** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the 8-byte pointer from *value into *_Ptr, and a null _Ptr skips the store.
    /// constructed becomes true right after the store, so the finally's delete runs only if the
    /// store throws.
    /// </summary>
    internal static unsafe void AssignSectorWithCleanup(std.SectorArray* self, Sector** _Ptr, Sector** value)
    {
        Sector** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)value;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    /// <summary>
    /// Same store as AssignSectorWithCleanup, without the cleanup path.
    /// </summary>
    internal static unsafe void AssignSectorPointer(std.SectorArray* self, Sector** _Ptr, Sector** value)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)value;
        }
    }

    internal static unsafe std.ValueRef* IdentityValueRefAlt(std.ValueRef* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpEntryRelease(std.EntryAllocator* self, std.ValueRef* _Ptr)
    {
    }

    internal static unsafe IdHolder* ToIdPointerFromSlot(std.ValueSlot* _Val)
    {
        return (IdHolder*)_Val;
    }

    internal static unsafe int* ToIntPointerFromRef(std.ValueRef* _Val)
    {
        return (int*)_Val;
    }

    internal static unsafe std.MapNode** IdentityLinkPointer(std.MapNode** _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpEntryLinkRelease(std.EntryAllocator* self, std.MapNode** _Ptr)
    {
    }

    internal static unsafe void NoOpSectorArrayRange(Sector** _First, Sector** _Last, std.SectorArray* _Al)
    {
    }

    internal static unsafe std.ValueSlot* IdentityValueSlotAlt(std.ValueSlot* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The second argument is never read; only _Count decides the size.
    /// </summary>
    internal static unsafe Sector** AllocateSectorPointers(ulong _Count, Sector** unused)
    {
        void* block = null;

        if (_Count != 0)
        {
            // Same 8-byte limit, and ThrowBadAlloc on overflow or failed allocation, as
            // AllocateSectorArray. A zero count also returns null.
            if (_Count > 2305843009213693951 || (block = @new(_Count * 8)) == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (Sector**)block;
    }

    /// <summary>
    /// Same store and cleanup pattern as AssignSectorWithCleanup, for map node links.
    /// </summary>
    internal static unsafe void AssignLinkWithCleanup(std.EntryAllocator* self, std.MapNode** _Ptr, std.MapNode** value)
    {
        std.MapNode** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)value;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    /// <summary>
    /// 40-byte node array with the same limit and failure path as AllocateMapNodes; the second
    /// argument is not read.
    /// </summary>
    internal static unsafe std.MapNode* AllocateMapNodeArray(ulong _Count, std.MapNode* unused)
    {
        void* block = null;

        if (_Count != 0)
        {
            if (_Count > 461168601842738790 || (block = @new(_Count * 40)) == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (std.MapNode*)block;
    }

    /// <summary>
    /// Passes 0 and ulong.MaxValue as the range arguments for _Right; how that range is bounded is
    /// up to InsertStringRange.
    /// </summary>
    internal static unsafe std.StlPointerHolder* InsertString(std.StlPointerHolder* self, ulong _Off, std.StlPointerHolder* _Right)
    {
        return InsertStringRange(self, _Off, _Right, 0, ulong.MaxValue);
    }

    /// <summary>
    /// Like InitIdTuple, keeps only the address of _This_arg.
    /// </summary>
    internal static unsafe std.NativeBlock8C* InitIdFromThis(std.NativeBlock8C* self, IdHolder* _This_arg)
    {
        *(long*)self = (long)_This_arg;
        return self;
    }

    internal static unsafe std.NativeBlock8D* InitIntFromThis(std.NativeBlock8D* self, int* _This_arg)
    {
        *(long*)self = (long)_This_arg;
        return self;
    }

    internal static unsafe std.ArgHolder* ReturnArgHolder(std.ArgHolder* _Arg)
    {
        return _Arg;
    }

    internal static unsafe short* ReturnShortPointer(short* _Arg)
    {
        return _Arg;
    }

    internal static unsafe IdHolder* ReturnIdPointer2(IdHolder* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.piecewise_construct_t* ReturnPiecewiseTag(std.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.NativeBlock8C* ReturnIdTuple(std.NativeBlock8C* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.StlOperatorHolder* ReturnArgsTuple(std.StlOperatorHolder* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.NativeBlock8D* ReturnIntTuple(std.NativeBlock8D* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Sector** ReturnSectorArg(Sector** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignSectorWithCleanupAlt(std.SectorAllocator* _Al, Sector** _Ptr, Sector** value)
    {
        Sector** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)value;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    internal static unsafe Sector** ReturnSectorArgAlt(Sector** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignSectorPointerAlt(std.SectorAllocator* _Al, Sector** _Ptr, Sector** value)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)value;
        }
    }

    internal static unsafe void NoOpHandleRelease(std.EntryAllocatorAlt* _Al, std.ValueRef* _Ptr)
    {
    }

    internal static unsafe void NoOpLinkRelease(std.EntryAllocatorAlt* _Al, std.MapNode** _Ptr)
    {
    }

    /// <summary>
    /// Returns a default tag; first and last are not read.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag DefaultIteratorTag(Sector** first, Sector** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void NoOpSectorArrayRange(Sector** _First, Sector** _Last, std.SectorArray* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe std.MapNode** ReturnLinkArg(std.MapNode** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignLinkWithCleanupAlt(std.EntryAllocatorAlt* _Al, std.MapNode** _Ptr, std.MapNode** value)
    {
        std.MapNode** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)value;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    /// <summary>
    /// Records the argument's address in the holder's first 8 bytes; the argument itself is not
    /// copied.
    /// </summary>
    internal static unsafe std.IdArg* InitIdArg(std.IdArg* self, IdHolder* _Arg)
    {
        *(long*)self = (long)_Arg;
        return self;
    }

    internal static unsafe std.IntArg* InitIntArg(std.IntArg* self, int* _Arg)
    {
        *(long*)self = (long)_Arg;
        return self;
    }

    /// <summary>
    /// Releases _Newnode with a single delete; self is not used.
    /// </summary>
    internal static unsafe void FreeNewForwardNode(std.TreeNodeAllocator* self, std.ForwardNode* _Newnode)
    {
        delete(_Newnode);
    }

    /// <summary>
    /// Address of the head node's field at byte 16, beside the links at 0 and 8.
    /// </summary>
    internal static unsafe std.ForwardNode** GetForwardRightmostLink(std.TreeNodeAllocator* self)
    {
        return (std.ForwardNode**)(*(long*)self + 16);
    }

    internal static unsafe void FreeForwardNodePointer(std.NodeRelease* self, std.ForwardNode* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe std.EntryArray* ReturnEntryArray(std.EntryHolder* self, std.EntryArray* result)
    {
        return result;
    }

    internal static unsafe void FreeNewMapNode(std.MapAllocator* self, std.MapNode* _Newnode)
    {
        delete(_Newnode);
    }

    internal static unsafe void FreeMapNodePointer(std.GuardHolderC* self, std.MapNode* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe void AssignSectorFromValue(std.SectorAllocator* self, Sector** _Ptr, Sector** _Val)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)_Val;
        }
    }

    /// <summary>
    /// After zeroing, the iterator refers to no node, and it compares equal to any other cleared
    /// iterator.
    /// </summary>
    internal static unsafe std.ForwardIterator* ClearForwardIterator(std.ForwardIterator* self)
    {
        *(long*)self = 0;
        return self;
    }

    /// <summary>
    /// Moves to the preceding node in place through TreePrevious and returns the same self.
    /// </summary>
    internal static unsafe std.ForwardIterator* DecrementForwardIterator(std.ForwardIterator* self)
    {
        TreePrevious(self);
        return self;
    }

    /// <summary>
    /// Moves to the following node in place through TreeNext.
    /// </summary>
    internal static unsafe std.ForwardIterator* IncrementForwardIterator(std.ForwardIterator* self)
    {
        TreeNext(self);
        return self;
    }

    internal static unsafe std.ForwardIteratorHandle* ClearForwardHandle(std.ForwardIteratorHandle* self)
    {
        *(long*)self = 0;
        return self;
    }

    internal static unsafe std.ForwardIteratorHandle* IncrementForwardHandle(std.ForwardIteratorHandle* self)
    {
        TreeNext(self);
        return self;
    }

    internal static unsafe std.ForwardNode** GetForwardLeftmostLink(std.TreeNodeAllocator* self)
    {
        return (std.ForwardNode**)*(long*)self;
    }

    internal static unsafe std.EntryArray* ReturnEntryArrayAlt(std.EntryArray* self)
    {
        return self;
    }

    internal static unsafe std.ForwardNode* AllocateEntries(std.EntryArray* self, ulong _Count)
    {
        void* block = null;

        if (_Count != 0)
        {
            if (_Count > 384307168202282325 || (block = @new(_Count * 48)) == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (std.ForwardNode*)block;
    }

    /// <summary>
    /// The count is ignored; one delete frees the whole block from AllocateEntries.
    /// </summary>
    internal static unsafe void FreeEntries(std.EntryArray* self, std.ForwardNode* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static unsafe std.ReverseIteratorBase* ClearReverseIterator(std.ReverseIteratorBase* self)
    {
        *(long*)self = 0;
        return self;
    }

    internal static unsafe std.ReverseHandle* ClearReverseHandle(std.ReverseHandle* self)
    {
        *(long*)self = 0;
        return self;
    }

    internal static unsafe std.EntryAllocatorBase* ReturnEntryAllocatorBaseAlt(std.EntryAllocatorBase* self)
    {
        return self;
    }

    internal static unsafe void FreeEntriesAlt(std.EntryAllocatorBase* self, std.ForwardNode* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Same 48-byte limit and failure path as AllocateEntries.
    /// </summary>
    internal static unsafe std.ForwardNode* AllocateEntriesAlt(std.EntryAllocatorBase* self, ulong _Count)
    {
        void* block = null;

        if (_Count != 0)
        {
            if (_Count > 384307168202282325 || (block = @new(_Count * 48)) == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (std.ForwardNode*)block;
    }

    /// <summary>
    /// Reinterprets self as an EntryAllocatorBase and builds the entry in place at _Ptr through
    /// ConstructIdMapEntry. keyArgs carries the key's address, not a copy.
    /// </summary>
    internal static unsafe void EmplaceNode(std.EntryArray* self, std.ValueSlot* _Ptr, std.piecewise_construct_t* tag, std.NativeBlock8C* keyArgs, std.StlOperatorHolder* valueArgs)
    {
        ConstructIdMapEntry((std.EntryAllocatorBase*)self, _Ptr, tag, keyArgs, valueArgs);
    }

    internal static unsafe std.ValueSlot* ReturnValueSlot(std.ValueSlot* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Int-keyed counterpart, built through ConstructIntMapEntry.
    /// </summary>
    internal static unsafe void EmplaceHandle(std.EntryAllocator* self, std.ValueRef* _Ptr, std.piecewise_construct_t* tag, std.NativeBlock8D* keyArgs, std.StlOperatorHolder* valueArgs)
    {
        ConstructIntMapEntry((std.EntryAllocatorAlt*)self, _Ptr, tag, keyArgs, valueArgs);
    }

    internal static unsafe std.ValueRef* ReturnValueRef(std.ValueRef* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignSectorCleanupSecond(std.SectorAllocator* self, Sector** _Ptr, Sector** value)
    {
        Sector** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)value;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    internal static unsafe void NoOpHandleReleaseAlt(std.EntryAllocatorAlt* self, std.ValueRef* _Ptr)
    {
    }

    internal static unsafe void NoOpLinkReleaseAlt(std.EntryAllocatorAlt* self, std.MapNode** _Ptr)
    {
    }

    internal static unsafe Sector** ReturnSectorSource(Sector** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores the address _Src into *_Dest and returns _Dest so calls can chain.
    /// </summary>
    internal static unsafe Sector*** StoreSectorAddress(Sector*** _Dest, Sector** _Src)
    {
        *(long*)_Dest = (long)_Src;
        return _Dest;
    }

    internal static unsafe void AssignLinkCleanupThird(std.EntryAllocatorAlt* self, std.MapNode** _Ptr, std.MapNode** value)
    {
        std.MapNode** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)value;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    internal static unsafe void NoOpEntryValueRelease(std.EntryArray* self, std.ValueSlot* _Ptr)
    {
    }

    internal static unsafe std.ForwardNode** ReturnForwardLinkArg(std.ForwardNode** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same store and cleanup pattern as AssignSectorWithCleanup, for forward node links.
    /// </summary>
    internal static unsafe void AssignForwardLinkCleanup(std.EntryArray* self, std.ForwardNode** _Ptr, std.ForwardNode** value)
    {
        std.ForwardNode** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)value;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    internal static unsafe void NoOpForwardLinkRelease(std.EntryArray* self, std.ForwardNode** _Ptr)
    {
    }

    /// <summary>
    /// Same 48-byte limit as AllocateEntries; the second argument is not read.
    /// </summary>
    internal static unsafe std.ForwardNode* AllocateForwardEntries(ulong _Count, std.ForwardNode* unused)
    {
        void* block = null;

        if (_Count != 0)
        {
            if (_Count > 384307168202282325 || (block = @new(_Count * 48)) == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (std.ForwardNode*)block;
    }

    /// <summary>
    /// Must equal the 48-byte allocators' limit. MaxEntryArrayCount, MaxEntryAllocatorCount and
    /// MaxEntryAllocatorCountSecond return the same value.
    /// </summary>
    internal static unsafe ulong MaxForwardEntryCount(std.TreeNodeAllocator* self)
    {
        return 384307168202282325;
    }

    /// <summary>
    /// Matches the 40-byte allocators, as do MaxEntryAllocCount, MaxEntryAllocatorCountAlt and
    /// MaxEntryAllocatorCountThird.
    /// </summary>
    internal static unsafe ulong MaxMapNodeCount(std.MapAllocator* self)
    {
        return 461168601842738790;
    }

    /// <summary>
    /// Advances in place to the next node through TreeNext.
    /// </summary>
    internal static unsafe std.NodeIterator* IncrementNodeIterator(std.NodeIterator* self)
    {
        TreeNext(self);
        return self;
    }

    internal static unsafe std.MapIterator* IncrementMapIterator(std.MapIterator* self)
    {
        TreeNext(self);
        return self;
    }

    internal static unsafe ulong MaxEntryArrayCount(std.EntryArray* self)
    {
        return 384307168202282325;
    }

    internal static unsafe ulong MaxEntryAllocCount(std.EntryAllocator* self)
    {
        return 461168601842738790;
    }

    internal static unsafe ulong MaxEntryAllocatorCount(std.EntryAllocatorBase* _Al)
    {
        return 384307168202282325;
    }

    internal static unsafe ulong MaxEntryAllocatorCountAlt(std.EntryAllocatorAlt* _Al)
    {
        return 461168601842738790;
    }

    internal static unsafe ulong MaxEntryAllocatorCountSecond(std.EntryAllocatorBase* self)
    {
        return 384307168202282325;
    }

    internal static unsafe ulong MaxEntryAllocatorCountThird(std.EntryAllocatorAlt* self)
    {
        return 461168601842738790;
    }

    internal static unsafe void EmplaceNodeAlt(std.EntryAllocatorBase* _Al, std.ValueSlot* _Ptr, std.piecewise_construct_t* tag, std.NativeBlock8C* keyArgs, std.StlOperatorHolder* valueArgs)
    {
        ConstructIdMapEntry(_Al, _Ptr, tag, keyArgs, valueArgs);
    }

    /// <summary>
    /// Returns _Node unchanged; the value pointer is not read.
    /// </summary>
    internal static unsafe std.ForwardNode* ReturnForwardNode(std.TreeNodeAllocator* self, std.ForwardNode* _Node, std.ValueSlot* unused)
    {
        return _Node;
    }

    internal static unsafe void EmplaceHandleAlt(std.EntryAllocatorAlt* _Al, std.ValueRef* _Ptr, std.piecewise_construct_t* tag, std.NativeBlock8D* keyArgs, std.StlOperatorHolder* valueArgs)
    {
        ConstructIntMapEntry(_Al, _Ptr, tag, keyArgs, valueArgs);
    }

    internal static unsafe std.MapNode* ReturnMapNode(std.MapAllocator* self, std.MapNode* _Node, std.ValueRef* unused)
    {
        return _Node;
    }

    /// <summary>
    /// Always returns null; the argument is ignored.
    /// </summary>
    internal static unsafe Sector** NullSectorPointer(Sector** unused)
    {
        return null;
    }

    internal static unsafe void NoOpEntryValueReleaseAlt(std.EntryAllocatorBase* _Al, std.ValueSlot* _Ptr)
    {
    }

    internal static unsafe std.ForwardNode** ReturnForwardLinkArgAlt(std.ForwardNode** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignForwardLinkCleanupAlt(std.EntryAllocatorBase* _Al, std.ForwardNode** _Ptr, std.ForwardNode** value)
    {
        std.ForwardNode** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)value;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    internal static unsafe void NoOpForwardLinkReleaseAlt(std.EntryAllocatorBase* _Al, std.ForwardNode** _Ptr)
    {
    }

    internal static unsafe std.NodeIterator* ReturnIteratorArg(std.NodeIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* ReturnBoolPointer(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.NodeIterator* ReturnIteratorArgAlt(std.NodeIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.MapIterator* ReturnMapIteratorArg(std.MapIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.MapIterator* ReturnMapIteratorArgAlt(std.MapIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpEntryValueReleaseSecond(std.EntryAllocatorBase* _Al, std.ValueSlot* _Ptr)
    {
    }

    internal static unsafe void AssignForwardLinkCleanupSecond(std.EntryAllocatorBase* _Al, std.ForwardNode** _Ptr, std.ForwardNode** value)
    {
        std.ForwardNode** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(long*)_Ptr = *(long*)value;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    internal static unsafe void NoOpForwardLinkReleaseSecond(std.EntryAllocatorBase* _Al, std.ForwardNode** _Ptr)
    {
    }

    /// <summary>
    /// Copies the stored address, so both tuples then refer to the same key object.
    /// </summary>
    internal static unsafe std.NativeBlock8C* CopyIdTuple(std.NativeBlock8C* self, std.NativeBlock8C* _Right)
    {
        *(long*)self = *(long*)_Right;
        return self;
    }

    internal static unsafe std.NativeBlock8D* CopyIntTuple(std.NativeBlock8D* self, std.NativeBlock8D* _Right)
    {
        *(long*)self = *(long*)_Right;
        return self;
    }

    /// <summary>
    /// Reinterprets the tuple in place; nothing is copied.
    /// </summary>
    internal static unsafe std.StlOperatorHolder* ToAllocatorFromIdTuple(std.NativeBlock8C* self)
    {
        return (std.StlOperatorHolder*)self;
    }

    internal static unsafe std.StlOperatorHolder* ToAllocatorFromIntTuple(std.NativeBlock8D* self)
    {
        return (std.StlOperatorHolder*)self;
    }

    internal static unsafe std.NativeBlock8C* ReturnIdTupleAlt(std.NativeBlock8C* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads back the address stored by InitIdTuple or InitIdFromThis.
    /// </summary>
    internal static unsafe IdHolder* GetTupleId(std.NativeBlock8C* _Tuple)
    {
        return (IdHolder*)*(long*)_Tuple;
    }

    internal static unsafe std.NativeBlock8D* ReturnIntTupleAlt(std.NativeBlock8D* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Int counterpart of GetTupleId, reading the address stored by InitIntTuple or
    /// InitIntFromThis.
    /// </summary>
    internal static unsafe int* GetTupleInt(std.NativeBlock8D* _Tuple)
    {
        return (int*)*(long*)_Tuple;
    }

    internal static unsafe std.StlPointerHolder* AppendString(std.StlPointerHolder* self, std.StlPointerHolder* _Right)
    {
        // Passes 0 and ulong.MaxValue as the last two arguments, as InsertString does.
        return AppendStringRange(self, _Right, 0, ulong.MaxValue);
    }

    internal static unsafe std.StlOperatorHolder* ReturnArgsTupleAlt(std.StlOperatorHolder* self)
    {
        return self;
    }

    internal static unsafe void RegisterExitHandler()
    {
        // Registers ExitHandler on the managed exit list. It runs at shutdown, not at this call.
        _atexit_m(&ExitHandler);
    }

    internal static void ExitHandler()
    {
        // Exit-time destructor of a static; nothing in the module says what that static owns.
    }

    internal static unsafe std.NativeBlock16A* BuildTreeFromValue(std.NativeBlock16J* self, std.NativeBlock16A* result, WideUnitHolder** _Val)
    {
        // The false and Nil arguments are the same on every call, and result is returned so
        // callers can chain.
        InsertWideUnitSetNode((std.TreeHeadHolder*)self, result, false, _Val, Nil);
        return result;
    }

    internal static unsafe std.TreeIteratorHandle* CopyTreeIteratorSource(std.TreeIteratorSource* self, std.TreeIteratorHandle* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Hands the vector to VectorTidy; what gets released is decided there.
    /// </summary>
    internal static unsafe void TidyIdVector(std.NativeBlock24D* self)
    {
        VectorTidy(self);
    }

    /// <summary>
    /// Copies the vector's first 8 bytes, the base that GetIdVectorElementAt also uses, so the
    /// iterator starts at element 0.
    /// </summary>
    internal static unsafe std.IdVectorIterator* CopyIdVectorBegin(std.NativeBlock24D* self, std.IdVectorIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe IdHolder* GetIdVectorElementAt(std.NativeBlock24D* self, ulong _Pos)
    {
        // Elements are 16 bytes apart, the same stride AdvanceIdIterator uses. For example
        // position 3 resolves to base + 48. There is no bounds check, so _Pos must be below the
        // element count.
        return (IdHolder*)((long)(_Pos * 16) + *(long*)self);
    }

    internal static unsafe std.TreeInsertResult* BuildTreeFromIdValue(std.NativeBlock16H* self, std.TreeInsertResult* result, IdHolder* _Val)
    {
        // Passes false and Nil unchanged, like BuildTreeFromValue.
        InsertIdSetNode((std.TreeBase*)self, result, false, _Val, Nil);
        return result;
    }

    internal static unsafe std.TreeIterator2* CopyTreeHandle(std.TreeBase* self, std.TreeIterator2* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Returns the element address the iterator holds; no element memory is read.
    /// </summary>
    internal static unsafe IdHolder* GetIdIteratorValue(std.IdVectorIterator* self)
    {
        return (IdHolder*)*(long*)self;
    }

    internal static unsafe IdHolder* GetIdIteratorValueAlt(std.IdVectorIterator* self)
    {
        return (IdHolder*)*(long*)self;
    }

    /// <summary>
    /// Steps one 16-byte element with no end check. For example, an iterator at address 1000 moves
    /// to 1016.
    /// </summary>
    internal static unsafe std.IdVectorIterator* AdvanceIdIterator(std.IdVectorIterator* self)
    {
        *(long*)self += 16;
        return self;
    }

    /// <summary>
    /// Compares the held addresses only, so a loop stops when both sit on the same element.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIdIterator(std.IdVectorIteratorAlt* self, std.IdVectorIteratorAlt* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Runs ConstructIdSet on the block reinterpreted as a TreeSetBase. InsertTreeSetValue and
    /// ClearTreeSet reinterpret the same block in the same way.
    /// </summary>
    internal static unsafe std.NativeBlock40A* InitializeTreeSet(std.NativeBlock40A* self)
    {
        ConstructIdSet((std.TreeSetBase*)self);
        return self;
    }

    /// <summary>
    /// Forwards to InsertId, which decides what happens to an id already present.
    /// </summary>
    internal static unsafe void InsertTreeSetValue(std.NativeBlock40A* self, IdHolder* _Val)
    {
        InsertId((std.TreeSetBase*)self, _Val);
    }

    internal static unsafe void InsertTreeSetValueAlt(std.NativeBlock40A* self, IdHolder* _Val)
    {
        InsertId((std.TreeSetBase*)self, _Val);
    }

    /// <summary>
    /// Hands the block to TreeFree to release the set's storage.
    /// </summary>
    internal static unsafe void ClearTreeSet(std.NativeBlock40A* self)
    {
        TreeFree(self);
    }

    /// <summary>
    /// Address of the field 16 bytes past the node the handle points at.
    /// </summary>
    internal static unsafe std.TreeLink* GetTreeLink(std.TreeIteratorHandle* self)
    {
        return (std.TreeLink*)(*(long*)self + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualTreeSentinel(std.TreeSentinel* self, std.TreeSentinel* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Frees the address stored in the entry's first 8 bytes; the entry itself is not released.
    /// </summary>
    internal static unsafe void FreeTreeEntry(std.TreeEntry* self)
    {
        delete(*(void**)self);
    }

    internal static unsafe void FreeTreeEntryAlt(std.TreeEntryAlt* self)
    {
        delete(*(void**)self);
    }

    /// <summary>
    /// Copies the stored 8-byte pointer into result.
    /// </summary>
    internal static unsafe std.TreeRootHolder* CopyTreeLink(std.TreeAllocTarget* self, std.TreeRootHolder* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Neither argument is read; self is returned unchanged.
    /// </summary>
    internal static unsafe std.HashTable* WithHashAndKeyEquals(std.HashTable* self, std.HashArg _Hasharg, std.KeyEqualArg _Keyeqarg)
    {
        return self;
    }

    internal static unsafe std.HashTableBase* ReturnHashTableBase(std.HashTableBase* self)
    {
        return self;
    }

    /// <summary>
    /// Released through VectorTidy, the same routine TidyIdVector and ClearTreeSetCleaner use.
    /// </summary>
    internal static unsafe void ClearTreeMap(std.NativeBlock24G* self)
    {
        VectorTidy(self);
    }

    internal static unsafe std.NativeBlock16A* BuildTreeFromValueAlt(std.TreeHeadHolder* self, std.NativeBlock16A* result, WideUnitHolder** _Val)
    {
        InsertWideUnitSetNode(self, result, false, _Val, Nil);
        return result;
    }

    internal static unsafe std.TreeIteratorHandle* CopyTreeCopySource(std.TreeCopySource* self, std.TreeIteratorHandle* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.TreeSetBase2* ReturnTreeSetBase(std.TreeSetBase2* self)
    {
        return self;
    }

    internal static unsafe void ClearTreeSetCleaner(std.NativeBlock24H* self)
    {
        VectorTidy(self);
    }

    internal static unsafe void NoOpTreeRelease(std.NativeBlock24D* self, IdHolder* first, IdHolder* last)
    {
    }

    internal static unsafe std.TreeSetBase3* ReturnTreeSetBaseAlt(std.TreeSetBase3* self)
    {
        return self;
    }

    internal static unsafe void NoOpTreeNodeRelease(std.TreeNodeHolder* self, std.TreeNodeHolder2* unused)
    {
    }

    internal static unsafe std.TreeNodeHolder2* ReturnTreeNodeHolder(std.TreeNodeHolder* self, std.TreeNodeHolder2* result)
    {
        return result;
    }

    /// <summary>
    /// Same call as BuildTreeFromIdValue, with self already typed as TreeBase.
    /// </summary>
    internal static unsafe std.TreeInsertResult* BuildTreeFromIdValueAlt(std.TreeBase* self, std.TreeInsertResult* result, IdHolder* _Val)
    {
        InsertIdSetNode(self, result, false, _Val, Nil);
        return result;
    }

    /// <summary>
    /// Fills result through FindIdSetNode, a lookup; this method inserts nothing itself.
    /// </summary>
    internal static unsafe std.TreeInsertHandle* InsertTreeValue(std.TreeBase* self, std.TreeInsertHandle* result, IdHolder* _Keyval)
    {
        FindIdSetNode(self, result, _Keyval);
        return result;
    }

    internal static unsafe std.TreeInsertHandle* InsertTreeValueAlt(std.TreeBase* self, std.TreeInsertHandle* result, IdHolder* _Keyval)
    {
        FindIdSetNode(self, result, _Keyval);
        return result;
    }

    /// <summary>
    /// Returns the pointer in self's first 8 bytes, reinterpreted as a root slot.
    /// </summary>
    internal static unsafe std.TreeRoot** GetTreeRoot(std.TreeBase* self)
    {
        return (std.TreeRoot**)*(long*)self;
    }

    internal static unsafe void FreeTreeRoot(std.TreeRootAlt* self)
    {
        delete(*(void**)self);
    }

    /// <summary>
    /// _Pvector is not stored; the iterator holds only the element address.
    /// </summary>
    internal static unsafe std.IdVectorIterator* InitIdFromParg(std.IdVectorIterator* self, IdHolder* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe IdHolder* GetIdValue(std.IdVectorIteratorAlt* self)
    {
        return (IdHolder*)*(long*)self;
    }

    /// <summary>
    /// Same 16-byte step as AdvanceIdIterator, also with no end check.
    /// </summary>
    internal static unsafe std.IdVectorIteratorAlt* AdvanceIdIteratorAlt(std.IdVectorIteratorAlt* self)
    {
        *(long*)self += 16;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameIdIterator(std.IdVectorIteratorAlt* self, std.IdVectorIteratorAlt* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// _Plist is dropped; only the node pointer is kept.
    /// </summary>
    internal static unsafe std.TreeIterator2* InitTreeIterator(std.TreeIterator2* self, std.TreeRoot* _Pnode, std.TreeInsertList* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.TreeLink* GetTreeLinkAlt(std.TreeIteratorHandle* self)
    {
        return (std.TreeLink*)(*(long*)self + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameTreeSentinel(std.TreeSentinel* self, std.TreeSentinel* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Like GetTreeLink, the field 16 bytes past the stored node address.
    /// </summary>
    internal static unsafe std.TreeLinkHolder* GetTreeLinkAlt2(std.TreeRootHolder* self)
    {
        return (std.TreeLinkHolder*)(*(long*)self + 16);
    }
}
