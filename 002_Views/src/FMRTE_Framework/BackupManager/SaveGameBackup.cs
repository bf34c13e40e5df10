/*
 * Describes one backup copy of a save game: its location, size, tool version, time, owning save id
 * and the changes made before it, stored as XML inside BackupManager.Files.
 */
using System;
using System.Collections.Generic;

namespace FMRTE_Framework.BackupManager
{
    [Serializable]
    public class SaveGameBackup
    {
        public SaveGameBackup()
        {
            ChangesList = new List<String>();
        }

        public String FilePath { get; set; }

        public Int64 FileSize { get; set; }

        public String Hash { get; set; }

        public String HashAlgorithm { get; set; }

        public String FmrteVersion { get; set; }

        public int SaveGameId { get; set; }


        public DateTime Date { get; set; }

        public List<String> ChangesList { get; set; }
 
    }
}
