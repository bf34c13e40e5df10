using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.Scouting
{
    sealed partial class BestFormations
    {
        public Dictionary<uint, List<PlayerPositionalRating>> PlayerPositionalRatings;
        public static List<Formation> Formations;
        public List<KeyValuePair<string,double>> CompatibilityScores;

        /// <summary>
        /// PlayerPositionalRatings stays null with this constructor until
        /// LoadPlayerPositionalRatings is called.
        /// </summary>
        public BestFormations()
        {
            CompatibilityScores = new List<KeyValuePair<string, double>>();
            // Formations is static, so only the first instance loads it and later instances share
            // the same list.
            if (Formations == null)
                LoadDefaultFormations();
        }

        public BestFormations(List<Player> players)
        {
            CompatibilityScores = new List<KeyValuePair<string, double>>();
            if (Formations == null)
                LoadDefaultFormations();

            LoadPlayerPositionalRatings(players);
        }

        private void InitFormationDefaults()
        {
            Formations = new List<Formation>();
            Formation f = new Formation();

            #region Default 4-4-2
            f.Name = "4-4-2 (G-4-4-2) GK LOK-LC50-ROK-CR-ML-MC-MR-DC-AMC-ST-ST"; // Default 4-4-2 (G-4-4-2)
            // Position indexes as defined by FM:
            f.Positions[0] = EnumPlayerPositions.GK;
            f.Positions[1] = EnumPlayerPositions.DL;
            f.Positions[2] = EnumPlayerPositions.DC;
            f.Positions[3] = EnumPlayerPositions.DC;
            f.Positions[4] = EnumPlayerPositions.DR;
            f.Positions[5] = EnumPlayerPositions.ML;
            f.Positions[6] = EnumPlayerPositions.MC;
            f.Positions[7] = EnumPlayerPositions.MC;
            f.Positions[8] = EnumPlayerPositions.MR;
            f.Positions[9] = EnumPlayerPositions.AMC;
            f.Positions[10] = EnumPlayerPositions.ST;

            Formations.Add(f);

            #endregion

            #region Standard 4-4-1-1 (D-4-4-1-1)

            // A new instance is needed for every entry. Reusing f would change the formation that
            // was already added to the list.
            f = new Formation();
            f.Name =
                "4-4-2 (D-4-4-1-1) GK LOK-DC-DC-ROK-CR-DM-MC-MC-CR-AMC-ST"; // Standard 4-4-2 (D-4-4-1-1)
            // Position indexes as defined by FM:
            f.Positions[0] = EnumPlayerPositions.GK;
            f.Positions[1] = EnumPlayerPositions.DL;
            f.Positions[2] = EnumPlayerPositions.DC;
            f.Positions[3] = EnumPlayerPositions.DC;
            f.Positions[4] = EnumPlayerPositions.DR;
            f.Positions[5] = EnumPlayerPositions.ML;
            f.Positions[6] = EnumPlayerPositions.DM;
            f.Positions[7] = EnumPlayerPositions.MC;
            f.Positions[8] = EnumPlayerPositions.MR;
            f.Positions[9] = EnumPlayerPositions.ST;
            f.Positions[10] = EnumPlayerPositions.ST;

            Formations.Add(f);

            #endregion

            #region Standard 4-4-1-1 (D-4-4-1-1)

            f = new Formation();
            f.Name =
                "4-4-2 (D-4-4-1-1) GK LOK-DC-DC-ROK-CR-DM-MC-MC-CR-AMC-ST"; // Standard 4-4-2 (D-4-4-1-1)
            // Position indexes as defined by FM:
            f.Positions[0] = EnumPlayerPositions.GK;
            f.Positions[1] = EnumPlayerPositions.DL;
            f.Positions[2] = EnumPlayerPositions.DC;
            f.Positions[3] = EnumPlayerPositions.DC;
            f.Positions[4] = EnumPlayerPositions.DR;
            f.Positions[5] = EnumPlayerPositions.ML;
            f.Positions[6] = EnumPlayerPositions.DM;
            f.Positions[7] = EnumPlayerPositions.MC;
            f.Positions[8] = EnumPlayerPositions.MR;
            f.Positions[9] = EnumPlayerPositions.ST;
            f.Positions[10] = EnumPlayerPositions.ST;

            Formations.Add(f);

            #endregion

            #region 4-2-2-2 (A-4-2-2-2)

            f = new Formation();
            // 4-2-2-2 (A-4-2-2-2)
            f.Name = "4-4-2 (A-4-2-2-2) GK LOK-D-ROK-DMC-DMC-CR-CL-COL-COL-ST-ST";
            // Position indexes as defined by FM:
            f.Positions[0] = EnumPlayerPositions.GK;
            f.Positions[1] = EnumPlayerPositions.DL;
            f.Positions[2] = EnumPlayerPositions.DC;
            f.Positions[3] = EnumPlayerPositions.DC;
            f.Positions[4] = EnumPlayerPositions.DR;
            f.Positions[5] = EnumPlayerPositions.DM;
            f.Positions[6] = EnumPlayerPositions.DM;
            f.Positions[7] = EnumPlayerPositions.ML;
            f.Positions[8] = EnumPlayerPositions.MR;
            f.Positions[9] = EnumPlayerPositions.AML;
            f.Positions[10] = EnumPlayerPositions.ST;

            Formations.Add(f);
            #endregion

            #region 4-3-3 (B-4-3-3)

            f = new Formation();
            f.Name =
                "4-4-2 (B-4-3-3) GK LOK-DL-DC-DC-ROK-DMC-MC-CR-ML-MR-ST";
            // Position indexes as defined by FM:
            f.Positions[0] = EnumPlayerPositions.GK;
            f.Positions[1] = EnumPlayerPositions.DL;
            f.Positions[2] = EnumPlayerPositions.DC;
            f.Positions[3] = EnumPlayerPositions.DC;
            f.Positions[4] = EnumPlayerPositions.DR;
            f.Positions[5] = EnumPlayerPositions.DM;
            f.Positions[6] = EnumPlayerPositions.MC;
            f.Positions[7] = EnumPlayerPositions.MC;
            f.Positions[8] = EnumPlayerPositions.MR;
            f.Positions[9] = EnumPlayerPositions.ML;
            f.Positions[10] = EnumPlayerPositions.ST;

            Formations.Add(f);
            #endregion

            #region 4-3-1-2 (E-4-3-1-2)

            f = new Formation();
            // 4-3-1-2 (E-4-3-1-2)
            f.Name =
                "4-3-1-2 (E-4-3-1-2) GK LOK-DL-DC-DC-ROK-DM-MC-CR-BBL-ST-ST";
            // Position indexes as defined by FM:
            f.Positions[0] = EnumPlayerPositions.GK;
            f.Positions[1] = EnumPlayerPositions.DL;
            f.Positions[2] = EnumPlayerPositions.DC;
            f.Positions[3] = EnumPlayerPositions.DC;
            f.Positions[4] = EnumPlayerPositions.DR;
            f.Positions[5] = EnumPlayerPositions.DM;
            f.Positions[6] = EnumPlayerPositions.MC;
            f.Positions[7] = EnumPlayerPositions.MC;
            f.Positions[8] = EnumPlayerPositions.MR;
            f.Positions[9] = EnumPlayerPositions.AMC;
            f.Positions[10] = EnumPlayerPositions.ST;

            Formations.Add(f);
            #endregion

            // This writes the defaults into the folder that LoadCustomFormations reads from.
            Save();
        }

        private void LoadDefaultFormations() {
            // The list is rebuilt only from the XML files, so an empty or missing folder leaves no
            // formations.
            Formations = new List<Formation>();
            LoadCustomFormations();
        }

        /// <summary>
        /// Only a score strictly above the current best replaces it, starting from zero. If every
        /// score is zero or below, or there are no formations, this returns null, and on a tie the
        /// earlier formation in the list wins.
        /// </summary>
        public Formation SelectFormationForTeam(short teamId) {
            double highestScore = 0.0;
            Formation bestFormation = null;

            foreach(var formation in Formations) {
                var score = CalculateFormationScoreForTeam(formation, teamId);
                // Scores are appended without clearing, so calling this again on the same instance
                // adds another full set of entries.
                CompatibilityScores.Add(new KeyValuePair<string, double>(formation.Name, score));
                if (score > highestScore) {
                    highestScore = score;
                    bestFormation = formation;
                }
            }

            return bestFormation;
        }

        public void LoadPlayerPositionalRatings(List<Player> players) {
            // Each call replaces the dictionary, so ratings from an earlier squad are dropped.
            PlayerPositionalRatings = new Dictionary<uint, List<PlayerPositionalRating>>();
            foreach (var player in players) {
                // Every player gets sixteen ratings in this fixed order, starting with GK, ST, DC,
                // and ending with SC.
                var ratings = new List<PlayerPositionalRating>();
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.GK));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.ST));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.DC));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.DRC));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.DR));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.DL));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.DMC));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.DM));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.MC));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.ML));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.MR));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.AMC));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.AM));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.AML));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.AMR));
                ratings.Add(player.GetPlayerPositionalRating(EnumPlayerPositions.SC));

                // Dictionary.Add throws ArgumentException if two players share a UniqueId, which
                // stops the load partway.
                PlayerPositionalRatings.Add(player.UniqueId, ratings);
            }
        }

        private static void LoadCustomFormations() {
            try {
                // The path ends in a separator, which Save relies on when it appends the file
                // name.
                string path = Path.Combine(Utilities.Instance.GetApplicationPath(), @"Resources\Formations\");
                var s = new XmlSerializer(typeof (Formation));

                // Each file has its own try block, so a bad file is reported and skipped while the
                // rest still load. If the folder itself is missing, Directory.GetFiles throws, and
                // the outer catch shows that message instead.
                foreach (string xmlFile in Directory.GetFiles(path, "*.xml")) {
                    try {
                        using (TextReader r = new StreamReader(xmlFile)) {
                            // DTDs are rejected and no external resources are resolved while the
                            // file is read.
                            using (XmlReader xr = XmlReader.Create(r, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) {
                                var f = (Formation) s.Deserialize(xr);
                                r.Close();
                                Formations.Add(f);
                            }
                        }
                    } catch (Exception ex) {
                        // A failing file produces two dialogs in turn, and the second one carries
                        // the exception text.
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
                string path = Path.Combine(Utilities.Instance.GetApplicationPath(), @"Resources\Formations\");
                var s = new XmlSerializer(typeof(Formation));

                // The outer catch swallows everything. The first write that throws, for example on
                // a name with characters not allowed in a path, ends the loop, and the remaining
                // formations are not saved with no notice.
                foreach (var formation in Formations)
                {
                    // The file name comes straight from the formation name. Two formations with
                    // the same name write the same file, so the later one overwrites the earlier
                    // one.
                    TextWriter w = new StreamWriter(path + "Formation_" + formation.Name + ".xml");
                    try
                    {
                        s.Serialize(w, formation);
                        w.Close();
                    }
                    finally
                    {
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
