using System.Xml;

namespace Norvatec.Windows.Converters
{
    /// <summary>
    /// The text an XML attribute holds.
    /// </summary>
    internal static class csp
    {
        internal static string p(XmlAttribute attribute) => attribute.Value;
    }
}
