/*
 * User control whose IView implementation forwards the view model to DataContext and does not
 * support the Closed event.
 */
using System;
using System.Windows.Controls;

namespace CardAccessViewer.Views
{
    /// <summary>
    /// Interaction logic for ACU.xaml
    /// </summary>
    public partial class ACU : UserControl, IView
    {
        public ACU( )
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Setting this replaces the DataContext, so data bindings resolve against the new object.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
