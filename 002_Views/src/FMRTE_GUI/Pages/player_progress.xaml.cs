/*
 * Code-behind for a page that draws a player's history as colored polylines inside a sliding
 * window of history points. load resolves the player from the pointer and hands the page to
 * PageManager together with Extra. The previous and next buttons move the window one point at a
 * time, refresh the buttons and redraw each shown line in its current color. save returns an empty
 * string, so the page stores nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using FMRTE_Framework.GameObjects;
using Newtonsoft.Json;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for player_progress.xaml
    /// </summary>
    internal sealed partial class player_progress : PageControl
    {
        /// <summary>
        /// Set in load by casting the pointer to int for PlayerManager.PlayerData.
        /// </summary>
        private FMRTE_Framework.GameObjects.Player currentP;

        /// <summary>
        /// Sixteen brushes, filled by initColors.
        /// </summary>
        List<Brush> colors;
        /// <summary>
        /// Maps each shown line's key to its Polyline; redrawPlots reads the key and Stroke from
        /// here to redraw each line with the same color.
        /// </summary>
        Dictionary<string, Polyline> displayedLines;

        private FMRTE_Framework.Others.PlayerProgress history;
        //Displayed range
        private int range;
        private double vertSpace;
        private double horizSpace;

        SolidColorBrush fontColor;

        /// <summary>
        /// startIndex is the first visible history point and VISIBLE_POINTS is the window width;
        /// the buttons keep startIndex between 0 and totalHistoryPoints - VISIBLE_POINTS. With 10
        /// points and a width of 6, startIndex runs from 0 to 4.
        /// </summary>
        private int totalHistoryPoints;
        private int startIndex;
        private int VISIBLE_POINTS;

        #region Inherited Methods & Propreties
        public object Extra;

        internal override int trkId
        {
            get { return (int)Pages.Player_Progress; }
        }

        public override void load(uint ptr)
        {
            currentP = (FMRTE_Framework.GameObjects.Player)(PlayerManager.PlayerData((int)ptr));
            // we need to load Extra in case we are returning from another
            // page that the user has entered from here, to properly show 
            // second time
            PageManager.instance.loadContent(this, ptr, Extra);
        }

        // colors in order to use in graphs
        private void initColors()
        {
            colors = new List<Brush>();
            colors.Add(new SolidColorBrush(Colors.Blue));
            colors.Add(new SolidColorBrush(Colors.Red));
            colors.Add(new SolidColorBrush(Colors.Yellow));
            colors.Add(new SolidColorBrush(Colors.Orange));
            colors.Add(new SolidColorBrush(Colors.Violet));
            colors.Add(new SolidColorBrush(Colors.Green));
            colors.Add(new SolidColorBrush(Colors.Silver));
            colors.Add(new SolidColorBrush(Colors.Brown));
            colors.Add(new SolidColorBrush(Colors.Cyan));
            colors.Add(new SolidColorBrush(Colors.DarkBlue));
            colors.Add(new SolidColorBrush(Colors.DarkGreen));
            colors.Add(new SolidColorBrush(Colors.DarkMagenta));
            colors.Add(new SolidColorBrush(Colors.DarkOrange));
            colors.Add(new SolidColorBrush(Colors.DarkViolet));
            colors.Add(new SolidColorBrush(Colors.DodgerBlue));
            colors.Add(new SolidColorBrush(Colors.Pink));
        }

        public override string save()
        {
            return string.Empty;
        }
        #endregion

        #region "Init Code"

        /// <summary>
        /// Plot setup is delegated to SettingUpPlot, which receives this page and the displayed
        /// range.
        /// </summary>
        private void initPlot()
        {
            SettingUpPlot.setupPlot(this, range);
        }

        #endregion

        #region "Main Code"
        /// <summary>
        /// Copies keys and strokes into a new dictionary first, so the loop walks a snapshot rather
        /// than displayedLines while accordPlot redraws each line; a null or empty map draws
        /// nothing.
        /// </summary>
        private void redrawPlots()
        {
            if (displayedLines != null && displayedLines.Count > 0)
            {
                //get current attributes
                Dictionary<string, Brush> currentAttribs = displayedLines.ToDictionary(entry => entry.Key,
                                               entry => entry.Value.Stroke);

                foreach (var attrib in currentAttribs)
                {
                    accordPlot(attrib.Key, attrib.Value);
                }

            }
        }
        #endregion

        public player_progress()
        {
            this.InitializeComponent();
        }

        #region History Buttons
        private void btnHistoryNext_Click(object sender, RoutedEventArgs e)
        {
            // Advances only while the window end is short of the last point: with 10 points and 6
            // visible, startIndex 3 moves to 4, but at 4 the sum is 10 and the click does nothing.
            if (startIndex + VISIBLE_POINTS < totalHistoryPoints)
            {
                startIndex += 1;
                refreshHistoryButtons();
                redrawPlots();
            }
        }

        private void btnHistoryPrev_Click(object sender, RoutedEventArgs e)
        {
            // Never moves startIndex below 0.
            if (startIndex > 0)
            {
                // The buttons and the plot are updated only when the index actually moved.
                startIndex -= 1;
                refreshHistoryButtons();
                redrawPlots();
            }
        }
        #endregion
    }
}
