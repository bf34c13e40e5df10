using System;
using System.Runtime.InteropServices;
using System.Text;
using FMRTE.Tests.Memory;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using Xunit;

namespace FMRTE.Tests.GameObjects
{
    public class ContinentTests
    {
        [Fact]
        public void AContinentIsValidOnlyWithItsIdsInRangeAndApart()
        {
            int record = TestMemory.Map(0, 0x100);
            TestMemory.AttachToSelf();
            // No version in the tree gives the three id offsets: the test lays them out itself.
            ContinentOffsets.ContinentID = 0x10;
            ContinentOffsets.ContinentID2 = 0x14;
            ContinentOffsets.ContinentRowID = 0x18;
            try
            {
                var continent = new Continent((uint)record);
                Action<int, int, int> ids = (id, id2, rowId) =>
                {
                    Marshal.WriteInt32((IntPtr)(record + 0x10), id);
                    Marshal.WriteInt32((IntPtr)(record + 0x14), id2);
                    Marshal.WriteInt32((IntPtr)(record + 0x18), rowId);
                };

                ids(3, 7, 5);
                Assert.True(continent.CheckIsValidObject());
                ids(5, 7, 5);
                Assert.False(continent.CheckIsValidObject());
                ids(256, 7, 5);
                Assert.False(continent.CheckIsValidObject());
                ids(3, 7, 0);
                Assert.False(continent.CheckIsValidObject());
                ids(3, 7, 256);
                Assert.False(continent.CheckIsValidObject());
            }
            finally
            {
                ContinentOffsets.ContinentID = ContinentOffsets.ContinentID2 = ContinentOffsets.ContinentRowID = 0;
            }
        }

        [Fact]
        public void AContinentNameIsReadThroughItsPointerAndIsEmptyForAnEmptyRecord()
        {
            int record = TestMemory.Map(0, 0x100);
            TestMemory.AttachToSelf();
            int text = record + 0x80;
            byte[] name = Encoding.Unicode.GetBytes("Europe\0");
            Marshal.Copy(name, 0, (IntPtr)text, name.Length);
            var continent = new Continent((uint)record);

            Marshal.WriteInt32((IntPtr)record, 1);
            Marshal.WriteInt32((IntPtr)(record + ContinentOffsets.ContinentName), text);
            Assert.Equal("Europe", continent.Name);
            Marshal.WriteInt32((IntPtr)(record + ContinentOffsets.ContinentName), 0);
            Assert.Equal("", continent.Name);
            Marshal.WriteInt32((IntPtr)(record + ContinentOffsets.ContinentName), text);
            Marshal.WriteInt32((IntPtr)record, 0);
            Assert.Equal("", continent.Name);
        }
    }
}
