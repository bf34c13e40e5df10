using System.Collections.Generic;
using FMRTE_Framework.Helpers;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The personality the game gives the players it generates for one nation: one byte a trait,
    /// in the nation's record. Every property reads or writes live memory.
    /// </summary>
    internal sealed class NationGeneratedPlayers : BaseObject
    {
        public NationGeneratedPlayers(uint address)
            : base(address)
        {
        }

        public byte Temperament { get { return Pool.ReadByte(Address + (uint)CountryOffsets.NgpTemperament); } set { Pool.WriteByte(value, Address + (uint)CountryOffsets.NgpTemperament); } }

        public byte Controversy { get { return Pool.ReadByte(Address + (uint)CountryOffsets.NgpControversy); } set { Pool.WriteByte(value, Address + (uint)CountryOffsets.NgpControversy); } }

        public byte Adaptability { get { return Pool.ReadByte(Address + (uint)CountryOffsets.NgpAdaptability); } set { Pool.WriteByte(value, Address + (uint)CountryOffsets.NgpAdaptability); } }

        public byte Sportsmanship { get { return Pool.ReadByte(Address + (uint)CountryOffsets.NgpSportsmanship); } set { Pool.WriteByte(value, Address + (uint)CountryOffsets.NgpSportsmanship); } }

        public byte Professionalism { get { return Pool.ReadByte(Address + (uint)CountryOffsets.NgpProfessionalism); } set { Pool.WriteByte(value, Address + (uint)CountryOffsets.NgpProfessionalism); } }

        public byte Ambition { get { return Pool.ReadByte(Address + (uint)CountryOffsets.NgpAmbition); } set { Pool.WriteByte(value, Address + (uint)CountryOffsets.NgpAmbition); } }

        public byte Pressure { get { return Pool.ReadByte(Address + (uint)CountryOffsets.NgpPressure); } set { Pool.WriteByte(value, Address + (uint)CountryOffsets.NgpPressure); } }

        public byte Loyalty { get { return Pool.ReadByte(Address + (uint)CountryOffsets.NgpLoyalty); } set { Pool.WriteByte(value, Address + (uint)CountryOffsets.NgpLoyalty); } }
    }

    /// <summary>
    /// A nation's generated players and the levels their traits take.
    /// </summary>
    internal static class NationManager
    {
        public static NationGeneratedPlayers GetGeneratedPlayer(Nation nation)
        {
            return new NationGeneratedPlayers(nation.Address + (uint)CountryOffsets.GeneratedPlayers);
        }

        /// <summary>
        /// A new list for a trait's levels, which the page fills with the levels it names.
        /// </summary>
        public static List<KeyValuePair<byte, string>> GetStatsRange()
        {
            return new List<KeyValuePair<byte, string>>();
        }
    }
}
