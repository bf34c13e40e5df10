/*
 * Shows the wage contributions that involve one club as a stack of editors and saves them.
 * LoadPage keeps the club, filters the game context's contributions to those it pays or receives,
 * and builds one editor per contribution in the grid. SavePageChanges saves every editor, then
 * rebuilds the grid from the same filtered list.
 */
using System.Collections.Generic;
using System.Linq;
using FMRTE.Windows.Wpf;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Views
{
    /// <summary>
    /// Interaction logic for WageContributionsPage.xaml
    /// </summary>
    internal partial class WageContributionsPage : AttributeEditor2, IPageHost, ISavablePage
    {
        List<WageContribution> WageContributions;

        public WageContributionsPage()
        {
            InitializeComponent();
            DataContext = this;
        }

        Club _club = null;

        public void LoadPage(BaseObject baseObject, params object[] options)
        {
            _club = baseObject as Club;

            // Keeps contributions where this club pays or receives; both sides must be set first,
            // since the filter reads their IDs.
            WageContributions = _club.GameContext.WageContributions.Where(IncludeWageContributionsFilter).ToList();

            InitWageContributions();
        }

        public string SavePageChanges()
        {
            // Each child can be cast to an editor because InitWageContributions adds only these.
            foreach (WageContributionEditor wageContribution in grid.Children)
            {
                wageContribution.save();
            }

            // Rebuilds from the list held since LoadPage rather than a new query, so the filtered
            // set stays the same.
            InitWageContributions();
            return MessagesStore.FinancesSavedSuccessfully;
        }

        private void InitWageContributions()
        {
            WageContributionEditor ui_element = null;

            if (WageContributions != null)
            {
                // Clearing first stops a rebuild after saving from doubling the editors.
                grid.Children.Clear();

                foreach (WageContribution wageContribution in WageContributions)
                {
                    ui_element = wageContribution.ToClubWithUi(_club);
                    grid.Children.Add(ui_element);
                    ui_element.Margin = new System.Windows.Thickness(5, 5, 0, 5);
                }
            }
        }

        bool IncludeWageContributionsFilter(WageContribution item)
        {
            // Null checks come before the ID reads.
            return item.PayingClub != null && item.ReceivingClub != null
                && (item.PayingClub.ID == _club.ID || item.ReceivingClub.ID == _club.ID);
        }
    }
}
