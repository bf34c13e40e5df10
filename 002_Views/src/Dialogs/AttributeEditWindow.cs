/*
 * Builds a bulk editor for a list of staff. InitializeOptions fills two combo boxes with localized
 * choices, each starting with a blank entry. ApplyFilters asks for confirmation, then runs one
 * pass over the whole list for each control that holds a value. Every pass shares a single
 * updater, whose Amount and Increment are reset from the matching control just before its pass.
 * Failures are logged, and an error dialog is posted through the dispatcher.
 */
using FMRTE_GUI.CustomControls;
using System;
using System.Windows;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    internal sealed partial class AttributeEditWindow : Window, System.Windows.Markup.IComponentConnector
    {
	private void InitializeOptions() {
		// Clearing first keeps repeated calls from adding duplicate entries, and the blank item at
		// index 0 means no choice is made.
		ClubCombo2.Items.Clear();
		ClubCombo2.Items.Add(string.Empty);

		ClubCombo2.Items.Add(UiHelper.getString("GuiBatchStaffRenewAndChallenge_Type0_Text"));
		ClubCombo2.Items.Add(UiHelper.getString("GuiBatchStaffRenewAndChallenge_Type1_Text"));
		ClubCombo2.Items.Add(UiHelper.getString("GuiBatchStaffRenewAndChallenge_Type2_Text"));
		ClubCombo2.Items.Add(UiHelper.getString("GuiBatchStaffRenewAndChallenge_Type3_Text"));
		ClubCombo1.Items.Clear();
		ClubCombo1.Items.Add(string.Empty);
		ClubCombo1.Items.Add(UiHelper.getString("GuiBatchStaffRenewAndChallenge_AgeType0_Text"));
		ClubCombo1.Items.Add(UiHelper.getString("GuiBatchStaffRenewAndChallenge_AgeType1_Text"));
		ClubCombo1.Items.Add(UiHelper.getString("GuiBatchStaffRenewAndChallenge_AgeType2_Text"));
		
		// Both combos start on the blank entry, so ClubCombo2 offers the blank plus four types and
		// ClubCombo1 the blank plus three.
		ClubCombo2.SelectedIndex  = 0;
        ClubCombo1.SelectedIndex  = 0;		
	}

	private void BeforeApply() { 
	}

	private void AfterApply() {
	}

	private void ApplyFilters() {
		try {
			BeforeApply();
			
			// A null or empty list skips the prompt and goes to the information message in the
			// else branch.
			bool hasStaff = staff != null && staff.Count > 0;
			if (hasStaff) {
				bool confirmed = MessageBox.Show(UiHelper.getString("GuiBatchStaffRenewAndChallenge_Warning0_Text"), UiHelper.getString("GuiBatchStaffRenewAndChallenge_Warning1_Text"), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes;
				if (confirmed) {
                    // This one updater is reused for every attribute, so each ForEach must run
                    // before Amount and Increment are overwritten for the next control.
                    AttributeEditWindow.StaffAttributeUpdater updater = new AttributeEditWindow.StaffAttributeUpdater();
                    updater.Editor = this;
					updater.Amount = AgeNumeric.Value;
					updater.Increment = AgeNumeric.IncrementType;
					
					// The age control and the two that follow test for any non-zero value, so
					// negative amounts are applied to them. The later controls test for values
					// above zero, which skips negative input.
					if (AgeNumeric.Value != 0) {
						if(updater.Increment == FMRTE_GUI.CustomControls.IncrementType.SetValue) {

							AttributeEditWindow.AgeFilter ageFilter = new AttributeEditWindow.AgeFilter();

							ageFilter.Parent = updater;
							
							// Only the year is shifted, while day and month come from the current
							// game date. For a value of 25, staff get today's day and month in the
							// current year minus 25.
							ageFilter.Year = AppSession.GetCurrentDate().Year - AgeNumeric.Value;
							ageFilter.Day = AppSession.GetCurrentDate().Day;
							ageFilter.Month = AppSession.GetCurrentDate().Month;		
							
							staff.ForEach(ageFilter.ApplyBirthDate);
						} else {
							staff.ForEach(updater.ApplyAge);
						}
					}
					
					updater.NationName = (string)StaffCombo1.SelectedItem;

					// A blank or missing nation selection leaves every nation unchanged.
					if (updater.NationName != string.Empty && updater.NationName != null) {
						staff.ForEach(updater.CheckNation);
					}
                    
					updater.Amount = HoursNumeric.Value;
					updater.Increment = HoursNumeric.IncrementType;
					if (HoursNumeric.Value != 0) {
						staff.ForEach(updater.ApplyIntCaps);
					}
					
					updater.Amount = OvertimeNumeric.Value;
					updater.Increment = OvertimeNumeric.IncrementType;
					if (OvertimeNumeric.Value != 0) {
						staff.ForEach(updater.ApplyIntGoals);
					}
					
					updater.Amount = StaffNumeric6.Value;
					updater.Increment = StaffNumeric6.IncrementType;
					if (StaffNumeric6.Value > 0) {
						staff.ForEach(updater.ApplyHomeReputation);
					}
					
					updater.Amount = StaffNumeric4.Value;
					updater.Increment = StaffNumeric4.IncrementType;
					if (StaffNumeric4.Value > 0) {
						staff.ForEach(updater.ApplyCurrentReputation);
					}
					
					updater.Amount = SickDaysNumeric.Value;
					updater.Increment = SickDaysNumeric.IncrementType;
					if (SickDaysNumeric.Value > 0) {
						staff.ForEach(updater.ApplyWorldReputation);
					}

					updater.Amount = PenaltyNumeric.Value;
					updater.Increment = PenaltyNumeric.IncrementType;
					if (PenaltyNumeric.Value > 0) {
						staff.ForEach(updater.ApplyCA);
					}
					
					updater.Amount = BonusNumeric.Value;
					updater.Increment = BonusNumeric.IncrementType;
					if (BonusNumeric.Value > 0) {
						staff.ForEach(updater.ApplyPA);
					}
					
					if (ExcludeInactiveCheck.IsChecked.Value) {
						// The delegate is built once and cached in the field, so later runs reuse
						// it.
						if (excludeStaffAction == null) {
							// Unlike the other passes, this one calls a method of the window and
							// not of the updater, and it takes no Amount or Increment.
							excludeStaffAction = new Action<Staff>(SetCurrentAbilityToPotential);
						}
						staff.ForEach(excludeStaffAction);
					}
					
					updater.Amount = SalaryNumeric.Value;
					updater.Increment = SalaryNumeric.IncrementType;
					if (SalaryNumeric.Value > 0) {
						staff.ForEach(updater.ApplyStarsStrengthAerobics);
					}
					
					updater.Amount = RatingNumeric.Value;
					updater.Increment = RatingNumeric.IncrementType;
					if (RatingNumeric.Value > 0) {
						staff.ForEach(updater.ApplyStarsStrengthAerobicsAlt);
					}
					
					updater.Amount = ExperienceNumeric.Value;
					updater.Increment = ExperienceNumeric.IncrementType;
					if (ExperienceNumeric.Value > 0) {
						staff.ForEach(updater.ApplyStarsGoalkeeper);
					}
					
					updater.Amount = ShiftsNumeric.Value;
					updater.Increment = ShiftsNumeric.IncrementType;
					if (ShiftsNumeric.Value > 0) {
						staff.ForEach(updater.ApplyStarsTactics);
					}
					
					updater.Amount = StaffNumeric13.Value;
					updater.Increment = StaffNumeric13.IncrementType;
					if (StaffNumeric13.Value > 0) {
						staff.ForEach(updater.ApplyStarsBallControl);
					}
					
					updater.Amount = LeaveNumeric.Value;
					updater.Increment = LeaveNumeric.IncrementType;
					if (LeaveNumeric.Value > 0) {
						staff.ForEach(updater.ApplyStarsDefense);
					}
					
					updater.Amount = CertificatesNumeric.Value;
					updater.Increment = CertificatesNumeric.IncrementType;
					if (CertificatesNumeric.Value > 0) {
						staff.ForEach(updater.ApplyStarsAttack);
					}
					
					updater.Amount = OvertimeRateNumeric.Value;
					updater.Increment = OvertimeRateNumeric.IncrementType;
					if (OvertimeRateNumeric.Value > 0) {
						staff.ForEach(updater.ApplyStarsShooting);
					}
					
					updater.Amount = ExtraNumeric.Value;
					updater.Increment = ExtraNumeric.IncrementType;
					if (ExtraNumeric.Value > 0) {
						staff.ForEach(updater.ApplyStarsSetPieces);
					}
																																				
					// Runs after all per-staff passes. It receives the list by reference, so it
					// may replace the staff field itself.
					ApplyIncrements(ref staff);
					
					MessageBox.Show(UiHelper.getString("GuiBatchStaffRenewAndChallenge_Message1_Text"), UiHelper.getString("GuiBatchStaffRenewAndChallenge_Message2_Text"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
					// Hiding instead of closing leaves the window instance available to be shown
					// again.
					Hide();
				}
			} else {
				MessageBox.Show(UiHelper.getString("GuiBatchStaffRenewAndChallenge_GlobalInfo2_Text"), UiHelper.getString("GuiBatchStaffRenewAndChallenge_Message2_Text"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
				// The finally block still calls AfterApply on this early return.
				return;
			}
		} catch (Exception ex) {
			if (reportErrorCallback == null) {
				// The callback delegate is created once and kept in the field.
				reportErrorCallback = new DispatcherOperationCallback(ShowError);
			}
			// The error dialog is queued on the application dispatcher instead of being shown
			// straight away, and the exception is logged right after it is queued.
			Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Delegate)reportErrorCallback, null);
			UiHelper.LogException(ex);
		} finally {
			// Runs on success, on cancel, on the empty-list return and after an exception.
			AfterApply();
		}
	}
        
    }
}
