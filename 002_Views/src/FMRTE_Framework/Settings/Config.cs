/*
 * Holds the user's preferences as a single object that XmlSerializer reads from and writes to
 * "FMRTE.cfg" in the preferences folder that FMRTESettings supplies. Load deserializes the file
 * into a new instance and stores it in the shared FMRTESettings.Config, then replaces a currency
 * list that is missing or has exactly one entry. Save always writes FMRTESettings.Config, not the
 * instance it is called on. Reset fills this instance with default values and then has
 * FMRTESettings set the file locations. Most members are properties over private fields, and the
 * serializer reaches those fields only through the properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using log4net;
using GarsaNia.Managers;
using FMRTE_Framework.Offsets;
using FMRTE = FMRTE_Framework.Settings.FMRTESettings;

namespace FMRTE_Framework.Settings
{
	/// <summary>
	/// XmlSerializer maps each public read/write property to an element of the same name under the
	/// FMRTEConfig root. Renaming a property, or the root, stops existing files from supplying that
	/// value, and Load then keeps the constructor's default for it.
	/// </summary>
	[Serializable, XmlRoot("FMRTEConfig")]
	public class Config
	{
		/// <summary>
		/// XmlSerializer calls this constructor before it applies the file's elements, so these
		/// values hold for any element the file lacks. They are not Reset's values:
		/// hideAnalyticsMessage is true here and false after Reset, and trackingMode is the
		/// reverse. attributesRange, language, currencyName, currencies and resetYear keep their
		/// type defaults (0 or null) until a file or Reset supplies them.
		/// </summary>
		public Config()
		{
			this.showUpdateWarning = true;
			this.showConfirmDeleteWarning = true;
			this.showCurrentScreenWarning = true;
			this.showCurrentScreenNotWorkingWarning = true;
			this.showDonationMessage = true;
			this.showMobileServiceAdminMessage = true;
			this.showSavegameBackupMessage = true;
			this.hideAnalyticsMessage = true;
			this.runAnalytics = true;
			this.latestFMRTEVersionAvailable = "";
			this.searchForPlayers = true;
			this.searchForStaff = true;
			this.searchForNations = true;
			this.searchForTeams = true;
			this.searchForCompetitions = true;
			this.searchForOfficials = true;
			this.searchForStadiums = true;
			this.searchForInjuries = true;
			this.searchForWeather = true;
			this.searchForCities = true;
			this.searchForAgents = true;
			this.searchForAwards = true;
			this.searchForMediaSources = true;
			this.auxID = 0;
			this.interfaceScale = 1.0;
			this.alwaysReloadScreens = true;
			this.runCurrentScreenInBackground = true;
			this.debugMode = false;
			this.trackingMode = false;
			// NOT_LOADED marks that no game version has been stored yet.
			this.fmVersion = FullGameVersions.NOT_LOADED;
		}

		/// <summary>
		/// The game version the user picked, remembered so the version dialog isn't shown again.
		/// </summary>
		public FullGameVersions FMVersion
		{
			get
			{
				return this.fmVersion;
			}
			set
			{
				this.fmVersion = value;
			}
		}

		public int AuxID
		{
			get
			{
				return this.auxID;
			}
			set
			{
				this.auxID = value;
			}
		}

		/// <summary>
		/// The game year in which the service's team and staff writes run outside debug mode.
		/// </summary>
		public int ResetYear
		{
			get
			{
				return this.resetYear;
			}
			set
			{
				this.resetYear = value;
			}
		}

		/// <summary>
		/// The field is assigned directly in the constructor, so LogHelper is updated only when
		/// this setter runs, which includes deserializing a file that contains a DebugMode element.
		/// </summary>
		public bool DebugMode
		{
			get
			{
				return this.debugMode;
			}
			set
			{
				this.debugMode = value;
				LogHelper.DebugMode = value;
			}
		}

		public bool TrackingMode
		{
			get
			{
				return this.trackingMode;
			}
			set
			{
				this.trackingMode = value;
			}
		}

		public bool AlwaysReloadScreens
		{
			get
			{
				return this.alwaysReloadScreens;
			}
			set
			{
				this.alwaysReloadScreens = value;
			}
		}

		public bool RunCurrentScreenInBackground
		{
			get
			{
				return this.runCurrentScreenInBackground;
			}
			set
			{
				this.runCurrentScreenInBackground = value;
			}
		}

		/// <summary>
		/// The constructor starts this at 1.0 and Reset leaves it alone. The setter does no range
		/// check.
		/// </summary>
		public double InterfaceScale
		{
			get
			{
				return this.interfaceScale;
			}
			set
			{
				this.interfaceScale = value;
			}
		}

		/// <summary>
		/// The setter replaces the list reference, so callers that held the old list keep seeing
		/// the old one.
		/// </summary>
		public List<Currency> Currencies
		{
			get
			{
				return this.currencies;
			}
			set
			{
				this.currencies = value;
			}
		}

		public string SkinInUse
		{
			get
			{
				return this.skinInUse;
			}
			set
			{
				this.skinInUse = value;
			}
		}

		public string RatingsPath
		{
			get
			{
				return this.ratingsPath;
			}
			set
			{
				this.ratingsPath = value;
			}
		}

		public bool FreezePlayersAtStartup
		{
			get
			{
				return this.freezePlayersAtStartup;
			}
			set
			{
				this.freezePlayersAtStartup = value;
			}
		}

		public bool FreezeAttributesCanIncrease
		{
			get
			{
				return this.freezeAttributesCanIncrease;
			}
			set
			{
				this.freezeAttributesCanIncrease = value;
			}
		}

		public EnumDistance Distance
		{
			get
			{
				return this.distance;
			}
			set
			{
				this.distance = value;
			}
		}

		public EnumWages Wages
		{
			get
			{
				return this.wages;
			}
			set
			{
				this.wages = value;
			}
		}

		/// <summary>
		/// A byte, so 0 to 255. Reset sets 20, and AttributesMultiplier only treats 1 differently.
		/// </summary>
		public byte AttributesRange
		{
			get
			{
				return this.attributesRange;
			}
			set
			{
				this.attributesRange = value;
			}
		}

		public string Language
		{
			get
			{
				return this.language;
			}
			set
			{
				this.language = value;
			}
		}

		/// <summary>
		/// The selected currency is kept as a name and resolved on each read. For example, with
		/// currencyName "dollars" and Reset's list, the getter returns the entry whose Value is
		/// 1.14. It returns null when the list is null or no entry has that name, and Find takes
		/// the first match if names repeat. The setter reads value.Name, so assigning null throws
		/// NullReferenceException.
		/// </summary>
		public Currency Currency
		{
			get
			{
				if (this.currencies == null)
				{
					return null;
				}
				return this.currencies.Find(c => c.Name == this.currencyName);
			}
			set
			{
				this.currencyName = value.Name;
			}
		}

		public List<string> WonderKidsNotificationColumns
		{
			get
			{
				return this.wonderKidsNotificationColumns;
			}
			set
			{
				this.wonderKidsNotificationColumns = value;
			}
		}

		public List<string> TeamPlayersColumns
		{
			get
			{
				return this.teamPlayersColumns;
			}
			set
			{
				this.teamPlayersColumns = value;
			}
		}

		public List<string> FreezerIgnorePlayerAttributes
		{
			get
			{
				return this.freezerIgnorePlayerAttributes;
			}
			set
			{
				this.freezerIgnorePlayerAttributes = value;
			}
		}

		public List<string> FreezerIgnoreStaffAttributes
		{
			get
			{
				return this.freezerIgnoreStaffAttributes;
			}
			set
			{
				this.freezerIgnoreStaffAttributes = value;
			}
		}

		public List<string> NationStaffColumns
		{
			get
			{
				return this.nationStaffColumns;
			}
			set
			{
				this.nationStaffColumns = value;
			}
		}

		public List<string> TeamStaffColumns
		{
			get
			{
				return this.teamStaffColumns;
			}
			set
			{
				this.teamStaffColumns = value;
			}
		}

		public List<string> SearchPlayersColumns
		{
			get
			{
				return this.searchPlayersColumns;
			}
			set
			{
				this.searchPlayersColumns = value;
			}
		}

		public List<string> SearchStaffColumns
		{
			get
			{
				return this.searchStaffColumns;
			}
			set
			{
				this.searchStaffColumns = value;
			}
		}

		public List<string> SearchClubsColumns
		{
			get
			{
				return this.searchClubsColumns;
			}
			set
			{
				this.searchClubsColumns = value;
			}
		}

		public List<string> SearchNationsColumns
		{
			get
			{
				return this.searchNationsColumns;
			}
			set
			{
				this.searchNationsColumns = value;
			}
		}

		public List<string> Shortlists
		{
			get
			{
				return this.shortlists;
			}
			set
			{
				this.shortlists = value;
			}
		}

		public string LastShortlist
		{
			get
			{
				return this.lastShortlist;
			}
			set
			{
				this.lastShortlist = value;
			}
		}

		public bool HidePlayerAttributeReplacementMessage
		{
			get
			{
				return this.hidePlayerAttributeReplacementMessage;
			}
			set
			{
				this.hidePlayerAttributeReplacementMessage = value;
			}
		}

		public bool ShowCurrentScreenNotWorkingWarning
		{
			get
			{
				return this.showCurrentScreenNotWorkingWarning;
			}
			set
			{
				this.showCurrentScreenNotWorkingWarning = value;
			}
		}

		public bool ShowCurrentScreenWarning
		{
			get
			{
				return this.showCurrentScreenWarning;
			}
			set
			{
				this.showCurrentScreenWarning = value;
			}
		}

		public bool ShowMobileServiceAdminMessage
		{
			get
			{
				return this.showMobileServiceAdminMessage;
			}
			set
			{
				this.showMobileServiceAdminMessage = value;
			}
		}

		public bool ShowSavegameBackupMessage
		{
			get
			{
				return this.showSavegameBackupMessage;
			}
			set
			{
				this.showSavegameBackupMessage = value;
			}
		}

		public bool ShowConfirmDeleteWarning
		{
			get
			{
				return this.showConfirmDeleteWarning;
			}
			set
			{
				this.showConfirmDeleteWarning = value;
			}
		}

		public bool ShowUpdateWarning
		{
			get
			{
				return this.showUpdateWarning;
			}
			set
			{
				this.showUpdateWarning = value;
			}
		}

		public bool ShowDonationMessage
		{
			get
			{
				return this.showDonationMessage;
			}
			set
			{
				this.showDonationMessage = value;
			}
		}

		public bool HideAnalyticsMessage
		{
			get
			{
				return this.hideAnalyticsMessage;
			}
			set
			{
				this.hideAnalyticsMessage = value;
			}
		}

		public bool RunAnalytics
		{
			get
			{
				return this.runAnalytics;
			}
			set
			{
				this.runAnalytics = value;
			}
		}

		public string LatestVersionAvailable
		{
			get
			{
				return this.latestFMRTEVersionAvailable;
			}
			set
			{
				this.latestFMRTEVersionAvailable = value;
			}
		}

		/// <summary>
		/// This is computed and kept out of the file by XmlIgnore. It is true whenever the stored
		/// version string is non-empty, and the constructor and Reset both set that string to
		/// empty.
		/// </summary>
		[XmlIgnore]
		public bool NewVersionAvailable
		{
			get
			{
				return !string.IsNullOrEmpty(this.latestFMRTEVersionAvailable);
			}
		}

		public DateTime LastTimeCheckedVersion
		{
			get
			{
				return this.lastTimeCheckedVersion;
			}
			set
			{
				this.lastTimeCheckedVersion = value;
			}
		}

		public DateTime LastTimeCheckedL
		{
			get
			{
				return this.lastTimeCheckedL;
			}
			set
			{
				this.lastTimeCheckedL = value;
			}
		}

		public DateTime LastTimeCheckedZ
		{
			get
			{
				return this.lastTimeCheckedZ;
			}
			set
			{
				this.lastTimeCheckedZ = value;
			}
		}

		public bool ShowAdditionalFutureTransferInfo
		{
			get
			{
				return this.showAdditionalFutureTransferInfo;
			}
			set
			{
				this.showAdditionalFutureTransferInfo = value;
			}
		}

		public bool SearchForPlayers
		{
			get
			{
				return this.searchForPlayers;
			}
			set
			{
				this.searchForPlayers = value;
			}
		}

		public bool SearchForStaff
		{
			get
			{
				return this.searchForStaff;
			}
			set
			{
				this.searchForStaff = value;
			}
		}

		public bool SearchForNations
		{
			get
			{
				return this.searchForNations;
			}
			set
			{
				this.searchForNations = value;
			}
		}

		public bool SearchForTeams
		{
			get
			{
				return this.searchForTeams;
			}
			set
			{
				this.searchForTeams = value;
			}
		}

		public bool SearchForCompetitions
		{
			get
			{
				return this.searchForCompetitions;
			}
			set
			{
				this.searchForCompetitions = value;
			}
		}

		public bool SearchForOfficials
		{
			get
			{
				return this.searchForOfficials;
			}
			set
			{
				this.searchForOfficials = value;
			}
		}

		public bool SearchForStadiums
		{
			get
			{
				return this.searchForStadiums;
			}
			set
			{
				this.searchForStadiums = value;
			}
		}

		public bool SearchForInjuries
		{
			get
			{
				return this.searchForInjuries;
			}
			set
			{
				this.searchForInjuries = value;
			}
		}

		public bool SearchForWeather
		{
			get
			{
				return this.searchForWeather;
			}
			set
			{
				this.searchForWeather = value;
			}
		}

		public bool SearchForCities
		{
			get
			{
				return this.searchForCities;
			}
			set
			{
				this.searchForCities = value;
			}
		}

		public bool SearchForAgents
		{
			get
			{
				return this.searchForAgents;
			}
			set
			{
				this.searchForAgents = value;
			}
		}

		public bool SearchForAwards
		{
			get
			{
				return this.searchForAwards;
			}
			set
			{
				this.searchForAwards = value;
			}
		}

		public bool SearchForMediaSources
		{
			get
			{
				return this.searchForMediaSources;
			}
			set
			{
				this.searchForMediaSources = value;
			}
		}

		public double WindowTopPosition
		{
			get
			{
				return this.windowTopPosition;
			}
			set
			{
				this.windowTopPosition = value;
			}
		}

		public double WindowLeftPosition
		{
			get
			{
				return this.windowLeftPosition;
			}
			set
			{
				this.windowLeftPosition = value;
			}
		}

		public double WindowHeight
		{
			get
			{
				return this.windowHeight;
			}
			set
			{
				this.windowHeight = value;
			}
		}

		public double WindowWidth
		{
			get
			{
				return this.windowWidth;
			}
			set
			{
				this.windowWidth = value;
			}
		}

		/// <summary>
		/// The misspelt name is also the XML element name, so correcting it would stop stored
		/// window states from loading.
		/// </summary>
		public bool WindowMaximazed
		{
			get
			{
				return this.windowMaximazed;
			}
			set
			{
				this.windowMaximazed = value;
			}
		}

		/// <summary>
		/// This is derived, not stored. An attributesRange of 1 gives 5, and any other value, such
		/// as Reset's 20 or the constructor's 0, gives 4.
		/// </summary>
		[XmlIgnore]
		public int AttributesMultiplier
		{
			get
			{
				if (this.attributesRange == 1)
				{
					return 5;
				}
				return 4;
			}
		}

		/// <summary>
		/// The result lands in FMRTESettings.Config, not in the instance Load is called on. That
		/// instance changes only when the catch block hands it to SetDefaultSettings.
		/// </summary>
		public void Load()
		{
			try
			{
				// A new serializer is built on every call, so nothing is cached between loads.
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(Config));
				string path = Path.Combine(FMRTE.PreferencesFolder, "FMRTE.cfg");
				// If the file is missing or cannot be opened, StreamReader throws here and the
				// catch block applies the defaults.
				using (TextReader textReader = new StreamReader(path))
				{
					// The assignment happens only after Deserialize returns, so malformed XML
					// leaves the previous FMRTESettings.Config in place and goes to the catch
					// block instead.
					FMRTE.Config = (Config)xmlSerializer.Deserialize(textReader);
					textReader.Close();
					// A null list (no Currencies element) or a list with exactly one entry is
					// replaced by the three built-in currencies. Lists with zero, two or more
					// entries are kept. For example, a file listing only euros ends up with euros,
					// dollars and pounds. currencyName is not touched, so a name missing from the
					// new list makes Currency return null.
					if (FMRTE.Config.currencies == null || FMRTE.Config.currencies.Count == 1)
					{
						FMRTE.Config.currencies = new List<Currency>();
						// These are the same three entries and values that Reset builds, so a
						// loaded file and a reset configuration end up with identical lists.
						FMRTE.Config.currencies.Add(new Currency
						{
							Name = "euros",
							Symbol = "€",
							Value = 1.0
						});
						FMRTE.Config.currencies.Add(new Currency
						{
							Name = "dollars",
							Symbol = "$",
							Value = 1.14
						});
						FMRTE.Config.currencies.Add(new Currency
						{
							Name = "pounds",
							Symbol = "£",
							Value = 0.9
						});
					}
				}
			}
			catch (Exception)
			{
				// Every exception from the try block ends up here, whether it comes from opening,
				// parsing or rebuilding the currencies. This instance, not FMRTESettings.Config,
				// is passed to SetDefaultSettings.
				FMRTE.SetDefaultSettings(this);
			}
		}

		/// <summary>
		/// The serialized object is FMRTESettings.Config whichever instance this is called on.
		/// Values set on another instance are not written unless that instance is the shared one.
		/// </summary>
		public void Save()
		{
			string path = Path.Combine(FMRTE.PreferencesFolder, "FMRTE.cfg");
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(Config));
				// StreamWriter creates the file if it is missing and overwrites it otherwise.
				using (TextWriter textWriter = new StreamWriter(path))
				{
					xmlSerializer.Serialize(textWriter, FMRTE.Config);
					textWriter.Close();
				}
			}
			catch (Exception ex)
			{
				// The exact type comparison means only a plain UnauthorizedAccessException gets
				// the permission dialog. Any other error shows a box with the path and the full
				// exception text.
				if (ex.GetType() == typeof(UnauthorizedAccessException))
				{
					MessageBox.Show("You don't have the right authorizations to save this file! Choose another directory.", "Permission Error", MessageBoxButton.OK, MessageBoxImage.Hand);
				}
				else
				{
					MessageBoxResult messageBoxResult = MessageBox.Show("Error saving file " + path + "\nDo you want to send an error report to the developer now?" + ex.ToString());
				}
				// Both branches log the exception and then return normally. Nothing is rethrown,
				// so callers cannot tell that the save failed.
				LogHelper.Logger.Error(ex);
			}
		}

		/// <summary>
		/// Only the fields listed here change. Window geometry, search flags, column and shortlist
		/// lists, interfaceScale, debugMode, alwaysReloadScreens and resetYear keep their current
		/// values. This acts on this instance, not on FMRTESettings.Config.
		/// </summary>
		public void Reset()
		{
			this.auxID = 0;
			this.showCurrentScreenNotWorkingWarning = true;
			this.showUpdateWarning = true;
			this.showCurrentScreenWarning = true;
			this.showConfirmDeleteWarning = true;
			this.showDonationMessage = true;
			this.showMobileServiceAdminMessage = true;
			this.showSavegameBackupMessage = true;
			this.attributesRange = 20;
			this.language = "English.xml";
			this.skinInUse = "Black";
			this.lastShortlist = "";
			this.ratingsPath = "";
			this.FreezeAttributesCanIncrease = true;
			this.trackingMode = true;
			this.distance = EnumDistance.Yards;
			this.wages = EnumWages.Weekly;
			this.hidePlayerAttributeReplacementMessage = false;
			this.freezePlayersAtStartup = false;
			this.showAdditionalFutureTransferInfo = true;
			// A new list replaces the old one rather than clearing it, so earlier references to
			// the old list are left unchanged.
			this.Currencies = new List<Currency>();
			this.Currencies.Add(new Currency
			{
				Name = "euros",
				Symbol = "€",
				Value = 1.0
			});
			this.Currencies.Add(new Currency
			{
				Name = "dollars",
				Symbol = "$",
				Value = 1.14
			});
			this.Currencies.Add(new Currency
			{
				Name = "pounds",
				Symbol = "£",
				Value = 0.9
			});
			// "euros" matches the first entry added above, so Currency returns that entry right
			// after a reset.
			this.currencyName = "euros";
			this.hideAnalyticsMessage = false;
			this.runAnalytics = true;
			this.latestFMRTEVersionAvailable = string.Empty;
			this.lastTimeCheckedVersion = DateTime.MinValue;
			this.lastTimeCheckedL = DateTime.MinValue;
			this.lastTimeCheckedZ = DateTime.MinValue;
			this.runCurrentScreenInBackground = true;
			this.fmVersion = FullGameVersions.NOT_LOADED;
			// FMRTESettings sets the file locations after all the other defaults have been
			// assigned.
			FMRTE.SetDefaultFileLocations(this);
		}

		/// <summary>
		/// The fields themselves are private and are not serialized. Their values reach the XML
		/// only through the public properties above.
		/// </summary>
		private byte attributesRange;

		private string language;

		/// <summary>
		/// There is no property of its own for this field. Only the Currency setter writes it, and
		/// only the Currency getter reads it to find the matching list entry.
		/// </summary>
		private string currencyName;

		private List<Currency> currencies;

		private List<string> wonderKidsNotificationColumns;

		private List<string> teamPlayersColumns;

		private List<string> freezerIgnorePlayerAttributes;

		private List<string> freezerIgnoreStaffAttributes;

		private List<string> teamStaffColumns;

		private List<string> nationStaffColumns;

		private List<string> searchPlayersColumns;

		private List<string> searchStaffColumns;

		private List<string> searchClubsColumns;

		private List<string> searchNationsColumns;

		private List<string> shortlists;

		private string lastShortlist;

		private string ratingsPath;

		private EnumDistance distance;

		private EnumWages wages;

		private string skinInUse;

		private bool hidePlayerAttributeReplacementMessage;

		private bool showUpdateWarning;

		private bool showConfirmDeleteWarning;

		private bool showCurrentScreenWarning;

		private bool showCurrentScreenNotWorkingWarning;

		private bool showDonationMessage;

		private bool showMobileServiceAdminMessage;

		private bool showSavegameBackupMessage;

		private bool hideAnalyticsMessage;

		private bool runAnalytics;

		private DateTime lastTimeCheckedVersion;

		private DateTime lastTimeCheckedL;

		private DateTime lastTimeCheckedZ;

		private bool freezePlayersAtStartup;

		private bool freezeAttributesCanIncrease;

		private bool showAdditionalFutureTransferInfo;

		private string latestFMRTEVersionAvailable;

		private bool searchForPlayers;

		private bool searchForStaff;

		private bool searchForNations;

		private bool searchForTeams;

		private bool searchForCompetitions;

		private bool searchForOfficials;

		private bool searchForStadiums;

		private bool searchForInjuries;

		private bool searchForWeather;

		private bool searchForCities;

		private bool searchForAgents;

		private bool searchForAwards;

		private bool searchForMediaSources;

		private double windowTopPosition;

		private double windowLeftPosition;

		private double windowHeight;

		private double windowWidth;

		private bool windowMaximazed;

		private int auxID;

		/// <summary>
		/// Neither the constructor nor Reset sets this, so it stays 0 unless a loaded file or a
		/// caller assigns ResetYear.
		/// </summary>
		private int resetYear;

		private FullGameVersions fmVersion;

		private double interfaceScale;

		private bool alwaysReloadScreens;

		private bool runCurrentScreenInBackground;

		private bool debugMode;

		private bool trackingMode;
	}
}
