using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A player's mental attributes, one signed byte each at its SkillOffsets place in the
    /// player's skills block. Nothing is cached.
    /// </summary>
    internal sealed class MentalAttributes : BaseObject
    {
        public MentalAttributes(uint skillsAddress)
            : base(skillsAddress)
        {
        }

        public sbyte Aggression
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Aggression); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Aggression); }
        }

        public sbyte Anticipation
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Anticipation); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Anticipation); }
        }

        public sbyte Bravery
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Bravery); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Bravery); }
        }

        public sbyte Composure
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Composure); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Composure); }
        }

        public sbyte Concentration
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Concentration); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Concentration); }
        }

        public sbyte Creativity
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Creativity); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Creativity); }
        }

        public sbyte Decisions
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Decisions); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Decisions); }
        }

        public sbyte Determination
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Determination); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Determination); }
        }

        public sbyte Flair
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Flair); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Flair); }
        }

        public sbyte Influence
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Influence); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Influence); }
        }

        public sbyte OffTheBall
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.OffTheBall); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.OffTheBall); }
        }

        public sbyte Positioning
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Positioning); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Positioning); }
        }

        public sbyte Teamwork
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Teamwork); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Teamwork); }
        }

        public sbyte Workrate
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Workrate); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Workrate); }
        }
    }
}
