using System.Windows.Controls;

namespace FMRTE.Pages.Video
{
    /// <summary>
    /// Interaction logic for ColorVideo.xaml
    /// </summary>
    public partial class ColorVideo : UserControl, IDialogContent
    {
        public ColorVideo()
        {
            // Loads the XAML layout; without it the panel shows nothing.
            InitializeComponent();
        }
    }
}
