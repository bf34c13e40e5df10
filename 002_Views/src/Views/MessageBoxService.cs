/*
 * Shows modal message boxes asynchronously on the WPF application dispatcher. Both public entry
 * points funnel into QueueDialog, which packs the arguments into a DialogRequest and queues its
 * Run at Background priority, so callers return before any window opens. Run calls ShowDialogCore,
 * which fills a MessageBoxViewModel, picks button captions through SetButtons, shows the window
 * modally and hands the answer to the optional callback.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Extensions.Logging;
using Norvatec.Framework.Logging;
using Norvatec.Windows.ViewModels;

namespace Views;

internal sealed class MessageBoxService : IMessageBoxService {
    public void Show(string title, string message, string checkBoxText, MessageBoxButtonSet buttons) {
        // Empty button texts keep the button set's default captions, and with no callback the
        // answer is not passed back to anyone.
        QueueDialog(title, message, checkBoxText, buttons, "", "", null);
    }
    public void ShowWithResult(string title, string message, string checkBoxText, string primaryText, string secondaryText, MessageBoxButtonSet buttons, Action<MessageBoxAnswer> onClosed) {
        QueueDialog(title, message, checkBoxText, buttons, primaryText, secondaryText, onClosed);
    }
    private void QueueDialog(string title, string message, string checkBoxText = null, MessageBoxButtonSet buttons = MessageBoxButtonSet.YesNo, string primaryText = "", string secondaryText = "", Action<MessageBoxAnswer> onClosed = null) {
        // Field names are shifted against the parameters: PrimaryText carries checkBoxText,
        // SecondaryText carries primaryText and TertiaryText carries secondaryText. Run passes
        // them back in this same order, so any rename must keep both sides aligned.
        DialogRequest request = new(){ PrimaryText = checkBoxText,
Owner = this,
Title = title,
Message = message,
Buttons = buttons,
SecondaryText = primaryText,
TertiaryText = secondaryText,
OnClosed = onClosed};
        // Requires Application.Current to be set. The returned DispatcherOperation is discarded,
        // so the caller learns the outcome only through onClosed.
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(request.Run), null);
    }
    internal object ShowDialogCore(string title, string message, string checkBoxText, MessageBoxButtonSet buttons, string primaryText, string secondaryText, Action<MessageBoxAnswer> onClosed) {
        MessageBoxViewModel viewModel = new MessageBoxViewModel();
        viewModel.Title = title;
        viewModel.Message = message;
        viewModel.Details = checkBoxText;
        viewModel.ShowCheckbox = !string.IsNullOrEmpty(checkBoxText);
        // The second button shows unless the button set has only one.
        viewModel.ShowCancelButton = true;
        // These captions remain only for button sets that SetButtons has no case for; otherwise
        // SetButtons replaces them.
        viewModel.OkText = primaryText;
        viewModel.CancelText = secondaryText;
        SetButtons(viewModel, buttons, primaryText, secondaryText);
        MessageBoxWindow window = new MessageBoxWindow(viewModel);
        bool? dialogResult = window.ShowDialog();
        MessageBoxAnswer result = new MessageBoxAnswer();
        // A null dialog result counts as false.
        result.Result = dialogResult.GetValueOrDefault();
        result.IsChecked = viewModel.IsChecked;
        if (onClosed != null) {
            onClosed(result);
        }
        return result;
    }
    private string TranslateButtonText(string text) {
        string result;
        // Builds a lookup key by wrapping the caption in two table strings, and passes the raw
        // caption as the second argument.
        result = Translator.Translate(string.Concat(StringTable.Get(11619), text, StringTable.Get(9932)), text);
        return result;
    }
    private string GetCancelText() {
        string result;
        result = Translator.Translate(StringTable.Get(10209), StringTable.Get(8655));
        return result;
    }
    private string GetOkText() {
        string result;
        result = Translator.Translate(StringTable.Get(8614), StringTable.Get(8544));
        return result;
    }
    private string GetNoText() {
        string result;
        result = Translator.Translate(StringTable.Get(8522), StringTable.Get(8487));
        return result;
    }
    private string GetYesText() {
        string result;
        result = Translator.Translate(StringTable.Get(14036), StringTable.Get(5111));
        return result;
    }
    private void SetButtons(MessageBoxViewModel a, MessageBoxButtonSet b, string c = "", string d = "")
    {
        // Each case sets translated default captions, and OK and Yes also hide the second button.
        // Example: OKCancel with c = "Save" first gets the OK and Cancel defaults, then the first
        // caption is overwritten with the translated "Save".
        switch (b) {
            case MessageBoxButtonSet.OKCancel:
                a.OkText = GetOkText();
                a.CancelText = GetCancelText();
                break;
            case MessageBoxButtonSet.OK:
                a.OkText = GetOkText();
                a.ShowCancelButton = false;
                break;
            case MessageBoxButtonSet.YesNo:
                a.OkText = GetYesText();
                a.CancelText = GetNoText();
                break;
            case MessageBoxButtonSet.Yes:
                a.OkText = GetYesText();
                a.ShowCancelButton = false;
                break;
        }
        // Custom texts are applied after the switch, so they win over the defaults whenever they
        // are non-empty.
        if (!string.IsNullOrEmpty(c)) {
            a.OkText = TranslateButtonText(c);
        }
        if (!string.IsNullOrEmpty(d)) {
            a.CancelText = TranslateButtonText(d);
        }
    }

    /// <summary>
    /// Holds one queued call's arguments until the dispatcher runs it on the UI thread.
    /// </summary>
    private sealed class DialogRequest {
        public MessageBoxService Owner;
        public string Title;
        public string Message;
        public string PrimaryText;
        public MessageBoxButtonSet Buttons;
        public string SecondaryText;
        public string TertiaryText;
        public Action<MessageBoxAnswer> OnClosed;

        internal object Run(object state) {
            object result = default;
            try {
                result = Owner.ShowDialogCore(Title, Message, PrimaryText, Buttons, SecondaryText, TertiaryText, OnClosed);
            } catch (Exception ex) {
                // On failure the error is logged with the title and message, onClosed is not
                // called and null is returned instead of an answer.
                Log.Logger.LogError(ex, StringTable.Get(11757), new object[] { Title, Message });
                result = null;
            }
            return result;
        }
    }
}
