// Prints the sixteen images of a 48-bit position code under the board's symmetries.
using System;
using System.Globalization;

long code = 0;
bool readable = args.Length == 1 && (args[0].StartsWith("0x", StringComparison.OrdinalIgnoreCase)
	? long.TryParse(args[0].AsSpan(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code)
	: long.TryParse(args[0], NumberStyles.None, CultureInfo.InvariantCulture, out code));
if (!readable)
{
	Console.WriteLine("usage: Example CODE  (a 48-bit position code, decimal or hex with 0x)");
	return 1;
}
for (int op = 0; op < 16; op++)
{
	Console.WriteLine($"{op,2}: 0x{Module1.SymmetricPermute48(op, code):X12}");
}
return 0;
