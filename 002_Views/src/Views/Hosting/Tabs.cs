using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Events;

namespace Views;

/// <summary>
/// Finds the open tab that shows a game object.
/// </summary>
internal interface ITabBuilder
{
    ClosableTabItem FindTab(BaseObject gameObject);
}

internal static class TabBuilderFactory
{
    internal static ITabBuilder Create() => new TabIndex();

    private sealed class TabIndex : ITabBuilder
    {
        private readonly Dictionary<BaseObject, ClosableTabItem> tabs = new Dictionary<BaseObject, ClosableTabItem>();

        public ClosableTabItem FindTab(BaseObject gameObject)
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
/// The search results the results tab shows, one list per object type.
/// </summary>
internal sealed class AppState
{
    private readonly Dictionary<Type, object> results = new Dictionary<Type, object>();

    public event EventHandler<ItemsClickedEventArgs> ItemsClicked;

    public event EventHandler Changed;

    internal void Register(Type type, object value)
    {
        results[type] = value;
        Changed?.Invoke(this, EventArgs.Empty);
    }

    internal void Refresh() => Changed?.Invoke(this, EventArgs.Empty);
}

/// <summary>
/// A page's view model: it reloads its object, and it is told to let go of it when its tab closes.
/// </summary>
internal abstract class PageSource
{
    public string Title { get; set; }

    public object Navigation { get; set; }

    public abstract void Reload();

    public abstract void Unload();
}
