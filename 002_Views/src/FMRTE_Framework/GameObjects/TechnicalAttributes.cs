using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A player's technical attributes, one signed byte each at its SkillOffsets place in the
    /// player's skills block. Nothing is cached.
    /// </summary>
    internal sealed class TechnicalAttributes : BaseObject
    {
        public TechnicalAttributes(uint skillsAddress)
            : base(skillsAddress)
        {
        }

        public sbyte Corners
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Corners); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Corners); }
        }

        public sbyte Crossing
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Crossing); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Crossing); }
        }

        public sbyte Dribbling
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Dribbling); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Dribbling); }
        }

        public sbyte Finishing
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Finishing); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Finishing); }
        }

        public sbyte FirstTouch
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.FirstTouch); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.FirstTouch); }
        }

        public sbyte Freekicks
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Freekicks); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Freekicks); }
        }

        public sbyte Heading
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Heading); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Heading); }
        }

        public sbyte LongShots
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.LongShots); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.LongShots); }
        }

        public sbyte Longthrows
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Longthrows); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Longthrows); }
        }

        public sbyte Marking
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Marking); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Marking); }
        }

        public sbyte Passing
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Passing); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Passing); }
        }

        public sbyte PenaltyTaking
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.PenaltyTaking); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.PenaltyTaking); }
        }

        public sbyte Tackling
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Tackling); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Tackling); }
        }

        public sbyte Technique
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + SkillOffsets.Technique); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + SkillOffsets.Technique); }
        }
    }
}
