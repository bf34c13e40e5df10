/*
 * Maps a kit-and-colours record to typed properties: five colours, the kit type, team ID, style,
 * number style and player type. Each property adds a KitAndColoursOffsets value to uniqueKey,
 * resolves the sum through Game.ResolveAddress and reads or writes through GameMemory, with no
 * caching. Only KitNumber's getter depends on state outside the record, the year in
 * GameVersion.CurrentVersion. ToString reads several properties in turn to build a summary.
 */
using System;
using System.Windows.Media;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class KitAndColours : BaseObject
    {
        public KitAndColours(uint uniqueKey) : base(uniqueKey) { }

        public Color Foreground
        {
            get
            {
                // Every colour property follows this pattern: record key plus a field offset,
                // resolved before each read or write.
                uint actualKey = uniqueKey + KitAndColoursOffsets.ForeRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + KitAndColoursOffsets.ForeRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color Background
        {
            get
            {
                uint actualKey = uniqueKey + KitAndColoursOffsets.BackRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + KitAndColoursOffsets.BackRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color Outline
        {
            get
            {
                uint actualKey = uniqueKey + KitAndColoursOffsets.OutlineRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + KitAndColoursOffsets.OutlineRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color NumberColor
        {
            get
            {
                uint actualKey = uniqueKey + KitAndColoursOffsets.NumberRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + KitAndColoursOffsets.NumberRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color NumberOutlineColor
        {
            get
            {
                uint actualKey = uniqueKey + KitAndColoursOffsets.NumOutlineRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + KitAndColoursOffsets.NumOutlineRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        /// <summary>
        /// Casting the byte to KitTypes does not validate it, so a stored value with no matching
        /// member still comes back as an unnamed enum value.
        /// </summary>
        public KitTypes KitType
        {
            get => (KitTypes)GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + KitAndColoursOffsets.Type));
            set => GameMemory.WriteByte((byte)value, Game.ResolveAddress(uniqueKey + KitAndColoursOffsets.Type));
        }

        /// <summary>
        /// The ID of the team the kit belongs to.
        /// </summary>
        public int Team
        {
            // Team has no setter and is read as a 32-bit integer.
            get => GameMemory.ReadInt32(Game.ResolveAddress(uniqueKey + KitAndColoursOffsets.Team));
        }

        /// <summary>
        /// KitStyle is passed through as a raw byte, with no enum mapping.
        /// </summary>
        public byte KitStyle
        {
            get => GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + KitAndColoursOffsets.Style));
            set => GameMemory.WriteByte(value, Game.ResolveAddress(uniqueKey + KitAndColoursOffsets.Style));
        }

        public KitNumber KitNumber
        {
            get
            {
                // The byte is read before the year is checked, so the read happens for every
                // version, even those that ignore it.
                var num = GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + KitAndColoursOffsets.NumStyle));
                // The byte's meaning depends on the game's year. 2006 stores the enum value directly.
                // 2007 maps 1 to arcs, 2 to plain name, 255 to number and name, and anything
                // else to number only. Any other version returns NumberOnly without using the
                // byte.
                if (GameVersion.CurrentVersion.Year == 2006)
                    return (KitNumber)num;
                else if (GameVersion.CurrentVersion.Year == 2007)
                    switch (num)
                    {
                        // In a 2007 game, stored values such as 0 and 3 both fall to default and
                        // read as NumberOnly, so the getter cannot tell them apart.
                        case 1:
                            return KitNumber.NameOnlyArcs;
                        case 2:
                            return KitNumber.NameOnlyPlain;
                        case 255:
                            return KitNumber.NumberAndName;
                        default:
                            return KitNumber.NumberOnly;
                    }

                return KitNumber.NumberOnly;
            }
            // The setter writes the enum's numeric value unchanged whatever the year is; only
            // the getter translates.
            set => GameMemory.WriteByte((byte)value, Game.ResolveAddress(uniqueKey + KitAndColoursOffsets.NumStyle));
        }

        public KitPlayerType PlayerType
        {
            // As with KitType, the cast does not check that the byte matches a defined
            // KitPlayerType member.
            get => (KitPlayerType)GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + KitAndColoursOffsets.PlayerType));
            set => GameMemory.WriteByte((byte)value, Game.ResolveAddress(uniqueKey + KitAndColoursOffsets.PlayerType));
        }

        public override string ToString()
        {
            // Building the array calls six getters in order: Background, Foreground, NumberColor,
            // NumberOutlineColor, Outline and KitType. That is six separate reads. Team, KitStyle,
            // KitNumber and PlayerType are not included.
            var sb = new string[13] { "Background=", Background.ToString(), " Foreground=", Foreground.ToString(),
                                      " Number Color=", NumberColor.ToString(), " Number Outline=", NumberOutlineColor.ToString(),
                                      " Outline=", Outline.ToString(), " Kit Type=", KitType.ToString(), "." };
            // The 13 pieces join with no added separators; each label literal carries its own
            // leading space.
            return string.Concat(sb);
        }
    }
}
