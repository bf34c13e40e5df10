/*
 * Lets the user build a list of players and tick attribute checkboxes, then hands the loaded
 * player, those players and a list of string keys to SelectionState and applies it. LoadPage
 * stores the entry player and rebuilds the checkboxes. Players arrive from a search dialog opened
 * by AddSearch_Click and are added through ItemsControl_OnSelected. RemoveSearch_Click joins a
 * fixed set of keys with the Tag of every ticked checkbox and runs the apply step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Enums;
using Fmrte.Mvvm.ViewModels.Search;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using Norvatec.Windows.Wpf.Windows;

namespace Views
{
    internal partial class PlayerAttributesPage : AttributeEditor2, IPageHost, ISavablePage
    {
        /// <summary>
        /// Set by LoadPage through an "as" cast, so it is null when the entry data is not a Player.
        /// Both the search context and SelectionState read it.
        /// </summary>
        private FMRTE_Framework.GameObjects.Player pageGameObject;

        /// <summary>
        /// Found once at construction. If the application's main window is not a MainWindow this
        /// stays null, and setting the status message throws inside RemoveSearch_Click's try, where
        /// the exception is logged.
        /// </summary>
        private MainWindow mainWindow;

        public PlayerAttributesPage()
        {
            InitializeComponent();
            mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
        }

        /// <summary>
        /// The extra parameters are ignored. Every load replaces the stored player and rebuilds the
        /// checkbox list.
        /// </summary>
        public void LoadPage(BaseObject entryData, params object[] parameters)
        {
            pageGameObject = entryData as FMRTE_Framework.GameObjects.Player;
            BindAttributeCheckBoxDefaults();
        }

        private void BindAttributeCheckBoxDefaults()
        {
            // Clearing first keeps repeated LoadPage calls from adding a second set of checkboxes.
            ListAttributes.Items.Clear();
            // Twelve checkboxes are built the same way. Content holds the resolved display text,
            // and Tag holds the raw string that RemoveSearch_Click adds to its key list when the
            // box is ticked.
            CheckBox checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(22295));
            checkBox.Tag = StringTable.Get(7449);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(15748));
            checkBox.Tag = StringTable.Get(7440);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(7838));
            checkBox.Tag = StringTable.Get(7899);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(24943));
            checkBox.Tag = StringTable.Get(24887);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(22448));
            checkBox.Tag = StringTable.Get(7878);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(6737));
            checkBox.Tag = StringTable.Get(7147);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(7111));
            checkBox.Tag = StringTable.Get(22513);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(24847));
            checkBox.Tag = StringTable.Get(32570);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(7005));
            checkBox.Tag = StringTable.Get(15771);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(7427));
            checkBox.Tag = StringTable.Get(7918);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(26011));
            checkBox.Tag = StringTable.Get(25002);
            ListAttributes.Items.Add(checkBox);
            checkBox = new CheckBox();
            checkBox.Content = CategoryNameResolver.Resolve(StringTable.Get(6341));
            checkBox.Tag = StringTable.Get(6859);
            ListAttributes.Items.Add(checkBox);
            // If the resource is missing or is not a SolidColorBrush, the method returns early.
            // The checkboxes are already added at that point and keep their default foreground.
            SolidColorBrush brush = System.Windows.Application.Current.Resources[StringTable.Get(26175)] as SolidColorBrush;
            if (brush == null)
            {
                return;
            }

            // Items holds only the CheckBoxes added above, so the direct cast succeeds.
            foreach (object item in this.ListAttributes.Items)
            {
                CheckBox o = (CheckBox)item;
                o.Foreground = brush;
            }
        }

        /// <summary>
        /// Passes this page to PageNavigator.p with 0 and returns a resolved string. No page state
        /// is read or written here.
        /// </summary>
        public string SavePageChanges()
        {
            PageNavigator.p(0, this);
            string item = CategoryNameResolver.Resolve(StringTable.Get(20504));
            return item;
        }

        private async void AddSearch_Click(object sender, RoutedEventArgs e)
        {
            // GameContext is null when no Player was loaded. The dialog reports its result through
            // ItemsControl_OnSelected.
            SearchItemsViewModel searchViewModel = new SearchItemsViewModel(pageGameObject?.GameContext, SearchItemType.Players);
            searchViewModel.Title = CategoryNameResolver.Resolve(StringTable.Get(15690));
            searchViewModel.Description = CategoryNameResolver.Resolve(StringTable.Get(12757));
            DispatcherAccessor.Current.ShowSearchItems(searchViewModel, ItemsControl_OnSelected, null);
        }

        private void EditSearch_Click(object sender, RoutedEventArgs e)
        {
            // Removes the selected entry from the player list and does nothing when no entry is
            // selected.
            if (this.listPlayers.SelectedItem != null)
            {
                listPlayers.Items.Remove(listPlayers.SelectedItem);
            }
        }

        private void RemoveSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The fixed keys always come first. Tags of ticked checkboxes are appended after
                // them, so the list grows by one entry for each ticked box.
                List<string> list = new List<string>();
                list.Add(StringTable.Get(35512));
                list.Add(StringTable.Get(35519));
                list.Add(StringTable.Get(35499));
                list.Add(StringTable.Get(35075));
                list.Add(StringTable.Get(35085));
                list.Add(StringTable.Get(35105));
                list.Add(StringTable.Get(35574));
                list.Add(StringTable.Get(35557));
                list.Add(StringTable.Get(21183));
                list.Add(StringTable.Get(35550));
                list.Add(StringTable.Get(35528));
                list.Add(StringTable.Get(35098));
                list.Add(StringTable.Get(35141));
                list.Add(StringTable.Get(35122));
                list.Add(StringTable.Get(35198));
                list.Add(StringTable.Get(35182));
                list.Add(StringTable.Get(35162));
                list.Add(StringTable.Get(35435));
                list.Add(StringTable.Get(35452));
                list.Add(StringTable.Get(35162));
                list.Add(StringTable.Get(35291));
                list.Add(StringTable.Get(20854));
                list.Add(StringTable.Get(21187));
                list.Add(StringTable.Get(35201));
                list.Add(StringTable.Get(35481));
                list.Add(StringTable.Get(35469));
                list.Add(StringTable.Get(35220));
                list.Add(StringTable.Get(35201));
                list.Add(StringTable.Get(35088));
                list.Add(StringTable.Get(35567));
                // The typed foreach variable casts each item, which works because the list
                // contains only the CheckBoxes built in BindAttributeCheckBoxDefaults.
                foreach (System.Windows.Controls.CheckBox item in ListAttributes.Items)
                {
                    // Comparing with true skips both unticked boxes and boxes in the indeterminate
                    // (null) state.
                    if (item.IsChecked == true)
                    {
                        list.Add((string)item.Tag);
                    }
                }

                // OfType keeps only entries that are Player objects, so other search results in
                // the list are left out. The sequence may be empty.
                IEnumerable<FMRTE_Framework.GameObjects.Player> gameObjects = listPlayers.Items.OfType<FMRTE_Framework.GameObjects.Player>();
                SelectionState selection = new SelectionState(pageGameObject, gameObjects, list);
                selection.Apply();
                // Runs only when Apply returned without throwing.
                mainWindow.StatusMessage = CategoryNameResolver.Resolve(StringTable.Get(35416));
            }
            catch (Exception e2)
            {
                // Any exception from building or applying the selection is logged and not
                // rethrown, and in that case the status message is not set.
                Logger.Default.Error(e2.Demystify());
            }
        }

        private void ItemsControl_OnSelected(Fmrte.Mvvm.ViewModels.Search.SearchItemResultViewModel view)
        {
            // A null result is ignored. Otherwise the result is converted with ToSearchResult and
            // appended, and RemoveSearch_Click later uses only the entries that are Players.
            if (view != null)
            {
                listPlayers.Items.Add(view.ToSearchResult());
            }
        }
    }
}
