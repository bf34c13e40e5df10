/*
 * Shows and edits the languages a person speaks, given the person's memory address. load builds a
 * Person from the address and keeps its Languages list. initLanguages then rebuilds grid with one
 * userLanguageSpoken control per entry, and each control is loaded from its entry's own memory
 * address. save asks every control to write back and returns a localized success string.
 * checkIfIsLangFile and LangInfo read descriptive val attributes from the Info section of an XML
 * file.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for languages_spoken.xaml
    /// </summary>
    partial class languages_spoken : basePage
    {
        /// <summary>
        /// The backing field is readonly, so this property always returns the same instance.
        /// </summary>
        public ObservableCollection<LangInfo> LangCollection { get { return _LangCollection; } }
        private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();

        /// <summary>
        /// Returns null on a read error, after showing a message box. It also returns null when no
        /// Info element appears before the end of the file.
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            LangInfo newLang = new LangInfo();
            newLang.FileName = p;
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(p);
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    XmlNodeType nType = reader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (reader.Name == "Info")
                        {
                            // Reads on to the end of the file, not just the children of Info, so
                            // the last matching element anywhere after Info sets each field.
                            while (reader.Read())
                            {
                                nType = reader.NodeType;
                                if (nType == XmlNodeType.Element)
                                {
                                    if (reader.Name == "Author")
                                    {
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
                // Runs on every exit path, including the return inside the loop.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return null;
        }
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
        /// Null until load succeeds; while it is null, initLanguages leaves grid untouched.
        /// </summary>
        private List<LanguageSpoken> Languages;
        public override void load(int ptr)
        {
            try
            {
                // Unlike the knowledge page, this does not check the address against any list
                // before wrapping it.
                Person player = new Person(ptr);
                Languages = player.Languages;
                initLanguages();

            }
            catch (Exception ex)
            {
                // Exceptions are reported and swallowed, and the page is not reset.
                MessageBox.Show(ex.Message);
            }
        }

        private void initLanguages()
        {
            if (Languages != null)
            {
                grid.Children.Clear();
                foreach (LanguageSpoken lang in Languages)
                {
                    userLanguageSpoken userLanguage = new userLanguageSpoken();
                    // Each control is loaded from the entry's memory address rather than being
                    // handed the LanguageSpoken object.
                    userLanguage.load(lang.MemoryAddress);
                        grid.Children.Add(userLanguage);
                }


            }
        }
        public override string save()
        {
            // The foreach cast expects only userLanguageSpoken children, as initLanguages leaves
            // them after clearing; any other child type would throw InvalidCastException.
            foreach (userLanguageSpoken userLang in grid.Children)
            {
                userLang.save();
            }

            return mainFrm.getString("LANGUAGESAVESUCCESSFUL");
        }
        public languages_spoken()
        {
            InitializeComponent();
        }
    }
}
