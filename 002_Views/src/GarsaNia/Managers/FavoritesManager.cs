using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Settings;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace GarsaNia.Managers
{
    /// <summary>
    /// Manage a save games favorites list
    /// </summary>
    [Serializable()]
    [XmlRoot(ElementName="Favorites")]
    public class FavoritesManager
    {
        #region CONSTATNTS
        /// <summary>
        /// Load and Save both build the path from FMRTESettings.PreferencesFolder and this name.
        /// </summary>
        private const string FILENAME = "favorites.xml";
        #endregion

        private List<FavoritesSaveGame> _savegames = null;
  
        /// <summary>
        /// Creates instance of manager and initialize values
        /// </summary>
        public FavoritesManager()
        {
            // XmlSerializer needs this public parameterless constructor. The list starts empty so
            // that lookups have a list to search.
            _savegames = new List<FavoritesSaveGame>();
            Callback = null;
        }

        private static FavoritesManager _instance = null;

        /// <summary>
        /// Not written to the file. An instance from Load has it null, so a listener must register
        /// again after every Load.
        /// </summary>
        [XmlIgnore]
        internal IFavoriteItemUpdated Callback { get; set; }

        /// <summary>
        /// Registers the listener told when the custom favourites change; call it after each Load.
        /// </summary>
        public void LoadComplete(IFavoriteItemUpdated callback)
        {
            Callback = callback;
        }

        /// <summary>
        /// Get instance of favorites manager
        /// </summary>
        /// <returns>a new favorites manager. If one alrady exist, return the existing manager</returns>
        public static FavoritesManager getInstance()
        {
            // Created on first use. Load replaces this instance with the one read from disk.
            if (_instance == null)
                _instance = new FavoritesManager();

            return _instance;
        }

        /// <summary>
        /// Gets or sets the savegames list of favorite items
        /// </summary>
        [XmlArrayItem(typeof(FavoritesSaveGame), ElementName="Savegame"), XmlArray("Savegames")]
        public List<FavoritesSaveGame> SaveGames
        {
            get { return _savegames; }
            set { _savegames = value; }
        }

        public FavoritesSaveGame GetCurrentSaveFavorites()
        {
            int savegameID = Global.CurrentSaveGame;
            // A save with no entry gets an empty one added, so the next Save writes it out.
            FavoritesSaveGame game = _savegames.Find(p => p.ID == savegameID);

            if (game == null)
            {
                game = new FavoritesSaveGame(savegameID);
                _savegames.Add(game);
            }

            return game;
        }

        /// <summary>
        /// Returns the favorites for this savegame id
        /// </summary>
        /// <param name="savegameID">savegameid to retrieve favorites for</param>
        /// <returns>the savegame favorites</returns>
        public FavoritesSaveGame GetFavorites(int savegameID)
        {
            // Same get-or-create rule as GetCurrentSaveFavorites, but for any save ID.
            FavoritesSaveGame game = _savegames.Find(p => p.ID == savegameID);

            if (game == null)
            {
                game = new FavoritesSaveGame(savegameID);
                _savegames.Add(game);
            }

            return game; 
        }

        /// <summary>
        /// Load Favorites from disk
        /// </summary>
        public static FavoritesManager Load()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(FavoritesManager));
                string path = Path.Combine(FMRTESettings.PreferencesFolder, FILENAME);

                // With no file, the existing instance is returned as is and keeps any favorites
                // not yet saved.
                if( !File.Exists(path) )
                {
                    return FavoritesManager.getInstance();
                }

                using (TextReader reader = new StreamReader(path))
                {
                    // DTDs are rejected and no external resources are resolved while the file is
                    // read.
                    XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        // Replaces the singleton. References taken earlier from getInstance still
                        // point to the old object.
                        _instance = (FavoritesManager)serializer.Deserialize(xmlReader);
                    }
                    // Listeners attached to the previous instance are not carried over.
                    _instance.Callback = null;
                    reader.Close();
                }
                
                return _instance;
            }
            catch (Exception ex)
            {
                // Read and parse errors reach the caller. Unlike Save, nothing is logged here.
                throw ex;
            }
        }

        /// <summary>
        /// Save favorites to disk
        /// </summary>
        public void Save()
        {
            string path = Path.Combine(FMRTESettings.PreferencesFolder, FILENAME);

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(FavoritesManager));
                // Overwrites any existing file. The BrainPath directory must already exist, or the
                // writer throws.
                using (TextWriter writer = new StreamWriter(path))
                {
                    serializer.Serialize(writer, this);
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                // Logged, then rethrown, so callers still see the failure.
                LogManager.GetLogger(typeof(FavoritesManager)).Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Add the specified item to this save games custom favorites
        /// </summary>
        /// <param name="id">id of item</param>
        /// <param name="type">action, question</param>
        /// <param name="name">name of action</param>
        /// <returns>true or false based on if add was successful</returns>
        public bool AddItem(int id, string type, string name)
        {
            // GetFavorites creates a missing entry, so the add always targets the list for the
            // current save.
            FavoritesSaveGame game = GetFavorites(Global.CurrentSaveGame);

            if (game != null)
            {
                // A duplicate id and type is ignored, yet the method still returns true and
                // notifies the callback.
                game.AddItem(id, type, name);

                if (Callback != null)
                    Callback.CustomFavoritesUpdated();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Remove the specified item from this save games custom favorites
        /// </summary>
        /// <param name="id">id of item</param>
        /// <param name="type">action, question</param>
        /// <returns>true or false based on if remove was successful</returns>
        public bool RemoveItem(int id, string type)
        {
            FavoritesSaveGame game = GetFavorites(Global.CurrentSaveGame);

            if (game != null)
            {
                // Removing an item that is not present is not an error and still notifies the
                // callback.
                game.RemoveItem(id, type);

                if (Callback != null)
                    Callback.CustomFavoritesUpdated();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns whether the specified ID/Type exist in the custom favorites
        /// </summary>
        /// <param name="id">id of item</param>
        /// <param name="type">type of item</param>
        public bool HasItem(int id, string type)
        {
            // Even this query adds an empty entry for the current save if none exists.
            FavoritesSaveGame game = GetFavorites(Global.CurrentSaveGame);

            if (game != null)
            {
                return game.HasItem(id, type);
            }

            return false;
        }
    }

    /// <summary>
    /// Represents the favorite items stored for one save game
    /// </summary>
    public class FavoritesSaveGame
    {
        /// <summary>
        /// Creates instance of class and initializes values
        /// </summary>
        public FavoritesSaveGame()
        {
            // Needed by XmlSerializer. ID stays 0 until the id attribute is read.
            Items = new List<FavoriteItem>();
        }

        public FavoritesSaveGame(int savegameID)
        {
            ID = savegameID;
            Items = new List<FavoriteItem>();
        }

        /// <summary>
        /// Gets or sets the id of the save game
        /// </summary>
        [XmlAttribute("id")]
        public int ID { get; set; }

        /// <summary>
        /// Gets or sets the items that represent a favorites item
        /// </summary>
        [XmlArray("items"), XmlArrayItem(typeof(FavoriteItem), ElementName = "item")]
        public List<FavoriteItem> Items { get; set; }

        /// <summary>
        /// Adds the new favorites item to the list, unless it already exists
        /// </summary>
        /// <param name="id">id of item</param>
        /// <param name="type">type of item, must be (action, character etc)</param>
        /// <param name="name">name of item</param>
        public void AddItem(int id, string type, string name)
        {
            // Items has a public setter, so it may have been set to null.
            if (Items == null)
                Items = new List<FavoriteItem>();

            // Matches on ID plus Type, ignoring case, so (5, "Action") and (5, "action") are the
            // same item. Name is not compared, so adding again with a new name keeps the old name.
            FavoriteItem existingItem = Items.Find(p => p.ID == id && string.Equals(p.Type, type, StringComparison.InvariantCultureIgnoreCase) );

            if( existingItem == null)
                Items.Add(new FavoriteItem(id, name, type));
        }

        public void RemoveItem(int id, string type)
        {
            // A null list is replaced with an empty one, and there is nothing to remove.
            if (Items == null)
                Items = new List<FavoriteItem>();
            else
            {
                FavoriteItem item = Items.Find(p => p.ID == id && string.Equals(p.Type, type, StringComparison.InvariantCultureIgnoreCase));

                if (item != null)
                    Items.Remove(item);
            }
        }

        /// <summary>
        /// Returns whether or not the id and type exist in the list of favorites
        /// </summary>
        /// <param name="id">id of favorite item</param>
        /// <param name="type">type of item</param>
        /// <returns>true or false based on if found or not</returns>
        public bool HasItem(int id, string type)
        {
            if (Items == null)
                return false;
            else
            {
                FavoriteItem item = Items.Find(p => p.ID == id && string.Equals(p.Type, type, StringComparison.InvariantCultureIgnoreCase));

                if (item != null)
                    return true;
                else
                    return false;
            }
        }

        public override string ToString()
        {
            return String.Format("Savegame ({0}) has {1} items", ID, Items.Count);
        }
    }

    public class FavoriteItem
    {
        /// <summary>
        /// Creates instance of class and initializes values
        /// </summary>
        public FavoriteItem()
        {
            // Parameterless constructor for XmlSerializer. Strings start empty rather than null.
            ID = 0;
            Name = String.Empty;
            Type = String.Empty;
        }

        /// <summary>
        /// Creates instance of class and sets the values to the specified parameters
        /// </summary>
        /// <param name="id">id of item</param>
        /// <param name="name">name of item</param>
        /// <param name="type">type of item</param>
        public FavoriteItem(int id, string name, string type)
        {
            // The parameter order is name then type, while AddItem takes type then name.
            ID = id;
            Name = name;
            Type = type;
        }

        /// <summary>
        /// Gets or sets the id of the item
        /// </summary>
        [XmlAttribute("id")]
        public int ID { get; set; }

        /// <summary>
        /// Gets or sets the name of the item
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the item (action, save game etc)
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets the to string format for this item
        /// </summary>
        /// <returns>type, name and id of the item</returns>
        public override string ToString()
        {
            return String.Format("{0} {1} (id: {2})", Type, Name, ID);
        }
    }
}
