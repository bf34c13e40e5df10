namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userField.xaml
    /// </summary>
    internal partial class userField : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Only builds the pitch image and player grid declared in the XAML.
        /// </summary>
        public userField()
        {
            InitializeComponent();            
        }               
    }
}
