using System;

public static class StringExtensions
{
    public static string UnescapeXML(this string s)
    {
        // Null and empty input come back unchanged.
        if (string.IsNullOrEmpty(s)) return s;

        // From wikipedia: http://en.wikipedia.org/wiki/List_of_XML_and_HTML_character_entity_references
        // &, ', <, >, and " are replaced
        // &apos; &#39; &#x27; &quot; &#34 &#x22 &lt; &#60; &#x3c; &gt; &#62 &#x3e; &amp; &#38 &x26;
        string unescapedString = s;
        unescapedString = unescapedString.Replace("&apos;", "'");
        unescapedString = unescapedString.Replace("&quot;", "\"");
        unescapedString = unescapedString.Replace("&gt;", ">");
        unescapedString = unescapedString.Replace("&lt;", "<");
        // &amp; must go last: "&amp;lt;" should become "&lt;", not "<".
        unescapedString = unescapedString.Replace("&amp;", "&");

        return unescapedString;
    }
}
