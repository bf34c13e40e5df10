/*
 * Narrows the game's full staff list through a fixed chain of filters read from the dialog's
 * controls, each step replacing the working list with the subset that passes. The lambdas read the
 * controls directly, so every filter reflects the controls at the moment RunSearch is called.
 * After FilterStaff has had the final say, the result either goes to the main window's search tab
 * while the dialog hides, or is stored in currentValue, with HasResults set, before the dialog
 * closes. IsPromisingPlayer decides which players the preferred-foot filter applies to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using FMRTE_Framework;
using FMRTE_GUI.CustomControls;

namespace Dialogs
{
    sealed partial class SquadEditorWindow : Window
    {
        /// <summary>
        /// Any exception is logged and reported through a queued message box, and RefreshView runs
        /// whether the search succeeded or failed.
        /// </summary>
        void RunSearch()
        {
            try
            {
                ClearSelections();

                // FindAll always builds a new list, so reassigning staffList never alters
                // GameData.AllStaff itself.
                List<FMRTE_Framework.GameObjects.Staff> staffList = GameData.AllStaff;

                if (NameTextBox.Text != string.Empty)
                {
                    // Lowercasing both sides makes this a case-insensitive substring match, so
                    // typing "son" keeps names containing "Son" or "son".
                    staffList = staffList.FindAll(a => a.Name.ToLower().Contains(NameTextBox.Text.ToLower()));
                }

                // The pair is skipped only when both bounds are 0. Otherwise Age is filtered
                // inclusively, so 18 and 21 keep ages 18 to 21, and 20 and 20 keep only age 20.
                if (MinMatchesA.Value != MaxMatchesA.Value || MaxMatchesA.Value != 0)
                {
                    staffList = staffList.FindAll(a => a.Age >= MinMatchesA.Value && a.Age <= MaxMatchesA.Value);
                }

                // Only a selected Nation object filters; any other selected item leaves nations
                // unfiltered.
                if (CoachNationCombo.SelectedItem != null && CoachNationCombo.SelectedItem is FMRTE_Framework.GameObjects.Nation)
                {
                    FMRTE_Framework.GameObjects.Nation nation = (FMRTE_Framework.GameObjects.Nation)CoachNationCombo.SelectedItem;

                    if (nation != null)
                    {
                        staffList = staffList.FindAll(a => a.Nation == nation);
                    }
                }

                if (CheckBox12.IsChecked.Value == true)
                {
                    // Keeps staff whose nation holds at least one AllowedToLiveAndWork agreement;
                    // a null Agreements list excludes the person.
                    staffList = staffList.FindAll(a => a.Nation != null && a.Nation.Agreements != null && a.Nation.Agreements.Find(b => b.AgreementType == FMRTE_Framework.GameObjects.AgreementType.AllowedToLiveAndWork) != null);
                }

                if (CheckBox13.IsChecked.Value == true)
                {
                    staffList = staffList.FindAll(a => a.Player != null);
                }

                // Same rule as above: both bounds at 0 turns this off.
                if (MinMatchesB.Value != MaxMatchesB.Value || MaxMatchesB.Value != 0)
                {
                    staffList = staffList.FindAll(a => a.IntApps >= MinMatchesB.Value && a.IntApps <= MaxMatchesB.Value);
                }

                if (MinIntGoals.Value != MaxIntGoals.Value || MaxIntGoals.Value != 0)
                {
                    staffList = staffList.FindAll(a => a.IntGoals >= MinIntGoals.Value && a.IntGoals <= MaxIntGoals.Value);
                }

                // Must stay before the continent filter, which reads a.Nation.Continent and relies
                // on null nations already being removed.
                staffList = staffList.FindAll(a => a.Nation != null);

                // Reputation bounds always apply, inclusive at both ends, with no rule that 0
                // turns them off.
                staffList = staffList.FindAll(a => a.CurrentReputation >= MinCurrentReputation.Value && a.CurrentReputation <= MaxCurrentReputation.Value);

                staffList = staffList.FindAll(a => a.WorldReputation >= MinWorldReputation.Value && a.WorldReputation <= MaxWorldReputation.Value);

                // Must stay before the LeagueType filter, which reads a.Club.
                staffList = staffList.FindAll(a => a.Club != null);

                staffList = staffList.FindAll(a => a.PA >= MinPA.Value && a.PA <= MaxPA.Value);

                // The gap is PA minus CA. PA 160 and CA 140 give 20, which is kept when the bounds
                // are 10 and 25.
                staffList = staffList.FindAll(a => (a.PA - a.CA) >= MinPotentialGap.Value && (a.PA - a.CA) <= MaxPotentialGap.Value);

                // A value of 0 or less turns this off. A positive value is cast to ContinentType
                // and compared with the nation's continent.
                if (minContractsRemaining > 0)
                {
                    staffList = staffList.FindAll(a => a.Nation.Continent.ContinentType == (FMRTE_Framework.ContinentType)minContractsRemaining);
                }

                // Index 0 applies no contract filter and 1 keeps staff without a contract. Indexes
                // 2 and 3 split contracted staff at the game date, and 4 keeps contracts ending 1
                // to 366 days after it.
                if (ComboBox09.SelectedIndex == 1)
                {
                    staffList = staffList.FindAll(a => a.HasContract == false);
                }
                else if (ComboBox09.SelectedIndex == 2)
                {
                    staffList = staffList.FindAll(a => (a.HasContract == true && a.Contract.ContractExpiryDate <= AppSession.GetGameDate()));
                }
                else if (ComboBox09.SelectedIndex == 3)
                {
                    staffList = staffList.FindAll(a => (a.HasContract == true && a.Contract.ContractExpiryDate > AppSession.GetGameDate()));
                }
                else if (ComboBox09.SelectedIndex == 4)
                {
                    // TimeSpan.Days counts whole days, so an expiry on the game date itself gives
                    // 0 and is excluded.
                    staffList = staffList.FindAll(a => ((a.HasContract == true && (a.Contract.ContractExpiryDate.Subtract(AppSession.GetGameDate()).Days > 0 && a.Contract.ContractExpiryDate.Subtract(AppSession.GetGameDate()).Days <= 366))));
                }

                // A positive value is cast to LeagueType and matched against the club.
                if (minSuspensionDays > 0)
                {
                    staffList = staffList.FindAll(a => a.Club.LeagueType == (FMRTE_Framework.LeagueType)minSuspensionDays);
                }

                // Index 0 means no job filter; otherwise JobFilter.Matches is the predicate for
                // the selected pair.
                if (ComboBox10.SelectedIndex > 0 && ComboBox10.SelectedItem != null)
                {
                    JobFilter jobFilter = new JobFilter();

                    jobFilter.Job = (KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>)ComboBox10.SelectedItem;

                    staffList = staffList.FindAll(jobFilter.Matches);
                }

                int minValue = 0, maxValue = 0;
                // Both boxes must parse as integers and differ, or the foot filter is skipped.
                if (int.TryParse(MinAgeTextBox.Text, out minValue) && int.TryParse(MaxAgeTextBox.Text, out maxValue))
                {
                    if (maxValue != minValue)
                    {
                        // Only Player objects passing IsPromisingPlayer are tested, and all other
                        // staff pass. The foot is Left when the minimum is 0, else Right when the
                        // maximum is 1, else Both. So 0 and 2 require Left, and 3 and 5 require
                        // Both.
                        staffList = staffList.FindAll(a => (a.GetType() == typeof(FMRTE_Framework.GameObjects.Player) && IsPromisingPlayer((FMRTE_Framework.GameObjects.Player)a) ? ((FMRTE_Framework.GameObjects.Player)a).PreferedFeet == ((minValue == 0) ? FMRTE_Framework.PreferedFoot.Left : ((maxValue == 1) ? FMRTE_Framework.PreferedFoot.Right : FMRTE_Framework.PreferedFoot.Both)) : true == true));
                    }
                }

                // Each star filter is off while either bound is 0; both must be positive for the
                // inclusive range to apply.
                if (MinStrengthAerobics.Value > 0 && MaxStrengthAerobics.Value > 0)
                {
                    staffList = staffList.FindAll(a => a.Stars_Strength_Aerobics >= MinStrengthAerobics.Value && a.Stars_Strength_Aerobics <= MaxStrengthAerobics.Value);
                }

                if (MinStatA.Value > 0 && MaxStatA.Value > 0)
                {
                    staffList = staffList.FindAll(a => a.Stars_Pace_Mobility >= MinStatA.Value && a.Stars_Pace_Mobility <= MaxStatA.Value);
                }

                if (MinGoalkeeper.Value > 0 && MaxGoalkeeper.Value > 0)
                {
                    staffList = staffList.FindAll(a => a.Stars_Goalkeeper >= MinGoalkeeper.Value && a.Stars_Goalkeeper <= MaxGoalkeeper.Value);
                }

                if (MinTactics.Value > 0 && MaxTactics.Value > 0)
                {
                    staffList = staffList.FindAll(a => a.Stars_Tactics >= MinTactics.Value && a.Stars_Tactics <= MaxTactics.Value);
                }

                if (MinBallControl.Value > 0 && MaxBallControl.Value > 0)
                {
                    staffList = staffList.FindAll(a => a.Stars_Ball_Control >= MinBallControl.Value && a.Stars_Ball_Control <= MaxBallControl.Value);
                }

                if (MinDefense.Value > 0 && MaxDefense.Value > 0)
                {
                    staffList = staffList.FindAll(a => a.Stars_Defense >= MinDefense.Value && a.Stars_Defense <= MaxDefense.Value);
                }

                if (MinStatB.Value > 0 && MaxStatB.Value > 0)
                {
                    staffList = staffList.FindAll(a => a.Stars_Heading >= MinStatB.Value && a.Stars_Heading <= MaxStatB.Value);
                }

                if (MinShooting.Value > 0 && MaxShooting.Value > 0)
                {
                    staffList = staffList.FindAll(a => a.Stars_Shooting >= MinShooting.Value && a.Stars_Shooting <= MaxShooting.Value);
                }

                if (MinSetPieces.Value > 0 && MaxSetPieces.Value > 0)
                {
                    staffList = staffList.FindAll(a => a.Stars_Set_Pieces >= MinSetPieces.Value && a.Stars_Set_Pieces <= MaxSetPieces.Value);
                }

                // The list is passed by ref, so FilterStaff can replace the list that is shown or
                // returned.
                FilterStaff(ref staffList);

                if (!allowClose)
                {
                    // On first use a search tab is opened and stored in SearchPage; newSearch is
                    // called in both branches before results are shown.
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
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ShowSearchResults(staffList);
                    // Hiding keeps the window instance alive to be shown again, which a closed WPF
                    // window cannot be.
                    Hide();
                }
                else
                {
                    // These are set before Close so the caller can read them after the dialog
                    // ends.
                    currentValue = staffList;

                    HasResults = true;

                    Close();
                }
            }
            catch (Exception ex)
            {
                // The message box is queued on the dispatcher, so the exception is logged without
                // waiting for the user. The callback returns null because
                // DispatcherOperationCallback needs a return value.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)delegate
                {
                    MessageBox.Show("An error has occurred", "FM RTE", MessageBoxButton.OK, MessageBoxImage.Error);

                    return null;
                }, null);

                MainWindow.LogException(ex);
            }
            finally
            {
                RefreshView();
            }
        }

        /// <summary>
        /// True only for players aged 20 or under with CA at least 145 and current reputation at
        /// least 6800. A 19-year-old with CA 150 and reputation 7000 qualifies; the same player at
        /// 21 does not.
        /// </summary>
        bool IsPromisingPlayer(FMRTE_Framework.GameObjects.Player player)
        {
            short ca = player.CA;
            short currentReputation = player.CurrentReputation;

            return !(player.Age > 20 || ca < 145 || currentReputation < 6800);
        }
    }
}
