/*
 * Releases native memory held by a twelve-byte native struct, reading its first four bytes as the
 * address and skipping zero.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using f;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct TextBuffer
{
    [SpecialName]
    public unsafe static void Release(TextBuffer* instance)
    {
        uint address = (uint)(*(int*)instance);
        if (address != 0)
        {
            Module1.free((void*)address);
        }
    }
}
