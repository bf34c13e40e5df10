using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.FileIO
{
    /// <summary>
    /// Methods for exporting and importing player data into binary.
    /// </summary>
    static class serialize
    {
        /// <summary>
        /// Exports a few values of the player to a binary file.
        /// These include the date last played and the basic values of a player object.
        /// </summary>
        /// <param name="path">the path to the file that will be exported</param>
        /// <param name="p">the player object that will be exported</param>
        /// <returns>true if the export was successful, otherwise false</returns>
        public static bool export(string path, Player p)
        {
            //Opens the file that will be export into.
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);

            //Creates the binary writer 
            BinaryWriter binWriter = new BinaryWriter(fs);

            // The stream is opened before the try, so failing to open the file throws to the
            // caller instead of returning false.
            try
            {
                //Writes the values of the player object p to the file
               
                binWriter.Write((long)p.LastPlayed.ToBinary());
                // The date was written first as 8 bytes by ToBinary, which keeps its Kind. After
                // it the order is Lives, Row, MissingAtorms, PlayerNumber, Score, Floor, Level,
                // and import reads in exactly that order.
                binWriter.Write(p.Lives);
                binWriter.Write(p.Row);
                binWriter.Write(p.MissingAtorms);
                binWriter.Write(p.PlayerNumber);
                binWriter.Write(p.Score);
                binWriter.Write(p.Floor);
                binWriter.Write(p.Level);


                //close the stream
                binWriter.Flush();
                // Closing the writer also closes fs.
                binWriter.Close();
                fs.Close();

                return true;
            }
            //If it cannot export to the file, return false
            catch (Exception ex)
            {
                // A failed write returns false and is not reported.
                try { binWriter.Close(); } catch (Exception) { }
                return false;
            }
        }

        /// <summary>
        /// Imports the player object from a binary file by passing in a loaded Player to be populated by the method
        /// </summary>
        /// <param name="path">the path to the file that will be imported</param>
        /// <param name="p">A loaded player object that will be populated by the method</param>
        /// <returns>the populated player if the import was successful, otherwise a new player</returns>
        public static Player import(string path, Player p)
        {
            //Opens the file
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);

            //Creates the binary reader
            BinaryReader binReader = new BinaryReader(fs);

            //Try to read the values of the file and set the player to these values
            try
            {
                  // Convert the long datum found in the file back into a DateTime object
                p.LastPlayed = DateTime.FromBinary(binReader.ReadInt64());
                // These must stay in the same order and widths as in export.
                p.Lives = binReader.ReadInt16();
                p.Row = binReader.ReadInt16();
                p.MissingAtorms = binReader.ReadByte();
                p.PlayerNumber = binReader.ReadByte();
                p.Score = binReader.ReadInt16();
                p.Floor = binReader.ReadInt16();
                p.Level = binReader.ReadInt16();

                //close the binary reader and stream
                binReader.Close();
                fs.Close();

                // This returns the same instance that was passed in, now filled.
                return p;
            }
            //If it cannot import the file, return a new player
            catch (Exception ex)
            {
                // On failure p may already hold some of the values read, and a fresh Player is
                // returned instead of it.
                binReader.Close();
                return new Player();
            }
        }
    }
}
