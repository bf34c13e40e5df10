/*
 * Edits one contract clausule in a WPF row. load fills the type combo with enum-to-label pairs,
 * copies the clausule's value into the value box and, for five types, its goals-or-games count
 * into the count box, then lays out the inputs for that type. Changing the combo runs the same
 * layout again through setValueType, which sets the currency symbol and shows or hides the value
 * and count inputs. save parses the boxes back into the shared clausule object and keeps the old
 * field values when parsing fails. The same five count-using types appear in load, save and
 * setValueType, so these lists must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.UserControls {
    /// <summary>
    /// Interaction logic for userClausule.xaml
    /// </summary>
    internal partial class userClausule : UserControl {
        /// <summary>
        /// The object being edited. It must be assigned before load or save, because both read and
        /// write it directly.
        /// </summary>
        public Clausule clausule = null;

        public userClausule() {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. The combo has to be filled before SelectedValue is set, or no item's
        /// Key can match and nothing is selected.
        /// </summary>
        public void load() {
            fillCombo();
            txtValue.Text = "" + clausule.Value;

            // Only the five types that use a goals-or-games count fill txtGamesOrGoals. For any
            // other type the box keeps whatever text it already had.
            switch(clausule.Type) {
                case ClausuleType.SeasonalLandmarkGoalBonus:
                case ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason:
                case ClausuleType.SellOnFeeProfitPercentage:
                case ClausuleType.WageAfterReachingClubCareerLeagueGames:
                case ClausuleType.SellOnFeePercentage:
                    txtGamesOrGoals.Text = "" + clausule.NumberOfGoalsOrGames;
                    break;
            } //switch

            // Selecting the type raises cmbType_SelectionChanged, which lays out the inputs. The
            // explicit setValueType call also covers a type with no combo entry, where
            // SelectedValue stays null and the handler skips it.
            this.cmbType.SelectedValue = clausule.Type;
            setValueType(clausule.Type);
        } //load

        public void save() {
            try {
                // With no type selected nothing is written back, so the clausule keeps all of its
                // old values.
                if (cmbType.SelectedValue == null) { return; }

                // Type is assigned before any parsing. If a later step throws, the new type stays
                // on the clausule while Value or the count may still hold old data.
                clausule.Type = (ClausuleType)cmbType.SelectedValue;
                ClausuleType type = (ClausuleType)cmbType.SelectedValue;
                int intVal = 0;
                // Value is parsed as an int for every type except MatchHighestEarner and
                // OneYearExtensionAfterLeagueGames_FinalSeason. Text that fails to parse, such as
                // an empty box or "12.5", leaves the previous Value in place.
                switch(type) {
                    case ClausuleType.MatchHighestEarner:
                        break;
                    default:
                        if (int.TryParse(txtValue.Text, out intVal) && type != ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason) {
                            clausule.Value = intVal;
                        } //if
                        break;
                } //switch

                // The count is parsed as a byte, so only 0 to 255 is accepted. For example, "300"
                // or "-1" fails TryParse and the old NumberOfGoalsOrGames is kept.
                switch(type) {
                    case ClausuleType.SeasonalLandmarkGoalBonus:
                    case ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason:
                    case ClausuleType.SellOnFeeProfitPercentage:
                    case ClausuleType.WageAfterReachingClubCareerLeagueGames:
                    case ClausuleType.SellOnFeePercentage:
                        byte byteVal = 0;
                        if (byte.TryParse(txtGamesOrGoals.Text, out byteVal)) {
                            clausule.NumberOfGoalsOrGames = byteVal;
                        } //if
                        break;
                } //switch
            } catch (Exception ex) {
                // The message box is queued on the UI dispatcher and runs later, so the error log
                // below is written before the user sees the message.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new DispatcherOperationCallback(
                    delegate {
                        MessageBox.Show("An error occured while saving the clausules.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                        return null;
                    }), null); //deligate

                mainFrm.createErrorLog(ex);
            } //try
        } //save

        /// <summary>
        /// Each entry pairs a ClausuleType with its translated label. Items.Clear stops repeated
        /// load calls from adding duplicate entries.
        /// </summary>
        private void fillCombo() {
            cmbType.Items.Clear();
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.MinimumFeeRelease, mainFrm.getString("Minimum fee release")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.MinimumFeeRelease_ForgeinClubs, mainFrm.getString("Minimum fee release for foreign clubs",
                "If a transfer bid at or above this amount is received from a foreign club the release is met")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.MinimumFeeRelease_HigherDivisionClubs, mainFrm.getString("Minimum fee release for higher division clubs",
                "If a transfer bid at or above this amount is received from a club in a higher division the release is met")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.SellOnFeePercentage, mainFrm.getString("Sell on fee percentage when used as a clausule in a contract",
                "Applies to the current clausule only. Not the entire contract.")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.SellOnFeeProfitPercentage, mainFrm.getString("Sell on fee profit percentage to the selling club",
                "Percentage of the profit made on the next transfer that goes to the selling club")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.ReleaseAtAnyTime, mainFrm.getString("Release at any time clausule",
                "The player can be released at any time")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.RelegationRelease, mainFrm.getString("Relegation release clausule")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.NonPromotionRelease, mainFrm.getString("Non promotion release clausule")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.RelegationWageDropPercentage, mainFrm.getString("Percentage wage drop upon relegation to a lower division")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.PromotionWageRisePercentage, mainFrm.getString("Percentage wage rise upon promotion to a higher division")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.YearlyWageRisePercentage, mainFrm.getString("Annual percentage wage rise clausule")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.TopDivisionRelegationWageDrop, mainFrm.getString("Percentage wage drop if the team is relegated from top division",
                "Only applied when relegated from top division in the game, not regional divisions.")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.TopDivisionPromotionWageRise, mainFrm.getString("Percentage wage rise if the team is promoted from their regional section to the top division",
                "Applied from either regional or national top sections in the game.")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.WageAfterReachingClubCareerLeagueGames, mainFrm.getString("Wage percentage rise after a number of career league games played for the club",
                "For example, 25% wage rise after 10 career league games played for the club. 10 and 25 are alterable clausule fields.")));

            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.SeasonalLandmarkGoalBonus, mainFrm.getString("A bonus for reaching a certain number of season goals landmark", "Player will receive the bonus upon reaching the certain numbers of league goals scored for the season")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason, mainFrm.getString("One year contract extension after a certain number of league games played on the final remaining season of contract",
                "Let's say a player whose contract ends in 2016 has played 28 games throughout the 2015-16 season. The 1 year extension until 2017 would be activated already in the 2015 fall/autumn transfer window to eacourage retainment.")));
            cmbType.Items.Add(new KeyValuePair<ClausuleType, string>(ClausuleType.MatchHighestEarner, mainFrm.getString("Match the wage of the highest earner in the contracting club, inclusive of percentage bonus amount", "How much is added to the wage of the highest earner is customized by the user")));

            // Displaying Value and selecting by Key makes SelectedValue hold the ClausuleType
            // itself. That is the value load sets and the value save and cmbType_SelectionChanged
            // cast back.
            cmbType.DisplayMemberPath = "Value";
            cmbType.SelectedValuePath = "Key";
        } //fillCombo

        /// <summary>
        /// Detaches this row only when it sits directly in a StackPanel; with any other parent the
        /// click does nothing. The clausule object itself is not changed here.
        /// </summary>
        private void btnRemoveMe_Click(object sender, RoutedEventArgs e) {
            if (this.Parent is StackPanel) {
                (this.Parent as StackPanel).Children.Remove(this);
            } //if
        } //btnRemove_Click

        /// <summary>
        /// SelectedValue can be null, for instance while fillCombo clears the items. The check
        /// skips layout in that case.
        /// </summary>
        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (cmbType.SelectedValue != null) {
                setValueType((ClausuleType)cmbType.SelectedValue);
            } //if
        } //cmbType_SelectionChanged

        /// <summary>
        /// Both value inputs start out visible, so a hide left over from the previous type does not
        /// carry over to the new one.
        /// </summary>
        private void setValueType(ClausuleType t) {
            lblValue.Visibility = Visibility.Visible;
            gridValue.Visibility = Visibility.Visible;

            // These eight types show the current currency symbol beside the value. All other types
            // show no unit.
            switch(t) {
                case ClausuleType.MinimumFeeRelease:
                case ClausuleType.NonPromotionRelease:
                case ClausuleType.RelegationRelease:
                case ClausuleType.MinimumFeeRelease_ForgeinClubs:
                case ClausuleType.SeasonalLandmarkGoalBonus:
                case ClausuleType.SellOnFeeProfitPercentage:
                case ClausuleType.WageAfterReachingClubCareerLeagueGames:
                case ClausuleType.MinimumFeeRelease_HigherDivisionClubs:
                    lblValueType.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
                    break;
                default:
                    lblValueType.Content = "";
                    break;
            } //switch

            // Each case that shows stackGamesOrGoals also sets that panel's label text. Hidden
            // keeps the value input's layout space, while Collapsed removes the space of the count
            // panel.
            switch(t) {
                case ClausuleType.SeasonalLandmarkGoalBonus:
                    stackGamesOrGoals.Visibility = Visibility.Visible;
                    lblGamesOrGoals.Content = mainFrm.getString("Number of league season goals to be scored", "This is the season goal landmark that once reached, the player gets the bonus.");
                    break;
                // Only the count is editable for this type, which matches save skipping Value for
                // it.
                case ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason:
                    lblValue.Visibility = Visibility.Hidden;
                    gridValue.Visibility = Visibility.Hidden;
                    stackGamesOrGoals.Visibility = Visibility.Visible;
                    lblGamesOrGoals.Content = mainFrm.getString("League games played to stimulate the 1 year extension", "This is the amount of league games played throughout the season after which an extension of 1 year is automatically added to the contract at the end of the season.");
                    break;
                case ClausuleType.SellOnFeeProfitPercentage:
                    stackGamesOrGoals.Visibility = Visibility.Visible;
                    lblGamesOrGoals.Content = mainFrm.getString("Sell on percentage profit", "Certain percentage of the fee to be sold on to another club the next time the player's contract expires");
                    break;
                // These two types take no input at all, so the value input is hidden and the count
                // panel is collapsed.
                case ClausuleType.MatchHighestEarner:
                case ClausuleType.ReleaseAtAnyTime:
                    lblValue.Visibility = Visibility.Hidden;
                    gridValue.Visibility = Visibility.Hidden;
                    stackGamesOrGoals.Visibility = Visibility.Collapsed;
                    break;
                case ClausuleType.WageAfterReachingClubCareerLeagueGames:
                    stackGamesOrGoals.Visibility = Visibility.Visible;
                    lblGamesOrGoals.Content = mainFrm.getString("Career league games played for the club before the wage rise", "This is the amount of career league games played for the club after which the wage rise is applied.");
                    break;
                // For this type the percentage is typed into the count box and saved as a byte,
                // while the value box is hidden.
                case ClausuleType.SellOnFeePercentage:
                    lblValue.Visibility = Visibility.Hidden;
                    gridValue.Visibility = Visibility.Hidden;
                    lblGamesOrGoals.Content = mainFrm.getString("Sell on percentage profit", "Certain percentage of the fee to be sold on to another club the next time the player's contract expires");
                    stackGamesOrGoals.Visibility = Visibility.Visible;
                    break;
                // Every type not listed above has only the value input.
                default:
                    stackGamesOrGoals.Visibility = Visibility.Collapsed;
                    break;
            } //switch
        } //setValueType
    } //userClausule
} //namespace
