using System;
using System.Collections;
using System.Linq;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Microsoft.Extensions.Logging;
using Views;

namespace Norvatec.Windows.Wpf.Services
{
    /// <summary>
    /// The editor's log, for the lists that catch their own errors.
    /// </summary>
    internal static class ServicesProvider
    {
        public static ILogger MainLog() => SelfHolder093.Logger;

        public static void WriteLogEntry(this ILogger logger, Exception exception) => logger.LogError(exception);
    }

    /// <summary>
    /// A list's context menu: when it opens it offers to open each object the list hands it.
    /// </summary>
    internal static class MenuManager
    {
        public static ContextMenu CreateContextMenu(Func<object> getData, Action update)
        {
            var menu = new ContextMenu();
            menu.Opened += (sender, e) =>
            {
                update();
                menu.Items.Clear();
                foreach (BaseObject gameObject in (getData() as IEnumerable ?? new object[0]).OfType<BaseObject>())
                {
                    var item = new MenuItem { Header = gameObject.ToString() };
                    item.Click += (s, a) => StaffDoubleClickHandler.p(s, gameObject);
                    menu.Items.Add(item);
                }
            };
            return menu;
        }
    }
}

namespace Norvatec.Windows.Wpf.Providers
{
    /// <summary>
    /// Which text of an object a list shows for it.
    /// </summary>
    internal enum TextField
    {
        Name
    }

    /// <summary>
    /// Opens the object a list hands on, in its own tab.
    /// </summary>
    internal static class EditorProvider
    {
        public static BaseObject ToGameObject(this IList items, TextField field, bool last) => StaffDoubleClickResolver.p(items, 0, last);

        public static void OpenEditor(this object sender, BaseObject gameObject) => StaffDoubleClickHandler.p(sender, gameObject);
    }
}
