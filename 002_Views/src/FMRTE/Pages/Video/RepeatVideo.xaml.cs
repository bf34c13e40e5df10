using System.Windows.Controls;

namespace FMRTE.Pages.Video
{
    /// <summary>
    /// Interaction logic for RepeatVideo.xaml
    /// </summary>
    public partial class RepeatVideo : UserControl, IDialogContent
    {
        public RepeatVideo()
        {
            // Loads the XAML layout; without it the panel shows nothing.
            InitializeComponent();
        }
    }
}
