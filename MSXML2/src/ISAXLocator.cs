/*
 * Declares an IUnknown-based COM interface with four getters for position data. Two return int
 * values, and two return raw native pointers as nint. ComConversionLoss marks that the import lost
 * some type information.
 */
namespace MSXML2;

using System.Runtime.InteropServices;

[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("9B7E472A-0DE4-4640-BFF3-84D38A051C31")]
[global::System.Runtime.InteropServices.ComConversionLoss]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public interface ISAXLocator
{
    /// <summary>
    /// Slot 3; getLineNumber follows in slot 4. Both return plain ints with no marshaling.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    int getColumnNumber();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    int getLineNumber();

    /// <summary>
    /// Returns a raw address rather than a string. The caller must read the text from that pointer
    /// itself, because the runtime does no conversion here.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    nint getPublicId();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    nint getSystemId();
}
