// Stands in for the GData client's Webmaster Tools entries (Google.WebmasterTools): a site, a
// sitemap and a message, each read from and written as its Atom entry.
using System;
using System.Xml.Linq;
using Google.GData.Client;

namespace Google.WebmasterTools
{
    public class Sites : Entry
    {
        public Sites() { }

        /// <summary>A new site entry: &lt;content src="src" type="type"/&gt;.</summary>
        public Sites(string src, string type)
        {
            AtomEntry.Element.Add(new XElement(AtomEntry.Atom + "content", new XAttribute("src", src), new XAttribute("type", type)));
        }

        /// <summary>The text of wt:verified ("true" when verified).</summary>
        public string Verified { get { return AtomEntry.Text(AtomEntry.Wt + "verified"); } }
    }

    public class Sitemap : Entry
    {
        public Sitemap() { }

        public string SitemapType
        {
            get { return AtomEntry.Text(AtomEntry.Wt + "sitemap-type"); }
            set { AtomEntry.SetText(AtomEntry.Wt + "sitemap-type", value); }
        }

        public string SitemapUrlCount { get { return AtomEntry.Text(AtomEntry.Wt + "sitemap-url-count"); } }
    }

    public class Messages : Entry
    {
        public Messages() { }

        public string Subject { get { return AtomEntry.Text(AtomEntry.Wt + "subject"); } }
        public string Body { get { return AtomEntry.Text(AtomEntry.Wt + "body"); } }

        /// <summary>wt:date in local time.</summary>
        public DateTime Date { get { return AtomEntry.Date(AtomEntry.Wt + "date"); } }

        /// <summary>wt:read; setting it changes the entry that WebmasterToolsRequest.Update sends.</summary>
        public bool Read
        {
            get { return AtomEntry.Text(AtomEntry.Wt + "read") == "true"; }
            set { AtomEntry.SetText(AtomEntry.Wt + "read", value ? "true" : "false"); }
        }

        /// <summary>The href of the entry's link rel="edit": its own address.</summary>
        public string EditUri
        {
            get
            {
                foreach (XElement link in AtomEntry.Element.Elements(AtomEntry.Atom + "link"))
                    if ((string)link.Attribute("rel") == "edit")
                        return (string)link.Attribute("href");
                return null;
            }
        }
    }
}
