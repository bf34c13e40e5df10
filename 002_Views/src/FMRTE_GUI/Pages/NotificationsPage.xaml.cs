/*
 * Shows the notifications of the shared NotificationsManager as a list grouped by card, next to a
 * detail area for the chosen entry. load runs once and binds the list to a grouped view.
 * SelectItem then puts a detail control into DetailPanel that matches the entry's event type, and
 * shows PlaceholderLabel when there is nothing to display. Changing the list selection marks the
 * primary selected entry read and displays it. The context-menu handlers mark every selected entry
 * read or unread, or delete the entries after a localized Yes/No prompt.
 */
using FMRTE_GUI.Pages;
using FMRTE_GUI.Pages.NotificationManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using FMRTE_GUI.UtilitiesClasses;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for NotificationsPage.xaml
    /// </summary>
    internal sealed partial class NotificationsPage : basePage
    {
        /// <summary>
        /// Assigned in load from NotificationsManager.getInstance, then used by the delete handler
        /// to remove entries.
        /// </summary>
        private NotificationsManager _manager = null;
        /// <summary>
        /// Makes load run once per page instance; any later call returns at once, whatever option
        /// is passed.
        /// </summary>
        private bool _isLoaded = false;
        /// <summary>
        /// The entry whose details DetailPanel shows; only SelectItem writes it.
        /// </summary>
        private Notification _selectedNotification = null;

        public NotificationsPage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Static backing list for SampleChanges, so every page instance shares it once it has been
        /// built.
        /// </summary>
        private static List<EventPropertyChangedInfo> _testDataBase = null;

        /// <summary>
        /// The option argument is not read. The list shows a CollectionViewSource view of the
        /// manager's notifications grouped by their Card property, not the collection itself.
        /// </summary>
        public override void load(int option)
        {
            if (_isLoaded)
                return;
            _isLoaded = true;
            if (_manager == null) { _manager = NotificationsManager.getInstance(); }

            CollectionViewSource itemCollectionViewSource = new CollectionViewSource();
            itemCollectionViewSource.Source = _manager.Notifications;
            itemCollectionViewSource.GroupDescriptions.Add(new PropertyGroupDescription("Card"));

            NotificationList.ItemsSource = itemCollectionViewSource.View;

            // A null argument makes SelectItem fall back to the current selection, or failing that
            // to the first entry.
            this.SelectItem(null);
        }

        /// <summary>
        /// Picks the entry in this order: the argument, then the list's SelectedItem, then
        /// Items[0], then null. For example, with no selection and three entries in the list,
        /// Items[0] is chosen. This does not change the ListBox selection itself.
        /// </summary>
        private void SelectItem(Notification notification)
        {
            if (notification != null)
            {
                _selectedNotification = notification;
            }
            else if (NotificationList.SelectedItem != null && NotificationList.SelectedItem is Notification)
            {
                _selectedNotification = (Notification)NotificationList.SelectedItem;
            }
            else if (notification == null && NotificationList.Items.Count > 0 && NotificationList.Items[0] is Notification)
            {
                _selectedNotification = (Notification)NotificationList.Items[0];
            }
            else if (notification == null)
            {
                _selectedNotification = null;
            }

            // The panel is cleared and the placeholder shown before any checks, so a null entry, a
            // None type or an unhandled type all leave an empty panel with the placeholder.
            DetailPanel.Children.Clear();
            PlaceholderLabel.Visibility = Visibility.Visible;

            if (_selectedNotification == null)
                return;

            if (_selectedNotification.OriginatedEventType == SubscrivedEventType.None)
                return;

            SubscrivedEventType notificationType = _selectedNotification.OriginatedEventType;

            // Player, Staff and Club share one detail control, and Wonderkids has its own. The
            // placeholder is hidden only when one of these controls is added.
            switch (notificationType)
            {
                case SubscrivedEventType.Player:
                case SubscrivedEventType.Staff:
                case SubscrivedEventType.Club:
                    userGenericNotificationInfo notPlayerStaffClub = new userGenericNotificationInfo();
                    notPlayerStaffClub.load(_selectedNotification);
                    this.DetailPanel.Children.Add(notPlayerStaffClub);
                    PlaceholderLabel.Visibility = Visibility.Hidden;
                    break;
                case SubscrivedEventType.Wonderkids:
                    userWonderKidNotificationInfo notWonderkids = new userWonderKidNotificationInfo();
                    notWonderkids.load(_selectedNotification);
                    this.DetailPanel.Children.Add(notWonderkids);
                    PlaceholderLabel.Visibility = Visibility.Hidden;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Built on first access and then returned unchanged. It holds 3 Insert records plus 10
        /// passes of 5 Update records, 53 entries in all.
        /// </summary>
        public static List<EventPropertyChangedInfo> SampleChanges
        {
            get
            {
                if (_testDataBase == null)
                {
                    _testDataBase = new List<EventPropertyChangedInfo>();

                    for (int i = 0; i < 3; i++)
                    {
                        _testDataBase.Add(new EventPropertyChangedInfo()
                        {
                            ObjectID = 3,
                            ChangeType = "Insert",
                            CurrentValue = 3,
                            OriginalValue = 55,
                            PropertyName = "ADOPlayer"
                        });
                    }

                    for (int i = 0; i < 10; i++)
                    {
                        // This record sets no ObjectID, so it keeps that property's default value.
                        _testDataBase.Add(new EventPropertyChangedInfo()
                        {
                            ChangeType = "Update",
                            CurrentValue = "Italy",
                            OriginalValue = "Start",
                            PropertyName = "CountryName"
                        });

                        _testDataBase.Add(new EventPropertyChangedInfo()
                        {
                            ObjectID = 316640,
                            ChangeType = "Update",
                            CurrentValue = true,
                            OriginalValue = false,
                            PropertyName = "IsTransferListed"
                        });

                        _testDataBase.Add(new EventPropertyChangedInfo()
                        {
                            ObjectID = 316640,
                            ChangeType = "Update",
                            CurrentValue = true,
                            OriginalValue = false,
                            PropertyName = "IsTransferListed"
                        });

                        _testDataBase.Add(new EventPropertyChangedInfo()
                        {
                            ObjectID = 316640,
                            ChangeType = "Update",
                            CurrentValue = true,
                            OriginalValue = false,
                            PropertyName = "IsWonderKid"
                        });

                        _testDataBase.Add(new EventPropertyChangedInfo()
                        {
                            ObjectID = 316640,
                            ChangeType = "Update",
                            CurrentValue = 1,
                            OriginalValue = 100,
                            PropertyName = "CurrentAbility"
                        });
                    }
                }

                return _testDataBase;
            }
        }


        /// <summary>
        /// With extended selection, only the primary SelectedItem is marked read; other selected
        /// entries stay as they are. Clearing the selection returns early and leaves the details as
        /// they were.
        /// </summary>
        private void myListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (NotificationList.SelectedItem == null || !(NotificationList.SelectedItem is Notification))
                return;

            (NotificationList.SelectedItem as Notification).IsReaded = true;
            this.SelectItem(NotificationList.SelectedItem as Notification);
        }

        /// <summary>
        /// Marks every selected entry read. The Tag of the menu item only has to be non-null; its
        /// value is not compared.
        /// </summary>
        private void MarkSelectedItemAsReaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if(sender is MenuItem && ((MenuItem)sender).Tag != null &&
                    NotificationList != null)

                {
                    // Cast is lazy, so Count() is where an entry that is not a Notification would
                    // throw; the catch below swallows that exception.
                    IEnumerable<Notification> selectedItems = NotificationList.SelectedItems.Cast<Notification>();
                    int selectedCount = selectedItems.Count();

                    if (selectedCount == 0)
                        return;

                    foreach (Notification item in selectedItems)
                    {
                        item.IsReaded = true;
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Works the same way as MarkSelectedItemAsReaded, but sets IsReaded to false on every
        /// selected entry.
        /// </summary>
        private void MarkSelectedItemAsUnReaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is MenuItem && ((MenuItem)sender).Tag != null &&
                   NotificationList != null)
                {
                    IEnumerable<Notification> selectedItems = NotificationList.SelectedItems.Cast<Notification>();
                    int selectedCount = selectedItems.Count();

                    if (selectedCount == 0)
                        return;



                    foreach (Notification item in selectedItems)
                    {
                        item.IsReaded = false;
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes every selected entry through the manager once the user confirms; any exception
        /// is caught and ignored.
        /// </summary>
        private void RemoveSelectedItemAsReaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is MenuItem && ((MenuItem)sender).Tag != null &&
                   NotificationList != null)
                {
                    // ToList takes a copy of the selection first, so the loop walks a fixed list
                    // instead of SelectedItems, which can change while entries are being removed.
                    IEnumerable<Notification> selectedItems = NotificationList.SelectedItems.Cast<Notification>().ToList();
                    int selectedCount = selectedItems.Count();

                    if (selectedCount == 0)
                        return;

                    MessageBoxResult result = AskDeleteConfirmation(selectedCount);

                    // The prompt offers only Yes and No, so any result other than No goes on to
                    // delete.
                    if (result == MessageBoxResult.No)
                        return;

                    foreach (Notification item in selectedItems)
                    {
                        _manager.RemoveNotification(item);
                    }

                    // Selecting index 0 raises SelectionChanged, which marks that remaining entry
                    // read and shows it; when the list is empty, -1 clears the selection.
                    if (NotificationList.Items.Count > 0)
                        NotificationList.SelectedIndex = 0;
                    else
                        NotificationList.SelectedIndex = -1;
                }
            }
            catch (Exception)
            {
            }
        }

         #region [ Private methods ]
        /// <summary>
        /// Builds the localized confirmation text and shows it with Yes and No buttons. For
        /// numOfItems = 3, the multiple-record wording is used, "{RecordsNumber}" becomes "3" and
        /// "{RecordsType}" becomes that wording in lower case; for 1, the single-record wording is
        /// used.
        /// </summary>
        private MessageBoxResult AskDeleteConfirmation(int numOfItems)
        {
            string Caption = mainFrm.getString(LanguageConst.STR_ST_ARE_U_SURE);
            string recordsType = mainFrm.getString(LanguageConst.DELETE_NOTIFICATION_SINGLE);

            if (numOfItems > 1)
                recordsType = mainFrm.getString(LanguageConst.DELETE_NOTIFICATION_MULTIPLE);

            string message = mainFrm.getString(LanguageConst.DELETE_NOTIFICATION_CONFIRM).Replace("{RecordsNumber}", numOfItems.ToString());
            message = message.Replace("{RecordsType}", recordsType.ToLower());
            MessageBoxResult result = MessageBox.Show(message, Caption, MessageBoxButton.YesNo, MessageBoxImage.Asterisk);

            return result;
        }
        #endregion
    }
}
