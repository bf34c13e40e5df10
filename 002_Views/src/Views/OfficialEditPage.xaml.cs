/*
 * Edits one official in a WPF page. LoadPage stores the object, points the language resource at
 * the current language, and fills the nation and European-category lists. It then copies the
 * official's values into the controls. Ten attribute boxes are bound to the official with explicit
 * triggers, so their edits reach the object only when SavePageChanges pushes the bindings through
 * BindingUpdater; the other fields are copied back by hand in that same method. LoadPage must run
 * first, since every other member reads currentO.
 */
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Enums;
using Fmrte.Mvvm.ViewModels.Search;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Views
{
    internal partial class OfficialEditPage : AttributeEditor2, IPageHost, ISavablePage
    {
        /// <summary>
        /// The official being edited. LoadPage sets it, and every handler and the save read it, so
        /// it is null until LoadPage runs.
        /// </summary>
        public Official currentO;

        /// <summary>
        /// City picked in the city search and held until SavePageChanges assigns it. It stays null
        /// when no city was picked, and save then leaves the official's city unchanged.
        /// </summary>
        private City selectedCity = null;

        public OfficialEditPage() => InitializeComponent();

        internal override int AttributeCount => 25;

        public void ReloadLang()
        {
            // The "lang" resource is looked up at runtime, and nothing changes when it is absent.
            // Its source is the PersonalInfoPage.xml file under the current language's folder, so
            // this page reads its texts from that file.
            var ver = TryFindResource("lang") as XmlDataProvider;
            if (ver != null)
                ver.Source = new Uri(string.Format("pack://application:,,,/Resources/Languages/{0}/PersonalInfoPage.xml", Act.Instance.Language), UriKind.Absolute);
        }

        public void LoadPage(BaseObject obj, params object[] args)
        {
            // The cast gives null for any object that is not an Official.
            currentO = obj as Official;
            ReloadLang();
            // The lists are filled before FillFields so that its SelectedValue assignments find
            // matching items.
            LoadNations();
            LoadEuropeanCategories();
            FillFields();
        }

        private void TextInput_PreviewTextInput(object? sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox txt)
            {
                // Setting Handled to true blocks the typed text. Utils decides from both the new
                // characters and the box's current text.
                e.Handled = !Utils.IsTextInputAllowed(e.Text, txt.Text);
                OnPreviewTextInput(e);
            }
        }

        private void NumericInput_PreviewTextInput(object? sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox)
            {
                // Only the newly typed characters are checked here, not the whole resulting text.
                e.Handled = !Utils.IsNumericTextInput(e.Text);
                OnPreviewTextInput(e);
            }
        }

        private async void FirstNameSearch_Click(object sender, RoutedEventArgs e)
        {
            // Searches first names in the official's game context. The pick comes back through
            // OnFirstNameSelected.
            var searchItems = new SearchItemsViewModel(currentO.GameContext, SearchItemType.PlayerFirstName)
            {
                Title = Translations.Get("SearchFirstNameTitle"),
                Description = Translations.Get("SearchFirstNameDescription")
            };
            DispatcherAccessor.Current.ShowSearchItems(searchItems, OnFirstNameSelected, null);
        }

        private async void LastNameSearch_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the first-name search, but over last names, returning through
            // OnLastNameSelected.
            var searchItems = new SearchItemsViewModel(currentO.GameContext, SearchItemType.PlayerSecondName)
            {
                Title = Translations.Get("SearchLastNameTitle"),
                Description = Translations.Get("SearchLastNameDescription")
            };
            DispatcherAccessor.Current.ShowSearchItems(searchItems, OnLastNameSelected, null);
        }

        private async void CommonNameSearch_Click(object sender, RoutedEventArgs e)
        {
            // Same flow over common names, returning through OnCommonNameSelected.
            var searchItems = new SearchItemsViewModel(currentO.GameContext, SearchItemType.PlayerCommonName)
            {
                Title = Translations.Get("SearchCommonNameTitle"),
                Description = Translations.Get("SearchCommonNameDescription")
            };
            DispatcherAccessor.Current.ShowSearchItems(searchItems, OnCommonNameSelected, null);
        }

        private async void CityOfBirthSearch_Click(object sender, RoutedEventArgs e)
        {
            // The city result goes to OnCitySelected, which only stages it for the next save.
            var searchItems = new SearchItemsViewModel(currentO.GameContext, SearchItemType.Cities)
            {
                Title = Translations.Get("SearchCityTitle"),
                Description = Translations.Get("SearchCityDescription")
            };
            DispatcherAccessor.Current.ShowSearchItems(searchItems, OnCitySelected, null);
        }

        private void LoadNations()
        {
            // ItemsSource is cleared before Items.Clear, because WPF throws when Items is changed
            // while an ItemsSource is in use.
            cmbNations.ItemsSource = null;
            cmbNations.Items.Clear();
            // Nations are sorted by name. SelectedValuePath is ID, so FillFields and other code
            // select a nation by its ID.
            cmbNations.ItemsSource = currentO.GameContext.GetNations().OrderBy(nat => nat.Name).ToList();
            cmbNations.DisplayMemberPath = nameof(Nation.Name);
            cmbNations.SelectedValuePath = nameof(Nation.ID);
        }

        private void LoadEuropeanCategories()
        {
            var categories = Enum.GetValues(typeof(EuropeanCategoryType));
            cmbEuropeanCategory.Items.Clear();
            // Each enum value becomes a key/value pair: the key is the enum value, and the value
            // is the translated label. The enum name is passed to Translations.Get as the second
            // argument.
            foreach (EuropeanCategoryType euroItem in categories)
            {
                cmbEuropeanCategory.Items.Add(new KeyValuePair<EuropeanCategoryType, string>(euroItem, Translations.Get("Categoria" + euroItem.ToString() + "Mês", euroItem.ToString())));
            }
            // Value is shown and Key is the selected value, so SelectedValue is the enum value
            // that SavePageChanges casts back.
            cmbEuropeanCategory.DisplayMemberPath = "Value";
            cmbEuropeanCategory.SelectedValuePath = "Key";
        }

        private void FillFields()
        {
            // An exception stops the remaining assignments and is shown in a message box. Controls
            // that were already filled keep their values.
            try
            {
                txtFirstName.Text = currentO.FirstName;
                txtLastName.Text = currentO.LastName;
                txtCommonName.Text = currentO.CommonName;

                // Moves each caret to the end of its name text.
                txtFirstName.CaretIndex = txtFirstName.Text.Length;
                txtLastName.CaretIndex = txtLastName.Text.Length;
                txtCommonName.CaretIndex = txtCommonName.Text.Length;

                txtNationalityCode.Text = currentO.ID.ToString() ?? "";
                // Selects the nation by ID, which matches the SelectedValuePath set in
                // LoadNations.
                cmbNations.SelectedValue = currentO.Nation.ID;

                if (currentO.CityOfBirth != null)
                    txtCityOfBirth.Text = currentO.CityOfBirth.Name;
                else
                    txtCityOfBirth.Text = "";

                // The date is written in en-US short form, e.g. 7 March 1980 becomes 3/7/1980.
                // SavePageChanges parses with the same culture, so the text round-trips.
                txtBorn.Text = currentO.Born.ToString("d", CultureInfo.GetCultureInfo("en-US"));

                // Explicit triggers mean typing never changes the official. The value is written
                // only when UpdateSource runs, which SavePageChanges starts through
                // BindingUpdater.
                txtOfficialRating.DataContext = currentO;
                Binding referee = new Binding("Reputation");
                referee.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtOfficialRating.SetBinding(TextBox.TextProperty, referee);

                // The same explicit-binding pattern follows for CA, PA and the seven refereeing
                // attributes.
                txtCA.DataContext = currentO;
                Binding referee2 = new Binding("CA");
                referee2.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtCA.SetBinding(TextBox.TextProperty, referee2);

                txtPA.DataContext = currentO;
                Binding referee3 = new Binding("PA");
                referee3.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtPA.SetBinding(TextBox.TextProperty, referee3);

                txtAllowingFlow.DataContext = currentO;
                Binding referee4 = new Binding("AllowingFlow");
                referee4.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtAllowingFlow.SetBinding(TextBox.TextProperty, referee4);

                txtDiscipline.DataContext = currentO;
                Binding referee5 = new Binding("Discipline");
                referee5.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtDiscipline.SetBinding(TextBox.TextProperty, referee5);

                txtImpMatches.DataContext = currentO;
                Binding referee6 = new Binding("ImportantMatches");
                referee6.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtImpMatches.SetBinding(TextBox.TextProperty, referee6);

                txtPressure.DataContext = currentO;
                Binding referee7 = new Binding("Pressure");
                referee7.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtPressure.SetBinding(TextBox.TextProperty, referee7);

                txtRefereeing.DataContext = currentO;
                Binding referee8 = new Binding("Refereeing");
                referee8.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtRefereeing.SetBinding(TextBox.TextProperty, referee8);

                txtRunningLine.DataContext = currentO;
                Binding referee9 = new Binding("RunningLine");
                referee9.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtRunningLine.SetBinding(TextBox.TextProperty, referee9);

                txtTimeKeeping.DataContext = currentO;
                Binding referee10 = new Binding("TimeKeeping");
                referee10.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtTimeKeeping.SetBinding(TextBox.TextProperty, referee10);

                // The check boxes and the category are copied rather than bound, and
                // SavePageChanges reads them back.
                chkContinentalOfficial.IsChecked = currentO.IsContinentalCategoryLevel;
                chkNationalOfficial.IsChecked = currentO.IsNationalCategoryLevel;
                cmbEuropeanCategory.SelectedValue = currentO.EuropeanCategory;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public string SavePageChanges()
        {
            var dateOfBirth = default(DateTime);
            // Bound attribute boxes are pushed to the official first, before the hand-copied
            // fields.
            BindingUpdater.UpdateSources(0, this);
            // Text that does not parse as an en-US date leaves Born unchanged, and no error is
            // shown.
            if (DateTime.TryParse(txtBorn.Text, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out dateOfBirth))
                currentO.Born = dateOfBirth;

            // The nation is written on every save, from whatever item is selected.
            currentO.Nation = (Nation)cmbNations.SelectedItem;

            if (selectedCity != null)
                currentO.CityOfBirth = selectedCity;

            // The comparison ignores case, so a change such as "smith" to "Smith" is not written.
            // Names picked through a search were already set on the official.
            if (!string.Equals(txtFirstName.Text, currentO.FirstName, StringComparison.InvariantCultureIgnoreCase))
                currentO.FirstName = txtFirstName.Text;

            if (!string.Equals(txtLastName.Text, currentO.LastName, StringComparison.InvariantCultureIgnoreCase))
                currentO.LastName = txtLastName.Text;

            if (!string.Equals(txtCommonName.Text, currentO.CommonName, StringComparison.InvariantCultureIgnoreCase))
                currentO.CommonName = txtCommonName.Text;

            // SelectedValue holds the enum key from the pair items built in
            // LoadEuropeanCategories.
            currentO.EuropeanCategory = (EuropeanCategoryType)cmbEuropeanCategory.SelectedValue;

            // A null, indeterminate check state is saved as false.
            currentO.IsNationalCategoryLevel = chkNationalOfficial.IsChecked.GetValueOrDefault();
            currentO.IsContinentalCategoryLevel = chkContinentalOfficial.IsChecked.GetValueOrDefault();

            // The translated confirmation text is returned to the caller.
            return Translations.Get("OfficialSaved");
        }

        /// <summary>
        /// These show/hide pairs toggle each search button. Collapsed, unlike Hidden, also gives up
        /// the button's layout space.
        /// </summary>
        private void ShowFirstNameButton(object? sender, MouseEventArgs e)
             => FirstNameButton.Visibility = Visibility.Visible;

        private void HideFirstNameButton(object? sender, MouseEventArgs e)
             => FirstNameButton.Visibility = Visibility.Collapsed;

        private void ShowLastNameButton(object? sender, MouseEventArgs e)
             => LastNameButton.Visibility = Visibility.Visible;

        private void HideLastNameButton(object? sender, MouseEventArgs e)
             => LastNameButton.Visibility = Visibility.Collapsed;

        private void ShowCommonNameButton(object? sender, MouseEventArgs e)
             => btnChangeCommonName.Visibility = Visibility.Visible;

        private void HideCommonNameButton(object? sender, MouseEventArgs e)
             => btnChangeCommonName.Visibility = Visibility.Collapsed;

        private void ShowCityOfBirthButton(object sender, MouseEventArgs e)
            => CityOfBirthSearchButton.Visibility = Visibility.Visible;

        private void HideCityOfBirthButton(object sender, MouseEventArgs e)
            => CityOfBirthSearchButton.Visibility = Visibility.Collapsed;

        private void OnFirstNameSelected(SearchItemResultViewModel? item)
        {
            if (item is not null)
            {
                // A picked name is written to the official at once, not on save. The result's
                // name is used as the name text.
                currentO.FirstName = item.Name;
                txtFirstName.Text = currentO.FirstName;
            }
        }

        /// <summary>
        /// A picked last name is written to the official at once, as with first names.
        /// </summary>
        private void OnLastNameSelected(SearchItemResultViewModel? item)
        {
            if (item is not null)
            {
                currentO.LastName = item.Name;
                txtLastName.Text = currentO.LastName;
            }
        }

        /// <summary>
        /// A picked common name is written to the official at once, as with first names.
        /// </summary>
        private void OnCommonNameSelected(SearchItemResultViewModel? item)
        {
            if (item is not null)
            {
                currentO.CommonName = item.Name;
                txtCommonName.Text = currentO.CommonName;
            }
        }

        private void OnCitySelected(SearchItemResultViewModel? item)
        {
            if (item is not null)
            {
                // The result is converted and only staged in selectedCity. The official's city
                // changes on save, unlike names, which are written as soon as they are picked.
                selectedCity = item.ToSearchResult() as City;
                txtCityOfBirth.Text = selectedCity.Name;
            }
        }
    }
}
