// Stand-in for the C++ standard library's types that the module names: the std namespace, and the
// library's allocators, iterators, holders and NativeBlock buffers under their bare names. Only
// sizes matter here: a one-word iterator is 8 bytes, an insert's {node, inserted} result 16, a
// NativeBlockNN NN; the layouts the module reads are raw offsets into native memory.
global using GuardHolderB = std.GuardHolderB;
global using GuardHolderC = std.GuardHolderC;
global using NativeBlock24C = std.NativeBlock24C;
global using StlOperatorHolder = std.StlOperatorHolder;
global using StlPointerHolder = std.StlPointerHolder;
global using TreeHeadHolder = std.TreeHeadHolder;
using System.Runtime.InteropServices;

namespace std
{
	internal struct AllocatorBase {}
	internal struct ArgHolder {}
	internal struct EntryAllocator {}
	internal struct EntryAllocatorAlt {}
	internal struct EntryAllocatorBase {}
	internal struct EntryArray {}
	internal struct EntryHolder {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ForwardIterator {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ForwardIteratorHandle {}
	internal struct ForwardNode {}
	internal struct GuardHolderB {}
	internal struct GuardHolderC {}
	internal struct HashArg {}
	internal struct HashTable {}
	internal struct HashTableBase {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IdArg {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IdVectorIterator {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IdVectorIteratorAlt {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IntArg {}
	internal struct IterCompare {}
	internal struct KeyEqualArg {}
	internal struct LessFunctor {}
	internal struct ListTag {}
	internal struct ListTagAlt {}
	internal struct MapAllocator {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct MapIterator {}
	internal struct MapNode {}
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeBlock16A {}
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeBlock16H {}
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeBlock16J {}
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24C {}
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24D {}
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24G {}
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24H {}
	[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct NativeBlock40A {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeBlock8C {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeBlock8D {}
	internal struct NodeAlloc {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NodeIterator {}
	internal struct NodeRef {}
	internal struct NodeRelease {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ReverseHandle {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ReverseIteratorBase {}
	internal struct SectorAllocator {}
	internal struct SectorArray {}
	internal struct SectorHolder {}
	internal struct SectorLessFunctor {}
	internal struct SectorMap {}
	internal struct SectorMapEntry {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SectorMapIterator {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SectorMapIteratorAlt {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SectorMapIteratorBase {}
	internal struct SectorMapNode {}
	internal struct StlOperatorHolder {}
	[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct StlPointerHolder {}
	internal struct TreeAllocTarget {}
	internal struct TreeBase {}
	internal struct TreeCopySource {}
	internal struct TreeEntry {}
	internal struct TreeEntryAlt {}
	internal struct TreeHeadHolder {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeInsertHandle {}
	internal struct TreeInsertList {}
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct TreeInsertResult {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeIterator2 {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeIteratorHandle {}
	internal struct TreeIteratorSource {}
	internal struct TreeLink {}
	internal struct TreeLinkHolder {}
	internal struct TreeNodeAllocator {}
	internal struct TreeNodeHolder {}
	internal struct TreeNodeHolder2 {}
	internal struct TreeRoot {}
	internal struct TreeRootAlt {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeRootHolder {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeSentinel {}
	internal struct TreeSetBase {}
	internal struct TreeSetBase2 {}
	internal struct TreeSetBase3 {}
	internal struct ValueRef {}
	internal struct ValueSlot {}
	internal struct WordMap {}
	internal struct WordMapEntry {}
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct WordMapInsertResult {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WordMapIterator {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WordMapIteratorAlt {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WordMapIteratorBase {}
	internal struct WordMapNode {}
	internal struct _Container_base0 {}
	internal struct _Ignore {}
	internal struct _Iterator_base0 {}
	internal struct _Nil {}
	internal struct _Nonscalar_ptr_iterator_tag {}
	internal struct _Scalar_ptr_iterator_tag {}
	internal struct _System_error {}
	internal struct bidirectional_iterator_tag {}
	internal struct error_category {}
	/// <summary>
	/// std::error_code holds an error value and its category. This stub is empty and holds neither.
	/// </summary>
	internal struct error_code {}
	internal struct error_condition {}
	/// <summary>
	/// The library's std::exception has virtual members, so every object carries a vtable pointer.
	/// This empty stub has no layout, so nothing about an exception's size or fields follows from
	/// it.
	/// </summary>
	internal struct exception {}
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct exception_ptr {}
	internal struct hj {}
	internal struct ig {}
	internal struct ih {}
	internal struct ir {}
	internal struct jx {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct locale {}
	internal struct ng {}
	internal struct nm {}
	internal struct nn {}
	internal struct np {}
	internal struct nt {}
	internal struct nu {}
	internal struct ow {}
	internal struct piecewise_construct_t {}
	internal struct random_access_iterator_tag {}
	/// <summary>
	/// std::range_error and std::runtime_error derive from std::exception and keep the message that
	/// what() returns. These stubs are empty and have no base.
	/// </summary>
	internal struct range_error {}
	internal struct runtime_error {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct sh {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct sk {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct sl {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct sm {}
	internal struct sq {}
	internal struct sv {}
	internal struct sw {}
	internal struct sx {}
	internal struct sy {}
	/// <summary>
	/// std::system_error derives from std::runtime_error and also keeps an error_code. Here it is
	/// an empty, unrelated struct.
	/// </summary>
	internal struct system_error {}
	internal struct sz {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ta {}
	internal struct tc {}
	internal struct te {}
	internal struct tf {}
	internal struct ti {}
	internal struct tj {}
	internal struct tk {}
	internal struct tn {}
	internal struct tq {}
	internal struct tt {}
	internal struct tw {}
	internal struct tx {}
	internal struct ty {}
	internal struct tz {}
	internal struct uc {}
	internal struct ud {}
	internal struct ug {}
	internal struct uh {}
	internal struct ui {}
	internal struct uj {}
	internal struct um {}
	internal struct un {}
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct up {}
	internal struct ur {}
	internal struct us {}
	internal struct ut {}
	internal struct ios_base
	{
		/// <summary>
		/// In the library, ios_base::failure derives from std::system_error. This nested stub is
		/// empty and has no base.
		/// </summary>
		internal struct failure {}
	}
}

internal struct ByteStringAllocator {}
internal struct ByteStringAllocatorAlt {}
internal struct ByteStringBase {}
internal struct IntAllocator {}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IntConstIterator {}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IntIterator {}
internal struct IntVectorAllocatorAlt {}
internal struct IntVectorBase {}
internal struct NarrowStringAllocator {}
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeBlock16C {}
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeBlock16I {}
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24E {}
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24F {}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeBlock8A {}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeBlock8B {}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeBlock8F {}
internal struct StlAllocatorBase {}
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct StlSizeHolder {}
internal struct StreamModeFlags {}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct StringConstIterator {}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct StringIterator {}
internal struct TreeAllocator {}
internal struct TreeAllocatorA {}
internal struct TreeAllocatorB {}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeIterator {}
internal struct TreeListBase {}
internal struct TreeNode {}
internal struct TreeNodeHolderA {}
internal struct TreeNodeHolderB {}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeNodeIterator {}
internal struct TreeNodeRef {}
internal struct WideStringAllocator {}
internal struct WideStringBase {}
