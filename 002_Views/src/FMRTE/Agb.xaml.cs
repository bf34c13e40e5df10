using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE
{
    /// <summary>
    /// TabsView.xaml etkileşim mantığı
    /// </summary>
    public partial class TabsView : UserControl, Abb
    {
        public TabsView()
        {
            InitializeComponent();
        }

        event EventHandler Abb.Aa
        {
            // Handlers added here are discarded, so subscribers through Abb are never notified by
            // this view.
            add
            {
            }
            remove
            {
            }
        }

        object Abb.pm
        {
            // Reads and writes DataContext directly, so setting it rebinds TabHost and the pages
            // it holds.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
