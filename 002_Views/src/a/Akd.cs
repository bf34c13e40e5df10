using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    internal partial class Akd : UserControl, IView
    {
        public Akd()
        {
            // This call is required by the designer.
            InitializeComponent();


            // Check runs when either filter box is checked or cleared. The three option boxes are
            // not wired here.
            chkTransferDate.Checked += new RoutedEventHandler(this.Check);
            chkTransferDate.Unchecked += new RoutedEventHandler(this.Check);
            chkPlayableLeague.Checked += new RoutedEventHandler(this.Check);
            chkPlayableLeague.Unchecked += new RoutedEventHandler(this.Check);
        }
        /// <summary>
        /// Handlers added through IView.Closed are dropped, so this event is never raised.
        /// </summary>
        event EventHandler IView.Closed
        {
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// IView.ViewModel maps straight to DataContext.
        /// </summary>
        object IView.ViewModel
        {
            get
            {
                return DataContext;
            }

            set
            {
                DataContext = value;
            }
        }
    }
}
