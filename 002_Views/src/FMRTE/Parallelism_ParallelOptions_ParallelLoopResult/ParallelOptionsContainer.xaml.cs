/*
 * WPF user control that builds itself from XAML and acts as an IView whose view model is its
 * DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace FMRTE.Parallelism_ParallelOptions_ParallelLoopResult
{
    /// <summary>
    /// Interaction logic for ParallelOptionsContainer.xaml
    /// </summary>
    public partial class ParallelOptionsContainer : UserControl, IView
    {
        public ParallelOptionsContainer()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        /// <summary>
        /// Assigning a view model sets DataContext, so XAML bindings resolve against it; reading
        /// returns whatever DataContext holds.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
