/*
 * Builds its own view model from the constructor flag, so the control is bound as soon as it is
 * created; IView then reads or replaces that DataContext.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.View
{
    /// <summary>
    /// RadioSelectProvider
    /// </summary>
    internal partial class RadioSelectProvider : UserControl, IView
    {
        public RadioSelectProvider(bool isTurkish)
        {
            InitializeComponent();
            DataContext = new RadioSelectProviderViewModel(isTurkish);
        }

        event EventHandler IView.Closed
        {
            // Attaching a Closed handler through IView throws.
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
