/*
 * Shows and edits one player's injury. load reads the player at the given pointer and, if the
 * player is injured, keeps its PlayerInjury in currentI, fills the name label and treatment
 * checkboxes, and binds the two day textboxes. The change-injury button lets the user pick another
 * injury, which is held in newInjury and shown in the label but not written yet. save then applies
 * the picked injury, calls Common.SaveFields, and copies the checkbox states back to currentI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NORVATEC_Framework.GameObjects;
using NORVATEC_Framework.Converters;
using WelnoRia.DataBinding;
using WelnoRia.Windows;
using System.Windows.Data;


namespace WelnoRia.Pages
{
    /// <summary>
    /// Interaction logic for player_injury_info.xaml
    /// </summary>
    public partial class player_injury_info : basePage
    {
        /// <summary>
        /// Stays null when the loaded player is not injured, and the change-injury button then does
        /// nothing.
        /// </summary>
        PlayerInjury currentI = null;
        /// <summary>
        /// Pending choice from the search dialog; it reaches currentI only when save runs.
        /// </summary>
        Injury newInjury = null;
        public player_injury_info()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens current player's injury
        /// </summary>
        private void clkLbl_InjuryName_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.TryFindResource("mainFrm");
            // The Tag holds the Injury object shown in the label, so the main window opens a tab
            // for it. Nothing happens if the main window is another type or no injury is shown.
            if (Application.Current.MainWindow is mainFrm && clkLbl_InjuryName.Tag != null)
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem(clkLbl_InjuryName.Tag, true);
            }
        }

        /// <summary>
        /// Loads Player Injury Data
        /// </summary>
        /// <param name="ptr">Memory address of player</param>
        public override void load(int ptr)
        {
            Player p = new Player(ptr);
            if (p.IsInjured)
            {
                currentI = p.PlayerInjury;

                clkLbl_InjuryName.Content = currentI.Injury.Name;
                clkLbl_InjuryName.Tag = currentI.Injury;
                txtMinDays.DataContext = currentI;
                // With an explicit trigger, typing does not write MinimumDays back. The value
                // reaches currentI only when the binding's source is updated explicitly.
                txtMinDays.SetBinding(TextBox.TextProperty, new Binding("MinimumDays") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtExtraDays.DataContext = currentI;
                txtExtraDays.SetBinding(TextBox.TextProperty, new Binding("ExtraDays") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                chkPhysio.IsChecked = currentI.TreatmentByPhysio;
                chkSpecialist.IsChecked = currentI.TreatmentBySpecialist;
                chkInjection.IsChecked = currentI.TreatmentByInjection;
                chkIsolation.IsChecked = currentI.TreatmentByIsolation;
            }
        } //load

        /// <summary>
        /// Saves PlayerInjury Data
        /// </summary>
        public override string save()
        {
            string message;
            try
            {
                // Swaps the injury only when one was picked and its memory address differs from
                // the current one. Picking the same injury again writes nothing.
                if (newInjury != null && currentI.Injury.MemoryAddress != newInjury.MemoryAddress)
                    currentI.Injury = newInjury;

                // Runs after the injury swap and before the checkbox values are copied.
                Common.SaveFields(0, this);
                // IsChecked is a nullable bool, so an indeterminate checkbox leaves the stored
                // flag unchanged.
                if (currentI != null && chkPhysio.IsChecked != null)
                    currentI.TreatmentByPhysio = chkPhysio.IsChecked.Value;
                if (currentI != null && chkSpecialist.IsChecked != null)
                    currentI.TreatmentBySpecialist = chkSpecialist.IsChecked.Value;
                if (currentI != null && chkInjection.IsChecked != null)
                    currentI.TreatmentByInjection = chkInjection.IsChecked.Value;
                if (currentI != null && chkIsolation.IsChecked != null)
                    currentI.TreatmentByIsolation = chkIsolation.IsChecked.Value;
                // On success the caller gets the localized save message, looked up by its path.
                message = mainFrm.getString("/MainWindow/PlayerContract/SaveMessage/@Name");
            }
            catch (Exception ex)
            {
                // The error box is queued on the UI dispatcher. save therefore logs the exception
                // and returns an empty string without waiting for the user to close the box.
                Application.Current.Dispatcher.BeginInvoke(
                        System.Windows.Threading.DispatcherPriority.Normal,
                        new System.Windows.Threading.DispatcherOperationCallback(
                                                delegate { 
                                                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK,MessageBoxImage.Error);
                                                                    return null; }
                                                ),
                        null);
                mainFrm.createErrorLog(ex);
                message = "";
            }

            return message;
        } //save

        private void btnChangeInjury_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (currentI != null)
                {
                    WelnoRia.windows.wnd_searchNames wndSearch = new WelnoRia.windows.wnd_searchNames();
                    wndSearch.lblTitle.Content = mainFrm.getString("/MainWindow/Attributes/Injury/Common/ChangeInjury/@Name");
                    wndSearch.lblInfo.Content = mainFrm.getString("/MainWindow/Attributes/Injury/Common/SearchInjuryMessage/@Name");
                    wndSearch.searchType = WelnoRia.windows.wnd_searchNames.SearchType.Injuries;
                    // ShowDialog returns true only when the user confirms, so cancelling keeps the
                    // previous choice.
                    if (wndSearch.ShowDialog() == true)
                    {
                        // The dialog must return an int pointer. Any other result leaves newInjury
                        // and the label unchanged.
                        if (wndSearch.returnObj is int)
                        {
                            int ptr = (int)wndSearch.returnObj;
                            newInjury = new Injury(ptr);
                            clkLbl_InjuryName.Content = newInjury.Name;
                            clkLbl_InjuryName.Tag = newInjury;
                        }
                    } //end if for ShowDialog
                }
            }
            catch (Exception ex)
            {
                // Errors here show only the exception message and, unlike save, write no error
                // log.
                MessageBox.Show(ex.Message);
            }
        }

        
    }
}
