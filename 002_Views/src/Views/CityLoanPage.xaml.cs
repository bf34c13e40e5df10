using FMRTE_Framework.GameObjects;
using Norvatec.Framework.IO;
using Fmrte.Mvvm.ViewModels.Search;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using Norvatec.Windows.Wpf.Windows;
using System.Linq;
using Norvatec.Windows.Enums;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Views
{
    internal partial class CityLoanPage : AttributeEditor2, IPageHost, ISavablePage
    {
        FMRTE_Framework.GameObjects.City city;
        MainWindow mainWindow;
        Address newLocalRegion = new Address(0);
        Address newWeather = new Address(0);

        public CityLoanPage() : base()
        {
            InitializeComponent();

            mainWindow = Application.Current.MainWindow as MainWindow;
        }

        public void LoadPage(BaseObject obj, params object[] parameters)
        {
            city = obj as FMRTE_Framework.GameObjects.City;

            // The lists are filled before the try block, so their selections can be set from the
            // city below.
            LoadLoanTo();

            try
            {
                // Both pending choices are reset on every load, so a LocalRegion or Weather picked
                // for another city is never saved here.
                newWeather = new Address(0);
                newLocalRegion = new Address(0);

                txtPopulation.Text = $"{city.ID}";

                // LocalRegion and Weather
                clkLbl_LocalRegion.Content = city.LocalRegion.Name;
                btnChange_Weather.Content = city.Weather.Name;
                btnChange_Weather.Tag = city.Weather;
                clkLbl_LocalRegion.Tag = city.LocalRegion;

                // Coordinates
                BindCoordinate(txtAltitude, StringTable.Get(12165));
                BindCoordinate(txtAtraction, StringTable.Get(12117));
                BindCoordinate(txtLatitude, StringTable.Get(12040));
                BindCoordinate(txtLongitude, StringTable.Get(10433));

                // ComboBoxes
                cmbRegion.SelectedIndex = city.InhabintantsRange;
                // This matches Nation.Id against SelectedValuePath, so it needs the list filled
                // first.
                cmbNation.SelectedValue = city.Nation.ID;
            } catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public string SavePageChanges()
        {
            if (city != null)
            {
                // The coordinate boxes are bound with an Explicit trigger, so their text reaches the
                // city only when their sources are updated here.
                BindingUpdater.UpdateSources(0, this);

                // Nation
                city.Nation = (Nation)(cmbNation.SelectedItem);

                // A negative index means no category is selected, and the city's Region then stays
                // as it is.
                bool confirmSaveChanges = !(cmbRegion.SelectedIndex < 0);

                if (confirmSaveChanges)
                {
                    // SelectedIndex is stored as the Region value, so the list order has to match
                    // the Region numbers (item i is Region i).
                    city.InhabintantsRange = (sbyte)this.cmbRegion.SelectedIndex;
                }

                // Save the new LocalRegion in the city
                if (newLocalRegion != new Address(0))
                    city.LocalRegion = new LocalRegion(newLocalRegion.Value);

                // Save the new Weather in the city
                if (newWeather != new Address(0))
                    city.Weather = new Weather(newWeather.Value);
            }

            return CategoryNameResolver.Resolve(StringTable.Get(8494));
        }

        /// <summary>
        /// Fills the nation and region lists
        /// </summary>
        void LoadLoanTo()
        {
            // ItemsSource is cleared before Items.Clear, because Items cannot be changed while a
            // source is set.
            cmbNation.ItemsSource = null;
            cmbNation.Items.Clear();

            cmbNation.ItemsSource = city.GameContext.Nations.OrderBy(x => x.Name).ToList();
            cmbNation.DisplayMemberPath = StringTable.Get(13866);
            cmbNation.SelectedValuePath = StringTable.Get(9194);

            cmbRegion.Items.Clear();
            // The bound is inclusive, so the list holds one item more than the table value: a
            // value of 5 gives items 0 to 5.
            for (int i = 0; i <= ArrayTable.GetInt(43); i += 1)
            {
                cmbRegion.Items.Add(CategoryNameResolver.Resolve(StringTable.Get(13871) + i.ToString() + StringTable.Get(14257)));
            }
        }

        /// <summary>
        /// Binds a text box to a property of the city
        /// </summary>
        /// <param name="textBox">Text box to bind</param>
        /// <param name="path">Property path</param>
        void BindCoordinate(TextBox textBox, string path)
        {
            textBox.DataContext = city;

            Binding binding = new Binding(path);
            // The binding is explicit, so typing in the box never changes the city until
            // UpdateSource is called on the binding.
            binding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            textBox.SetBinding(TextBox.TextProperty, binding);
        }

        #region Search results

        /// <summary>
        /// Takes the chosen LocalRegion from a search and shows it on the button
        /// </summary>
        /// <param name="_viewModel">Search result</param>
        void HookViewModelSearch_LocalRegion(SearchItemResultViewModel _viewModel)
        {
            if (_viewModel is null)
                return;

            // The name is read without a null check, so the search has to return a LocalRegion
            // here.
            LocalRegion localRegion = _viewModel.Item as LocalRegion;

            // Only the address is stored; the object is resolved from it when the page is saved.
            newLocalRegion = _viewModel.Address;

            clkLbl_LocalRegion.Content = localRegion.Name;
            clkLbl_LocalRegion.Tag = localRegion;
        }

        /// <summary>
        /// Takes the chosen Weather from a search and shows it on the button
        /// </summary>
        /// <param name="_viewModel">Search result</param>
        void HookViewModelSearch_LocalRegionWeather(SearchItemResultViewModel _viewModel)
        {
            if (_viewModel is null)
                return;

            // The name is read without a null check, so the search has to return a Weather here.
            Weather weather = _viewModel.Item as Weather;

            newWeather = _viewModel.Address;

            btnChange_Weather.Content = weather.Name;
            btnChange_Weather.Tag = weather;
        }
        #endregion

        #region Button click event handles
        /// <summary>
        /// Opens the shown Weather
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HandlerWeatherButtonClick(object sender, RoutedEventArgs e)
        {
            // Tag holds the Weather shown on the button, either the current one or the one just
            // picked.
            if (btnChange_Weather.Tag != null)
            {
                mainWindow.ShowObjectDetails(btnChange_Weather.Tag as BaseObject, true);
            }
        }

        /// <summary>
        /// Opens the shown LocalRegion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HandlerLocalRegionLabelClick(object sender, RoutedEventArgs e)
        {
            if (clkLbl_LocalRegion.Tag != null)
            {
                mainWindow.ShowObjectDetails(clkLbl_LocalRegion.Tag as BaseObject, true);
            }
        }

        void MaxLoad(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Picks another LocalRegion for the city from the game's list
        /// </summary>
        void HandlerLocalRegionButtonClick(object sender, RoutedEventArgs e)
        {
            DispatcherAccessor.Current.ShowSearchItems(new SearchItemsViewModel(city.GameContext, SearchItemType.LocalRegion), HookViewModelSearch_LocalRegion);
        }

        /// <summary>
        /// Picks another Weather for the city from the game's list
        /// </summary>
        void HandlerSearchButtonClick(object sender, RoutedEventArgs e)
        {
            DispatcherAccessor.Current.ShowSearchItems(new SearchItemsViewModel(city.GameContext, SearchItemType.Weather), HookViewModelSearch_LocalRegionWeather);
        }
        #endregion
    }
}
