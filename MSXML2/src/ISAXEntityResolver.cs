/*
 * Declares an IUnknown-based COM interface with one method, placed in slot 3, that returns an
 * object built from a native value.
 */
namespace MSXML2;

using System.Runtime.InteropServices;

[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("99BCA7BD-E8C4-4D5F-A0CF-6D907901FF07")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public interface ISAXEntityResolver
{
    /// <summary>
    /// The Struct marshaling on the return turns a native VARIANT into an object. Because there is
    /// no PreserveSig, the native HRESULT is checked, and the native out value becomes this return.
    /// Neither ref carries a length.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    object resolveEntity(
        [global::System.Runtime.InteropServices.In] ref ushort pwchPublicId,
        [global::System.Runtime.InteropServices.In] ref ushort pwchSystemId);
}
