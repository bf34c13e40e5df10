/*
 * A tab item that shows a themed icon and a close button, and raises a bubbling CloseTab routed
 * event when the button is clicked. The static constructor points the control at its own default
 * style, whose template supplies the PART_Button and PART_Image parts that OnApplyTemplate wires
 * up. OnApplyTemplate reads TabImage and either hands it to setImage, which loads a picture from a
 * path built from the current theme, or collapses the image.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace FMRTE_GUI.CustomControls.CloseableTabItem
{
    public class CloseableTabItem : TabItem
    {
        static CloseableTabItem()
        {
            // Without this override the control would take the plain TabItem style, whose template
            // lacks the named parts looked up in OnApplyTemplate.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CloseableTabItem),
                new FrameworkPropertyMetadata(typeof(CloseableTabItem)));
        }

        public enum TabIcon
        {
            Search, Player, Staff, Club, Nation, Other, Settings, None
        }

        /// <summary>
        /// Bubble routing lets a parent element handle closing for all its tabs with one handler,
        /// and the event's source is the tab being closed.
        /// </summary>
        public static readonly RoutedEvent CloseTabEvent =
            EventManager.RegisterRoutedEvent("CloseTab", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(CloseableTabItem));

        public event RoutedEventHandler CloseTab
        {
            add { AddHandler(CloseTabEvent, value); }
            remove { RemoveHandler(CloseTabEvent, value); }
        }

        private TabIcon imgIcon;
        /// <summary>
        /// A plain CLR property, read only when the template is applied, so changing it later does
        /// not update the shown icon.
        /// </summary>
        public TabIcon TabImage
        {
            get { return imgIcon; }
            set { imgIcon = value; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Button closeButton = GetTemplateChild("PART_Button") as Button;

            if (closeButton != null)
            {
                closeButton.Click += new RoutedEventHandler(closeButton_Click);
            }

            Image img = GetTemplateChild("PART_Image") as Image;

            // In the designer, and for None, the image element is collapsed so the header keeps no
            // space for it.
            if (TabImage != TabIcon.None && !IsInDesignMode)
            {
                setImage(img, TabImage);
            }
            else
            {
                img.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private bool IsInDesignMode
        {
            get
            {
                return DesignerProperties.GetIsInDesignMode(this);
            }
        }

        void closeButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CloseTabEvent, this));
        }

        #region Helper Methods
        /// <summary>
        /// Each handled value loads Resources/&lt;theme&gt;/Global/&lt;name&gt;.png as a relative
        /// URI. Other matches no case, so it leaves the image with no source but still visible. Any
        /// exception while building or loading the picture is caught and discarded.
        /// </summary>
        void setImage(Image img, TabIcon icon)
        {
            try
            {
                if (img == null)
                    return;


                BitmapImage image = null;

                switch (icon)
                {
                    case TabIcon.Search:
                        image = new BitmapImage();
                        image.BeginInit();
                        image.UriSource = new Uri("Resources/" + mainFrm.CurrentThemePath + "/Global/search.png", UriKind.Relative);
                        image.EndInit();
                        break;
                    case TabIcon.Player:
                        image = new BitmapImage(); image.BeginInit();
                        image.UriSource = new Uri("Resources/" + mainFrm.CurrentThemePath + "/Global/playerTab1.png", UriKind.Relative);
                        image.EndInit();
                        break;
                    case TabIcon.Staff:
                        image = new BitmapImage();
                        image.BeginInit();
                        image.UriSource = new Uri("Resources/" + mainFrm.CurrentThemePath + "/Global/staffTab1.png", UriKind.Relative);
                        image.EndInit();
                        break;
                    case TabIcon.Club:
                        image = new BitmapImage();
                        image.BeginInit();
                        image.UriSource = new Uri("Resources/" + mainFrm.CurrentThemePath + "/Global/clubTab1.png", UriKind.Relative);
                        image.EndInit();
                        break;
                    case TabIcon.Nation:
                        image = new BitmapImage();
                        image.BeginInit();
                        image.UriSource = new Uri("Resources/" + mainFrm.CurrentThemePath + "/Global/nationTab1.png", UriKind.Relative);
                        image.EndInit();
                        break;
                    case TabIcon.Settings:
                        image = new BitmapImage();
                        image.BeginInit();
                        image.UriSource = new Uri("Resources/" + mainFrm.CurrentThemePath + "/Global/settingsTab1.png", UriKind.Relative);
                        image.EndInit();
                        break;
                }

                img.Source = null;
                if (image != null)
                    img.Source = image;
                image = null;

                // Set visible explicitly so the element shows even if it was collapsed before.
                img.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex) { }
        }
        #endregion

    }
}
