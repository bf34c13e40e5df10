/*
 * Builds a settings page that reads the shared Config object into combo boxes and check boxes,
 * then writes the choices back when saved. load scans the Languages folder first and keeps only
 * the XML files that checkIfIsLangFile accepts. It then fills the game-version, language,
 * currency, distance and skin combos and sets the check boxes. save copies each selection back to
 * Config, points the application's langBinding data provider at the chosen language file, asks the
 * main window to reload the skin if it changed, and persists Config. Language metadata is read
 * through readXmlFile, and skins come from config.xml files deserialised with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Serialization;
using System.Xml;


namespace WelnoRia.Pages
{
	/// <summary>
	/// Interaction logic for wndSettings.xaml
	/// </summary>
	public partial class wndSettings : WelnoRia.basePage
	{
		/// <summary>
		/// Only builds the XAML controls; every combo stays empty until load is called.
		/// </summary>
		public wndSettings()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the skin combo from each subfolder of Skins that holds a config.xml, then
		/// selects the entry whose Path matches Config.SkinInUse, ignoring case; if none matches,
		/// nothing is selected.
		/// </summary>
		private void loadSkinsInfo()
		{
			try
			{
				// A null or empty skin name falls back to Default before matching, so later Equals
				// calls on SkinInUse, here and in save, have a value to work on.
				if (FMRTE_Framework.Settings.FMRTESettings.Config.SkinInUse == null || FMRTE_Framework.Settings.FMRTESettings.Config.SkinInUse == "")
					FMRTE_Framework.Settings.FMRTESettings.Config.SkinInUse = "Default";
				this.cmbSkin.Items.Clear();
				
               
				// Directory.GetDirectories returns full paths, so each entry already names a skin
				// folder; a missing Skins folder throws into the catch below and leaves the combo
				// empty, since it was cleared first.
				string[] allFiles = Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory + "\\Skins");
				foreach (string file in allFiles)
				{
                    if (File.Exists(file + "\\config.xml"))
                    {
                        SkinInfo info = loadSkinInfoAux(file + "\\config.xml");
                        // A config.xml that fails to deserialise comes back null from
                        // loadSkinInfoAux and is dropped, as is one whose RequiredFMRTEVersion is
                        // missing or is not 4.0, compared without case.
                        if (info != null && info.RequiredFMRTEVersion != null && info.RequiredFMRTEVersion.Equals("4.0", StringComparison.InvariantCultureIgnoreCase))  
                            this.cmbSkin.Items.Add(info);
                    }
				}
				
				
                // Matches by Path rather than by object, because the items are new SkinInfo
                // objects built on every call.
                for (int i = 0; i < cmbSkin.Items.Count; i++)
                    if (((SkinInfo)cmbSkin.Items[i]).Path.Equals(FMRTE_Framework.Settings.FMRTESettings.Config.SkinInUse, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.cmbSkin.SelectedIndex = i;
                        // break keeps the first match when two skins share a Path.
                        break;
                    }
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Error Saving FMRTE Config File.." + ex.Message);
                // Any failure shows a message box and is also logged through
                // mainFrm.createErrorLog; items added before the failure stay in the combo.
                mainFrm.createErrorLog(ex);
			}
		}

        /// <summary>
        /// Deserialises one skin config.xml into SkinInfo; any failure, such as a missing file or
        /// XML that does not fit the type, is swallowed and yields null, which loadSkinsInfo treats
        /// as skipping that skin.
        /// </summary>
        private SkinInfo loadSkinInfoAux(string path)
        {
            SkinInfo info = null;
            try
            {
                XmlSerializer xml = new XmlSerializer(typeof(SkinInfo));

                using (TextReader reader = new StreamReader(path))
                {
                    info = (SkinInfo)xml.Deserialize(reader);
                    reader.Close();
                }
                return info;
            }
            catch (Exception)
            {
                return info;
            }
        }

		/// <summary>
		/// Lists every currency in Config.Currencies and selects Config.Currency, or the first
		/// entry when none is stored; btnCurrencyManager_Click reruns it so that edits made in the
		/// manager appear.
		/// </summary>
		private void fillCurrencyCombo()
		{
			this.cmbCurrency.Items.Clear();
			foreach (FMRTE_Framework.Converters.Currency cur in FMRTE_Framework.Settings.FMRTESettings.Config.Currencies)
			{
				this.cmbCurrency.Items.Add(cur);
			}
			// Selecting by SelectedItem works only if Config.Currency is one of the listed
			// currencies by that type's equality; otherwise no entry shows as selected.
			if (FMRTE_Framework.Settings.FMRTESettings.Config.Currency != null)
				this.cmbCurrency.SelectedItem = FMRTE_Framework.Settings.FMRTESettings.Config.Currency;
			else if (this.cmbCurrency.Items.Count > 0)
				this.cmbCurrency.SelectedIndex = 0;
		}

		/// <summary>
		/// Offers metres and yards as key/value pairs, using localised labels from
		/// mainFrm.getString, and selects the entry by its enum key.
		/// </summary>
		private void fillShortDistanceCombo()
		{
			this.cmbShortDistance.Items.Clear();
			this.cmbShortDistance.Items.Add(new KeyValuePair<FMRTE_Framework.Settings.EnumDistance, string>(FMRTE_Framework.Settings.EnumDistance.Meters, mainFrm.getString("/MainWindow/Settings/General/ShortDistance/Metres/@Name")));
			this.cmbShortDistance.Items.Add(new KeyValuePair<FMRTE_Framework.Settings.EnumDistance, string>(FMRTE_Framework.Settings.EnumDistance.Yards, mainFrm.getString("/MainWindow/Settings/General/ShortDistance/Yards/@Name")));

			// With SelectedValuePath set to Key, SelectedValue is the EnumDistance that save casts
			// back; DisplayMemberPath Value shows the localised text.
			this.cmbShortDistance.SelectedValuePath = "Key";
			this.cmbShortDistance.DisplayMemberPath = "Value";
		
			// Any other Distance value leaves the combo with no selection, and save then does not
			// write Distance.
			if (FMRTE_Framework.Settings.FMRTESettings.Config.Distance == FMRTE_Framework.Settings.EnumDistance.Yards)
				this.cmbShortDistance.SelectedValue = FMRTE_Framework.Settings.EnumDistance.Yards;
			else if (FMRTE_Framework.Settings.FMRTESettings.Config.Distance == FMRTE_Framework.Settings.EnumDistance.Meters)
				this.cmbShortDistance.SelectedValue = FMRTE_Framework.Settings.EnumDistance.Meters;
		}

		private void fillLangsCombo()
		{
			// ItemsSource is cleared before Items.Clear because WPF does not allow Items to be
			// changed while an ItemsSource is set; the combo is then bound to LangCollection.
			this.cmbLang.ItemsSource = null;
			this.cmbLang.Items.Clear();
			this.cmbLang.ItemsSource = LangCollection;
			this.cmbLang.DisplayMemberPath = "LangName";
			this.cmbLang.SelectedValuePath = "FileName";
			// Config stores only the file name, while each LangInfo.FileName holds the full path
			// from FileInfo.FullName, so the path is rebuilt here; if the rebuilt string does not
			// equal a FileName exactly, no language is selected.
			this.cmbLang.SelectedValue = AppDomain.CurrentDomain.BaseDirectory + "Languages\\" + FMRTE_Framework.Settings.FMRTESettings.Config.Language;
			refreshLangInfo();
		}

		private void cmbLang_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			refreshLangInfo();
		}

		/// <summary>
		/// Copies the selected language's metadata into the detail text boxes; when nothing is
		/// selected, the boxes keep their previous text.
		/// </summary>
		private void refreshLangInfo()
		{
			if (this.cmbLang.SelectedItem is LangInfo)
			{
				LangInfo info = (LangInfo)this.cmbLang.SelectedItem;
				if ( info != null )
				{
					this.txtLangAuthor.Text = info.Author;
					this.txtLangContact.Text = info.Contact;
					this.txtLangDesc.Text = info.Description;
					this.txtLangVersion.Text = info.Version;
				}
			}	
		}


		/// <summary>
		/// Fills the whole page from Config; ptr is not used here.
		/// </summary>
		public override void load(int ptr)
		{

			try
			{
				DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Languages");
				// Clearing first keeps repeated loads from duplicating entries; only files whose
				// extension is .xml, compared in lower case, are probed.
				LangCollection.Clear();
				foreach (FileInfo f in d.GetFiles())
				{
					if (f.Extension.ToLower() == ".xml")
					{
						// A null result means the file could not be read or was rejected, for
						// example because its supported editor version is too low.
						LangInfo info = checkIfIsLangFile(f.FullName);
                        if (info != null && info.LangName != "" && info.Author != "")
                            LangCollection.Add(info);
					}
				}
                // Game versions must be in the combo before cmbVersions.SelectedValue is set at
                // the end of this method, or there is nothing to match.
                fillGameVersionsCombo();

				// fillLangsCombo binds to LangCollection, so the folder scan above must finish
				// first.
				fillLangsCombo();
	
				fillCurrencyCombo();

				fillShortDistanceCombo();

				loadSkinsInfo();

				this.chkFreezeAtStartup.IsChecked = FMRTE_Framework.Settings.FMRTESettings.Config.FreezePlayersAtStartup;
				this.chkShowAdditionalFutureTransferInfo.IsChecked = FMRTE_Framework.Settings.FMRTESettings.Config.ShowAdditionalFutureTransferInfo;
				this.chkAlwaysReloadScreen.IsChecked = FMRTE_Framework.Settings.FMRTESettings.Config.AlwaysReloadScreens;

				// Matches Config.FMVersion against the KeyValuePair Key, so a stored NONE selects
				// the Auto entry.
				this.cmbVersions.SelectedValue = FMRTE_Framework.Settings.FMRTESettings.Config.FMVersion;
			}
			catch (Exception)
			{
				throw;
			}

		}

        /// <summary>
        /// Adds NONE as Auto first, then every other FullGameVersions value with a localised name.
        /// </summary>
        private void fillGameVersionsCombo()
        {
            this.cmbVersions.Items.Clear();

            this.cmbVersions.DisplayMemberPath = "Value";
            this.cmbVersions.SelectedValuePath = "Key";

            this.cmbVersions.Items.Add(new KeyValuePair<FMRTE_Framework.Offsets.FullGameVersions, string>(FMRTE_Framework.Offsets.FullGameVersions.NONE, "Auto"));

            foreach (FMRTE_Framework.Offsets.FullGameVersions ver in Enum.GetValues(typeof(FMRTE_Framework.Offsets.FullGameVersions)))
            {
                // When the lookup returns an empty string, the check below falls back to the enum
                // name.
                var name = mainFrm.getString("/MainWindow/FMVersionSelect/Versions/" + ver.ToString() + "/@Name", ver.ToString());
                // NONE is skipped because it was already added as Auto.
                if (ver != FMRTE_Framework.Offsets.FullGameVersions.NONE)
                {
                    if (name.Equals(string.Empty))  name = ver.ToString();
                    this.cmbVersions.Items.Add(new KeyValuePair<FMRTE_Framework.Offsets.FullGameVersions, string>(ver, name));
                }
            }
        }

		/// <summary>
		/// Writes each control back to Config, saves Config and returns the localised confirmation
		/// text. A check box writes only when IsChecked has a value, so an indeterminate state
		/// keeps the stored setting.
		/// </summary>
		public override string save()
		{
			if (this.cmbCurrency.SelectedItem != null)
				FMRTE_Framework.Settings.FMRTESettings.Config.Currency = (FMRTE_Framework.Converters.Currency)this.cmbCurrency.SelectedItem;
			if (this.chkFreezeAtStartup.IsChecked.HasValue)
				FMRTE_Framework.Settings.FMRTESettings.Config.FreezePlayersAtStartup =
					this.chkFreezeAtStartup.IsChecked.Value;
			if (this.chkShowAdditionalFutureTransferInfo.IsChecked.HasValue)
				FMRTE_Framework.Settings.FMRTESettings.Config.ShowAdditionalFutureTransferInfo = this.chkShowAdditionalFutureTransferInfo.IsChecked.Value;
			if (this.chkAlwaysReloadScreen.IsChecked.HasValue)
				FMRTE_Framework.Settings.FMRTESettings.Config.AlwaysReloadScreens = this.chkAlwaysReloadScreen.IsChecked.Value;


			if (this.cmbShortDistance.SelectedItem != null)
			{
				// The casts rely on the combo still holding the EnumDistance keys set in
				// fillShortDistanceCombo.
				if ((FMRTE_Framework.Settings.EnumDistance)this.cmbShortDistance.SelectedValue == FMRTE_Framework.Settings.EnumDistance.Yards)
					FMRTE_Framework.Settings.FMRTESettings.Config.Distance = FMRTE_Framework.Settings.EnumDistance.Yards;
				else if ((FMRTE_Framework.Settings.EnumDistance)this.cmbShortDistance.SelectedValue == FMRTE_Framework.Settings.EnumDistance.Meters)
					FMRTE_Framework.Settings.FMRTESettings.Config.Distance = FMRTE_Framework.Settings.EnumDistance.Meters;
			}

			
			
			try
			{
				// langBinding is an application-level XmlDataProvider, so pointing its Source at
				// the chosen file makes that provider load the newly chosen language.
				System.Windows.Data.XmlDataProvider dp = System.Windows.Application.Current.TryFindResource("langBinding") as System.Windows.Data.XmlDataProvider;
				
				if (dp != null && this.cmbLang.SelectedValue is string)
				{
					FileInfo finfo = new FileInfo(this.cmbLang.SelectedValue as string);

					// Only the file name is stored, matching how fillLangsCombo rebuilds the full
					// path; the siteoforigin pack URI resolves it under Languages next to the
					// application.
					FMRTE_Framework.Settings.FMRTESettings.Config.Language = finfo.Name;
					
					dp.Source = new Uri("pack://siteoforigin:,,,/Languages/" +  FMRTE_Framework.Settings.FMRTESettings.Config.Language, UriKind.Absolute);
				}


                // This write shares the try block with the language change, so an exception there
                // also skips storing the game version.
                if (cmbVersions.SelectedValue != null)
                    FMRTE_Framework.Settings.FMRTESettings.Config.FMVersion = (FMRTE_Framework.Offsets.FullGameVersions)this.cmbVersions.SelectedValue;
			}
			catch (Exception)
			{

			}

			// The skin is written, and the main window asked to reload it, only when the selected
			// Path differs from SkinInUse ignoring case, so saving an unchanged skin triggers no
			// reload.
			try
			{
				if (this.cmbSkin.SelectedItem != null  && this.cmbSkin.SelectedItem is SkinInfo)
				{
					SkinInfo si = (SkinInfo)this.cmbSkin.SelectedItem;
					// SkinInUse is non-null here once loadSkinsInfo has run, because that method
					// replaces null or empty with Default.
					if (!FMRTE_Framework.Settings.FMRTESettings.Config.SkinInUse.Equals(si.Path,StringComparison.InvariantCultureIgnoreCase))
					{
						FMRTE_Framework.Settings.FMRTESettings.Config.SkinInUse = si.Path;
						if ( System.Windows.Application.Current.MainWindow is WelnoRia.mainFrm)
						{
							((mainFrm)System.Windows.Application.Current.MainWindow).reloadSkin();
						}
					}
				}

			}
			catch (Exception)
			{

			}
            // Config is saved even when the language or skin blocks fail, because their exceptions
            // are swallowed.
            FMRTE_Framework.Settings.FMRTESettings.Config.Save();
			return mainFrm.getString("/MainWindow/Settings/General/SaveMessage/@Name");
		}

		/// <summary>
		/// For each FontFamily entry in a skin resource dictionary, checks whether its Source
		/// appears in any of its family names; if none contains it, the entry is replaced by a
		/// family loaded from the Fonts folder under the base directory, with Source used as a
		/// relative name.
		/// </summary>
		private void FixFonts(System.Windows.ResourceDictionary skinDic)
		{
			try
			{
				foreach (string key in skinDic.Keys)
				{
					object obj = skinDic[key];
					// Compares the exact runtime type with this page's FontFamily type, so only
					// FontFamily values are examined.
					if (obj.GetType() == this.FontFamily.GetType())
					{
						System.Windows.Media.FontFamily currentFont = (System.Windows.Media.FontFamily)obj;
						string s = currentFont.Source;
                        var languageSpecificNames = currentFont.FamilyNames;
                        var isOk = false;
                        foreach (var fName in languageSpecificNames)
                        {
                            if ( fName.Value.Contains(s))
                                isOk = true;
                        }
                        if (!isOk)
                        {
                            string directory = AppDomain.CurrentDomain.BaseDirectory + "/Fonts/";
                            var font = new System.Windows.Media.FontFamily(new Uri("file:///" + directory), "./" + s);
                            skinDic[key] = font;
                        }
					}
				}
			}
			catch (Exception ex)
			{
                mainFrm.createErrorLog(ex);
			}
		}

		/// <summary>
		/// Resets Config to defaults and saves at once; the controls are not refreshed here, so
		/// they show the old values until load runs again.
		/// </summary>
		private void btnRestoreSettings_Click(object sender, System.Windows.RoutedEventArgs e)
		{
            FMRTE_Framework.Settings.FMRTESettings.Config.Reset();
            FMRTE_Framework.Settings.FMRTESettings.Config.Save();
		}

		/// <summary>
		/// The language combo uses this as its ItemsSource; the backing collection is created once
		/// and is only cleared and refilled.
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<LangInfo> LangCollection
		{
			get
			{
				return this._LangCollection;
			}
		}
		private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();

		/// <summary>
		/// Metadata of one language file, filled by checkIfIsLangFile; FileName holds the full path
		/// and is the combo's selected value, while LangName is the text shown.
		/// </summary>
		public class LangInfo
		{
			private string langName;

			public string LangName
			{
				get
				{
					return this.langName;
				}
				set
				{
					this.langName = value;
				}
			}

			private string author;

			public string Author
			{
				get
				{
					return this.author;
				}
				set
				{
					this.author = value;
				}
			}

			private string version;

			public string Version
			{
				get
				{
					return this.version;
				}
				set
				{
					this.version = value;
				}
			}

			private string contact;

			public string Contact
			{
				get
				{
					return this.contact;
				}
				set
				{
					this.contact = value;
				}
			}

			private string description;

			public string Description
			{
				get
				{
					return this.description;
				}
				set
				{
					this.description = value;
				}
			}

			private string fileName;

			public string FileName
			{
				get
				{
					return this.fileName;
				}
				set
				{
					this.fileName = value;
				}
			}

			/// <summary>
			/// Holds the SupportedVersion ID text that checkIfIsLangFile compares with its minimum.
			/// </summary>
			private string editorVersion;

			public string EditorVersion
			{
				get
				{
					return this.editorVersion;
				}
				set
				{
					this.editorVersion = value;
				}
			}
		}

		/// <summary>
		/// Returns the InnerText of the first node matching xpath, or empty when nothing matches;
		/// an error shows a message box and also returns empty, so a caller cannot tell failure
		/// from absence.
		/// </summary>
		private string readXmlFile(string file, string xpath)
		{
			try
			{
				System.Xml.XmlDataDocument doc = new System.Xml.XmlDataDocument();
				System.Windows.Data.XmlDataProvider dataProvider = new System.Windows.Data.XmlDataProvider();

				// A null XmlResolver stops external resources, such as DTDs, from being fetched
				// while the file loads.
				doc.XmlResolver = null;
				doc.Load(file);
				dataProvider.Document = doc;


				if (dataProvider != null && dataProvider.Document != null)
				{
					XmlNode node = dataProvider.Document.SelectSingleNode(xpath);
					if (node != null)
					{
						return node.InnerText;
					}
					return "";
				}
				else
				{
					return "";
				}
			}
			catch (Exception ex)
			{
                System.Windows.MessageBox.Show(ex.Message, "ERROR Reading Language File", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
				return "";
			}
		}
        //-1 error, 0 ok but empty, 1 ok, with value.
        private int readXmlFile(string file, string xpath, out string retValue)
        {
            try
            {
                // retValue is set first so that every return path leaves it defined. Only
                // XmlException and XPathException are caught, so other errors, such as a missing
                // file, reach the caller.
                retValue = "";
                System.Xml.XmlDataDocument doc = new System.Xml.XmlDataDocument();
                System.Windows.Data.XmlDataProvider dataProvider = new System.Windows.Data.XmlDataProvider();

                doc.XmlResolver = null;
                doc.Load(file);
                dataProvider.Document = doc;


                if (dataProvider != null && dataProvider.Document != null)
                {
                    XmlNode node = dataProvider.Document.SelectSingleNode(xpath);
                    if (node != null)
                    {
                        retValue = node.InnerText;
                        return 1;
                    }
                    // 0 means the file parsed but the node is absent; checkIfIsLangFile still
                    // accepts this and assigns the empty string.
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            catch (XmlException ex)
            {
                // BeginInvoke queues the message on the UI dispatcher, so this method returns -1
                // at once and the box appears when the dispatcher runs it.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)delegate()
                {
                    System.Windows.MessageBox.Show("Filename: (" + file + ")" + Environment.NewLine + ex.Message, "ERROR Reading Language File", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                });
                retValue = "";
                return -1;
            }
            catch (System.Xml.XPath.XPathException ex)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)delegate()
                {
                    System.Windows.MessageBox.Show("Filename: (" + file + ")" + Environment.NewLine + ex.Message, "ERROR Reading Language File", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                });
                retValue = "";
                return -1;
            }
        }

		/// <summary>
		/// Reads six fields and returns null as soon as any read reports -1. The file is accepted
		/// only if SupportedVersion, with its dots removed, parses as an integer of at least
		/// publicEditorVersion and both author and language name are non-empty. For example, an ID
		/// of 3.9.9 becomes 399, which is below the minimum, so that file is rejected; an empty or
		/// non-numeric ID also yields null.
		/// </summary>
		private LangInfo checkIfIsLangFile(string p)
		{
			try
			{
				LangInfo info = new LangInfo();
				info.FileName = p;

				

                string val = "";
                if (readXmlFile(p, "/MainWindow/LangInfo/AuthorName/@Name", out val) != -1) info.Author = val;
                else return null;
                if (readXmlFile(p, "/MainWindow/LangInfo/Contact/@Name", out val) != -1) info.Contact = val;
                else return null;
                if (readXmlFile(p, "/MainWindow/LangInfo/Description/@Name", out val) != -1) info.Description = val;
                else return null;
                if (readXmlFile(p, "/MainWindow/LangInfo/LangName/@Name", out val) != -1) info.LangName = val;
                else return null;
                if (readXmlFile(p, "/MainWindow/LangInfo/Version/@Name", out val) != -1) info.Version = val;
                else return null;
                if (readXmlFile(p, "/MainWindow/EditorInfo/SupportedVersion/@ID", out val) != -1) info.EditorVersion = val;
                else return null;

                if (info.EditorVersion != string.Empty)
                {
                    int publicEditorVersion = 40112;
                    int versionFile;
                    //check if version is valid, must be higher or equal than public editor version
                    if (int.TryParse(info.EditorVersion.Replace(".", ""), out versionFile))
                    {
                        if (versionFile < publicEditorVersion) return null;
                        if (info.Author != "" && info.LangName != "") return info;
                        return null;
                    }
                }
                return null;
			}
			catch (Exception ex)
			{
                // Catches errors the reads let through, such as a missing or unreadable file, and
                // reports them through the dispatcher as readXmlFile does.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)delegate()
                {
                    System.Windows.MessageBox.Show(ex.Message, "ERROR Reading Language File", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                });
                return null;
			}

		}

		/// <summary>
		/// Shows the chosen skin's author, contact and version; a cleared selection leaves the
		/// boxes unchanged.
		/// </summary>
		private void cmbSkin_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (this.cmbSkin.SelectedItem != null && this.cmbSkin.SelectedItem is SkinInfo)
			{
				SkinInfo si = (SkinInfo)this.cmbSkin.SelectedItem;
				showSkin(si);
			}

		}

		private void showSkin(SkinInfo info)
		{
			this.txtSkinAuthor.Text = info.Author;
			this.txtSkinContact.Text = info.Contact;
			this.txtSkinVersion.Text = info.Version;
		}

		/// <summary>
		/// Holds the currency manager window while its dialog is open.
		/// </summary>
		private windows.wnd_currencyManager currencyMan = null;
		private void btnCurrencyManager_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (currencyMan == null)
				currencyMan = new WelnoRia.windows.wnd_currencyManager();
			currencyMan.load();
			// ShowDialog blocks until the manager closes. The reference is then dropped, so the
			// next click builds a new window, and the currency combo is refilled to reflect any
			// changes.
			currencyMan.ShowDialog();
			currencyMan = null;
			fillCurrencyCombo();
		}

       
    }


}
