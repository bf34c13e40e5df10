/*
 * Drives a modal kit editor, and loadKit must run first to store the kit and fill the three colour
 * swatches, the preview and the type label. The up and down buttons step the pattern type between
 * 1 and 33. Each colour button opens a Windows Forms colour picker seeded with the current colour.
 * Every change is written into the kit field and pushed to the preview through kitItem.loadKit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    sealed partial class KitEditorWindow : Window
    {
        /// <summary>
        /// This is the kit being edited, which every handler reads and changes, so it stays null
        /// until loadKit runs.
        /// </summary>
        public Kit kit;
        
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        public void loadKit(Kit dataContext)
        {
            this.kit = dataContext;
            this.backNumber.Background = new SolidColorBrush(dataContext.Background);
            this.foreNumber.Background = new SolidColorBrush(dataContext.Foreground);
            this.trimNumber.Background = new SolidColorBrush(dataContext.Trim);
            this.kitItem.loadKit(dataContext);
            this.txtKitType.Content = dataContext.Type;
        }

        private void btnKitUp_Click(object sender, RoutedEventArgs e)
        {
            // Stepping stops at 33. For example, from 32 one click gives 33, re-enables the down
            // button and then disables up.
            if (kit.Type < 33)
            {
                kit.Type += 1;
                this.kitItem.loadKit(kit);
                this.btnKitDown.IsEnabled = true;
                this.txtKitType.Content = kit.Type;
            }
            if (kit.Type == 33)
                this.btnKitUp.IsEnabled = false;
        }

        private void btnKitDown_Click(object sender, RoutedEventArgs e)
        {
            // This steps the type downward the same way, and the check below disables down once
            // the type reaches 1.
            if (kit.Type > 1)
            {
                kit.Type -= 1;

                this.kitItem.loadKit(kit);
                this.btnKitUp.IsEnabled = true;
                this.txtKitType.Content = kit.Type;
            }

            if (kit.Type == 1)
                this.btnKitDown.IsEnabled = false;
        }

        private void btnBackgroundColor_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog cp = new System.Windows.Forms.ColorDialog();
            // The picker starts on the kit's colour, but only red, green and blue carry over, so
            // alpha is dropped.
            cp.Color = System.Drawing.Color.FromArgb(kit.Background.R, kit.Background.G, kit.Background.B);
            // The result is not checked, so on cancel the picker keeps its starting colour and the
            // kit gets back the same RGB at full opacity.
            cp.ShowDialog();

            // Set the color
            kit.Background = System.Windows.Media.Color.FromRgb(cp.Color.R, cp.Color.G, cp.Color.B);
            // The swatch gets a new brush built from the updated colour, and the preview is
            // reloaded after it.
            this.backNumber.Background = new SolidColorBrush(kit.Background);

            #region Loads Replica Resource kit
            this.kitItem.loadKit(kit);
            #endregion

        }

        private void btnForegroudColor_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog cp = new System.Windows.Forms.ColorDialog();
            // The foreground follows the same pick-and-apply steps as the background.
            cp.Color = System.Drawing.Color.FromArgb(kit.Foreground.R, kit.Foreground.G, kit.Foreground.B);
            cp.ShowDialog();

            // Set the color
            kit.Foreground = System.Windows.Media.Color.FromRgb(cp.Color.R, cp.Color.G, cp.Color.B);
            this.foreNumber.Background = new SolidColorBrush(kit.Foreground);

            #region Loads Replica Resource kit
            this.kitItem.loadKit(kit);
            #endregion
        }

        private void btnTrimColor_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog cp = new System.Windows.Forms.ColorDialog();
            cp.Color = System.Drawing.Color.FromArgb(kit.Trim.R, kit.Trim.G, kit.Trim.B);
            cp.ShowDialog();

            // Set the color
            kit.Trim = System.Windows.Media.Color.FromRgb(cp.Color.R, cp.Color.G, cp.Color.B);
            this.trimNumber.Background = new SolidColorBrush(kit.Trim);

            #region Loads Replica Resource kit
            this.kitItem.loadKit(kit);
            #endregion
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btnSubmitChanges_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        { 
            // Clears image sources and brushes and drops the references to the preview and
            // swatches. After this, loadKit or a colour handler on this window would hit null.
            kitItem.imgEffect.Source = null;
            kitItem.imgKit.Source = null;
            kitItem.imgKit = null;
            kitItem.imgEffect = null;
            kitItem = null;          
            this.backNumber.Background = null;
            this.backNumber = null;
            this.foreNumber.Background = null;
            this.foreNumber = null;
            this.trimNumber.Background = null;
            this.trimNumber = null;
        }   
    }


}
