using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Windows;

namespace Views;

// The short helper names the views call: each does the one thing its callers and their comments say.

internal static class UriFactory { internal static Uri p(string uri, UriKind kind) => new Uri(uri, kind); }
internal static class ComponentLoader { internal static void p(object component, Uri uri) => Application.LoadComponent(component, uri); }
internal static class DelegateFactory { internal static Delegate p(Type type, object target, string handler) => Delegate.CreateDelegate(type, target, handler); }

// Each view's markup is loaded through these.
internal static class LeagueOptionsViewInitializer { internal static void p(LeagueOptionsView view) => view.InitializeComponent(); }
internal static class RetirementsPageModelInitializer { internal static void p(RetirementsPageModel view) => view.InitializeComponent(); }
internal static class ProgressHandlers { internal static void p(ProgressPage view) => view.InitializeComponent(); }
internal static class TitleBootstrapper { internal static void p(HeaderView view) => view.InitializeComponent(); }
internal static class WindowSetup { internal static void p(MainWindow4 window) => window.InitializeComponent(); }

internal static class ExceptionFactory
{
    internal static Exception p() => new NotSupportedException();

    internal static Exception Create() => p();
}

internal static class ContextReader { internal static object p(FrameworkElement element) => element.DataContext; }
internal static class ContextWriter { internal static void p(FrameworkElement element, object value) => element.DataContext = value; }

/// <summary>
/// A list's items are bound to its context (no path) or to a path of it.
/// </summary>
internal static class CommandFactory2 { internal static BindingBase p(string path, object source) => source == null ? new Binding(path ?? string.Empty) : new Binding(path ?? string.Empty) { Source = source }; }
internal static class ItemsSourceProvider { internal static BindingBase p() => new Binding("Items"); }
internal static class CommandBinder { internal static void p(ItemsControl list, BindingBase binding) => list.SetBinding(ItemsControl.ItemsSourceProperty, binding); }
internal static class MouseBinder { internal static void p(Control control, MouseButtonEventHandler handler) => control.MouseDoubleClick += handler; }

// A double-click on a list opens its first selected object in its own tab.
internal static class ObjectWrapper { internal static IList p(MultiSelector list) => list.SelectedItems; }
internal static class ListCounter { internal static int p(IList items) => items.Count; }
internal static class StaffDoubleClickResolver { internal static BaseObject p(IList items, int index, bool last) => (last ? items[items.Count - 1 - index] : items[index]) as BaseObject; }
internal static class StaffDoubleClickHandler
{
    internal static void p(object sender, BaseObject gameObject)
    {
        if (gameObject != null)
        {
            MainWindow.GetInstance()?.ShowObjectDetails(gameObject);
        }
    }
}

internal static class ButtonAccessor { internal static ButtonBase p(ButtonBase button) => button; }
internal static class ButtonEnabler { internal static void p(UIElement element, bool enabled) => element.IsEnabled = enabled; }
internal static class EventSubscriber { internal static void p(ButtonBase button, FrameworkElement page) => button.Command?.Execute(page.DataContext); }

internal static class FirstTemplateReader { internal static DataTemplate p(TemplateSelector selector) => selector.FirstTemplate; }
internal static class SecondTemplateReader { internal static DataTemplate p(TemplateSelector selector) => selector.SecondTemplate; }
