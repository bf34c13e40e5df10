/*
 * Chooses a formation for a squad by rating each player per position and filling every formation's
 * slots from those ratings. Formations live in a static list shared by every instance. The first
 * constructor call loads them from the XML files under Resources\Formations next to the
 * executable, or builds the built-in defaults and writes them there when none load. Player ratings
 * must be loaded, through the list constructor or LoadPlayerPositionalRatings, before
 * SelectFormationForTeam is called. That method scores each formation with
 * CalculateFormationScoreForTeam, records every score and returns the top one. Scoring writes its
 * picks into the shared Formation objects, so one instance's result can be replaced by another's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.Scouting
{
    sealed partial class BestFormations
    {
        /// <summary>
        /// Ratings per player, keyed by the player's MemoryAddress cast to uint. It stays null
        /// until LoadPlayerPositionalRatings runs, and while it is null every formation scores 0.0.
        /// </summary>
        public Dictionary<uint, List<PlayerPositionalRating>> PlayerPositionalRatings;
        /// <summary>
        /// Static, so it is loaded once per process and shared; the constructors only load it while
        /// it is null.
        /// </summary>
        public static List<Formation> Formations;
        /// <summary>
        /// One name-and-score pair for each formation scored. SelectFormationForTeam appends
        /// without clearing, so calling it twice lists every formation twice.
        /// </summary>
        public List<KeyValuePair<string,double>> CompatibilityScores;

        /// <summary>
        /// Loads no player ratings, so SelectFormationForTeam returns null until
        /// LoadPlayerPositionalRatings has been called.
        /// </summary>
        public BestFormations()
        {
            CompatibilityScores = new List<KeyValuePair<string, double>>();
            if (Formations == null)
                LoadDefaultFormations();
        }

        /// <summary>
        /// Same as the parameterless constructor, then rates the given players so formations can be
        /// scored straight away.
        /// </summary>
        public BestFormations(List<Player> players)
        {
            CompatibilityScores = new List<KeyValuePair<string, double>>();
            if (Formations == null)
                LoadDefaultFormations();

            LoadPlayerPositionalRatings(players);
        }

        /// <summary>
        /// Builds the built-in formations, replacing the list. Each is a new Formation whose slots
        /// 0 to 10 are filled in FM's index order, and the finished list is written out with Save.
        /// </summary>
        private void InitFormationDefaults()
        {
            Formations = new List<Formation>();
            Formation f = new Formation();

            #region Default 4-4-2
            f.TaticName = "4-4-2 (G-4-4-2) GK LOK-LC50-ROK-CR-ML-MC-MR-DC-AMC-ST-ST"; // Default 4-4-2 (G-4-4-2)
            // Position indexes as defined by FM:
            f.FormationPositions[0] = EnumPlayerPositions.GK;
            // Slots 1 to 4 are the back line from left to right. Slot order matters because
            // CalculateFormationScoreForTeam fills slots in index order.
            f.FormationPositions[1] = EnumPlayerPositions.DL;
            f.FormationPositions[2] = EnumPlayerPositions.DC;
            f.FormationPositions[3] = EnumPlayerPositions.DC;
            f.FormationPositions[4] = EnumPlayerPositions.DR;
            f.FormationPositions[5] = EnumPlayerPositions.ML;
            f.FormationPositions[6] = EnumPlayerPositions.MC;
            f.FormationPositions[7] = EnumPlayerPositions.MC;
            f.FormationPositions[8] = EnumPlayerPositions.MR;
            f.FormationPositions[9] = EnumPlayerPositions.AMC;
            f.FormationPositions[10] = EnumPlayerPositions.FS;

            // Add stores the reference, which is why each later formation starts with a new
            // Formation instead of changing f.
            Formations.Add(f);

            #endregion

            #region Standard 4-4-1-1 (D-4-4-1-1)

            f = new Formation();
            f.TaticName =
                "4-4-2 (D-4-4-1-1) GK LOK-DC-DC-ROK-CR-DM-MC-MC-CR-AMC-ST"; // Standard 4-4-2 (D-4-4-1-1)
            // Position indexes as defined by FM:
            f.FormationPositions[0] = EnumPlayerPositions.GK;
            f.FormationPositions[1] = EnumPlayerPositions.DL;
            f.FormationPositions[2] = EnumPlayerPositions.DC;
            f.FormationPositions[3] = EnumPlayerPositions.DC;
            f.FormationPositions[4] = EnumPlayerPositions.DR;
            f.FormationPositions[5] = EnumPlayerPositions.ML;
            f.FormationPositions[6] = EnumPlayerPositions.DMC;
            f.FormationPositions[7] = EnumPlayerPositions.MC;
            f.FormationPositions[8] = EnumPlayerPositions.MR;
            f.FormationPositions[9] = EnumPlayerPositions.FS;
            f.FormationPositions[10] = EnumPlayerPositions.FS;

            Formations.Add(f);

            #endregion

            #region Standard 4-4-1-1 (D-4-4-1-1)

            f = new Formation();
            f.TaticName =
                "4-4-2 (D-4-4-1-1) GK LOK-DC-DC-ROK-CR-DM-MC-MC-CR-AMC-ST"; // Standard 4-4-2 (D-4-4-1-1)
            // Position indexes as defined by FM:
            f.FormationPositions[0] = EnumPlayerPositions.GK;
            f.FormationPositions[1] = EnumPlayerPositions.DL;
            f.FormationPositions[2] = EnumPlayerPositions.DC;
            f.FormationPositions[3] = EnumPlayerPositions.DC;
            f.FormationPositions[4] = EnumPlayerPositions.DR;
            f.FormationPositions[5] = EnumPlayerPositions.ML;
            f.FormationPositions[6] = EnumPlayerPositions.DMC;
            f.FormationPositions[7] = EnumPlayerPositions.MC;
            f.FormationPositions[8] = EnumPlayerPositions.MR;
            f.FormationPositions[9] = EnumPlayerPositions.FS;
            f.FormationPositions[10] = EnumPlayerPositions.FS;

            Formations.Add(f);

            #endregion

            #region 4-2-2-2 (A-4-2-2-2)

            f = new Formation();
            // 4-2-2-2 (A-4-2-2-2)
            f.TaticName = "4-4-2 (A-4-2-2-2) GK LOK-D-ROK-DMC-DMC-CR-CL-COL-COL-ST-ST";
            // Position indexes as defined by FM:
            f.FormationPositions[0] = EnumPlayerPositions.GK;
            f.FormationPositions[1] = EnumPlayerPositions.DL;
            f.FormationPositions[2] = EnumPlayerPositions.DC;
            f.FormationPositions[3] = EnumPlayerPositions.DC;
            f.FormationPositions[4] = EnumPlayerPositions.DR;
            f.FormationPositions[5] = EnumPlayerPositions.DMC;
            f.FormationPositions[6] = EnumPlayerPositions.DMC;
            f.FormationPositions[7] = EnumPlayerPositions.ML;
            f.FormationPositions[8] = EnumPlayerPositions.MR;
            f.FormationPositions[9] = EnumPlayerPositions.AML;
            f.FormationPositions[10] = EnumPlayerPositions.FS;

            Formations.Add(f);
            #endregion

            #region 4-3-3 (B-4-3-3)

            f = new Formation();
            f.TaticName =
                "4-4-2 (B-4-3-3) GK LOK-DL-DC-DC-ROK-DMC-MC-CR-ML-MR-ST";
            // Position indexes as defined by FM:
            f.FormationPositions[0] = EnumPlayerPositions.GK;
            f.FormationPositions[1] = EnumPlayerPositions.DL;
            f.FormationPositions[2] = EnumPlayerPositions.DC;
            f.FormationPositions[3] = EnumPlayerPositions.DC;
            f.FormationPositions[4] = EnumPlayerPositions.DR;
            f.FormationPositions[5] = EnumPlayerPositions.DMC;
            f.FormationPositions[6] = EnumPlayerPositions.MC;
            f.FormationPositions[7] = EnumPlayerPositions.MC;
            f.FormationPositions[8] = EnumPlayerPositions.MR;
            f.FormationPositions[9] = EnumPlayerPositions.ML;
            f.FormationPositions[10] = EnumPlayerPositions.FS;

            Formations.Add(f);
            #endregion

            #region 4-3-1-2 (E-4-3-1-2)

            f = new Formation();
            // 4-3-1-2 (E-4-3-1-2)
            f.TaticName =
                "4-3-1-2 (E-4-3-1-2) GK LOK-DL-DC-DC-ROK-DM-MC-CR-BBL-ST-ST";
            // Position indexes as defined by FM:
            f.FormationPositions[0] = EnumPlayerPositions.GK;
            f.FormationPositions[1] = EnumPlayerPositions.DL;
            f.FormationPositions[2] = EnumPlayerPositions.DC;
            f.FormationPositions[3] = EnumPlayerPositions.DC;
            f.FormationPositions[4] = EnumPlayerPositions.DR;
            f.FormationPositions[5] = EnumPlayerPositions.DMC;
            f.FormationPositions[6] = EnumPlayerPositions.MC;
            f.FormationPositions[7] = EnumPlayerPositions.MC;
            f.FormationPositions[8] = EnumPlayerPositions.MR;
            f.FormationPositions[9] = EnumPlayerPositions.AMC;
            f.FormationPositions[10] = EnumPlayerPositions.FS;

            Formations.Add(f);
            #endregion

            // Writes the defaults so a later start can load them from disk instead of rebuilding
            // them.
            Save();
        }

        private void LoadDefaultFormations() {
            // The list is rebuilt from the XML files; an empty or missing folder gets the default
            // formations, which are then written there.
            Formations = new List<Formation>();
            // Must run after the static field is set to a new list, because LoadCustomFormations
            // adds straight into it.
            LoadCustomFormations();
            if (Formations.Count == 0)
                InitFormationDefaults();
        }

        /// <summary>
        /// Puts the best eleven of the rated players into the formation's slots, the best rated
        /// player for each slot in turn, and returns the formation's average rating.
        /// </summary>
        internal double CalculateFormationScoreForTeam(Formation formation, short teamId) {
            // A new list each call, so the formation holds only this call's picks; it is left
            // empty when no ratings are loaded.
            formation.BestTeam = new List<KeyValuePair<uint, short>>();
            if (PlayerPositionalRatings == null)
                return 0.0;

            // Greedy fill in slot order: a player taken for an earlier slot is excluded from later
            // ones. A player who matches several positions therefore goes to the first matching
            // slot, even if a later slot has no one else.
            for (short slot = 0; slot < formation.FormationPositions.Length; slot++) {
                EnumPlayerPositions position = formation.GetPosition(slot);
                // Candidates are unpicked players with a rating whose ActualBestPos is this slot's
                // position, ordered by that rating's ActualRating; Find uses the first such rating
                // when several match. Example: for an MC slot with players rated 16 and 14 there,
                // the 16 is taken, and the next MC slot gets the 14.
                var candidates = PlayerPositionalRatings
                    .Where(p => !formation.BestTeam.Exists(b => b.Key == p.Key) && p.Value.Exists(r => r.ActualBestPos == position))
                    .OrderByDescending(p => p.Value.Find(r => r.ActualBestPos == position).ActualRating);
                // Take(1) adds at most one player. If no one matches, the slot stays empty and
                // BestTeam ends with fewer entries than there are slots.
                foreach (var best in candidates.Take(1))
                    formation.BestTeam.Add(new KeyValuePair<uint, short>(best.Key, slot));
            }

            return formation.calculateTotal(PlayerPositionalRatings);
        }

        public Formation SelectFormationForTeam(short teamId) {
            // Starting at 0.0 with a strict greater-than means ties keep the earlier formation in
            // list order. The result is null when no formation scores above zero, as happens when
            // no ratings are loaded.
            double highestScore = 0.0;
            Formation bestFormation = null;

            foreach(var formation in Formations) {
                // Each call rewrites that formation's BestTeam, so after the loop every formation
                // in the shared list holds its own picks, not only the winner.
                var score = CalculateFormationScoreForTeam(formation, teamId);
                CompatibilityScores.Add(new KeyValuePair<string, double>(formation.TaticName, score));
                if (score > highestScore) {
                    highestScore = score;
                    bestFormation = formation;
                }
            }

            return bestFormation;
        }

        public void LoadPlayerPositionalRatings(List<Player> players) {
            // Replaces any earlier table, so ratings from a previous squad are dropped.
            PlayerPositionalRatings = new Dictionary<uint, List<PlayerPositionalRating>>();
            foreach (var player in players) {
                // Every player gets sixteen ratings in this fixed order, starting with GK, FS, DC,
                // and ending with TS.
                var ratings = new List<PlayerPositionalRating>();
                ratings.Add(player.PositionRate(EnumPlayerPositions.GK));
                ratings.Add(player.PositionRate(EnumPlayerPositions.FS));
                ratings.Add(player.PositionRate(EnumPlayerPositions.DC));
                ratings.Add(player.PositionRate(EnumPlayerPositions.DC));
                ratings.Add(player.PositionRate(EnumPlayerPositions.DR));
                ratings.Add(player.PositionRate(EnumPlayerPositions.DL));
                ratings.Add(player.PositionRate(EnumPlayerPositions.DMC));
                ratings.Add(player.PositionRate(EnumPlayerPositions.DMC));
                ratings.Add(player.PositionRate(EnumPlayerPositions.MC));
                ratings.Add(player.PositionRate(EnumPlayerPositions.ML));
                ratings.Add(player.PositionRate(EnumPlayerPositions.MR));
                ratings.Add(player.PositionRate(EnumPlayerPositions.AMC));
                ratings.Add(player.PositionRate(EnumPlayerPositions.AMC));
                ratings.Add(player.PositionRate(EnumPlayerPositions.AML));
                ratings.Add(player.PositionRate(EnumPlayerPositions.AMR));
                ratings.Add(player.PositionRate(EnumPlayerPositions.TS));

                // Dictionary.Add throws ArgumentException if two players share an address, which
                // stops the load partway.
                PlayerPositionalRatings.Add((uint)player.MemoryAddress, ratings);
            }
        }

        private static void LoadCustomFormations() {
            try {
                // Resolved against the executable's base folder rather than the working directory,
                // so the location does not depend on how the program is started.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Resources\Formations\");
                var s = new XmlSerializer(typeof (Formation));

                // Directory.GetFiles throws when the folder is missing. The outer catch then shows
                // that message and the list stays empty, which leads to the defaults being built.
                foreach (string xmlFile in Directory.GetFiles(path, "*.xml")) {
                    // Each file has its own try, so one unreadable file is reported and skipped
                    // while the rest still load.
                    try {
                        using (TextReader r = new StreamReader(xmlFile)) {
                            // DTDs are refused and no external resources are resolved, so a file
                            // containing a DOCTYPE fails here and is reported like any other bad
                            // file.
                            using (XmlReader xr = XmlReader.Create(r, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) {
                                var f = (Formation) s.Deserialize(xr);
                                r.Close();
                                Formations.Add(f);
                            }
                        }
                    } catch (Exception ex) {
                        // Two boxes are shown for each failed file: the first names the file, and
                        // the second repeats the name with the exception message.
                        MessageBoxResult rs = System.Windows.MessageBox.Show("Failed to deserialise '" + xmlFile,
                                                                             "", MessageBoxButton.OK,
                                                                             MessageBoxImage.Error);
                        MessageBoxResult res = System.Windows.MessageBox.Show("File deserialisation error:" +
                                                                              xmlFile + " - " + ex.Message);
                    }
                }
            }
            catch (Exception exGeneral) {
                MessageBoxResult res = System.Windows.MessageBox.Show(exGeneral.Message);
            }
        }

        private static void Save()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Resources\Formations\");
                var s = new XmlSerializer(typeof(Formation));

                foreach (var formation in Formations)
                {
                    // An exception from this constructor or from Serialize reaches the outer
                    // catch, which ends the loop. Formations after the failing one are then not
                    // written, and nothing is reported.
                    TextWriter w = new StreamWriter(path + "Formation_" + formation.TaticName + ".xml");
                    try
                    {
                        s.Serialize(w, formation);
                        w.Close();
                    }
                    finally
                    {
                        // The finally releases the file handle even when Serialize throws before
                        // Close is reached.
                        if (w != null) ((IDisposable) w).Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }

        }

    }
}
