using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A player's hidden attributes, one signed byte each at its SkillOffsets place in the
    /// player's skills block. Nothing is cached.
    /// </summary>
    internal sealed class HiddenAttributes : BaseObject
    {
        public HiddenAttributes(uint skillsAddress)
            : base(skillsAddress)
        {
        }

        public sbyte Consistency
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Consistency); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Consistency); }
        }

        public sbyte Dirtiness
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Dirtiness); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Dirtiness); }
        }

        public sbyte ImportantMatches
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.ImportantMatches); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.ImportantMatches); }
        }

        public sbyte InjuryProness
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.InjuryProness); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.InjuryProness); }
        }

        public sbyte Versatility
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Versatility); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Versatility); }
        }
    }
}
