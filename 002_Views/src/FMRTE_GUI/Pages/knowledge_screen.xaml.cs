/*
 * Shows and edits the knowledge entries of a non-playing staff member chosen by memory address.
 * load matches the address against ObjectManager.NonPlayingStaff and reads that staff member's
 * Knowledge list into KnowledgeList. initKnowledge then rebuilds grid with one userKnowledge
 * control per entry. save asks each of those controls to write itself back and returns a localized
 * success string. checkIfIsLangFile is a separate helper that reads descriptive attributes from
 * the Info section of an XML file into a LangInfo.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using FMRTE_GUI.UserControls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for knowledge_screen.xaml
    /// </summary>
    partial class knowledge_screen : basePage
    {
        /// <summary>
        /// Returns the readonly backing collection, so bindings always see the same instance even
        /// when its contents change.
        /// </summary>
        public ObservableCollection<LangInfo> LangCollection { get { return _LangCollection; } }
        private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();

        /// <summary>
        /// Returns a LangInfo filled from the first Info element of XML file p. It returns null
        /// when the file has no Info element or cannot be read, and a read error is also shown in a
        /// message box.
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            LangInfo newLang = new LangInfo();
            newLang.FileName = p;
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(p);
                // With no resolver, external resources the document references, such as a DTD, are
                // not fetched.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    XmlNodeType nType = reader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (reader.Name == "Info")
                        {
                            // This loop runs to the end of the document rather than to the close
                            // of Info, so matching elements found anywhere after Info are also
                            // read, and the last one sets each field.
                            while (reader.Read())
                            {
                                nType = reader.NodeType;
                                if (nType == XmlNodeType.Element)
                                {
                                    if (reader.Name == "Author")
                                    {
                                        // Each field takes the element's val attribute; a missing
                                        // attribute leaves the field null.
                                        newLang.Author = reader.GetAttribute("val");
                                    }
                                    else if (reader.Name == "Version")
                                    {
                                        newLang.Version = reader.GetAttribute("val");
                                    }
                                    else if (reader.Name == "Contact")
                                    {
                                        newLang.Contact = reader.GetAttribute("val");
                                    }
                                    else if (reader.Name == "Lang")
                                    {
                                        newLang.LangName = reader.GetAttribute("val");
                                    }
                                    else if (reader.Name == "Description")
                                    {
                                        newLang.Description = reader.GetAttribute("val");
                                    }
                                }
                            }

                            return newLang;
                        }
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
                // Closing here covers all three exits: the return inside the loop, the exception
                // path and the fall-through.
                if (reader != null)
                    reader.Close();
            }
            return null;
        }
        /// <summary>
        /// Data holder for one parsed file; every property except FileName comes from a val
        /// attribute and may be null.
        /// </summary>
        public class LangInfo
        {
            public string LangName { get; set; }
            public string Author { get; set; }
            public string Version { get; set; }
            public string Contact { get; set; }
            public string Description { get; set; }
            public string FileName { get; set; }
        }
        /// <summary>
        /// Stays null until a load resolves a staff member; while it is null, initKnowledge does
        /// nothing.
        /// </summary>
        private List<Knowledge> KnowledgeList;
        public override void load(int ptr)
        {
            try
            {
                // Only an address of the loaded staff is read as Staff; otherwise
                // KnowledgeList keeps its previous value, which is null on the first load.
                if (ObjectManager.NonPlayingStaff.Find(p => p.MemoryAddress == ptr) != null)
                {
                    Staff player = new Staff(ptr);
                    KnowledgeList = player.Knowledge;
                }
                initKnowledge();

            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed, and the page is not reset.
                MessageBox.Show(ex.Message);
            }
        }

        private void initKnowledge()
        {
            if (KnowledgeList != null)
            {
                // Clearing first keeps a reload from stacking new controls on top of the previous
                // staff member's controls.
                grid.Children.Clear();
                foreach (Knowledge knowledge in KnowledgeList)
                {
                    userKnowledge userKnowledge = new userKnowledge();
                    userKnowledge.knowledge = knowledge;
                    // The entry is assigned through the knowledge property before load is called
                    // on the control.
                    userKnowledge.load();
                    grid.Children.Add(userKnowledge);
                }


            }
        }
        public override string save()
        {
            // The cast in the foreach needs every child of grid to be a userKnowledge, which
            // initKnowledge keeps true after it clears the grid; any other child would throw
            // InvalidCastException.
            foreach (userKnowledge userKnowledge in grid.Children)
            {
                userKnowledge.save();
            }

            // The returned message is looked up by key through mainFrm.
            return mainFrm.getString("KNOWLEDGESAVESUCCESSFULL");
        }
        public knowledge_screen()
        {
            InitializeComponent();
        }
    }
}
