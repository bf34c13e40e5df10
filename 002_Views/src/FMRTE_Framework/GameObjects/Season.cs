using FMRTE_Framework.Services;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Season : BaseObject
    {
        public Season(uint offset) : base(offset)
        {
        }

        /// <summary>
        /// Without a type, as in the other constructor, Type stays at the enum's default value.
        /// </summary>
        public Season(uint offset, SeasonType type) : base(offset)
        {
            this.Type = type;
        }

        public string Name
        {
            get
            {
                return string.Format(FMRTE_Framework.Properties.Resources.SeasonName, Type, FMRTE_Framework.Properties.Resources.SeasonNameSuffix);
            }
        }

        private SeasonType _type;
        public SeasonType Type { get => _type; set => _type = value; }

        public short StartDay
        {
            get { return MemoryService.ReadShort(_offset + GameAddresses.Season_StartDay_Offset); }
            set { MemoryService.WriteShort(value, _offset + GameAddresses.Season_StartDay_Offset); }
        }

        /// <summary>
        /// Wind, precipitation and temperature are all looked up by the season's own offset.
        /// </summary>
        public Wind Wind { get { return GameObjectCache.Instance.GetWind(_offset); } }
        public Precipitation Precipitation { get { return GameObjectCache.Instance.GetPrecipitation(_offset); } }
        public Temperature Temperature { get { return GameObjectCache.Instance.GetTemperature(_offset); } }
    }
}
