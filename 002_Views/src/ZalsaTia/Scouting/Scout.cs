using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using ZalsaTia.GameObjects;
using ZalsaTia.ScreenReader;
using ZalsaTia.Tools;
using ZalsaTia.Variables;
using System.Xml.Serialization;
using ZalsaTia.FastDynamicPropertyAccessor;

namespace ZalsaTia.Scouting
{
    [Serializable]
    public static class Scout
    {
        public static List<GeneralPosition> GeneralPositions;
        static readonly string defaultGeneralPositionFile = Path.Combine(Files.AssemblyPath, Strings.Config, Strings.FreePlay);
        /// <summary>
        /// These are copied from D once, when the type is initialized. Later changes to
        /// D.pos_modifier or D.neg_modifier are not seen here.
        /// </summary>
        static double pos_modifier = D.pos_modifier;
        static double neg_modifier = D.neg_modifier;

        public static bool saveScoutSettingsXML(string path)
        {
            try
            {
                // The config folder under application data is created first because StreamWriter
                // will not create missing directories.
                DirectoryInfo di = Directory.CreateDirectory(Path.Combine(Files.ApplicationDataPath, Strings.Config));
                foreach (GeneralPosition iPos in GeneralPositions)
                {
                    // Derived counts are recalculated before serializing so that the saved
                    // profiles match their weights.
                    iPos.Recalc();
                }
                XmlSerializer serializer = new XmlSerializer(typeof(List<GeneralPosition>));
                using (TextWriter writer = new StreamWriter(path))
                {
                    serializer.Serialize(writer, GeneralPositions);
                    writer.Close();
                }
                // Only the default file's path is remembered. Saving anywhere else stores an empty
                // value, so the parameterless save and load go back to the default file
                // afterwards.
                if (path.Equals(defaultGeneralPositionFile))
                    Database.SetValue(Variable.GeneralPositionConfiguration, path);
                else
                    Database.SetValue(Variable.GeneralPositionConfiguration, String.Empty);
                Database.Save(Variable.GeneralPositionConfiguration);
                return true;
            }
            catch (Exception e)
            {
                // Any failure is reported to the user and turned into a false return; no exception
                // leaves this method.
                MessageBoxResult result = System.Windows.MessageBox.Show(e.Message, e.Source);
                return false;
            }
        }

        public static bool saveScoutSettings(string path)
        {
            return saveScoutSettingsXML(path);
        }

        /// <summary>
        /// This is the binary-format counterpart of saveScoutSettingsXML, with the same Recalc step
        /// and the same remembered-path rule.
        /// </summary>
        public static bool saveScoutSettingsOLD(string path)
        {
            try
            {

                DirectoryInfo di = Directory.CreateDirectory(Path.Combine(Files.ApplicationDataPath, Strings.Config));
                foreach (GeneralPosition iPos in GeneralPositions)
                {
                    iPos.Recalc();
                }
                Stream file = File.Open(path, FileMode.Create);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(file, GeneralPositions);
                file.Close();
                if (path.Equals(defaultGeneralPositionFile))
                    Database.SetValue(Variable.GeneralPositionConfiguration, path);
                else
                    Database.SetValue(Variable.GeneralPositionConfiguration, string.Empty);
                Database.Save(Variable.GeneralPositionConfiguration);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, e.Source);
                return false;
            }
        }

        /// <summary>
        /// An empty stored path means the default file is used.
        /// </summary>
        public static bool saveScoutSettings()
        {
            string path = Database.GetValue(Variable.GeneralPositionConfiguration);
            if (string.IsNullOrEmpty(path))
                return saveScoutSettings(defaultGeneralPositionFile);
            return saveScoutSettings(Database.GetValue(Variable.GeneralPositionConfiguration));
        }

        public static bool loadScoutSettingsXML(string path)
        {
            try
            {
                using (TextReader reader = new StreamReader(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<GeneralPosition>));
                    // The deserialized object goes through Converter before assignment. If
                    // deserialization throws, GeneralPositions keeps its previous contents.
                    GeneralPositions = Converter.StringToGeneralPositionList(serializer.Deserialize(reader));
                    reader.Close();
                    // Profiles read from file are recalculated, so counts stored in the XML are
                    // not relied on.
                    foreach (GeneralPosition iPos in GeneralPositions)
                    {
                        iPos.Recalc();
                    }
                }
                // The configured path is persisted only when it differs, ignoring case, from the
                // stored one, which avoids a database save on every load.
                if (string.IsNullOrEmpty(path) || Database.GetValue(Variable.GeneralPositionConfiguration) == null || !Database.GetValue(Variable.GeneralPositionConfiguration).Equals(path, StringComparison.CurrentCultureIgnoreCase))
                {
                    Database.SetValue(Variable.GeneralPositionConfiguration, path);
                    Database.Save(Variable.GeneralPositionConfiguration);
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBoxResult result = System.Windows.MessageBox.Show(e.Message, e.Source);
                return false;
            }
        }


        public static bool loadScoutSettings(string path)
        {
            return loadScoutSettingsXML(path);
        }

        /// <summary>
        /// This is the binary-format loader. Unlike the XML loader, it does not update the stored
        /// configuration path.
        /// </summary>
        internal static bool loadScoutSettingsOLD(string path)
        {
            try
            {
                Stream file = File.Open(path, FileMode.Open);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                GeneralPositions = Converter.StringToGeneralPositionList(bf.Deserialize(file));
                file.Close();
                foreach (GeneralPosition iPos in GeneralPositions)
                {
                    iPos.Recalc();
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, e.Source);
                return false;
            }
        }

        public static bool loadScoutSettings()
        {
            string path = Database.GetValue(Variable.GeneralPositionConfiguration);
            if (string.IsNullOrEmpty(path))
                return loadScoutSettings(defaultGeneralPositionFile);
            return loadScoutSettings(Database.GetValue(Variable.GeneralPositionConfiguration));
        }

        public static void InitScout()
        {
            // The list is reset before loading because loadDefaultGeneralSettings appends. Without
            // the reset, repeated initialization would duplicate every profile.
            GeneralPositions = new List<GeneralPosition>();
            string path = Database.GetValue(Variable.GeneralPositionConfiguration);
            if (string.IsNullOrEmpty(path))
                Scout.loadDefaultGeneralSettings();
            else
            {
                try
                {
                    if (File.Exists(path))
                    {
                        // loadScoutSettings catches its own exceptions. A file that exists but
                        // fails to load therefore leaves GeneralPositions empty instead of falling
                        // back to the defaults.
                        bool x = loadScoutSettings(path);
                    }
                    else
                        Scout.loadDefaultGeneralSettings();
                }
                catch (Exception e)
                {
                    // Errors raised outside loadScoutSettings, such as from File.Exists, fall back
                    // to the built-in profiles.
                    Scout.loadDefaultGeneralSettings();
                }
            }
        }

        public static void loadDefaultGeneralSettings()
        {
            // A saved default file takes precedence over the built-in profiles below.
            if (File.Exists(defaultGeneralPositionFile))
            {
                bool success = Scout.loadScoutSettings(defaultGeneralPositionFile);
            }
            else
            {
                //"Goalkeeper"
                GeneralPosition goalie = new GeneralPosition();
                goalie.TsName = EnumPlayerGeneralPositions.GK;

                // The casts to sbyte wrap in an unchecked context, so D.gk_coef must fit in
                // -128..127 to keep its value.
                goalie.Goalkeeping.AerialAbility.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.CommandOfArea.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.Communication.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.Eccentricity.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.Handling.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.Kicking.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.OneOnOnes.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.Reflexes.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.RushingOut.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.TendencyToPunch.Weight = (sbyte)D.gk_coef;
                goalie.Goalkeeping.Throwing.Weight = (sbyte)D.gk_coef;

                goalie.Mental.Aggression.Weight = (sbyte)D.gk_coef;
                // These four goalkeeper attributes are marked key only when the coefficient is
                // nonzero, so a zero coefficient never creates a key attribute with no weight.
                goalie.Mental.Aggression.IsKey = D.gk_coef != 0;
                goalie.Mental.Anticipation.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Bravery.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Composure.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Concentration.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Decisions.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Determination.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Flair.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Flair.IsKey = D.gk_coef != 0;
                goalie.Mental.Leadership.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Leadership.IsKey = D.gk_coef != 0;
                goalie.Mental.OffTheBall.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Positioning.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Teamwork.Weight = (sbyte)D.gk_coef;
                goalie.Mental.Vision.Weight = (sbyte)D.gk_coef;
                goalie.Mental.WorkRate.Weight = (sbyte)D.gk_coef;

                goalie.Physical.Acceleration.Weight = (sbyte)D.gk_coef;
                goalie.Physical.Agility.Weight = (sbyte)D.gk_coef;
                goalie.Physical.Balance.Weight = (sbyte)D.gk_coef;
                goalie.Physical.JumpingReach.Weight = (sbyte)D.gk_coef;
                goalie.Physical.LeftFoot.Weight = (sbyte)D.gk_coef;
                goalie.Physical.NaturalFitness.Weight = (sbyte)D.gk_coef;
                goalie.Physical.NaturalFitness.IsKey = D.gk_coef != 0;
                goalie.Physical.Pace.Weight = (sbyte)D.gk_coef;
                goalie.Physical.RightFoot.Weight = (sbyte)D.gk_coef;
                goalie.Physical.Stamina.Weight = (sbyte)D.gk_coef;
                goalie.Physical.Strength.Weight = (sbyte)D.gk_coef;

                GeneralPositions.Add(goalie);

                // The built-in list has no SW or FS profile. Lookups by position create those on
                // demand.
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.DR));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.DL));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.DC));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.WBR));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.WBL));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.DMC));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.ML));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.MC));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.MR));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.AML));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.AMC));
                GeneralPositions.Add(GeneralPosition.GeneralPositionWithDefaultPosition(EnumPlayerGeneralPositions.AMR));
            }
        }

        /// <summary>
        /// This rates a player against one profile by reflecting over the six attribute groups.
        /// giv_ratio is built from plain weight * value products; giv_sim also adds the form shift
        /// on key attributes.
        /// </summary>
        internal static void cal_intensity_by_player(Player p, GeneralPosition iPos, out double giv_ratio, out double giv_sim)
        {
            int posCount = 0;
            int negCount = 0;
            double posSum = 0.0;
            double negSum = 0.0;
            byte posCnt = 0;
            byte negCnt = 0;
            double modPosSum = 0.0;
            double modNegSum = 0.0;
            byte modPosCnt = 0;
            byte modNegCnt = 0;
            short MI = (short)(p.CAAveGrades - p.AveGrades); //pos or neg modifier from average grades
            // Recalc runs first so that PositiveCount and NegativeCount reflect the profile's
            // current weights before they are used as divisors below.
            iPos.Recalc();
            negCount = iPos.NegativeCount;
            posCount = iPos.PositiveCount;

            object[] playerGroups = { p.Goalkeeping, p.Technical, p.Hidden, p.Mental, p.Physical, p.Personality };
            object[] positionGroups = { iPos.Goalkeeping, iPos.Technical, iPos.Hidden, iPos.Mental, iPos.Physical, iPos.Personality };
            for (int g = 0; g < playerGroups.Length; g++)
            {
                object playerGroup = playerGroups[g];
                object positionGroup = positionGroups[g];
                PropertyInfo[] props = playerGroup.GetType().GetProperties();
                for (int k = 0; k < props.Length; k++)
                {
                    PropertyInfo pi = props[k];
                    // The position group must expose a property with the same name as every
                    // property on the player group, holding a ScoutAttribute. A missing name
                    // returns null from GetProperty and throws here.
                    ScoutAttribute attr = (ScoutAttribute)positionGroup.GetType().GetProperty(pi.Name).GetValue(positionGroup, null);
                    // Unboxing to sbyte requires each player attribute property to be declared as
                    // sbyte; any other type throws InvalidCastException.
                    int value = (sbyte)pi.GetValue(playerGroup, null);
                    value *= D.attribute_factor;
                    double modified = 0.0;
                    if (attr.IsKey)
                    {
                        modified = value + MI * pos_modifier * D.modifier_factor;
                        modified *= attr.Weight;
                    }
                    else
                    {
                        modified = attr.Weight * value;
                    }
                    if (modified > 0)
                    {
                        modPosSum += modified;
                        modPosCnt++;
                    }
                    else if (modified < 0)
                    {
                        modNegSum += modified;
                        modNegCnt++;
                    }
                    double plain = attr.Weight * value;
                    if (plain > 0)
                    {
                        posSum += plain;
                        posCnt++;
                    }
                    else if (plain < 0)
                    {
                        negSum += plain;
                        negCnt++;
                    }
                }
            }

            // The averages divide by the profile's positive and negative weight counts. The
            // shares, by contrast, use how many of this player's products came out positive or
            // negative, scaled by D.ratio_scale.
            double posAvg = posSum / posCount;
            double negAvg = negSum / negCount;
            double posShare = (double)(posCnt * D.ratio_scale) / (double)(posCnt + negCnt);
            double negShare = (double)(negCnt * D.ratio_scale) / (double)(posCnt + negCnt);
            double ratio = 0.0;
            if (negShare > 0 && neg_modifier > 0)
                ratio = posAvg * posShare - negAvg * negShare;
            else if (negShare > 0)
                ratio = -(negAvg * negShare);
            else if (neg_modifier > 0)
                ratio = posAvg * posShare;

            double modPosAvg = modPosSum / posCount;
            double modNegAvg = modNegSum / negCount;
            double modPosShare = (double)(modPosCnt * D.ratio_scale) / (double)(modPosCnt + modNegCnt);
            double modNegShare = (double)(modNegCnt * D.ratio_scale) / (double)(modPosCnt + modNegCnt);
            double sim = 0.0;
            if (modNegShare > 0 && modPosShare > 0)
                sim = modPosAvg * modPosShare - modNegAvg * modNegShare;
            else if (modNegShare > 0)
                sim = -(modNegAvg * modNegShare);
            else if (modPosShare > 0)
                sim = modPosAvg * modPosShare;

            // The lower bound is inclusive of values equal to D.rating_min. Anything at or above
            // D.rating_max is pinned to D.rating_max.
            if (sim < D.rating_min)
                giv_sim = D.rating_min;
            else if (sim >= D.rating_max)
                giv_sim = D.rating_max;
            else
                giv_sim = sim;

            if (ratio < D.rating_min)
                giv_ratio = D.rating_min;
            else if (ratio >= D.rating_max)
                giv_ratio = D.rating_max;
            else
                giv_ratio = ratio;
        }

        /// <summary>
        /// This sums weighted attribute values over one group. total and modTotal include every
        /// product, while negative and modNegative hold only the negative ones.
        /// </summary>
        internal static void cal_group_intensity(object playerGroup, object positionGroup, short MI, out double modTotal, out double modNegative, out double total, out double negative)
        {
            Type playerType = playerGroup.GetType();
            Type positionType = positionGroup.GetType();
            total = 0.0;
            negative = 0.0;
            modTotal = 0.0;
            modNegative = 0.0;
            PropertyInfo[] props = playerType.GetProperties();
            for (int k = 0; k < props.Length; k++)
            {
                PropertyInfo pi = props[k];
                PropertyAccessor playerAccessor = new PropertyAccessor(playerType, pi.Name);
                PropertyAccessor positionAccessor = new PropertyAccessor(positionType, pi.Name);
                // Every attribute here is scored with D.default_weight as a non-key attribute,
                // whatever the position group holds.
                ScoutAttribute attr = new ScoutAttribute((sbyte)D.default_weight, false);
                int value = (sbyte)playerAccessor.Get(playerGroup);
                value *= D.attribute_factor;
                double modified = 0.0;
                if (attr.IsKey)
                {
                    modified = value + MI * pos_modifier * D.modifier_factor;
                    if (modified > 0)
                        modified *= attr.Weight;
                    else
                        modified = D.attribute_min * attr.Weight;
                }
                else
                {
                    modified = attr.Weight * value;
                }
                modTotal = modTotal + modified;
                if (modified < 0)
                {
                    modNegative = modNegative + modified;
                }
                double plain = attr.Weight * value;
                total = total + plain;
                if (plain < 0)
                {
                    negative = negative + plain;
                }
            }
        }

        internal static void add_attribute_intensity(int value, ScoutAttribute attr, double modifier, ref double negative, ref double total, ref double modNegative, ref double modTotal)
        {
            // A null attribute means the profile lacks this entry. The message is shown and the
            // attribute contributes nothing, so the rating is still computed from the rest.
            if (attr == null)
            {
                MessageBoxResult result = System.Windows.MessageBox.Show(Strings.ScoutAttributeMissing);
                return;
            }
            // Attributes with a zero or negative weight are skipped entirely, so only positively
            // weighted attributes feed any of the four sums.
            if (attr.Weight > 0)
            {
                value *= D.attribute_factor;
                double modified = 0.0;
                if (attr.IsKey)
                {
                    modified = value + modifier;
                    // A key attribute whose shifted value is not above zero contributes
                    // D.attribute_min * Weight rather than a negative product. This keeps a poor
                    // form from pushing a key attribute below that floor.
                    if (modified > 0)
                        modified *= attr.Weight;
                    else
                        modified = D.attribute_min * attr.Weight;
                }
                else
                    modified = attr.Weight * value;
                modTotal = modTotal + modified;
                if (modified < 0)
                    modNegative = modNegative + modified;
                // plain ignores the form modifier and IsKey, which gives the unmodified rating
                // that cal_intensity_by_p turns into giv_ratio.
                double plain = attr.Weight * value;
                total = total + plain;
                if (plain < 0)
                    negative = negative + plain;
            }
        }

        internal static void cal_intensity_by_p(ref PlayerStatic p, GeneralPosition iPos, out double giv_ratio, out double giv_sim)
        {
            int posCount = 0;
            double total = 0.0;
            double negative = 0.0;
            double modTotal = 0.0;
            double modNegative = 0.0;
            short MI = (short)(p.CAAveGrades - p.AveGrades); //pos or neg modifier from average grades
            // Without a profile there is nothing to compare against, so both ratings are zero.
            if (iPos == null)
            {
                giv_ratio = 0.0;
                giv_sim = 0.0;
            }
            else
            {
                posCount = iPos.PositiveCount;
                // Key attributes get this form bonus or penalty. MI is the gap between CAAveGrades
                // and AveGrades, so a player grading above his average gets a positive shift.
                double modifier = MI * pos_modifier;
                double ageFactor = 1.0;
                // Age reduces only the form modifier, never the attribute values, and only for
                // ages above the profile's MaxAge. Each year over takes D.age_factor off the
                // factor, so 3 years over gives 1 - 3 * D.age_factor.
                if (p.Age > iPos.MaxAge)
                    ageFactor -= (p.Age - iPos.MaxAge) * D.age_factor;
                // Once the age factor drops below zero, the modifier is zeroed rather than
                // inverted, so old age never turns a good form into a penalty.
                if (ageFactor >= 0)
                    modifier *= ageFactor;
                else
                    modifier = 0.0;

                add_attribute_intensity(p.Goalkeeping.AerialAbility, iPos.Goalkeeping.AerialAbility, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.CommandOfArea, iPos.Goalkeeping.CommandOfArea, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.Communication, iPos.Goalkeeping.Communication, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.Eccentricity, iPos.Goalkeeping.Eccentricity, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.Handling, iPos.Goalkeeping.Handling, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.Kicking, iPos.Goalkeeping.Kicking, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.OneOnOnes, iPos.Goalkeeping.OneOnOnes, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.Reflexes, iPos.Goalkeeping.Reflexes, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.RushingOut, iPos.Goalkeeping.RushingOut, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.TendencyToPunch, iPos.Goalkeeping.TendencyToPunch, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Goalkeeping.Throwing, iPos.Goalkeeping.Throwing, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.Technical.Corners, iPos.Technical.Corners, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.Crossing, iPos.Technical.Crossing, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.Dribbling, iPos.Technical.Dribbling, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.Finishing, iPos.Technical.Finishing, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.FirstTouch, iPos.Technical.FirstTouch, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.FreeKicks, iPos.Technical.FreeKicks, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.Heading, iPos.Technical.Heading, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.LongShots, iPos.Technical.LongShots, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.LongThrows, iPos.Technical.LongThrows, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.Marking, iPos.Technical.Marking, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.Passing, iPos.Technical.Passing, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.PenaltyTaking, iPos.Technical.PenaltyTaking, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.Tackling, iPos.Technical.Tackling, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Technical.Technique, iPos.Technical.Technique, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.Hidden.Consistency, iPos.Hidden.Consistency, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Hidden.Dirtiness, iPos.Hidden.Dirtiness, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Hidden.ImportantMatches, iPos.Hidden.ImportantMatches, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Hidden.InjuryProneness, iPos.Hidden.InjuryProneness, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Hidden.Versatility, iPos.Hidden.Versatility, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.Mental.Aggression, iPos.Mental.Aggression, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Anticipation, iPos.Mental.Anticipation, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Bravery, iPos.Mental.Bravery, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Composure, iPos.Mental.Composure, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Concentration, iPos.Mental.Concentration, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Decisions, iPos.Mental.Decisions, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Determination, iPos.Mental.Determination, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Flair, iPos.Mental.Flair, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Leadership, iPos.Mental.Leadership, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.OffTheBall, iPos.Mental.OffTheBall, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Positioning, iPos.Mental.Positioning, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Teamwork, iPos.Mental.Teamwork, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.Vision, iPos.Mental.Vision, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Mental.WorkRate, iPos.Mental.WorkRate, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.Physical.Acceleration, iPos.Physical.Acceleration, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Physical.Agility, iPos.Physical.Agility, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Physical.Balance, iPos.Physical.Balance, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Physical.JumpingReach, iPos.Physical.JumpingReach, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Physical.LeftFoot, iPos.Physical.LeftFoot, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Physical.NaturalFitness, iPos.Physical.NaturalFitness, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Physical.Pace, iPos.Physical.Pace, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Physical.RightFoot, iPos.Physical.RightFoot, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Physical.Stamina, iPos.Physical.Stamina, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Physical.Strength, iPos.Physical.Strength, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.Personality.Adaptability, iPos.Personality.Adaptability, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Personality.Ambition, iPos.Personality.Ambition, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Personality.Controversy, iPos.Personality.Controversy, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Personality.Loyalty, iPos.Personality.Loyalty, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Personality.Pressure, iPos.Personality.Pressure, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Personality.Professionalism, iPos.Personality.Professionalism, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Personality.Sportsmanship, iPos.Personality.Sportsmanship, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.Personality.Temperament, iPos.Personality.Temperament, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                // negative already holds the sum of negative contributions, and total contains
                // them too, so this counts each negative contribution twice. modTotal and
                // modNegative follow the same rule.
                total += negative;
                modTotal += modNegative;
                // Both ratings are averaged over the profile's PositiveCount rather than over the
                // attributes actually summed, then scaled by D.rating_scale. For example, a total
                // of 40 over a PositiveCount of 8 gives 5 * D.rating_scale.
                double ratio = total / posCount * D.rating_scale;
                double sim = modTotal / posCount * D.rating_scale;

                if (sim < D.rating_min)
                    giv_sim = D.rating_min;
                else if (sim >= D.rating_max)
                    giv_sim = D.rating_max;
                else
                    giv_sim = sim;

                if (ratio < D.rating_min)
                    giv_ratio = D.rating_min;
                else if (ratio >= D.rating_max)
                    giv_ratio = D.rating_max;
                else
                    giv_ratio = ratio;
            }
        }

        internal static double ConvGradePintens(sbyte p_v, double var_GeneralPositionConfiguration)
        {
            // Expanded, the result is conf * (D.grade_base + neg_modifier * (p_v / 10 - 1)). A
            // position grade p_v of 10 returns exactly conf * D.grade_base. A grade of 0 lowers it
            // by conf * neg_modifier, and each grade step moves it by a tenth of that.
            double neg_int = var_GeneralPositionConfiguration * (D.grade_base - neg_modifier); // negative intensity
            // p_v is multiplied by the double neg_modifier before the division, so the / 10 is a
            // floating-point division, not an integer one.
            double val = (p_v * neg_modifier / 10) * var_GeneralPositionConfiguration;
            return val + neg_int;
        }

        internal static PlayerRating getPlayerIntensity(ref PlayerStatic p0)
        {
            // Profiles are loaded lazily on first use.
            if (GeneralPositions == null) Scout.InitScout();
            PlayerRating pr = new PlayerRating();
            foreach (GeneralPosition iPos in GeneralPositions)
            {
                double giv_ratio, giv_sim;
                cal_intensity_by_p(ref p0, iPos, out giv_ratio, out giv_sim);
                // The comparison is strict, so on equal ratings the profile earlier in
                // GeneralPositions wins. A position is picked only when its rating exceeds
                // PlayerRating's initial value.
                if (giv_ratio > pr.ConsistencyRating)
                {
                    pr.ExpectedGeneralPosition = iPos.TsName;
                    pr.ConsistencyRating = giv_ratio;
                }
                // The expected and preferred positions are chosen independently and may differ:
                // one by the plain rating, the other by the form-adjusted one.
                if (giv_sim > pr.SilhouetteRating)
                {
                    pr.PreferedGeneralPosition = iPos.TsName;
                    pr.SilhouetteRating = giv_sim;
                }
            }
            return pr;
        }

        internal static PlayerRating getPlayerIntensityByPosition(ref PlayerStatic p0, EnumPlayerGeneralPositions tsName)
        {
            PlayerRating pr = new PlayerRating();
            GeneralPosition gp = null;
            // GeneralPositions must already be initialized here, since, unlike getPlayerIntensity,
            // this does not call InitScout.
            foreach (GeneralPosition iPos in GeneralPositions)
            {
                if (iPos.TsName == tsName)
                {
                    gp = iPos;
                    break;
                }
            }
            // A missing profile is created with default weights and added to the shared list.
            // Later lookups then reuse it, and the next save writes it out.
            if (gp == null)
            {
                gp = GeneralPosition.GeneralPositionWithDefaultPosition(tsName);
                GeneralPositions.Add(gp);
            }
            double giv_ratio, giv_sim;
            cal_intensity_by_p(ref p0, gp, out giv_ratio, out giv_sim);
            pr.ConsistencyRating = giv_ratio;
            pr.SilhouetteRating = giv_sim;
            pr.ExpectedGeneralPosition = tsName;
            pr.PreferedGeneralPosition = tsName;
            return pr;
        }

        internal static PlayerPositionalRating getPlayerPositionalIntensity(PlayerStatic p0, EnumPlayerPositions TS)
        {
            // The ref binds to this method's own parameter, so the caller's variable is never
            // reassigned.
            return getPlayerPositionalIntensity(ref p0, TS);
        }

        internal static PlayerPositionalRating getPlayerPositionalIntensity(ref PlayerStatic p0, EnumPlayerPositions TS)
        {
            PlayerPositionalRating ppr = new PlayerPositionalRating();
            GeneralPosition gp = null;
            EnumPlayerGeneralPositions tsName = EnumPlayerGeneralPositions.Undefined;
            sbyte pos_v = (sbyte)0;
            switch (TS)
            {
                case EnumPlayerPositions.GK:
                    {
                        pos_v = p0.Positions.GK;
                        tsName = EnumPlayerGeneralPositions.GK;
                    }
                    break;
                case EnumPlayerPositions.SW:
                    {
                        pos_v = p0.Positions.SW;
                        tsName = EnumPlayerGeneralPositions.SW;
                    }
                    break;
                case EnumPlayerPositions.DL:
                    {
                        pos_v = p0.Positions.DL;
                        tsName = EnumPlayerGeneralPositions.DL;
                    }
                    break;
                case EnumPlayerPositions.DC:
                    {
                        pos_v = p0.Positions.DC;
                        tsName = EnumPlayerGeneralPositions.DC;
                    }
                    break;
                case EnumPlayerPositions.DR:
                    {
                        pos_v = p0.Positions.DR;
                        tsName = EnumPlayerGeneralPositions.DR;
                    }
                    break;
                case EnumPlayerPositions.WBL:
                    {
                        pos_v = p0.Positions.WBL;
                        tsName = EnumPlayerGeneralPositions.WBL;
                    }
                    break;
                case EnumPlayerPositions.WBR:
                    {
                        pos_v = p0.Positions.WBR;
                        tsName = EnumPlayerGeneralPositions.WBR;
                    }
                    break;
                case EnumPlayerPositions.DMC:
                    {
                        pos_v = p0.Positions.DMC;
                        tsName = EnumPlayerGeneralPositions.DMC;
                    }
                    break;
                case EnumPlayerPositions.ML:
                    {
                        pos_v = p0.Positions.ML;
                        tsName = EnumPlayerGeneralPositions.ML;
                    }
                    break;
                case EnumPlayerPositions.MC:
                    {
                        pos_v = p0.Positions.MC;
                        tsName = EnumPlayerGeneralPositions.MC;
                    }
                    break;
                case EnumPlayerPositions.MR:
                    {
                        pos_v = p0.Positions.MR;
                        tsName = EnumPlayerGeneralPositions.MR;
                    }
                    break;
                case EnumPlayerPositions.AML:
                    {
                        pos_v = p0.Positions.AML;
                        tsName = EnumPlayerGeneralPositions.AML;
                    }
                    break;
                case EnumPlayerPositions.AMC:
                    {
                        pos_v = p0.Positions.AMC;
                        tsName = EnumPlayerGeneralPositions.AMC;
                    }
                    break;
                case EnumPlayerPositions.AMR:
                    {
                        pos_v = p0.Positions.AMR;
                        tsName = EnumPlayerGeneralPositions.AMR;
                    }
                    break;
                case EnumPlayerPositions.FS:
                    {
                        pos_v = p0.Positions.FS;
                        tsName = EnumPlayerGeneralPositions.FS;
                    }
                    break;
                case EnumPlayerPositions.TS:
                    {
                        pos_v = p0.Positions.FS;
                        tsName = EnumPlayerGeneralPositions.FS;
                    }
                    break;
                // An unlisted position leaves tsName as Undefined and pos_v at 0. A default
                // Undefined profile is then created and rated with a grade of 0.
                default:
                    break;
            }
            foreach (GeneralPosition iPos in GeneralPositions)
            {
                if (iPos.TsName == tsName)
                {
                    gp = iPos;
                    break;
                }
            }
            if (gp == null)
            {
                gp = GeneralPosition.GeneralPositionWithDefaultPosition(tsName);
                GeneralPositions.Add(gp);
            }
            double giv_ratio, giv_sim;
            cal_intensity_by_p(ref p0, gp, out giv_ratio, out giv_sim);
            // Both ratings are rescaled by the player's own grade for this position through
            // ConvGradePintens.
            ppr.ConsistencyRating = ConvGradePintens(pos_v, giv_ratio);
            ppr.SilhouetteRating = ConvGradePintens(pos_v, giv_sim);
            ppr.SelectedPosition = TS;
            ppr.PreferedPosition = TS;
            return ppr;
        }

    }
}
