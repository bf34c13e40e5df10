using System.Windows.Controls;

namespace FMRTE.Mvvm.UserControls.MenuUserControls
{
    /// <summary>
    /// Lógica de interacción para RelationsUserControl.xaml
    /// </summary>
    public partial class RelationsUserControl : UserControl
    {
        public RelationsUserControl()
        {
            // Builds the elements declared in the XAML; no further setup here.
            InitializeComponent();
        }
    }
}
