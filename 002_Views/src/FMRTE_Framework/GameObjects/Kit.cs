/*
 * Exposes a kit record's background, foreground and trim colours and its type byte. Every access
 * adds a KitAndColoursOffsets value to uniqueKey, passes the sum to Game.ResolveAddress and reads
 * or writes through GameMemory at the result. Nothing is cached, so each get performs a fresh read
 * and each set writes at once.
 */
using System;
using System.Windows.Media;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A nation's kit: its colours and type sit at the KitAndColoursOffsets offsets from the record
    /// key.
    /// </summary>
    internal sealed class Kit : BaseObject
    {
        public Kit(uint uniqueKey) : base(uniqueKey) { }

        public Color Background
        {
            get
            {
                uint actualKey = uniqueKey + (uint)KitAndColoursOffsets.BackRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + (uint)KitAndColoursOffsets.BackRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color Foreground
        {
            get
            {
                uint actualKey = uniqueKey + (uint)KitAndColoursOffsets.ForeRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + (uint)KitAndColoursOffsets.ForeRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        /// <summary>
        /// Trim uses the OutlineRGB offset, the same field that KitAndColours exposes as Outline.
        /// </summary>
        public Color Trim
        {
            get
            {
                uint actualKey = uniqueKey + (uint)KitAndColoursOffsets.OutlineRGB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + (uint)KitAndColoursOffsets.OutlineRGB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        /// <summary>
        /// Returns the raw byte at the Type offset, with no conversion to KitTypes as
        /// KitAndColours.KitType does.
        /// </summary>
        public byte Type
        {
            get => GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + (uint)KitAndColoursOffsets.Type));
            set => GameMemory.WriteByte(value, Game.ResolveAddress(uniqueKey + (uint)KitAndColoursOffsets.Type));
        }
    }
}
