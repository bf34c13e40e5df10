using System;

using System.Windows;

namespace FMRTE_Framework.GameObjects
{
    using BytecodeEncryptor;
    internal sealed class City : BaseObject
    {
        public City(UInt32 uniqueID)
            : base(uniqueID)
        { }

        /// <summary>
        /// The name field's offset depends on Varios.LOCALE, so the text returned follows that
        /// locale setting.
        /// </summary>
        public string Name
        { get { return GameObjectDataTable.readStringSQL((int)UniqueID + Varios.LOCALE); } }

        public string SearchableNames
        {
            get 
            {
                // Built once from Name with diacritics removed, then reused. An empty name is
                // never cached, so it is rebuilt on every call.
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    this._searchableNames = this.Name;
                    this._searchableNames = Varios.removeDiacritics(this._searchableNames);
                }
                return this._searchableNames;
            }
        }

        public override int ID
        {
            get { return GameObjectDataTable.readintSQL((int)UniqueID + (uint)FieldIds.id); }
        }

        public int ID2
        {
            get { return GameObjectDataTable.readintSQL((int)UniqueID + (uint)FieldIds.id2); }
        }

        public int RowID
        {
            get { return GameObjectDataTable.readintSQL((int)UniqueID + (uint)FieldIds.id3); }
        }
        public Nation Nation
        {
            get
            {
                // Every field lives at UniqueID plus a fixed FieldIds offset.
                UInt32 nationID = GameObjectDataTable.readUIntSQL((int)UniqueID + (uint)FieldIds.nation);
                return Database.Nations.GetObjectByUniqueID(nationID);
            }
            set
            {
                // Unlike LocalRegion and Weather, there is no null check here, so value must not
                // be null.
                GameObjectDataTable.writeSQL(value.UniqueID, ((int)UniqueID + (uint)FieldIds.nation));
            }
        }

        public float Latitude
        {
            get { return GameObjectDataTable.readfloatSQL((long)this.UniqueID + (uint)FieldIds.latitude); }
            set { GameObjectDataTable.writeSQL(value, (long)this.UniqueID + (uint)FieldIds.latitude); }
        }
        public float Longitude
        {
            get { return GameObjectDataTable.readfloatSQL((long)this.UniqueID + (uint)FieldIds.longitude); }
            set { GameObjectDataTable.writeSQL(value, (long)this.UniqueID + (uint)FieldIds.longitude); }
        }
        public Int16 Altitude
        {
            get { return GameObjectDataTable.readshortSQL((long)this.UniqueID + (uint)FieldIds.altitude); }
            set { GameObjectDataTable.writeSQL((Int16)value, (long)this.UniqueID + (uint)FieldIds.altitude); }
        }
        public sbyte InhabintantsRange
        {
            get { return GameObjectDataTable.readsbyteSQL((long)this.UniqueID + (uint)FieldIds.inhabintantsrange); }
            set { GameObjectDataTable.writeSQL(value, (long)this.UniqueID + (uint)FieldIds.inhabintantsrange); }
        }
        public sbyte Atraction
        {
            get { return GameObjectDataTable.readsbyteSQL((long)this.UniqueID + (uint)FieldIds.atraction); }
            set { GameObjectDataTable.writeSQL(value, (long)this.UniqueID + (uint)FieldIds.atraction); }
        }
        public LocalRegion LocalRegion
        {
            get
            {
                UInt32 localRegionID = GameObjectDataTable.readUIntSQL((int)UniqueID + (uint)FieldIds.localRegion);
                return Database.LocalRegions.GetObjectByUniqueID(localRegionID);
            }

            set
            {
                // A null value is ignored and the stored region stays as it was.
                if (value != null) GameObjectDataTable.writeSQL(value.UniqueID, ((int)UniqueID + (uint)FieldIds.localRegion));
            }
        }
        public Weather Weather
        {
            get
            {
                UInt32 weatherID = GameObjectDataTable.readUIntSQL((int)UniqueID + (uint)FieldIds.weather);
                return Database.Weathers.GetObjectByUniqueID(weatherID);
            }

            set
            {
                // A null value is ignored and the stored weather stays as it was.
                if (value != null) GameObjectDataTable.writeSQL(value.UniqueID, ((int)UniqueID + (uint)FieldIds.weather));
            }
        }
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// obj must be a City. Anything else leaves co null and throws on co.Name.
        /// </summary>
        public override int CompareTo(object obj)
        {
            City co = obj as City;
            return this.Name.CompareTo(co.Name);
        }
    }
}
