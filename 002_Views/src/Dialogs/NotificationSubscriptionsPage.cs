/*
 * Lets the user browse, create, edit, save and delete notification rules held by a
 * SubscrivedEventsManager. The rule list sits on the left and the editor for the current rule on
 * the right. The list is rebound from the manager whenever it changes. Picking an item loads that
 * rule into the type combo, the conditions list and the targets list. Save turns those two lists
 * back into property holders on the rule and hands the rule to the manager. Unsaved edits are
 * tracked in hasChanges, and suppressSelectionChange lets the SelectionChanged handlers skip the
 * echo of selections the code sets itself.
 */
using FMRTE_GUI.Pages;
using FMRTE_GUI.Pages.NotificationManager;
using FMRTE_GUI.UserControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Dialogs
{
    internal sealed partial class NotificationSubscriptionsPage : basePage
    {
        /// <summary>
        /// Property picker for condition items, rebuilt by BuildConditionMenu for each event type.
        /// It is static, so every instance of this page shares one menu and the last build replaces
        /// it.
        /// </summary>
        private static ContextMenu conditionContextMenu;
        /// <summary>
        /// Taken from getInstance the first time BindEvents runs and reused after that.
        /// SelectEvent, delete and save call it without a null check, so load must have run
        /// RefreshEvents before any of them.
        /// </summary>
        private SubscrivedEventsManager eventsManager = null;
        /// <summary>
        /// Rule shown in the editor. It may be a new rule that the manager does not hold yet;
        /// CreateNewEvent makes these and only Save adds them.
        /// </summary>
        private SubscrivedEvent currentEvent = null;
        private bool initialized = false;
        /// <summary>
        /// Set by any edit to the editor lists or by choosing an unsaved rule. While it is true,
        /// switching rule or type or creating a rule first asks to discard the edits; Save and
        /// accepted discards clear it.
        /// </summary>
        private bool hasChanges = false;
        /// <summary>
        /// Set just before the code changes a selection itself. The next SelectionChanged handler
        /// that runs sees it, clears it and returns, so a restored or synced selection does not
        /// start a second discard prompt or rule switch.
        /// </summary>
        private bool suppressSelectionChange = false;

        public NotificationSubscriptionsPage()
        {
            this.InitializeComponent();
            // Double-clicking a target opens that game object in the main window; see
            // TargetsList_MouseDoubleClick.
            this.TargetsList.AddHandler(Control.MouseDoubleClickEvent, new RoutedEventHandler(this.TargetsList_MouseDoubleClick));
        }

        public static ContextMenu GetContextMenu() => NotificationSubscriptionsPage.conditionContextMenu;
        public static void SetContextMenu(ContextMenu menu) => NotificationSubscriptionsPage.conditionContextMenu = menu;

        /// <summary>
        /// Only the first call builds the page: it clears the lists, fills the type combo and binds
        /// the rules. Later calls just rebind the rule list so changes made elsewhere show up. The
        /// id argument is not used.
        /// </summary>
        public override void load(int id)
        {
            bool firstLoad = !this.initialized;
            if (!firstLoad)
            {
                this.RefreshEvents(false);
                return;
            }
            this.initialized = true;
            this.ConditionsList.Items.Clear();
            this.SubscribedEventsList.Items.Clear();
            this.TargetsList.Items.Clear();
            this.FillEventTypes();
            this.RefreshEvents(false);
            bool hasEvents = !(this.SubscribedEventsList.Items.Count == 0);
            if (!hasEvents)
            {
                // With no stored rules the editor starts on an unsaved Player rule. currentEvent
                // is set here without SelectEvent, so the conditions and targets lists stay empty.
                this.currentEvent = new GenericSubscrivedEvent(SubscrivedEventType.Player);
            }
            else
            {
                this.currentEvent = (SubscrivedEvent)this.SubscribedEventsList.Items[0];
            }
            this.UpdateSubscriptionButtons();
        }

        /// <summary>
        /// Saves through the same path as the Save button; validation errors go to the error dialog
        /// and are not returned. The result is always the empty string.
        /// </summary>
        public override string save()
        {
            this.SaveButton_Click(null, null);
            string result = string.Empty; return result;
        }

        /// <summary>
        /// Makes subscribedEvent the current rule and fills the editor from it. It returns false,
        /// changing nothing, when the rule is null or the user keeps pending edits. markChanged
        /// only sets the starting value of hasChanges, since a rule the manager does not hold is
        /// forced to changed further down.
        /// </summary>
        private bool SelectEvent(SubscrivedEvent subscribedEvent, bool markChanged)
        {
            if (subscribedEvent == null)
            {
                return false;
            }
            // A No answer keeps the current rule and its edits. The caller then restores the old
            // list selection.
            if (this.hasChanges)
            {
                if (this.ConfirmDiscardChanges(false) == MessageBoxResult.No)
                {
                    return false;
                }
            }
            if (markChanged)
            {
                this.hasChanges = true;
            }
            else
            {
                this.hasChanges = false;
            }
            this.currentEvent = subscribedEvent;
            // Setting the combo raises its SelectionChanged, which would otherwise treat the
            // change as a user type switch and build a new rule.
            this.suppressSelectionChange = true;
            this.EventTypeCombo.SelectedValue = this.currentEvent.EventType;
            this.suppressSelectionChange = false;
            // ApplyEventLayout clears both lists, so it must run before LoadEventDetails refills
            // them.
            this.ApplyEventLayout(subscribedEvent);
            this.LoadEventDetails();
            this.UpdateSubscriptionButtons();
            // A rule that is not in the manager, such as a new one being cancelled back to, stays
            // marked as changed. It also has no list entry, so the list selection is cleared.
            bool known = this.eventsManager.ContainsEvent(subscribedEvent);
            if (!known)
            {
                this.hasChanges = true;
                this.SubscribedEventsList.SelectedItem = null;
            }
            this.BuildConditionMenu(subscribedEvent.EventType);
            return true;
        }

        /// <summary>
        /// Replaces the current rule with an empty, subscribed rule of the given type after
        /// confirming any pending edits. The rule is not added to the manager until Save. An event
        /// type not handled by the switch, such as None, leaves currentEvent as it was.
        /// </summary>
        private void CreateNewEvent(SubscrivedEventType eventType)
        {
            if (this.hasChanges)
            {
                if (this.ConfirmDiscardChanges(true) == MessageBoxResult.No)
                {
                    return;
                }
            }
            switch (eventType)
            {
            case SubscrivedEventType.Club:
                this.currentEvent = new GenericSubscrivedEvent(SubscrivedEventType.Club);
                break;
            case SubscrivedEventType.Player:
                this.currentEvent = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                break;
            case SubscrivedEventType.Staff:
                this.currentEvent = new GenericSubscrivedEvent(SubscrivedEventType.Staff);
                break;
            case SubscrivedEventType.Wonderkids:
                this.currentEvent = new WonderkidEvent();
                break;
            }
            // A new rule starts subscribed and counts as an unsaved change even before anything is
            // edited.
            this.currentEvent.Subscribed = true;
            this.SubscribedEventsList.SelectedItem = null;
            this.hasChanges = true;
            this.suppressSelectionChange = true;
            // When called from the type combo's own handler the combo already shows eventType, so
            // it is only set for other callers, such as the Add button or delete.
            bool sameType = this.GetSelectedEventType() == eventType;
            if (!sameType)
            {
                this.EventTypeCombo.SelectedValue = eventType;
            }
            this.suppressSelectionChange = false;
            this.ApplyEventLayout(this.currentEvent);
            this.UpdateSubscriptionButtons();
            this.BuildConditionMenu(eventType);
        }

        /// <summary>
        /// Shows or hides the condition and target editors for the rule's type and always empties
        /// both lists. Wonderkid rules have no conditions or targets and are forced to be
        /// recurrent.
        /// </summary>
        private void ApplyEventLayout(SubscrivedEvent subscribedEvent)
        {
            bool notWonderkids = !(subscribedEvent.EventType == SubscrivedEventType.Wonderkids);
            if (!notWonderkids)
            {
                this.ConditionsGroup.Visibility = Visibility.Collapsed;
                this.ConditionButtonsPanel.Visibility = Visibility.Collapsed;
                this.TargetsGroup.Visibility = Visibility.Collapsed;
                subscribedEvent.IsRecurrent = true;
            }
            else
            {
                this.ConditionsGroup.Visibility = Visibility.Visible;
                this.ConditionButtonsPanel.Visibility = Visibility.Visible;
                this.TargetsGroup.Visibility = Visibility.Visible;
            }
            this.TargetsList.Items.Clear();
            this.ConditionsList.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the conditions and targets lists from the holders stored on the current rule,
        /// which is the reverse of what Save writes. Save stores one holder per target and
        /// condition pair. For example, 2 targets times 3 conditions gives 6 holders, which come
        /// back here as 3 distinct conditions and 2 distinct object IDs.
        /// </summary>
        private void LoadEventDetails()
        {
            bool skip = this.currentEvent == null || this.currentEvent.EventType == SubscrivedEventType.Wonderkids;
            if (skip)
            {
                return;
            }
            this.TargetsList.Items.Clear();
            this.ConditionsList.Items.Clear();
            // Every type other than Wonderkids is created as GenericSubscrivedEvent by
            // CreateNewEvent, so this cast holds for rules made on this page.
            GenericSubscrivedEvent genericEvent = (GenericSubscrivedEvent)this.currentEvent;
            ReadOnlyCollection<PropertyValueHolder> properties = genericEvent.Properties;
            if (properties == null)
            {
                return;
            }
            List<PropertyValueHolder> distinctHolders = new List<PropertyValueHolder>();
            List<int> objectIds = new List<int>();
            foreach (PropertyValueHolder holder in properties)
            {
                // A fresh filter per holder gives the predicates their comparison value.
                // Conditions count as equal on DesiredValue, PropertyFullPath and ChangeType;
                // TriggerKind is not compared, so the first holder's TriggerKind is the one shown.
                PropertyDuplicateFilter filter = new PropertyDuplicateFilter();
                filter.ValueHolder = holder;
                if (!distinctHolders.Exists(new Predicate<PropertyValueHolder>(filter.MatchesHolder)))
                {
                    distinctHolders.Add(filter.ValueHolder);
                }
                if (!objectIds.Exists(new Predicate<int>(filter.MatchesObjectId)))
                {
                    objectIds.Add(filter.ValueHolder.ObjectID);
                }
            }
            foreach (PropertyValueHolder holder in distinctHolders)
            {
                userNotificationConditionItem condition = new userNotificationConditionItem();
                condition.TriggerKind = holder.TriggerKind;
                condition.ChangeType = holder.ChangeType;
                condition.ConditionPropertyText = holder.PropertyIntName;
                condition.ConditionProperty = holder.PropertyFullPath;
                // string.Concat turns the stored value into text and gives an empty string for
                // null.
                condition.DesiredValue = string.Concat(holder.DesiredValue);
                this.ConditionsList.Items.Add(condition);
            }
            SubscrivedEventType eventType = this.currentEvent.EventType;
            // Each stored object ID is looked up in the Database list for the rule's type. IDs
            // with no match, or a type without a case, add nothing to the targets list.
            foreach (int objectId in objectIds)
            {
                TargetIdFilter idFilter = new TargetIdFilter();
                idFilter.TargetId = objectId;
                FMRTE_Framework.GameObjects.BaseObject target = null;
                switch (eventType)
                {
                case SubscrivedEventType.Player:
                    target = Database.Players.Find(new Predicate<FMRTE_Framework.GameObjects.Player>(idFilter.MatchesPlayerId));
                    break;
                case SubscrivedEventType.Staff:
                    target = Database.Staff.Find(new Predicate<FMRTE_Framework.GameObjects.Staff>(idFilter.MatchesStaffId));
                    break;
                case SubscrivedEventType.Club:
                    target = Database.Clubs.Find(new Predicate<FMRTE_Framework.GameObjects.Club>(idFilter.MatchesClubId));
                    break;
                }
                if (target != null)
                {
                    this.TargetsList.Items.Add(target);
                }
            }
        }

        /// <summary>
        /// Copies the current rule's recurrence flag into the check box and shows whichever of
        /// Subscribe or Unsubscribe applies. For a subscribed rule only Unsubscribe is visible and
        /// enabled, and the other way round.
        /// </summary>
        private void UpdateSubscriptionButtons()
        {
            bool hasEvent = !(this.currentEvent == null);
            if (!hasEvent)
            {
                this.SubscribeButton.Visibility = Visibility.Collapsed;
                this.UnsubscribeButton.Visibility = Visibility.Visible;
                this.SubscribeButton.IsEnabled = false;
                this.UnsubscribeButton.IsEnabled = true;
            }
            else
            {
                this.RecurrentCheckBox.IsChecked = new bool?(this.currentEvent.IsRecurrent);
                bool notSubscribed = !this.currentEvent.Subscribed;
                if (!notSubscribed)
                {
                    this.SubscribeButton.Visibility = Visibility.Collapsed;
                    this.UnsubscribeButton.Visibility = Visibility.Visible;
                    this.SubscribeButton.IsEnabled = false;
                    this.UnsubscribeButton.IsEnabled = true;
                }
                else
                {
                    this.UnsubscribeButton.Visibility = Visibility.Collapsed;
                    this.SubscribeButton.Visibility = Visibility.Visible;
                    this.UnsubscribeButton.IsEnabled = false;
                    this.SubscribeButton.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Rebinds the rule list to the manager's collection through a new grouped view, then
        /// restores a selection. A non-empty selection re-selects those rules, unless selectCurrent
        /// is set, in which case currentEvent is selected. Replacing ItemsSource drops the old
        /// selection, so callers must pass any set they want kept.
        /// </summary>
        private void BindEvents(IEnumerable<SubscrivedEvent> selection, bool selectCurrent)
        {
            if (this.eventsManager == null)
            {
                this.eventsManager = SubscrivedEventsManager.getInstance();
            }
            CollectionViewSource viewSource = new CollectionViewSource();
            viewSource.Source = this.eventsManager.SubscrivedEvents;
            // Groups the rules by a property whose name comes from the string table.
            viewSource.GroupDescriptions.Add(new PropertyGroupDescription(StringTable.Get(251806020)));
            this.SubscribedEventsList.ItemsSource = viewSource.View;
            bool noSelection = selectCurrent || selection == null || !(selection.Count() > 0);
            if (!noSelection)
            {
                // Exceptions from adding selected items are swallowed, so a rule that cannot be
                // selected in the new view is skipped and the rest stay selected.
                try
                {
                    foreach (SubscrivedEvent subscribedEvent in selection)
                    {
                        this.SubscribedEventsList.SelectedItems.Add(subscribedEvent);
                    }
                }
                catch
                {
                }
            }
            else if (selectCurrent)
            {
                // Selecting currentEvent raises SelectionChanged, which reloads it through
                // SelectEvent and prompts first if hasChanges is set.
                this.SubscribedEventsList.SelectedItem = this.currentEvent;
            }
        }

        private void RefreshEvents(bool selectCurrent)
        {
            this.BindEvents(null, selectCurrent);
        }

        /// <summary>
        /// Fills the type combo with one key/value pair per SubscrivedEventType except None. The
        /// key is the enum value and the text is a localised label, or the upper-cased enum name
        /// when no label is found. The member paths come from the string table, and the rest of the
        /// page reads SelectedValue as a SubscrivedEventType. It starts on Player and builds the
        /// matching property menu.
        /// </summary>
        private void FillEventTypes()
        {
            this.EventTypeCombo.Items.Clear();
            foreach (SubscrivedEventType eventType in Enum.GetValues(typeof(SubscrivedEventType)))
            {
                if (eventType != SubscrivedEventType.None)
                {
                    this.EventTypeCombo.Items.Add(new KeyValuePair<SubscrivedEventType, string>(eventType, MainWindow3.GetStringOrDefault(StringTable.Get(251889707) + eventType.ToString() + StringTable.Get(251871697), eventType.ToString().ToUpper())));
                }
            }
            this.EventTypeCombo.DisplayMemberPath = StringTable.Get(251885261);
            this.EventTypeCombo.SelectedValuePath = StringTable.Get(251904995);
            this.EventTypeCombo.SelectedValue = SubscrivedEventType.Player;
            this.BuildConditionMenu(SubscrivedEventType.Player);
        }

        /// <summary>
        /// Handles a click in the property menu by pointing the selected condition item at the
        /// chosen property path. Parent entries of nested groups have a null Tag and are ignored
        /// here, so only leaf entries change the condition.
        /// </summary>
        private void ConditionPropertyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (!MainWindow3.IsGameAttached())
            {
                return;
            }
            userNotificationConditionItem condition = this.ConditionsList.SelectedItem as userNotificationConditionItem;
            if (condition == null || !(sender is MenuItem))
            {
                return;
            }
            MenuItem menuItem = (MenuItem)sender;
            if (menuItem.Tag != null)
            {
                condition.ConditionPropertyText = menuItem.Header;
                condition.ConditionProperty = menuItem.Tag;
                this.hasChanges = true;
            }
        }

        private void SubscribeEventsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SetSelectedEventsSubscribed(sender, true);
        }

        private void UnsubscribeEventsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SetSelectedEventsSubscribed(sender, false);
        }

        /// <summary>
        /// Shared body of the list context menu's Subscribe and Unsubscribe entries. It sets the
        /// flag on every selected rule and rebinds the list so the change shows. Nothing happens
        /// when no game is attached, the sender is not a tagged menu item, or nothing is selected.
        /// </summary>
        private void SetSelectedEventsSubscribed(object sender, bool subscribed)
        {
            if (!MainWindow3.IsGameAttached())
            {
                return;
            }
            if (!(sender is MenuItem) || ((MenuItem)sender).Tag == null || this.SubscribedEventsList == null)
            {
                return;
            }
            // ToList takes a copy because BindEvents replaces ItemsSource, which empties
            // SelectedItems. The copy is then used to select the same rules again.
            IEnumerable<SubscrivedEvent> selectedEvents = Enumerable.Cast<SubscrivedEvent>((IEnumerable)this.SubscribedEventsList.SelectedItems).ToList();
            if (selectedEvents.Count() == 0)
            {
                return;
            }
            foreach (SubscrivedEvent subscribedEvent in selectedEvents)
            {
                subscribedEvent.Subscribed = subscribed;
            }
            this.BindEvents(selectedEvents, false);
        }

        /// <summary>
        /// Removes all selected rules from the manager after a Yes to a confirmation that states
        /// their count. Afterwards the first remaining rule is selected; if none are left, a new
        /// rule of the combo's type is started so the editor is never left without a rule.
        /// </summary>
        private void DeleteEventsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (!MainWindow3.IsGameAttached())
            {
                return;
            }
            if (!(sender is MenuItem) || ((MenuItem)sender).Tag == null || this.SubscribedEventsList == null)
            {
                return;
            }
            IEnumerable<SubscrivedEvent> selectedEvents = Enumerable.Cast<SubscrivedEvent>((IEnumerable)this.SubscribedEventsList.SelectedItems);
            int selectedCount = selectedEvents.Count();
            if (selectedCount == 0)
            {
                return;
            }
            if (this.ConfirmDelete(selectedCount) == MessageBoxResult.No)
            {
                return;
            }
            this.eventsManager.RemoveEvents(selectedEvents);
            this.RefreshEvents(false);
            if (this.SubscribedEventsList.Items.Count > 0)
            {
                // Selecting index 0 goes through SubscribedEventsList_SelectionChanged, which
                // loads that rule into the editor.
                this.SubscribedEventsList.SelectedIndex = 0;
            }
            else
            {
                this.SubscribedEventsList.SelectedIndex = -1;
                this.CreateNewEvent(this.GetSelectedEventType());
            }
        }

        /// <summary>
        /// Loads the clicked rule into the editor. If SelectEvent refuses because the user kept
        /// unsaved edits, the previously selected item is put back with the suppress flag set, so
        /// the restore does not trigger a second prompt.
        /// </summary>
        private void SubscribedEventsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This is the echo of a selection set by code, such as the restore below, so it is
            // consumed without loading anything.
            if (this.suppressSelectionChange)
            {
                this.suppressSelectionChange = false;
                return;
            }
            if (this.SubscribedEventsList.SelectedItem == null || !(this.SubscribedEventsList.SelectedItem is SubscrivedEvent))
            {
                return;
            }
            SubscrivedEvent selectedEvent = (SubscrivedEvent)this.SubscribedEventsList.SelectedItem;
            bool selected = this.SelectEvent(selectedEvent, false);
            // The old item is put back only when the switch was refused and there was an old item
            // to return to.
            bool keep = this.suppressSelectionChange || selected || e.RemovedItems == null || !(e.RemovedItems.Count > 0);
            if (!keep)
            {
                this.suppressSelectionChange = true;
                this.SubscribedEventsList.SelectedItem = e.RemovedItems[0];
            }
            else if (!(selected || this.suppressSelectionChange))
            {
                // Reached when the switch was refused but there was no earlier item, so the list
                // drops the selection instead of showing a rule that is not loaded.
                this.SubscribedEventsList.SelectedItem = null;
            }
        }

        /// <summary>
        /// Treats a user change of type as a request for a new rule of that type. Pending edits are
        /// confirmed first. On No, the previous combo item is restored with the suppress flag set
        /// so the restore is not handled again.
        /// </summary>
        private void EventTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.suppressSelectionChange)
            {
                this.suppressSelectionChange = false;
                return;
            }
            if (this.hasChanges)
            {
                if (this.ConfirmDiscardChanges(false) == MessageBoxResult.No)
                {
                    this.suppressSelectionChange = true;
                    this.EventTypeCombo.SelectedItem = e.RemovedItems[0];
                    return;
                }
                // The edits were just discarded, so hasChanges is cleared to stop CreateNewEvent
                // from asking the same question again.
                this.hasChanges = false;
            }
            object selectedValue = this.EventTypeCombo.SelectedValue;
            if (!(selectedValue is SubscrivedEventType))
            {
                return;
            }
            // No new rule is made when the combo already matches the current rule's type.
            bool unchanged = this.currentEvent == null || (SubscrivedEventType)selectedValue == this.currentEvent.EventType;
            if (!unchanged)
            {
                this.CreateNewEvent((SubscrivedEventType)selectedValue);
            }
        }

        /// <summary>
        /// Asks Yes or No about discarding unsaved edits. When leaving for another rule or type
        /// (creatingNew false), an extra notice line goes before the warning and the question;
        /// otherwise only the warning and question are shown.
        /// </summary>
        private MessageBoxResult ConfirmDiscardChanges(bool creatingNew)
        {
            string caption = MainWindow3.getString(StringTable.Get(251908454));
            string question = MainWindow3.getString(StringTable.Get(251806036));
            string warning = MainWindow3.getString(StringTable.Get(251805973));
            MessageBoxResult result;
            if (creatingNew)
            {
                result = MessageBox.Show(warning + Environment.NewLine + question, caption, MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            }
            else
            {
                string notice = MainWindow3.getString(StringTable.Get(251806166));
                result = MessageBox.Show(notice + Environment.NewLine + warning + Environment.NewLine + question, caption, MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            }
            return result;
        }

        /// <summary>
        /// Builds the delete confirmation from a localised template by replacing two placeholders
        /// with the count and the lower-cased item name. For example, a count of 3 takes the plural
        /// name and puts "3" into the count placeholder; a count of 1 takes the singular name.
        /// </summary>
        private MessageBoxResult ConfirmDelete(int count)
        {
            string caption = MainWindow3.getString(StringTable.Get(251908454));
            string itemName = MainWindow3.getString(StringTable.Get(251806106));
            if (count > 1)
            {
                itemName = MainWindow3.getString(StringTable.Get(251805769));
            }
            string message = MainWindow3.getString(StringTable.Get(251908577)).Replace(StringTable.Get(251908515), count.ToString());
            message = message.Replace(StringTable.Get(251908543), itemName.ToLower());
            MessageBoxResult result = MessageBox.Show(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            return result;
        }

        /// <summary>
        /// Checks the editor, writes its lists onto currentEvent and stores the rule in the
        /// manager. The checks run in order: a type is chosen, non-Wonderkid rules have at least
        /// one target and one condition, no two conditions share a property, and every condition
        /// has a property and a non-empty value. The first failure is thrown and shown in the error
        /// dialog, and nothing is stored.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            if (!MainWindow3.IsGameAttached())
            {
                return;
            }
            try
            {
                if (this.EventTypeCombo.SelectedValue == null)
                {
                    throw new Exception(MainWindow3.getString(StringTable.Get(251805754)));
                }
                if (!(this.GetSelectedEventType() == SubscrivedEventType.Wonderkids || this.TargetsList.Items.Count != 0))
                {
                    throw new Exception(MainWindow3.getString(StringTable.Get(251805890)));
                }
                if (!((SubscrivedEventType)this.EventTypeCombo.SelectedValue == SubscrivedEventType.Wonderkids || this.ConditionsList.Items.Count != 0))
                {
                    throw new Exception(MainWindow3.getString(StringTable.Get(251805829)));
                }
                IEnumerable<userNotificationConditionItem> conditions = Enumerable.OfType<userNotificationConditionItem>((IEnumerable)this.ConditionsList.Items);
                // Grouping is by ConditionProperty, so two conditions on the same property path
                // are rejected. Two fresh conditions with no property chosen both have a null key
                // and are also reported as duplicates, before the per-condition check further
                // down.
                foreach (IGrouping<object, userNotificationConditionItem> group in conditions.GroupBy(new Func<userNotificationConditionItem, object>(NotificationSubscriptionsPage.GetConditionProperty)))
                {
                    if (group.Count() > 1)
                    {
                        throw new Exception(MainWindow3.GetStringOrDefault(StringTable.Get(251807565), StringTable.Get(251807511)));
                    }
                }
                SubscrivedEventType eventType = (SubscrivedEventType)this.EventTypeCombo.SelectedValue;
                this.currentEvent.EventType = eventType;
                switch (eventType)
                {
                case SubscrivedEventType.Player:
                case SubscrivedEventType.Staff:
                case SubscrivedEventType.Club:
                    // Writes one holder per target and condition pair; LoadEventDetails groups
                    // these back into separate targets and conditions when the rule is reopened.
                    GenericSubscrivedEvent genericEvent = (GenericSubscrivedEvent)this.currentEvent;
                    // The lists shown replace the stored conditions, so a removed target or
                    // condition goes. While a condition fails the check below, they stay as they were.
                    if (conditions.All(c => c.ConditionProperty != null && !(c.DesiredValue == string.Empty)))
                        genericEvent.ResetEvent();
                    foreach (FMRTE_Framework.GameObjects.BaseObject target in Enumerable.OfType<FMRTE_Framework.GameObjects.BaseObject>((IEnumerable)this.TargetsList.Items))
                    {
                        foreach (userNotificationConditionItem condition in Enumerable.OfType<userNotificationConditionItem>((IEnumerable)this.ConditionsList.Items))
                        {
                            bool valid = condition.ConditionProperty != null && !(condition.DesiredValue == string.Empty);
                            if (!valid)
                            {
                                throw new Exception(MainWindow3.getString(StringTable.Get(251807698)));
                            }
                            genericEvent.AddGameObject(target, condition.DesiredValue, string.Concat(condition.ConditionProperty), condition.ChangeType, condition.TriggerKind);
                        }
                    }
                    break;
                case SubscrivedEventType.Wonderkids:
                    // Wonderkid rules take recurrence from the check box, because ApplyEventLayout
                    // forced the flag to true when the rule was shown.
                    this.currentEvent.IsRecurrent = this.RecurrentCheckBox.IsChecked.Value;
                    break;
                }
                this.eventsManager.AddEvent(this.currentEvent);
                // Cleared before rebinding, so reselecting the saved rule below loads it through
                // SelectEvent without a discard prompt.
                this.hasChanges = false;
                // Captured before the list is rebound so the same rule can be selected again once
                // the new view is in place.
                SubscrivedEvent savedEvent = this.currentEvent;
                this.RefreshEvents(false);
                this.SubscribedEventsList.SelectedItem = savedEvent;
            }
            catch (Exception ex)
            {
                MainWindow3.ShowError(ex, ex.Message, MainWindow3.getString(StringTable.Get(251807645)));
            }
        }

        /// <summary>
        /// Reloads the current rule from its stored holders, asking first if there are edits. This
        /// drops any unsaved list changes. A rule never saved stays marked as changed, because the
        /// manager does not hold it.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow3.IsGameAttached())
            {
                this.SelectEvent(this.currentEvent, false);
            }
        }

        /// <summary>
        /// Starts a new empty rule of the type shown in the combo, asking first about any pending
        /// edits.
        /// </summary>
        private void AddEventButton_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow3.IsGameAttached() && this.EventTypeCombo.SelectedValue is SubscrivedEventType)
            {
                this.CreateNewEvent(this.GetSelectedEventType());
            }
        }

        /// <summary>
        /// Changes the flag straight on the current rule, without Save, and rebinds the list with
        /// that rule selected so the list and buttons show the new state. The Unsubscribe handler
        /// below does the reverse.
        /// </summary>
        private void SubscribeButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.currentEvent != null)
            {
                this.currentEvent.Subscribed = true;
                this.RefreshEvents(true);
                this.UpdateSubscriptionButtons();
            }
        }

        private void UnsubscribeButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.currentEvent != null)
            {
                this.currentEvent.Subscribed = false;
                this.RefreshEvents(true);
                this.UpdateSubscriptionButtons();
            }
        }

        /// <summary>
        /// Adds a blank condition. Its property is chosen afterwards from the property menu, and
        /// Save rejects it while the property or value is still empty.
        /// </summary>
        private void AddConditionButton_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow3.IsGameAttached())
            {
                this.ConditionsList.Items.Add(new userNotificationConditionItem());
                this.hasChanges = true;
            }
        }

        private void RemoveConditionButton_Click(object sender, RoutedEventArgs e)
        {
            this.RemoveSelectedItem(this.ConditionsList);
            this.hasChanges = true;
        }

        private void RemoveTargetButton_Click(object sender, RoutedEventArgs e)
        {
            this.RemoveSelectedItem(this.TargetsList);
        }

        /// <summary>
        /// Opens a search window for players, staff or clubs, depending on the combo type, and adds
        /// the chosen object to the targets. The dialog must return true with an int SelectedKey.
        /// That key is matched against MemoryAddress in the players, then staff, then clubs lists,
        /// and the first match is used.
        /// </summary>
        private void AddTargetButton_Click(object sender, RoutedEventArgs e)
        {
            if (!MainWindow3.IsGameAttached())
            {
                return;
            }
            // The context holds the dialog so its predicate methods can read SelectedKey during
            // the Find calls.
            TargetPickerContext context = new TargetPickerContext();
            context.Dialog = new SearchWindow();
            if (this.IsPersonEventType())
            {
                if (this.GetSelectedEventType() == SubscrivedEventType.Player)
                {
                    context.Dialog.Mode = SearchWindow.SearchMode.Player;
                }
                else
                {
                    context.Dialog.Mode = SearchWindow.SearchMode.Staff;
                }
                context.Dialog.InfoLabel.Content = MainWindow3.getString(StringTable.Get(251807324));
                context.Dialog.PromptLabel.Content = MainWindow3.getString(StringTable.Get(251807248));
            }
            else
            {
                context.Dialog.Mode = SearchWindow.SearchMode.Club;
                context.Dialog.InfoLabel.Content = MainWindow3.getString(StringTable.Get(251807430));
                context.Dialog.PromptLabel.Content = MainWindow3.getString(StringTable.Get(251807416));
            }
            bool? dialogResult = context.Dialog.ShowDialog();
            // Goes on only when ShowDialog returned true; false or null means the search was
            // cancelled.
            if (!(dialogResult.GetValueOrDefault() && dialogResult.HasValue) || !(context.Dialog.SelectedKey is int))
            {
                return;
            }
            FMRTE_Framework.GameObjects.BaseObject target = Database.Players.Find(new Predicate<FMRTE_Framework.GameObjects.Player>(context.MatchesPlayer));
            if (target == null)
            {
                target = Database.Staff.Find(new Predicate<FMRTE_Framework.GameObjects.Staff>(context.MatchesStaff));
                if (target == null)
                {
                    target = Database.Clubs.Find(new Predicate<FMRTE_Framework.GameObjects.Club>(context.MatchesClub));
                }
            }
            if (target != null)
            {
                this.TargetsList.Items.Add(target);
                this.hasChanges = true;
            }
        }

        /// <summary>
        /// Removes the selected item and keeps a selection at the same position, stepping back one
        /// when the last item was removed. For example, removing index 2 of 3 items leaves 2 items
        /// and selects index 1; removing the only item selects -1, which clears the selection.
        /// </summary>
        private void RemoveSelectedItem(ListBox listBox)
        {
            bool nothingSelected = listBox == null || listBox.SelectedItem == null;
            if (!nothingSelected)
            {
                int index = listBox.SelectedIndex;
                listBox.Items.Remove(listBox.SelectedItem);
                if (index > listBox.Items.Count - 1)
                {
                    index--;
                }
                listBox.SelectedIndex = index;
                this.hasChanges = true;
            }
        }

        /// <summary>
        /// Returns None while the combo has no enum value selected, so callers can compare against
        /// a type without a null check.
        /// </summary>
        private SubscrivedEventType GetSelectedEventType()
        {
            if (!(this.EventTypeCombo.SelectedValue is SubscrivedEventType))
            {
                return SubscrivedEventType.None;
            }
            return (SubscrivedEventType)this.EventTypeCombo.SelectedValue;
        }

        private bool IsPersonEventType()
        {
            SubscrivedEventType eventType = this.GetSelectedEventType();
            return eventType == SubscrivedEventType.Player || eventType == SubscrivedEventType.Staff;
        }

        /// <summary>
        /// Builds the property menu for conditions from the object type matching eventType,
        /// offering only properties of the listed value types. Plain path strings become top-level
        /// items tagged with their path. A list of paths becomes a parent item, named after the
        /// first segment of its paths, with one tagged child per path. Entries whose display name
        /// is empty are skipped. Wonderkids and None have no object type, so the previous menu is
        /// kept.
        /// </summary>
        private void BuildConditionMenu(SubscrivedEventType eventType)
        {
            Type[] supportedTypes = new Type[6];
            supportedTypes[0] = typeof(byte);
            supportedTypes[1] = typeof(sbyte);
            supportedTypes[2] = typeof(short);
            supportedTypes[3] = typeof(int);
            supportedTypes[4] = typeof(DateTime);
            supportedTypes[5] = typeof(bool);
            Type objectType = null;
            string section = null;
            switch (eventType)
            {
            case SubscrivedEventType.Player:
                objectType = typeof(FMRTE_Framework.GameObjects.Player);
                section = StringTable.Get(251871630);
                break;
            case SubscrivedEventType.Staff:
                objectType = typeof(FMRTE_Framework.GameObjects.Staff);
                section = StringTable.Get(251871347);
                break;
            case SubscrivedEventType.Club:
                objectType = typeof(FMRTE_Framework.GameObjects.Club);
                section = StringTable.Get(251871319);
                break;
            }
            if (objectType == null)
            {
                return;
            }
            ContextMenu menu = new ContextMenu();
            // The entries are sorted by their runtime type name in descending order.
            // "System.String" sorts after "System.Collections.Generic.List...", so plain paths
            // come before nested groups in the menu.
            List<object> entries = Enumerable.ToList<object>(Enumerable.OrderByDescending<object, string>((IEnumerable<object>)PropertyPathHelper.GetPropertyPaths(objectType, supportedTypes, false, string.Empty), (object entry) => entry.GetType().ToString()));
            foreach (object entry in entries)
            {
                MenuItem item = new MenuItem();
                if (entry is string)
                {
                    string text = PropertyPathHelper.GetDisplayName((string)entry, section);
                    if (text.Equals(string.Empty))
                    {
                        continue;
                    }
                    item.Header = text;
                    item.Tag = entry;
                }
                else
                {
                    // A null Tag marks a group parent. ConditionPropertyMenuItem_Click ignores it,
                    // so clicking the parent does not change the condition.
                    item.Tag = null;
                    foreach (object subEntry in (List<object>)entry)
                    {
                        string[] parts = ((string)subEntry).Split(new char[] { '.' });
                        item.Header = PropertyPathHelper.GetDisplayName(parts[0], section);
                        MenuItem subItem = new MenuItem();
                        subItem.Click += new RoutedEventHandler(this.ConditionPropertyMenuItem_Click);
                        if (parts.Length >= 1)
                        {
                            string subText = PropertyPathHelper.GetDisplayName((string)subEntry, section);
                            if (subText.Equals(string.Empty))
                            {
                                continue;
                            }
                            subItem.Header = subText;
                            subItem.Tag = subEntry;
                            item.Items.Add(subItem);
                        }
                    }
                    // A group whose paths all had empty display names is left out, so no empty
                    // submenu appears.
                    if (item.Items.Count == 0)
                    {
                        continue;
                    }
                }
                if (item.Header != null)
                {
                    item.Click += new RoutedEventHandler(this.ConditionPropertyMenuItem_Click);
                    menu.Items.Add(item);
                }
            }
            NotificationSubscriptionsPage.SetContextMenu(menu);
        }

        /// <summary>
        /// Opens the double-clicked target as an object tab in the main window. Nothing happens
        /// when nothing is selected or the main window is not a MainWindow3.
        /// </summary>
        private void TargetsList_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            Application.Current.TryFindResource(StringTable.Get(251909902));
            bool skip = !(Application.Current.MainWindow is MainWindow3) || (sender as ListBox).SelectedItem == null;
            if (!skip)
            {
                object selected = ((ListBox)sender).SelectedItem;
                ((MainWindow3)Application.Current.MainWindow).ShowObjectTab(selected, false, string.Empty);
            }
        }

        /// <summary>
        /// Key for the duplicate-property check in SaveButton_Click. Keys are compared with object
        /// equality, so equal path strings land in the same group.
        /// </summary>
        private static object GetConditionProperty(userNotificationConditionItem condition) => condition.ConditionProperty;

        /// <summary>
        /// Holds the holder being examined so LoadEventDetails can pass instance methods as
        /// List.Exists predicates.
        /// </summary>
        private sealed class PropertyDuplicateFilter
        {
            public PropertyValueHolder ValueHolder;

            public bool MatchesHolder(PropertyValueHolder other) => other.DesiredValue.Equals(this.ValueHolder.DesiredValue) && other.PropertyFullPath.Equals(this.ValueHolder.PropertyFullPath) && other.ChangeType.Equals(this.ValueHolder.ChangeType);
            public bool MatchesObjectId(int objectId) => objectId == this.ValueHolder.ObjectID;
        }

        /// <summary>
        /// Keeps the search dialog so its SelectedKey can be compared with each object's
        /// MemoryAddress during the Database lookups. It must only be used after SelectedKey has
        /// been checked to be an int.
        /// </summary>
        private sealed class TargetPickerContext
        {
            public SearchWindow Dialog;

            public bool MatchesPlayer(FMRTE_Framework.GameObjects.Player player) => player.MemoryAddress == (int)this.Dialog.SelectedKey;
            public bool MatchesStaff(FMRTE_Framework.GameObjects.Staff staff) => staff.MemoryAddress == (int)this.Dialog.SelectedKey;
            public bool MatchesClub(FMRTE_Framework.GameObjects.Club club) => club.MemoryAddress == (int)this.Dialog.SelectedKey;
        }

        /// <summary>
        /// Holds one stored object ID so LoadEventDetails can find the matching player, staff
        /// member or club by ID.
        /// </summary>
        private sealed class TargetIdFilter
        {
            public int TargetId;

            public bool MatchesPlayerId(FMRTE_Framework.GameObjects.Player player) => player.ID == this.TargetId;
            public bool MatchesStaffId(FMRTE_Framework.GameObjects.Staff staff) => staff.ID == this.TargetId;
            public bool MatchesClubId(FMRTE_Framework.GameObjects.Club club) => club.ID == this.TargetId;
        }
    }
}
