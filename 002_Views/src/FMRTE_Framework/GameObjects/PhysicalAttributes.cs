using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A player's physical attributes, one signed byte each at its SkillOffsets place in the
    /// player's skills block. Nothing is cached.
    /// </summary>
    internal sealed class PhysicalAttributes : BaseObject
    {
        public PhysicalAttributes(uint skillsAddress)
            : base(skillsAddress)
        {
        }

        public sbyte Acceleration
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Acceleration); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Acceleration); }
        }

        public sbyte Agility
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Agility); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Agility); }
        }

        public sbyte Balance
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Balance); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Balance); }
        }

        public sbyte Jumping
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Jumping); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Jumping); }
        }

        public sbyte LeftFoot
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.LeftFoot); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.LeftFoot); }
        }

        public sbyte RightFoot
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.RightFoot); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.RightFoot); }
        }

        public sbyte NaturalFitness
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.NaturalFitness); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.NaturalFitness); }
        }

        public sbyte Pace
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Pace); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Pace); }
        }

        public sbyte Stamina
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Stamina); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Stamina); }
        }

        public sbyte Strength
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Strength); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Strength); }
        }
    }
}
