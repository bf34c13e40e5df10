/*
 * Narrows the game's club list through a chain of optional criteria and then delivers the result.
 * Every criterion runs `FindAll` on the list left by the one before, so the filters combine with
 * AND. Each filter is skipped when its controls hold their "off" value. Once filtering ends, the
 * list either goes back to the caller through `currentValue` and `HasResults` before the dialog
 * closes, or it goes to the main window's search tab and the dialog is hidden. `RefreshView` runs
 * afterwards in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    internal sealed partial class SquadEditorWindow : Window
    {
        #region Events

         private void ApplyFilters()
         {
             try
             {
                 ClearSelections();
                 // `FindAll` always builds a new list, so none of the filters below change the
                 // game's own club list.
                 List<Club> clubs = GameData.Clubs;
                 // The name match is a case-insensitive substring test, so "utd" matches a full
                 // name containing "Utd". Empty text turns the filter off.
                 if (NameTextBox2.Text != string.Empty)
                     clubs = clubs.FindAll(a => a.FullName.ToLower().Contains(NameTextBox2.Text.ToLower()));
                 // Numeric min/max pairs are skipped only when both values are 0. With min 25 and
                 // max 25 the filter still runs and keeps clubs whose average is exactly 25.
                 if (AgeAverageMinNumeric.Value != AgeAverageMaxNumeric.Value || AgeAverageMaxNumeric.Value != 0)
                     clubs = clubs.FindAll(a => a.AgeAverage >= AgeAverageMinNumeric.Value && a.AgeAverage <= AgeAverageMaxNumeric.Value);
                 // The filter only runs when the selected item is a `Nation`. Any other selected
                 // item leaves the list as it is.
                 if (ComboBox11.SelectedItem != null && ComboBox11.SelectedItem is Nation)
                     if (((Nation) ComboBox11.SelectedItem) != null)
                     {
                         Nation nation = (Nation) ComboBox11.SelectedItem;
                         clubs = clubs.FindAll(delegate(Club c) { return c.Nationality == nation; });
                     }
                 // The `NumberOfTeams > 0` and null checks come before `Teams[0]` is read, so
                 // clubs without a first team are dropped rather than throwing.
                 if (leagueId > 0)
                     clubs = clubs.FindAll(a => a.NumberOfTeams > 0 && a.Teams[0] != null && a.Teams[0].Competitions.Exists(IsLeagueMatch));
                 // Index 0 counts as "no status". The other items are `KeyValuePair<ClubStatus,
                 // String>` entries, and only their `Key` is compared.
                 if (ClubStatusCombo.SelectedIndex > 0 && ClubStatusCombo.SelectedItem != null)
                 {
                     KeyValuePair<ClubStatus, String> status = (KeyValuePair<ClubStatus, String>)ClubStatusCombo.SelectedItem;
                     clubs = clubs.FindAll(delegate(Club c) { return c.ClubStatus == (ClubStatus) status.Key; });
                 }
                 // -1 in the minimum control switches off its pair. The value in the maximum
                 // control is then never checked.
                 if (NumericInput300.Value != -1)
                     clubs = clubs.FindAll(a => a.NumberOfTeams >= 1 && a.Teams != null && a.Teams[0] != null && a.Teams[0].Reputation >= NumericInput300.Value && a.Teams[0].Reputation <= NumericInput293.Value);
                 if (LeagueNumeric.Value != -1)
                     clubs = clubs.FindAll(SearchByFin);
                 if (NumericInput301.Value != -1)
                     clubs = clubs.FindAll(a => a.TrainingGround >= NumericInput301.Value && a.TrainingGround <= NumericInput294.Value);
                 if (NumericInput302.Value != -1)
                     clubs = clubs.FindAll(a => a.YouthSetup >= NumericInput302.Value && a.YouthSetup <= NumericInput295.Value);
                 if (NumericInput304.Value != -1)
                     clubs = clubs.FindAll(a => a.YouthAcademy >= NumericInput304.Value && a.YouthAcademy <= NumericInput297.Value);
                 if (NumericInput305.Value != -1)
                     clubs = clubs.FindAll(a => a.YouthRecruitment >= NumericInput305.Value && a.YouthRecruitment <= NumericInput298.Value);
                 if (NumericInput303.Value != -1)
                     clubs = clubs.FindAll(SearchByInjury);
                 // This uses the same both-zero rule as the average-age pair.
                 if (AverageAttendanceMinNumeric.Value != AverageAttendanceMaxNumeric.Value || AverageAttendanceMaxNumeric.Value != 0)
                     clubs = clubs.FindAll(a => a.AverageAttendance >= AverageAttendanceMinNumeric.Value && a.AverageAttendance <= AverageAttendanceMaxNumeric.Value);
                 if (NumericInput309.Value != NumericInput310.Value || NumericInput310.Value != 0)
                     clubs = clubs.FindAll(SearchByMinAtt);
                 if (MaximumAttendanceMinNumeric.Value != MaximumAttendanceMaxNumeric.Value || MaximumAttendanceMaxNumeric.Value != 0)
                     clubs = clubs.FindAll(a => a.MaximumAttendance >= MaximumAttendanceMinNumeric.Value && a.MaximumAttendance <= MaximumAttendanceMaxNumeric.Value);

                 // Capacity is checked through the game's stadium list. A 0 on one side leaves
                 // that side open, so min 20000 with max 0 keeps stadiums holding at least 20000.
                 // Clubs survive only if their `Stadium` is among the stadiums that matched.
                 if (NumericInput313.Value != NumericInput314.Value || NumericInput313.Value != 0)
                 {
                     List<Stadium> stadiums = GameData.Stadiums;
                     if (NumericInput314.Value == 0)
                         stadiums = stadiums.FindAll(a => a.Capacity >= NumericInput313.Value);
                     else if (NumericInput313.Value == 0)
                         stadiums = stadiums.FindAll(a => a.Capacity <= NumericInput314.Value);
                     else
                         stadiums = stadiums.FindAll(a => a.Capacity >= NumericInput313.Value && a.Capacity <= NumericInput314.Value);
                     clubs = clubs.FindAll(delegate(Club c) { return ((c.NumberOfTeams >= 1 && stadiums.Contains(c.Stadium))); });
                 }
                 // `min` and `max` are reused by the four text-box pairs below. A pair applies
                 // only when both boxes parse as integers and hold different values. Two equal
                 // values, such as 3 and 3, switch the pair off.
                 Int32 min = 0;
                 Int32 max = 0;
                 Boolean valid = Int32.TryParse(RankMinTextBox.Text, out min) && Int32.TryParse(RankMaxTextBox.Text, out max);
                 if (valid)
                 {
                     valid = max != min;
                     if (valid)
                         clubs = clubs.FindAll(delegate(Club c) { return ((c.NumberOfTeams >= 1 && c.Teams[0].CurrentTable.Position <= max && c.Teams[0].CurrentTable.Position >= min)); });
                 }
                 valid = Int32.TryParse(PointsMinTextBox.Text, out min) && Int32.TryParse(PointsMaxTextBox.Text, out max);
                 if (valid)
                 {
                     valid = max != min;
                     if (valid)
                         clubs = clubs.FindAll(delegate(Club c) { return ((c.NumberOfTeams >= 1 && c.Teams[0].CurrentTable.TotalPts <= max && c.Teams[0].CurrentTable.TotalPts >= min)); });
                 }
                 valid = Int32.TryParse(TextBox30.Text, out min) && Int32.TryParse(TextBox31.Text, out max);
                 if (valid)
                 {
                     valid = max != min;
                     if (valid)
                         clubs = clubs.FindAll(delegate(Club c) { return (c.NumberOfTeams >= 1 && c.Teams[0].UniquePositions == min && c.Teams[0].UniqueTactics == max); });
                 }
                 valid = Int32.TryParse(DrawsMinTextBox.Text, out min) && Int32.TryParse(DrawsMaxTextBox.Text, out max);
                 if (valid)
                 {
                     valid = max != min;
                     if (valid)
                         clubs = clubs.FindAll(delegate(Club c) { return ((c.NumberOfTeams >= 1 && c.Teams[0].CurrentTable.Draws <= max && c.Teams[0].CurrentTable.Draws >= min)); });
                 }
                 // Index 0 means "any". `SelectedValue` is unboxed straight to `Byte`. A boxed
                 // value of any other type throws `InvalidCastException`, which the catch below
                 // handles.
                 if (ComboBox13.SelectedIndex > 0)
                     clubs = clubs.FindAll(delegate(Club c) { return (c.Finances != null && c.Finances.SugarDaddy == (Byte)ComboBox13.SelectedValue); });
                 // In dialog mode the results are stored and `HasResults` is set before `Close`,
                 // so the caller can read both once the dialog has closed.
                 if (allowClose)
                 {
                     currentValue = clubs;
                     HasResults = true;
                     Close();
                 }
                 else
                 {
                     // The search tab is opened on first use and stored in `SearchPage`.
                     // `newSearch` is called on both branches before the results are shown.
                     if (((MainWindow)System.Windows.Application.Current.MainWindow).SearchPage != null)
                         ((MainWindow)System.Windows.Application.Current.MainWindow).SearchPage.newSearch();
                     else
                     {
                         ((MainWindow)System.Windows.Application.Current.MainWindow).SearchPage = ((MainWindow)System.Windows.Application.Current.MainWindow).OpenSearchTab();
                         ((MainWindow)System.Windows.Application.Current.MainWindow).SearchPage.newSearch();
                     }
                     ((MainWindow)System.Windows.Application.Current.MainWindow).ShowSearchResults(clubs);
                     ((MainWindow)System.Windows.Application.Current.MainWindow).SelectSearchTab();

                     // `Hide` keeps this window instance alive so it can be shown again. A closed
                     // WPF window cannot be shown again.
                     Hide();
                 }
             }
             catch (Exception ex)
             {
                 Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.SendOrPostCallback)delegate
                 {
                 });
                 // Any exception from a filter, for example reading past a club's first team, is
                 // logged. The dialog then stays open and no results are handed over.
                 MainWindow.LogException(ex);
             }
             finally
             {
                 // This runs after success and after a failure, so the view always reflects the
                 // final state.
                 RefreshView();
             }
         }

         /// <summary>
         /// Checks a team's stadium capacity against an inclusive range, so capacity 30000 with min
         /// 30000 and max 40000 gives true. Any exception, such as a null team or a null stadium,
         /// gives false.
         /// </summary>
         private Boolean IsStadiumWithinCapacity(Team t, Int32 min, Int32 max)
         {
             Boolean result;
             try
             {
                 Stadium tempS = t.Stadium;
                 Int32 capacity = tempS.Capacity;
                 result = (capacity >= min && capacity <= max);
             }
             catch (Exception)
             {
                 result = false;
             }
             return result;
         }

        #endregion
    }
}
