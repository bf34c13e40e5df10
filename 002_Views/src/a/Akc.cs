using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    internal partial class Akc : UserControl, Abb
    {
        public Akc(bool remove)
        {
            // This call is required by the designer.
            InitializeComponent();

            // The add-or-remove choice is fixed here, before any caller can read Abb.dy.
            DataContext = new ModifyOutputTypeCommand()
            {
                IsRemoved = remove
            };

        }
        /// <summary>
        /// Subscriptions through Abb.Aa are ignored, so callers get no notification from this
        /// panel.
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
        /// Setting Abb.dy replaces the command created in the constructor.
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
