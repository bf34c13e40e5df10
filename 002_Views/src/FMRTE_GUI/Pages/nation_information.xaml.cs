/*
 * Shows and edits one nation of the game data in a WPF page. load builds a Nation from a pointer,
 * fills the lookup combos and binds a set of text boxes to the nation's properties. It then
 * rebuilds the dynamic sections: stadiums, EU-treated nations, agreements, euro coefficients and
 * manager statuses. Each section is redrawn by its own reload method from the shared currentN
 * field, so load must run before any of them, and unload clears that field again. Text-box
 * bindings use an explicit update trigger, and no code here calls UpdateSource; save passes the
 * page to Common.SaveFields, writes the combo choices onto the nation and asks each generated
 * child control to save itself.
 */
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for nation_information.xaml
    /// </summary>
    internal partial class nation_information : basePage
    {
        public nation_information()
        {
            // Builds the controls declared in the XAML (txtName, the combos, stacks and grids)
            // that every other method here references; they are null until this call has run.
            InitializeComponent();
        }

        /// <summary>
        /// The nation being edited, set by load from the pointer it receives and cleared by unload.
        /// The reload methods and save read it without a null check, so when it is null the
        /// resulting exception is handled by their own try/catch blocks.
        /// </summary>
        private FMRTE_Framework.GameObjects.Nation currentN;

        /// <summary>
        /// Ricarica i testi in lingua nella pagina.
        /// </summary>
        public void reloadLang()
        {
            // TryFindResource returns null when no "lang" resource is in scope, and then nothing
            // changes. Assigning Source makes the XmlDataProvider reload, so XAML text bound to it
            // follows the configured language file under Data/Language in the application's base
            // directory.
            System.Windows.Data.XmlDataProvider objLang = this.TryFindResource("lang") as XmlDataProvider;
            if (objLang != null)
                objLang.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/" + FMRTESettings.Config.Language, UriKind.Absolute);
        }

        public override void load(int ptr)
        {
            try
            {
                // The combos are filled before the nation is read because the SelectedValue
                // assignments further down can only match items that already exist.
                fillCombos();

                // Clearing first means that if the Nation constructor throws, currentN stays null
                // instead of still pointing at the previously loaded nation.
                currentN = null;
                currentN = new FMRTE_Framework.GameObjects.Nation(ptr);

                txtName.Content = currentN.Name;
                txtUID.Text = currentN.ID + "";

                // nullAddress is true when there is no first team to read from: Teams is null,
                // Teams is empty, or its first entry is null. For example, Teams of length 2 with
                // a non-null [0] gives false.
                bool nullAddress;
                if (currentN.Teams != null && currentN.Teams.Length > 0)
                    nullAddress = currentN.Teams[0] == null;
                else nullAddress = true;

                #region bindings
                // Reputation is read from the first team, not from the nation, so the box shows
                // and edits that team's value; without a first team it just shows the text -1 and
                // has no binding set here.
                if (!nullAddress)
                {
                    txtReputation.DataContext = currentN.Teams[0];
                    Binding b = new Binding("Reputation");
                    // With the explicit trigger, edits in the box are not copied to the bound
                    // property on typing or on focus loss; only a call to UpdateSource on the
                    // binding writes them back. The same pattern repeats for every bound text box
                    // below.
                    b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                    txtReputation.SetBinding(TextBox.TextProperty, b);
                }
                else
                    txtReputation.Text = "-1";

                // This and the following bindings use currentN itself as source. Each path is
                // resolved by reflection when the binding activates, so a property renamed on
                // Nation shows an empty box and a binding error rather than a compile error.
                txtEconomy.DataContext = currentN;
                Binding b1 = new Binding("Economy");
                    b1.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                    txtEconomy.SetBinding(TextBox.TextProperty, b1);

                txtYearsToNationality.DataContext = currentN;
                Binding b2 = new Binding("YearsToGainNationality");
                b2.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtYearsToNationality.SetBinding(TextBox.TextProperty, b2);

                txtFIFAPosition.DataContext = currentN;
                Binding b3 = new Binding("FIFAPosition");
                b3.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtFIFAPosition.SetBinding(TextBox.TextProperty, b3);

                txtFIFAPoints.DataContext = currentN;
                Binding b4 = new Binding("FIFAScore");
                b4.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtFIFAPoints.SetBinding(TextBox.TextProperty, b4);

                // A nation without a capital shows an empty label instead of throwing.
                if (currentN.Capital != null)
                    txtCapital.Content = currentN.Capital.Name;
                else
                    txtCapital.Content = String.Empty;

                // cmbContinent uses Name as its SelectedValuePath, so the continent is matched by
                // name; a null continent clears the selection.
                if (currentN.Continent != null)
                    cmbContinent.SelectedValue = currentN.Continent.Name;
                else
                    cmbContinent.SelectedValue = null;

                // SelectedValue is compared with each item's Key, the enum value set up in
                // fillCombos; a value with no matching item leaves the combo without a selection.
                cmbDevelopment.SelectedValue = currentN.Development;
                cmbImportance.SelectedValue = currentN.Importance;
                cmbGainNationalityType.SelectedValue = currentN.GainNationalityType;

                // Each reload method has its own try/catch, so a failure in one section shows an
                // error box but does not stop the other sections or the bindings after them from
                // loading.
                reloadStadiums();
                reloadNationsTreatedAsUE();
                reloadAgreements();
                reloadEuroCoefficients();
                reloadManagerStatus();

                txtAverageAttendence.DataContext = currentN;
                Binding b5 = new Binding("AverageAttendance");
                b5.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtAverageAttendence.SetBinding(TextBox.TextProperty, b5);

                txtMinAttendence.DataContext = currentN;
                Binding b6 = new Binding("MinimumAttendance");
                b6.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtMinAttendence.SetBinding(TextBox.TextProperty, b6);

                txtMaxAttendence.DataContext = currentN;
                Binding b7 = new Binding("MaximumAttendance");
                b7.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtMaxAttendence.SetBinding(TextBox.TextProperty, b7);

                txtFAFinancialPower.DataContext = currentN;
                Binding b8 = new Binding("FaFinancialPower");
                b8.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtFAFinancialPower.SetBinding(TextBox.TextProperty, b8);

                txtYearAffiliatedFIFA.DataContext = currentN;
                Binding b9 = new Binding("YearAffiliatedFIFA");
                b9.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtYearAffiliatedFIFA.SetBinding(TextBox.TextProperty, b9);

                txtYearAffiliatedFederation.DataContext = currentN;
                Binding b10 = new Binding("YearAffiliatedToFederation");
                b10.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtYearAffiliatedFederation.SetBinding(TextBox.TextProperty, b10);

                txtYearAssociationFormed.DataContext = currentN;
                Binding b11 = new Binding("YearAssociationFormed");
                b11.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtYearAssociationFormed.SetBinding(TextBox.TextProperty, b11);

                txtForgeinManagerLikelihood.DataContext = currentN;
                Binding b12 = new Binding("ForgeinManagerLikelihood");
                b12.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtForgeinManagerLikelihood.SetBinding(TextBox.TextProperty, b12);

                txtFAPatience.DataContext = currentN;
                Binding b13 = new Binding("FaPatience");
                b13.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtFAPatience.SetBinding(TextBox.TextProperty, b13);

                txtYouthRating.DataContext = currentN;
                Binding b14 = new Binding("YouthRating");
                b14.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtYouthRating.SetBinding(TextBox.TextProperty, b14);
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including fillCombos and the Nation
                // constructor, ends up here; bindings already set stay in place and the later ones
                // are skipped.
                MessageBox.Show("IOERR", "TITLE_ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Ricarica le nations treated as if they were in EU
        /// </summary>
        private void reloadNationsTreatedAsUE()
        {
            try
            {
                // Clearing first keeps the stack from holding rows of a previously loaded nation;
                // save later iterates these same children.
                stackNationsTreatedAsUE.Children.Clear();
                List<FMRTE_Framework.GameObjects.TreatedAsUEInfo> nations = currentN.NationsTreatedAsUE;
                // A null list leaves the section empty without an error.
                if (nations != null)
                {
                    foreach (FMRTE_Framework.GameObjects.TreatedAsUEInfo nation in nations)
                    {
                        UserControls.userNationsTreatedAsUE uNation = new UserControls.userNationsTreatedAsUE();
                        // Each row control receives only the entry's MemoryAddress through load;
                        // save calls save() on these same controls.
                        uNation.load(nation.MemoryAddress);
                        stackNationsTreatedAsUE.Children.Add(uNation);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("TSVERR", "TITLE_ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex, "Nazioni considerate come Unione Europea");
            }
        }

        /// <summary>
        /// Ricarica la lista degli agreements
        /// </summary>
        private void reloadAgreements()
        {
            try
            {
                // Same build pattern as the EU list: cleared, then one userAgreement per entry,
                // each loaded by its MemoryAddress.
                stackAgreements.Children.Clear();
                List<FMRTE_Framework.GameObjects.AgreementInfo> agreements = currentN.Agreements;
                if (agreements != null)
                {
                    foreach (FMRTE_Framework.GameObjects.AgreementInfo agreement in agreements)
                    {
                        UserControls.userAgreement uAgreement = new UserControls.userAgreement();
                        uAgreement.load(agreement.MemoryAddress);
                        stackAgreements.Children.Add(uAgreement);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("TSVERR", "TITLE_ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex, "Nazioni considerate come Unione Europea");
            }
        }

        /// <summary>
        /// Ricarica la lista degli euro coefficients
        /// </summary>
        private void reloadEuroCoefficients()
        {
            try
            {
                stackEuroCoefficients.Children.Clear();
                List<FMRTE_Framework.GameObjects.EuroCoefficient> euroCoefficients = currentN.EuroCoefficients;
                if (euroCoefficients != null)
                {
                    for (int i = 0; i < euroCoefficients.Count; i++)
                    {
                        UserControls.userEuroCoefficient uEuroCoefficient = new UserControls.userEuroCoefficient();
                        // Besides the address, each control gets its own index and the last index.
                        // For example, three coefficients produce (address, 0, 2), (address, 1, 2)
                        // and (address, 2, 2); an empty list adds nothing.
                        uEuroCoefficient.load(euroCoefficients[i].MemoryAddress, i, euroCoefficients.Count - 1);
                        stackEuroCoefficients.Children.Add(uEuroCoefficient);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("TSVERR", "TITLE_ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex, "Nazioni considerate come Unione Europea");
            }
        }

        /// <summary>
        /// Ricarica la griglia dello stato del manager.
        /// </summary>
        private void reloadManagerStatus()
        {
            try
            {
                gridManagersStatus.Children.Clear();

                // visibility is true only when Teams is null; then nothing is built and
                // grpManagersStatus keeps whatever visibility it already had.
                bool visibility; 

                if (currentN.Teams != null)
                    visibility = false;
                else visibility = true;

                if (!visibility)
                {
                    int num = 0;
                    // The stripe brushes are looked up once per call from the application
                    // resources; a missing key gives null and the row's rectangle is left without
                    // a fill.
                    object primaryColorRow0 = System.Windows.Application.Current.TryFindResource("NationInformationRow0ColorPrimary");
                    object primaryColorRow1 = System.Windows.Application.Current.TryFindResource("NationInformationRow1ColorPrimary");

                    foreach (FMRTE_Framework.GameObjects.Team t in currentN.Teams)
                    {
                        // Only teams with a manager and a ManagerStatus other than -2 get a row.
                        // num counts the rows actually added, so row indexes and stripe colours
                        // follow the added rows, not the positions in Teams.
                        if (t.Manager != null && t.ManagerStatus != -2)
                        {
                            // A RowDefinition with default height is added per row, so the
                            // Grid.SetRow calls below have a row to place the elements in.
                            RowDefinition rowDefinition = new RowDefinition();
                            gridManagersStatus.RowDefinitions.Add(rowDefinition);

                            Label lblTeamName = new Label();
                            TextBox txtInformation = new TextBox();

                            // Fonts, sizes and colours are copied from lblNationName and
                            // txtYearsToNationality, so the generated rows look like those XAML
                            // controls; restyling those two changes these rows as well.
                            lblTeamName.Foreground = lblNationName.Foreground;
                            lblTeamName.FontFamily = lblNationName.FontFamily;
                            lblTeamName.FontSize = lblNationName.FontSize;
                            lblTeamName.Height = lblNationName.Height;

                            txtInformation.Height = txtYearsToNationality.Height;
                            txtInformation.BorderBrush = txtYearsToNationality.BorderBrush;
                            txtInformation.Background = txtYearsToNationality.Background;
                            txtInformation.Foreground = txtYearsToNationality.Foreground;
                            txtInformation.FontFamily = txtYearsToNationality.FontFamily;
                            txtInformation.FontSize = txtYearsToNationality.FontSize;
                            txtInformation.HorizontalAlignment = HorizontalAlignment.Left;

                            Rectangle rectangle = new Rectangle();

                            // (num & 1) picks the stripe: rows 0, 2 and 4 get the Row0 brush, rows
                            // 1 and 3 the Row1 brush. The as Brush cast gives null if the resource
                            // is not a Brush.
                            if ((num & 1) == 0)
                            {
                                if (primaryColorRow0 != null)
                                    rectangle.Fill = primaryColorRow0 as Brush;
                            }
                            else
                            {
                                if (primaryColorRow1 != null)
                                    rectangle.Fill = primaryColorRow1 as Brush;
                            }

                            string txt = String.Empty;

                            // The key includes the team's Type, e.g. Type 3 gives
                            // "Team_Type_3_Comparison_Sex". When that text is "M" it is replaced
                            // by the text under "Team_Type_Comparison_Gender_M"; any other result
                            // is used as is, and an empty result adds nothing.
                            if ((txt = mainFrm.getString("Team_Type_" + t.Type + "_Comparison_Sex")) == "M")
                                txt = mainFrm.getString("Team_Type_Comparison_Gender_M");

                            if (txt.Length > 0)
                                lblTeamName.Content = currentN.Name + ", " + txt;
                            else
                                lblTeamName.Content = currentN.Name;

                            // The final label is the manager, " @ ", the nation name, an optional
                            // ", " plus gender text, and a colon, e.g. "<manager> @ <nation>,
                            // <text>:". t.Manager is turned into text by string concatenation, so
                            // its ToString decides what appears.
                            lblTeamName.Content = t.Manager + " @ " + lblTeamName.Content + ":";

                            // The box shows the team's DisplayItemToShow; because of the explicit
                            // trigger, typing in it does not write back to the team.
                            txtInformation.DataContext = t;
                            Binding bindingInfo = new Binding("DisplayItemToShow");
                            bindingInfo.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                            txtInformation.SetBinding(TextBox.TextProperty, bindingInfo);

                            // The rectangle is added first, so the label and text box added after
                            // it in the same cell draw on top of it. The rectangle spans both
                            // columns as the row background, the text box goes to column 1 and the
                            // label stays in column 0 by default.
                            gridManagersStatus.Children.Add(rectangle);
                            gridManagersStatus.Children.Add(lblTeamName);
                            gridManagersStatus.Children.Add(txtInformation);

                            Grid.SetColumn(txtInformation, 1);
                            Grid.SetRow(rectangle, num);
                            Grid.SetRow(lblTeamName, num);
                            Grid.SetRow(txtInformation, num);

                            Grid.SetColumnSpan(rectangle, 2);

                            ++num;
                        }
                    }

                    // The group is shown only when at least one row was added.
                    if(num > 0)
                        grpManagersStatus.Visibility = Visibility.Visible;
                    else
                        grpManagersStatus.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("TSVERR", "TITLE_ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex, "Nazioni considerate come Unione Europea");
            }
        }

        /// <summary>
        /// Ricarica la griglia con gli stadi
        /// </summary>
        private void reloadStadiums()
        {
            try
            {
                // num is both the next row index and the count of stadium rows; it decides the
                // stripe colour and, at the end, whether grpStadiuns is shown.
                int num = 0;
                object borderStyle = System.Windows.Application.Current.TryFindResource("BorderHyperLink");
                SolidColorBrush normalForeground = System.Windows.Application.Current.TryFindResource("GeneralForegroundBrush") as SolidColorBrush;
                object primaryColorRow0 = System.Windows.Application.Current.TryFindResource("NationInformationRow0ColorPrimary");
                object primaryColorRow1 = System.Windows.Application.Current.TryFindResource("NationInformationRow1ColorPrimary");
                object changeButtonStyle = System.Windows.Application.Current.TryFindResource("NationInformationForeground");

                // Rows, columns and children are all cleared because this method runs again after
                // a stadium change and rebuilds the whole grid.
                gridStadiuns.RowDefinitions.Clear();
                gridStadiuns.ColumnDefinitions.Clear();
                gridStadiuns.Children.Clear();

                ColumnDefinition col1 = new ColumnDefinition();
                ColumnDefinition col2 = new ColumnDefinition();
                ColumnDefinition col3 = new ColumnDefinition();

                // Column 0 holds the team label and column 1 the stadium button, and the two share
                // the width equally; column 2 is a fixed 20-pixel column for the change button.
                col1.Width = new GridLength(1, GridUnitType.Star);
                col2.Width = new GridLength(1, GridUnitType.Star);
                col3.Width = new GridLength(20, GridUnitType.Pixel);

                gridStadiuns.ColumnDefinitions.Add(col1);
                gridStadiuns.ColumnDefinitions.Add(col2);
                gridStadiuns.ColumnDefinitions.Add(col3);

                // Teams is iterated without a null check; if it is null, the loop throws and the
                // catch below shows the error box.
                foreach (FMRTE_Framework.GameObjects.Team t in currentN.Teams)
                {
                    // Teams whose Stadium is null or has a MemoryAddress of 0 or less get no row,
                    // so no stadium can be set for them from this grid.
                    if (t.Stadium != null && t.Stadium.MemoryAddress > 0)
                    {
                        RowDefinition row = new RowDefinition();
                        row.Height = new GridLength(21, GridUnitType.Pixel);
                        gridStadiuns.RowDefinitions.Add(row);

                        Rectangle rect = new Rectangle();

                        if ((num & 1) == 0)
                        {
                            if (primaryColorRow0 != null)
                                rect.Fill = primaryColorRow0 as Brush;
                        }
                        else
                        {
                            if (primaryColorRow1 != null)
                                rect.Fill = primaryColorRow1 as Brush;
                        }

                        gridStadiuns.Children.Add(rect);
                        Grid.SetRow(rect, num);
                        Grid.SetColumnSpan(rect, 4);

                        Button stadiatName = new Button();

                        if (normalForeground != null)
                            stadiatName.Foreground = normalForeground;
                        // The Stadium object stored in Tag is read back by
                        // clkLbl_StadiumName_Click to open that stadium's tab.
                        stadiatName.Tag = t.Stadium;
                        if (borderStyle != null)
                            stadiatName.Style = borderStyle as Style;
                        stadiatName.Content = t.Stadium.Name;
                        stadiatName.Click += clkLbl_StadiumName_Click;
                        gridStadiuns.Children.Add(stadiatName);
                        Grid.SetRow(stadiatName, num);
                        Grid.SetColumn(stadiatName, 1);

                        Label lblTeam = new Label();

                        if (normalForeground != null)
                            lblTeam.Foreground = normalForeground;

                        sbyte textCode = t.Type;

                        string txt = String.Empty;

                        // Same gender-text rule as in reloadManagerStatus, here appended to the
                        // club's short name, e.g. "<club>, <text>".
                        if ((txt = mainFrm.getString("Team_Type_" + textCode + "_Comparison_Sex")) == "M")
                            txt = mainFrm.getString("Team_Type_Comparison_Gender_M");


                        if (txt.Length > 0)
                            lblTeam.Content = t.Club.ShortName + ", " + txt;
                        else
                            lblTeam.Content = t.Club.ShortName;

                        gridStadiuns.Children.Add(lblTeam);
                        Grid.SetColumn(lblTeam, 0);
                        Grid.SetRow(lblTeam, num);

                        Button btnChange = new Button();
                        if (changeButtonStyle != null)
                            btnChange.Style = changeButtonStyle as Style;
                        // The change button carries the Team rather than the stadium, because
                        // btnChangeStadium_Click needs the team to assign the new stadium to it.
                        btnChange.Tag = t;
                        btnChange.Click += btnChangeStadium_Click;
                        gridStadiuns.Children.Add(btnChange);
                        Grid.SetColumn(btnChange, 2);
                        Grid.SetRow(btnChange, num);

                        ++num;
                    }
                }
                // With no qualifying team, the whole group is collapsed rather than shown empty.
                if (num == 0)
                    grpStadiuns.Visibility = Visibility.Collapsed;
                else
                    grpStadiuns.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                MessageBox.Show("TSVERR", "TITLE_ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Gestisce il click sul nome di uno stadio
        /// </summary>
        private void clkLbl_StadiumName_Click(object sender, RoutedEventArgs e)
        {
            object resNotFound = System.Windows.Application.Current.TryFindResource("NoteNameNotFound");

            if (sender is Button)
            {
                Button btn = (Button)sender;

                // The tab opens only when the main window is a mainFrm and the button has a Tag;
                // otherwise the click does nothing. This handler has no try/catch, so an exception
                // from genericAddTabItem is not caught here.
                if(System.Windows.Application.Current.MainWindow is mainFrm && btn.Tag != null)
                    ((mainFrm)System.Windows.Application.Current.MainWindow).genericAddTabItem(btn.Tag, true);
            }
        }

        /// <summary>
        /// Gestisce il click sul pulsante per la selezione del nuovo stadio
        /// </summary>
        private void btnChangeStadium_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Button)
                {
                    Button btn = (Button)sender;

                    // A new search dialog is created on each click, given its title and info text
                    // and limited to stadium search before being shown modally.
                    FMRTE_GUI.windows.wnd_searchNames w = new windows.wnd_searchNames();
                    w.lblTitle.Content = mainFrm.getString("TITLE_DLG_CHANGE_STADIUM");
                    w.lblInfo.Content = mainFrm.getString("INFO_SEARCH_STADIUM");
                    w.searchType = windows.wnd_searchNames.SearchType.Stadiums;
                    // The change applies only when the dialog returns true and returnObj holds an
                    // int, which is taken as the stadium ID; cancelling, or any other type, leaves
                    // the team unchanged.
                    if (w.ShowDialog() == true && w.returnObj is int)
                    {
                        int stadiumID = (int)w.returnObj;

                        FMRTE_Framework.GameObjects.Team t = (FMRTE_Framework.GameObjects.Team)btn.Tag;
                        // The new Stadium is assigned to the team at once, not in save, and
                        // reloadStadiums then rebuilds the grid so the row shows the new name.
                        t.Stadium = new FMRTE_Framework.GameObjects.Stadium(stadiumID);
                        reloadStadiums();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike load, save and the reload methods, this handler only shows the raw
                // exception message and writes no error log.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Salva le modifiche
        /// </summary>
        public override string save()
        {
            try
            {
                // Common.SaveFields receives 0 and the page itself, and runs before the combo and
                // child-control writes below; nothing else in this file pushes the
                // explicit-trigger text boxes back to their sources.
                FMRTE_Framework.Converters.Common.SaveFields(0, this);

                #region Tempo in Nazionale e comboboxes
                // If a combo has no selection, its SelectedValue is null and the unboxing cast
                // throws, which sends save into its catch with an empty result.
                currentN.Importance = (FMRTE_Framework.GameObjects.CountryImportance)cmbImportance.SelectedValue;
                currentN.Development = (FMRTE_Framework.GameObjects.CountryDevelopment)cmbDevelopment.SelectedValue;
                currentN.GainNationalityType = (FMRTE_Framework.GameObjects.GainNationalityType)cmbGainNationalityType.SelectedValue;
                #endregion

                #region EuroCoefficients
                // foreach casts each child to userEuroCoefficient. reloadEuroCoefficients is the
                // only code in this file that adds children to this stack; a child of any other
                // type would throw InvalidCastException.
                foreach (UserControls.userEuroCoefficient euroCoefficient in stackEuroCoefficients.Children)
                {
                    if (euroCoefficient != null)
                        euroCoefficient.save();
                }
                #endregion

                #region Agreements
                foreach (UserControls.userAgreement agreement in stackAgreements.Children)
                {
                    if (agreement != null)
                        agreement.save();
                }
                #endregion

                #region Nations treated as UE
                foreach (UserControls.userNationsTreatedAsUE nationTreatedAsUE in stackNationsTreatedAsUE.Children)
                {
                    if (nationTreatedAsUE != null)
                        nationTreatedAsUE.save();
                }
                #endregion

                // Success returns the localized confirmation text and failure returns an empty
                // string, so a caller can tell the two apart by the result.
                return mainFrm.getString("SavedChangesAndSaved");
            }
            catch (Exception ex)
            {
                // An exception from SaveFields, a cast or a child save skips the remaining steps;
                // writes already made before it stay applied.
                MessageBox.Show("CANNOT_CHANGE_GAME_TYPE", "TITLE_ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
                return String.Empty;
            }
        }

        /// <summary>
        /// Riempie le combo box
        /// </summary>
        private void fillCombos()
        {
            // cmbContinent holds the Continent objects from ObjectManager.Continents and shows and
            // selects them by Name.
            foreach (FMRTE_Framework.GameObjects.Continent continent in FMRTE_Framework.DataManagment.ObjectManager.Continents)
                cmbContinent.Items.Add(continent);
            cmbContinent.DisplayMemberPath = "Name";
            cmbContinent.SelectedValuePath = "Name";

            // The three enum combos are cleared first, so each load rebuilds them.
            cmbDevelopment.Items.Clear();
            // Each enum combo holds KeyValuePair items: Key is the enum value that load selects
            // and save reads back, and Value is the localized text shown. The order of the Add
            // calls is the display order.
            cmbDevelopment.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.CountryDevelopment, string>(FMRTE_Framework.GameObjects.CountryDevelopment.Developed, mainFrm.getString("FULLY_DEVELOPPED_COUNTRY")));
            cmbDevelopment.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.CountryDevelopment, string>(FMRTE_Framework.GameObjects.CountryDevelopment.Developing, mainFrm.getString("DEVELOPPING_COUNTRY")));
            cmbDevelopment.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.CountryDevelopment, string>(FMRTE_Framework.GameObjects.CountryDevelopment.Undeveloped, mainFrm.getString("NOT_DEVELOPPED_COUNTRY")));

            cmbImportance.Items.Clear();
            cmbImportance.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.CountryImportance, string>(FMRTE_Framework.GameObjects.CountryImportance.VeryHigh, mainFrm.getString("VERY_IMPORTANT_COUNTRY")));
            cmbImportance.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.CountryImportance, string>(FMRTE_Framework.GameObjects.CountryImportance.High, mainFrm.getString("IMPORTANT_COUNTRY")));
            cmbImportance.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.CountryImportance, string>(FMRTE_Framework.GameObjects.CountryImportance.Low, mainFrm.getString("UNIMPORTANT_COUNTRY")));
            cmbImportance.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.CountryImportance, string>(FMRTE_Framework.GameObjects.CountryImportance.VeryLow, mainFrm.getString("UNDERRATED_COUNTRY")));

            cmbGainNationalityType.Items.Clear();
            cmbGainNationalityType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.GainNationalityType, string>(FMRTE_Framework.GameObjects.GainNationalityType.Automatic, mainFrm.getString("CONTINUOUS_BANNED_INTERNATIONAL_PLAYER", "continuous")));
            cmbGainNationalityType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.GainNationalityType, string>(FMRTE_Framework.GameObjects.GainNationalityType.OnRequest, mainFrm.getString("ACCUMULATIVE_BANNED_INTERNATIONAL_PLAYER", "accumulative")));

            // DisplayMemberPath shows each pair's text, and SelectedValuePath makes SelectedValue
            // the enum Key.
            cmbGainNationalityType.DisplayMemberPath = "Value";
            cmbGainNationalityType.SelectedValuePath = "Key";

            cmbDevelopment.DisplayMemberPath = "Value";
            cmbDevelopment.SelectedValuePath = "Key";

            cmbImportance.DisplayMemberPath = "Value";
            cmbImportance.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Scarica le informazioni dall'oggetto e libera la memoria
        /// </summary>
        public override void unload()
        {
            // After this, the reload methods and save have no nation to read until load runs
            // again.
            currentN = null;
            base.unload();
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
