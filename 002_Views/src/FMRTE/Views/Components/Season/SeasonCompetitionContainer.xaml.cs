/*
 * Loads the season competition container's XAML and exposes it through IView, keeping its view
 * model as DataContext; subscribing to Closed is not supported.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Views.Components.Season
{
    /// <summary>
    /// Interaction logic for SeasonCompetitionContainer.xaml
    /// </summary>
    internal partial class SeasonCompetitionContainer : UserControl, IView
    {
        public SeasonCompetitionContainer()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        object IView.ViewModel
        {
            // Reading or setting the view model goes straight through DataContext, so assigning a
            // new one rebinds everything declared in the XAML.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
