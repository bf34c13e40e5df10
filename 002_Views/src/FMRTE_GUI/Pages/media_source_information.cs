/*
 * Edits one media source on a page. load reads a MediaSource from the pointer and fills the UID,
 * name and URL boxes, the style, period and scope combos, and the types and linked-media lists;
 * save writes the three combos back. fillCombos runs first on every load, so each combo holds one
 * key/value pair per enum value before its SelectedValue is set from the source. Clicking a
 * linked-media button opens the object stored in its Tag as a tab.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.windows;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace FMRTE_GUI.Pages
{
 internal partial class media_source_information : basePage
 {
  private MediaSource currentM;

  private int newLocalRegion = 0;

  private int newWeather = 0;

  public media_source_information()
  {
   InitializeComponent();
  }

  public override void load(int ptr)
  {
   fillCombos();
   try
   {
    currentM = new MediaSource(ptr);
    txtUID.Text = currentM.ID.ToString();
    txtName.Text = currentM.Name.ToString();
    txtURL.Text = currentM.URL.ToString();
    cmbStyle.SelectedValue = currentM.Style;
    cmbPeriod.SelectedValue = currentM.Period;
    cmbScope.SelectedValue = currentM.Scope;
    typesList.ItemsSource = currentM.Types;
    linkedMediaList.ItemsSource = currentM.LinkedMedia;
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message);
   }
  }

  public override string save()
  {
   if (currentM != null)
   {
    FMRTE_Framework.Converters.Common.SaveFields(0, this);
    // Each combo is written only when something is selected; SelectedIndex -1 leaves that property
    // unchanged, and otherwise the selected value is cast back to its enum.
    if (cmbStyle.SelectedIndex >= 0)
    {
     currentM.Style = (MediaStyle)cmbStyle.SelectedValue;
    }
    if (cmbScope.SelectedIndex >= 0)
    {
     currentM.Scope = (MediaScope)cmbScope.SelectedValue;
    }
    if (cmbPeriod.SelectedIndex >= 0)
    {
     currentM.Period = (MediaPeriod)cmbPeriod.SelectedValue;
    }
   }
   // The same localized string is returned whether or not currentM was set and anything was saved.
   return mainFrm.getString(StringTable.Get(-748079861));
  }

  private void fillCombos()
  {
   // Clearing first keeps repeated loads on the same page from adding each enum value again.
   cmbPeriod.Items.Clear();
   foreach (MediaPeriod period in Enum.GetValues(typeof(MediaPeriod)))
   {
    // Each entry pairs the enum value with a label from getString, whose first argument is a key
    // built around the value's name and whose second is that name in upper case.
    cmbPeriod.Items.Add(new KeyValuePair<MediaPeriod, string>(period, mainFrm.getString(StringTable.Get(-748079781) + period.ToString() + StringTable.Get(-748054625), period.ToString().ToUpper())));
   }
   cmbPeriod.DisplayMemberPath = StringTable.Get(-748037820);
   cmbPeriod.SelectedValuePath = StringTable.Get(-748065646);

   cmbScope.Items.Clear();
   foreach (MediaScope scope in Enum.GetValues(typeof(MediaScope)))
   {
    cmbScope.Items.Add(new KeyValuePair<MediaScope, string>(scope, mainFrm.getString(StringTable.Get(-748079775) + scope.ToString() + StringTable.Get(-748054625), scope.ToString().ToUpper())));
   }
   cmbScope.DisplayMemberPath = StringTable.Get(-748037820);
   cmbScope.SelectedValuePath = StringTable.Get(-748065646);

   cmbStyle.Items.Clear();
   foreach (MediaStyle style in Enum.GetValues(typeof(MediaStyle)))
   {
    cmbStyle.Items.Add(new KeyValuePair<MediaStyle, string>(style, mainFrm.getString(StringTable.Get(-748079732) + style.ToString() + StringTable.Get(-748054625), style.ToString().ToUpper())));
   }
   cmbStyle.DisplayMemberPath = StringTable.Get(-748037820);
   cmbStyle.SelectedValuePath = StringTable.Get(-748065646);
  }

  private void linkedMediaSource_Click(object sender, RoutedEventArgs e)
  {
   Button button = sender as Button;
   // Only buttons whose Tag is a game object open a tab; any other sender is ignored.
   if (button == null || !(button.Tag is BaseObject))
   {
    return;
   }
   Application.Current.TryFindResource(StringTable.Get(-748062617));
   mainFrm mainWindow = Application.Current.MainWindow as mainFrm;
   if (mainWindow != null)
   {
    mainFrm.GetInstance().genericAddTabItem(button.Tag, true);
   }
  }
 }
}
