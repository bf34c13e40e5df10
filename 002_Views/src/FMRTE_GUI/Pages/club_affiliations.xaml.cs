/*
 * Edits a club's affiliations: the selected row's parent and feeder clubs, main type, start date,
 * benefit flags and annual fee. load wraps the club at a pointer, fills the type combo and benefit
 * checkboxes, and lists one row per affiliation. Selecting row 0 raises SelectionChanged, which
 * calls showAff to copy that affiliation into the controls. save writes them back to the
 * affiliation at the list's selected index, so the list must keep the order of
 * currentC.Affiliations. The parentAdd and feederAdd fields carry club picks from the search
 * dialogs to save, and each row change clears them.
 */
namespace FMRTE_GUI.Pages {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using FMRTE_Framework.Converters;
    using FMRTE_Framework.GameObjects;
    using FMRTE_GUI.UserControls;
    using FMRTE_GUI.windows;
    
    
    /// <summary>
    /// Interaction logic for club_affiliations.xaml
    /// </summary>
    internal partial class club_affiliations : basePage {
        
        /// <summary>
        /// Address of the feeder club picked through the search dialog for the selected row, or -1
        /// when nothing has been picked since the last load or row change.
        /// </summary>
        private int feederAdd = -1;
        
        /// <summary>
        /// Address of the parent club picked through the search dialog, following the same -1 rule
        /// as feederAdd.
        /// </summary>
        private int parentAdd = -1;
        
        private Club currentC;
        
        /// <summary>
        /// Rows bound to listAffClubs, one per affiliation and in the same order as
        /// currentC.Affiliations, so a list index is also an affiliation index.
        /// </summary>
        private List<AffiliationUI> affiliations = null;
        
        public club_affiliations() {
            this.InitializeComponent();
        }
        
        public override void load(int ptr) {
            try {
                this.currentC = new Club(ptr);
                // The combo and checkboxes must exist before a row is selected, because showAff
                // selects into them.
                this.fillCombos();
                this.parentAdd = -1;
                this.feederAdd = -1;
                // WPF throws if Items is modified while ItemsSource is set, so the source is
                // unbound before the list is cleared.
                this.listAffClubs.ItemsSource = null;
                if ((this.listAffClubs.ItemsSource == null)) {
                    this.listAffClubs.Items.Clear();
                }
                // With no affiliations the list stays empty, no row is selected, and the controls
                // keep whatever they showed before.
                if ((this.currentC.Affiliations.Count > 0)) {
                    this.affiliations = new List<AffiliationUI>();
                    foreach (Affiliation a in this.currentC.Affiliations) {
                        // Each row names the other club: when the current club is not the parent,
                        // the row is a Parent row showing the parent club; otherwise the current
                        // club is the parent and the row shows the feeder.
                        if ((this.currentC.MemoryAddress != a.ParentClubAddress)) {
                            this.affiliations.Add(new AffiliationUI(a, AffType.Parent, a.ParentClub));
                        }
                        else {
                            this.affiliations.Add(new AffiliationUI(a, AffType.Feeder, a.FeederClub));
                        }
                    }
                    this.listAffClubs.ItemsSource = this.affiliations;
                    if ((this.listAffClubs.Items.Count >= 1)) {
                        // Setting the index raises listAffClubs_SelectionChanged, which fills the
                        // editors through showAff.
                        this.listAffClubs.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex) {
                mainFrm.displayErrorMessage(ex, ex.Message, "badAffiliation");
                mainFrm.createErrorLog(ex);
            }
        }
        
        public override string save() {
            int selected;
            DateTime parsedDate;
            if ((this.currentC.Affiliations != null)) {
                selected = this.listAffClubs.SelectedIndex;
                // With no row selected nothing is written, but the success text is still returned.
                if ((selected > -1)) {
                    // The text is parsed as en-GB, day first, matching the dd-MM-yyyy format
                    // showAff writes; if parsing fails the stored start date is left unchanged.
                    if (DateTime.TryParse(startDate.Text, CultureInfo.CreateSpecificCulture("en-GB"), System.Globalization.DateTimeStyles.None, out parsedDate)) {
                        this.currentC.Affiliations[selected].StartDate = parsedDate;
                    }
                    this.currentC.Affiliations[selected].Type = this.getMainBenefictVal();
                    this.currentC.Affiliations[selected].GetBenefits = (Benefits)this.getBenefitsVal();
                    Common.SaveFields(0, this);
                    // parentAdd and feederAdd stay -1 until a club is picked, and only positive
                    // addresses are written. Both load and a row change reset them, so a pick
                    // is written only to the row it was made for.
                    if ((this.parentAdd > 0)) {
                        this.currentC.Affiliations[selected].ParentClubAddress = (uint)this.parentAdd;
                    }
                    if ((this.feederAdd >0)) {
                        this.currentC.Affiliations[selected].FeederClubAddress = (uint)this.feederAdd;
                    }
                }
            }
            return mainFrm.getString("txtSuccessfullySaved"); 
        }
        
        /// <summary>
        /// Unboxing a null SelectedItem into the pair throws, so with nothing selected the catch
        /// returns SubTeam.
        /// </summary>
        private AffiliationType getMainBenefictVal() {
            try {
                KeyValuePair<AffiliationType, string> v = (KeyValuePair<AffiliationType, string>)(this.cmbMainBenefit.SelectedItem);
                return v.Key;
            }
            catch (Exception ex) {
                return AffiliationType.SubTeam;
            }
        }
        
        /// <summary>
        /// Builds the benefit bitmask from the checked boxes, using each box's Tag as a bit
        /// position; any exception gives 0.
        /// </summary>
        private int getBenefitsVal() {
            int selection = 0;
            try {
                for (int i = 0; (i < this.cksAffsBenefits.Items.Count); i++) {
                    if (((cksAffsBenefits.Items[i] is CheckBox) 
                                && ((cksAffsBenefits.Items[i] as CheckBox).IsChecked ?? false))) {
                        int val = (int)(cksAffsBenefits.Items[i] as CheckBox).Tag;
                        // Each Tag is a bit position, so checking Youth (0) and Trial (2) gives 1
                        // | 4 = 5; two boxes with the same Tag set their bit once. Math.Pow returns
                        // a double, hence the cast.
                        selection = (selection | (int)(Math.Pow(2, val)));
                    }
                }
                return selection;
            }
            catch (Exception ex) {
                return 0;
            }
        }
        
        /// <summary>
        /// Resets the list to a single header row with the picture hidden and two disabled labels
        /// holding the type and target captions.
        /// </summary>
        private void initList() {
            this.listAffClubs.Items.Clear();
            searchListBoxItem item = new searchListBoxItem();
            SolidColorBrush a = (SolidColorBrush)(Application.Current.FindResource("InactiveGamePanelBackground"));
            item.Background = a;
            item.pic.Visibility = Visibility.Collapsed;
            item.lblText2.IsEnabled = false;
            item.lblClub.IsEnabled = false;
            item.lblText2.Content = mainFrm.getString("txtAffType");
            item.lblClub.Content = mainFrm.getString("txtTo");
            this.listAffClubs.Items.Add(item);
        }
        
        private void fillCombos() {
            this.cmbMainBenefit.Items.Clear();
            // Each item pairs the enum value with a label whose key is "txt" plus the enum name
            // plus "Affiliation", for example txtSubTeamAffiliation, with the enum name passed as
            // the second argument.
            foreach (AffiliationType t in Enum.GetValues(typeof(AffiliationType))) {
                this.cmbMainBenefit.Items.Add(new KeyValuePair<AffiliationType, string>(t, mainFrm.getString(("txt" + (t + "Affiliation")), t.ToString())));
            }
            // The combo shows Value but uses Key as its SelectedValue, so showAff can select an
            // entry by assigning the affiliation's Type.
            this.cmbMainBenefit.DisplayMemberPath = "Value";
            this.cmbMainBenefit.SelectedValuePath = "Key";
            this.cksAffsBenefits.Items.Clear();
            CheckBox item = new CheckBox();
            // Tags are bit positions in the benefits mask that getBenefitsVal and selectBenefits
            // both use.
            item.Tag = 0;
            item.Content = mainFrm.getString("txtYouth");
            this.cksAffsBenefits.Items.Add(item);
            item = new CheckBox();
            item.Tag = 1;
            item.Content = mainFrm.getString("txtLoan");
            this.cksAffsBenefits.Items.Add(item);
            item = new CheckBox();
            item.Tag = 2;
            item.Content = mainFrm.getString("txtTrial");
            this.cksAffsBenefits.Items.Add(item);
            item = new CheckBox();
            item.Tag = 3;
            item.Content = mainFrm.getString("txtNonSenior");
            this.cksAffsBenefits.Items.Add(item);
            item = new CheckBox();
            item.Tag = 4;
            item.Content = mainFrm.getString("txtYouthBalanced", "Only Youth Balanced");
            this.cksAffsBenefits.Items.Add(item);
            item = new CheckBox();
            // This box shares bit 4 with the previous one, so showAff checks both or neither, and
            // checking either one sets the same bit.
            item.Tag = 4;
            item.Content = mainFrm.getString("txtFairBalanced", "Only Fair Balanced");
            this.cksAffsBenefits.Items.Add(item);
            item = new CheckBox();
            item.Tag = 5;
            item.Content = mainFrm.getString("txtHomeNations", "Home Nations");
            this.cksAffsBenefits.Items.Add(item);
            item = new CheckBox();
            item.Tag = 8;
            item.Content = mainFrm.getString("txtUnregistered");
            this.cksAffsBenefits.Items.Add(item);
            item = new CheckBox();
            item.Tag = 9;
            item.Content = mainFrm.getString("txtYouthLimit");
            this.cksAffsBenefits.Items.Add(item);
            item = new CheckBox();
            item.Tag = 11;
            item.Content = mainFrm.getString("txtNoLongerAffli");
            this.cksAffsBenefits.Items.Add(item);
            // TryFindResource returns null rather than throwing when the key is missing, in which
            // case the checkboxes keep their default foreground.
            SolidColorBrush whiteBrush = (Application.Current.TryFindResource("GameMainWhiteColor") as SolidColorBrush);
            if ((whiteBrush != null)) {
                for (int i = 0; (i 
                            < cksAffsBenefits.Items.Count); i++) {
                    (cksAffsBenefits.Items[i] as CheckBox).Foreground = whiteBrush;
                }
            }
        }
        
        /// <summary>
        /// Selects the combo entry whose key equals val; when there is no match it appends an
        /// "Unknown Option" entry for the value and selects it.
        /// </summary>
        private void selectMainBenefit(short val) {
            bool found = false;
            for (int i = 0; (i < this.cmbMainBenefit.Items.Count); i++) {
                KeyValuePair<short, string> tmp = ((KeyValuePair<short, string>)(this.cmbMainBenefit.Items[i]));
                if ((tmp.Key == val)) {
                    this.cmbMainBenefit.SelectedIndex = i;
                    found = true;
                    break;
                }
            }
            if (!found) {
                this.cmbMainBenefit.Items.Add(new KeyValuePair<short, string>(val, ("Unknown Option; " + val)));
                this.cmbMainBenefit.SelectedIndex = (this.cmbMainBenefit.Items.Count - 1);
            }
        }
        
        private void selectBenefits(int val) {
            // BitArray numbers bits from the least significant bit of the first byte, so on a
            // little-endian machine index n is bit n of val; for example 5 checks the boxes tagged
            // 0 and 2.
            byte[] bytes = BitConverter.GetBytes(val);
            BitArray benefits = new BitArray(bytes);
            // Every box is cleared first so that checks left over from the previously shown
            // affiliation are removed.
            for (int j = 0; (j < this.cksAffsBenefits.Items.Count); j++) {
                (cksAffsBenefits.Items[j] as CheckBox).IsChecked = false;
            }
            for (int i = 0; (i < this.cksAffsBenefits.Items.Count); i++) {
                int tag = ((int)((cksAffsBenefits.Items[i] as CheckBox).Tag));
                // Tags run up to 11, which is within the 32 bits of an int.
                if (benefits[tag]) {
                    (cksAffsBenefits.Items[i] as CheckBox).IsChecked = true;
                }
            }
        }
        
        /// <summary>
        /// Adds a list row for the club at ptr, with its nation's flag from the current theme; type
        /// 'p' labels it as a parent club and any other character as a feeder club.
        /// </summary>
        public void addItem(int ptr, char type) {
            try {
                searchListBoxItem item = new searchListBoxItem();
                Club c = new Club(ptr);
                item.indexLblName = new KeyValuePair<int, char>(ptr, 'c');
                item.lblText2.Content = c.Name;
                BitmapImage logo = new BitmapImage();
                logo.BeginInit();
                // The flag path is the theme folder plus Flags\Normal\flags_ followed by the
                // nation ID and .png, for example flags_12.png for nation 12.
                logo.UriSource = new Uri((mainFrm.CurrentThemePath + ("\\Flags\\Normal\\flags_" + (c.Nation.ID + ".png"))), UriKind.Absolute);
                logo.EndInit();
                item.pic.Source = logo;
                if ((type == 'p')) {
                    item.lblClub.Content = mainFrm.getString("txtParentClub");
                }
                else {
                    item.lblClub.Content = mainFrm.getString("txtFeederClub");
                }
                item.lblClub.IsEnabled = false;
                item.lblText2.IsEnabled = false;
                // Rows added when the count is even (the 1st, 3rd and so on) get a white
                // background at 35% opacity, which stripes the list.
                if (((this.listAffClubs.Items.Count & 1) 
                            == 0)) {
                    item.Background = new SolidColorBrush(Colors.White);
                    item.Background.Opacity = 0.35;
                }
                this.listAffClubs.Items.Add(item);
            }
            catch (Exception ex) {
                MessageBox.Show(("Error" + ex.Message));
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Picks a feeder club for the selected row; only the label changes now, and the address is
        /// written by save unless the row changes first.
        /// </summary>
        private void BtnFeederClub_click(object sender, RoutedEventArgs e) {
            try {
                if ((this.listAffClubs.SelectedIndex >= 0)) {
                    FMRTE_GUI.windows.wnd_searchNames wnd = new FMRTE_GUI.windows.wnd_searchNames();
                    wnd.lblTitle.Content = mainFrm.getString("txtClubSearch");
                    wnd.lblInfo.Content = mainFrm.getString("txtClickToSelect");
                    wnd.searchType = FMRTE_GUI.windows.wnd_searchNames.SearchType.Clubs;
                    if ((wnd.ShowDialog() == true)) {
                        // Only an int result is taken as a club address; any other result leaves
                        // feederAdd unchanged.
                        if ((wnd.returnObj is int)) {
                            int address = ((int)(wnd.returnObj));
                            lblFeederClub.Content = new Club(address).Name;
                            this.feederAdd = address;
                        }
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Parent-club counterpart of BtnFeederClub_click, storing the picked address in parentAdd.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e) {
            try {
                if ((this.listAffClubs.SelectedIndex >= 0)) {
                    FMRTE_GUI.windows.wnd_searchNames wnd = new FMRTE_GUI.windows.wnd_searchNames();
                    wnd.lblTitle.Content = mainFrm.getString("txtParentClubSearch");
                    wnd.lblInfo.Content = mainFrm.getString("txtClickToSelect");
                    wnd.searchType = FMRTE_GUI.windows.wnd_searchNames.SearchType.Clubs;
                    if ((wnd.ShowDialog() == true)) {
                        if ((wnd.returnObj is int)) {
                            int address = ((int)(wnd.returnObj));
                            lblParentClub.Content = new Club(address).Name;
                            this.parentAdd = address;
                        }
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void listAffClubs_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Picks belong to the row they were made on, so they are dropped when the selection
            // moves to another row.
            this.parentAdd = -1;
            this.feederAdd = -1;
            if ((this.listAffClubs.SelectedIndex >= 0)) {
                this.showAff(listAffClubs.SelectedIndex);
            }
        }
        
        /// <summary>
        /// Copies one affiliation into the editors; the index must be valid for
        /// currentC.Affiliations, which holds while the list was built from it.
        /// </summary>
        private void showAff(int index) {
            if (((this.currentC.Affiliations.Count > 0) 
                        && (this.currentC.Affiliations[index] != null))) {
                lblFeederClub.Content = this.currentC.Affiliations[index].FeederClub.Name;
                lblParentClub.Content = this.currentC.Affiliations[index].ParentClub.Name;
                this.cmbMainBenefit.SelectedValue = this.currentC.Affiliations[index].Type;
                startDate.Text = this.currentC.Affiliations[index].StartDate.ToString("dd-MM-yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-GB"));
                this.selectBenefits((int)this.currentC.Affiliations[index].GetBenefits);
                // The fee box is rebound for each row; with an Explicit trigger, typed text
                // reaches AnnualPayment only when the binding's UpdateSource is called.
                this.txtAnnualFee.DataContext = this.currentC.Affiliations[index];
                Binding b = new Binding("AnnualPayment");
                b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                this.txtAnnualFee.SetBinding(TextBox.TextProperty, b);
                // The currency symbol is shown next to the fee box.
                this.lblAnnualFeeSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            }
        }
    }
}
