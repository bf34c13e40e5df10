/*
 * A TabItem that adds a close button and a themed icon through its control template. The static
 * constructor registers a bubbling CloseTab routed event and points the control at its own default
 * style. OnApplyTemplate then wires the template's PART_Close button to raise that event from the
 * tab, so an ancestor such as the TabControl can handle it and remove the tab. The icon is chosen
 * once, while the template is applied, from the TabImage value. It is loaded as a loose file under
 * mainFrm.CurrentThemePath rather than as an embedded resource.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Timers;
using WelnoRia.Common;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using FMRTE_Framework.Common;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;

namespace WelnoRia.CustomControls.CloseableTabItem
{
    public class CloseableTabItem : TabItem
    {
        /// <summary>
        /// None hides the icon. Other has no case in setImage, so it ends up with an empty image.
        /// </summary>
        public enum TabIcon { Search, Player, Staff, Club, Nation, Other, Settings, None };
        /// <summary>
        /// The event bubbles, so handlers attached to any ancestor receive it, with the closing tab
        /// as the source.
        /// </summary>
        public static readonly RoutedEvent CloseTabEvent;
        private TabIcon ty;
        /// <summary>
        /// TabImage is a plain CLR property, not a dependency property. It cannot be data-bound,
        /// and a change made after the template is applied has no effect until the template is
        /// applied again.
        /// </summary>
        public TabIcon TabImage
        {
            get { return ty; }
            set { ty = value; }
        }

        static CloseableTabItem()
        {
            CloseTabEvent = EventManager.RegisterRoutedEvent(
                "CloseTab", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CloseableTabItem));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(CloseableTabItem), new FrameworkPropertyMetadata(typeof(CloseableTabItem)));
        }

        public event RoutedEventHandler CloseTab
        {
            add { AddHandler(CloseTabEvent, value); }
            remove { RemoveHandler(CloseTabEvent, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Button closeButton = GetTemplateChild("PART_Close") as Button;
            // If the template has no PART_Close button, the tab simply offers no close click.
            if (closeButton != null)
                closeButton.Click += new RoutedEventHandler(closeButton_Click);

           
            Image tabImage = GetTemplateChild("PART_Image") as Image;
            // In the designer, and for TabIcon.None, the image part is collapsed instead of
            // loaded, because the theme path is only meaningful at run time.
            if (this.TabImage != TabIcon.None && !this.IsInDesignMode)
                setImage(tabImage, this.TabImage);
            else
                tabImage.Visibility = Visibility.Collapsed;
        }

        // This is necessary so that your control looks right in the designer.
        private bool IsInDesignMode
        {
            get { return DesignerProperties.GetIsInDesignMode(this); }
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // The event is raised on the tab itself rather than on the button, so handlers get the
            // tab as the source.
            this.RaiseEvent(new RoutedEventArgs(CloseTabEvent, this));
        }

        private void setImage(Image img, TabIcon icon)
        {
            try
            {
                if (img != null)
                {
                    BitmapImage source = null;
                    switch (icon)
                    {
                        case TabIcon.Player:
                            source = new BitmapImage();
                            // UriSource must be set between BeginInit and EndInit. The file is
                            // then loaded relative to the application's site of origin. For a
                            // theme path T, the Player icon is T/interface/tabs/icons/person.png.
                            source.BeginInit();
                            source.UriSource = new Uri("pack://siteoforigin:,,,/" + mainFrm.CurrentThemePath + "/interface/tabs/icons/person.png", UriKind.Absolute);
                            source.EndInit();
                            break;
                        case TabIcon.Staff:
                            source = new BitmapImage();
                            source.BeginInit();
                            source.UriSource = new Uri("pack://siteoforigin:,,,/" + mainFrm.CurrentThemePath + "/interface/tabs/icons/staff.png", UriKind.Absolute);
                            source.EndInit();
                            break;
                        case TabIcon.Club:
                            source = new BitmapImage();
                            source.BeginInit();
                            source.UriSource = new Uri("pack://siteoforigin:,,,/" + mainFrm.CurrentThemePath + "/interface/tabs/icons/clubs.png", UriKind.Absolute);
                            source.EndInit();
                            break;
                        case TabIcon.Nation:
                            source = new BitmapImage();
                            source.BeginInit();
                            source.UriSource = new Uri("pack://siteoforigin:,,,/" + mainFrm.CurrentThemePath + "/interface/tabs/icons/nation.png", UriKind.Absolute);
                            source.EndInit();
                            break;
                        case TabIcon.Settings:
                            source = new BitmapImage();
                            source.BeginInit();
                            source.UriSource = new Uri("pack://siteoforigin:,,,/" + mainFrm.CurrentThemePath + "/interface/tabs/icons/settings.png", UriKind.Absolute);
                            source.EndInit();
                            break;
                        case TabIcon.Search:
                            source = new BitmapImage();
                            source.BeginInit();
                            // Unlike the other icons, the Search icon lives in a search subfolder
                            // and is named button.png.
                            source.UriSource = new Uri("pack://siteoforigin:,,,/" + mainFrm.CurrentThemePath + "/interface/tabs/icons/search/button.png", UriKind.Absolute);
                            source.EndInit();
                            break;

                    }
                    // The old image is cleared first. An icon with no case leaves source null, so
                    // the image ends up empty but still visible.
                    img.Source = null;
                    if (source != null)
                        img.Source = source;
                    source = null;
                    img.Visibility = Visibility.Visible;

                }
            }
            catch (Exception e) { }
        }
    }
}
