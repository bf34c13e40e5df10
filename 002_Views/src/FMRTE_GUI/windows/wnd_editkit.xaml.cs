/*
 * A borderless dialog that edits a kit's background, foreground and trim colours and its style
 * number, redrawing previewKit after each change. setKit must be called before the window is
 * shown, because every button handler reads the kit field. Changes are written straight into that
 * field, which the caller can read back once ShowDialog returns. Colours are picked with the
 * Windows Forms ColorDialog, so each pick converts between System.Drawing and WPF colour types.
 * Save and Cancel only set DialogResult, which also closes the window.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI;
using System.Windows.Media;
using FMRTE_GUI.UserControls;
namespace FMRTE_GUI.windows
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;



    /// <summary>
    /// Interaction logic for wnd_editkit.xaml
    /// </summary>
    internal partial class wnd_editKit : Window
    {
        /// <summary>
        /// Holds the kit under edit; it is null until setKit runs.
        /// </summary>
        public Kit kit;
        public wnd_editKit()
        {
            InitializeComponent();
            // IsDefault and IsCancel let Enter trigger Save and Escape trigger Cancel.
            btnSave.IsDefault = true;
            btnCancel.IsCancel = true;
            // The embedded preview is turned into a plain picture: its name label is blanked and
            // disabled, and its edit button is disabled. The window title is also copied into
            // lblTitle.
            previewKit.lblKitName.IsEnabled = false; previewKit.lblKitName.Content = ""; previewKit.btnEditKit.IsEnabled = false; lblTitle.Content = Title;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove lets the window be dragged from any point. It is only valid while the left
            // button is pressed, which holds inside this handler.
            this.DragMove();
        }
        public void setKit(Kit kit)
        {
            this.kit = kit;
            // Each colour button's background mirrors the colour it edits.
            btnBackground.Background = new SolidColorBrush(kit.Background);
            btnForeground.Background = new SolidColorBrush(kit.Foreground);
            btnTrim.Background = new SolidColorBrush(kit.Trim);
            this.previewKit.loadKit(kit);
            lblCurrentStyle.Content = kit.Type; 
        }
        private void btnNextStyle_Click(object sender, RoutedEventArgs e)
        {
            // Style numbers run from 1 to 33. For example, at 32 a click moves to 33 and then
            // disables Next. At 33 the click changes nothing and only disables Next.
            if (kit.Type < 33)
            {
                kit.Type += 1;
                previewKit.loadKit(kit);
                btnPrevStyle.IsEnabled = true;
                lblCurrentStyle.Content = kit.Type; 
            }
            if (kit.Type == 33)
            {
                btnNextStyle.IsEnabled = false;

            }
        }
        private void btnPrevStyle_Click(object sender, RoutedEventArgs e)
        {
            // This mirrors the Next handler. At 2 a click moves to 1 and then disables Prev. At 1
            // nothing changes.
            if (kit.Type > 1)
            {
                kit.Type -= 1;
                previewKit.loadKit(kit);
                btnNextStyle.IsEnabled = true;
                lblCurrentStyle.Content = kit.Type; 
            }
            if (kit.Type == 1)
            {
                btnPrevStyle.IsEnabled = false;

            }
        }
       

        private void btnBackground_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog d1 = new System.Windows.Forms.ColorDialog();
            // Only R, G and B are passed to the picker, so alpha is lost in both directions.
            d1.Color = System.Drawing.Color.FromArgb(kit.Background.R,kit.Background.G, kit.Background.B);
            // The dialog result is not checked. If the picker is cancelled, its preset colour is
            // written back with alpha forced to 255.
            d1.ShowDialog();
            kit.Background = System.Windows.Media.Color.FromRgb(d1.Color.R, d1.Color.G, d1.Color.B);
            btnBackground.Background = new SolidColorBrush(kit.Background);
            previewKit.loadKit(kit);
        }

        private void btnForeground_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog d1 = new System.Windows.Forms.ColorDialog();
            d1.Color = System.Drawing.Color.FromArgb(kit.Foreground.R, kit.Foreground.G, kit.Foreground.B);
            d1.ShowDialog();
            kit.Foreground = System.Windows.Media.Color.FromRgb(d1.Color.R, d1.Color.G, d1.Color.B);
            btnForeground.Background = new SolidColorBrush(kit.Foreground);
            previewKit.loadKit(kit);
        }

        private void btnTrim_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog d1 = new System.Windows.Forms.ColorDialog();
            d1.Color = System.Drawing.Color.FromArgb(kit.Trim.R, kit.Trim.G, kit.Trim.B);
            d1.ShowDialog();
            kit.Trim = System.Windows.Media.Color.FromRgb(d1.Color.R, d1.Color.G, d1.Color.B);
            btnTrim.Background = new SolidColorBrush(kit.Trim);
            previewKit.loadKit(kit);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;

        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
        private void lblTitle_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Image sources and brushes are released, and the preview and colour-button references
            // are set to null. No code may use previewKit or the colour buttons after the window
            // unloads.
            previewKit.imgEffect.Source = null; previewKit.imgKit.Source = null;  this.previewKit.imgKit = null;
                this.previewKit.imgEffect = null;  this.previewKit = null; 
            this.btnBackground.Background = null; this.btnBackground = null; this.btnForeground.Background = null;this.btnForeground = null;
            this.btnTrim.Background = null;this.btnTrim = null;
        }

     
    }
}
