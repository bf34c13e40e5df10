/*
 * Keeps a per-player history of stats as small binary files, one per in-game day, under a folder
 * tree of preferences folder, a fixed subfolder, the current save-game ID and the player ID.
 * SavePlayerHistory writes a header (save ID, zero-based day of year, year, player ID), then five
 * 16-bit stats, then one byte per sbyte property of each attribute group. getPlayerHistoryData
 * reads that layout back into a name-to-value dictionary, and historyData loads every dated file
 * of a player into a date-ordered map. Writer and reader share attributeProperties, so both walk
 * the groups and their properties in the same order. Errors are shown in a message box and turned
 * into false or empty results.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Settings;
using FMRTE_Framework.StringManipulators;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace FMRTE_Framework.FileIO
{
	internal static partial class HistoryIO
	{
		/// <summary>
		/// Saves the player's history for the current game day to its own file.
		/// </summary>
		/// <param name="p">The player whose history should be saved.</param>
		/// <returns>True if successful.</returns>
		public static bool SavePlayerHistory(Player p)
		{
			try {
				// Creates the folders as needed; an empty string means that failed, and no file is
				// written.
				string directory = getDayDirectory(p.ID);
				DateTime gameTime = Global.IngameDate;
				if(directory != "")
				{
					// The thread culture is switched only while the file name is built, then
					// restored. checkIfPlayerHasHistoryPointAtThisDate builds the same name and
					// must stay in step with this.
					System.Globalization.CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
					Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringTable.get(15340));

					// Day and month are zero-padded to two digits, so the 5th of March gives "05"
					// and "03", joined with the year by separators from the string table.
					string filepath = Path.Combine(directory, gameTime.Day.ToString().PadLeft(2, '0') + StringTable.get(23106) + gameTime.Month.ToString().PadLeft(2, '0') + StringTable.get(23106) + gameTime.Year + StringTable.get(23109));
					Thread.CurrentThread.CurrentCulture = previousCulture;

					int gameId = Global.CurrentSaveGame;
					// OpenOrCreate replaces an earlier save for the same day, so each day holds
					// one snapshot.
					FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Write);
					BinaryWriter bw = new BinaryWriter(fs);
					bw.Write(gameId);
					// DayOfYear is 1-based, so 1 January is stored as 0. The reader turns this
					// back into month and day with the stored year.
					bw.Write((short) (gameTime.DayOfYear - 1));
					bw.Write((short) gameTime.Year);
					bw.Write(p.ID);
					bw.Flush();
					// getPlayerHistoryData reads these five values as Int16 in this order, so the
					// order and widths must match.
					bw.Write(p.CA);
					bw.Write(p.PA);
					bw.Write(p.CurrentReputation);
					bw.Write(p.HomeReputation);
					bw.Write(p.WorldReputation);

					// The attribute bytes go straight to the FileStream after the writer's values.
					// Group order here must match the reads in getPlayerHistoryData.
					writeAttributes(p.TechnicalAttributes, fs, "");
					writeAttributes(p.MentalAttributes, fs, "");
					writeAttributes(p.PhysicalAttributes, fs, "");
					writeAttributes(p.GoalKeeperAttributes, fs, "");
					writeAttributes(p.HiddenAttributes, fs, "");
					writeAttributes(p.PersonalityAttributes, fs, "");
					writeAttributes(p.Positions, fs, "");

					fs.Flush();
					bw.Close();
					fs.Close();
					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, StringTable.get(4003));
				return false;
			}
		}

		/// <summary>
		/// Gets the directory that holds the daily history files of the player. Creates it if it does not exist.
		/// </summary>
		/// <param name="player_id">The player_id.</param>
		public static string getDayDirectory(int player_id)
		{
			try
			{
				// Each of the three nested levels is created only if missing. The final path is
				// always this save's and player's folder.
				int current_id = Global.CurrentSaveGame;
				if(Directory.Exists(Path.Combine(FMRTESettings.PreferencesFolder, StringTable.get(23118))) == false)
				{
					DirectoryInfo dir = Directory.CreateDirectory(Path.Combine(FMRTESettings.PreferencesFolder, StringTable.get(23118)));
				}
				if(Directory.Exists(Path.Combine(FMRTESettings.PreferencesFolder, StringTable.get(23118), (current_id).ToString())) == false)
				{
					DirectoryInfo dir = Directory.CreateDirectory(Path.Combine(FMRTESettings.PreferencesFolder, StringTable.get(23118), (current_id).ToString()));
				}
				if(Directory.Exists(Path.Combine(FMRTESettings.PreferencesFolder, StringTable.get(23118), (current_id).ToString(), (player_id).ToString())) == false)
				{
					DirectoryInfo dir = Directory.CreateDirectory(Path.Combine(FMRTESettings.PreferencesFolder, StringTable.get(23118), (current_id).ToString(), (player_id).ToString()));
				}

				return Path.Combine(FMRTESettings.PreferencesFolder, StringTable.get(23118), (current_id).ToString(), (player_id).ToString());
			}catch(Exception ex)
			{
				MessageBoxResult result = MessageBox.Show(ex.Message);
				// Callers treat the empty string as failure.
				return "";
			}

		}

		/// <summary>
		/// Gets if the history file for the day exists.
		/// </summary>
		/// <param name="player_id">The player identifier.</param>
		/// <param name="gameTime">The game time.</param>
		public static bool checkIfPlayerHasHistoryPointAtThisDate(int player_id, DateTime gameTime)
		{
			try
			{
				// Even this existence check creates the player's folder as a side effect.
				string directory = getDayDirectory(player_id);

				if(directory != "")
				{

					System.Globalization.CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
					Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringTable.get(15340));
					string filepath = Path.Combine(directory, gameTime.Day.ToString().PadLeft(2, '0') + StringTable.get(23106) + gameTime.Month.ToString().PadLeft(2, '0') + StringTable.get(23106) + gameTime.Year + StringTable.get(23109));
					Thread.CurrentThread.CurrentCulture = previousCulture;

					if(File.Exists(filepath))
						return true;
					else
						return false;
				}

				return false;
			}
			catch(Exception ex)
			{
				MessageBoxResult result = MessageBox.Show(ex.Message, StringTable.get(4003));
				return false;
			}

		}

		/// <summary>
		/// Gets the player history data stored in the specified file.
		/// </summary>
		/// <param name="p">The player whose history is read.</param>
		/// <param name="file_path">The path of the file that holds the data.</param>
		/// <param name="data">An out parameter that will contain the loaded data.</param>
		/// <returns>True if the data was successfully loaded.</returns>
		public static bool getPlayerHistoryData(Player p, string file_path, out Dictionary<string, object> data)
		{
			BinaryReader br = null;
			try
			{
				// data starts as null, so a player-ID mismatch returns false with data null.
				data = null;
				FileStream fs = new FileStream(file_path, FileMode.Open, FileAccess.Read);
				br = new BinaryReader(fs);
				// The save-game ID is read to move past it but is not compared with the current
				// save.
				int gameId = br.ReadInt32();
				short days = br.ReadInt16();
				short year = br.ReadInt16();
				int main_player_id = br.ReadInt32();

				if(main_player_id != p.ID)
					return false;
				else
				{
					data = new Dictionary<string, object>();
				}
				int m;
				int d;
				DateConverter.dataCalculation(year, days, out m, out d);
				// A year of 1600 or less, or a month that is not positive, is treated as an
				// invalid header. Here false is returned, and data is an empty dictionary, not
				// null.
				if(year <= 1600 || m <= 0)
					return false;
				else
				{
					data.Add(StringTable.get(23151), new DateTime(year, m, d));
				}
				// Header values are stored boxed as short under string-table keys. Add throws if a
				// key repeats, and the catch then returns false.
				data.Add(StringTable.get(3747), br.ReadInt16());
				data.Add(StringTable.get(3752), br.ReadInt16());
				data.Add(StringTable.get(6813), br.ReadInt16());
				data.Add(StringTable.get(6778), br.ReadInt16());
				data.Add(StringTable.get(6747), br.ReadInt16());
				data = readAttributes(p.TechnicalAttributes, br, "", data);
				data = readAttributes(p.MentalAttributes, br, "", data);
				data = readAttributes(p.PhysicalAttributes, br, "", data);
				data = readAttributes(p.GoalKeeperAttributes, br, "", data);
				data = readAttributes(p.HiddenAttributes, br, "", data);
				data = readAttributes(p.PersonalityAttributes, br, "", data);
				data = readAttributes(p.Positions, br, "", data);

				// The finally block also closes the reader, whether the method returns early or
				// throws.
				br.Close();
				return true;
			}
			catch (Exception ex)
			{
				data = null;
				MessageBoxResult result = MessageBox.Show(ex.Message, StringTable.get(4003));
				return false;
			}
			finally
			{
				// fs is not closed here. br is null only if opening the stream failed.
				if(br != null)
					br.Close();
			}

		}

		/// <summary>
		/// Builds a map from each file's date, parsed from its name, to its data. Files whose names
		/// don't parse as dates, or that fail to load, are skipped.
		/// </summary>
		public static Dictionary<DateTime, Dictionary<string, object>> historyData (Player p)
		{
			try
			{
				Dictionary<DateTime, Dictionary<string, object>> data = new Dictionary<DateTime, Dictionary<string,object>>();
				string directory = getDayDirectory(p.ID);

				// If getDayDirectory returned "", the DirectoryInfo constructor throws, and the
				// catch returns an empty map.
				DirectoryInfo dir = new DirectoryInfo(directory);
				FileInfo[] files = dir.GetFiles(StringTable.get(23160));
				for(int i = 0; i < files.Length; i++)
				{
					FileInfo current = files[i];
					DateTime extracted;
					System.Globalization.CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
					Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringTable.get(15340));
					// The name is parsed with the extension removed, under the same culture used
					// when the name was built.
					if(DateTime.TryParse(current.Name.Replace(StringTable.get(23109),""), out extracted))
					{

						Dictionary<string, object> extractedData = new Dictionary<string, object>();
						if(getPlayerHistoryData(p, current.FullName, out extractedData))
							data.Add(extracted, extractedData);
					}
					Thread.CurrentThread.CurrentCulture = previousCulture;
				}

				// Entries are re-created in ascending date order, so enumeration goes from the
				// oldest day to the newest.
				data = data.OrderBy(x => x.Key.Ticks).ToDictionary(x => x.Key, x => x.Value);

				return data;
			}
			catch(Exception ex)
			{

				MessageBoxResult result = MessageBox.Show(ex.Message);
				return new Dictionary<DateTime, Dictionary<string, object>>();
			}
		}

		/// <summary>
		/// Gets all of the days stored for the passed player.
		/// </summary>
		/// <param name="p"></param>
		public static List<int> getAllDates (Player p)
		{
			try
			{
				List<int> days = new List<int>();

				int gameId = Global.CurrentSaveGame;
				// Lists files directly in the save-game folder, not in the per-player folder that
				// getDayDirectory returns.
				string directory = Path.Combine(FMRTESettings.PreferencesFolder, StringTable.get(23118), (gameId).ToString());


				if(Directory.Exists(directory) == false)
					return new List<int>();
				string[] fileNamesWithoutCulture = Directory.GetFiles(directory);

				days = new List<int>();

				foreach(string fileName in fileNamesWithoutCulture)
				{
					string fileName2 = Path.GetFileName(fileName);

					// A matching name is save ID, separator, player ID, separator, a number, then
					// the extension. With save 7 and player 1234 the number left after both
					// Replace calls is parsed. Names that leave anything else are skipped.
					if(fileName2.StartsWith(gameId + StringTable.get(23106) + p.ID))
					{
						string numberOne = fileName2.Replace(gameId + StringTable.get(23106) + p.ID + StringTable.get(23106), "");

						numberOne = numberOne.Replace(StringTable.get(23109), "");
						int result = 0;
						if(int.TryParse(numberOne, out result))
						{
							days.Add(result);
						}
					}
				}
				// Sorted ascending, so the earliest day comes first.
				days.Sort();

				return days;
			}catch(Exception ex)
			{

				MessageBoxResult result = MessageBox.Show(ex.Message);
				return new List<int>();
			}
		}

		/// <summary>
		/// Writes the group's attribute values (its sbyte properties) one byte each, in declaration
		/// order; readAttributes reads them back in the same order.
		/// </summary>
		private static void writeAttributes(object group, FileStream fs, string prefix)
		{
			// Each sbyte value is written as its raw byte, so -1 is stored as 255 and read back as
			// -1 by ReadSByte. The prefix is not used when writing.
			foreach (PropertyInfo property in attributeProperties(group))
				fs.WriteByte((byte)(sbyte)property.GetValue(group, null));
		}

		/// <summary>
		/// Adds the group's attribute values, read from the file, to data under prefix plus the
		/// attribute's name.
		/// </summary>
		private static Dictionary<string, object> readAttributes(object group, BinaryReader br, string prefix, Dictionary<string, object> data)
		{
			// The indexer is used, not Add, so a property name repeated in a later group replaces
			// the earlier value instead of throwing.
			foreach (PropertyInfo property in attributeProperties(group))
				data[prefix + property.Name] = br.ReadSByte();
			return data;
		}

		private static IEnumerable<PropertyInfo> attributeProperties(object group)
		{
			// Only readable sbyte properties count. Files are read correctly only while these
			// property sets match the ones used when writing.
			return group.GetType().GetProperties().Where(property => property.PropertyType == typeof(sbyte) && property.CanRead);
		}
	}
}
