using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Knowledge : BaseObject
    {
        public Knowledge(uint uniqueKey) : base(uniqueKey) { }

        public Nation Country
        {
            // Stores the nation's uniqueKey, the address a Nation is built on when read; assigning
            // null throws when uniqueKey is read.
            get => new Nation((uint)GameMemory.ReadValue(Game.ResolveAddress(uniqueKey + KnowledgeOffsets.Country)));
            set => GameMemory.WriteValue(value.uniqueKey, Game.ResolveAddress(uniqueKey + KnowledgeOffsets.Country));
        }

        public byte Value
        {
            get => GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + KnowledgeOffsets.Value));
            set => GameMemory.WriteByte(value, Game.ResolveAddress(uniqueKey + KnowledgeOffsets.Value));
        }
    }
}
