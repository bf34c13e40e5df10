/*
 * Binds eighteen text boxes, six ranges for each of the three probability objects of
 * WonderKidGenerator, and writes them back on save. load gives each box a DataContext and a Range1
 * to Range6 binding whose source changes only on an explicit update, so typing alone leaves the
 * generator untouched. save walks the page's visual tree to push every bound TextBox into its
 * source, then has WonderKidGenerator write its XML and returns a message string. Separately,
 * checkIfIsLangFile reads header attributes from an XML file into a LangInfo record, and
 * LangCollection exposes an observable list of such records.
 */
namespace FMRTE_GUI.Pages
{
    using FMRTE_Framework.WonderKid_Generator;
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Xml;

    /// <summary>
    /// Interaction logic for wonderKidProbabilitiesSettings.xaml
    /// </summary>
    internal partial class wonderKidProbabilitiesSettings : basePage
    {
        /// <summary>
        /// Holder for the header values read by checkIfIsLangFile; Author, Version, Contact and
        /// Description start as empty strings, while FileName and LangName start as null.
        /// </summary>
        public class LangInfo
        {
            private string _author = "";
            private string _version = "";
            private string _contact = "";
            private string _description = "";
            private string _fileName;
            private string _langName;
            public string LangName { get { return _langName; } set { _langName = value; } }
            public string Author { get { return _author; } set { _author = value; } }
            public string Version { get { return _version; } set { _version = value; } }
            public string Contact { get { return _contact; } set { _contact = value; } }
            public string Description { get { return _description; } set { _description = value; } }
            public string FileName { get { return _fileName; } set { _fileName = value; } }
        }

        /// <summary>
        /// Readonly, so LangCollection always hands out this one instance; changes are made to its
        /// items in place, which raises ObservableCollection's change notifications.
        /// </summary>
        private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();

        public wonderKidProbabilitiesSettings()
        {
            this.InitializeComponent();
        }

        public ObservableCollection<LangInfo> LangCollection
        {
            get { return _LangCollection; }
        }

        /// <summary>
        /// Returns a LangInfo only if the file has a HEADER element; the path is stored in FileName
        /// before any reading, so a returned record always names its file.
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            XmlTextReader reader = null;
            XmlNodeType nType = XmlNodeType.None;

            LangInfo r = new LangInfo();
            r.FileName = p;

            try
            {
                reader = new XmlTextReader(p);
                // With no resolver, the reader does not fetch external entities or DTDs the file
                // refers to.
                reader.XmlResolver = null;


                // Scans forward until the first element named HEADER; anything before it is
                // skipped.
                while (reader.Read())
                {
                    nType = reader.NodeType;
                    if (nType == XmlNodeType.Element && reader.Name == "HEADER")
                    {
                        // This inner loop runs until the end of the document, not just to the end
                        // of HEADER, so an AUTHOR, VERSION, CONTACT, LANGUAGE or DESCRIPTION
                        // element anywhere later also sets its field, and the last one read wins.
                        while (reader.Read())
                        {
                            nType = reader.NodeType;
                            if (nType == XmlNodeType.Element)
                            {
                                if (reader.Name == "AUTHOR")
                                {
                                    // GetAttribute returns null when the element has no Name
                                    // attribute, so the empty-string default is replaced by null
                                    // in that case.
                                    r.Author = reader.GetAttribute("Name");
                                    continue;
                                }
                                if (reader.Name == "VERSION")
                                {
                                    r.Version = reader.GetAttribute("Name");
                                    continue;
                                }
                                if (reader.Name == "CONTACT")
                                {
                                    r.Contact = reader.GetAttribute("Name");
                                    continue;
                                }
                                if (reader.Name == "LANGUAGE")
                                {
                                    r.LangName = reader.GetAttribute("Name");
                                    continue;
                                }
                                if (reader.Name == "DESCRIPTION")
                                {
                                    r.Description = reader.GetAttribute("Name");
                                    continue;
                                }
                            }
                        }
                        // Reached only after the inner loop has read the whole rest of the file.
                        return r;
                    }
                }
                // No HEADER anywhere in the file gives null.
                return null;
            }
            catch (Exception ex)
            {
                // A read or parse error shows its message and also gives null, so callers see the
                // same result as for a file without HEADER.
                System.Windows.MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                // The reader is still null if its constructor threw, so Close is only called on a
                // reader that was created.
                if (reader != null)
                {
                    reader.Close();
                }
            }

        }

        /// <summary>
        /// Each group of six boxes shares one probability object as DataContext and binds Range1 to
        /// Range6 on it; Explicit means the source is written only when SaveFields calls
        /// UpdateSource.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                txtSpRange1.DataContext = WonderKidGenerator.KeyAttributesProbabilities;
                txtSpRange1.SetBinding(TextBox.TextProperty, new Binding("Range1") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSpRange2.DataContext = WonderKidGenerator.KeyAttributesProbabilities;
                txtSpRange2.SetBinding(TextBox.TextProperty, new Binding("Range2") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSpRange3.DataContext = WonderKidGenerator.KeyAttributesProbabilities;
                txtSpRange3.SetBinding(TextBox.TextProperty, new Binding("Range3") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSpRange4.DataContext = WonderKidGenerator.KeyAttributesProbabilities;
                txtSpRange4.SetBinding(TextBox.TextProperty, new Binding("Range4") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSpRange5.DataContext = WonderKidGenerator.KeyAttributesProbabilities;
                txtSpRange5.SetBinding(TextBox.TextProperty, new Binding("Range5") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSpRange6.DataContext = WonderKidGenerator.KeyAttributesProbabilities;
                txtSpRange6.SetBinding(TextBox.TextProperty, new Binding("Range6") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Same pattern for the six boxes bound to the additional probabilities object.
                txtAdRange1.DataContext = WonderKidGenerator.AdditionalKeyAttributesProbabilities;
                txtAdRange1.SetBinding(TextBox.TextProperty, new Binding("Range1") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAdRange2.DataContext = WonderKidGenerator.AdditionalKeyAttributesProbabilities;
                txtAdRange2.SetBinding(TextBox.TextProperty, new Binding("Range2") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtAdRange3.DataContext = WonderKidGenerator.AdditionalKeyAttributesProbabilities;
                txtAdRange3.SetBinding(TextBox.TextProperty, new Binding("Range3") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtAdRange4.DataContext = WonderKidGenerator.AdditionalKeyAttributesProbabilities;
                txtAdRange4.SetBinding(TextBox.TextProperty, new Binding("Range4") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtAdRange5.DataContext = WonderKidGenerator.AdditionalKeyAttributesProbabilities;
                txtAdRange5.SetBinding(TextBox.TextProperty, new Binding("Range5") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtAdRange6.DataContext = WonderKidGenerator.AdditionalKeyAttributesProbabilities;
                txtAdRange6.SetBinding(TextBox.TextProperty, new Binding("Range6") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Same pattern for the six boxes bound to the normal probabilities object.
                txtNormalRange1.DataContext = WonderKidGenerator.NormalAttributesProbabilities;
                txtNormalRange1.SetBinding(TextBox.TextProperty, new Binding("Range1") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtNormalRange2.DataContext = WonderKidGenerator.NormalAttributesProbabilities;
                txtNormalRange2.SetBinding(TextBox.TextProperty, new Binding("Range2") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtNormalRange3.DataContext = WonderKidGenerator.NormalAttributesProbabilities;
                txtNormalRange3.SetBinding(TextBox.TextProperty, new Binding("Range3") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtNormalRange4.DataContext = WonderKidGenerator.NormalAttributesProbabilities;
                txtNormalRange4.SetBinding(TextBox.TextProperty, new Binding("Range4") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtNormalRange5.DataContext = WonderKidGenerator.NormalAttributesProbabilities;
                txtNormalRange5.SetBinding(TextBox.TextProperty, new Binding("Range5") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtNormalRange6.DataContext = WonderKidGenerator.NormalAttributesProbabilities;
                txtNormalRange6.SetBinding(TextBox.TextProperty, new Binding("Range6") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
            }
            catch (Exception ex)
            {
                // An exception here stops the remaining bindings from being set; the boxes bound
                // before the failure keep theirs.
                System.Windows.MessageBox.Show(ex.Message);

            }
        }


        public override string save()
        {
            // Edited text is pushed into the bound objects before WonderKidGenerator.SaveToXML() runs.
            SaveFields(0, this);

            // SaveFields catches its own exceptions, so this call runs even when some text boxes
            // failed to update.
            WonderKidGenerator.SaveToXML();

            // The result is the text mainFrm.getString finds in the "General" group for the given
            // key.
            return mainFrm.getString("General", gj.cig(-748096749));
        }

        /// <summary>
        /// Depth-first walk of the visual tree: every child subtree is handled before the node
        /// itself, and any TextBox with a binding on Text is updated, not only the eighteen set up
        /// in load. For a Grid holding two bound boxes, each box is reached through recursion and
        /// calls UpdateSource once.
        /// </summary>
        private void SaveFields(int depth, System.Windows.DependencyObject obj)
        {
            try
            {
                for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    SaveFields(depth + 1, System.Windows.Media.VisualTreeHelper.GetChild(obj, i));
                }

                if (obj is TextBox)
                {
                    // Unbound text boxes return null here and are skipped.
                    BindingExpression be = ((TextBox)obj).GetBindingExpression(TextBox.TextProperty);
                    if (be != null)
                    {
                        be.UpdateSource();
                    }
                }

            }
            catch (Exception ex)
            {
                // Each recursion level has its own catch, so a failure inside one child ends only
                // that child's walk and the parent's loop goes on with the next child; every
                // failure shows a box and is logged.
                System.Windows.MessageBox.Show(gj.cig(-748081877), gj.cig(-748033575), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                mainFrm.createErrorLog(ex);
            }

        }
    }
}
