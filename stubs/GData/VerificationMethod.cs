// Stands in for the GData client's VerificationMethod extension (Google.GData.WebmasterTools):
// one <wt:verification-method type="...">value</wt:verification-method> of a site entry.
namespace Google.GData.WebmasterTools
{
    public class VerificationMethod
    {
        internal VerificationMethod(string type, string value)
        {
            Type = type;
            Value = value;
        }

        /// <summary>The type attribute, e.g. "htmlpage" or "metatag".</summary>
        public string Type { get; private set; }

        /// <summary>The element text; null when empty.</summary>
        public string Value { get; private set; }
    }
}

// Stands in for the GData client's Google.GData.Extensions namespace. WebM only imports it, and a
// namespace exists only through a type declared in it.
namespace Google.GData.Extensions
{
    internal static class ExtensionsNamespace { }
}
