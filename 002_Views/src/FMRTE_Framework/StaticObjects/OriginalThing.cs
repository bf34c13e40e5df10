/*
 * Holds eight personality ratings and twelve position ratings as signed bytes, with each property
 * reading and writing its own private field and no checks in between. A second namespace defines
 * WebNote, the shape of an XML notes document handled by XmlSerializer: a Notes root, plain text
 * elements, two enum elements and two collections written as Note and Item elements. Beyond the
 * accessors, the only logic is the constructor's defaults, which stay in place for any element the
 * XML leaves out.
 */
namespace FMRTE_Framework.StaticObjects
{
    public class PersonalityAttributes
    {

        private sbyte sa;
        private sbyte sb;
        private sbyte sc;
        private sbyte sd;
        private sbyte se;
        private sbyte sf;
        private sbyte sg;
        private sbyte sh;

        /// <summary>
        /// Nothing validates or clamps these values. Assigning -5 stores -5, and the sbyte type
        /// alone limits each rating to the range -128 to 127.
        /// </summary>
        public sbyte Adaptability { get => sa; set => sa = value; }
        public sbyte Ambition { get => sb; set => sb = value; }
        public sbyte Loyalty { get => sc; set => sc = value; }
        public sbyte Pressure { get => sd; set => sd = value; }
        public sbyte Professional { get => se; set => se = value; }
        public sbyte Sportsmanship { get => sf; set => sf = value; }
        public sbyte Temperament { get => sg; set => sg = value; }
        public sbyte Controversy { get => sh; set => sh = value; }

    }




    public class Positions
    {
        

        private sbyte si;
        private sbyte sj;
        private sbyte sk;
        private sbyte sl;
        private sbyte sm;
        private sbyte sn;
        private sbyte so;
        private sbyte sp;
        private sbyte sq;
        private sbyte ss;
        private sbyte su;
        private sbyte sv;

        
        /// <summary>
        /// These follow the same pass-through pattern as PersonalityAttributes. Left, Right and the
        /// role properties are independent values, and setting one never changes another.
        /// </summary>
        public sbyte Attacker { get => si; set => si = value; }
        public sbyte AttackingMidfielder { get => sj; set => sj = value; }
        public sbyte Centre { get => sk; set => sk = value; }
        public sbyte Defender { get => sl; set => sl = value; }
        public sbyte DefensiveMidfielder { get => sm; set => sm = value; }
        public sbyte FreeRole { get => sn; set => sn = value; }
        public sbyte Goalkeeper { get => so; set => so = value; }
        public sbyte Left { get => sp; set => sp = value; }
        public sbyte Midfielder { get => sq; set => sq = value; }
        public sbyte Right { get => ss; set => ss = value; }
        public sbyte Sweeper { get => su; set => su = value; }
        public sbyte WingBack { get => sv; set => sv = value; }
    }
}



namespace FMRTE_Framework.FileIO.XML.WebNotes
{

    /// <summary>
    /// XmlRootAttribute names the document element Notes, so a top-level WebNote is read from and
    /// written to a Notes element rather than a WebNote element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("Notes")]
    public class WebNote
    {
        /// <summary>
        /// XmlSerializer writes enum members by name, so these numbers do not appear in the XML.
        /// Renaming a member changes which text is accepted and produced.
        /// </summary>
        public enum NoteType
        {
            Root = 6,
            Note = 5,
            Information = 3,
            News = 4,
            Warning = 2,
            Update = 1,
            Critical = 0
        }
        public enum VersionType
        {
            AnyVersion = 0,
            ExactVersion = 1,
            SuperiorVersion = 2,
            InferiorVersion = 3
        }
        /// <summary>
        /// XmlSerializer requires this parameterless constructor and runs it before reading
        /// elements. A note with no Type element therefore stays Root, and both collections start
        /// non-null.
        /// </summary>
        public WebNote()
        {
            _items = new WebNotesCollection();
            _updateItems = new UpdateItemCollection();
            _type = NoteType.Root;
        }

        private NoteType _type;
        private string _title;
        private string _message;
        private string _endmessage;
        private string _listname;
        private string _version;
        /// <summary>
        /// The version and release date are kept as raw strings, and nothing in this class parses
        /// or compares them.
        /// </summary>
        private string _releaseDate;
        private VersionType _VersionInfo;

        private WebNotesCollection _items;
        private UpdateItemCollection _updateItems;

        #region PROPERTIES
        [System.Xml.Serialization.XmlElementAttribute("ReleaseDate")]
        public string ReleaseDate
        {
            get { return _releaseDate; }
            set { _releaseDate = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("Version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// The element is named VersionRequired rather than VersionInfo, so renaming the property
        /// leaves the file format unchanged as long as this attribute stays.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VersionRequired")]
        public VersionType VersionInfo
        {
            get { return _VersionInfo; }
            set { _VersionInfo = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("Type")]
        public NoteType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("Title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("Message")]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("EndMessage")]
        public string EndMessage
        {
            get { return _endmessage; }
            set { _endmessage = value; }
        }

        /// <summary>
        /// The element names Note and Item tie these collections to the XML format. Changing either
        /// name stops existing documents from filling the matching collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Note")]
        public WebNotesCollection Items
        {
            get { return _items; }
            set { _items = value; }
        }


        [System.Xml.Serialization.XmlElementAttribute("ListName")]
        public string ListName
        {
            get { return _listname; }
            set { _listname = value; }
        }

        [System.Xml.Serialization.XmlElement("Item")]
        public UpdateItemCollection UpdateItems
        {
            get { return _updateItems; }
            set { _updateItems = value; }
        }
        #endregion

    }
}
