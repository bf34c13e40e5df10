/*
 * A WPF page shows one city, taken from a pointer, and writes edits back to that same City object.
 * load fills the combo boxes first, then wraps the pointer in a City and sets labels,
 * explicit-update bindings and selections from it. save hands the page to Common.SaveFields and
 * copies the chosen nation, the inhabitants range and any new weather or local region into the
 * City. The two change buttons only record a picked ID in a field, so nothing reaches the City
 * until save runs. Clicking the weather or local region label passes the object in its Tag to the
 * main window's genericAddTabItem.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Interaction logic for city_information.xaml
    /// </summary>
    public partial class city_information : basePage
    {
        /// <summary>
        /// The city being edited. It stays null until load runs, and save and both change buttons
        /// do nothing while it is null.
        /// </summary>
        City currentC = null;
        /// <summary>
        /// These hold the IDs picked in the search dialogs. Zero means nothing was picked, so save
        /// keeps the city's current value. load resets both to zero for each city.
        /// </summary>
        int newLocalRegion = 0;
        int newWeather = 0;
        
        #region CONSTRUCTORES
        public city_information()
        {
            this.InitializeComponent();
        }
        #endregion 

        public override void load(int ptr)
        {
            // The combos are filled before the city is read, so the selections set at the end of
            // the try block have items to match.
            fillCombos();
            // The City is created outside the try block, so an exception from its constructor is
            // not caught by the handler below.
            currentC = new City(ptr);
             // Any exception is swallowed. A null LocalRegion or Weather leaves its label empty,
             // and the fill goes on.
             try
            {
                newWeather = 0;
                newLocalRegion = 0;
                txtUID.Text = "" + currentC.ID;
                clkLbl_LocalRegion.Content = currentC.LocalRegion != null ? currentC.LocalRegion.Name : "";
                clkLbl_Weather.Content = currentC.Weather != null ? currentC.Weather.Name : "";
                
                // Each Tag keeps the object itself for the label click handlers. A null Tag makes
                // those handlers do nothing.
                clkLbl_Weather.Tag = currentC.Weather;
                clkLbl_LocalRegion.Tag = currentC.LocalRegion;
                
                txtAltitude.DataContext = currentC;
                // With UpdateSourceTrigger.Explicit, typed text stays in the control and reaches
                // the City only when UpdateSource is called on the binding expression.
                txtAltitude.SetBinding(TextBox.TextProperty, new Binding("Altitude") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtAtraction.DataContext = currentC;
                txtAtraction.SetBinding(TextBox.TextProperty, new Binding("Atraction") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtLatitude.DataContext = currentC;
                txtLatitude.SetBinding(TextBox.TextProperty, new Binding("Latitude") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtLongitude.DataContext = currentC;
                txtLongitude.SetBinding(TextBox.TextProperty, new Binding("Longitude") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // The stored range is used directly as an index into the sixteen entries that
                // fillCombos builds.
                cmbInhabitantsRange.SelectedIndex = currentC.InhabintantsRange;
                // The nation is selected by ID through SelectedValuePath. A null Nation throws
                // here, and the catch shows the message after the fields above are already filled.
                cmbCountries.SelectedValue = currentC.Nation.ID;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public override string save()
        {
            // With no city loaded, nothing is written, but the save message is still returned.
            if (currentC != null)
            {
                FMRTE_Framework.Converters.Common.SaveFields(0, this);
                currentC.Nation = (Nation)cmbCountries.SelectedItem;
                // A SelectedIndex of -1 (no selection) keeps the stored range. Any other index, 0
                // to 15, fits in an sbyte.
                if (cmbInhabitantsRange.SelectedIndex >= 0)
                    currentC.InhabintantsRange = (sbyte)cmbInhabitantsRange.SelectedIndex;
                // New LocalRegion and Weather objects are built from the recorded IDs only here.
                // If load runs again before save, the pick is dropped because load resets the IDs
                // to zero.
                if (newLocalRegion != 0) currentC.LocalRegion = new LocalRegion(newLocalRegion);
                if (newWeather != 0) currentC.Weather = new Weather(newWeather);
            }
            return mainFrm.getString("/MainWindow/Attributes/City/SaveMessage/@Name");
        }

        private void fillCombos()
        {
            // ItemsSource is set to null before Items.Clear because WPF throws when Items is
            // changed while ItemsSource is in use.
            cmbCountries.ItemsSource = null;
            cmbCountries.Items.Clear();
            // Countries are sorted by Name for display. The two paths below let load select by ID
            // and let save read the whole Nation from SelectedItem.
            cmbCountries.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            cmbCountries.DisplayMemberPath = "Name";
            cmbCountries.SelectedValuePath = "ID";

            cmbInhabitantsRange.Items.Clear();
            // This adds sixteen localized labels, R0 to R15. Each label's position is the range
            // value that save stores.
            for (int i = 0; i <= 15; i++)
            {
                cmbInhabitantsRange.Items.Add(mainFrm.getString("/MainWindow/Attributes/City/InhabintantsRange/R" + i + "/@Name"));
            }
        }

        private void btnChange_Weather_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog opens only when the city already has a weather. With a null Weather
                // the button does nothing.
                if (currentC != null
                    && currentC.Weather != null)
                {
                    WelnoRia.windows.wnd_searchNames w = new windows.wnd_searchNames();
                    w.lblTitle.Content = mainFrm.getString("/MainWindow/Attributes/Weather/Common/ChangeWeather/@Name");
                    w.lblInfo.Content = mainFrm.getString("/MainWindow/Attributes/Weather/Common/SearchWeatherMessage/@Name");
                    w.searchType = WelnoRia.windows.wnd_searchNames.SearchType.Weather;
                    // Only an int returnObj from a dialog closed with true is accepted. The ID is
                    // kept for save, and the label and Tag change at once.
                    if (w.ShowDialog() == true
                        && w.returnObj is int)
                    {
                        int newW = (int)w.returnObj;
                        Weather nWeather = new Weather(newW);
                        newWeather = newW;
                        clkLbl_Weather.Content = nWeather.Name;
                        clkLbl_Weather.Tag = nWeather;
                    }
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
                // This works like the weather handler: it needs an existing LocalRegion and
                // records the picked ID in newLocalRegion for save.
                if (currentC != null
                    && currentC.LocalRegion != null)
                {
                    WelnoRia.windows.wnd_searchNames w = new windows.wnd_searchNames();
                    w.lblTitle.Content = mainFrm.getString("/MainWindow/Attributes/LocalRegion/Common/ChangeLocalRegion/@Name");
                    w.lblInfo.Content = mainFrm.getString("/MainWindow/Attributes/LocalRegion/Common/SearchLocalRegionMessage/@Name");
                    w.searchType = WelnoRia.windows.wnd_searchNames.SearchType.LocalRegion;
                    if (w.ShowDialog() == true 
                        && w.returnObj is int)
                    {
                        int newLR = (int)w.returnObj;
                        LocalRegion nLR = new LocalRegion(newLR);
                        newLocalRegion = newLR;
                        clkLbl_LocalRegion.Content = nLR.Name;
                        clkLbl_LocalRegion.Tag = nLR;
                    }
                }
                        
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void clkLbl_Weather_Click(object sender, RoutedEventArgs e)
        {
            object obj = Application.Current.TryFindResource("mainFrm");
            // The handler acts only when the application's main window is a mainFrm and the label
            // holds an object.
            if (Application.Current.MainWindow is mainFrm
                && clkLbl_Weather.Tag != null)
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem(clkLbl_Weather.Tag, true);
            }
        }
        
        private void clkLbl_LocalRegion_Click(object sender, RoutedEventArgs e)
        {
            object obj = Application.Current.TryFindResource("mainFrm");
            // This mirrors the weather label handler for the local region label's Tag.
            if (Application.Current.MainWindow is mainFrm
                && clkLbl_LocalRegion.Tag != null)
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem(clkLbl_LocalRegion.Tag, true);
            }
        }
        
        private void btnChange_Language_Click(object sender, RoutedEventArgs e)
        {
        }

    }
}
