/*
 * Lets the user edit the kit stored in CurrentKit. LoadKit stores the kit, paints the three colour
 * swatches from its Background, Foreground and Trim, and shows its Type. Every later edit writes
 * into CurrentKit and then calls KitItemView.loadKit to refresh the preview. The type buttons step
 * Type within 1 to 33, and each colour button passes its colour through a Windows Forms
 * ColorDialog. OK and Cancel only set DialogResult, so Cancel does not restore CurrentKit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


using System.Drawing;

using System.Drawing.Imaging;

using FMRTE_Framework.GameObjects;

using FMRTE_GUI.UserControls;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for KitEditorWindow.xaml
    /// </summary>
    internal sealed partial class KitEditorWindow : Window
    {
        /// <summary>
        /// Set only by LoadKit, and every handler below reads and writes it, so LoadKit must run
        /// before the user can click anything.
        /// </summary>
        public Kit CurrentKit;

        /// <summary>
        /// Each left press starts a drag, so the window can be moved by pressing on any part that
        /// does not handle the press itself.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            DragMove();
        }

        public void LoadKit(Kit kit)
        {
            CurrentKit = kit;
            BackgroundColourButton.Background = new SolidColorBrush(kit.Background);
            ForegroundColourButton.Background = new SolidColorBrush(kit.Foreground);
            TrimColourButton.Background = new SolidColorBrush(kit.Trim);
            KitItemView.loadKit(kit);
            TypeValueLabel.Content = kit.Type;
        }

        private void NextTypeButton_Click(object sender, RoutedEventArgs e)
        {
            // Type stays within 1 to 33. From 32, a click raises it to 33 and refreshes the
            // preview and the label, and the second check then disables this button. At 33 the
            // first check fails and nothing changes.
            if (CurrentKit.Type < 33)
            {
                CurrentKit.Type += 1;
                KitItemView.loadKit(CurrentKit);
                // Any step up leaves room to step down again, so the opposite button is enabled
                // again.
                PreviousTypeButton.IsEnabled = true;
                TypeValueLabel.Content = CurrentKit.Type;
            }

            if (CurrentKit.Type == 33)
            {
                NextTypeButton.IsEnabled = false;
            }

        }

        private void PreviousTypeButton_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors the Next handler at the lower bound: from 2, a click gives 1 and disables
            // this button.
            if (CurrentKit.Type > 1)
            {
                CurrentKit.Type -= 1;
                KitItemView.loadKit(CurrentKit);
                NextTypeButton.IsEnabled = true;
                TypeValueLabel.Content = CurrentKit.Type;
            }

            if (CurrentKit.Type == 1)
            {
                PreviousTypeButton.IsEnabled = false;
            }
        }

        private void BackgroundColourButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();

            // The dialog works in System.Drawing colours, so the WPF colour is copied channel by
            // channel. Alpha is left out, so the dialog starts with an opaque colour.
            colorDialog.Color = System.Drawing.Color.FromArgb(CurrentKit.Background.R, CurrentKit.Background.G, CurrentKit.Background.B);
            // The next lines run whether OK or Cancel was pressed. After Cancel, Color still holds
            // the colour set above, so the same RGB values are written back.
            colorDialog.ShowDialog();
            // FromRgb sets alpha to 255, so a kit colour with alpha 128 comes back fully opaque.
            CurrentKit.Background = System.Windows.Media.Color.FromRgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
            BackgroundColourButton.Background = new SolidColorBrush(CurrentKit.Background);
            KitItemView.loadKit(CurrentKit);
        }

        private void ForegroundColourButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();

            // Same round trip as the background button, applied to Foreground.
            colorDialog.Color = System.Drawing.Color.FromArgb(CurrentKit.Foreground.R, CurrentKit.Foreground.G, CurrentKit.Foreground.B);
            colorDialog.ShowDialog();
            CurrentKit.Foreground = System.Windows.Media.Color.FromRgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
            ForegroundColourButton.Background = new SolidColorBrush(CurrentKit.Foreground);
            KitItemView.loadKit(CurrentKit);
        }

        private void TrimColourButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();

            // Same round trip as the background button, applied to Trim.
            colorDialog.Color = System.Drawing.Color.FromArgb(CurrentKit.Trim.R, CurrentKit.Trim.G, CurrentKit.Trim.B);
            colorDialog.ShowDialog();
            CurrentKit.Trim = System.Windows.Media.Color.FromRgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
            TrimColourButton.Background = new SolidColorBrush(CurrentKit.Trim);
            KitItemView.loadKit(CurrentKit);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window that was opened with ShowDialog and makes
            // ShowDialog return this value.
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Releases the preview's image sources and the swatch brushes, then sets to null the
            // fields that held them.
            KitItemView.imgEffect.Source = null;
            KitItemView.imgKit.Source = null;
            KitItemView.imgKit = null;
            KitItemView.imgEffect = null;
            KitItemView = null;
            BackgroundColourButton.Background = null;
            BackgroundColourButton = null;
            ForegroundColourButton.Background = null;
            ForegroundColourButton = null;
            TrimColourButton.Background = null;
            TrimColourButton = null;
        }
    }
}
