using System;

namespace Views
{
    /// <summary>
    /// The message service: a message box shown on the UI thread, and one that reports how the
    /// user closed it.
    /// </summary>
    internal interface IMessageBoxService
    {
        void Show(string title, string message, string checkBoxText, MessageBoxButtonSet buttons);

        void ShowWithResult(string title, string message, string checkBoxText, string primaryText, string secondaryText, MessageBoxButtonSet buttons, Action<MessageBoxAnswer> onClosed);
    }

    /// <summary>
    /// The buttons a message box offers.
    /// </summary>
    internal enum MessageBoxButtonSet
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
    internal sealed class MessageBoxAnswer
    {
        public bool Result { get; set; }

        public bool IsChecked { get; set; }
    }
}
