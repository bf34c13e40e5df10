/*
 * Applies the bulk edits entered in the window to a list of clubs or players. The club path runs
 * only after a Yes confirmation, writes each non-default field to every club, then shows a message
 * and hides the window. The player path reuses a single AttributeWriter: for each attribute it
 * loads that slot's values into the writer and then runs one writer method over every player. Any
 * error in the club path is logged and reported, and EndSubmit always runs once the attempt ends,
 * whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using NORVATEC_Framework;
using NORVATEC_Framework.GameObjects;

namespace Dialogs
{
	internal sealed partial class MainWindow2 : Window
	{
		/// <summary>
		/// Each control works as its own switch: a zero, empty or unselected control leaves that
		/// field alone, so the user can change only a few fields across all selected clubs in one
		/// pass.
		/// </summary>
		private void ApplyClubChanges()
		{
			// The try wraps the whole confirmation flow, so the finally block runs even when the
			// list is empty or the user answers No.
			try
			{
				// Validation is reset before the empty-list check, so earlier marks are cleared on
				// every path, including an early return.
				ResetValidation();
				// A null list and an empty list are treated the same: an information message is
				// shown and no club is touched.
				if (clubList == null || !(clubList.Count > 0))
				{
					MessageBox.Show(MainWindow3.getString(StringTable.dod(251794326)), MainWindow3.getString(StringTable.dod(251794352)), MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
				else if (MessageBox.Show(MainWindow3.getString(StringTable.dod(251794216)), MainWindow3.getString(StringTable.dod(251794196)), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
				{
					// nationChange is always created, even when no nation is chosen, because the
					// status step below receives it through ParentWindow.
					ClubTextChange nationChange = new ClubTextChange();
					nationChange.NationName = (string)StaffComboBox1.SelectedItem;
					// The nation step runs only when a nation name is selected; a null or empty
					// selection leaves every club's nation as it is.
					if (nationChange.NationName != string.Empty && nationChange.NationName != null)
					{
						clubList.ForEach(nationChange.CheckNation);
					}

					// Index 0 is excluded, so the first combo entry means no status change; only
					// later entries, unboxed as a ClubStatus/string pair, are applied.
					if (StaffComboBox2.SelectedIndex > 0 && StaffComboBox2.SelectedItem != null)
					{
						ClubStatusChange statusChange = new ClubStatusChange();
						// statusChange receives the nation helper object, so ApplyStatus runs with
						// the same nationChange instance that CheckNation used.
						statusChange.ParentWindow = nationChange;
						statusChange.StatusEntry = (KeyValuePair<ClubStatus, string>)StaffComboBox2.SelectedItem;
						clubList.ForEach(statusChange.ApplyStatus);
					}

					// Unlike most fields, which are written on any non-zero value, reputation
					// needs a positive value, so a negative entry is ignored here.
					if (PlayerSlot142.Value > 0)
					{
						foreach (Club club in clubList)
						{
							// The affiliated-club count is checked before Teams[0] is read; clubs
							// with a count of zero keep their reputation unchanged.
							if (club.NumberOfAffiliatedClubs >= 1)
							{
								club.Teams[0].Reputation = (short)PlayerSlot142.Value;
							}
						}
					}

					// Most club fields use != 0, so a negative spinner value is still written to
					// every club.
					if (PlayerSlot143.Value != 0)
					{
						// Only clubs whose Finances object exists and reports IsValid get the new
						// corporate facilities value; the others are skipped without notice.
						List<Club> clubsWithFinances = clubList.FindAll(club => club.Finances != null && club.Finances.IsValid);
						clubsWithFinances.ForEach(club => club.Finances.CorporateFacilities = (byte)PlayerSlot143.Value);
					}

					// Training ground, youth setup, youth academy and minimum attendance are
					// written through helper methods on this window rather than inline lambdas.
					if (PlayerSlot144.Value != 0)
					{
						clubList.ForEach(ApplyTrainingGround);
					}

					if (PlayerSlot145.Value != 0)
					{
						clubList.ForEach(ApplyYouthSetup);
					}

					if (PlayerSlot146.Value != 0)
					{
						clubList.ForEach(ApplyYouthAcademy);
					}

					if (PlayerSlot147.Value != 0)
					{
						clubList.ForEach(club => club.YouthRecruitment = (byte)PlayerSlot147.Value);
					}

					// Morale, like reputation, is written only for positive values.
					if (PlayerSlot148.Value > 0)
					{
						clubList.ForEach(club => club.Morale = (byte)PlayerSlot148.Value);
					}

					// Average and maximum attendance take the spinner value as it stands, with no
					// byte cast.
					if (PlayerSlot149.Value != 0)
					{
						clubList.ForEach(club => club.AverageAttendance = PlayerSlot149.Value);
					}

					if (PlayerSlot150.Value != 0)
					{
						clubList.ForEach(ApplyMinimumAttendance);
					}

					if (PlayerSlot151.Value != 0)
					{
						clubList.ForEach(club => club.MaximumAttendance = PlayerSlot151.Value);
					}

					// The capacity is written only when the club has at least one affiliated team
					// and that first team has a Stadium object.
					if (PlayerSlot152.Value != 0)
					{
						foreach (Club club in clubList)
						{
							if (club.NumberOfAffiliatedClubs >= 1 && club.Teams[0].Stadium != null)
							{
								club.Teams[0].Stadium.Capacity = PlayerSlot152.Value;
							}
						}
					}

					// All four money fields and the sugar daddy setting share one pass; clubs with
					// null Finances are skipped. Unlike the corporate facilities step, this loop
					// does not check IsValid.
					foreach (Club club in clubList)
					{
						if (club.Finances == null)
						{
							continue;
						}

						// The text boxes are parsed again for every club, and each club gets the
						// same result. For example "5000000" sets the balance to 5000000, while a
						// box that parses to no value, to 0 or to a negative number leaves that
						// field unchanged.
						int? amount = ParseNullableInt(StaffNameTextBox1.Text);
						if (amount.HasValue && amount.Value > 0)
						{
							club.Finances.Balance = amount.Value;
						}

						amount = ParseNullableInt(StaffNameTextBox2.Text);
						if (amount.HasValue && amount.Value > 0)
						{
							club.Finances.SeasonTransferBudget = amount.Value;
						}

						amount = ParseNullableInt(StaffNameTextBox3.Text);
						if (amount.HasValue && amount.Value > 0)
						{
							club.Finances.RemainingTransferBudget = amount.Value;
						}

						amount = ParseNullableInt(StaffNameTextBox4.Text);
						if (amount.HasValue && amount.Value > 0)
						{
							club.Finances.WageBudget = amount.Value;
						}

						// The sugar daddy value is written when a real entry is chosen; the first,
						// blank one means no change. SelectedValue must hold a boxed byte, because
						// unboxing a boxed value of any other type throws, and the catch block
						// below would then handle it.
						if (StaffComboBox3.SelectedIndex > 0)
						{
							club.Finances.SugarDaddy = (byte)StaffComboBox3.SelectedValue;
						}
					}

					// The success message and Hide run only after every step has finished. If an
					// exception stops the run midway, the clubs keep the changes already written.
					MessageBox.Show(MainWindow3.getString(StringTable.dod(251794429)), MainWindow3.getString(StringTable.dod(251794352)), MessageBoxButton.OK, MessageBoxImage.Asterisk);
					Hide();
				}
			}
			catch (Exception ex)
			{
				// The error box is queued on the dispatcher rather than shown inline, so it
				// appears after this handler returns and the logging below does not wait for the
				// user.
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(arg =>
				{
					MessageBox.Show(StringTable.dod(251874500), StringTable.dod(251872125), MessageBoxButton.OK, MessageBoxImage.Hand);
					return null;
				}), null);
				MainWindow3.LogError(ex);
			}
			finally
			{
				// EndSubmit runs on every path: success, empty list, a No answer, or an exception.
				EndSubmit();
			}
		}

		/// <summary>
		/// Each attribute follows the same pattern: copy the slot's Value and hmn() result into the
		/// writer, skip when Value is 0, otherwise run the matching writer method on every player.
		/// The list is taken by ref, but the body only iterates it.
		/// </summary>
		private void ApplyPlayerChanges(ref List<Player> players)
		{
			// One writer is shared across all attributes, so each block must set Adjustment and
			// Adjustment2 before its ForEach; otherwise a method would run with the previous
			// attribute's values.
			AttributeWriter writer = new AttributeWriter();
			// The writer receives this window as its Calculator.
			writer.Calculator = this;

			// Slot numbers do not follow the attribute order (PlayerSlot20 comes first and
			// PlayerSlot9 second), so each slot is tied to its attribute only by the block it sits
			// in.
			writer.Adjustment = PlayerSlot20.Value;
			writer.Adjustment2 = PlayerSlot20.hmn();
			// Only Value decides whether a block runs; a zero Value skips the block whatever hmn()
			// returned.
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyCorners);
			}

			// For example, a PlayerSlot9 value of 3 sets Adjustment to 3 and calls ApplyCrossing
			// once for each player in list order.
			writer.Adjustment = PlayerSlot9.Value;
			writer.Adjustment2 = PlayerSlot9.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyCrossing);
			}

			writer.Adjustment = PlayerSlot10.Value;
			writer.Adjustment2 = PlayerSlot10.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyDribbling);
			}

			writer.Adjustment = PlayerSlot11.Value;
			writer.Adjustment2 = PlayerSlot11.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyFinishing);
			}

			writer.Adjustment = PlayerSlot17.Value;
			writer.Adjustment2 = PlayerSlot17.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyFirstTouch);
			}

			// PlayerSlot21 drives free kicks and PlayerSlot22 drives long throws, even though
			// PlayerSlot12 to PlayerSlot19 sit between them in the sequence.
			writer.Adjustment = PlayerSlot21.Value;
			writer.Adjustment2 = PlayerSlot21.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyFreekicks);
			}

			writer.Adjustment = PlayerSlot12.Value;
			writer.Adjustment2 = PlayerSlot12.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyHeading);
			}

			writer.Adjustment = PlayerSlot13.Value;
			writer.Adjustment2 = PlayerSlot13.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyLongShots);
			}

			writer.Adjustment = PlayerSlot22.Value;
			writer.Adjustment2 = PlayerSlot22.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyLongThrows);
			}

			writer.Adjustment = PlayerSlot14.Value;
			writer.Adjustment2 = PlayerSlot14.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyMarking);
			}

			writer.Adjustment = PlayerSlot15.Value;
			writer.Adjustment2 = PlayerSlot15.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyPassing);
			}

			writer.Adjustment = PlayerSlot19.Value;
			writer.Adjustment2 = PlayerSlot19.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyPenaltyTaking);
			}

			writer.Adjustment = PlayerSlot16.Value;
			writer.Adjustment2 = PlayerSlot16.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyTackling);
			}

			writer.Adjustment = PlayerSlot18.Value;
			writer.Adjustment2 = PlayerSlot18.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyTechnique);
			}

			writer.Adjustment = PlayerSlot23.Value;
			writer.Adjustment2 = PlayerSlot23.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyAerialAbility);
			}

			writer.Adjustment = PlayerSlot24.Value;
			writer.Adjustment2 = PlayerSlot24.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyCommandOfArea);
			}

			writer.Adjustment = PlayerSlot25.Value;
			writer.Adjustment2 = PlayerSlot25.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyCommunication);
			}

			writer.Adjustment = PlayerSlot26.Value;
			writer.Adjustment2 = PlayerSlot26.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyEccentricity);
			}

			writer.Adjustment = PlayerSlot27.Value;
			writer.Adjustment2 = PlayerSlot27.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyHandling);
			}

			writer.Adjustment = PlayerSlot28.Value;
			writer.Adjustment2 = PlayerSlot28.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyKicking);
			}

			writer.Adjustment = PlayerSlot29.Value;
			writer.Adjustment2 = PlayerSlot29.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyOneOnOnes);
			}

			writer.Adjustment = PlayerSlot30.Value;
			writer.Adjustment2 = PlayerSlot30.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyReflexes);
			}

			writer.Adjustment = PlayerSlot31.Value;
			writer.Adjustment2 = PlayerSlot31.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyRushingOut);
			}

			writer.Adjustment = PlayerSlot32.Value;
			writer.Adjustment2 = PlayerSlot32.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyTendencyToPunch);
			}

			writer.Adjustment = PlayerSlot33.Value;
			writer.Adjustment2 = PlayerSlot33.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyThrowing);
			}

			writer.Adjustment = PlayerSlot34.Value;
			writer.Adjustment2 = PlayerSlot34.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyAggression);
			}

			writer.Adjustment = PlayerSlot35.Value;
			writer.Adjustment2 = PlayerSlot35.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyAnticipation);
			}

			writer.Adjustment = PlayerSlot36.Value;
			writer.Adjustment2 = PlayerSlot36.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyBravery);
			}

			writer.Adjustment = PlayerSlot37.Value;
			writer.Adjustment2 = PlayerSlot37.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyComposure);
			}

			writer.Adjustment = PlayerSlot38.Value;
			writer.Adjustment2 = PlayerSlot38.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyConcentration);
			}

			writer.Adjustment = PlayerSlot39.Value;
			writer.Adjustment2 = PlayerSlot39.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyCreativity);
			}

			writer.Adjustment = PlayerSlot40.Value;
			writer.Adjustment2 = PlayerSlot40.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyDecisions);
			}

			writer.Adjustment = PlayerSlot41.Value;
			writer.Adjustment2 = PlayerSlot41.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyDetermination);
			}

			writer.Adjustment = PlayerSlot42.Value;
			writer.Adjustment2 = PlayerSlot42.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyFlair);
			}

			writer.Adjustment = PlayerSlot43.Value;
			writer.Adjustment2 = PlayerSlot43.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyInfluence);
			}

			writer.Adjustment = PlayerSlot44.Value;
			writer.Adjustment2 = PlayerSlot44.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyOffTheBall);
			}

			writer.Adjustment = PlayerSlot45.Value;
			writer.Adjustment2 = PlayerSlot45.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.ApplyPositioning);
			}

			writer.Adjustment = PlayerSlot46.Value;
			writer.Adjustment2 = PlayerSlot46.hmn();
			// From here the writer methods are named Set… instead of Apply…, but the calling
			// pattern is the same: Adjustment and Adjustment2 are set first, and zero is skipped.
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetTeamwork);
			}

			writer.Adjustment = PlayerSlot47.Value;
			writer.Adjustment2 = PlayerSlot47.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetWorkrate);
			}

			writer.Adjustment = PlayerSlot48.Value;
			writer.Adjustment2 = PlayerSlot48.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetAdaptability);
			}

			writer.Adjustment = PlayerSlot49.Value;
			writer.Adjustment2 = PlayerSlot49.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetAmbition);
			}

			// PlayerSlot55 (controversy) is handled between PlayerSlot49 and PlayerSlot50, so the
			// order of the slot numbers does not match the order of execution.
			writer.Adjustment = PlayerSlot55.Value;
			writer.Adjustment2 = PlayerSlot55.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetControversy);
			}

			writer.Adjustment = PlayerSlot50.Value;
			writer.Adjustment2 = PlayerSlot50.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetLoyalty);
			}

			writer.Adjustment = PlayerSlot51.Value;
			writer.Adjustment2 = PlayerSlot51.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetPressure);
			}

			writer.Adjustment = PlayerSlot52.Value;
			writer.Adjustment2 = PlayerSlot52.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetProfessional);
			}

			writer.Adjustment = PlayerSlot53.Value;
			writer.Adjustment2 = PlayerSlot53.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetSportsmanship);
			}

			writer.Adjustment = PlayerSlot54.Value;
			writer.Adjustment2 = PlayerSlot54.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetTemperament);
			}

			writer.Adjustment = PlayerSlot56.Value;
			writer.Adjustment2 = PlayerSlot56.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetAcceleration);
			}

			writer.Adjustment = PlayerSlot57.Value;
			writer.Adjustment2 = PlayerSlot57.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetAgility);
			}

			writer.Adjustment = PlayerSlot58.Value;
			writer.Adjustment2 = PlayerSlot58.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetBalance);
			}

			writer.Adjustment = PlayerSlot59.Value;
			writer.Adjustment2 = PlayerSlot59.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetJumping);
			}

			// PlayerSlot69 and PlayerSlot70 (left and right foot) run before PlayerSlot60 to
			// PlayerSlot63, so the feet are written before natural fitness, pace, stamina and
			// strength.
			writer.Adjustment = PlayerSlot69.Value;
			writer.Adjustment2 = PlayerSlot69.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetLeftFoot);
			}

			writer.Adjustment = PlayerSlot70.Value;
			writer.Adjustment2 = PlayerSlot70.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetRightFoot);
			}

			writer.Adjustment = PlayerSlot60.Value;
			writer.Adjustment2 = PlayerSlot60.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetNaturalFitness);
			}

			writer.Adjustment = PlayerSlot61.Value;
			writer.Adjustment2 = PlayerSlot61.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetPace);
			}

			writer.Adjustment = PlayerSlot62.Value;
			writer.Adjustment2 = PlayerSlot62.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetStamina);
			}

			writer.Adjustment = PlayerSlot63.Value;
			writer.Adjustment2 = PlayerSlot63.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetStrength);
			}

			writer.Adjustment = PlayerSlot65.Value;
			writer.Adjustment2 = PlayerSlot65.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetConsistency);
			}

			writer.Adjustment = PlayerSlot66.Value;
			writer.Adjustment2 = PlayerSlot66.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetDirtiness);
			}

			writer.Adjustment = PlayerSlot67.Value;
			writer.Adjustment2 = PlayerSlot67.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetImportantMatches);
			}

			// PlayerSlot64 (injury proneness) runs after PlayerSlot65 to PlayerSlot67.
			writer.Adjustment = PlayerSlot64.Value;
			writer.Adjustment2 = PlayerSlot64.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetInjuryProneness);
			}

			// PlayerSlot68 (versatility) is the last attribute written, and the method ends
			// without any confirmation or message of its own.
			writer.Adjustment = PlayerSlot68.Value;
			writer.Adjustment2 = PlayerSlot68.hmn();
			if (writer.Adjustment != 0)
			{
				players.ForEach(writer.SetVersatility);
			}
		}
	}
}
