/*
 * Shows a club's first team on a pitch under a chosen tactic, along with per-player positional
 * ratings and a ranked list of formations. load builds a fresh BestFormations from the first
 * team's players, fills the condition and tactic combo boxes, and selects the best formation for
 * the chosen condition. The loaded flag keeps the selection handlers idle until that setup is
 * done. Each later tactic or condition change reruns CalculateFormationScoreForTeam on the shared
 * bestForms and DisplayedFormation, then calls showCurrentFormation. That method places one
 * usrFieldPlayer per chosen player and, when a formation is shown, refreshes both rating lists,
 * using lookup helpers that give each position a row height, a per-row cap and a side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;
using FMRTE_Framework.Scouting;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for club_TaticsRating.xaml
    /// </summary>
    internal partial class club_TaticsRating : basePage
    {
        #region Constants

        /// <summary>
        /// Per-position caps. getMaxAllowedPlayersInPosition returns the same numbers from its own
        /// switch, so changing a value here alone does not change how many players are drawn.
        /// </summary>
        private const short MAX_GK = 1;
        private const short MAX_SW = 1;
        private const short MAX_DC = 3;
        private const short MAX_DL = 1;
        private const short MAX_DR = 1;
        private const short MAX_DMC = 1;
        private const short MAX_WBL = 1;
        private const short MAX_WBR = 1;
        private const short MAX_MC = 3;
        private const short MAX_ML = 1;
        private const short MAX_MR = 1;
        private const short MAX_AMC = 3;
        private const short MAX_AML = 1;
        private const short MAX_AMR = 1;
        private const short MAX_FS = 4;

        /// <summary>
        /// Horizontal offset, in pixels, used to spread two or four players sharing a central slot
        /// so their icons do not overlap.
        /// </summary>
        private const double IconWidth = 90.0;

        #endregion

        #region Ctor && member variables

        /// <summary>
        /// Only the Bottom value of each of these thicknesses is read, by
        /// getPlayersInPositionBottomMargin; it is the pixel distance of that row from the bottom
        /// of the pitch, rising from goalkeeper (10) to forwards (340).
        /// </summary>
        Thickness botGK = new Thickness(0, 0, 0, 10.0);
        Thickness botSW = new Thickness(0, 0, 0, 40.0);
        Thickness botDEF = new Thickness(0, 0, 0, 70.0); //Left, DC and Right
        Thickness botDM = new Thickness(0, 0, 0, 150.0); //WBL, DMC, WBR
        Thickness botMED = new Thickness(0, 0, 0, 210.0); //ML, MC, MR
        Thickness botAM = new Thickness(0, 0, 0, 270.0); //AML, AMC, AMR
        Thickness botATT = new Thickness(0, 0, 0, 340.0); // FS, TS

        /// <summary>
        /// False while load is filling the combo boxes, so the SelectionChanged events raised by
        /// Clear, Add and the default condition do not rate or draw anything.
        /// </summary>
        bool loaded = false;

        /// <summary>
        /// Recreated on every load, so ratings and compatibility scores always belong to the club
        /// passed to the last load.
        /// </summary>
        BestFormations bestForms;
        /// <summary>
        /// The formation currently drawn; set only by cmbTactics_SelectionChanged and reused by
        /// cmbCondition_SelectionChanged.
        /// </summary>
        Formation DisplayedFormation;

        public club_TaticsRating()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        public override void load(int ptr)
        {
            try
            {
                // The scouting setup and a new BestFormations come before any rating call; loaded
                // is cleared again here because the page can be loaded more than once.
                FMRTE_Framework.Scouting.Scout.InitScout();
                bestForms = new FMRTE_Framework.Scouting.BestFormations();
                loaded = false;

                // The condition list is built only once: on later loads it already holds 101
                // items, so the user's last chosen condition is kept.
                if (cmbCondition.Items.Count < 10)
                {
                    cmbCondition.Items.Clear();
                    for (short s = 100; s >= 0; s--)
                    {
                        cmbCondition.Items.Add(s);
                    }

                    // The items are boxed shorts, so the selection must also be a short (70, not
                    // the int 70) to match an item and to survive the (short) casts in the
                    // handlers.
                    cmbCondition.SelectedItem = (short)70;
                }
                
                FMRTE_Framework.GameObjects.Club club = new FMRTE_Framework.GameObjects.Club(ptr);
                if (club.Teams != null && club.Teams.Length > 0 && club.Teams[0] != null)
                {
                    // Only players whose team address matches the first team are rated. If the
                    // club has no first team, LoadPlayerPositionalRatings is not called on this load.
                    bestForms.LoadPlayerPositionalRatings(club.Teams[0].Players.FindAll(p => p.TeamAddress == club.Teams[0].MemoryAddress));
                }
                // Clearing the tactics leaves SelectedItem null, so the later assignment of the
                // best formation always counts as a change and raises SelectionChanged.
                cmbTactics.Items.Clear();
                foreach (var f in BestFormations.Formations)
                {
                    cmbTactics.Items.Add(f);
                }

                // Set before choosing the best formation, so the SelectionChanged raised by that
                // assignment rates the formation and draws the pitch. When SelectFormationForTeam
                // returns null, no tactic is selected and the pitch is left untouched.
                loaded = true;

                Formation best = bestForms.SelectFormationForTeam((short)cmbCondition.SelectedItem);
                if (best != null)
                {
                    cmbTactics.SelectedItem = best;
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading is shown as a generic error box and written to the
                // error log, and the page stays as far as it got.
                MessageBox.Show(mainFrm.getString("general_error_loadColors"), mainFrm.getString("general_error"), MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the pitch from DisplayedFormation.BestTeam, whose entries pair a player address
        /// (Key) with a formation slot index (Value). pos records positions already placed, so each
        /// player knows how many share its position before it (count) and in total (wanted).
        /// Players beyond a position's cap are skipped, and a position whose cap is 0 is never
        /// drawn. With no formation or no best team, the pitch is only cleared and the rating lists
        /// keep their old rows.
        /// </summary>
        private void showCurrentFormation()
        {
            uField.PlayersGrid.Children.Clear();

            #region Calculate field

            if (DisplayedFormation != null && DisplayedFormation.BestTeam != null)
            {
                double diff = uField.LayoutRoot.ActualWidth / 2.0;

                List<EnumPlayerPositions> pos = new List<EnumPlayerPositions>();
                foreach (var item in DisplayedFormation.BestTeam)
                {
                    EnumPlayerPositions place = DisplayedFormation.GetPosition(item.Value);
                    int count = countAlreadyAddedPositions(place, pos);
                    int wanted = countAllWantedPlayersForPosition(DisplayedFormation, place);
                    int max = getMaxAllowedPlayersInPosition(place);

                    if (count >= max)
                    {
                        continue;
                    }

                    double bottomMargin = getPlayersInPositionBottomMargin(place);
                    double leftMargin = 0, righMargin = 0;

                    pos.Add(place);

                    usrFieldPlayer upf = new usrFieldPlayer();
                    upf.VerticalAlignment = VerticalAlignment.Bottom;
                    Player pl = new Player(item.Key);
                    upf.PlayerName = pl.DisplayedName;
                    // The icon colour comes from the player's rating for this slot; see
                    // colorizePositionIcon for the bands.
                    colorizePositionIcon(ref upf, DisplayedFormation.GetPlayerRating(item.Value));

                    // Centered positions use calculateCenterMargin, except a front line with four
                    // strikers, which the next branch spreads across the whole width.
                    if (isCenteredPosition(place) && !(place == EnumPlayerPositions.FS && wanted > 3))
                    {
                        bool swapText = false;
                        HorizontalAlignment horizontal = HorizontalAlignment.Left;
                        double doubl = calculateCenterMargin(count, max, wanted, out horizontal, out swapText);
                        // Alignment stays Center and the margin does the shifting. WPF centers the
                        // icon in the space left after margins, so a left margin of 90 moves it 45
                        // pixels right and a right margin of 90 moves it 45 pixels left.
                        upf.HorizontalAlignment = HorizontalAlignment.Center;
                        if (horizontal == HorizontalAlignment.Left)
                        {
                            leftMargin = doubl;
                        }
                        else if (horizontal == HorizontalAlignment.Right)
                        {
                            righMargin = doubl;
                        }
                        if (swapText)
                        {
                            upf.TopVisible = true;
                        }
                        else
                        {
                            upf.TopVisible = false;
                        }
                    }
                    else if (isCenteredPosition(place))
                    {
                        if (count == 0)
                        {
                            leftMargin = 10.0;
                            upf.HorizontalAlignment = HorizontalAlignment.Left;
                            upf.TopVisible = true;
                        }
                        else if (count == 1)
                        {
                            righMargin = 10.0;
                            upf.HorizontalAlignment = HorizontalAlignment.Right;
                        }
                        else if (count == 2)
                        {
                            upf.HorizontalAlignment = HorizontalAlignment.Center;
                            leftMargin = IconWidth;
                            upf.TopVisible = true;
                        }
                        else if (count == 3)
                        {
                            upf.HorizontalAlignment = HorizontalAlignment.Center;
                            righMargin = IconWidth;
                        }
                    }
                    else
                    {
                        // Wide positions hug their side 10 pixels from the edge. TopVisible is set
                        // only for right-hand players, so left-hand ones keep the control's
                        // default.
                        if (isLeftPosition(place))
                        {
                            leftMargin = 10.0;
                            upf.HorizontalAlignment = HorizontalAlignment.Left;
                        }
                        else
                        {
                            righMargin = 10.0;
                            upf.HorizontalAlignment = HorizontalAlignment.Right;

                            // A right-sided player whose row also holds three central players has
                            // its label placed the other way, matching the central players'
                            // alternation.
                            if (place == EnumPlayerPositions.DR &&
                                countAllWantedPlayersForPosition(DisplayedFormation, EnumPlayerPositions.DC) == 3)
                            {
                                upf.TopVisible = false;
                            }
                            else if (place == EnumPlayerPositions.MR &&
                                countAllWantedPlayersForPosition(DisplayedFormation, EnumPlayerPositions.MC) == 3)
                            {
                                upf.TopVisible = false;
                            }
                            else if (place == EnumPlayerPositions.AMR &&
                                countAllWantedPlayersForPosition(DisplayedFormation, EnumPlayerPositions.AMC) == 3)
                            {
                                upf.TopVisible = false;
                            }
                            else
                            {
                                upf.TopVisible = true;
                            }
                        }
                    }

                    upf.Margin = new Thickness(leftMargin, 0, righMargin, bottomMargin);

                    uField.PlayersGrid.Children.Add(upf);
                }

                // Both lists are refreshed after every redraw. fillRatingsList also re-sorts
                // BestTeam, so later redraws iterate players in slot order.
                fillRatingsList();
                fillTopFormations();
            }
            #endregion
        }

        /// <summary>
        /// Orders BestTeam entries by ascending slot index, for example (addr, 2) before (addr, 7);
        /// player addresses are ignored.
        /// </summary>
        private static int ComparePositionsIndex(KeyValuePair<uint, short> x, KeyValuePair<uint, short> y)
        {
            if (x.Value == y.Value)
            {
                return 0;
            }

            if (x.Value > y.Value)
                return 1;
            else
                return -1;
        }

        /// <summary>
        /// Orders compatibility scores from highest to lowest, so 72.5 sorts before 61.0; equal
        /// scores compare as 0 and List.Sort does not keep their order stable.
        /// </summary>
        private static int CompareDoubles(KeyValuePair<string, double> x, KeyValuePair<string, double> y)
        {
            if (x.Value == y.Value)
                return 0;

            if (x.Value > y.Value)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Lists each chosen player as "position - name" with the rating they have at that
        /// position, then adds one total row for the tactic. Sorting BestTeam in place changes the
        /// formation's own list, not a copy.
        /// </summary>
        private void fillRatingsList()
        {
            ratingsGrid.Children.Clear();
            bool alternate = false;
            DisplayedFormation.BestTeam.Sort(ComparePositionsIndex);
            for (int i = 0; i < DisplayedFormation.BestTeam.Count; i++)
            {
                var item = DisplayedFormation.BestTeam[i];
                userClubRating_RatingItem userItem = new userClubRating_RatingItem();

                Player player = new Player(item.Key);
                userItem.lblText.Content = DisplayedFormation.GetPosition(item.Value) + " - " + player.DisplayedName;
                // The value is the ActualRating of the player's positional rating entry whose best
                // position equals this slot's position. "{0:00.0}" pads to two integer digits and
                // one decimal, so 5 shows as 05.0 and 68.46 as 68.5.
                userItem.lblValue.Content = string.Format("{0:00.0}", bestForms.PlayerPositionalRatings[item.Key].Find(p => p.ActualBestPos == DisplayedFormation.GetPosition(item.Value)).ActualRating);

                // Rows alternate lighter and darker starting with lighter; if a brush resource is
                // missing, the row keeps its default fill.
                Brush brush;
                if (alternate)
                {
                    brush = TryFindResource("componentRatingItemPositionBrushDarker") as Brush;
                }
                else
                {
                    brush = TryFindResource("componentRatingItemPositionBrushLighter") as Brush;
                }
                if (brush != null)
                {
                    userItem.rectangle.Fill = brush;
                }
                alternate = !alternate;
                ratingsGrid.Children.Add(userItem);
            }
            // The total row continues the alternation, so its shade depends on whether the number
            // of players is odd or even.
            userClubRating_RatingItem totalItem = new userClubRating_RatingItem();
            totalItem.lblText.Content = DisplayedFormation.TaticName;
            // The total comes from the formation's own calculateTotal over all players' positional
            // ratings, not from the values listed above.
            totalItem.lblValue.Content = string.Format("{0:00.0}", DisplayedFormation.calculateTotal(bestForms.PlayerPositionalRatings));
            Brush brush2;
            if (alternate)
            {
                brush2 = TryFindResource("componentRatingItemPositionBrushDarker") as Brush;
            }
            else
            {
                brush2 = TryFindResource("componentRatingItemPositionBrushLighter") as Brush;
            }
            if (brush2 != null)
            {
                totalItem.rectangle.Fill = brush2;
            }
            ratingsGrid.Children.Add(totalItem);
        }

        /// <summary>
        /// Lists every formation name with its compatibility score, best first, using the same
        /// alternating row colours; the sort reorders bestForms.CompatibilityScores itself.
        /// </summary>
        private void fillTopFormations()
        {
            topFormationsGrid.Children.Clear();
            bool alternate = false;
            bestForms.CompatibilityScores.Sort(CompareDoubles);
            for (int i = 0; i < bestForms.CompatibilityScores.Count; i++)
            {
                var item = bestForms.CompatibilityScores[i];
                userClubRating_RatingItem userItem = new userClubRating_RatingItem();
                userItem.lblText.Content = item.Key;
                userItem.lblValue.Content = string.Format("{0:00.0}", item.Value);
                Brush brush;
                if (alternate)
                {
                    brush = TryFindResource("componentRatingItemPositionBrushDarker") as Brush;
                }
                else
                {
                    brush = TryFindResource("componentRatingItemPositionBrushLighter") as Brush;
                }
                if (brush != null)
                {
                    userItem.rectangle.Fill = brush;
                }
                alternate = !alternate;
                topFormationsGrid.Children.Add(userItem);
            }
        }

        /// <summary>
        /// Chooses a themed image by rating. Ratings up to 45 leave the icon untouched. Above that,
        /// the bands are 45–50 moderate, up to but not including 68 good, up to but not including
        /// 75 great, and 75 or more perfect. For example, 72 gives the great icon.
        /// </summary>
        public void colorizePositionIcon(ref usrFieldPlayer icon, double val)
        {
            // The theme path is joined directly with a relative image path and must form an
            // absolute URI, or the Uri constructor throws.
            string theme = mainFrm.getFullThemePath;
            BitmapImage bi = new BitmapImage();
            if (val <= 45)
            {
                bi = null;
            }
            else
            {
                bi.BeginInit();
                if (val <= 40)
                {
                    bi.UriSource = new Uri(theme + @"Images/Field/bad_position_icon.png", UriKind.Absolute);
                }
                else if (val <= 50)
                {
                    bi.UriSource = new Uri(theme + @"Images/Field/mod_position_icon.png", UriKind.Absolute);
                }
                else if (val < 68)
                {
                    bi.UriSource = new Uri(theme + @"Images/Field/good_position_icon.png", UriKind.Absolute);
                }
                else if (val < 75)
                {
                    bi.UriSource = new Uri(theme + @"Images/Field/great_position_icon.png", UriKind.Absolute);
                }
                else
                {
                    bi.UriSource = new Uri(theme + @"Images/Field/perfect_position_icon.png", UriKind.Absolute);
                }
                bi.EndInit();
            }
            if (bi != null)
            {
                icon.icon.Source = bi;
            }
        }

        /// <summary>
        /// Counts how many BestTeam slots map to pos, including any that showCurrentFormation later
        /// skips for exceeding the cap.
        /// </summary>
        private int countAllWantedPlayersForPosition(Formation form, EnumPlayerPositions pos)
        {
            int count = 0;
            foreach (var item in form.BestTeam)
            {
                if (form.GetPosition(item.Value) != pos)
                    continue;
                count++;
            }
            return count;
        }

        /// <summary>
        /// Gives the offset for the count-th of total players in one central position, and whether
        /// its label goes on top. One player, or the first of three, sits in the center. Two
        /// players sit 45 pixels right and left (margin 90). For three, the second and third sit 55
        /// pixels right and left (margin 110). Any other combination returns 0, Center and no label
        /// swap.
        /// </summary>
        private double calculateCenterMargin(int count, int max, int total, out HorizontalAlignment horizontal, out bool swapText)
        {
            double value = 0.0;
            horizontal = HorizontalAlignment.Center;
            swapText = false;

            if ((count == 0 && 1 == total) || (total == 3 && count == 0))
            {
                value = 0.0;
                horizontal = HorizontalAlignment.Center;
            }
            else if (total == 2 && count == 0)
            {
                horizontal = HorizontalAlignment.Left;
                value = IconWidth;
            }
            else if (total == 2 && count == 1)
            {
                horizontal = HorizontalAlignment.Right;
                value = IconWidth;
                swapText = true;
            }
            else if (total == 3 && count == 1)
            {
                swapText = true;
                horizontal = HorizontalAlignment.Left;
                value = 110.0;
            }
            else if (total == 3 && count == 2)
            {
                swapText = true;
                horizontal = HorizontalAlignment.Right;
                value = 110.0;
            }

            return value;
        }

        /// <summary>
        /// Counts how many players of pos have already been placed, which is the zero-based index
        /// of the next one.
        /// </summary>
        private int countAlreadyAddedPositions(EnumPlayerPositions pos, List<EnumPlayerPositions> list)
        {
            int count = 0;
            foreach (var item in list)
            {
                if (item == pos)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Returns the most players drawn in one position: 3 for the central DC, MC and AMC rows, 4
        /// for FS and TS, 1 for the other listed positions, and 0 for anything else.
        /// </summary>
        private int getMaxAllowedPlayersInPosition(EnumPlayerPositions pos)
        {
            int max = 0;
            switch (pos)
            {
                case EnumPlayerPositions.GK:
                    max = 1;
                    break;
                case EnumPlayerPositions.SW:
                    max = 1;
                    break;
                case EnumPlayerPositions.DC:
                    max = 3;
                    break;
                case EnumPlayerPositions.DL:
                    max = 1;
                    break;
                case EnumPlayerPositions.DR:
                    max = 1;
                    break;
                case EnumPlayerPositions.DMC:
                    max = 1;
                    break;
                case EnumPlayerPositions.WBL:
                    max = 1;
                    break;
                case EnumPlayerPositions.WBR:
                    max = 1;
                    break;
                case EnumPlayerPositions.MC:
                    max = 3;
                    break;
                case EnumPlayerPositions.ML:
                    max = 1;
                    break;
                case EnumPlayerPositions.MR:
                    max = 1;
                    break;
                case EnumPlayerPositions.AMC:
                    max = 3;
                    break;
                case EnumPlayerPositions.AML:
                    max = 1;
                    break;
                case EnumPlayerPositions.AMR:
                    max = 1;
                    break;
                case EnumPlayerPositions.FS:
                    max = 4;
                    break;
                case EnumPlayerPositions.TS:
                    max = 4;
                    break;
                default:
                    break;
            }
            return max;
        }

        /// <summary>
        /// Maps each position to its row's distance from the bottom of the pitch. Left, center and
        /// right of one line share a row, and unlisted positions sit at the bottom edge (0).
        /// </summary>
        private double getPlayersInPositionBottomMargin(EnumPlayerPositions pos)
        {
            double margin = 0.0;
            switch (pos)
            {
                case EnumPlayerPositions.GK:
                    margin = botGK.Bottom;
                    break;
                case EnumPlayerPositions.SW:
                    margin = botSW.Bottom;
                    break;
                case EnumPlayerPositions.DL:
                case EnumPlayerPositions.DC:
                case EnumPlayerPositions.DR:
                    margin = botDEF.Bottom;
                    break;
                case EnumPlayerPositions.WBL:
                case EnumPlayerPositions.WBR:
                case EnumPlayerPositions.DMC:
                    margin = botDM.Bottom;
                    break;
                case EnumPlayerPositions.ML:
                case EnumPlayerPositions.MC:
                case EnumPlayerPositions.MR:
                    margin = botMED.Bottom;
                    break;
                case EnumPlayerPositions.AML:
                case EnumPlayerPositions.AMC:
                case EnumPlayerPositions.AMR:
                    margin = botAM.Bottom;
                    break;
                case EnumPlayerPositions.FS:
                case EnumPlayerPositions.TS:
                    margin = botATT.Bottom;
                    break;
                default:
                    break;
            }
            return margin;
        }

        /// <summary>
        /// True for positions drawn along the pitch's center line, including goalkeeper, sweeper
        /// and both striker kinds; wide positions and anything unlisted return false.
        /// </summary>
        private bool isCenteredPosition(EnumPlayerPositions pos)
        {
            switch (pos)
            {
                case EnumPlayerPositions.GK:
                case EnumPlayerPositions.SW:
                case EnumPlayerPositions.DC:
                case EnumPlayerPositions.DMC:
                case EnumPlayerPositions.MC:
                case EnumPlayerPositions.AMC:
                case EnumPlayerPositions.FS:
                case EnumPlayerPositions.TS:
                    return true;
                case EnumPlayerPositions.DL:
                case EnumPlayerPositions.DR:
                case EnumPlayerPositions.WBL:
                case EnumPlayerPositions.WBR:
                case EnumPlayerPositions.ML:
                case EnumPlayerPositions.MR:
                case EnumPlayerPositions.AML:
                case EnumPlayerPositions.AMR:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True only for the four left-sided wide positions; every other position, including
        /// unlisted ones, counts as right when not centered.
        /// </summary>
        private bool isLeftPosition(EnumPlayerPositions pos)
        {
            switch (pos)
            {
                case EnumPlayerPositions.DL:
                case EnumPlayerPositions.WBL:
                case EnumPlayerPositions.ML:
                case EnumPlayerPositions.AML:
                    return true;
                case EnumPlayerPositions.GK:
                case EnumPlayerPositions.SW:
                case EnumPlayerPositions.DC:
                case EnumPlayerPositions.DR:
                case EnumPlayerPositions.WBR:
                case EnumPlayerPositions.DMC:
                case EnumPlayerPositions.MC:
                case EnumPlayerPositions.MR:
                case EnumPlayerPositions.AMC:
                case EnumPlayerPositions.AMR:
                case EnumPlayerPositions.FS:
                case EnumPlayerPositions.TS:
                    return false;
                default:
                    return false;
            }
        }
        
        #endregion

        #region Events

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Ignores the change while loading and when the selection is cleared. Otherwise it rates
        /// the chosen formation for the current condition before drawing it.
        /// </summary>
        private void cmbTactics_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbTactics.SelectedItem != null && loaded)
            {
                DisplayedFormation = cmbTactics.SelectedItem as Formation;
                // Scoring must come before showCurrentFormation, which reads the formation's best
                // team and bestForms' ratings and scores.
                bestForms.CalculateFormationScoreForTeam(DisplayedFormation, (short)cmbCondition.SelectedItem);
                showCurrentFormation();
            }
        }

        /// <summary>
        /// Re-rates the formation already on display for the new condition and redraws it. If no
        /// formation has been displayed yet, showCurrentFormation only clears the pitch.
        /// </summary>
        private void cmbCondition_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (loaded && cmbCondition.SelectedItem != null)
            {
                short val = (short)cmbCondition.SelectedItem;
                bestForms.CalculateFormationScoreForTeam(DisplayedFormation, val);
                showCurrentFormation();
            }
        }

        #endregion
    }
}
