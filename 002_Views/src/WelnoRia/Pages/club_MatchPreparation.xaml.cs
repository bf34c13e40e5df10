/*
 * Loads a club's three match-preparation tactic records and shows each of eight settings twice, as
 * a text box and as a progress bar. load binds every text box to its record with an explicit
 * update trigger, so typed text reaches the record only when UpdateSource is called on the
 * binding. The bars get a one-off copy of each value. Dragging a bar sets it to 0–100 and copies
 * that number into the matching text box, found by name. save hands the page to Common.SaveFields
 * and returns a string from mainFrm.getString. A separate helper reads the author, version and
 * other header data from an XML file's LangInfo element into a LangInfo object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Documents;
using FMRTE_Framework.DBRoutines;
using FMRTE_Framework.Converters;
using FMRTE_Framework.IntrovertedStuff;
using WelnoRia.General.ControlObjects;
using OfmWPF;

using FMRTE_Framework.GameObjects;

namespace WelnoRia.Pages
{
    public partial class club_MatchPreparation : basePage
    {
        public club_MatchPreparation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Readonly, so anything bound to LangCollection keeps the same collection instance for the
        /// page's lifetime; entries are added or removed in place.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<club_MatchPreparation.LangInfo> _LangCollection =
            new System.Collections.ObjectModel.ObservableCollection<club_MatchPreparation.LangInfo>();
        public System.Collections.ObjectModel.ObservableCollection<club_MatchPreparation.LangInfo> LangCollection
        {
            get { return this._LangCollection; }
        }

        /// <summary>
        /// Streams the file with XmlTextReader and waits for the first element named LangInfo. From
        /// there it reads every remaining node to the end of the document, not only LangInfo's
        /// children, and copies the Name attribute of any AuthorName, Version, Contact, LangName or
        /// Description element. A later element with one of these names overwrites an earlier
        /// value. Returns null when no LangInfo element exists or reading fails; FileName is always
        /// set to p on the returned object.
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            LangInfo _langInfo = new LangInfo();
            _langInfo.FileName = p;
            System.Xml.XmlTextReader _reader = null;
            try
            {
                _reader = new System.Xml.XmlTextReader(p);
                // With no resolver, the reader does not fetch external resources such as a
                // referenced DTD while parsing.
                _reader.XmlResolver = null;

                while (_reader.Read())
                {
                    switch (_reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element: // The node is an element.
                            if (_reader.Name == "LangInfo")
                            {
                                // This inner loop consumes the rest of the file, so the outer loop
                                // never sees another element after LangInfo is found.
                                while (_reader.Read())
                                {
                                    if (_reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        if (_reader.Name == "AuthorName")
                                        {
                                            // GetAttribute returns null when the element has no
                                            // Name attribute, so that field stays null rather than
                                            // failing.
                                            _langInfo.Author = _reader.GetAttribute("Name");
                                        }
                                        else if (_reader.Name == "Version")
                                        {
                                            _langInfo.Version = _reader.GetAttribute("Name");
                                        }
                                        else if (_reader.Name == "Contact")
                                        {
                                            _langInfo.Contact = _reader.GetAttribute("Name");
                                        }
                                        else if (_reader.Name == "LangName")
                                        {
                                            _langInfo.LangName = _reader.GetAttribute("Name");
                                        }
                                        else if (_reader.Name == "Description")
                                        {
                                            _langInfo.Description = _reader.GetAttribute("Name");
                                        }
                                    }
                                }
                                return _langInfo;
                            }
                            break;
                    }
                }
                // Reached only when the whole file was read without meeting a LangInfo element.
                return null;
            }
            catch (Exception ex)
            {
                // Parse and file errors are shown to the user and reported to the caller as null,
                // the same result as a file without LangInfo.
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                // Runs on every exit, including the early return at the LangInfo branch and the
                // catch path, so the file handle is released.
                if (_reader != null) _reader.Close();
            }
        }

        /// <summary>
        /// Plain holder for one file's header data. Any field whose element was absent stays null.
        /// </summary>
        public class LangInfo
        {
            private string _langName;
            private string _author;
            private string _version;
            private string _contact;
            private string _description;
            private string _fileName;
            public string LangName { get { return _langName; } set { _langName = value; } }
            public string Author { get { return _author; } set { _author = value; } }
            public string Version { get { return _version; } set { _version = value; } }
            public string Contact { get { return _contact; } set { _contact = value; } }
            public string Description { get { return _description; } set { _description = value; } }
            public string FileName { get { return _fileName; } set { _fileName = value; } }
        }

        #region Load
        /// <summary>
        /// Keeps the records from the last successful load. The text boxes' DataContexts point at
        /// these same objects, so committed bindings write into them.
        /// </summary>
        List<TacticFamiliarity> MatchPreparation;
        /// <summary>
        /// ptr is passed straight to the Club constructor; any exception from reading the club or
        /// setting bindings is shown in a message box.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                MatchPreparation = new Club(ptr).MatchPreparation;
                // Indices 0–2 are used below, so only a list of exactly three is shown. With any
                // other count, or null, nothing is touched and the controls keep whatever they
                // showed before, possibly another club's values.
                if (MatchPreparation != null && MatchPreparation.Count == 3)
                {
                    this.txtFormation_1.DataContext = MatchPreparation[0];
                    // With an explicit trigger, typing in the box leaves the record unchanged
                    // until UpdateSource is called for this binding.
                    this.txtFormation_1.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Formation"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    // The bar gets a copy of the value, not a binding. Later changes to the record
                    // do not move the bar, and dragging the bar changes only the text box.
                    this.pFormation_1.Value = MatchPreparation[0].Formation;

                    this.txtMentality_1.DataContext = MatchPreparation[0];
                    this.txtMentality_1.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Mentality"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pMentality_1.Value = MatchPreparation[0].Mentality;

                    // The box uses PassStyle while the bar is named pPassingStyle_1.
                    // progValue_MouseMove maps one name to the other, so renaming either control
                    // breaks the drag-to-text link.
                    this.txtPassStyle_1.DataContext = MatchPreparation[0];
                    this.txtPassStyle_1.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("PassingStyle"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pPassingStyle_1.Value = MatchPreparation[0].PassingStyle;

                    this.txtCreativeFreedom_1.DataContext = MatchPreparation[0];
                    this.txtCreativeFreedom_1.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("CreativeFreedom"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pCreativeFreedom_1.Value = MatchPreparation[0].CreativeFreedom;

                    this.txtClosingDown_1.DataContext = MatchPreparation[0];
                    this.txtClosingDown_1.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("ClosingDown"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pClosingDown_1.Value = MatchPreparation[0].ClosingDown;

                    this.txtMarking_1.DataContext = MatchPreparation[0];
                    this.txtMarking_1.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Marking"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pMarking_1.Value = MatchPreparation[0].Marking;

                    this.txtTempo_1.DataContext = MatchPreparation[0];
                    this.txtTempo_1.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Tempo"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pTempo_1.Value = MatchPreparation[0].Tempo;

                    this.txtWidth_1.DataContext = MatchPreparation[0];
                    this.txtWidth_1.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Width"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pWidth_1.Value = MatchPreparation[0].Width;


                    // Second record, wired exactly like the first but to the _2 controls.
                    this.txtFormation_2.DataContext = MatchPreparation[1];
                    this.txtFormation_2.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Formation"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pFormation_2.Value = MatchPreparation[1].Formation;

                    this.txtMentality_2.DataContext = MatchPreparation[1];
                    this.txtMentality_2.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Mentality"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pMentality_2.Value = MatchPreparation[1].Mentality;

                    this.txtPassStyle_2.DataContext = MatchPreparation[1];
                    this.txtPassStyle_2.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("PassingStyle"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pPassingStyle_2.Value = MatchPreparation[1].PassingStyle;

                    this.txtCreativeFreedom_2.DataContext = MatchPreparation[1];
                    this.txtCreativeFreedom_2.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("CreativeFreedom"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pCreativeFreedom_2.Value = MatchPreparation[1].CreativeFreedom;

                    this.txtClosingDown_2.DataContext = MatchPreparation[1];
                    this.txtClosingDown_2.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("ClosingDown"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pClosingDown_2.Value = MatchPreparation[1].ClosingDown;

                    this.txtMarking_2.DataContext = MatchPreparation[1];
                    this.txtMarking_2.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Marking"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pMarking_2.Value = MatchPreparation[1].Marking;

                    this.txtTempo_2.DataContext = MatchPreparation[1];
                    this.txtTempo_2.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Tempo"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pTempo_2.Value = MatchPreparation[1].Tempo;

                    this.txtWidth_2.DataContext = MatchPreparation[1];
                    this.txtWidth_2.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Width"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pWidth_2.Value = MatchPreparation[1].Width;


                    // Third record, wired to the _3 controls.
                    this.txtFormation_3.DataContext = MatchPreparation[2];
                    this.txtFormation_3.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Formation"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pFormation_3.Value = MatchPreparation[2].Formation;

                    this.txtMentality_3.DataContext = MatchPreparation[2];
                    this.txtMentality_3.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Mentality"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pMentality_3.Value = MatchPreparation[2].Mentality;

                    this.txtPassStyle_3.DataContext = MatchPreparation[2];
                    this.txtPassStyle_3.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("PassingStyle"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pPassingStyle_3.Value = MatchPreparation[2].PassingStyle;

                    this.txtCreativeFreedom_3.DataContext = MatchPreparation[2];
                    this.txtCreativeFreedom_3.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("CreativeFreedom"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pCreativeFreedom_3.Value = MatchPreparation[2].CreativeFreedom;

                    this.txtClosingDown_3.DataContext = MatchPreparation[2];
                    this.txtClosingDown_3.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("ClosingDown"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pClosingDown_3.Value = MatchPreparation[2].ClosingDown;

                    this.txtMarking_3.DataContext = MatchPreparation[2];
                    this.txtMarking_3.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Marking"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pMarking_3.Value = MatchPreparation[2].Marking;

                    this.txtTempo_3.DataContext = MatchPreparation[2];
                    this.txtTempo_3.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Tempo"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pTempo_3.Value = MatchPreparation[2].Tempo;

                    this.txtWidth_3.DataContext = MatchPreparation[2];
                    this.txtWidth_3.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Width"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.pWidth_3.Value = MatchPreparation[2].Width;
                }
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the earlier controls already bound to the new records
                // and the later ones unchanged.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Save


        /// <summary>
        /// The page itself is passed to Common.SaveFields along with 0. The returned text comes
        /// from mainFrm.getString for the given path.
        /// </summary>
        public override string save()
        {
            Common.SaveFields(0, this);
            return mainFrm.getString("/MainWindow/Attributes/Knowledge/SaveMessage/@Name");
        }

        #endregion

        #region swab progBars

        /// <summary>
        /// Only reacts while the left button is held, so a plain hover over a bar changes nothing.
        /// </summary>
        private void progValue_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender is ProgressBar)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    ProgressBar p_ = (ProgressBar)sender;
                    double position = e.GetPosition(p_).X;
                    // Maps the pointer's x position to a percentage of the bar's drawn width. On a
                    // 200-pixel bar, x = 150 gives 75, and x = 150.9 gives 75.45, which the int
                    // cast below truncates to 75.
                    double value = position * 100 / p_.ActualWidth;
                    // Snaps the top end, since the last pixel is hard to hit. On a 200-pixel bar,
                    // x = 198 gives 99, which becomes 100.
                    if (value >= 99) value = 100;
                    p_.Value = (int)value;
                    // Rewrites only the box next to the dragged bar. Text typed into other boxes
                    // is kept.
                    TextBox t_ = this.FindName("txt" + p_.Name.Substring(1).Replace("PassingStyle", "PassStyle")) as TextBox;
                    // The box name is derived from the bar name: "pWidth_2" becomes "txtWidth_2",
                    // and "pPassingStyle_1" becomes "txtPassStyle_1". When no such box exists,
                    // FindName returns null and only the bar changes. The new text still reaches
                    // the record only through the explicit binding update.
                    if (t_ != null) t_.Text = p_.Value + "";
                }
            }
        }
        #endregion
    }
}
