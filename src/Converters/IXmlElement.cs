/*
 * Declares an XML element interface that can set attribute nodes, look up namespace prefixes and
 * report emptiness.
 */
namespace Newtonsoft.Json.Converters
{
    internal interface IXmlElement : IXmlNode
    {
        void SetAttributeNode(IXmlNode attribute);

        string GetPrefixOfNamespace(string namespaceUri);

        bool IsEmpty { get; }
    }
}
