/*
 * Declares a COM interface on the IUnknown layout, hidden in the type library, for two declaration
 * callbacks. Each text argument is a pair: a ref ushort that points at the first 16-bit unit and
 * an int that gives the length. The runtime supplies the method bodies and routes each call to the
 * native vtable.
 */
namespace MSXML2;

using System.Runtime.InteropServices;

[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("E15C1BAF-AFB3-4D60-8C36-19A8C45DEFED")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public interface ISAXDTDHandler
{
    /// <summary>
    /// Native slots follow declaration order after the three IUnknown slots, so notationDecl is
    /// slot 3 and unparsedEntityDecl is slot 4. Reordering or inserting methods would call the
    /// wrong entry.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void notationDecl(
        [global::System.Runtime.InteropServices.In] ref ushort pwchName,
        [global::System.Runtime.InteropServices.In] int cchName,
        [global::System.Runtime.InteropServices.In] ref ushort pwchPublicId,
        [global::System.Runtime.InteropServices.In] int cchPublicId,
        [global::System.Runtime.InteropServices.In] ref ushort pwchSystemId,
        [global::System.Runtime.InteropServices.In] int cchSystemId);

    /// <summary>
    /// Passes four text pairs, one more than notationDecl. The native side receives only a pointer,
    /// so each int must not exceed the units readable from its ref.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void unparsedEntityDecl(
        [global::System.Runtime.InteropServices.In] ref ushort pwchName,
        [global::System.Runtime.InteropServices.In] int cchName,
        [global::System.Runtime.InteropServices.In] ref ushort pwchPublicId,
        [global::System.Runtime.InteropServices.In] int cchPublicId,
        [global::System.Runtime.InteropServices.In] ref ushort pwchSystemId,
        [global::System.Runtime.InteropServices.In] int cchSystemId,
        [global::System.Runtime.InteropServices.In] ref ushort pwchNotationName,
        [global::System.Runtime.InteropServices.In] int cchNotationName);
}
