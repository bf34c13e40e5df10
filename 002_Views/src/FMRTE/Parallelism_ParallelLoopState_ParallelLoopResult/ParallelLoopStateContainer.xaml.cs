/*
 * Code-behind for a WPF user control that implements IView by passing the view model through to
 * DataContext and rejecting any Closed subscription.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace FMRTE.Parallelism_ParallelLoopState_ParallelLoopResult
{
    /// <summary>
    /// Interaction logic for ParallelLoopStateContainer.xaml
    /// </summary>
    public partial class ParallelLoopStateContainer : UserControl, IView
    {
        public ParallelLoopStateContainer()
        {
            // Builds the control from its XAML markup before any bindings can apply.
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
