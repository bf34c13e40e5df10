/*
 * A user control whose content comes only from its XAML via InitializeComponent.
 */
namespace Views {
    using System.Windows.Controls;

    public partial class LoginPage7 : UserControl {

        public LoginPage7() {
            InitializeComponent();
        }
    }
}
