/*
 * Keeps a set of property conditions on game objects and turns the ones that are met into a
 * Notification. AddGameObject and the XML setter fill one list of PropertyValueHolder entries, and
 * CheckEvent reads it. CheckEvent groups the entries by object ID, applies the And/Or rules and
 * marks each fired entry so it is reported once. The list is locked while it is changed or
 * checked. cacheInfo turns the list into placeholder strings for the description texts, and
 * isInfoCached is cleared after every change so those strings are rebuilt on the next read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using System.Windows;

namespace FMRTE_GUI.Pages.NotificationManager {
    public class GenericSubscrivedEvent : SubscrivedEvent {
        [XmlIgnore]
        private List<PropertyValueHolder> listGameObjectsAttributesValues = null;

        /// <summary>
        /// Read-only view of the conditions, or null when there is no list.
        /// </summary>
        [XmlIgnore]
        public ReadOnlyCollection<PropertyValueHolder> Properties {
            get {
                if (listGameObjectsAttributesValues == null) return null;
                return listGameObjectsAttributesValues.AsReadOnly();
            }
        }
        
        /// <summary>
        /// Written to XML as a Conditions element with one Condition item per entry; the setter
        /// replaces the list with a new list copied from the array.
        /// </summary>
        [XmlArray("Conditions")]
        [XmlArrayItem("Condition")]
        public PropertyValueHolder[] SerializedProps {
            get {
                return listGameObjectsAttributesValues.ToArray();
            }
            set {
                listGameObjectsAttributesValues = value.ToList();
            }
        }

        private string DEFAULT_DESCRIPTION_STRING = String.Empty;
        private bool isInfoCached = false;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one starts with EventType
        /// None and an empty list, which SerializedProps may then replace.
        /// </summary>
        public GenericSubscrivedEvent() {
            listGameObjectsAttributesValues = new List<PropertyValueHolder>();
            DEFAULT_DESCRIPTION_STRING = mainFrm.getString("GENERIC_NOTIFICATION_DESCRIPTION");
            EventType = SubscrivedEventType.None;
        }

        public GenericSubscrivedEvent(SubscrivedEventType t) {
            listGameObjectsAttributesValues = new List<PropertyValueHolder>();
            DEFAULT_DESCRIPTION_STRING = mainFrm.getString("GENERIC_NOTIFICATION_DESCRIPTION");
            EventType = t;
        }

        /// <summary>
        /// Empties the conditions and clears the fired and recurrent flags under the list lock, so
        /// a CheckEvent running at the same time sees the list either before or after the reset.
        /// </summary>
        public void ResetEvent() {
            lock (listGameObjectsAttributesValues) {
                listGameObjectsAttributesValues.Clear();
                FiredOnce = false;
                IsRecurrent = false;
                isInfoCached = false;
            }
        }

        /// <summary>
        /// Reads the property's current value through GetObjectProperty. If the object ID and path
        /// are new, a holder is built from that value. If they already exist, only the desired
        /// value, change type and trigger kind of the existing holder are replaced, and the stored
        /// value and property are kept.
        /// </summary>
        internal void AddGameObject(BaseObject p, object desiredValue, string propPath, ValueChangeType changeType, AttributeTriggerKind conditionsKind) {
            lock (listGameObjectsAttributesValues) {
                object objectValue;
                PropertyInfo prop = p.GetObjectProperty(propPath, out objectValue);

                bool isNewItem = false;
                PropertyValueHolder newItem = listGameObjectsAttributesValues.Find(h => h.ObjectID == p.ID && h.PropertyFullPath == propPath);
                if (newItem == null) {
                    isNewItem = true;
                    newItem = new PropertyValueHolder(propPath, objectValue, prop, p.ID, p.GetType(), changeType, conditionsKind);
                    // Clubs are named by ShortName and persons by DisplayedName; other object
                    // types leave ObjectName unset.
                    if (p is Club) newItem.ObjectName = ((Club)p).ShortName;
                    if (p is Person) newItem.ObjectName = ((Person)p).DisplayedName;
                }
                newItem.DesiredValue = desiredValue;
                newItem.TriggerKind = conditionsKind;
                newItem.ChangeType = changeType;

                if (isNewItem) {
                    // add
                    listGameObjectsAttributesValues.Add(newItem);
                }

                isInfoCached = false;
            }
        }

        /// <summary>
        /// Subscribing again (true) resets every holder so old conditions can fire anew;
        /// unsubscribing resets nothing but still drops the cached text.
        /// </summary>
        public override void SubscribedStatusChanged(bool newValue) {
            lock (listGameObjectsAttributesValues) {
                foreach (PropertyValueHolder holder in listGameObjectsAttributesValues) {
                    if (newValue) holder.Reset();
                }

                isInfoCached = false;
            }
        }

        /// <summary>
        /// Returns null if the event has fired and is not recurrent, or is not subscribed.
        /// Otherwise it returns a Notification only when at least one condition fires in this pass.
        /// </summary>
        public override Notification CheckEvent() {
            if (FiredOnce && IsRecurrent == false) return null;
            if (!Subscribed) return null;

            lock (listGameObjectsAttributesValues) {
                Notification toCreate = new Notification();

                listGameObjectsAttributesValues.FindAll(holder => {
                    return !holder.FiredOnce && holder.Complete;
                });


                // And conditions are judged per game object, so conditions on different objects
                // never block each other.
                var GroupedByGameObjects = from p in listGameObjectsAttributesValues group p by p.ObjectID;
                foreach (var gameObject in GroupedByGameObjects) {
                    // The first count is all And conditions; the second is only the completed
                    // ones. They are equal exactly when every And condition is complete, which
                    // includes the case of no And conditions. Example: an object with two And
                    // conditions, one complete, plus one complete Or condition gives 2 against 1,
                    // so only the Or condition fires.
                    var ConditionsAndCount = gameObject.Count(g => g.TriggerKind == AttributeTriggerKind.And);
                    var ConditionsOrCount = gameObject.Count(g => g.TriggerKind == AttributeTriggerKind.And && g.Complete == true);

                    bool allAndConditionsSatisfied = false;
                    if (ConditionsAndCount == ConditionsOrCount) {
                        allAndConditionsSatisfied = true;
                    }

                    foreach (PropertyValueHolder h in gameObject) {
                        // A holder that has fired is skipped until it is reset, so each condition
                        // is reported at most once per subscription.
                        if (h.FiredOnce == true) continue;

                        if (h.Complete) {
                            if (h.TriggerKind == AttributeTriggerKind.Or || allAndConditionsSatisfied) {
                                toCreate.ChangedProperties.Add(new EventPropertyChangedInfo(h));
                                h.FiredOnce = true;
                            }
                        }
                    }
                }

                // The manager saves data after the holders' FiredOnce flags are set; an empty pass
                // returns null and saves nothing.
                if (toCreate.ChangedProperties.Count > 0) {
                    toCreate.Date = this.Date;
                    // Comparing all conditions with the fired ones picks the "including" or "at
                    // least" wording of the short text.
                    int NUM_OF_RAW_PROPS = GetNumberOfRawProperties();
                    int NUM_OF_NOTIFICATION_PROPS = toCreate.ChangedProperties.Count;

                    toCreate.Description = GenerateNotificationShortDesc(NUM_OF_RAW_PROPS, NUM_OF_NOTIFICATION_PROPS);
                    toCreate.OriginatedEvent = this;
                    toCreate.OriginatedEventType = EventType;
                    toCreate.OriginatedEventID = EventID;
                    SubscrivedEventsManager.getInstance().SaveData();
                    return toCreate;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds an unread notification whose text is the current description followed by the
        /// given number and "(s)".
        /// </summary>
        private Notification GetNotification(int num) {
            Notification n = new Notification() {
                Date = this.Date,
                Description = this.Description + num + "(s)",
                IsReaded = false
            };

            return n;
        }

        /// <summary>
        /// Counts distinct object IDs; the anonymous projection does not change the count.
        /// </summary>
        public int GetNumberOfGameObjects() {
            return Properties.GroupBy(prop => prop.ObjectID).Select(GameObjects => new { GameObjects }).Count();
        }

        /// <summary>
        /// Gives -1 for an empty list; cacheInfo looks the ID up only when exactly one object is
        /// involved.
        /// </summary>
        private int GetFirstGameObjectID() {
            var props = this.Properties;
            if (props.Count > 0) {
                return props[0].ObjectID;
            } else {
                return -1;
            }
        }

        public int GetNumberOfRawProperties() {
            int count = Properties.Count;
            return count;
        }

        /// <summary>
        /// Counts distinct property paths, so one property watched on three players counts as one
        /// condition.
        /// </summary>
        public int GetNumberOfProperties() {
            return Properties.GroupBy(prop => prop.PropertyFullPath).Select(PropsGroup => new { PropsGroup }).Count();
        }

        /// <summary>
        /// Placeholder values filled by cacheInfo and shared by Description and both description
        /// generators.
        /// </summary>
        String NUM_CONDITIONS = String.Empty;
        String CONDITIONS_PLURAL_SINGULAR = String.Empty;
        String ITEMS_NUMBER_OR_NAME = String.Empty;
        String ITEMS_TYPE_OR_NOTHING = String.Empty;

        private void cacheInfo() {
            int id = GetFirstGameObjectID();

            int num_conditions = GetNumberOfProperties();
            int num_items = GetNumberOfGameObjects();

            NUM_CONDITIONS = Convert.ToString(num_conditions);
            ITEMS_TYPE_OR_NOTHING = String.Empty;
            ITEMS_NUMBER_OR_NAME = String.Empty;

            if (num_conditions == 1) {
                CONDITIONS_PLURAL_SINGULAR = mainFrm.getString("CONDITION").ToLower();
            } else {
                CONDITIONS_PLURAL_SINGULAR = mainFrm.getString("_CONDITIONS").ToLower();
            }

            // For one Player or Staff object, the players list is searched first and then
            // non-playing staff, for the display name.
            if (num_items == 1 && (EventType == SubscrivedEventType.Player || EventType == SubscrivedEventType.Staff)) {
                Person o = ObjectManager.Players.Find(p => p.ID == id);
                if (o == null) o = ObjectManager.NonPlayingStaff.Find(p => p.ID == id);
                if (o != null) ITEMS_NUMBER_OR_NAME = o.DisplayedName;
            } else if (num_items == 1 && EventType == SubscrivedEventType.Club) {
                Club c = ObjectManager.Clubs.Find(cur => cur.ID == id);
                if (c != null) ITEMS_NUMBER_OR_NAME = c.ToString();
            } else {
                ITEMS_NUMBER_OR_NAME = String.Empty;
            }

            // When no name was found (several objects, another event type or a failed lookup), the
            // object count is used with a lower-case type word. Example: three players give "3"
            // and the lowered PLAYER(S) text.
            if (ITEMS_NUMBER_OR_NAME.Equals(String.Empty, StringComparison.InvariantCultureIgnoreCase)) {
                ITEMS_NUMBER_OR_NAME = Convert.ToString(num_items);
                if (EventType == SubscrivedEventType.Player) {
                    ITEMS_TYPE_OR_NOTHING = mainFrm.getString("PLAYER(S)").ToLower();
                } else if (EventType == SubscrivedEventType.Staff) {
                    ITEMS_TYPE_OR_NOTHING = mainFrm.getString("STAFF").ToLower();
                } else if (EventType == SubscrivedEventType.Club) {
                    ITEMS_TYPE_OR_NOTHING = mainFrm.getString("CLUB(S)").ToLower();
                }
            }

            isInfoCached = true;
        }

        /// <summary>
        /// The status word is chosen on each read, while the other placeholders come from the cache
        /// and are rebuilt only after a change.
        /// </summary>
        public override string Description {
            get {
                String statusString = String.Empty;
                if (Subscribed) {
                    statusString = mainFrm.getString("SUBSCRIBED");
                } else {
                    statusString = mainFrm.getString("UNSUBSCRIBED");
                }

                if (!isInfoCached) cacheInfo();

                String desc = DEFAULT_DESCRIPTION_STRING;
                desc = desc.Replace("@NUM_CONDITIONS@", NUM_CONDITIONS ?? String.Empty);
                desc = desc.Replace("@ITEMS_NUMBER_OR_NAME@", ITEMS_NUMBER_OR_NAME ?? String.Empty);
                desc = desc.Replace("@ITEMS_TYPE_OR_NOTHING@", ITEMS_TYPE_OR_NOTHING ?? String.Empty);
                desc = desc.Replace("@STATUS@", statusString ?? String.Empty);
                return desc;
            }
        }

        /// <summary>
        /// Long text: the lowered "including" or "at least" wording, then the hint text, with a
        /// re-subscribe note only when subscribed and fewer conditions fired than exist.
        /// </summary>
        public String GenerateNotificationFullDesc(int NUM_OF_RAW_PROPS, int NUM_OF_NOTIFICATION_PROPS) {
            if (!isInfoCached) cacheInfo();

            string desc = mainFrm.getString("_GENERATE_NOTIFICATION_FULL_DESC");
            if (NUM_OF_RAW_PROPS == NUM_OF_NOTIFICATION_PROPS) {
                desc = desc.Replace("@NUM_PLURAL_FORMAT@", mainFrm.getString("__INCLUDING").ToLower());
            } else {
                desc = desc.Replace("@NUM_PLURAL_FORMAT@", mainFrm.getString("_AT_LEAST").ToLower());
            }

            desc = desc.Replace("@ITEMS_NUMBER_OR_NAME@", ITEMS_NUMBER_OR_NAME ?? String.Empty);
            desc = desc.Replace("@ITEMS_TYPE_OR_NOTHING@", ITEMS_TYPE_OR_NOTHING ?? String.Empty);
            desc = desc.Replace("@CONDITIONS_PLURAL_SINGULAR@", CONDITIONS_PLURAL_SINGULAR ?? String.Empty);

            desc = desc + Environment.NewLine + Environment.NewLine;
            desc += mainFrm.getString("_GMSF_HINT");
            if (Subscribed && NUM_OF_RAW_PROPS != NUM_OF_NOTIFICATION_PROPS) {
                desc = desc + Environment.NewLine + Environment.NewLine;
                desc += mainFrm.getString("____NOTE:");
                desc += Environment.NewLine;
                desc += mainFrm.getString("____RETURN_SUBSCRIBE_MSG");
                // The @___NEW_FOUND@ replacement runs only inside this branch, because the
                // placeholder comes from the appended note text.
                desc = desc.Replace("@___NEW_FOUND@", mainFrm.getString("___NEW_FOUND").ToLower());
            }

            return desc;
        }

        /// <summary>
        /// Short text stored on each Notification; unlike the long text, it leaves the "including"
        /// or "at least" wording in its original case.
        /// </summary>
        private String GenerateNotificationShortDesc(int NUM_OF_RAW_PROPS, int NUM_OF_NOTIFICATION_PROPS) {
            if (!isInfoCached) cacheInfo();

            string desc = mainFrm.getString("_ONE_CONDITIONS_MET");
            if (NUM_OF_RAW_PROPS == NUM_OF_NOTIFICATION_PROPS) {
                desc = desc.Replace("@NUM_PLURAL_FORMAT@", mainFrm.getString("__INCLUDING"));
            } else {
                desc = desc.Replace("@NUM_PLURAL_FORMAT@", mainFrm.getString("_AT_LEAST"));
            }

            desc = desc.Replace("@NUM_CONDITIONS@", NUM_CONDITIONS ?? String.Empty);
            desc = desc.Replace("@CONDITIONS_PLURAL_SINGULAR@", CONDITIONS_PLURAL_SINGULAR ?? String.Empty);
            desc = desc.Replace("@ITEMS_NUMBER_OR_NAME@", ITEMS_NUMBER_OR_NAME ?? String.Empty);
            desc = desc.Replace("@ITEMS_TYPE_OR_NOTHING@", ITEMS_TYPE_OR_NOTHING ?? String.Empty);
            return desc;
        }

        /// <summary>
        /// Keeps only the holders whose ReAssign returns true for the current EventType and stores
        /// them as a new list; the cache is cleared first, so the next read rebuilds it even when
        /// the list is null.
        /// </summary>
        internal void ReAssignAllConditions() {
            isInfoCached = false;
            if (listGameObjectsAttributesValues == null) return;

            listGameObjectsAttributesValues = listGameObjectsAttributesValues.FindAll(p => {
                return p.ReAssign(this.EventType);
            });
        }
    }
}
