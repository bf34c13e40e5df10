/*
 * Edits one local region on a page. load fills the nation combo, builds a LocalRegion from the
 * pointer, and fills the UID, name, language label, population box and nation combo; save writes
 * the form back. The nation list is filled before the region is read, so the combo can then select
 * the region's nation by setting SelectedValue to its ID. A language picked in the search dialog
 * is kept in newLanguage and written to the region only on save. The label's Tag holds the
 * Language object, so clicking the label opens that language in a tab.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework;
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.windows;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace FMRTE_GUI.Pages
{
 internal partial class localRegion_information : basePage
 {
  private LocalRegion currentR;

  /// <summary>
  /// Language ID picked in the search dialog; 0 means nothing was picked, so save leaves the
  /// region's language as it is.
  /// </summary>
  private int newLanguage = 0;

  public localRegion_information()
  {
   InitializeComponent();
  }

  public override void load(int ptr)
  {
   fillCombos();
   currentR = new LocalRegion(ptr);
   try
   {
    // Reset on every load so that a language chosen for a region shown earlier is never applied to
    // this one.
    newLanguage = 0;
    txtUID.Text = string.Concat(currentR.ID);
    txtName.Text = currentR.Name;
    if (currentR.Language != null)
    {
     clkLbl_Language.Content = currentR.Language.Name;
     clkLbl_Language.Tag = currentR.Language;
    }
    else
    {
     clkLbl_Language.Content = null;
     clkLbl_Language.Tag = null;
    }
    txtPopulation.DataContext = currentR;
    Binding populationBinding = new Binding(StringTable.Get(-748090397));
    // With an explicit trigger, typing in the box does not change the region; the value moves to
    // currentR only when the binding is updated explicitly.
    populationBinding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
    txtPopulation.SetBinding(TextBox.TextProperty, populationBinding);
    if (currentR.Nation != null)
    {
     cmbCountries.SelectedValue = currentR.Nation.ID;
    }
    else
    {
     cmbCountries.SelectedValue = null;
    }
   }
   catch (Exception ex)
   {
    // A region that failed to load is dropped, so a later save skips all writes for it.
    currentR = null;
    MessageBox.Show(ex.Message);
   }
  }

  public override string save()
  {
   if (currentR != null)
   {
    Common.SaveFields(0, this);
    // A null selection keeps the region's existing nation instead of clearing it.
    if (cmbCountries.SelectedItem != null)
    {
     currentR.Nation = (Nation)cmbCountries.SelectedItem;
    }
    if (newLanguage != 0)
    {
     currentR.Language = new Language(newLanguage);
    }
   }
   return string.Empty;
  }

  private void fillCombos()
  {
   cmbCountries.ItemsSource = null;
   cmbCountries.Items.Clear();
   cmbCountries.ItemsSource = ObjectManager.Countries.OrderBy(nation => nation.Name).ToList();
   cmbCountries.DisplayMemberPath = StringTable.Get(-748035234);
   cmbCountries.SelectedValuePath = StringTable.Get(-748059955);
  }

  private void btnChange_Language_Click(object sender, RoutedEventArgs e)
  {
   try
   {
    if (currentR == null)
    {
     return;
    }
    wnd_searchNames searchWindow = new wnd_searchNames();
    searchWindow.lblTitle.Content = mainFrm.getString(StringTable.Get(-748080110), StringTable.Get(-748080033));
    searchWindow.lblInfo.Content = mainFrm.getString(StringTable.Get(-748080011), StringTable.Get(-748079937));
    searchWindow.searchType = wnd_searchNames.SearchType.Language;
    // Cancelling, or a returnObj that is not an int, leaves both the label and newLanguage
    // unchanged.
    if (searchWindow.ShowDialog() == true && searchWindow.returnObj is int)
    {
     int languageId = (int)searchWindow.returnObj;
     Language language = new Language(languageId);
     newLanguage = languageId;
     clkLbl_Language.Content = language.Name;
     clkLbl_Language.Tag = language;
    }
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message);
   }
  }

  private void clkLbl_Language_Click(object sender, RoutedEventArgs e)
  {
   Application.Current.TryFindResource(StringTable.Get(-748062617));
   mainFrm mainWindow = Application.Current.MainWindow as mainFrm;
   // A region with no language has a null Tag, so clicking the label opens nothing.
   if (mainWindow != null && clkLbl_Language.Tag != null)
   {
    mainFrm.GetInstance().genericAddTabItem(clkLbl_Language.Tag, true);
   }
  }
 }
}
