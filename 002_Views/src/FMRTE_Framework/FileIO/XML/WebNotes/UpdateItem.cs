using System.Xml.Serialization;

namespace FMRTE_Framework.FileIO.XML.WebNotes
{
    /// <summary>
    /// One entry of a note's change list, read from the &lt;Item&gt; elements of the notes XML.
    /// </summary>
    public class UpdateItem
    {
        public enum BugType
        {
            Functions,
            Algorithms,
            General,
            HashAlgorithm,
            Reaming,
            NewFeatures
        }

        [XmlElement("Title")]
        public string Title { get; set; }

        [XmlElement("Message")]
        public string Message { get; set; }

        [XmlElement("Type")]
        public BugType Type { get; set; }
    }
}
