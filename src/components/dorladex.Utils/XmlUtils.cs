/*
 * Returns the inner text of the first node the XPath matches, or null when nothing matches.
 */
using System.Xml;

namespace dorladex.Utils
{
    public static class XmlUtils
    {
        public static string GetXpath(XmlDocument document, string xpath)
        {
            return document.SelectSingleNode(xpath)?.InnerText;
        }
    }
}
