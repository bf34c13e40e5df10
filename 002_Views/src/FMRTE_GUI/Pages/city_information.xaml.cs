/*
 * Edits one city in a page. load builds a City from a pointer, fills the country and
 * inhabitants-range combos, shows the city's local region and weather in clickable labels, and
 * binds four text boxes with explicit update triggers. The change buttons open a search dialog and
 * keep the chosen ID in a pending field, and the label shows the choice at once. save writes the
 * combo selections and any nonzero pending IDs back into the City loaded by the last load call,
 * after Common.SaveFields.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using FMRTE_GUI.windows;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for city_information.xaml
    /// </summary>
    internal partial class city_information : basePage
    {
        /// <summary>
        /// Pending IDs chosen through the search dialogs; 0 means nothing was chosen since the last
        /// load, so save leaves that property alone.
        /// </summary>
        int newLocalRegion = 0;
        int newWeather = 0;


        public city_information()
        {
            InitializeComponent();
        }

        City currentC;
        /// <summary>
        /// The combos are filled before the City is read so their items exist when SelectedIndex
        /// and SelectedValue are set. The City constructor runs outside the try, so its exceptions
        /// leave load, while errors while reading fields are shown in a message box.
        /// </summary>
        public override void load(int ptr)
        {
            fillCombos();
            currentC = new City(ptr);
            try
            {
                // Reset so that choices pending from a previously loaded city are not saved into
                // this one.
                newWeather = 0;
                newLocalRegion = 0;

                txtUID.Text = currentC.ID + "";

                // A missing region or weather shows an empty label; the Tag keeps the object
                // itself so the label click can open it in a tab.
                clkLbl_LocalRegion.Content = currentC.LocalRegion == null ? null : (object)currentC.LocalRegion.Name;
                clkLbl_Weather.Content = currentC.Weather == null ? null : (object)currentC.Weather.Name;

                clkLbl_Weather.Tag = currentC.Weather;
                clkLbl_LocalRegion.Tag = currentC.LocalRegion;

                txtAltitude.DataContext = currentC;
                // With an Explicit trigger, typed text reaches Altitude only when the binding's
                // UpdateSource is called, not on each keystroke.
                txtAltitude.SetBinding(TextBox.TextProperty, new Binding("Altitude") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAtraction.DataContext = currentC;
                txtAtraction.SetBinding(TextBox.TextProperty, new Binding("Atraction") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLatitude.DataContext = currentC;
                txtLatitude.SetBinding(TextBox.TextProperty, new Binding("Latitude") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLongitude.DataContext = currentC;
                txtLongitude.SetBinding(TextBox.TextProperty, new Binding("Longitude") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // The stored range is used directly as an index into the 16 entries, 0 to 15, that
                // fillCombos adds.
                cmbInhabitantsRange.SelectedIndex = currentC.InhabintantsRange;

                // Selection is by nation ID because SelectedValuePath is "ID".
                if (currentC.Nation != null)
                    cmbCountries.SelectedValue = currentC.Nation.ID;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the localized saved message even when no city is loaded.
        /// </summary>
        public override string save()
        {
            string ret;

            if (currentC != null)
            {
                Common.SaveFields(0, this);

                if (cmbCountries.SelectedItem != null)
                    currentC.Nation = (Nation)cmbCountries.SelectedItem;

                // SelectedIndex is -1 when nothing is selected, which is skipped; valid indexes
                // run 0 to 15 and fit in an sbyte.
                if (cmbInhabitantsRange.SelectedIndex >= 0)
                    currentC.InhabintantsRange = (sbyte)cmbInhabitantsRange.SelectedIndex;

                if (newLocalRegion != 0)
                    currentC.LocalRegion = new LocalRegion(newLocalRegion);

                if (newWeather != 0)
                    currentC.Weather = new Weather(newWeather);
            }
            ret = mainFrm.getString("MSG_City_mSaved");

            return ret;
        }

        void fillCombos()
        {

            // ItemsSource is cleared first because WPF throws on Items.Clear while an ItemsSource
            // is in use.
            cmbCountries.ItemsSource = null;
            cmbCountries.Items.Clear();
            // Countries are sorted by Name, though the list shows Designation.
            cmbCountries.ItemsSource = (ObjectManager.Countries.OrderBy(c => c.Name)).ToList();
            cmbCountries.DisplayMemberPath = "Designation"; //Display property
            cmbCountries.SelectedValuePath = "ID"; //Value property

            cmbInhabitantsRange.Items.Clear();
            // Adds one string per range, from key "DAT_InhabitRange_0_desc" to
            // "DAT_InhabitRange_15_desc", so each item's position equals its range value.
            for (int i = 0; i <= 15; i++)
            {
                cmbInhabitantsRange.Items.Add(mainFrm.getString("DAT_InhabitRange_" + i + "_desc"));
            }
        }

        private void btnChange_Weather_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a loaded city or an existing weather, no dialog opens and the weather
                // cannot be changed here.
                if (currentC == null || currentC.Weather == null)
                    return;

                wnd_searchNames frm = new wnd_searchNames();
                frm.lblTitle.Content = mainFrm.getString("HDR_Weather");
                frm.lblInfo.Content = mainFrm.getString("LBL_ChooseWeather");
                frm.searchType = wnd_searchNames.SearchType.Weather;
                // Only an int result is taken as the chosen weather ID; a cancelled dialog or any
                // other result changes nothing.
                if (frm.ShowDialog() == true && frm.returnObj is int)
                {
                    //change name, tag...
                    var id = (int)frm.returnObj;
                    var weatherObj = new Weather(id);

                    // The City itself changes only on save.
                    newWeather = id;
                    clkLbl_Weather.Content = weatherObj.Name;
                    clkLbl_Weather.Tag = weatherObj;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void btnChange_LocalRegion_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // As with weather, a city with no local region cannot be given one here.
                if (currentC == null || currentC.LocalRegion == null)
                    return;

                wnd_searchNames frm = new wnd_searchNames();
                frm.lblTitle.Content = mainFrm.getString("HDR_Regions");
                frm.lblInfo.Content = mainFrm.getString("LBL_ChooseRegion");
                frm.searchType = wnd_searchNames.SearchType.LocalRegion;
                if (frm.ShowDialog() == true && frm.returnObj is int)
                {
                    //change name, tag...
                    var id = (int)frm.returnObj;
                    var localRegion = new LocalRegion(id);

                    newLocalRegion = id;
                    clkLbl_LocalRegion.Content = localRegion.Name;
                    clkLbl_LocalRegion.Tag = localRegion;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        private void clkLbl_Weather_Click(object sender, RoutedEventArgs e)
        {
            var r = Application.Current.TryFindResource("color_grid");
            // Opens the object stored in the label's Tag as a new tab, only when the main window
            // is a mainFrm and a weather is set.
            if (Application.Current.MainWindow is mainFrm && clkLbl_Weather.Tag != null)
            {
                (Application.Current.MainWindow as mainFrm).genericAddTabItem( clkLbl_Weather.Tag, true);
            }

        }

        private void clkLbl_LocalRegion_Click(object sender, RoutedEventArgs e)
        {
            var r = Application.Current.TryFindResource("color_grid");
            if (Application.Current.MainWindow is mainFrm && clkLbl_LocalRegion.Tag != null)
            {
                (Application.Current.MainWindow as mainFrm).genericAddTabItem(clkLbl_LocalRegion.Tag, true);
            }
        }

        private void btnChange_Language_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
