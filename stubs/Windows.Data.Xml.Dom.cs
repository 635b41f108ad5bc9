/*
 * A plain stand-in for the Windows notification platform's XML document: the WinRT type of this
 * name, which parses toast text for real through System.Xml (LoadXml throws on malformed text).
 */
namespace Windows.Data.Xml.Dom
{
   public sealed class XmlDocument : System.Xml.XmlDocument { }
}
