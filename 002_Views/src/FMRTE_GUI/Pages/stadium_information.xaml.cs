/*
 * Shows one stadium, read from a memory address, in an editable form and writes the edits back.
 * load builds a Stadium, fills the text fields, binds the numeric boxes with explicit update
 * triggers, and maps Extras onto two checkboxes. save calls Common.SaveFields and then applies the
 * chosen city, the parsed build date, the name and the checkbox pair. A city picked with
 * btnChangeLocation_Click is held in newCity until save. load clears newCity, so load must run
 * before the change button or save can do anything.
 */
using FMRTE_Framework.Settings;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;
using FMRTE_GUI.windows;

namespace FMRTE_GUI.Pages {
    
    
    /// <summary>
    /// stadium_information
    /// </summary>
    internal partial class stadium_information : basePage {
        
        /// <summary>
        /// Stadium loaded by load and cleared by unload; btnChangeLocation_Click does nothing while
        /// it is null.
        /// </summary>
        private Stadium currentS;
        /// <summary>
        /// City chosen in the search dialog but not yet written; save applies it only when its
        /// memory address differs from the current location's.
        /// </summary>
        private City newCity = null;

        public stadium_information() {
            InitializeComponent();
        }

        public void reloadLang() {
            XmlDataProvider provider = this.TryFindResource("LANG_RESOURCE_KEY") as XmlDataProvider;
            if (provider != null) {
                // The language file path is the fixed prefix with the configured language appended
                // to it.
                provider.Source = new Uri("LANG_PATH_PREFIX" + FMRTESettings.Config.Language, UriKind.Absolute);
            }
        }

        public override void load(int ptr) {
            try {
                // Reset so that a city picked for the previous stadium is not applied to this one
                // on save.
                newCity = null;
                currentS = new Stadium(ptr);
                grpStadium.Visibility = Visibility.Visible;
                txtStadiumUID.Text = string.Concat(currentS.ID);
                if (currentS.Location != null) {
                    clkLbl_LocationName.Content = currentS.Location.Name;
                } else {
                    clkLbl_LocationName.Content = string.Empty;
                }
                // Tag holds the City object for clkLbl_LocationName_Click to open; it is null when
                // the stadium has no location, and the click then does nothing.
                clkLbl_LocationName.Tag = currentS.Location;
                txtStadiumName.Text = currentS.Name;
                // Capping MaxLength at the current length means an edited name can never be longer
                // than the stored one.
                txtStadiumName.MaxLength = txtStadiumName.Text.Length;
                // Formatted with en-GB day/month order, matching the culture save parses with, so
                // 5 March 2001 shows as "05/03/2001" and reads back as the same date.
                txtBuiltDate.Text = currentS.BuildDate.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));

                txtStadiumCap.DataContext = currentS;
                // With an explicit trigger, typing does not change the Stadium until something
                // calls UpdateSource on this binding.
                txtStadiumCap.SetBinding(TextBox.TextProperty, new Binding("Capacity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtStadiumSeating.DataContext = currentS;
                txtStadiumSeating.SetBinding(TextBox.TextProperty, new Binding("SeatingCapacity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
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

                // Each known Extras value sets both checkboxes, and any other value clears both;
                // save performs the reverse mapping.
                switch (currentS.Extras) {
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
                    default:
                        chk_Roof.IsChecked = false;
                        chk_Undersoil.IsChecked = false;
                        break;
                }
            } catch (Exception ex) {
                // On failure the page shows a message and logs the error, and the fields set
                // before the exception keep their new values.
                MessageBox.Show("STADIUM_LOAD_ERROR_MESSAGE", "ERROR_CAPTION", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        public override string save() {
            try {
                Common.SaveFields(0, this);
                // The location is written only if a city was picked and it is a different object
                // by memory address, or the stadium had no location at all.
                if (newCity != null && (currentS.Location == null || currentS.Location.MemoryAddress != newCity.MemoryAddress)) {
                    currentS.Location = newCity;
                }
                DateTime dt;
                // Text that does not parse, such as "31/02/2001", leaves BuildDate unchanged.
                if (DateTime.TryParse(txtBuiltDate.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out dt)) {
                    currentS.BuildDate = dt;
                }
                // The comparison is case-sensitive, so a name that differs only in letter case is
                // written too.
                if (!txtStadiumName.Text.Equals(currentS.Name, StringComparison.Ordinal)) {
                    currentS.Name = txtStadiumName.Text;
                }
                // IsChecked.Value throws on an indeterminate checkbox; the catch below then
                // returns that exception's message.
                if (chk_Undersoil.IsChecked.Value && chk_Roof.IsChecked.Value) {
                    currentS.Extras = StadiumExtras.CoveredAndUndersoil;
                } else if (!chk_Undersoil.IsChecked.Value && chk_Roof.IsChecked.Value) {
                    currentS.Extras = StadiumExtras.Covered;
                } else if (chk_Undersoil.IsChecked.Value && !chk_Roof.IsChecked.Value) {
                    currentS.Extras = StadiumExtras.UndersoilHeating;
                } else {
                    currentS.Extras = StadiumExtras.None;
                }
            } catch (Exception ex) {
                mainFrm.createErrorLog(ex);
                // The caller gets the exception text instead of the success string, and any fields
                // written before the failure stay written.
                return ex.Message;
            }
            return mainFrm.getString("STADIUM_SAVED_MESSAGE_KEY");
        }

        public override void unload() {
            currentS = null;
            base.unload();
        }

        private void clkLbl_LocationName_Click(object sender, RoutedEventArgs e) {
            Application.Current.TryFindResource("LOCATION_RESOURCE_KEY");
            // A tab is opened only when the main window is a mainFrm and a location object is
            // stored in Tag.
            if (Application.Current.MainWindow is mainFrm && clkLbl_LocationName.Tag != null) {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem(clkLbl_LocationName.Tag, true);
            }
        }

        private void btnChangeLocation_Click(object sender, RoutedEventArgs e) {
            try {
                if (currentS != null) {
                    wnd_searchNames search = new wnd_searchNames();
                    search.lblTitle.Content = mainFrm.getString("SEARCH_CITY_TITLE_KEY");
                    search.lblInfo.Content = mainFrm.getString("SEARCH_CITY_INFO_KEY");
                    search.searchType = wnd_searchNames.SearchType.Cities;
                    // Only an int pointer is accepted; cancelling or any other result keeps the
                    // previous choice.
                    if (search.ShowDialog() == true && search.returnObj is int) {
                        int cityPtr = (int)search.returnObj;
                        // Only newCity and the label change here; the stadium itself is untouched
                        // until save.
                        newCity = new City(cityPtr);
                        clkLbl_LocationName.Content = newCity.Name;
                        clkLbl_LocationName.Tag = newCity;
                    }
                }
            } catch (Exception ex) {
                // Errors here are shown in a message box but not logged.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
