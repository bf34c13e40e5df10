/*
 * Shows and edits the three TacticFamiliarity entries of a club or nation in a WPF page. load
 * works out from the address whether it is a nation or a club. It then wires each entry's eight
 * values to a text box with an explicit-update binding, and copies each value once into a matching
 * progress bar. Dragging a bar with the left button rewrites the text box beside it, while save
 * hands the whole page to Common.SaveFields. A nested LangInfo type and checkIfIsLangFile read
 * metadata from a translation XML file into that type.
 */
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using System.Windows.Data;
using System.Xml;
using FMRTE_Framework.Converters;
using System.Windows.Input;

namespace FMRTE_GUI.Pages
{
    partial class club_MatchPreparation : basePage
    {
        /// <summary>
        /// Plain holder for metadata read from one translation file. Each property is a get/set
        /// pair over its own field with no checks, so any of them can stay null.
        /// </summary>
        public class LangInfo
        {
            string _LangName, _Author, _Version, _Contact, _Description, _FileName;
            public string LangName
            {
                get { return _LangName; }
                set { _LangName = value; }
            }

            public string Author
            {
                get { return _Author; }
                set { _Author = value; }
            }

            public string Version
            {
                get { return _Version; }
                set { _Version = value; }
            }

            public string Contact
            {
                get { return _Contact; }
                set { _Contact = value; }
            }

            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }

            public string FileName
            {
                get { return _FileName; }
                set { _FileName = value; }
            }

        }

        /// <summary>
        /// Backing store for LangCollection. The reference is readonly, so anything bound to the
        /// property keeps seeing the same collection instance.
        /// </summary>
        private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();
        /// <summary>
        /// Entries from the last load call, replaced on each load. Index 0, 1 and 2 feed the
        /// controls whose names end in _1, _2 and _3, through their DataContext.
        /// </summary>
        private List<TacticFamiliarity> MatchPreparation;

        public club_MatchPreparation()
        {
            InitializeComponent();            
        }

        public ObservableCollection<LangInfo> LangCollection
        {
            get
            {
                return _LangCollection;
            }
        }

        /// <summary>
        /// Returns a LangInfo for file p if the file holds an element named wpfTranslationLanguage,
        /// else null. FileName is set before parsing, so a returned object always carries the path.
        /// Any read or parse error shows its message and yields null, and the finally block closes
        /// the reader whether or not parsing succeeded.
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            XmlTextReader XmlReader = null;
            XmlNodeType nType;
            LangInfo l = new LangInfo();
            l.FileName = p; 
            try
            {
                XmlReader = new XmlTextReader(p);
                // Clearing the resolver keeps the reader from fetching external resources, such as
                // a DTD named in the file.
                XmlReader.XmlResolver = null;
                
                while (XmlReader.Read())
                {
                    nType = XmlReader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (XmlReader.Name == "wpfTranslationLanguage")//main xml tag
                        {
                            // The inner loop starts on the wpfTranslationLanguage element itself
                            // and runs to the end of the document, so metadata elements are picked
                            // up anywhere after it, even past its closing tag. If a name appears
                            // twice, the later value wins; an element without a value attribute
                            // sets that property to null.
                            do
                            {
                                nType = XmlReader.NodeType;
                                if (nType == XmlNodeType.Element)
                                {
                                    if (XmlReader.Name == "author")//Author
                                    {
                                        l.Author = XmlReader.GetAttribute("value");
                                    }
                                    else if (XmlReader.Name == "version")//Version
                                    {
                                        l.Version = XmlReader.GetAttribute("value");
                                    }
                                    else if (XmlReader.Name == "contacts")//Contacts
                                    {
                                        l.Contact = XmlReader.GetAttribute("value");
                                    }
                                    else if (XmlReader.Name == "langName")//Lang name
                                    {
                                        l.LangName = XmlReader.GetAttribute("value");
                                    }
                                    else if (XmlReader.Name == "description")//Description
                                    {
                                        l.Description = XmlReader.GetAttribute("value");
                                    }
                                }
                            } while (XmlReader.Read());
                            // Reached only after the whole file has been read, so the outer loop
                            // never resumes.
                            return l;
                        }                        
                    }
                }
                // No wpfTranslationLanguage element was found anywhere in the file.
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                if (XmlReader != null)
                    XmlReader.Close();
            }
        }

        /// <summary>
        /// ptr is compared with the MemoryAddress of each known country. A match loads it as a
        /// Nation, and anything else is loaded as a Club.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                if ((ObjectManager.Countries.Find(p => p.MemoryAddress == ptr)) != null)
                    MatchPreparation = new Nation(ptr).MatchPreparation;
                else
                    MatchPreparation = new Club(ptr).MatchPreparation;
                           
                 // Controls are wired only when exactly three entries exist. A null list or any
                 // other count leaves the controls as they were, and no message is shown.
                 if (MatchPreparation != null && MatchPreparation.Count == 3)
                {
                    txtFormation_1.DataContext = MatchPreparation[0];
                    // With the Explicit trigger, typing into the box does not change the
                    // TacticFamiliarity object. The value is written back only when UpdateSource
                    // is called on this binding.
                    txtFormation_1.SetBinding(TextBox.TextProperty, new Binding("Formation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    // The bar gets a one-time copy of the value, not a binding, so later edits in
                    // the box do not move it.
                    pFormation_1.Value = MatchPreparation[0].Formation;
                    txtMentality_1.DataContext = MatchPreparation[0];
                    txtMentality_1.SetBinding(TextBox.TextProperty, new Binding("Mentality") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pMentality_1.Value = MatchPreparation[0].Mentality;
                    txtPassStyle_1.DataContext = MatchPreparation[0];
                    txtPassStyle_1.SetBinding(TextBox.TextProperty, new Binding("PassingStyle") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pPassingStyle_1.Value = MatchPreparation[0].PassingStyle;
                    txtCreativeFreedom_1.DataContext = MatchPreparation[0];
                    txtCreativeFreedom_1.SetBinding(TextBox.TextProperty, new Binding("CreativeFreedom") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pCreativeFreedom_1.Value = MatchPreparation[0].CreativeFreedom;
                    txtClosingDown_1.DataContext = MatchPreparation[0];
                    txtClosingDown_1.SetBinding(TextBox.TextProperty, new Binding("ClosingDown") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pClosingDown_1.Value = MatchPreparation[0].ClosingDown;
                    txtMarking_1.DataContext = MatchPreparation[0];
                    txtMarking_1.SetBinding(TextBox.TextProperty, new Binding("Marking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pMarking_1.Value = MatchPreparation[0].Marking;
                    txtTempo_1.DataContext = MatchPreparation[0];
                    txtTempo_1.SetBinding(TextBox.TextProperty, new Binding("Tempo") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pTempo_1.Value = MatchPreparation[0].Tempo;
                    txtWidth_1.DataContext = MatchPreparation[0];
                    txtWidth_1.SetBinding(TextBox.TextProperty, new Binding("Width") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pWidth_1.Value = MatchPreparation[0].Width;
                    // The same eight fields for the second entry, on controls ending in _2.
                    txtFormation_2.DataContext = MatchPreparation[1];
                    txtFormation_2.SetBinding(TextBox.TextProperty, new Binding("Formation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pFormation_2.Value = MatchPreparation[1].Formation;
                    txtMentality_2.DataContext = MatchPreparation[1];
                    txtMentality_2.SetBinding(TextBox.TextProperty, new Binding("Mentality") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pMentality_2.Value = MatchPreparation[1].Mentality;
                    txtPassStyle_2.DataContext = MatchPreparation[1];
                    txtPassStyle_2.SetBinding(TextBox.TextProperty, new Binding("PassingStyle") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pPassingStyle_2.Value = MatchPreparation[1].PassingStyle;
                    txtCreativeFreedom_2.DataContext = MatchPreparation[1];
                    txtCreativeFreedom_2.SetBinding(TextBox.TextProperty, new Binding("CreativeFreedom") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pCreativeFreedom_2.Value = MatchPreparation[1].CreativeFreedom;
                    txtClosingDown_2.DataContext = MatchPreparation[1];
                    txtClosingDown_2.SetBinding(TextBox.TextProperty, new Binding("ClosingDown") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pClosingDown_2.Value = MatchPreparation[1].ClosingDown;
                    txtMarking_2.DataContext = MatchPreparation[1];
                    txtMarking_2.SetBinding(TextBox.TextProperty, new Binding("Marking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pMarking_2.Value = MatchPreparation[1].Marking;
                    txtTempo_2.DataContext = MatchPreparation[1];
                    txtTempo_2.SetBinding(TextBox.TextProperty, new Binding("Tempo") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pTempo_2.Value = MatchPreparation[1].Tempo;
                    txtWidth_2.DataContext = MatchPreparation[1];
                    txtWidth_2.SetBinding(TextBox.TextProperty, new Binding("Width") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pWidth_2.Value = MatchPreparation[1].Width;
                    // The same eight fields for the third entry, on controls ending in _3.
                    txtFormation_3.DataContext = MatchPreparation[2];
                    txtFormation_3.SetBinding(TextBox.TextProperty, new Binding("Formation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pFormation_3.Value = MatchPreparation[2].Formation;
                    txtMentality_3.DataContext = MatchPreparation[2];
                    txtMentality_3.SetBinding(TextBox.TextProperty, new Binding("Mentality") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pMentality_3.Value = MatchPreparation[2].Mentality;
                    txtPassStyle_3.DataContext = MatchPreparation[2];
                    txtPassStyle_3.SetBinding(TextBox.TextProperty, new Binding("PassingStyle") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pPassingStyle_3.Value = MatchPreparation[2].PassingStyle;
                    txtCreativeFreedom_3.DataContext = MatchPreparation[2];
                    txtCreativeFreedom_3.SetBinding(TextBox.TextProperty, new Binding("CreativeFreedom") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pCreativeFreedom_3.Value = MatchPreparation[2].CreativeFreedom;
                    txtClosingDown_3.DataContext = MatchPreparation[2];
                    txtClosingDown_3.SetBinding(TextBox.TextProperty, new Binding("ClosingDown") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pClosingDown_3.Value = MatchPreparation[2].ClosingDown;
                    txtMarking_3.DataContext = MatchPreparation[2];
                    txtMarking_3.SetBinding(TextBox.TextProperty, new Binding("Marking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pMarking_3.Value = MatchPreparation[2].Marking;
                    txtTempo_3.DataContext = MatchPreparation[2];
                    txtTempo_3.SetBinding(TextBox.TextProperty, new Binding("Tempo") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pTempo_3.Value = MatchPreparation[2].Tempo;
                    txtWidth_3.DataContext = MatchPreparation[2];
                    txtWidth_3.SetBinding(TextBox.TextProperty, new Binding("Width") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    pWidth_3.Value = MatchPreparation[2].Width;
                }
            }
            catch (Exception ex)
            {
                // An exception part way through leaves the earlier controls bound and the rest
                // unchanged.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Passes 0 and the page to Common.SaveFields, then returns the localized text stored under
        /// pagesAdditionalInfo to the caller.
        /// </summary>
        public override string save()
        {
            Common.SaveFields(0, this);
            return mainFrm.getString("pagesAdditionalInfo");
        }

        private void progValue_MouseMove(object sender, MouseEventArgs e)
        {
            // Acts only while the left button is held over a ProgressBar. Plain hover or any other
            // sender does nothing.
            if (!(sender is ProgressBar) || e.LeftButton != MouseButtonState.Pressed)
                return;
            ProgressBar pb = (ProgressBar)sender;
            double mX = e.GetPosition(pb).X;
            // Mouse X as a percentage of the bar's width. Example: X 150 on a 200-wide bar gives
            // 75, and X 199 gives 99.5, which the check below turns into 100.
            Double tmpV = (mX * 100) / pb.ActualWidth;
            if (tmpV >= 99)  // ho messo 99 e non 100 perché così risolvo il problema
                    // che pur essendoci il controllo sul minimo e massimo, essendo il 
                    //driver troppo veloce nello spostamento, accerchia i limiti
                tmpV = 100;            
            // The cast truncates, so 75.9 becomes 75 before it reaches the bar.
            pb.Value = (int)tmpV;            
            // Only the box beside the dragged bar is rewritten, so text typed into other boxes is
            // kept. The bars carry no binding, so this is the only path from a drag to the text.
            TextBox box = FindName("txt" + pb.Name.Substring(1).Replace("PassingStyle", "PassStyle")) as TextBox;
            // If the name maps to no text box, the bar still moves but no text changes. The box
            // shows the bar's Value after the bar has coerced it into its own range.
            if (box != null) box.Text = "" + pb.Value;
        }
    }
}
