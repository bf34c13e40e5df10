using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.Scout;

namespace Views {
    /// <summary>
    /// The formations page's loading: the squad of the club or nation the tab shows, rated in each
    /// of the framework's formations, the best one drawn first.
    /// </summary>
    internal partial class FormationsPage {
        public void LoadPage(BaseObject obj, params object[] args) {
            isLoaded = false;
            club = obj as AbstractClub;
            players = club?.Teams?.Length > 0 ? ObjectManager.Players.Where(IsClubPlayer).ToList() : new List<Player>();
            formationsList = new List<TeamTacticEvaluation>();

            // The least fitness a player needs to be picked.
            cmbCondition.ItemsSource = new[] { 0, 50, 75, 90 };
            cmbCondition.SelectedIndex = 0;

            LoadFormations(new BestFormationsCalculator());
            cmbTactics.SelectedItem = formationsList.OrderByDescending(t => t.Rating).FirstOrDefault();
            isLoaded = true;
        }

        private void CmbTactics_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            selectedTactic = cmbTactics.SelectedItem as TeamTacticEvaluation;
            DrawFormation();
        }
    }
}
