using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;

namespace FMRTE_GUI.windows
{
    internal partial class wnd_serach : Window
    {
        private void threadFilterClubs_DoWork()
        {
            try
            {
                startAnalyticsTiming();
                // If no filter is active, the list passed on below is ObjectManager.Clubs itself. FindAll
                // returns a new list each time, so the filters never change ObjectManager.Clubs.
                List<Club> fiterList = ObjectManager.Clubs;

                //Search Club Name
                if (txtClubName.Text != string.Empty)
                {
                    fiterList = fiterList.FindAll(pl => FMRTE_Framework.Converters.Common.NamesComparer(pl.SearchableNames, txtClubName.Text));
                }

                //Search Club Age Average
                if (txtClubAgeAverageL.Value != txtClubAgeAverageH.Value || (txtClubAgeAverageH.Value != 0))
                {
                    // A 0..0 pair means the filter is unused. Any other pair is applied as an
                    // inclusive range.
                    fiterList = fiterList.FindAll(pl => pl.AgeAverage >= txtClubAgeAverageL.Value && pl.AgeAverage <= txtClubAgeAverageH.Value);
                }

                //Search Nation
                if (cmbClubsNation.SelectedItem != null && cmbClubsNation.SelectedItem is Nation)
                {
                    Nation nationN;
                    nationN = (Nation)cmbClubsNation.SelectedItem;
                    if (nationN != null)
                    {
                        fiterList = fiterList.FindAll(delegate(Club pl)
                        {
                            // Nations are compared by MemoryAddress, not by object reference.
                            // Clubs with no Country are dropped.
                            return (pl.Nation != null && pl.Nation.MemoryAddress == nationN.MemoryAddress);
                        }
                        );
                    }
                }

                //Search Club Division
                if (clubDivisionAddress > 0)
                {
                    // Only the first team's competitions are checked. Clubs with no teams are
                    // excluded.
                    fiterList = fiterList.FindAll(pl =>
                        pl.NumberOfTeams > 0 && pl.Teams[0] != null && pl.Teams[0].Competitions.Exists(lg => lg.MemoryAddress == clubDivisionAddress));
                }

                //Search Club Status
                if (cmbClubStatus.SelectedIndex > 0 && cmbClubStatus.SelectedItem != null)
                {
                    // Index 0 means any status. The items must be KeyValuePair<ClubStatus,
                    // String>, or the cast throws and control goes to the catch.
                    KeyValuePair<ClubStatus, String> item = (KeyValuePair<ClubStatus, String>)cmbClubStatus.SelectedItem;
                    fiterList = fiterList.FindAll(delegate(Club pl)
                    {
                        return pl.Status == item.Key;
                    }
                    );
                }

                //Search Club Reputation
                if (txtClubReputationL.Value != -1)
                {
                    // A low bound of -1 switches this filter off. Reputation is read from Teams[0]
                    // only, and clubs with no teams are dropped.
                    fiterList = fiterList.FindAll(pl =>
                        pl.NumberOfTeams >= 1 && pl.Teams != null && pl.Teams[0] != null && pl.Teams[0].Reputation >= txtClubReputationL.Value && pl.Teams[0].Reputation <= txtClubReputationH.Value
                        );
                }

                //Search Club Corporate Facilities
                if (txtClubCorpFacilitiesL.Value != -1)
                {
                    // While this filter is active, clubs without valid Finances are excluded.
                    fiterList = fiterList.FindAll(pl =>
                        pl.Finances != null && pl.Finances.IsValid() && pl.Finances.CorporateFacilities >= txtClubCorpFacilitiesL.Value && pl.Finances.CorporateFacilities <= txtClubCorpFacilitiesH.Value
                        );
                }

                //Search Club Training Facilities
                if (txtClubTrainingFacilitiesL.Value != -1)
                {
                    fiterList = fiterList.FindAll(pl =>
                        pl.TrainingFacilities >= txtClubTrainingFacilitiesL.Value && pl.TrainingFacilities <= txtClubTrainingFacilitiesH.Value
                        );
                }

                //Search Club Youth Facilities
                if (txtClubYouthFacilitiesL.Value != -1)
                {
                    fiterList = fiterList.FindAll(pl =>
                        pl.JuniorCoaching >= txtClubYouthFacilitiesL.Value && pl.JuniorCoaching <= txtClubYouthFacilitiesH.Value
                        );
                }

                //Search Club Youth Training Facilities
                if (txtClubYouthAcademyL.Value != -1)
                {
                    fiterList = fiterList.FindAll(pl =>
                        pl.YouthFacilities >= txtClubYouthAcademyL.Value && pl.YouthFacilities <= txtClubYouthAcademyH.Value
                        );
                }

                //Search Club Youth Recruitment
                if (txtClubYouthRecruitmentL.Value != -1)
                {
                    fiterList = fiterList.FindAll(pl =>
                        pl.YouthRecruitment >= txtClubYouthRecruitmentL.Value && pl.YouthRecruitment <= txtClubYouthRecruitmentH.Value
                        );
                }

                //Search Club Morale
                if (txtClubMoraleL.Value != -1)
                {
                    fiterList = fiterList.FindAll(pl =>
                        pl.Morale >= txtClubMoraleL.Value && pl.Morale <= txtClubMoraleH.Value
                        );
                }

                //Search Club Average Attendance
                if (txtClubAvgAttendanceL.Value != txtClubAvgAttendanceH.Value || (txtClubAvgAttendanceH.Value != 0))
                {
                    fiterList = fiterList.FindAll(pl =>
                        pl.AverageAttendance >= txtClubAvgAttendanceL.Value && pl.AverageAttendance <= txtClubAvgAttendanceH.Value
                    );
                }

                //Search Club Minimum Attendance
                if (txtClubMinAttendanceL.Value != txtClubMinAttendanceH.Value || (txtClubMinAttendanceH.Value != 0))
                {
                    fiterList = fiterList.FindAll(pl =>
                        pl.MinimumAttendance >= txtClubMinAttendanceL.Value && pl.MinimumAttendance <= txtClubMinAttendanceH.Value
                    );
                }

                //Search Club Maximum Attendance
                if (txtClubMaxAttendanceL.Value != txtClubMaxAttendanceH.Value || (txtClubMaxAttendanceH.Value != 0))
                {
                    fiterList = fiterList.FindAll(pl =>
                        pl.MaximumAttendance >= txtClubMaxAttendanceL.Value && pl.MaximumAttendance <= txtClubMaxAttendanceH.Value
                    );
                }

                //Search Stadium Capacity
                if ((txtClubStadiumCapL.Value != txtClubStadiumCapH.Value || (txtClubStadiumCapL.Value != 0)))
                {
                    List<Team> clubs = ObjectManager.Teams;
                    List<Stadium> stads = ObjectManager.Stadiums;

                    // A high bound of 0 means no upper limit and a low bound of 0 means no lower
                    // limit. For example, L=20000 and H=0 keeps every stadium holding 20000 or
                    // more.
                    if (txtClubStadiumCapH.Value == 0)
                    {
                        stads = stads.FindAll(pl => pl.Capacity >= txtClubStadiumCapL.Value);
                    }
                    else if (txtClubStadiumCapL.Value == 0)
                    {
                        stads = stads.FindAll(pl => pl.Capacity <= txtClubStadiumCapH.Value);
                    }
                    else
                    {
                        stads = stads.FindAll(pl => pl.Capacity >= txtClubStadiumCapL.Value && pl.Capacity <= txtClubStadiumCapH.Value);
                    }

                    // A club matches when its first team's stadium is among the filtered ones.
                    // Clubs with no team or stadium are dropped.
                    fiterList = fiterList.FindAll(pl => pl.NumberOfTeams >= 1 && pl.Teams[0] != null && pl.Teams[0].Stadium != null &&
                        stads.Contains(pl.Teams[0].Stadium));
                }

                //Search Club Balance
                int valL, valH;
                // Money ranges are parsed from raw text. If either box fails int.TryParse (empty,
                // non-numeric or outside int range), the filter is skipped. Equal bounds also skip
                // it, so L=H=500 does not search for exactly 500.
                if (int.TryParse(txtClubBalanceL.Text, out valL) && int.TryParse(txtClubBalanceH.Text, out valH))
                {
                    if (valH != valL)
                    {
                        fiterList = fiterList.FindAll(delegate(Club pl)
                        {
                            return (pl.Finances.Balance >= valL && pl.Finances.Balance <= valH);
                        }
                        );
                    }
                }

                //Search Transfer Budget This Season
                if (int.TryParse(txtClubTransferSeasonL.Text, out valL) && int.TryParse(txtClubTransferSeasonH.Text, out valH))
                {
                    if (valH != valL)
                    {
                        fiterList = fiterList.FindAll(delegate(Club pl)
                        {
                            return (pl.Finances.SeasonTransferBudget >= valL && pl.Finances.SeasonTransferBudget <= valH);
                        }
                        );

                    }
                }

                //Search Transfer Budget Remaining
                if (int.TryParse(txtClubTransferRemainingL.Text, out valL) && int.TryParse(txtClubTransferRemainingH.Text, out valH))
                {
                    if (valH != valL)
                    {
                        fiterList = fiterList.FindAll(delegate(Club pl)
                        {
                            return (pl.Finances.RemainingTransferBudget >= valL && pl.Finances.RemainingTransferBudget <= valH);
                        }
                        );

                    }
                }

                //Search Club Wage Budget
                if (int.TryParse(txtClubTransferWageBudgetL.Text, out valL) && int.TryParse(txtClubTransferWageBudgetH.Text, out valH))
                {
                    if (valH != valL)
                    {
                        fiterList = fiterList.FindAll(delegate(Club pl)
                        {
                            return (pl.Finances.WageBudget >= valL && pl.Finances.WageBudget <= valH);
                        }
                        );

                    }
                }

                //Search Sugar Daddy
                if (cmbSugarDaddy.SelectedIndex > 0)
                {
                    // Index 0 means any. SelectedValue must hold a boxed Byte, or the unboxing
                    // throws.
                    fiterList = fiterList.FindAll(pl => pl.Finances != null && pl.Finances.SugarDaddy == (Byte)cmbSugarDaddy.SelectedValue);
                }

                // A normal search reuses a single search tab and clears it with newSearch before
                // refilling. Mass mode hands the list back through massReturnList and OkPressed
                // instead.
                if (!isMassFilter)
                {
                    //check if a search tab is already in use
                    if (((mainFrm)Application.Current.MainWindow).searchLoader != null)
                    {
                        ((mainFrm)Application.Current.MainWindow).searchLoader.newSearch();
                    }
                    else
                    {
                        ((mainFrm)Application.Current.MainWindow).searchLoader = ((mainFrm)Application.Current.MainWindow).addNewSearchTab();
                        ((mainFrm)Application.Current.MainWindow).searchLoader.newSearch();
                    }

                    ((mainFrm)Application.Current.MainWindow).fillSearchList(fiterList);
                    ((mainFrm)Application.Current.MainWindow).selectSearchPage();
                    this.Hide();
                }
                else
                {
                    massReturnList = fiterList;
                    // OkPressed is set before Close so a caller reading it after the dialog closes
                    // sees the result.
                    OkPressed = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // The message box is queued on the application dispatcher so it appears on the UI
                // thread. The error log is written without waiting for it.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate(object arg)
                {
                    MessageBox.Show("An error occurred while searching.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }), null);
                mainFrm.createErrorLog(ex);
            }
            finally
            {
                // Timing stops in finally, so it ends on both success and failure.
                stopAnalyticsTiming();
            }
        }

        /// <summary>
        /// Inclusive range check on the team's stadium capacity. With min 10000 and max 30000,
        /// 30000 passes and 30001 fails. A null team or stadium throws inside the try and yields
        /// false.
        /// </summary>
        private bool SearchClubStadiumCapcity(Team pl, int minValue, int maxValue)
        {
            try
            {
                Stadium st = pl.Stadium;
                int temp = st.Capacity;

                return (!(temp < minValue || temp > maxValue));
            }
            catch (Exception)
            {
                return false;
            }

        }

    }
}
