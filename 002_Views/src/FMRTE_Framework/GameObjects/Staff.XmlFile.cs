/*
 * Staff records are written to and read back from an XML file, and chairman attributes are read
 * and written directly in the game process's memory. SaveToFile builds a dataDefinition root
 * stamped with a version, holding a staff element with a season block of fixed fields and a data
 * block with one element per attribute group, each filled by reflecting over that group's public
 * properties. InitializeFromFile loads such a file and hands each child of the root element to
 * ParseNode. ChairmanAttributes keeps no values of its own: every get and set goes to the process
 * at KeyValue plus a configured field offset.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace FMRTE_Framework.GameObjects
{
    partial class Staff : Person
    {
        /// <summary>
        /// Reports the outcome through the return value and the out parameter: true with _ex null
        /// on success, or false with the caught exception in _ex, in which case the file may not
        /// have been written. The for loop body runs only once, because both the success and
        /// failure paths reach the return at its end.
        /// </summary>
        public bool SaveToFile(string filename, out Exception _ex)
        {
            bool bRet = false; // succeed or fail
            _ex = null;
            // open document
            for (; ; )
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // The root element uses the empty namespace and carries
                    // XceHandler.XCE_VERSION, so every saved file is stamped with the format
                    // version that wrote it.
                    XmlElement elem = doc.CreateElement("", "dataDefinition", "");
                    elem.SetAttribute("version", XceHandler.XCE_VERSION);
                    XmlNode root = doc.AppendChild(elem);
                    // Create child element 
                    XmlElement parent = doc.DocumentElement;
                    XmlElement staff = doc.CreateElement("staff");
                    // add 'season'
                    XmlElement season = doc.CreateElement("season");
                    // Each scalar field becomes its own element, with the text of the value held
                    // in a value attribute; the "" + x pattern below turns numbers into strings.
                    elem = doc.CreateElement("Name");
                    elem.SetAttribute("value", Name);
                    XmlNode node = season.AppendChild(elem);
                    elem = doc.CreateElement("ID");
                    elem.SetAttribute("value", "" + ID);
                    XmlNode node1 = season.AppendChild(elem);
                    elem = doc.CreateElement("NationID");
                    // If Nation is null, reading its ID throws a NullReferenceException; the catch
                    // below turns that into a false return with nothing saved.
                    elem.SetAttribute("value", "" + Nation.ID);
                    season.AppendChild(elem);
                    // date
                    elem = doc.CreateElement("time");
                    // ToShortDateString formats with the current culture, so the same birth date
                    // can be written differently on machines with different regional settings.
                    string s = DateOfBirth.ToShortDateString();
                    elem.SetAttribute("value", s == null ? "" : s);
                    XmlNode node3 = season.AppendChild(elem);
                    elem = doc.CreateElement("CurrentReputation");
                    elem.SetAttribute("value", "" + CurrentReputation);
                    XmlNode node4 = season.AppendChild(elem);
                    elem = doc.CreateElement("HomeReputation");
                    elem.SetAttribute("value", "" + HomeReputation);
                    XmlNode node5 = season.AppendChild(elem);
                    elem = doc.CreateElement("WorldReputation");
                    elem.SetAttribute("value", "" + WorldReputation);
                    XmlNode node6 = season.AppendChild(elem);
                    elem = doc.CreateElement("PotentialAbility");
                    elem.SetAttribute("value", "" + PotentialAbility);
                    XmlNode node7 = season.AppendChild(elem);
                    elem = doc.CreateElement("CurrentAbility");
                    elem.SetAttribute("value", "" + CurrentAbility);
                    season.AppendChild(elem);
                    XmlNode node2 = staff.AppendChild(season);
                    // Create child element 'data' 
                    XmlElement data = doc.CreateElement("data");
                    XmlElement e;
                    // The group element is named after the runtime type name of Attributes, so
                    // renaming that class changes the element name in files written afterwards.
                    Type t = Attributes.GetType();
                    e = doc.CreateElement(t.Name);
                    // Each public property of the group becomes a child element, except the ones
                    // named LOCKED_PARAM or ID_PARAM. Concatenating "" with a null value gives an
                    // empty string, so a null property is written as value="". If a getter throws,
                    // GetValue wraps the error in a TargetInvocationException, which the outer
                    // catch reports through _ex.
                    PropertyInfo[] pi = t.GetProperties();
                    for (int i = 0; i < pi.Length; i += 1)
                    {
                        PropertyInfo p = pi[i];
                        if (p.Name.Equals(XceHandler.LOCKED_PARAM) || p.Name.Equals(XceHandler.ID_PARAM))
                            continue;  // skip these properties
                        elem = doc.CreateElement(p.Name);
                        elem.SetAttribute("value", "" + p.GetValue(Attributes, XceHandler.BLANK_LOCKED_PRIVATE_PARAM));
                        XmlNode node8 = e.AppendChild(elem);
                    }
                    XmlNode node9 = data.AppendChild(e);
                    // The same reflection pattern repeats for each group. The data element
                    // therefore always lists its groups in a fixed order: Attributes,
                    // MentalAttributes, CoachingAttributes, Chairman, Preferences, Contract,
                    // Reputation.
                    t = MentalAttributes.GetType();
                    e = doc.CreateElement(t.Name);
                    pi = t.GetProperties();
                    for (int i1 = 0; i1 < pi.Length; i1 += 1)
                    {
                        PropertyInfo p = pi[i1];
                        if (p.Name.Equals(XceHandler.LOCKED_PARAM) || p.Name.Equals(XceHandler.ID_PARAM))
                            continue;  // skip these properties
                        elem = doc.CreateElement(p.Name);
                        elem.SetAttribute("value", "" + p.GetValue(MentalAttributes, XceHandler.BLANK_LOCKED_PRIVATE_PARAM));
                        XmlNode node10 = e.AppendChild(elem);
                    }
                    XmlNode node11 = data.AppendChild(e);
                    t = CoachingAttributes.GetType();
                    e = doc.CreateElement(t.Name);
                    pi = t.GetProperties();
                    for (int i2 = 0; i2 < pi.Length; i2 += 1)
                    {
                        PropertyInfo p = pi[i2];
                        if (p.Name.Equals(XceHandler.LOCKED_PARAM) || p.Name.Equals(XceHandler.ID_PARAM))
                            continue;  // skip these properties
                        elem = doc.CreateElement(p.Name);
                        elem.SetAttribute("value", "" + p.GetValue(CoachingAttributes, XceHandler.BLANK_LOCKED_PRIVATE_PARAM));
                        e.AppendChild(elem);
                    }
                    XmlNode node12 = data.AppendChild(e);
                    // The Chairman group is written the same way. If it is a ChairmanAttributes,
                    // every property read here is a live read from the game process.
                    t = Chairman.GetType();
                    e = doc.CreateElement(t.Name);
                    pi = t.GetProperties();
                    for (int i3 = 0; i3 < pi.Length; i3 += 1)
                    {
                        PropertyInfo p = pi[i3];
                        if (p.Name.Equals(XceHandler.LOCKED_PARAM) || p.Name.Equals(XceHandler.ID_PARAM))
                            continue;  // skip these properties
                        elem = doc.CreateElement(p.Name);
                        elem.SetAttribute("value", "" + p.GetValue(Chairman, XceHandler.BLANK_LOCKED_PRIVATE_PARAM));
                        XmlNode node13 = e.AppendChild(elem);
                    }
                    XmlNode node14 = data.AppendChild(e);
                    t = Preferences.GetType();
                    e = doc.CreateElement(t.Name);
                    pi = t.GetProperties();
                    for (int i4 = 0; i4 < pi.Length; i4 += 1)
                    {
                        PropertyInfo p = pi[i4];
                        if (p.Name.Equals(XceHandler.LOCKED_PARAM) || p.Name.Equals(XceHandler.ID_PARAM))
                            continue;  // skip these properties
                        elem = doc.CreateElement(p.Name);
                        elem.SetAttribute("value", "" + p.GetValue(Preferences, XceHandler.BLANK_LOCKED_PRIVATE_PARAM));
                        XmlNode node15 = e.AppendChild(elem);
                    }
                    XmlNode node16 = data.AppendChild(e);
                    t = Contract.GetType();
                    e = doc.CreateElement(t.Name);
                    pi = t.GetProperties();
                    for (int i5 = 0; i5 < pi.Length; i5 += 1)
                    {
                        PropertyInfo p = pi[i5];
                        if (p.Name.Equals(XceHandler.LOCKED_PARAM) || p.Name.Equals(XceHandler.ID_PARAM))
                            continue;  // skip these properties
                        elem = doc.CreateElement(p.Name);
                        elem.SetAttribute("value", "" + p.GetValue(Contract, XceHandler.BLANK_LOCKED_PRIVATE_PARAM));
                        XmlNode node17 = e.AppendChild(elem);
                    }
                    XmlNode node18 = data.AppendChild(e);
                    // Reputation is the last group. Its element completes data before data is
                    // attached to staff.
                    t = Reputation.GetType();
                    e = doc.CreateElement(t.Name);
                    pi = t.GetProperties();
                    for (int i6 = 0; i6 < pi.Length; i6 += 1)
                    {
                        PropertyInfo p = pi[i6];
                        if (p.Name.Equals(XceHandler.LOCKED_PARAM) || p.Name.Equals(XceHandler.ID_PARAM))
                            continue;  // skip these properties
                        elem = doc.CreateElement(p.Name);
                        elem.SetAttribute("value", "" + p.GetValue(Reputation, XceHandler.BLANK_LOCKED_PRIVATE_PARAM));
                        e.AppendChild(elem);
                    }
                    XmlNode node19 = data.AppendChild(e);
                    staff.AppendChild(data);
                    // The staff subtree is attached under the root only once it is fully built;
                    // the save call below then creates the file or overwrites it.
                    parent.AppendChild(staff);
                    // save
                    doc.Save(filename);
                    bRet = true; // we saved it ok
                }
                catch (Exception e1)
                {
                    _ex = e1;
                    bRet = false; // we didn't save it
                }
                return bRet;
            }

        }
        /// <summary>
        /// Uses the same success and failure pattern as SaveToFile. The loop body runs once and
        /// leaves through the break, whether loading succeeded or failed.
        /// </summary>
        public bool InitializeFromFile(string filename, out Exception _ex)
        {
            bool bRet = false; // succeed or fail
            _ex = null;
            // open document
            for (; ; )
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With XmlResolver set to null, Load does not fetch external resources such as
                    // DTDs or external entities that the file refers to.
                    doc.XmlResolver = null;
                    doc.Load(filename);
                    XmlElement parent = doc.DocumentElement;
                    // Every direct child of the root, normally the staff element written by
                    // SaveToFile, is handed to ParseNode. If ParseNode throws, the loop stops and
                    // the method returns false, but any children already parsed keep their effect.
                    foreach (XmlNode entryNode in parent.ChildNodes)
                    {
                        ParseNode(entryNode);
                    }

                    bRet = true; // we loaded it ok
                }
                catch (Exception e1)
                {
                    _ex = e1;
                    bRet = false; // we didn't load it
                }
                break;
            }
            return bRet;
        }

        /// <summary>
        /// This and the seven predicates that follow all share one body: each returns true when the
        /// given staff has the same KeyValue as this instance. They take the shape of a predicate
        /// on Staff.
        /// </summary>
        private bool FindSeasonParent(Staff staff)
        {
            return staff.KeyValue == KeyValue;
        }

        private bool FindMonetaryModelInstance(Staff staff)
        {
            return staff.KeyValue == KeyValue;
        }

        private bool FindConfederationInstance(Staff staff)
        {
            return staff.KeyValue == KeyValue;
        }

        private bool FindNationInstance(Staff staff)
        {
            return staff.KeyValue == KeyValue;
        }

        private bool FindLeagueInstance(Staff staff)
        {
            return staff.KeyValue == KeyValue;
        }

        private bool FindCompetitionInstance(Staff staff)
        {
            return staff.KeyValue == KeyValue;
        }

        private bool FindCompetitionRulesInstance(Staff staff)
        {
            return staff.KeyValue == KeyValue;
        }

        private bool FindStaffInstance(Staff staff)
        {
            return staff.KeyValue == KeyValue;
        }

    }
    /// <summary>
    /// Each property is a signed byte stored in the game process at KeyValue plus a field offset
    /// taken from Program.Config.ChairmanAttributesStruct. Nothing is cached, so each read shows
    /// the current value in the process and each write takes effect at once.
    /// </summary>
    sealed class ChairmanAttributes: BaseObject
    {
        /// <summary>
        /// KeyValue is passed to BaseObject and serves as the base address that every field offset
        /// below is added to.
        /// </summary>
        public ChairmanAttributes(uint KeyValue) : base(KeyValue)
        {

        }
        public SByte Business
        {
            get
            {
                // The address is the sum of the base and the configured offset; for example, a
                // KeyValue of 0x1000 with an offset of 4 reads the byte at 0x1004.
                return GameInterface.ProcessInterface.ReadInt8(KeyValue + Program.Config.ChairmanAttributesStruct.Field.Business);
            }
            set
            {
                // WriteInt8 takes the value first and the address second, the reverse of the order
                // used in the read call above.
                GameInterface.ProcessInterface.WriteInt8(value, KeyValue + Program.Config.ChairmanAttributesStruct.Field.Business);
            }
        }
        public SByte Interference
        {
            get
            {
                return GameInterface.ProcessInterface.ReadInt8(KeyValue + Program.Config.ChairmanAttributesStruct.Field.Interference);
            }
            set
            {
                // Interference uses its own configured offset; apart from that it follows the same
                // read-and-write pattern as Business.
                GameInterface.ProcessInterface.WriteInt8(value, KeyValue + Program.Config.ChairmanAttributesStruct.Field.Interference);
            }
        }
        public SByte Patience
        {
            get
            {
                return GameInterface.ProcessInterface.ReadInt8(KeyValue + Program.Config.ChairmanAttributesStruct.Field.Patience);
            }
            set
            {
                GameInterface.ProcessInterface.WriteInt8(value, KeyValue + Program.Config.ChairmanAttributesStruct.Field.Patience);
            }
        }
        /// <summary>
        /// Resources is the last of the four fields. Adding a field here means adding a matching
        /// offset to ChairmanAttributesStruct.Field, and SaveToFile will write it through
        /// reflection with no other change.
        /// </summary>
        public SByte Resources
        {
            get
            {
                return GameInterface.ProcessInterface.ReadInt8(KeyValue + Program.Config.ChairmanAttributesStruct.Field.Resources);
            }
            set
            {
                GameInterface.ProcessInterface.WriteInt8(value, KeyValue + Program.Config.ChairmanAttributesStruct.Field.Resources);
            }
        }
    }
}
