/*
 * Shows one player's current injury and lets the user change its type, day counts and treatment
 * flags. load reads the injury from a Player built on the given pointer and fills the controls.
 * btnChangeInjury_Click picks a replacement injury into newInjury without writing it anywhere.
 * save applies that pending injury and copies the checkbox states back to currentI. The name
 * label's Tag always holds the injury being shown, so clicking the label opens that injury in its
 * own tab. When the player is not injured nothing is filled and currentI stays null.
 */
using System;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_Framework.Converters;
using System.Windows.Threading;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for player_injury_info.xaml
    /// </summary>
    partial class player_injury_info : basePage
    {
        public player_injury_info()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only by load for an injured player; btnChangeInjury_Click does nothing while it is
        /// null.
        /// </summary>
        private FMRTE_Framework.GameObjects.PlayerInjury currentI;
        /// <summary>
        /// Replacement chosen in the search dialog, held here until save assigns it to currentI.
        /// </summary>
        private FMRTE_Framework.GameObjects.Injury newInjury;

        void clkLbl_InjuryName_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.TryFindResource("windows");
            // The Tag may hold an injury that was picked but not yet saved; the tab opens for it
            // either way.
            if ((Application.Current.MainWindow is mainFrm) && clkLbl_InjuryName.Tag != null)
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem(clkLbl_InjuryName.Tag, true);
            }
        }

        /// <summary>
        /// Loads the specified pointer into the page (does not save)
        /// </summary>
        /// <param name="ptr">The pointer to the item to be loaded.</param>
        public override void load(int ptr)
        {
            FMRTE_Framework.GameObjects.Player self = new FMRTE_Framework.GameObjects.Player(ptr);

            if (self.IsInjured)
            {
                currentI = self.PlayerInjury;

                clkLbl_InjuryName.Content = currentI.Injury.Name;
                clkLbl_InjuryName.Tag = currentI.Injury;

                txtMinDays.DataContext = currentI;
                Binding bindingMinDays = new Binding("MinimumDays");
                // With an Explicit trigger, typing in the box does not change MinimumDays; the
                // value is written only when UpdateSource is called on this binding. ExtraDays
                // below works the same way.
                bindingMinDays.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtMinDays.SetBinding(TextBox.TextProperty, bindingMinDays);

                txtExtraDays.DataContext = currentI;
                Binding bindingExtraDays = new Binding("ExtraDays");
                bindingExtraDays.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtExtraDays.SetBinding(TextBox.TextProperty, bindingExtraDays);

                // The checkboxes are set directly rather than bound, so save has to copy each one
                // back by hand.
                chkPhysio.IsChecked = currentI.TreatmentByPhysio;
                chkSpecialist.IsChecked = currentI.TreatmentBySpecialist;
                chkInjection.IsChecked = currentI.TreatmentByInjection;
                chkIsolation.IsChecked = currentI.TreatmentByIsolation;
            }
        }

        public override string save()
        {
            string result;
            try
            {
                // Comparing memory addresses skips the assignment when the dialog returned the
                // injury that is already in place.
                if (newInjury != null && currentI.Injury.MemoryAddress != newInjury.MemoryAddress)
                    currentI.Injury = newInjury;

                Common.SaveFields(0,this);

                if (currentI == null)
                    return mainFrm.getString("L2716");

                // One nullable variable is reused for all four boxes. A null (indeterminate) state
                // leaves that flag unchanged.
                bool? treatmentByPhysio = chkPhysio.IsChecked;

                if (treatmentByPhysio != null)
                    currentI.TreatmentByPhysio = (bool)chkPhysio.IsChecked;

                treatmentByPhysio = chkSpecialist.IsChecked;

                if (treatmentByPhysio != null)
                    currentI.TreatmentBySpecialist = (bool)chkSpecialist.IsChecked;

                treatmentByPhysio = chkInjection.IsChecked;

                if (treatmentByPhysio != null)
                    currentI.TreatmentByInjection = (bool)chkInjection.IsChecked;

                treatmentByPhysio = chkIsolation.IsChecked;

                if (treatmentByPhysio != null)
                    currentI.TreatmentByIsolation = (bool)chkIsolation.IsChecked;

                result = mainFrm.getString("L2716");
            }
            catch (Exception e)
            {
                // The message box is queued on the dispatcher, so save returns the empty string
                // without waiting for the user to close it.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate (object param)
                {
                    MessageBox.Show("There was problem with your data", "Invalid data entered", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }, null);
                mainFrm.createErrorLog(e);
                result = string.Empty;
            }

            return result;
        }

        private void btnChangeInjury_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (currentI != null)
                {
                    wnd_searchNames wnd = new wnd_searchNames();
                    wnd.lblTitle.Content = mainFrm.getString("L2717");
                    wnd.lblInfo.Content = mainFrm.getString("L2718");
                    wnd.searchType = wnd_searchNames.SearchType.Injuries;

                    // The injury changes only when the dialog was confirmed and returned an int,
                    // which is then used as the pointer to the new Injury.
                    if (wnd.ShowDialog() == true && wnd.returnObj is int)
                    {
                        int returnObj = (int)wnd.returnObj;
                        newInjury = new FMRTE_Framework.GameObjects.Injury(returnObj);
                        clkLbl_InjuryName.Content = newInjury.Name;
                        clkLbl_InjuryName.Tag = newInjury;
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
    }
}
