/*
 * Declares managed wrappers for COM objects that send HTTP requests and load XML documents, so
 * .NET code can create them with new and call them like ordinary methods. Each class is marked
 * ComImport with a Guid, so constructing one asks COM to create the registered object with that
 * class ID. Every extern method call is then forwarded to that object through the interfaces the
 * class lists, with strings crossing as BSTRs and object arguments as VARIANTs. A request runs as
 * open, then any setRequestHeader calls, then send, then the response readers.
 */
namespace MSXML2
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Creatable COM class; with ClassInterfaceType.None no class interface is generated, so
    /// callers reach these members through IServerXMLHTTPRequest2 or ServerXMLHTTP30. The Guid is
    /// the class ID COM uses to create the object; if no server is registered under it,
    /// construction throws a COMException.
    /// </summary>
    [ComImport, Guid("AFB40FFD-B609-40A3-9828-F88BBE11E4E3"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class ServerXMLHTTP30Class : IServerXMLHTTPRequest2, ServerXMLHTTP30
    {
        // Methods
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3)]
        public virtual extern string getResponseHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader);
        /// <summary>
        /// Returns every response header as one BSTR; like getResponseHeader it reads the response,
        /// so it is meaningful only after a response has arrived.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(4)]
        public virtual extern string getAllResponseHeaders();
        /// <summary>
        /// The option value comes back as a VARIANT marshaled to object, so its runtime type
        /// depends on the option asked for and the caller must cast it accordingly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x11)]
        public virtual extern object getOption([In, ComAliasName("MSXML2.SERVERXMLHTTP_OPTION")] SERVERXMLHTTP_OPTION option);
        /// <summary>
        /// Takes four separate limits, one per request phase in the order name resolution, connect,
        /// send, receive; each is passed by value as a 32-bit int.
        /// </summary>
        [DispId(15)]
        public virtual extern void setTimeouts([In] int resolveTimeout, [In] int connectTimeout, [In] int sendTimeout, [In] int receiveTimeout);
        /// <summary>
        /// Follows an asynchronous send; the timeout is an optional VARIANT, and the bool result
        /// reports whether the response arrived before the wait ran out.
        /// </summary>
        [DispId(0x10)]
        public virtual extern bool waitForResponse([In, Optional, MarshalAs(UnmanagedType.Struct)] object timeoutInSeconds);
        /// <summary>
        /// Pairs with getOption; the value is marshaled as a VARIANT, so its managed type decides
        /// the VARIANT type the COM object receives, for example a C# int arrives as a 4-byte
        /// integer VARIANT.
        /// </summary>
        [DispId(0x12)]
        public virtual extern void setOption([In, ComAliasName("MSXML2.SERVERXMLHTTP_OPTION")] SERVERXMLHTTP_OPTION option, [In, MarshalAs(UnmanagedType.Struct)] object value);
        /// <summary>
        /// The proxy server and bypass list are optional VARIANTs; whether they are read depends on
        /// the proxySetting value passed first.
        /// </summary>
        [DispId(0x13)]
        public virtual extern void setProxy([In, ComAliasName("MSXML2.SXH_PROXY_SETTING")] SXH_PROXY_SETTING proxySetting, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varProxyServer, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varBypassList);
        /// <summary>
        /// Supplies credentials for the proxy, as opposed to the user and password given to open,
        /// which go to the target server.
        /// </summary>
        [DispId(20)]
        public virtual extern void setProxyCredentials([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In, MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        /// <summary>
        /// Starts a request and must precede setRequestHeader and send. varAsync and the
        /// credentials are optional VARIANTs; C# callers that omit them pass Type.Missing, which
        /// the COM side sees as an absent argument.
        /// </summary>
        [DispId(1)]
        public virtual extern void open([In, MarshalAs(UnmanagedType.BStr)] string bstrMethod, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varAsync, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrUser, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrPassword);
        /// <summary>
        /// Valid only between open and send; each call adds one header to the pending request.
        /// </summary>
        [DispId(2)]
        public virtual extern void setRequestHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader, [In, MarshalAs(UnmanagedType.BStr)] string bstrValue);
        /// <summary>
        /// varBody is an optional VARIANT, so a string, a byte array or no argument at all can be
        /// passed; in synchronous mode the call returns only once the response has arrived.
        /// </summary>
        [DispId(5)]
        public virtual extern void send([In, Optional, MarshalAs(UnmanagedType.Struct)] object varBody);
        /// <summary>
        /// Cancels the current request; open must be called again before another send.
        /// </summary>
        [DispId(6)]
        public virtual extern void abort();
    }

    /// <summary>
    /// Same members and DispIds as ServerXMLHTTP30Class; only the class ID differs, so choosing
    /// this class changes which registered COM server handles the calls, not the managed API.
    /// </summary>
    [ComImport, Guid("88D969C6-F192-11D4-A65F-0040963251E5"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class ServerXMLHTTP40Class : ServerXMLHTTP40, IServerXMLHTTPRequest2
    {
        // Methods
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3)]
        public virtual extern string getResponseHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(4)]
        public virtual extern string getAllResponseHeaders();
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x11)]
        public virtual extern object getOption([In, ComAliasName("MSXML2.SERVERXMLHTTP_OPTION")] SERVERXMLHTTP_OPTION option);
        [DispId(15)]
        public virtual extern void setTimeouts([In] int resolveTimeout, [In] int connectTimeout, [In] int sendTimeout, [In] int receiveTimeout);
        [DispId(0x10)]
        public virtual extern bool waitForResponse([In, Optional, MarshalAs(UnmanagedType.Struct)] object timeoutInSeconds);
        [DispId(0x12)]
        public virtual extern void setOption([In, ComAliasName("MSXML2.SERVERXMLHTTP_OPTION")] SERVERXMLHTTP_OPTION option, [In, MarshalAs(UnmanagedType.Struct)] object value);
        [DispId(0x13)]
        public virtual extern void setProxy([In, ComAliasName("MSXML2.SXH_PROXY_SETTING")] SXH_PROXY_SETTING proxySetting, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varProxyServer, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varBypassList);
        [DispId(20)]
        public virtual extern void setProxyCredentials([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In, MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        [DispId(1)]
        public virtual extern void open([In, MarshalAs(UnmanagedType.BStr)] string bstrMethod, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varAsync, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrUser, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrPassword);
        [DispId(2)]
        public virtual extern void setRequestHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader, [In, MarshalAs(UnmanagedType.BStr)] string bstrValue);
        [DispId(5)]
        public virtual extern void send([In, Optional, MarshalAs(UnmanagedType.Struct)] object varBody);
        [DispId(6)]
        public virtual extern void abort();
    }

    /// <summary>
    /// A third server class with the same member set, differing again only in its Guid.
    /// </summary>
    [ComImport, Guid("AFBA6B42-5692-48EA-8141-DC517DCF0EF1"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class ServerXMLHTTPClass : IServerXMLHTTPRequest2, ServerXMLHTTP
    {
        // Methods
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3)]
        public virtual extern string getResponseHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(4)]
        public virtual extern string getAllResponseHeaders();
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x11)]
        public virtual extern object getOption([In, ComAliasName("MSXML2.SERVERXMLHTTP_OPTION")] SERVERXMLHTTP_OPTION option);
        [DispId(15)]
        public virtual extern void setTimeouts([In] int resolveTimeout, [In] int connectTimeout, [In] int sendTimeout, [In] int receiveTimeout);
        [DispId(0x10)]
        public virtual extern bool waitForResponse([In, Optional, MarshalAs(UnmanagedType.Struct)] object timeoutInSeconds);
        [DispId(0x12)]
        public virtual extern void setOption([In, ComAliasName("MSXML2.SERVERXMLHTTP_OPTION")] SERVERXMLHTTP_OPTION option, [In, MarshalAs(UnmanagedType.Struct)] object value);
        [DispId(0x13)]
        public virtual extern void setProxy([In, ComAliasName("MSXML2.SXH_PROXY_SETTING")] SXH_PROXY_SETTING proxySetting, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varProxyServer, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varBypassList);
        [DispId(20)]
        public virtual extern void setProxyCredentials([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In, MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        [DispId(1)]
        public virtual extern void open([In, MarshalAs(UnmanagedType.BStr)] string bstrMethod, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varAsync, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrUser, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrPassword);
        [DispId(2)]
        public virtual extern void setRequestHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader, [In, MarshalAs(UnmanagedType.BStr)] string bstrValue);
        [DispId(5)]
        public virtual extern void send([In, Optional, MarshalAs(UnmanagedType.Struct)] object varBody);
        [DispId(6)]
        public virtual extern void abort();
    }

    /// <summary>
    /// Outgoing event interface that is dispatch-only, so the COM object calls these methods by
    /// DispId through IDispatch::Invoke rather than through a vtable. The DispId values must match
    /// what the object fires, or handlers are never called.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), Guid("3EFAA427-272F-11D2-836F-0000F87A7782"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface XMLDOMDocumentEvents
    {
        // Events
        [DispId(-609)]
        void onreadystatechange();
        
        /// <summary>
        /// The two events are told apart by DispId alone, not by method name or declaration order.
        /// </summary>
        [DispId(0xc6)]
        void ondataavailable();
        
    }

    /// <summary>
    /// Managed handler types for the two events; ComVisible(false) keeps them hidden from COM, and
    /// their parameterless signatures match the event methods above.
    /// </summary>
    [ComVisible(false)]
    public delegate void XMLDOMDocumentEvents_onreadystatechangeEventHandler();
    [ComVisible(false)]
    public delegate void XMLDOMDocumentEvents_ondataavailableEventHandler();

    /// <summary>
    /// Creatable but hidden document class; createElement takes both of its arguments as VARIANTs,
    /// the second optional, and returns the new element as a COM interface pointer wrapped in an
    /// IXMLElement2 reference.
    /// </summary>
    [ComImport, Guid("CFC399AF-D876-11D0-9C10-00C04FC99C8E"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    public class XMLDocumentClass : XMLDocument, IXMLDocument2
    {
        // Methods
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IXMLElement2 createElement([In, MarshalAs(UnmanagedType.Struct)] object vType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object var1);
    }

    /// <summary>
    /// Element kinds as plain int constants. The members are listed out of numeric order, but only
    /// their values matter across COM, so reordering the lines is harmless while renumbering breaks
    /// callers. For example, XMLELEMTYPE_ELEMENT is 0, which is also what default(XMLELEM_TYPE)
    /// yields.
    /// </summary>
    public enum XMLELEM_TYPE
    {
        // Fields
        XMLELEMTYPE_COMMENT = 2,
        XMLELEMTYPE_DOCUMENT = 3,
        XMLELEMTYPE_DTD = 4,
        XMLELEMTYPE_ELEMENT = 0,
        XMLELEMTYPE_OTHER = 6,
        XMLELEMTYPE_PI = 5,
        XMLELEMTYPE_TEXT = 1
    }

    /// <summary>
    /// Request class with only the basic request members and none of the timeout, option or proxy
    /// calls. It shares DispIds 1 to 6 with the server classes, so late-bound code that uses only
    /// those six members works with either.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("F5078F1E-C551-11D3-89B9-0000F81FE221"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class XMLHTTP26Class : XMLHTTP26, IXMLHTTPRequest
    {
        // Methods
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3)]
        public virtual extern string getResponseHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(4)]
        public virtual extern string getAllResponseHeaders();
        /// <summary>
        /// The call order matches the server classes: open first, then headers, then send, with the
        /// header readers above used only after a response has arrived.
        /// </summary>
        [DispId(1)]
        public virtual extern void open([In, MarshalAs(UnmanagedType.BStr)] string bstrMethod, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varAsync, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrUser, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrPassword);
        [DispId(2)]
        public virtual extern void setRequestHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader, [In, MarshalAs(UnmanagedType.BStr)] string bstrValue);
        [DispId(5)]
        public virtual extern void send([In, Optional, MarshalAs(UnmanagedType.Struct)] object varBody);
        [DispId(6)]
        public virtual extern void abort();
    }

    /// <summary>
    /// Same member set and DispIds as XMLHTTP26Class under a different Guid, so the two differ only
    /// in which registered COM class is created.
    /// </summary>
    [ComImport, Guid("F5078F35-C551-11D3-89B9-0000F81FE221"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class XMLHTTP30Class : XMLHTTP30, IXMLHTTPRequest
    {
        // Methods
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3)]
        public virtual extern string getResponseHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(4)]
        public virtual extern string getAllResponseHeaders();
        [DispId(1)]
        public virtual extern void open([In, MarshalAs(UnmanagedType.BStr)] string bstrMethod, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varAsync, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrUser, [In, Optional, MarshalAs(UnmanagedType.Struct)] object bstrPassword);
        [DispId(2)]
        public virtual extern void setRequestHeader([In, MarshalAs(UnmanagedType.BStr)] string bstrHeader, [In, MarshalAs(UnmanagedType.BStr)] string bstrValue);
        [DispId(5)]
        public virtual extern void send([In, Optional, MarshalAs(UnmanagedType.Struct)] object varBody);
        [DispId(6)]
        public virtual extern void abort();
    }
}
