/*
 * Keeps one status text in two labels, of which only one is visible at a time. SetStatusText
 * writes both, so switching with ShowStatusLabel never reveals stale text. GetStatusText reads the
 * StatusLabel copy.
 */
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Utilities;
using FMRTE_Framework.ViewModels;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for PlayerTab.xaml
    /// </summary>
    internal sealed partial class PlayerTab : UserControl
    {
        public PlayerTab()
        {
            InitializeComponent();
        }

        public string GetStatusText()
        {
            // The cast throws if the label's content was set to a non-string; null content returns
            // null.
            string content = (string) StatusLabel.Content;
            return content;
        }

        public void SetStatusText(string content)
        {
            this.StatusLabel.Content = content;
            MessageLabel.Content = content;
        }

        public void ShowStatusLabel(bool isSelected)
        {
            // True shows MessageLabel and false shows StatusLabel. Hidden rather than Collapsed
            // keeps the hidden label's space in the layout.
            if (isSelected)
            {
                MessageLabel.Visibility = Visibility.Visible;
                StatusLabel.Visibility = Visibility.Hidden;
            }
            else
            {
                StatusLabel.Visibility = Visibility.Visible;
                MessageLabel.Visibility = Visibility.Hidden;
            }
        }
    }
}
