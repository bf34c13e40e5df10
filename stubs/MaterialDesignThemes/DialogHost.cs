// Stand-in for the MaterialDesignThemes package (not served): the dialog host with only the members
// the newer editor calls. It shows its dialog content over the window's own content.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MaterialDesignThemes.Wpf
{
    public class DialogHost : ContentControl
    {
        private static readonly List<DialogHost> loaded = new List<DialogHost>();

        /// <summary>
        /// Closes the dialog of the host the command is raised in; its parameter is the result the
        /// dialog's Show returns.
        /// </summary>
        public static RoutedCommand CloseDialogCommand { get; } = new RoutedCommand(nameof(CloseDialogCommand), typeof(DialogHost));

        private readonly Grid layer = new Grid();
        private readonly ContentPresenter overlay = new ContentPresenter { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        private DialogSession current;

        public event EventHandler<DialogOpenedEventArgs> DialogOpened;
        public event EventHandler<DialogClosingEventArgs> DialogClosing;

        public object DialogContent => overlay.Content;

        public DialogHost()
        {
            layer.Children.Add(overlay);
            CommandBindings.Add(new CommandBinding(CloseDialogCommand, (sender, e) => current?.Close(e.Parameter)));
            Loaded += (sender, e) => loaded.Add(this);
            Unloaded += (sender, e) => loaded.Remove(this);
        }

        /// <summary>
        /// Names the host for the static Show.
        /// </summary>
        public object Identifier { get; set; }

        /// <summary>
        /// Shows the content in the loaded host of that identifier, or in the one loaded host when
        /// none has it; the task ends with the dialog, giving its result.
        /// </summary>
        public static Task<object> Show(object content, object dialogIdentifier) => Show(content, dialogIdentifier, null);

        /// <summary>
        /// As Show, and hands the opened session to the handler.
        /// </summary>
        public static Task<object> Show(object content, object dialogIdentifier, DialogOpenedEventHandler openedEventHandler)
        {
            DialogHost host = loaded.Find(candidate => Equals(candidate.Identifier, dialogIdentifier)) ?? (loaded.Count == 1 ? loaded[0] : null);
            if (host == null)
            {
                throw new InvalidOperationException("No loaded DialogHost has the identifier " + dialogIdentifier + ".");
            }
            DialogSession session = host.Show(content);
            openedEventHandler?.Invoke(host, new DialogOpenedEventArgs(session));
            return session.Result;
        }

        public DialogSession Show(object content)
        {
            current?.Close();
            current = new DialogSession(this, content);
            overlay.Content = content;
            if (!ReferenceEquals(base.Content, layer))
            {
                object inner = base.Content;
                base.Content = null;
                layer.Children.Insert(0, new ContentPresenter { Content = inner });
                base.Content = layer;
            }
            DialogOpened?.Invoke(this, new DialogOpenedEventArgs(current));
            return current;
        }

        internal void Close(DialogSession session, object parameter)
        {
            DialogClosing?.Invoke(this, new DialogClosingEventArgs(session, parameter));
            if (current == session)
            {
                overlay.Content = null;
                current = null;
            }
        }
    }

    public class DialogSession
    {
        private readonly DialogHost host;

        internal DialogSession(DialogHost host, object content)
        {
            this.host = host;
            Content = content;
        }

        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public object Content { get; }

        public bool IsEnded { get; private set; }

        internal Task<object> Result => result.Task;

        public void Close() => Close(null);

        public void Close(object parameter)
        {
            if (IsEnded)
            {
                return;
            }
            IsEnded = true;
            host.Close(this, parameter);
            result.SetResult(parameter);
        }
    }

    public delegate void DialogOpenedEventHandler(object sender, DialogOpenedEventArgs eventArgs);

    public class DialogOpenedEventArgs : EventArgs
    {
        public DialogOpenedEventArgs(DialogSession session) => Session = session;

        public DialogSession Session { get; }
    }

    public class DialogClosingEventArgs : EventArgs
    {
        public DialogClosingEventArgs(DialogSession session, object parameter)
        {
            Session = session;
            Parameter = parameter;
        }

        public DialogSession Session { get; }

        /// <summary>
        /// What the dialog was closed with.
        /// </summary>
        public object Parameter { get; }
    }
}
