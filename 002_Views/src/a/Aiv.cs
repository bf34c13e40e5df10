using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    public partial class Aiv : UserControl, Abb
    {
        public Aiv()
        {
            // This call is required by the designer.
            InitializeComponent();
        }
        /// <summary>
        /// Handlers added through Abb.Aa are discarded, so this panel never raises that event.
        /// </summary>
        event EventHandler Abb.Aa
        {
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// Abb.dy is DataContext itself, so setting it rebinds the whole panel.
        /// </summary>
        object Abb.pm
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
