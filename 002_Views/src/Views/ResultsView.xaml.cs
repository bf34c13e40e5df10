/*
 * Shows search results in a tab control, with one closable tab per result object type, each tab
 * holding a grid bound to the supplied list. AddResults first moves itself onto the UI thread
 * through ResultContext, then creates, refreshes or removes the tab for that type depending on how
 * many items the list has. resultEntries and tabs must stay in step, because tabs is the
 * ItemsSource of MainTabs. Double-clicking a grid raises ItemsClicked with that grid's selected
 * rows, and static tables supply header names, tooltips and context menus per type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Events;
using Club = FMRTE_Framework.GameObjects.Club;

namespace Views
{
    internal partial class ResultsView : UserControl, IResultsHost
    {
        public event EventHandler<ItemsClickedEventArgs> ItemsClicked;

        /// <summary>
        /// Keyed by result type; each value pairs the tab with the grid it contains, so a later
        /// result of the same type can find both to refresh or remove them.
        /// </summary>
        private Dictionary<Type, (ClosableTabItem, SettingsDataGrid)> resultEntries;
        /// <summary>
        /// Filled once by the static constructor; types not listed there have no name.
        /// </summary>
        private static Dictionary<Type, string> TypeNames;
        private readonly ObservableCollection<TabItem> tabs;
        private readonly Style tabStyle;

        public ResultsView()
        {
            resultEntries = new Dictionary<Type, (ClosableTabItem, SettingsDataGrid)>();
            tabs = new ObservableCollection<TabItem>();
            InitializeComponent();
            // The "as" cast yields null if the resource is not a Style, and new tabs then get no
            // style.
            tabStyle = this.FindResource("NorvatecTreeViewItemStyle") as Style;
            // Without this binding, tabs added to the tabs collection would not be shown.
            bool isNotNull = this.MainTabs != null;
            if (!isNotNull)
                return;
            MainTabs.ItemsSource = this.tabs;
        }

        public void AddResults(Type type, object data)
        {
            ResultsView.ResultContext context = new ResultsView.ResultContext();
            context.Owner = this;
            context.ObjectType = type;
            context.Data = data;
            // From a worker thread, Invoke runs ResultContext.OnDispatched synchronously on the UI
            // thread, which calls AddResults again where CheckAccess is true and the else branch
            // does the work.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(context.OnDispatched), (object)null);
            }
            else
            {
                string name = GetTypeName(context.ObjectType);
                // Data must be an IList; its count decides whether the tab is created, updated or
                // removed.
                int count = (context.Data as IList).Count;
                LogWriter.Write(SelfHolder093.Logger, "Loaded {count} {name} to table.", count, name);
                (ClosableTabItem, SettingsDataGrid) tuple;
                if (this.resultEntries.TryGetValue(context.ObjectType, out tuple))
                {
                    // Clearing the source first makes the grid rebind even when the same list
                    // instance is passed again. For example, an existing "Players (12)" tab given
                    // 5 items becomes "Players (5)".
                    tuple.Item2.ItemsSource = null;
                    if (count > 0)
                    {
                        tuple.Item1.Header = $"{name} ({count})";
                        tuple.Item2.ItemsSource = (IEnumerable)context.Data;
                    }
                    else
                    {
                        // An empty result for a type that already has a tab removes the tab,
                        // unhooks its grid and drops the entry, so the next non-empty result
                        // builds a fresh tab.
                        this.tabs.Remove(tuple.Item1);
                        tuple.Item2.MouseDoubleClick -= new MouseButtonEventHandler(this.OnGridMouseDoubleClick);
                        this.resultEntries.Remove(context.ObjectType);
                    }
                }
                else if (count > 0)
                {
                    // A type with no existing tab and an empty list creates nothing.
                    SettingsDataGrid grid = new SettingsDataGrid();
                    grid.ItemsSource = (IEnumerable)context.Data;
                    grid.ToolTip = GetGridToolTip(context.ObjectType);
                    grid.ContextMenu = GetContextMenu(context.ObjectType);
                    ClosableTabItem tab = new ClosableTabItem()
                    {
                        Header = $"{name} ({count})",
                        ToolTip = GetTabToolTip(context.ObjectType),
                        IsSelected = false,
                        Content = grid,
                        Style = tabStyle
                    };
                    tuple = (tab, grid);
                    this.resultEntries.Add(context.ObjectType, tuple);
                    // This subscription is undone in both removal paths, here on an empty result
                    // and in ClearEntries.
                    grid.MouseDoubleClick += new MouseButtonEventHandler(this.OnGridMouseDoubleClick);
                    this.tabs.Add(tab);
                }
                // Selection changes only when nothing is selected, so the first tab added becomes
                // selected and later tabs do not take the focus. Items.Count - 1 is the newest
                // tab.
                if (MainTabs.SelectedItem != null)
                    return;
                MainTabs.SelectedIndex = MainTabs.Items.Count - 1;
            }
        }

        private void OnGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Events from any other kind of sender are ignored.
            if (!(sender is SettingsDataGrid grid))
                return;
            // Copying the delegate to a local keeps it from changing between the null check and
            // the call.
            EventHandler<ItemsClickedEventArgs> handler = this.ItemsClicked;
            if (handler == null)
                return;
            handler((object)this, new ItemsClickedEventArgs(grid.SelectedItems));
        }

        /// <summary>
        /// Unhooks each grid's double-click handler, then empties both collections.
        /// </summary>
        public void ClearEntries()
        {
            if (resultEntries != null)
            {
                foreach (var kvp in resultEntries)
                {
                    ClosableTabItem tab = kvp.Value.Item1;
                    SettingsDataGrid grid = kvp.Value.Item2;
                    tabs.Remove(tab);
                    grid.MouseDoubleClick -= new MouseButtonEventHandler(OnGridMouseDoubleClick);
                }
            }
            resultEntries.Clear();
            tabs.Clear();
        }

        /// <summary>
        /// Returns null for unlisted types, and the interpolated header then becomes just the
        /// count, e.g. " (3)".
        /// </summary>
        private static string GetTypeName(Type type)
        {
            string str = (string)null;
            TypeNames.TryGetValue(type, out str);
            return str;
        }

        /// <summary>
        /// Builds the tooltip for the grid; unlisted types fall back to Type.Name, so City gives
        /// "Double-click to view City.".
        /// </summary>
        private static string GetGridToolTip(Type type)
        {
            string str;
            if (type == typeof (Club))
                str = "Double-click to expand club subtree and export file(s).";
            else if (type == typeof (Player))
                str = "Double-click to select player and view player tree.";
            else if (type == typeof (Staff))
                str = "Double-click to select staff and view staff tree.";
            else if (type == typeof (Nation))
                str = "Double-click to select nation and view media profile tree.";
            else if (type == typeof (League))
                str = "Double-click to select league and view table.";
            else if (type == typeof (Agent))
                str = "Double-click to select agent and view agency tree.";
            else if (type == typeof (Stadium))
                str = "Double-click to select club and view stadium.";
            else
                str = string.Format("Double-click to view {0}.", type.Name);
            return str;
        }

        /// <summary>
        /// Only Club, Player, Staff and Nation get a context menu; for every other type the grid
        /// has none.
        /// </summary>
        private static ContextMenu GetContextMenu(Type type)
        {
            ContextMenu contextMenu;
            if (type == typeof (Club))
                contextMenu = new InteractiveTreeViewItemContextMenu();
            else if (type == typeof (Player))
                contextMenu = InteractiveTreeViewItemContextMenu.Player();
            else if (type == typeof (Staff))
                contextMenu = InteractiveTreeViewItemContextMenu.Staff();
            else
                contextMenu = type == typeof (Nation) ? InteractiveTreeViewItemContextMenu.Nation() : (ContextMenu) null;
            return contextMenu;
        }

        /// <summary>
        /// Builds the tooltip for the tab header, which can differ from the grid tooltip for the
        /// same type, e.g. Club and Staff.
        /// </summary>
        private static string GetTabToolTip(Type type)
        {
            string str;
            if (type == typeof (Club))
                str = "Double-click to select club and view club subtree.";
            else if (type == typeof (Player))
                str = "Double-click to select player and view player tree.";
            else if (type == typeof (Staff))
                str = "Double-click to select staff for information.";
            else if (type == typeof (FMRTE_Framework.GameObjects.City))
                str = "Double-click to select city and view city tree.";
            else if (type == typeof (Nation))
                str = "Double-click to select nation and view media profile tree.";
            else if (type == typeof (League))
                str = "Double-click to select league and view table.";
            else if (type == typeof (Injury))
                str = "Double-click to select injury for information.";
            else if (type == typeof (Weather))
                str = "Double-click to select date for more information.";
            else if (type == typeof (Official))
                str = "Double-click to select referee for information.";
            else if (type == typeof (Stadium))
                str = "Double-click to view stadium information.";
            else if (type == typeof (Agent))
                str = "Double-click to select agent for information.";
            else if (type == typeof (Award))
                str = "Double-click to select award for information.";
            else if (type == typeof (MediaSource))
                str = "Double-click to select media source for information.";
            else
                str = "Double-click to view.";
            return str;
        }

        /// <summary>
        /// Runs before the first use of the class, so TypeNames is filled before any AddResults
        /// call reads it.
        /// </summary>
        static ResultsView()
        {
            Dictionary<Type, string> dictionary = new Dictionary<Type, string>();
            dictionary.Add(typeof (Weather), "Weather");
            dictionary.Add(typeof (Award), "Awards");
            dictionary.Add(typeof (Nation), "National Associations");
            dictionary.Add(typeof (City), "Cities");
            dictionary.Add(typeof (League), "Leagues");
            dictionary.Add(typeof (Club), "Clubs");
            dictionary.Add(typeof (Agent), "Agents");
            dictionary.Add(typeof (MediaSource), "Media Sources");
            dictionary.Add(typeof (Official), "Officials");
            dictionary.Add(typeof (PlayerStaff), "Player Staff");
            dictionary.Add(typeof (Injury), "Injuries");
            dictionary.Add(typeof (Gamer), "Gamers");
            dictionary.Add(typeof (Staff), "Staff");
            dictionary.Add(typeof (Stadium), "Stadiums");
            dictionary.Add(typeof (Player), "Players");
            ResultsView.TypeNames = dictionary;
        }

        /// <summary>
        /// Carries the AddResults arguments across the dispatcher, because
        /// DispatcherOperationCallback takes only a single object argument and returns an object.
        /// </summary>
        private sealed class ResultContext
        {
            public ResultsView Owner;
            public Type ObjectType;
            public object Data;

            public ResultContext()
            {
            }

            internal object OnDispatched(object _)
            {
                // Re-enters AddResults, now on the UI thread; the callback argument is not used.
                this.Owner.AddResults(this.ObjectType, this.Data);
                return (object)null;
            }
        }
    }
}
