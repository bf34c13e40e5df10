/*
 * Shows a nation's transfer preferences on a page and writes them back. load builds a Nation from
 * a pointer, then fills one stack panel with a control for each nation preference and another with
 * a control for each continent preference. save later walks both panels and has each control write
 * its own value back, so save has nothing to write until load has filled the panels. The page also
 * holds a collection of language-file descriptions and a reader that pulls a language file's
 * header out of its XML.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Interop;

using System.Xml;
namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for nation_TransferPreferences.xaml
    /// </summary>
    partial class nation_TransferPreferences : basePage
    {
        private Nation currentN;
        private List<NationTransferPreference> nationsPrefs= null;
        private List<ContinentTransferPreference> continentsPrefs= null;
        public class LangInfo
        {
            public string LangName {get; set;}
            public string Author {get; set;}
            public string Version {get; set;}
            public string Contact {get; set;}
            public string Description {get; set;}
            public string FileName {get; set;}
            }
        private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();
        public ObservableCollection<LangInfo> LangCollection
        {
            get { return _LangCollection; }
        }

        public nation_TransferPreferences()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Returns the header once the first TranslationTable element is found. After that element,
        /// every later element in the document is read, so an Author, Version, Contact,
        /// LanguageName or Description anywhere after it sets its field from its Text attribute. A
        /// repeated element overwrites the earlier value. A file with no TranslationTable element
        /// gives null, and so does a read error, after its message is shown.
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            XmlTextReader reader = null;
            XmlNodeType nType = XmlNodeType.None;
            LangInfo ret = new LangInfo();
            ret.FileName = p;
            try
            {
                reader = new XmlTextReader(p);
                while (reader.Read())
                {
                    nType =  reader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (reader.Name == "TranslationTable")
                        {
                            while (reader.Read())
                            {
                                nType = reader.NodeType;
                                if (nType == XmlNodeType.Element)
                                {
                                    if (reader.Name == "Author")
                                        ret.Author = reader.GetAttribute("Text");
                                    else if (reader.Name == "Version")
                                        ret.Version = reader.GetAttribute("Text");
                                    else if (reader.Name == "Contact")
                                        ret.Contact = reader.GetAttribute("Text");
                                    else if (reader.Name == "LanguageName")
                                        ret.LangName = reader.GetAttribute("Text");
                                    else if (reader.Name == "Description")
                                        ret.Description = reader.GetAttribute("Text");
                                    
                                }
                            }
                            return ret;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
            finally
            {
                // The finally block closes the reader on every path, including the early return
                // and the error return.
                if (reader != null)
                    reader.Close();
            }
            return null;
        }

        public override void load(int ptr)
        {
            try
            {
                currentN = new Nation(ptr);
                nationsPrefs = currentN.NationTransferPreferences;
                continentsPrefs = currentN.ContinentTransferPreferences;
                // Either list may be null, and a null list leaves its panel as it was. A non-null
                // list replaces the panel's controls, so an empty list just clears the panel.
                if (nationsPrefs != null)
                {
                    stackNations.Children.Clear();
                    userNationTransferPreference toAdd;
                    foreach (NationTransferPreference p in nationsPrefs)
                    {
                        toAdd = new userNationTransferPreference();
                        toAdd.load(p);
                        stackNations.Children.Add(toAdd);
                    }
                }
                if (continentsPrefs != null)
                {
                    stackContinent.Children.Clear();
                    userContinentTransferPreference toAdd;
                    foreach (ContinentTransferPreference p in continentsPrefs)
                    {
                        toAdd = new userContinentTransferPreference();
                        toAdd.load(p);
                        stackContinent.Children.Add(toAdd);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including one while building the Nation, is shown and logged, and
                // any controls already added stay on the page.
                MessageBox.Show(e.Message);
                mainFrm.createErrorLog(e);
            }
        }
        public override string save()
        {
            // Each child is cast to the control type that load put there, so only those controls
            // may sit in the panels. The text returned is the success message looked up by its
            // key.
            foreach (var a in stackNations.Children)
            {
                ((userNationTransferPreference)a).save();
            }

            foreach (var a in stackContinent.Children)
            {
                ((userContinentTransferPreference)a).save();
            }
            return mainFrm.getString("nationTransferPreferencesSaveSuccess");
        }
    }
}
