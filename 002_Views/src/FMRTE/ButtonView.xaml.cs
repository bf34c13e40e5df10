using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE
{
    public partial class ButtonView : UserControl, Abb
    {
        public ButtonView()
        {
            InitializeComponent();
        }

        event EventHandler Abb.Aa
        {
            // Handlers are dropped, so ActionButton clicks never reach Aa subscribers.
            add
            {
            }
            remove
            {
            }
        }

        object Abb.pm
        {
            // Mirrors DataContext, which ActionButton inherits.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
