/*
 * A TabItem that raises a bubbling CloseTab routed event when the close button in its template is
 * clicked, and that shows a status icon chosen from an ImageState value. OnApplyTemplate reads the
 * state once, so SetImageState must be called before the template is applied; a later change shows
 * only after the template is applied again. Each icon is loaded from an absolute URI built from
 * the current skin folder, and any failure while loading is swallowed.
 */
namespace Dialogs {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Imaging;
    
    public sealed class ClosableTabItem : System.Windows.Controls.TabItem {
        
        public static readonly System.Windows.RoutedEvent CloseTabEvent;
        
        private ClosableTabItem.ImageState imageState;
        
        /// <summary>
        /// Registers the routed event once for the type. It also points the default style key at
        /// ClosableTabItem itself, so the control looks for a theme style keyed by its own type,
        /// which supplies the named template parts.
        /// </summary>
        static ClosableTabItem() {
            CloseTabEvent = System.Windows.EventManager.RegisterRoutedEvent(
                ResourceStrings.dod(251860228), 
                System.Windows.RoutingStrategy.Bubble, 
                typeof(System.Windows.RoutedEventHandler), 
                typeof(ClosableTabItem));
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ClosableTabItem), new System.Windows.FrameworkPropertyMetadata(typeof(ClosableTabItem)));
        }
        
        /// <summary>
        /// Plain accessor pair for the icon state. Setting it does not redraw the icon by itself.
        /// </summary>
        public ClosableTabItem.ImageState GetImageState() {
            ClosableTabItem.ImageState a;
            a = this.imageState;
            return a;
        }
        
        public void SetImageState(ClosableTabItem.ImageState a) {
            this.imageState = a;
        }
        
        /// <summary>
        /// Handlers go through AddHandler and RemoveHandler on the routed event, so with the Bubble
        /// strategy ancestors such as the owning TabControl can also handle the close.
        /// </summary>
        public event System.Windows.RoutedEventHandler CloseTab {
            add {
                this.AddHandler(CloseTabEvent, value);
            }
            remove {
                this.RemoveHandler(CloseTabEvent, value);
            }
        }
        
        public override void OnApplyTemplate() {
            System.Windows.Controls.Button b;
            System.Windows.Controls.Image a;
            base.OnApplyTemplate();
            // Template parts are found by name. When no close button is found, the click wiring is
            // skipped and CloseTab is never raised from the UI.
            b = (this.GetTemplateChild(ResourceStrings.dod(251860243)) as System.Windows.Controls.Button);
            if ((null != b)) {
                b.Click += new System.Windows.RoutedEventHandler(this.OnCloseButtonClick);
            }
            a = (this.GetTemplateChild(ResourceStrings.dod(251860452)) as System.Windows.Controls.Image);
            // The icon is loaded only outside the designer and when the state is not Hidden. In
            // every other case the image is collapsed.
            if (((this.GetImageState() != ClosableTabItem.ImageState.Hidden) 
                        && !this.IsInDesignMode())) {
                this.LoadStateImage(a, this.GetImageState());
            }
            else {
                a.Visibility = System.Windows.Visibility.Collapsed;
            }
            return;
        }
        
        private bool IsInDesignMode() {
            bool a;
            a = System.ComponentModel.DesignerProperties.GetIsInDesignMode(this);
            return a;
        }
        
        private void OnCloseButtonClick(object a, System.Windows.RoutedEventArgs b) {
            // The tab passes itself as the source, so a handler higher up can tell which tab asked
            // to close.
            this.RaiseEvent(new System.Windows.RoutedEventArgs(CloseTabEvent, this));
            return;
        }
        
        private void LoadStateImage(System.Windows.Controls.Image a, ClosableTabItem.ImageState b) {
            System.Windows.Media.Imaging.BitmapImage c;
            try {
                // A missing image element leaves the method with nothing changed.
                if ((null == a)) {
                    return;
                }
                c = null;
                // Each state adds its own file name to the skin folder path. FullLife and any
                // value not listed create no bitmap.
                switch (b) {
                    case ClosableTabItem.ImageState.Unavailable:
                        c = new System.Windows.Media.Imaging.BitmapImage();
                        c.BeginInit();
                        c.UriSource = new System.Uri(ResourceStrings.dod(251860469) + MainWindow3.GetSkinFolder() + ResourceStrings.dod(251860436), System.UriKind.Absolute);
                        c.EndInit();
                        break;
                    case ClosableTabItem.ImageState.Ineligible:
                        c = new System.Windows.Media.Imaging.BitmapImage();
                        c.BeginInit();
                        c.UriSource = new System.Uri(ResourceStrings.dod(251860469) + MainWindow3.GetSkinFolder() + ResourceStrings.dod(251860411), System.UriKind.Absolute);
                        c.EndInit();
                        break;
                    case ClosableTabItem.ImageState.Injured:
                        c = new System.Windows.Media.Imaging.BitmapImage();
                        c.BeginInit();
                        c.UriSource = new System.Uri(ResourceStrings.dod(251860469) + MainWindow3.GetSkinFolder() + ResourceStrings.dod(251860065), System.UriKind.Absolute);
                        c.EndInit();
                        break;
                    case ClosableTabItem.ImageState.International:
                        c = new System.Windows.Media.Imaging.BitmapImage();
                        c.BeginInit();
                        c.UriSource = new System.Uri(ResourceStrings.dod(251860469) + MainWindow3.GetSkinFolder() + ResourceStrings.dod(251860039), System.UriKind.Absolute);
                        c.EndInit();
                        break;
                    case ClosableTabItem.ImageState.New:
                        c = new System.Windows.Media.Imaging.BitmapImage();
                        c.BeginInit();
                        c.UriSource = new System.Uri(ResourceStrings.dod(251860469) + MainWindow3.GetSkinFolder() + ResourceStrings.dod(251860014), System.UriKind.Absolute);
                        c.EndInit();
                        break;
                    case ClosableTabItem.ImageState.None:
                        c = new System.Windows.Media.Imaging.BitmapImage();
                        c.BeginInit();
                        c.UriSource = new System.Uri(ResourceStrings.dod(251860469) + MainWindow3.GetSkinFolder() + ResourceStrings.dod(251859991), System.UriKind.Absolute);
                        c.EndInit();
                        break;
                    case ClosableTabItem.ImageState.FullLife:
                    default:
                        break;
                }
                // Source is cleared first, so states without a bitmap leave an empty image that is
                // still visible.
                a.Source = null;
                if ((null != c)) {
                    a.Source = c;
                }
                // Visibility is restored here because OnApplyTemplate may have collapsed the image
                // on an earlier pass.
                a.Visibility = System.Windows.Visibility.Visible;
            } catch (System.Exception ) {
            }
        }
        
        public enum ImageState {
            
            None = 0,
            
            Unavailable = 1,
            
            Ineligible = 2,
            
            Injured = 3,
            
            International = 4,
            
            FullLife = 5,
            
            New = 6,
            
            Hidden = 7,
        }
    }
}
