/*
 * Builds a filtered player list from the search window's controls, starting from the full
 * ObjectManager.Players list and narrowing it one criterion at a time with List.FindAll. Each
 * active criterion replaces the list with the players that pass it, so all criteria are combined
 * with AND. Once every filter has run, the result is either sent to the main window's search tab
 * or stored in massReturnList for the caller, depending on isMassFilter. Any exception is caught,
 * shown to the user through the dispatcher, and written to an error log.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using WelnoRia.windows;

using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Converters;
using System.Windows.Threading;


namespace WelnoRia.windows
{
	/// <summary>
	/// Interaction logic for wnd_serach.xaml
	/// </summary>
	public partial class wnd_serach : Window
	{
        /// <summary>
        /// Reads its filter values straight from this window's controls and fields
        /// (playerDivisionAddress, PlayerTeamPointer, isMassFilter). It ends by hiding the window
        /// or closing it, or by reporting an error, and returns nothing.
        /// </summary>
        private void threadFilterPlayer_DoWork()
        {
            List<Player> data;
            // valL and valH are reused by several contract filters. The anonymous delegates
            // capture the variables themselves, not copies, but FindAll runs each predicate at
            // once, so every filter sees the values parsed just before it.
            int valL, valH;

            try
            {
                // FindAll returns a new list each time, so the shared Players list is never
                // changed; only the local reference moves to ever smaller lists. If a filter
                // empties the list, later filters keep running and return empty lists too.
                data = ObjectManager.Players;

                if (chk_WonderKid.IsChecked.Value)
                    data = data.FindAll(delegate(Player pl)
                    {
                        return isWonderKid(pl);
                    });
                //Name
                if (txtName.Text != string.Empty)
                    data = data.FindAll(delegate(Player pl)
                    {
                        // A player is kept when Common.NamesComparer reports a match between their
                        // names and the typed text. The name filter runs only when the box is not
                        // empty.
                        return (Common.NamesComparer(pl.AllNames, txtName.Text));
                    });
                //Age
                if (txtAgeLow.Value != txtAgeHigh.Value || txtAgeHigh.Value != 0)
                    data = data.FindAll(delegate(Player pl)
                    {
                        // The guard only skips the age filter when both bounds are 0. Equal
                        // non-zero bounds still apply, so 18 and 18 keep only players aged exactly
                        // 18. Both bounds are inclusive.
                        return (pl.Age >= txtAgeLow.Value && pl.Age <= txtAgeHigh.Value);
                    });
                //Nationality
                if (cmbNations.SelectedItem != null && cmbNations.SelectedItem is Nation)
                {
                    Nation nationN = (Nation)cmbNations.SelectedItem;
                    if (nationN != null)
                    {
                        // When the box is checked, any entry in the player's NationalitiesList can
                        // match the chosen nation. Otherwise only the player's main Nation is
                        // compared.
                        if (chk_IncludeOtherNats.IsChecked.Value)
                            data = data.FindAll(delegate(Player pl)
                            {
                                for (int i = 0; i < pl.NationalitiesList.Count; i++)
                                    if (pl.NationalitiesList[i] == nationN)
                                        return true;
                                return false;
                            });
                        else
                            data = data.FindAll(delegate(Player pl)
                            {
                                if (pl.Nation == nationN)
                                    return true;
                                return false;
                            });
                    }
                }
                //EU
                if (chk_EUNation.IsChecked.Value)
                {
                    // Both EU passes must succeed. The first keeps players whose main nation has
                    // an agreement with ID 1. The second then requires at least one entry in
                    // NationalitiesList to have such an agreement. Null Agreements lists count as
                    // no agreement.
                    data = data.FindAll(delegate(Player pl) { return (pl.Nation.Agreements != null && pl.Nation.Agreements.Find(delegate(AgreementInfo agr) { return agr.Agreement.ID == 1; }) != null); });
                    data = data.FindAll(delegate(Player pl) { return (pl.NationalitiesList.Find(delegate(Nation nat) { return nat.Agreements != null && nat.Agreements.Find(delegate(AgreementInfo agr) { return agr.Agreement.ID == 1; }) != null; }) != null); });
                }

                if (chk_PlayerIsRegen.IsChecked.Value)
                    data = data.FindAll(delegate(Player pl)
                    {
                        return (pl.IsRegen);
                    });

                //Int Caps
                if (txtIntCapsLow.Value != txtIntCapsHigh.Value || txtIntCapsHigh.Value != 0)
                    data = data.FindAll(delegate(Player pl)
                    {
                        // International caps use the same rule as age: the filter is skipped only
                        // when both bounds are 0, and the bounds are inclusive.
                        return (pl.IntCaps >= txtIntCapsLow.Value && pl.IntCaps <= txtIntCapsHigh.Value);
                    });

                //Int Goals
                if (txtIntGoalsLow.Value != txtIntGoalsHigh.Value || txtIntGoalsHigh.Value != 0)
                    data = data.FindAll(delegate(Player pl)
                    {
                        return (pl.IntGoals >= txtIntGoalsLow.Value && pl.IntGoals <= txtIntGoalsHigh.Value);
                    });

                //Home Rep
                data = data.FindAll(delegate(Player pl)
                {
                    // The reputation, CA, PA and difference filters have no enable check. They
                    // always apply the current bounds, so those bounds must cover every wanted
                    // player, or players are dropped.
                    return (pl.HomeReputation >= txtRepHomeLow.Value && pl.HomeReputation <= txtRepHomeHigh.Value);
                });

                //Current Rep
                data = data.FindAll(delegate(Player pl)
                {
                    return (pl.CurrentReputation >= txtRepCurLow.Value && pl.CurrentReputation <= txtRepCurHigh.Value);
                });

                //World Rep
                data = data.FindAll(delegate(Player pl)
                {
                    return (pl.WorldReputation >= txtRepWorldLow.Value && pl.WorldReputation <= txtRepWorldHigh.Value);
                });

                //CA
                data = data.FindAll(delegate(Player pl)
                {
                    return (pl.CA >= txtCALow.Value && pl.CA <= txtCAHigh.Value);
                });

                //PA
                data = data.FindAll(delegate(Player pl)
                {
                    return (pl.PA >= txtPALow.Value && pl.PA <= txtPAHigh.Value);
                });

                //Dif
                data = data.FindAll(delegate(Player pl)
                {
                    // The difference is potential minus current ability. For example, PA 150 and
                    // CA 120 give 30, which passes bounds of 20 to 40.
                    return (pl.PA - pl.CA >= txtDifLow.Value && pl.PA - pl.CA <= txtDifHigh.Value);
                });

                //Positions 
                if (txtPositions.posFC > 0)
                {
                    // Every position rating follows one pattern. A value of 0 in the positions
                    // control turns that position off. With the at-least box checked, a player
                    // passes when their rating is at or above the value; otherwise the rating must
                    // match it exactly.
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.AttackerCentral >= txtPositions.posFC); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.AttackerCentral == txtPositions.posFC); });
                }

                if (txtPositions.posAM > 0)  
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.AttackingMidCentral >= txtPositions.posAM); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.AttackingMidCentral == txtPositions.posAM); });
                }


                if (txtPositions.posAML > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.AttackingMidLeft >= txtPositions.posAML); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.AttackingMidLeft == txtPositions.posAML); });
                }

                if (txtPositions.posAMR > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.AttackingMidRight >= txtPositions.posAMR); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.AttackingMidRight == txtPositions.posAMR); });
                }

                if (txtPositions.posMC > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.MidfielderCentral >= txtPositions.posMC); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.MidfielderCentral == txtPositions.posMC); });
                }

                if (txtPositions.posML > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.MidfielderLeft >= txtPositions.posML); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.MidfielderLeft == txtPositions.posML); });
                }

                if (txtPositions.posMR > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.MidfielderRight >= txtPositions.posMR); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.MidfielderRight == txtPositions.posMR); });
                }

                if (txtPositions.posDMC > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.DefensiveMidfielderCentral >= txtPositions.posDMC); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.DefensiveMidfielderCentral == txtPositions.posDMC); });
                }

                if (txtPositions.posWBL > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.WingBackLeft >= txtPositions.posWBL); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.WingBackLeft == txtPositions.posWBL); });
                }

                if (txtPositions.posWBR > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.WingBackRight >= txtPositions.posWBR); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.WingBackRight == txtPositions.posWBR); });
                }

                if (txtPositions.posDC > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.DefenderCentral >= txtPositions.posDC); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.DefenderCentral == txtPositions.posDC); });
                }

                if (txtPositions.posDL > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.DefenderLeft >= txtPositions.posDL); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.DefenderLeft == txtPositions.posDL); });
                }

                if (txtPositions.posDR > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.DefenderRight >= txtPositions.posDR); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.NewPositions.DefenderRight == txtPositions.posDR); });
                }

                if (txtPositions.posSW > 0)
                {
                    // Sweeper and goalkeeper read pl.Positions, while every other position reads
                    // pl.NewPositions.
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.Positions.Sweeper >= txtPositions.posSW); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.Positions.Sweeper == txtPositions.posSW); });
                }

                if (txtPositions.posGK > 0)
                {
                    if (chk_AtLeastPlayerPos.IsChecked.Value)
                        data = data.FindAll(delegate(Player pl) { return (pl.Positions.Goalkeeper >= txtPositions.posGK); });
                    else
                        data = data.FindAll(delegate(Player pl) { return (pl.Positions.Goalkeeper == txtPositions.posGK); });
                }

                // For each remaining player, a Team is built from their TeamAddress and its
                // competitions are searched for one whose MemoryAddress equals the chosen
                // division. Players with TeamAddress 0 are dropped first, so no Team is built for
                // them.
                if (playerDivisionAddress > 0)
                    data = data.FindAll(delegate(Player pl) { return (pl.TeamAddress > 0 && new Team(pl.TeamAddress).Competitions.Exists(delegate(League lg) { return lg.MemoryAddress == playerDivisionAddress; })); });

                // Filtering by team also requires a contract, so a player with a matching
                // TeamAddress but no contract is dropped.
                if (PlayerTeamPointer > 0)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract != null && pl.TeamAddress == PlayerTeamPointer); });

                // Contract
                if (cmbContract.SelectedIndex == 1)
                    data = data.FindAll(delegate(Player pl) { return (!pl.HasContract); });
                else if (cmbContract.SelectedIndex == 2)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ContractExpiryDate.Ticks <= Global.IngameDate.Ticks); });
                else if (cmbContract.SelectedIndex == 3)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days > 0 && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days <= 180); });
                else if (cmbContract.SelectedIndex == 4)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days > 0 && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days <= 366); });

                // Indexes 1 to 3 select youth, amateur and non-contract types, compared as ints
                // against the ContractTypes enum. Players without a contract are always dropped by
                // these filters.
                if (cmbContractType.SelectedIndex == 1)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ContractType == (int)Contract.ContractTypes.YOUTH); });
                else if (cmbContractType.SelectedIndex == 2)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ContractType == (int)Contract.ContractTypes.AMATEUR); });
                else if (cmbContractType.SelectedIndex == 3)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ContractType == (int)Contract.ContractTypes.NON_CONTRACT); });

                
                // Value, asking value and wage filters run only when both boxes parse as ints and
                // the bounds differ, so equal bounds such as 0 and 0 turn them off. Bounds are
                // inclusive.
                if (int.TryParse(txtContractValueL.Text, out valL) && int.TryParse(txtContractValueH.Text, out valH) && valH != valL)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.Value >= valL && pl.Contract.Value <= valH); });

                if (int.TryParse(txtContractAskValueL.Text, out valL) && int.TryParse(txtContractAskValueH.Text, out valH) && valH != valL)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.WantAskValue >= valL && pl.Contract.WantAskValue <= valH); });

                if (int.TryParse(txtContractWagesL.Text, out valL) && int.TryParse(txtContractWagesH.Text, out valH) && valH != valL)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.Wage >= valL && pl.Contract.Wage <= valH); });

                // Release clause filters need their checkbox ticked and both bounds to parse.
                // Unlike the filters above, they do not skip equal bounds, so 500 and 500 keeps
                // only that exact value.
                if (chk_MinimumRelease.IsChecked.Value)
                    if (int.TryParse(txtMinReleaseLow.Text, out valL) && int.TryParse(txtMinReleaseHigh.Text, out valH))
                        data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ReleaseMinValue >= valL && pl.Contract.ReleaseMinValue <= valH); });

                if (chk_NonPromotionRelease.IsChecked.Value)
                    if (int.TryParse(txtNonPromotionLow.Text, out valL) && int.TryParse(txtNonPromotionHigh.Text, out valH))
                        data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ReleaseUponNotPromotionValue >= valL && pl.Contract.ReleaseUponNotPromotionValue <= valH); });

                if (chk_RelegationRelease.IsChecked.Value)
                    if (int.TryParse(txtRelegationReleaseLow.Text, out valL) && int.TryParse(txtRelegationReleaseHigh.Text, out valH))
                        data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ReleaseUponRelegationValue >= valL && pl.Contract.ReleaseUponRelegationValue <= valH); });

                // The promotion wage rise, relegation wage drop and yearly rise filters take one
                // number each and keep players whose value is at or above it. If the text does not
                // parse, that filter is skipped.
                if (chk_WageRise.IsChecked.Value)
                    if (int.TryParse(txtWageRise.Text, out valL))
                        data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.WageIncreaseAfterPromotion >= valL); });

                if (chk_WageDrop.IsChecked.Value)
                    if (int.TryParse(txtWageDrop.Text, out valL))
                        data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.WageReduceAfterRelegation >= valL); });

                if (chk_YearlyWageRise.IsChecked.Value)
                    if (int.TryParse(txtYearlyWageRise.Text, out valL))
                        data = data.FindAll(delegate(Player pl) { return (pl.HasContract && pl.Contract.ExtensionRisePct >= valL); });

                // Index 1 keeps players who are transfer listed, either by the club or by request.
                // Index 2 keeps players whose loan status is Loan.
                if (cmbTransferStatus.SelectedIndex == 1)
                    data = data.FindAll(delegate(Player pl) { return (pl.HasContract && (pl.Contract.TransferStatus.Transfer == TransfStatus.TransListed || pl.Contract.TransferStatus.Transfer == TransfStatus.TransByRequ)); });
                else if (cmbTransferStatus.SelectedIndex == 2)
                    data = data.FindAll(delegate (Player pl) { return (pl.HasContract && pl.Contract.TransferStatus.Loan == TransfStatus.Loan); });


                if (cmbTeamStatus.SelectedItem != null)
                {
                    // The selected item must be a KeyValuePair of TeamStatus and string; any other
                    // item type throws, and the catch below handles it. A key of TeamStatus.Null
                    // means no team status filter.
                    KeyValuePair<TeamStatus, string> item = (KeyValuePair<TeamStatus, string>)cmbTeamStatus.SelectedItem;
                    if (cmbTeamStatus.SelectedItem != null && item.Key != TeamStatus.Null)
                        data = data.FindAll(delegate(Player pl) { return (pl.TeamStatus.Equals(item.Key)); });
                }

                //Attributes

                PlayerAttributesFilter(ref data);
                
                // Rating combo indexes: 0 turns the filter off, 1 uses the overall PlayerRating,
                // and higher indexes use RatingForPosition with the position stored as the
                // selected item's key. The final argument to insideRange is true here and false
                // for the potential rating below; both calls also pass the range bounds from the
                // matching text boxes.
                if (cmbCurrentRating.SelectedIndex > 0)
                {
                    if (cmbCurrentRating.SelectedIndex > 1)
                    {
                        KeyValuePair<EnumPlayerPositions, string> item = (KeyValuePair<EnumPlayerPositions, string>)cmbCurrentRating.SelectedItem;
                        data = data.FindAll(delegate(Player pl)
                        {
                            return (insideRange(pl.RatingForPosition(item.Key), txtCurRatL.Value, txtCurRatH.Value, true));
                        });
                    }
                    else
                        data = data.FindAll(delegate(Player pl)
                        {
                            return (insideRange(pl.PlayerRating, txtCurRatL.Value, txtCurRatH.Value, true));
                        });
                }

                // Potential rating uses the same index scheme and the same two rating sources as
                // current rating, but with its own bounds and false as the final insideRange
                // argument.
                if (cmbPotRating.SelectedIndex > 0)
                {
                    if (cmbPotRating.SelectedIndex > 1)
                    {
                        KeyValuePair<EnumPlayerPositions, string> item = (KeyValuePair<EnumPlayerPositions, string>)cmbPotRating.SelectedItem;
                        data = data.FindAll(delegate(Player pl)
                        {
                            return (insideRange(pl.RatingForPosition(item.Key), txtPotRatL.Value, txtPotRatH.Value, false));
                        });
                    }
                    else
                        data = data.FindAll(delegate(Player pl)
                        {
                            return (insideRange(pl.PlayerRating, txtPotRatL.Value, txtPotRatH.Value, false));
                        });
                }

                // Each ticked checkbox in listPPM with an int Tag adds its own filter. Ticking
                // several keeps only players who have all of them. Boxes that are unticked or
                // indeterminate, or whose Tag is not an int, are ignored.
                foreach (CheckBox c in listPPM.Items)
                {
                    if (c.IsChecked == null || !c.IsChecked.Value || !(c.Tag is Int32))
                        continue;

                    data = data.FindAll(delegate(Player pl)
                    {
                        return (pl.PPM.Has((int)c.Tag));
                    });
                }

                // For a normal search, the main window's search tab is created the first time it
                // is needed and reset with newSearch on later runs. The page is then selected and
                // filled. Hide keeps this window and its settings alive so it can be shown again.
                if (!isMassFilter)
                {
                    if (((mainFrm)Application.Current.MainWindow).searchLoader == null)
                    {
                        ((mainFrm)Application.Current.MainWindow).searchLoader = ((mainFrm)Application.Current.MainWindow).addNewSearchTab();
                        ((mainFrm)Application.Current.MainWindow).searchLoader.newSearch();
                    }
                    else
                        ((mainFrm)Application.Current.MainWindow).searchLoader.newSearch();

                    ((mainFrm)Application.Current.MainWindow).selectSearchPage();
                    ((mainFrm)Application.Current.MainWindow).fillSearchList(data);
                    this.Hide();
                }
                else
                {
                    // For a mass filter, the result is stored and OkPressed is set before Close,
                    // so the code that opened this window can read both after it closes.
                    massReturnList = data;
                    OkPressed = true;
                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                // BeginInvoke only queues the message box on the application dispatcher, so the
                // error log below is written without waiting for the user to close the box.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate(object o)
                {                    
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return (object)null;
                }, null);
                mainFrm.createErrorLog(Ex);
            }
        }
	}
}
