/*
 * Wraps a weather record in game memory, exposing its identifiers, name and four seasons. IsEmpty
 * decides whether an offset holds a real record by checking the identifiers, then the name, then
 * the first season's wind shares. Seasons builds Season views at fixed offsets from the record
 * each time it is read.
 */
using FMRTE_Framework.Services;
using GameAddresses = FMRTE_Framework.Offsets.WeatherOffsets;
using System.Collections.Generic;
using FMRTE_Framework.Converters;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Weather : BaseObject
    {
        public Weather(int address) : this((uint)address) { }

        public Weather(uint offset)
            : base(offset)
        {
        }

        internal override bool IsEmpty()
        {
            var id = ID;
            var rowID = RowID;
            var id2 = ID2;
            // A record counts only when ID and RowID are positive and ID2 repeats ID; an unnamed
            // record is still kept if its winter wind shares sum to 100.
            if (id > 0 && id2 == id && rowID > 0)
            {
                var name = Name;
                if (!string.IsNullOrEmpty(name)) return false;
                return !Seasons[0].Wind.Valid;
            }
            return true;
        }


        public int ID { get { return MemoryService.ReadInt(_offset + GameAddresses.Weather_ID); } }
        public int ID2 { get { return MemoryService.ReadInt(_offset + GameAddresses.Weather_ID_2); } }
        public int RowID { get { return MemoryService.ReadInt(_offset + GameAddresses.Weather_RowID); } }
        public string Name { get { return MemoryService.ReadString(_offset + GameAddresses.Weather_Name, true); } }

        public string SearchableNames
        {
            get
            {
                // The name is cached once it is non-empty; an empty result is recomputed on the
                // next read.
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = Name;
                    _searchableNames = _searchableNames.RemoveDiacritics();
                }
                return _searchableNames;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public List<Season> Seasons
        {
            get
            {
                // A new list is built on each call; index 0 is Winter, which IsEmpty relies on.
                List<Season> result = new List<Season>();
                result.Add(new Season(_offset + GameAddresses.Weather_Seasons_Winter, SeasonType.Winter));
                result.Add(new Season(_offset + GameAddresses.Weather_Seasons_Spring, SeasonType.Spring));
                result.Add(new Season(_offset + GameAddresses.Weather_Seasons_Sumer, SeasonType.Summer));
                result.Add(new Season(_offset + GameAddresses.Weather_Seasons_Autumn, SeasonType.Autumn));

                return result;
            }
        }

    }
}
