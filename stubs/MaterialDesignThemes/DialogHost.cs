// Stand-in for the MaterialDesignThemes package (not served): the dialog host with only the members
// the newer editor calls. It shows its dialog content over the window's own content.
using System;
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class DialogHost : ContentControl
    {
        private readonly Grid layer = new Grid();
        private readonly ContentPresenter overlay = new ContentPresenter { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        private DialogSession current;

        public event EventHandler<DialogOpenedEventArgs> DialogOpened;
        public event EventHandler<DialogClosingEventArgs> DialogClosing;

        public object DialogContent => overlay.Content;

        public DialogHost()
        {
            layer.Children.Add(overlay);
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

        internal void Close(DialogSession session)
        {
            DialogClosing?.Invoke(this, new DialogClosingEventArgs(session));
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

        public object Content { get; }

        public bool IsEnded { get; private set; }

        public void Close()
        {
            if (IsEnded)
            {
                return;
            }
            IsEnded = true;
            host.Close(this);
        }
    }

    public class DialogOpenedEventArgs : EventArgs
    {
        public DialogOpenedEventArgs(DialogSession session) => Session = session;

        public DialogSession Session { get; }
    }

    public class DialogClosingEventArgs : EventArgs
    {
        public DialogClosingEventArgs(DialogSession session) => Session = session;

        public DialogSession Session { get; }
    }
}
