/*
 * Applies the batch edits chosen in this window's controls to game objects, but only after the
 * user confirms. ApplyClubChanges is bracketed by BeforeApply and AfterApply. It checks that clubs
 * are present and asks a yes/no question. It then walks the clubs list once per setting, writing a
 * value only when its control holds a non-default entry. Each step stands alone, so an exception
 * part-way leaves earlier writes in place and skips the rest. ApplyPlayerAttributeBoosts reuses
 * one AdjustmentState for every attribute: it loads each control's amount and increment type into
 * the state, then runs the matching state method over every player.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
	internal sealed partial class AttributeEditWindow : Window, IComponentConnector
	{
		/// <summary>
		/// Control never leaves without AfterApply running, whether the method returns early,
		/// finishes or fails. All club writes happen on the calling thread; only the failure notice
		/// is deferred through the dispatcher.
		/// </summary>
		private void ApplyClubChanges()
		{
			// The outer try/finally pairs AfterApply with BeforeApply on every path: the two early
			// returns, the normal end and the caught exception.
			try
			{
				try
				{
					this.BeforeApply();
					// A null or empty clubs list shows an information box and stops before any
					// confirmation, so nothing is written.
					if (this.clubs == null || this.clubs.Count <= 0)
					{
						MessageBox.Show(AppHelper.getString(StringLookup.Get(-2054504940)), AppHelper.getString(StringLookup.Get(-2054504882)), MessageBoxButton.OK, MessageBoxImage.Asterisk);
						return;
					}
					// Any answer other than Yes, including closing the box, returns with every
					// club untouched.
					if (MessageBox.Show(AppHelper.getString(StringLookup.Get(-2054504762)), AppHelper.getString(StringLookup.Get(-2054504790)), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
					{
						return;
					}
					ClubNameChange nameChange = new ClubNameChange();
					// The nation combo's selection is cast straight to string, so a null selection
					// gives null and skips the step. A non-string item would throw
					// InvalidCastException, which the catch below handles after nothing has been
					// written.
					nameChange.ExpectedNation = (string)this.ContractCombo1.SelectedItem;
					if (nameChange.ExpectedNation != string.Empty && nameChange.ExpectedNation != null)
					{
						this.clubs.ForEach(new Action<Club>(nameChange.CheckNation));
					}
					// Index 0 is excluded, so the first entry in the status combo means no change.
					// The item must be a KeyValuePair<ClubStatus, string>. Setting Host hands the
					// nation-step object to the status setter before ApplyStatus runs.
					if (this.ContractCombo2.SelectedIndex > 0 && this.ContractCombo2.SelectedItem != null)
					{
						ClubStatusSetter statusSetter = new ClubStatusSetter();
						statusSetter.Host = nameChange;
						statusSetter.StatusEntry = (KeyValuePair<ClubStatus, string>)this.ContractCombo2.SelectedItem;
						this.clubs.ForEach(new Action<Club>(statusSetter.ApplyStatus));
					}
					// Reputation is written only for values above zero, so a negative entry is
					// ignored. It goes to Teams[0] alone. The NumberOfAffiliatedClubs check comes
					// before indexing Teams, so clubs with no team are skipped instead of
					// throwing.
					if (this.ContractNumeric20.Value > 0)
					{
						foreach (Club club in this.clubs)
						{
							if (club.NumberOfAffiliatedClubs >= 1)
							{
								club.Teams[0].Reputation = (short)this.ContractNumeric20.Value;
							}
						}
					}
					// FindAll builds a new list holding only clubs whose Finances exist and report
					// IsValid, so ApplyCorporateFacilities can rely on both. Unlike reputation,
					// any non-zero value, negative ones included, triggers this step.
					if (this.ContractNumeric26.Value != 0)
					{
						List<Club> validClubs = this.clubs.FindAll(delegate(Club a)
						{
							return a.Finances != null && a.Finances.IsValid;
						});
						validClubs.ForEach(new Action<Club>(this.ApplyCorporateFacilities));
					}
					// The facility steps below assign the control value through a byte cast, so
					// they expect 0 to 255. In the default unchecked context, -1 would be stored
					// as 255 and 256 as 0.
					if (this.ContractNumeric21.Value != 0)
					{
						this.clubs.ForEach(delegate(Club a)
						{
							a.TrainingGround = (byte)this.ContractNumeric21.Value;
						});
					}
					if (this.ContractNumeric22.Value != 0)
					{
						this.clubs.ForEach(delegate(Club a)
						{
							a.YouthSetup = (byte)this.ContractNumeric22.Value;
						});
					}
					if (this.ContractNumeric25.Value != 0)
					{
						this.clubs.ForEach(delegate(Club a)
						{
							a.YouthAcademy = (byte)this.ContractNumeric25.Value;
						});
					}
					if (this.ContractNumeric24.Value != 0)
					{
						this.clubs.ForEach(delegate(Club a)
						{
							a.YouthRecruitment = (byte)this.ContractNumeric24.Value;
						});
					}
					// Morale uses the same > 0 test as reputation, so zero and negative entries
					// both leave it unchanged, while its neighbours accept negatives.
					if (this.ContractNumeric23.Value > 0)
					{
						this.clubs.ForEach(delegate(Club a)
						{
							a.Morale = (byte)this.ContractNumeric23.Value;
						});
					}
					// AverageAttendance takes the control value without a cast, so its type
					// matches the control's Value. MaximumAttendance and Capacity below are
					// assigned the same way.
					if (this.ContractNumeric27.Value != 0)
					{
						this.clubs.ForEach(delegate(Club a)
						{
							a.AverageAttendance = this.ContractNumeric27.Value;
						});
					}
					// The minimum-attendance step is switched on by AttendanceInput rather than a
					// numbered control. ApplyMinimumAttendance runs once per club.
					if (this.AttendanceInput.Value != 0)
					{
						this.clubs.ForEach(new Action<Club>(this.ApplyMinimumAttendance));
					}
					if (this.ContractNumeric29.Value != 0)
					{
						this.clubs.ForEach(delegate(Club a)
						{
							a.MaximumAttendance = this.ContractNumeric29.Value;
						});
					}
					// Capacity is written only to the first team's stadium. Clubs with no
					// affiliated team, or whose first team has no Stadium, are passed over.
					if (this.ContractNumeric30.Value != 0)
					{
						foreach (Club current in this.clubs)
						{
							if (current.NumberOfAffiliatedClubs >= 1 && current.Teams[0].Stadium != null)
							{
								current.Teams[0].Stadium.Capacity = this.ContractNumeric30.Value;
							}
						}
					}
					// This loop has no switch of its own and visits every club with Finances. Each
					// text box is parsed separately, and only a positive whole number is written.
					// For example, "2500000" sets Balance to 2500000, while "", "0", "-5", "1.5"
					// or a number beyond int range leaves the field as it was.
					foreach (Club current2 in this.clubs)
					{
						if (current2.Finances != null)
						{
							int amount;
							// amount is reused across the four parses. TryParse overwrites it each
							// time, and the && check stops a failed parse from writing its zero.
							if (int.TryParse(this.ContractTextBox1.Text, out amount) && amount > 0)
							{
								current2.Finances.Balance = amount;
							}
							if (int.TryParse(this.ContractTextBox2.Text, out amount) && amount > 0)
							{
								current2.Finances.SeasonTransferBudget = amount;
							}
							if (int.TryParse(this.ContractTextBox3.Text, out amount) && amount > 0)
							{
								current2.Finances.RemainingTransferBudget = amount;
							}
							if (int.TryParse(this.ContractTextBox4.Text, out amount) && amount > 0)
							{
								current2.Finances.WageBudget = amount;
							}
							// The backer value is written for every club when a real entry is
							// chosen; the blank entry (index 0) means no change. SelectedValue is
							// the item's byte key.
							if (this.ContractCombo3.SelectedIndex > 0)
							{
								current2.Finances.SugarDaddy = (byte)this.ContractCombo3.SelectedValue;
							}
						}
					}
					// The success box appears only if every step above finished. Hide keeps the
					// window object alive, so it can be shown again later.
					MessageBox.Show(AppHelper.getString(StringLookup.Get(-2054504845)), AppHelper.getString(StringLookup.Get(-2054504882)), MessageBoxButton.OK, MessageBoxImage.Asterisk);
					this.Hide();
				}
				catch (Exception exception)
				{
					// The notice is queued with BeginInvoke on the application dispatcher at
					// Normal priority. It shows after this handler returns instead of inside it,
					// and the exception is logged first.
					Dispatcher dispatcher = Application.Current.Dispatcher;
					if (this.clubLoadedCallback == null)
					{
						// The callback is created on the first failure and then kept in
						// clubLoadedCallback, so later failures reuse the same delegate. It is
						// invoked with a null argument.
						this.clubLoadedCallback = new DispatcherOperationCallback(this.ShowNotice);
					}
					dispatcher.BeginInvoke(DispatcherPriority.Normal, this.clubLoadedCallback, null);
					AppHelper.LogException(exception);
				}
			}
			finally
			{
				this.AfterApply();
			}
		}
		/// <summary>
		/// Walks the rating, goalkeeping, mental, hidden and physical controls in a fixed order.
		/// Each non-zero amount becomes one full pass over the list. Each pass finishes before the
		/// next control is read, because List.ForEach runs synchronously.
		/// </summary>
		private void ApplyPlayerAttributeBoosts(ref List<Player> players)
		{
			// One state object serves every attribute. Owner gives its methods access to this
			// window, and Amount and Increment are overwritten before each pass. Overwriting them
			// cannot change a pass that has already run.
			AdjustmentState state = new AdjustmentState();
			state.Owner = this;
			state.Amount = this.RatingNumeric12.Value;
			state.Increment = this.RatingNumeric12.IncrementType;
			// An amount of zero means leave this attribute alone. The increment type is still
			// copied but is ignored, since no pass runs.
			if (state.Amount != 0)
			{
				// The method group binds to this same state instance, so ApplyCorners sees the
				// amount and increment just loaded from RatingNumeric12.
				players.ForEach(new Action<Player>(state.ApplyCorners));
			}
			// The control numbers do not follow the order of application; RatingNumeric12 ran
			// first. When adding or moving an attribute, read Value and IncrementType from the
			// same control as the adjuster they feed.
			state.Amount = this.RatingNumeric1.Value;
			state.Increment = this.RatingNumeric1.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyCrossing));
			}
			state.Amount = this.RatingNumeric2.Value;
			state.Increment = this.RatingNumeric2.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyDribbling));
			}
			state.Amount = this.RatingNumeric3.Value;
			state.Increment = this.RatingNumeric3.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyFinishing));
			}
			state.Amount = this.RatingNumeric9.Value;
			state.Increment = this.RatingNumeric9.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyFirstTouch));
			}
			state.Amount = this.RatingNumeric13.Value;
			state.Increment = this.RatingNumeric13.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyFreekicks));
			}
			state.Amount = this.RatingNumeric4.Value;
			state.Increment = this.RatingNumeric4.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyHeading));
			}
			state.Amount = this.RatingNumeric5.Value;
			state.Increment = this.RatingNumeric5.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyLongShots));
			}
			state.Amount = this.RatingNumeric14.Value;
			state.Increment = this.RatingNumeric14.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyLongthrows));
			}
			state.Amount = this.RatingNumeric6.Value;
			state.Increment = this.RatingNumeric6.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyMarking));
			}
			state.Amount = this.RatingNumeric7.Value;
			state.Increment = this.RatingNumeric7.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyPassing));
			}
			state.Amount = this.RatingNumeric11.Value;
			state.Increment = this.RatingNumeric11.IncrementType;
			if (state.Amount != 0)
			{
				// From here the adjusters use the Adjust prefix instead of Apply. The pattern is
				// unchanged: load the amount, load the increment, then one pass if the amount is
				// non-zero.
				players.ForEach(new Action<Player>(state.AdjustPenaltyTaking));
			}
			state.Amount = this.RatingNumeric8.Value;
			state.Increment = this.RatingNumeric8.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustTackling));
			}
			state.Amount = this.RatingNumeric10.Value;
			state.Increment = this.RatingNumeric10.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustTechnique));
			}
			// The FormNumeric block starts here and runs through FormNumeric25. Its first eleven
			// controls feed goalkeeping-named adjusters and the rest feed mental ones, each paired
			// by position in this listing.
			state.Amount = this.FormNumeric1.Value;
			state.Increment = this.FormNumeric1.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustAerialAbility));
			}
			state.Amount = this.FormNumeric2.Value;
			state.Increment = this.FormNumeric2.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustCommandOfArea));
			}
			state.Amount = this.FormNumeric3.Value;
			state.Increment = this.FormNumeric3.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustCommunication));
			}
			state.Amount = this.FormNumeric4.Value;
			state.Increment = this.FormNumeric4.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustEccentricity));
			}
			state.Amount = this.FormNumeric5.Value;
			state.Increment = this.FormNumeric5.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustHandling));
			}
			state.Amount = this.FormNumeric6.Value;
			state.Increment = this.FormNumeric6.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustKicking));
			}
			state.Amount = this.FormNumeric7.Value;
			state.Increment = this.FormNumeric7.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustOneOnOnes));
			}
			state.Amount = this.FormNumeric8.Value;
			state.Increment = this.FormNumeric8.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustReflexes));
			}
			state.Amount = this.FormNumeric9.Value;
			state.Increment = this.FormNumeric9.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustRushingOut));
			}
			state.Amount = this.FormNumeric10.Value;
			state.Increment = this.FormNumeric10.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustTendencyToPunch));
			}
			state.Amount = this.FormNumeric11.Value;
			state.Increment = this.FormNumeric11.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustThrowing));
			}
			state.Amount = this.FormNumeric12.Value;
			state.Increment = this.FormNumeric12.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustAggression));
			}
			state.Amount = this.FormNumeric13.Value;
			state.Increment = this.FormNumeric13.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustAnticipation));
			}
			state.Amount = this.FormNumeric14.Value;
			state.Increment = this.FormNumeric14.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustBravery));
			}
			state.Amount = this.FormNumeric15.Value;
			state.Increment = this.FormNumeric15.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustComposure));
			}
			state.Amount = this.FormNumeric16.Value;
			state.Increment = this.FormNumeric16.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustConcentration));
			}
			state.Amount = this.FormNumeric17.Value;
			state.Increment = this.FormNumeric17.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustCreativity));
			}
			state.Amount = this.FormNumeric18.Value;
			state.Increment = this.FormNumeric18.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustDecisions));
			}
			state.Amount = this.FormNumeric19.Value;
			state.Increment = this.FormNumeric19.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustDetermination));
			}
			state.Amount = this.FormNumeric20.Value;
			state.Increment = this.FormNumeric20.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustFlair));
			}
			state.Amount = this.FormNumeric21.Value;
			state.Increment = this.FormNumeric21.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustInfluence));
			}
			state.Amount = this.FormNumeric22.Value;
			state.Increment = this.FormNumeric22.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustOffTheBall));
			}
			state.Amount = this.FormNumeric23.Value;
			state.Increment = this.FormNumeric23.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustPositioning));
			}
			state.Amount = this.FormNumeric24.Value;
			state.Increment = this.FormNumeric24.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustTeamwork));
			}
			state.Amount = this.FormNumeric25.Value;
			state.Increment = this.FormNumeric25.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustWorkrate));
			}
			// The MiscNumeric block drives the hidden-personality adjusters. MiscNumeric8 is
			// applied between MiscNumeric2 and MiscNumeric3, so its place in the listing, not its
			// number, sets its turn.
			state.Amount = this.MiscNumeric1.Value;
			state.Increment = this.MiscNumeric1.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustAdaptability));
			}
			state.Amount = this.MiscNumeric2.Value;
			state.Increment = this.MiscNumeric2.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustAmbition));
			}
			state.Amount = this.MiscNumeric8.Value;
			state.Increment = this.MiscNumeric8.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustControversy));
			}
			state.Amount = this.MiscNumeric3.Value;
			state.Increment = this.MiscNumeric3.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustLoyalty));
			}
			state.Amount = this.MiscNumeric4.Value;
			state.Increment = this.MiscNumeric4.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustPressure));
			}
			state.Amount = this.MiscNumeric5.Value;
			state.Increment = this.MiscNumeric5.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustProfessional));
			}
			state.Amount = this.MiscNumeric6.Value;
			state.Increment = this.MiscNumeric6.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustSportsmanship));
			}
			state.Amount = this.MiscNumeric7.Value;
			state.Increment = this.MiscNumeric7.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustTemperament));
			}
			// The PlayerNumeric block covers physical and hidden attributes. As elsewhere, each
			// control is read only right before its own pass.
			state.Amount = this.PlayerNumeric1.Value;
			state.Increment = this.PlayerNumeric1.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustAcceleration));
			}
			state.Amount = this.PlayerNumeric2.Value;
			state.Increment = this.PlayerNumeric2.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustAgility));
			}
			state.Amount = this.PlayerNumeric3.Value;
			state.Increment = this.PlayerNumeric3.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustBalance));
			}
			state.Amount = this.PlayerNumeric4.Value;
			state.Increment = this.PlayerNumeric4.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustJumping));
			}
			// PlayerNumeric14 and PlayerNumeric15 drive the foot adjusters and run before
			// PlayerNumeric5. When matching controls, follow this listing rather than the numbers.
			state.Amount = this.PlayerNumeric14.Value;
			state.Increment = this.PlayerNumeric14.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustLeftFoot));
			}
			state.Amount = this.PlayerNumeric15.Value;
			state.Increment = this.PlayerNumeric15.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustRightFoot));
			}
			state.Amount = this.PlayerNumeric5.Value;
			state.Increment = this.PlayerNumeric5.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustNaturalFitness));
			}
			state.Amount = this.PlayerNumeric6.Value;
			state.Increment = this.PlayerNumeric6.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustPace));
			}
			state.Amount = this.PlayerNumeric7.Value;
			state.Increment = this.PlayerNumeric7.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustStamina));
			}
			state.Amount = this.PlayerNumeric8.Value;
			state.Increment = this.PlayerNumeric8.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustStrength));
			}
			state.Amount = this.PlayerNumeric10.Value;
			state.Increment = this.PlayerNumeric10.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustConsistency));
			}
			state.Amount = this.PlayerNumeric11.Value;
			state.Increment = this.PlayerNumeric11.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustDirtiness));
			}
			state.Amount = this.PlayerNumeric12.Value;
			state.Increment = this.PlayerNumeric12.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustImportantMatches));
			}
			// PlayerNumeric9 is read this late, after PlayerNumeric12, and feeds the
			// injury-proneness adjuster.
			state.Amount = this.PlayerNumeric9.Value;
			state.Increment = this.PlayerNumeric9.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.AdjustInjuryProneness));
			}
			// This is the last pass. After it, the state still holds PlayerNumeric13's amount and
			// increment, but the object is local and nothing further reads it.
			state.Amount = this.PlayerNumeric13.Value;
			state.Increment = this.PlayerNumeric13.IncrementType;
			if (state.Amount != 0)
			{
				players.ForEach(new Action<Player>(state.ApplyVersatility));
			}
		}
	}
}
