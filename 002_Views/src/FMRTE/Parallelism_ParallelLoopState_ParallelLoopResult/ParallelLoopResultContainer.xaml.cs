/*
 * WPF user control whose code-behind loads its XAML and serves as an IView, exposing its
 * DataContext as the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Parallelism_ParallelLoopState_ParallelLoopResult
{
    /// <summary>
    /// Interaction logic for ParallelLoopResultContainer.xaml
    /// </summary>
    public partial class ParallelLoopResultContainer : UserControl, IView
    {
        public ParallelLoopResultContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribing or unsubscribing throws NotSupportedException, so callers must not attach
        /// handlers to Closed.
        /// </summary>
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
