/*
 * Extension methods for building HTML fluently with HtmlAgilityPack. Each one creates nodes
 * through the target's OwnerDocument, so the new nodes belong to the same document. AppendChildren
 * and AppendInnerText return the parent, so calls can be chained on it.
 */
using GeapCommon.Extensions;
using HtmlAgilityPack;

namespace GEAP.Classes.Base.Documentation
{
    internal static class DocControlExporterMethods
    {
        public static HtmlNode AppendChild(this HtmlNode node, string tag, params (string attrName, string attrValue)[] attrs)
        {
            var newNode = node.OwnerDocument.CreateElement(tag);
            foreach ((string attrName, string attrValue) in attrs)
            {
                // Attributes with a null or empty name are skipped, so optional attributes can be
                // passed as an empty-named pair.
                if (!attrName.IsNullOrEmpty())
                {
                    newNode.SetAttributeValue(attrName, attrValue);
                }
            }
            // Returns the new child, not the parent, so further chained calls work inside the new
            // element.
            return node.AppendChild(newNode);
        }
        public static HtmlNode AppendChildren(this HtmlNode parentNode, params HtmlNode[] children)
        {
            foreach (var child in children)
            {
                parentNode.AppendChild(child);
            }
            return parentNode;
        }
        public static HtmlNode AppendInnerText(this HtmlNode node, string text)
        {
            node.AppendChild(
                node.OwnerDocument.CreateTextNode(text)
                );
            return node;
        }
    }
}
