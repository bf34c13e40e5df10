/*
 * Shows a club's first team placed on a pitch for one formation, together with each placed
 * player's rating, the formation total and a ranked list of formation ratings. load builds a
 * BestFormations object from the first team's players, fills the condition and tactics combo
 * boxes, then selects the best formation for the chosen condition. Either combo's SelectionChanged
 * handler recalculates the displayed formation and calls showCurrentFormation, which draws the
 * icons and then rebuilds both rating lists. bestForms and DisplayedFormation are the state shared
 * by these steps. The loaded flag keeps the handlers idle while load repopulates the combos.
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
using ZalsaTia.Scouting;
using ZalsaTia.GameObjects;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Interaction logic for club_taticsRating.xaml
    /// </summary>
    public partial class club_TaticsRating : basePage
    {
        /// <summary>
        /// These caps set how many icons of each position showCurrentFormation draws. Any further
        /// entries for the same position are skipped.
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
        /// Used as the sideways shift when two icons share a centered row.
        /// </summary>
        private const double IconWidth = 90d;

        /// <summary>
        /// Only the Bottom value of each Thickness is read. With bottom alignment, a larger value
        /// places the row higher on the pitch, from 10 for GK up to 340 for FS and TS.
        /// </summary>
        private Thickness botGK = new Thickness(0, 0, 0, 10);
        private Thickness botSW = new Thickness(0, 0, 0, 40);
        private Thickness botDEF = new Thickness(0, 0, 0, 70);
        private Thickness botDM = new Thickness(0, 0, 0, 150);
        private Thickness botMED = new Thickness(0, 0, 0, 210);
        private Thickness botAM = new Thickness(0, 0, 0, 270);
        private Thickness botATT = new Thickness(0, 0, 0, 340);
        /// <summary>
        /// Recreated on every load; it holds the player ratings and the formation ratings that both
        /// lists display.
        /// </summary>
        private BestFormations bestForms;
        private Formation DisplayedFormation;
        /// <summary>
        /// False while load clears and refills the combos, so their SelectionChanged handlers do
        /// nothing. It is set true just before the best formation is selected, so that selection
        /// does trigger drawing.
        /// </summary>
        private bool loaded = false;
        public club_TaticsRating()
        {
            this.InitializeComponent();

        }
        public override void load(int ptr)
        {
            try
            {
                Scout.InitScout();
                bestForms = new BestFormations();
                loaded = false;
                // The list is built only on the first load: 101 entries, from 100 down to 0. Later
                // loads keep the user's current selection.
                if (cmbCondition.Items.Count < 10)
                {
                    cmbCondition.Items.Clear();
                    for (short i = 100; i >= 0; i--)
                        cmbCondition.Items.Add(i);
                    // The items are boxed shorts. Selecting (short)70 matches one of them, and the
                    // handlers' (short) unboxing of SelectedItem only works on a boxed short.
                    cmbCondition.SelectedItem = (short)70;
                }
                Club firstTeam = new Club(ptr);
                // If there is no first team, setPlayers is never called. Otherwise only players
                // whose TeamAddress equals that team's MemoryAddress are passed in.
                if (firstTeam.Teams != null && firstTeam.Teams.Length > 0 && firstTeam.Teams[0] != null)
                    bestForms.setPlayers(firstTeam.Teams[0].Players.FindAll(
                        p => p.TeamAddress == firstTeam.Teams[0].MemoryAddress
                        ));
                // Safe to clear here because loaded is false, so the handler ignores the resulting
                // selection change.
                cmbTactics.Items.Clear();
                foreach (Formation form in BestFormations.formations)
                {
                    cmbTactics.Items.Add(form);
                }
                loaded = true;
                // Setting SelectedItem raises cmbTactics_SelectionChanged, which now draws the
                // formation. If getBestFormation returns null, nothing is selected and the pitch
                // stays as it was.
                Formation best = bestForms.getBestFormation((short)cmbCondition.SelectedItem);
                if (best != null) cmbTactics.SelectedItem = best;
            }
            catch (Exception e)
            {
                MessageBox.Show("An unexpected error occurred NORVATEC will terminate, please send the error.log file that was created in NORVATEC folder to support@editor-support.example", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                mainFrm.createErrorLog(e);
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Clears the pitch and places one usrFieldPlayer per BestTeam entry. The icon's alignment
        /// and left or right margin set its place across the pitch, and its bottom margin sets its
        /// row. If nothing is displayed, it returns after clearing and leaves the rating lists
        /// untouched.
        /// </summary>
        private void showCurrentFormation()
        {
            //remove all stored items
            this.uField.PlayersGrid.Children.Clear();
            if (DisplayedFormation == null || DisplayedFormation.BestTeam == null) return;
            double fieldCenter = this.uField.LayoutRoot.ActualWidth / 2d;
            List<EnumPlayerPositions> positionList = new List<EnumPlayerPositions>();
            double botAppo = 0d;
            double leftAppo = 0d;
            double rightAppo = 0d;
            EnumPlayerPositions pos;
            int PosCount, TotalPos, MaxSlots;
            double positionMargin;
            usrFieldPlayer userIcon;
            Player p;
            
            HorizontalAlignment Horizontal;
            bool swapText;
            double temp;
            // Key is the player pointer given to Player, and Value is the slot index passed to
            // GetPosition and GetPlayerRating.
            foreach (KeyValuePair<int, short> item in DisplayedFormation.BestTeam)
            {
                pos = DisplayedFormation.GetPosition(item.Value);
                // This is the zero-based slot this icon takes among icons of the same position
                // already drawn.
                PosCount = countAlreadyAddedPositions(pos, positionList);
                
                TotalPos = countAllWantedPlayersForPosition(DisplayedFormation, pos);
                MaxSlots = getMaxAllowedPlayersInPosition(pos);
                // Example: a fifth FS entry has PosCount 4 and MaxSlots 4, so it is skipped. A
                // skipped position is not added to positionList, so it never counts toward later
                // slots.
                if (PosCount >= MaxSlots) continue;
                positionMargin = getPlayersInPositionBottomMargin(pos);
                
                // Reset for every icon, so one icon's shift never carries over to the next.
                botAppo = 0d;
                leftAppo = 0d;
                rightAppo = 0d;

                

                positionList.Add(pos);
                userIcon = new usrFieldPlayer();
                userIcon.VerticalAlignment = VerticalAlignment.Bottom;
                p = new Player(item.Key);

                userIcon.PlayerName = p.DisplayedName;
                colorizePositionIcon(ref userIcon, DisplayedFormation.GetPlayerRating(item.Value));

                if (isCenteredPosition(pos))
                {
                    // Centered positions with at most three icons, and TS with any count, use the
                    // calculateCenterMargin table. FS with four or more wanted uses the fixed
                    // four-slot layout below.
                    if (pos != EnumPlayerPositions.FS || TotalPos <= 3)
                    {
                        swapText = false;
                        temp = calculateCenterMargin(PosCount, MaxSlots, TotalPos, out Horizontal, out swapText);
                        userIcon.HorizontalAlignment = HorizontalAlignment.Center;
                        if (Horizontal == HorizontalAlignment.Left) leftAppo = temp;
                        else if (Horizontal == HorizontalAlignment.Right) rightAppo = temp;
                        if (swapText) {
                            userIcon.TopVisible = true;
                        }
                        else userIcon.TopVisible = false;
                    }
                    else
                    {
                        // Four-slot layout: slot 0 sits 10 from the left edge and slot 1 sits 10
                        // from the right edge. Slots 2 and 3 are centered, shifted by IconWidth to
                        // the left and right. Only slots 0 and 2 set TopVisible.
                        if (PosCount == 0)
                        {
                            leftAppo = 10d;
                            userIcon.HorizontalAlignment = HorizontalAlignment.Left;
                            userIcon.TopVisible = true;
                        }
                        else if (PosCount == 1)
                        {
                            rightAppo = 10d;
                            userIcon.HorizontalAlignment = HorizontalAlignment.Right;
                        }
                        else if (PosCount == 2)
                        {
                            userIcon.HorizontalAlignment = HorizontalAlignment.Center;
                            leftAppo = IconWidth;
                            userIcon.TopVisible = true;
                        }
                        else if (PosCount == 3)
                        {
                            userIcon.HorizontalAlignment = HorizontalAlignment.Center;
                            rightAppo = IconWidth;
                        }
                        
                    }
                }
                else if (isLeftPosition(pos))
                {
                    // DL, WBL, ML and AML are pinned 10 from the left edge.
                    leftAppo = 10d;
                    userIcon.HorizontalAlignment = HorizontalAlignment.Left;
                    
                }
                else
                {
                    // This branch takes every position that is neither centered nor left,
                    // including any value missing from both switches.
                    rightAppo = 10d;
                    userIcon.HorizontalAlignment = HorizontalAlignment.Right;
                    // The right-side icon of a row hides its top text when that row's central
                    // position has exactly three wanted players. Example: DR with three DC
                    // entries.
                    if (pos == EnumPlayerPositions.DR && countAllWantedPlayersForPosition(DisplayedFormation, EnumPlayerPositions.DC) == 3) userIcon.TopVisible = false;
                    else if (pos == EnumPlayerPositions.MR && countAllWantedPlayersForPosition(DisplayedFormation, EnumPlayerPositions.MC) == 3) userIcon.TopVisible = false;
                    else if (pos == EnumPlayerPositions.AMR && countAllWantedPlayersForPosition(DisplayedFormation, EnumPlayerPositions.AMC) == 3) userIcon.TopVisible = false;
                    else userIcon.TopVisible = true;
                    
                }
                // Thickness takes (left, top, right, bottom): the left or right value shifts the
                // icon sideways, and the bottom value picks its row.
                userIcon.Margin = new Thickness(leftAppo, 0, rightAppo, positionMargin);
                this.uField.PlayersGrid.Children.Add(userIcon);
            }
            // Both lists are rebuilt after every redraw, so they always match the formation
            // currently shown.
            fillRatingsList();
            fillTopFormations();
        }
        
        /// <summary>
        /// Orders entries by ascending slot index (Value).
        /// </summary>
        private static int ComparePositionsIndex(KeyValuePair<int, short> x, KeyValuePair<int, short> y)
        {
            if (x.Value == y.Value) return 0;
            else if (x.Value > y.Value) return 1;
            return -1;
        }
        /// <summary>
        /// Orders entries by descending value, so the highest-rated formation comes first.
        /// </summary>
        private static int CompareDoubles(KeyValuePair<string, double> x, KeyValuePair<string, double> y)
        {
            if (x.Value == y.Value) return 0;
            else if (x.Value > y.Value) return -1;
            return 1;
        }


        private void fillRatingsList()
        {
            this.ratingsGrid.Children.Clear();
            bool DarkBackGround = false;
            // Sorts BestTeam itself, so later passes over it, including the next
            // showCurrentFormation, also run in slot order.
            DisplayedFormation.BestTeam.Sort(ComparePositionsIndex);
            for (int i = 0; i < this.DisplayedFormation.BestTeam.Count; i++)
            {
                KeyValuePair<int, short> item = this.DisplayedFormation.BestTeam[i];
                userClubRating_RatingItem userRatingItem = new userClubRating_RatingItem();
                Player p = new Player(item.Key);
                userRatingItem.lblText.Content = this.DisplayedFormation.GetPosition(item.Value).ToString() + " - " + p.DisplayedName;
                // Shows the player's rating for the position of this slot. Example: an
                // ActualRating of 72.456 is formatted by "{0:#.00}%" as "72.46%".
                userRatingItem.lblValue.Content = string.Format("{0:#.00}%",bestForms.PlayersRatings[item.Key].Find(pp => pp.ActualBestPos == this.DisplayedFormation.GetPosition(item.Value)).ActualRating);
                Brush ccolor;
                // Rows alternate between the two theme brushes. If a brush resource is not found,
                // TryFindResource gives null and the row keeps its own fill.
                if (DarkBackGround) ccolor = TryFindResource("GroupBox_ItemBackColor_Alternative") as Brush;
                else ccolor = TryFindResource("GroupBox_ItemBackColor_Normal") as Brush;
                if (ccolor != null) userRatingItem.rectangle.Fill = ccolor;
                
                DarkBackGround = !DarkBackGround;
                this.ratingsGrid.Children.Add(userRatingItem);
                
            }
            // The total row goes after all player rows and continues the alternating colours. Its
            // value comes from DisplayedFormation.calculateTotal.
            userClubRating_RatingItem userRating_Total = new userClubRating_RatingItem();
            userRating_Total.lblText.Content = this.DisplayedFormation.TaticName;
            userRating_Total.lblValue.Content = string.Format("{0:#.00}%", this.DisplayedFormation.calculateTotal(this.bestForms.PlayersRatings));
            Brush newC;
            if (DarkBackGround) newC = TryFindResource("GroupBox_ItemBackColor_Alternative") as Brush;
            else newC = TryFindResource("GroupBox_ItemBackColor_Normal") as Brush;
            if (newC != null) userRating_Total.rectangle.Fill = newC;
            this.ratingsGrid.Children.Add(userRating_Total);

        }
        private void fillTopFormations()
        {
            this.topFormationsGrid.Children.Clear();
            bool DarkBackGround = false;
            // Sorts bestForms.formationRatings in place, from highest to lowest.
            bestForms.formationRatings.Sort(CompareDoubles);
            for (int i = 0; i < bestForms.formationRatings.Count; i++)
            {
                KeyValuePair<string, double> form = bestForms.formationRatings[i];
                userClubRating_RatingItem userRatingItem = new userClubRating_RatingItem();
                
                userRatingItem.lblText.Content = form.Key;
                userRatingItem.lblValue.Content = string.Format("{0:#.00}%",form.Value);
                Brush ccolor;
                if (DarkBackGround) ccolor = TryFindResource("GroupBox_ItemBackColor_Alternative") as Brush;
                else ccolor = TryFindResource("GroupBox_ItemBackColor_Normal") as Brush;
                if (ccolor != null) userRatingItem.rectangle.Fill = ccolor;

                DarkBackGround = !DarkBackGround;
                this.topFormationsGrid.Children.Add(userRatingItem);

            } 
        }

        /// <summary>
        /// Picks a pitch icon image from the theme folder by rating. At 45 or below the icon's
        /// image is left unchanged. Otherwise up to 50 is yellow, below 68 orange, below 75
        /// weakGreen, and anything higher green. Example: 70 passes neither &lt;=50 nor &lt;68 but
        /// passes &lt;75, so weakGreen.
        /// </summary>
        public void colorizePositionIcon(ref usrFieldPlayer icon, double val)
        {
            string fullPath = mainFrm.getFullThemePath;
            BitmapImage bit = new BitmapImage();
            if (val <= 45)
            {
                bit = null;
            }
            else
            {
                bit.BeginInit();
                if (val <= 40)
                    bit.UriSource = new Uri(fullPath + @"\pitch\players\weakYellow.png", UriKind.Absolute);
                else if (val <= 50) bit.UriSource = new Uri(fullPath + @"\pitch\players\yellow.png", UriKind.Absolute);
                else if (val < 68) bit.UriSource = new Uri(fullPath + @"\pitch\players\orange.png", UriKind.Absolute);
                else if (val < 75) bit.UriSource = new Uri(fullPath + @"\pitch\players\weakGreen.png", UriKind.Absolute);
                else bit.UriSource = new Uri(fullPath + @"\pitch\players\green.png", UriKind.Absolute);
                bit.EndInit();
            }
            if (bit != null)
            {

                icon.icon.Source = bit;
            }
        }
        /// <summary>
        /// Counts every BestTeam entry mapped to pos, ignoring the caps, so it gives the number of
        /// players the formation asks for.
        /// </summary>
        private int countAllWantedPlayersForPosition(Formation form, EnumPlayerPositions pos)
        {
            int count = 0;
            foreach (KeyValuePair<int, short> p in form.BestTeam)
            {
                if (form.GetPosition(p.Value) == pos) count++;
            }
            return count;
        }
        /// <summary>
        /// Returns the sideways shift for a centered icon; horizontal only tells the caller which
        /// margin to put it in. With a total of 1, or slot 0 of 3, the icon stays centered with no
        /// shift. With 2, slot 0 shifts left by 90 and slot 1 right by 90. With 3, slot 1 shifts
        /// left by 110 and slot 2 right by 110. Slot 1 of 2 and slots 1 and 2 of 3 set swapText.
        /// Any other pair stays centered with no shift.
        /// </summary>
        private double calculateCenterMargin(int count, int max, int total, out HorizontalAlignment horizontal, out bool swapText)
        {
            double appo = 0d;
            horizontal = HorizontalAlignment.Center;
            swapText = false;
            if ((count == 0 && 1 == total) || (total == 3 && count == 0))
            {
                appo = 0d;
                horizontal = HorizontalAlignment.Center;
            }
            else if (total == 2 && count == 0)
            {
                horizontal = HorizontalAlignment.Left;
                appo = IconWidth;
            }
            else if (total == 2 && count == 1)
            {
                horizontal = HorizontalAlignment.Right;
                appo = IconWidth;
                swapText = true;
            }
            else if (total == 3 && count == 1){
                swapText = true;
                horizontal = HorizontalAlignment.Left;
                appo = 110;
            }
            else if (total == 3 && count == 2)
            {
                swapText = true;
                horizontal = HorizontalAlignment.Right;
                appo = 110;
            }
            
            return appo;
        }
        /// <summary>
        /// The result is the zero-based slot for the next icon of pos.
        /// </summary>
        private int countAlreadyAddedPositions(EnumPlayerPositions pos, List<EnumPlayerPositions> list)
        {
            int count = 0;
            foreach (EnumPlayerPositions item in list)
            {
                if (item == pos) count++;
            }
            return count;
        }
        /// <summary>
        /// TS shares the FS cap. Any unlisted position returns 0, so showCurrentFormation skips
        /// every icon of that position.
        /// </summary>
        private int getMaxAllowedPlayersInPosition(EnumPlayerPositions pos)
        {
            int max = 0;
            switch (pos)
            {
                case EnumPlayerPositions.GK: return MAX_GK;
                case EnumPlayerPositions.SW: return MAX_SW;
                case EnumPlayerPositions.DC: return MAX_DC;
                case EnumPlayerPositions.DL: return MAX_DL;
                case EnumPlayerPositions.DR: return MAX_DR;
                case EnumPlayerPositions.DMC: return MAX_DMC;
                case EnumPlayerPositions.WBL: return MAX_WBL;
                case EnumPlayerPositions.WBR: return MAX_WBR;
                case EnumPlayerPositions.MC: return MAX_MC;
                case EnumPlayerPositions.ML: return MAX_ML;
                case EnumPlayerPositions.MR: return MAX_MR;
                case EnumPlayerPositions.AMC: return MAX_AMC;
                case EnumPlayerPositions.AML: return MAX_AML;
                case EnumPlayerPositions.AMR: return MAX_AMR;
                case EnumPlayerPositions.FS: return MAX_FS;
                case EnumPlayerPositions.TS: return MAX_FS;
            }
            return max;
        }
        /// <summary>
        /// Positions are grouped into rows. An unlisted position returns 0, which puts the icon on
        /// the bottom edge.
        /// </summary>
        private double getPlayersInPositionBottomMargin(EnumPlayerPositions pos)
        {
            double value = 0d;
            switch (pos)
            {
                case EnumPlayerPositions.GK: return botGK.Bottom;
                case EnumPlayerPositions.SW: return botSW.Bottom;
                case EnumPlayerPositions.DL:
                case EnumPlayerPositions.DC:
                case EnumPlayerPositions.DR: return botDEF.Bottom;
                case EnumPlayerPositions.WBL:
                case EnumPlayerPositions.WBR:
                case EnumPlayerPositions.DMC: return botDM.Bottom;
                case EnumPlayerPositions.ML:
                case EnumPlayerPositions.MC:
                case EnumPlayerPositions.MR: return botMED.Bottom;
                case EnumPlayerPositions.AML:
                case EnumPlayerPositions.AMC:
                case EnumPlayerPositions.AMR: return botAM.Bottom;
                case EnumPlayerPositions.FS:
                case EnumPlayerPositions.TS: return botATT.Bottom;
            }
            return value;
        }
        /// <summary>
        /// Decides whether showCurrentFormation spreads the icon across the centre rather than
        /// pinning it to one side.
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
                case EnumPlayerPositions.TS: return true;
                case EnumPlayerPositions.DL:
                case EnumPlayerPositions.DR:
                case EnumPlayerPositions.WBL:
                case EnumPlayerPositions.WBR:
                case EnumPlayerPositions.ML:
                case EnumPlayerPositions.MR:
                case EnumPlayerPositions.AML:
                case EnumPlayerPositions.AMR: return false;
            }
            return false;
        }
        /// <summary>
        /// A position is pinned left only when it appears in the true cases. Every other position
        /// that is not centered falls through to the right-side branch.
        /// </summary>
        private bool isLeftPosition(EnumPlayerPositions pos)
        {
            switch (pos)
            {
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
                case EnumPlayerPositions.TS: return false;
                case EnumPlayerPositions.DL:
                case EnumPlayerPositions.WBL:
                case EnumPlayerPositions.ML:
                case EnumPlayerPositions.AML: return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing before load finishes. Otherwise it recalculates the selected formation for
        /// the current condition and redraws the pitch and both lists.
        /// </summary>
        private void cmbTactics_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbTactics.SelectedItem != null && loaded)
            {
                DisplayedFormation = cmbTactics.SelectedItem as Formation;
                this.bestForms.calculateRatingFormation(DisplayedFormation, (short)this.cmbCondition.SelectedItem);
                showCurrentFormation();
            }
        }
        /// <summary>
        /// Recalculates the formation already displayed for the new condition and redraws it. The
        /// tactic selection stays as it is.
        /// </summary>
        private void cmbCondition_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (loaded && this.cmbCondition.SelectedItem != null)
            {
                short cond = (short)this.cmbCondition.SelectedItem;
                this.bestForms.calculateRatingFormation(DisplayedFormation, cond);
                showCurrentFormation();
            }
        }
    }
}
