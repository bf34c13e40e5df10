/*
 * Edits one NationTransferPreference held in currentObj. load fills the nation combo from
 * Database.aqe sorted by Name, binds the four text boxes to paths taken from StringTable.dod, and
 * selects the stored nation by its ID. The bindings use explicit triggers, so typed text reaches
 * the object only when a binding is pushed. save sets Nation from the combo and then calls
 * PropertyPathHelper.cxc on this control. load must run before save.
 */
using System.Linq;
using FMRTE_Framework.DataManagment;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userNationTaxRule.xaml
    /// </summary>
    internal partial class userNationTaxRule : UserControl
    {
        /// <summary>
        /// Null until load runs, and save reads it.
        /// </summary>
        private NationTransferPreference currentObj = null;

        public userNationTaxRule()
        {
            InitializeComponent();

        }

        private void fillNationsCombo()
        {
            // ItemsSource is cleared before Items.Clear because WPF throws if Items is changed
            // while an items source is set.
            comboNations.ItemsSource = null;
            comboNations.Items.Clear();

            // ToList copies the sorted nations, so later changes to the source do not reach the
            // combo.
            comboNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            comboNations.DisplayMemberPath = StringTable.dod(251874221);
            comboNations.SelectedValuePath = StringTable.dod(251863401);
        }

        public void load(NationTransferPreference obj)
        {
            currentObj = obj;

            fillNationsCombo();

            txtMaxAge.DataContext = currentObj;
            txtMaxAge.SetBinding(TextBox.TextProperty, new Binding(StringTable.dod(251801838))
            {
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit

            });

            txtMinAge.DataContext = currentObj;
            txtMinAge.SetBinding(TextBox.TextProperty, new Binding(StringTable.dod(251801855))
            {
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit

            });

            txtRating.DataContext = currentObj;
            txtRating.SetBinding(TextBox.TextProperty, new Binding(StringTable.dod(251866131))
            {
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit

            });
            txtScoutingKnowledge.DataContext = currentObj;
            txtScoutingKnowledge.SetBinding(TextBox.TextProperty, new Binding(StringTable.dod(251799768))
            {
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit

            });

            // This depends on the combo being filled and on SelectedValuePath being set above. If
            // no item matches the ID, nothing is selected.
            comboNations.SelectedValue = currentObj.Nation.ID;

            return;

        }

        public void save()
        {

            try
            {
                // An exception from either of these two lines is caught and ignored, so save
                // always returns normally.
                currentObj.Nation = (Nation)comboNations.SelectedItem;
                FMRTE_Framework.Converters.Common.SaveFields(0, this);
            }
            catch
            {

            }
        }
    }
}
