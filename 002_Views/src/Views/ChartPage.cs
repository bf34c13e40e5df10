/*
 * Draws a line chart of one player's values across the dated snapshots held by an
 * AttributeWatcher. LoadPage picks a group of values by index, sets up the title labels and draws
 * the grid at a scale that fits that group. UpdateAttributeGraph draws a window of 37 columns over
 * the snapshots, ordered by their keys' ticks, and 51 horizontal lines labelled in multiples of
 * the scale. Clicking a title label takes the next free brush and plots that value across the
 * window; clicking it again returns the brush and removes the line. Next and Previous move the
 * window by one snapshot, redraw the grid, which wipes every line, and then replot the lines still
 * recorded in plottedLines.
 */
namespace Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using FMRTE_Framework.GameObjects;
    using Norvatec.Windows.Wpf.Pages.Interfaces;
    using MaterialDesignThemes.Wpf;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents a page that charts how a player's recorded values developed over time.
    /// </summary>
    /// <remarks>
    /// Each recorded date is drawn as a column; clicking a value label toggles a coloured line
    /// for that value on the chart.
    /// </remarks>
    internal partial class ChartPage : AttributeEditor2, IPageHost, ISavablePage {
        
        /// <summary>
        /// Brushes still free for new lines. Plotting takes the front brush and toggling off puts
        /// it back at the front, so the palette size bounds how many lines can be on at once.
        /// </summary>
        private List<Brush> colors;
        
        private Player currentPlayer = null;
        
        /// <summary>
        /// Maps each toggled-on value key to its current polyline. ReplotLines redraws from it
        /// after the grid is cleared, and the click handler uses it to find the line to remove.
        /// </summary>
        private Dictionary<string, Polyline> plottedLines = null;

        /// <summary>
        /// Value of one row step. Row labels and PlotLine's Y positions both depend on it, so it
        /// must match the grid that is drawn.
        /// </summary>
        private int scale = 0;
        
        private AttributeWatcher watcher;
        
        /// <summary>
        /// Cached by UpdateAttributeGraph and read by PlotLine, so a line must be plotted only
        /// after the grid has been drawn.
        /// </summary>
        private double columnWidth;
        
        private double rowHeight;

        /// <summary>
        /// Snapshot count taken when the page loads; it bounds how far NextButton_Click can move
        /// the window.
        /// </summary>
        private int rowCount = 0;

        /// <summary>
        /// Position of the first visible column within the tick-ordered snapshot list.
        /// </summary>
        private int startIndex = 0;

        /// <summary>
        /// Snapshots shown at once. It also sets the column gaps to 36, so the columns span the
        /// chart's full width.
        /// </summary>
        private int visibleCount = 37;

        /// <summary>
        /// Looked up in the application resources and may be null, which is why every use checks it
        /// first.
        /// </summary>
        private SolidColorBrush PaletteBackground;

        internal override int AttributeCount => 48; 

        public ChartPage() {
            
            InitializeComponent();
        }

        /// <summary>
        /// a is expected to be a Player, and b must start with a boxed int that selects the value
        /// group.
        /// </summary>
        public void LoadPage(BaseObject a, params object[] b) {

            Player player = a as Player;
            int index = (int)b.FirstOrDefault();

            currentPlayer = player;

            // Initialize dictionary to store all attribute sub-graph lines
            plottedLines = new Dictionary<string, Polyline>();

            // Watcher for attribute changes, returns any attribute with changes
            watcher = new AttributeWatcher(currentPlayer);

            // Number of rows present in watcher
            rowCount = watcher.Entries.Count;

            PaletteBackground = Application.Current.TryFindResource("PaletteBackground") as SolidColorBrush;

            // Refills the palette so each load starts with all 16 brushes free.
            initColors();

            // Groups 1–6 and 9 use scale 1, so the row labels run from 1 to 51. Group 7 uses 49
            // and group 8 uses 38, which puts the top lines at 2499 and 1938. Any other index
            // draws nothing.
            switch (index) {
                case 1:
                    // Preset Attributes
                    SetAttributeHeader(currentPlayer.GoalKeeperAttributes);
                    UpdateAttributeGraph(1);
                    break;
                case 2:
                    // Tech Attributes
                    SetAttributeHeader(currentPlayer.TechnicalAttributes);
                    UpdateAttributeGraph(1);
                    break;
                case 3:
                    // Mental Attributes
                    SetAttributeHeader(currentPlayer.MentalAttributes);
                    UpdateAttributeGraph(1);
                    break;
                case 4:
                    // Physical Attributes
                    SetAttributeHeader(currentPlayer.PhysicalAttributes);
                    UpdateAttributeGraph(1);
                    break;
                case 5:
                    // Hidden Attributes
                    SetAttributeHeader(currentPlayer.HiddenAttributes);
                    UpdateAttributeGraph(1);
                    break;
                case 6:
                    // Personal Stats
                    SetAttributeHeader(currentPlayer.PersonalityAttributes);
                    UpdateAttributeGraph(1);
                    break;
                case 7:
                    // Key Attributes
                    gridAttributes.Children.Clear();
                    // The key is the name PlotLine looks up in each snapshot's dictionary. The
                    // title is only shown on screen.
                    AddValueRow("CurrentAbility", "Current Ability", currentPlayer.CA);
                    AddValueRow("PotentialAbility", "Potential Ability", currentPlayer.PA);
                    AddValueRow("MentalAdjustment", "Mental Adjustment", currentPlayer.PersonalityAttributes.Adaptability);
                    UpdateAttributeGraph(49);
                    break;
                case 8:
                    gridAttributes.Children.Clear();
                    AddValueRow("CurrentReputation", "Current Reputation", currentPlayer.CurrentReputation);
                    AddValueRow("WorldReputation", "World Reputation", currentPlayer.WorldReputation);
                    UpdateAttributeGraph(38);
                    break;
                case 9:
                    // Statistics Stats
                    SetAttributeHeader(currentPlayer.PlayerRating);
                    UpdateAttributeGraph(1);
                    break;
                default:
                    break;
            }

            // Adds a clickable title label and its value label as one row
            void AddValueRow(string key, string title, object value) {

                WrapPanel wrap = new WrapPanel();
                Label lblTitle = new Label();

                // Set background color
                if (PaletteBackground != null)
                    lblTitle.Background = PaletteBackground;

                lblTitle.FontSize = 22;
                // The Tag pair holds whether the line is on (false at first) and the snapshot key.
                // Btn_AttributeLabelClick reads the pair and replaces it on each click.
                lblTitle.Tag = new KeyValuePair<bool, string>(false, key);
                lblTitle.Content = title;
                lblTitle.MouseDown += new MouseButtonEventHandler(Btn_AttributeLabelClick);
                wrap.Children.Add(lblTitle);

                // The value label has no handler, so only the title label toggles a line.
                Label lblValue = new Label();

                // Set background color
                if (PaletteBackground != null)
                    lblValue.Background = PaletteBackground;

                lblValue.Content = value;
                wrap.Children.Add(lblValue);

                gridAttributes.Children.Add(wrap);
            }
        }

        private void initColors() { 

            // Fixed order: the first value plotted is red and the second is blue, as long as no
            // brush has been returned.
            colors = new List<Brush>();

            colors.Add(new SolidColorBrush(Colors.Red));
            colors.Add(new SolidColorBrush(Colors.Blue));
            colors.Add(new SolidColorBrush(Colors.Green));
            colors.Add(new SolidColorBrush(Colors.Orange));
            colors.Add(new SolidColorBrush(Colors.Purple));
            colors.Add(new SolidColorBrush(Colors.Gold));
            colors.Add(new SolidColorBrush(Colors.DeepSkyBlue));
            colors.Add(new SolidColorBrush(Colors.Magenta));
            colors.Add(new SolidColorBrush(Colors.Brown));
            colors.Add(new SolidColorBrush(Colors.Teal));
            colors.Add(new SolidColorBrush(Colors.Crimson));
            colors.Add(new SolidColorBrush(Colors.LimeGreen));
            colors.Add(new SolidColorBrush(Colors.DarkOrange));
            colors.Add(new SolidColorBrush(Colors.SlateBlue));
            colors.Add(new SolidColorBrush(Colors.HotPink));
            colors.Add(new SolidColorBrush(Colors.Olive));
        }

        public string SavePageChanges() {

            return "";
        }

        private void RefreshGraph() {

            // Clears and redraws the grid at the current scale. That also removes plotted lines,
            // so callers replot afterwards.
            UpdateAttributeGraph(scale);
        }

        /// <summary>
        /// Redraws the graph grid for the given scale
        /// </summary>
        /// <param name="i"></param>
        private void UpdateAttributeGraph(int i) {

            scale = i;

            // With 37 visible snapshots there are 36 gaps. For example, a width of 720 gives a
            // columnWidth of 20, which puts column 5 at X 100.
            int columnGaps = visibleCount - 1;
            // 50 gaps give 51 horizontal lines. A height of 500 gives a rowHeight of 10.
            int rowGaps = 50;

            columnWidth = chartGrid.Width / columnGaps;
            rowHeight = chartGrid.Height / rowGaps;

            // Clear attribute graph lines and labels
            chartGrid.Children.Clear();
            // Clearing chartGrid also removes the plotted polylines, while plottedLines still
            // holds them until ReplotLines replaces them.
            labelGrid.Children.Clear();

            // Copy all rows ordered by date
            var all_rows = watcher.Entries.OrderBy(x => x.Key.Ticks).ToList();

            // Items to grab started from selected count
            var tmp_list = all_rows.Skip(startIndex).Take(visibleCount).ToList();

            // Create and populate vertical column lines
            int j = 0;

            System.Windows.Shapes.Polyline polyline;

            // Runs j from 0 to 36 inclusive, giving 37 lines. Columns beyond the last snapshot
            // still get a line but no date.
            while (!(j > columnGaps)) {

                if (j < tmp_list.Count) {

                    var dict = tmp_list[j].Value;

                    object outcome = null;

                    // A date label appears only when the snapshot has DateAdded. The value must be
                    // a DateTime or the cast throws.
                    if (dict.TryGetValue("DateAdded", out outcome)) {

                        Label lblTimeStamp = new Label();

                        // Set background color
                        if (PaletteBackground != null)
                            lblTimeStamp.Background = PaletteBackground;

                        lblTimeStamp.Content = ((DateTime)outcome).ToShortDateString();
                        lblTimeStamp.Padding = new Thickness(2, 2, 2, 2);
                        lblTimeStamp.Height = 23;

                        // Column headers
                        lblTimeStamp.Margin = new Thickness(columnWidth * j, chartGrid.Height + 24, 2, 2);
                        labelGrid.Children.Add(lblTimeStamp);
                    }
                }

                polyline = new Polyline();

                // Set background color
                if (PaletteBackground != null)
                    polyline.Fill = PaletteBackground;

                polyline.Stroke = Brushes.LightGray;
                polyline.StrokeThickness = 9;

                // Only add this for dictionary lookup
                polyline.Tag = j;

                polyline.Points.Add(new Point { X = columnWidth * j, Y = 2 });
                polyline.Points.Add(new Point { X = columnWidth * j, Y = chartGrid.Height });

                j += 1;

                chartGrid.Children.Add(polyline);
            }

            // Create and populate horizontal row lines
            int k = 0;

            // Runs k from 0 to 50 inclusive, giving 51 lines, with line k at Y = rowHeight × k.
            while (!(k > rowGaps)) {

                Label lblAttributeRow = new Label();

                // Set background color
                if (PaletteBackground != null)
                    lblAttributeRow.Background = PaletteBackground;

                // Line k is labelled (51 − k) × scale. With scale 1 the top line reads 51 and the
                // bottom reads 1; with scale 49 they read 2499 and 49.
                int row_count_desc = (rowGaps - k + 1) * i;
                lblAttributeRow.Content = $"{row_count_desc}";

                lblAttributeRow.Height = 23;
                lblAttributeRow.Padding = new Thickness(2, 2, 2, 2);

                // Slight adjustment to align the lines with the text
                if (!(scale < 51))
                    lblAttributeRow.Margin = new Thickness(2, rowHeight * k + 4, 2, 2);
                else
                    lblAttributeRow.Margin = new Thickness(7, rowHeight * k + 4, 2, 2);

                labelGrid.Children.Add(lblAttributeRow);

                // Create horizontal line
                polyline = new Polyline();

                polyline.Stroke = Brushes.LightGray;
                polyline.StrokeThickness = 1;

                // Only add this for dictionary lookup
                polyline.Tag = k;

                polyline.Points.Add(new Point { X = 2, Y = rowHeight * k });
                polyline.Points.Add(new Point { X = chartGrid.Width, Y = rowHeight * k });
                
                chartGrid.Children.Add(polyline);

                k += 1;
            }
        }

        /// <summary>
        /// Toggles the plotted line for the clicked label
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void Btn_AttributeLabelClick(object a, MouseButtonEventArgs b) {

            // Only labels whose Tag is a KeyValuePair<bool, string> may use this handler; any
            // other Tag makes the cast below throw.
            Label lbl_toggle = a as Label;

            if (!(lbl_toggle is null)) {

                var pair = (KeyValuePair<bool, string>)lbl_toggle.Tag;

                bool kvp_bool = pair.Key;

                // Turning a line on. When the palette is empty, the click does nothing.
                if (!kvp_bool) {

                    // Enable only if a color is left in the collection
                    bool has_color = !(colors.Count <= 0);

                    if (has_color) {

                        // The same brush colours the label and the line, so the label serves as
                        // the line's legend.
                        lbl_toggle.Background = colors[0];

                        // Set label as new value
                        lbl_toggle.Tag = new KeyValuePair<bool, string>(true, pair.Value);
                        PlotLine(pair.Value, colors[0]);

                        // Take the color out of the collection while it is in use
                        colors.RemoveAt(0);
                    }

                } else {

                    // Set label as new value
                    lbl_toggle.Tag = new KeyValuePair<bool, string>(false, pair.Value);

                    // Give the color back to the front of the collection
                    colors.Insert(0, lbl_toggle.Background);

                    Polyline pl = null;
                    bool outcome = plottedLines.TryGetValue(pair.Value, out pl);

                    lbl_toggle.Background = new SolidColorBrush(Colors.Transparent);

                    // With no recorded line, for example when PlotLine failed, only the label and
                    // the palette are reset.
                    if (outcome) {

                        plottedLines.Remove(pair.Value);

                        // Remove the line from the graph
                        chartGrid.Children.Remove(pl);
                    }
                }
            }
        }
        
        private void PlotLine(string key, Brush brush) {

            try {

                if (watcher.Entries is null) return;

                Polyline pline = new Polyline();

                pline.Tag = key;
                pline.Stroke = brush;
                pline.StrokeThickness = 3;

                var all_rows = watcher.Entries.OrderBy(x => x.Key.Ticks).ToList();

                // Only add visible columns to the graph
                var tmp_list = all_rows.Skip(startIndex).Take(visibleCount).ToList();

                for (int i = 0; i < tmp_list.Count; i++) {

                    var item = tmp_list[i];

                    var dict = item.Value;
                    object outcome2 = null;

                    var ctx = dict.TryGetValue(key, out outcome2);

                    if (ctx) {

                        double value = Convert.ToDouble(outcome2);

                        // Add the vertices for each line
                        pline.Points.Add(new Point { X = i * columnWidth, Y = chartGrid.Height + (1 - value / scale) * rowHeight });
                    }
                }

                // Happens when replotting. The old polyline was already removed from chartGrid
                // when the grid was cleared, so only the entry needs replacing.
                if (plottedLines.ContainsKey(key)) {
                    plottedLines.Remove(key);
                }

                plottedLines.Add(key, pline);

                chartGrid.Children.Add(pline);

            } catch (Exception ex) {

                MessageBox.Show(ex.Message);
            }
        }

        private void ReplotLines() {

            if (plottedLines != null && plottedLines.Count > 0) {

                // Iterates over a copy, because PlotLine changes plottedLines and changing the
                // dictionary it was enumerating would throw. Keeping each stroke lets every line
                // keep its colour.
                var lines = plottedLines.ToDictionary(x => x.Key, x => x.Value.Stroke);

                foreach (var item in lines) {
                    PlotLine(item.Key, item.Value);
                }
            }
        }

        private void NextButton_Click(object a, RoutedEventArgs b) {

            // Stops once the last column shows the final snapshot. With 40 snapshots, startIndex
            // reaches at most 3; with 37 or fewer, the window never moves.
            if (startIndex + visibleCount < rowCount) {

                startIndex += 1;

                RefreshGraph();
                ReplotLines();
            }
        }

        private void PreviousButton_Click(object a, RoutedEventArgs b) {

            if (!(startIndex <= 0)) {

                startIndex -= 1;

                // The grid must be redrawn first: PlotLine reads columnWidth, rowHeight and scale,
                // and clearing the grid afterwards would wipe the new lines.
                RefreshGraph();
                ReplotLines();
            }
        }
    }
}
