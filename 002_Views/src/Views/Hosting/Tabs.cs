using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Events;

namespace Views;

/// <summary>
/// The main window's tab builder: each object's tab is built by the builder of its kind, once; while
/// that tab is open, the object gets the same tab again.
/// </summary>
internal static class TabBuilderFactory
{
    internal static ITabBuilder Create() => new TabIndex(new CompositeTabRule());

    internal sealed class TabIndex : ITabBuilder
    {
        private readonly ITabBuilder builders;
        private readonly Dictionary<BaseObject, ClosableTabItem> tabs = new Dictionary<BaseObject, ClosableTabItem>();

        internal TabIndex(ITabBuilder builders)
        {
            this.builders = builders;
        }

        public bool Matches(BaseObject gameObject) => builders.Matches(gameObject);

        /// <summary>
        /// The object's open tab; a tab no longer in a tab strip is built anew.
        /// </summary>
        public ClosableTabItem CreateTabs(BaseObject gameObject)
        {
            lock (tabs)
            {
                if (tabs.TryGetValue(gameObject, out ClosableTabItem open) && open.Parent != null)
                {
                    return open;
                }
                ClosableTabItem tab = builders.Matches(gameObject) ? builders.CreateTabs(gameObject) : null;
                if (tab != null)
                {
                    tabs[gameObject] = tab;
                }
                return tab;
            }
        }

        /// <summary>
        /// The tab built for the object, whether or not it is still open; null when none was built.
        /// </summary>
        internal ClosableTabItem Find(BaseObject gameObject)
        {
            lock (tabs)
            {
                return tabs.TryGetValue(gameObject, out ClosableTabItem tab) ? tab : null;
            }
        }
    }
}

/// <summary>
/// The tabs in the order they were last shown.
/// </summary>
internal sealed class PageHistory
{
    private readonly List<TabItem> tabs = new List<TabItem>();

    internal static PageHistory Create() => new PageHistory();

    internal void Push(TabItem tab)
    {
        tabs.Remove(tab);
        tabs.Add(tab);
    }
}

/// <summary>
/// The page types the main window opens by name.
/// </summary>
internal sealed class PageRegistry
{
    internal const string Settings = nameof(Settings);
    internal const string Tools = nameof(Tools);

    private readonly Dictionary<string, Type> pages = new Dictionary<string, Type>();

    internal static PageRegistry Default { get; } = new PageRegistry();

    internal static PageRegistry Current { get; private set; }

    internal static void Register(PageRegistry registry) => Current = registry;

    internal void Add(string name, Type pageType) => pages[name] = pageType;

    internal Type Find(string name) => pages.TryGetValue(name, out Type pageType) ? pageType : null;
}

/// <summary>
/// A page's view model: it reloads its object, and it is told to let go of it when its tab closes.
/// </summary>
internal class PageSource
{
    public string Title { get; set; }

    public object Navigation { get; set; }

    public virtual void Reload()
    {
    }

    public virtual void Unload()
    {
    }
}
