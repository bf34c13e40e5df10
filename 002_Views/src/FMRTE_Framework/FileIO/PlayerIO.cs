using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.FileIO
{
    /// <summary>
    /// Provides methods for exporting and importing the data of a Player object.
    /// </summary>
    static partial class PlayerIO
    {
        /// <summary>
        /// Exports the date last played, the basic values and the score bonuses of a player to a binary file.
        /// </summary>
        /// <param name="p">the player object that will be exported</param>
        /// <param name="path">the path to the file that will be exported</param>
        /// <returns>true if the export was successful, otherwise false</returns>
        public static bool exportToBinary (Player p, string path)
        {
            FileStream fs = null;
            try
            {
                // Changing the fields or their order here means importFromBinary must change the
                // same way, because the file has no field names or lengths.
                fs = new FileStream(path, FileMode.Create, FileAccess.Write);

                //create the binary writer
                BinaryWriter bw = new BinaryWriter(fs);

                // Write the day of the year the player attempted to play
                bw.Write((short)p.LastPlayed.DayOfYear);
                
                // Write the year the player played
                bw.Write((short)p.LastPlayed.Year);

                // Write the other data to the file

                bw.Write(p.MissingAtorms);
                // importFromBinary reads these values back in this same order.
                bw.Write(p.PlayerNumber);
                
                bw.Write(p.Lives);
                bw.Write(p.Row);
                bw.Write(p.Level);
                
                bw.Write(p.Floor);
                bw.Write(p.Score);

                // Write the score bonuses
                writeScoreBonuses(p.ScoreBonuses, fs, ""); 
                // The bonus blocks go straight onto the stream after the basic values.
                // importFromBinary reads all seven in this same order.
                writeScoreBonuses(p.BarrelBonus, fs, "");
                writeScoreBonuses(p.NailBonus, fs, "");
                writeScoreBonuses(p.HammerBonus , fs, "");
                writeScoreBonuses(p.ElevatorBonus, fs, "");
                writeScoreBonuses(p.SpringBonus, fs, "");
                writeScoreBonuses(p.FireballBonus, fs, "");

                //close the streams
                fs.Flush();
                // Closing the writer also closes fs, so the following Close has no further effect.
                bw.Close();
                fs.Close();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and returned as false rather than thrown.
                MessageBoxResult mbr = MessageBox.Show(ex.Message, "Export Failed");
                if (fs != null) fs.Close();
                return false;
            }
        }

        /// <summary>
        /// Imports the player object from a binary file by passing in a loaded Player to be populated by the method
        /// </summary>
        /// <param name="p">A loaded player object that will be populated by the method</param>
        /// <param name="path">the path to the file that will be imported</param>
        /// <returns>true if the import was successful, otherwise false</returns>
        public static bool importFromBinary (Player p, string path)
        {
            FileStream fs = null;
            //Try to open the file that is being loaded
            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);

                //Create the binary Reader
               BinaryReader br = new BinaryReader(fs);

                // Read the day of the year
                short dayofYear = br.ReadInt16();
                
                // Read the year
                short year = br.ReadInt16();

                //Change the last played field if there is a valid day of the the year & year
                int month, day;
                // LastPlayed is left unchanged unless the year is after 1900 and the conversion
                // gave a month above zero.
                MARTE_Registry.doyToGregorian(year, dayofYear, out month, out day);
                if ((year > 1900) && (month > 0)) p.LastPlayed = new DateTime(year, month, day);

                //Read the rest of the file, setting the player fields to the values that are read
	            p.MissingAtorms = br.ReadByte();
	            p.PlayerNumber = br.ReadByte();
	            // Each of these reads must match the order and width of the matching write in
	            // exportToBinary. One mismatch shifts every value after it.
	            p.Lives = br.ReadInt16();
	            p.Row = br.ReadInt16();
                p.Level = br.ReadInt16();
                p.Floor = br.ReadInt16();
                p.Score = br.ReadInt16();

                // Read the score bonuses
                readScoreBonuses(p.ScoreBonuses, br, "");
                // The bonus blocks are read in the order exportToBinary wrote them.
                readScoreBonuses(p.BarrelBonus, br, "");
                readScoreBonuses(p.NailBonus, br, "");
                readScoreBonuses(p.HammerBonus, br, "");
                readScoreBonuses(p.ElevatorBonus, br, "");
                readScoreBonuses(p.SpringBonus, br, "");
                readScoreBonuses(p.FireballBonus, br, "");

                //close the stream
                br.Close();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a file that is too short, is shown to the user and
                // returned as false.
                MessageBox.Show(ex.Message, "Import Failed");
                if (fs != null) fs.Close();
                return false;
            }
        }

        /// <summary>
        /// Searches the saves folder of the current game for a number of saved games of the player.
        /// </summary>
        /// <returns>A list of ints containing each saved game number</returns>
        public static List<int> searchForSaves (Player p)
        {
            List<int> games = new List<int>();

            int gameNumber = Utilities.CurrentGameNumber;		// Number of the game currently being played
            string localData = System.IO.Path.Combine(Utilities.MyDocuments, Utilities.LocalData, gameNumber.ToString()); // Location of the game save files
            // This throws if the folder does not exist, and nothing here catches it.
            string[] files = Directory.GetFiles(localData);	// Reads all the file names found in the directory of the saved games
            games = new List<int>();							// Reset the saved games list

            // This loop keeps the numbers contained in the file names, and discards all other characters
            foreach (string file in files)
            {
                // GetFiles returns paths that include localData, so that prefix is removed before
                // the name is matched.
                string savenumber = System.IO.Path.GetFileName(file);
                // Only names that begin with the game number, Save and this player's PlayerID
                // count as this player's saves.
                if (savenumber.StartsWith(gameNumber + Utilities.Save + p.PlayerID))
                {
                    string fullname = savenumber;
                    // Save name
                    string savename = fullname.Replace(gameNumber + Utilities.Save + p.PlayerID + Utilities.Save, "");
                    // Trim file extension
                    savename = savename.Replace(Utilities.SaveFileExtension, "");
                    int number = 0;
                    // A file is skipped without error if what is left after removing the prefix
                    // and extension is not an integer.
                    if (int.TryParse(savename, out number))
                    {
                        games.Add(number);
                    }
                }
            }
            // The numbers are returned in ascending order. The list is empty when no file matches.
            games.Sort();

            return games;
        }
    }
}
