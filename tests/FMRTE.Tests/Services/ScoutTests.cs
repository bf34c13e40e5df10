using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using FMRTE.Tests.GameObjects;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Scouting;
using FMRTE_Framework.Settings;
using Xunit;

namespace FMRTE.Tests.Services
{
    public class ScoutTests
    {
        /// <summary>
        /// A general position's profile, of weight 1, that weighs one attribute alone.
        /// </summary>
        private static GeneralPosition Profile(EnumPlayerGeneralPositions position, Func<GeneralPosition, ScoutAttribute> weighed)
        {
            var profile = new GeneralPosition(1, position);
            foreach (PropertyInfo group in typeof(GeneralPosition).GetProperties())
                foreach (PropertyInfo attribute in group.PropertyType.GetProperties())
                    if (attribute.PropertyType == typeof(ScoutAttribute))
                        ((ScoutAttribute)attribute.GetValue(group.GetValue(profile, null), null)).Value = 0;
            weighed(profile).Value = 2;
            return profile;
        }

        [Fact]
        public void APositionIsRatedByItsGeneralPositionsSavedProfile()
        {
            var game = new GameLayout();
            int record = game.Player(out int skills);
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Tackling, 15);
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Heading, 5);
            FMRTESettings.PreferencesFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string file = Path.Combine(FMRTESettings.PreferencesFolder, "ratings.xml");
            // The formulas' coefficients have no values in the tree (D): a plain weighted mean, the
            // form modifiers left at 0.
            ScoutCoefficients.attribute_factor = 1;
            ScoutCoefficients.rating_scale = 1;
            ScoutCoefficients.rating_max = 100;
            ScoutCoefficients.grade_base = 1;
            try
            {
                Scout.GeneralPositions = new List<GeneralPosition>
                {
                    Profile(EnumPlayerGeneralPositions.FB, p => p.TechnicalAttributes.Tackling),
                    Profile(EnumPlayerGeneralPositions.CB, p => p.TechnicalAttributes.Heading),
                };
                Assert.True(Scout.saveScoutSettings(file));
                Scout.GeneralPositions = null;
                Assert.True(Scout.loadScoutSettings(file));
                var player = new Player((uint)record);

                PlayerPositionalRating leftBack = player.PositionRate(EnumPlayerPositions.DL);

                Assert.Equal(EnumPlayerPositions.DL, leftBack.ActualBestPos);
                Assert.Equal(15, leftBack.ActualRating);
                Assert.Equal(15, leftBack.PotentialRating);
                Assert.Equal(5, player.PositionRate(EnumPlayerPositions.DC).ActualRating);
            }
            finally
            {
                ScoutCoefficients.attribute_factor = 0;
                ScoutCoefficients.rating_scale = ScoutCoefficients.rating_max = ScoutCoefficients.grade_base = 0;
                Scout.GeneralPositions = null;
            }
        }
    }
}
