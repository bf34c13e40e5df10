using System;
using System.Windows.Media;
using ZalsaTia.Database;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Unlike KitAndColours, fields here are located by adding DatabaseTableKeys values to the
    /// record key rather than DatabaseOffsets.
    /// </summary>
    internal sealed class Kit : BaseObject
    {
        public Kit(uint uniqueKey) : base(uniqueKey) { }

        public Color Background
        {
            get
            {
                // Background, Foreground and Trim each sit at their own table key, so writing one
                // colour leaves the others untouched.
                uint actualKey = uniqueKey + (uint)DatabaseTableKeys.useMemKeyA;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + (uint)DatabaseTableKeys.useMemKeyA;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color Foreground
        {
            get
            {
                uint actualKey = uniqueKey + (uint)DatabaseTableKeys.useMemKeyB;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + (uint)DatabaseTableKeys.useMemKeyB;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        public Color Trim
        {
            get
            {
                uint actualKey = uniqueKey + (uint)DatabaseTableKeys.useMemKeyC;
                return GameMemory.ReadColor(Game.ResolveAddress(actualKey));
            }
            set
            {
                uint actualKey = uniqueKey + (uint)DatabaseTableKeys.useMemKeyC;
                GameMemory.WriteColor(value, Game.ResolveAddress(actualKey));
            }
        }

        /// <summary>
        /// Raw byte with no enum mapping; any value 0–255 is written as given.
        /// </summary>
        public byte Type
        {
            get => GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + (uint)DatabaseTableKeys.useMemKeyE));
            set => GameMemory.WriteByte(value, Game.ResolveAddress(uniqueKey + (uint)DatabaseTableKeys.useMemKeyE));
        }
    }
}
