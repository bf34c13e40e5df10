/*
 * A user control built only from its XAML markup, with no code-behind logic.
 */
namespace Views {
    using System.Windows.Controls;

    public partial class HomePage9 : UserControl {

        public HomePage9() {
            InitializeComponent();
        }
    }
}
