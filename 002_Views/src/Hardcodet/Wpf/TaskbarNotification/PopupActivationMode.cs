namespace Hardcodet.Wpf.TaskbarNotification
{
    /// <summary>
    /// Determines on which mouse event the tray icon will attempt to open popups (if any are assigned).
    /// </summary>
    public enum PopupActivationMode
    {
        /// <summary>
        /// Popups are displayed when users perform a left click on the tray icon.
        /// </summary>
        LeftClick,

        /// <summary>
        /// Popups are displayed when users perform a right click on the tray icon.
        /// </summary>
        RightClick,

        /// <summary>
        /// Popups are displayed when users left-double-click the tray icon.
        /// </summary>
        DoubleClick,

        /// <summary>
        /// Popups are displayed when users either left-click or right-click the tray icon.
        /// </summary>
        LeftOrRightClick,

        /// <summary>
        /// Popups are displayed when users either left-click or left-double-click the tray icon.
        /// </summary>
        LeftOrDoubleClick,

        /// <summary>
        /// Popups are displayed when users perform a middle click on the tray icon.
        /// </summary>
        MiddleClick,

        /// <summary>
        /// Popups are displayed from all defined mouse actions.
        /// </summary>
        All
    }
}
