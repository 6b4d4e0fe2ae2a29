/*
 * Declares an IUnknown-based COM interface with three callbacks that share one signature: an
 * ISAXLocator, a ref ushort to message text, and an int marshaled as an HRESULT. Slots run 3 to 5
 * in declaration order. The locator lets a handler read position data through ISAXLocator's
 * getters.
 */
namespace MSXML2;

using System.Runtime.InteropServices;

[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("A60511C4-CCF5-479E-98A3-DC8DC545B7D0")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public interface ISAXErrorHandler
{
    /// <summary>
    /// The locator is marshaled as an interface pointer, so a handler can call its getters while
    /// handling the call. Unlike the other interfaces, no length follows the message ref.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void error(
        [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISAXLocator pLocator,
        [global::System.Runtime.InteropServices.In] ref ushort pwchErrorMessage,
        [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Error)] int hrErrorCode);

    /// <summary>
    /// Slot 4. Its signature is identical to error and ignorableWarning, so only the slot tells the
    /// native caller which one it is calling.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void fatalError(
        [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISAXLocator pLocator,
        [global::System.Runtime.InteropServices.In] ref ushort pwchErrorMessage,
        [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Error)] int hrErrorCode);

    /// <summary>
    /// Slot 5, the last in this vtable. The Error marshaling passes hrErrorCode as a raw HRESULT
    /// value and does not turn it into an exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ignorableWarning(
        [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISAXLocator pLocator,
        [global::System.Runtime.InteropServices.In] ref ushort pwchErrorMessage,
        [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Error)] int hrErrorCode);
}
