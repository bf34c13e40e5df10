using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    public partial class Aiv : UserControl, IView
    {
        public Aiv()
        {
            // This call is required by the designer.
            InitializeComponent();
        }
        /// <summary>
        /// Handlers added through IView.Closed are discarded, so this panel never raises that event.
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
        /// IView.ViewModel is DataContext itself, so setting it rebinds the whole panel.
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
