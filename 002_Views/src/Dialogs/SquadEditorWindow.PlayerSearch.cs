/*
 * Builds a player search from the dialog's current control values and sends the result either to
 * the main window or back to the caller. RunSearch starts from the full GameData.Players list and
 * narrows it through a long chain of List.FindAll passes, each of which builds a new list from the
 * one before. One FilterCriteria object is shared by every text-box range filter and handed to the
 * helper filter objects, so its Minimum and Maximum are overwritten again and again as the chain
 * runs. When allowClose is false the results go to the main window's search tab and the dialog is
 * only hidden; otherwise they are stored in currentValue with HasResults set, and the dialog
 * closes. Any exception is logged and reported in a queued message box, and RefreshView runs in
 * every case.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Dialogs
{
    internal sealed partial class SquadEditorWindow : Window
    {
        private void RunSearch()
        {
            try
            {
                // A single criteria instance is reused by every later TryParse and helper filter.
                // This works only because FindAll runs its predicate at once, before the next
                // TryParse overwrites Minimum or Maximum.
                FilterCriteria criteria = new FilterCriteria();
                ClearSelections();
                // This starts from the shared list itself, but every FindAll below returns a new
                // list, so filtering never removes players from GameData.Players.
                List<FMRTE_Framework.GameObjects.Player> players = GameData.Players;
                if (CheckBox04.IsChecked.Value)
                {
                    players = players.FindAll(MatchesCheckBox04Filter);
                }
                if (TextBox01.Text != string.Empty)
                {
                    players = players.FindAll(MatchesSearchText);
                }
                // The age range is skipped only when both bounds are 0. Bounds of 16 and 16 keep
                // only 16-year-olds, and 0 to 25 keeps ages 0 through 25 inclusive.
                if (!(NumericInput001.Value == NumericInput002.Value && NumericInput002.Value == 0))
                {
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Age >= NumericInput001.Value && p.Age <= NumericInput002.Value);
                }
                // The `is` test also covers a selected item of some other type, such as a
                // placeholder entry, which leaves nationality unfiltered.
                if (ComboBox01.SelectedItem != null && ComboBox01.SelectedItem is FMRTE_Framework.GameObjects.Nation)
                {
                    NationFilter4 nationFilter = new NationFilter4();
                    nationFilter.Criteria = criteria;
                    nationFilter.Nation = (FMRTE_Framework.GameObjects.Nation)ComboBox01.SelectedItem;
                    if (nationFilter.Nation != null)
                    {
                        // CheckBox03 chooses which of the two nationality predicates is used.
                        if (CheckBox03.IsChecked.Value)
                        {
                            players = players.FindAll(nationFilter.MatchesNation);
                        }
                        else
                        {
                            players = players.FindAll(nationFilter.MatchesAnyNationality);
                        }
                    }
                }
                if (CheckBox01.IsChecked.Value)
                {
                    // A player passes only if their nation has a non-null Agreements list
                    // containing at least one entry accepted by IsAgreementMatch. The survivors
                    // then also face MatchesCheckBox01Filter.
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Nation.Agreements != null && p.Nation.Agreements.Find(IsAgreementMatch) != null);
                    players = players.FindAll(MatchesCheckBox01Filter);
                }
                if (CheckBox02.IsChecked.Value)
                {
                    players = players.FindAll(MatchesCheckBox02Filter);
                }
                // Same rule as the age range: the pair is ignored only when both values are 0.
                if (!(NumericInput003.Value == NumericInput004.Value && NumericInput004.Value == 0))
                {
                    players = players.FindAll(MatchesInput003Range);
                }
                if (!(NumericInput005.Value == NumericInput006.Value && NumericInput006.Value == 0))
                {
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.IntGoals >= NumericInput005.Value && p.IntGoals <= NumericInput006.Value);
                }
                // These six passes have no enable guard. Every player must fall inside the
                // reputation, CA and PA−CA ranges whatever the inputs hold. For example, with PA
                // 150 and CA 120 the gap is 30, so NumericInput015 to NumericInput016 must include
                // 30.
                players = players.FindAll(MatchesRangeFilter1);
                players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.CurrentReputation >= NumericInput007.Value && p.CurrentReputation <= NumericInput008.Value);
                players = players.FindAll(MatchesRangeFilter2);
                players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.CA >= NumericInput017.Value && p.CA <= NumericInput018.Value);
                players = players.FindAll(MatchesRangeFilter3);
                players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.PA - p.CA >= NumericInput015.Value && p.PA - p.CA <= NumericInput016.Value);
                // Each position block runs only when its required rating is above 0, so 0 means
                // that position is ignored. CheckBox05 switches between a minimum match and an
                // exact match. With posFC 15, a player rated 18 there passes when the box is
                // checked but fails when it is unchecked.
                if (PlayerPositions.posFC > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll(MatchesMinimumFC);
                    }
                    else
                    {
                        players = players.FindAll(MatchesExactFC);
                    }
                }
                if (PlayerPositions.posAM > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll(MatchesMinimumAM);
                    }
                    else
                    {
                        players = players.FindAll(MatchesExactAM);
                    }
                }
                if (PlayerPositions.posAML > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll(MatchesMinimumAML);
                    }
                    else
                    {
                        players = players.FindAll(MatchesExactAML);
                    }
                }
                if (PlayerPositions.posAMR > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.AttackingMidRight >= PlayerPositions.posAMR);
                    }
                    else
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.AttackingMidRight == PlayerPositions.posAMR);
                    }
                }
                // MC, ML, MR, DMC and GK use inline lambdas rather than named methods, but they
                // follow the same rule: >= when CheckBox05 is checked, == otherwise.
                if (PlayerPositions.posMC > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.MidfielderCentral >= PlayerPositions.posMC);
                    }
                    else
                    {
                        players = players.FindAll(MatchesExactMC);
                    }
                }
                if (PlayerPositions.posML > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.MidfielderLeft >= PlayerPositions.posML);
                    }
                    else
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.MidfielderLeft == PlayerPositions.posML);
                    }
                }
                if (PlayerPositions.posMR > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.MidfielderRight >= PlayerPositions.posMR);
                    }
                    else
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.MidfielderRight == PlayerPositions.posMR);
                    }
                }
                if (PlayerPositions.posDMC > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.DefensiveMidfielder >= PlayerPositions.posDMC);
                    }
                    else
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.DefensiveMidfielder == PlayerPositions.posDMC);
                    }
                }
                if (PlayerPositions.posWBL > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll(MatchesMinimumWBL);
                    }
                    else
                    {
                        players = players.FindAll(MatchesExactWBL);
                    }
                }
                if (PlayerPositions.posWBR > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll(MatchesMinimumWBR);
                    }
                    else
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.WingBackRight == PlayerPositions.posWBR);
                    }
                }
                if (PlayerPositions.posDC > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll(MatchesMinimumDC);
                    }
                    else
                    {
                        players = players.FindAll(MatchesExactDC);
                    }
                }
                if (PlayerPositions.posDL > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll(MatchesMinimumDL);
                    }
                    else
                    {
                        players = players.FindAll(MatchesExactDL);
                    }
                }
                if (PlayerPositions.posDR > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll(MatchesMinimumDR);
                    }
                    else
                    {
                        players = players.FindAll(MatchesExactDR);
                    }
                }
                if (PlayerPositions.posSW > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll(MatchesMinimumSW);
                    }
                    else
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.Sweeper == PlayerPositions.posSW);
                    }
                }
                if (PlayerPositions.posGK > 0)
                {
                    if (CheckBox05.IsChecked.Value)
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.Goalkeeper >= PlayerPositions.posGK);
                    }
                    else
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.Positions.Goalkeeper == PlayerPositions.posGK);
                    }
                }
                // An index of 0 means no coach filter.
                if (savedCoachIndex > 0)
                {
                    players = players.FindAll(MatchesSavedCoach);
                }
                if (savedStatusIndex > 0)
                {
                    // Contract is checked for null here as well as HasContract. The kept players
                    // are those whose TeamAddress equals the saved index.
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.HasContract && p.Contract != null && p.TeamAddress == savedStatusIndex);
                }
                // Index 0 applies no contract filter. Option 2 keeps contracts already expired on
                // or before the game's current date. Options 3 and 4 keep contracts expiring 1 to
                // 180 and 1 to 366 whole days ahead.
                if (ComboBox05.SelectedIndex == 1)
                {
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => !p.HasContract);
                }
                else if (ComboBox05.SelectedIndex == 2)
                {
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.HasContract && p.Contract.ContractExpiryDate <= AppSession.GetCurrentDate());
                }
                else if (ComboBox05.SelectedIndex == 3)
                {
                    // TimeSpan.Days counts whole days only, so an expiry 100 days and 5 hours away
                    // gives 100 and passes both option 3 and option 4. The current date is fetched
                    // again for every player and comparison.
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.HasContract && p.Contract.ContractExpiryDate.Subtract(AppSession.GetCurrentDate()).Days > 0 && p.Contract.ContractExpiryDate.Subtract(AppSession.GetCurrentDate()).Days <= 180);
                }
                else if (ComboBox05.SelectedIndex == 4)
                {
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.HasContract && p.Contract.ContractExpiryDate.Subtract(AppSession.GetCurrentDate()).Days > 0 && p.Contract.ContractExpiryDate.Subtract(AppSession.GetCurrentDate()).Days <= 366);
                }
                // Index 0 leaves contract type unfiltered. Options 1 and 3 compare ContractType
                // with the literal values shown.
                if (ComboBox04.SelectedIndex == 1)
                {
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.HasContract && p.Contract.ContractType == 3);
                }
                else if (ComboBox04.SelectedIndex == 2)
                {
                    players = players.FindAll(MatchesComboBox04Option2);
                }
                else if (ComboBox04.SelectedIndex == 3)
                {
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.HasContract && p.Contract.ContractType == 1);
                }
                // If the first TryParse fails, && stops the check, Maximum is not parsed and the
                // filter is skipped. Equal bounds also skip it, so 0 and 0, or 50 and 50, mean
                // "not set".
                if (int.TryParse(TextBox12.Text, out criteria.Minimum) && int.TryParse(TextBox13.Text, out criteria.Maximum) && criteria.Maximum != criteria.Minimum)
                {
                    players = players.FindAll(criteria.MatchesRange1);
                }
                if (int.TryParse(TextBox14.Text, out criteria.Minimum) && int.TryParse(TextBox15.Text, out criteria.Maximum) && criteria.Maximum != criteria.Minimum)
                {
                    players = players.FindAll(criteria.MatchesRange2);
                }
                if (int.TryParse(TextBox16.Text, out criteria.Minimum) && int.TryParse(TextBox17.Text, out criteria.Maximum) && criteria.Maximum != criteria.Minimum)
                {
                    players = players.FindAll(criteria.MatchesRange3);
                }
                // Unlike the three ranges above, these checkbox-enabled ranges have no
                // equal-bounds test. With both boxes at 10, only matches for exactly that value
                // are kept, depending on how the Matches method treats the bounds.
                if (CheckBox06.IsChecked.Value && int.TryParse(TextBox03.Text, out criteria.Minimum) && int.TryParse(TextBox04.Text, out criteria.Maximum))
                {
                    players = players.FindAll(criteria.MatchesCheckedRange1);
                }
                if (CheckBox07.IsChecked.Value && int.TryParse(TextBox05.Text, out criteria.Minimum) && int.TryParse(TextBox06.Text, out criteria.Maximum))
                {
                    players = players.FindAll(criteria.MatchesCheckedRange2);
                }
                if (CheckBox08.IsChecked.Value && int.TryParse(TextBox07.Text, out criteria.Minimum) && int.TryParse(TextBox08.Text, out criteria.Maximum))
                {
                    players = players.FindAll(criteria.MatchesCheckedRange3);
                }
                // These filters use a single lower bound. Only Minimum is reassigned, so Maximum
                // still holds whatever the last range parse left in it.
                if (CheckBox11.IsChecked.Value && int.TryParse(TextBox11.Text, out criteria.Minimum))
                {
                    players = players.FindAll(criteria.MatchesMinimum1);
                }
                if (CheckBox10.IsChecked.Value && int.TryParse(TextBox10.Text, out criteria.Minimum))
                {
                    players = players.FindAll(criteria.MatchesMinimum2);
                }
                if (CheckBox09.IsChecked.Value && int.TryParse(TextBox09.Text, out criteria.Minimum))
                {
                    players = players.FindAll(criteria.MatchesMinimum3);
                }
                // Index 0 applies no transfer-status filter. Option 2 requires a contract whose
                // loan status equals TransfStatus.Loan.
                if (ComboBox07.SelectedIndex == 1)
                {
                    players = players.FindAll(MatchesComboBox07Option1);
                }
                else if (ComboBox07.SelectedIndex == 2)
                {
                    players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => p.HasContract && p.Contract.TransferStatus.Loan == FMRTE_Framework.GameObjects.TransfStatus.Loan);
                }
                if (ComboBox06.SelectedItem != null)
                {
                    TeamStatusFilter statusFilter = new TeamStatusFilter();
                    statusFilter.Criteria = criteria;
                    // Each item in ComboBox06 is a status/label pair. A key of TeamStatus.Null
                    // stands for "any status", so no filter is applied.
                    statusFilter.Status = (KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>)ComboBox06.SelectedItem;
                    if (ComboBox06.SelectedItem != null && statusFilter.Status.Key != FMRTE_Framework.GameObjects.TeamStatus.Null)
                    {
                        players = players.FindAll(statusFilter.Matches);
                    }
                }
                // Passed by ref, so FilterPlayers can replace the list that the later passes
                // continue to narrow.
                FilterPlayers(ref players);
                // For both position combo boxes, index 0 means no filter. Index 1 filters on
                // PlayerRating between NumericInput021 and NumericInput022. Any higher index casts
                // the selected item to a position/label pair and filters on that position.
                if (ComboBox03.SelectedIndex > 0)
                {
                    if (ComboBox03.SelectedIndex > 1)
                    {
                        PrimaryPositionFilter positionFilter = new PrimaryPositionFilter();
                        positionFilter.Criteria = criteria;
                        // Owner gives the position filter access back to this dialog.
                        positionFilter.Owner = this;
                        positionFilter.Position = (KeyValuePair<FMRTE_Framework.GameObjects.EnumPlayerPositions, string>)ComboBox03.SelectedItem;
                        players = players.FindAll(positionFilter.Matches);
                    }
                    else
                    {
                        // The primary box passes true as MatchesRating's last argument, while the
                        // secondary box below passes false. The numeric bounds are the same ones
                        // in both.
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => MatchesRating(p.PlayerRating, NumericInput021.Value, NumericInput022.Value, true));
                    }
                }
                if (ComboBox02.SelectedIndex > 0)
                {
                    if (ComboBox02.SelectedIndex > 1)
                    {
                        SecondaryPositionFilter positionFilter = new SecondaryPositionFilter();
                        positionFilter.Criteria = criteria;
                        positionFilter.Owner = this;
                        positionFilter.Position = (KeyValuePair<FMRTE_Framework.GameObjects.EnumPlayerPositions, string>)ComboBox02.SelectedItem;
                        players = players.FindAll(positionFilter.Matches);
                    }
                    else
                    {
                        players = players.FindAll((FMRTE_Framework.GameObjects.Player p) => MatchesRating(p.PlayerRating, NumericInput021.Value, NumericInput022.Value, false));
                    }
                }
                // A cast failure here, if an item is not a CheckBox, ends up in the catch block
                // below.
                foreach (object obj in CheckBoxList.Items)
                {
                    CheckBoxFilter checkBoxFilter = new CheckBoxFilter();
                    checkBoxFilter.Criteria = criteria;
                    checkBoxFilter.CheckBox = (CheckBox)obj;
                    // The test rejects only an indeterminate (null) state. Both checked and
                    // unchecked boxes whose Tag is an int therefore apply a filter, and the
                    // Matches method decides what each state means.
                    if (checkBoxFilter.CheckBox.IsChecked != null && checkBoxFilter.CheckBox.IsChecked != null && checkBoxFilter.CheckBox.Tag is int)
                    {
                        players = players.FindAll(checkBoxFilter.Matches);
                    }
                }
                // When allowClose is false, the search tab is created on first use and kept for
                // reuse. newSearch resets it before the results are shown, and the dialog is
                // hidden rather than closed so it can be shown again.
                if (!allowClose)
                {
                    if (((MainWindow)System.Windows.Application.Current.MainWindow).SearchPage != null)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).SearchPage.newSearch();
                    }
                    else
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).SearchPage = ((MainWindow)System.Windows.Application.Current.MainWindow).OpenSearchTab();
                        ((MainWindow)System.Windows.Application.Current.MainWindow).SearchPage.newSearch();
                    }
                    ((MainWindow)System.Windows.Application.Current.MainWindow).SelectSearchTab();
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ShowSearchResults(players);
                    base.Hide();
                }
                else
                {
                    // When allowClose is true, the caller reads currentValue and HasResults after
                    // the dialog closes.
                    currentValue = players;
                    HasResults = true;
                    base.Close();
                }
            }
            catch (Exception x)
            {
                // The message box is queued on the dispatcher rather than shown here, so logging
                // runs straight away without waiting for the user to dismiss it.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate (object a)
                {
                    MessageBox.Show(StringLookup.GetString(-2054437741), StringLookup.GetString(-2054437868), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }), null);
                MainWindow.LogException(x);
            }
            finally
            {
                // This runs after a hide, a close or an exception, so the view is refreshed on
                // every path.
                RefreshView();
            }
        }
    }
}
