/*
 * Six WPF pages share one shape: each builds its visual tree from markup in its constructor and
 * exposes itself through the IConnectFontFormatter interface. The interface is implemented
 * explicitly, so its members are reached only through an interface reference. Its ViewModel
 * property passes straight through to the control's DataContext, so whatever object a caller
 * assigns becomes the binding source for that page. LoginPage, SettingsPage and HomePage are
 * public, while the other three are internal to the assembly.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    public partial class LoginPage : UserControl, IConnectFontFormatter
    {
        public LoginPage()
        {
            // Must run before the page is used, since it creates the named elements and bindings
            // declared in markup.
            InitializeComponent();
        }

        event EventHandler IConnectFontFormatter.OkBtnClicked
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Setting this replaces DataContext, which WPF passes down to child elements that set none
        /// of their own, so bindings relying on the inherited context re-evaluate against the new
        /// object.
        /// </summary>
        object IConnectFontFormatter.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }

    public partial class SettingsPage : UserControl, IConnectFontFormatter
    {
        public SettingsPage()
        {
            InitializeComponent();
        }

        event EventHandler IConnectFontFormatter.OkBtnClicked
        {
            add { }
            remove { }
        }

        object IConnectFontFormatter.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }

    public partial class HomePage : UserControl, IConnectFontFormatter
    {
        #region Constructor
        public HomePage()
        {
            InitializeComponent();
        }
        #endregion

        event EventHandler IConnectFontFormatter.OkBtnClicked
        {
            add { }
            remove { }
        }

        object IConnectFontFormatter.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }

    internal partial class ReportPage : UserControl, IConnectFontFormatter
    {
        #region Constructor
        public ReportPage()
        {
            InitializeComponent();
        }
        #endregion

        event EventHandler IConnectFontFormatter.OkBtnClicked
        {
            add { }
            remove { }
        }

        object IConnectFontFormatter.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }

    internal partial class ProfilePage : UserControl, IConnectFontFormatter
    {
        public ProfilePage()
        {
            InitializeComponent();
        }

        event EventHandler IConnectFontFormatter.OkBtnClicked
        {
            add { }
            remove { }
        }

        object IConnectFontFormatter.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }

    internal partial class OrdersPage : UserControl, IConnectFontFormatter
    {
        #region Constructor
        public OrdersPage()
        {
            InitializeComponent();
        }
        #endregion

        event EventHandler IConnectFontFormatter.OkBtnClicked
        {
            add { }
            remove { }
        }

        object IConnectFontFormatter.ViewModel
        {
            // Reading returns whatever DataContext holds, including a value set directly on the
            // control rather than through the interface.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
