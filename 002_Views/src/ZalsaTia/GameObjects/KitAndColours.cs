using System;
using System.Windows.Media;
using ZalsaTia.Database;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Colours and styles of one kit record. Every property goes to game memory on each access, so
    /// consecutive reads can differ if the game changes the record meanwhile.
    /// </summary>
    internal sealed class KitAndColours : BaseObject
    {
        public KitAndColours(uint uniqueKey) : base(uniqueKey) { }

        public Color Foreground
        {
            get
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.ForeRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.ForeRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color Background
        {
            get
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.BackRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.BackRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color Outline
        {
            get
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.OutlineRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.OutlineRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color NumberColor
        {
            get
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.NumberRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.NumberRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color NumberOutlineColor
        {
            get
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.NumOutlineRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + DatabaseOffsets.kitAndColours.NumOutlineRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public KitTypes KitType
        {
            // Casting an unnamed byte to KitTypes still succeeds and yields a bare number.
            get => (KitTypes)GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + DatabaseOffsets.kitAndColours.Type));
            set => GameMemory.WriteByte((byte)value, Game.ResolveAddress(uniqueKey + DatabaseOffsets.kitAndColours.Type));
        }

        public byte KitStyle
        {
            get => GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + DatabaseOffsets.kitAndColours.Style));
            set => GameMemory.WriteByte(value, Game.ResolveAddress(uniqueKey + DatabaseOffsets.kitAndColours.Style));
        }

        public KitNumber KitNumber
        {
            get
            {
                var num = GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + DatabaseOffsets.kitAndColours.NumStyle));
                // The byte's meaning depends on refVersion. FM2006 stores the enum value directly.
                // FM2007 maps 1 to arcs, 2 to plain name, 255 to number and name, and anything
                // else to number only. Any other version returns NumberOnly without using the
                // byte.
                if (refVersion == (uint)Constants.SupportedGame.FM2006)
                    return (KitNumber)num;
                else if (refVersion == (uint)Constants.SupportedGame.FM2007)
                    switch (num)
                    {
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
            // The setter writes the enum's numeric value unchanged whatever refVersion is; only
            // the getter translates.
            set => GameMemory.WriteByte((byte)value, Game.ResolveAddress(uniqueKey + DatabaseOffsets.kitAndColours.NumStyle));
        }

        public KitPlayerType PlayerType
        {
            get => (KitPlayerType)GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + DatabaseOffsets.kitAndColours.PlayerType));
            set => GameMemory.WriteByte((byte)value, Game.ResolveAddress(uniqueKey + DatabaseOffsets.kitAndColours.PlayerType));
        }

        public override string ToString()
        {
            // Reads each colour and KitType from memory at call time. Style, number style and
            // player type are not included.
            var sb = new string[13] { "Background=", Background.ToString(), " Foreground=", Foreground.ToString(),
                                      " Number Color=", NumberColor.ToString(), " Number Outline=", NumberOutlineColor.ToString(),
                                      " Outline=", Outline.ToString(), " Kit Type=", KitType.ToString(), "." };
            return string.Concat(sb);
        }
    }
}
