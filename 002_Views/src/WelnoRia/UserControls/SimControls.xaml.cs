/*
 * Two WPF row editors, one for a contract clause and one for a tendency. Each edits the game
 * object held in its public field, which must be set before load or save runs. load fills the type
 * combo with KeyValuePair items, copies the object's numbers into text boxes and selects the
 * current type. save writes the selected type back, and writes each number only when its text
 * parses. An exception in save is written to the error log by mainFrm.createErrorLog, and a
 * message box is queued on the UI dispatcher. Each row can remove itself from a parent StackPanel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using FMRTE_Framework.Converters;
using System.Windows.Threading;
using FMRTE_Framework.PlayerStructure;

namespace WelnoRia.UserControls
{
    /// <summary>
    /// Interaction logic for userClausule.xaml
    /// </summary>
    public partial class userClausule : UserControl
    {
        /// <summary>
        /// The clause being edited. It must be assigned before load or save, because both read and
        /// write its members without a null check.
        /// </summary>
        public FMRTE_Framework.GameObjects.Clausule clausule = null;

        public userClausule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// fillCombo runs first because assigning SelectedValue can only match an item that is
        /// already in Items, compared through the "Key" path.
        /// </summary>
        public void load()
        {
            fillCombo();
            txtValue.Text = "" + clausule.Value;

            // Only these five types have their count copied into the second box, and they are the
            // same five whose count save writes back.
            switch (clausule.Type)
            {
                case FMRTE_Framework.GameObjects.ClausuleType.SeasonalLandmarkGoalBonus:
                case FMRTE_Framework.GameObjects.ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason:
                case FMRTE_Framework.GameObjects.ClausuleType.SellOnFeeProfitPercentage:
                case FMRTE_Framework.GameObjects.ClausuleType.WageAfterReachingClubCareerLeagueGames:
                case FMRTE_Framework.GameObjects.ClausuleType.SellOnFeePercentage:
                    txtGamesOrGoals.Text = "" + clausule.NumberOfGoalsOrGames;
                    break;
            }
            // The explicit setValueType call applies the layout whether or not assigning
            // SelectedValue raised SelectionChanged.
            cmbType.SelectedValue = clausule.Type;
            setValueType(clausule.Type);
        }

        /// <summary>
        /// Because each number is only written when TryParse succeeds, an empty or non-numeric box
        /// leaves the stored number as it was. For example, "abc" in txtValue fails int.TryParse
        /// and Value keeps its old amount.
        /// </summary>
        public void save()
        {
            try
            {
                if (cmbType.SelectedValue != null)
                {
                    clausule.Type = ((FMRTE_Framework.GameObjects.ClausuleType)cmbType.SelectedValue);
                    FMRTE_Framework.GameObjects.ClausuleType cT = (FMRTE_Framework.GameObjects.ClausuleType)cmbType.SelectedValue;
                    int vValue = 0;
                    byte gValue = 0;

                    // For MatchHighestEarner only the type is written; both number boxes are
                    // ignored.
                    if (cT != FMRTE_Framework.GameObjects.ClausuleType.MatchHighestEarner)
                    {
                        // OneYearExtensionAfterLeagueGames_FinalSeason is excluded because
                        // setValueType hides the value box for that type, so its Value stays
                        // unchanged.
                        if (int.TryParse(txtValue.Text, out vValue) && cT != FMRTE_Framework.GameObjects.ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason)
                            clausule.Value = vValue;

                        switch (cT)
                        {
                            case FMRTE_Framework.GameObjects.ClausuleType.SeasonalLandmarkGoalBonus:
                            case FMRTE_Framework.GameObjects.ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason:
                            case FMRTE_Framework.GameObjects.ClausuleType.SellOnFeeProfitPercentage:
                            case FMRTE_Framework.GameObjects.ClausuleType.WageAfterReachingClubCareerLeagueGames:
                            case FMRTE_Framework.GameObjects.ClausuleType.SellOnFeePercentage:
                                // byte.TryParse accepts only 0 to 255, so "300" or "-1" fails and
                                // the previous count is kept.
                                if (byte.TryParse(txtGamesOrGoals.Text, out gValue))
                                    clausule.NumberOfGoalsOrGames = gValue;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message box is queued with BeginInvoke instead of being shown inline, so
                // createErrorLog below runs right away and does not wait for the box to close.
                Application.Current.Dispatcher.BeginInvoke(
                          DispatcherPriority.Normal,
                          (DispatcherOperationCallback)delegate
                          {
                              MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);

                              return null;
                          }
                          , null
                        );

                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// The list is cleared and rebuilt on every call, so calling load more than once does not
        /// duplicate entries. Each display name is looked up by mainFrm.getString with a path-like
        /// key, and some entries also pass a second string argument.
        /// </summary>
        private void fillCombo()
        {
            cmbType.Items.Clear();
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.MinimumFeeRelease, mainFrm.getString(@"/MainWindow/Attributes/Clausules/MinimumFeeRelease/@Name")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.MinimumFeeRelease_ForgeinClubs, mainFrm.getString(@"/MainWindow/Attributes/Clausules/MinimumFeeRelease_ForgeinClubs/@Name", "MinimumFeeRelease_ForgeinClubs")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.MinimumFeeRelease_HigherDivisionClubs, mainFrm.getString(@"/MainWindow/Attributes/Clausules/MinimumFeeRelease_HigherDivisionClubs  /@Name", "MinimumFeeRelease_HigherDivisionClubs  ")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.SellOnFeePercentage, mainFrm.getString(@"/MainWindow/Attributes/Clausules/SellOnFeePercentage /@Name", "SellOnFeePercentage ")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.SellOnFeeProfitPercentage, mainFrm.getString(@"/MainWindow/Attributes/Clausules/SellOnFeeProfitPercentage/@Name", "SellOnFeeProfitPercentage")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.ReleaseAtAnyTime, mainFrm.getString(@"/MainWindow/Attributes/Clausules/ReleaseAtAnyTime /@Name", "ReleaseAtAnyTime ")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.RelegationRelease, mainFrm.getString(@"/MainWindow/Attributes/Clausules/RelegationRelease/@Name")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.NonPromotionRelease, mainFrm.getString(@"/MainWindow/Attributes/Clausules/NonPromotionRelease/@Name")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.RelegationWageDropPercentage, mainFrm.getString(@"/MainWindow/Attributes/Clausules/RelegationWageDropPercentage/@Name")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.PromotionWageRisePercentage, mainFrm.getString(@"/MainWindow/Attributes/Clausules/PromotionWageRisePercentage/@Name")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.YearlyWageRisePercentage, mainFrm.getString(@"/MainWindow/Attributes/Clausules/YearlyWageRisePercentage/@Name")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.TopDivisionRelegationWageDrop, mainFrm.getString(@"/MainWindow/Attributes/Clausules/TopDivisionRelegationWageDrop/@Name", "TopDivisionRelegationWageDrop")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.TopDivisionPromotionWageRise, mainFrm.getString(@"/MainWindow/Attributes/Clausules/TopDivisionPromotionWageRise /@Name", "TopDivisionPromotionWageRise ")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.WageAfterReachingClubCareerLeagueGames, mainFrm.getString(@"/MainWindow/Attributes/Clausules/WageAfterReachingClubCareerLeagueGames/@Name", "WageAfterReachingClubCareerLeagueGames")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.SeasonalLandmarkGoalBonus, mainFrm.getString(@"/MainWindow/Attributes/Clausules/SeasonalLandmarkGoalBonus/@Name", "SeasonalLandmarkGoalBonus")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason, mainFrm.getString(@"/MainWindow/Attributes/Clausules/OneYearExtensionAfterLeagueGames_FinalSeason/@Name", "OneYearExtensionAfterLeagueGames_FinalSeason")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.ClausuleType, string>(FMRTE_Framework.GameObjects.ClausuleType.MatchHighestEarner, mainFrm.getString(@"/MainWindow/Attributes/Clausules/MatchHighestEarner/@Name", "MatchHighestEarner")));
            // The combo shows the localized name through "Value" and returns the enum through
            // "Key". load, save and SelectionChanged all cast SelectedValue back to ClausuleType.
            cmbType.DisplayMemberPath = "Value";
            cmbType.SelectedValuePath = "Key";
        }

        /// <summary>
        /// The row is removed only when its direct parent is a StackPanel; any other parent makes
        /// the click do nothing. The clause object itself is not changed here.
        /// </summary>
        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).Children.Remove(this);
            }
        }

        /// <summary>
        /// SelectedValue can be null, for example after fillCombo clears the items, so the cast is
        /// skipped in that case.
        /// </summary>
        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbType.SelectedValue != null)
            {
                setValueType((FMRTE_Framework.GameObjects.ClausuleType)cmbType.SelectedValue);
            }
        }

        /// <summary>
        /// Chooses the unit label and which inputs are shown for a type. Both value controls are
        /// made visible first, so a hidden state left by an earlier type does not carry over.
        /// </summary>
        private void setValueType(FMRTE_Framework.GameObjects.ClausuleType t)
        {
            lblValue.Visibility = System.Windows.Visibility.Visible;
            gridValue.Visibility = System.Windows.Visibility.Visible;

            // Money-based types show the current currency symbol and every other type shows "%".
            // For example, RelegationWageDropPercentage falls to default, gets "%", and then
            // collapses the second box through the final else.
            switch (t)
            {
                case FMRTE_Framework.GameObjects.ClausuleType.MinimumFeeRelease:
                case FMRTE_Framework.GameObjects.ClausuleType.NonPromotionRelease:
                case FMRTE_Framework.GameObjects.ClausuleType.RelegationRelease:
                case FMRTE_Framework.GameObjects.ClausuleType.MinimumFeeRelease_ForgeinClubs:
                case FMRTE_Framework.GameObjects.ClausuleType.MinimumFeeRelease_HigherDivisionClubs:
                case FMRTE_Framework.GameObjects.ClausuleType.SeasonalLandmarkGoalBonus:
                case FMRTE_Framework.GameObjects.ClausuleType.SellOnFeeProfitPercentage:
                case FMRTE_Framework.GameObjects.ClausuleType.WageAfterReachingClubCareerLeagueGames:
                    lblValueType.Content = Common.GetCurrentCurrencySymb();
                    break;
                default:
                    lblValueType.Content = "%";
                    break;
            }

            // The second box is shown and relabelled Goals, Games or Percentage, depending on the
            // type. Types not named in this chain collapse it.
            if (t == FMRTE_Framework.GameObjects.ClausuleType.SeasonalLandmarkGoalBonus)
            {
                stackGamesOrGoals.Visibility = System.Windows.Visibility.Visible;
                lblGamesOrGoals.Content = mainFrm.getString(@"/MainWindow/Attributes/Clausules/Goals/@Name", "Goals");
            }
            else if(t == FMRTE_Framework.GameObjects.ClausuleType.OneYearExtensionAfterLeagueGames_FinalSeason)
            {
                // For this type only the games count is entered, which matches save skipping Value
                // for it.
                lblValue.Visibility = System.Windows.Visibility.Hidden;
                gridValue.Visibility = System.Windows.Visibility.Hidden;
                stackGamesOrGoals.Visibility = System.Windows.Visibility.Visible;
                lblGamesOrGoals.Content = mainFrm.getString(@"/MainWindow/Attributes/Clausules/Games/@Name", "Games");
            }
            else if (t == FMRTE_Framework.GameObjects.ClausuleType.SellOnFeeProfitPercentage)
            {
                stackGamesOrGoals.Visibility = System.Windows.Visibility.Visible;
                lblGamesOrGoals.Content = mainFrm.getString(@"/MainWindow/Attributes/Clausules/Percentage/@Name", "Percentage");
            }
            else if (t == FMRTE_Framework.GameObjects.ClausuleType.MatchHighestEarner || t == FMRTE_Framework.GameObjects.ClausuleType.ReleaseAtAnyTime)
            {
                // Hidden keeps the value controls' layout space, while Collapsed removes the
                // second box's space entirely.
                lblValue.Visibility = System.Windows.Visibility.Hidden;
                gridValue.Visibility = System.Windows.Visibility.Hidden;
                stackGamesOrGoals.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (t == FMRTE_Framework.GameObjects.ClausuleType.WageAfterReachingClubCareerLeagueGames)
            {
                stackGamesOrGoals.Visibility = System.Windows.Visibility.Visible;
                lblGamesOrGoals.Content = mainFrm.getString(@"/MainWindow/Attributes/Clausules/Games/@Name", "Games");
            }
            else if (t == FMRTE_Framework.GameObjects.ClausuleType.SellOnFeePercentage)
            {
                // For this type the percentage is typed into the second box, and save stores it in
                // NumberOfGoalsOrGames rather than in Value.
                lblValue.Visibility = System.Windows.Visibility.Hidden;
                gridValue.Visibility = System.Windows.Visibility.Hidden;
                lblGamesOrGoals.Content = mainFrm.getString(@"/MainWindow/Attributes/Clausules/Percentage/@Name", "Percentage");
                stackGamesOrGoals.Visibility = System.Windows.Visibility.Visible;
            }
            else
                stackGamesOrGoals.Visibility = System.Windows.Visibility.Collapsed;

        }
    }

    /// <summary>
    /// Interaction logic for userTendency.xaml
    /// </summary>
    public partial class userTendency : UserControl
    {
        /// <summary>
        /// The tendency being edited. It must be set before load or save, which dereference it
        /// directly.
        /// </summary>
        public FMRTE_Framework.GameObjects.Tendency tendency = null;
        public userTendency()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// As with the clause row, the items are filled before the type is selected so that
        /// SelectedValue can find a matching key.
        /// </summary>
        public void load()
        {
            fillCombo();
            txtValue.Text = "" + tendency.Value;
            cmbType.SelectedValue = tendency.Type;
        }

        public void save()
        {
            try
            {
                if (cmbType.SelectedValue != null)
                {
                    // The unboxing cast to byte matches the byte keys that fillCombo creates. Any
                    // other key type would throw, and the catch below would handle it.
                    tendency.Type = (byte)cmbType.SelectedValue;
                    byte value = 0;
                    // Only 0 to 255 parse, so out-of-range or non-numeric text keeps the previous
                    // tendency value.
                    if (byte.TryParse(txtValue.Text, out value))
                         tendency.Value = value;
                }

            }
            catch(Exception ex)
            {
                Application.Current.Dispatcher.BeginInvoke(
                          DispatcherPriority.Normal,
                          (DispatcherOperationCallback)delegate
                          {
                              MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);

                              return null;
                          }
                          , null
                        );
                
                mainFrm.createErrorLog(ex);
            }
        }
        
        /// <summary>
        /// Builds 13 entries from two key ranges, 1 to 6 and 0x0F to 0x15 (15 to 21). The key is
        /// written in decimal into the lookup path, so x = 0x0F looks up "Tendency15".
        /// </summary>
        private void fillCombo()
        {
            cmbType.Items.Clear();

            for (byte x = 1; x <= 6; x++)
            {
                cmbType.Items.Add(new KeyValuePair<byte,string>(x, mainFrm.getString("/MainWindow/Attributes/Tendencies/Tendency" + x + "/@Name")));
            }

            // The loop stops when x reaches 22, which is well below the byte maximum, so the
            // counter does not wrap.
            for (byte x = 0x0F; x <= 0x15; x++)
            {
                cmbType.Items.Add(new KeyValuePair<byte, string>(x, mainFrm.getString("/MainWindow/Attributes/Tendencies/Tendency" + x + "/@Name")));
            }

            cmbType.DisplayMemberPath = "Value";
            cmbType.SelectedValuePath = "Key";

        }

        /// <summary>
        /// The row is removed only when its parent is a StackPanel; the tendency object is left
        /// untouched.
        /// </summary>
        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).Children.Remove(this);
            }
        }
    }
}
