/*
 * WPF user control that builds its markup and implements IView, storing the view model as its
 * DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CardAccessViewer.Views
{
    /// <summary>
    /// Interaction logic for ACR.xaml
    /// </summary>
    public partial class ACR : UserControl, IView
    {
        public ACR( )
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribing or unsubscribing throws, so hosts cannot listen for this view closing.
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
