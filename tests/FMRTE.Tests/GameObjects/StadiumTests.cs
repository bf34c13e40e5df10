using System;
using System.Runtime.InteropServices;
using FMRTE.Tests.Memory;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using Xunit;

namespace FMRTE.Tests.GameObjects
{
    public class StadiumTests
    {
        [Fact]
        public void AStadiumsPitchSizesAndDecayAreTheStoredBytes()
        {
            int record = TestMemory.Map(0, 0x400);
            TestMemory.AttachToSelf();
            Marshal.WriteByte((IntPtr)(record + StadiumOffsets.Length), 105);
            Marshal.WriteByte((IntPtr)(record + StadiumOffsets.Width), 68);
            Marshal.WriteByte((IntPtr)(record + StadiumOffsets.MaxLength), 110);
            Marshal.WriteByte((IntPtr)(record + StadiumOffsets.MaxWidth), 75);
            Marshal.WriteByte((IntPtr)(record + StadiumOffsets.Decay), 1);

            var stadium = new Stadium((uint)record);

            Assert.Equal(105, stadium.PitchLength);
            Assert.Equal(68, stadium.PitchWidth);
            Assert.Equal(110, stadium.MaxPitchLength);
            Assert.Equal(75, stadium.MaxPitchWidth);
            Assert.Equal(1, stadium.Decay);
        }
    }
}
