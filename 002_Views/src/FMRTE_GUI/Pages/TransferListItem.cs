/*
 * Wraps a game Player and its Transfer as a row object for data binding. It copies the player's
 * name and memory address, the two clubs' short names, and the transfer's date, value and type
 * into plain properties. The constructor stores both source objects and fills the copies once with
 * change notification suppressed. Later calls to UpdateTransferItem re-read the game objects and
 * raise PropertyChanged for each displayed property, so bound views refresh.
 */
using FMRTE_Framework.GameObjects;
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace FMRTE_GUI.Pages
{
    class TransferListItem : INotifyPropertyChanged
    {
        /// <summary>
        /// True while the constructor runs; NotifyPropertyChanged checks it so the initial fill
        /// raises no events to handlers that could not yet be attached anyway.
        /// </summary>
        private bool isConstructor = true;
        public TransferListItem(Player p)
        {
            Player = p;
            // Transfer must be assigned before UpdateTransferItem runs, because that method
            // dereferences it through Details and the club chain.
            Transfer = p.Transfer;
            isConstructor = true;
            UpdateTransferItem();
            isConstructor = false;
        }

        private string _DisplayedName;
        private string _SellerTeam;
        private string _BuyerTeam;
        private DateTime _Date;
        private int _Value;
        private int _PlayerAdd;
        private string _TransferType;
        private Transfer _Transfer;
        private Player _Player;
        /// <summary>
        /// Its setter raises no change notification, unlike the six display properties below.
        /// </summary>
        public int PlayerAdd
        {
            get
            {
                return this._PlayerAdd;
            }
            set
            {
                _PlayerAdd = value;
            }
        }
        /// <summary>
        /// Re-reads all seven copied values from Player and Transfer. A null anywhere in chains
        /// such as Details.SellerTeam.Club throws NullReferenceException, which propagates out of
        /// the constructor when this is called from there.
        /// </summary>
        internal void UpdateTransferItem()
        {
            DisplayedName = Player.DisplayedName;
            PlayerAdd = Player.MemoryAddress;
            SellerTeam = Transfer.Details.SellerTeam.Club.ShortName.ToString();
            BuyerTeam = Transfer.Details.BuyerTeam.Club.ShortName.ToString();
            Date = Transfer.Date.Date;
            Value = Transfer.Details.Value;
            TransferType= Transfer.Details.TransferType.ToString();

        }
        public string DisplayedName
        {
            get
            {
                return this._DisplayedName;
            }
            set
            {
                _DisplayedName = value;
                NotifyPropertyChanged("DisplayedName");
            }
        }
        public string SellerTeam
        {
            get
            {
                return this._SellerTeam;
            }
            set
            {
                _SellerTeam = value;
                NotifyPropertyChanged("SellerTeam");
            }
        }
        public string BuyerTeam
        {
            get
            {
                return this._BuyerTeam;
            }
            set
            {
                _BuyerTeam = value;
                NotifyPropertyChanged("BuyerTeam");
            }
        }
        public DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                _Date = value;
                NotifyPropertyChanged("Date");
            }
        }
        public int Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                _Value = value;
                NotifyPropertyChanged("Value");
            }
        }
        public string TransferType
        {
            get
            {
                return this._TransferType;
            }
            set
            {
                _TransferType = value;
                NotifyPropertyChanged("TransferType");
            }
        }
        /// <summary>
        /// Transfer and Player hold the source objects and raise no notifications; replacing either
        /// one does not change the copied values until UpdateTransferItem runs again.
        /// </summary>
        public Transfer Transfer
        {
            get
            {
                return this._Transfer;
            }
            set
            {
                _Transfer = value;
            }
        }
        public Player Player
        {
            get
            {
                return this._Player;
            }
            set
            {
                _Player = value;
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only after construction has finished and only when at least one
        /// handler is attached; propertyName must match the property's name exactly for bindings to
        /// react.
        /// </summary>
        public void NotifyPropertyChanged(String propertyName)
        {
            if(!isConstructor && PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
