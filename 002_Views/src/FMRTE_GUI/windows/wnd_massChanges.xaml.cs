/*
 * A WPF window that fills its option controls when it is built. The constructor loads the XAML,
 * the context menu and each selection control, then shows the currency symbol. Two combos hold
 * key/value pairs: the key is the selected value and the text is shown. A list of three-state
 * checkboxes covers the PPMs, and two buttons set them all to checked or back to indeterminate.
 * Shown text comes from mainFrm.getString lookups.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using FMRTE_GUI.CustomControls;
using FMRTE_GUI.UserControls;
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using Microsoft.Win32;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_massChanges.xaml
    /// </summary>
    internal partial class wnd_massChanges : Window
    {
        #region PRIVATE FIELDS
        private wnd_serach wndFilter = null;
        private List<Player> pList = null;
        private List<Staff> sList = null;
        private List<Club> cList = null;
        #endregion //PRIVATE FIELDS

        #region PUBLIC METHODS
        /// <summary>
        /// Constructor
        /// </summary>
        public wnd_massChanges()
        {
            // This must run first, because the fill methods below use named controls that the XAML
            // creates.
            InitializeComponent();
            //Load the Context Menu
            loadContextMenu();
            //Setup several UI combos
            ////Close wnd when the user presses ESC
            btnCancel.IsCancel = true;
            fillSugarDaddyCombo();
            fillNationCombo();
            fillPlayerPPMs();
            fillClubsListCombo();
            fillContractTabCombos();
            fillClubStatusCombo();
            txtPositions.loadPositions();
            //Reload Symbols from the currency in use
            reloadSymb();
            // Opens the window on the first player tab.
            PlayersTabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Sets up the sugar daddy combo
        /// </summary>
        private void fillSugarDaddyCombo()
        {
            // Clearing first means a second call rebuilds the list instead of adding duplicates.
            cmbSugarDaddy.Items.Clear();
            // The blank entry at index 0 has key 0, so a SelectedValue of 0 means no choice was
            // made.
            int k1 = cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(0, string.Empty));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(1, mainFrm.getString("rm3233103")));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(2, mainFrm.getString("rm3233093")));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(3, mainFrm.getString("rm3233201")));
            // SelectedValue returns the byte key (0–3), while the combo shows the localized text.
            cmbSugarDaddy.SelectedValuePath = "Key";
            cmbSugarDaddy.DisplayMemberPath = "Value";
        }

        /// <summary>
        /// Sets up the club status combo
        /// </summary>
        private void fillClubStatusCombo()
        {
            cmbClubStatus.Items.Clear();
            // The blank entry shares the key ClubStatus.Professional with the next item, so only
            // SelectedIndex can tell the blank choice from Professional.
            int k1 = cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, string.Empty));
            cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, mainFrm.getString("rm3231194")));
            cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.SemiProfessional, mainFrm.getString("rm3231212")));
            cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Amateur, mainFrm.getString("rm3231158")));
            cmbClubStatus.DisplayMemberPath = "Value";
            cmbClubStatus.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Fills the player PPM
        /// </summary>
        private void fillPlayerPPMs()
        {
            listPPM.Items.Clear();
            // TryFindResource gives null when the brush is missing, and the checkboxes then keep
            // their default foreground.
            var typeTransp = System.Windows.Application.Current.TryFindResource("labelTextColor") as System.Windows.Media.SolidColorBrush;
            // Ids run 1–48 and then 51–53, which makes 51 checkboxes; 49 and 50 are left out. The
            // label key is built by concatenation, for example i = 7 gives "rm32332037_short".
            for(int i = 1; i <= 48; i++)
            {
                // Each box starts indeterminate (null), and its Tag holds the numeric PPM id.
                var cb = new CheckBox() { IsThreeState = true, IsChecked = null,
                                    Tag = i, Name = "PPM_ID_" + i.ToString(), Content = mainFrm.getString("rm3233203" + i + "_short")};
                if (typeTransp != null) cb.Foreground = typeTransp;
                listPPM.Items.Add(cb);
            }
            for (int i = 51; i <= 53; i++)
            {
                var cb = new CheckBox() { IsThreeState = true, IsChecked = null,
                    Tag = i, Name = "PPM_ID_" + i.ToString(), Content = mainFrm.getString("rm3233203" + i + "_short") };
                if (typeTransp != null) cb.Foreground = typeTransp;
                listPPM.Items.Add(cb);
            }
        }

        /// <summary>
        /// Click event for checks the PPMs
        /// </summary>
        private void btnPlayerPPMSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // The cast holds because fillPlayerPPMs adds only CheckBox items to listPPM.
            for(int i = 0; i < listPPM.Items.Count; i++)
            {
                ((CheckBox)listPPM.Items[i]).IsChecked = true;
            }
        }

        /// <summary>
        /// Click event for Un-Checks the PPMs
        /// </summary>
        private void btnPlayerPPMClear_Click(object sender, RoutedEventArgs e)
        {
            // Clearing sets boxes to null (indeterminate), the state they start in, rather than
            // false.
            for (int i = 0; i < listPPM.Items.Count; i++)
            {
                ((CheckBox)listPPM.Items[i]).IsChecked = null;
            }
        }

        /// <summary>
        /// Reloads Symbols
        /// </summary>
        public void reloadSymb()
        {
            // Every label gets the same symbol from GetCurrentCurrencySymb(false); being public,
            // this can run again to refresh the labels after the currency changes.
            this.lblContractValueSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            this.lblContractValueSymb1.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            this.lblContractValueSymb7.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb14.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb16.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb18.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb20.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
        }
        #endregion //PUBLIC METHODS
    }
}
