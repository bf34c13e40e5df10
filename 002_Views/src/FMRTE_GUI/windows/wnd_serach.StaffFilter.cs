/*
 * Narrows the game's non-playing staff list to those matching every criterion set in the search
 * window, then either shows the result in the main window's search tab or hands it back to a
 * mass-edit caller. Each criterion replaces the current list with a smaller FindAll copy, so the
 * order of the filters does not change which staff survive. The filters read window fields
 * staffDivisionAddress and StaffTeamPointer, and isMassFilter decides whether the result goes to
 * the main window or into massReturnList with OkPressed. Analytics timing brackets the whole run,
 * and any exception is logged and reported to the user instead of propagating. A separate helper
 * classifies a player against fixed age, ability and reputation thresholds.
 */
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Windows;
using FMRTE_GUI.CustomControls;
using FMRTE_Framework.DataManagment;
namespace FMRTE_GUI.windows
{
	internal partial class wnd_serach : Window
	{
		private void threadFilterStaff_DoWork()
		{
			try
			{
				startAnalyticsTiming();
				// FindAll returns new lists, so reassigning staff never alters the NonPlayingStaff
				// list itself.
				List<Staff> staff = ObjectManager.NonPlayingStaff;
				if (txtStaffName.Text != string.Empty)
				{
					staff = staff.FindAll(delegate(Staff pl)
					{
						return FMRTE_Framework.Converters.Common.NamesComparer(pl.SearchableNames, txtStaffName.Text);
					});
				}
				// The range applies unless both bounds are zero: 0 and 0 skips the filter, while
				// 30 and 30 keeps only staff aged exactly 30.
				if (txtStaffAgeL.Value != txtStaffAgeH.Value || txtStaffAgeH.Value != 0)
				{
					staff = staff.FindAll(delegate(Staff pl)
					{
						return pl.Age >= txtStaffAgeL.Value && pl.Age <= txtStaffAgeH.Value;
					});
				}
				// Nations are matched by their Address rather than by object identity, and staff
				// with no nation are dropped.
				if (cmbStaffNation.SelectedItem != null && cmbStaffNation.SelectedItem is Nation)
				{
					Predicate<Staff> predicate = null;
					Nation nationN = (Nation)cmbStaffNation.SelectedItem;
					if (nationN != null)
					{
						if (predicate==null) predicate =(Staff pl) =>
						{
							Nation nationality = pl.Nation;
							return nationality != null && nationN.Address == nationality.Address;
						};
						staff = staff.FindAll(predicate);
					}
				}
				if (chk_StaffEUNational.IsChecked.Value)
				{
					staff = staff.FindAll(delegate(Staff pl)
					{
						bool result;
						// Staff with no nation, or whose nation has no agreements list, never count as EU
						// nationals.
						if (pl.Nation != null && pl.Nation.Agreements != null)
						{
							// A staff member passes when at least one agreement of their nation
							// satisfies FilterAgreementInUse.
							result = (pl.Nation.Agreements.Find(FilterAgreementInUse) !=null);
						}
						else
						{
							result = false;
						}
						return result;
					});
				}
				if (chk_StaffIsRegen.IsChecked.Value)
				{
					staff = staff.FindAll((Staff pl) => pl.IsRegen);
				}
				// International caps and goals use the same "both zero means off" rule as age.
				if (txtStaffIntCapsL.Value != txtStaffIntCapsH.Value || txtStaffIntCapsH.Value != 0)
				{
					staff = staff.FindAll(delegate(Staff pl)
					{
						return pl.IntCaps >= txtStaffIntCapsL.Value && pl.IntCaps <= txtStaffIntCapsH.Value;
					});
				}
				if (txtStaffIntGoalsL.Value != txtStaffIntGoalsH.Value || txtStaffIntGoalsH.Value != 0)
				{
					staff = staff.FindAll(delegate(Staff pl)
					{
						return pl.IntGoals >= txtStaffIntGoalsL.Value && pl.IntGoals <= txtStaffIntGoalsH.Value;
					});
				}
				// The reputation, CA, PA and PA-minus-CA ranges have no off switch, so their
				// bounds must span a staff member's values to keep them; for example PA 150 and CA
				// 120 give a difference of 30, which must lie within the CAPADif bounds.
				staff = staff.FindAll(delegate(Staff pl)
				{
					return pl.HomeReputation >= this.txtStaffHomeRepL.Value && pl.HomeReputation <= this.txtStaffHomeRepH.Value;
				});
				staff = staff.FindAll(delegate(Staff pl)
				{
					return pl.CurrentReputation >= this.txtStaffCurrentRepL.Value && pl.CurrentReputation <= this.txtStaffCurrentRepH.Value;
				});
				staff = staff.FindAll(delegate (Staff pl)
				{
					return pl.WorldReputation >= this.txtStaffWorldRepL.Value && pl.WorldReputation <= this.txtStaffWorldRepH.Value;
				});
				staff = staff.FindAll(delegate(Staff pl)
				{
					return pl.CA >= txtStaffCAL.Value && pl.CA <= txtStaffCAH.Value;
				});
				staff = staff.FindAll(delegate(Staff pl)
				{
					return pl.PA >= txtStaffPAL.Value && pl.PA <= txtStaffPAH.Value;
				});
				staff = staff.FindAll(delegate(Staff pl)
				{
					return pl.PA - pl.CA >= txtStaffCAPADifL.Value && pl.PA - pl.CA <= txtStaffCAPADifH.Value;
				});
				// A staffDivisionAddress of zero or less disables this filter; otherwise the staff
				// member's team must take part in a competition at that address, and staff without
				// a team are dropped.
				if (staffDivisionAddress > 0)
				{
					staff = staff.FindAll(delegate(Staff pl)
					{
						bool result = pl.Team != null && pl.Team.Competitions.Exists(delegate (League lg)
						{
							bool match = lg.MemoryAddress == this.staffDivisionAddress;
							return match;
						});
						return result;
					});
				}
				// Contract choice: index 1 keeps staff without a contract, 2 keeps contracts
				// expiring on or before the in-game date, 3 and 4 keep contracts expiring within 1
				// to 180 or 1 to 366 days, and any other index applies no filter.
				if (this.cmbStaffContract.SelectedIndex == 1)
				{
					staff = staff.FindAll(delegate (Staff pl)
					{
						return !pl.HasContract;
					});
				}
				else if (this.cmbStaffContract.SelectedIndex == 2)
				{
					staff = staff.FindAll(delegate (Staff pl)
					{
						bool result;
						if (pl.HasContract)
						{
							// Comparing ticks means the time of day counts, so a contract ending
							// later on the current day does not count as expired.
							long expiryTicks = pl.Contract.ContractExpiryDate.Ticks;
							DateTime ingameDate = Global.IngameDate;
							result = (expiryTicks <= ingameDate.Ticks);
						}
						else
						{
							result = false;
						}
						return result;
					});
				}
				else if (this.cmbStaffContract.SelectedIndex == 3)
				{
					staff = staff.FindAll(delegate (Staff pl)
					{
						// Days counts only whole days, so an expiry 100 days ahead passes both
						// windows, while one less than a full day ahead gives 0 and fails.
						return pl.HasContract && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days > 0 && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days <= 180;
					});
				}
				else if (this.cmbStaffContract.SelectedIndex == 4)
				{
					staff = staff.FindAll(delegate (Staff pl)
					{
						return pl.HasContract && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days > 0 && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days <= 366;
					});
				}
				// Keeps only contracted staff whose team's MemoryAddress equals StaffTeamPointer;
				// zero or less disables it.
				if (this.StaffTeamPointer > 0)
				{
					staff = staff.FindAll((Staff pl) => pl.HasContract && pl.Contract != null && pl.Team != null && pl.Team.MemoryAddress == this.StaffTeamPointer);
				}
				// Index 0 skips this filter; otherwise the selected item is a pair whose key is
				// the job type compared with each staff member's job.
				if (cmbStaffJobType.SelectedIndex > 0 && cmbStaffJobType.SelectedItem != null)
				{
					KeyValuePair<JobType, string> item = (KeyValuePair<JobType, string>)cmbStaffJobType.SelectedItem;
					staff = staff.FindAll((Staff pl)=> {
						return pl.Job == item.Key;
					});
				}
				// The wage range applies only when both boxes parse as integers and differ, so 0
				// and 0 or a non-numeric entry turns it off; staff with no contract are then
				// dropped.
				if (int.TryParse(this.txtStaffContractWagesL.Text, out int valueL) && int.TryParse(this.txtStaffContractWagesH.Text, out int valueH))
				{
					if (valueH != valueL)
					{
						staff = staff.FindAll((Staff pl) => pl.Contract != null && pl.Contract.Wages >= valueL && pl.Contract.Wages <= valueH);
					}
				}
				// Each training star range applies only when both bounds are above zero; a zero on
				// either side turns it off.
				if (txtStaffTrainingStrengthL.Value > 0 && txtStaffTrainingStrengthH.Value > 0)
				{
					staff = staff.FindAll((Staff pl)=> {
						return pl.Stars_Strength_Aerobics >= txtStaffTrainingStrengthL.Value && pl.Stars_Strength_Aerobics <= txtStaffTrainingStrengthH.Value;
					});
				}
				if (txtStaffTrainingAerobicL.Value > 0 && txtStaffTrainingAerobicH.Value > 0)
				{
					staff = staff.FindAll((Staff pl) => {
						return pl.Stars_Strength_Aerobics >= txtStaffTrainingAerobicL.Value && pl.Stars_Strength_Aerobics <= txtStaffTrainingAerobicH.Value;
					});
				}
				if (txtStaffTrainingGkL.Value > 0 && txtStaffTrainingGkH.Value > 0)
				{
					staff = staff.FindAll((Staff pl) => {
						return pl.Stars_Goalkeeper >= txtStaffTrainingGkL.Value && pl.Stars_Goalkeeper <= txtStaffTrainingGkH.Value;
					});
				}
				if (txtStaffTrainingTacticsL.Value > 0 && txtStaffTrainingTacticsH.Value > 0)
				{
					staff = staff.FindAll((Staff pl) => {
						return pl.Stars_Tactics >= txtStaffTrainingTacticsL.Value && pl.Stars_Tactics <= txtStaffTrainingTacticsH.Value;
					});
				}
				if (txtStaffTrainingBallControlL.Value > 0 && txtStaffTrainingBallControlH.Value > 0)
				{
					staff = staff.FindAll((Staff pl) => {
						return pl.Stars_Ball_Control >= txtStaffTrainingBallControlL.Value && pl.Stars_Ball_Control <= txtStaffTrainingBallControlH.Value;
					});
				}
				if (txtStaffTrainingDefendingL.Value > 0 && txtStaffTrainingDefendingH.Value > 0)
				{
					staff = staff.FindAll((Staff pl) => {
						return pl.Stars_Defense >= txtStaffTrainingDefendingL.Value && pl.Stars_Defense <= txtStaffTrainingDefendingH.Value;
					});
				}
				if (txtStaffTrainingAttackingL.Value > 0 && txtStaffTrainingAttackingH.Value > 0)
				{
					staff = staff.FindAll((Staff pl) =>
					{
						return pl.Stars_Attack >= txtStaffTrainingAttackingL.Value && pl.Stars_Attack <= txtStaffTrainingAttackingH.Value;
					});
				}
				if (txtStaffTrainingShootingL.Value > 0 && txtStaffTrainingShootingH.Value > 0)
				{
					staff = staff.FindAll((Staff pl) => {
						return pl.Stars_Shooting >= txtStaffTrainingShootingL.Value && pl.Stars_Shooting <= txtStaffTrainingShootingH.Value;
					});
				}
				if (txtStaffTrainingSetPiecesL.Value > 0 && txtStaffTrainingSetPiecesH.Value > 0)
				{
					staff = staff.FindAll((Staff pl) =>
					{
						return pl.Stars_Set_Pieces >= txtStaffTrainingSetPiecesL.Value && pl.Stars_Set_Pieces <= txtStaffTrainingSetPiecesH.Value;
					});
				}
				// StaffAttributesFilter receives the list by reference, so it can replace it with
				// a further narrowed list.
				StaffAttributesFilter(ref staff);
				// In normal mode the existing search tab is reused or created first, cleared with
				// newSearch, selected and filled; the window is then hidden rather than closed so
				// the same instance remains.
				if (!isMassFilter)
				{
					if (((mainFrm)Application.Current.MainWindow).searchLoader != null)
					{
						((mainFrm)Application.Current.MainWindow).searchLoader.newSearch();
					}
					else
					{
						((mainFrm)Application.Current.MainWindow).searchLoader = ((mainFrm)Application.Current.MainWindow).addNewSearchTab();
						((mainFrm)Application.Current.MainWindow).searchLoader.newSearch();
					}
					((mainFrm)Application.Current.MainWindow).selectSearchPage();
					((mainFrm)Application.Current.MainWindow).fillSearchList(staff);
					Hide();
				}
				else
				{
					// In mass mode the caller reads massReturnList after the window closes, with
					// OkPressed marking that filtering finished.
					massReturnList = staff;
					OkPressed = true;
					Close();
				}
			}
			catch (Exception e)
			{
				// The message box is queued on the application dispatcher, so it is shown on the
				// UI thread and does not wait before the error log is written.
				Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate (object param0)
				{
					MessageBox.Show( "Error occured while filtering list!"+Environment.NewLine + "Lütfen bu hata mesajını ve Document klasörü altındaki log dosyasını içeren bir ekran görüntüsü paylaşın." 
					+ Environment.NewLine + "Arama filtresini bozan karakter bu stringde bir yerlerde olmalı: '\"<>&",
					"Error", MessageBoxButton.OK, MessageBoxImage.Hand);
					return null;
				}), null);
				mainFrm.createErrorLog(e);
			}
			finally
			{
				// Runs on success and on failure, so every startAnalyticsTiming call is paired
				// with a stop.
				stopAnalyticsTiming();
			}
		}

		/// <summary>
		/// Returns true only when the player is 20 or younger, has CA of at least 145 and current
		/// reputation of at least 6800; for example age 19, CA 150 and reputation 7000 qualifies,
		/// while age 21 never does.
		/// </summary>
		private bool isWonderKid(Player p)
		{
			short CA = p.CA;
			short WorldReputation = p.WorldReputation;
			short CurrentReputation = p.CurrentReputation;
			short HomeReputation = p.HomeReputation;
			bool result;
			if (p.Age <= 20 && CA >= 145 && CurrentReputation >= 6800)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
