/*
 * Turns an existing player into a highly rated young player. It overwrites ability, reputation,
 * age and the attributes in each group it touches with random values, and it saves and loads the
 * tuning behind those draws. The settings are shared static state: three probability tables and
 * two dictionaries that map a general position to attribute names. init fills them through
 * ImportFromXML from settings.xml under the application folder, and loadDefault partly fills them
 * when that load fails. makeWonderKid reads the player's position ratings to gather key and
 * additional attribute names, then walks each attribute group by reflection and draws each value
 * through generateValue with the table that matches the attribute's class. SaveToXML writes the
 * current state back to the same file.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Xml.Serialization;
using ComboBox = System.Windows.Controls.ComboBox;
using CheckBox = System.Windows.Controls.CheckBox;
using Clipboard = System.Windows.Clipboard;
using MessageBox = System.Windows.MessageBox;
using ListBox = System.Windows.Controls.ListBox;
using TextBox = System.Windows.Controls.TextBox;

namespace FMRTE_Framework.WonderKid_Generator
{
    /// <summary>
    /// Static, so all callers share one set of tables and one random source; changes made through
    /// the public fields apply to the next player generated.
    /// </summary>
    internal static class WonderKidGenerator
    {
        /// <summary>
        /// Single generator shared by generateValue and makeWonderKid; every draw in this class
        /// comes from it.
        /// </summary>
        private static Random RandomNumbers = new Random();

        /// <summary>
        /// Table for attributes that are in neither position list; ImportFromXML replaces this
        /// object, while loadDefault leaves it as it is.
        /// </summary>
        public static GeneratorProbability NormalAttributesProbabilities = new GeneratorProbability();
        /// <summary>
        /// Table for attributes named in DictionaryKeyAttributes for any of the player's positions;
        /// it takes precedence when an attribute appears in both lists.
        /// </summary>
        public static GeneratorProbability KeyAttributesProbabilities = new GeneratorProbability();
        /// <summary>
        /// Table for attributes found only in DictionaryAditionalKeyAttributes for the player's
        /// positions.
        /// </summary>
        public static GeneratorProbability AdditionalKeyAttributesProbabilities = new GeneratorProbability();

        /// <summary>
        /// Maps a position to attribute names written as "TypeName.PropertyName"; makeWonderKid
        /// matches them against the runtime type name of an attribute group joined to one of its
        /// property names.
        /// </summary>
        public static Dictionary<EnumPlayerGeneralPositions, List<String>> DictionaryKeyAttributes = new Dictionary<EnumPlayerGeneralPositions, List<string>>();
        /// <summary>
        /// Same format as DictionaryKeyAttributes; consulted only for attributes that are not
        /// already key attributes.
        /// </summary>
        public static Dictionary<EnumPlayerGeneralPositions, List<String>> DictionaryAditionalKeyAttributes = new Dictionary<EnumPlayerGeneralPositions, List<string>>();

        /// <summary>
        /// Per-band counters read by printResults and zeroed by reset.
        /// </summary>
        private static int total1 = 0;
        private static int total2 = 0;
        private static int total3 = 0;
        private static int total4 = 0;
        private static int total5 = 0;
        private static int total6 = 0;

        /// <summary>
        /// Accumulator that printResults averages over val.
        /// </summary>
        private static int valPerc = 0;

        /// <summary>
        /// Must run before makeWonderKid: until it does, both dictionaries are empty and every
        /// attribute is drawn from NormalAttributesProbabilities.
        /// </summary>
        public static void init()
        {
            ImportFromXML();
        }

        /// <summary>
        /// Zeroes all six band counters and valPerc so a new tally starts from nothing.
        /// </summary>
        public static void reset()
        {
            total1 = 0;
            total2 = 0;
            total3 = 0;
            total4 = 0;
            total5 = 0;
            total6 = 0;

            valPerc = 0;
        }

        public static void printResults(GeneratorProbability prob, int val)
        {
            // Each counter becomes a percentage of val, e.g. total3 = 25 with val = 200 gives
            // 12.5; with val = 0 the double division yields NaN or infinity rather than throwing.
            double per1 = ((double)total1 / (double)val) * 100;
            double per2 = ((double)total2 / (double)val) * 100;
            double per3 = ((double)total3 / (double)val) * 100;
            double per4 = ((double)total4 / (double)val) * 100;
            double per5 = ((double)total5 / (double)val) * 100;
            double per6 = ((double)total6 / (double)val) * 100;

            // An average of valPerc over val, not multiplied by 100 like the band figures.
            double valPer = ((double)valPerc / (double)val);

            reset();
        }

        /// <summary>
        /// Draws one attribute value: a roll from 1 to 99 picks a band, then a second draw picks a
        /// value inside that band.
        /// </summary>
        public static Byte generateValue(GeneratorProbability prob)
        {
            byte result = 0;

            // Random.Next excludes its upper bound, so n runs from 1 to 99.
            int n = RandomNumbers.Next(1, 100);

            // The thresholds are tested in ascending order and the first one above n wins, e.g.
            // with getLevel_1 = 5 and getLevel_2 = 10 a roll of 7 lands in the second band;
            // because upper bounds are exclusive, the bands yield 1–4, 6–7, 9–10, 12–13, 15–17 and
            // 19, and a roll not below getLevel_6 returns 0.
            if (n < prob.getLevel_1)
            {
                result = (byte)RandomNumbers.Next(1, 5);
            }
            else if (n < prob.getLevel_2)
            {
                result = (byte)RandomNumbers.Next(6, 8);
            }
            else if (n < prob.getLevel_3)
            {
                result = (byte)RandomNumbers.Next(9, 11);
            }
            else if (n < prob.getLevel_4)
            {
                result = (byte)RandomNumbers.Next(12, 14);
            }
            else if (n < prob.getLevel_5)
            {
                result = (byte)RandomNumbers.Next(15, 18);
            }
            else if (n < prob.getLevel_6)
            {
                result = (byte)RandomNumbers.Next(19, 20);
            }
            else
                return 0;


            // Reached only through one of the bands, so the result is never above 19 and fits the
            // SByte casts in makeWonderKid.
            return result;
        }

        /// <summary>
        /// Modifies p in place and returns nothing; a failure part-way leaves the fields already
        /// set, and the error is reported rather than rethrown.
        /// </summary>
        public static void makeWonderKid(Player p)
        {
            try
            {
                // CA is drawn from 145–174 and PA from CA to 199, so PA is never below CA, e.g. CA
                // 160 gives a PA from 160 to 199.
                byte currAbility = (byte)RandomNumbers.Next(145, 175);
                byte potAbility = (byte)RandomNumbers.Next(currAbility, 200);

                // Current reputation is drawn from 6800–7999; home reputation (from 2000) and
                // world reputation (from 1000) are drawn up to currRep − 1, so both stay below
                // current reputation.
                short currRep = (short)RandomNumbers.Next(6800, 8000);
                short homeRep = (short)RandomNumbers.Next(2000, currRep);
                short worldRep = (short)RandomNumbers.Next(1000, currRep);

                p.CA = currAbility;
                p.PA = potAbility;
                p.HomeReputation = homeRep;
                p.CurrentReputation = currRep;
                p.WorldReputation = worldRep;

                // Moves the birth date later by the years above 20, e.g. Age 24 shifts Born four
                // years forward; players aged 20 or younger keep their date.
                if (p.Age > 20)
                    p.Born = p.Born.AddYears(p.Age - 20);

                // Filled from every position the player rates above 15, so a player with several
                // positions gets the union of their lists; repeated names do no harm because the
                // lists are only tested for membership.
                List<String> keyAttributes = new List<string>();
                List<String> additionalKeyAttributes = new List<string>();

                // Each block below tests one general position against the player's ratings and
                // appends that position's lists only where the dictionary has an entry.
                if (p.Positions.Goalkeeper > 15)
                {
                    EnumPlayerGeneralPositions posO = EnumPlayerGeneralPositions.GK;

                    List<String> temp;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);
                }

                // Full-back needs Defender plus either side; the wing-back block below also needs
                // WingBack, so a player who qualifies as a wing-back collects the full-back lists
                // too.
                if (p.Positions.Defender > 15 && (p.Positions.Left > 15 || p.Positions.Right > 15))
                {
                    EnumPlayerGeneralPositions posO = EnumPlayerGeneralPositions.FB;

                    List<String> temp;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);
                }

                if (p.Positions.Defender > 15 && p.Positions.WingBack > 15 && (p.Positions.Right > 15 || p.Positions.Left > 15))
                {
                    EnumPlayerGeneralPositions posO = EnumPlayerGeneralPositions.WB;

                    List<String> temp;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);
                }

                // Centre is also part of the attacking-midfield test, so a player above 15 at
                // Centre, Defender and AttackingMidfielder collects both the CB and AM lists.
                if (p.Positions.Defender > 15 && p.Positions.Centre > 15)
                {
                    EnumPlayerGeneralPositions posO = EnumPlayerGeneralPositions.CB;

                    List<String> temp;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);
                }

                if (p.Positions.DefensiveMidfielder > 15)
                {
                    EnumPlayerGeneralPositions posO = EnumPlayerGeneralPositions.DM;

                    List<String> temp;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);
                }

                if (p.Positions.Midfielder > 15)
                {
                    EnumPlayerGeneralPositions posO = EnumPlayerGeneralPositions.M;

                    List<String> temp;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);
                }

                if (p.Positions.AttackingMidfielder > 15 && p.Positions.Centre > 15)
                {
                    EnumPlayerGeneralPositions posO = EnumPlayerGeneralPositions.AM;

                    List<String> temp;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);
                }

                // Winger uses the same side test as full-back but with AttackingMidfielder in
                // place of Defender.
                if (p.Positions.AttackingMidfielder > 15 && (p.Positions.Left > 15 || p.Positions.Right > 15))
                {
                    EnumPlayerGeneralPositions posO = EnumPlayerGeneralPositions.WG;

                    List<String> temp;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);
                }

                // A single striker rating adds both the FS and TS lists.
                if (p.Positions.Striker > 15)
                {
                    EnumPlayerGeneralPositions posO = EnumPlayerGeneralPositions.FS;

                    List<String> temp;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);

                    posO = EnumPlayerGeneralPositions.TS;

                    if (DictionaryKeyAttributes.TryGetValue(posO, out temp))
                        keyAttributes.AddRange(temp);

                    if (DictionaryAditionalKeyAttributes.TryGetValue(posO, out temp))
                        additionalKeyAttributes.AddRange(temp);
                }

                Type type;
                PropertyInfo[] properties;

                // This test uses 15 or more while the list gathering above uses more than 15, so
                // at exactly 15 the goalkeeper group is regenerated with no goalkeeper lists
                // gathered; below 15 the goalkeeper attributes keep their values.
                if (p.Positions.Goalkeeper >= 15)
                {
                    type = p.GoalKeeperAttributes.GetType();
                    properties = type.GetProperties();

                    // Each public property of the group is assigned an SByte; the order of
                    // precedence is key, then additional, then normal probabilities.
                    foreach (var info in properties)
                    {
                        if (keyAttributes.Contains(type.Name + "." + info.Name))
                            info.SetValue(p.GoalKeeperAttributes, (SByte)generateValue(KeyAttributesProbabilities), null);
                        else if (additionalKeyAttributes.Contains(type.Name + "." + info.Name))
                            info.SetValue(p.GoalKeeperAttributes, (SByte)generateValue(AdditionalKeyAttributesProbabilities), null);
                        else
                            info.SetValue(p.GoalKeeperAttributes, (SByte)generateValue(NormalAttributesProbabilities), null);
                    }
                }

                // The technical, mental, physical, hidden and personality groups are regenerated
                // for all players with the same three-way choice, each name built from the group's
                // runtime type name.
                type = p.TechnicalAttributes.GetType();
                properties = type.GetProperties();

                foreach (var info in properties)
                {
                    if (keyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.TechnicalAttributes, (SByte)generateValue(KeyAttributesProbabilities), null);
                    else if (additionalKeyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.TechnicalAttributes, (SByte)generateValue(AdditionalKeyAttributesProbabilities), null);
                    else
                        info.SetValue(p.TechnicalAttributes, (SByte)generateValue(NormalAttributesProbabilities), null);
                }

                type = p.MentalAttributes.GetType();
                properties = type.GetProperties();

                foreach (var info in properties)
                {
                    if (keyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.MentalAttributes, (SByte)generateValue(KeyAttributesProbabilities), null);
                    else if (additionalKeyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.MentalAttributes, (SByte)generateValue(AdditionalKeyAttributesProbabilities), null);
                    else
                        info.SetValue(p.MentalAttributes, (SByte)generateValue(NormalAttributesProbabilities), null);
                }

                type = p.PhysicalAttributes.GetType();
                properties = type.GetProperties();

                foreach (var info in properties)
                {
                    if (keyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.PhysicalAttributes, (SByte)generateValue(KeyAttributesProbabilities), null);
                    else if (additionalKeyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.PhysicalAttributes, (SByte)generateValue(AdditionalKeyAttributesProbabilities), null);
                    else
                        info.SetValue(p.PhysicalAttributes, (SByte)generateValue(NormalAttributesProbabilities), null);
                }

                type = p.HiddenAttributes.GetType();
                properties = type.GetProperties();

                foreach (var info in properties)
                {
                    if (keyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.HiddenAttributes, (SByte)generateValue(KeyAttributesProbabilities), null);
                    else if (additionalKeyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.HiddenAttributes, (SByte)generateValue(AdditionalKeyAttributesProbabilities), null);
                    else
                        info.SetValue(p.HiddenAttributes, (SByte)generateValue(NormalAttributesProbabilities), null);
                }

                type = p.PersonalityAttributes.GetType();
                properties = type.GetProperties();

                foreach (var info in properties)
                {
                    if (keyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.PersonalityAttributes, (SByte)generateValue(KeyAttributesProbabilities), null);
                    else if (additionalKeyAttributes.Contains(type.Name + "." + info.Name))
                        info.SetValue(p.PersonalityAttributes, (SByte)generateValue(AdditionalKeyAttributesProbabilities), null);
                    else
                        info.SetValue(p.PersonalityAttributes, (SByte)generateValue(NormalAttributesProbabilities), null);
                }
            }
            catch (Exception error)
            {
                // The message box is posted to the UI dispatcher so it can be shown when this runs
                // off the UI thread; the logging on the next line runs at once without waiting for
                // it.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
                {
                    System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@toolvendor.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }, null);
                LogHelper.Logger.Error(error);
            }
        }

        #region Import\Export

        /// <summary>
        /// Copies the dictionaries and tables into a WonderKidXMLFormat and serializes it to
        /// WonderKidGenerator\settings.xml under the application base folder, the same file
        /// ImportFromXML reads.
        /// </summary>
        internal static void SaveToXML()
        {
            try
            {
                XmlSerializer theSerializer = new XmlSerializer(typeof(WonderKidXMLFormat));

                WonderKidXMLFormat settings = new WonderKidXMLFormat();

                List<String> temp;

                // CB is stored in the DC_ fields and M in the MC_ fields, matching ImportFromXML;
                // a position with no dictionary entry leaves its field at whatever
                // WonderKidXMLFormat holds by default.
                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.GK, out temp))
                    settings.GK_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.SW, out temp))
                    settings.SW_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.CB, out temp))
                    settings.DC_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.FB, out temp))
                    settings.FB_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.WB, out temp))
                    settings.WB_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.DM, out temp))
                    settings.DM_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.M, out temp))
                    settings.MC_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.AM, out temp))
                    settings.AM_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.WG, out temp))
                    settings.WG_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.FS, out temp))
                    settings.FS_KeyAttributes = temp;

                if (DictionaryKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.TS, out temp))
                    settings.TS_KeyAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.GK, out temp))
                    settings.GK_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.SW, out temp))
                    settings.SW_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.CB, out temp))
                    settings.DC_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.FB, out temp))
                    settings.FB_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.WB, out temp))
                    settings.WB_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.DM, out temp))
                    settings.DM_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.M, out temp))
                    settings.MC_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.AM, out temp))
                    settings.AM_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.WG, out temp))
                    settings.WG_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.FS, out temp))
                    settings.FS_AdditionalAttributes = temp;

                if (DictionaryAditionalKeyAttributes.TryGetValue(EnumPlayerGeneralPositions.TS, out temp))
                    settings.TS_AdditionalAttributes = temp;

                settings.AdditionalKeyAttributesProbabilities = AdditionalKeyAttributesProbabilities;
                settings.KeyAttributesProbabilities = KeyAttributesProbabilities;
                settings.NormalAttributesProbabilities = NormalAttributesProbabilities;

                if (settings != null)
                {

                    // Creates the folder on first save, since StreamWriter cannot open a file in a
                    // folder that does not exist.
                    if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\WonderKidGenerator"))
                        Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + @"\WonderKidGenerator");

                    // StreamWriter with a path replaces any existing file.
                    TextWriter WriteFileStream = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + @"\WonderKidGenerator\settings.xml");

                    theSerializer.Serialize(WriteFileStream, settings);
                    WriteFileStream.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown only as its message; nothing is logged.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Replaces the in-memory settings with the file's content; any exception, such as a
        /// missing file or malformed XML, leads to loadDefault.
        /// </summary>
        internal static void ImportFromXML()
        {
            try
            {
                XmlSerializer theSerializer = new XmlSerializer(typeof(WonderKidXMLFormat));

                WonderKidXMLFormat settings;
                using (TextReader ReadFileStream = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + @"\WonderKidGenerator\settings.xml"))
                {
                    settings = (WonderKidXMLFormat)theSerializer.Deserialize(ReadFileStream);
                    ReadFileStream.Close();
                }

                // The probability objects are swapped for the deserialized ones as a whole, not
                // updated field by field.
                AdditionalKeyAttributesProbabilities = settings.AdditionalKeyAttributesProbabilities;
                KeyAttributesProbabilities = settings.KeyAttributesProbabilities;
                NormalAttributesProbabilities = settings.NormalAttributesProbabilities;

                // Cleared first so that Add does not throw on keys left from an earlier load.
                DictionaryKeyAttributes.Clear();
                DictionaryAditionalKeyAttributes.Clear();

                // All eleven positions get an entry holding whatever list the file supplied, so
                // TryGetValue in makeWonderKid and SaveToXML finds every key.
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.GK, settings.GK_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.SW, settings.SW_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.CB, settings.DC_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.FB, settings.FB_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.WB, settings.WB_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.DM, settings.DM_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.M, settings.MC_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.WG, settings.WG_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.AM, settings.AM_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.FS, settings.FS_KeyAttributes);
                DictionaryKeyAttributes.Add(EnumPlayerGeneralPositions.TS, settings.TS_KeyAttributes);

                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.GK, settings.GK_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.SW, settings.SW_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.CB, settings.DC_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.FB, settings.FB_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.WB, settings.WB_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.DM, settings.DM_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.M, settings.MC_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.AM, settings.AM_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.WG, settings.WG_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.FS, settings.FS_AdditionalAttributes);
                DictionaryAditionalKeyAttributes.Add(EnumPlayerGeneralPositions.TS, settings.TS_AdditionalAttributes);
            }
            catch (Exception)
            {
                // Also reached when the failure comes after the dictionaries were cleared, in
                // which case they keep only the entries added before the failure.
                loadDefault();
            }
        }

        /// <summary>
        /// Fallback when settings.xml cannot be loaded. It sets Range1 to Range6 of the key and
        /// additional tables only; NormalAttributesProbabilities and both dictionaries keep their
        /// current contents.
        /// </summary>
        private static void loadDefault()
        {
            try
            {
                KeyAttributesProbabilities.Range1 = 2;
                KeyAttributesProbabilities.Range2 = 3;
                KeyAttributesProbabilities.Range3 = 10;
                KeyAttributesProbabilities.Range4 = 31;
                KeyAttributesProbabilities.Range5 = 44;
                KeyAttributesProbabilities.Range6 = 11;

                AdditionalKeyAttributesProbabilities.Range1 = 2;
                AdditionalKeyAttributesProbabilities.Range2 = 3;
                AdditionalKeyAttributesProbabilities.Range3 = 20;
                AdditionalKeyAttributesProbabilities.Range4 = 40;
                AdditionalKeyAttributesProbabilities.Range5 = 30;
                AdditionalKeyAttributesProbabilities.Range6 = 5;
            }
            catch (Exception)
            {

            }
        }

        #endregion
    }
}
