/*
 * A bibliographic reference that the property grid edits as an expandable object. It renders as an
 * HTML citation in the order authors and year, title, italic publisher and then an optional link.
 * Each text part is HTML-encoded.
 */
using GeapCommon.Extensions;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;

namespace GEAP.Classes.Base.Documentation
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DocReference
    {
        #region Parameters

        [Description("Authors separated by semicolon (;)")]
        public string Authors { get; set; } = "";
        public int Year { get; set; }
        public string Title { get; set; } = "";
        public string Url { get; set; } = "";
        public string ReferenceID { get; set; } = "";
        public string Publisher { get; set; } = "";

        #endregion
        public override string ToString()
        {
            // The first non-empty of title, reference ID and authors names the reference, with
            // "(Not set)" as the last resort.
            return Title.OrIfEmpty(ReferenceID, Authors, "(Not set)");
        }
        
        public string GetHtml()
        {
            StringBuilder sb = new StringBuilder();
            // Leading and trailing dots, commas and whitespace are trimmed, because ". " is
            // appended after each part and would otherwise double the punctuation.
            string t = Title.Trim(' ', '\r', '\n', '.', ',');
            string p = Publisher.Trim(' ', '\r', '\n', '.', ',');
            string[] nameParticles = { "the", "de", "da" };
            // Authors are split on ';' and blank entries are dropped. Each author becomes the last
            // word followed by the initials of the earlier words, after nameParticles are passed
            // to Exclude. "John Ronald Tolkien" becomes "Tolkien JR".
            var authors = Authors.Trim().Split(';').Select(aut => aut.Trim()).Where(aut => !string.IsNullOrEmpty(aut)).Select(aut => aut.Split(' ').Select(saut => saut.Trim()).ToList()).Select(saut => saut.LastOrDefault() + " " + new string(saut.Take(saut.Count - 1).Exclude(nameParticles).Select(ssaut => ssaut.FirstOrDefault()).ToArray()).TrimEnd()).ToList();
            // Authors are joined with ", " and followed by the year, as in "Tolkien JR, Lewis CS
            // (1954). ". The year is written even when it is 0.
            if(authors.Any())
                sb.Append($"{WebUtility.HtmlEncode(string.Join(", ", authors))} ({Year}). ");
            if (!t.IsNullSpaceQuoteTab())
                sb.Append(WebUtility.HtmlEncode(t) + ". ");
            if (!p.IsNullSpaceQuoteTab())
                sb.Append("<i>" + WebUtility.HtmlEncode(p) + "</i>. ");
            if (!Url.IsNullOrEmpty())
            {
                // The link's tooltip is the trimmed title. The URL is HTML-encoded so it can sit
                // inside the href attribute.
                sb.Append(" <span class=\"doc-ref-url\">[<a title=\"" + WebUtility.HtmlEncode(t) + "\" target=\"_blank\" href=\"" + WebUtility.HtmlEncode(Url) + "\">LINK</a>]</span>");
            }
            return sb.ToString();
        }
    }
}
