/*
 * Narrows the game's player list to those matching every criterion set in the search window, as
 * part of the wnd_serach window class. It starts from ObjectManager.Players and applies a chain of
 * List.FindAll passes. Each pass is switched on by a ticked checkbox, a combo index, a non-zero
 * range or text that parses as a number, so the final list holds the players that pass every
 * active test. Several predicates come from class helpers such as nationFilter,
 * wageRiseClauseFilter and preferredMoveFilter, and PlayerAttributesFilter narrows the list by
 * reference partway through. In normal mode the result fills the main window's search tab and this
 * window hides; in mass-filter mode it is stored in massReturnList, OkPressed is set and the
 * window closes. Analytics timing brackets the whole run, and any exception is logged and reported
 * in a message box.
 */
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using FMRTE_Framework.DataManagment;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    internal partial class wnd_serach : System.Windows.Window
    {
        /// <summary>
        /// Reads each criterion straight from the window's controls as its pass runs. Each pass
        /// only removes players, so the result is the set that satisfies all active tests.
        /// </summary>
        private void threadFilterPlayer_DoWork()
        {
            try
            {
                // Timing starts inside the try so that the finally's stopAnalyticsTiming pairs
                // with it whether filtering succeeds or throws.
                startAnalyticsTiming();
                // FindAll returns a new list on every pass, so reassigning a never alters
                // ObjectManager.Players itself; a always holds only the survivors so far.
                List<Player> a = ObjectManager.Players;

                // A ticked wonderkid box keeps only players for which isWonderKid returns true.
                if (chk_WonderKid.IsChecked == true) a = a.FindAll(delegate (Player pl) { return isWonderKid(pl); });
                // An empty name box skips name matching entirely; otherwise NamesComparer decides
                // each player against its SearchableNames.
                if (txtName.Text != string.Empty) a = a.FindAll(delegate (Player pl) { return FMRTE_Framework.Converters.Common.NamesComparer(pl.SearchableNames, txtName.Text); });
                // The guard skips the age pass only when both bounds are 0. For example, low 0 and
                // high 0 filters nothing, low 20 and high 20 keeps players aged exactly 20, and
                // low 18 and high 23 keeps ages 18 through 23 inclusive.
                if (txtAgeLow.Value != txtAgeHigh.Value || txtAgeHigh.Value != 0) a = a.FindAll(delegate (Player pl) { return (pl.Age >= txtAgeLow.Value && pl.Age <= txtAgeHigh.Value); });
                // Only a selected Nation object starts the nationality pass; any other selection
                // leaves the list as it is.
                if (cmbNations.SelectedItem != null && cmbNations.SelectedItem is Nation)
                {
                    Predicate<Player> searcher = null;
                    Predicate<Player> searcher1 = null;
                    Nation nationN = (Nation)cmbNations.SelectedItem;
                    if (nationN != null)
                    {
                        // With other nations included, a player passes by any of three routes,
                        // tested in order: nationFilter matches, the player's nation shares an
                        // agreement with the selected nation, or nationalitiesFilter matches.
                        if (chk_IncludeOtherNats.IsChecked == true)
                        {
                            a = a.FindAll(searcher = delegate (Player pl)
                            {
                                if (nationFilter(nationN)(pl)) return true;
                                // Agreements are matched by ID, not by instance. If the selected
                                // nation and the player's nation both list agreement ID 7, the
                                // player is kept even when neither nation predicate matches. A
                                // null agreement list on either side counts as no shared
                                // agreement.
                                if (pl.Nation.Agreements != null && pl.Nation.Agreements.Find(agl => nationN.Agreements != null && nationN.Agreements.Exists(agn => agn.Agreement.ID == agl.Agreement.ID)) != null) return true;
                                else if (nationalitiesFilter(nationN)(pl)) return true;
                                else
                                    return false;
                            }
                            );
                        }
                        else
                        {
                            // Without the checkbox only the nation and nationalities predicates
                            // count, so nations linked only by a shared agreement are left out.
                            a = a.FindAll(searcher1 = delegate (Player pl)
                            {
                                if (nationFilter(nationN)(pl)) return true;
                                else if (nationalitiesFilter(nationN)(pl)) return true;
                                else return false;
                            }
                            );
                        }
                    }
                }
                // Two passes run back to back, so a player must satisfy both. The player's nation
                // needs an agreement accepted by FilterAgreementInUse, and the player's
                // nationalities list needs an entry accepted by FilterAgreementInUse3.
                if (chk_EUNation.IsChecked == true)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        // A nation whose agreement list is null fails this pass.
                        if (pl.Nation.Agreements != null && pl.Nation.Agreements.Find(FilterAgreementInUse) != null)
                            return true;
                        else
                            return false;
                    }
                    );
                    a = a.FindAll(delegate (Player pl)
                    {
                        if (pl.NationalitiesList.Find(FilterAgreementInUse3) != null) return true;
                        else return false;
                    }
                    );
                }
                // A ticked regen box keeps only players whose IsRegen is true.
                if (chk_PlayerIsRegen.IsChecked == true)
                    a = a.FindAll(delegate (Player pl) { return pl.IsRegen; });
                // International caps and goals use the same both-zero rule as age, so a 0 to 0
                // range switches the pass off rather than selecting uncapped players.
                if (txtIntCapsLow.Value != txtIntCapsHigh.Value || txtIntCapsHigh.Value != 0)
                    a = a.FindAll(delegate (Player pl) { return (pl.IntCaps >= txtIntCapsLow.Value && pl.IntCaps <= txtIntCapsHigh.Value); });
                if (txtIntGoalsLow.Value != txtIntGoalsHigh.Value || txtIntGoalsHigh.Value != 0)
                    a = a.FindAll(delegate (Player pl) { return (pl.IntGoals >= txtIntGoalsLow.Value && pl.IntGoals <= txtIntGoalsHigh.Value); });
                // The reputation, CA, PA and difference ranges have no guard and always apply, so
                // their bounds must cover every player meant to stay in the list.
                a = a.FindAll(delegate (Player pl) { return (pl.HomeReputation >= txtRepHomeLow.Value && pl.HomeReputation <= txtRepHomeHigh.Value); });
                a = a.FindAll(delegate (Player pl) { return (pl.CurrentReputation >= txtRepCurLow.Value && pl.CurrentReputation <= txtRepCurHigh.Value); });
                a = a.FindAll(delegate (Player pl) { return (pl.WorldReputation >= txtRepWorldLow.Value && pl.WorldReputation <= txtRepWorldHigh.Value); });
                a = a.FindAll(delegate (Player pl) { return (pl.CA >= txtCALow.Value && pl.CA <= txtCAHigh.Value); });
                a = a.FindAll(delegate (Player pl) { return (pl.PA >= txtPALow.Value && pl.PA <= txtPAHigh.Value); });
                // The difference is PA minus CA. For example, PA 150 and CA 120 give 30, and the
                // player is kept only if 30 lies within txtDifLow..txtDifHigh inclusive.
                a = a.FindAll(delegate (Player pl) { return ((pl.PA - pl.CA) >= txtDifLow.Value && (pl.PA - pl.CA) <= txtDifHigh.Value); });
                // Each position block runs only when its required rating is above 0.
                // chk_AtLeastPlayerPos switches between a minimum (>=) and an exact match (==):
                // with posFC at 15, a ticked box keeps Striker ratings of 15 and up, while an
                // unticked box keeps only 15.
                if (txtPositions.posFC > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked==true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.Striker >= txtPositions.posFC; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.Striker == txtPositions.posFC; });
                }
                if (txtPositions.posAM > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.AttackingMidCentral >= txtPositions.posAM; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.AttackingMidCentral == txtPositions.posAM; });
                }
                if (txtPositions.posAML > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.AttackingMidLeft >= txtPositions.posAML; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.AttackingMidLeft == txtPositions.posAML; });
                }
                if (txtPositions.posAMR > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.AttackingMidRight >= txtPositions.posAMR; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.AttackingMidRight == txtPositions.posAMR; });
                }
                if (txtPositions.posMC > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked==true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.MidfielderCentral >= txtPositions.posMC; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.MidfielderCentral == txtPositions.posMC;    });
                }
                if (txtPositions.posML > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.MidfielderLeft >= txtPositions.posML; });
                    else
                        a = a.FindAll(delegate (Player pl){ return pl.Positions.MidfielderLeft == txtPositions.posML;  });
                }
                if (txtPositions.posMR > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.MidfielderRight >= txtPositions.posMR; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.MidfielderRight == txtPositions.posMR;    });
                }
                if (txtPositions.posDMC > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.DefensiveMidfielder >= txtPositions.posDMC; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.DefensiveMidfielder == txtPositions.posDMC;    });
                }
                if (txtPositions.posWBL > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked==true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.WingBackLeft >= txtPositions.posWBL; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.WingBackLeft == txtPositions.posWBL; });
                }
                if (txtPositions.posWBR > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.WingBackRight >= txtPositions.posWBR; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.WingBackRight == txtPositions.posWBR; });
                }
                if (txtPositions.posDC > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.DefenderCentral >= txtPositions.posDC; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.DefenderCentral == txtPositions.posDC; });
                }
                if (txtPositions.posDL > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.DefenderLeft >= txtPositions.posDL; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.DefenderLeft == txtPositions.posDL; });
                }
                if (txtPositions.posDR > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.DefenderRight >= txtPositions.posDR; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.DefenderRight == txtPositions.posDR; });
                }
                if (txtPositions.posSW > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked == true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.Sweeper >= txtPositions.posSW; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.Sweeper == txtPositions.posSW; });
                }
                // The goalkeeper block follows the same zero-skip and minimum-or-exact rule as the
                // outfield positions.
                if (txtPositions.posGK > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked==true)
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.Goalkeeper >= txtPositions.posGK; });
                    else
                        a = a.FindAll(delegate (Player pl) { return pl.Positions.Goalkeeper == txtPositions.posGK; });
                }
                // Players with TeamAddress 0 or below are dropped before any Team is built. Any
                // other player stays only if that team's Competitions include one whose
                // MemoryAddress equals playerDivisionAddress.
                if (playerDivisionAddress > 0)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        // A new Team is constructed from the address for each player tested, so
                        // this pass builds one Team per remaining player who has a team.
                        return pl.TeamAddress > 0 && new Team(pl.TeamAddress).Competitions.Exists(lg => lg.MemoryAddress == playerDivisionAddress);
                    });
                }
                // Keeps only players who have a contract object and whose TeamAddress equals
                // PlayerTeamPointer; a player at that address without a contract is dropped.
                if (PlayerTeamPointer > 0)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return pl.HasContract && pl.Contract != null && (pl.TeamAddress == PlayerTeamPointer);
                    });
                }
                // Contract index 0 applies no filter and index 1 keeps players without a contract.
                // Indexes 2 to 4 require a contract and compare its expiry with Global.IngameDate.
                if (cmbContract.SelectedIndex == 1)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return !pl.HasContract;
                    });
                }
                else if (cmbContract.SelectedIndex == 2)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        // A contract counts as expired when its expiry ticks are at or before the
                        // in-game date, so one ending exactly on the current date is included.
                        return pl.HasContract && pl.Contract.ContractExpiryDate.Ticks <= Global.IngameDate.Ticks;
                    });
                }
                else if (cmbContract.SelectedIndex == 3)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        // Days is the whole-day part of the difference. An expiry 90 days ahead
                        // passes (0 < 90 <= 180), but one less than a full day ahead gives 0 and
                        // falls into neither this band nor the expired band.
                        return pl.HasContract && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days > 0 && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days <= 180;
                    });
                }
                else if (cmbContract.SelectedIndex == 4)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        // This band uses the same rule with a 366-day ceiling, so every player in
                        // the 180-day band also passes here.
                        return pl.HasContract && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days > 0 && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days <= 366;
                    });
                }
                // Index 0 applies no filter. The other indexes map to stored contract type codes
                // out of order: index 1 keeps code 3, index 2 keeps code 0 and index 3 keeps code
                // 1.
                if (cmbContractType.SelectedIndex == 1)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return pl.HasContract && pl.Contract.ContractType == 3;
                    });
                }
                else if (cmbContractType.SelectedIndex == 2)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return pl.HasContract && pl.Contract.ContractType == 0;
                    });
                }
                else if (cmbContractType.SelectedIndex == 3)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return pl.HasContract && pl.Contract.ContractType == 1;
                    });
                }
                // Both boxes must parse as int, and equal bounds such as 0 and 0 switch the range
                // off. Otherwise the contract value must lie within valL..valH inclusive; for
                // example, bounds of 0 and 1000000 keep contracts worth up to 1000000.
                if (int.TryParse(txtContractValueL.Text, out int valL) && int.TryParse(txtContractValueH.Text, out int valH))
                {
                    if (valH != valL)
                    {
                        a = a.FindAll(delegate (Player pl)
                        {
                            return (pl.HasContract && pl.Contract.Value >= valL && pl.Contract.Value <= valH);
                        });
                    }
                }
                // FindAll runs each predicate to completion before the next TryParse overwrites
                // valL and valH, so reusing the two variables leaves every earlier pass with its
                // own bounds.
                if (int.TryParse(txtContractAskValueL.Text, out valL) && int.TryParse(txtContractAskValueH.Text, out valH))
                {
                    if (valH != valL)
                    {
                        a = a.FindAll(delegate (Player pl)
                        {
                            // AskValue is read from the player rather than the contract, yet this
                            // pass still drops players without a contract.
                            return (pl.HasContract && pl.AskValue >= valL && pl.AskValue <= valH);
                        });
                    }
                }
                if (int.TryParse(txtContractWagesL.Text, out valL) && int.TryParse(txtContractWagesH.Text, out valH))
                {
                    if (valH != valL)
                    {
                        a = a.FindAll(delegate (Player pl)
                        {
                            return (pl.HasContract && pl.Contract.Wages >= valL && pl.Contract.Wages <= valH);
                        });
                    }
                }
                // Release clause ranges are switched on by their checkboxes instead of the
                // equal-bounds rule, so equal bounds here keep players whose clause is exactly
                // that amount.
                if (chk_MinimumRelease.IsChecked == true && int.TryParse(txtMinReleaseLow.Text, out valL) && int.TryParse(txtMinReleaseHigh.Text, out valH))
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return (pl.HasContract && pl.Contract.LimitedRelease >= valL && pl.Contract.LimitedRelease <= valH);
                    });
                }
                if (chk_NonPromotionRelease.IsChecked == true && int.TryParse(txtNonPromotionLow.Text, out valL) && int.TryParse(txtNonPromotionHigh.Text, out valH))
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return (pl.HasContract && pl.Contract.NonPromotionRelease >= valL && pl.Contract.NonPromotionRelease <= valH);
                    });
                }
                if (chk_RelegationRelease.IsChecked == true && int.TryParse(txtRelegationReleaseLow.Text, out valL) && int.TryParse(txtRelegationReleaseHigh.Text, out valH))
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return (pl.HasContract && pl.Contract.RelegationRelease >= valL && pl.Contract.RelegationRelease <= valH);
                    });
                }
                // Wage rise and wage drop each take a single minimum: a player passes when the
                // clause is at least the entered number.
                if (chk_WageRise.IsChecked == true && int.TryParse(txtWageRise.Text, out valL))
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return (pl.HasContract && pl.Contract.WageRise >= valL);
                    });
                }
                if (chk_WageDrop.IsChecked == true && int.TryParse(txtWageDrop.Text, out valL))
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return (pl.HasContract && pl.Contract.WageDrop >= valL);
                    });
                }
                // wageRiseClauseFilter receives the value valL holds at this moment as its
                // argument.
                if (chk_YearlyWageRise.IsChecked == true && int.TryParse(txtYearlyWageRise.Text, out valL))
                {
                    a = a.FindAll(wageRiseClauseFilter(valL));
                }
                // Transfer index 1 keeps transfer-listed players and players listed by request.
                // Index 2 keeps players whose Loan field is TransfStatus.Loan.
                if (cmbTransferStatus.SelectedIndex == 1)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return pl.HasContract && (pl.Contract.TransferStatus.Transfer == TransfStatus.TransListed || pl.Contract.TransferStatus.Transfer == TransfStatus.TransByRequ);
                    });
                }
                else if (cmbTransferStatus.SelectedIndex == 2)
                {
                    a = a.FindAll(delegate (Player pl)
                    {
                        return pl.HasContract && pl.Contract.TransferStatus.Loan == TransfStatus.Loan;
                    });
                }
                // The combo holds pairs of TeamStatus and label. The Null key applies no filter;
                // any other key keeps contracted players with exactly that status.
                if (cmbTeamStatus.SelectedItem != null)
                {
                    KeyValuePair<TeamStatus, string> item = (KeyValuePair<TeamStatus, string>)cmbTeamStatus.SelectedItem;
                    if (cmbTeamStatus.SelectedItem != null && item.Key != TeamStatus.Null)
                    {
                        a = a.FindAll(delegate (Player pl) { return (pl.HasContract && pl.Contract.TeamStatus == item.Key); });
                    }
                }
                // The list is passed by ref so the attribute filter can replace a with its
                // narrowed result before the rating passes run.
                PlayerAttributesFilter(ref a);

                // Index 0 applies no rating filter and index 1 checks PlayerRating against the
                // text-box range. Higher indexes select a position, and currentRatingFilter builds
                // the predicate for it.
                if (cmbCurrentRating.SelectedIndex > 0)
                {
                    if (cmbCurrentRating.SelectedIndex > 1)
                    {
                        KeyValuePair<EnumPlayerPositions, string> item = (KeyValuePair<EnumPlayerPositions, string>)cmbCurrentRating.SelectedItem;
                        a = a.FindAll(currentRatingFilter(item));
                    }
                    else
                    {
                        // The final true marks this as the current-rating range; the potential
                        // branch passes false along with the same PlayerRating value.
                        a = a.FindAll(delegate (Player pl) { return insideRange(pl.PlayerRating, txtCurRatL.Value, txtCurRatH.Value, true); });
                    }
                }
                if (cmbPotRating.SelectedIndex > 0)
                {
                    if (cmbPotRating.SelectedIndex > 1)
                    {
                        KeyValuePair<EnumPlayerPositions, string> item = (KeyValuePair<EnumPlayerPositions, string>)cmbPotRating.SelectedItem;
                        // Potential rating by position works like the current-rating case, but
                        // uses the predicate built by potentialRatingFilter.
                        a = a.FindAll(potentialRatingFilter(item));
                    }
                    else
                    {
                        a = a.FindAll(delegate (Player pl) { return insideRange(pl.PlayerRating, txtPotRatL.Value, txtPotRatH.Value, false); });
                    }
                }
                // Each ticked checkbox whose Tag is an int keeps only the players with that
                // preferred move, so ticking two moves keeps the players with both.
                System.Collections.IEnumerator ie = ((System.Collections.IEnumerable)listPPM.Items).GetEnumerator();
                while (ie.MoveNext())
                {
                    CheckBox c = (CheckBox)ie.Current;
                    if (c.IsChecked == true && c.Tag is int)
                    {
                        a = a.FindAll(preferredMoveFilter(c));
                    }
                }
                // In normal mode the results go to the main window; in mass-filter mode they are
                // handed back through massReturnList.
                if (!this.isMassFilter)
                {
                    // An existing searchLoader is reset with newSearch. Otherwise a new search tab
                    // is created and stored as searchLoader first, so the fill below always has a
                    // loader to work with.
                    if (System.Windows.Application.Current.MainWindow is mainFrm mf && mf.searchLoader != null)
                    {
                        (System.Windows.Application.Current.MainWindow as mainFrm).searchLoader.newSearch();
                    }
                    else
                    {
                        (System.Windows.Application.Current.MainWindow as mainFrm).searchLoader = (System.Windows.Application.Current.MainWindow as mainFrm).addNewSearchTab();
                        (System.Windows.Application.Current.MainWindow as mainFrm).searchLoader.newSearch();
                    }
                    (System.Windows.Application.Current.MainWindow as mainFrm).selectSearchPage();
                    (System.Windows.Application.Current.MainWindow as mainFrm).fillSearchList<Player>(a);
                    // Hide keeps the window instance alive, so it can be shown again with its
                    // control values intact.
                    this.Hide();
                }
                else
                {
                    //Search results return instead fill search list
                    this.massReturnList = a;
                    // OkPressed is set before Close to mark that massReturnList holds a finished
                    // result when the window closes.
                    this.OkPressed = true;
                    this.Close();
                }
            }
            catch (Exception e)
            {
                // The error box is queued on the application dispatcher with BeginInvoke, which
                // does not wait, so createErrorLog runs straight away. The partly filtered list is
                // discarded and the search tab is not filled.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate
                {
                    MessageBox.Show("A problem occurred filtering players", "Problem", System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
                mainFrm.createErrorLog(e);
            }
            finally
            {
                // Stops the timing on every path, including after the window has been hidden or
                // closed.
                stopAnalyticsTiming();
            }
        }
    }
}
