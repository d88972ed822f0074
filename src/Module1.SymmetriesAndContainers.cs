internal unsafe partial class Module1
{
    internal static void ConstructPair(std.ig* self, std.hj* _Ptr, std.piecewise_construct_t* tag, NativeBlock8B* first, StlOperatorHolder* second)
    {
        ConstructIdPairEntry((std.ih*)self, _Ptr, tag, first, second);
    }

    internal static void ConstructPairNode(std.nt* self, std.np* _Ptr, std.piecewise_construct_t* tag, NativeBlock8F* first, StlOperatorHolder* second)
    {
        ConstructShortPairEntry((std.nu*)self, _Ptr, tag, first, second);
    }

    internal static std.np* PassNodePointer(std.np* _Arg)
    {
        return _Arg;
    }

    internal static void ClearHeadSlot(std.nu* self, std.nn** _Ptr)
    {
    }

    internal static void ClearNodeSlot(std.nu* self, std.np* _Ptr)
    {
    }

    /// <summary>
    /// Copies one 8-byte link into uninitialised storage. A null _Ptr skips the write. constructed
    /// is set right after the copy, so the finally block releases target only when the copy throws.
    /// </summary>
    internal static void CopyHeadLink(std.nu* self, std.nn** _Ptr, std.nn** source)
    {
        std.nn** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long*)(_Ptr)) = *((long*)(source));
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

    internal static ulong MaxNodeCount(std.ng* self)
    {
        // Equals (2^64-1)/48, the largest count of 48-byte nodes whose size fits in 64 bits. The
        // allocators below reject counts above it.
        return 384307168202282325UL;
    }

    internal static std.nm* FinalizeTree(std.nm* self)
    {
        TreeFree(self);
        return self;
    }

    internal static ulong MaxEntryCount(std.nt* self)
    {
        return 384307168202282325UL;
    }

    internal static ulong MaxAllocCount(std.nu* _Al)
    {
        return 384307168202282325UL;
    }

    internal static ulong MaxBlockCount(std.nu* self)
    {
        return 384307168202282325UL;
    }

    internal static void ConstructPairWithAlloc(std.ih* _Al, std.hj* _Ptr, std.piecewise_construct_t* tag, NativeBlock8B* first, StlOperatorHolder* second)
    {
        ConstructIdPairEntry(_Al, _Ptr, tag, first, second);
    }

    internal static void ConstructPairNodeWithAlloc(std.nu* _Al, std.np* _Ptr, std.piecewise_construct_t* tag, NativeBlock8F* first, StlOperatorHolder* second)
    {
        ConstructShortPairEntry(_Al, _Ptr, tag, first, second);
    }

    internal static std.nn* SelectNode(std.ng* self, std.nn* _Node, std.np* value)
    {
        return _Node;
    }

    internal static std.nm* PassTreeArg(std.nm* _Arg)
    {
        return _Arg;
    }

    internal static std.nm* ForwardTreeArg(std.nm* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Element assignment is a plain 8-byte copy of the stored pointer.
    /// </summary>
    internal static NativeBlock8B* AssignFromRight(NativeBlock8B* self, NativeBlock8B* _Right)
    {
        *((long*)(self)) = *((long*)(_Right));
        return self;
    }

    internal static NativeBlock8F* AssignNodeFromRight(NativeBlock8F* self, NativeBlock8F* _Right)
    {
        *((long*)(self)) = *((long*)(_Right));
        return self;
    }

    internal static StlOperatorHolder* CastToBaseIterator(NativeBlock8B* self)
    {
        return ((StlOperatorHolder*)(self));
    }

    internal static StlOperatorHolder* CastToBaseNodeIterator(NativeBlock8F* self)
    {
        return ((StlOperatorHolder*)(self));
    }

    internal static IdHolder* PassIdArg(IdHolder* _Arg)
    {
        return _Arg;
    }

    internal static NativeBlock8B* PassIteratorArg(NativeBlock8B* _Arg)
    {
        return _Arg;
    }

    internal static IdHolder* GetTupleId(NativeBlock8B* _Tuple)
    {
        // The first 8 bytes of the tuple hold the pointer to the element, which is returned as is.
        return (IdHolder*)(*((long*)(_Tuple)));
    }

    internal static NativeBlock8F* PassNodeIteratorArg(NativeBlock8F* _Arg)
    {
        return _Arg;
    }

    internal static short* GetTupleShort(NativeBlock8F* _Tuple)
    {
        return (short*)(*((long*)(_Tuple)));
    }

    internal static double hypot(double x, double y)
    {
        return _hypot(x, y);
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static std.ow* PassOwArg(std.ow* self, std.ow* other)
    {
        return self;
    }

    internal static std._Ignore* PassIgnoreArg(std._Ignore* self)
    {
        return self;
    }

    /// <summary>
    /// Splits a 48-bit code into two 24-bit halves and permutes each with the same op, so the
    /// halves never exchange bits. The low half is masked to 24 bits (16777215 is 0xFFFFFF); the
    /// high half is shifted down, permuted, then shifted back up by 24.
    /// </summary>
    internal static long SymmetricPermute48(int op, long a)
    {
        long high = sym24(op, a >> 24) << 24;
        return sym24(op, a & 16777215L) | high;
    }

    internal static int id(int a)
    {
        return a;
    }

    /// <summary>
    /// Rotates each of the three bytes left by two bits independently, treating a byte as four
    /// 2-bit fields. The mask 4144959 (0x3F3F3F) keeps the low six bits of each byte, which move up
    /// by two. The mask 197379 (0x030303) catches the top two bits of each byte, brought down by
    /// the shift of 6. For example, byte 0x01 becomes 0x04 and byte 0xC0 becomes 0x03. Bits never
    /// cross into a neighbouring byte, and four applications return the input.
    /// </summary>
    internal static int rot90(int a)
    {
        return ((a & 4144959) << 2) | (a >> 6 & 197379);
    }

    internal static int rot180(int a)
    {
        // Two quarter turns. This must stay consistent with rot90 so that the eight orientations
        // compare equal only when the shapes match.
        return rot90(rot90(a));
    }

    internal static int rot270(int a)
    {
        // Three quarter turns, which is the inverse of rot90 because four turns give the identity.
        return rot90(rot90(rot90(a)));
    }

    /// <summary>
    /// Mirror of the packed code. Bits under mask 4473924 (0x444444) stay in place. The others move
    /// by two or four places, and the masks repeat per byte, so each byte is mirrored on its own.
    /// </summary>
    internal static int tt_fuggoleges(int a)
    {
        return ((((a & 65793) << 2) | (a & 2236962)) << 2) | (((a >> 2 & 263172) | (a & 8947848)) >> 2) | (a & 4473924);
    }

    internal static int tt_vizszintes(int a)
    {
        // Mirror that leaves the bits under 1118481 (0x111111) fixed and moves the rest within
        // each byte by multiples of two. The shift order inside the parentheses matters, because
        // each partial result is shifted again.
        return ((((a >> 2 & 2105376) | (a & 4210752)) >> 2 | (a & 2105376)) >> 2) | ((((a & 131586) << 2 | (a & 263172)) << 2 | (a & 526344)) << 2) | (a & 1118481);
    }

    internal static int tt_bslash(int a)
    {
        // Diagonal mirror. Bits under 2236962 (0x222222) stay put, and the remaining per-byte
        // groups move by two or four places.
        return ((((a & 526344) << 2) | (a & 1118481)) << 2) | (((a >> 2 & 2105376) | (a & 4473924)) >> 2) | (a & 2236962);
    }

    internal static int tt_slash(int a)
    {
        // Opposite diagonal mirror. Bits under 8947848 (0x888888) stay fixed. As in tt_vizszintes,
        // the nested shifts are cumulative, so reordering the terms changes the result.
        return ((((a >> 2 & 1052688) | (a & 2105376)) >> 2 | (a & 1052688)) >> 2) | ((((a & 65793) << 2 | (a & 131586)) << 2 | (a & 263172)) << 2) | (a & 8947848);
    }

    internal static int swap(int a)
    {
        // Exchanges the low and high bytes of the 24-bit code and keeps the middle byte (mask
        // 65280, 0xFF00). For example, 0x123456 becomes 0x563412. Bits above bit 23 are dropped.
        return (a >> 16 & 255) | ((a & 255) << 16) | (a & 65280);
    }

    internal static int swap_rot90(int a)
    {
        // The swap is applied after the transform. Both act per byte and swap only relocates whole
        // bytes, so this order matches applying swap first for these transforms.
        return swap(rot90(a));
    }

    internal static int swap_rot180(int a)
    {
        return swap(rot90(rot90(a)));
    }

    internal static int swap_rot270(int a)
    {
        return swap(rot90(rot90(rot90(a))));
    }

    internal static int swap_tt_fuggoleges(int a)
    {
        return swap(tt_fuggoleges(a));
    }

    internal static int swap_tt_vizszintes(int a)
    {
        return swap(tt_vizszintes(a));
    }

    internal static int swap_tt_bslash(int a)
    {
        return swap(tt_bslash(a));
    }

    internal static int swap_tt_slash(int a)
    {
        return swap(tt_slash(a));
    }

    /// <summary>
    /// The sixteen transforms in the order they stand above; sym24 applies number op to a 24-bit
    /// code.
    /// </summary>
    internal static readonly delegate*<int, int>[] transforms =
    {
        &id, &rot90, &rot180, &rot270, &tt_fuggoleges, &tt_vizszintes, &tt_bslash, &tt_slash,
        &swap, &swap_rot90, &swap_rot180, &swap_rot270, &swap_tt_fuggoleges, &swap_tt_vizszintes, &swap_tt_bslash, &swap_tt_slash,
    };

    internal static long sym24(int op, long a)
    {
        return transforms[op]((int)a);
    }

    internal static IdHolder* GetIdNodeValue(std.ir* self)
    {
        // Reads the 8-byte pointer at the start of self and returns the address 28 bytes past it.
        return (IdHolder*)(*((long*)(self)) + 28);
    }

    internal static WideUnitHolder** GetWideUnitNodeValue(TreeIterator* self)
    {
        return (WideUnitHolder**)(*((long*)(self)) + 32);
    }

    internal static std.WordMapInsertResult* InsertValue(NativeBlock16I* self, std.WordMapInsertResult* result, std.WordMapEntry* _Val)
    {
        // Forwards to the tree insert with false as the flag and Nil as the node source. The
        // result is written into result, and result is returned.
        InsertWordMapNode((std.WordMap*)self, result, false, _Val, Nil);
        return result;
    }

    internal static std.WordMapEntry* GetWordMapIteratorValue(std.WordMapIterator* self)
    {
        // The stored value sits 32 bytes into the node that the iterator's first 8 bytes point to.
        return (std.WordMapEntry*)((*((long*)(self))) + 32);
    }

    internal static void FreeSvBlock(std.sv* self)
    {
        // The first word of self owns the block, which is released here. The word itself is not
        // cleared.
        delete((void*)*((long*)(self)));
    }

    internal static void FreeSwBlock(std.sw* self)
    {
        delete((void*)*((long*)(self)));
    }

    internal static void FreeSxBlock(std.sx* self)
    {
        delete((void*)*((long*)(self)));
    }

    internal static void FreeSyBlock(std.sy* self)
    {
        delete((void*)*((long*)(self)));
    }

    internal static std.ta* CopyListHead(std.sq* self, std.ta* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static std.sz* PassSzArg(std.sz* self)
    {
        return self;
    }

    internal static void TidyVector(NativeBlock24F* self)
    {
        VectorTidy(self);
    }

    internal static std.WordMapInsertResult* InsertTreeValue(std.WordMap* self, std.WordMapInsertResult* result, std.WordMapEntry* _Val)
    {
        InsertWordMapNode(self, result, false, _Val, Nil);
        return result;
    }

    internal static std.WordMapIteratorAlt* LookupKey(std.WordMap* self, std.WordMapIteratorAlt* result, std.WordMapEntry* _Keyval)
    {
        FindWordMapNode(self, result, _Keyval);
        return result;
    }

    internal static std.WordMapNode** GetWordMapLeftmostLink(std.WordMap* self)
    {
        // The first word of the container is its head node, whose links to the leftmost node, the
        // root and the rightmost node sit 0, 8 and 16 bytes into it, in that order.
        return (std.WordMapNode**)(*((long*)(self)));
    }

    internal static std.WordMapNode** GetWordMapRightmostLink(std.WordMap* self)
    {
        return (std.WordMapNode**)(*((long*)(self)) + 16);
    }

    internal static std.WordMapNode** GetWordMapRootLink(std.WordMap* self)
    {
        return (std.WordMapNode**)(*((long*)(self)) + 8);
    }

    internal static std.tf* PassTfArg(std.tf* self)
    {
        return self;
    }

    internal static void FreeTiBlock(std.ti* self)
    {
        delete((void*)*((long*)(self)));
    }

    internal static std.tj* GetTiAllocator(std.ti* self, std.tj* result)
    {
        return result;
    }

    /// <summary>
    /// The count is ignored, and the whole block is released by pointer.
    /// </summary>
    internal static void DeallocateWordMapNode(std.tj* self, std.WordMapNode* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static std.WordMapNode** AddressOfWordMapNode(std.WordMapNode* _Pnode)
    {
        return ((std.WordMapNode**)(_Pnode));
    }

    internal static std.SectorMapIterator* CopySectorMapHead(std.SectorMap* self, std.SectorMapIterator* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static std.SectorMapIterator* FindSector(std.SectorMap* self, std.SectorMapIterator* result, Sector** _Keyval)
    {
        *((long*)(result)) = (long)FindSectorNode(self, _Keyval);
        return result;
    }

    internal static NativeBlock16C* EqualRangeSector(std.SectorMap* self, NativeBlock16C* result, Sector** _Keyval)
    {
        EqualRangeSectorNodes(self, result, _Keyval);
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool LessSector(std.SectorLessFunctor* self, Sector** _Left, Sector** _Right)
    {
        // Orders sectors by pointer value, compared as unsigned so that addresses above 2^63 do
        // not sort as negative.
        return *(ulong*)_Left < *(ulong*)_Right;
    }

    internal static std.SectorLessFunctor* GetSectorComparer(std.sw* self, std.SectorLessFunctor* result)
    {
        return result;
    }

    internal static std.tn* PassTnArg(std.tn* self)
    {
        return self;
    }

    internal static void FreeTqBlock(std.tq* self)
    {
        delete((void*)*((long*)(self)));
    }

    /// <summary>
    /// Only the node pointer is stored. The list argument is ignored, so the iterator stays one
    /// word wide.
    /// </summary>
    internal static std.WordMapIterator* InitWordMapIterator(std.WordMapIterator* self, std.WordMapNode* _Pnode, std.tk* _Plist)
    {
        *((long*)(self)) = (long)_Pnode;
        return self;
    }

    internal static std.WordMapEntry* GetWordMapIteratorValueRef(std.WordMapIterator* self)
    {
        return (std.WordMapEntry*)((*((long*)(self))) + 32);
    }

    internal static std.WordMapIterator* IncrementWordMapIterator(std.WordMapIterator* self)
    {
        TreeNext(self);
        return self;
    }

    internal static std.WordMapNode* GetWordMapIteratorBaseNode(std.WordMapIteratorBase* self)
    {
        return (std.WordMapNode*)(*((long*)(self)));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool SectorMapIteratorAltEquals(std.SectorMapIteratorAlt* self, std.SectorMapIteratorAlt* _Right)
    {
        // Iterators are equal exactly when they hold the same node pointer. The container is not
        // compared.
        return *(long*)self == *(long*)_Right;
    }

    internal static std.SectorMapNode* GetSectorMapIteratorBaseNode(std.SectorMapIteratorBase* self)
    {
        return (std.SectorMapNode*)(*((long*)(self)));
    }

    internal static std.tt* GetTaValue(std.ta* self)
    {
        // For these list nodes the value begins 16 bytes into the node.
        return (std.tt*)((*((long*)(self))) + 16);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShEquals(std.sh* self, std.sh* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static std.SectorMapEntry* GetSectorMapIteratorValue(std.SectorMapIterator* self)
    {
        return (std.SectorMapEntry*)((*((long*)(self))) + 32);
    }

    internal static std.WordMapEntry* ForwardWordMapEntry(std.WordMapEntry* _Val)
    {
        return _Val;
    }

    internal static void FreeTwBlock(std.tw* self)
    {
        delete((void*)*((long*)(self)));
    }

    internal static std.sh* CopyListHead(std.sq* self, std.sh* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static std.tx* InitTx(std.tx* self, std.jx* _Traits)
    {
        return self;
    }

    internal static std.ta* CopyTcHead(std.tc* self, std.ta* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static void TidyTc(std.tc* self)
    {
        FreeList(self);
    }

    internal static void FreeTyBlock(std.ty* self)
    {
        delete((void*)*((long*)(self)));
    }

    internal static std.WordMapIterator* CopyWordMapHead(std.WordMap* self, std.WordMapIterator* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static void FreeWordMapNode(std.ti* self, std.WordMapNode* _Pnode)
    {
        delete(_Pnode);
    }

    internal static std.tj* PassTjArg(std.tj* self)
    {
        return self;
    }

    internal static void DeallocateWordMapNodeWithUc(std.uc* self, std.WordMapNode* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static Sector** GetSectorKey(std.SectorMap* self, std.SectorMapEntry* _Val)
    {
        return ((Sector**)(_Val));
    }

    internal static void FreeSectorMapNode(std.tq* self, std.SectorMapNode* _Pnode)
    {
        delete(_Pnode);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool WordMapIteratorEquals(std.WordMapIterator* self, std.WordMapIterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool WordMapIteratorNotEquals(std.WordMapIterator* self, std.WordMapIterator* _Right)
    {
        // Negation of WordMapIteratorEquals on the same 8-byte node pointer.
        return *(long*)self != *(long*)_Right;
    }

    internal static std.WordMapIteratorBase* InitWordMapIteratorBase(std.WordMapIteratorBase* self, std.WordMapNode* _Pnode, std.tk* _Plist)
    {
        *((long*)(self)) = (long)_Pnode;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool SectorMapIteratorAltNotEquals(std.SectorMapIteratorAlt* self, std.SectorMapIteratorAlt* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static std.tt* GetTaValueRef(std.ta* self)
    {
        return (std.tt*)((*((long*)(self))) + 16);
    }

    internal static std.tt* GetSkValue(std.sk* self)
    {
        return (std.tt*)((*((long*)(self))) + 16);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool SkEquals(std.sk* self, std.sk* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool SkNotEquals(std.sk* self, std.sk* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static std.SectorMapIterator* InitSectorMapIterator(std.SectorMapIterator* self, std.SectorMapNode* _Pnode, std.ud* _Plist)
    {
        *((long*)(self)) = (long)_Pnode;
        return self;
    }

    internal static std.SectorMapEntry* GetSectorMapIteratorValueRef(std.SectorMapIterator* self)
    {
        return (std.SectorMapEntry*)((*((long*)(self))) + 32);
    }

    internal static std.tt* GetSmValue(std.sm* self)
    {
        return (std.tt*)((*((long*)(self))) + 16);
    }

    internal static std.tt* ForwardTt(std.tt* _Val)
    {
        return _Val;
    }

    internal static std.SectorMapEntry* ForwardSectorMapEntry(std.SectorMapEntry* _Val)
    {
        return _Val;
    }

    internal static std.sm* CopySqHead(std.sq* self, std.sm* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static std.sk* CopySqHead(std.sq* self, std.sk* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static std.sh* CopyTcHead(std.tc* self, std.sh* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static void FreeUgNode(std.ty* self, std.ug* _Pnode)
    {
        delete(_Pnode);
    }

    internal static std.ug** AddressOfUg(std.ug* _Pnode)
    {
        return ((std.ug**)(_Pnode));
    }

    /// <summary>
    /// Elements are trivially destructible 8-byte values, so destroying a range is a no-op.
    /// </summary>
    internal static void DestroyRange(NativeBlock24F* self, std.sm* _First, std.sm* _Last)
    {
    }

    internal static std.uj* GetUiAllocator(std.ui* self, std.uj* result)
    {
        return result;
    }

    internal static void DeallocateSm(std.uj* self, std.sm* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static std.te* GetSvAllocator(std.sv* self, std.te* result)
    {
        return result;
    }

    internal static std.uc* PassUcArg(std.uc* self)
    {
        return self;
    }

    internal static std.SectorMapNode** GetSectorMapLeftmostLink(std.SectorMap* self)
    {
        return (std.SectorMapNode**)(*((long*)(self)));
    }

    internal static std.SectorMapNode** GetSectorMapRightmostLink(std.SectorMap* self)
    {
        return (std.SectorMapNode**)(*((long*)(self)) + 16);
    }

    internal static std.SectorMapNode** GetSectorMapRootLink(std.SectorMap* self)
    {
        return (std.SectorMapNode**)(*((long*)(self)) + 8);
    }

    internal static std.um* GetTqAllocator(std.tq* self, std.um* result)
    {
        return result;
    }

    internal static void DeallocateSectorMapNode(std.um* self, std.SectorMapNode* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static std.SectorMapNode** AddressOfSectorMapNode(std.SectorMapNode* _Pnode)
    {
        return ((std.SectorMapNode**)(_Pnode));
    }

    internal static std.SectorMapIteratorAlt* InitSectorMapIteratorAlt(std.SectorMapIteratorAlt* self, std.SectorMapNode* _Pnode, std.ud* _Plist)
    {
        *((long*)(self)) = (long)_Pnode;
        return self;
    }

    internal static std.SectorMapEntry* GetSectorMapIteratorAltValue(std.SectorMapIteratorAlt* self)
    {
        return (std.SectorMapEntry*)((*((long*)(self))) + 32);
    }

    internal static std.SectorMapIteratorAlt* IncrementSectorMapIteratorAlt(std.SectorMapIteratorAlt* self)
    {
        TreeNext(self);
        return self;
    }

    internal static std.ta* InitTaIterator(std.ta* self, std.ug* _Pnode, std.uh* _Plist)
    {
        *((long*)(self)) = (long)_Pnode;
        return self;
    }

    internal static std.tt* GetShValue(std.sh* self)
    {
        return (std.tt*)((*((long*)(self))) + 16);
    }

    internal static std.sm* CopyTcEntry(std.tc* self, std.sm* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static std.sk* CopyTcEntry(std.tc* self, std.sk* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static void FreeUgNodeFromTw(std.tw* self, std.ug* _Pnode)
    {
        delete(_Pnode);
    }

    internal static std.un* GetTyAllocator(std.ty* self, std.un* result)
    {
        return result;
    }

    internal static void DeallocateUg(std.un* self, std.ug* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static std.up* GetVectorBegin(NativeBlock24F* self, std.up* result)
    {
        *((long*)(result)) = *((long*)(self));
        return result;
    }

    internal static std.sm* ElementAt(NativeBlock24F* self, ulong _Pos)
    {
        // Elements are 8 bytes, so position 3 lies 24 bytes past the first slot. No bounds check
        // is made.
        return (std.sm*)((((long)(_Pos * 8U))) + (*((long*)(self))));
    }

    internal static std.sm* ElementAtConst(NativeBlock24F* self, ulong _Pos)
    {
        return (std.sm*)((((long)(_Pos * 8U))) + (*((long*)(self))));
    }

    internal static std.up* InsertCopies(NativeBlock24F* self, std.up* result, std.sl _Where, ulong _Count, std.sm* _Val)
    {
        InsertVectorCopies(self, result, _Where, _Count, _Val);
        return result;
    }

    internal static void DeallocateSmWithTz(std.tz* self, std.sm* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static std.uj* PassUjArg(std.uj* self)
    {
        return self;
    }

    internal static std.WordMapEntry* GetKeyOf(std.WordMap* self, std.WordMapEntry* _Val)
    {
        return _Val;
    }

    internal static std.um* PassUmArg(std.um* self)
    {
        return self;
    }

    internal static void DeallocateSectorMapNodeWithUr(std.ur* self, std.SectorMapNode* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static std.SectorMapIteratorBase* InitSectorMapIteratorBase(std.SectorMapIteratorBase* self, std.SectorMapNode* _Pnode, std.ud* _Plist)
    {
        *((long*)(self)) = (long)_Pnode;
        return self;
    }

    internal static std.sh* InitShIterator(std.sh* self, std.ug* _Pnode, std.uh* _Plist)
    {
        *((long*)(self)) = (long)_Pnode;
        return self;
    }

    internal static std.ug* BuildHeadNode(std.ty* self)
    {
        return AllocateListNode(self, null, null);
    }

    internal static std.un* PassUnArg(std.un* self)
    {
        return self;
    }

    internal static void DeallocateUgWithUs(std.us* self, std.ug* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static std.tz* PassTzArg(std.tz* self)
    {
        return self;
    }

    internal static void DeallocateSmWithUt(std.ut* self, std.sm* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static std.WordMapEntry* ForwardWordMapEntryValue(std.WordMapEntry* _Val)
    {
        return _Val;
    }

    internal static std.ur* PassUrArg(std.ur* self)
    {
        return self;
    }

    internal static std.sk* InitSkIterator(std.sk* self, std.ug* _Pnode, std.uh* _Plist)
    {
        *((long*)(self)) = (long)_Pnode;
        return self;
    }

    internal static std.sm* InitSmIterator(std.sm* self, std.ug* _Pnode, std.uh* _Plist)
    {
        *((long*)(self)) = (long)_Pnode;
        return self;
    }

    internal static std.up* InitUpIterator(std.up* self, std.sm* _Parg, std._Container_base0* _Pvector)
    {
        *((long*)(self)) = (long)_Parg;
        return self;
    }

    internal static std.us* PassUsArg(std.us* self)
    {
        return self;
    }

    internal static ulong MaxVectorSize(NativeBlock24F* self)
    {
        // Equals (2^64-1)/8 for 8-byte elements. This must match the guard in AllocateSm and its
        // variants.
        return 2305843009213693951UL;
    }

    internal static void ReleaseRange(NativeBlock24F* self, std.sm* first, std.sm* last)
    {
    }

    internal static std.ut* PassUtArg(std.ut* self)
    {
        return self;
    }

    /// <summary>
    /// Allocates _Count 8-byte elements. A zero count returns null without allocating or
    /// signalling. A count above 2305843009213693951, which is (2^64-1)/8, is never multiplied, so
    /// _Count*8 cannot wrap; block stays null and ThrowBadAlloc is called. At the limit the request is
    /// 2^64-8 bytes. ThrowBadAlloc throws, so no null comes back after it.
    /// </summary>
    internal static std.sm* AllocateSm(std.uj* self, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 2305843009213693951UL)
            {
                block = @new(_Count * 8UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.sm*)(block));
    }

    internal static std.WordMapNode* AllocateWordMapNode(std.tj* self, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 384307168202282325UL)
            {
                block = @new(_Count * 48UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.WordMapNode*)(block));
    }

    internal static std.SectorMapNode* AllocateSectorMapNode(std.um* self, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 384307168202282325UL)
            {
                block = @new(_Count * 48UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.SectorMapNode*)(block));
    }

    internal static std.sl* InitSlIterator(std.sl* self, std.sm* _Parg, std._Container_base0* _Pvector)
    {
        *((long*)(self)) = (long)_Parg;
        return self;
    }

    /// <summary>
    /// 40-byte nodes. The limit 461168601842738790 is (2^64-1)/40, so _Count*40 cannot overflow.
    /// </summary>
    internal static std.ug* AllocateUg(std.un* self, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 461168601842738790UL)
            {
                block = @new(_Count * 40UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.ug*)(block));
    }

    internal static std.sm* AllocateSmWithTz(std.tz* self, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 2305843009213693951UL)
            {
                block = @new(_Count * 8UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.sm*)(block));
    }

    internal static ulong MaxUjCount(std.uj* self)
    {
        return 2305843009213693951UL;
    }

    internal static std.WordMapNode* AllocateWordMapNodeWithUc(std.uc* self, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 384307168202282325UL)
            {
                block = @new(_Count * 48UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.WordMapNode*)(block));
    }

    internal static std.SectorMapNode* AllocateSectorMapNodeWithUr(std.ur* self, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 384307168202282325UL)
            {
                block = @new(_Count * 48UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.SectorMapNode*)(block));
    }

    /// <summary>
    /// Moves the stored pointer by _Off elements of 8 bytes, so a negative offset moves backwards.
    /// For example, _Off = -2 subtracts 16.
    /// </summary>
    internal static std.up* AdvanceUp(std.up* self, long _Off)
    {
        *((long*)(self)) = ((*((long*)(self))) + (_Off * 8));
        return self;
    }

    internal static std.ug* AllocateUgWithUs(std.us* self, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 461168601842738790UL)
            {
                block = @new(_Count * 40UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.ug*)(block));
    }

    internal static std.sm* AllocateSmWithUt(std.ut* self, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 2305843009213693951UL)
            {
                block = @new(_Count * 8UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.sm*)(block));
    }

    internal static ulong MaxTzCount(std.tz* _Al)
    {
        return 2305843009213693951UL;
    }

    internal static std.sl* AdvanceSl(std.sl* self, long _Off)
    {
        *((long*)(self)) = ((*((long*)(self))) + (_Off * 8));
        return self;
    }

    internal static std.WordMapEntry* PassWordMapEntryArg(std.WordMapEntry* _Arg)
    {
        return _Arg;
    }

    internal static std.WordMapEntry* ForwardWordMapEntryArg(std.WordMapEntry* _Val)
    {
        return _Val;
    }

    internal static void DestroyWordMapEntry(std.tj* self, std.WordMapEntry* _Ptr)
    {
    }

    internal static NativeBlock8A* InitSectorRef(NativeBlock8A* self, Sector** sector)
    {
        *((long*)(self)) = (long)sector;
        return self;
    }

    internal static std.tz* InitTzFromSz(std.tz* self, std.sz* _Right)
    {
        return self;
    }

    internal static IdHolder* GetTtId(std.tt* _Val)
    {
        return ((IdHolder*)(_Val));
    }

    internal static std.WordMapEntry* MoveWordMapEntry(std.WordMapEntry* _Val)
    {
        return _Val;
    }

    internal static std.WordMapNode** ForwardWordMapNodePointer(std.WordMapNode** _Val)
    {
        return _Val;
    }

    internal static void DestroyWordMapNodePointer(std.tj* self, std.WordMapNode** _Ptr)
    {
    }

    internal static std.SectorMapEntry* ForwardSectorMapEntryValue(std.SectorMapEntry* _Val)
    {
        return _Val;
    }

    internal static void DestroySectorMapEntry(std.um* self, std.SectorMapEntry* _Ptr)
    {
    }

    internal static Sector** GetSectorMapEntrySector(std.SectorMapEntry* _Val)
    {
        return ((Sector**)(_Val));
    }

    internal static std.SectorMapNode** ForwardSectorMapNodePointer(std.SectorMapNode** _Val)
    {
        return _Val;
    }

    internal static void DestroySectorMapNodePointer(std.um* self, std.SectorMapNode** _Ptr)
    {
    }

    internal static std.tt* ForwardTtValue(std.tt* _Val)
    {
        return _Val;
    }

    internal static std.ug** ForwardUgPointer(std.ug** _Val)
    {
        return _Val;
    }

    internal static void DestroyUgPointer(std.un* self, std.ug** _Ptr)
    {
    }

    internal static void DestroySmRange(std.sm* _First, std.sm* _Last, std.uj* _Al)
    {
    }

    internal static void DestroyTt(std.un* self, std.tt* _Ptr)
    {
    }

    internal static std.sm* ForwardSm(std.sm* _Val)
    {
        return _Val;
    }

    internal static std.sm* MoveSm(std.sm* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same guarded copy as CopyHeadLink. On a null destination nothing is written, and it is not
    /// treated as failure.
    /// </summary>
    internal static void ConstructWordMapNodePointer(std.tj* self, std.WordMapNode** _Ptr, std.WordMapNode** source)
    {
        std.WordMapNode** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long*)(_Ptr)) = *((long*)(source));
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

    internal static void ConstructSectorMapNodePointer(std.um* self, std.SectorMapNode** _Ptr, std.SectorMapNode** source)
    {
        std.SectorMapNode** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long*)(_Ptr)) = *((long*)(source));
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

    internal static void ConstructUgPointer(std.un* self, std.ug** _Ptr, std.ug** source)
    {
        std.ug** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long*)(_Ptr)) = *((long*)(source));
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

    internal static void UninitializedFill(std.sm* _First, ulong _Count, std.sm* _Pval, std.uj* _Al)
    {
        std._Nonscalar_ptr_iterator_tag category = default(std._Nonscalar_ptr_iterator_tag), source = default(std._Nonscalar_ptr_iterator_tag);
        category = source;
        // Passes a default non-scalar tag so that FillCopies copies the value element by element
        // instead of filling bytes.
        FillCopies(_First, _Count, _Pval, _Al, null, category);
    }

    internal static std.WordMapNode* AllocateWordMapNodeRaw(ulong _Count, std.WordMapNode* hint)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 384307168202282325UL)
            {
                block = @new(_Count * 48UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.WordMapNode*)(block));
    }

    internal static std.SectorMapNode* AllocateSectorMapNodeRaw(ulong _Count, std.SectorMapNode* hint)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 384307168202282325UL)
            {
                block = @new(_Count * 48UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.SectorMapNode*)(block));
    }

    internal static std.ug* AllocateUgRaw(ulong _Count, std.ug* hint)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 461168601842738790UL)
            {
                block = @new(_Count * 40UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.ug*)(block));
    }

    internal static std.sm* AllocateSmRaw(ulong _Count, std.sm* hint)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (_Count <= 2305843009213693951UL)
            {
                block = @new(_Count * 8UL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }
        return ((std.sm*)(block));
    }

    internal static ulong MaxTzCountFor(int unused, std.tz* _Al)
    {
        return 2305843009213693951UL;
    }

    internal static ulong MaxTzSize(std.tz* self)
    {
        return 2305843009213693951UL;
    }

    /// <summary>
    /// Clearing nil needs no work, because the container holds no state for it.
    /// </summary>
    internal static void ClearNil(std.WordMap* self, std._Nil nil)
    {
    }

    internal static std.WordMapIterator* DecrementWordMapIterator(std.WordMapIterator* self)
    {
        TreePrevious(self);
        return self;
    }

    internal static NativeBlock8A* BindSectorRef(NativeBlock8A* self, Sector** _This_arg)
    {
        *((long*)(self)) = (long)_This_arg;
        return self;
    }

    internal static ulong MaxUtCount(std.ut* _Al)
    {
        return 2305843009213693951UL;
    }

    internal static ulong MaxUtSize(std.ut* self)
    {
        return 2305843009213693951UL;
    }

    internal static std.bidirectional_iterator_tag* GetShCategory(std.bidirectional_iterator_tag* self, std.sh* iterator)
    {
        return self;
    }

    internal static void DestroyWordMapEntryWithUc(std.uc* _Al, std.WordMapEntry* _Ptr)
    {
    }

    internal static std.bidirectional_iterator_tag* GetWordMapIteratorCategory(std.bidirectional_iterator_tag* self, std.WordMapIterator* iterator)
    {
        return self;
    }

    internal static NativeBlock8A* PassSectorRef(NativeBlock8A* _Arg)
    {
        return _Arg;
    }

    internal static std.bidirectional_iterator_tag* GetSectorMapIteratorCategory(std.bidirectional_iterator_tag* self, std.SectorMapIterator* iterator)
    {
        return self;
    }

    internal static std.ut* InitUtFromSz(std.ut* self, std.sz* source)
    {
        return self;
    }

    internal static std.ta* PassTaArg(std.ta* _Arg)
    {
        return _Arg;
    }

    internal static std.sh* PassShArg(std.sh* _Arg)
    {
        return _Arg;
    }

    internal static std.WordMapIterator* PassWordMapIteratorArg(std.WordMapIterator* _Arg)
    {
        return _Arg;
    }

    internal static void DestroyWordMapNodePointerWithUc(std.uc* _Al, std.WordMapNode** _Ptr)
    {
    }

    internal static void DestroySectorMapEntryWithUr(std.ur* _Al, std.SectorMapEntry* _Ptr)
    {
    }

    internal static std.SectorMapIterator* PassSectorMapIteratorArg(std.SectorMapIterator* _Arg)
    {
        return _Arg;
    }

    internal static void DestroySectorMapNodePointerWithUr(std.ur* _Al, std.SectorMapNode** _Ptr)
    {
    }
}
