using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Interfaces;

namespace Views
{
    /// <summary>
    /// The pages of an object's tab: the builders put a page's type in each tab, with the object it
    /// edits (or the object and the page's arguments) as the tab's context. The page is made when its
    /// tab is first shown and loads that object; a save asks every page made so far to write its
    /// changes.
    /// </summary>
    internal static class TabPages
    {
        public static ClosableTabItem Attach(ClosableTabItem tab)
        {
            if (tab != null)
            {
                tab.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(OnSelectionChanged));
                Load(tab);
            }
            return tab;
        }

        /// <summary>
        /// Saves the pages of the tab and returns their messages, one a line.
        /// </summary>
        public static string Save(TabItem tab)
        {
            var messages = new List<string>();
            foreach (ISavablePage page in Pages(tab).OfType<ISavablePage>())
            {
                string message = page.SavePageChanges();
                if (!string.IsNullOrEmpty(message))
                {
                    messages.Add(message);
                }
            }
            return string.Join(Environment.NewLine, messages);
        }

        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (TabItem tab in e.AddedItems.OfType<TabItem>())
            {
                Load(tab);
            }
        }

        private static void Load(TabItem tab)
        {
            if (tab.Content is Type type)
            {
                object page = Activator.CreateInstance(type);
                tab.Content = page;
                object context = tab.DataContext;
                if (page is IPageHost host && context is object[] arguments && arguments.Length > 0 && arguments[0] is BaseObject owner)
                {
                    host.LoadPage(owner, arguments.Skip(1).ToArray());
                }
                else if (page is IPageHost objectHost && context is BaseObject gameObject)
                {
                    objectHost.LoadPage(gameObject);
                }
                else if (page is IGenericPage genericPage)
                {
                    genericPage.LoadPage();
                }
            }

            // A tab of tabs shows its first tab.
            if (tab.Content is TabControl inner && inner.SelectedIndex < 0 && inner.Items.Count > 0)
            {
                inner.SelectedIndex = 0;
            }
        }

        private static IEnumerable<object> Pages(TabItem tab)
        {
            if (tab.Content is TabControl inner)
            {
                return inner.Items.OfType<TabItem>().SelectMany(Pages);
            }
            return new[] { tab.Content };
        }
    }
}
