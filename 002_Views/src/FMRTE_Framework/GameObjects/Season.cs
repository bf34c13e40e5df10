/*
 * Views one season of a weather record in game memory. Its type lives only in this object, while
 * the start day and the wind, precipitation and temperature views read the season's block.
 */
using FMRTE_Framework.Services;
using GameAddresses = FMRTE_Framework.Offsets.WeatherOffsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Season : BaseObject
    {
        public Season(uint offset) : base(offset)
        {
        }

        public Season(uint offset, SeasonType type) : base(offset)
        {
            this.Type = type;
        }

        public string Name
        {
            get
            {
                // Type fills {0} and the suffix fills {1}; with the fallback format and an empty
                // suffix, Winter reads as "Winter".
                return string.Format(LanguageGuide.GetTranslation("SeasonName", "{0}{1}"), Type, LanguageGuide.GetTranslation("SeasonNameSuffix", ""));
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
        /// Each access builds a fresh view over this season's own offset.
        /// </summary>
        public Wind Wind { get { return new Wind(_offset); } }
        public Precipitation Precipitation { get { return new Precipitation(_offset); } }
        public Temperature Temperature { get { return new Temperature(_offset); } }
    }
}
