using System.Windows.Controls;

namespace FMRTE.Mvvm.UserControls.MenuUserControls
{
    /// <summary>
    /// Lógica de interacción para GeneralUserControl.xaml
    /// </summary>
    public partial class GeneralUserControl : UserControl
    {
        public GeneralUserControl()
        {
            // Builds the elements declared in the XAML; this panel has no other code-behind logic.
            InitializeComponent();
        }
    }
}
