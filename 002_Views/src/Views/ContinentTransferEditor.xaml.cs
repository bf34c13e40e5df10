/*
 * Edits one continent transfer preference. LoadAttributes stores the preference, fills the
 * continent combo box sorted by name, binds the three text boxes to its Rating, MaximumAge and
 * MinimumAge so typed values go straight back, and selects its current continent. The continent is
 * not bound, so save copies the combo selection back, and LoadAttributes must run before save.
 */
using FMRTE_Framework.DataManagment;
using System.Linq;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;

namespace Views;

internal partial class ContinentTransferEditor : UserControl
{
    private ContinentTransferPreference? ContinentTransferPreference = null;

    public ContinentTransferEditor() => InitializeComponent();

    public void LoadAttributes(ContinentTransferPreference preferences)
    {
        this.ContinentTransferPreference = preferences;

        this.LoadContinents();

        this.txtMaxAge.DataContext = this.ContinentTransferPreference;
        this.txtRating.DataContext = this.ContinentTransferPreference;
        this.txtMinAge.DataContext = this.ContinentTransferPreference;

        var ratingBinding = new System.Windows.Data.Binding("Rating");
        // PropertyChanged pushes each keystroke to the preference instead of waiting for the box
        // to lose focus.
        ratingBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
        this.txtRating.SetBinding(System.Windows.Controls.TextBox.TextProperty, ratingBinding);

        var maxAgeBinding = new System.Windows.Data.Binding("MaximumAge");
        maxAgeBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
        this.txtMaxAge.SetBinding(System.Windows.Controls.TextBox.TextProperty, maxAgeBinding);

        var budgetBinding = new System.Windows.Data.Binding("MinimumAge");
        budgetBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
        this.txtMinAge.SetBinding(System.Windows.Controls.TextBox.TextProperty, budgetBinding);

        this.comboContinents.SelectedItem = this.ContinentTransferPreference!.Continent;
    }

    private void LoadContinents()
    {
        // ItemsSource is cleared before Items.Clear, since Items cannot be changed while a source
        // is set.
        this.comboContinents.ItemsSource = null;
        this.comboContinents.Items.Clear();

        var list = ObjectManager.Continents;
        this.comboContinents.ItemsSource = list.OrderBy(a => a.Name).ToList();

        // Empty paths make SelectedValue the Continent object itself, which save casts.
        this.comboContinents.SelectedValuePath = "";
        this.comboContinents.DisplayMemberPath = "";
    }

    public void save()
    {
        this.ContinentTransferPreference!.Continent = (Continent?)this.comboContinents.SelectedValue;
    }
}
