using ZalsaTia.Database;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Knowledge : BaseObject
    {
        public Knowledge(uint uniqueKey) : base(uniqueKey) { }

        public Nation Country
        {
            // Stores the nation's uniqueKey, resolved through NationDatabase when read; assigning
            // null throws when uniqueKey is read.
            get => Game.NationDatabase.GetNationByID(GameMemory.ReadValue(Game.ResolveAddress(uniqueKey + DatabaseOffsets.knowledge.Country)));
            set => GameMemory.WriteValue(value.uniqueKey, Game.ResolveAddress(uniqueKey + DatabaseOffsets.knowledge.Country));
        }

        public byte Value
        {
            get => GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + DatabaseOffsets.knowledge.Value));
            set => GameMemory.WriteByte(value, Game.ResolveAddress(uniqueKey + DatabaseOffsets.knowledge.Value));
        }
    }
}
