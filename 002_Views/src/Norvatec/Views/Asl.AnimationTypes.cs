#pragma warning disable 1591

namespace Norvatec.Views
{
    using System;
    using System.Windows.Controls;

    internal partial class FirstView : UserControl, global::Abb
    {
        public FirstView()
        {
            // Loads the matching XAML layout; it must run before the visual tree is read.
            InitializeComponent();
        }

        /// <summary>
        /// Both accessors throw NotSupportedException, so any attempt to subscribe or unsubscribe
        /// through this member fails, and nothing here ever raises it.
        /// </summary>
        event EventHandler global::Abb.Aa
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
        /// This forwards straight to DataContext, so a value set here becomes the binding source
        /// for this view and for every child that doesn't set its own.
        /// </summary>
        object global::Abb.pm { get => this.DataContext; set => this.DataContext = value; }
    }

    internal partial class SecondView : UserControl, global::Abb
    {
        public SecondView()
        {
            InitializeComponent();
        }

        event EventHandler global::Abb.Aa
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
        object global::Abb.pm { get => this.DataContext; set => this.DataContext = value; }
    }

    internal partial class ThirdView : UserControl, global::Abb
    {
        public ThirdView()
        {
            InitializeComponent();
        }

        event EventHandler global::Abb.Aa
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
        object global::Abb.pm { get => this.DataContext; set => this.DataContext = value; }
    }

    internal partial class FourthView : UserControl, global::Abb
    {
        public FourthView()
        {
            InitializeComponent();
        }

        event EventHandler global::Abb.Aa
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
        object global::Abb.pm { get => this.DataContext; set => this.DataContext = value; }
    }
}
