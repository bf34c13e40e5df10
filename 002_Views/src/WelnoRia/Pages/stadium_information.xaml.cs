/*
 * Shows one stadium record as an editable page: load builds a Stadium from a pointer, fills the
 * name, location label and roof/undersoil checkboxes directly, and binds the numeric boxes with
 * explicit update triggers. The fields currentS and newCity carry state between calls: load resets
 * both, the change-location dialog sets newCity and relabels the location link, and save writes
 * the chosen city, name and extras back to currentS. Clicking the location label opens whatever
 * object its Tag holds as a new tab in the main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;
using WelnoRia.windows;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Logique d'interaction pour stadium_information.xaml
    /// </summary>
    public partial class stadium_information : basePage
    {

        #region Fields
        /// <summary>
        /// The stadium being edited; load replaces it and unload clears it.
        /// </summary>
        Stadium currentS;
        /// <summary>
        /// City picked through the search dialog, held until save; null means no new location was
        /// chosen.
        /// </summary>
        private FMRTE_Framework.GameObjects.City newCity = null;
        #endregion
        public stadium_information()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Points the page's langBinding XML provider at the language file named in the settings,
        /// so bound labels switch language.
        /// </summary>
        public void reloadLang()
        {
            // setup language information
            XmlDataProvider provider = TryFindResource("langBinding") as XmlDataProvider;
            if (provider != null)
            {
                provider.Source = new Uri(@"pack://siteoforigin:,,,/Languages/" + FMRTE_Framework.Settings.FMRTESettings.Config.Language, UriKind.Absolute);
            }
        }

        /// <summary>
        /// Any exception while building the page is caught here, shown to the user and logged, so
        /// the page may stay partly filled.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                // Clearing both fields first stops a city picked for a previous stadium from being
                // saved onto this one.
                currentS = null;
                newCity = null;
                currentS = new Stadium(ptr);
                grpStadium.Visibility = Visibility.Visible;
                txtStadiumUID.Text = currentS.ID + "";

                if (currentS.Location != null)
                {
                    clkLbl_LocationName.Content = currentS.Location.Name;
                }
                else
                    clkLbl_LocationName.Content = "";
                // Tag holds the location object for the click handler; when the location is null
                // the Tag is null and clicking does nothing.
                clkLbl_LocationName.Tag = currentS.Location;

                txtStadiumName.Text = currentS.Name;
                // The box cannot accept a name longer than the one loaded, e.g. a 12-character
                // name caps edits at 12 characters.
                txtStadiumName.MaxLength = txtStadiumName.Text.Length;

                // Stadium Capacity 
                txtStadiumCap.DataContext = currentS;
                // With an Explicit trigger, typed text stays in the box and reaches Stadium only
                // when UpdateSource is called on the binding.
                txtStadiumCap.SetBinding(TextBox.TextProperty, new Binding("StadiumCapacity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                // Seating Capacity
                txtStadiumSeating.DataContext = currentS;
                txtStadiumSeating.SetBinding(TextBox.TextProperty, new Binding("SeatingCapacity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                // Stadium Capacity Used
                txtStadiumCapUsed.DataContext = currentS;
                txtStadiumCapUsed.SetBinding(TextBox.TextProperty, new Binding("UsedCapacity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtStadiumExpCap.DataContext = currentS;
                txtStadiumExpCap.SetBinding(TextBox.TextProperty, new Binding("ExpansionCapacity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPitchLength.DataContext = currentS;
                txtPitchLength.SetBinding(TextBox.TextProperty, new Binding("PitchLength") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPitchWidth.DataContext = currentS;
                txtPitchWidth.SetBinding(TextBox.TextProperty, new Binding("PitchWidth") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPitchCond.DataContext = currentS;
                txtPitchCond.SetBinding(TextBox.TextProperty, new Binding("PitchCondition") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Maps the single extras value onto two independent checkboxes; None and any
                // unlisted value clear both.
                switch (currentS.Extras)
                {
                    case StadiumExtras.Covered:
                        chk_Roof.IsChecked = true;
                        chk_Undersoil.IsChecked = false;
                        break;
                    case StadiumExtras.CoveredAndUndersoil:
                        chk_Roof.IsChecked = true;
                        chk_Undersoil.IsChecked = true;
                        break;
                    case StadiumExtras.UndersoilHeating:
                        chk_Roof.IsChecked = false;
                        chk_Undersoil.IsChecked = true;
                        break;
                    case StadiumExtras.None:
                    default:
                        chk_Roof.IsChecked = false;
                        chk_Undersoil.IsChecked = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An unexpected error occurred loading club info, please send the error.log file that was created in FMRTE folder to support@editor-support.example", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                WelnoRia.mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Returns the localized save message on success, or the exception message on failure, so
        /// the caller always gets a string.
        /// </summary>
        public override string save()
        {
            try
            {
                Common.SaveFields(0, this);
                // The city is written only if one was picked and its memory address differs from
                // the current location, or there is no current location.
                if ((newCity != null) && (currentS.Location == null || currentS.Location.MemoryAddress != newCity.MemoryAddress))
                    currentS.Location = newCity;
                // Because the comparison ignores case, changing only capitalisation (e.g. "arena"
                // to "Arena") is not written.
                if (!(txtStadiumName.Text.Equals(currentS.Name, StringComparison.InvariantCultureIgnoreCase)))
                    currentS.Name = txtStadiumName.Text;

                // Rebuilds the enum from the two boxes: roof only gives Covered, undersoil only
                // gives UndersoilHeating, both give CoveredAndUndersoil, neither gives None.
                if (chk_Undersoil.IsChecked.Value && chk_Roof.IsChecked.Value)
                    currentS.Extras = StadiumExtras.CoveredAndUndersoil;
                else if (!chk_Undersoil.IsChecked.Value && chk_Roof.IsChecked.Value)
                    currentS.Extras = StadiumExtras.Covered;
                else if (chk_Undersoil.IsChecked.Value && !chk_Roof.IsChecked.Value)
                    currentS.Extras = StadiumExtras.UndersoilHeating;
                else
                    currentS.Extras = StadiumExtras.None;
            }
            catch (Exception ex)
            {
                MessageBox.Show("An unexpected error occurred saving stadium info: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                WelnoRia.mainFrm.createErrorLog(ex);
                return ex.Message;
            }

            return WelnoRia.mainFrm.getString(@"/MainWindow/Stadium/SaveMessage/@Name");
        }

        /// <summary>
        /// Drops the stadium reference before the base unload; newCity is left as is and is cleared
        /// by the next load.
        /// </summary>
        public override void unload()
        {
            currentS = null;
            base.unload();
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void clkLbl_LocationName_Click(object sender, RoutedEventArgs e)
        {
            object mf = Application.Current.TryFindResource("mainFrm");
            // Opens a tab only when the main window is mainFrm and the label's Tag carries a
            // location or a newly picked city.
            if ((Application.Current.MainWindow is mainFrm) && (clkLbl_LocationName.Tag != null))
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem(clkLbl_LocationName.Tag, true);
            }
        }

        /// <summary>
        /// Does nothing until a stadium is loaded; errors from the dialog or city lookup are shown
        /// in a message box.
        /// </summary>
        private void btnChangeLocation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (currentS != null)
                {
                    wnd_searchNames srch = new wnd_searchNames();
                    srch.lblTitle.Content = mainFrm.getString(@"/MainWindow/Stadium/Common/ChangeStadiumLocation/@Name");
                    srch.lblInfo.Content = mainFrm.getString(@"/MainWindow/Stadium/Common/SearchCityMessage/@Name");
                    srch.searchType = wnd_searchNames.SearchType.Cities;
                    // Only a confirmed dialog that returned an int is used; that int is passed as
                    // the pointer for the new City.
                    if (srch.ShowDialog() == true && srch.returnObj is int)
                    {
                        int x = (int)(srch.returnObj);
                        newCity = new FMRTE_Framework.GameObjects.City(x);
                        clkLbl_LocationName.Content = newCity.Name;
                        // Relabels the link at once so clicking it opens the picked city, though
                        // the stadium is changed only on save.
                        clkLbl_LocationName.Tag = newCity;
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            
        }

    }
}
