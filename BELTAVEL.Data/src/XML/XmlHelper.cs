using System.Xml;

namespace BELTAVEL.Data.XML
{
    public static class XmlHelper
    {
        /// <summary>
        /// Returns the value of an attribute of the node, or defaultValue if the node is not an
        /// element or has no such attribute.
        /// </summary>
        public static string GetNodeAttribute(XmlNode node, string attributeName, string defaultValue)
        {
            XmlElement element = node as XmlElement;
            if (element == null || !element.HasAttribute(attributeName))
                return defaultValue;
            return element.GetAttribute(attributeName);
        }
    }
}
