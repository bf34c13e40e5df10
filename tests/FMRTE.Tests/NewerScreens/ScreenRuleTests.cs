using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using FMRTE.Tests.GameObjects;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using Norvatec.Framework.Settings;
using Views;
using Xunit;

namespace FMRTE.Tests.NewerScreens
{
    public class ScreenRuleTests
    {
        /// <summary>
        /// A grid's layout is kept under its own key: its columns and its sort order are set apart, and
        /// a grid without a saved layout has none.
        /// </summary>
        [Fact]
        public void GridLayoutsKeepColumnsAndSortOrderPerGridKey()
        {
            var layouts = new GridLayouts();
            layouts.SetColumnsSettings("Players", new[] { new ColumnSetting("Name", false, ColumnConverter.None) });
            layouts.SetSortColumns("Players", new[] { new SortColumn { Column = "Name", IsAscending = true } });
            layouts.SetSortColumns("Staff", new[] { new SortColumn { Column = "Age" } });

            Assert.Equal("Name", layouts.GetColumnsSettings("Players").Columns.Single().PropertyPath);
            Assert.Equal("Name", layouts.GetColumnsSettings("Players").SortColumns.Single().Column);
            Assert.Null(layouts.GetColumnsSettings("Staff").Columns);
            Assert.Null(layouts.GetColumnsSettings("Clubs"));
            Assert.Null(layouts.GetColumnsSettings(null));
        }

        /// <summary>
        /// The player attributes page's clone: each chosen attribute path of the page's player is
        /// written to every listed player; a path that leads nowhere is skipped.
        /// </summary>
        [Fact]
        public void CloneWritesTheChosenAttributesOfOnePlayerToTheListedPlayers()
        {
            var game = new GameLayout();
            Player source = new Player((uint)game.Player(out int sourceSkills));
            Player target = new Player((uint)game.Player(out int targetSkills));
            Marshal.WriteByte((IntPtr)sourceSkills, SkillOffsets.Determination, 18);
            Marshal.WriteByte((IntPtr)targetSkills, SkillOffsets.Determination, 5);
            Marshal.WriteByte((IntPtr)targetSkills, SkillOffsets.Pace, 7);

            new SelectionState(source, new[] { target }, new List<string> { "MentalAttributes.Determination", "NoSuchAttribute" }).Apply();

            Assert.Equal(18, target.MentalAttributes.Determination);
            Assert.Equal(7, target.PhysicalAttributes.Pace);
        }
    }
}
