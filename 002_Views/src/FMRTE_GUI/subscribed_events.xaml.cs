/*
 * Runs a WPF page that lists the subscribed notification events held by the
 * SubscrivedEventsManager singleton, grouped by event type, and edits one event at a time in side
 * panels of target game objects and property conditions. currentE is the event in the editor.
 * needsSaving marks unsaved edits and makes any switch of event or type ask first. isLoading lets
 * the code change a selection itself while the next SelectionChanged handler ignores it. Saving
 * checks the rows, rebuilds a generic event's conditions from every object and condition pair, and
 * hands the event to the manager, while GenerateObjectsPropertiesMenu builds the property menu for
 * the chosen type.
 */
using FMRTE_Framework.DataManagment;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Windows.Data;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Pages.NotificationManager;
using FMRTE_GUI.UserControls;
using FMRTE_Framework.Converters;

namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for subscribed_events.xaml
    /// </summary>
    internal partial class subscribed_events : FMRTE_GUI.Pages.basePage
    {
        /// <summary>
        /// Fetched lazily in updateSubscrivedEvents, so load must run before any method that reads
        /// it.
        /// </summary>
        private SubscrivedEventsManager subscrivedEventsManager = null;
        /// <summary>
        /// Event being edited; it may be new and not yet in the manager until the save button adds
        /// it.
        /// </summary>
        private SubscrivedEvent currentE = null;
        /// <summary>
        /// Makes load build the editor only on its first call; later calls only rebind the event
        /// list.
        /// </summary>
        private bool screenAlreadyLoaded = false;
        /// <summary>
        /// Set by any edit to the editor; while true, showing another event or changing the type
        /// first asks through ShowSaveWarning.
        /// </summary>
        private bool needsSaving = false;
        /// <summary>
        /// Raised just before the code sets a list or combo selection itself; the SelectionChanged
        /// handler that runs from it clears the flag and returns, so the change is not treated as a
        /// user pick.
        /// </summary>
        private bool isLoading = false;

        /// <summary>
        /// Replaced on each call to GenerateObjectsPropertiesMenu, so it holds the menu for the
        /// last event type built.
        /// </summary>
        public static ContextMenu currentContextMenu { get; set; }

        public subscribed_events()
        {
            this.InitializeComponent();
            // AddHandler attaches the double-click handler to the objects list, so double-clicking
            // a target opens it through listItem_Click.
            this.objectsList.AddHandler(Control.MouseDoubleClickEvent, new RoutedEventHandler(this.listItem_Click));
        }

        /// <summary>
        /// The first call clears and fills the page and opens an event; later calls only rebind the
        /// event list, so edits still in the editor survive a return to the page.
        /// </summary>
        public override void load(int ptr)
        {
            if (!screenAlreadyLoaded)
            {
                screenAlreadyLoaded = true;
                this.propsList.Items.Clear();
                this.subscrivedEventsList.Items.Clear();
                this.objectsList.Items.Clear();
                fillCombos();
                updateSubscrivedEvents(false);

                // With no stored events the editor starts a blank Player event; otherwise it opens
                // the first listed event.
                if (this.subscrivedEventsList.Items.Count == 0)
                {
                    currentE = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                }
                else
                {
                    // Cleared first so opening the first event never asks to save.
                    needsSaving = false;
                    ShowSubscrivedEvent((SubscrivedEvent)this.subscrivedEventsList.Items[0]);
                }

                updateSelectedEventSettings();
            }
            else
            {
                updateSubscrivedEvents(false);
            }
        }

        public override string save()
        {
            // Runs the same handler as the save button, with null arguments, which it does not
            // read; validation errors are shown to the user there, so an empty string is always
            // returned.
            this.btnSaveEventSubscription_Click(null, null);

            return string.Empty;
        }

        /// <summary>
        /// Returns false and changes nothing when evt is null or the user answers No to the
        /// unsaved-edits prompt; callers use that to restore the old selection. Otherwise it loads
        /// evt into every panel and rebuilds the property menu for its type.
        /// </summary>
        private bool ShowSubscrivedEvent(SubscrivedEvent evt, bool shouldSave = false)
        {
            if (evt == null)
                return false;

            if (needsSaving)
            {
                if (ShowSaveWarning() == MessageBoxResult.No)
                    return false;
            }

            // needsSaving is set from shouldSave; an event the manager lacks is marked unsaved
            // again below.
            if (shouldSave)
                needsSaving = true;
            else
                needsSaving = false;

            currentE = evt;

            // Setting SelectedValue raises the combo's SelectionChanged during the assignment;
            // isLoading makes that handler return at once, so it does not replace evt with a new
            // event.
            isLoading = true;
            this.cmbSubscrivedEventType.SelectedValue = currentE.EventType;
            isLoading = false;

            initUIForEvent(evt);
            loadSelectedEventData();
            updateSelectedEventSettings();

            // An event the manager does not hold yet counts as unsaved and has no row to select in
            // the list.
            if (!subscrivedEventsManager.ContainsEvent(evt))
            {
                needsSaving = true;
                subscrivedEventsList.SelectedItem = null;
            }

            GenerateObjectsPropertiesMenu(evt.EventType);
            return true;
        }

        /// <summary>
        /// Asks first when edits are unsaved, and does nothing on No. Wonderkids gets a
        /// WonderkidEvent; Club, Player and Staff share GenericSubscrivedEvent tagged with the
        /// type. A new event starts subscribed and unsaved.
        /// </summary>
        private void CreateNewSubscrivedEvent(SubscrivedEventType evtType)
        {
            if (this.needsSaving)
            {
                if (this.ShowSaveWarning(true) == MessageBoxResult.No)
                    return;
            }

            switch (evtType)
            {
                case SubscrivedEventType.Club:
                    currentE = new GenericSubscrivedEvent(SubscrivedEventType.Club);
                    break;
                case SubscrivedEventType.Player:
                    currentE = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                    break;
                case SubscrivedEventType.Staff:
                    currentE = new GenericSubscrivedEvent(SubscrivedEventType.Staff);
                    break;
                case SubscrivedEventType.Wonderkids:
                    currentE = new WonderkidEvent();
                    break;
            }

            currentE.Subscribed = true;
            
            this.subscrivedEventsList.SelectedItem = null;
            this.needsSaving = true;

            isLoading = true;
            // The combo is only set when it shows another type; isLoading keeps its handler from
            // calling back into this method.
            if (GetSelectedNotificationType() != evtType)
                this.cmbSubscrivedEventType.SelectedValue = evtType;
            isLoading = false;

            this.initUIForEvent(this.currentE);
            this.updateSelectedEventSettings();
            this.GenerateObjectsPropertiesMenu(evtType);
        }

        /// <summary>
        /// Wonderkids events hide the condition and object panels and are always recurrent; other
        /// types show them. Both lists are cleared in either case, so loadSelectedEventData must
        /// run after this to refill them.
        /// </summary>
        private void initUIForEvent(SubscrivedEvent evt)
        {
            if (evt.EventType == SubscrivedEventType.Wonderkids)
            {
                this.GroupConditions.Visibility = System.Windows.Visibility.Hidden;
                this.StackConditionsButtons.Visibility = System.Windows.Visibility.Hidden;
                this.GroupGameObjects.Visibility = System.Windows.Visibility.Hidden;

                evt.IsRecurrent = true;
            }
            else if(evt.EventType != SubscrivedEventType.Wonderkids)
            {
                this.GroupConditions.Visibility = System.Windows.Visibility.Visible;
                this.StackConditionsButtons.Visibility = System.Windows.Visibility.Visible;
                this.GroupGameObjects.Visibility = System.Windows.Visibility.Visible;
            }

            this.objectsList.Items.Clear();
            this.propsList.Items.Clear();
        }

        /// <summary>
        /// Saving stores one property entry per target object and condition pair, so this collapses
        /// them back into rows. Conditions match on value, path and change type, and object IDs are
        /// kept once each. With 2 objects and 3 conditions, the 6 stored entries give 3 condition
        /// rows and 2 objects.
        /// </summary>
        private void loadSelectedEventData()
        {
            if (this.currentE != null && currentE.EventType != SubscrivedEventType.Wonderkids)
            {
                // Every type but Wonderkids is built as GenericSubscrivedEvent in
                // CreateNewSubscrivedEvent, so this cast holds for them.
                GenericSubscrivedEvent genericEvent = (GenericSubscrivedEvent)this.currentE;

                this.objectsList.Items.Clear();
                this.propsList.Items.Clear();

                ReadOnlyCollection<PropertyValueHolder> conditions = genericEvent.Properties;
                
                if (conditions != null)
                {
                    List<PropertyValueHolder> propConditions = new List<PropertyValueHolder>();
                    List<int> gameobjects = new List<int>();

                    foreach (var prop in conditions)
                    {
                        // TriggerKind is not part of the match, so among entries equal on the
                        // other three fields the first one's trigger kind is shown.
                        if (!propConditions.Exists(p => object.Equals(p.DesiredValue, prop.DesiredValue) && p.PropertyFullPath.Equals(prop.PropertyFullPath) && p.ChangeType.Equals(prop.ChangeType)))
                            propConditions.Add(prop);

                        if (!gameobjects.Exists(p => p == prop.ObjectID))
                            gameobjects.Add(prop.ObjectID);
                    }

                    foreach (PropertyValueHolder cond in propConditions)
                    {
                        userNotificationConditionItem userItem = new userNotificationConditionItem();
                        userItem.TriggerKind = cond.TriggerKind;
                        userItem.ChangeType = cond.ChangeType;
                        userItem.ConditionPropertyText = cond.PropertyIntName;
                        userItem.ConditionProperty = cond.PropertyFullPath;
                        // Appending string.Empty turns the value into text, and a null value into
                        // an empty string.
                        userItem.DesiredValue = cond.DesiredValue + string.Empty;

                        this.propsList.Items.Add(userItem);
                    }

                    // IDs are looked up in the game's lists for the event type; an ID with no
                    // match is not shown, and a later save will not keep it.
                    var evtType = this.currentE.EventType;

                    foreach (int id in gameobjects)
                    {
                        BaseObject obj = null;

                        switch (evtType)
                        {
                            case SubscrivedEventType.Player:
                                obj = ObjectManager.Players.Find(p => p.ID == id);
                                break;
                            case SubscrivedEventType.Staff:
                                obj = ObjectManager.NonPlayingStaff.Find(p => p.ID == id);
                                break;
                            case SubscrivedEventType.Club:
                                obj = ObjectManager.Clubs.Find(p => p.ID == id);
                                break;
                        }

                        if (obj != null)
                            objectsList.Items.Add(obj);
                    }
                    
                }
            }
        }
        
        /// <summary>
        /// Keeps exactly one of the Subscribe and Unsubscribe buttons visible and enabled. It shows
        /// Subscribe only when the current event is not subscribed, and shows Unsubscribe when
        /// there is no current event.
        /// </summary>
        private void updateSelectedEventSettings()
        {
            if (this.currentE == null)
            {
                this.btnSubscrive.Visibility = System.Windows.Visibility.Hidden;
                this.btnUnsubscribe.Visibility = System.Windows.Visibility.Visible;
                this.btnSubscrive.IsEnabled = false;
                this.btnUnsubscribe.IsEnabled = true;
                return;
            }

            this.chkIsRecurrent.IsChecked = this.currentE.IsRecurrent;

            if (this.currentE.Subscribed)
            {
                this.btnSubscrive.Visibility = System.Windows.Visibility.Hidden;
                this.btnUnsubscribe.Visibility = System.Windows.Visibility.Visible;
                this.btnSubscrive.IsEnabled = false;
                this.btnUnsubscribe.IsEnabled = true;
            }
            else
            {
                this.btnUnsubscribe.Visibility = System.Windows.Visibility.Hidden;
                this.btnSubscrive.Visibility = System.Windows.Visibility.Visible;
                this.btnUnsubscribe.IsEnabled = false;
                this.btnSubscrive.IsEnabled = true;
            }
        }

        /// <summary>
        /// A new grouped view replaces the list's source on every call, which drops the old
        /// selection. Afterwards either the given events or the current event are selected again,
        /// and selectCurrent takes priority when both are given.
        /// </summary>
        private void updateSubscrivedEvents(IEnumerable<SubscrivedEvent> selectedEvents = null, bool selectCurrent = false)
        {
            if (subscrivedEventsManager == null)
                subscrivedEventsManager = SubscrivedEventsManager.getInstance();

            var view = new CollectionViewSource();
            view.Source = subscrivedEventsManager.SubscrivedEvents;
            // Groups the list rows by each event's EventType property.
            view.GroupDescriptions.Add(new PropertyGroupDescription("EventType"));

            this.subscrivedEventsList.ItemsSource = view.View;

            if (!selectCurrent && selectedEvents != null && selectedEvents.Count() > 0)
            {
                // Errors while selecting the given events are ignored, which leaves the selection
                // partial or empty.
                try
                {
                    foreach (var evt in selectedEvents)
                    {
                        this.subscrivedEventsList.SelectedItems.Add(evt);
                    }
                }
                catch { }
            }
            else if (selectCurrent)
            {
                this.subscrivedEventsList.SelectedItem = this.currentE;
            }
        }

        /// <summary>
        /// Rebinds with no list of events to reselect.
        /// </summary>
        private void updateSubscrivedEvents(bool selectCurrent = false)
        {
            updateSubscrivedEvents(null, selectCurrent);
        }

        /// <summary>
        /// Adds every enum value except None as a key and text pair, so SelectedValue yields the
        /// enum value. Text comes from getString with a key built from the type name, so Club gives
        /// CPLN_EVT_Club_TEXT, and the upper-cased name is passed as a second argument. Player is
        /// then selected and its property menu is built.
        /// </summary>
        private void fillCombos()
        {
            cmbSubscrivedEventType.Items.Clear();

            SubscrivedEventType type = SubscrivedEventType.None;
            foreach (SubscrivedEventType item in Enum.GetValues(typeof(SubscrivedEventType)))
            {
                type = item;

                if (type == SubscrivedEventType.None) // None is not listed.
                    continue;

                this.cmbSubscrivedEventType.Items.Add(new KeyValuePair<SubscrivedEventType, string>(type, mainFrm.getString("CPLN_EVT_" + type.ToString() + "_TEXT", type.ToString().ToUpper())));
            }

            this.cmbSubscrivedEventType.DisplayMemberPath = "Value";
            this.cmbSubscrivedEventType.SelectedValuePath = "Key";
            this.cmbSubscrivedEventType.SelectedValue = SubscrivedEventType.Player;
            GenerateObjectsPropertiesMenu(SubscrivedEventType.Player);
        }

        /// <summary>
        /// Handles clicks from the property menu. It copies the clicked item's text and property
        /// path into the selected condition row. Group items carry a null Tag, so clicks on them
        /// change nothing.
        /// </summary>
        private void item_Click(object sender, RoutedEventArgs e)
        {
            if (!mainFrm.CheckValidSaveGame())
                return;

            if (propsList.SelectedItem != null && propsList.SelectedItem is userNotificationConditionItem && (userNotificationConditionItem)propsList.SelectedItem != null && sender is MenuItem)
            { 
                userNotificationConditionItem selectedProperty = (userNotificationConditionItem)propsList.SelectedItem;
                if (((MenuItem)sender).Tag != null)
                {
                    selectedProperty.ConditionPropertyText = ((MenuItem)sender).Header;
                    selectedProperty.ConditionProperty = ((MenuItem)sender).Tag;
                    needsSaving = true;
                }
            }
        }
        
        /// <summary>
        /// Switching events goes through ShowSubscrivedEvent, which may ask to save. If the user
        /// declines, the selection returns to the event that was left, or clears when there was
        /// none.
        /// </summary>
        private void subscrivedEventsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
            {
                isLoading = false;
                return;
            }

            if (subscrivedEventsList.SelectedItem != null && subscrivedEventsList.SelectedItem is SubscrivedEvent)
            {
                SubscrivedEvent evt = (SubscrivedEvent)subscrivedEventsList.SelectedItem;
                bool success = ShowSubscrivedEvent(evt);

                if (!isLoading && !success && e.RemovedItems != null && e.RemovedItems.Count > 0)
                {
                    // isLoading makes the SelectionChanged raised by restoring the old row return
                    // at once, without prompting a second time.
                    isLoading = true;
                    subscrivedEventsList.SelectedItem = e.RemovedItems[0];
                }
                else
                {
                    if (!success && !isLoading)
                        subscrivedEventsList.SelectedItem = null;
                }
            }
        }
        
        /// <summary>
        /// Removes every selected event after one confirmation. Selection then moves to the first
        /// remaining event, which loads it into the editor, or to a new event of the combo's type
        /// when the list is empty.
        /// </summary>
        private void MenuItem_Delete_SubscrivedEvent_Click(object sender, RoutedEventArgs e)
        {
            if (!mainFrm.CheckValidSaveGame()) return;
            if (sender is MenuItem && ((MenuItem)sender).Tag != null && subscrivedEventsList != null)
            {
                var subList = subscrivedEventsList.SelectedItems.Cast<SubscrivedEvent>();
                int count = subList.Count();

                if (count == 0)
                    return;

                if (ShowDeleteWarning(count) == MessageBoxResult.No)
                    return;

                subscrivedEventsManager.RemoveEvents(subList);
                updateSubscrivedEvents(false);

                if (subscrivedEventsList.Items.Count > 0)
                    subscrivedEventsList.SelectedIndex = 0;
                else
                {
                    subscrivedEventsList.SelectedIndex = -1;
                    CreateNewSubscrivedEvent(GetSelectedNotificationType());
                }
            }
        }

        /// <summary>
        /// The selection is copied with ToList because rebinding in updateSubscrivedEvents clears
        /// it; the copy is then passed in to select the same rows again.
        /// </summary>
        private void MenuItem_Unsubscribe_SubscrivedEvent_Click(object sender, RoutedEventArgs e)
        {
            if (!mainFrm.CheckValidSaveGame()) return;
            if (sender is MenuItem && ((MenuItem)sender).Tag != null && subscrivedEventsList != null)
            {
                var subList = subscrivedEventsList.SelectedItems.Cast<SubscrivedEvent>().ToList();
                int count = subList.Count();

                if (count == 0)
                    return;

                foreach (SubscrivedEvent evt in subscrivedEventsList.SelectedItems.Cast<SubscrivedEvent>())
                {
                    // The flag is changed on the manager's event objects themselves.
                    evt.Subscribed = false;
                }

                updateSubscrivedEvents(subList);
            }
        }

        /// <summary>
        /// Mirrors the unsubscribe handler, setting Subscribed on every selected event and
        /// reselecting them after the rebind.
        /// </summary>
        private void MenuItem_Subscribe_SubscrivedEvent_Click(object sender, RoutedEventArgs e)
        {
            if (!mainFrm.CheckValidSaveGame()) return;
            if (sender is MenuItem && ((MenuItem)sender).Tag != null && subscrivedEventsList != null)
            {
                var subList = subscrivedEventsList.SelectedItems.Cast<SubscrivedEvent>().ToList();
                int count = subList.Count();

                if (count == 0)
                    return;

                foreach (SubscrivedEvent evt in subscrivedEventsList.SelectedItems.Cast<SubscrivedEvent>())
                {
                    evt.Subscribed = true;
                }

                updateSubscrivedEvents(subList);
            }
        }

        /// <summary>
        /// A type change replaces the editor with a new event of that type, after asking when edits
        /// are unsaved. On No the old type is selected again, with isLoading set so the change does
        /// not come back here. Choosing the current event's own type keeps that event.
        /// </summary>
        private void cmbSubscrivedEventType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
            {
                isLoading = false;
                return;
            }

            if (needsSaving)
            {
                if (ShowSaveWarning() == MessageBoxResult.No)
                {
                    isLoading = true;
                    this.cmbSubscrivedEventType.SelectedItem = e.RemovedItems[0];
                    return;
                }
                else
                    needsSaving = false;
            }

            // Non-enum values, such as the null seen when nothing is selected, are ignored.
            var value = this.cmbSubscrivedEventType.SelectedValue;
            if (!(value is SubscrivedEventType))
                return;

            SubscrivedEventType type = (SubscrivedEventType)value;

            if (currentE == null || type != currentE.EventType)
                CreateNewSubscrivedEvent(type);
        }

        /// <summary>
        /// Builds a Yes/No prompt from resource strings; new events get an extra first line.
        /// Callers treat only No as a refusal and go on for Yes.
        /// </summary>
        private MessageBoxResult ShowSaveWarning(bool isNewEvent = false)
        {
            string title = mainFrm.getString("CPLN_EVT_SAVE_TITLE");
            string boxText = mainFrm.getString("CPLN_EVT_WILL_SAVE");
            string boxText2 = mainFrm.getString("CPLN_EVT_WISH_TO_SAVE");

            if (!isNewEvent)
                return MessageBox.Show(boxText2 + Environment.NewLine + boxText, title, MessageBoxButton.YesNo, MessageBoxImage.Information);
            else
            {
                string newText = mainFrm.getString("CPLN_EVT_THE_NEW_EVT");
                return MessageBox.Show(newText + Environment.NewLine + boxText2 + Environment.NewLine + boxText, title, MessageBoxButton.YesNo, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Fills the placeholders in the confirm text: __QTDE__ becomes the count and __EVENTSTXT__
        /// the lower-cased singular or plural word. Removing 3 events uses the plural word and puts
        /// 3 in the text.
        /// </summary>
        private MessageBoxResult ShowDeleteWarning(int totalItemsToRemove)
        {
            string title = mainFrm.getString("CPLN_EVT_SAVE_TITLE");
            string eventsText = mainFrm.getString("CPLN_EVT_SINGULAR");

            if (totalItemsToRemove > 1)
                eventsText = mainFrm.getString("CPLN_EVT_PLURAL");

            string boxText = mainFrm.getString("CPLN_EVT_DELETE_CONFIRM").Replace("__QTDE__", "" + totalItemsToRemove);
            boxText = boxText.Replace("__EVENTSTXT__", eventsText.ToLower());

            return MessageBox.Show(boxText, title, MessageBoxButton.YesNo, MessageBoxImage.Information);
        }
        
        /// <summary>
        /// Changes only the flag on the current event; an event the manager does not hold has no
        /// list row to select after the rebind.
        /// </summary>
        private void btnSubscrive_Click(object sender, RoutedEventArgs e)
        {
            if (this.currentE != null)
            {
                this.currentE.Subscribed = true;
                this.updateSubscrivedEvents(null, true);
                this.updateSelectedEventSettings();
            }
        }

        /// <summary>
        /// Counterpart of btnSubscrive_Click that sets the flag to false.
        /// </summary>
        private void btnUnsubscribe_Click(object sender, RoutedEventArgs e)
        {
            if (this.currentE != null)
            {
                this.currentE.Subscribed = false;
                this.updateSubscrivedEvents(null, true);
                this.updateSelectedEventSettings();
            }
        }
        
        /// <summary>
        /// The combo must hold an event type; with nothing selected no event is created.
        /// </summary>
        private void btnNewEventSubscription_Click(object sender, RoutedEventArgs e)
        {
            if (!mainFrm.CheckValidSaveGame()) return;

            if (this.cmbSubscrivedEventType.SelectedValue is SubscrivedEventType)
                this.CreateNewSubscrivedEvent(GetSelectedNotificationType());
        }
        
        /// <summary>
        /// Each validation failure throws a localized Exception that the catch below shows; the
        /// event is then not added and needsSaving keeps its value. The checks run in order: type
        /// chosen, then targets and conditions present (both skipped for Wonderkids), then no
        /// property used by two rows.
        /// </summary>
        private void btnSaveEventSubscription_Click(object sender, RoutedEventArgs e)
        {
            if (!mainFrm.CheckValidSaveGame()) return;
            try
            {
                if (this.cmbSubscrivedEventType.SelectedValue == null)
                    throw new Exception(mainFrm.getString("CPLN_EVT_SEL_EVT_TYPE"));
                if (GetSelectedNotificationType() != SubscrivedEventType.Wonderkids && objectsList.Items.Count == 0)
                    throw new Exception(mainFrm.getString("CPLN_EVT_NEEDS_OBJECT"));
                if ((SubscrivedEventType)cmbSubscrivedEventType.SelectedValue != SubscrivedEventType.Wonderkids && propsList.Items.Count == 0)
                    throw new Exception(mainFrm.getString("CPLN_EVT_NEEDS_PROPERTY"));

                IEnumerable<userNotificationConditionItem> its = propsList.Items.OfType<userNotificationConditionItem>();
                // Rows are grouped by property path, so two rows for one property in any form are
                // rejected.
                var grp = its.GroupBy((z => z.ConditionProperty));
                foreach (var item in grp)
                {
                    if (item.Count() > 1)
                        throw new Exception(mainFrm.getString("CPLN_EVT_ONLY_ONE_FOR_TARGET", "property condition"));
                }
                
                SubscrivedEventType evtType = (SubscrivedEventType)cmbSubscrivedEventType.SelectedValue;
                // The event takes the combo's type before its data is rebuilt.
                this.currentE.EventType = evtType;
                
                switch (evtType)
                {
                    case SubscrivedEventType.Player:
                    case SubscrivedEventType.Staff:
                    case SubscrivedEventType.Club:
                        // The cast holds because these three types are always created as
                        // GenericSubscrivedEvent.
                        GenericSubscrivedEvent genericEvt = (GenericSubscrivedEvent)this.currentE;
                        // The rows shown replace the stored conditions, so a removed object or
                        // condition goes. While a row fails the check below, they stay as they were.
                        if (its.All(p => p.ConditionProperty != null && p.ChangeType != null && p.DesiredValue != string.Empty))
                            genericEvt.ResetEvent();
                        // One entry is added for every object and condition pair; 2 targets with 3
                        // rows make 6 AddGameObject calls, which loadSelectedEventData later folds
                        // back into 3 rows.
                        foreach (var item in objectsList.Items.OfType<BaseObject>())
                        {
                            foreach (userNotificationConditionItem property in propsList.Items.OfType<userNotificationConditionItem>())
                            {
                                if (property.ConditionProperty == null || property.ChangeType == null || property.DesiredValue == string.Empty)
                                    throw new Exception(mainFrm.getString("CPLN_EVT_INVALID_CONDITIONS"));

                                genericEvt.AddGameObject(item, property.DesiredValue, property.ConditionProperty + string.Empty, property.ChangeType, property.TriggerKind);
                            }

                        }
                        break;

                    case SubscrivedEventType.Wonderkids:
                        // Wonderkids events only keep the recurrence checkbox; they have no
                        // targets or conditions.
                        this.currentE.IsRecurrent = this.chkIsRecurrent.IsChecked.Value;
                        break;
                }

                this.subscrivedEventsManager.AddEvent(currentE);
                this.needsSaving = false;

                // Kept aside because rebinding clears the list selection. Reselecting it
                // afterwards runs the list's SelectionChanged handler, which reloads the editor
                // from the stored event now that needsSaving is false.
                var selectedEvt = this.currentE;
                
                this.updateSubscrivedEvents(false);
                this.subscrivedEventsList.SelectedItem = selectedEvt;
            }
            catch (Exception excp)
            {
                mainFrm.displayErrorMessage(excp, excp.Message, mainFrm.getString("CPLNT_EVT_VALIDATION"));
            }
        }
        
        /// <summary>
        /// Reloads the current event into the editor, dropping edits after asking through
        /// ShowSaveWarning. An event not yet stored stays marked as unsaved.
        /// </summary>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            if (!mainFrm.CheckValidSaveGame()) return;
            ShowSubscrivedEvent(this.currentE, false);
        }
        
        /// <summary>
        /// Adds an empty condition row; the save check rejects it until a property, change type and
        /// value are set.
        /// </summary>
        private void btnAddCondition_Click(object sender, RoutedEventArgs e)
        {
            if (!mainFrm.CheckValidSaveGame()) return;
            propsList.Items.Add(new userNotificationConditionItem());
            this.needsSaving = true;
        }
        
        private void btnRemCondition_Click(object sender, RoutedEventArgs e)
        {
            RemoveSelectedItemFromList(propsList);
            this.needsSaving = true;
        }
        
        /// <summary>
        /// Opens the name search for players, staff or clubs, chosen by the combo type. The search
        /// returns a memory address, which is matched against players, then staff, then clubs. The
        /// first hit is added as a target, and when nothing matches the list is left as it was.
        /// </summary>
        private void btnAddObject_Click(object sender, RoutedEventArgs e)
        {
            if (!mainFrm.CheckValidSaveGame()) return;

            FMRTE_GUI.windows.wnd_searchNames srch = new FMRTE_GUI.windows.wnd_searchNames();
            if (IsEventTargetPerson())
            {
                if (GetSelectedNotificationType() == SubscrivedEventType.Player)
                    srch.searchType = FMRTE_GUI.windows.wnd_searchNames.SearchType.Players;
                else
                    srch.searchType = FMRTE_GUI.windows.wnd_searchNames.SearchType.Staff;

                srch.lblTitle.Content = mainFrm.getString("CPLN_EVT_ADD_PERSON_TTL");
                srch.lblInfo.Content = mainFrm.getString("CPLN_EVT_ADD_PERSON_INFO");
            }
            else
            {
                srch.searchType = FMRTE_GUI.windows.wnd_searchNames.SearchType.Clubs;
                srch.lblTitle.Content = mainFrm.getString("CLPN_EVT_ADD_CLUB_TTL");
                srch.lblInfo.Content = mainFrm.getString("CPLN_EVT_ADD_CLUB_INFO");
            }

            bool? r = srch.ShowDialog();
            if (r.GetValueOrDefault() == true && srch.returnObj is int)
            {
                BaseObject objToAdd = null;
                    
                if ((objToAdd = ObjectManager.Players.Find(p => p.MemoryAddress == (int)srch.returnObj)) != null)
                { }
                else if ((objToAdd = ObjectManager.NonPlayingStaff.Find(p => p.MemoryAddress == (int)srch.returnObj)) != null)
                { }
                else if ((objToAdd = ObjectManager.Clubs.Find(p => p.MemoryAddress == (int)srch.returnObj)) != null)
                { }

                if (objToAdd != null)
                {
                    this.objectsList.Items.Add(objToAdd);
                    this.needsSaving = true;
                }
            }
        }
        
        private void btnRemObject_Click(object sender, RoutedEventArgs e)
        {
            RemoveSelectedItemFromList(objectsList);
        }

        /// <summary>
        /// Keeps the selection at the removed row's index, or moves it to the new last row. With 3
        /// rows and index 2 removed, index 1 is selected; removing the only row sets index -1,
        /// which clears the selection.
        /// </summary>
        private void RemoveSelectedItemFromList(ListBox list)
        {
            if (list != null && list.SelectedItem != null)
            {
                int selectedIndex = list.SelectedIndex;
                list.Items.Remove(list.SelectedItem);

                if (selectedIndex > list.Items.Count - 1)
                    selectedIndex--;

                list.SelectedIndex = selectedIndex;

                this.needsSaving = true;
            }
        }
        

        /// <summary>
        /// Gives None when the combo has no enum value selected.
        /// </summary>
        private SubscrivedEventType GetSelectedNotificationType()
        {
            return cmbSubscrivedEventType.SelectedValue is SubscrivedEventType ? (SubscrivedEventType)cmbSubscrivedEventType.SelectedValue : SubscrivedEventType.None;
        }

        /// <summary>
        /// True for Player and Staff; every other type, Club included, makes the search look for
        /// clubs.
        /// </summary>
        private bool IsEventTargetPerson()
        {
            var type = GetSelectedNotificationType();
            return type == SubscrivedEventType.Player || type == SubscrivedEventType.Staff;
        }

        /// <summary>
        /// Builds the property menu for Player, Staff or Club, each with its own translation
        /// prefix. Other types return early and leave currentContextMenu as it was. Properties
        /// whose types are in typesToIgnore are handed to the Common helper along with the class.
        /// </summary>
        private void GenerateObjectsPropertiesMenu(SubscrivedEventType tp)
        {

            System.Type baseObjType = null;
            System.Type[] typesToIgnore = new System.Type[] {
                typeof(byte),
                typeof(sbyte),
                typeof(Int16),
                typeof(Int32),
                typeof(System.DateTime),
                typeof(bool)
            };

            string transName = null;

            switch (tp)
            {
                case SubscrivedEventType.Player:
                    baseObjType = typeof(Player);
                    transName = "T_PLAYER_PROPERTY_";
                    break;
                case SubscrivedEventType.Staff:
                    baseObjType = typeof(Staff);
                    transName = "T_STAFF_PROPERTY_";
                    break;
                case SubscrivedEventType.Club:
                    baseObjType = typeof(Club);
                    transName = "T_CLUB_PROPERTY_";
                    break;
                default:
                    break;
            }

            if (baseObjType == null)
                return;

            var menu = new ContextMenu();
            
            // The list mixes string paths and List<object> groups. Sorting by runtime type name in
            // descending order puts System.String before System.Collections.Generic.List, so
            // single properties come before groups.
            List<object> props = Common.GetGameObjectPropertiesHierarchically(baseObjType, typesToIgnore, false, string.Empty).OrderByDescending(p => p.GetType().ToString()).ToList();
            foreach (object p in props)
            {
                MenuItem item = new MenuItem();
                // A single property becomes one item whose Tag holds its path for item_Click; it
                // is skipped when no translated name comes back.
                if (p is string)
                {
                  string langS = Common.GetPropertyInternationalizedName((string)p, transName);
                  if (langS.Equals(string.Empty))
                      continue;
                  item.Header = langS;
                  item.Tag = p;
                }
                else
                {
                  // A group item has a null Tag, so clicks that reach it change nothing. Its
                  // header is the translated first dot-separated part of each entry, and each
                  // entry with a translated name becomes a child holding its full path.
                  item.Tag = null;
                  foreach (var o in ((List<object>)p))
                  {
                    string[] header = ((string)o).Split('.');
                    item.Header = Common.GetPropertyInternationalizedName(header[0], transName);
                    MenuItem item2 = new MenuItem();
                    item2.Click += new RoutedEventHandler(item_Click);
                    if (header.Length < 1)
                    { continue; }
                    else
                    {
                      string langS = Common.GetPropertyInternationalizedName((string)o, transName);
                      if (langS.Equals(string.Empty))
                        continue;
                      item2.Header = langS;
                      item2.Tag = o;
                      item.Items.Add(item2);
                    }
                  }
                  // Groups left with no translated children are not added.
                  if (item.Items.Count == 0)
                      continue;
                }

                if(item.Header != null)
                {
                    item.Click += new RoutedEventHandler(item_Click);
                    menu.Items.Add(item);
                }
            }

            // Replaces the static menu with the one just built.
            currentContextMenu = menu;
        }

        /// <summary>
        /// Opens the selected target in a new tab of the main window, and only when that window is
        /// a mainFrm and a row is selected.
        /// </summary>
        private void listItem_Click(object sender, RoutedEventArgs e)
        {
            object o = Application.Current.TryFindResource("MouseDoubleClick");
            if (Application.Current.MainWindow is mainFrm && (sender as ListBox).SelectedItem != null)
            {
                object item = ((ListBox)sender).SelectedItem;
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem(item, false);
            }
        }
    }
}
