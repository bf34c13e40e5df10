using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using FMRTE_Framework.Settings;

namespace FMRTE_Framework.BackupManager
{
	/// <summary>
	/// Class which encapsulates all the BackupManager serializing methods
	/// </summary>
    public static class BackupSerializer
    {

		/// <summary>
		/// Deserializes the BackupManager from the local XML file.
		/// </summary>
		/// <returns>The deserialized BackupManager, or null if there is no file.</returns>
        internal static BackupManager Deserialize()
        {

            BackupManager target = null;
            // SerializeBackupList writes to this same path.
            String outputPath = Path.Combine(FMRTESettings.PreferencesFolder, "backupVersions.xml");



            target = null;

            XmlSerializer serializer = new XmlSerializer(typeof(BackupManager));
            if (File.Exists(outputPath))
            {


                try
                {
	                using (FileStream fsSource = File.OpenRead(outputPath))
	                {
	                    target = (BackupManager)serializer.Deserialize(fsSource);
	                }
                }
                catch (Exception)
                {
                    // An unreadable file yields a fresh default manager, and the next save
                    // overwrites the old records.
                    target = new BackupManager();
                }

                



                //Remove all backup items that no longer exists
                BackupManager.AssignSerialized(target);
                
                // Records whose copy was deleted outside the program are dropped and the file is
                // rewritten at once.
                if (target.Files != null && target.Files.Count > 0)
                {

                    var backupFilesToRemove = target.Files.Where(c => !File.Exists(c.FilePath)).ToList();

                    if (backupFilesToRemove != null && backupFilesToRemove.Count > 0)
                    {

                        backupFilesToRemove.ForEach(c =>
                            {
                                var removed = target.Files.Remove(c);
                            }
                        );



                        //As we just cleaned the "saved" list, now lets serialize the new list
                        SerializeBackupList(target);
                    }
                }
                
            }

            

            return target;
        }


		/// <summary>
		/// Serializes BackupManger object to the local XML database.
		/// </summary>
        internal static void SerializeBackupList(BackupManager backList)
        {
            String outputPath = Path.Combine(FMRTESettings.PreferencesFolder, "backupVersions.xml");

            // Only needed on the first save, before anything has created the folder.
            if (!Directory.Exists(FMRTESettings.PreferencesFolder))
            {
                var di = Directory.CreateDirectory(FMRTESettings.PreferencesFolder);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(BackupManager));
            // FileMode.Create truncates an existing file, so each call writes the full list.
            using (FileStream fs = File.Open(outputPath, FileMode.Create))
            {
                serializer.Serialize(fs, backList);
            }
        }
    }
}
