using System;
using System.Runtime.InteropServices;
using FMRTE.Tests.Memory;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using Xunit;

namespace FMRTE.Tests.GameObjects
{
    public class PlayerAttributeTests
    {
        [Fact]
        public void AttributesReadAndWriteTheSkillsBlockAtTheirSkillOffsets()
        {
            int skills = TestMemory.Map(0, 128);
            TestMemory.AttachToSelf();
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Determination, 17);
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Pace, 12);

            var mental = new MentalAttributes((uint)skills);
            var physical = new PhysicalAttributes((uint)skills);

            Assert.Equal(17, mental.Determination);
            Assert.Equal(12, physical.Pace);
            mental.Workrate = 9;
            physical.Stamina = 20;
            Assert.Equal(9, Marshal.ReadByte((IntPtr)skills, SkillOffsets.Workrate));
            Assert.Equal(20, Marshal.ReadByte((IntPtr)skills, SkillOffsets.Stamina));
        }
    }
}
