namespace WelnoRia.Pages
{
    using FMRTE_Framework.Converters;
    using FMRTE_Framework.DataManagment;
    using FMRTE_Framework.GameObjects;
    using WelnoRia;
    using WelnoRia.windows;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Shapes;

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public class official_information : basePage, IComponentConnector
    {
        public FMRTE_Framework.GameObjects.Official currentO;
        private bool isGamer;
        private FMRTE_Framework.GameObjects.City changedCity;
        internal official_information Page;
        internal Grid LayoutRoot;
        internal GroupBox grpInfo;
        internal Grid firstNameGrid;
        internal TextBox txtFirstName;
        internal Button btnChangeFirstName;
        internal Label lblFirstName;
        internal Grid lastNameGrid;
        internal Button btnChangeLastName;
        internal TextBox txtLastName;
        internal Label lblLastName;
        internal Grid commonNameGrid;
        internal Button btnChangeCommonName;
        internal TextBox txtCommonName;
        internal Label lblCommonName;
        internal Label lblNationality;
        internal ComboBox cmbNations;
        internal Label lblBorn;
        internal Label lblIntCapsAndGoals;
        internal TextBox txtBorn;
        internal TextBox txtUID;
        internal TextBox txtCityOfBirth;
        internal Button btnChangeCity;
        internal GroupBox grpOfficialData;
        internal TextBox txtCA;
        internal TextBox txtPA;
        internal TextBox txtRep;
        internal TextBox txtCoachAttMental;
        internal TextBox txtCoachAttPlayer;
        internal TextBox txtAllowingFlow;
        internal TextBox txtDiscipline;
        internal TextBox txtImpMatches;
        internal TextBox txtPressure;
        internal TextBox txtRefereeing;
        internal TextBox txtRunningLine;
        internal TextBox txtTimeKeeping;
        internal CheckBox chkFIFAOfficial;
        internal CheckBox chkContinentalOfficial;
        internal CheckBox chkAssistantRefereeOnly;
        private bool _contentLoaded;

        public official_information()
        {
            this.InitializeComponent();
        }

        public void reloadLang()
        {
            XmlDataProvider resource = base.TryFindResource("langBinding") as XmlDataProvider;
            if (resource != null)
            {
                resource.Source = new Uri("pack://siteoforigin:,,,/Languages/" + FMRTE_Framework.Settings.FMRTESettings.Config.Language, UriKind.Absolute);
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }

        #region Official Info
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is System.Windows.Controls.TextBox)
            {
                e.Handled = !Common.PositiveAndNegativeNumbersValidator(e.Text, (sender as System.Windows.Controls.TextBox).CaretIndex);
                base.OnPreviewTextInput(e);
            }
        }

        private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox)
            {
                e.Handled = !Common.PositiveOnlyNumbersValidator(e.Text);
                base.OnPreviewTextInput(e);
            }
        }

        private void btnChangeFirstName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames names = new wnd_searchNames();
                names.lblTitle.Content = base.mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeFirstName/@Name");
                names.lblInfo.Content = base.mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");
                names.searchType = wnd_searchNames.SearchType.PlayersNames;
                if (names.ShowDialog().GetValueOrDefault() && (names.returnObj is int))
                {
                    this.currentO.FirstNameAddress = (int) names.returnObj;
                    this.txtFirstName.Text = this.currentO.FirstName;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void btnChangeLastName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames names = new wnd_searchNames();
                names.lblTitle.Content = base.mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeLastName/@Name");
                names.lblInfo.Content = base.mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");
                names.searchType = wnd_searchNames.SearchType.PlayersNames;
                if (names.ShowDialog().GetValueOrDefault() && (names.returnObj is int))
                {
                    this.currentO.LastNameAddress = (int) names.returnObj;
                    this.txtLastName.Text = this.currentO.LastName;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void btnChangeCommonName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames names = new wnd_searchNames();
                names.lblTitle.Content = base.mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeCommonName/@Name");
                names.lblInfo.Content = base.mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");
                names.searchType = wnd_searchNames.SearchType.PlayersNames;
                if (names.ShowDialog().GetValueOrDefault() && (names.returnObj is int))
                {
                    this.currentO.NickNameAddress = (int) names.returnObj;
                    this.txtCommonName.Text = this.currentO.Nickname;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void TextBoxCurrency_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbox = sender as TextBox;
            int spos = tbox.CaretIndex;
            int olen = tbox.Text.Length;
            System.Windows.Input.KeyConverter kc = new System.Windows.Input.KeyConverter();
            string value = tbox.Text;

            value = value.Replace(".", "");
            value = value.Replace("€", "");
            value = value.Replace("£", "");
            value = value.Replace("$", "");
            value = value.Replace(" ", "");
            for (int i = 0; i <= value.Length - 1; i++)
            {
                if (!Char.IsDigit( value[i]))
                {
                    if (i == 0 && value[i] != '-')
                        value = value.Remove(i, 1);
                    else if (i > 0)
                        value = value.Remove(i, 1);
                }
            }
            Double dbl = 0;
            Double.TryParse(value, out dbl);

            if (value != "")
                value = string.Format("{0:#,#.###}", dbl);
            else
                value = "0";
            tbox.Text = value + Common.GetCurrentCurrencySymb();


            int nslen = tbox.Text.Length;
            int npos = spos + (nslen - olen);

            if (npos >= 0)
                tbox.CaretIndex = npos;
            else
                tbox.CaretIndex = 0;

            e.Handled = true;
        }

        private void TextBoxHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbox = sender as TextBox;
            int spos = tbox.CaretIndex;
            int olen = tbox.Text.Length;
            System.Windows.Input.KeyConverter kc = new System.Windows.Input.KeyConverter();
            string value = tbox.Text;

            value = value.Replace("cm", "");
            for (int i = 0; i <= value.Length - 1; i++)
            {
                if (!Char.IsDigit(value, i))
                {
                    value = value.Remove(i, 1);
                }
            }
            if (value == "")
                value = "0";
            tbox.Text = value + "cm";

            int nslen = tbox.Text.Length;
            int npos = spos + (nslen - olen);

            if (npos >= 0)
                tbox.CaretIndex = npos;
            else
                tbox.CaretIndex = 0;

            e.Handled = true;
        }

        private void TextBoxWeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbox = sender as TextBox;
            int spos = tbox.CaretIndex;
            int olen = tbox.Text.Length;
            System.Windows.Input.KeyConverter kc = new System.Windows.Input.KeyConverter();
            string value = tbox.Text;

            value = value.Replace("Kg", "");
            for (int i = 0; i <= value.Length - 1; i++)
            {
                if (!Char.IsDigit(value, i))
                {
                    value = value.Remove(i, 1);
                }
            }
            if (value == "")
                value = "0";
            tbox.Text = value + "Kg";

            int nslen = tbox.Text.Length;
            int npos = spos + (nslen - olen);

            if (npos >= 0)
                tbox.CaretIndex = npos;
            else
                tbox.CaretIndex = 0;

            e.Handled = true;
        }

        private void fillNationsCombo()
        {
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> list = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>>();
            this.cmbNations.ItemsSource = null;
            this.cmbNations.Items.Clear();
            cmbNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            this.cmbNations.DisplayMemberPath = "Name";
            this.cmbNations.SelectedValuePath = "ID";
        }

        public override void load(int ptr)
        {
            this.currentO = new FMRTE_Framework.GameObjects.Official(ptr);
            this.reloadLang();
            this.fillNationsCombo();
            this.startBinding();
        }

        private void startBinding()
        {
            try
            {
                this.txtFirstName.Text = this.currentO.FirstName;
                this.txtLastName.Text = this.currentO.LastName;
                this.txtCommonName.Text = this.currentO.Nickname;
                this.txtFirstName.MaxLength = this.txtFirstName.Text.Length;
                this.txtLastName.MaxLength = this.txtLastName.Text.Length;
                this.txtCommonName.MaxLength = this.txtCommonName.Text.Length;
                this.txtUID.Text = "" + this.currentO.ID;
                if (this.currentO.Nation != null) this.cmbNations.SelectedValue = this.currentO.Nation.ID;
                if (this.currentO.CityOfBirth != null)
                    this.txtCityOfBirth.Text = this.currentO.CityOfBirth.Name;
                else this.txtCityOfBirth.Text = "";
                this.txtBorn.Text = this.currentO.Born.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));
                this.txtRep.DataContext = this.currentO;
                this.txtRep.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Reputation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                this.txtCA.DataContext = this.currentO;
                this.txtCA.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("CA") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                this.txtPA.DataContext = this.currentO;
                this.txtPA.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("PA") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                this.txtAllowingFlow.DataContext = this.currentO;
                this.txtAllowingFlow.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("AllowingFlow") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                this.txtDiscipline.DataContext = this.currentO;
                this.txtDiscipline.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Discipline") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                this.txtImpMatches.DataContext = this.currentO;
                this.txtImpMatches.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("ImportantMatches") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                this.txtPressure.DataContext = this.currentO;
                this.txtPressure.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Pressure") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                this.txtRefereeing.DataContext = this.currentO;
                this.txtRefereeing.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Refereeing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                this.txtRunningLine.DataContext = this.currentO;
                this.txtRunningLine.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("RunningLine") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                this.txtTimeKeeping.DataContext = this.currentO;
                this.txtTimeKeeping.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("TimeKeeping") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });                
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void btnChangeCity_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames names = new wnd_searchNames();
                names.lblTitle.Content = base.mainFrm.getString("/MainWindow/Attributes/City/ChangeCity/@Name");
                names.lblInfo.Content = base.mainFrm.getString("/MainWindow/Attributes/City/SearchCityMessage/@Name");
                names.searchType = wnd_searchNames.SearchType.Cities;
                if (names.ShowDialog().GetValueOrDefault() && (names.returnObj is int))
                {
                    this.changedCity = new FMRTE_Framework.GameObjects.City((int)names.returnObj);
                    this.txtCityOfBirth.Text = this.changedCity.Name;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        public override string save()
        {
            Common.SaveFields(0, this);
            System.DateTime dtBorn = System.DateTime.Now;
            if (System.DateTime.TryParse(this.txtBorn.Text, CultureInfo.CreateSpecificCulture("es-ES"), System.Globalization.DateTimeStyles.None, out dtBorn)) this.currentO.Born = dtBorn;

            this.currentO.Nation = this.cmbNations.SelectedItem as FMRTE_Framework.GameObjects.Nation;

            if (this.changedCity != null) this.currentO.CityOfBirth = this.changedCity;

            if (!this.txtFirstName.Text.Equals(this.currentO.FirstName, System.StringComparison.Ordinal)) this.currentO.FirstName = this.txtFirstName.Text;
            if (!this.txtLastName.Text.Equals(this.currentO.LastName, System.StringComparison.Ordinal)) this.currentO.LastName = this.txtLastName.Text;
            if (!this.txtCommonName.Text.Equals(this.currentO.Nickname, System.StringComparison.Ordinal)) this.currentO.Nickname = this.txtCommonName.Text;
            
            return base.mainFrm.getString("/MainWindow/PlayerInformation/SaveMessage/@Name");
        }

        private void FirstName_MouseEnter(object sender, MouseEventArgs e)
        {
            this.btnChangeFirstName.Visibility = Visibility.Visible;
        }

        private void FirstName_MouseLeave(object sender, MouseEventArgs e)
        {
            this.btnChangeFirstName.Visibility = Visibility.Collapsed;
        }

        private void LastName_MouseEnter(object sender, MouseEventArgs e)
        {
            this.btnChangeLastName.Visibility = Visibility.Visible;
        }

        private void LastName_MouseLeave(object sender, MouseEventArgs e)
        {
            this.btnChangeLastName.Visibility = Visibility.Collapsed;
        }

        private void CommonName_MouseEnter(object sender, MouseEventArgs e)
        {
            this.btnChangeCommonName.Visibility = Visibility.Visible;
        }

        private void CommonName_MouseLeave(object sender, MouseEventArgs e)
        {
            this.btnChangeCommonName.Visibility = Visibility.Collapsed;
        }

        private void txtCityOfBirth_MouseEnter(object sender, MouseEventArgs e)
        {
            this.btnChangeCity.Visibility = Visibility.Visible;
        }

        private void txtCityOfBirth_MouseLeave(object sender, MouseEventArgs e)
        {
            this.btnChangeCity.Visibility = Visibility.Collapsed;
        }

        #endregion

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocator = new Uri("/FMRTE;component/pages/official_information.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.Page = (official_information) target;
                    return;

                case 2:
                    this.LayoutRoot = (Grid) target;
                    return;

                case 3:
                    this.grpInfo = (GroupBox) target;
                    return;

                case 4:
                    {
                        Rectangle rectangle1 = (Rectangle)target;
                        rectangle1.MouseEnter += new MouseEventHandler(this.LastName_MouseEnter);
                        rectangle1.MouseLeave += new MouseEventHandler(this.LastName_MouseLeave);
                        return;
                    }
                case 5:
                    {
                        Rectangle rectangle2 = (Rectangle)target;
                        rectangle2.MouseEnter += new MouseEventHandler(this.CommonName_MouseEnter);
                        rectangle2.MouseLeave += new MouseEventHandler(this.CommonName_MouseLeave);
                        return;
                    }
                case 6:
                    {
                        Rectangle rectangle3 = (Rectangle)target;
                        rectangle3.MouseEnter += new MouseEventHandler(this.FirstName_MouseEnter);
                        rectangle3.MouseLeave += new MouseEventHandler(this.FirstName_MouseLeave);
                        return;
                    }
                case 7:
                    this.firstNameGrid = (Grid) target;
                    return;

                case 8:
                    this.txtFirstName = (TextBox) target;
                    this.txtFirstName.MouseEnter += new MouseEventHandler(this.FirstName_MouseEnter);
                    this.txtFirstName.MouseLeave += new MouseEventHandler(this.FirstName_MouseLeave);
                    return;

                case 9:
                    this.btnChangeFirstName = (Button) target;
                    this.btnChangeFirstName.MouseEnter += new MouseEventHandler(this.FirstName_MouseEnter);
                    this.btnChangeFirstName.MouseLeave += new MouseEventHandler(this.FirstName_MouseLeave);
                    this.btnChangeFirstName.Click += new RoutedEventHandler(this.btnChangeFirstName_Click);
                    return;

                case 10:
                    this.lblFirstName = (Label) target;
                    return;

                case 11:
                    this.lastNameGrid = (Grid) target;
                    return;

                case 12:
                    this.btnChangeLastName = (Button)target;
                    this.btnChangeLastName.MouseEnter += new MouseEventHandler(this.LastName_MouseEnter);
                    this.btnChangeLastName.MouseLeave += new MouseEventHandler(this.LastName_MouseLeave);
                    this.btnChangeLastName.Click += new RoutedEventHandler(this.btnChangeLastName_Click);
                    return;

                case 13:
                    this.txtLastName = (TextBox) target;
                    this.txtLastName.MouseEnter += new MouseEventHandler(this.LastName_MouseEnter);
                    this.txtLastName.MouseLeave += new MouseEventHandler(this.LastName_MouseLeave);
                   return;

                case 14:
                    this.lblLastName = (Label) target;
                    return;

                case 15:
                    this.commonNameGrid = (Grid) target;
                    return;

                case 16:
                    this.btnChangeCommonName = (Button)target;
                    this.btnChangeCommonName.MouseEnter += new MouseEventHandler(this.CommonName_MouseEnter);
                    this.btnChangeCommonName.MouseLeave += new MouseEventHandler(this.CommonName_MouseLeave);
                    this.btnChangeCommonName.Click += new RoutedEventHandler(this.btnChangeCommonName_Click);
                    return;

                case 17:
                    this.txtCommonName = (TextBox) target;
                    this.txtCommonName.MouseEnter += new MouseEventHandler(this.CommonName_MouseEnter);
                    this.txtCommonName.MouseLeave += new MouseEventHandler(this.CommonName_MouseLeave);
                    return;

                case 18:
                    this.lblCommonName = (Label) target;
                    return;

                case 19:
                    this.lblNationality = (Label) target;
                    return;

                case 20:
                    this.cmbNations = (ComboBox) target;
                    return;

                case 21:
                    this.lblBorn = (Label) target;
                    return;

                case 22:
                    this.lblIntCapsAndGoals = (Label) target;
                    return;

                case 23:
                    this.txtBorn = (TextBox) target;
                    return;

                case 24:
                    this.txtUID = (TextBox) target;
                    return;

                case 25:
                    this.txtCityOfBirth = (TextBox)target;
                    this.txtCityOfBirth.MouseEnter += new MouseEventHandler(this.txtCityOfBirth_MouseEnter);
                    this.txtCityOfBirth.MouseLeave += new MouseEventHandler(this.txtCityOfBirth_MouseLeave);
                    return;

                case 26:
                    this.btnChangeCity = (Button)target;
                    this.btnChangeCity.Click += new RoutedEventHandler(this.btnChangeCity_Click);
                    this.btnChangeCity.MouseEnter += new MouseEventHandler(this.txtCityOfBirth_MouseEnter);
                    this.btnChangeCity.MouseLeave += new MouseEventHandler(this.txtCityOfBirth_MouseLeave);
                    return;

                case 27:
                    this.grpOfficialData = (GroupBox) target;
                    return;

                case 28:
                    this.txtCA = (TextBox) target;
                    return;

                case 29:
                    this.txtPA = (TextBox) target;
                    return;

                case 30:
                    this.txtRep = (TextBox) target;
                    return;

                case 31:
                    this.txtCoachAttMental = (TextBox) target;
                    return;

                case 32:
                    this.txtCoachAttPlayer = (TextBox) target;
                    return;

                case 33:
                    this.txtAllowingFlow = (TextBox) target;
                    return;

                case 34:
                    this.txtDiscipline = (TextBox) target;
                    return;

                case 35:
                    this.txtImpMatches = (TextBox) target;
                    return;

                case 36:
                    this.txtPressure = (TextBox) target;
                    return;

                case 37:
                    this.txtRefereeing = (TextBox) target;
                    return;

                case 38:
                    this.txtRunningLine = (TextBox) target;
                    return;

                case 39:
                    this.txtTimeKeeping = (TextBox) target;
                    return;

                case 40:
                    this.chkFIFAOfficial = (CheckBox) target;
                    return;

                case 41:
                    this.chkContinentalOfficial = (CheckBox) target;
                    return;

                case 42:
                    this.chkAssistantRefereeOnly = (CheckBox) target;
                    return;

                default:
                    this._contentLoaded = true;
                    return;
            }
        }
    }
}
