// Stand-in for the WPF tray icon library (not served by any registry): the tray icon whose balloon tips show
// the editor's notifications, over Windows Forms' NotifyIcon, which does the work.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hardcodet.Wpf.TaskbarNotification
{
    /// <summary>
    /// The symbol of a balloon tip; the values follow Windows Forms' ToolTipIcon.
    /// </summary>
    public enum BalloonIcon
    {
        None,
        Info,
        Warning,
        Error
    }

    public class TaskbarIcon : IDisposable
    {
        private readonly NotifyIcon icon = new NotifyIcon();

        /// <summary>
        /// Shows the icon in the notification area with a balloon tip over it.
        /// </summary>
        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            icon.Icon = SystemIcons.Information;
            icon.Visible = true;
            icon.ShowBalloonTip(5000, title, message, (ToolTipIcon)symbol);
        }

        public void Dispose()
        {
            icon.Dispose();
        }
    }
}
