/*
 * Shows and edits one agent read from a pointer. load builds the agent, fills the two nation combo
 * boxes, copies names, birth date and three explicitly bound numeric fields into the controls, and
 * lists the agent's clients in a player grid whose columns come from the shared settings list of
 * search player columns. save writes the page back through a shared field saver, then writes each
 * name that changed, the birth date if it parses, and both nations. The client grid has
 * header-click sorting that remembers the last header and direction, column reordering that is
 * saved to settings, and a context menu whose actions mostly go to shared helpers. load must run
 * before save or any name-change button, because they all use the agent that load creates.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Settings;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Dynamic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using FMRTE_GUI.windows;
using System.Windows.Threading;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interação lógica para agent_Information.xaml
    /// </summary>

    partial class agent_Information : basePage
    {
        #region Variables & Constructor
        public delegate void NewItemAddedDelegate();
        public delegate void ItemPressedDelegate(KeyValuePair<int, char> item);

        /// <summary>
        /// The agent being edited. load sets it, and save and the three name-change handlers read
        /// it, so calling them before load ends in a null reference.
        /// </summary>
        private FMRTE_Framework.GameObjects.Agent currentA;
        private readonly ObservableCollection<Player> _GameCollection = new ObservableCollection<Player>();
        /// <summary>
        /// Shared by both header-click handlers. It works with _lastHeaderClicked to decide whether
        /// a click toggles the direction or starts again at ascending.
        /// </summary>
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        // We must have a pointer parameter on all Load methods of the activable windows. This is the only way they have to show new data for themselves.
        private int Ptr;

        /// <summary>
        /// The header that currently shows a sort arrow. It is kept so the arrow can be taken off
        /// when another header is clicked.
        /// </summary>
        GridViewColumnHeader _lastHeaderClicked = null;

        public agent_Information()
        {
            // cmbNations has no ItemsSource yet at this point, so its Items can be cleared
            // directly. Once fillCombos sets a source, clearing Items directly would throw.
            InitializeComponent();

            cmbNations.Items.Clear();
           
            // Any Move in the column collection, such as a user dragging a header, rewrites the
            // saved column order in settings.
            gridPlayers.Columns.CollectionChanged += PlayerColumns_CollectionChanged;
        }
        #endregion

        #region Football Manager play logic
        /// <summary>
        /// Rebuilds the whole page for the agent at ptr. Any failure, including reading the agent,
        /// skips the rest and goes to the catch.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                Ptr = ptr;
                currentA = new FMRTE_Framework.GameObjects.Agent(ptr);

                // The combo lists must exist before SelectedValue is set below. SelectedValue is
                // matched against the items' ID through SelectedValuePath, and with no items the
                // selection cannot resolve.
                fillCombos();

                txtUID.Text = currentA.ID.ToString();
                txtFirstName.Text = currentA.FirstName;
                // MaxLength is set to the length of the current value, so a typed name can never
                // be longer than the stored one. For example, "Silva" gives MaxLength 5. A longer
                // name has to come from the change buttons, which point the agent at a different
                // name.
                txtFirstName.MaxLength = txtFirstName.Text.Length;
                txtLastName.Text = currentA.LastName;
                txtLastName.MaxLength = txtLastName.Text.Length;
                txtCommonName.Text = currentA.CommonName;
                txtCommonName.MaxLength = txtCommonName.Text.Length;
                // Nacionalidade
                if (currentA.Nation != null)
                    cmbNations.SelectedValue = currentA.Nation.ID;
                // When Nation or Based is null, this code selects nothing. Because fillCombos just
                // replaced the item list, no earlier selection is carried over.
                if (currentA.Based != null)
                    cmbBased.SelectedValue = currentA.Based.ID;

                txtWillingness.DataContext = currentA;
                // With an Explicit trigger, typing in the box never writes to the agent on its
                // own. The property only changes when UpdateSource is called on this binding.
                txtWillingness.SetBinding(TextBox.TextProperty, new Binding("WillingnessToToutPlayers") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtFeeDemands.DataContext = currentA;
                txtFeeDemands.SetBinding(TextBox.TextProperty, new Binding("AgentFeeDemands") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtPatience.DataContext = currentA;
                txtPatience.SetBinding(TextBox.TextProperty, new Binding("Patience") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                // The date uses the day/month/year pattern, and save parses it with the same
                // culture so it round-trips. For example, 5 March 1970 is shown as "05/03/1970".
                txtBorn.Text = currentA.Born.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("pt-BR"));

                // Clientes
                if (currentA.Clients != null && currentA.NumberOfClients > 0)
                {
                    // The columns are rebuilt before the items are bound, so each client row is
                    // shown with the current column set from settings.
                    reloadPlayersColumns();
                    listPlayers.ItemsSource = currentA.Clients;
                }
            }
            catch (Exception ex)
            {
                // The message box is posted to the dispatcher and shown later, so the error log
                // below is written first. The callback returns null because
                // DispatcherOperationCallback must return an object.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                (DispatcherOperationCallback)delegate
                {
                    MessageBox.Show("O player aparenta estar bem fora bem do local conhecido de where person A pointer structures reside. Talvez ele nao esteja na memoria ja que voce pode estar checando um player wide search mas na verdade quem fica sempre na memoria dependendo dos configs eh a lista de informed/known players so lembre-se disso.", "Ataque surpresa inesperado!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }, null);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Writes the page back to the agent loaded by load and returns a localized success text
        /// for the caller to show.
        /// </summary>
        public override string save()
        {
            // The shared saver runs first with this page, before the name, date and nation fields
            // below are written.
            FMRTE_Framework.Converters.Common.SaveFields(0, this);

            // Save misc
            DateTime tempDate;

            // The comparison is case-sensitive, so a change only in letter case is written too. For
            // example, "silva" to "Silva" is saved.
            if (!txtFirstName.Text.Equals(currentA.FirstName, StringComparison.Ordinal)) currentA.FirstName = txtFirstName.Text;
            // Only a name that actually changed is assigned. An unchanged name leaves the agent's
            // name untouched.
            if (!txtLastName.Text.Equals(currentA.LastName, StringComparison.Ordinal)) currentA.LastName = txtLastName.Text;
            if (!txtCommonName.Text.Equals(currentA.CommonName, StringComparison.Ordinal)) currentA.CommonName = txtCommonName.Text;
            // If the text does not parse in that culture, Born keeps its old value. For example,
            // "31/02/1970" fails and nothing is written.
            if (DateTime.TryParse(txtBorn.Text, System.Globalization.CultureInfo.CreateSpecificCulture("pt-BR"), System.Globalization.DateTimeStyles.None, out tempDate)) currentA.Born = tempDate;
            // The combo items are the objects from ObjectManager.Countries, so the cast gives that
            // object back. When nothing is selected, the cast passes null through.
            currentA.Nation = (Nation)cmbNations.SelectedItem;
            currentA.Based = (Nation)cmbBased.SelectedItem;

            string ret = mainFrm.getString("notificationSaveSuccessMessage");

            return ret;
        }
        #endregion Business

        #region Player Columns DataGrids
        /// <summary>
        /// Keeps the saved column order in step with the visual order. For example, dragging column
        /// 3 to position 0 passes 3 and 0 to the shared sorter and then saves the settings. These
        /// indexes match settings positions because reloadPlayersColumns adds one column per
        /// non-empty entry, in order.
        /// </summary>
        private void PlayerColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Garante que a ordem das colunas na exibição visual seja refletida na sua posição no XML.
            if(e.Action == NotifyCollectionChangedAction.Move)
            {
                FMRTE_Framework.Converters.Common.sortColumns(FMRTESettings.Config.SearchPlayersColumns, e.OldStartingIndex, e.NewStartingIndex);
                FMRTESettings.Config.Save();
            }
        }

        private void listPlayers_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

        /// <summary>
        /// Opens the selected row in a new tab through the main window. Nothing happens when there
        /// is no selection or the main window is of another type.
        /// </summary>
        private void listPlayers_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Application tempRef = Application.Current;
            Object tempFind = tempRef.TryFindResource("MessageShortlistNoSelected");
            if(Application.Current.MainWindow is mainFrm && (sender as ListView).SelectedItem != null)
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem((sender as ListView).SelectedItem, false);
        }

        /// <summary>
        /// ItemsSource is dropped first because WPF throws if Items is changed while a source is
        /// bound.
        /// </summary>
        public void clearEvents()
        {
            listPlayers.ItemsSource = null;
            listPlayers.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the context menu and every grid column from the settings list. The menu is
        /// rebuilt here too, so the shortlist submenu matches the shortlists currently configured.
        /// </summary>
        public void reloadPlayersColumns()
        {
            string column = string.Empty;
            GridViewColumn dynamicColumn;

            createPlayersContextMenu();
            gridPlayers.Columns.Clear();

            //Init the Xml if its empty
            if (FMRTESettings.Config.SearchPlayersColumns == null || FMRTESettings.Config.SearchPlayersColumns.Count == 0)
            {
                FMRTESettings.Config.SearchPlayersColumns = new List<string>();
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedName");
                FMRTESettings.Config.SearchPlayersColumns.Add("Club");
                FMRTESettings.Config.SearchPlayersColumns.Add("SecondNationality");
                FMRTESettings.Config.SearchPlayersColumns.Add("Nationality");
                FMRTESettings.Config.SearchPlayersColumns.Add("Product");
                FMRTESettings.Config.SearchPlayersColumns.Add("SecondNationality");
                FMRTESettings.Config.SearchPlayersColumns.Add("Position");
                FMRTESettings.Config.SearchPlayersColumns.Add("PA");
                FMRTESettings.Config.SearchPlayersColumns.Add("Wage");
                FMRTESettings.Config.SearchPlayersColumns.Add("Age");
                FMRTESettings.Config.SearchPlayersColumns.Add("Crossing");
                FMRTESettings.Config.SearchPlayersColumns.Add("Finishing");
                FMRTESettings.Config.Save();
            }

            if(FMRTESettings.Config.SearchPlayersColumns != null)
            {
                foreach (String s in FMRTESettings.Config.SearchPlayersColumns)
                {
                    //Get column that needs to be dynamically added to the Columns collection
                    column = s;
                    // Null or empty entries make no column. The next entry takes the next grid
                    // position.
                    if (column != null && column != String.Empty)
                    {
                        dynamicColumn = new GridViewColumn();

                        // The header text is looked up by a resource key in which dots or
                        // underscores become slashes. For example, "A.B" looks up
                        // "gridViewPlayerColumn_A/B".
                        if (column.Contains('.'))
                            dynamicColumn.Header = mainFrm.getString("gridViewPlayerColumn_" + column.Replace('.', '/'));
                        else if (column.Contains('_'))
                            dynamicColumn.Header = mainFrm.getString("gridViewPlayerColumn_" + column.Replace('_', '/'), true);
                        else
                            dynamicColumn.Header = mainFrm.getString("gridViewPlayerColumn_" + column);

                        // Any column whose name contains "Wage" or "ForeignClubFee" gets the
                        // current currency symbol added to its header. These columns use a binding
                        // with default settings, unlike the OneTime bindings of the other
                        // branches.
                        if (column.Contains("Wage") || column.Contains("ForeignClubFee"))
                        {
                            dynamicColumn.Header += " (" + FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false) + ")";
                            dynamicColumn.DisplayMemberBinding = new Binding(column);
                        }
                        else if (column == "PA")
                        {
                            // PA is shown through its DefaultValue sub-property. The header-click
                            // handler then reads the path "PA.DefaultValue" from this binding.
                            dynamicColumn.DisplayMemberBinding = new Binding(column + ".DefaultValue") { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                        }
                        else if (column.Equals("DisplayedName"))
                        {
                            // The name column is drawn from a template and has no
                            // DisplayMemberBinding. This is why the header-click handler
                            // identifies it by comparing its template.
                            dynamicColumn.CellTemplate = Application.Current.TryFindResource("DataGridCellName") as DataTemplate;
                        }
                        else
                        {
                            // A OneTime binding reads the value once when the row is bound. Later
                            // changes to a player do not show until the items are bound again.
                            dynamicColumn.DisplayMemberBinding = new Binding(column) { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                        }

                    // add the newly created Column
                    gridPlayers.Columns.Add(dynamicColumn);
                    }
                }
            }
        }

        /// <summary>
        /// Reorders the list through a Dynamic LINQ string such as "Wage" or "Wage DESC". The
        /// property name is parsed at run time, so an unknown name throws and the message box in
        /// the catch shows it. Age is sorted through BornDate instead, and DisplayedName returns
        /// with no reorder.
        /// </summary>
        public void SortPlayer(string sortBy, ListSortDirection direction, ListView list)
        {
            try
            {
                if (sortBy.Equals("Age"))
                    sortBy = "BornDate"; //Fake property that doesn't end up in grid, used just for sorting
                else if (sortBy.Equals("DisplayedName"))
                    return;

                if (sortBy != string.Empty)
                    if (direction == ListSortDirection.Ascending)
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy);
                    else
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy + " DESC");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.Source);
            }
        }

        //Handle the event and sort dynamically
        private void GridViewPlayerColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            // The direction toggles only on repeated clicks of the same header. For example, Wage
            // then Wage gives ascending then descending, and Club after that gives ascending
            // again.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView myGridView;
            GridViewColumnHeader header;
            ListSortDirection dynamicDirection;
            string dynamicColumnHeaderClicked;

            if (headerClicked != null)
                myGridView = (GridView)((ListView)sender).View;
            else
                return;

            header = headerClicked;
            
            // The Padding header is the empty filler after the last column, so clicks on it are
            // ignored.
            if (header != null && header.Role != GridViewColumnHeaderRole.Padding)
            {
                // determine sorting columnHeaderClicked and direction
                if (header != _lastHeaderClicked)
                {
                    dynamicDirection = ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastDirection == ListSortDirection.Ascending)
                        dynamicDirection = ListSortDirection.Descending;
                    else
                        dynamicDirection = ListSortDirection.Ascending;
                }

                dynamicColumnHeaderClicked = string.Empty;

                //Find columnHeaderClicked by checking the myGridView.Columns[x] cell content and return it to dynamicColumnHeaderClicked
                for (int i = 0; i < myGridView.Columns.Count; i++)
                {
                    // A column is matched by its header text, and only if it has a binding to take
                    // the sort path from. Columns drawn from a template are passed over here.
                    if (myGridView.Columns[i].Header.ToString() == header.Column.Header.ToString() && myGridView.Columns[i].DisplayMemberBinding != null)
                    {
                        dynamicColumnHeaderClicked = ((myGridView.Columns[i].DisplayMemberBinding) as Binding).Path.Path; //Binding data type fields need to be declared as OneWay
                        break;
                    }
                }

                if (dynamicColumnHeaderClicked == string.Empty)
                {
                    // The template is compared by reference with the shared resource. A match is
                    // named DisplayedName, which SortPlayer leaves unsorted, but the arrow and
                    // remembered state below are still updated.
                    if(header.Column.CellTemplate == Application.Current.TryFindResource("DataGridCellName"))
                    {
                        dynamicColumnHeaderClicked = "DisplayedName";
                    }
                    else
                    {
                        return;
                    }
                }

                //Call sorting function
                SortPlayer(dynamicColumnHeaderClicked, dynamicDirection, listPlayers);

                //Add sorting image to clicked on column
                if (dynamicDirection == ListSortDirection.Ascending)
                {
                    header.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowUpPlayers"] as DataTemplate;
                }
                else
                {
                    header.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowDownPlayers"] as DataTemplate;
                }

                // Remove arrow from previously sorted Header column
                if (_lastHeaderClicked != null && _lastHeaderClicked != header)
                {
                    // At most one header shows an arrow. The previous header's template is cleared
                    // unless the same header was clicked again.
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }

                //Set last clicked column to current
                _lastHeaderClicked = header;
                _lastDirection = dynamicDirection;
            }
        }

        /// <summary>
        /// Works like the player handler, but matches columns on header text alone and sorts
        /// whichever ListView raised the event through sortColumns. It shares the same last-header
        /// and direction fields.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView myGridView;
            GridViewColumnHeader header;
            ListSortDirection dynamicDirection;
            string dynamicColumnHeaderClicked;

            if (headerClicked != null)
                myGridView = (GridView)((ListView)sender).View;
            else
                return;

            header = headerClicked;

            if (header != null && header.Role != GridViewColumnHeaderRole.Padding)
            {
                // determine sorting columnHeaderClicked and direction
                if (header != _lastHeaderClicked)
                {
                    dynamicDirection = ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastDirection == ListSortDirection.Ascending)
                        dynamicDirection = ListSortDirection.Descending;
                    else
                        dynamicDirection = ListSortDirection.Ascending;
                }

                dynamicColumnHeaderClicked = string.Empty;

                //Find columnHeaderClicked by checking the myGridView.Columns[x] cell content and return it to dynamicColumnHeaderClicked
                for (int i = 0; i < myGridView.Columns.Count; i++)
                {
                    if (myGridView.Columns[i].Header.ToString() == header.Column.Header.ToString())
                    {
                        dynamicColumnHeaderClicked = ((myGridView.Columns[i].DisplayMemberBinding) as Binding).Path.Path; //Binding data type fields need to be declared as OneWay
                        break;
                    }
                }

                //Call sorting function
                sortColumns(dynamicColumnHeaderClicked, dynamicDirection, sender);

                //Add sorting image to clicked on column
                if (dynamicDirection == ListSortDirection.Ascending)
                {
                    header.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowUpPlayers"] as DataTemplate;
                }
                else
                {
                    header.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowDownPlayers"] as DataTemplate;
                }

                // Remove arrow from previously sorted Header column
                if (_lastHeaderClicked != null && _lastHeaderClicked != header)
                {
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }

                //Set last clicked column to current
                _lastHeaderClicked = header;
                _lastDirection = dynamicDirection;
            }
        }

        /// <summary>
        /// Same Dynamic LINQ ordering as SortPlayer, but it works on the sender list. Any exception
        /// is written to the error log instead of being shown.
        /// </summary>
        private void sortColumns(string header, ListSortDirection direction, object sender)
        {
            try
            {
                ListView dynamicSender = (ListView)sender;

                if (direction == ListSortDirection.Ascending)
                    dynamicSender.ItemsSource = dynamicSender.ItemsSource.AsQueryable().OrderBy(header);
                else
                    dynamicSender.ItemsSource = dynamicSender.ItemsSource.AsQueryable().OrderBy(header + " DESC");
            }
            catch (Exception e)
            {
                mainFrm.createErrorLog(e);
            }
        }

        /// <summary>
        /// Builds a new menu on each call. The items are copy name, copy ID, new history point, the
        /// two shortlist actions, an optional submenu with one entry per named shortlist, and an
        /// optional submenu of registered player commands grouped by category.
        /// </summary>
        private void createPlayersContextMenu()
        {
            listPlayers.ContextMenu = null;
            listPlayers.ContextMenu = new ContextMenu();

            MenuItem mItem = new MenuItem();
            mItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            mItem.Header = mainFrm.getString("menuCopyName");
            listPlayers.ContextMenu.Items.Add(mItem);

            listPlayers.ContextMenu.Items.Add(new Separator());

            mItem = new MenuItem();
            mItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            mItem.Header = mainFrm.getString("menuCopyID", "ID");
            listPlayers.ContextMenu.Items.Add(mItem);

            listPlayers.ContextMenu.Items.Add(new Separator());

            mItem = new MenuItem();
            mItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            mItem.Header = mainFrm.getString("menuNewHistoryPoint");
            listPlayers.ContextMenu.Items.Add(mItem);

            listPlayers.ContextMenu.Items.Add(new Separator());

            mItem = new MenuItem();
            mItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            mItem.Header = mainFrm.getString("labelShortlistsCreateNew");
            listPlayers.ContextMenu.Items.Add(mItem);

            mItem = new MenuItem();
            mItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            mItem.Header = mainFrm.getString("labelShortlistsAdd");
            listPlayers.ContextMenu.Items.Add(mItem);

            // Each configured shortlist file is read for its name. Files whose name comes back
            // empty are left out, and each entry keeps its file in Tag for the click handler.
            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
            {
                mItem = new MenuItem();
                mItem.Header = mainFrm.getString("labelShortlistsAddToSpecific");
                listPlayers.ContextMenu.Items.Add(new Separator());

                string shortlistFile = string.Empty;
                string shortlistName = string.Empty;

                foreach (String shortlist in FMRTESettings.Config.Shortlists)
                {
                    shortlistFile = shortlist;
                    shortlistName = shortlists.readShortlistName(shortlistFile);

                    if (shortlistName != string.Empty)
                    {
                        //Create contextMenuItem
                        MenuItem subItem = new MenuItem();
                        subItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                        subItem.Header = mainFrm.getString("labelShortlistsTo") + " " + shortlistName;
                        subItem.Tag = shortlistFile;
                        mItem.Items.Add(subItem);
                    }
                }

                listPlayers.ContextMenu.Items.Add(mItem);
            }

            // Only commands registered for the Player destination are listed. Each category key
            // becomes a submenu, and each command stores its name in Tag for
            // MenuPlayerApplyCommand.
            Dictionary<string, List<string>> dict = FMRTE_Framework.ActionsCenter.ActionManager.listRegisteredCommandsWithCategory(FMRTE_Framework.ActionsCenter.DestinationType.Player);
            if (dict.Count > 0)
            {
                MenuItem menuCategoryCommands = new MenuItem();
                menuCategoryCommands.Header = mainFrm.getString("labelCategoryCommands");

                foreach (string key in dict.Keys)
                {
                    List<string> currentListCommands = null;
                    if (dict.TryGetValue(key, out currentListCommands))
                    {
                        MenuItem currentCategory = new MenuItem();
                        currentCategory.Header = key;

                        foreach(string command in currentListCommands)
                        {
                            MenuItem currentCommand = new MenuItem();
                            currentCommand.Header = mainFrm.getString("labelApplyCommandOn") + command;
                            currentCommand.Tag = command;
                            currentCommand.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));

                            currentCategory.Items.Add(currentCommand);
                        }

                        menuCategoryCommands.Items.Add(currentCategory);
                    }
                }
                listPlayers.ContextMenu.Items.Add(new Separator());
                listPlayers.ContextMenu.Items.Add(menuCategoryCommands);
            }
        }

        /// <summary>
        /// Hands listPlayers and the click event to the shared staff command helper.
        /// </summary>
        private void MenuStaffApplyCommand(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuStaffApplyCommand(listPlayers, e);
        }

        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuPlayerApplyCommand(listPlayers, e);
        }

        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuPlayerAddToShortList(listPlayers, e);
        }

        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuAddToExistingShortlist_Click(listPlayers);
        }

        /// <summary>
        /// Saves a history point for each selected row and updates the main window status text
        /// after each one. The foreach cast needs every selected item to be a Player.
        /// </summary>
        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            Player currentPlayer = null;
            if (listPlayers.SelectedItems != null)
                foreach (Player currentPlayer2 in listPlayers.SelectedItems)
                {
                    currentPlayer = currentPlayer2;
                    FMRTE_Framework.FileIO.HistoryIO.SavePlayerHistory(currentPlayer);
                    if (Application.Current.MainWindow is mainFrm)
                    {
                        mainFrm curMainFrm = (mainFrm)Application.Current.MainWindow;
                        curMainFrm.statusLabel.Content = mainFrm.getString("messageHistoryAdded");
                    }
                }
        }

        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuAddToNewShortlist_Click(listPlayers);
        }
        
        /// <summary>
        /// Copies the display name of the single SelectedItem, whether it is a Player or a Staff.
        /// Any other item type copies nothing.
        /// </summary>
        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItem != null)
            {
                Object items = listPlayers.SelectedItem;
                if (items is Player)
                {
                    Player t = (Player)items;
                    FMRTE_Framework.Converters.Common.setClipboardText(t.DisplayedName);
                }
                else if (items is Staff)
                {
                    Staff t = (Staff)items;
                    FMRTE_Framework.Converters.Common.setClipboardText(t.DisplayedName);
                }
            }
        }

        /// <summary>
        /// Copies the ID as text in the same way as MenuCopyName_Click, for a Player or a Staff
        /// only.
        /// </summary>
        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItem != null)
            {
                Object items = listPlayers.SelectedItem;
                if (items is Player)
                {
                    Player t = (Player)items;
                    FMRTE_Framework.Converters.Common.setClipboardText(t.ID.ToString());
                }
                else if (items is Staff)
                {
                    Staff t = (Staff)items;
                    FMRTE_Framework.Converters.Common.setClipboardText(t.ID.ToString());
                }
            }
        }
        #endregion

        #region Fancy FM Stuff
        /// <summary>
        /// The change button is shown only while the pointer is over the first name. The other name
        /// fields use the same pattern below.
        /// </summary>
        private void FirstName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeFirstName.Visibility = System.Windows.Visibility.Visible;
        }

        private void FirstName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeFirstName.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void LastName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeLastName.Visibility = System.Windows.Visibility.Visible;
        }

        private void LastName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeLastName.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void CommonName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeCommonName.Visibility = System.Windows.Visibility.Visible;
        }

        private void CommonName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeCommonName.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Lets the user pick an existing first name in a search dialog. When the dialog returns
        /// true with an int result, the agent is pointed at that name's address and the box is
        /// refreshed from the agent.
        /// </summary>
        private void btnChangeFirstName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames nameWnd = new wnd_searchNames();
                nameWnd.lblTitle.Content = mainFrm.getString("labelFirstNameTitle");
                nameWnd.lblInfo.Content = mainFrm.getString("labelLowerBarInteractable");
                nameWnd.searchType = wnd_searchNames.SearchType.PlayerFirstName;

                bool? dialog = nameWnd.ShowDialog();
                if (dialog == true && nameWnd.returnObj is int)
                {
                    // The boxed int has to be unboxed as int before the uint conversion, because
                    // unboxing straight to uint throws. The conversion keeps the bits, so a
                    // negative value becomes a large address.
                    currentA.FirstNameAddress = (uint)(int)nameWnd.returnObj;
                    txtFirstName.Text = currentA.FirstName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the first-name button, but it repoints LastNameAddress through the
        /// second-name search type.
        /// </summary>
        private void btnChangeLastName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames nameWnd = new wnd_searchNames();
                nameWnd.lblTitle.Content = mainFrm.getString("labelLastNameTitle");
                nameWnd.lblInfo.Content = mainFrm.getString("labelLowerBarInteractable");
                nameWnd.searchType = wnd_searchNames.SearchType.PlayerSecondName;

                bool? dialog = nameWnd.ShowDialog();
                if (dialog == true && nameWnd.returnObj is int)
                {
                    currentA.LastNameAddress = (uint)(int)nameWnd.returnObj;
                    txtLastName.Text = currentA.LastName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the first-name button, but it repoints CommonNameAddress through the
        /// common-name search type.
        /// </summary>
        private void btnChangeCommonName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames nameWnd = new wnd_searchNames();
                nameWnd.lblTitle.Content = mainFrm.getString("labelCommonNameTitle");
                nameWnd.lblInfo.Content = mainFrm.getString("labelLowerBarInteractable");
                nameWnd.searchType = wnd_searchNames.SearchType.PlayerCommonName;

                bool? dialog = nameWnd.ShowDialog();
                if (dialog == true && nameWnd.returnObj is int)
                {
                    currentA.CommonNameAddress = (uint)(int)nameWnd.returnObj;
                    txtCommonName.Text = currentA.CommonName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each combo gets its own list of countries sorted by name, with the name displayed and
        /// the ID used as the selected value. load depends on that ID path to select the agent's
        /// nations.
        /// </summary>
        private void fillCombos()
        {
            cmbNations.ItemsSource = null;
            // Items can only be cleared after ItemsSource has been set to null, because WPF throws
            // otherwise.
            cmbNations.Items.Clear();

            cmbNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();

            cmbBased.ItemsSource = null;
            cmbBased.Items.Clear();

            cmbBased.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();

            //Nations combobox & Based combobox
            cmbNations.DisplayMemberPath = "Name";
            cmbNations.SelectedValuePath = "ID";

            cmbBased.DisplayMemberPath = "Name";
            cmbBased.SelectedValuePath = "ID";
        }
        #endregion
    }
}
