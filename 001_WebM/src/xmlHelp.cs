/*
 * Helpers that move an XmlReader forward to a named node and read attributes through
 * appSettings.decodeSiteInfo. Each attribute reader returns the given default when the attribute
 * is absent or when decoding or conversion throws.
 */
using System;
using System.Xml;

namespace WebM
{
    public class xmlHelp
    {
        /// <summary>
        /// Advances to the next node with this name, of any node type, so an end tag also matches.
        /// It then reads one node further and returns that node's value, for example "x" for
        /// &lt;a&gt;x&lt;/a&gt;. It returns null at end of input or when the following node has no
        /// value. The reader is left past the match.
        /// </summary>
        public static string readValueForNextStringElement(XmlReader rd, string name)
        {
            while (!rd.EOF && rd.Name != name)
                rd.Read();
            if (rd.Name == name)
            {
                rd.Read();
                if (rd.HasValue)
                    return rd.Value;
            }
            return null;
        }

        /// <summary>
        /// The type narrows the match, so XmlNodeType.Element skips end tags with the same name.
        /// </summary>
        public static string readValueForNextStringElement(XmlReader rd, string name, XmlNodeType type)
        {
            while (!rd.EOF && !(rd.Name == name && rd.NodeType == type))
                rd.Read();
            if (rd.Name == name)
            {
                rd.Read();
                if (rd.HasValue)
                    return rd.Value;
            }
            return null;
        }

        /// <summary>
        /// Leaves the reader on the matched node instead of moving past it.
        /// </summary>
        public static bool readNextStringElement(XmlReader rd, string name)
        {
            while (!rd.EOF && rd.Name != name)
                rd.Read();
            if (rd.Name == name)
                return true;
            return false;
        }

        public static bool readNextStringElement(XmlReader rd, string name, XmlNodeType type)
        {
            while (!rd.EOF && !(rd.Name == name && rd.NodeType == type))
                rd.Read();
            if (rd.Name == name)
                return true;
            return false;
        }

        public static string readAttribute(XmlReader rd, string name, Settings appSettings, string defaultAttribute)
        {
            if (rd.HasAttributes)
                try
                {
                    string temp = rd.GetAttribute(name);
                    if (temp != null)
                        return appSettings.decodeSiteInfo(temp);
                }
                catch { }

            return defaultAttribute;
        }

        public static int readAttribute(XmlReader rd, string name, Settings appSettings, int defaultAttribute)
        {
            if (rd.HasAttributes)
                try
                {
                    string temp = rd.GetAttribute(name);
                    // Non-numeric decoded text throws a FormatException, which is caught below, so
                    // the default is returned.
                    if (temp != null)
                        return Convert.ToInt32(appSettings.decodeSiteInfo(temp));
                }
                catch { }

            return defaultAttribute;
        }

        public static bool readAttribute(XmlReader rd, string name, Settings appSettings, bool defaultAttribute)
        {
            if (rd.HasAttributes)
                try
                {
                    string temp = rd.GetAttribute(name);
                    // Accepts True or False in any letter case; any other text falls back to the
                    // default.
                    if (temp != null)
                        return Convert.ToBoolean(appSettings.decodeSiteInfo(temp));
                }
                catch { }

            return defaultAttribute;
        }

        public static WebM.Settings.refresh.RefreshEvery readAttribute(XmlReader rd, string name, Settings appSettings, WebM.Settings.refresh.RefreshEvery defaultAttribute)
        {
            if (rd.HasAttributes)
                try
                {
                    string temp = rd.GetAttribute(name);
                    if (temp != null)
                    {
                        string decoded = appSettings.decodeSiteInfo(temp);
                        WebM.Settings.refresh.RefreshEvery refreshEvery = WebM.Settings.refresh.getRefreshEveryItem(decoded);
                        // A result of none is taken only when the decoded text is literally none's
                        // name; other text that maps to none gives the default.
                        if (refreshEvery != Settings.refresh.RefreshEvery.none || (refreshEvery == Settings.refresh.RefreshEvery.none && decoded == Settings.refresh.RefreshEvery.none.ToString()))
                            return refreshEvery;
                    }
                }
                catch { }

            return defaultAttribute;
        }
    }
}
