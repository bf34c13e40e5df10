/*
 * Five WPF user controls satisfy IView in the same way. Each constructor loads the control's XAML.
 * The IView view model is read and written straight through DataContext, so bindings see whatever
 * is assigned. Any attempt to subscribe to or unsubscribe from Closed throws
 * NotSupportedException.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
    public partial class NetworkingOptionsView : UserControl, IView
    {
        public NetworkingOptionsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closed is implemented explicitly, so it is reachable only through an IView reference.
        /// Attaching a handler fails at once with NotSupportedException.
        /// </summary>
        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        object IView.ViewModel
        {
            get => DataContext;
            // Assigning a view model replaces DataContext, which child elements inherit unless
            // they set their own.
            set => DataContext = value;
        }
    }

    public partial class DeadLetterLogicView : UserControl, IView
    {
        public DeadLetterLogicView()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }

    public partial class RestApiInboxOptionsView : UserControl, IView
    {
        public RestApiInboxOptionsView()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            // Removing a handler throws as well, so cleanup code cannot detach from Closed on any
            // of these views.
            remove { throw new NotSupportedException(); }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }

    public partial class MailInboxOptionsView : UserControl, IView
    {
        public MailInboxOptionsView()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }

    public partial class FileInboxOptionsView : UserControl, IView
    {
        public FileInboxOptionsView()
        {
            // InitializeComponent must run before any named XAML element of the control is used.
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
