/*
 * Shows one notification's long description and its changed properties in a list grouped by
 * changed object. Double-clicking an entry opens the matching object in a tab of the main window.
 * load binds the data through a CollectionViewSource. The handler registered in the constructor
 * looks up the entry's ObjectID among clubs, non-playing staff and players, in that order.
 */
using FMRTE_Framework.DataManagment;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Pages.NotificationManager;

namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for userGenericNotificationInfo.xaml
    /// </summary>
    internal partial class userGenericNotificationInfo : UserControl
    {
        private Notification currentN = null;
        public userGenericNotificationInfo()
        {
            InitializeComponent();
            // Registers listItem_Click as a routed handler for double-clicks on the list.
            notificationObjectsList.AddHandler(ListBox.MouseDoubleClickEvent, new RoutedEventHandler(listItem_Click));
        }

        internal void load(FMRTE_GUI.Pages.NotificationManager.Notification n)
        {
            currentN = n;
            // A null notification clears currentN but leaves the previously shown list and
            // description on screen.
            if (currentN == null)
            {
                return;
            }

            CollectionViewSource cvs = new CollectionViewSource();
            cvs.Source = currentN.ChangedProperties;
            // Grouping and the descending sort both use the Object property, so groups appear in
            // reverse order of that value.
            cvs.GroupDescriptions.Add(new PropertyGroupDescription("Object"));
            cvs.SortDescriptions.Add(new System.ComponentModel.SortDescription("Object", System.ComponentModel.ListSortDirection.Descending));
            notificationObjectsList.ItemsSource = cvs.View;
            
            notificationLongDescription.Text = currentN.LongDescription;
        }

        private void listItem_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.TryFindResource("toolStripText");
            // Acts only when the main window is a mainFrm and an item is selected; any other
            // double-click is ignored.
            if (Application.Current.MainWindow is mainFrm && (sender as ListBox).SelectedItem != null)
            {
                object o = ((ListBox)sender).SelectedItem;
                if (o is EventPropertyChangedInfo)
                {
                    BaseObject bo = null;

                    // The first match wins in the order club, staff, player, so an ID found in
                    // several lists opens the club. With no match, bo stays null and no tab is
                    // opened.
                    Club c = ObjectManager.Clubs.Find(o2 => o2.ID == ((EventPropertyChangedInfo)o).ObjectID);
                    bo = c;
                    if (bo == null)
                    {
                        Staff s = ObjectManager.NonPlayingStaff.Find(o2 => o2.ID == ((EventPropertyChangedInfo)o).ObjectID);
                        bo = s;
                        if (bo == null)
                        {
                            Player p = ObjectManager.Players.Find(o2 => o2.ID == ((EventPropertyChangedInfo)o).ObjectID);
                            bo = p;
                        }
                    }

                    if(bo != null)
                        (Application.Current.MainWindow as mainFrm).genericAddTabItem(bo, false);
                }
            }
        } 
    }
}
