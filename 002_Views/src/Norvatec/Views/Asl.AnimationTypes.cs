/*
 * Four WPF user controls that each implement IView in the same way, with no state shared between
 * them. The view-model is kept as the control's DataContext, so bindings in the markup resolve
 * against whatever is assigned. The Closed event cannot be subscribed to. The warning suppression
 * silences missing XML-doc warnings for these public members.
 */
#pragma warning disable 1591

namespace Norvatec.Views
{
    using System;
    using System.Windows.Controls;

    internal partial class FirstView : UserControl, global::IView
    {
        /// <summary>
        /// InitializeComponent loads this partial class's markup; without it the control has no
        /// content.
        /// </summary>
        public FirstView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Attaching or detaching a Closed handler throws NotSupportedException, so a caller that
        /// subscribes to IView.Closed fails with these views.
        /// </summary>
        event EventHandler global::IView.Closed
        {
            add
            {
                throw new NotSupportedException();
            }

            remove
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Setting ViewModel replaces DataContext, which child elements inherit unless they set
        /// their own.
        /// </summary>
        object global::IView.ViewModel { get => this.DataContext; set => this.DataContext = value; }
    }

    internal partial class SecondView : UserControl, global::IView
    {
        public SecondView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closed rejects handlers here too, as in FirstView.
        /// </summary>
        event EventHandler global::IView.Closed
        {
            add
            {
                throw new NotSupportedException();
            }

            remove
            {
                throw new NotSupportedException();
            }
        }
        object global::IView.ViewModel { get => this.DataContext; set => this.DataContext = value; }
    }

    internal partial class ThirdView : UserControl, global::IView
    {
        public ThirdView()
        {
            InitializeComponent();
        }

        event EventHandler global::IView.Closed
        {
            add
            {
                throw new NotSupportedException();
            }

            remove
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// ViewModel maps straight onto DataContext here as well.
        /// </summary>
        object global::IView.ViewModel { get => this.DataContext; set => this.DataContext = value; }
    }

    internal partial class FourthView : UserControl, global::IView
    {
        public FourthView()
        {
            InitializeComponent();
        }

        event EventHandler global::IView.Closed
        {
            add
            {
                throw new NotSupportedException();
            }

            remove
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// ViewModel maps straight onto DataContext here as well.
        /// </summary>
        object global::IView.ViewModel { get => this.DataContext; set => this.DataContext = value; }
    }
}
