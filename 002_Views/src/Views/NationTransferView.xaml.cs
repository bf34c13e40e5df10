/*
 * Edits one NationTransferPreference. Load binds four text boxes to the preference's properties,
 * fills the nation list sorted by name and selects the stored nation. Save copies the chosen
 * nation back, then calls PageNavigator.p. Save relies on Load having set the preference first.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace Views
{
    internal partial class NationTransferView
    {
        private NationTransferPreference? preference = null;

        public NationTransferView()
        {
            InitializeComponent();
        }

        private void LoadNations()
        {
            // ItemsSource is cleared before Items.Clear, because WPF throws when Items is changed
            // while ItemsSource is set.
            comboNations.ItemsSource = null;
            comboNations.Items.Clear();
            comboNations.ItemsSource = ObjectManager.Countries.OrderBy(nation => nation.Name).ToList();
        }

        public void Load(NationTransferPreference nationPreference)
        {
            // PropertyChanged pushes each keystroke straight into the preference, so Save only has
            // to copy the nation.
            txtScoutingKnowledge.SetBinding(TextBox.TextProperty, new Binding("ScoutingKnowledge") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            txtRating.SetBinding(TextBox.TextProperty, new Binding("Rating") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            txtMaxAge.SetBinding(TextBox.TextProperty, new Binding("MaximumAge") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            PotentialTextBox.SetBinding(TextBox.TextProperty, new Binding("PotentialText") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            preference = nationPreference;
            LoadNations();
            // Selection runs after LoadNations, since it can only match an item in the new list.
            comboNations.SelectedItem = preference.Nation;
            txtRating.DataContext = preference;
            PotentialTextBox.DataContext = preference;
            txtMaxAge.DataContext = preference;
            txtScoutingKnowledge.DataContext = preference;
        }

        public void Save()
        {
            // With no nation selected, this stores null.
            preference.Nation = (Nation)(comboNations.SelectedItem);
            PageNavigator.p(0, this);
        }
    }
}
