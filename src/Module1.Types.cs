using System.Runtime.InteropServices;

/// <summary>
/// An id: four 32-bit fields, compared in turn by IsLessId.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct IdHolder
{
	internal int First;
	internal int Second;
	internal int Third;
	internal int Fourth;
}

/// <summary>
/// An evaluation element. IsLessElement orders elements by the first 16-bit field.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct eval_elem2
{
	internal short Key;
}

internal struct eval_elem_sym2 {}

internal struct Hash {}

internal struct Sector {}

internal struct WideUnitHolder {}

internal enum EvalElementCase
{
	Case0 = 0,
	Case1 = 1,
}

internal struct d
{
	[StructLayout(LayoutKind.Sequential, Size = 255)]
	internal struct NameBuffer {}
}
