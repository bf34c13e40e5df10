/*
 * Drives the main window's title bar, opens tabs for game objects, builds the player and staff
 * right-click menus, looks up interface text, and appends error and diagnostics logs.
 * setDefaultTopBar resets the title bar, while setClubTopColors and setNationTopColors fill its
 * labels and pass colouring to setTopColorClub or setTopColorNation, which prefer a Text kit and
 * fall back to the home shirt kit. genericAddTabItem picks a tab builder from the object's runtime
 * type. The menu builders take headers from getString, which runs XPath queries against the
 * "langBinding" XmlDataProvider, and send any failure to createErrorLog, which appends to
 * error.log in the application's base directory. State shared through window fields includes
 * currentDisplayed_BaseObjectAddress, lastPlayerContextMenuShortlists, playerContextMenu,
 * staffContextMenu, nationalJob and clubJob.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.Text;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Diagnostics;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Interop;
using System.Threading;
using System.Windows.Media.Effects;

using System.Windows.Navigation;

using FMRTE_Framework.GameObjects;
using System.Globalization;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;

using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.GameInterface;
using FMRTE_Framework.Exceptions;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.UpdatesCenter;
using FMRTE_Framework.Settings;
using NET_Detector;
using System.Deployment.Application;
using System.Drawing.Imaging;
using System.IO.Packaging;
using System.Security;
using System.Runtime.InteropServices.ComTypes;
using WelnoRia.UserControls;

namespace WelnoRia
{
    /// <summary>
    /// Interaction logic for mainFrm.xaml
    /// </summary>
    public partial class mainFrm
    {
        #region Tab Top Color
        /// <summary>
        /// Puts the title bar back to theme defaults when no club or nation is shown. The address
        /// is set to -1, a value genericAddTabItem would reject because it only accepts addresses
        /// above 0.
        /// </summary>
        private void setDefaultTopBar()
        {
            currentDisplayed_BaseObjectAddress = -1;

            // TryFindResource gives null for a missing key, and the "as" cast gives null for a
            // resource of another type, so either brush can be null.
            SolidColorBrush mainfrmTitle = (System.Windows.Application.Current.TryFindResource("mainFrmTitleBar") as SolidColorBrush);
            SolidColorBrush titleColor = (System.Windows.Application.Current.TryFindResource("TitleBar_Titles_DefaultColor") as SolidColorBrush);


            // Only the background is guarded; the default brush is kept if the theme has no
            // "mainFrmTitleBar" brush, while titleColor is assigned even when it is null.
            if (mainfrmTitle != null)
                canvasTitleBar.Background = mainfrmTitle;

            lblCurrentName.Content = "Football Manager - Real Time Editor v4.0";
            lblCurrentName.Foreground = titleColor;

            // Hides the clickable info area and both badge layers, so nothing from the last club
            // or nation view stays on screen.
            gridClicableInfo.Visibility = Visibility.Hidden;
            clubBadgeBackground.Visibility = Visibility.Hidden;
            clubBadge.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The tab's Tag must hold a Club, because the direct cast throws InvalidCastException
        /// otherwise. The code also reads c.Nation and c.Teams[0], so the club needs a nation and
        /// at least one team.
        /// </summary>
        private void setClubTopColors(TabItem item)
        {
            Club c = (Club)item.Tag;

            lblCurrentName.Content = c.Name;

            // Colours are set before the label texts. setTopColorClub changes the foreground of
            // lblClub, lblNation and lblSeparator, as well as the name label.
            setTopColorClub(c);

            lblNation.Content = c.Nation.Name;
            // The Tag keeps the Nation object next to its displayed name.
            lblNation.Tag = c.Nation;

            // The old flag is cleared before the flag for this nation's ID is requested.
            topNationImage.Source = null;
            SetNationSmallFlag(c.Nation.ID);
            topNationImage.Visibility = Visibility.Visible;

            // When the first team's league has no name, the league label and separator are hidden
            // and the Tag is cleared. When it has a name, the content and Tag are set and both are shown.
            if (c.Teams[0].League.Name != "")
            {
                lblClub.Content = c.Teams[0].League.Name;
                // The League object is stored in the Tag next to its displayed name.
                lblClub.Tag = c.Teams[0].League;
                lblClub.Visibility = Visibility.Visible;
                lblSeparator.Visibility = Visibility.Visible;
            }
            else
            {
                lblClub.Visibility = Visibility.Hidden;
                lblSeparator.Visibility = Visibility.Hidden;
                lblClub.Tag = null;
            }
        }

        /// <summary>
        /// Nation version of setClubTopColors. The "as" cast yields null for a Tag of another type,
        /// and the next line then throws NullReferenceException. The nation label shows the
        /// continent name with a null Tag, and only the background badge layer is used.
        /// </summary>
        private void setNationTopColors(TabItem item)
        {
            Nation n = item.Tag as Nation;

            lblCurrentName.Content = n.Name;

            KitAndColours kcColours = null;
            bool hadText = false;

            Club c = new Club(n.MemoryAddress);

            setTopColorNation(n);

            // setTopColorNation only sets clubBadgeBackground, so the front badge layer is hidden
            // here.
            clubBadge.Visibility = Visibility.Hidden;

            lblNation.Content = n.Continent.Name;
            lblNation.Tag = null;

            topNationImage.Source = null;
            SetNationSmallFlag(n.ID);
            topNationImage.Visibility = Visibility.Visible;

            // Needs at least one entry in n.Teams. Unlike the club version, the label's visibility
            // is not changed here; an empty league name shows the fixed text "None" instead of
            // hiding the label.
            if (n.Teams[0].League.Name != "")
            {
                lblClub.Content = n.Teams[0].League.Name;
                lblClub.Tag = n.Teams[0].League;
            }
            else
            {
                lblClub.Content = "None";
                lblClub.Tag = null;
            }
        }

        /// <summary>
        /// Colours the title bar from the club's kits in two passes. If the club has a Text kit
        /// (say navy background, yellow text) and a home shirt kit (say red on white), the bar is
        /// navy with yellow labels and the badges are drawn from the shirt kit. With only the home
        /// shirt kit, the bar is red with white labels. With neither kit, the colours stay as they
        /// were and the background badge is hidden.
        /// </summary>
        private void setTopColorClub(Club tmpC)
        {
            KitAndColours kcColours = null;
            bool hadText = false;

            // Takes the first entry whose KitType is Text. The assignment inside the condition
            // keeps the match in kcColours, and a null KitsAndColours skips the branch.
            if (tmpC.KitsAndColours != null && (kcColours = tmpC.KitsAndColours.ToList<KitAndColours>().Find(delegate(KitAndColours p) { return p.KitType == KitTypes.Text; })) != null)
            {
                SolidColorBrush t = new SolidColorBrush(kcColours.Background);
                // A frozen brush can't be modified afterwards. WPF lets frozen Freezables be
                // shared across threads and skips change tracking for them.
                t.Freeze();
                canvasTitleBar.Background = t;

                SolidColorBrush tFg = new SolidColorBrush(kcColours.Foreground);
                tFg.Freeze();
                lblClub.Foreground = tFg;
                lblCurrentName.Foreground = tFg;
                lblSeparator.Foreground = tFg;
                lblNation.Foreground = tFg;
                hadText = true;
            }

            KitAndColours BadgeKC = null;
            // Needs a shirt entry for the home kit. Both badge layers are loaded from that entry
            // together with the current theme path.
            if (tmpC.KitsAndColours != null && tmpC.KitsAndColours.Count > 0 && (BadgeKC = tmpC.KitsAndColours.Find(delegate(KitAndColours shirt) { return shirt.KitType == KitTypes.Shirt && shirt.KitNumber == KitNumber.HomeKit; })) != null)
            {
                clubBadgeBackground.Visibility = Visibility.Visible;
                clubBadge.Visibility = Visibility.Visible;

                clubBadge.loadBadge(CurrentThemePath, BadgeKC);
                clubBadgeBackground.loadBadge(CurrentThemePath, BadgeKC);

                // Shirt colours are used only when no Text kit was found, so a Text kit always
                // wins for the bar and label colours.
                if (!hadText)
                {
                    SolidColorBrush t = new SolidColorBrush(BadgeKC.Background);
                    t.Freeze();
                    canvasTitleBar.Background = t;

                    SolidColorBrush tFg = new SolidColorBrush(BadgeKC.Foreground);
                    tFg.Freeze();
                    lblClub.Foreground = tFg;
                    lblCurrentName.Foreground = tFg;
                    lblSeparator.Foreground = tFg;
                    lblNation.Foreground = tFg;
                }

            }
            else
                clubBadgeBackground.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Reads kit data by building a Club over the nation's MemoryAddress, then applies the same
        /// rule as setTopColorClub: a Text kit wins and the home shirt kit is the fallback. The
        /// badge comes from loadNationBadge with the nation's ID, and only the background badge
        /// layer is used.
        /// </summary>
        private void setTopColorNation(Nation tmpC)
        {
            KitAndColours kcColours = null;
            bool hadText = false;

            Club c = new Club(tmpC.MemoryAddress);

            if (c.KitsAndColours != null && (kcColours = c.KitsAndColours.ToList<KitAndColours>().Find(delegate(KitAndColours p) { return p.KitType == KitTypes.Text; })) != null)
            {
                SolidColorBrush t = new SolidColorBrush(kcColours.Background);
                t.Freeze();
                canvasTitleBar.Background = t;

                SolidColorBrush tFg = new SolidColorBrush(kcColours.Foreground);
                tFg.Freeze();
                lblClub.Foreground = tFg;
                lblCurrentName.Foreground = tFg;
                lblSeparator.Foreground = tFg;
                lblNation.Foreground = tFg;
                hadText = true;
            }

            KitAndColours BadgeKC = null;
            if (c.KitsAndColours != null && c.KitsAndColours.Count > 0 && (BadgeKC = c.KitsAndColours.Find(delegate(KitAndColours shirt) { return shirt.KitType == KitTypes.Shirt && shirt.KitNumber == KitNumber.HomeKit; })) != null)
            {
                clubBadgeBackground.Visibility = Visibility.Visible;
                clubBadgeBackground.loadNationBadge(CurrentThemePath, tmpC.ID, BadgeKC);

                if (!hadText)
                {
                    SolidColorBrush t = new SolidColorBrush(BadgeKC.Background);
                    t.Freeze();
                    canvasTitleBar.Background = t;

                    SolidColorBrush tFg = new SolidColorBrush(BadgeKC.Foreground);
                    tFg.Freeze();
                    lblClub.Foreground = tFg;
                    lblCurrentName.Foreground = tFg;
                    lblSeparator.Foreground = tFg;
                    lblNation.Foreground = tFg;
                }

            }
            else
                clubBadgeBackground.Visibility = Visibility.Hidden;
        }
        #endregion

        private void pageLoader_Navigated(object sender, NavigationEventArgs e)
        {
            try
            {
            }
            catch (Exception Exp)
            {
                // BeginInvoke queues the message box on the application dispatcher and returns at
                // once, so the log write below doesn't wait for the user to close the dialog.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate(object array)
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }), null);
                // Writes the exception details with an empty title.
                createErrorLog(Exp);
            }
        }

        #region mainTabControl
        /// <summary>
        /// Opens a tab for an object of one of the listed game types. A null item matches none of
        /// the "is" tests and falls through with nothing done.
        /// </summary>
        public void genericAddTabItem(Object item, bool focus)
        {
            bool tabAdded = true;

            // Only BaseObject items are checked here. An address of 0 or below, such as the -1 set
            // by setDefaultTopBar, returns before any tab is added or focused.
            if (item is BaseObject && ((BaseObject)item).MemoryAddress <= 0)
                return;

            // The tests run from top to bottom and the first match wins, so an object that passes
            // several of them, for example through inheritance, goes to the earliest branch.
            // PlayerStaff is tested first.
            if (item is PlayerStaff)
                addPlayerStaffTab(item);
            else if (item is Player)
                addPlayerTab(item);
            else if (item is Gamer)
                addGamerTab(item);
            else if (item is Staff)
                addStaffTab(item);
            else if (item is Club)
                addClubTab(item);
            else if (item is Nation)
                addNationTab(item);
            else if (item is Stadium)
                addStadiumTab(item);
            else if (item is City)
                addCityTab(item);
            else if (item is Agent)
                addAgentTab(item);
            else if (item is LocalRegion)
                addLocalRegion(item);
            else if (item is Official)
                addOfficialTab(item);
            else if (item is Injury)
                addInjuryTab(item);
            else if (item is Weather)
                addWeatherTab(item);
            else if (item is League)
                addLeagueTab(item);
            else
                tabAdded = false;

            // Selects the last tab, which is the new one only if the add method appended it. An
            // unknown type leaves tabAdded false, so the selection does not change.
            if (focus && tabAdded)
            {
                mainTabControl.SelectedIndex = mainTabControl.Items.Count - 1;
            }
        }
        #endregion

        #region SearchButton
        private void listSearchItems_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion

        #region Player Lists

        #region Player Context Menu

        /// <summary>
        /// Rebuilds playerContextMenu from scratch, so it is safe to call again after the settings
        /// change. The fixed items come first: copy name, copy ID, new history point, add to a new
        /// shortlist, and add to an existing shortlist. The recently used shortlists follow, and
        /// the presets submenu is added only inside the branch taken when at least one shortlist
        /// exists.
        /// </summary>
        private void createPlayersContextMenu()
        {
            try
            {
                // The count of shortlists at build time is stored, with -1 marking a null list so
                // it can be told apart from an empty list (0).
                if(FMRTESettings.Config.Shortlists != null)
                    lastPlayerContextMenuShortlists = FMRTESettings.Config.Shortlists.Count;
                else
                    lastPlayerContextMenuShortlists = -1;

                // The field is replaced before any item is added, so an exception part way through
                // leaves a partly built menu in playerContextMenu.
                playerContextMenu = new ContextMenu();

                MenuItem sMenu = new MenuItem();
                sMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
                sMenu.Header = getString("/MainWindow/Menus/CopyToClipBoard/@Name");
                playerContextMenu.Items.Add(sMenu);

                sMenu = new MenuItem();
                sMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
                // The two-argument getString returns the given English text when the key is
                // missing. The one-argument calls show "BAD LANG FILE" in that case.
                sMenu.Header = getString("/MainWindow/Menus/CopyIDToClipBoard/@Name", "Copy Unique ID to Clipboard");
                playerContextMenu.Items.Add(sMenu);

                playerContextMenu.Items.Add(new Separator());

                sMenu = new MenuItem();
                sMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
                sMenu.Header = getString("/MainWindow/HistoryPoints/NewHistoryPoint/@Name");
                playerContextMenu.Items.Add(sMenu);
                playerContextMenu.Items.Add(new Separator()); 
                
                sMenu = new MenuItem();
                sMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
                sMenu.Header = getString("/MainWindow/Shortlists/AddToNew/@Name");
                playerContextMenu.Items.Add(sMenu);

                sMenu = new MenuItem();    
                sMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
                sMenu.Header = getString("/MainWindow/Shortlists/AddToExisting/@Name");
                playerContextMenu.Items.Add(sMenu);


                if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
                {
                    // Shortlists Menu
                    sMenu = new MenuItem();
                    sMenu.Header = getString("/MainWindow/Shortlists/RecentlyUsed/@Name");
                    // The separator goes in right away, while the submenu is added after its
                    // children are filled.
                    playerContextMenu.Items.Add(new Separator());

                    foreach (string shortListFile in FMRTESettings.Config.Shortlists)
                    {

                        string sName = Pages.shortlists.readShortlistName(shortListFile);
                        // A shortlist whose name reads back as an empty string gets no entry. If
                        // every name is empty, the submenu is still added with no children.
                        if (sName == "")
                        {
                            continue;
                        }

                        MenuItem spChildrenMenu = new MenuItem();
                        spChildrenMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                        spChildrenMenu.Header = getString("/MainWindow/Shortlists/AddTo/@Name") + " " + sName;
                        // The Tag keeps the shortlist file path, not its display name.
                        spChildrenMenu.Tag = shortListFile;

                        sMenu.Items.Add(spChildrenMenu);
                    }

                    playerContextMenu.Items.Add(sMenu);

                    // Maps each category name to the names of the commands registered for players.
                    Dictionary<string, List<string>> commands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player);

                    if (commands.Count > 0)
                    {
                        MenuItem presetMenu = new MenuItem();
                        presetMenu.Header = getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");

                        foreach (string cat in commands.Keys)
                        {
                            List<string> commandsNames = null;
                            if (commands.TryGetValue(cat, out commandsNames))
                            {
                                MenuItem presetSubMenu = new MenuItem();
                                presetSubMenu.Header = cat;

                                foreach (string scommand in commandsNames)
                                {
                                    MenuItem presetOptionMenu = new MenuItem();
                                    // The header joins the localized prefix and the command name
                                    // with no space between them; the Tag holds the bare command
                                    // name.
                                    presetOptionMenu.Header = getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + scommand;
                                    presetOptionMenu.Tag = scommand;
                                    presetOptionMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));

                                    presetSubMenu.Items.Add(presetOptionMenu);
                                }

                                presetMenu.Items.Add(presetSubMenu);
                            }
                        }

                        playerContextMenu.Items.Add(new Separator());
                        playerContextMenu.Items.Add(presetMenu);
                    }
                }


            }
            catch (Exception exp)
            {
                // Errors from reading settings, shortlist names or commands are logged, not
                // thrown, so a failed build never stops the window.
                createErrorLog(exp);
            }
        }

        private void MenuStaffApplyCommand(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuStaffApplyCommand - Not implemented yet!!");
        }

        private void FavoriteMenuShowGamerProfile(object sender, RoutedEventArgs e)
        {
            // The Tag must hold a boxed int; unboxing any other type throws InvalidCastException.
            // The new tab gets focus.
            int address = (int)((MenuItem)e.Source).Tag;
            genericAddTabItem(new Gamer(address), true);
        }

        private void FavoriteMenuShowNation(object sender, RoutedEventArgs e)
        {
            int address = (int)((MenuItem)e.Source).Tag;
            genericAddTabItem(new Nation(address), true);
        }

        private void FavoriteMenuShowClub(object sender, RoutedEventArgs e)
        {
            int address = (int)((MenuItem)e.Source).Tag;
            genericAddTabItem(new Club(address), true);
        }

        #region Player Context Menu Events
        private void MenuPlayerRunCommand(object sender, RoutedEventArgs e)
        {
            // The Tag string is passed to ActionManager.doActions as the command to run.
            string s = (string)((MenuItem)e.Source).Tag;
            ActionManager.doActions(s);
        }

        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuPlayerApplyCommand - Not implemented yet!!");
        }
        
        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuPlayerAddToShortList - Not implemented yet!!");
        }
        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuAddToExistingShortlist_Click - Not implemented yet!!");
        }
        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuNewHistoryPoint_Click - Not implemented yet!!");
        }

        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuAddToNewShortlist_Click - Not implemented yet!!");
        }


        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuCopyName_Click - Not implemented yet!!");
        }

        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuCopyID_Click - Not implemented yet!!");
        }
        #endregion


        #endregion

        #endregion

        #region Staff Lists

        #region Staff Context Menu

        private void MenuCopyNameStaff_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuCopyNameStaff_Click - Not implemented yet!!"); 
        }

        /// <summary>
        /// Builds staffContextMenu from a copy item, the two job items and, if any staff commands
        /// are registered, a presets submenu. Unlike the player menu, the presets do not depend on
        /// shortlists. nationalJob and clubJob are created without a Header and kept in fields.
        /// </summary>
        private void createStaffContextMenu()
        {
            try
            {
                staffContextMenu = new ContextMenu();

                MenuItem staffMenu = new MenuItem();
                staffMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyNameStaff_Click));
                staffMenu.Header = getString("/MainWindow/Menus/CopyToClipBoard/@Name");
                staffContextMenu.Items.Add(staffMenu);


                staffContextMenu.Items.Add(new Separator());

                nationalJob = new MenuItem();
                nationalJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapNationalJob_Click));
                staffContextMenu.Items.Add(nationalJob);


                clubJob = new MenuItem();
                clubJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapClubJob_Click));
                staffContextMenu.Items.Add(clubJob);



                // Same category-to-command-names map as the player menu, filtered for staff.
                Dictionary<string, List<string>> commands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Staff);

                if (commands.Count > 0)
                {
                    MenuItem presetMenu = new MenuItem();
                    presetMenu.Header = getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");

                    foreach (string cat in commands.Keys)
                    {
                        List<string> commandsNames = null;
                        if (commands.TryGetValue(cat, out commandsNames))
                        {
                            MenuItem presetSubMenu = new MenuItem();
                            presetSubMenu.Header = cat;

                            foreach (string scommand in commandsNames)
                            {
                                MenuItem presetOptionMenu = new MenuItem();
                                presetOptionMenu.Header = getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + scommand;
                                presetOptionMenu.Tag = scommand;
                                presetOptionMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuStaffApplyCommand));

                                presetSubMenu.Items.Add(presetOptionMenu);
                            }

                            presetMenu.Items.Add(presetSubMenu);
                        }
                    }

                    staffContextMenu.Items.Add(new Separator());
                    staffContextMenu.Items.Add(presetMenu);
                }

            }
            catch (Exception exp)
            {
                createErrorLog(exp);
            }
        }

        private void MenuSwapNationalJob_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuSwapNationalJob_Click - Not implemented yet!!");
        }

        private void MenuSwapClubJob_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("MenuSwapClubJob_Click - Not implemented yet!!");
        }

        private void listStaff_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            throw new Exception("listStaff_ContextMenuOpening - Not implemented yet!!");
        }

        #endregion

        #endregion

        public static string getString(string xpath, string returnMessage)
        {
            string returnStr = "";

            try
            {
                string val = getString(xpath, true);
                if (val == null || val == String.Empty)
                    returnStr = returnMessage;
                else
                    returnStr = val;
            }
            catch (Exception ex)
            {
                returnStr = returnMessage;
            }

            return returnStr;
        }

        /// <summary>
        /// Returns "BAD LANG FILE" when the node or the language document is missing.
        /// </summary>
        public static string getString(string xpath)
        {
            return getString(xpath, false);
        }

        public static string getString(string xpath, bool retNull)
        {
            try
            {
                XmlDataProvider dataProvider = (System.Windows.Application.Current.TryFindResource("langBinding") as XmlDataProvider);

                if (dataProvider != null && dataProvider.Document != null)
                {
                    XmlNode node = dataProvider.Document.SelectSingleNode(xpath);
                    if (node != null)
                        return node.InnerText;
                    else
                    {
                        if (retNull)
                            return "";
                        else
                            return "BAD LANG FILE";
                    }
                }
                else
                {
                    if (retNull)
                        return "";
                    else
                        return "BAD LANG FILE";
                }
            }
            catch (Exception ex)
            {
                if (retNull)
                    return "";
                else
                    return "BAD LANG FILE";
            }

        }

        /// <summary>
        /// Appends an error report to error.log in the application's base directory. The report has
        /// build, theme and OS details, a game process section when a process is attached, the
        /// optional title, and the exception data. Any failure while building or writing the report
        /// is shown in a message box and not rethrown.
        /// </summary>
        public static void createErrorLog(Exception exp, string title)
        {
            try
            {
                String exceptionLogFile = AppDomain.CurrentDomain.BaseDirectory + "\\error.log";
                StringBuilder exceptionData = new StringBuilder();
                exceptionData.AppendLine("FMRTE Version: " + buildV);
                exceptionData.AppendLine("Skin in use: " + CurrentThemePath);
                exceptionData.AppendLine("Windows: " + Environment.OSVersion.VersionString);
                exceptionData.AppendLine("Windows Service Pack: " + Environment.OSVersion.ServicePack);

                // The process section is written only when ProcessManager.FMProcess is set; isWSM
                // picks the product label.
                if (ProcessManager.FMProcess != null)
                {
                    exceptionData.AppendLine("------ Football Manager 2011 - Process Information -----");

                    if (!ProcessManager.FMProcess.isWSM)
                    {
                        // The "Loaded" line needs the data context, its gameManager and a Version;
                        // the "Readed" line is always written from the attached process.
                        if (fmDataContext != null && fmDataContext.gameManager != null && fmDataContext.gameManager.Version != null)
                            exceptionData.AppendLine("Loaded: Football Manager 2011 - v" + fmDataContext.gameManager.Version.Description);

                        exceptionData.AppendLine("Readed: Football Manager 2011 - v" + ProcessManager.FMProcess.VersionDescription);
                    }
                    else
                    {
                        if (fmDataContext != null && fmDataContext.gameManager != null && fmDataContext.gameManager.Version != null)
                            exceptionData.AppendLine("Loaded: WSM 2011 - v" + fmDataContext.gameManager.Version.Description);

                        exceptionData.AppendLine("Readed: WSM 2011 - v" + ProcessManager.FMProcess.VersionDescription);
                    }


                    if (fmDataContext != null && fmDataContext.gameManager != null && fmDataContext.gameManager.Version != null)
                        exceptionData.AppendLine("MD5 Expected: " + fmDataContext.gameManager.Version.MD5);
                    // Hashes the executable behind the process for comparison with the expected
                    // MD5. If the file can't be read, the exception goes to the outer catch and no
                    // log is written at all.
                    exceptionData.AppendLine("MD5 Readed  : " + GetMD5HashFromFile(ProcessManager.FMProcess.FileName));
                    
                    exceptionData.AppendLine("--------------------------------------------------------");
                }

                // A null title is not equal to String.Empty, so it still writes a "Title:" line
                // with nothing after it.
                if (title != String.Empty)
                    exceptionData.AppendLine("Title: \n" + title);

                // For FMRTE_Exception only the message is logged: no stack trace, type or inner
                // exceptions.
                if (exp is FMRTE_Exception)
                    exceptionData.AppendLine("Message: \n" + ((FMRTE_Exception)exp).Message);
                else
                {
                    exceptionData.AppendLine("Message: \n" + exp.Message);

                    // Inner exceptions are followed two levels deep at most; any further level is
                    // left out.
                    if (exp.InnerException != null)
                    {
                        exceptionData.AppendLine("InnerException: \n" + exp.InnerException);
                        exceptionData.AppendLine("InnerException Type: " + exp.InnerException.GetType());
                        exceptionData.AppendLine("InnerException Source: \n" + exp.InnerException.Source);
                        exceptionData.AppendLine("InnerException Message: \n" + exp.InnerException.Message);

                        if (exp.InnerException.InnerException != null)
                        {
                            exceptionData.AppendLine("InnerException.InnerException: \n" + exp.InnerException.InnerException);
                            exceptionData.AppendLine("InnerException.InnerException Type: " + exp.InnerException.InnerException.GetType());
                            exceptionData.AppendLine("InnerException.InnerException.Source: \n" + exp.InnerException.InnerException.Source);
                            exceptionData.AppendLine("InnerException.InnerException Message: \n" + exp.InnerException.InnerException.Message);
                        }
                    }

                    exceptionData.AppendLine("Exception Type: " + exp.GetType());
                    exceptionData.AppendLine("Source: \n" + exp.Source);
                    exceptionData.AppendLine("StackTrace: \n" + exp.StackTrace);
                    exceptionData.AppendLine("TargetSite: \n" + exp.TargetSite);
                    exceptionData.AppendLine("HelpLink: \n" + exp.HelpLink);
                    exceptionData.AppendLine("Data: \n" + exp.Data);
                }

                // The thread's cultures are saved, switched to en-US while the file is written,
                // and restored in the finally block even if the write throws, so the time and date
                // text always uses en-US formats.
                System.Globalization.CultureInfo previous = Thread.CurrentThread.CurrentCulture;
                System.Globalization.CultureInfo previousUI = Thread.CurrentThread.CurrentUICulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                try
                {

                // FileMode.Append creates error.log if it is missing and otherwise writes after
                // the existing reports.
                using (FileStream fs = new FileStream(exceptionLogFile, System.IO.FileMode.Append))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.WriteLine("----------------------------------------------------------------");
                        sw.WriteLine("QuaroRia Soft - Football Manager 2011 Real Time Editor - ERROR LOG");
                        sw.WriteLine("----------------------------------------------------------------");
                        sw.WriteLine("");
                        sw.WriteLine("(" + DateTime.Now.ToShortTimeString() + ") " + DateTime.Now.ToShortDateString());
                        sw.WriteLine("");
                        sw.WriteLine(exceptionData.ToString());
                        sw.WriteLine("");
                        // Adds the string returned by NET_Registry.getVerionsString after the
                        // exception data.
                        sw.WriteLine(NET_Registry.getVerionsString());
                        sw.Close();
                    }

                    fs.Close();
                }

                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = previous;
                    Thread.CurrentThread.CurrentUICulture = previousUI;
                }
            }
            catch (Exception exp2)
            {
                MessageBox.Show("ERROR - Creating Error Log File, Message: " + exp2.Message);
            }
        }

        /// <summary>
        /// Passes an empty title, so no "Title:" line is written.
        /// </summary>
        public static void createErrorLog(Exception exp)
        {
            createErrorLog(exp, "");
        }

        /// <summary>
        /// Opens the file read-only with FileShare.ReadWrite, so a file that another process holds
        /// open for writing can still be read. Each of the 16 hash bytes becomes two lowercase hex
        /// digits, for example 0x0A gives "0a", so the result is 32 characters.
        /// </summary>
        static string GetMD5HashFromFile(string fileName)
        {
            FileStream file = System.IO.File.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Appends the caller's diagnostics text to diagnostics.log in the base directory, after a
        /// header like the one in createErrorLog. Unlike that method, it doesn't switch cultures
        /// and doesn't check ProcessManager.FMProcess for null; a null process throws here, and the
        /// catch turns that into a message box with no file written.
        /// </summary>
        public static void createDiagnosticsLog(StringBuilder data)
        {
            try
            {
                String exceptionLogFile = AppDomain.CurrentDomain.BaseDirectory + "\\diagnostics.log";
                StringBuilder exceptionData = new StringBuilder();
                exceptionData.AppendLine("FMRTE Version: " + buildV);
                exceptionData.AppendLine("Skin in use: " + CurrentThemePath);
                exceptionData.AppendLine("Windows: " + Environment.OSVersion.VersionString);
                exceptionData.AppendLine("Windows Service Pack: " + Environment.OSVersion.ServicePack);

                // isWSM picks the product label; the two blank lines separate the header from what
                // follows.
                if (!ProcessManager.FMProcess.isWSM)
                    exceptionData.AppendLine("Game: Football Manager 2011 - v" + ProcessManager.FMProcess.VersionDescription + "\n\n");
                else
                    exceptionData.AppendLine("Game: WSM 2011 - v" + ProcessManager.FMProcess.VersionDescription + "\n\n");

                // FileMode.Append creates the file if it is missing and otherwise adds to the end.
                using (FileStream fs = new FileStream(exceptionLogFile, System.IO.FileMode.Append))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {

                        sw.WriteLine("---------------------------------------------------------------------");
                        sw.WriteLine("QuaroRia Soft - Football Manager 2011 Real Time Editor - DIAGNOSTICS LOG");
                        sw.WriteLine("---------------------------------------------------------------------");
                        sw.WriteLine("");
                        sw.WriteLine("(" + DateTime.Now.ToShortTimeString() + ") " + DateTime.Now.ToShortDateString());
                        sw.WriteLine("");
                        sw.WriteLine(exceptionData.ToString());
                        sw.WriteLine("Diagnostics Info:");
                        // The caller's StringBuilder is written as it stands after the header.
                        sw.WriteLine(data.ToString());
                        sw.Close();
                    }

                    fs.Close();
                }
            }
            catch (Exception exp2)
            {
                // Failures are shown to the user and not rethrown, so callers never see an
                // exception from this method.
                MessageBox.Show("ERROR - Creating Diagnostics Log File, Message: " + exp2.Message);
            }
        }
    }
}
