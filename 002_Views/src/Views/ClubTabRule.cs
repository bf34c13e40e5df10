using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Clubs;

namespace Views
{
    /// <summary>
    /// The club's tab: its staff, its wage contributions and its finances, beside one another.
    /// </summary>
    internal partial class ClubTabRule
    {
        public ClosableTabItem CreateTabs(BaseObject obj)
        {
            // As in the other rules, Matches must hold first.
            var club = obj as Club;
            var page = new ClubPageViewModel(club);
            var tabControl = new TabControl { TabStripPlacement = Dock.Left };

            tabControl.Items.Add(new TabItem { Header = CategoryNameResolver.p(nameof(Club.Staff)), Content = typeof(Norvatec.Views.Teams.StaffMembersView), DataContext = new Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel(club) });
            tabControl.Items.Add(new TabItem { Header = CategoryNameResolver.p(nameof(WageContributionsPage)), Content = typeof(WageContributionsPage), DataContext = club });
            AddFinancesTab(tabControl, page);

            var node = new ClosableTabItem { Header = club.Name, Content = tabControl, DataContext = club };
            return node;
        }
    }
}
