/*
 * WPF view that initializes its markup in the constructor and satisfies IView without any close
 * notification.
 */
using System;
using System.Windows.Controls;

namespace CardAccessViewer.Views
{
    /// <summary>
    /// Interaction logic for ACV.xaml
    /// </summary>
    public partial class ACV : UserControl, IView
    {
        public ACV( )
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both accessors throw NotSupportedException, so a host subscribing to Closed gets an
        /// exception.
        /// </summary>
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
