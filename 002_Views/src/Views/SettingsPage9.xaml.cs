/*
 * A user control loaded only from its XAML markup, with no added behavior.
 */
namespace Views {
    using System.Windows.Controls;

    public partial class SettingsPage9 : UserControl {

        public SettingsPage9() {
            InitializeComponent();
        }
    }
}
