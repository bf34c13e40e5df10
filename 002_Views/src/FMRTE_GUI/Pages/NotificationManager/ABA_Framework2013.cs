/*
 * Keeps the list of subscribed events for the current save game, stores it as XML in that save's
 * folder, and polls it on a background worker that turns events into notifications. One shared
 * manager owns the list. The add, remove, find, save and load paths take lock(events), and the
 * worker checks a copy, so callers can change the list while a check pass runs. StartWorker loads
 * the events and notifications on the worker thread, then repeats a check every ten seconds until
 * StopWorker, a save change or a closed session ends it. Each add or remove rewrites the whole
 * file, and WonderkidEvent is one event kind that reports players newly flagged as wonderkids.
 */
using FMRTE_Framework.DataManagment;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using System.Threading;
using FMRTE_Framework.GameObjects;
using System.Windows;

#region subscrivedEvents




namespace FMRTE_GUI.Pages.NotificationManager
{
    /// <summary>
    /// The XmlRoot name here matches the root that GetSerializer passes, but the file holds a
    /// List&lt;SubscrivedEvent&gt;, not this class.
    /// </summary>
    [XmlRoot("SubscribedEvents")]
    public class SubscrivedEventsManager
    {
        /// <summary>
        /// Shared between callers and the worker thread. Guard it with lock(events) and never
        /// replace the instance, since the lock is taken on this object; loading copies into it
        /// instead.
        /// </summary>
        List<SubscrivedEvent> events = null;
        /// <summary>
        /// Loop condition for CheckEvents, set true by StartWorker and false by StopWorker; one
        /// flag serves whichever worker is current.
        /// </summary>
        bool running = false;
        NotificationsManager notificationManager = null;
        BackgroundWorker worker = null;

        public SubscrivedEventsManager()
        {
            events = new List<SubscrivedEvent>();
            notificationManager = NotificationsManager.getInstance();
        }

        private static SubscrivedEventsManager _instance = null;
        /// <summary>
        /// The first call creates the manager, and later calls return that same object.
        /// </summary>
        public static SubscrivedEventsManager getInstance()
        {
            if (_instance == null)
            {
                _instance = new SubscrivedEventsManager();
            }
            return _instance;
        }
        #region worker
        public bool IsWorkerRunning()
        {
            if (worker == null)
            {
                return false;
            }
            return worker.IsBusy;
        }

        /// <summary>
        /// Any previous worker is stopped first. StopWorker clears running, so running must be set
        /// true again before RunWorkerAsync, or the do-while loop would end after one pass.
        /// </summary>
        public void StartWorker()
        {
            if (worker != null)
            {
                StopWorker();
            }
            worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(CheckEvents);
            worker.WorkerSupportsCancellation = true;
            running = true;
            worker.RunWorkerAsync();

        }
        public void StopWorker()
        {
            try
            {
                if (worker == null)
                    return;
                worker.DoWork -= new DoWorkEventHandler(CheckEvents);
                // CheckEvents reads CancellationPending of its own worker together with the running
                // flag set next, so this loop ends even if another worker starts at once.
                worker.CancelAsync();
                running = false;
                worker.Dispose();
            }
            finally
            {

            }
        }
        #endregion

        /// <summary>
        /// For save game 12 this gives the base directory followed by Saved
        /// Games\12\saved_notifications.xml, so each save keeps its own event file.
        /// </summary>
        private string GetSettingsFilePath()
        {
            return AppDomain.CurrentDomain.BaseDirectory + "\\Saved Games\\" + FMRTE_Framework.GameObjects.Global.CurrentSaveGame + "\\saved_notifications.xml";

        }
        /// <summary>
        /// Runs on the worker thread. The save ID and in-game date read at the start fix which save
        /// this loop serves, and a different save or a session that is no longer open ends it at
        /// once. A pass runs only while the in-game year is not 1900 and the date is fewer than
        /// five whole days past the starting date: started on 1 March, a read of 5 March gives 4
        /// and checks, while 6 March gives 5 and skips. Errors inside a pass are logged and the
        /// loop goes on.
        /// </summary>
        public void CheckEvents(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                int saveGameID = FMRTE_Framework.GameObjects.Global.CurrentSaveGame;
                DateTime inGameDate = FMRTE_Framework.GameObjects.Global.IngameDate;

                // Replaces the in-memory list with the current save's file before the first pass;
                // if loading fails, the list stays empty.
                LoadData();
                NotificationsManager.getInstance().LoadData();
                do
                {
                    try
                    {
                        if (FMRTE_Framework.GameObjects.Global.CurrentSaveGame != saveGameID || FMDataContext.State != SessionState.Open)
                            return;

                        DateTime d = FMRTE_Framework.GameObjects.Global.IngameDate;
                        if (d.Year != 1900 && d.Subtract(inGameDate).Days < 5)
                        {
                            List<SubscrivedEvent> currentEvents;
                            // The copy lets CheckEvent calls run without holding the lock, so the
                            // list can change during a pass.
                            lock (events)
                            {
                                currentEvents = events.ToList();
                            }
                            foreach (SubscrivedEvent evt in currentEvents)
                            {

                                Notification notification = null;

                                // The session state is tested again for each event because it can
                                // close during a pass; each event adds at most one notification
                                // per pass.
                                if (FMDataContext.State == SessionState.Open && evt.Subscribed && (notification = evt.CheckEvent()) != null)
                                {
                                    notificationManager.AddNotification(notification);
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {

                        mainFrm.createErrorLog(ex);

                    }
                    try
                    {
                        // Cancellation is only seen after this sleep, so stopping can take up to
                        // ten seconds.
                        Thread.Sleep(10 * 1000);
                    }
                    catch
                    {

                    }
                }
                while (running && (bw == null || !bw.CancellationPending));
            }
            catch
            {

            }

        }

        /// <summary>
        /// EventType None is rejected before the duplicate test because Contains relies on the
        /// event's own equality. A duplicate is ignored, but the file is still rewritten.
        /// </summary>
        public void AddEvent(SubscrivedEvent evt)
        {
            if (evt.EventType == SubscrivedEventType.None)
            {
                throw new Exception("Event type is not correctly set and thus is not comparable");
            }

            lock (events)
            {
                if (!events.Contains(evt))
                    events.Add(evt);
            }
            this.SaveData();

        }

        public void RemoveEvent(SubscrivedEvent evt)
        {
            lock (events)
            {
                events.Remove(evt);
            }
            this.SaveData();
        }

        /// <summary>
        /// Events not in the list are skipped, and the file is written once after all removals.
        /// </summary>
        public void RemoveEvents(IEnumerable<SubscrivedEvent> eventsToRemove)
        {
            lock (events)
            {
                foreach (SubscrivedEvent se in eventsToRemove)
                    events.Remove(se);
            }

            this.SaveData();
        }


        /// <summary>
        /// A view of the live list, not a copy; reading it does not take the lock.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<SubscrivedEvent> SubscrivedEvents
        {
            get
            {
                return events.AsReadOnly();
            }
        }

        internal bool ContainsEvent(SubscrivedEvent evt)
        {
            bool r;
            lock (events)
            {
                r = events.Contains(evt);
            }
            return r;
        }

        private static XmlSerializer _serializer = null;
        private static readonly object _serializerLock = new object();

        /// <summary>
        /// Built once and shared by save and load, so both use the SubscribedEvents root; the lock
        /// stops two threads from building it at the same time.
        /// </summary>
        private static XmlSerializer GetSerializer()
        {
            lock (_serializerLock)
            {
                if (_serializer == null)
                    _serializer = new XmlSerializer(typeof(List<SubscrivedEvent>), new XmlRootAttribute("SubscribedEvents"));
                return _serializer;
            }
        }

        /// <summary>
        /// Serializes under the list's lock so the list cannot change mid-write. If the folder or
        /// file cannot be written, it shows an error box, logs the exception and returns false.
        /// </summary>
        bool saveToXML(string path)
        {
            try
            {
                // The same serializer and root name are used as in loadFromXML, or saved files
                // cannot be read back.
                XmlSerializer serializer = GetSerializer();

                // Creates the per-save folder on the first save for that game.
                if (!(new FileInfo(path).Directory.Exists))
                    new FileInfo(path).Directory.Create();

                using (TextWriter writer = new StreamWriter(path))
                {

                    lock (events)
                    {
                        serializer.Serialize(writer, events);
                        writer.Close();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bookmarks: Could not save subscribed events. " + Environment.NewLine + "Error: " + ex.Message + Environment.NewLine + Environment.NewLine + "Please ensure you are running TRWE as an administrator.", "Subscribed Events Save", MessageBoxButton.OK, MessageBoxImage.Error);

                mainFrm.createErrorLog(ex);


                return false;
            }

        }

        /// <summary>
        /// The list is cleared first, so a missing file, content of another type or a read error
        /// leaves no events; only a complete read returns true.
        /// </summary>
        bool loadFromXML(string path)
        {

            try
            {
                lock (events)
                {
                    events.Clear();
                }
                if (!(new FileInfo(path).Exists))
                    return false;

                XmlSerializer serializer = GetSerializer();
                using (TextReader reader = new StreamReader(path))
                {
                    object eventsO = serializer.Deserialize(reader);
                    reader.Close();
                    if (eventsO == null || !(eventsO is List<SubscrivedEvent>))
                        return false;

                    List<SubscrivedEvent> lista = (List<SubscrivedEvent>)eventsO;
                    // Generic events are fixed up before they are published into the shared list.
                    FixLoadedData(lista);

                    // The deserialized items are copied into the existing list.
                    lock (events)
                    {
                        events.Clear();
                        events.AddRange(lista);
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Subscribed Events: Could not load subscribed events. " + Environment.NewLine + "Error: " + ex.Message + Environment.NewLine + Environment.NewLine + "Please ensure you are running TRWE as an administrator.", "Subscribed Events Save", MessageBoxButton.OK, MessageBoxImage.Error);

                mainFrm.createErrorLog(ex);

                return false;
            }
        }

        /// <summary>
        /// The success flag is discarded; failures show only through saveToXML's message box and
        /// the error log.
        /// </summary>
        public void SaveData()
        {
            bool _success = this.saveToXML(this.GetSettingsFilePath());
        }

        public void LoadData()
        {
            bool _success = this.loadFromXML(this.GetSettingsFilePath());

        }

        /// <summary>
        /// Only GenericSubscrivedEvent items get ReAssignAllConditions; other kinds stay as
        /// deserialized.
        /// </summary>
        private void FixLoadedData(List<SubscrivedEvent> lista)
        {
            foreach (SubscrivedEvent se in lista)
            {
                if (se is GenericSubscrivedEvent)
                {
                    ((GenericSubscrivedEvent)se).ReAssignAllConditions();
                }
            }
        }

        /// <summary>
        /// Returns the first event with the given EventID, or null when none matches.
        /// </summary>
        internal SubscrivedEvent GetEventByID(long id)
        {
            SubscrivedEvent result = null;
            lock (events)
            {
                result = events.Find(e => e.EventID == id);
            }
            return result;
        }
    }

    /// <summary>
    /// Reports, as one notification per check, how many players have newly become wonderkids since
    /// they were last seen.
    /// </summary>
    public class WonderkidEvent : SubscrivedEvent
    {

        /// <summary>
        /// IDs present at the baseline or already reported. The list only grows, so a player who
        /// loses and regains the flag is not reported again.
        /// </summary>
        List<int> wonderKids = null;

        /// <summary>
        /// The wonderkids present at creation (or at the first check, if none could be read then)
        /// are taken as already known, so only later arrivals are reported.
        /// </summary>
        public WonderkidEvent()
        {
            this.IsRecurrent = true;
            this.wonderKids = GetCurrentWonderKids();
        }

        /// <summary>
        /// Returns null rather than an empty list while player data is not loaded, which CheckEvent
        /// treats as unable to tell yet.
        /// </summary>
        private List<int> GetCurrentWonderKids()
        {
            if (ObjectManager.Players != null)
                return ObjectManager.Players.Where(player => player.IsWonderKid).Select(p => p.ID).ToList();
            return null;

        }

        public override void SubscribedStatusChanged(bool newValue)
        {

        }

        public override Notification CheckEvent()
        {

            // The constructor sets IsRecurrent to true, so unless it is changed later this guard
            // never stops the event.
            if (this.FiredOnce && !this.IsRecurrent)
            {
                return null;
            }
            if (!this.Subscribed)
            {
                return null;
            }

            List<int> myActualWonderKids = this.GetCurrentWonderKids();
            if (myActualWonderKids == null)
                return null;
            // The first successful read becomes the baseline and reports nothing.
            if (this.wonderKids == null)
            {
                this.wonderKids = myActualWonderKids;
                return null;
            }

            // With known {1,2} and current {2,3,4}, fresh is {3,4}: the notification counts 2, and
            // its Objects is the full known list {1,2,3,4}, not only the new IDs.
            List<int> freshList = myActualWonderKids.FindAll(p => !this.wonderKids.Contains(p));



            if (freshList != null && freshList.Count > 0)
            {
                this.wonderKids.AddRange(freshList);
                this.wonderKids = wonderKids.Distinct().ToList();
                Notification n = this.GetNotification(freshList.Count);
                n.Objects = this.wonderKids;
                return n;
            }

            return null;
        }

        /// <summary>
        /// Date is the event's own Date, not the in-game date, and NUMWONDERKIDS in the localized
        /// text becomes the count.
        /// </summary>
        private Notification GetNotification(int num)
        {
            return new Notification()
            {
                Date = this.Date,
                Description = mainFrm.getString("notificationDescriptionWonderkid").Replace("NUMWONDERKIDS", num + ""),
                IsReaded = false,
                OriginatedEvent = this,
                OriginatedEventType = this.EventType,
                OriginatedEventID = this.EventID
            };

        }

        /// <summary>
        /// Fills the {DateStamp} and {SubscribedString} placeholders of the localized template with
        /// the event's short date and its localized subscribed state.
        /// </summary>
        public override string Description
        {
            get
            {
                string star = this.Date.ToShortDateString();
                string subscribed = string.Empty;
                if (Subscribed)
                    subscribed = mainFrm.getString("LT__Field__Subscribed");
                else
                    subscribed = mainFrm.getString("LT__Field__NotSubscribed");

                string result = mainFrm.getString("NMCheckWonderkids");
                result = result.Replace("{DateStamp}", star ?? string.Empty);
                result = result.Replace("{SubscribedString}", subscribed ?? string.Empty);
                return result;
            }

        }


        public List<int> WonderKids
        {
            get
            {
                // Returns the stored list itself, so items added while loading are kept.
                return this.wonderKids;
            }
            set
            {
                wonderKids = value;
            }
        }
    }


    #endregion
}
