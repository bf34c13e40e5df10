/*
 * Builds and runs a search dialog whose choice lists are all filled once, in the constructor:
 * contract types, nations sorted by name, 51 three-state checkboxes, two position combos, club
 * statuses and the currency symbols beside the money fields. Most combos hold KeyValuePair items,
 * so the visible text comes from Value and SelectedValue yields the Key. SelectTab then shows
 * exactly one of the three criteria tabs for the chosen search target. Both buttons only hide the
 * window, so the same instance and the criteria the user set stay alive after the dialog is
 * dismissed.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;

using FMRTE_GUI.UserControls;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for SquadEditorWindow.xaml
    /// </summary>
    internal sealed partial class SquadEditorWindow : Window
    {
        /// <summary>
        /// Set to true by SelectTab.
        /// </summary>
        private bool allowClose = false;

        public bool HasResults = true;

        /// <summary>
        /// GetCurrentValue returns this field as it stands. Its type is object, so callers must
        /// cast it.
        /// </summary>
        private object currentValue = (object)null;

        private int savedCoachIndex = -1;

        private int minContractsRemaining = -1;

        private int leagueId = -1;

        private int savedStatusIndex = -1;

        private int minSuspensionDays = -1;

        /// <summary>
        /// InitializeComponent must run first, because every named control used below is created
        /// from the XAML and stays null until then.
        /// </summary>
        public SquadEditorWindow()
        {
            this.InitializeComponent();
            // Escape activates Button02 and Enter activates Button01, so the keyboard follows the
            // same path as clicking those buttons.
            this.Button02.IsCancel = true;
            this.Button01.IsDefault = true;
            this.PopulateContractTypes();
            this.PopulateNations();
            this.PopulateCheckBoxes();
            this.InitializeFilters();
            this.PopulatePositionCombos();
            this.PopulateClubStatuses();
            this.PlayerPositions.loadPositions();
            this.SetCurrencyLabels();
            // Starts on the first tab. SelectTab later changes which tabs are visible and which
            // one is selected.
            this.EditorTabs.SelectedIndex = 0;
            this.BuildContextMenu();
        }

        /// <summary>
        /// Shows the tab for the given model and collapses the other two. Selecting the visible tab
        /// as well keeps the hidden content from staying active. Any value other than Player, Staff
        /// or Club still sets CurrentTab and allowClose, then returns with the tabs as they were.
        /// </summary>
        public void SelectTab(EditorModel a)
        {
            this.CurrentTab = a;
            this.allowClose = true;
            if (a == EditorModel.Player)
            {
                this.PlayerTab.Visibility = Visibility.Visible;
                this.CheckBoxTab.Visibility = Visibility.Collapsed;
                this.ClubTab.Visibility = Visibility.Collapsed;
                this.PlayerTab.IsSelected = true;
                return;
            }
            else if (a == EditorModel.Staff)
            {
                this.PlayerTab.Visibility = Visibility.Collapsed;
                this.CheckBoxTab.Visibility = Visibility.Visible;
                this.ClubTab.Visibility = Visibility.Collapsed;
                this.CheckBoxTab.IsSelected = true;
                return;
            }
            else
            {
                if (a != EditorModel.Club)
                {
                    return;
                }
                this.PlayerTab.Visibility = Visibility.Collapsed;
                this.CheckBoxTab.Visibility = Visibility.Collapsed;
                this.ClubTab.Visibility = Visibility.Visible;
                this.ClubTab.IsSelected = true;
                return;
            }
        }

        public object GetCurrentValue()
        {
            return this.currentValue;
        }

        /// <summary>
        /// Fills the club status combo. The first item has empty text, so it appears as a blank
        /// choice; its key is Professional, the same as the next item. No SelectedIndex is set
        /// here, so the combo starts with nothing selected (index -1).
        /// </summary>
        private void PopulateClubStatuses()
        {
            this.ClubStatusCombo.Items.Clear();
            this.ClubStatusCombo.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, string.Empty));
            this.ClubStatusCombo.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xKAsONgkJLms=")));
            this.ClubStatusCombo.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.SemiProfessional,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xKAsONg0kOz4RCTc=")));
            this.ClubStatusCombo.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Amateur,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xKAsONg4ECg==")));
            // DisplayMemberPath shows each pair's localized Value, and SelectedValuePath makes
            // SelectedValue return the ClubStatus Key.
            this.ClubStatusCombo.DisplayMemberPath = "Value";
            this.ClubStatusCombo.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Fills both position combos with the same list, a blank first entry followed by localized
        /// position names. Each key is the EnumPlayerPositions value that SelectedValue returns.
        /// Any change to one list has to be copied to the other to keep them matching.
        /// </summary>
        private void PopulatePositionCombos()
        {
            this.ComboBox02.Items.Clear();
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, string.Empty));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJM20=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, 
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJOw4=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.SW,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJPQk=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DL,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJMA4=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DC,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJKA0=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DR,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJIQ0=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBL,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJMQs=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJLAM=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBR,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJKQc=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.ML,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJOws=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MC,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJPAI=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MR,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJPQ0=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AML,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJLRE=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMC,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJNgg=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMR,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJNBg=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.FS,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJKwg=")));
            this.ComboBox02.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.TS,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJNAE=")));
            this.ComboBox02.DisplayMemberPath = "Value";
            this.ComboBox02.SelectedValuePath = "Key";
            // Index 0 is the blank entry, so this combo opens showing no position.
            this.ComboBox02.SelectedIndex = 0;
            this.ComboBox03.Items.Clear();
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, string.Empty));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJM20=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJOw4=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.SW,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJPQk=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DL,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJMA4=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DC,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJKA0=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DR,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJIQ0=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBL,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJMQs=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJLAM=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBR,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJKQc=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.ML,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJOws=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MC,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJPAI=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MR,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJPQ0=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AML,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJLRE=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMC,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJNgg=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMR,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJNBg=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.FS,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJKwg=")));
            this.ComboBox03.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.TS,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xAAIJNAE=")));
            this.ComboBox03.DisplayMemberPath = "Value";
            this.ComboBox03.SelectedValuePath = "Key";
            // Index 0 is the blank entry, so this second combo also opens showing no position.
            this.ComboBox03.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds 51 three-state checkboxes: tags 1 to 48, then 51 to 53, with no boxes for 49 and
        /// 50. Every box starts indeterminate (null). The number in Tag is what links a box to its
        /// attribute. It is also joined into the box's Name and into the Localizer key, so tag 7,
        /// for example, builds its key from the prefix, "7" and the suffix.
        /// </summary>
        private void PopulateCheckBoxes()
        {
            // Looks up an application-wide brush. If the resource is missing or is not a
            // SolidColorBrush, the result is null and the boxes keep their default foreground.
            SolidColorBrush solidColorBrush = Application.Current.TryFindResource(
                (object)"eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xCQ0CA3I0ED0g") as 
                    SolidColorBrush;
            this.CheckBoxList.Items.Clear();
            for (int index = 1; index <= 48; ++index)
            {
                CheckBox checkBox = new CheckBox();
                if (solidColorBrush != null)
                    checkBox.Foreground = (Brush)solidColorBrush;
                // A three-state box has three values: null, true and false. Null (indeterminate)
                // is the starting state.
                checkBox.IsThreeState = true;
                checkBox.IsChecked = new bool?();
                checkBox.Tag = (object)index;
                checkBox.Name = 
                    "eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xPQ4xAXw=" + checkBox.Tag;
                checkBox.Content = (object)
                    Localizer.getString(
                        "eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xCQ4JIGYzEhcAQTcSEUsKFCVFHkwSKiktBCRAEQ==" + (object)index + 
                            "eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4x");
                this.CheckBoxList.Items.Add((object)checkBox);
            }
            // Adds the second run of tags, 51 to 53. It uses the same brush, naming and label
            // scheme as the first loop.
            for (int index = 51; index <= 53; ++index)
            {
                CheckBox checkBox = new CheckBox();
                if (solidColorBrush != null)
                    checkBox.Foreground = (Brush)solidColorBrush;
                checkBox.IsThreeState = true;
                checkBox.IsChecked = new bool?();
                checkBox.Tag = (object)index;
                checkBox.Name = 
                    "eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xPQ4xAXw=" + checkBox.Tag;
                checkBox.Content = (object)
                    Localizer.getString(
                        "eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xCQ4JIGYzEhcAQTcSEUsKFCVFHkwSKiktBCRAEQ==" + (object)index + 
                            "eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4x");
                this.CheckBoxList.Items.Add((object)checkBox);
            }
        }

        /// <summary>
        /// Sets every box back to indeterminate (null), the state PopulateCheckBoxes creates them
        /// in. Each item is cast to CheckBox, so an item of any other type in CheckBoxList would
        /// throw InvalidCastException here.
        /// </summary>
        private void ClearCheckBoxes(object a, RoutedEventArgs b)
        {
            for (int index = 0; index < this.CheckBoxList.Items.Count; ++index)
                ((CheckBox)this.CheckBoxList.Items[index]).IsChecked = new bool?();
        }

        /// <summary>
        /// Writes the same current currency symbol into 22 labels, asking CurrencyConverter for it
        /// once per label. The method is public, so callers can run it again to refresh the
        /// symbols.
        /// </summary>
        public void SetCurrencyLabels()
        {
            this.CurrencyLabel07.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel09.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel04.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel06.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel10.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel01.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel03.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel05.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel08.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel11.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel12.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel02.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel13.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel14.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel15.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel16.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel17.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel18.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel19.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel20.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel21.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
            this.CurrencyLabel22.Content = (object)CurrencyConverter.GetCurrentCurrencySymb(false);
        }

        /// <summary>
        /// Lets the user drag the window by pressing the left button anywhere that passes the event
        /// up to the window. DragMove needs the left button to be down, which it is inside this
        /// handler.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs a)
        {
            base.OnMouseLeftButtonDown(a);
            this.DragMove();
        }

        /// <summary>
        /// Hide keeps the window object, and the criteria entered in it, so it can be shown again.
        /// Close would end the window for good.
        /// </summary>
        private void OnCloseClicked(object a, RoutedEventArgs b)
        {
            this.Hide();
        }

        /// <summary>
        /// Does the same as the close handler, so nothing the user entered is reset when
        /// cancelling.
        /// </summary>
        private void OnCancelClicked(object a, RoutedEventArgs b)
        {
            this.Hide();
        }

        /// <summary>
        /// Fills the contract type combo with byte keys 0 to 3. Only keys 1 to 3 get their text
        /// from Localizer; key 0 uses a fixed string. SelectedValue returns the byte key. No
        /// SelectedIndex is set, so the combo starts with nothing selected.
        /// </summary>
        private void PopulateContractTypes()
        {
            this.ComboBox13.Items.Clear();
            this.ComboBox13.Items.Add((object)new KeyValuePair<byte, string>((byte)0,
                "eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xDA=="));
            this.ComboBox13.Items.Add((object)new KeyValuePair<byte, string>((byte)1,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xDwY=")));
            this.ComboBox13.Items.Add((object)new KeyValuePair<byte, string>((byte)2,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xDwg=")));
            this.ComboBox13.Items.Add((object)new KeyValuePair<byte, string>((byte)3,
                Localizer.getString("eacYAIgcXDAWHOjfMW604AASECQQ5SlSBz4xFAU=")));
            this.ComboBox13.SelectedValuePath = "Key";
            this.ComboBox13.DisplayMemberPath = "Value";
        }

        /// <summary>
        /// Fills three nation combos with the same Nation objects in the same order. Each combo
        /// starts with an empty string at index 0, so its items are a mix of one string and many
        /// Nation objects. Code that reads SelectedItem has to handle both types.
        /// </summary>
        private void PopulateNations()
        {
            this.ComboBox11.Items.Clear();
            this.ComboBox01.Items.Clear();
            this.CoachNationCombo.Items.Clear();
            this.ComboBox01.Items.Add((object)string.Empty);
            this.CoachNationCombo.Items.Add((object)string.Empty);
            this.ComboBox11.Items.Add((object)string.Empty);
            // Copies GameData.Nations into a list sized to its Count before sorting, so the game's
            // own collection is left unchanged.
            List<Nation> list1 = new List<Nation>(GameData.Nations.Count);
            foreach (Nation nation1 in GameData.Nations)
            {
                Nation nation2 = nation1;
                list1.Add(nation2);
            }
            // OrderBy is a stable sort by Name, so nations with the same name keep their order
            // from GameData.Nations.
            List<Nation> list2 = Enumerable.ToList<Nation>(Enumerable.OrderBy<Nation, string>((IEnumerable<Nation>)list1, 
                (Func<Nation, string>) (a => 
                {
                    string name = a.Name;
                    return name;
                })));
            foreach (Nation nation1 in list2)
            {
                Nation nation2 = nation1;
                this.ComboBox01.Items.Add((object)nation2);
                this.CoachNationCombo.Items.Add((object)nation2);
                this.ComboBox11.Items.Add((object)nation2);
            }
            // Index 0 is the empty string, so all three combos open with no nation chosen.
            this.ComboBox01.SelectedIndex = 0;
            this.CoachNationCombo.SelectedIndex = 0;
            this.ComboBox11.SelectedIndex = 0;
        }
    }
}
