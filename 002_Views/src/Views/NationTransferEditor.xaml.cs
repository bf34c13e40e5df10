/*
 * Edits a NationTransferPreference. Initialize stores the preference, fills the nation list with
 * countries sorted by name, then binds the text boxes and selects the current nation. Text edits
 * reach the preference at once, but the nation only when Save is called.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace Views
{
	/// <summary>
	/// Interaction logic for NationTransferEditor.xaml
	/// </summary>
	internal partial class NationTransferEditor : UserControl
	{
		/// <summary>
		/// Null until Initialize runs; BindData and Save dereference it, so they need Initialize
		/// first.
		/// </summary>
		NationTransferPreference preference = null;

		public NationTransferEditor()
		{
			InitializeComponent();
		}

		private void BindData()
		{
			txtRating.DataContext = preference;
			// PropertyChanged writes every keystroke to the preference instead of waiting for
			// focus loss.
			txtRating.SetBinding(TextBox.TextProperty, new Binding("Rating") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			txtScoutingKnowledge.DataContext = preference;
			txtScoutingKnowledge.SetBinding(TextBox.TextProperty, new Binding("ScoutingKnowledge") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			txtMinAge.DataContext = preference;
			txtMinAge.SetBinding(TextBox.TextProperty, new Binding("MinimumAge") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			txtMaxAge.DataContext = preference;
			txtMaxAge.SetBinding(TextBox.TextProperty, new Binding("MaximumAge") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			comboNations.SelectedItem = preference.Nation;
		}

		public void Initialize(NationTransferPreference transferPreference)
		{ 
			preference = transferPreference;
			// Lists load before binding so the preference's nation can be selected among the combo
			// items.
			LoadLists();
			BindData();
		}

		private void LoadLists()
		{
			// ItemsSource is cleared first because Items cannot be changed while a source is set.
			comboNations.ItemsSource = null;
			comboNations.Items.Clear();
			comboNations.ItemsSource = ObjectManager.Countries.OrderBy(x => x.Name).ToList();
			comboNations.DisplayMemberPath = "Name";
		}

		public void Save()
		{
			preference.Nation = (Nation)comboNations.SelectedItem;
		}
	}
}
