/*
 * Declares an IUnknown-based COM interface with four declaration callbacks. Every text argument is
 * a ref ushort to the first 16-bit unit, followed by an int length. The runtime provides the
 * bodies, and each call goes to the vtable slot fixed by declaration order. A failing HRESULT from
 * the native side surfaces as an exception, because no method uses PreserveSig.
 */
namespace MSXML2;

using System.Runtime.InteropServices;

[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("862629AC-771A-47B2-8337-4E6843C1BE90")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public interface ISAXDeclHandler
{
    /// <summary>
    /// Slot 3, right after the IUnknown slots. The order elementDecl, attributeDecl,
    /// internalEntityDecl, externalEntityDecl gives slots 3 to 6, and this order must match the
    /// native layout.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void elementDecl(
        [global::System.Runtime.InteropServices.In] ref ushort pwchName,
        [global::System.Runtime.InteropServices.In] int cchName,
        [global::System.Runtime.InteropServices.In] ref ushort pwchModel,
        [global::System.Runtime.InteropServices.In] int cchModel);

    /// <summary>
    /// Passes five text pairs, ten arguments in all. Passing a ushort array element by ref pins the
    /// array for the call, so its first element can start a buffer whose length goes in the
    /// matching int.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void attributeDecl(
        [global::System.Runtime.InteropServices.In] ref ushort pwchElementName,
        [global::System.Runtime.InteropServices.In] int cchElementName,
        [global::System.Runtime.InteropServices.In] ref ushort pwchAttributeName,
        [global::System.Runtime.InteropServices.In] int cchAttributeName,
        [global::System.Runtime.InteropServices.In] ref ushort pwchType,
        [global::System.Runtime.InteropServices.In] int cchType,
        [global::System.Runtime.InteropServices.In] ref ushort pwchValueDefault,
        [global::System.Runtime.InteropServices.In] int cchValueDefault,
        [global::System.Runtime.InteropServices.In] ref ushort pwchValue,
        [global::System.Runtime.InteropServices.In] int cchValue);

    /// <summary>
    /// Slot 5. It has the same shape as elementDecl, two text pairs with no further arguments.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void internalEntityDecl(
        [global::System.Runtime.InteropServices.In] ref ushort pwchName,
        [global::System.Runtime.InteropServices.In] int cchName,
        [global::System.Runtime.InteropServices.In] ref ushort pwchValue,
        [global::System.Runtime.InteropServices.In] int cchValue);

    /// <summary>
    /// Slot 6. It has the same three text pairs as notationDecl in ISAXDTDHandler, but it belongs
    /// to this interface's vtable.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void externalEntityDecl(
        [global::System.Runtime.InteropServices.In] ref ushort pwchName,
        [global::System.Runtime.InteropServices.In] int cchName,
        [global::System.Runtime.InteropServices.In] ref ushort pwchPublicId,
        [global::System.Runtime.InteropServices.In] int cchPublicId,
        [global::System.Runtime.InteropServices.In] ref ushort pwchSystemId,
        [global::System.Runtime.InteropServices.In] int cchSystemId);
}
