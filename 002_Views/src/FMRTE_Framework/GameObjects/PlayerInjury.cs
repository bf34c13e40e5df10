/*
 * Wraps a player's injury record: the injury reference, two day counts and a treatment byte, each
 * at uniqueKey plus a DatabaseOffsets.playerInjury offset. The four boolean treatment properties
 * are views of single bits of that byte. Each of their setters reads Treatment, changes one bit
 * and writes the whole byte back.
 */
namespace FMRTE_Framework.GameObjects
{
    internal sealed class PlayerInjury : BaseObject
    {
        public PlayerInjury(uint uniqueKey) : base(uniqueKey) { }

        public Injury Injury
        {
            // The getter looks up the stored value through InjuryDatabase.GetInjuryByID, while the
            // setter stores value.uniqueKey. Assigning null throws when uniqueKey is accessed.
            get => Game.InjuryDatabase.GetInjuryByID(GameMemory.ReadValue(Game.ResolveAddress(uniqueKey + DatabaseOffsets.playerInjury.Injury)));
            set => GameMemory.WriteValue(value.uniqueKey, Game.ResolveAddress(uniqueKey + DatabaseOffsets.playerInjury.Injury));
        }

        public short MinimumDays
        {
            get => GameMemory.ReadInt16(Game.ResolveAddress(uniqueKey + DatabaseOffsets.playerInjury.MinimumDays));
            // The short is widened to int for WriteInt16.
            set => GameMemory.WriteInt16((int)value, Game.ResolveAddress(uniqueKey + DatabaseOffsets.playerInjury.MinimumDays));
        }

        public short ExtraDays
        {
            get => GameMemory.ReadInt16(Game.ResolveAddress(uniqueKey + DatabaseOffsets.playerInjury.ExtraDays));
            set => GameMemory.WriteInt16((int)value, Game.ResolveAddress(uniqueKey + DatabaseOffsets.playerInjury.ExtraDays));
        }

        public byte Treatment
        {
            get => GameMemory.ReadByte(Game.ResolveAddress(uniqueKey + DatabaseOffsets.playerInjury.Treatment));
            set => GameMemory.WriteByte(value, Game.ResolveAddress(uniqueKey + DatabaseOffsets.playerInjury.Treatment));
        }

        [InternationalizedName("ByPhysio")]
        public bool TreatmentByPhysio
        {
            get => (Treatment & 0x20) > 0 ? true : false;
            // Example: with Treatment 0x03, setting true writes 0x23. Setting false then writes
            // 0x03 again, leaving other bits unchanged.
            set => Treatment = value == true ? (byte)(Treatment | 0x20) : (byte)(Treatment & ~0x20);
        }

        [InternationalizedName("BySpecialist")]
        public bool TreatmentBySpecialist
        {
            get => (Treatment & 0x10) > 0 ? true : false;
            set => Treatment = value == true ? (byte)(Treatment | 0x10) : (byte)(Treatment & ~0x10);
        }

        [InternationalizedName("ByInjection")]
        public bool TreatmentByInjection
        {
            get => (Treatment & 0x2) > 0 ? true : false;
            set => Treatment = value == true ? (byte)(Treatment | 0x2) : (byte)(Treatment & ~0x2);
        }

        [InternationalizedName("ByIsolation")]
        public bool TreatmentByIsolation
        {
            // Bits 0x04, 0x08, 0x40 and 0x80 have no boolean property and are reachable only
            // through Treatment.
            get => (Treatment & 0x1UL) > 0 ? true : false;
            set => Treatment = value == true ? (byte)(Treatment | 0x1) : (byte)(Treatment & ~0x1);
        }
    }
}
