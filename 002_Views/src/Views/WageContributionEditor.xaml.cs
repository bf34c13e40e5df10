/*
 * Edits one wage contribution between the owner club and one other club, shown as a selectable WPF
 * row. Populate fills the type combo and shows the current player, counterpart club, end date and
 * amount. The search buttons open player and club searches, and their callbacks keep the picks in
 * selectedPlayer and selectedClub and update the labels without touching Contribution. save then
 * parses the text fields back, applies the picks and sets the paying and receiving sides from the
 * chosen type, reading the combo selection that Populate or the user set.
 */
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Enums;
using Fmrte.Mvvm.ViewModels.Search;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Views;

internal partial class WageContributionEditor : System.Windows.Controls.UserControl
{
    /// <summary>
    /// Flips on each mouse-down on the row grid. RowHighlighter.Toggle is given the value from
    /// before the flip.
    /// </summary>
    public bool IsSelected = false;
    
    public FMRTE_Framework.GameObjects.WageContribution Contribution;
    
    private FMRTE_Framework.GameObjects.Club ownerClub;

    /// <summary>
    /// Null means no club was picked in search, so GetTargetClub falls back to the contribution's
    /// current counterpart.
    /// </summary>
    private FMRTE_Framework.GameObjects.Club selectedClub = null;

    private FMRTE_Framework.GameObjects.Player selectedPlayer = null;

    public WageContributionEditor(FMRTE_Framework.GameObjects.WageContribution contribution, FMRTE_Framework.GameObjects.Club club)
    {
        this.InitializeComponent();
        ownerClub = club;
        Contribution = contribution;
    }

    public void Populate()
    {
        cmbType.Items.Clear();
        cmbType.Items.Add(new KeyValuePair<ContributionType, string>(ContributionType.Percentage, "%"));
        cmbType.Items.Add(new KeyValuePair<ContributionType, string>(ContributionType.Amount, "€"));
        // The combo shows the symbol, while SelectedValue yields the ContributionType enum that
        // Populate sets and save casts.
        cmbType.DisplayMemberPath = nameof(KeyValuePair<ContributionType, string>.Value);
        cmbType.SelectedValuePath = nameof(KeyValuePair<ContributionType, string>.Key);
        // Clearing the pick on repopulate stops a stale search result from replacing the
        // counterpart on the next save.
        selectedClub = null;
        if (Contribution == null) return;

        lblPlayer.Text = Contribution.Player.Name;
        // The side holding the owner club decides the type: owner receiving means Percentage,
        // otherwise Amount.
        if (Contribution.ReceivingClub.ID == ownerClub.ID)
        {
            lblClub.Text = Contribution.PayingClub.Name;
            cmbType.SelectedValue = ContributionType.Percentage;
        }
        else
        {
            lblClub.Text = Contribution.ReceivingClub.Name;
            cmbType.SelectedValue = ContributionType.Amount;
        }
        // The period text comes from the converter called with a null value, not from the
        // contribution.
        object valuePeriod = ContributionPeriodConverter.Instance.Convert(null, typeof(object), null, CultureInfo.CurrentCulture);
        string currencySymbol = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
        lblValueType.Text = $"{currencySymbol} of {valuePeriod}";
        // Uses the same invariant pattern that save parses with, so an unedited date round-trips
        // unchanged.
        endDate.Text = Contribution.EndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        txtAmount.Text = Contribution.Amount.ToString();
    }

    /// <summary>
    /// Returns the searched club if there is one, else the side that is not the owner. For example,
    /// if the owner is receiving, the paying club is returned.
    /// </summary>
    private FMRTE_Framework.GameObjects.Club GetTargetClub()
    {
        if (selectedClub is not null) return selectedClub;
        
        if (Contribution.ReceivingClub.ID == ownerClub.ID)
            return Contribution.PayingClub;
        
        return Contribution.ReceivingClub;
    }
    
    public void save()
    {
        
        // Text that does not parse leaves EndDate as it was. The amount below behaves the same,
        // parsed in the current culture, so "1500" sets 1500 and "15.5" changes nothing.
        if (DateTime.TryParse(endDate.Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result1)) Contribution.EndDate = result1;
        
        if (int.TryParse(txtAmount.Text, out var result2)) Contribution.Amount = result2;
            
        if(selectedPlayer is not null) Contribution.Player = selectedPlayer;
        // For example, with Percentage chosen and target club X, X pays and the owner receives.
        // Switching to Amount swaps the two sides.
        var club = this.GetTargetClub();
        // The owner club is the receiving side for Percentage and the paying side for
        // Amount, the same rule Populate uses to pick the type.
        if ((ContributionType)cmbType.SelectedValue == ContributionType.Percentage)
        {
            Contribution.PayingClub = club;
            Contribution.ReceivingClub = ownerClub;
        }
        else
        {
            Contribution.PayingClub = ownerClub;
            Contribution.ReceivingClub = club;
        }
    }
    
    private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is not System.Windows.Controls.Grid) return;
        RowHighlighter.Toggle(sender as System.Windows.Controls.Grid, IsSelected, null);
        IsSelected = IsSelected == false;
    }

    private async void SearchPlayerButton_Click(object sender, RoutedEventArgs e)
    {
        // The search runs in the owner club's game context, and the chosen item comes back through
        // OnPlayerSelected.
        SearchItemsViewModel searchViewModel = Fmrte.Mvvm.ViewModels.Search.SearchItemsViewModel.Create((ownerClub as FMRTE_Framework.GameObjects.BaseObject)?.GameContext, SearchItemType.Players);
        searchViewModel.SetTitle("modulePlayer.searchPlayer", "The player you are searching for");
        searchViewModel.SetSettingsKey("editPlayerAssignment");
        DispatcherAccessor.Current.ShowSearchItems(searchViewModel, OnPlayerSelected, null);
    }

    private async void SearchClubButton_Click(object sender, RoutedEventArgs e)
    {
        SearchItemsViewModel searchViewModel = Fmrte.Mvvm.ViewModels.Search.SearchItemsViewModel.Create((ownerClub as FMRTE_Framework.GameObjects.BaseObject)?.GameContext, SearchItemType.Clubs);
        searchViewModel.SetTitle("moduleClub.searchClub", "The club you are searching for");
        searchViewModel.SetSettingsKey("editClubAssignment");
        DispatcherAccessor.Current.ShowSearchItems(searchViewModel, OnClubSelected, null);
    }

    private void OnPlayerSelected(Fmrte.Mvvm.ViewModels.Search.SearchItemResultViewModel result)
    {
        // A null result keeps the earlier pick and label.
        if (result != null)
        {
            selectedPlayer = result.Item as FMRTE_Framework.GameObjects.Player;
            lblPlayer.Text = selectedPlayer.Name;
        }
    }
    
    private void OnClubSelected(Fmrte.Mvvm.ViewModels.Search.SearchItemResultViewModel result)
    {
        if (result != null)
        {
            selectedClub = result.Item as FMRTE_Framework.GameObjects.Club;
            lblClub.Text = selectedClub.Name;
        }
    }
}
