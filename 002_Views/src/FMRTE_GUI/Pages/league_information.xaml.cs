/*
 * Edits one league in a WPF page. load(ptr) wraps the pointer in a League, copies its four colors
 * into pending fields, fills the text boxes, dates and stage selector, then draws the standings.
 * The color buttons open a Windows Forms color dialog and change only the pending fields and the
 * button brushes; save() later writes changed colors and parseable dates back to the league.
 * Standings come from GetNumberStage and appear either as one grid per Group or as one grid of
 * Standing rows, with columns built by GenerateColumns. load must run before save or the stage
 * handler, since both use currentL without a null check.
 */
using FMRTE_Framework.Settings;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;

using System.Globalization;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for league_information.xaml
    /// </summary>
    partial class league_information : basePage
    {
        /// <summary>
        /// League being edited, set by load; the color click handlers do nothing while it is still
        /// null.
        /// </summary>
        private League currentL;
        private System.Windows.Style listStyle = null;
        /// <summary>
        /// Pending color edits: copied from the league in load, replaced by the color dialogs, and
        /// compared against the league's values in save, so nothing reaches the league until save
        /// runs.
        /// </summary>
        private Color newWinterBallColor;
        private Color newTrimColor;
        private Color newBackgroundColor;
        private Color newForegroundColor;

        public league_information() 
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Backing store for LISTA_TESTES, built on the first read of the property.
        /// </summary>
        static private List<Testee> teste = null;
        public static List<Testee> LISTA_TESTES
        {
            get
            {
                // Lazy creation: the first get fills the list with five entries, and every later
                // get returns that same list instance.
                if (teste == null)
                {
                    teste = new List<Testee>();
                    teste.Add(new Testee(-748090781));
                    teste.Add(new Testee(-748090732));
                    teste.Add(new Testee(-748090728));
                    teste.Add(new Testee(-748090740));
                    teste.Add(new Testee(-748090703));
                }

                return teste;
            }
        }

        //Refresh the file containing the text used for the UI's language
        public void reloadLang()
        {
            // If the resource is not found, the as-cast yields null and the language source is
            // left unchanged.
            XmlDataProvider langProvider = this.TryFindResource("LangProviderNamespace") as XmlDataProvider;
            // The file name comes from the configured language and is resolved as a pack URI
            // inside the FMRTE assembly.
            if (langProvider != null) langProvider.Source = new Uri("pack://application:,,,/FMRTE;component/languages/" + FMRTESettings.Config.Language, UriKind.Absolute);   
        }

        public override void load(int ptr)
        {
            // Each load builds a fresh League, which replaces any league the page showed before.
            currentL = new League(ptr);
            newWinterBallColor = currentL.WinterBallColor;
            newBackgroundColor = currentL.BackgroudColor;
            newForegroundColor = currentL.ForegroundColor;
            newTrimColor = currentL.TrimColor;

            this.btnWinterBallColor.Background = new SolidColorBrush(newWinterBallColor);
            this.btnBackgroundColor.Background = new SolidColorBrush(newBackgroundColor);
            this.btnForegroundColor.Background = new SolidColorBrush(newForegroundColor);
            this.btnTrimColor.Background = new SolidColorBrush(newTrimColor);
            // Dates use the short "d" pattern of the ciEURO culture; save parses with the same
            // culture, so unchanged text round-trips to the same date.
            txtWinterBallStartDate.Text = currentL.WinterBallStartDate.ToString("d", CultureInfo.CreateSpecificCulture(GlobalConstants.ciEURO));
            txtWinterBallEndDate.Text = currentL.WinterBallEndDate.ToString("d", CultureInfo.CreateSpecificCulture(GlobalConstants.ciEURO));

            txtReputation.DataContext = this.currentL;
            // Explicit trigger: typing in the box does not write Reputation back to the league
            // until the binding is updated explicitly.
            txtReputation.SetBinding(TextBox.TextProperty, new Binding(GlobalConstants.COLUMN_REPUTATION) { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });

            // String.Concat turns the numeric ID into its text form.
            txtUID.Text = String.Concat(currentL.ID);
            txtLeagueName.Text = currentL.Name;

            // Both panels start hidden; showStandings makes visible only the one that matches the
            // data it gets.
            this.grpGroups.Visibility = Visibility.Collapsed;
            this.grpStandings.Visibility = Visibility.Collapsed;

            if (currentL.CurrentStage > 1)
            {
                //When we configure the selectionItem it tries to fire an event so we have to disable it until the next is set 
                //otherwise the event handler would be called a second time before set all the data
                cmbSelectStage.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(cmbSelectStage_SelectionChanged);
                grpStage.Visibility = Visibility.Visible;
                cmbSelectStage.Items.Clear();
                // Stages are numbered from 1 up to the current stage inclusive, so CurrentStage 3
                // gives the choices 1, 2, 3. They are added as bytes because the selection handler
                // unboxes SelectedItem as byte.
                for (byte i = 1; i <= currentL.CurrentStage; i++)
                {
                    cmbSelectStage.Items.Add(i);
                }
                cmbSelectStage.SelectedValue = currentL.CurrentStage;
                cmbSelectStage.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(cmbSelectStage_SelectionChanged);
            }
            else
            {
                grpStage.Visibility = Visibility.Collapsed;
                // Removing a handler that is not attached does nothing, so this is harmless when
                // the handler was never added.
                cmbSelectStage.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(cmbSelectStage_SelectionChanged);
            };

            // Null asks the league for its standings without naming a stage.
            showStandings(null);
        }

        private void btnTrimColor_Click(object sender, RoutedEventArgs e)
        {
            if (currentL != null)
            {
                System.Windows.Forms.ColorDialog dlg1 = new System.Windows.Forms.ColorDialog();
                // System.Drawing and WPF use different Color types, so the channels are copied
                // across one by one; only RGB is passed.
                dlg1.Color = System.Drawing.Color.FromArgb(newTrimColor.R, newTrimColor.G, newTrimColor.B);
                dlg1.ShowDialog();
                // Color.FromRgb sets alpha to 255, so the pending color is always fully opaque.
                this.newTrimColor = Color.FromRgb(dlg1.Color.R, dlg1.Color.G, dlg1.Color.B);
                this.btnTrimColor.Background = new SolidColorBrush(newTrimColor);
            }
        }
        private void btnBackgroundColor_Click(object sender, RoutedEventArgs e)
        {
            if (currentL != null)
            {
                System.Windows.Forms.ColorDialog dlg1 = new System.Windows.Forms.ColorDialog();
                dlg1.Color = System.Drawing.Color.FromArgb(newBackgroundColor.R, newBackgroundColor.G, newBackgroundColor.B);
                dlg1.ShowDialog();
                this.newBackgroundColor = Color.FromRgb(dlg1.Color.R, dlg1.Color.G, dlg1.Color.B);
                this.btnBackgroundColor.Background = new SolidColorBrush(newBackgroundColor);
            }
        }
        private void btnForegroundColor_Click(object sender, RoutedEventArgs e)
        {
            if (currentL != null)
            {
                System.Windows.Forms.ColorDialog dlg1 = new System.Windows.Forms.ColorDialog();
                dlg1.Color = System.Drawing.Color.FromArgb(newForegroundColor.R, newForegroundColor.G, newForegroundColor.B);
                dlg1.ShowDialog();
                this.newForegroundColor = Color.FromRgb(dlg1.Color.R, dlg1.Color.G, dlg1.Color.B);
                this.btnForegroundColor.Background = new SolidColorBrush(newForegroundColor);
            }
        }
        private void btnWinterBallColor_Click(object sender, RoutedEventArgs e)
        {
            if (currentL != null)
            {
                System.Windows.Forms.ColorDialog dlg1 = new System.Windows.Forms.ColorDialog();
                dlg1.Color = System.Drawing.Color.FromArgb(newWinterBallColor.R, newWinterBallColor.G, newWinterBallColor.B);
                dlg1.ShowDialog();
                this.newWinterBallColor = Color.FromRgb(dlg1.Color.R, dlg1.Color.G, dlg1.Color.B);
                this.btnWinterBallColor.Background = new SolidColorBrush(newWinterBallColor);
            }
        }

        /// <summary>
        /// The type of the first element decides the layout: Group gives one DataGrid per group,
        /// and Standing gives the single standings grid. A null or empty result shows nothing, so
        /// both panels stay collapsed.
        /// </summary>
        private void showStandings(byte? stage)
        {
            List<Object> standing = null;
            if (stage != null) { standing = currentL.GetNumberStage(stage); } else { standing = currentL.GetNumberStage(null); };

            if ((standing != null) && (standing.Count > 0))
            {
                if ((standing[0] != null) && (standing[0] is Group))
                {
                    this.listStyle = null;

                    this.listStyle = System.Windows.Application.Current.TryFindResource("ListStyle") as System.Windows.Style;

                    this.grpGroups.Visibility = Visibility.Visible;

                    // Grids from the previous stage are removed before new ones are built, so
                    // groups do not pile up between selections.
                    this.groupsStack.Children.Clear();

                    foreach (object st in standing)
                    {
                        System.Windows.Controls.DataGrid dataG = new System.Windows.Controls.DataGrid();

                        dataG.AutoGenerateColumns = false;
                        GenerateColumns(dataG);
                        dataG.ItemsSource = ((Group)st).Standings;
                        this.groupsStack.Children.Add(dataG);
                    }
                }
                else
                {
                    if ((standing[0] != null) && (standing[0] is Standing))
                    {
                        this.grpStandings.Visibility = Visibility.Visible;

                        // Only the elements that really are Standing are copied into the typed
                        // list the grid binds to; any others are dropped.
                        List<Standing> ls = new List<Standing>();

                        foreach (object st in standing)
                        {
                            if (st is Standing)
                            {
                                ls.Add((Standing)st);
                            }
                        }

                        this.DataGridStandings.AutoGenerateColumns = false;
                        GenerateColumns(DataGridStandings);
                        
                        this.DataGridStandings.ItemsSource = ls;
                    }
                }
            }
        }

        /// <summary>
        /// Columns are cleared first, so calling this again on the same grid replaces its columns
        /// rather than duplicating them.
        /// </summary>
        private void GenerateColumns(DataGrid grid)
        {
            grid.Columns.Clear();

            // Position and Team pass false, so they are always read-only. Team sorts by
            // COLUMN_TEAM_ID, not by its displayed value.
            grid.Columns.Add(GenerateColumn(GlobalConstants.COLUMN_POSITION, 40, String.Empty, false));
            grid.Columns.Add(GenerateColumn(GlobalConstants.COLUMN_TEAM, 250, GlobalConstants.COLUMN_TEAM_ID, false));
            grid.Columns.Add(GenerateColumn(GlobalConstants.COLUMN_POINTS, 100));
            grid.Columns.Add(GenerateColumn(GlobalConstants.COLUMN_MATCHPLAYED, 50));
            grid.Columns.Add(GenerateColumn(GlobalConstants.COLUMN_WIN, 50));
            grid.Columns.Add(GenerateColumn(GlobalConstants.COLUMN_DRAW, 50));
            grid.Columns.Add(GenerateColumn(GlobalConstants.COLUMN_LOSE, 50));
            grid.Columns.Add(GenerateColumn(GlobalConstants.COLUMN_SCORED, 50));
            grid.Columns.Add(GenerateColumn(GlobalConstants.COLUMN_CONCEDED, 50));
            
        }

        /// <summary>
        /// Builds one text column bound to the property called name. An empty sortingName falls
        /// back to name, so COLUMN_POINTS sorts by COLUMN_POINTS while COLUMN_TEAM sorts by the
        /// team ID. A null width leaves the grid's default width.
        /// </summary>
        private DataGridColumn GenerateColumn(string name, int? width, string sortingName = "", bool autoUpdate = true)
        {            
            if (sortingName == String.Empty)
            {
                sortingName = name;
            }

            DataGridTextColumn column = new DataGridTextColumn();
            if (width != null)
            {
                // The int is widened to double and converted to a DataGridLength in pixels, so 40
                // gives a 40-pixel column.
                column.Width = (DataGridLength)(double)width;
            }

            column.SetValue(Wpf.Util.GridViewSort.PropertyNameProperty, sortingName);
            column.SetValue(Wpf.Util.GridViewSort.ShowSortGlyphProperty, false);

            // A column is editable only when autoUpdate is true and the license check passes;
            // otherwise it becomes read-only with a one-time binding that never writes back.
            if (!(autoUpdate && GarsaNia.LicenseManager.LicenseManager.getInstance().CheckIfHasPermission(false, false)))
            {
                column.IsReadOnly = true;
                column.Binding = new Binding(name) { Mode = System.Windows.Data.BindingMode.OneTime, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit };
            }
            else
            {
                column.Binding = new Binding(name);
            }

            // The header is looked up as "head_" + name + "_text". If that gives an empty string,
            // any matching string for the bare name is used instead.
            String header = mainFrm.getString("head_" + name + "_text", true);

            if (header == String.Empty)
            {
                header = mainFrm.getAnyMatchingString(name);
            }

            column.Header = header;

            return column;
        }

        /// <summary>
        /// Opens the selected row's object in a new tab of the main window. sender is expected to
        /// be a DataGrid, and nothing happens when no row is selected or the main window is not a
        /// mainFrm.
        /// </summary>
        private void listItem_Click(object sender, RoutedEventArgs e)
        {
            Style style = System.Windows.Application.Current.TryFindResource("ListItemStyle") as System.Windows.Style;

            if (Application.Current.MainWindow is mainFrm && (sender as System.Windows.Controls.DataGrid).SelectedItem != null)
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem((sender as System.Windows.Controls.DataGrid).SelectedItem, false);
            };
        }

        private void cmbSelectStage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbSelectStage.SelectedItem != null)
            {
                // Both panels are hidden first, because showStandings only ever turns one of them
                // on.
                grpStandings.Visibility = Visibility.Collapsed;
                grpGroups.Visibility = Visibility.Collapsed;
                // The unbox to byte works because load fills the combo box with byte values.
                showStandings((byte)cmbSelectStage.SelectedItem);
            };
        }

        public override string save()
        {
            // Runs before the colors and dates below are written to the league.
            Common.SaveFields(0, this);

            DateTime date;

            // Each color is written only when it differs from the league's current value, so
            // colors that were not changed are not written back.
            if (newWinterBallColor != currentL.WinterBallColor) currentL.WinterBallColor = newWinterBallColor;
            if (newBackgroundColor != currentL.BackgroudColor) currentL.BackgroudColor = newBackgroundColor;
            if (newForegroundColor != currentL.ForegroundColor) currentL.ForegroundColor = newForegroundColor;
            if (newTrimColor != currentL.TrimColor) currentL.TrimColor = newTrimColor;
            // A date that does not parse in the ciEURO culture is skipped silently, and the league
            // keeps its previous date.
            if (DateTime.TryParse(txtWinterBallStartDate.Text, CultureInfo.CreateSpecificCulture(GlobalConstants.ciEURO), DateTimeStyles.None, out date)) currentL.WinterBallStartDate = date;
            if (DateTime.TryParse(txtWinterBallEndDate.Text, CultureInfo.CreateSpecificCulture(GlobalConstants.ciEURO), DateTimeStyles.None, out date)) currentL.WinterBallEndDate = date;
            
            // Returns the localized save-confirmation text for the caller to show.
            return mainFrm.getString("lblSave_OK");
        }

        public override void unload()
        {
            base.unload();
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void DataGridStandings_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if ((e.Column.SortMemberPath == GlobalConstants.COLUMN_TEAM) || e.Column.SortMemberPath == GlobalConstants.COLUMN_TEAM_ID)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                if (e.Column.SortMemberPath.Equals(GlobalConstants.COLUMN_POINTS))
                {
                    e.Column.Width = 150;
                }

                e.Column.Header = mainFrm.getString("head_" + e.Column.SortMemberPath + "_text");
            }
        }
    }
}
