using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Mini_FMRTE;
using Xunit;

namespace FMRTE.Tests.MiniEditor
{
    public class LayoutTests
    {
        private static List<ItemPosition> Read(string path)
        {
            using (TextReader reader = new StreamReader(path))
                return (List<ItemPosition>)new XmlSerializer(typeof(List<ItemPosition>)).Deserialize(reader);
        }

        [Fact]
        public void ShippedLayoutWritesAndReadsBack()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "miniFMRTE");
            List<ItemPosition> staff = Read(Path.Combine(folder, mainFrm.Staff_FILENAME));
            staff.Add(new ItemPosition { AttributeInfo = new AttrbiuteItem("CoachingAttributes.Mental", AttributeObjectType.Coach), Row = 0, Column = 1 });

            string copy = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (TextWriter writer = new StreamWriter(copy))
                new XmlSerializer(typeof(List<ItemPosition>)).Serialize(writer, staff);
            List<ItemPosition> back = Read(copy);

            Assert.Equal(staff.Count, back.Count);
            Assert.True(back[0].AttributeInfo.ReadOnly);
            Assert.Equal(AttributeObjectType.Coach, back[0].AttributeInfo.DestinationType);
            ItemPosition added = back[back.Count - 1];
            Assert.Equal("CoachingAttributes.Mental", added.AttributeInfo.AttributeName);
            Assert.False(added.AttributeInfo.ReadOnly);
            Assert.Equal(0, added.Row);
            Assert.Equal(1, added.Column);
        }
    }
}
