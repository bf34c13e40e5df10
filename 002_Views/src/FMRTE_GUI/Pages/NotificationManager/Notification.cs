/*
 * Notification holds one alert: its in-game date, target IDs, changed properties and the ID of the
 * event that produced it. NotificationsManager is a singleton that owns the notification list,
 * saves it to one XML file per save game and keeps the main form's unread count current. Adding
 * and removing items is queued on the WPF dispatcher, so the change lands later on the UI thread,
 * and each change rewrites the whole file. Marking a notification read refreshes the count and
 * saves straight away. LoadData raises isLoading while reading so that saves triggered during
 * deserialization are skipped.
 */
using FMRTE_GUI.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Serialization;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using Hardcodet.Wpf.TaskbarNotification;

namespace FMRTE_GUI.Pages.NotificationManager
{
    /// <summary>
    /// One alert shown in the notification list; bound views only see Description and IsReaded
    /// changes, as only those setters raise PropertyChanged.
    /// </summary>
    public class Notification : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing delegate for the explicit event accessors below; NotifyPropertyChanged raises
        /// it.
        /// </summary>
        private PropertyChangedEventHandler _PropertyChanged = null;

        private string _description;
        private DateTime _date;
        private List<int> _objects;
        private List<EventPropertyChangedInfo> _changedProperties;
        /// <summary>
        /// Cache filled on first read of OriginatedEvent. It is not serialized, so after loading
        /// from XML it stays null until it is looked up by OriginatedEventID.
        /// </summary>
        private SubscrivedEvent _originatedEvent = null;
        private SubscrivedEventType _eventType;
        private Int64 _eventID;
        private bool _isReaded;

        /// <summary>
        /// XmlSerializer also calls this constructor, so when loading, these defaults (current
        /// in-game date, empty lists, unread) are overwritten by the saved values.
        /// </summary>
        public Notification()
        {
            this._isReaded = false;
            this._description = "";
            this.Date = Global.IngameDate;
            this.Objects = new List<int>();
            this.ChangedProperties = new List<EventPropertyChangedInfo>();
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _PropertyChanged += value; }
            remove { _PropertyChanged -= value; }
        }

        /// <summary>
        /// Data associada à notificação
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// Lista de IDs de jogadores ou staffs alvos da notificação.
        /// </summary>
        public List<int> Objects
        {
            get { return _objects; }
            set { _objects = value; }
        }

        /// <summary>
        /// Lista de propriedades alígeras da notifiação.
        /// </summary>
        public List<EventPropertyChangedInfo> ChangedProperties
        {
            get { return _changedProperties; }
            set { _changedProperties = value; }
        }

        /// <summary>
        /// Tipo de evento que ativou a notificação. GENERIC/WK/AWARD/AGING/INJURY
        /// </summary>
        public SubscrivedEventType OriginatedEventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// Id do evento que ativou a notificação.
        /// </summary>
        public Int64 OriginatedEventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        /// <summary>
        /// Evento que ativou a notificação.
        /// Load lazy em acesso do que foi salvo em XML
        /// </summary>
        [XmlIgnore]
        public SubscrivedEvent OriginatedEvent
        {
            get
            {
                // If GetEventByID returns null the cache stays null, and the lookup is repeated on
                // every later read.
                if (_originatedEvent == null) {
                    _originatedEvent = SubscrivedEventsManager.getInstance().GetEventByID(OriginatedEventID);
                }
                return _originatedEvent;
            }
            set
            {
                _originatedEvent = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }

        public bool IsReaded
        {
            get
            {
                return this._isReaded;
            }
            set
            {
                // Returning early when nothing changes skips a redundant notify, count refresh and
                // full-file save.
                if (value == this.IsReaded)
                    return;
                this._isReaded = value;
                this.NotifyPropertyChanged("IsReaded");
                // The count refresh is queued on the dispatcher, but SaveData runs at once. During
                // LoadData, isLoading makes that save a no-op when the serializer sets this
                // property.
                NotificationsManager.getInstance().UpdateUI_NumberNotificationsUnread();
                NotificationsManager.getInstance().SaveData();
            }
        }

        public string HeaderDescription
        {
            get
            {
                // Derived only from Date, and Date raises no PropertyChanged, so a bound header
                // won't refresh if Date is reassigned.
                return Date.ToShortDateString();
            }
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (_PropertyChanged != null)
                _PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Compõe a descrição longa da notiificação recuperada do evento que a originou.
        /// Descrição do jogador ou User Control descrevendo os atributos alterados, no caso
        /// de eventos genéricos.
        /// </summary>
        public string LongDescription
        {
            get
            {
                // A missing event means it was removed. Reading this getter then queues removal of
                // this notification, so a UI read can shrink the list, and it returns an empty
                // string.
                if (OriginatedEvent == null)
                {
                    NotificationsManager.getInstance().RemoveNotification(this);
                    return string.Empty;
                }

                if (this.OriginatedEvent is GenericSubscrivedEvent)
                {
                    // The event's raw property count and this notification's changed-property
                    // count are both handed to GenerateNotificationFullDesc.
                    int NumberOfRawProperties = ((GenericSubscrivedEvent)OriginatedEvent).GetNumberOfRawProperties();
                    int NumberOfChangeProperties = ChangedProperties.Count;

                    string str = mainFrm.getString("description_notification_generic_event");

                    // The text is the localized header, then the short date, then a blank line
                    // before the body.
                    str = str + Date.ToShortDateString() + "\r\n\r\n";

                    // Atribui a descrição completa com todos os atributos do jogador
                    return str + ((GenericSubscrivedEvent)OriginatedEvent).GenerateNotificationFullDesc(NumberOfRawProperties, NumberOfChangeProperties);
                }
                else if (this.OriginatedEvent is WonderkidEvent)
                {
                    if (Objects == null)
                        return "ERROR";

                    // The count of target IDs fills the "{0}" placeholder. For example, three IDs
                    // turn "{0}" into "3".
                    int i = Objects.Count;
                    string str = mainFrm.getString("description_notification_generic_event");

                    str = str + Date.ToShortDateString() + "\r\n\r\n";

                    string str2;

                    str2 = mainFrm.getString("notification_number_players_wonderkids");
                    str2 = str2.Replace("{0}", "" + i);
                    str2 = str2 + "\r\n\r\n" + mainFrm.getString("notification_CTRL_instructions");

                    return str + str2;
                }

                // Any other event type yields this fixed text instead of a description.
                return "event_without_description";
            }
        }        
    } // Notification


    /// <summary>
    /// Process-wide owner of the notification list, the tray icon and the XML persistence.
    /// </summary>
    public class NotificationsManager
    {
        /// <summary>
        /// Adiciona uma notifição na lista exibida na tela.
        /// </summary>
        /// <param name="n">Notificação.</param>
        public void AddNotification(Notification n)
        {
            // All three calls post to the dispatcher at Normal priority, which runs them in order.
            // The add finishes before the count is recounted and the balloon shown.
            AddOnDispatcherThread(n);
            UpdateUI_NumberNotificationsUnread();
            ShowBallon(n);
        }

        internal void RemoveNotification(Notification n)
        {
            RemoveOnDispatcherThread(n);
            // IsReaded is read at call time, and the count only changes if an unread item leaves.
            // The queued refresh runs after the queued removal.
            if (!n.IsReaded)
                UpdateUI_NumberNotificationsUnread();
        }

        private void ShowBallon(Notification n)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                   (DispatcherOperationCallback)delegate
                   {
                       MyNotifyIcon.ShowBalloonTip(
                           mainFrm.getString("notifications"),
                                n.Description, Hardcodet.Wpf.TaskbarNotification.BalloonIcon.Info);
                       // Passing false sends -1 to the main form instead of an unread count.
                       UpdateUI(false);
                       return null;
                   }, null);
        }

        private static NotificationsManager _instance = null;
        /// <summary>
        /// Field initializers run on the first getInstance call, which builds the main form
        /// reference and a tray icon.
        /// </summary>
        private mainFrm mainForm = mainFrm.GetInstance();
        private TaskbarIcon MyNotifyIcon = new TaskbarIcon();
        private Samples.FancyBalloon balloon = new Samples.FancyBalloon();

        /// <summary>
        /// Static although the manager is a singleton. The constructor and loadFromXML both replace
        /// this reference.
        /// </summary>
        static ObservableCollection<Notification> notifications;
        bool isLoading = false;
        private static System.Xml.Serialization.XmlSerializer _xmlSerializer = null;

        private static System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            // Built once and reused. Save and load share it, so both use the root element
            // "Notifications".
            if (_xmlSerializer == null)
                _xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ObservableCollection<Notification>), new System.Xml.Serialization.XmlRootAttribute("Notifications"));
            return _xmlSerializer;
        }

        public NotificationsManager()
        {
            notifications = new ObservableCollection<Notification>();
        }

        /// <summary>
        /// Singleton do NotificationsManager
        /// </summary>
        /// <returns>Instância do NotificationsManager</returns>
        public static NotificationsManager getInstance()
        {
            // Created on first call; every later call returns the same instance.
            if (_instance == null)
                _instance = new NotificationsManager();
            return _instance;
        }

        /// <summary>
        /// Lista de notificações.
        /// </summary>
        public ObservableCollection<Notification> Notifications
        {
            get { return NotificationsManager.notifications; }
        }

        #region Métodos para adição e remoção de eventos (Thread Safe)
        private void AddOnDispatcherThread(Notification n)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                   (DispatcherOperationCallback)delegate
                   {
                       // The add runs on the UI thread and is then written to disk, so every
                       // queued add rewrites the whole file.
                       lock (NotificationsManager.notifications)
                       {
                           NotificationsManager.notifications.Add(n);
                       }
                       SaveData();
                       return null;
                   }, null);
        }

        private void RemoveOnDispatcherThread(Notification n)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                   (DispatcherOperationCallback)delegate
                   {
                       lock (NotificationsManager.notifications)
                       {
                           NotificationsManager.notifications.Remove(n);
                       }
                       SaveData();
                       return null;
                   }, null);
        }
        #endregion

        #region Save/Load data
        private string GetSettingsFilePath()
        {            
             // The folder is keyed by the current save game. For example, save "career1" maps to
             // BaseDirectory + \Notifications\career1\Notifications.xml.
             return AppDomain.CurrentDomain.BaseDirectory + @"\Notifications\" + Global.CurrentSaveGame + @"\Notifications.xml";            
        }

        /// <summary>
        /// Serializa a lista de notificações no arquivo.
        /// </summary>
        /// <param name="path">Caminho do arquivo.</param>
        /// <returns>True em caso de serialização sem erros</returns>
        private bool saveToXML(string path)
        {
            try
            {
                // loadFromXML reads with this same serializer and root name "Notifications", so
                // saved files load.
                System.Xml.Serialization.XmlSerializer xmlSerializer = GetXmlSerializer();

                FileInfo fInfo = new FileInfo(path);
                DirectoryInfo dInfo = fInfo.Directory;
                // The per-save folder is created on the first save for that game.
                if (!dInfo.Exists)
                {
                    fInfo.Directory.Create();
                }

                using (System.IO.TextWriter writer = new System.IO.StreamWriter(path))
                {
                    lock(notifications)
                    {
                        // The whole collection is written under the lock, replacing the previous
                        // file contents.
                        xmlSerializer.Serialize(writer, notifications);
                        writer.Close();
                    }
                    
                }

                return true;
            }
            catch (Exception e)
            {
                // On failure the user sees a localized error and the exception is logged. The
                // false result is not checked by SaveData.
                MessageBox.Show(mainFrm.getString("description_notification_error_save") + Environment.NewLine + mainFrm.getString("error_desc") + e.Message + Environment.NewLine + Environment.NewLine + mainFrm.getString("restart_fmrte_notification"), mainFrm.getString("error_caption"), MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(e);
                return false;
            }

        }

        /// <summary>
        /// Desserializa o objeto a partir do XML.
        /// </summary>
        /// <param name="path">Caminho do arquivo.</param>
        /// <returns>True em caso de desserialização sem erros</returns>
        private bool loadFromXML(string path)
        {
            // Load your class from XML file
            try
            {
                // A missing file is not an error: it returns false and leaves the list that
                // LoadData just cleared empty.
                if (!new System.IO.FileInfo(path).Exists)
                {
                    return false;
                }

                System.Xml.Serialization.XmlSerializer xmlSerializer = GetXmlSerializer();

                using (System.IO.TextReader tr = new System.IO.StreamReader(path))
                {
                    // DTD processing is prohibited and no resolver is set, so the reader fetches
                    // no external entities.
                    object eventsObject = xmlSerializer.Deserialize(XmlReader.Create(tr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));

                    tr.Close();
                    // A null or wrong-typed root leaves the current list untouched.
                    if (eventsObject == null || !(eventsObject is ObservableCollection<Notification>))
                        return false;

                    ObservableCollection<Notification> list = (ObservableCollection<Notification>)eventsObject;

                    // The static reference is replaced instead of being filled. Callers holding
                    // the old collection from Notifications must read the property again to see
                    // loaded items.
                    notifications = list;
                }

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("description_notification_error_load" + Environment.NewLine + "error_desc" + e.Message + Environment.NewLine + Environment.NewLine + "restart_fmrte_notification", "error_caption", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(e);
                return false;
            }
        }

        /// <summary>
        /// Salva no arquivo de notificações o estado atual do NotificationsManager. 
        /// </summary>
        public void SaveData()
        {
            // Skipped while LoadData runs, so deserialization setters don't write a half-read list
            // back to disk.
            if (!isLoading)
                saveToXML(GetSettingsFilePath());
        }

        /// <summary>
        /// Carrega as notificações a partir do arquivo e atualiza o número de notificações não lidas.
        /// </summary>
        public void LoadData()
        {          
                // The whole load runs in one dispatcher callback, so isLoading is true only while
                // the callback runs. The count refresh it queues runs afterwards.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
                 {
                     isLoading = true;
                     // The old items are cleared before reading; if the file is missing or fails
                     // to load, the list stays empty.
                     notifications.Clear();
                     loadFromXML(GetSettingsFilePath());
                     UpdateUI_NumberNotificationsUnread();
                     isLoading = false;
                     return null;

                 }, null);   
            
        }
        #endregion

        #region Métodos auxiliares
        /// <summary>
        /// Atualiza o número de notificações de eventos na main form.
        /// </summary>
        public void UpdateUI_NumberNotificationsUnread()
        {
            // Always posted to the dispatcher, so it is safe to call off the UI thread, but the
            // count updates later.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
            {
                UpdateUI();
                return null;

            }, null);
        }
        #endregion

        /// <summary>
        /// With the default true it counts unread items; with false it sends -1 instead.
        /// </summary>
        private void UpdateUI(bool count = true)
        {
            if (!count)
            {
                mainForm.UpdateNumberOfNotifications(-1);
                return;
            }

            // Counts items whose IsReaded is false. For example, five notifications with two read
            // give 3.
            int count_notif = NotificationsManager.notifications.Count(p => !p.IsReaded);
            mainForm.UpdateNumberOfNotifications(count_notif);

        }
    } // NotificationsManager
}
