using System.Windows.Controls;

namespace FMRTE.Pages.Video
{
    /// <summary>
    /// Interaction logic for FileVideo.xaml
    /// </summary>
    internal partial class FileVideo : UserControl, IDialogContent
    {
        public FileVideo()
        {
            // Loads the XAML layout; without it the panel shows nothing.
            InitializeComponent();
        }
    }
}
