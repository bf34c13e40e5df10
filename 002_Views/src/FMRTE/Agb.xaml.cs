using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE
{
    /// <summary>
    /// TabsView.xaml etkileşim mantığı
    /// </summary>
    public partial class TabsView : UserControl, IView
    {
        public TabsView()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Handlers added here are discarded, so subscribers through IView are never notified by
            // this view.
            add
            {
            }
            remove
            {
            }
        }

        object IView.ViewModel
        {
            // Reads and writes DataContext directly, so setting it rebinds TabHost and the pages
            // it holds.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
