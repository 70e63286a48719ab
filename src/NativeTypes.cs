using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// An opaque registry key handle.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HKEY__
{
}

[StructLayout(LayoutKind.Sequential)]
internal struct _FILETIME
{
    public uint dwLowDateTime;
    public uint dwHighDateTime;
}

/// <summary>
/// The 32-bit Windows MEMORYSTATUS: eight 32-bit fields, dwLength first.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct _MEMORYSTATUS
{
    public uint dwLength;
    public uint dwMemoryLoad;
    public uint dwTotalPhys;
    public uint dwAvailPhys;
    public uint dwTotalPageFile;
    public uint dwAvailPageFile;
    public uint dwTotalVirtual;
    public uint dwAvailVirtual;
}

/// <summary>
/// The four state words at offsets 0..12, the message bit count at 16 (low word) and 20 (high
/// word), then the 64-byte input buffer at 24.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct MD5_CONTEXT
{
}

/// <summary>
/// Three 32-bit addresses: the start, the end of the used bytes and the end of the allocation.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct MemoryBlock
{
}
