/*
 * A field-player marker that shows the player's name either above or below itself, keeping both
 * labels filled so only visibility changes.
 */
using FMRTE_GUI.Properties;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for usrFieldPlayer.xaml
    /// </summary>
    internal partial class usrFieldPlayer : UserControl
    {
        /// <summary>
        /// Both labels always hold the same text, so reading the bottom one is enough.
        /// </summary>
        public string PlayerName
        {
            get { return (string)bottomLabel.Content; }
            set
            {
                bottomLabel.Content = value;
                topLabel.Content = value;
            }
        }

        /// <summary>
        /// Set-only. Hidden, unlike Collapsed, keeps the unused label's space, so the layout
        /// doesn't shift when the side flips.
        /// </summary>
        public bool TopVisible
        {
            set
            {
                if (value)
                {
                    topLabel.Visibility = System.Windows.Visibility.Visible;
                    bottomLabel.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    bottomLabel.Visibility = System.Windows.Visibility.Visible;
                    topLabel.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }
    }
}
