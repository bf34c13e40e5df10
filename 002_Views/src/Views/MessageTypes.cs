using System;

namespace Views
{
    /// <summary>
    /// The message service: a message box shown on the UI thread, and one that reports how the
    /// user closed it.
    /// </summary>
    internal interface SettingsPage12
    {
        void Show(string title, string message, string checkBoxText, LoginView2 buttons);

        void ShowWithResult(string title, string message, string checkBoxText, string primaryText, string secondaryText, LoginView2 buttons, Action<SettingsView2> onClosed);
    }

    /// <summary>
    /// The buttons a message box offers.
    /// </summary>
    internal enum LoginView2
    {
        OK,
        OKCancel,
        Yes,
        YesNo
    }

    /// <summary>
    /// How the user closed a message box: with its first button, and whether its check box was
    /// ticked.
    /// </summary>
    internal sealed class SettingsView2
    {
        public bool Result { get; set; }

        public bool IsChecked { get; set; }
    }
}
