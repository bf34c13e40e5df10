/*
 * Wraps one city record in game memory, found by its address, and reads or writes each field
 * through GameObjectDataTable at that address plus an offset from CityOffsets. Only the searchable
 * name is cached; every other property goes back to memory on each access. Nation, local region
 * and weather are returned as new wrapper objects built from the address stored in the city's
 * field. Setting one of them stores the other object's UniqueID in that field. Name drives
 * display, sorting and the diacritic-free search text.
 */
using System;

using System.Windows;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class City : BaseObject
    {
        /// <summary>
        /// Stands for "no city": the record at address 0.
        /// </summary>
        public static readonly City Default = new City(0);

        public City(int address) : this((uint)address) { }

        public City(UInt32 uniqueID)
            : base(uniqueID)
        { }

        public string Name

        { get { return GameObjectDataTable.readStringSQL((int)UniqueID + CityOffsets.Name); } }

        public string SearchableNames
        {
            get 
            {
                // The value is computed on first use as Name with diacritics removed. Because the
                // test is IsNullOrEmpty, a city with an empty name is re-read on every access.
                // Once a non-empty value is cached, a later change to the name in memory is not
                // picked up.
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    this._searchableNames = this.Name;
                    this._searchableNames = this._searchableNames.RemoveDiacritics();
                }
                return this._searchableNames;
            }
        }

        /// <summary>
        /// Each of the three ID-like properties reads a 32-bit int at its own offset, and none of
        /// them has a setter.
        /// </summary>
        public override int ID
        {
            get { return GameObjectDataTable.readintSQL((int)UniqueID + (uint)CityOffsets.ID); }
        }

        public int ID2
        {
            get { return GameObjectDataTable.readintSQL((int)UniqueID + (uint)CityOffsets.ID2); }
        }

        public int RowID
        {
            get { return GameObjectDataTable.readintSQL((int)UniqueID + (uint)CityOffsets.RowID); }
        }
        public Nation Nation
        {
            get
            {
                // The field holds the address of the nation record, which becomes the new Nation's
                // UniqueID, so a zero field gives a Nation at address 0.
                UInt32 nationID = GameObjectDataTable.readUIntSQL((int)UniqueID + (uint)CityOffsets.Country);
                return new Nation(nationID);
            }
            set
            {
                // Only the nation's address is written into the city's country field; the Nation
                // object itself is not kept.
                GameObjectDataTable.writeSQL(value.UniqueID, ((int)UniqueID + (uint)CityOffsets.Country));
            }
        }

        public float Latitude
        {
            get { return GameObjectDataTable.readfloatSQL((long)this.UniqueID + (uint)CityOffsets.Latitude); }
            set { GameObjectDataTable.writeSQL(value, (long)this.UniqueID + (uint)CityOffsets.Latitude); }
        }
        public float Longitude
        {
            get { return GameObjectDataTable.readfloatSQL((long)this.UniqueID + (uint)CityOffsets.Longitude); }
            set { GameObjectDataTable.writeSQL(value, (long)this.UniqueID + (uint)CityOffsets.Longitude); }
        }
        public Int16 Altitude
        {
            get { return GameObjectDataTable.readshortSQL((long)this.UniqueID + (uint)CityOffsets.Altitude); }
            set { GameObjectDataTable.writeSQL((Int16)value, (long)this.UniqueID + (uint)CityOffsets.Altitude); }
        }
        public sbyte InhabintantsRange
        {
            get { return GameObjectDataTable.readsbyteSQL((long)this.UniqueID + (uint)CityOffsets.InhabintantsRange); }
            set { GameObjectDataTable.writeSQL(value, (long)this.UniqueID + (uint)CityOffsets.InhabintantsRange); }
        }
        public sbyte Atraction
        {
            get { return GameObjectDataTable.readsbyteSQL((long)this.UniqueID + (uint)CityOffsets.Atraction); }
            set { GameObjectDataTable.writeSQL(value, (long)this.UniqueID + (uint)CityOffsets.Atraction); }
        }
        public LocalRegion LocalRegion
        {
            get
            {
                UInt32 localRegionID = GameObjectDataTable.readUIntSQL((int)UniqueID + (uint)CityOffsets.LocalRegion);
                return new LocalRegion(localRegionID);
            }

            set
            {
                // A null region is ignored, leaving the stored address unchanged.
                if (value != null) GameObjectDataTable.writeSQL(value.UniqueID, ((int)UniqueID + (uint)CityOffsets.LocalRegion));
            }
        }
        public Weather Weather
        {
            get
            {
                UInt32 weatherID = GameObjectDataTable.readUIntSQL((int)UniqueID + (uint)CityOffsets.Weather);
                return new Weather(weatherID);
            }

            set
            {
                // A null weather is likewise ignored.
                if (value != null) GameObjectDataTable.writeSQL(value.UniqueID, ((int)UniqueID + (uint)CityOffsets.Weather));
            }
        }
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Cities are ordered by Name with string.CompareTo, which compares using the current
        /// culture.
        /// </summary>
        public override int CompareTo(object obj)
        {
            City co = obj as City;
            return this.Name.CompareTo(co.Name);
        }
    }
}
