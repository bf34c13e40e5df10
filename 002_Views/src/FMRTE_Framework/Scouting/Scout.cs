/*
 * Scores players against per-position weight profiles kept in the shared static GeneralPositions
 * list, and loads, saves and seeds that list. InitScout fills the list from the path remembered in
 * FMRTESettings.Config.RatingsPath, from the default file under the preferences folder, or from
 * profiles built in code. The load and save methods round-trip the list through XML, or through
 * binary in the OLD variants, call calculateMaxs on every profile and keep RatingsPath in step.
 * The rating methods pick profiles from the list and pass them to cal_intensity_by_p, which feeds
 * each attribute pair through add_attribute_intensity, then averages, scales and clamps the sums;
 * getPositionalPositionRating also folds in the player's grade for the exact position. Only
 * RateThisPlayer initializes the list on demand, so the other rating lookups need InitScout or a
 * load to have run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Settings;
using System.Xml.Serialization;
using FMRTE_Framework.FastDynamicPropertyAccessor;

namespace FMRTE_Framework.Scouting
{
    [Serializable]
    public static class Scout
    {
        /// <summary>
        /// Shared list of position profiles. It is null until InitScout or a load runs, and a
        /// successful load replaces it as a whole. The rating lookups append a fresh profile when
        /// none matches, so entries can grow at runtime and are written out by the next save.
        /// Duplicate positions are allowed: lookups by position take the first match.
        /// </summary>
        public static List<GeneralPosition> GeneralPositions;
        /// <summary>
        /// Computed once at type initialization. The saves compare their target path against it to
        /// decide what to remember in RatingsPath, and the parameterless load and save fall back to
        /// it when no path is remembered.
        /// </summary>
        static readonly string defaultGeneralPositionFile = Path.Combine(FMRTESettings.PreferencesFolder, Strings.Config, Strings.FreePlay);
        /// <summary>
        /// These are copied from ScoutCoefficients once, when the type is initialized. Later changes to
        /// ScoutCoefficients.pos_modifier or ScoutCoefficients.neg_modifier are not seen here.
        /// </summary>
        static double pos_modifier = ScoutCoefficients.pos_modifier;
        static double neg_modifier = ScoutCoefficients.neg_modifier;

        /// <summary>
        /// Writes the whole list as XML, creating the file or overwriting an existing one, and then
        /// updates the remembered path. Because the config update comes after the write, a failed
        /// write leaves RatingsPath as it was. Any exception, including a null GeneralPositions
        /// making the foreach throw, is shown in a message box with its message and source, and the
        /// method returns false.
        /// </summary>
        public static bool saveScoutSettingsXML(string path)
        {
            try
            {
                // Makes sure the Config folder under the preferences folder exists, so writing to
                // the default file, which lies inside it, does not fail on a missing directory. A
                // path elsewhere gets no directory created.
                DirectoryInfo di = Directory.CreateDirectory(Path.Combine(FMRTESettings.PreferencesFolder, Strings.Config));
                foreach (GeneralPosition iPos in GeneralPositions)
                {
                    // Runs calculateMaxs on every profile before serializing, the same step the
                    // loads perform after reading, so a profile edited since it was loaded is
                    // brought up to date before it is written.
                    iPos.calculateMaxs();
                }
                XmlSerializer serializer = new XmlSerializer(typeof(List<GeneralPosition>));
                using (TextWriter writer = new StreamWriter(path))
                {
                    serializer.Serialize(writer, GeneralPositions);
                    writer.Close();
                }
                // Saving to the default file remembers it; saving anywhere else clears
                // RatingsPath, so the next parameterless load or save goes to the default file.
                // The comparison is ordinal and case-sensitive, so the default file spelled with
                // different letter case counts as a custom path. The loads compare ignoring case.
                if (path.Equals(defaultGeneralPositionFile))
                    FMRTESettings.Config.RatingsPath = path;
                else
                    FMRTESettings.Config.RatingsPath = String.Empty;
                FMRTESettings.Config.Save();
                return true;
            }
            catch (Exception e)
            {
                MessageBoxResult result = System.Windows.MessageBox.Show(e.Message, e.Source);
                return false;
            }
        }

        /// <summary>
        /// Public save entry point. It always writes XML; the binary format is written only by
        /// saveScoutSettingsOLD.
        /// </summary>
        public static bool saveScoutSettings(string path)
        {
            return saveScoutSettingsXML(path);
        }

        /// <summary>
        /// This is the binary-format counterpart of saveScoutSettingsXML, with the same calculateMaxs step
        /// and the same remembered-path rule.
        /// </summary>
        public static bool saveScoutSettingsOLD(string path)
        {
            try
            {

                DirectoryInfo di = Directory.CreateDirectory(Path.Combine(FMRTESettings.PreferencesFolder, Strings.Config));
                foreach (GeneralPosition iPos in GeneralPositions)
                {
                    iPos.calculateMaxs();
                }
                // FileMode.Create replaces the contents of an existing file or creates a new one.
                Stream file = File.Open(path, FileMode.Create);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // This binary stream can be read back only by loadScoutSettingsOLD;
                // loadScoutSettings expects XML and reports an error on it.
                bf.Serialize(file, GeneralPositions);
                file.Close();
                if (path.Equals(defaultGeneralPositionFile))
                    FMRTESettings.Config.RatingsPath = path;
                else
                    FMRTESettings.Config.RatingsPath = string.Empty;
                FMRTESettings.Config.Save();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, e.Source);
                return false;
            }
        }

        /// <summary>
        /// Writes to the remembered path, or to the default file when none is remembered. For
        /// example, after loading a custom file, RatingsPath holds that path, so this call writes
        /// there; since that path is not the default, the save then clears RatingsPath, and the
        /// following call writes to the default file.
        /// </summary>
        public static bool saveScoutSettings()
        {
            string path = FMRTESettings.Config.RatingsPath;
            if (string.IsNullOrEmpty(path))
                return saveScoutSettings(defaultGeneralPositionFile);
            return saveScoutSettings(FMRTESettings.Config.RatingsPath);
        }

        /// <summary>
        /// Reads an XML list and makes it the shared list. GeneralPositions is assigned only after
        /// Deserialize returns, so a missing file or malformed XML leaves the previous list in
        /// place. calculateMaxs then runs on each loaded profile. A failure is shown in a message
        /// box and the method returns false.
        /// </summary>
        public static bool loadScoutSettingsXML(string path)
        {
            try
            {
                using (TextReader reader = new StreamReader(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<GeneralPosition>));
                    GeneralPositions = (List<GeneralPosition>)serializer.Deserialize(reader);
                    reader.Close();
                    foreach (GeneralPosition iPos in GeneralPositions)
                    {
                        iPos.calculateMaxs();
                    }
                }
                // Remembers any path that loaded, default or custom, when RatingsPath is null or
                // differs ignoring case in the current culture. Config.Save runs only when the
                // value changes, so loading the same file again does not rewrite the config.
                if (string.IsNullOrEmpty(path) || FMRTESettings.Config.RatingsPath == null || !FMRTESettings.Config.RatingsPath.Equals(path, StringComparison.CurrentCultureIgnoreCase))
                {
                    FMRTESettings.Config.RatingsPath = path;
                    FMRTESettings.Config.Save();
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBoxResult result = System.Windows.MessageBox.Show(e.Message, e.Source);
                return false;
            }
        }


        /// <summary>
        /// Public load entry point used by InitScout, loadDefaultGeneralSettings and the
        /// parameterless load. It always reads XML.
        /// </summary>
        public static bool loadScoutSettings(string path)
        {
            return loadScoutSettingsXML(path);
        }

        /// <summary>
        /// Binary counterpart of loadScoutSettingsXML. Unlike that method, it does not touch
        /// RatingsPath. FileMode.Open needs the file to exist; a missing file throws and is
        /// reported in the message box.
        /// </summary>
        internal static bool loadScoutSettingsOLD(string path)
        {
            try
            {
                Stream file = File.Open(path, FileMode.Open);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The stored object must be a List<GeneralPosition>; anything else throws
                // InvalidCastException, which the catch reports, and GeneralPositions keeps its
                // previous value.
                GeneralPositions = (List<GeneralPosition>)bf.Deserialize(file);
                file.Close();
                foreach (GeneralPosition iPos in GeneralPositions)
                {
                    iPos.calculateMaxs();
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, e.Source);
                return false;
            }
        }

        /// <summary>
        /// Mirrors the parameterless save. When no path is remembered it loads the default file,
        /// and a successful load then stores the default path in RatingsPath, because that path
        /// differs from the empty value.
        /// </summary>
        public static bool loadScoutSettings()
        {
            string path = FMRTESettings.Config.RatingsPath;
            if (string.IsNullOrEmpty(path))
                return loadScoutSettings(defaultGeneralPositionFile);
            return loadScoutSettings(FMRTESettings.Config.RatingsPath);
        }

        /// <summary>
        /// Resets GeneralPositions to an empty list first, so the profiles built in
        /// loadDefaultGeneralSettings are appended to an empty list rather than to an earlier one.
        /// With no remembered path, or a remembered file that does not exist, the defaults are
        /// used. If the remembered file exists but fails to load, loadScoutSettings shows the error
        /// and returns false without throwing, so the catch does not run and the list stays empty.
        /// </summary>
        public static void InitScout()
        {
            GeneralPositions = new List<GeneralPosition>();
            string path = FMRTESettings.Config.RatingsPath;
            if (string.IsNullOrEmpty(path))
                Scout.loadDefaultGeneralSettings();
            else
            {
                try
                {
                    if (File.Exists(path))
                    {
                        bool x = loadScoutSettings(path);
                    }
                    else
                        Scout.loadDefaultGeneralSettings();
                }
                catch (Exception e)
                {
                    // Any exception that does escape the try also falls back to the defaults.
                    Scout.loadDefaultGeneralSettings();
                }
            }
        }

        /// <summary>
        /// Loads the default file when it exists. Otherwise it builds profiles in code and appends
        /// them, so GeneralPositions must already be a list, which InitScout provides. If the
        /// default file exists but fails to load, nothing is built and the list keeps what it had.
        /// Built profiles are not written to disk here; they reach a file only on a later save.
        /// </summary>
        public static void loadDefaultGeneralSettings()
        {
            if (File.Exists(defaultGeneralPositionFile))
            {
                bool success = Scout.loadScoutSettings(defaultGeneralPositionFile);
            }
            else
            {
                //"Goalkeeper"
                GeneralPosition goalie = new GeneralPosition();
                // The goalkeeper profile sets gk_coef on every goalkeeping attribute and on the
                // listed mental and physical attributes. Technical, hidden and personality weights
                // are not touched, so they keep whatever the parameterless GeneralPosition
                // constructor gives them.
                goalie.Position = EnumPlayerGeneralPositions.GK;

                // The casts to sbyte wrap in an unchecked context, so ScoutCoefficients.gk_coef must fit in
                // -128..127 to keep its value.
                goalie.GoalKeeperAttributes.AerialAbility.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.CommandOfArea.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.Communication.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.Eccentricity.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.Handling.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.Kicking.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.OneOnOnes.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.Reflexes.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.RushingOut.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.TendencyToPunch.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.GoalKeeperAttributes.Throwing.Value = (sbyte)ScoutCoefficients.gk_coef;

                goalie.MentalAttributes.Aggression.Value = (sbyte)ScoutCoefficients.gk_coef;
                // Only Aggression, Flair, Leadership and NaturalFitness are marked
                // AbilityDependent, and only when gk_coef is nonzero. In add_attribute_intensity
                // only attributes so marked receive the age-scaled form modifier.
                goalie.MentalAttributes.Aggression.AbilityDependent = ScoutCoefficients.gk_coef != 0;
                goalie.MentalAttributes.Anticipation.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Bravery.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Composure.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Concentration.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Decisions.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Determination.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Flair.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Flair.AbilityDependent = ScoutCoefficients.gk_coef != 0;
                goalie.MentalAttributes.Leadership.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Leadership.AbilityDependent = ScoutCoefficients.gk_coef != 0;
                goalie.MentalAttributes.OffTheBall.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Positioning.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Teamwork.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Vision.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.MentalAttributes.Workrate.Value = (sbyte)ScoutCoefficients.gk_coef;

                goalie.PhysicalAttributes.Acceleration.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.PhysicalAttributes.Agility.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.PhysicalAttributes.Balance.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.PhysicalAttributes.Jumping.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.PhysicalAttributes.LeftFoot.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.PhysicalAttributes.NaturalFitness.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.PhysicalAttributes.NaturalFitness.AbilityDependent = ScoutCoefficients.gk_coef != 0;
                goalie.PhysicalAttributes.Pace.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.PhysicalAttributes.RightFoot.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.PhysicalAttributes.Stamina.Value = (sbyte)ScoutCoefficients.gk_coef;
                goalie.PhysicalAttributes.Strength.Value = (sbyte)ScoutCoefficients.gk_coef;

                GeneralPositions.Add(goalie);

                // The remaining profiles come from the position-only constructor. FB, WB, WM and
                // WG are each added twice, giving 13 profiles with GK. SW and FS get no built-in
                // profile; getPositionalPositionRating creates one on first use. RateThisPlayer
                // scores both copies of a duplicate, and because its comparisons are strict, a tie
                // keeps the earlier one.
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.FB));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.FB));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.CB));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.WB));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.WB));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.DM));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.WM));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.M));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.WM));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.WG));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.AM));
                GeneralPositions.Add(new GeneralPosition(EnumPlayerGeneralPositions.WG));
            }
        }

        /// <summary>
        /// Rates a Player by reflection, pairing each property of the six player attribute groups
        /// with the property of the same name in the profile's matching group. Every product counts
        /// toward a plain tally and a modified tally, each split into positive and negative sums
        /// with counts; zero products count in neither. Every player property must have a
        /// same-named ScoutAttribute on the profile side, or GetProperty returns null and the call
        /// throws. There is no age scaling here, unlike cal_intensity_by_p.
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
            // calculateMaxs runs first so that SumPositiveValues and SumNegativeValues reflect the profile's
            // current weights before they are used as divisors below.
            iPos.calculateMaxs();
            negCount = iPos.SumNegativeValues;
            posCount = iPos.SumPositiveValues;

            // The two arrays are paired by index, so their group order must match; reordering one
            // without the other scores attributes against the wrong group.
            object[] playerGroups = { p.GoalKeeperAttributes, p.TechnicalAttributes, p.HiddenAttributes, p.MentalAttributes, p.PhysicalAttributes, p.PersonalityAttributes };
            object[] positionGroups = { iPos.GoalKeeperAttributes, iPos.TechnicalAttributes, iPos.HiddenAttributes, iPos.MentalAttributes, iPos.PhysicalAttributes, iPos.PersonalityAttributes };
            for (int g = 0; g < playerGroups.Length; g++)
            {
                object playerGroup = playerGroups[g];
                object positionGroup = positionGroups[g];
                PropertyInfo[] props = playerGroup.GetType().GetProperties();
                for (int k = 0; k < props.Length; k++)
                {
                    PropertyInfo pi = props[k];
                    ScoutAttribute attr = (ScoutAttribute)positionGroup.GetType().GetProperty(pi.Name).GetValue(positionGroup, null);
                    // The unboxing cast needs each player property to hold exactly an sbyte; any
                    // other type throws InvalidCastException.
                    int value = (sbyte)pi.GetValue(playerGroup, null);
                    value *= ScoutCoefficients.attribute_factor;
                    double modified = 0.0;
                    // For key attributes the form shift is added before multiplying by the weight,
                    // with no floor. For example, a value of 10 after attribute_factor, a shift of
                    // -15 and a weight of 2 give (10 - 15) * 2 = -10, which lands in modNegSum.
                    if (attr.AbilityDependent)
                    {
                        modified = value + MI * pos_modifier * ScoutCoefficients.modifier_factor;
                        modified *= attr.Value;
                    }
                    else
                    {
                        modified = attr.Value * value;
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
                    // The plain product ignores the form shift, so for attributes that are not
                    // AbilityDependent both tallies receive the same product.
                    double plain = attr.Value * value;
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
            // negative, scaled by ScoutCoefficients.ratio_scale.
            double posAvg = posSum / posCount;
            double negAvg = negSum / negCount;
            // The counters are bytes, so each tally holds up to 255 products. For example, 6
            // positive and 2 negative products give posShare 6 * ratio_scale / 8 and negShare 2 *
            // ratio_scale / 8. With no nonzero products at all, both shares are 0 / 0, which is
            // NaN in double arithmetic; NaN fails every > 0 test below, so ratio and sim stay 0.
            double posShare = (double)(posCnt * ScoutCoefficients.ratio_scale) / (double)(posCnt + negCnt);
            double negShare = (double)(negCnt * ScoutCoefficients.ratio_scale) / (double)(posCnt + negCnt);
            double ratio = 0.0;
            // Which terms enter ratio depends on negShare and on neg_modifier, a value fixed at
            // type initialization. With neg_modifier at or below zero and no negative products,
            // ratio stays 0.
            if (negShare > 0 && neg_modifier > 0)
                ratio = posAvg * posShare - negAvg * negShare;
            else if (negShare > 0)
                ratio = -(negAvg * negShare);
            else if (neg_modifier > 0)
                ratio = posAvg * posShare;

            double modPosAvg = modPosSum / posCount;
            double modNegAvg = modNegSum / negCount;
            double modPosShare = (double)(modPosCnt * ScoutCoefficients.ratio_scale) / (double)(modPosCnt + modNegCnt);
            double modNegShare = (double)(modNegCnt * ScoutCoefficients.ratio_scale) / (double)(modPosCnt + modNegCnt);
            double sim = 0.0;
            // sim chooses terms by the modified shares alone: both present gives the difference,
            // only negative gives the negated negative term, only positive gives the positive
            // term, and none leaves 0.
            if (modNegShare > 0 && modPosShare > 0)
                sim = modPosAvg * modPosShare - modNegAvg * modNegShare;
            else if (modNegShare > 0)
                sim = -(modNegAvg * modNegShare);
            else if (modPosShare > 0)
                sim = modPosAvg * modPosShare;

            // The lower bound is inclusive of values equal to ScoutCoefficients.rating_min. Anything at or above
            // ScoutCoefficients.rating_max is pinned to ScoutCoefficients.rating_max.
            if (sim < ScoutCoefficients.rating_min)
                giv_sim = ScoutCoefficients.rating_min;
            else if (sim >= ScoutCoefficients.rating_max)
                giv_sim = ScoutCoefficients.rating_max;
            else
                giv_sim = sim;

            if (ratio < ScoutCoefficients.rating_min)
                giv_ratio = ScoutCoefficients.rating_min;
            else if (ratio >= ScoutCoefficients.rating_max)
                giv_ratio = ScoutCoefficients.rating_max;
            else
                giv_ratio = ratio;
        }

        /// <summary>
        /// Sums one group's products into four totals that start at zero on each call. total
        /// includes every plain product, negative ones too, and negative sums only the negative
        /// ones. The same applies to modTotal and modNegative. The player value is read through a
        /// PropertyAccessor built for each property and unboxed as an sbyte, so the same type rule
        /// as in cal_intensity_by_player holds.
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
                // Every attribute here is scored with ScoutCoefficients.default_weight as a non-key attribute,
                // whatever the position group holds.
                ScoutAttribute attr = new ScoutAttribute((sbyte)ScoutCoefficients.default_weight, false);
                int value = (sbyte)playerAccessor.Get(playerGroup);
                value *= ScoutCoefficients.attribute_factor;
                double modified = 0.0;
                // A key attribute here follows the same floor rule as in add_attribute_intensity,
                // but its shift also includes modifier_factor.
                if (attr.AbilityDependent)
                {
                    modified = value + MI * pos_modifier * ScoutCoefficients.modifier_factor;
                    if (modified > 0)
                        modified *= attr.Value;
                    else
                        modified = ScoutCoefficients.attribute_min * attr.Value;
                }
                else
                {
                    modified = attr.Value * value;
                }
                modTotal = modTotal + modified;
                if (modified < 0)
                {
                    modNegative = modNegative + modified;
                }
                double plain = attr.Value * value;
                total = total + plain;
                if (plain < 0)
                {
                    negative = negative + plain;
                }
            }
        }

        /// <summary>
        /// Adds one attribute's contribution to the caller's running totals, which are passed by
        /// ref and grow across calls. A null profile attribute shows a message box and adds
        /// nothing. Only profile weights above zero are scored; a zero or negative weight skips the
        /// attribute entirely, so it never affects either rating computed through here.
        /// </summary>
        internal static void add_attribute_intensity(int value, ScoutAttribute attr, double modifier, ref double negative, ref double total, ref double modNegative, ref double modTotal)
        {
            if (attr == null)
            {
                MessageBoxResult result = System.Windows.MessageBox.Show(Strings.ScoutAttributeMissing);
                return;
            }
            if (attr.Value > 0)
            {
                value *= ScoutCoefficients.attribute_factor;
                double modified = 0.0;
                if (attr.AbilityDependent)
                {
                    // For example, a value of 10 after attribute_factor, a modifier of -4 and a
                    // weight of 3 give (10 - 4) * 3 = 18 for modTotal and 30 for total. With a
                    // modifier of -12 the shifted value is -2, so the floor branch applies.
                    modified = value + modifier;
                    // A key attribute whose shifted value is not above zero contributes
                    // ScoutCoefficients.attribute_min * Value rather than a negative product. This keeps a poor
                    // form from pushing a key attribute below that floor.
                    if (modified > 0)
                        modified *= attr.Value;
                    else
                        modified = ScoutCoefficients.attribute_min * attr.Value;
                }
                else
                    modified = attr.Value * value;
                modTotal = modTotal + modified;
                if (modified < 0)
                    modNegative = modNegative + modified;
                // plain ignores the form modifier and AbilityDependent, which gives the unmodified rating
                // that cal_intensity_by_p turns into giv_ratio.
                double plain = attr.Value * value;
                total = total + plain;
                // Because the weight is positive here, plain goes below zero only when the
                // player's value itself is negative.
                if (plain < 0)
                    negative = negative + plain;
            }
        }

        /// <summary>
        /// Main rating routine used by the three rating lookups. A null profile gives 0 for both
        /// outputs. Otherwise it builds a form modifier from MI, scales it for age, and passes
        /// every attribute pair through add_attribute_intensity by explicit calls rather than
        /// reflection. The sums are then averaged, scaled and clamped to rating_min through
        /// rating_max. Unlike cal_intensity_by_player, it does not call calculateMaxs before
        /// reading SumPositiveValues, and the modifier leaves out modifier_factor.
        /// </summary>
        internal static void cal_intensity_by_p(ref PlayerStatic p, GeneralPosition iPos, out double giv_ratio, out double giv_sim)
        {
            int posCount = 0;
            double total = 0.0;
            double negative = 0.0;
            double modTotal = 0.0;
            double modNegative = 0.0;
            short MI = (short)(p.CAAveGrades - p.AveGrades); //pos or neg modifier from average grades
            if (iPos == null)
            {
                giv_ratio = 0.0;
                giv_sim = 0.0;
            }
            else
            {
                posCount = iPos.SumPositiveValues;
                double modifier = MI * pos_modifier;
                double ageFactor = 1.0;
                // Age reduces only the form modifier, never the attribute values, and only for
                // ages above the profile's AgePeak. Each year over takes ScoutCoefficients.age_factor off the
                // factor, so 3 years over gives 1 - 3 * ScoutCoefficients.age_factor.
                if (p.Age > iPos.AgePeak)
                    ageFactor -= (p.Age - iPos.AgePeak) * ScoutCoefficients.age_factor;
                // A negative factor is replaced by zeroing the modifier, so age can remove the
                // form shift but never flip its sign. With a factor of 0.25, five years over gives
                // 1 - 1.25 = -0.25, and the modifier becomes 0.
                if (ageFactor >= 0)
                    modifier *= ageFactor;
                else
                    modifier = 0.0;

                // Each attribute needs its own call here; an attribute added to the player or
                // profile types is not scored until a matching line is added. Apart from
                // floating-point rounding, the order of the calls does not change the sums.
                add_attribute_intensity(p.GoalKeeperAttributes.AerialAbility, iPos.GoalKeeperAttributes.AerialAbility, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.CommandOfArea, iPos.GoalKeeperAttributes.CommandOfArea, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.Communication, iPos.GoalKeeperAttributes.Communication, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.Eccentricity, iPos.GoalKeeperAttributes.Eccentricity, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.Handling, iPos.GoalKeeperAttributes.Handling, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.Kicking, iPos.GoalKeeperAttributes.Kicking, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.OneOnOnes, iPos.GoalKeeperAttributes.OneOnOnes, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.Reflexes, iPos.GoalKeeperAttributes.Reflexes, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.RushingOut, iPos.GoalKeeperAttributes.RushingOut, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.TendencyToPunch, iPos.GoalKeeperAttributes.TendencyToPunch, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.GoalKeeperAttributes.Throwing, iPos.GoalKeeperAttributes.Throwing, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.TechnicalAttributes.Corners, iPos.TechnicalAttributes.Corners, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Crossing, iPos.TechnicalAttributes.Crossing, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Dribbling, iPos.TechnicalAttributes.Dribbling, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Finishing, iPos.TechnicalAttributes.Finishing, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.FirstTouch, iPos.TechnicalAttributes.FirstTouch, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Freekicks, iPos.TechnicalAttributes.Freekicks, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Heading, iPos.TechnicalAttributes.Heading, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.LongShots, iPos.TechnicalAttributes.LongShots, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Longthrows, iPos.TechnicalAttributes.Longthrows, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Marking, iPos.TechnicalAttributes.Marking, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Passing, iPos.TechnicalAttributes.Passing, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.PenaltyTaking, iPos.TechnicalAttributes.PenaltyTaking, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Tackling, iPos.TechnicalAttributes.Tackling, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.TechnicalAttributes.Technique, iPos.TechnicalAttributes.Technique, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.HiddenAttributes.Consistency, iPos.HiddenAttributes.Consistency, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.HiddenAttributes.Dirtiness, iPos.HiddenAttributes.Dirtiness, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.HiddenAttributes.ImportantMatches, iPos.HiddenAttributes.ImportantMatches, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.HiddenAttributes.InjuryProness, iPos.HiddenAttributes.InjuryProness, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.HiddenAttributes.Versatility, iPos.HiddenAttributes.Versatility, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.MentalAttributes.Aggression, iPos.MentalAttributes.Aggression, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Anticipation, iPos.MentalAttributes.Anticipation, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Bravery, iPos.MentalAttributes.Bravery, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Composure, iPos.MentalAttributes.Composure, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Concentration, iPos.MentalAttributes.Concentration, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Decisions, iPos.MentalAttributes.Decisions, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Determination, iPos.MentalAttributes.Determination, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Flair, iPos.MentalAttributes.Flair, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                // The player's Influence is scored against the profile's Leadership weight, not
                // against a property of the same name.
                add_attribute_intensity(p.MentalAttributes.Influence, iPos.MentalAttributes.Leadership, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.OffTheBall, iPos.MentalAttributes.OffTheBall, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Positioning, iPos.MentalAttributes.Positioning, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Teamwork, iPos.MentalAttributes.Teamwork, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                // Likewise the player's Creativity is scored against the profile's Vision weight.
                add_attribute_intensity(p.MentalAttributes.Creativity, iPos.MentalAttributes.Vision, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.MentalAttributes.Workrate, iPos.MentalAttributes.Workrate, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.PhysicalAttributes.Acceleration, iPos.PhysicalAttributes.Acceleration, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PhysicalAttributes.Agility, iPos.PhysicalAttributes.Agility, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PhysicalAttributes.Balance, iPos.PhysicalAttributes.Balance, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PhysicalAttributes.Jumping, iPos.PhysicalAttributes.Jumping, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PhysicalAttributes.LeftFoot, iPos.PhysicalAttributes.LeftFoot, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PhysicalAttributes.NaturalFitness, iPos.PhysicalAttributes.NaturalFitness, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PhysicalAttributes.Pace, iPos.PhysicalAttributes.Pace, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PhysicalAttributes.RightFoot, iPos.PhysicalAttributes.RightFoot, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PhysicalAttributes.Stamina, iPos.PhysicalAttributes.Stamina, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PhysicalAttributes.Strength, iPos.PhysicalAttributes.Strength, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                add_attribute_intensity(p.PersonalityAttributes.Adaptability, iPos.PersonalityAttributes.Adaptability, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PersonalityAttributes.Ambition, iPos.PersonalityAttributes.Ambition, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PersonalityAttributes.Controversy, iPos.PersonalityAttributes.Controversy, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PersonalityAttributes.Loyalty, iPos.PersonalityAttributes.Loyalty, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PersonalityAttributes.Pressure, iPos.PersonalityAttributes.Pressure, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PersonalityAttributes.Professional, iPos.PersonalityAttributes.Professional, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PersonalityAttributes.Sportsmanship, iPos.PersonalityAttributes.Sportsmanship, modifier, ref negative, ref total, ref modNegative, ref modTotal);
                add_attribute_intensity(p.PersonalityAttributes.Temperament, iPos.PersonalityAttributes.Temperament, modifier, ref negative, ref total, ref modNegative, ref modTotal);

                // total and modTotal already hold the negative products, so adding negative and
                // modNegative counts each negative product twice. For example, products of 30 and
                // -5 give a total of 25, and adding -5 again makes it 20.
                total += negative;
                modTotal += modNegative;
                // Both ratings are averaged over the profile's SumPositiveValues rather than over the
                // attributes actually summed, then scaled by ScoutCoefficients.rating_scale. For example, a total
                // of 40 over a SumPositiveValues of 8 gives 5 * ScoutCoefficients.rating_scale.
                double ratio = total / posCount * ScoutCoefficients.rating_scale;
                double sim = modTotal / posCount * ScoutCoefficients.rating_scale;

                if (sim < ScoutCoefficients.rating_min)
                    giv_sim = ScoutCoefficients.rating_min;
                else if (sim >= ScoutCoefficients.rating_max)
                    giv_sim = ScoutCoefficients.rating_max;
                else
                    giv_sim = sim;

                if (ratio < ScoutCoefficients.rating_min)
                    giv_ratio = ScoutCoefficients.rating_min;
                else if (ratio >= ScoutCoefficients.rating_max)
                    giv_ratio = ScoutCoefficients.rating_max;
                else
                    giv_ratio = ratio;
            }
        }

        internal static double ConvGradePintens(sbyte p_v, double var_GeneralPositionConfiguration)
        {
            // Expanded, the result is conf * (ScoutCoefficients.grade_base + neg_modifier * (p_v / 10 - 1)). A
            // position grade p_v of 10 returns exactly conf * ScoutCoefficients.grade_base. A grade of 0 lowers it
            // by conf * neg_modifier, and each grade step moves it by a tenth of that.
            double neg_int = var_GeneralPositionConfiguration * (ScoutCoefficients.grade_base - neg_modifier); // negative intensity
            // With p_v 20 the grade term is 2 * neg_modifier * conf, so the result is conf *
            // (grade_base + neg_modifier).
            double val = (p_v * neg_modifier / 10) * var_GeneralPositionConfiguration;
            return val + neg_int;
        }

        /// <summary>
        /// Scores the player against every profile and keeps the best actual and best potential
        /// ratings separately, so the two best positions can differ. The comparisons are strict, so
        /// the first profile wins a tie, and a profile wins only if it beats the rating
        /// PlayerRating starts with; otherwise the best position stays as PlayerRating was created.
        /// </summary>
        internal static PlayerRating RateThisPlayer(ref PlayerStatic p0)
        {
            if (GeneralPositions == null) Scout.InitScout();
            PlayerRating pr = new PlayerRating();
            foreach (GeneralPosition iPos in GeneralPositions)
            {
                double giv_ratio, giv_sim;
                cal_intensity_by_p(ref p0, iPos, out giv_ratio, out giv_sim);
                if (giv_ratio > pr.ActualRating)
                {
                    pr.ActualBestPos = iPos.Position;
                    pr.ActualRating = giv_ratio;
                }
                if (giv_sim > pr.PotentialRating)
                {
                    pr.PotentialBestPos = iPos.Position;
                    pr.PotentialRating = giv_sim;
                }
            }
            return pr;
        }

        /// <summary>
        /// Rates against the first profile whose Position matches. When none matches, a profile
        /// from the position-only constructor is created and appended to the shared list, so it
        /// persists for later calls and is written by the next save. The ratings come straight from
        /// cal_intensity_by_p, with no grade conversion, and both best positions are the requested
        /// one.
        /// </summary>
        internal static PlayerRating getGeneralPositionRating(ref PlayerStatic p0, EnumPlayerGeneralPositions tsName)
        {
            PlayerRating pr = new PlayerRating();
            GeneralPosition gp = null;
            // GeneralPositions must already be initialized here, since, unlike RateThisPlayer,
            // this does not call InitScout.
            foreach (GeneralPosition iPos in GeneralPositions)
            {
                if (iPos.Position == tsName)
                {
                    gp = iPos;
                    break;
                }
            }
            if (gp == null)
            {
                gp = new GeneralPosition(tsName);
                GeneralPositions.Add(gp);
            }
            double giv_ratio, giv_sim;
            cal_intensity_by_p(ref p0, gp, out giv_ratio, out giv_sim);
            pr.ActualRating = giv_ratio;
            pr.PotentialRating = giv_sim;
            pr.ActualBestPos = tsName;
            pr.PotentialBestPos = tsName;
            return pr;
        }

        /// <summary>
        /// Lets callers pass a value that cannot be passed by ref, such as a property result, and
        /// forwards it to the ref overload.
        /// </summary>
        internal static PlayerPositionalRating getPositionalPositionRating(PlayerStatic p0, EnumPlayerPositions TS)
        {
            return getPositionalPositionRating(ref p0, TS);
        }

        /// <summary>
        /// Maps a specific position to the player's grade for it and to a general profile, rates
        /// the player against that profile, and converts both ratings with that grade. Left and
        /// right variants share a profile: DL and DR use FB, WBL and WBR use WB, ML and MR use WM,
        /// AML and AMR use WG. Like getGeneralPositionRating, it needs GeneralPositions to be
        /// initialized already.
        /// </summary>
        internal static PlayerPositionalRating getPositionalPositionRating(ref PlayerStatic p0, EnumPlayerPositions TS)
        {
            PlayerPositionalRating ppr = new PlayerPositionalRating();
            GeneralPosition gp = null;
            // Stays -1, with pos_v 0, for a position the switch does not list; the lookup below
            // then finds no profile unless one has that value, and a profile with Position -1 is
            // appended to the shared list.
            EnumPlayerGeneralPositions tsName = (EnumPlayerGeneralPositions)(-1);
            sbyte pos_v = (sbyte)0;
            switch (TS)
            {
                case EnumPlayerPositions.GK:
                    {
                        pos_v = p0.Positions.Goalkeeper;
                        tsName = EnumPlayerGeneralPositions.GK;
                    }
                    break;
                case EnumPlayerPositions.SW:
                    {
                        pos_v = p0.Positions.Sweeper;
                        tsName = EnumPlayerGeneralPositions.SW;
                    }
                    break;
                case EnumPlayerPositions.DL:
                    {
                        pos_v = p0.Positions.DefenderLeft;
                        tsName = EnumPlayerGeneralPositions.FB;
                    }
                    break;
                case EnumPlayerPositions.DC:
                    {
                        pos_v = p0.Positions.DefenderCentral;
                        tsName = EnumPlayerGeneralPositions.CB;
                    }
                    break;
                case EnumPlayerPositions.DR:
                    {
                        pos_v = p0.Positions.DefenderRight;
                        tsName = EnumPlayerGeneralPositions.FB;
                    }
                    break;
                case EnumPlayerPositions.WBL:
                    {
                        pos_v = p0.Positions.WingBackLeft;
                        tsName = EnumPlayerGeneralPositions.WB;
                    }
                    break;
                case EnumPlayerPositions.WBR:
                    {
                        pos_v = p0.Positions.WingBackRight;
                        tsName = EnumPlayerGeneralPositions.WB;
                    }
                    break;
                case EnumPlayerPositions.DMC:
                    {
                        pos_v = p0.Positions.DefensiveMidfielder;
                        tsName = EnumPlayerGeneralPositions.DM;
                    }
                    break;
                case EnumPlayerPositions.ML:
                    {
                        pos_v = p0.Positions.MidfielderLeft;
                        tsName = EnumPlayerGeneralPositions.WM;
                    }
                    break;
                case EnumPlayerPositions.MC:
                    {
                        pos_v = p0.Positions.MidfielderCentral;
                        tsName = EnumPlayerGeneralPositions.M;
                    }
                    break;
                case EnumPlayerPositions.MR:
                    {
                        pos_v = p0.Positions.MidfielderRight;
                        tsName = EnumPlayerGeneralPositions.WM;
                    }
                    break;
                case EnumPlayerPositions.AML:
                    {
                        pos_v = p0.Positions.AttackingMidLeft;
                        tsName = EnumPlayerGeneralPositions.WG;
                    }
                    break;
                case EnumPlayerPositions.AMC:
                    {
                        pos_v = p0.Positions.AttackingMidCentral;
                        tsName = EnumPlayerGeneralPositions.AM;
                    }
                    break;
                case EnumPlayerPositions.AMR:
                    {
                        pos_v = p0.Positions.AttackingMidRight;
                        tsName = EnumPlayerGeneralPositions.WG;
                    }
                    break;
                case EnumPlayerPositions.FS:
                    {
                        pos_v = p0.Positions.Striker;
                        tsName = EnumPlayerGeneralPositions.FS;
                    }
                    break;
                // TS reads the same Striker grade and uses the same FS profile as FS, so the two
                // positions always rate identically.
                case EnumPlayerPositions.TS:
                    {
                        pos_v = p0.Positions.Striker;
                        tsName = EnumPlayerGeneralPositions.FS;
                    }
                    break;
                default:
                    break;
            }
            // First-match lookup. The built-in defaults hold no SW or FS profile, so the first SW,
            // FS or TS request appends one.
            foreach (GeneralPosition iPos in GeneralPositions)
            {
                if (iPos.Position == tsName)
                {
                    gp = iPos;
                    break;
                }
            }
            if (gp == null)
            {
                gp = new GeneralPosition(tsName);
                GeneralPositions.Add(gp);
            }
            double giv_ratio, giv_sim;
            cal_intensity_by_p(ref p0, gp, out giv_ratio, out giv_sim);
            // For a fixed pos_v the conversion is linear in the rating, so doubling giv_ratio
            // doubles ActualRating, and both ratings are converted with the same grade.
            ppr.ActualRating = ConvGradePintens(pos_v, giv_ratio);
            ppr.PotentialRating = ConvGradePintens(pos_v, giv_sim);
            // The best positions are simply the requested position; no search across positions
            // takes place here.
            ppr.ActualBestPos = TS;
            ppr.PotentialBestPos = TS;
            return ppr;
        }

    }
}
