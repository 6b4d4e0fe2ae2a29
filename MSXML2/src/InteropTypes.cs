namespace MSXML2
{
    /// <summary>
    /// The interfaces and enums that the classes in Interop.MSXML2.cs name. They are declared
    /// plainly, with no members: no code of the project calls them, so they are built, not run.
    /// </summary>
    public interface IXMLHTTPRequest
    {
    }
    public interface IServerXMLHTTPRequest2
    {
    }
    public interface ServerXMLHTTP
    {
    }
    public interface ServerXMLHTTP30
    {
    }
    public interface ServerXMLHTTP40
    {
    }
    public interface XMLHTTP26
    {
    }
    public interface XMLHTTP30
    {
    }
    public interface XMLDocument
    {
    }
    public interface IXMLDocument2
    {
    }
    public interface IXMLElement2
    {
    }
    public enum SERVERXMLHTTP_OPTION
    {
    }
    public enum SXH_PROXY_SETTING
    {
    }
}
