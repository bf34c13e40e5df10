using System;
using System.ComponentModel;
using System.Xml.Serialization;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.Pages.NotificationManager
{   
    /// <summary>
    /// Representa um evento ao qual poderá ser associado um watcher a fim de monitoramento 
    /// através da passagem do tempo e dos dias de trabalho no jogo.
    /// Esta classe deverá ser derivado em novas classes conforme a finalidade do watcher,
    /// por exemplo para armazenar um evento de um jogador específico etc.
    /// </summary>
    [XmlInclude(typeof(WonderkidEvent))]
    [XmlInclude(typeof(GenericSubscrivedEvent))]
    public abstract class SubscrivedEvent
    {
        /// <summary>
        /// Date inicial a partir do qual a monitoração do evento será feita.
        /// </summary>
        [XmlAttribute]
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// Se o monitoramento é único ou recorrente (busca por wonderkids todo início de temporada).
        /// </summary>
        [XmlAttribute]
        public bool IsRecurrent
        {
            get { return _isRecurrent; }
            set { _isRecurrent = value; }
        }

        /// <summary>
        /// Flag indicando se o monitoramento já disparou alguma vez.
        /// </summary>
        [XmlAttribute]
        public bool FiredOnce
        {
            get { return _FiredOnce; }
            set { _FiredOnce = value; }
        }

        /// <summary>
        /// Tipo da classe de evento monitorada (wonderkid, aging, generic, staff generic, internal changes, etc).
        /// </summary>
        [XmlAttribute]
        public SubscrivedEventType EventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// ID para gravação em disco.
        /// </summary>
        [XmlAttribute]
        public Int64 EventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }
        
        /// <summary>
        /// Insere ou retira o evento da lista de monitorados pelo NotificationDialog.
        /// </summary>
        public bool Subscribed
        {
            get
            {
                return _isSubscribed;
            }
            set
            {
                // Subscribed is public and writable, so XmlSerializer writes it and sets it again
                // on load, which runs SubscribedStatusChanged. The hook runs on every assignment,
                // even when the value is unchanged.
                _isSubscribed = value;
                SubscribedStatusChanged(value);
            }
        }

        public virtual string Description
        {
            get
            {
                return string.Empty;
            }
        }

        public string EventTypeTranslated
        {
            get
            {
                // Looks up "notification_header_<EventType>_desc", for example
                // "notification_header_Player_desc", and passes the upper-cased type name as the
                // second argument.
                return mainFrm.getString("notification_header_" + EventType.ToString() + "_desc", EventType.ToString().ToUpper());
            }
        }

        /// <summary>
        /// Testa se o evento monitorado deverá executar uma nova comparação dos valores informados.
        /// </summary>
        /// <returns>Nulo caso a notifição de evento ainda não tenha sido feita.
        /// Objeto do tipo Notification caso ocorra a condição que o faça ser notificado.</returns>
        public abstract Notification CheckEvent();

        /// <summary>
        /// Deverá realizar as ações necessárias para remoção ou inclusão dos eventos
        /// na lista de monitorados pelo NotificationDialog como chamadas ao SubscrivedEventManager.
        ///  (subscribe / unsubscribe)
        /// </summary>
        /// <param name="newValue">Status de monitoramento (no NotificationDialog).</param>
        public abstract void SubscribedStatusChanged(bool newValue);

        /// <summary>
        /// Status de monitoramento (no NotificationDialog). Falso caso o evento não esteja cadastrado entre
        /// os eventos monitorados no NotificationDialog.
        /// </summary>
        [XmlAttribute]
        private bool _isSubscribed = false;

        private DateTime _date;
        private bool _isRecurrent;
        private bool _FiredOnce;
        private SubscrivedEventType _eventType;
        private Int64 _eventID;
        private static readonly object _eventIDLock = new object();
        private static Int64 _lastEventID;

        /// <summary>
        /// Construtor padrão da classe SubscrivedEvent.
        /// </summary>
        public SubscrivedEvent()
        {
            // These are the defaults for a new event. XML loading runs this constructor and then
            // overwrites the values with those stored.
            Date = Global.IngameDate;
            IsRecurrent = false;
            FiredOnce = false;
            DateTime now = DateTime.Now;
            // EventID is the creation time in ticks, and notifications find their event by it. Events
            // created at the same clock reading get the next free tick value, so IDs stay distinct.
            Int64 id = now.Ticks;
            lock (_eventIDLock)
            {
                if (id <= _lastEventID)
                    id = _lastEventID + 1;
                _lastEventID = id;
            }
            this.EventID = id;
        }
    } // SubscribedEvent
}
