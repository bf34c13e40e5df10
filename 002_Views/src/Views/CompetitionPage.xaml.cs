/*
 * Edits an award object in a page. LoadPage fills text fields, two combo boxes and a clickable
 * competition label from the award, and SavePageChanges writes the combo selections back, plus the
 * competition when it changed. Three text boxes are bound to the award directly, so their edits
 * reach it without waiting for save. Choosing a new competition goes through a search dialog whose
 * callback stores a new address in competitionAddress, which save compares with a freshly computed
 * value. The award field stays null until LoadPage runs.
 */
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.IO;
using Fmrte.Mvvm.ViewModels.Search;
using Norvatec.Windows.Wpf.Pages;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using Norvatec.Windows.Wpf.Windows;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Award_details.xaml에 대한 상호 작용 논리
    /// </summary>
    internal partial class CompetitionPage : AttributeEditor2, IPageHost, Norvatec.Windows.Wpf.Pages.Interfaces.ISavablePage
    {
        /// <summary>
        /// The edited object; it is null when LoadPage receives a BaseObject that is not an Award.
        /// </summary>
        private global::FMRTE_Framework.GameObjects.Award award;
        private Norvatec.Windows.Wpf.Windows.MainWindow mainWindow;
        /// <summary>
        /// Pending competition address. It is reset in LoadPage and replaced in
        /// OnCompetitionSelected, and SavePageChanges compares it to decide whether to write.
        /// </summary>
        private Address competitionAddress = SelfHolder075.p(ArrayTable.GetInt(0));
        public CompetitionPage()
        {
            InitializeComponent();
            // Captured once so the competition label's click handler can use it later.
            mainWindow = MainWindowFactory.p();
        }
        public void LoadPage(FMRTE_Framework.GameObjects.BaseObject baseObject, params object[] args)
        {
            // Reset on every load so a selection left over from an earlier award is not treated as
            // a change on save.
            competitionAddress = SelfHolder075.p(ArrayTable.GetInt(0));
            award = baseObject as FMRTE_Framework.GameObjects.Award;
            LoadNations();
            txtName.Text = SelfHolder078.p(award);
            txtShortName.Text = SelfHolder079.p(award);
            TxtCapital.Text = SelfHolder080.p(award).ToString();
            TxtLoan.DataContext = award;
            // UpdateSourceTrigger.PropertyChanged writes each keystroke to the award, not only
            // when the box loses focus.
            TxtLoan.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(11930)) { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            TxtSlogan.DataContext = award;
            TxtSlogan.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(631)) { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            txtReputation.DataContext = award;
            txtReputation.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(604)) { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            // Selection is only set when the value is non-null, so a null nation or continent
            // leaves the combo's current selection as it was.
            if (SelfHolder085.p(award) != null) SelfHolder087.p(cmbNations, SelfHolder086.p(SelfHolder085.p(award)));
            if (SelfHolder088.p(award) != null) SelfHolder087.p(cmbContinents, SelfHolder086.p(SelfHolder088.p(award)));
            // Both are set even when the value is null, so no earlier award's competition stays
            // shown. The click handler then does nothing instead of opening an empty object.
            clkLbl_Competition.Content = SelfHolder090.Invoke(SelfHolder089.p(award));
            clkLbl_Competition.DataContext = SelfHolder089.p(award);
        }
        public string SavePageChanges()
        {

            // Without an award nothing is written, but the message is still returned.
            if (award != null) {
                PageNavigator.p(ArrayTable.GetInt(0), this);
                // The combos are filled from typed lists in LoadNations, so SelectedItem is one of
                // those objects, or null when nothing is selected.
                SelfHolder091.p(award, (FMRTE_Framework.GameObjects.Nation)cmbNations.SelectedItem);
                SelfHolder092.p(award, (FMRTE_Framework.GameObjects.Continent)cmbContinents.SelectedItem);
                bool competitionChanged = SelfHolder094.p(competitionAddress, SelfHolder075.p(ArrayTable.GetInt(0)));
                // The competition is written only when the address differs, so saving without
                // choosing a new one leaves it untouched.
                if (competitionChanged)
                {
                    SelfHolder096.p(award, SelfHolder095.p(competitionAddress, ((FMRTE_Framework.GameObjects.BaseObject)award).GameContext));
                }
            }
            return CategoryNameResolver.p(StringTable.Get(1001));
        }

        private void LoadNations()
        {
            // ItemsSource is cleared first because WPF refuses Items.Clear while an ItemsSource is
            // attached.
            cmbNations.ItemsSource = null;
            cmbNations.Items.Clear();
            // ToList materializes the sorted query once so the combo box does not re-run it.
            cmbNations.ItemsSource = GameContextNationQuery.p(((FMRTE_Framework.GameObjects.BaseObject)award).GameContext).OrderBy(nation => SelfHolder101.p(nation)).ToList();
            cmbNations.DisplayMemberPath = StringTable.Get(925);
            cmbNations.SelectedValuePath = StringTable.Get(938);
            cmbContinents.ItemsSource = null;
            cmbContinents.Items.Clear();
            cmbContinents.ItemsSource = SelfHolder097.p(((FMRTE_Framework.GameObjects.BaseObject)award).GameContext).OrderBy(continent => SelfHolder102.p(continent)).ToList();
            cmbContinents.DisplayMemberPath = StringTable.Get(925);
            cmbContinents.SelectedValuePath = StringTable.Get(938);
        }
        private void clkLbl_Competition_MouseDown(object sender, System.Windows.RoutedEventArgs e)
        {
            // A null DataContext means no competition is shown, so the click does nothing.
            if (clkLbl_Competition.DataContext != null)
            {
                SelfHolder098.p(mainWindow, clkLbl_Competition.DataContext as FMRTE_Framework.GameObjects.BaseObject, true);
            }
        }

        private async void btnChangeCompetition_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            FMRTE_Framework.GameObjects.BaseObject awardObject = award;
            // With no award loaded, the search is started with a null game context.
            var gameContext = awardObject?.GameContext;
            Fmrte.Mvvm.ViewModels.Search.SearchItemsViewModel searchViewModel = SelfHolder103.p(gameContext, Norvatec.Windows.Enums.SearchItemType.AwardTournamentsOnly);
            SelfHolder104.p(searchViewModel, CategoryNameResolver.p(StringTable.Get(11919)));
            SelfHolder105.p(searchViewModel, CategoryNameResolver.p(StringTable.Get(387)));
            // OnCompetitionSelected is passed as the callback that receives the chosen result.
            SelfHolder106.p(DispatcherAccessor.p(), searchViewModel, OnCompetitionSelected, null);
        }
        private void OnCompetitionSelected(Fmrte.Mvvm.ViewModels.Search.SearchItemResultViewModel result)
        {
            League competition;
            // A null result changes nothing. Otherwise the new address waits in competitionAddress
            // until SavePageChanges writes it.
            if (result != null)
            {
                competition = SelfHolder099.p(result) as League;
                this.competitionAddress = LeagueAddressFactory.p(competition);
                clkLbl_Competition.Content = SelfHolder090.Invoke(competition);
                clkLbl_Competition.DataContext = competition;
            }
        }
    }
}
