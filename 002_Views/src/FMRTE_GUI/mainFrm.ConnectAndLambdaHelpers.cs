using FMRTE_Framework.Settings;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using FMRTE_Framework;

namespace FMRTE_GUI
{
    internal partial class mainFrm : System.Windows.Window, IComponentConnector
    {
        public delegate void BasicDelegate();

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    Window = (mainFrm)target;
                    Window.Loaded += Window_Loaded;
                    Window.Unloaded += Window_Unloaded;
                    Window.Initialized += Window_Initialized;
                    Window.Closing += Window_Closing;
                    Window.PreviewKeyDown += Window_PreviewKeyDown;
                    return;
                case 2:
                    LayoutRoot = (DockPanel)target;
                    return;
                case 3:
                    stackTop = (StackPanel)target;
                    return;
                case 4:
                    groupBox_Titlebar = (Grid)target;
                    return;
                case 5:
                    img_actions_bar_left = (Image)target;
                    return;
                case 6:
                    img_actions_bar_middle = (Image)target;
                    return;
                case 7:
                    img_actions_bar_right = (Image)target;
                    return;
                case 8:
                    canvasTitleBar = (Canvas)target;
                    return;
                case 9:
                    canvasGlowEffect = (Canvas)target;
                    return;
                case 10:
                    lblCurrentName = (Label)target;
                    return;
                case 11:
                    gridClicableInfo = (Grid)target;
                    return;
                case 12:
                    nationInfoGrid = (Grid)target;
                    return;
                case 13:
                    lblNation = (Button)target;
                    lblNation.Click += lblNation_Click;
                    return;
                case 14:
                    topNationImage = (Image)target;
                    return;
                case 15:
                    lblClub = (Button)target;
                    lblClub.Click += lblClub_Click;
                    return;
                case 16:
                    lblSeparator = (Label)target;
                    return;
                case 17:
                    clubBadge = (UserControls.userControlClubBadge)target;
                    return;
                case 18:
                    clubBadgeBackground = (UserControls.userControlClubBadgeBackground)target;
                    return;
                case 19:
                    gridCalendar = (Grid)target;
                    return;
                case 20:
                    btnCalendar = (Button)target;
                    btnCalendar.Click += btnCalendar_Click;
                    return;
                case 21:
                    cmbCalendarToday = (Button)target;
                    return;
                case 22:
                    cmbCalendarDay1 = (Button)target;
                    return;
                case 23:
                    cmbCalendarDay2 = (Button)target;
                    return;
                case 24:
                    cmbCalendarDay3 = (Button)target;
                    return;
                case 25:
                    btnCalendar_Back = (Button)target;
                    return;
                case 26:
                    btnCalendar_Forward = (Button)target;
                    return;
                case 27:
                    btnCalendar_Today = (Button)target;
                    return;
                case 28:
                    stackMenuBar = (StackPanel)target;
                    return;
                case 29:
                    gridMenubar = (Grid)target;
                    return;
                case 30:
                    stackMenuBarIcons = (StackPanel)target;
                    return;
                case 31:
                    btnUserPage = (Button)target;
                    btnUserPage.Click += btnHomePage_Click;
                    return;
                case 32:
                    btnSave = (Button)target;
                    btnSave.Click += btnSave_Click;
                    return;
                case 33:
                    btnCurrentScreen = (Button)target;
                    btnCurrentScreen.Click += btnCurrentScreen_Click;
                    return;
                case 34:
                    btnRefresh = (Button)target;
                    btnRefresh.Click += btnRefresh_Click;
                    return;
                case 35:
                    btnDonate = (Button)target;
                    btnDonate.Click += btnDonate_Click;
                    return;
                case 36:
                    btnOnlineHelp = (Button)target;
                    btnOnlineHelp.Click += btnOnlineHelp_Click;
                    return;
                case 37:
                    gridMenubar_Aux = (Grid)target;
                    return;
                case 38:
                    stackMenuBarIcons1 = (StackPanel)target;
                    return;
                case 39:
                    btnShowFutureTransfers = (Button)target;
                    btnShowFutureTransfers.Click += btnShowFutureTransfers_Click;
                    return;
                case 40:
                    btnFilter = (Button)target;
                    btnFilter.Click += btnFilter_Click;
                    return;
                case 41:
                    btnMassEdit = (Button)target;
                    btnMassEdit.Click += btnMassEdit_Click;
                    return;
                case 42:
                    btnShowRetirements = (Button)target;
                    btnShowRetirements.Click += btnShowRetirements_Click;
                    return;
                case 43:
                    btmPresetManager = (Button)target;
                    btmPresetManager.Click += btmPresetManager_Click;
                    return;
                case 44:
                    btnFreezer = (Button)target;
                    btnFreezer.Click += btnFreezer_Click;
                    return;
                case 45:
                    btnNotifications = (Button)target;
                    btnNotifications.Click += btnNotifications_Click;
                    return;
                case 46:
                    menuFavorites = (MenuItem)target;
                    return;
                case 47:
                    menuFavorites_1 = (MenuItem)target;
                    return;
                case 48:
                    menuShortlists = (MenuItem)target;
                    return;
                case 49:
                    menuFavorites_2 = (MenuItem)target;
                    return;
                case 50:
                    menuFMRTE = (MenuItem)target;
                    return;
                case 51:
                    ((MenuItem)target).Click += FMRTE_Settings_Click;
                    return;
                case 52:
                    ((MenuItem)target).Click += FMRTE_HomePage_Click;
                    return;
                case 53:
                    ((MenuItem)target).Click += FMRTE_About_Click;
                    return;
                case 54:
                    searchGroupBox = (Grid)target;
                    return;
                case 55:
                    popup = (Popup)target;
                    return;
                case 56:
                    container = (StackPanel)target;
                    return;
                case 57:
                    chk_srchPlayers = (CheckBox)target;
                    chk_srchPlayers.Click += chk_SearchOptions_Click;
                    return;
                case 58:
                    chk_srchStaff = (CheckBox)target;
                    chk_srchStaff.Click += chk_SearchOptions_Click;
                    return;
                case 59:
                    chk_srchNations = (CheckBox)target;
                    chk_srchNations.Click += chk_SearchOptions_Click;
                    return;
                case 60:
                    chk_srchTeams = (CheckBox)target;
                    chk_srchTeams.Click += chk_SearchOptions_Click;
                    return;
                case 61:
                    chk_srchCompetitions = (CheckBox)target;
                    chk_srchCompetitions.Click += chk_SearchOptions_Click;
                    return;
                case 62:
                    chk_srchOfficials = (CheckBox)target;
                    chk_srchOfficials.Click += chk_SearchOptions_Click;
                    return;
                case 63:
                    chk_srchStadiums = (CheckBox)target;
                    chk_srchStadiums.Click += chk_SearchOptions_Click;
                    return;
                case 64:
                    chk_srchInjuries = (CheckBox)target;
                    chk_srchInjuries.Click += chk_SearchOptions_Click;
                    return;
                case 65:
                    chk_srchWeather = (CheckBox)target;
                    chk_srchWeather.Click += chk_SearchOptions_Click;
                    return;
                case 66:
                    chk_srchCities = (CheckBox)target;
                    chk_srchCities.Click += chk_SearchOptions_Click;
                    return;
                case 67:
                    chk_NewSearchTab = (CheckBox)target;
                    return;
                case 68:
                    btnSearchOptions_SelectAll = (Button)target;
                    btnSearchOptions_SelectAll.Click += btnSearchOptions_SelectAll_Click;
                    return;
                case 69:
                    btnSearchOptions_Clear = (Button)target;
                    btnSearchOptions_Clear.Click += btnSearchOptions_Clear_Click;
                    return;
                case 70:
                    serachBox_Left = (Image)target;
                    return;
                case 71:
                    serachBox_Middle = (Image)target;
                    return;
                case 72:
                    serachBox_Right = (Image)target;
                    return;
                case 73:
                    txtSearch = (TextBox)target;
                    txtSearch.TextChanged += txtSearch_TextChanged;
                    txtSearch.KeyDown += txtSearch_KeyDown;
                    return;
                case 74:
                    btnClearSearchBox = (Button)target;
                    btnClearSearchBox.Click += btnClearSearchBox_Click;
                    return;
                case 75:
                    btnSearchOptions = (Button)target;
                    btnSearchOptions.Click += btnSearchOptions_Click;
                    return;
                case 76:
                    btnLoadgame = (Button)target;
                    btnLoadgame.Click += btnLoadGame_Click;
                    return;
                case 77:
                    stackBottom = (StackPanel)target;
                    return;
                case 78:
                    groupBottom = (Grid)target;
                    return;
                case 79:
                    dockFooter = (DockPanel)target;
                    return;
                case 80:
                    lblBuild = (Label)target;
                    return;
                case 81:
                    imgLeft_Footer = (Image)target;
                    return;
                case 82:
                    imgMiddle_Footer = (Image)target;
                    return;
                case 83:
                    imgRight_Footer = (Image)target;
                    return;
                case 84:
                    statusLabel = (Label)target;
                    return;
                case 85:
                    lblGameVersion = (Label)target;
                    return;
                case 86:
                    lblSaveGameInfo = (Label)target;
                    return;
                case 87:
                    uiScaleSlider = (Slider)target;
                    return;
                case 88:
                    mainTabControl = (TabControl)target;
                    mainTabControl.SelectionChanged += mainTabControl_SelectionChanged;
                    return;
            }
            _contentLoaded = true;
        }

        private static object ShowDonationRequest(object param0)
        {
            FMRTE_GUI.windows.wndShowWarning wnd = new FMRTE_GUI.windows.wndShowWarning();
            wnd.SetText = "Thank you for using this editor."
                + Environment.NewLine + Environment.NewLine
                + "It is developed in free time and offered without charge."
                + Environment.NewLine + Environment.NewLine
                + "If you find it useful, please consider supporting its development."
                + Environment.NewLine
                + "Every contribution helps to keep it updated."
                + Environment.NewLine + Environment.NewLine
                + "Your support is greatly appreciated."
                + Environment.NewLine + Environment.NewLine
                + "Click the button below to open the donation page."
                + Environment.NewLine
                + "You can also donate later from the toolbar."
                + Environment.NewLine + Environment.NewLine
                + "Thank you!";
            wnd.SetBoolText = "Do not show this message again";
            wnd.Height = 400;
            wnd.SetOKButtonText = "Donate";
            wnd.SetCancelButtonText = "Not now";
            bool? flag = wnd.ShowDialog();
            bool flag2 = flag.GetValueOrDefault() & flag != null;
            if (flag2)
            {
                Process.Start("https://donate.example/user");
            }
            FMRTESettings.Config.ShowDonationMessage = !wnd.DontShow;
            FMRTESettings.Config.Save();
            wnd = null;
            return null;
        }

        private static bool IsClubWithoutName(FMRTE_Framework.GameObjects.Club c)
        {
            return c.ShortName == string.Empty && c.Name == string.Empty;
        }

        private static object ShowGenericErrorMessage(object param0)
        {
            MessageBox.Show("An unexpected error occurred while loading the data.", "Error loading data", MessageBoxButton.OK, MessageBoxImage.Hand);
            return null;
        }

        private static void IgnoreKeyboardFocusChange(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        private static bool IsHomeKitText(FMRTE_Framework.GameObjects.KitAndColours p)
        {
            return p.KitType == FMRTE_Framework.GameObjects.KitTypes.Text && p.KitNumber == FMRTE_Framework.GameObjects.KitNumber.HomeKit;
        }

        private static bool IsHomeKitTextAlt(FMRTE_Framework.GameObjects.KitAndColours p)
        {
            return p.KitType == FMRTE_Framework.GameObjects.KitTypes.Text && p.KitNumber == FMRTE_Framework.GameObjects.KitNumber.HomeKit;
        }

        private static object ShowGenericErrorMessage2(object param0)
        {
            MessageBox.Show("An unexpected error occurred while loading the data.", "Error loading data", MessageBoxButton.OK, MessageBoxImage.Hand);
            return null;
        }

        private sealed class LoadDataErrorContext
        {
            public object ShowError(object param0)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return null;
            }
            public System.Exception ex;
        }

        private sealed class TransferPlayerMatcher
        {
            public bool IsSamePlayer(FMRTE_Framework.GameObjects.TransferInfo p)
            {
                return p.Player.ID == player.ID;
            }
            public FMRTE_Framework.GameObjects.Player player;
        }

        private sealed class ClubStaffMatcher
        {
            public bool IsContractedToClub(FMRTE_Framework.GameObjects.Staff m)
            {
                return m.Contract != null && m.Contract.Club.ID == club.ID;
            }
            public FMRTE_Framework.GameObjects.Club club;
        }

        private sealed class NationalTeamErrorContext
        {
            public object ShowError(object param0)
            {
                MessageBox.Show(errorMsg, errorTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                return null;
            }
            public string errorTitle;
            public string errorMsg;
        }

        private sealed class ExceptionMessageContext
        {
            public object ShowException(object param0)
            {
                if (exp is FMRTE_Framework.Exceptions.FMRTE_Exception)
                {
                    FMRTE_Framework.Exceptions.FMRTE_Exception ex = exp as FMRTE_Framework.Exceptions.FMRTE_Exception;

                    MessageBoxImage icon = MessageBoxImage.Hand;
                    if(ex.ExceptionType == FMRTE_Framework.Exceptions.Exception_Type.ERROR)
                        icon = MessageBoxImage.Hand;
                    else if(ex.ExceptionType == FMRTE_Framework.Exceptions.Exception_Type.INFORMATION)
                        icon = MessageBoxImage.Asterisk;
                    else if(ex.ExceptionType == FMRTE_Framework.Exceptions.Exception_Type.WARNING)
                        icon = MessageBoxImage.Exclamation;

                    FMRTE_GUI.windows.wndShowWarning wnd = new FMRTE_GUI.windows.wndShowWarning();
                    wnd.SetTitle = ex.ExceptionType.ToString();
                    wnd.SetText = ex.Message;
                    wnd.Height = 420;
                    wnd.SetOKButtonText = "OK";
                    wnd.EnableCancelButton = false;
                    wnd.EnableCheckBox = false;
                    wnd.ShowDialog();

                }
                else if (exp.GetType() == typeof(UnauthorizedAccessException))
                {
                    FMRTE_GUI.windows.wndShowWarning wnd = new FMRTE_GUI.windows.wndShowWarning();
                    wnd.SetTitle = "Error";
                    wnd.SetText = "You do not have permission to write in the Documents folder. Try starting this software as admin.";
                    wnd.Height = 320;
                    wnd.SetOKButtonText = "OK";
                    wnd.EnableCancelButton = false;
                    wnd.EnableCheckBox = false;
                    wnd.ShowDialog();
                }
                else
                {
                    FMRTE_GUI.windows.wndShowWarning wnd = new FMRTE_GUI.windows.wndShowWarning();
                    wnd.SetTitle = "Error";
                    wnd.SetText = "A unexpected error has occurred. The error message is: " + exp.Message;
                    wnd.Height = 320;
                    wnd.SetOKButtonText = "OK";
                    wnd.EnableCancelButton = false;
                    wnd.EnableCheckBox = false;
                    wnd.ShowDialog();
                }

                return null;
            }
            public Exception exp;
        }

        private sealed class PlayerIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Player p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class PlayerNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Player p)
            {
                return mainFrm.CompararStingsRegex(p.SearchableNames, txt);
            }
            public string txt;
        }

        private sealed class ClubIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Club p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class ClubNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Club p)
            {
                return mainFrm.CompararStingsRegex(p.Name + " " + p.ShortName, txt);
            }
            public string txt;
        }

        private sealed class LeagueIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.League p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class LeagueNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.League c)
            {
                return mainFrm.CompararStingsRegex(c.Name, txt);
            }
            public string txt;
        }

        private sealed class InjuryIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Injury p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class InjuryNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Injury c)
            {
                return mainFrm.CompararStingsRegex(c.Name, txt);
            }
            public string txt;
        }

        private sealed class StadiumIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Stadium p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class StadiumNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Stadium c)
            {
                return mainFrm.CompararStingsRegex(c.Name, txt);
            }
            public string txt;
        }

        private sealed class AgentIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Agent p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class AgentNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Agent c)
            {
                return mainFrm.CompararStingsRegex(c.SearchableNames, txt);
            }
            public string txt;
        }

        private sealed class OfficialIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Official p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class OfficialNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Official c)
            {
                return mainFrm.CompararStingsRegex(c.DisplayedName, txt);
            }
            public string txt;
        }

        private sealed class WeatherIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Weather p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class WeatherNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Weather c)
            {
                return mainFrm.CompararStingsRegex(c.Name, txt);
            }
            public string txt;
        }

        private sealed class NationIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Nation p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class NationNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Nation c)
            {
                return mainFrm.CompararStingsRegex(c.Name, txt);
            }
            public string txt;
        }

        private sealed class CityIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.City p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class CityNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.City c)
            {
                return mainFrm.CompararStingsRegex(c.Name, txt);
            }
            public string txt;
        }

        private sealed class StaffIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Staff p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class StaffNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Staff p)
            {
                return mainFrm.CompararStingsRegex(p.FirstName + " " + p.LastName + " " + p.Nickname, txt);
            }
            public string txt;
        }

        private sealed class AwardIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Award p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class AwardNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.Award p)
            {
                return mainFrm.CompararStingsRegex(p.Name + " " + p.ShortName, txt);
            }
            public string txt;
        }

        private sealed class MediaSourceIdMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.MediaSource p)
            {
                return p.ID == id;
            }
            public int id;
        }

        private sealed class MediaSourceNameMatcher
        {
            public bool Matches(FMRTE_Framework.GameObjects.MediaSource p)
            {
                return mainFrm.CompararStingsRegex(p.Name + " " + p.URL, txt);
            }
            public string txt;
        }

        private delegate string DelegateGetSearchString();

        private delegate void DelegateSearchComplete<T>(List<T> r);

        public delegate void addSearchItemDelegate(ArrayList result, char type);
    }
}
