using System;
using System.Collections.Generic;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using MemoryAddress = FMRTE_Framework.Attributes.MemoryAddressAttribute;

namespace FMRTE_Framework.DataManagment
{
    /// <summary>
    /// The game's objects, read from the lists the loaded version's FMObjectsMemoryAddresses
    /// locate. dataUpdate reads them all again.
    /// </summary>
    internal static class ObjectManager
    {
        public static GameLoadedStatus DataLoaded = GameLoadedStatus.NotLoaded;

        public static List<Player> Players = new List<Player>();
        public static List<Staff> NonPlayingStaff = new List<Staff>();
        public static List<Gamer> Gamers = new List<Gamer>();
        public static List<Official> Officials = new List<Official>();
        public static List<Agent> Agents = new List<Agent>();
        public static List<Club> Clubs = new List<Club>();
        public static List<Team> Teams = new List<Team>();
        public static List<Nation> Countries = new List<Nation>();
        public static List<Continent> Continents = new List<Continent>();
        public static List<City> Cities = new List<City>();
        public static List<Stadium> Stadiums = new List<Stadium>();
        public static List<League> Competitions = new List<League>();
        public static List<Injury> Injuries = new List<Injury>();
        public static List<LocalRegion> LocalRegions = new List<LocalRegion>();
        public static List<Weather> Weathers = new List<Weather>();
        public static List<Language> Languages = new List<Language>();
        public static List<LanguageSpoken> LanguagesSpoken = new List<LanguageSpoken>();
        public static List<Agreement> Agreements = new List<Agreement>();
        public static List<ClubDebt> ClubsDebts = new List<ClubDebt>();
        public static List<TransferInfo> TransfInfo = new List<TransferInfo>();
        public static List<TransferDate> TransferDates = new List<TransferDate>();
        public static List<Award> Awards = new List<Award>();
        public static List<MediaSource> MediaSources = new List<MediaSource>();
        public static List<Retire> Retirements = new List<Retire>();
        public static List<WageContribution> WageContributions = new List<WageContribution>();

        /// <summary>
        /// Reads every list from the game. Without a loaded version nothing is read and
        /// DataLoaded stays NotLoaded.
        /// </summary>
        public static void dataUpdate()
        {
            if (Global.version == null || Global.version.MemoryAddresses == null)
            {
                DataLoaded = GameLoadedStatus.NotLoaded;
                return;
            }
            FMObjectsMemoryAddresses addresses = Global.version.MemoryAddresses;

            LoadPersons(addresses);
            Clubs = Load(addresses.Club, a => new Club(a));
            Teams = Load(addresses.Team, a => new Team(a));
            Countries = Load(addresses.Country, a => new Nation(a));
            Continents = Load(addresses.Continent, a => new Continent(a));
            Cities = Load(addresses.City, a => new City(a));
            Stadiums = Load(addresses.Stadium, a => new Stadium(a));
            Competitions = Load(addresses.Competitions, a => new League(a));
            Injuries = Load(addresses.Injury, a => new Injury(a));
            LocalRegions = Load(addresses.LocalRegion, a => new LocalRegion(a));
            Weathers = Load(addresses.Weather, a => new Weather(a));
            Languages = Load(addresses.Language, a => new Language(a));
            LanguagesSpoken = Load(addresses.LanguagesSpoken, a => new LanguageSpoken(a));
            Agreements = Load(addresses.Agreement, a => new Agreement(a));
            ClubsDebts = Load(addresses.ClubsDebt, a => new ClubDebt(a));
            TransfInfo = Load(addresses.TransfersInfo, a => new TransferInfo(a));
            TransferDates = Load(addresses.TransfersDate, a => new TransferDate(a));
            Awards = Load(addresses.Awards, a => new Award(a));
            MediaSources = Load(addresses.MediaSource, a => new MediaSource(a));
            Retirements = Load(addresses.RetireDates, a => new Retire(a));
            WageContributions = Load(addresses.WageContributions, a => new WageContribution(a));

            DataLoaded = GameLoadedStatus.Loaded;
        }

        /// <summary>
        /// The persons list holds the address each person is known by in the game. The first word
        /// there tells what the person is, and the record starts that person kind's
        /// AddressUsedInGame offset before it.
        /// </summary>
        private static void LoadPersons(FMObjectsMemoryAddresses addresses)
        {
            List<Player> players = new List<Player>();
            List<Staff> staff = new List<Staff>();
            List<Gamer> gamers = new List<Gamer>();
            List<Official> officials = new List<Official>();
            List<Agent> agents = new List<Agent>();

            foreach (int person in RecordAddresses(addresses.Persons))
            {
                int kind = ProcessManager.ReadInt32(person);
                if (kind == addresses.PlayerValue)
                {
                    players.Add(new Player((uint)(person - PlayerOffsets.AddressUsedInGame)));
                }
                else if (kind == addresses.PlayerStaffValue)
                {
                    players.Add(new PlayerStaff((uint)(person - PlayerStaffOffsets.AddressUsedInGame)));
                }
                else if (kind == addresses.GamerValue)
                {
                    Gamer gamer = new Gamer((uint)(person - StaffOffsets.AddressUsedInGame));
                    gamers.Add(gamer);
                    staff.Add(gamer);
                }
                else if (kind == addresses.StaffValue)
                {
                    staff.Add(new Staff((uint)(person - StaffOffsets.AddressUsedInGame)));
                }
                else if (kind == addresses.OfficialValue)
                {
                    officials.Add(new Official((uint)(person - OfficialOffsets.PersonOffset)));
                }
                else if (kind == addresses.AgentValue)
                {
                    agents.Add(new Agent((uint)(person - Agent.agentValueOffset)));
                }
            }

            Players = players;
            NonPlayingStaff = staff;
            Gamers = gamers;
            Officials = officials;
            Agents = agents;
        }

        private static List<T> Load<T>(MemoryAddress list, Func<uint, T> create)
        {
            List<T> objects = new List<T>();
            foreach (int address in RecordAddresses(list))
                objects.Add(create((uint)address));
            return objects;
        }

        /// <summary>
        /// Addresses of the records a list descriptor locates. The word at Address points to the
        /// list; BytesToSkip bytes into it are the words pointing to the first element and just
        /// past the last. Elements are CountLength bytes apart. Each holds the address of its
        /// record, BaseObjectOffset bytes before the record, or with LenghtAtSecondStep is the
        /// record itself. A descriptor without an address locates nothing.
        /// </summary>
        internal static List<int> RecordAddresses(MemoryAddress list)
        {
            List<int> records = new List<int>();
            if (list == null || list.Address <= 0 || list.CountLength <= 0)
                return records;

            int header = ProcessManager.ReadInt32(list.Address) + list.BytesToSkip;
            int first = ProcessManager.ReadInt32(header);
            int end = ProcessManager.ReadInt32(header + 4);
            for (int element = first; element < end; element += list.CountLength)
            {
                if (list.LenghtAtSecondStep)
                    records.Add(element);
                else
                    records.Add(ProcessManager.ReadInt32(element) + list.BaseObjectOffset);
            }
            return records;
        }
    }
}
