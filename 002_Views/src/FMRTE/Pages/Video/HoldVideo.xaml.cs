using System.Windows.Controls;

namespace FMRTE.Pages.Video
{
    /// <summary>
    /// Interaction logic for HoldVideo.xaml
    /// </summary>
    internal partial class HoldVideo : UserControl, IDialogContent
    {
        public HoldVideo()
        {
            // Loads the XAML layout; without it the panel shows nothing.
            InitializeComponent();
        }
    }
}
