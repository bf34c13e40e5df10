/*
 * Edits a ContinentTransferPreference. load fills the continent combo from
 * ObjectManager.Continents sorted by name, binds the age and rating boxes to the object, and
 * selects the object's continent by ID. save stores the selected continent on the object and
 * passes this control to Common.SaveFields.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userContinentTransferPreference.xaml
    /// </summary>
    internal partial class userContinentTransferPreference : UserControl
    {
        #region Fields (1) 

        private ContinentTransferPreference currentObj = null;

        #endregion Fields 

        #region Constructors (1) 

        public userContinentTransferPreference()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (3) 

        private void fillContinentsCombo()
        {
            // ItemsSource is cleared before Items.Clear because WPF throws when Items is modified
            // while ItemsSource is in use.
            comboContinents.ItemsSource = null;
            comboContinents.Items.Clear();

            comboContinents.ItemsSource = ObjectManager.Continents.OrderBy(c => c.Name).ToList();
            comboContinents.DisplayMemberPath = "Name";
            comboContinents.SelectedValuePath = "ID";
        } //fillContinentsCombo

        public void load(ContinentTransferPreference obj)
        {
            currentObj = obj;

            fillContinentsCombo();

            txtMaxAge.DataContext = currentObj;
            // With an Explicit trigger, typed text stays in the box until UpdateSource is called
            // on the binding. Edits therefore do not reach the object while the user is typing.
            txtMaxAge.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                new Binding("MaximumAge") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit, });

            txtMinAge.DataContext = currentObj;
            txtMinAge.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                new Binding("MinimumAge") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit, });

            txtRating.DataContext = currentObj;
            txtRating.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                new Binding("Rating") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit, });

            // Selection is by continent ID, which matches SelectedValuePath.
            comboContinents.SelectedValue = currentObj.Continent.ID;
        } //load

        public void save()
        {
            try
            {
                // Any exception from these two calls is swallowed by the empty catch, with no
                // message or log.
                this.currentObj.Continent = (Continent)this.comboContinents.SelectedItem;
                FMRTE_Framework.Converters.Common.SaveFields(0, this);
            }
            catch { } //catch
        }
        #endregion Methods 
    } //userContinentTransferPreference
} //namespace
