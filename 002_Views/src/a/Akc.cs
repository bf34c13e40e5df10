using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    internal partial class Akc : UserControl, IView
    {
        public Akc(bool remove)
        {
            // This call is required by the designer.
            InitializeComponent();

            // The add-or-remove choice is fixed here, before any caller can read IView.ViewModel.
            DataContext = new ModifyOutputTypeCommand()
            {
                IsRemoved = remove
            };

        }
        /// <summary>
        /// Subscriptions through IView.Closed are ignored, so callers get no notification from this
        /// panel.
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
        /// Setting IView.ViewModel replaces the command created in the constructor.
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
