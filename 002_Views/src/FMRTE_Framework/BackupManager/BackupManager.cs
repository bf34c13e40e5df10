/*
 * Makes timestamped copies of save-game files and keeps a per-save list of them, persisted as XML
 * through BackupSerializer. One shared instance is loaded lazily by Instance. BackupSaveGame
 * copies the file into a backup folder and records the copy in Files, together with the changes
 * gathered by AddChange since the previous backup. It then trims older copies of the same save id
 * down to NumberOfVersionsToKeep and writes the whole manager back to disk. Nothing is copied or
 * recorded while Active is false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.Settings;
using log4net;


namespace FMRTE_Framework.BackupManager
{
    public class BackupManager
    {




        #region Constants

        private const string BACKUP_DIRECTORY = "FMRTE-Backups";

        #endregion

        #region Members

        
        private readonly ILog _log;


        private string _customSaveGamePath;


        private List<string> _tempChanges;

        private byte _backupNumber;
        private bool _isActive;   
        #endregion

        #region Constructors

        /// <summary>
        /// Values read from XML replace these defaults, because the serializer builds the object
        /// with this constructor and then sets its public properties.
        /// </summary>
        public BackupManager()
        {

            //Default Values
            NumberOfVersionsToKeep = 3;
            Active = false;

								
            Files = new List<SaveGameBackup>();

            _tempChanges = new List<string>();
        }

        internal BackupManager(ILog log) : this()
        {
            _log = log;
        }

        #endregion

        #region Singleton

        private static BackupManager _theInstance = null;

        #endregion



        #region Properties
        public List<SaveGameBackup> Files { get; set; }

        public bool StoreFilesOnSamePath
        {
           get
            {
                return String.IsNullOrEmpty(_customSaveGamePath);
            }
        }

        public string CustomSaveGamePath
        {
            get
            {
                return _customSaveGamePath;
            }
            set
            {
                _customSaveGamePath = value;
            }
        }

        public byte NumberOfVersionsToKeep
        {
            get { return _backupNumber; }
            set
            {
                _backupNumber = value;
            }
        }

        public bool Active
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
            }
        }

        /// <summary>
        /// Loads the shared manager from the XML file on first use. When that file is missing,
        /// Deserialize returns null, so this returns null and tries loading again on the next call.
        /// </summary>
        internal static BackupManager Instance()
        {
            if (_theInstance == null)
                _theInstance = BackupSerializer.Deserialize();

            return _theInstance;
        }

        /// <summary>
        /// Deserialize publishes its result here, so Instance returns this object instead of
        /// loading again.
        /// </summary>
        internal static void AssignSerialized(BackupManager target)
        {
            _theInstance = target;
        }


        #endregion


        #region Methods

        internal void BackupSaveGame(string sFileToBackup, int savedGameId)
        {


            if (!Active)
                return;

            if (!File.Exists(sFileToBackup))
            {
                //Log Error and return
                LogHelper.Logger.Error(string.Format("The file to backup: {0} doesn't exists.", sFileToBackup));
                return;
            }

            // One timestamp serves both the file name and the record's Date.
            var now = DateTime.Now;

            var dir = Path.GetDirectoryName(sFileToBackup);
            var fileName = Path.GetFileNameWithoutExtension(sFileToBackup);
            var ext = Path.GetExtension(sFileToBackup);
            

            // Day-month-year_hour-minute-second-millisecond, zero-padded, so game.sav becomes
            // game_<stamp>.sav. The millisecond part keeps the names of successive backups apart.
            string datePart = string.Format("{0:00}-{1:00}-{2}_{3:00}-{4:00}-{5:00}-{6:000}", now.Day, now.Month, now.Year, now.Hour, now.Minute, now.Second, now.Millisecond);

            var destFileName = String.Format("{0}_{1}{2}", fileName, datePart, ext);

            //The path to to the destination backup file
            var destFileLocation = GetBackupFileDestination(dir, destFileName);

            //Copy the file to his backup location
            File.Copy(sFileToBackup, destFileLocation);

            string hashAlgorithm = String.Empty;
            string hashString = String.Empty;
           

            SaveGameBackup newBackupFile = new SaveGameBackup();

            newBackupFile.FilePath = destFileLocation;
            newBackupFile.FileSize = new FileInfo(destFileLocation).Length;
            newBackupFile.FmrteVersion = typeof(BackupManager).Assembly.GetName().Version.ToString();
            newBackupFile.Hash = hashString;
            newBackupFile.HashAlgorithm = hashAlgorithm;
            newBackupFile.Date = now;
            newBackupFile.SaveGameId = savedGameId;
            // The pending list object itself is stored here, not a copy.
            newBackupFile.ChangesList = _tempChanges;                                

            //Add the save to the backup list
            Files.Add(newBackupFile);

            //Get all the backups which match to the savegameId
            var saveGames = Files.FindAll( c => c.SaveGameId == savedGameId);
            
            //Keep only NumberOfVersionsToKeep number of files
            KeepBackupVersions(saveGames);

            

            // Starts a new list so that changes added from now on go to the next backup rather
            // than into the record just stored.
            _tempChanges = new List<string>();


            // Persists the full manager, including the trimmed Files list, after every completed
            // backup.
            BackupSerializer.SerializeBackupList(this);

            
        }

        internal void AddChange(string p)
        {
            if (Active)
                _tempChanges.Add(p);
        }

        /// <summary>
        /// Deletes the oldest backup files of one save and drops their entries from Files, leaving
        /// NumberOfVersionsToKeep of them. A value of 0 turns trimming off.
        /// </summary>
        private void KeepBackupVersions(List<SaveGameBackup> inputList)
        {

            // Example: keep 3 with 5 entries whose files all exist, sorted by file creation time,
            // deletes the 2 oldest. Entries whose file is already gone are filtered out first and
            // are neither deleted nor removed here, so with 5 entries and 1 missing file only 1
            // file is deleted.
            if (NumberOfVersionsToKeep >= 1 && ( (inputList.Count > NumberOfVersionsToKeep) ) )
            {


                inputList = inputList
                    .Where(c => File.Exists(c.FilePath))
                    .OrderBy(c => (new FileInfo(c.FilePath).CreationTimeUtc))
                    .ToList();

                
                //Take the oldest files beyond the number we want to keep
                var itemsToKeep = inputList.Take(inputList.Count - NumberOfVersionsToKeep);
                

                foreach (var file in itemsToKeep)
                {
                    var item = file;
                    File.Delete(file.FilePath);

                    //Remove the item from the Backups List
                    Files.Remove(item);
                }


            }
        }

        private string GetBackupFileDestination(string inputPath, string destFile)
        {
            // With no custom path, backups go to an FMRTE-Backups folder beside the original save;
            // otherwise every save shares the custom folder. The folder is created when it does
            // not exist.
            var returnPath = StoreFilesOnSamePath ? Path.Combine(inputPath, BACKUP_DIRECTORY) : CustomSaveGamePath;

            if (!Directory.Exists(returnPath))
            {
                var di = Directory.CreateDirectory(returnPath);
            }

            return Path.Combine(returnPath, destFile);
        }

        #endregion


    }
}
