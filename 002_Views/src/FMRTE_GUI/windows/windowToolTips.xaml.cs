using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Xml.Serialization;
using FMRTE_Framework.FileIO.XML.WebNotes;
using FMRTE_Framework.Settings;

namespace FMRTE_GUI.windows
{
    public partial class windowToolTips : Window
    {
        WebClient Client;
        public Boolean PrivateBeta = false;
        private WebNote notes = null;
        private List<WebNote> organizedNotes;
        private String buildV = "";
        private Window mainHandle;
        private String notesURL = "http://www.notes-site.example/notes/notes.xml";
        private String betaURL = "http://www.notes-site.example/notes/beta-notes.xml";

        private int index = -1;

        #region Public Methods
        /// <summary>
        /// Verifies if there are any notes to display
        /// </summary>
        public Boolean hasNotes()
        {
            // True only after loadNotes has kept at least one note; false before any feed has
            // loaded.
            if (organizedNotes != null && organizedNotes.Count > 0) return true;
            return false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// A single WebClient is created and its completion handler is attached once. Every load
        /// reuses it.
        /// </summary>
        public windowToolTips()
        {
            try
            {
                InitializeComponent();
                this.Client = new WebClient();
                Client.DownloadDataCompleted += new DownloadDataCompletedEventHandler(Client_DownloadDataCompleted);
            }
            catch (Exception ex)
            {
                FMRTE_GUI.mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Lets the user drag this borderless window by any point not handled by a child control.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }

        public void startLoadingFromWeb(System.String currentBuild, Window wind)
        {
            this.mainHandle = wind;
            // The work item only starts the asynchronous download and returns. Results arrive
            // later through Client_DownloadDataCompleted.
            ThreadPool.QueueUserWorkItem(new WaitCallback(loadingNotes));
            this.buildV = currentBuild;
        }

        private void loadingNotes(Object objectInfo)
        {
            try
            {
                // PrivateBeta picks the beta feed and must be set before startLoadingFromWeb to
                // take effect.
                if (!this.PrivateBeta)
                    Client.DownloadDataAsync(new Uri(this.notesURL));
                else
                    Client.DownloadDataAsync(new Uri(this.betaURL));
            }
            catch (WebException)
            {

            }
            catch (Exception ex)
            {
                FMRTE_GUI.mainFrm.createErrorLog(ex);
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback((param0) =>
                {
                    System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@notes-site.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
            }
        }

        private void Client_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // Reading e.Result rethrows the download's error. The catch blocks below absorb
                // it, so a failed or cancelled download leaves the window and settings untouched.
                if (!e.Cancelled && e.Result != null)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(WebNote));
                    byte[] data = e.Result;
                    MemoryStream xmlStream = new MemoryStream(data);
                    this.notes = (WebNote)xmlSerializer.Deserialize(xmlStream);

                    if (this.notes != null)
                    {

                        // Without a synchronization context the completion event can fire on a
                        // worker thread. loadNotes touches controls, so it and the settings save
                        // are queued to this window's dispatcher.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {

                            this.loadNotes();

                            // The last-checked time is saved only after a feed has downloaded and
                            // deserialized to a non-null WebNote.
                            FMRTESettings.Config.LastTimeCheckedVersion = DateTime.Now;
                            FMRTESettings.Config.Save();
                        }), new object[0]);
                    }
                }
            }
            catch (WebException)
            {

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Must run on the UI thread, because viewNote below sets controls directly. Each call
        /// rebuilds organizedNotes from the notes field, so hasNotes reflects the latest run.
        /// </summary>
        public void loadNotes()
        {
            try
            {
                if (this.notes != null)
                {
                    Boolean mustShow = false;
                    organizedNotes = new List<WebNote>();

                    if (this.notes.Items != null)
                    {
                        foreach (WebNote item in notes.Items)
                        {
                            // Update notes always pass this first test so they reach the branch
                            // below, where only those matching this version are kept. Critical and
                            // Warning notes go to the front and force the window to show itself.
                            if (checkIfNote_isForThisVersion(item) || item.Type == WebNote.NoteType.Update)
                            {
                                if (item.Type == WebNote.NoteType.Critical || item.Type == WebNote.NoteType.Warning)
                                {
                                    mustShow = true;
                                    organizedNotes.Insert(0, item);
                                }
                                else
                                {
                                    if (item.Type == WebNote.NoteType.Update && checkIfNote_isForThisVersion(item))
                                    {
                                        mustShow = true;
                                        organizedNotes.Insert(0, item);
                                    }
                                    else
                                    {
                                        // Update notes that fail the version check are dropped
                                        // here. Every other note passing the first test is
                                        // appended in feed order.
                                        if (item.Type == WebNote.NoteType.Update && !checkIfNote_isForThisVersion(item)) continue;
                                        organizedNotes.Add(item);
                                    }
                                }
                            }
                        }
                        //ordering list.
                        organizedNotes = organizedNotes.OrderBy(p => p.Type).ToList();

                        // The list has just been re-sorted by NoteType and the sort is stable. The
                        // Insert(0) calls above therefore only decide order among notes of the
                        // same type, where they reverse the feed order.
                        if (organizedNotes.Count > 0)
                        {
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // The window shows itself only for Critical, Warning or matching
                                // Update notes. Other notes are loaded but wait for the caller to
                                // show the window.
                                if (mustShow)
                                    this.Show();

                                if (this.mainHandle != null)
                                {
                                }

                            }), new object[0]);

                            // Displays the first note after sorting, the one with the lowest
                            // NoteType value.
                            this.viewNote(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FMRTE_GUI.mainFrm.createErrorLog(ex);
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback((param0) =>
                {
                    System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@notes-site.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
            }
        }

        /// <summary>
        /// Decides from VersionInfo whether a note applies to buildV. All always applies, Forward
        /// applies to builds older than the note, Backwards to newer ones, and an unknown value
        /// never applies.
        /// </summary>
        private Boolean checkIfNote_isForThisVersion(WebNote note)
        {
            Boolean viewNote = false;
            Int32 cmp;

            switch (note.VersionInfo)
            {
                case WebNote.VersionType.AnyVersion:
                    viewNote = true;
                    break;
                case WebNote.VersionType.ExactVersion:
                    // Versions are compared segment by segment, missing segments counting as 0.
                    // If either version fails to parse, the Exactly, Forward and Backwards cases
                    // leave the note hidden.
                    if (tryCompareVersions(note.Version, buildV, out cmp))
                    {
                        if (cmp == 0) viewNote = true;
                    }
                    break;
                case WebNote.VersionType.SuperiorVersion:
                    if (tryCompareVersions(note.Version, this.buildV, out cmp))
                    {
                        if (cmp > 0) viewNote = true;
                    }
                    break;
                case WebNote.VersionType.InferiorVersion:
                    if (tryCompareVersions(note.Version, this.buildV, out cmp))
                    {
                        if (cmp < 0) viewNote = true;
                    }
                    break;
                default:
                    viewNote = false;
                    break;
            }

            return viewNote;
        }

        private static Boolean tryCompareVersions(String a, String b, out Int32 result)
        {
            result = 0;
            String[] pa = a.Split('.');
            String[] pb = b.Split('.');
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                Int32 va = 0, vb = 0;
                if ((i < pa.Length && !Int32.TryParse(pa[i], out va)) || (i < pb.Length && !Int32.TryParse(pb[i], out vb)))
                    return false;
                if (result == 0) result = va.CompareTo(vb);
            }
            return true;
        }

        private void link_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }

        /// <summary>
        /// Displays the note at the given position and stores it as the current index for paging.
        /// </summary>
        private void viewNote(Int32 index)
        {
            try
            {
                // An index outside the list is ignored, so Next or Previous past either end
                // changes nothing and this.index keeps its value.
                if (this.organizedNotes != null && this.organizedNotes.Count > index && index >= 0)
                {
                    this.index = index;
                    WebNote note = this.organizedNotes[index];

                    if (note.Type == WebNote.NoteType.Update)
                    {
                        this.viewUpdate(note);
                    }
                    else
                    {
                        this.viewStandardNote(note);
                    }

                    // Button state follows the position, e.g. with 3 notes: index 0 gives Previous
                    // off and Next on, index 1 gives both on, index 2 gives Previous on and Next
                    // off. A single note disables both.
                    if (index == 0 && this.organizedNotes.Count == 1)
                    {
                        this.btnPrevious.IsEnabled = false;
                        this.btnNext.IsEnabled = false;
                    }
                    else if (index == 0 && this.organizedNotes.Count > 1)
                    {
                        this.btnPrevious.IsEnabled = false;
                        this.btnNext.IsEnabled = true;
                    }
                    else if (index == this.organizedNotes.Count - 1 && index > 0)
                    {
                        this.btnPrevious.IsEnabled = true;
                        this.btnNext.IsEnabled = false;
                    }
                    else if (index == this.organizedNotes.Count - 1 && index == 0)
                    {
                        this.btnPrevious.IsEnabled = false;
                        this.btnNext.IsEnabled = false;
                    }
                    else
                    {
                        this.btnPrevious.IsEnabled = true;
                        this.btnNext.IsEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                FMRTE_GUI.mainFrm.createErrorLog(ex);
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback((param0) =>
                {
                    System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@notes-site.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
            }
        }



        /// <summary>
        /// Builds the document for non-Update notes: title, message, optional item list, then the
        /// end message.
        /// </summary>
        private void viewStandardNote(WebNote note)
        {
            FlowDocument doc = new FlowDocument();

            this.lblNoteTitle.Content = note.Type + " - " + note.Title;

            Paragraph par = new Paragraph();
            par.Inlines.Add(new Bold(new Run(note.Title)));
            par.FontSize = 18;
            doc.Blocks.Add(par);

            par = new Paragraph();
            par.Margin = new Thickness(10, 0, 0, 0);
            par.Inlines.Add(note.Message);
            doc.Blocks.Add(par);

            if (note.UpdateItems != null && note.UpdateItems.Count > 0)
            {
                List moduleList = new List();
                moduleList.Margin = new Thickness(25, 0, 0, 0);

                foreach (UpdateItem title in note.UpdateItems)
                {
                    Paragraph _item_title = new Paragraph();

                    // Message is expected to be non-null here; a null one throws, and viewNote's
                    // handler logs and reports it. An empty message shows the title alone.
                    if (title.Message.Equals("", StringComparison.InvariantCultureIgnoreCase))
                        _item_title.Inlines.Add(title.Title);
                    else
                        _item_title.Inlines.Add(title.Title + " - " + title.Message);

                    ListItem listItem = new ListItem(_item_title);
                    moduleList.ListItems.Add(listItem);
                }

                if (moduleList.ListItems.Count > 0)
                {
                    par = new Paragraph();

                    // Falls back to "Items:" when the note gives no list heading.
                    if (String.IsNullOrEmpty(note.ListName))
                        par.Inlines.Add(new Bold(new Run("Items:")));
                    else
                        par.Inlines.Add(new Bold(new Run(note.ListName)));

                    par.Margin = new Thickness(15, 0, 0, 0);
                    doc.Blocks.Add(par);
                    doc.Blocks.Add(moduleList);
                }
            }

            par = new Paragraph();
            doc.Blocks.Add(par);

            par = new Paragraph();
            par.Margin = new Thickness(10, 0, 0, 0);
            par.Inlines.Add(new Run(note.EndMessage));
            doc.Blocks.Add(par);

            this.richMessage.Document = doc;
        }

        /// <summary>
        /// Builds the document for an Update note: release details, version lines, links, then the
        /// changes grouped under headings.
        /// </summary>
        private void viewUpdate(WebNote note)
        {
            Paragraph par;

            this.lblNoteTitle.Content = "New Version" + " - " + note.Title;
            FlowDocument doc = new FlowDocument();

            par = new Paragraph();
            par.Inlines.Add(new Bold(new Run(note.Title)));
            par.FontSize = 18;
            doc.Blocks.Add(par);

            par = new Paragraph();
            par.Inlines.Add(new Bold(new Run("Release Date: ")));
            par.Inlines.Add(new Run(note.ReleaseDate));
            doc.Blocks.Add(par);

            par = new Paragraph();
            par.Margin = new Thickness(10, 0, 0, 0);
            par.Inlines.Add(new Run(note.Message));
            doc.Blocks.Add(par);

            par = new Paragraph();
            doc.Blocks.Add(par);

            par = new Paragraph();
            par.Inlines.Add(new Bold(new Run("New version avaible: ")));
            par.Inlines.Add(new Run("NORVATEC v" + note.Version));
            doc.Blocks.Add(par);


            par = new Paragraph();
            par.Inlines.Add(new Bold(new Run("You are running: ")));
            par.Inlines.Add(new Run("NORVATEC v" + mainFrm.buildV));
            doc.Blocks.Add(par);

            par = new Paragraph();
            doc.Blocks.Add(par);

            par = new Paragraph();
            par.Inlines.Add(new Bold(new Run("Download Link: ")));
            Run downloadRun = new Run("http://www.notes-site.example");
            Hyperlink downloadLink = new Hyperlink(downloadRun) { NavigateUri = new Uri(downloadRun.Text) };
            downloadLink.RequestNavigate += link_RequestNavigate;
            par.Inlines.Add(downloadLink);
            doc.Blocks.Add(par);

            par = new Paragraph();
            par.Inlines.Add(new Bold(new Run("Community Forum: ")));
            Run forumRun = new Run("http://forum.notes-site.example");
            Hyperlink forumLink = new Hyperlink(forumRun) { NavigateUri = new Uri(forumRun.Text) };
            forumLink.RequestNavigate += link_RequestNavigate;
            par.Inlines.Add(forumLink);
            doc.Blocks.Add(par);

            par = new Paragraph();
            doc.Blocks.Add(par);

            if (note.UpdateItems != null && note.UpdateItems.Count > 0)
            {
                List newFeatureList = new List();

                List bugFixList = new List();

                List languagesList = new List();

                List algorithmList = new List();

                List moduleList = new List();

                List generalList = new List();
                newFeatureList.Margin = new Thickness(25, 0, 0, 0);

                par = new Paragraph();
                par.Inlines.Add(new Bold(new Run("Changelist:")));
                par.FontStyle = FontStyles.Italic;
                doc.Blocks.Add(par);

                foreach (UpdateItem title in note.UpdateItems)
                {
                    Paragraph _item_title = new Paragraph();

                    // Same title/message rule as in viewStandardNote: an empty message shows only
                    // the title.
                    if (title.Message.Equals("", StringComparison.InvariantCultureIgnoreCase))
                        _item_title.Inlines.Add(title.Title);
                    else
                        _item_title.Inlines.Add(title.Title + " - " + title.Message);

                    ListItem listItem = new ListItem(_item_title);

                    // Functions, Algorithms, General and HashAlgorithm items all end up under
                    // "Bugs Fixed:". Reaming goes under "Languages:" and NewFeatures under "New
                    // Features:". Any other type is dropped.
                    switch (title.Type)
                    {
                        case UpdateItem.BugType.Functions:
                            moduleList.ListItems.Add(listItem);
                            break;
                        case UpdateItem.BugType.Algorithms:
                            bugFixList.ListItems.Add(listItem);
                            break;
                        case UpdateItem.BugType.General:
                            generalList.ListItems.Add(listItem);
                            break;
                        case UpdateItem.BugType.Reaming:
                            languagesList.ListItems.Add(listItem);
                            break;
                        case UpdateItem.BugType.NewFeatures:
                            newFeatureList.ListItems.Add(listItem);
                            break;
                        case UpdateItem.BugType.HashAlgorithm:
                            algorithmList.ListItems.Add(listItem);
                            break;
                    }
                }

                if (newFeatureList.ListItems.Count > 0)
                {
                    par = new Paragraph();
                    par.Inlines.Add(new Bold(new Run("New Features:")));
                    par.Margin = new Thickness(15, 0, 0, 0);
                    doc.Blocks.Add(par);

                    doc.Blocks.Add(newFeatureList);
                }

                // One heading covers four lists. All four are appended whenever any one has items,
                // and empty ones add no entries.
                if (bugFixList.ListItems.Count > 0 || moduleList.ListItems.Count > 0 || generalList.ListItems.Count > 0 || algorithmList.ListItems.Count > 0)
                {
                    par = new Paragraph();
                    par.Inlines.Add(new Bold(new Run("Bugs Fixed:")));
                    par.Margin = new Thickness(15, 0, 0, 0);
                    doc.Blocks.Add(par);

                    doc.Blocks.Add(bugFixList);
                    doc.Blocks.Add(moduleList);
                    doc.Blocks.Add(generalList);
                    doc.Blocks.Add(algorithmList);
                }

                if (languagesList.ListItems.Count > 0)
                {
                    par = new Paragraph();
                    par.Inlines.Add(new Bold(new Run("Languages:")));
                    par.Margin = new Thickness(15, 0, 0, 0);
                    doc.Blocks.Add(par);

                    doc.Blocks.Add(languagesList);
                }
            }

            par = new Paragraph();
            doc.Blocks.Add(par);
            
            par = new Paragraph();
            par.Margin = new Thickness(10, 0, 0, 0);
            par.Inlines.Add(new Run(note.EndMessage));
            doc.Blocks.Add(par);

            this.richMessage.Document = doc;
        }
        #endregion

        #region Private Events
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            this.viewNote(index + 1);
        }

        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            this.viewNote(index - 1);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Hides rather than closes, so the window and its loaded notes stay available to be
            // shown again.
            this.Hide();
        }
        #endregion

        #region Properties
        /// <summary>
        /// loadNotes reads this field, so a caller can assign notes here and call loadNotes without
        /// downloading.
        /// </summary>
        public WebNote Notes
        {
            get { return notes; }
            set { notes = value; }
        }
        public String CurrentGameVersion
        {
            get { return buildV; }
            set { buildV = value; }
        }
        #endregion
    }
}
