#region Imports Region
using FMRTE_Framework.Settings;
using Microsoft.Win32;
using FMRTE_GUI.windows;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using FMRTE_Framework;
using FMRTE_GUI.Pages;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Windows.Threading;
using System.Management;
using Microsoft.Win32.SafeHandles;
using Slps.ProtectionAttributes;
using FMRTE_Framework.ActionsCenter;



#endregion
namespace FMRTE_GUI {
    /// <summary>
    /// Interaction logic for mainFrm.xaml
    /// </summary>
    internal partial class mainFrm : Window {

        #region Context Menu

        #region Staff menu

        private void createStaffContextMenu() {

            try {
                staffContextMenu = new ContextMenu();

                MenuItem menuItemCopyName = new MenuItem();
                menuItemCopyName.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(this.MenuCopyNameStaff_Click));
                menuItemCopyName.Header = getString("staffContextMenu/copyName");
                staffContextMenu.Items.Add(menuItemCopyName);


                staffContextMenu.Items.Add(new Separator());

                nationalJob = new MenuItem();
                nationalJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(this.MenuSwapNationalJob_Click));
                staffContextMenu.Items.Add(nationalJob);

                clubJob = new MenuItem();
                clubJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(this.MenuSwapClubJob_Click));
                staffContextMenu.Items.Add(clubJob);

                #region Add Commands Menus
                Dictionary<string, List<string>> queries = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Staff);

                if (queries.Count > 0) {
                    MenuItem itemsMenu = new MenuItem();
                    itemsMenu.Header = getString("staffContextMenu/markAs");
                    foreach (string categoryName in queries.Keys) {
                        List<string> categoryItems = null;
                        if (queries.TryGetValue(categoryName, out categoryItems)) {
                            MenuItem category = new MenuItem();
                            category.Header = categoryName;
                            foreach (string itemName in categoryItems) {
                                MenuItem item = new MenuItem();
                                item.Header = getString("staffContextMenu/applyCommand") + itemName;
                                item.Tag = itemName;
                                item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuStaffApplyCommand));
                                category.Items.Add(item);
                            }
                            itemsMenu.Items.Add(category);
                        }
                    }
                    staffContextMenu.Items.Add(new Separator());
                    staffContextMenu.Items.Add(itemsMenu);
                }
                #endregion
                
            } catch (Exception ex) {
                createErrorLog(ex);
            }
        }



        void MenuSwapNationalJob_Click(object sender, RoutedEventArgs e) {
            throw new System.Exception("TODO: check player's personality");
        }

        void MenuSwapClubJob_Click(object sender, RoutedEventArgs e) {
            throw new System.Exception("TODO: check player's personality");
        }

        void listStaff_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            throw new System.Exception("TODO: check player's personality");
        }

        #endregion
        #endregion

        #region Get From Language File
        public static string getString(string xpath, string returnMessage) {
            string res = null;
            try {
                if (((res = getString(xpath, true)) != null) && (res != string.Empty))
                    return res;
                else
                    return returnMessage;
            } catch (Exception) {
                return returnMessage;
            }
        }


        public static string getAnyMatchingString(string name) {
            return getString("Strings/Always[@Name=\"" + name + "\"]/Value", true);

        }


        public static string getString(string xpath) {
            return getString(xpath, false);
        }


        public static string getString(string xpath, bool retNull) {
            try {

                XmlDataProvider xmlDataProvider = Application.Current.TryFindResource("langFile") as XmlDataProvider;

                if (xmlDataProvider == null || xmlDataProvider.Document == null)
                    return retNull ? string.Empty : "#####";


                // A path without a leading slash is read below the root element.
                XmlNode el = xmlDataProvider.Document.DocumentElement.SelectSingleNode(xpath);
                if (el != null)
                    return el.InnerText;
                else
                    return retNull ? string.Empty : "#####";

            } catch (Exception) {
                return retNull ? string.Empty : "#####";
            }


        }
        #endregion

        public static bool checkIfLanguageFileVersionIsSupported(string langVersion) {
            if (langVersion != string.Empty) {
                int targetLangValue = mainFrm.LANG_VERSION;
                int curVideValue;

                if (int.TryParse(langVersion.Replace(".", string.Empty), out curVideValue)) {
                    if (curVideValue < targetLangValue) {
                        return false;
                    } else {
                        return true;
                    }
                }
            }
            return false;
        }

        private void reloadLang() {
            try {

                string externalLangFilePath = "Data\\Language\\" + FMRTESettings.Config.Language;

                if (!File.Exists(externalLangFilePath)) {
                    loadInternalLangFile();
                    return;
                }


                XmlDataProvider xmlData = this.TryFindResource("langFile") as XmlDataProvider;
                #region load external file
                if (xmlData != null) {
                    xmlData.IsAsynchronous = false;
                    xmlData.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/" + FMRTESettings.Config.Language, UriKind.Absolute);
                }

                xmlData = Application.Current.TryFindResource("langFile") as XmlDataProvider;
                if (xmlData != null) {
                    xmlData.IsAsynchronous = false;
                    xmlData.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/" + FMRTESettings.Config.Language, UriKind.Absolute);
                }

                string langVersion = getString("/MainWindow/Language/Version/@Value", true);
                if (!checkIfLanguageFileVersionIsSupported(langVersion)) {
                    MessageBox.Show("Warning: This language file version is not supported.\nLoading the default language.");
                    loadInternalLangFile();
                }
                #endregion
            } catch (Exception ex) {
                loadInternalLangFile();
            }
        }



        private void loadInternalLangFile() {

            FMRTESettings.Config.Language = "English.xml";

            XmlDataProvider xmlData = Application.Current.TryFindResource("langFile") as XmlDataProvider;
            if (xmlData != null) {
                xmlData.IsAsynchronous = false;
                xmlData.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/English.xml", UriKind.Absolute);
            }

            xmlData = this.TryFindResource("langFile") as XmlDataProvider;

            if (xmlData != null) {
                xmlData.IsAsynchronous = false;
                xmlData.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/English.xml", UriKind.Absolute);
            }

            FMRTESettings.Config.Save();

        }


        #region Show Windows

        #region Show Future Transfers
        [Feature("Execute")]
        private void ShowFutureTransfers() {
            if (!CheckIfHasPermission(true, true))
                return;

            if (gameLoaded) {
                addFutureTransfTab(null);

                aux_3();
            }
            else {
                MessageBox.Show(getString("FMRTE_msgs/mainMenu/loadGameFirst"), getString("FMRTE_msgs/warning"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        void aux_3() {
            try {
                mainTabControl.SelectedIndex = mainTabControl.Items.Count - 1;
            } catch {
                return;
            }
        }
        #endregion Show Future Transfers

        #region Show Retirements
        [Feature("Execute")]
        private void ShowRetirements() {
            if (!CheckIfHasPermission(true, true))
                return;

            if (gameLoaded) {
                addRetireTab(null);

                aux_3();
            }
            else {
                MessageBox.Show(getString("FMRTE_msgs/mainMenu/loadGameFirst"), getString("FMRTE_msgs/warning"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        #endregion Show Retirements

        #region Show Filter Find
        [Feature("Execute")]
        private void ShowFilter() {
            if (!CheckIfHasPermission(true, true))
                return;

            if (gameLoaded) {
                if (wnd == null) {
                    wnd = new FMRTE_GUI.windows.wnd_serach();
                    if (!useTransparency)
                        wnd.AllowsTransparency = useTransparency;
                }
                wnd.ShowWind();

            }
            else {
                MessageBox.Show(getString("FMRTE_msgs/mainMenu/loadGameFirst"), getString("FMRTE_msgs/warning"), MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }
        #endregion Show Filter Find

        #region Show Mass Edit
        [Feature("Execute")]
        private void ShowMassEdit() {
            if (!CheckIfHasPermission(true, true))
                return;

            if (gameLoaded) {
                if (wndMassEdit == null) {
                    wndMassEdit = new FMRTE_GUI.windows.wnd_massChanges();
                    if (!useTransparency)
                        wndMassEdit.AllowsTransparency = useTransparency;
                }

                wndMassEdit.ShowWind();

            }
            else {
                MessageBox.Show(getString("FMRTE_msgs/mainMenu/loadGameFirst"), getString("FMRTE_msgs/warning"), MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }
        #endregion Show Mass Edit

        #region Show Preset Manager
        [Feature("Execute")]
        private void ShowPresetManager() {
            if (!CheckIfHasPermission(true, true))
                return;

            if (gameLoaded) {
                if (windowActionsManager == null) {
                    windowActionsManager = new wndActionsManager();
                    if (!useTransparency) {
                        windowActionsManager.AllowsTransparency = useTransparency;
                    }
                }


                windowActionsManager.Initialize();

                if (windowActionsManager.ShowDialog().Value) {
                    createFavoritesMenu();
                }
                windowActionsManager = null;

            }
            else {
                MessageBox.Show(getString("FMRTE_msgs/mainMenu/loadGameFirst"), getString("FMRTE_msgs/warning"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        #endregion Show Preset Manager

        #region Show Notifications
        [Feature("Execute")]
        private void ShowNotifications() {
            if (!CheckIfHasPermission(true, true))
                return;

            if (gameLoaded) {
                addNotificationsTab();
            }
            else {
                MessageBox.Show(getString("FMRTE_msgs/mainMenu/loadGameFirst"), getString("FMRTE_msgs/warning"), MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }
        #endregion Show Notifications

        #region Show Freezer Manager
        [Feature("Execute")]
        private void ShowFreezerManager() {
            if (!CheckIfHasPermission(true, true))
                return;

            if (gameLoaded) {
                if (windowFreezerManager == null) {
                    windowFreezerManager = new wndFreezer();
                    if (!useTransparency) {
                        windowFreezerManager.AllowsTransparency = useTransparency;
                    }
                }

                windowFreezerManager.SyncWithDatabase();
                windowFreezerManager.ShowDialog();
                windowFreezerManager = null;

            }
            else {
                MessageBox.Show(getString("FMRTE_msgs/mainMenu/loadGameFirst"), getString("FMRTE_msgs/warning"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }


        #endregion Show Freezer Manager

        #endregion Show Windows

        #region Menu Shortlists
        public void createShortlistsMenu() {
            this.menuShortlists.Items.Clear();

            MenuItem menuItemNewShortlist = new MenuItem();
            menuItemNewShortlist.Foreground = mainFrm.MenuSubItemBrushColor;
            menuItemNewShortlist.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(this.MenuShortlists_NewShortlist_Click));
            menuItemNewShortlist.Header = getString("mainMenuShortlistNew");
            this.menuShortlists.Items.Add(menuItemNewShortlist);


            menuItemNewShortlist = new MenuItem();
            menuItemNewShortlist.Foreground = mainFrm.MenuSubItemBrushColor;
            menuItemNewShortlist.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(this.MenuShortlists_LoadFromFileShortlist_Click));
            menuItemNewShortlist.Header = getString("mainMenuShortlistLoadFile");
            this.menuShortlists.Items.Add(menuItemNewShortlist);



            if (FMRTESettings.Config.Shortlists != null) {
                if (FMRTESettings.Config.Shortlists.Count > 0) {
                    this.menuShortlists.Items.Add(new Separator());
                }
                foreach (string shortlistPath in FMRTESettings.Config.Shortlists) {
                    string name = Pages.shortlists.readShortlistName(shortlistPath);
                    if (name != String.Empty) {

                        menuItemNewShortlist = new MenuItem();
                        menuItemNewShortlist.Foreground = mainFrm.MenuSubItemBrushColor;
                        menuItemNewShortlist.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(this.MenuShortlists_LoadShortlist_Click));
                        menuItemNewShortlist.Header = name;
                        menuItemNewShortlist.Tag = shortlistPath;
                        this.menuShortlists.Items.Add(menuItemNewShortlist);
                    }
                }
            }
        }

        void MenuShortlists_LoadFromFileShortlist_Click(object sender, RoutedEventArgs e) {
            string shortlistPath = string.Empty;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = string.Empty;
            ofd.DefaultExt = ".ini";
            ofd.Filter = getString("ShortlistIniFiles") + "|*.ini";

            if (ofd.ShowDialog() == true) {
                shortlistPath = ofd.FileName;

                if (FMRTESettings.Config.Shortlists == null) {
                    FMRTESettings.Config.Shortlists = new List<string>();
                }
                if (!FMRTESettings.Config.Shortlists.Contains(shortlistPath)) {
                    FMRTESettings.Config.Shortlists.Add(shortlistPath);
                }
                FMRTESettings.Config.LastShortlist = shortlistPath;
                FMRTESettings.Config.Save();
                this.addShortlistTab(shortlistPath);
            }
        }


        void MenuShortlists_NewShortlist_Click(object sender, RoutedEventArgs e) {
            SaveFileDialog df = new SaveFileDialog();
            df.FileName = string.Empty;
            df.DefaultExt = ".ini";
            df.Filter = getString("ShortlistIniFiles") + "|*.ini";

            if (df.ShowDialog() == true) {
                Pages.shortlists.createShortlist(df.FileName, df.SafeFileName.Replace(".ini", string.Empty));
                string shortlistPath = df.FileName;
                addShortlistTab(shortlistPath);
            }
        }

        void MenuShortlists_LoadShortlist_Click(object sender, RoutedEventArgs e) {
            try {
                addShortlistTab((string)((MenuItem)e.Source).Tag);
            } catch (Exception ex) {
                createErrorLog(ex, "Main Menu - Load Shortlist Click");
            }
        }
        #endregion

        #region IDE Generated Methods

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        #endregion
    }
}
