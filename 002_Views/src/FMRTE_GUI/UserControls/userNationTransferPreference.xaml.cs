using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// One row of a nation's transfer preferences for another nation: the nation, its rating, the
    /// scouting knowledge and the age range, written back by save.
    /// </summary>
    internal partial class userNationTransferPreference : UserControl
    {
        private NationTransferPreference currentObj = null;

        public userNationTransferPreference()
        {
            InitializeComponent();
        }

        public void load(NationTransferPreference obj)
        {
            currentObj = obj;

            comboNations.ItemsSource = null;
            comboNations.Items.Clear();
            comboNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            comboNations.DisplayMemberPath = "Name";
            comboNations.SelectedValuePath = "ID";

            bind(txtRating, "Rating");
            bind(txtScoutingKnowledge, "ScoutingKnowledge");
            bind(txtMinAge, "MinimumAge");
            bind(txtMaxAge, "MaximumAge");

            comboNations.SelectedValue = currentObj.Nation.ID;
        }

        private void bind(TextBox box, string path)
        {
            box.DataContext = currentObj;
            box.SetBinding(TextBox.TextProperty, new Binding(path) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
        }

        public void save()
        {
            try
            {
                this.currentObj.Nation = (Nation)this.comboNations.SelectedItem;
                FMRTE_Framework.Converters.Common.SaveFields(0, this);
            }
            catch { }
        }
    }
}
