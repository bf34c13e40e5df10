/*
 * Builds the search window's filter menu and handles its clear, load and save entries, plus the
 * buttons that pick a team or division for the player, staff and club filters. loadContextMenu
 * must run before btnSaveFilter_Click can open anything, because that handler does nothing while
 * the button has no menu. Clear reapplies a filter document embedded in the application. Load and
 * save choose a file extension from the selected tab, then hand the path to loadXMLFile or to one
 * of the Create*XMLFile writers. The pickers open wnd_searchNames modally and copy its int result
 * into team pointer or division address fields, showing a readable name beside them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;

namespace WelnoRia.windows
{
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    public partial class wnd_serach : Window
    {
        /// <summary>
        /// Each call discards the previous menu, along with the handlers attached to its items, and
        /// builds a new one with headers from the current mainFrm.getString results. The item order
        /// is Clear, a separator, Load, then Save.
        /// </summary>
        public void loadContextMenu()
        {
           

            btnSaveFilter.ContextMenu=null;
            btnSaveFilter.ContextMenu = new ContextMenu();

            // One variable is reused, but each item gets its own new MenuItem instance and
            // handler.
            MenuItem MenuBtn;


           

            MenuBtn = new MenuItem();
            MenuBtn.AddHandler(MenuItem.ClickEvent,
                new RoutedEventHandler(MenuBtnFilterClear_Click));
            MenuBtn.Header = mainFrm.getString("/MainWindow/SearchScreen/ClearFilter/@Name");
            btnSaveFilter.ContextMenu.Items.Add(MenuBtn);
            // The separator sets Clear apart from the file-based Load and Save entries.
            btnSaveFilter.ContextMenu.Items.Add(new Separator());




            MenuBtn = new MenuItem();
            MenuBtn.AddHandler(MenuItem.ClickEvent,
                new RoutedEventHandler(MenuBtnFilterLoad_Click));
            MenuBtn.Header = mainFrm.getString("/MainWindow/SearchScreen/LoadFilter/@Name");
            btnSaveFilter.ContextMenu.Items.Add(MenuBtn);


            MenuBtn = new MenuItem();
            MenuBtn.AddHandler(MenuItem.ClickEvent,
                new RoutedEventHandler(MenuBtnFilterSave_Click));
            MenuBtn.Header = mainFrm.getString("/MainWindow/SearchScreen/SaveFilter/@Name");
            btnSaveFilter.ContextMenu.Items.Add(MenuBtn);

        }

        /// <summary>
        /// The default filter must be compiled into the application as a resource under Filters,
        /// because it is read through a pack URI rather than from disk.
        /// </summary>
        private void loadDefaultXMLFile()
        {

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            Uri uri = new Uri("pack://application:,,,/Filters/defaultFilter.xml", UriKind.Absolute);
            System.IO.Stream strm = System.Windows.Application.GetResourceStream(uri).Stream;
            doc.Load(strm);


            System.Xml.XmlElement root = doc.DocumentElement;
            // Only the root element's direct children are visited, one at a time and in document
            // order; anything deeper is left to loadXMLFileAux.
            foreach (System.Xml.XmlNode childrenNode in root.ChildNodes)
                loadXMLFileAux(childrenNode);

            strm.Close();
            uri = null;

            // The positions control redraws only after every node has been applied, so it reflects
            // the finished filter.
            txtPositions.reloadImages();

        }

        #region Menu Button Events

        /// <summary>
        /// Clears the filter
        /// </summary>
        private void MenuBtnFilterClear_Click(object sender, RoutedEventArgs e)
        {


            // Clearing works by reapplying the bundled default filter document, not by resetting
            // each control here.
            loadDefaultXMLFile();

         
           
        }

        /// <summary>
        /// Loads a filter
        /// </summary>

        private void MenuBtnFilterLoad_Click(object sender, RoutedEventArgs e)
        {
            // The dialog opens in the Filters folder under the application's base directory, and
            // the file name starts empty.
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.FileName = "";
            fileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "Filters\\";

            // The selected tab decides the extension: .pfilter for players, .sfilter for staff,
            // .cfilter for clubs. Each filter string is a "label|pattern" pair, for example
            // "Player filter (.pfilter)|*.pfilter". If none of the three tabs is selected, no
            // extension or filter is set.
            if (tabPlayerrs.IsSelected)
            {
                fileDialog.DefaultExt = ".pfilter";
                fileDialog.Filter = mainFrm.getString("/MainWindow/SearchScreen/PlayerFilter/@Name") + " (.pfilter)|*.pfilter";
            }
            else if (tabStaff.IsSelected)
            {
                fileDialog.DefaultExt = ".sfilter";
                fileDialog.Filter = mainFrm.getString("/MainWindow/SearchScreen/StaffFilter/@Name") + " (.sfilter)|*.sfilter";
            }
            else if (tabClubs.IsSelected)
            {
                fileDialog.DefaultExt = ".cfilter";
                fileDialog.Filter = mainFrm.getString("/MainWindow/SearchScreen/ClubFilter/@Name") + " (.cfilter)|*.cfilter";
            }


            // ShowDialog returns a nullable bool, and only an explicit true (the user confirmed a
            // file) leads to loading. False or null does nothing.
            bool? result = fileDialog.ShowDialog();

            if (result == true)
            {
                // The same loader is used for every tab; the extension chosen above only narrows
                // which files the dialog lists.
                loadXMLFile(fileDialog.FileName);

            }
        }

        /// <summary>
        /// Saves a Filter
        /// </summary>
        private void MenuBtnFilterSave_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is set up the same way as in the load handler, so a saved file lands
            // where Load will look by default.
            Microsoft.Win32.SaveFileDialog fileDialog = new Microsoft.Win32.SaveFileDialog();
            fileDialog.FileName = "";
            fileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "Filters\\";

            if (tabPlayerrs.IsSelected)
            {
                fileDialog.DefaultExt = ".pfilter";
                fileDialog.Filter = mainFrm.getString("/MainWindow/SearchScreen/PlayerFilter/@Name") + " (.pfilter)|*.pfilter";
            }
            else if (tabStaff.IsSelected)
            {
                fileDialog.DefaultExt = ".sfilter";
                fileDialog.Filter = mainFrm.getString("/MainWindow/SearchScreen/StaffFilter/@Name") + " (.sfilter)|*.sfilter";
            }
            else if (tabClubs.IsSelected)
            {
                fileDialog.DefaultExt = ".cfilter";
                fileDialog.Filter = mainFrm.getString("/MainWindow/SearchScreen/ClubFilter/@Name") + " (.cfilter)|*.cfilter";
            }


            bool? result = fileDialog.ShowDialog();

            if (result == true)
            {

                // The tab is checked again to pick the writer. If no tab matches, the user can
                // confirm a name but nothing is written.
                if (tabPlayerrs.IsSelected)
                    CreatePlayerXMLFile(fileDialog.FileName);
                else if (tabStaff.IsSelected)
                    CreateStaffXMLFile(fileDialog.FileName);
                else if (tabClubs.IsSelected)
                    CreateClubXMLFile(fileDialog.FileName);


            }
        }

        #endregion

        private void btnSaveFilter_Click(object sender, RoutedEventArgs e)
        {
            if (btnSaveFilter.ContextMenu != null)
            {
                // The menu is placed relative to the window rather than the button, then opened in
                // code because a left click does not open a context menu on its own.
                btnSaveFilter.ContextMenu.PlacementTarget = this;
                btnSaveFilter.ContextMenu.IsOpen = true;
            }
        }

        internal void ShowWind()
        {
            // The window is shown before reloadSymb runs, so the refresh happens on a visible
            // window.
            this.Show();
            reloadSymb();
        }

        /// <summary>
        /// Opens the team search in AllTeams mode. The cast to int happens only after the type
        /// check, so a confirmed dialog with no int result takes the reset branch.
        /// </summary>
        private void btnStaffSelectTeam_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wndSearchName = new wnd_searchNames();
                wndSearchName.lblTitle.Content = wndSearchName.lblTitle.Content = mainFrm.getString("/MainWindow/SearchMessages/Club/Title/@Name");
                wndSearchName.lblInfo.Content = mainFrm.getString("/MainWindow/Affiliations/EditAffiliation/SearchClubMessage/@Name");
                wndSearchName.searchType = wnd_searchNames.SearchType.AllTeams;
                bool? result = wndSearchName.ShowDialog();

                if (result == true && wndSearchName.returnObj is int)
                {
                    int teamPointer = (int)wndSearchName.returnObj;
                    Team t = new Team(teamPointer);

                    sbyte type = t.Type;

                    string typeName = "";

                    // The language key is built from the team's type number, for example type 2
                    // gives "/MainWindow/TreeView/Club/Team2/@Name". The string "BAD LANG FILE" is
                    // treated as a missing key, in which case the TeamUnknown label is used.
                    if ((typeName = mainFrm.getString("/MainWindow/TreeView/Club/Team" + type + "/@Name")) != "BAD LANG FILE")
                    { }
                    else
                        typeName = mainFrm.getString("/MainWindow/TreeView/Club/TeamUnknown/@Name");


                    // An empty type label shows only the club's short name, with no trailing " -
                    // ".
                    if (typeName.Length > 0)
                        txtStaffContractTeamName.Text = t.Club.ShortName + " - " + typeName;
                    else
                        txtStaffContractTeamName.Text = t.Club.ShortName;

                    StaffTeamPointer = teamPointer;

                }
                else
                {
                    // Cancelling clears the box and sets the pointer to -1, which marks that no
                    // team is selected.
                    txtStaffContractTeamName.Text = "";
                    StaffTeamPointer = -1;

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a team read throwing, is shown in a message box. Because
                // the Team is built before either assignment, an error there leaves the previous
                // text and pointer unchanged.
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Works like the staff team picker but writes to the player contract box and
        /// PlayerTeamPointer.
        /// </summary>
        private void btnPlayerSelectTeam_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wndSearchName = new wnd_searchNames();
                wndSearchName.lblTitle.Content = wndSearchName.lblTitle.Content = mainFrm.getString("/MainWindow/SearchMessages/Club/Title/@Name");
                wndSearchName.lblInfo.Content = mainFrm.getString("/MainWindow/Affiliations/EditAffiliation/SearchClubMessage/@Name");
                wndSearchName.searchType = wnd_searchNames.SearchType.AllTeams;
                bool? result = wndSearchName.ShowDialog();

                if (result == true && wndSearchName.returnObj is int)
                {
                    int teamPointer = (int)wndSearchName.returnObj;
                    Team t = new Team(teamPointer);

                    sbyte type = t.Type;

                    string typeName = "";

                    if ((typeName = mainFrm.getString("/MainWindow/TreeView/Club/Team" + type + "/@Name")) != "BAD LANG FILE")
                    { }
                    else
                        typeName = mainFrm.getString("/MainWindow/TreeView/Club/TeamUnknown/@Name");


                    if (typeName.Length > 0)
                        txtPlayerContractTeamName.Text = t.Club.ShortName + " - " + typeName;
                    else
                        txtPlayerContractTeamName.Text = t.Club.ShortName;

                    PlayerTeamPointer = teamPointer;

                }
                else
                {
                    txtPlayerContractTeamName.Text = "";
                    PlayerTeamPointer = -1;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }




        /// <summary>
        /// Opens the search in Competition mode through its constructor. Unlike the team pickers,
        /// cancelling keeps the previous division, and the address and name change only when an int
        /// comes back.
        /// </summary>
        private void btnSelectPlayerDivision(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wndSearchName = new wnd_searchNames(wnd_searchNames.SearchType.Competition);
                wndSearchName.lblTitle.Content = mainFrm.getString("/MainWindow/SearchScreen/SearchDivisionTitleMessage/@Name");
                wndSearchName.lblInfo.Content = mainFrm.getString("/MainWindow/SearchScreen/SearchDivisionSearchMessage/@Name");
                bool? result = wndSearchName.ShowDialog();

                if (result == true)
                {

                    if (wndSearchName.returnObj is int)
                    {
                        playerDivisionAddress = (int)wndSearchName.returnObj;
                        txtDivisionName.Text = new League(playerDivisionAddress).Name;
                    }

                }
                wndSearchName = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Works like the player division picker but stores staffDivisionAddress and fills the
        /// staff division box.
        /// </summary>
        private void btnSelectStaffDivision(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wndSearchName = new wnd_searchNames(wnd_searchNames.SearchType.Competition);
                wndSearchName.lblTitle.Content = mainFrm.getString("/MainWindow/SearchScreen/SearchDivisionTitleMessage/@Name");
                wndSearchName.lblInfo.Content = mainFrm.getString("/MainWindow/SearchScreen/SearchDivisionSearchMessage/@Name");
                bool? result = wndSearchName.ShowDialog();

                if (result == true)
                {

                    if (wndSearchName.returnObj is int)
                    {
                        staffDivisionAddress = (int)wndSearchName.returnObj;
                        txtDivisionNameStaff.Text = new League(staffDivisionAddress).Name;
                    }

                }
                wndSearchName = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Works like the player division picker but stores clubDivisionAddress and fills the club
        /// division box.
        /// </summary>
        private void btnSelectClubDivision(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wndSearchName = new wnd_searchNames(wnd_searchNames.SearchType.Competition);
                wndSearchName.lblTitle.Content = mainFrm.getString("/MainWindow/SearchScreen/SearchDivisionTitleMessage/@Name");
                wndSearchName.lblInfo.Content = mainFrm.getString("/MainWindow/SearchScreen/SearchDivisionSearchMessage/@Name");
                bool? result = wndSearchName.ShowDialog();

                if (result == true)
                {

                    if (wndSearchName.returnObj is int)
                    {
                        clubDivisionAddress = (int)wndSearchName.returnObj;
                        txtClubDivisionName.Text = new League(clubDivisionAddress).Name;
                    }

                }
                wndSearchName = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
