/*
 * Shows a notification's long description and its changed properties, grouped and sorted by one
 * property. A double-click on a property opens the game object it belongs to. ShowNotification
 * must run first to fill the list. The double-click handler takes the selected
 * EventPropertyChangedInfo and looks up its ObjectID in GameContext's club, staff and player
 * lists. It passes the first match to the MainWindow3 main window through ShowObjectTab.
 */
namespace Dialogs {
    using FMRTE_Framework.GameObjects;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// Interaction logic for TransferContractPage.xaml
    /// </summary>
    internal sealed partial class TransferContractPage : System.Windows.Controls.UserControl {

        /// <summary>
        /// The actual value of the Notification
        /// </summary>
        private FMRTE_GUI.Pages.NotificationManager.Notification currentNotification = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public TransferContractPage() {
            InitializeComponent();
            // Associate the double click event
            ChangedPropertiesList.AddHandler(ListBox.MouseDoubleClickEvent, new RoutedEventHandler(this.ChangedPropertiesList_DoubleClick));
        }

        /// <summary>
        /// Notify that the Notification has been changed
        /// </summary>
        /// <param name="notification"></param>
        internal void ShowNotification(FMRTE_GUI.Pages.NotificationManager.Notification notification) {
            // A null notification is stored, but the method returns before touching the controls,
            // so the previous description and list stay on screen.
            currentNotification = notification;
            if ((currentNotification == null)) {
                return;
            }
            
            // A fresh CollectionViewSource is built on each call, so no grouping or sorting
            // carries over from an earlier notification. The same resource name serves as both the
            // group key and the descending sort key, so the groups appear in descending order.
            CollectionViewSource viewSource = new CollectionViewSource();
            viewSource.Source = currentNotification.ChangedProperties;
            viewSource.GroupDescriptions.Add(new PropertyGroupDescription(ResourceStrings.GetString(251797195)));
            viewSource.SortDescriptions.Add(new SortDescription(ResourceStrings.GetString(251797195), System.ComponentModel.ListSortDirection.Descending));

            ChangedPropertiesList.ItemsSource = viewSource.View;
            DescriptionText.Text = currentNotification.LongDescription;
        }
        
        private void ChangedPropertiesList_DoubleClick(object sender, System.Windows.RoutedEventArgs e) {
            Application.Current.TryFindResource(ResourceStrings.GetString(251909902));

            // The handler is attached only to ChangedPropertiesList, so sender is that list. The
            // first click of the double-click has already set SelectedItem.
            if (((Application.Current.MainWindow is MainWindow3) 
                        && ((sender as ListBox).SelectedItem != null))) {
                System.Object selectedItem = ((System.Windows.Controls.ListBox)(sender)).SelectedItem;
                if ((selectedItem is FMRTE_GUI.Pages.NotificationManager.EventPropertyChangedInfo)) {
                    FMRTE_GUI.Pages.NotificationManager.EventPropertyChangedInfo eventInfo = ((FMRTE_GUI.Pages.NotificationManager.EventPropertyChangedInfo)(selectedItem));
                    BaseObject foundObject = null;
                    
                    // Clubs are searched first, then staff, then players. List.Find returns null
                    // when nothing matches, so a later list is tried only after a miss, and an ID
                    // present in several lists resolves to the earliest one.
                    foundObject = GameContext.ClubList.Find(new System.Predicate<Club>(delegate  (Club club) {
                        return (club.ID == eventInfo.ObjectID);
                    }));

                    if ((foundObject == null)) {
                        foundObject = GameContext.StaffList.Find(new System.Predicate<Staff>(delegate  (Staff staff) {
                            return (staff.ID == eventInfo.ObjectID);
                        }));
                    }
                    if ((foundObject == null)) {
                        foundObject = GameContext.PlayerList.Find(new System.Predicate<Player>(delegate  (Player player) {
                            return (player.ID == eventInfo.ObjectID);
                        }));
                    }
                    // If no list holds the ID, the double-click does nothing.
                    if ((foundObject != null)) {
                        ((MainWindow3)(Application.Current.MainWindow)).ShowObjectTab(foundObject, false, string.Empty);
                    }
                }
            }
        }
    }
}
