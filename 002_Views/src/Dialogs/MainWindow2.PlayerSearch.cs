/*
 * Applies a confirmed batch of edits to every player in playerList, using one ForEach pass per
 * edited field, and then reports how it went. A single MoveEditorHost carries the inputs the
 * passes share: Multiplier, Adjustment (taken from each control's GetSignPrefix), NationName and
 * Wage. Each step overwrites those fields just before its own pass, so a pass sees only the values
 * set right before it. AgeFilter, NationFilter and CheckRow hold values for a single step
 * alongside the host. A control left at zero or empty skips its pass and leaves that field
 * untouched, and any exception stops the remaining passes.
 */
namespace Dialogs {
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shell;
    using System.Windows.Threading;

    internal sealed partial class MainWindow2 : Window, IComponentConnector {

        /// <summary>
        /// Edits happen only after the user confirms, and a null or empty playerList shows a notice
        /// instead and changes nothing.
        /// </summary>
        private void SearchPlayers() {
            try {
                ResetValidation();
                if (this.playerList != null && this.playerList.Count > 0) {
                    // Any answer other than Yes leaves all players unchanged, though the finally
                    // block still calls EndSubmit.
                    if (System.Windows.MessageBox.Show(MainWindow3.getString(ResourceStrings.Get(251794216)), MainWindow3.getString(ResourceStrings.Get(251794196)), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Asterisk) == System.Windows.MessageBoxResult.Yes) {
                        MainWindow2.MoveEditorHost host = new MoveEditorHost();
                        host.Calculator = this;
                        // Multiplier takes the slider value and Adjustment its sign mode, and the
                        // age pass runs only when the value is non-zero.
                        host.Multiplier = this.AgeSlider.Value;
                        host.Adjustment = this.AgeSlider.GetSignPrefix();
                        if (this.AgeSlider.Value != 0) {
                            // In Set mode the age becomes an absolute birth date made of the game
                            // year minus the slider value, with the game date's day and month
                            // kept. With a slider value of 20, every player turns exactly 20 on
                            // the current game date. Other modes hand the change to host.ApplyAge
                            // instead.
                            if (host.Adjustment == AttributeKind.Set) {
                                MainWindow2.AgeFilter ageFilter = new AgeFilter();
                                ageFilter.Host = host;
                                ageFilter.birthYear = AppServices.GetGameDate().Year - this.AgeSlider.Value;
                                ageFilter.birthDay = AppServices.GetGameDate().Day;
                                ageFilter.birthMonth = AppServices.GetGameDate().Month;
                                this.playerList.ForEach(new System.Action<NORVATEC_Framework.GameObjects.Player>(ageFilter.SetBirthDate));
                            } else {
                                this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyAge));
                            }
                        }

                        // The selected item is cast to string, so a null selection gives null and
                        // skips the pass. Otherwise the nation is looked up once by name through
                        // host.NationNameMatches, and that one result is applied to every player.
                        host.NationName = (string)this.FormationComboBox.SelectedItem;
                        if (host.NationName != string.Empty && host.NationName != null) {
                            MainWindow2.NationFilter nationFilter = new NationFilter();
                            nationFilter.ParentWindow = host;
                            nationFilter.NationValue = GameContext.Nations.Find(new Predicate<NORVATEC_Framework.GameObjects.Nation>(host.NationNameMatches));
                            this.playerList.ForEach(new System.Action<NORVATEC_Framework.GameObjects.Player>(nationFilter.ApplyNation));
                        }

                        // Caps and goals follow the age pattern: Multiplier and Adjustment are
                        // reloaded from their own slider before the non-zero test, so values left
                        // over from the age step do not reach these passes.
                        host.Multiplier = this.PaceSlider.Value;
                        host.Adjustment = this.PaceSlider.GetSignPrefix();
                        if (this.PaceSlider.Value != 0) {
                            host.Adjustment = this.PaceSlider.GetSignPrefix();
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyIntCaps));
                        }

                        // Same as the caps step, with PlayerSlot3 driving ApplyIntGoals.
                        host.Multiplier = this.PlayerSlot3.Value;
                        host.Adjustment = this.PlayerSlot3.GetSignPrefix();
                        if (this.PlayerSlot3.Value != 0) {
                            host.Adjustment = this.PlayerSlot3.GetSignPrefix();
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyIntGoals));
                        }

                        // The reputation and ability passes run only for a positive slider value,
                        // and they set only Adjustment before their pass.
                        if (this.PassingSlider.Value > 0) {
                            host.Adjustment = this.PassingSlider.GetSignPrefix();
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyHomeReputation));
                        }

                        if (this.DribblingSlider.Value > 0) {
                            host.Adjustment = this.DribblingSlider.GetSignPrefix();
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyCurrentReputation));
                        }

                        if (this.DefendingSlider.Value > 0) {
                            host.Adjustment = this.DefendingSlider.GetSignPrefix();
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyWorldReputation));
                        }

                        // PhysicalSlider drives the current-ability pass and GoalkeepingSlider the
                        // potential-ability pass, with the same positive-value rule.
                        if (this.PhysicalSlider.Value > 0) {
                            host.Adjustment = this.PhysicalSlider.GetSignPrefix();
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyCurrentAbility));
                        }

                        if (this.GoalkeepingSlider.Value > 0) {
                            host.Adjustment = this.GoalkeepingSlider.GetSignPrefix();
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyPotentialAbility));
                        }

                        // When BenchCheckBox is checked, CopyCurrentAbility runs for every player.
                        // The delegate is created once in playerHandler and reused on later
                        // submits.
                        if (this.BenchCheckBox.IsChecked.Value) {
                            if (playerHandler == null) {
                                playerHandler = new Action<NORVATEC_Framework.GameObjects.Player>(CopyCurrentAbility);
                            }
                            this.playerList.ForEach(playerHandler);
                        }

                        // Each pitch position is written only when its PitchView rating is above
                        // zero, so a zero keeps the player's current rating for that position. A
                        // positive rating is copied unchanged to every player.
                        if (this.PitchView.posFC > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.AttackerCentral = this.PitchView.posFC;
                            }));
                        }

                        // Same above-zero rule, with the write done by ApplyAttackingMidCentral.
                        if (this.PitchView.posAM > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(ApplyAttackingMidCentral));
                        }

                        if (this.PitchView.posAML > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(ApplyAttackingMidLeft));
                        }

                        if (this.PitchView.posAMR > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.AttackingMidRight = this.PitchView.posAMR;
                            }));
                        }

                        if (this.PitchView.posMC > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.MidfielderCentral = this.PitchView.posMC;
                            }));
                        }

                        if (this.PitchView.posML > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.MidfielderLeft = this.PitchView.posML;
                            }));
                        }

                        if (this.PitchView.posMR > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.MidfielderRight = this.PitchView.posMR;
                            }));
                        }

                        if (this.PitchView.posDMC > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.DefensiveMidfielder = this.PitchView.posDMC;
                            }));
                        }

                        if (this.PitchView.posWBL > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.WingBackLeft = this.PitchView.posWBL;
                            }));
                        }

                        if (this.PitchView.posWBR > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.WingBackRight = this.PitchView.posWBR;
                            }));
                        }

                        // Same above-zero rule for central defender, through ApplyDefenderCentral.
                        if (this.PitchView.posDC > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(ApplyDefenderCentral));
                        }

                        if (this.PitchView.posDL > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(ApplyDefenderLeft));
                        }

                        if (this.PitchView.posDR > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.DefenderRight = this.PitchView.posDR;
                            }));
                        }

                        if (this.PitchView.posSW > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(delegate (NORVATEC_Framework.GameObjects.Player a) {
                                a.Positions.Sweeper = this.PitchView.posSW;
                            }));
                        }

                        // Last position step: the goalkeeper rating goes through ApplyGoalkeeper
                        // when above zero.
                        if (this.PitchView.posGK > 0) {
                            this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(ApplyGoalkeeper));
                        }

                        // ParseNullableInt's result is stored in host.Wage and reused by two
                        // passes. The MinValueBox figure goes to ApplyValue for all players, but
                        // only when it parses to a number above zero.
                        host.Wage = ParseNullableInt(this.MinValueBox.Text);
                        if (host.Wage.HasValue && host.Wage.Value > 0) {
                            this.playerList.ForEach(new System.Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyValue));
                        }

                        // The MaxValueBox figure overwrites host.Wage and is applied by
                        // ApplyWagePerWeek only to players whose HasContract is true. Players
                        // without a contract are skipped.
                        host.Wage = ParseNullableInt(this.MaxValueBox.Text);
                        if (host.Wage.HasValue && host.Wage.Value > 0) {
                            this.playerList.FindAll((NORVATEC_Framework.GameObjects.Player a) => a.HasContract).ForEach(new System.Action<NORVATEC_Framework.GameObjects.Player>(host.ApplyWagePerWeek));
                        }

                        // ApplyPlayerChanges gets the list by ref after the value and wage passes
                        // and before the preferred-move passes. The move passes therefore work on
                        // whatever list it leaves in playerList.
                        ApplyPlayerChanges(ref this.playerList);
                        // The enumeration is written out by hand, with Dispose in the finally
                        // block as foreach would do. Each item is cast to CheckBox, so an item of
                        // any other type throws and ends in the outer catch.
                        System.Collections.IEnumerator enumerator = this.AttributeList.Items.GetEnumerator();
                        try {
                            while (enumerator.MoveNext()) {
                                System.Windows.Controls.CheckBox checkBox = (System.Windows.Controls.CheckBox)enumerator.Current;
                                MainWindow2.CheckRow row = new CheckRow();
                                row.Host = host;
                                row.MoveCheckBox = checkBox;
                                // A box counts when IsChecked is true or false (only the
                                // indeterminate state is skipped) and its Tag holds an int. Each
                                // such box gets its own CheckRow, so ApplyPreferredMove sees that
                                // box for every player.
                                if (row.MoveCheckBox.IsChecked.HasValue && row.MoveCheckBox.Tag is int) {
                                    this.playerList.ForEach(new Action<NORVATEC_Framework.GameObjects.Player>(row.ApplyPreferredMove));
                                }
                            }
                        } finally {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null) {
                                disposable.Dispose();
                            }
                        }

                        // On success a notice is shown and the window is hidden with Hide rather
                        // than closed.
                        MessageBox.Show(MainWindow3.getString(ResourceStrings.Get(251794429)), MainWindow3.getString(ResourceStrings.Get(251794352)), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        base.Hide();
                    }
                } else {
                    MessageBox.Show(MainWindow3.getString(ResourceStrings.Get(251794326)), MainWindow3.getString(ResourceStrings.Get(251794352)), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
            } catch (System.Exception ex) {
                // The error box is queued on the application dispatcher with BeginInvoke, so it
                // appears after the current call unwinds, while the exception is logged right
                // away.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate (object a) {
                    MessageBox.Show(ResourceStrings.Get(251874500), ResourceStrings.Get(251872125), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    return null;
                }), null);
                MainWindow3.LogError(ex);
            } finally {
                // EndSubmit runs on every path: success, declined confirmation, empty list or
                // error.
                EndSubmit();
            }
        }
    }
}
