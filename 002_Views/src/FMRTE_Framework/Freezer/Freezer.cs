using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Settings;

namespace FMRTE_Framework.Freezer
{
    /// <summary>
    /// Holds the attributes of frozen players and staff members at the values they had when they
    /// were frozen: RefreshPlayers writes back every value the game changed since. Which people are
    /// frozen is kept per save game in a FreezerConfig file.
    /// </summary>
    internal class Freezer
    {
        public const int REFRESH_INTERVAL_SECS = 5;

        /// <summary>
        /// The refresh loop of the editor runs while this is set.
        /// </summary>
        public static bool isRunning;

        /// <summary>
        /// The save game the frozen values belong to; nothing is written into another save.
        /// </summary>
        public static int saveID;

        /// <summary>
        /// Game date of the last refresh.
        /// </summary>
        public static DateTime lastUpdateDT;

        private static Freezer _instance;

        private FreezerConfig config = new FreezerConfig();

        /// <summary>
        /// Each frozen person by ID, with the frozen values keyed by the attribute's name as the
        /// freezer settings name it: "Group.Property".
        /// </summary>
        private readonly Dictionary<int, Tuple<BaseObject, Dictionary<string, object>>> players = new Dictionary<int, Tuple<BaseObject, Dictionary<string, object>>>();
        private readonly Dictionary<int, Tuple<BaseObject, Dictionary<string, object>>> staff = new Dictionary<int, Tuple<BaseObject, Dictionary<string, object>>>();

        public Freezer()
        {
            _instance = this;
        }

        /// <summary>
        /// The freezer the editor created last.
        /// </summary>
        public static Freezer GetInstance()
        {
            if (_instance == null)
                _instance = new Freezer();
            return _instance;
        }

        /// <summary>
        /// Reads who is frozen in the current save game and takes their present values.
        /// </summary>
        public void loadData()
        {
            players.Clear();
            staff.Clear();
            config = new FreezerConfig();
            string path = configPath(Global.CurrentSaveGame);
            if (File.Exists(path))
                using (StreamReader reader = new StreamReader(path))
                    config = (FreezerConfig)new XmlSerializer(typeof(FreezerConfig)).Deserialize(reader);

            foreach (Player player in ObjectManager.Players.Where(p => config.FrozenPlayers.Contains(p.ID)))
                freeze(players, player, FMRTESettings.Config.FreezerIgnorePlayerAttributes);
            foreach (Staff member in ObjectManager.NonPlayingStaff.Where(s => config.FrozenStaff.Contains(s.ID)))
                freeze(staff, member, FMRTESettings.Config.FreezerIgnoreStaffAttributes);
        }

        public List<Player> frozenPlayers
        {
            get { return players.Values.Select(frozen => (Player)frozen.Item1).ToList(); }
        }

        public List<Staff> frozenStaffs
        {
            get { return staff.Values.Select(frozen => (Staff)frozen.Item1).ToList(); }
        }

        public bool IsFrozen(Player player)
        {
            return players.ContainsKey(player.ID);
        }

        public void AddPlayer(Player player)
        {
            if (!players.ContainsKey(player.ID))
            {
                config.FrozenPlayers.Add(player.ID);
                freeze(players, player, FMRTESettings.Config.FreezerIgnorePlayerAttributes);
                saveData();
            }
        }

        public void RemovePlayer(Player player)
        {
            config.FrozenPlayers.Remove(player.ID);
            players.Remove(player.ID);
            saveData();
        }

        public void AddStaff(Staff member)
        {
            if (!staff.ContainsKey(member.ID))
            {
                config.FrozenStaff.Add(member.ID);
                freeze(staff, member, FMRTESettings.Config.FreezerIgnoreStaffAttributes);
                saveData();
            }
        }

        public void RemoveStaff(Staff member)
        {
            config.FrozenStaff.Remove(member.ID);
            staff.Remove(member.ID);
            saveData();
        }

        /// <summary>
        /// Writes the frozen values back where the game changed them. With
        /// FreezeAttributesCanIncrease set, a value the game raised is kept and frozen at its new
        /// level.
        /// </summary>
        public void RefreshPlayers()
        {
            if (Global.CurrentSaveGame != saveID)
                return;

            foreach (Tuple<BaseObject, Dictionary<string, object>> frozen in players.Values.Concat(staff.Values))
                foreach (string name in frozen.Item2.Keys.ToList())
                {
                    object owner;
                    PropertyInfo property = findProperty(frozen.Item1, name, out owner);
                    object current = property.GetValue(owner, null);
                    if (current.Equals(frozen.Item2[name]))
                        continue;

                    if (FMRTESettings.Config.FreezeAttributesCanIncrease && Convert.ToInt64(current) > Convert.ToInt64(frozen.Item2[name]))
                        frozen.Item2[name] = current;
                    else
                        property.SetValue(owner, frozen.Item2[name], null);
                }

            lastUpdateDT = Global.IngameDate;
        }

        private void saveData()
        {
            using (StreamWriter writer = new StreamWriter(configPath(Global.CurrentSaveGame)))
                new XmlSerializer(typeof(FreezerConfig)).Serialize(writer, config);
        }

        private static string configPath(int saveGame)
        {
            return Path.Combine(FMRTESettings.PreferencesFolder, "Freezer_" + saveGame + ".xml");
        }

        /// <summary>
        /// Takes the present values of the writable attributes of the person's attribute groups
        /// (TechnicalAttributes, MentalAttributes...), leaving out the ignored ones.
        /// </summary>
        private static void freeze(Dictionary<int, Tuple<BaseObject, Dictionary<string, object>>> frozen, BaseObject person, List<string> ignored)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (PropertyInfo property in person.GetType().GetProperties().Where(p => p.PropertyType.BaseType == typeof(BaseObject) && p.PropertyType.Name.EndsWith("Attributes")))
            {
                object group = property.GetValue(person, null);
                foreach (PropertyInfo attribute in property.PropertyType.GetProperties().Where(isFrozenAttribute))
                    values[property.PropertyType.Name + "." + attribute.Name] = attribute.GetValue(group, null);
            }

            if (ignored != null)
                foreach (string name in ignored)
                    values.Remove(name);
            frozen[person.ID] = Tuple.Create(person, values);
        }

        private static bool isFrozenAttribute(PropertyInfo property)
        {
            return property.CanRead && property.CanWrite && property.PropertyType == typeof(sbyte);
        }

        private static PropertyInfo findProperty(BaseObject person, string name, out object owner)
        {
            string[] parts = name.Split('.');
            PropertyInfo group = person.GetType().GetProperties().First(p => p.PropertyType.Name == parts[0]);
            owner = group.GetValue(person, null);
            return group.PropertyType.GetProperty(parts[1]);
        }
    }
}
