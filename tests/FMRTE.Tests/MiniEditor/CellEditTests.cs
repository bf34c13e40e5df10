using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using FMRTE.Tests.GameObjects;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using Mini_FMRTE;
using Xunit;

namespace FMRTE.Tests.MiniEditor
{
    public class CellEditTests
    {
        /// <summary>
        /// A cell binds its text box two-way to the shown object by the attribute's name as a
        /// property path; this walks that path as the binding does and writes the typed text.
        /// </summary>
        [Fact]
        public void AnEditedCellWritesItsAttributeToGameMemory()
        {
            var game = new GameLayout();
            int record = game.Player(out int skills);
            var item = new AttrbiuteItem("MentalAttributes.Aggression", AttributeObjectType.Player);

            object source = new Player((uint)record);
            PropertyInfo property = null;
            foreach (string name in item.AttributeName.Split('.'))
            {
                if (property != null)
                    source = property.GetValue(source, null);
                property = source.GetType().GetProperty(name);
            }
            property.SetValue(source, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromString("15"), null);

            Assert.False(item.ReadOnly);
            Assert.Equal(15, Marshal.ReadByte((IntPtr)skills, SkillOffsets.Aggression));
        }
    }
}
