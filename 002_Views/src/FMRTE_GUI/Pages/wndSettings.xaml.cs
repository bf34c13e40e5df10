using GarsaNia.Managers;
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.ComponentModel;
using System.Timers;
using System.IO;
using FMRTE_GUI.windows;
using System.Xml.Serialization;
using GarsaNia.LicenseManager;
using LicenseManager = GarsaNia.LicenseManager.LicenseManager;
using System.Xml;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Exception = System.Exception;
using System.Diagnostics;

namespace FMRTE_GUI.Pages
{
  /// <summary>
  /// Interaction logic for wndSettings.xaml
  /// </summary>
  internal partial class wndSettings : basePage, ILicenseActivationCallback
  {
    private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();

    // Keep a reference to the currency manager to check if the window is currently open or not
    private windows.wnd_currencyManager currencyMan = null;

    public wndSettings()
    {
      InitializeComponent();
    }

    private void loadSkinsInfo()
    {
      try
      {
        if (FMRTESettings.Config.SkinInUse == null || FMRTESettings.Config.SkinInUse == string.Empty)
        {
          FMRTESettings.Config.SkinInUse = "Skins/Next";
        }

        cmbSkin.Items.Clear();
        string[] paths =
          Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory + "\\Skins");
        foreach (string path in paths)
        {
          if (File.Exists(path + "\\SkinInfo.xml"))
          {
            SkinInfo info = loadSkinInfoAux(path + "\\SkinInfo.xml");
            if (info != null && info.RequiredFMRTEVersion != null &&
              info.RequiredFMRTEVersion.Equals(mainFrm.FMRTE_FrameworkVersion, StringComparison.InvariantCultureIgnoreCase))
            {
              cmbSkin.Items.Add(info);
            }
          }
        }
        // Set the current skin
        for (int i = 0; i < cmbSkin.Items.Count; i++)
        {
          if (((SkinInfo)cmbSkin.Items[i]).Path.Equals(FMRTESettings.Config.SkinInUse, StringComparison.InvariantCultureIgnoreCase))
          {
            cmbSkin.SelectedIndex = i;
            break;
          }
        }
      }
      catch (Exception ex)
      {
        System.Windows.MessageBox.Show("There was an error loading the skins.\n" + ex.Message);
        mainFrm.createErrorLog(ex);
      }
    }

    private SkinInfo loadSkinInfoAux(string path)
    {
      SkinInfo infoReturn = null;
      try
      {
        XmlSerializer ser = new XmlSerializer(typeof(SkinInfo));

        using (TextReader reader = new StreamReader(path))
        {
          infoReturn = (SkinInfo)ser.Deserialize(reader);

          reader.Close();
        }
        return infoReturn;
      }
      catch (Exception)
      {
        return infoReturn;
      }
    }

    /// <summary>
    /// Fills the currency combo.
    /// </summary>
    private void fillCurrencyCombo()
    {
      cmbCurrency.Items.Clear();
      foreach (Currency currency in FMRTESettings.Config.Currencies)
      {
        cmbCurrency.Items.Add(currency);
      }
      if (FMRTESettings.Config.Currency != null)
      {
        cmbCurrency.SelectedItem = FMRTESettings.Config.Currency;
      }
      else if (cmbCurrency.Items.Count > 0)
      {
        cmbCurrency.SelectedIndex = 0;
      }
    }
    
    /// <summary>
    /// Fills the short distance combo.
    /// </summary>
    private void fillShortDistanceCombo()
    {
      cmbShortDistance.Items.Clear();
      this.cmbShortDistance.Items.Add(new KeyValuePair<FMRTE_Framework.Settings.EnumDistance, string>(FMRTE_Framework.Settings.EnumDistance.Meters, mainFrm.getString("distanceMeter")));
      this.cmbShortDistance.Items.Add(new KeyValuePair<FMRTE_Framework.Settings.EnumDistance, string>(FMRTE_Framework.Settings.EnumDistance.Yards, mainFrm.getString("distanceYard")));
      this.cmbShortDistance.SelectedValuePath = "Key";
      this.cmbShortDistance.DisplayMemberPath = "Value";

      if (FMRTESettings.Config.Distance == FMRTE_Framework.Settings.EnumDistance.Yards)
      {
        cmbShortDistance.SelectedValue = FMRTE_Framework.Settings.EnumDistance.Yards;
      }
      else if (FMRTESettings.Config.Distance == FMRTE_Framework.Settings.EnumDistance.Meters)
      {
        cmbShortDistance.SelectedValue = FMRTE_Framework.Settings.EnumDistance.Meters;
      }
    }
    
    /// <summary>
    /// Fills the wages combo box.
    /// </summary>
    private void fillWagesCombo()
    {
      this.cmbWages.Items.Clear();
      this.cmbWages.Items.Add(new KeyValuePair<FMRTE_Framework.Settings.EnumWages, string>(FMRTE_Framework.Settings.EnumWages.Weekly, mainFrm.getString("purchaseDate_Weekly", "purchaseDate")));
      this.cmbWages.Items.Add(new KeyValuePair<FMRTE_Framework.Settings.EnumWages, string>(FMRTE_Framework.Settings.EnumWages.Monthly, mainFrm.getString("purchaseDate_Monthly", "purchaseDate")));
      this.cmbWages.Items.Add(new KeyValuePair<FMRTE_Framework.Settings.EnumWages, string>(FMRTE_Framework.Settings.EnumWages.Yearly, mainFrm.getString("purchaseDate_Yearly", "purchaseDate")));
      this.cmbWages.SelectedValuePath = "Key";
      this.cmbWages.DisplayMemberPath = "Value";
      this.cmbWages.SelectedValue = FMRTESettings.Config.Wages;
    }

    /// <summary>
    /// Fills the langs combobox
    /// </summary>
    private void fillLangsCombo()
    {
      this.cmbLang.ItemsSource = null;
      this.cmbLang.Items.Clear();

      this.cmbLang.ItemsSource = LangCollection;
      cmbLang.DisplayMemberPath = "LangName";
      cmbLang.SelectedValuePath = "FileName";

      cmbLang.SelectedValue = AppDomain.CurrentDomain.BaseDirectory + "Data\\Language\\" + FMRTESettings.Config.Language;

      refreshLangInfo();
    }
    
    /// <summary>
    /// Handles the SelectionChanged event of the cmbLang control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
    private void cmbLang_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      refreshLangInfo();
    }
    
    /// <summary>
    /// Refreshes the lang info.
    /// </summary>
    private void refreshLangInfo()
    {
      if (cmbLang.SelectedItem is LangInfo)
      {
        LangInfo info = (LangInfo)cmbLang.SelectedItem;
        if (info != null)
        {
          txtLangAuthor.Text = info.Author;
          txtLangContact.Text = info.Contact;
          txtLangDesc.Text = info.Description;
          txtLangVersion.Text = info.Version;
        }
      }
    }

    public override void load(int ptr)
    {
      try
      {
        // Updates the licence info
        UpdateLicenseInfo();

        // Updates the FMRTE version
        UpdateFMRTEVersion();

        DirectoryInfo di;
        di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Data\\Language");

        LangCollection.Clear();
        
        FileInfo[] files;
        // Get all the files on that directory
        files = di.GetFiles();

        for (int i = 0; i < files.Length; i++)
        {
          FileInfo file = files[i];

          if (file.Extension.ToLower() == ".xml")
          {
            LangInfo info = checkIfIsLangFile(file.FullName);
            if (info != null && info.LangName != string.Empty && info.Author != string.Empty)
            {
              LangCollection.Add(info);
            }
          }
        }

        fillGameVersionsCombo();
        fillLangsCombo();
        fillCurrencyCombo();
        fillShortDistanceCombo();
        fillWagesCombo();
        loadSkinsInfo();

        chkDebugMode.IsChecked = FMRTESettings.Config.DebugMode;
        chkFreezeAtStartup.IsChecked = FMRTESettings.Config.FreezePlayersAtStartup;
        chkShowAdditionalFutureTransferInfo.IsChecked = FMRTESettings.Config.ShowAdditionalFutureTransferInfo;
        chkAlwaysReloadScreen.IsChecked = FMRTESettings.Config.AlwaysReloadScreens;
      }
      catch (Exception)
      {
        throw;
      }
    }
    
    /// <summary>
    /// Updates the FMRTE version.
    /// </summary>
    private void UpdateFMRTEVersion()
    {
      lblFMRTEIsUpToDate.Text = string.Empty;
      lblFMRTENewVersionAvailable.Text = string.Empty;

      btnCheckForUpdates.IsEnabled = true;

      btnCheckForUpdates.Visibility = Visibility.Collapsed;
      btnUpdateFMRTE.Visibility = Visibility.Collapsed;

      if (false == FMRTESettings.Config.NewVersionAvailable)
      {
        btnCheckForUpdates.Visibility = Visibility.Visible;

        if (DateTime.Now.Subtract(FMRTESettings.Config.LastTimeCheckedVersion).Days >= 7)
        {
          lblFMRTENewVersionAvailable.Text = "Click the button to check for new updates!";
        }
        else
        {
          lblFMRTEIsUpToDate.Text = "Last time checked (" + FMRTESettings.Config.LastTimeCheckedVersion.ToShortDateString() +
            " - " + FMRTESettings.Config.LastTimeCheckedVersion.ToShortTimeString() + ") you had the latest version installed.";
        }
      }
      else
      {
        lblFMRTENewVersionAvailable.Text = @"A new version is available. '" + FMRTESettings.Config.LatestVersionAvailable +
          "' Click the button to download the new version.";

        btnUpdateFMRTE.Visibility = Visibility.Visible;
      }
    }

    /// <summary>
    /// Handles the response from updatechecker
    /// </summary>
    /// <param name="newVersionAvailable">if set to <c>true</c> [new version available].</param>
    /// <param name="error">if set to <c>true</c> [error].</param>
    public void UpdateCheckerResponse(bool newVersionAvailable, bool error)
    {
      // Handle the response on this thread
      try
      {
        System.Windows.Application.Current.Dispatcher.BeginInvoke(
        System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)
        delegate(object unused)
        {
          if (error)
          {
            lblFMRTENewVersionAvailable.Text = "Something happened and we couldn't check for updates. Please check if you have an internet connection or check our webpage to check the latest version.";
            lblFMRTEIsUpToDate.Text = string.Empty;
            btnCheckForUpdates.IsEnabled = true;
          }
          else
          {
            UpdateFMRTEVersion();
          }

          return null;
        }, null);
      }
      catch (Exception ex)
      {
        mainFrm.createErrorLog(ex);
      }
    }


    /// <summary>
    /// Handles the Click event of the btnCheckForUpdates control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnCheckForUpdates_Click(object sender, EventArgs args)
    {
      try
      {
        lblFMRTEIsUpToDate.Text = "Checking for updates...";
        lblFMRTENewVersionAvailable.Text = string.Empty;
        btnCheckForUpdates.IsEnabled = false;

        BackgroundWorker thread = new BackgroundWorker();
        thread.WorkerSupportsCancellation = true;

        thread.DoWork += new DoWorkEventHandler(delegate(object param0, DoWorkEventArgs param1)
        {
          bool autoCheck = false;
          ExtLayer.checkForInternetUpdates(autoCheck, this);

          return;
        });
        thread.RunWorkerAsync();
      }
      catch (Exception ex)
      {
        mainFrm.createErrorLog(ex);
      }
    }
    
    /// <summary>
    /// Handles the Click event of the btnUpdateFMRTE control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnUpdateFMRTE_Click(object sender, EventArgs args)
    {
      try
      {
        Process p = Process.Start(ExtLayer.XMLInterface.downloadURL);
      }
      catch
      {
        return;
      }
    }

    /// <summary>
    /// Updates the license info.
    /// </summary>
    private void UpdateLicenseInfo()
    {
      lblValidLicense.Text = string.Empty;
      lblInvalidLicense.Text = string.Empty;

      btnActivateFMRTE.Visibility = Visibility.Collapsed;
      btnDesactivateFMRTE.Visibility = Visibility.Collapsed;

      if (LicenseManager.getInstance().GetLicense(true) == null)
      {
        lblInvalidLicense.Text = mainFrm.getString("msgFMRTEIsNotActiveLicense");
        btnActivateFMRTE.Visibility = Visibility.Visible;
        btnDesactivateFMRTE.Visibility = Visibility.Collapsed;
      }
      else
      {
        lblValidLicense.Text = mainFrm.getString("msgFMRTEIsActiveLicense");
        btnDesactivateFMRTE.Visibility = Visibility.Visible;
      }
    }
    
    /// <summary>
    /// Fills the game versions combo.
    /// </summary>
    private void fillGameVersionsCombo()
    {
      return;
    }

    /// <summary>
    /// Used to save the data before unloading the page
    /// </summary>
    public override string save()
    {
      if (cmbCurrency.SelectedItem != null)
      {
        FMRTESettings.Config.Currency = (Currency)cmbCurrency.SelectedItem;
      }
      if (chkFreezeAtStartup.IsChecked != null)
      {
        FMRTESettings.Config.FreezePlayersAtStartup = chkFreezeAtStartup.IsChecked.Value;
      }
      if (chkShowAdditionalFutureTransferInfo.IsChecked != null)
      {
        FMRTESettings.Config.ShowAdditionalFutureTransferInfo = chkShowAdditionalFutureTransferInfo.IsChecked.Value;
      }
      if (chkAlwaysReloadScreen.IsChecked != null)
      {
        FMRTESettings.Config.AlwaysReloadScreens = chkAlwaysReloadScreen.IsChecked.Value;
      }
      if (chkDebugMode.IsChecked != null)
      {
        FMRTESettings.Config.DebugMode = chkDebugMode.IsChecked.Value;
      }
      if (cmbWages.SelectedItem != null)
      {
        FMRTESettings.Config.Wages = (FMRTE_Framework.Settings.EnumWages)cmbWages.SelectedValue;
      }
      if (cmbShortDistance.SelectedItem != null)
      {
        if ((FMRTE_Framework.Settings.EnumDistance)cmbShortDistance.SelectedValue == FMRTE_Framework.Settings.EnumDistance.Yards)
        {
          FMRTESettings.Config.Distance = FMRTE_Framework.Settings.EnumDistance.Yards;
        }
        else if ((FMRTE_Framework.Settings.EnumDistance)cmbShortDistance.SelectedValue == FMRTE_Framework.Settings.EnumDistance.Meters)
        {
          FMRTESettings.Config.Distance = FMRTE_Framework.Settings.EnumDistance.Meters;
        }
      }
      // Saves the language
      try
      {
        XmlDataProvider provider =
          System.Windows.Application.Current.TryFindResource("xmlLanguageInfo") as XmlDataProvider;

        FileInfo file2 = new FileInfo(cmbLang.SelectedValue as string);
        FMRTESettings.Config.Language = file2.Name;
        if (provider != null)
        {
          provider.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/" + FMRTESettings.Config.Language, UriKind.Absolute);
        }
      }
      catch (Exception)
      {
      }

      // Saves the skin
      try
      {
        if (cmbSkin.SelectedItem != null && cmbSkin.SelectedItem is SkinInfo)
        {
          SkinInfo info = (SkinInfo)cmbSkin.SelectedItem;
          if (!FMRTESettings.Config.SkinInUse.Equals(info.Path, StringComparison.InvariantCultureIgnoreCase))
          {
            FMRTESettings.Config.SkinInUse = info.Path;
            if (System.Windows.Application.Current.MainWindow is mainFrm)
            {
              ((mainFrm)System.Windows.Application.Current.MainWindow).reloadSkin(false);
            }
          }
        }
      }
      catch (Exception)
      {
      }

      FMRTESettings.Config.Save();
      return mainFrm.getString("TabSettings");
    }
    
    /// <summary>
    /// Fixes the fonts.
    /// </summary>
    /// <param name="skinDic">The skin dic.</param>
    private void FixFonts(ResourceDictionary skinDic)
    {
      try
      {
        foreach (string key in skinDic.Keys)
        {
          string keyString = key;
          object obj = skinDic[keyString];

          if (obj.GetType() != this.FontFamily.GetType())
          {
            continue;
          }

          FontFamily font = (FontFamily)obj;
          string fontFileName = font.Source;
          LanguageSpecificStringDictionary names = font.FamilyNames;
          bool fontFound = false;
          foreach (KeyValuePair<System.Windows.Markup.XmlLanguage, string> pair in names)
          {
            if (pair.Value.Contains(fontFileName))
            {
              fontFound = true;
            }
          }

          if (!fontFound)
          {
            // Located in the root of the skin directory..

            string rootDirectory = AppDomain.CurrentDomain.BaseDirectory + "Skins\\Next\\";
            FontFamily newFont = new FontFamily(new Uri(@"." + rootDirectory), @"./#" + fontFileName);

            skinDic[keyString] = newFont;
          }

        }
      }
      catch (Exception ex)
      {
        mainFrm.createErrorLog(ex);
      }
    }

    /// <summary>
    /// Handles the Click event of the btnRestoreSettings control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void btnRestoreSettings_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      FMRTESettings.Config.Reset();
      FMRTESettings.Config.Save();
      load(0);
    }

    /// <summary>
    /// Gets the lang collection.
    /// </summary>
    /// <value>The lang collection.</value>
    public ObservableCollection<LangInfo> LangCollection
    {
      get
      {
        return _LangCollection;
      }
    }

    /// <summary>
    /// Reads the XML file.
    /// </summary>
    /// <param name="file">The file.</param>
    /// <param name="xpath">The xpath.</param>
    /// <returns></returns>
    private string readXmlFile(string file, string xpath)
    {
      try
      {
        XmlDataDocument doc = new XmlDataDocument();
        doc.XmlResolver = null;
        XmlDataProvider myXmlProvider = new XmlDataProvider();
        doc.Load(file);
        myXmlProvider.Document = doc;
        if (myXmlProvider == null || myXmlProvider.Document == null)
        {
          return string.Empty;
        }

        XmlNode node = myXmlProvider.Document.SelectSingleNode(xpath);
        if (node != null)
        {
          return node.InnerText;
        }

        return string.Empty;
      }
      catch (Exception ex)
      {
        System.Windows.MessageBox.Show(ex.Message, @"Error!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
      }
      return string.Empty;
    }

    /// <summary>
    /// Reads the XML file.
    /// </summary>
    /// <param name="file">The file.</param>
    /// <param name="xpath">The xpath.</param>
    /// <param name="retValue">The ret value.</param>
    /// <returns></returns>
    private int readXmlFile(string file, string xpath, out string retValue)
    {
      try
      {
        retValue = string.Empty;
        XmlDataDocument doc = new XmlDataDocument();
        doc.XmlResolver = null;
        XmlDataProvider myXmlProvider = new XmlDataProvider();
        doc.Load(file);
        myXmlProvider.Document = doc;
        if (myXmlProvider != null && myXmlProvider.Document != null)
        {
          XmlNode node = myXmlProvider.Document.SelectSingleNode(xpath);
          if (node != null)
          {
            retValue = node.InnerText;
            return 1;
          }
          return 0;
        }
        return 0;
      }
      catch (System.Xml.XmlException ex)
      {
        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)delegate(object param0)
        {
          MessageBox.Show(@"Error parsing file '" + file + "'. " + Environment.NewLine + ex.Message, @"Error!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
          return null;
        }, null);
        retValue = string.Empty;
        return -1;
      }
      catch (System.Xml.XPath.XPathException ex)
      {
        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)delegate(object param0)
        {
          MessageBox.Show(@"Error parsing file '" + file + "'. " + Environment.NewLine + ex.Message, @"Error!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
          return null;
        }, null);
        retValue = string.Empty;
        return -1;
      }
    }

    private LangInfo checkIfIsLangFile(string p)
    {
      try
      {
        LangInfo info = new LangInfo();
        info.FileName = p;
        string someValue = string.Empty;
        if (readXmlFile(p, "/MainWindow/Language/Info/Author", out someValue) == -1)
        {
          return null;
        }
        info.Author = someValue;
        if (readXmlFile(p, "/MainWindow/Language/Info/Contact", out someValue) == -1)
        {
          return null;
        }

        info.Contact = someValue;

        if (readXmlFile(p, "/MainWindow/Language/Info/Description", out someValue) != -1)
        {
          info.Description = someValue;
        }
        else
        {
          return null;
        }

        if (readXmlFile(p, "/MainWindow/Language/Info/LanguageName", out someValue) != -1)
        {
          info.LangName = someValue;
        }
        else
        {
          return null;
        }

        if (readXmlFile(p, "/MainWindow/Language/Info/LanguageVersion", out someValue) != -1)
        {
          info.Version = someValue;
        }
        else
        {
          return null;
        }
        if (readXmlFile(p, "/MainWindow/Language/Info/EditorVersion", out someValue) != -1)
        {
          info.EditorVersion = someValue;
        }
        else
        {
          return null;
        }

        if (mainFrm.checkIfLanguageFileVersionIsSupported(info.EditorVersion))
        {
          if (info.Author != string.Empty && info.LangName != string.Empty)
          {
            return info;
          }
          else
          {
            return null;
          }
        }
        return null;
      }
      catch (Exception ex)
      {
        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)delegate(object param0)
        {
          MessageBox.Show(ex.Message, @"Error!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
          return null;
        }, null);
        return null;
      }
    }

    /// <summary>
    /// Information read from a language file
    /// </summary>
    public class LangInfo
    {
      private string _langname;
      private string _author;
      private string _version;
      private string _contact;
      private string _description;
      private string _filename;
      private string _editorversion;

      public string LangName
      {
        get { return _langname; }
        set { _langname = value; }
      }

      public string Author
      {
        get { return _author; }
        set { _author = value; }
      }

      public string Version
      {
        get { return _version; }
        set { _version = value; }
      }

      public string Contact
      {
        get { return _contact; }
        set { _contact = value; }
      }

      public string Description
      {
        get { return _description; }
        set { _description = value; }
      }

      public string FileName
      {
        get { return _filename; }
        set { _filename = value; }
      }

      public string EditorVersion
      {
        get { return _editorversion; }
        set { _editorversion = value; }
      }
    }

    /// <summary>
    /// Handles the SelectionChanged event of the cmbSkin control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
    private void cmbSkin_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      if (cmbSkin.SelectedItem != null && cmbSkin.SelectedItem is SkinInfo)
      {
        SkinInfo info = (SkinInfo)cmbSkin.SelectedItem;
        showSkin(info);
      }
    }
    
    /// <summary>
    /// Shows the skin.
    /// </summary>
    /// <param name="info">The info.</param>
    private void showSkin(SkinInfo info)
    {
      txtSkinAuthor.Text = info.Author;
      txtSkinContact.Text = info.Contact;
      txtSkinVersion.Text = info.Version;
    }



    private void btnCurrencyManager_Click(object sender, RoutedEventArgs e)
    {
      #if DEBUG
      Console.WriteLine("[CURRENCY MANAGER]Opening...");
      #endif
      if (currencyMan == null)
      {
        currencyMan = new FMRTE_GUI.windows.wnd_currencyManager();
      }
      currencyMan.load();
      currencyMan.ShowDialog();
      #if DEBUG
      Console.WriteLine("[CURRENCY MANAGER]Saving the changes...");
      #endif
      currencyMan = null;
      fillCurrencyCombo();
    }

    private void btnActivateFMRTE_click(object sender, RoutedEventArgs e)
    {
      LicenseManager.getInstance().CheckIfHasPermission(true, false);
      UpdateLicenseInfo();
    }

    private void btnDesactivateFMRTE_click(object sender, RoutedEventArgs e)
    {
      LicenseManager.getInstance().RemoveLicense(this);
      UpdateLicenseInfo();
    }

    public void LicenseActivated()
    {
      // handle the license activated response
      System.Windows.Threading.DispatcherOperation operation =
          Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
          (System.Windows.Threading.DispatcherOperationCallback)delegate(object unused)
          {
            FMRTE_GUI.windows.wndShowWarning wnd = new FMRTE_GUI.windows.wndShowWarning();
            wnd.SetTitle = @"Licence activated";
            wnd.SetText = @"Congratulations! All the FMRTE options are available. Please do not forget to buy your license at http://www.editor-shop.example/ as part of your support!";
            wnd.Height = 220;
            wnd.SetOKButtonText = @"Ok";
            wnd.EnableCancelButton = false;
            wnd.EnableCheckBox = false;

            wnd.ShowDialog();
            wnd = null;

            UpdateLicenseInfo();
            return null;

          }, null);
    }

    public void LicenseNotActivated(string message)
    {
      // handle the license not activated response
      Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)delegate(object param0)
      {

        FMRTE_GUI.windows.wndShowWarning wnd = new FMRTE_GUI.windows.wndShowWarning();
        wnd.SetTitle = @"Licence activated";
        wnd.SetText = message;
        wnd.Height = 220;
        wnd.SetOKButtonText = @"Ok";
        wnd.EnableCancelButton = false;
        wnd.EnableCheckBox = false;

        wnd.ShowDialog();
        wnd = null;

        UpdateLicenseInfo();
        return null;
      }, null);
    }
  }
}
