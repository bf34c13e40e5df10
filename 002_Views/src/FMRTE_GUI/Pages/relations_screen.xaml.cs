/*
 * Shows and edits the relations of one game object, found by its memory address. load works out
 * the object's kind by searching the ObjectManager lists in a fixed order: players, gamers,
 * non-playing staff, clubs, then agents. It keeps the address, the kind and the relation list.
 * initRelations then fills grid with one userRelation control per relation and shows the current
 * count against the maximum. The add button asks the object for a new relation and appends a
 * control for it, and save tells every control in grid to save itself.
 */
using System;
using FMRTE_Framework.DataManagment;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework;
using FMRTE_GUI.UserControls;
using System.Xml;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Logique d'interaction pour relations_screen.xaml
    /// </summary>
    partial class relations_screen : basePage
    {
        #region entity type enum
        /// <summary>
        /// Kind chosen in load; it decides which wrapper class initRelations and
        /// btnNewRelation_Click build to read counts and add relations. Gamers and non-playing
        /// staff both map to Staff.
        /// </summary>
        private enum ObjectType { Player, PlayerStaff, Staff, Club, Agent };
        #endregion

        #region class members

        /// <summary>
        /// Passed to every userRelation.load call; load sets it to true and then clears it only for
        /// clubs and agents.
        /// </summary>
        private bool isPerson = false;
        /// <summary>
        /// Taken from the wrapper that load builds; while it is null, initRelations leaves the grid
        /// and labels untouched.
        /// </summary>
        private List<Relation> Relations = null;

        /// <summary>
        /// Address of the edited object; whenever counts are needed or a relation is added, a new
        /// wrapper is built from this address rather than an earlier one being kept.
        /// </summary>
        private int mainObjectAddress = 0;
        private ObjectType mainObjectType = ObjectType.Player;
        #endregion

        #region ctor
        public relations_screen()
        {
            InitializeComponent();
        }
        #endregion

        #region internal members

        private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();

        public ObservableCollection<LangInfo> LangCollection
        {
            get { return _LangCollection; }
        }

        /// <summary>
        /// Streams the XML file at p until the first Identification element. From there it reads
        /// every later element to the end of the document and copies the value attribute of name,
        /// version, contact, languageName and description into a LangInfo. A later element with one
        /// of those names overwrites an earlier one. Any read error shows a message box and returns
        /// null.
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            LangInfo result = new LangInfo();
            result.FileName = p;

            XmlTextReader xmlReader = null;
            try
            {
                xmlReader = new XmlTextReader(p);
                // A null resolver keeps the reader from fetching external resources, such as a
                // DTD, that the file refers to.
                xmlReader.XmlResolver = null;
            XmlNodeType xmlNodeType = XmlNodeType.None;
                while (xmlReader.Read())
                {
                    xmlNodeType = xmlReader.NodeType;
                    if (xmlNodeType == XmlNodeType.Element && xmlReader.Name == "Identification")
                    {
                        while (xmlReader.Read())
                        {
                            xmlNodeType = xmlReader.NodeType;
                            if (xmlNodeType == XmlNodeType.Element)
                            {
                                if (xmlReader.Name == "name")
                                {
                                    result.Author = xmlReader.GetAttribute("value");
                                }
                                else if (xmlReader.Name == "version")
                                {
                                    result.Version = xmlReader.GetAttribute("value");
                                }
                                else if (xmlReader.Name == "contact")
                                {
                                    result.Contact = xmlReader.GetAttribute("value");
                                }
                                else if (xmlReader.Name == "languageName")
                                {
                                    result.LangName = xmlReader.GetAttribute("value");
                                }
                                else if (xmlReader.Name == "description")
                                {
                                    result.Description = xmlReader.GetAttribute("value");
                                }
                            }
                        }
                        // The inner loop has already consumed the rest of the document here; the
                        // finally block closes the reader before the result is returned.
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }

            // Reached only when the document has no Identification element, so the file is not
            // treated as a language file.
            return null;
        }
        #endregion

        #region basepage methods
        public override void load(int ptr)
        {
            try
            {
                // Hidden until initRelations has compared the count with the maximum.
                btnNewRelation.Visibility = System.Windows.Visibility.Collapsed;

                this.mainObjectAddress = ptr;
                // Default for people; only the club and agent branches below clear it.
                isPerson = true;

                Player player = null, apl = null;

                // Players are searched first, and the PlayerStaff check must come before the plain
                // Player branch: a PlayerStaff also passes the non-null test, so reversing them
                // would treat it as an ordinary Player.
                player = ObjectManager.Players.Find(p => p.MemoryAddress == ptr);
                if (player != null && player is PlayerStaff)
                {
                    // A fresh wrapper is built from ptr instead of using the entry found in the
                    // list.
                    apl = new PlayerStaff(ptr);
                    Relations = (apl as PlayerStaff).Relations;
                    this.mainObjectType = ObjectType.PlayerStaff;
                }
                else if (player != null)
                {
                    apl = new Player(ptr);
                    Relations = apl.Relations;
                    this.mainObjectType = ObjectType.Player;
                }
                else if (ObjectManager.Gamers.Find(p => p.MemoryAddress == ptr) != null)
                {
                    // Gamers are recorded as Staff, so later counts and additions for them go
                    // through a Staff wrapper at the same address.
                    Gamer gamer = new Gamer(ptr);
                    Relations = gamer.Relations;
                    this.mainObjectType = ObjectType.Staff;
                }
                else if (ObjectManager.NonPlayingStaff.Find(p => p.MemoryAddress == ptr) != null)
                {
                    Staff staff = new Staff(ptr);
                    Relations = staff.Relations;
                    this.mainObjectType = ObjectType.Staff;
                }
                else if (ObjectManager.Clubs.Find(p => p.MemoryAddress == ptr) != null)
                {
                    Club club = new Club(ptr);
                    Relations = club.Relations;
                    isPerson = false;
                    this.mainObjectType = ObjectType.Club;
                }
                else if (ObjectManager.Agents.Find(p => p.MemoryAddress == ptr) != null)
                {
                    Agent agent = new Agent(ptr);
                    Relations = agent.Relations;
                    isPerson = false;
                    this.mainObjectType = ObjectType.Agent;
                }

                initRelations();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Rebuilds grid from Relations. RelationsTotal and MaxRelations come from a new wrapper
        /// chosen by mainObjectType. The add button stays visible only while the count is below the
        /// maximum: 3 of 5 shows it, 5 of 5 hides it.
        /// </summary>
        private void initRelations()
        {
            int rCount = 0, maxRelations = 0;
            if (Relations != null)
            {
                // Cleared first so that calling load again does not leave the previous object's
                // controls in the grid.
                grid.Children.Clear();

                switch (mainObjectType)
                {
                    case ObjectType.Club:
                        Club club = new Club(this.mainObjectAddress);
                        rCount = club.RelationsTotal;
                        maxRelations = club.MaxRelations;
                        break;
                    case ObjectType.Player:
                        Player player = new Player(this.mainObjectAddress);
                        rCount = player.RelationsTotal;
                        maxRelations = player.MaxRelations;
                        break;
                    case ObjectType.PlayerStaff:
                        PlayerStaff playerStaff = new PlayerStaff(this.mainObjectAddress);
                        rCount = playerStaff.RelationsTotal;
                        maxRelations = playerStaff.MaxRelations;
                        break;
                    case ObjectType.Staff:
                        Staff staff = new Staff(this.mainObjectAddress);
                        rCount = staff.RelationsTotal;
                        maxRelations = staff.MaxRelations;
                        break;
                    case ObjectType.Agent:
                        Agent agent = new Agent(this.mainObjectAddress);
                        rCount = agent.RelationsTotal;
                        maxRelations = agent.MaxRelations;
                        break;
                }

                // Concatenating with an empty string turns the integer into text for the label.
                this.lblCurrently.Content = "" + rCount;
                this.lblMaxRelations.Content = "" + maxRelations;
                if (rCount < maxRelations)
                {
                    btnNewRelation.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    btnNewRelation.Visibility = System.Windows.Visibility.Collapsed;
                }

                foreach (Relation relation in Relations)
                {
                    // Each control gets the same isPerson flag, so all rows on the page are loaded
                    // in the same mode.
                    userRelation ctrl = new userRelation();
                    ctrl.relation = relation;
                    ctrl.load(isPerson);
                    grid.Children.Add(ctrl);
                }
            }
        }

        /// <summary>
        /// Every child of grid is cast to userRelation. This holds because only initRelations and
        /// the add handler put children there, and both add userRelation controls. The returned
        /// text is looked up through mainFrm.getString under the SAVEPAGE.RELATIONS key.
        /// </summary>
        public override string save()
        {
            foreach (userRelation relation in grid.Children)
            {
                relation.save();
            }
            return mainFrm.getString("SAVEPAGE.RELATIONS");
        }
        #endregion

        /// <summary>
        /// Adds a relation through a new wrapper for the current kind, then reads the counts after
        /// the addition. For example, 4 of 5 becomes 5 of 5 and the button collapses, which blocks
        /// another add.
        /// </summary>
        private void btnNewRelation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FMRTE_Framework.GameObjects.Relation relation = null;
                int rCount = 0, maxRelations = 0;
                switch (mainObjectType)
                {
                    case ObjectType.Club:
                        Club club = new Club(this.mainObjectAddress);
                        relation = club.AddNewRelation();
                        rCount = club.RelationsTotal;
                        maxRelations = club.MaxRelations;
                        break;
                    case ObjectType.Player:
                        Player player = new Player(this.mainObjectAddress);
                        relation = player.AddNewRelation();
                        rCount = player.RelationsTotal;
                        maxRelations = player.MaxRelations;
                        break;
                    case ObjectType.PlayerStaff:
                        PlayerStaff playerStaff = new PlayerStaff(this.mainObjectAddress);
                        relation = playerStaff.AddNewRelation();
                        rCount = playerStaff.RelationsTotal;
                        maxRelations = playerStaff.MaxRelations;
                        break;
                    case ObjectType.Staff:
                        Staff staff = new Staff(this.mainObjectAddress);
                        relation = staff.AddNewRelation();
                        rCount = staff.RelationsTotal;
                        maxRelations = staff.MaxRelations;
                        break;
                    case ObjectType.Agent:
                        Agent agent = new Agent(this.mainObjectAddress);
                        relation = agent.AddNewRelation();
                        rCount = agent.RelationsTotal;
                        maxRelations = agent.MaxRelations;
                        break;
                }

                // The labels and button are updated even when AddNewRelation returned null.
                this.lblCurrently.Content = "" + rCount;
                this.lblMaxRelations.Content = "" + maxRelations;
                if (rCount < maxRelations)
                {
                    btnNewRelation.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    btnNewRelation.Visibility = System.Windows.Visibility.Collapsed;
                }

                // A control is appended only for a relation that was actually returned; the
                // existing rows are kept rather than rebuilt.
                if (relation != null)
                {
                    userRelation ctrl = new userRelation();
                    ctrl.relation = relation;
                    ctrl.load(isPerson);
                    grid.Children.Add(ctrl);
                }
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and also written to the error log through
                // mainFrm.
                MessageBox.Show(ex.Message);
                mainFrm.createErrorLog(ex);
            }
        }

        #region data classes for contain text fields
        /// <summary>
        /// Holds the metadata read by checkIfIsLangFile; any property whose element is absent from
        /// the file stays null, and FileName holds the path that was read.
        /// </summary>
        public class LangInfo
        {
            private string _LangName;
            private string _Author;
            private string _Version;
            private string _Contact;
            private string _Description;
            private string _FileName;
            public string LangName { get { return _LangName; } set { _LangName = value; } }
            public string Author { get { return _Author; } set { _Author = value; } }
            public string Version { get { return _Version; } set { _Version = value; } }
            public string Contact { get { return _Contact; } set { _Contact = value; } }
            public string Description { get { return _Description; } set { _Description = value; } }
            public string FileName { get { return _FileName; } set { _FileName = value; } }
        }
        #endregion
    }
}
