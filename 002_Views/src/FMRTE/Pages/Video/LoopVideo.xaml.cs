using System.Windows.Controls;

namespace FMRTE.Pages.Video
{
    /// <summary>
    /// Interaction logic for LoopVideo.xaml
    /// </summary>
    internal partial class LoopVideo : UserControl, IDialogContent
    {
        public LoopVideo()
        {
            // Loads the XAML layout; without it the panel shows nothing.
            InitializeComponent();
        }
    }
}
