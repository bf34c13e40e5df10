/*
 * Builds the main window's element tree in code instead of markup and hooks each control to its
 * handler in the rest of the partial class. A root Grid holds LayoutRoot, a DockPanel with the top
 * stack (title bar, calendar, menu bar and search box), the footer and the tab control. An overlay
 * Border is drawn over LayoutRoot. The fields are internal so the other parts of mainFrm can reach
 * each control after InitializeComponent has created it; before that call they are all null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using FMRTE_GUI.UserControls;

namespace FMRTE_GUI
{
    internal partial class mainFrm : Window
    {
        #region topRegion
        /// <summary>
        /// Refers to the window itself; set at the start of InitializeComponent.
        /// </summary>
        internal mainFrm Window;
        internal DockPanel LayoutRoot;

        #region TopControls
        internal StackPanel stackTop;
        internal Grid groupBox_Titlebar;
        internal Image img_actions_bar_left;
        internal Image img_actions_bar_middle;
        internal Image img_actions_bar_right;
        internal Canvas canvasTitleBar;
        internal Canvas canvasGlowEffect;
        internal Label lblCurrentName;
        internal Grid gridClicableInfo;
        internal Grid nationInfoGrid;
        internal Button lblNation;
        internal Image topNationImage;
        internal Button lblClub;
        internal Label lblSeparator;
        internal userControlClubBadge clubBadge;
        internal userControlClubBadgeBackground clubBadgeBackground;
        internal Grid gridCalendar;
        internal Button btnCalendar;
        internal Button cmbCalendarToday;
        internal Button cmbCalendarDay1;
        internal Button cmbCalendarDay2;
        internal Button cmbCalendarDay3;
        internal Button btnLoadgame;
        internal Button btnCalendar_Back;
        internal Button btnCalendar_Forward;
        internal Button btnCalendar_Today;
        internal StackPanel stackMenuBar;
        internal Grid gridMenubar;
        internal StackPanel stackMenuBarIcons;
        internal Button btnUserPage;
        internal Button btnSave;
        internal Button btnCurrentScreen;
        internal Button btnRefresh;
        internal Button btnDonate;
        internal Button btnOnlineHelp;
        internal Grid gridMenubar_Aux;
        internal StackPanel stackMenuBarIcons1;
        internal Button btnShowFutureTransfers;
        internal Button btnFilter;
        internal Button btnMassEdit;
        internal Button btnShowRetirements;
        internal Button btmPresetManager;
        internal Button btnFreezer;
        internal Button btnNotifications;
        internal MenuItem menuFavorites;
        internal MenuItem menuFavorites_1;
        internal MenuItem menuShortlists;
        internal MenuItem menuFavorites_2;
        internal MenuItem menuFMRTE;
        internal Grid searchGroupBox;
        internal Popup popup;
        internal StackPanel container;
        /// <summary>
        /// The ten category boxes share chk_SearchOptions_Click; chk_NewSearchTab is added to the
        /// same popup without a click handler.
        /// </summary>
        internal CheckBox chk_srchPlayers;
        internal CheckBox chk_srchStaff;
        internal CheckBox chk_srchNations;
        internal CheckBox chk_srchTeams;
        internal CheckBox chk_srchCompetitions;
        internal CheckBox chk_srchOfficials;
        internal CheckBox chk_srchStadiums;
        internal CheckBox chk_srchInjuries;
        internal CheckBox chk_srchWeather;
        internal CheckBox chk_srchCities;
        internal CheckBox chk_NewSearchTab;
        internal Button btnSearchOptions_SelectAll;
        internal Button btnSearchOptions_Clear;
        internal Image serachBox_Left;
        internal Image serachBox_Middle;
        internal Image serachBox_Right;
        internal TextBox txtSearch;
        internal Button btnClearSearchBox;
        internal Button btnSearchOptions;
        #endregion
        #region botControls
        internal StackPanel stackBottom;
        internal Grid groupBottom;
        internal DockPanel dockFooter;
        internal Label lblBuild;
        internal Image imgLeft_Footer;
        internal Image imgMiddle_Footer;
        internal Image imgRight_Footer;
        internal Label statusLabel;
        internal Label lblGameVersion;
        internal Label lblSaveGameInfo;
        /// <summary>
        /// Its Value is bound to both scale factors of LayoutRoot's LayoutTransform, so 1 keeps
        /// normal size and 1.5 enlarges the layout by half. The slider sits inside LayoutRoot and
        /// scales with it, while the overlay does not.
        /// </summary>
        internal Slider uiScaleSlider;
        #endregion 
        /// <summary>
        /// Added to LayoutRoot last, so with DockPanel's default LastChildFill it takes all the
        /// space between the top and bottom stacks.
        /// </summary>
        internal TabControl mainTabControl;
        /// <summary>
        /// Laid over the whole window while a popup window is open; hidden otherwise.
        /// </summary>
        internal Border overlay;
        #endregion

        private bool _contentLoaded;

        /// <summary>
        /// BeginInit and EndInit bracket the whole build. The overlay is added to the root Grid
        /// after LayoutRoot, so it draws on top of it, and its colour has alpha 128 of 255, about
        /// half-transparent black.
        /// </summary>
        public void InitializeComponent()
        {
            BeginInit();

            Window = this;
            Loaded += Window_Loaded;
            Unloaded += Window_Unloaded;
            Initialized += Window_Initialized;
            Closing += Window_Closing;
            PreviewKeyDown += Window_PreviewKeyDown;

            LayoutRoot = new DockPanel();
            overlay = new Border();
            overlay.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 0, 0, 0));
            overlay.Visibility = Visibility.Hidden;
            Grid root = new Grid();
            root.Children.Add(LayoutRoot);
            root.Children.Add(overlay);
            Content = root;

            // title bar
            stackTop = new StackPanel();
            DockPanel.SetDock(stackTop, Dock.Top);
            LayoutRoot.Children.Add(stackTop);

            groupBox_Titlebar = new Grid();
            stackTop.Children.Add(groupBox_Titlebar);
            img_actions_bar_left = new Image();
            img_actions_bar_middle = new Image();
            img_actions_bar_right = new Image();
            groupBox_Titlebar.Children.Add(img_actions_bar_left);
            groupBox_Titlebar.Children.Add(img_actions_bar_middle);
            groupBox_Titlebar.Children.Add(img_actions_bar_right);

            canvasTitleBar = new Canvas();
            groupBox_Titlebar.Children.Add(canvasTitleBar);
            canvasGlowEffect = new Canvas();
            canvasTitleBar.Children.Add(canvasGlowEffect);
            lblCurrentName = new Label();
            canvasTitleBar.Children.Add(lblCurrentName);

            gridClicableInfo = new Grid();
            groupBox_Titlebar.Children.Add(gridClicableInfo);
            nationInfoGrid = new Grid();
            gridClicableInfo.Children.Add(nationInfoGrid);
            lblNation = new Button();
            lblNation.Click += lblNation_Click;
            nationInfoGrid.Children.Add(lblNation);
            topNationImage = new Image();
            nationInfoGrid.Children.Add(topNationImage);
            lblClub = new Button();
            lblClub.Click += lblClub_Click;
            gridClicableInfo.Children.Add(lblClub);
            lblSeparator = new Label();
            gridClicableInfo.Children.Add(lblSeparator);
            clubBadge = new userControlClubBadge();
            gridClicableInfo.Children.Add(clubBadge);
            clubBadgeBackground = new userControlClubBadgeBackground();
            gridClicableInfo.Children.Add(clubBadgeBackground);

            gridCalendar = new Grid();
            groupBox_Titlebar.Children.Add(gridCalendar);
            btnCalendar = new Button();
            btnCalendar.Click += btnCalendar_Click;
            gridCalendar.Children.Add(btnCalendar);
            cmbCalendarToday = new Button();
            cmbCalendarDay1 = new Button();
            cmbCalendarDay2 = new Button();
            cmbCalendarDay3 = new Button();
            gridCalendar.Children.Add(cmbCalendarToday);
            gridCalendar.Children.Add(cmbCalendarDay1);
            gridCalendar.Children.Add(cmbCalendarDay2);
            gridCalendar.Children.Add(cmbCalendarDay3);
            btnLoadgame = new Button();
            btnLoadgame.Click += btnLoadGame_Click;
            gridCalendar.Children.Add(btnLoadgame);
            btnCalendar_Back = new Button();
            btnCalendar_Forward = new Button();
            btnCalendar_Today = new Button();
            gridCalendar.Children.Add(btnCalendar_Back);
            gridCalendar.Children.Add(btnCalendar_Forward);
            gridCalendar.Children.Add(btnCalendar_Today);

            // menu bar
            stackMenuBar = new StackPanel();
            stackTop.Children.Add(stackMenuBar);

            gridMenubar = new Grid();
            stackMenuBar.Children.Add(gridMenubar);
            stackMenuBarIcons = new StackPanel();
            stackMenuBarIcons.Orientation = Orientation.Horizontal;
            gridMenubar.Children.Add(stackMenuBarIcons);
            btnUserPage = new Button();
            btnUserPage.Click += btnHomePage_Click;
            stackMenuBarIcons.Children.Add(btnUserPage);
            btnSave = new Button();
            btnSave.Click += btnSave_Click;
            stackMenuBarIcons.Children.Add(btnSave);
            btnCurrentScreen = new Button();
            btnCurrentScreen.Click += btnCurrentScreen_Click;
            stackMenuBarIcons.Children.Add(btnCurrentScreen);
            btnRefresh = new Button();
            btnRefresh.Click += btnRefresh_Click;
            stackMenuBarIcons.Children.Add(btnRefresh);
            btnDonate = new Button();
            btnDonate.Click += btnDonate_Click;
            stackMenuBarIcons.Children.Add(btnDonate);
            btnOnlineHelp = new Button();
            btnOnlineHelp.Click += btnOnlineHelp_Click;
            stackMenuBarIcons.Children.Add(btnOnlineHelp);

            gridMenubar_Aux = new Grid();
            stackMenuBar.Children.Add(gridMenubar_Aux);
            stackMenuBarIcons1 = new StackPanel();
            stackMenuBarIcons1.Orientation = Orientation.Horizontal;
            gridMenubar_Aux.Children.Add(stackMenuBarIcons1);
            btnShowFutureTransfers = new Button();
            btnShowFutureTransfers.Click += btnShowFutureTransfers_Click;
            stackMenuBarIcons1.Children.Add(btnShowFutureTransfers);
            btnFilter = new Button();
            btnFilter.Click += btnFilter_Click;
            stackMenuBarIcons1.Children.Add(btnFilter);
            btnMassEdit = new Button();
            btnMassEdit.Click += btnMassEdit_Click;
            stackMenuBarIcons1.Children.Add(btnMassEdit);
            btnShowRetirements = new Button();
            btnShowRetirements.Click += btnShowRetirements_Click;
            stackMenuBarIcons1.Children.Add(btnShowRetirements);
            btmPresetManager = new Button();
            btmPresetManager.Click += btmPresetManager_Click;
            stackMenuBarIcons1.Children.Add(btmPresetManager);
            btnFreezer = new Button();
            btnFreezer.Click += btnFreezer_Click;
            stackMenuBarIcons1.Children.Add(btnFreezer);
            btnNotifications = new Button();
            btnNotifications.Click += btnNotifications_Click;
            stackMenuBarIcons1.Children.Add(btnNotifications);

            Menu mainMenu = new Menu();
            stackMenuBar.Children.Add(mainMenu);
            menuFavorites = new MenuItem();
            menuFavorites.Header = "Favourites";
            mainMenu.Items.Add(menuFavorites);
            menuFavorites_1 = new MenuItem();
            menuFavorites.Items.Add(menuFavorites_1);
            menuShortlists = new MenuItem();
            menuShortlists.Header = "Shortlists";
            mainMenu.Items.Add(menuShortlists);
            menuFavorites_2 = new MenuItem();
            menuShortlists.Items.Add(menuFavorites_2);
            menuFMRTE = new MenuItem();
            menuFMRTE.Header = "Editor";
            mainMenu.Items.Add(menuFMRTE);
            MenuItem settingsItem = new MenuItem();
            settingsItem.Header = "Settings";
            settingsItem.Click += FMRTE_Settings_Click;
            menuFMRTE.Items.Add(settingsItem);
            MenuItem homePageItem = new MenuItem();
            homePageItem.Header = "Home Page";
            homePageItem.Click += FMRTE_HomePage_Click;
            menuFMRTE.Items.Add(homePageItem);
            MenuItem aboutItem = new MenuItem();
            aboutItem.Header = "About";
            aboutItem.Click += FMRTE_About_Click;
            menuFMRTE.Items.Add(aboutItem);

            // search box
            searchGroupBox = new Grid();
            stackMenuBar.Children.Add(searchGroupBox);
            popup = new Popup();
            searchGroupBox.Children.Add(popup);
            container = new StackPanel();
            popup.Child = container;

            chk_srchPlayers = new CheckBox();
            chk_srchStaff = new CheckBox();
            chk_srchNations = new CheckBox();
            chk_srchTeams = new CheckBox();
            chk_srchCompetitions = new CheckBox();
            chk_srchOfficials = new CheckBox();
            chk_srchStadiums = new CheckBox();
            chk_srchInjuries = new CheckBox();
            chk_srchWeather = new CheckBox();
            chk_srchCities = new CheckBox();
            foreach (CheckBox option in new CheckBox[] { chk_srchPlayers, chk_srchStaff, chk_srchNations, chk_srchTeams, chk_srchCompetitions, chk_srchOfficials, chk_srchStadiums, chk_srchInjuries, chk_srchWeather, chk_srchCities })
            {
                option.Click += chk_SearchOptions_Click;
                container.Children.Add(option);
            }
            chk_NewSearchTab = new CheckBox();
            container.Children.Add(chk_NewSearchTab);
            btnSearchOptions_SelectAll = new Button();
            btnSearchOptions_SelectAll.Click += btnSearchOptions_SelectAll_Click;
            container.Children.Add(btnSearchOptions_SelectAll);
            btnSearchOptions_Clear = new Button();
            btnSearchOptions_Clear.Click += btnSearchOptions_Clear_Click;
            container.Children.Add(btnSearchOptions_Clear);

            serachBox_Left = new Image();
            serachBox_Middle = new Image();
            serachBox_Right = new Image();
            searchGroupBox.Children.Add(serachBox_Left);
            searchGroupBox.Children.Add(serachBox_Middle);
            searchGroupBox.Children.Add(serachBox_Right);
            txtSearch = new TextBox();
            txtSearch.TextChanged += txtSearch_TextChanged;
            txtSearch.KeyDown += txtSearch_KeyDown;
            searchGroupBox.Children.Add(txtSearch);
            btnClearSearchBox = new Button();
            btnClearSearchBox.Click += btnClearSearchBox_Click;
            searchGroupBox.Children.Add(btnClearSearchBox);
            btnSearchOptions = new Button();
            btnSearchOptions.Click += btnSearchOptions_Click;
            searchGroupBox.Children.Add(btnSearchOptions);

            // footer
            stackBottom = new StackPanel();
            DockPanel.SetDock(stackBottom, Dock.Bottom);
            LayoutRoot.Children.Add(stackBottom);
            groupBottom = new Grid();
            stackBottom.Children.Add(groupBottom);
            dockFooter = new DockPanel();
            groupBottom.Children.Add(dockFooter);
            lblBuild = new Label();
            dockFooter.Children.Add(lblBuild);
            imgLeft_Footer = new Image();
            imgMiddle_Footer = new Image();
            imgRight_Footer = new Image();
            dockFooter.Children.Add(imgLeft_Footer);
            dockFooter.Children.Add(imgMiddle_Footer);
            dockFooter.Children.Add(imgRight_Footer);
            statusLabel = new Label();
            dockFooter.Children.Add(statusLabel);
            lblGameVersion = new Label();
            dockFooter.Children.Add(lblGameVersion);
            lblSaveGameInfo = new Label();
            dockFooter.Children.Add(lblSaveGameInfo);
            uiScaleSlider = new Slider();
            dockFooter.Children.Add(uiScaleSlider);
            // The interface scale: the slider's value scales the window's content.
            System.Windows.Media.ScaleTransform uiScale = new System.Windows.Media.ScaleTransform();
            System.Windows.Data.BindingOperations.SetBinding(uiScale, System.Windows.Media.ScaleTransform.ScaleXProperty, new System.Windows.Data.Binding("Value") { Source = uiScaleSlider });
            System.Windows.Data.BindingOperations.SetBinding(uiScale, System.Windows.Media.ScaleTransform.ScaleYProperty, new System.Windows.Data.Binding("Value") { Source = uiScaleSlider });
            LayoutRoot.LayoutTransform = uiScale;

            // content
            mainTabControl = new TabControl();
            mainTabControl.SelectionChanged += mainTabControl_SelectionChanged;
            LayoutRoot.Children.Add(mainTabControl);

            EndInit();
        }
    }
}
