using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Microsoft.Extensions.Logging;
using Norvatec.Windows.Wpf.Windows;

namespace Views
{
    /// <summary>
    /// The context menu of a results grid: it opens the rows the user right-clicked, each in its
    /// own tab, the way a double-click opens one.
    /// </summary>
    internal sealed class InteractiveTreeViewItemContextMenu : ContextMenu
    {
        public InteractiveTreeViewItemContextMenu()
        {
            var open = new MenuItem { Header = CategoryNameResolver.p("Open") };
            open.Click += OnOpen;
            Items.Add(open);
        }

        public static InteractiveTreeViewItemContextMenu Player() => new InteractiveTreeViewItemContextMenu();

        public static InteractiveTreeViewItemContextMenu Staff() => new InteractiveTreeViewItemContextMenu();

        public static InteractiveTreeViewItemContextMenu Nation() => new InteractiveTreeViewItemContextMenu();

        private void OnOpen(object sender, RoutedEventArgs e)
        {
            if (PlacementTarget is DataGrid grid)
            {
                foreach (object item in grid.SelectedItems)
                {
                    if (item is BaseObject gameObject)
                    {
                        MainWindow.GetInstance()?.ShowObjectDetails(gameObject);
                    }
                }
            }
        }
    }

    internal static class LogWriter
    {
        public static void Write(ILogger logger, string message, params object[] args) => logger.LogInformation(message, args);
    }
}
