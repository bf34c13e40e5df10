/*
 * Exposes a manager's mental attributes as byte properties over live game memory. Nothing is
 * cached, so each get is a fresh read and each set writes at once. Every property adds its own
 * offset from GameContext.Offsets to the inherited MemoryAddress, so all seven share one base
 * address and differ only by offset.
 */
namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Represents the mental attributes of a gamer (manager) in the running game.
    /// Each attribute is a byte value read from and written to the game's memory
    /// at the object's address plus the attribute's offset.
    /// </summary>
    internal sealed class GamerMentalAttributes : BaseObject
    {
        /// <summary>
        /// Passes recid to the base class and keeps no state of its own.
        /// </summary>
        public GamerMentalAttributes(int recid) : base(recid)
        {
        }
        public byte HandsOnApproach
        {
            // For example, with MemoryAddress 0x1000 and an offset of 0x24, the byte at 0x1024 is
            // read; two reads can differ if the game changes the value between them.
            get => GameContext.Memory.ReadByte(MemoryAddress +
              GameContext.Offsets.GamerHandsOnApproach);
            // The byte type limits values to 0 to 255, and no narrower range is checked before
            // writing.
            set => GameContext.Memory.WriteByte(value, MemoryAddress +
              GameContext.Offsets.GamerHandsOnApproach);
        }
        public byte DomesticPlayerBias
        {
            get => GameContext.Memory.ReadByte(MemoryAddress +
              GameContext.Offsets.GamerDomesticPlayerBias);
            set => GameContext.Memory.WriteByte(value, MemoryAddress +
              GameContext.Offsets.GamerDomesticPlayerBias);
        }
        public byte TacticalConsistency
        {
            get => GameContext.Memory.ReadByte(MemoryAddress +
              GameContext.Offsets.GamerTacticalConsistency);
            set => GameContext.Memory.WriteByte(value, MemoryAddress +
              GameContext.Offsets.GamerTacticalConsistency);
        }
        public byte ClubPlayerLoyalty
        {
            get => GameContext.Memory.ReadByte(MemoryAddress +
              GameContext.Offsets.GamerClubPlayerLoyalty);
            set => GameContext.Memory.WriteByte(value, MemoryAddress +
              GameContext.Offsets.GamerClubPlayerLoyalty);
        }
        public byte SquadDiscipline
        {
            get => GameContext.Memory.ReadByte(MemoryAddress +
              GameContext.Offsets.GamerSquadDiscipline);
            set => GameContext.Memory.WriteByte(value, MemoryAddress +
              GameContext.Offsets.GamerSquadDiscipline);
        }
        public byte FinancialControl
        {
            get => GameContext.Memory.ReadByte(MemoryAddress +
              GameContext.Offsets.GamerFinancialControl);
            set => GameContext.Memory.WriteByte(value, MemoryAddress +
              GameContext.Offsets.GamerFinancialControl);
        }
        public byte MediaHandling
        {
            get => GameContext.Memory.ReadByte(MemoryAddress +
              GameContext.Offsets.GamerMediaHandling);
            // As with every property here, the result depends on the offset matching the running
            // game's layout, since the address is formed only from base plus offset.
            set => GameContext.Memory.WriteByte(value, MemoryAddress +
              GameContext.Offsets.GamerMediaHandling);
        }
    }
}
