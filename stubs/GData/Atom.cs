// Stands in for the GData client's Atom types (Google.GData.Client): an entry kept as its XML,
// with the few members WebM reads and sets, and a one-page feed of such entries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Google.GData.WebmasterTools;

namespace Google.GData.Client
{
    public class AtomUri
    {
        public AtomUri(string uri)
        {
            Content = uri;
        }

        public string Content { get; private set; }
    }

    public class AtomCategory
    {
        public AtomCategory(string term, AtomUri scheme)
        {
            Term = term;
            Scheme = scheme;
        }

        public string Term { get; private set; }
        public AtomUri Scheme { get; private set; }
    }

    /// <summary>The entry's categories; Add writes a category element into the entry.</summary>
    public class AtomCategoryCollection
    {
        private readonly XElement entry;

        internal AtomCategoryCollection(XElement entry)
        {
            this.entry = entry;
        }

        public void Add(AtomCategory category)
        {
            entry.Add(new XElement(AtomEntry.Atom + "category",
                new XAttribute("scheme", category.Scheme.Content), new XAttribute("term", category.Term)));
        }
    }

    /// <summary>The entry's XML.</summary>
    public class AtomEntry
    {
        internal static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        internal static readonly XNamespace Wt = "http://schemas.google.com/webmasters/tools/2007";
        internal static readonly XNamespace Gd = "http://schemas.google.com/g/2005";

        internal readonly XElement Element;

        internal AtomEntry(XElement element)
        {
            Element = element;
        }

        /// <summary>
        /// One VerificationMethod per child element localName in namespace ns; empty when none.
        /// </summary>
        public IList FindExtensions(string localName, string ns)
        {
            ArrayList found = new ArrayList();
            foreach (XElement e in Element.Elements(XName.Get(localName, ns)))
                found.Add(new VerificationMethod((string)e.Attribute("type"), e.Value == "" ? null : e.Value));
            return found;
        }

        internal string Text(XName name)
        {
            XElement e = Element.Element(name);
            return e == null ? null : e.Value;
        }

        /// <summary>Sets the text of child name, adding the child when missing.</summary>
        internal void SetText(XName name, string value)
        {
            XElement e = Element.Element(name);
            if (e == null)
                Element.Add(new XElement(name, value));
            else
                e.Value = value;
        }

        /// <summary>An xs:dateTime child as local time; DateTime.MinValue when missing.</summary>
        internal DateTime Date(XName name)
        {
            string s = Text(name);
            return s == null ? DateTime.MinValue : XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.Local);
        }
    }

    /// <summary>Base of the Webmaster Tools entries.</summary>
    public abstract class Entry
    {
        private AtomEntry atomEntry;

        protected Entry()
        {
            Load(new XElement(AtomEntry.Atom + "entry", new XAttribute(XNamespace.Xmlns + "wt", AtomEntry.Wt.NamespaceName)));
        }

        internal void Load(XElement element)
        {
            atomEntry = new AtomEntry(element);
            Categories = new AtomCategoryCollection(element);
        }

        public AtomEntry AtomEntry { get { return atomEntry; } }
        public AtomCategoryCollection Categories { get; private set; }

        public string Title { get { return atomEntry.Text(AtomEntry.Atom + "title"); } }

        public string Id
        {
            get { return atomEntry.Text(AtomEntry.Atom + "id"); }
            set { atomEntry.SetText(AtomEntry.Atom + "id", value); }
        }

        /// <summary>The gd:etag attribute.</summary>
        public string ETag { get { return (string)atomEntry.Element.Attribute(AtomEntry.Gd + "etag"); } }

        /// <summary>In local time.</summary>
        public DateTime Updated { get { return atomEntry.Date(AtomEntry.Atom + "updated"); } }
    }

    /// <summary>One page of entries.</summary>
    public sealed class Feed<T> where T : Entry, new()
    {
        private readonly List<T> entries = new List<T>();

        internal Feed(XElement feed)
        {
            foreach (XElement e in feed.Elements(AtomEntry.Atom + "entry"))
            {
                // The entry keeps the feed's prefixes (wt:, gd:) when it is sent back on its own.
                foreach (XAttribute a in feed.Attributes())
                    if (a.IsNamespaceDeclaration && e.Attribute(a.Name) == null)
                        e.SetAttributeValue(a.Name, a.Value);
                entries.Add(Parse(e));
            }
        }

        public IEnumerable<T> Entries { get { return entries; } }

        /// <summary>null for no entry.</summary>
        internal static T Parse(XElement entry)
        {
            if (entry == null)
                return null;
            T t = new T();
            t.Load(entry);
            return t;
        }
    }
}
