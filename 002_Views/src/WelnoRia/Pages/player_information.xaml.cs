/*
 * Shows one player or staff record chosen by a memory pointer and lets the user edit it through
 * text boxes, combos and check boxes. load builds currentP and calls startBinding, which fills the
 * boxes and gives each numeric box an explicit-update binding. Typed values and the rewrites made
 * by the preset, plus and minus buttons therefore stay in the boxes until save calls SaveFields to
 * push them into currentP. The first, last and common name pickers, the relation buttons, import
 * and the wonderkid button change currentP at once instead. save and the wonderkid button take the
 * player out of the freezer before writing and put it back afterwards. Export writes an XML or CSV
 * file built by reflection over the attribute groups, and the XML importer reads the same layout
 * back into currentP.
 */
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using FMRTE_Framework.WonderKid_Generator;
using System.Collections;
using System.Reflection;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Settings;
using System.Windows.Threading;
using System.Threading;
using System.Globalization;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.Offsets;
using System.IO;
using WelnoRia.util;
using System.Xml;
using WelnoRia.windows;
using Microsoft.Win32;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Interaction logic for player_information.xaml
    /// </summary>
    public partial class player_information : basePage
    {
        /// <summary>
        /// The record being edited, created by load from a pointer. It holds a PlayerStaff when the
        /// marker read in load matches the staff value and a plain Player otherwise. Every handler
        /// on this page reads or writes through it, so handlers that run before load has been
        /// called hit a null reference, which their catch blocks report.
        /// </summary>
        public Player currentP;
        /// <summary>
        /// City picked in the city search window but not yet written. startBinding resets it to
        /// null for each player shown, and save copies it into CityOfBirth only when it is
        /// non-null, so a pick made for one player never leaks into the next.
        /// </summary>
        private City changedCity;
        bool alreadyBinded = false;
        /// <summary>
        /// Clearing cmbNations here leaves its item count at zero, which is the test load uses to
        /// fill the nations combo on the first load. Any exception from InitializeComponent is
        /// shown in a message box with its source instead of being rethrown, so the page is still
        /// created but may lack controls.
        /// </summary>
        public player_information()
        {
            try
            {
                InitializeComponent();
                cmbNations.Items.Clear();
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message + " " + t.Source);
            }            
        }        

        /// <summary>
        /// Repoints the langBinding XmlDataProvider at the language file named in the settings,
        /// which makes every XAML label bound to it reload. Nothing happens if the resource is not
        /// found.
        /// </summary>
        public void reloadLang()
        {
            var dp = this.TryFindResource("langBinding") as XmlDataProvider;
            if (dp != null)
            {
                string arqPath = @"pack://siteoforigin:,,,/Languages/" + @FMRTESettings.Config.Language;

                dp.Source = new Uri(arqPath, UriKind.Absolute);
            }
        }        

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Ticking the box swaps the goalkeeper group in for the technical group. Hidden rather
        /// than Collapsed keeps each group's space in the layout. startBinding ticks it
        /// automatically for players with a goalkeeper rating above 15.
        /// </summary>
        private void chkShowGKAttributes_Checked(object sender, RoutedEventArgs e)
        {
            grpTechAttributes.Visibility = Visibility.Hidden;
            grpGKAttributes.Visibility = Visibility.Visible;
        }

        private void chkShowGKAttributes_Unchecked(object sender, RoutedEventArgs e)
        {
            grpTechAttributes.Visibility = Visibility.Visible;
            grpGKAttributes.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Setting Handled to true drops the typed text, so only input that
        /// Common.PositiveAndNegativeNumbersValidator accepts reaches the box. The validator is
        /// given the caret index as well as the new text.
        /// </summary>
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox)
            {
                e.Handled = !Common.PositiveAndNegativeNumbersValidator(e.Text, (sender as TextBox).CaretIndex);                
                base.OnPreviewTextInput(e);
            }
        }

        /// <summary>
        /// Same filter as the signed handler but using the positive-only validator, which is given
        /// the text alone without a caret position.
        /// </summary>
        private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox)
            {
                e.Handled = !Common.PositiveOnlyNumbersValidator(e.Text);                
                base.OnPreviewTextInput(e);
            }
        }

        /// <summary>
        /// Walks the visual tree below obj depth-first, visiting each node's children before the
        /// node itself. It adds val to every text box that has a binding on Text and whose text
        /// parses as an sbyte. Unbound boxes such as the name boxes, and texts such as "180cm" or
        /// "1,000", fail one of those tests and are left alone. Only text changes here; the player
        /// sees the new values when save pushes the bindings.
        /// </summary>
        void incAttributes(int depth, DependencyObject obj, sbyte val)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++) incAttributes(depth + 1, VisualTreeHelper.GetChild(obj, i), val);            

            if (obj is TextBox)
            {
                BindingExpression bindingExpression = (obj as TextBox).GetBindingExpression(TextBox.TextProperty);
                if (bindingExpression != null)
                {
                    sbyte value;
                    if (sbyte.TryParse((obj as TextBox).Text, out value))
                    {
                        // The sum is formed in sbyte, so in the default unchecked context a box
                        // holding 127 plus 1 wraps to -128. That fails the lower bound below and
                        // leaves the box unchanged.
                        value += val;
                        // Only results from 1 to the scale's top (20, or 100 when AttributesMultiplier
                        // is 1) are written back. For example, 20 + 1 on the 20 scale and 1 - 1 leave
                        // the box as it was.
                        if ((value <= ((FMRTESettings.Config.AttributesMultiplier == 1) ? 100 : 20)) && (value >= 1)) (obj as TextBox).Text = value + "";

                    }                    
                }
            }
        }

        /// <summary>
        /// Uses the same depth-first walk as incAttributes, but overwrites every bound text box
        /// whose current text parses as an sbyte with val, without a range check. The callers pick
        /// val for the active scale. Parsing only filters: a box reading "8000" or "180cm" keeps
        /// its text, while any box under the walked group that holds a small whole number is
        /// overwritten, whatever it stands for.
        /// </summary>
        void setAttributes(int depth, DependencyObject obj, sbyte val)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++) setAttributes(depth + 1, VisualTreeHelper.GetChild(obj, i), val);

            if (obj is TextBox)
            {
                BindingExpression bindingExpression = (obj as TextBox).GetBindingExpression(TextBox.TextProperty);

                if (bindingExpression != null)
                {
                    sbyte value;
                    if (sbyte.TryParse((obj as TextBox).Text, out value))
                    {
                        (obj as TextBox).Text = val + "";
                    }                    
                }
            }
        }

        /// <summary>
        /// Recolours every box in the six attribute groups through Common.updateColors and then the
        /// two foot boxes one by one. Each attribute button and startBinding call this in a finally
        /// block, so colours are refreshed even when the user cancels or a step throws.
        /// </summary>
        void updateColors()
        {
            Common.updateColors(0, grpGKAttributes);            
            Common.updateColors(0, grpTechAttributes);
            Common.updateColors(0, grpPhysical);
            Common.updateColors(0, grpHidden);
            Common.updateColors(0, grpMental);
            Common.updateColors(0, grpPersonality);

            Common.updateColor(txtRightFoot);
            Common.updateColor(txtLeftFoot);            
        }

        /// <summary>
        /// Adds one to each in-range attribute box and to CA and PA, after an optional confirmation
        /// dialog. The new values live only in the text boxes until save runs.
        /// </summary>
        private void btnPlayerPlus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //warning message

                bool proceed = false;
                // The dialog is skipped when the user earlier ticked its don't-show option. In
                // that case proceed is set straight to true.
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wsw = new wndShowWarning();
                    wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export'\n\rDo you want to continue?");
                    wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");

                    bool? result = wsw.ShowDialog();
                    // proceed becomes true only when ShowDialog returns true. Closing the dialog
                    // any other way gives false or null, and GetValueOrDefault turns null into
                    // false, so nothing is changed.
                    if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;

                    // The don't-show choice is stored and the settings saved after every showing
                    // of the dialog, whatever the user answered. Ticking the box and then
                    // cancelling still hides the dialog for all later attribute buttons, because
                    // they all read the same setting.
                    FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                    FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                    wsw = null;
                }
                else proceed = true;
                
                if (proceed)
                {

                    incAttributes(0, grpGKAttributes, 1);
                    incAttributes(0, grpTechAttributes, 1);
                    incAttributes(0, grpPhysical, 1);
                    incAttributes(0, grpHidden, 1);
                    incAttributes(0, grpMental, 1);
                    incAttributes(0, grpPersonality, 1);

                    // CA and PA are parsed as short and raised only while below 200. For example,
                    // 199 becomes 200 and 200 stays 200. Text that does not parse leaves the box
                    // as it was.
                    short value = 0;
                    if (short.TryParse(txtCA.Text, out value))
                    {
                        if (value < 200)
                        {
                            value++;
                            txtCA.Text = value + "";
                        }

                    }

                    if (short.TryParse(txtPA.Text, out value))
                    {
                        if (value < 200)
                        {
                            value++;
                            txtPA.Text = value + "";
                        }
                    }
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
            finally
            {
                // Runs after a cancel or an exception as well, so the colours always match
                // whatever text the boxes now hold.
                updateColors();
            }
        }
                
        /// <summary>
        /// Mirror of btnPlayerPlus_Click, subtracting one. incAttributes keeps attributes at 1 or
        /// more, and CA and PA are lowered only while above 1, so 2 becomes 1 and 1 stays 1.
        /// </summary>
        private void btnPlayerMinus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool proceed = false;
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wsw = new wndShowWarning();
                    wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export'\n\rDo you want to continue?");
                    wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");
                    bool? result = wsw.ShowDialog();
                    if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;

                    FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                    FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                    wsw = null;
                }
                else proceed = true;

                if (proceed)
                {
                    incAttributes(0, grpGKAttributes, -1);
                    incAttributes(0, grpTechAttributes, -1);
                    incAttributes(0, grpPhysical, -1);
                    incAttributes(0, grpHidden, -1);
                    incAttributes(0, grpMental, -1);
                    incAttributes(0, grpPersonality, -1);
                    short value = 0;
                    if (short.TryParse(txtCA.Text, out value))
                    {
                        if (value > 1)
                        {
                            value--;
                            txtCA.Text = value + "";
                        }
                    }

                    if (short.TryParse(txtPA.Text, out value))
                    {
                        if (value > 1)
                        {
                            value--;
                            txtPA.Text = value + "";
                        }
                    }
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// Sets every attribute box to the top of the scale, then writes the ability value into
        /// three hidden boxes, reputation to 10000, and CA and PA to 200. All of these are box text
        /// that save later pushes into the player.
        /// </summary>
        private void btnPlayerLegend_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool proceed = false;
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wsw = new wndShowWarning();
                    wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export'\n\rDo you want to continue?");
                    wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");
                    bool? result = wsw.ShowDialog();
                    if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;

                    FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                    FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                    wsw = null;
                }
                else proceed = true;

                if (proceed)
                {
                    sbyte value = 0;
                    sbyte ability = 0;
                    // AttributesMultiplier equal to 1 selects the 100 scale; any other value
                    // selects the 20 scale. Here the top value is 100 or 20, and the ability value
                    // is 1 on both scales.
                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        value = 100;
                        ability = 1;
                    }
                    else
                    {
                        value = 20;
                        ability = 1;
                    }
                    setAttributes(0, grpGKAttributes, value);
                    setAttributes(0, grpTechAttributes, value);
                    setAttributes(0, grpPhysical, value);
                    setAttributes(0, grpHidden, value);
                    setAttributes(0, grpMental, value);
                    setAttributes(0, grpPersonality, value);
                    // These three boxes are written after the setAttributes walk. If the boxes lie
                    // inside the walked groups, the walk has just set them to the top value, and
                    // this later write is what leaves them at ability.
                    txtDirtiness.Text = ability + "";
                    txtInjuryProne.Text = ability + "";
                    txtControversy.Text = ability + "";

                    // "10000" does not parse as an sbyte, so the walks above would never have
                    // touched these reputation boxes. They are set directly, as text.
                    txtHomeRep.Text = "10000";
                    txtCurrentRep.Text = "10000";
                    txtWorldRep.Text = "10000";

                    txtCA.Text = "200";
                    txtPA.Text = "200";
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// Same flow as the legend preset with lower targets: attributes 80 or 16, ability 10 or 2,
        /// reputation 8000, CA 160 and PA 190. The 100-scale numbers are five times the 20-scale
        /// ones (16 × 5 = 80, 2 × 5 = 10).
        /// </summary>
        private void btnPlayerWorldClass_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool proceed = false;
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wsw = new wndShowWarning();
                    wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export' button\n\rDo you want to continue?");
                    wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");
                    bool? result = wsw.ShowDialog();
                    if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;

                    FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                    FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                    wsw = null;
                }
                else proceed = true;

                if (proceed)
                {
                    sbyte value = 0;
                    sbyte ability = 0;
                    // The multiplier test picks the pair of values, and the same pair then feeds
                    // every setAttributes call and the three ability boxes below.
                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        value = 80;
                        ability = 10;
                    }
                    else
                    {
                        value = 16;
                        ability = 2;
                    }
                    setAttributes(0, grpGKAttributes, value);
                    setAttributes(0, grpTechAttributes, value);
                    setAttributes(0, grpPhysical, value);
                    setAttributes(0, grpHidden, value);
                    setAttributes(0, grpMental, value);
                    setAttributes(0, grpPersonality, value);
                    txtInjuryProne.Text = ability + "";
                    txtControversy.Text = ability + "";
                    txtDirtiness.Text = ability + "";

                    txtHomeRep.Text = "8000";
                    txtCurrentRep.Text = "8000";
                    txtWorldRep.Text = "8000";
                    txtCA.Text = "160";
                    txtPA.Text = "190";
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// Preset with attributes 70 or 14 and ability 15 or 3. CA becomes 140 and PA 170. Unlike
        /// the two higher presets, it leaves the reputation boxes as they are.
        /// </summary>
        private void btnPlayerInternational_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool proceed = false;
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wsw = new wndShowWarning();
                    wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export'\n\rDo you want to continue?");
                    wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");
                    bool? result = wsw.ShowDialog();
                    if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;

                    FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                    FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                    wsw = null;
                }
                else proceed = true;

                if (proceed)
                {
                    sbyte value = 0;
                    sbyte ability = 0;
                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        value = 70;
                        ability = 15;
                    }
                    else
                    {
                        value = 14;
                        ability = 3;
                    }
                    setAttributes(0, grpGKAttributes, value);
                    setAttributes(0, grpTechAttributes, value);
                    setAttributes(0, grpPhysical, value);
                    setAttributes(0, grpHidden, value);
                    setAttributes(0, grpMental, value);
                    setAttributes(0, grpPersonality, value);

                    txtInjuryProne.Text = ability + "";
                    txtControversy.Text = ability + "";
                    txtDirtiness.Text = ability + "";

                    txtCA.Text = "140";
                    txtPA.Text = "170";
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// Preset with attributes 60 or 12 and ability 20 or 4. It also writes the ability value
        /// into Temperament, which the higher presets leave to the group walk. CA becomes 120 and
        /// PA 150.
        /// </summary>
        private void btnPlayerPro_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool proceed = false;
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wsw = new wndShowWarning();
                    wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export'\n\rDo you want to continue?");
                    wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");
                    bool? result = wsw.ShowDialog();
                    if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;

                    FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                    FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                    wsw = null;
                }
                else proceed = true;

                if (proceed)
                {
                    sbyte value = 0;
                    sbyte ability = 0;
                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        value = 60;
                        ability = 20;
                    }
                    else
                    {
                        value = 12;
                        ability = 4;
                    }
                    setAttributes(0, grpGKAttributes, value);
                    setAttributes(0, grpTechAttributes, value);
                    setAttributes(0, grpPhysical, value);
                    setAttributes(0, grpHidden, value);
                    setAttributes(0, grpMental, value);
                    setAttributes(0, grpPersonality, value);

                    txtInjuryProne.Text = ability + "";
                    txtControversy.Text = ability + "";
                    txtTemperament.Text = ability + "";
                    txtDirtiness.Text = ability + "";

                    txtCA.Text = "120";
                    txtPA.Text = "150";
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// Preset with attributes 50 or 10 and ability 20 or 4, written into the same four hidden
        /// boxes as the pro preset. CA becomes 100 and PA 130.
        /// </summary>
        private void btnPlayerAverage_Click(object sender, RoutedEventArgs e)
        {
           try
            {
                bool proceed = false;
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wsw = new wndShowWarning();
                    wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export'\n\rDo you want to continue?");
                    wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");
                    bool? result = wsw.ShowDialog();
                    if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;

                    FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                    FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                    wsw = null;
                }
                else proceed = true;

                if (proceed)
                {
                    sbyte value = 0;
                    sbyte ability = 0;
                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        value = 50;
                        ability = 20;
                    }
                    else
                    {
                        value = 10;
                        ability = 4;
                    }
                    setAttributes(0, grpGKAttributes, value);
                    setAttributes(0, grpTechAttributes, value);
                    setAttributes(0, grpPhysical, value);
                    setAttributes(0, grpHidden, value);
                    setAttributes(0, grpMental, value);
                    setAttributes(0, grpPersonality, value);

                    txtInjuryProne.Text = ability + "";
                    txtControversy.Text = ability + "";
                    txtTemperament.Text = ability + "";
                    txtDirtiness.Text = ability + "";

                    txtCA.Text = "100";
                    txtPA.Text = "130";
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// Preset with attributes 10 or 2 and no separate ability value, so the hidden boxes keep
        /// whatever the group walk gave them. CA becomes 50 and PA 100.
        /// </summary>
        private void btnPlayerPoor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool proceed = false;
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wsw = new wndShowWarning();
                    wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export'\n\rDo you want to continue?");
                    wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");
                    bool? result = wsw.ShowDialog();
                    if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;

                    FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                    FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                    wsw = null;
                }
                else proceed = true;

                if (proceed)
                {
                    sbyte value = 0;
                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        value = 10;
                    }
                    else
                    {
                        value = 2;
                    }
                    setAttributes(0, grpGKAttributes, value);
                    setAttributes(0, grpTechAttributes, value);
                    setAttributes(0, grpPhysical, value);
                    setAttributes(0, grpHidden, value);
                    setAttributes(0, grpMental, value);
                    setAttributes(0, grpPersonality, value);

                    txtCA.Text = "50";
                    txtPA.Text = "100";
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// Lowest preset: attributes 5 or 1, with no ability override. CA becomes 10 and PA 50.
        /// </summary>
        private void btnPlayerVeryPoor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool proceed = false;
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wsw = new wndShowWarning();
                    wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export'\n\rDo you want to continue?");
                    wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");
                    bool? result = wsw.ShowDialog();
                    if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;

                    FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                    FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                    wsw = null;
                }
                else proceed = true;

                if (proceed)
                {
                    sbyte value = 0;
                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        value = 5;
                    }
                    else
                    {
                        value = 1;
                    }
                    setAttributes(0, grpGKAttributes, value);
                    setAttributes(0, grpTechAttributes, value);
                    setAttributes(0, grpPhysical, value);
                    setAttributes(0, grpHidden, value);
                    setAttributes(0, grpMental, value);
                    setAttributes(0, grpPersonality, value);

                    txtCA.Text = "10";
                    txtPA.Text = "50";
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// Opens the name search window in first-name mode. An int result is assigned to
        /// FirstNameAddress on the player at once, not through save, and the box is refilled from
        /// the player's FirstName. Because the box then equals FirstName, save's name comparison
        /// sees no difference and does not rewrite the name. MaxLength keeps the old name's length
        /// until the next startBinding.
        /// </summary>
        private void btnChangeFirstName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames w = new wnd_searchNames();
                w.lblTitle.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeFirstName/@Name");
                w.lblInfo.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");
                w.searchType = wnd_searchNames.SearchType.PlayerFirstName;
                var result = w.ShowDialog();
                // Only a true dialog result combined with an int returnObj changes anything. A
                // cancel, or any other result type, leaves the player untouched.
                if ((result.GetValueOrDefault()) && (result.HasValue))
                {
                    if (w.returnObj is int)
                    {
                        currentP.FirstNameAddress = (int)w.returnObj;
                        txtFirstName.Text = currentP.FirstName;
                    }
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
        }

        private void btnChangeLastName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames w = new wnd_searchNames();
                w.lblTitle.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeLastName/@Name");
                w.lblInfo.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");
                w.searchType = wnd_searchNames.SearchType.PlayerSecondName;
                var result = w.ShowDialog();
                if ((result.GetValueOrDefault()) && (result.HasValue))
                {
                    if (w.returnObj is int)
                    {
                        currentP.LastNameAddress = (int)w.returnObj;
                        txtLastName.Text = currentP.LastName;
                    }
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
        }

        /// <summary>
        /// Unlike the name pickers, the chosen city is only built and shown here. It waits in
        /// changedCity until save assigns it to CityOfBirth, and the next startBinding discards it
        /// if save is not called.
        /// </summary>
        private void btnChangeCity_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames w = new wnd_searchNames();
                w.lblTitle.Content = mainFrm.getString("/MainWindow/Attributes/City/ChangeCity/@Name");
                w.lblInfo.Content = mainFrm.getString("/MainWindow/Attributes/City/SearchCityMessage/@Name");                
                w.searchType = wnd_searchNames.SearchType.Cities;
                var result = w.ShowDialog();
                if ((result.GetValueOrDefault()) && (result.HasValue))
                {
                    if (w.returnObj is int)
                    {
                        changedCity = new City((int)w.returnObj);
                        txtCityOfBirth.Text = changedCity.Name;                       
                    }
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
        }

        /// <summary>
        /// Same flow as the first-name picker, but for the common name: NickNameAddress is set at
        /// once and the box is refilled from Nickname.
        /// </summary>
        private void btnChangeCommonName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames w = new wnd_searchNames();
                w.lblTitle.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeCommonName/@Name");
                w.lblInfo.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");
                w.searchType = wnd_searchNames.SearchType.PlayerCommonName;
                var result = w.ShowDialog();
                if ((result.GetValueOrDefault()) && (result.HasValue))
                {
                    if (w.returnObj is int)
                    {
                        currentP.NickNameAddress = (int)w.returnObj;
                        txtCommonName.Text = currentP.Nickname;
                    }
                }
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }
        }

        /// <summary>
        /// Loads attributes from a file into currentP directly and then refills every box. Values
        /// already typed into the boxes but not saved are replaced by what the file set.
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            string fname = "";
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.FileName = "";
            openFileDialog.DefaultExt = ".pxml,.fmp"; // Default file extension
            openFileDialog.Filter = mainFrm.getString("/MainWindow/Common/PlayerDialogFileType/@Name") + " (.pxml)|*.pxml;*.fmp"; // Filter files by extension
            bool? result = openFileDialog.ShowDialog();

            if (result.GetValueOrDefault() == true)
            {
                fname = openFileDialog.FileName;
                // EndsWith here is case-sensitive, so only names ending in lowercase .pxml go to
                // the XML loader. Any other chosen file, including .fmp or X.PXML, is handed to
                // PlayerIO.ReadPlayerAttributes.
                if (fname.EndsWith(".pxml"))
                {
                    loadXMLFile(fname, currentP);
                }
                else
                {
                    PlayerIO.ReadPlayerAttributes(currentP, fname);
                }
                startBinding();
            }
        }

        /// <summary>
        /// Suggests the player's displayed name as the file name and writes the player object, not
        /// the boxes, through CreatePlayerXMLFile. Unsaved box edits are therefore not in the file.
        /// CreatePlayerXMLFile reports its own failures, so this catch sees only errors from
        /// building or showing the dialog.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.FileName = currentP.DisplayedName;
                saveFileDialog.DefaultExt = ".pxml"; // Default file extension
                saveFileDialog.Filter = mainFrm.getString("/MainWindow/Common/PlayerDialogFileType/@Name") + " (.pxml)|*.pxml"; // Filter files by extension
                bool? result = saveFileDialog.ShowDialog();

                // Process save file dialog box results 
                if (result.GetValueOrDefault() == true)
                {
                    // Save document
                    string fname = saveFileDialog.FileName;
                    CreatePlayerXMLFile(fname, currentP);
                }
            }
            catch (Exception t)
            {
                MessageBox.Show("ERROR Exporting Player data", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(t);
            }
        }

        /// <summary>
        /// Stores a history point for the player's current values in the player object. Edits still
        /// sitting in the text boxes are not included, because they reach currentP only through
        /// save.
        /// </summary>
        private void btnNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            //check if that player does not have today's point already, if so show a warning to the user
            if (FMRTE_Framework.FileIO.HistoryIO.checkIfPlayerHasHistoryPointAtThisDate(currentP.UID, Global.IngameDate))
            {
                // Answering No to the duplicate warning leaves without saving. Yes, or any other
                // answer, falls through and writes another point for the same date.
                if (MessageBox.Show(mainFrm.getString("/MainWindow/HistoryPoints/AlreadyExists/@Name"), mainFrm.getString("/MainWindow/HistoryPoints/Warning/@Name"), MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.No) return;
            }

            HistoryIO.SavePlayerHistory(currentP);
            // The status text is set only when the main window is a mainFrm. Otherwise the save
            // happens silently.
            if (Application.Current.MainWindow is mainFrm)
            {
                var fm = (mainFrm)Application.Current.MainWindow;
                fm.statusLabel.Content = mainFrm.getString("/MainWindow/HistoryPoints/SaveMessage/@Name");
            }
        }

        /// <summary>
        /// Registers the player with his current team for UEFA. An existing UEFARegistration
        /// relation is repointed. Otherwise, the last relation in the list that is no UEFA, league
        /// or squad registration is reused.
        /// </summary>
        private void btnRegUEFA_click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same three conditions load uses to show this button; a null player or an
                // empty relation count ends the method without change.
                if ((currentP != null) && (currentP.Relations != null) && (currentP.RelationsTotal > 0))
                {
                    Relation r = null;

                    bool found = false;
                    // r ends as the last relation seen before the loop stops that is no UEFA,
                    // league or squad registration.
                    foreach (Relation rel in currentP.Relations)
                    {
                        // The first existing UEFA registration is simply repointed at the current
                        // team, and the scan stops there.
                        if (rel.Type == RelationType.UEFARegistration)
                        {
                            rel.ObjectAddress = currentP.TeamAddress;
                            found = true;
                            break;
                        }
                        else if ((rel.Type != RelationType.LeagueRegistration) && (rel.Type != RelationType.SquadRegistration)) r = rel;
                    }

                    // The reused slot becomes a UEFA registration on the team, with the object
                    // type and value the relation editor gives one.
                    if ((!found) && (r != null))
                    {
                        r.Type = RelationType.UEFARegistration;
                        r.ObjectAddress = currentP.TeamAddress;
                        r.ObjectType = RelationObjectType.ClubV2;
                        r.Value = 0;
                    }

                    // After either path, the UEFA relation for the current team is moved. The
                    // backward scan finds the last relation that is neither a league nor a squad
                    // registration. rr itself qualifies, so r is never null here. Example: with
                    // [UEFA, Other, League], the loop repoints UEFA, the scan picks Other, and the
                    // swap call is given UEFA and Other. With [Other, League, Other2] and no UEFA,
                    // Other2 is converted and then paired with itself.
                    Relation rr = currentP.Relations.Find(p => (p.Type == RelationType.UEFARegistration) && (p.ObjectAddress == currentP.TeamAddress));
                    if (rr != null)
                    {
                        r = null;
                        for (int i = currentP.Relations.Count-1; i >= 0; i--) if ((currentP.Relations[i].Type != RelationType.LeagueRegistration) && (currentP.Relations[i].Type != RelationType.SquadRegistration))
                            {
                                r = currentP.Relations[i];
                                break;
                            }
                        Relation.swapRelationsPosition(rr, r);
                    }                    
                }
            }
            catch (Exception t)
            {
                MessageBox.Show("An unexpected error occurred in FMRTE  please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR",MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(t);
            }
        }

        /// <summary>
        /// Gives the player a country relation pointing at the nation of the club that holds his
        /// contract, or of the loan club when he is on loan. The relation objects are changed
        /// directly, outside save. If the player has no contract, nothing happens.
        /// </summary>
        private void btnMakeCountryGrown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (currentP.HasContract)
                {
                    int address = currentP.Contract.Club.Nation.MemoryAddress;
                    if (currentP.HasLoanContract) address = currentP.LoanContract.Club.Nation.MemoryAddress;
                    if ((currentP.RelationsTotal > 0) && (currentP.Relations != null))
                    {
                        Relation r = null;
                        foreach (Relation rel in currentP.Relations)
                        {
                            // Relations that are neither formed-at-club nor likes-country become
                            // the candidate slot, so r ends as the last such relation seen. The
                            // first likes-country relation met is repointed, and the method
                            // returns at once without touching any other slot.
                            if ((rel.Type != RelationType.FormedAtClub_0_21) && (rel.Type != RelationType.FormedAtClub_15_21) && (rel.Type != RelationType.LikesCountry_0_21) && (rel.Type != RelationType.LikesCountry_15_21)) r = rel;
                            else if ((rel.Type == RelationType.LikesCountry_0_21) || (rel.Type == RelationType.LikesCountry_15_21))
                            {
                                rel.ObjectAddress = address;
                                return;
                            }
                        }

                        // r is still null only when every relation is a formed-at-club one. In
                        // that case the first relation is the slot that gets overwritten, and its
                        // formed-at-club entry is lost.
                        if (r == null)
                        {
                            r = currentP.Relations[0];
                        }

                        if (r != null)
                        {
                            // The chosen slot is turned into a likes-country relation of the 15 to
                            // 21 type with value 1, pointing at the nation address picked above.
                            r.ObjectAddress = address;
                            r.ObjectType = RelationObjectType.Country;
                            r.Type = RelationType.LikesCountry_15_21;
                            r.Value = 1;
                            r = null;
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("ERROR Changing a player homegrown status", "ERROR (23", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Counterpart of the country button for the club. An existing formed-at-club relation is
        /// repointed at TeamAddress; otherwise the last unrelated slot, or the first relation,
        /// becomes a formed-at-club relation of the 15 to 21 type with value 0. It uses TeamAddress
        /// and never checks the loan contract.
        /// </summary>
        private void btnMakeHomeGrown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (currentP.HasContract)
                {
                    if ((currentP.RelationsTotal > 0) && (currentP.Relations != null))
                    {
                        Relation r = null;
                        foreach (Relation rel in currentP.Relations)
                        {
                            if ((rel.Type != RelationType.FormedAtClub_0_21) && (rel.Type != RelationType.FormedAtClub_15_21) && (rel.Type != RelationType.LikesCountry_15_21) && (rel.Type != RelationType.LikesCountry_0_21)) r = rel;
                            else if ((rel.Type == RelationType.FormedAtClub_0_21) || (rel.Type == RelationType.FormedAtClub_15_21))
                            {
                                rel.ObjectAddress = currentP.TeamAddress;
                                return;
                            }
                        }

                        if (r == null)
                        {
                            r = currentP.Relations[0];
                        }

                        if (r != null)
                        {
                            r.ObjectAddress = currentP.TeamAddress;
                            r.ObjectType = RelationObjectType.ClubV2;
                            r.Type = RelationType.FormedAtClub_15_21;
                            r.Value = 0;
                            r = null;
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("ERROR Changing a player homegrown status", "ERROR (23", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void TextBoxCurrency_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // The caret position and length are taken before the text is rewritten. The caret can
            // then be moved by however much the rewrite grew or shrank the text.
            int cursorPosition = textBox.CaretIndex;
            int originalLenght = textBox.Text.Length;
             KeyConverter kc = new KeyConverter();
            
            var val = textBox.Text;
            // Dots, the three listed currency signs and spaces are removed first. Under a culture
            // whose group separator is a dot, text such as "12.345" then reads back as "12345".
            val = val.Replace(".", "");
            val = val.Replace("€", "");
            val = val.Replace("£", "");
            val = val.Replace("$", "");
            val = val.Replace(" ", "");

            // Any other non-digit is removed. A minus sign survives only as the first character,
            // so negative values can be typed.
            for (int i = 0;i <= val.Length -1; i++)
            {
                if (!Char.IsDigit(val[i]))
                {
                    if ((i == 0) && (val[i] != '-')) val = val.Remove(i, 1);
                    else if ( i > 0) val = val.Remove(i, 1);
                }
            }

            double value = 0;
            // Digits that do not parse leave value at 0.
            double.TryParse(val, out value);
            
            // The #,#.### pattern inserts the current culture's group separator and shows up to
            // three decimals. For example, 12345 becomes "12,345" under en-US and "12.345" under
            // es-ES.
            if (val != "") val = String.Format("{0:#,#.###}", value);
            else val = "0";
            // The symbol comes from Common.GetCurrentCurrencySymb, the same call startBinding uses
            // for the two currency labels.
            textBox.Text = val + Common.GetCurrentCurrencySymb();
            
            // Worked example with a one-character symbol: the text "12345" plus the symbol, with
            // the caret at 5, becomes "12,345" plus the symbol. The length grows by 1, so the
            // caret moves to 6 and stays just after the 5. A negative result is clamped to 0.
            int offset = cursorPosition + (textBox.Text.Length - originalLenght);
            if (offset >=0) textBox.CaretIndex = offset;
            else textBox.CaretIndex = 0;

            e.Handled = true;
        }

        private void TextBoxHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            int cursorPosition = textBox.CaretIndex;
            int originalLenght = textBox.Text.Length;
            KeyConverter kc = new KeyConverter();

            var val = textBox.Text;
            // Only the exact lowercase "cm" suffix is stripped before the digit filter runs.
            val = val.Replace("cm", "");

            for (int i = 0; i <= val.Length - 1; i++)
            {
                if (!Char.IsDigit(val, i))
                {
                    val = val.Remove(i, 1);
                }
            }
            // Emptying the box yields "0cm", never a bare suffix. For example, "18a0cm" becomes
            // "180cm".
            if (val == "") val = "0";
            textBox.Text = val + "cm";

            // Same caret correction as the currency box: the caret moves by the change in text
            // length, and is clamped at 0.
            int offset = cursorPosition + (textBox.Text.Length - originalLenght);
            if (offset >= 0) textBox.CaretIndex = offset;
            else textBox.CaretIndex = 0;
            e.Handled = true;
        }

        /// <summary>
        /// Same handler as the height box, with the "Kg" suffix. Replace is case-sensitive, so only
        /// that exact spelling is stripped before the digit filter.
        /// </summary>
        private void TextBoxWeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            int cursorPosition = textBox.CaretIndex;
            int originalLenght = textBox.Text.Length;
            KeyConverter kc = new KeyConverter();

            var val = textBox.Text;
            val = val.Replace("Kg", "");

            for (int i = 0; i <= val.Length - 1; i++)
            {
                if (!Char.IsDigit(val, i))
                {
                    val = val.Remove(i, 1);
                }
            }
            if (val == "") val = "0";
            textBox.Text = val + "Kg";

            int offset = cursorPosition + (textBox.Text.Length - originalLenght);
            if (offset >= 0) textBox.CaretIndex = offset;
            else textBox.CaretIndex = 0;
            e.Handled = true;
        }

        #region bindings

        void fillNationsCombo()
        {
            // ItemsSource is cleared before Items.Clear, because WPF throws if Items is changed
            // while an ItemsSource is set.
            cmbNations.ItemsSource = null;
            cmbNations.Items.Clear();
            // Countries are sorted by name for display. SelectedValuePath is ID, so startBinding
            // can select the player's nation by its ID, and save reads the whole selected object
            // back as a Nation.
            cmbNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            cmbNations.DisplayMemberPath = "Name";
            cmbNations.SelectedValuePath = "ID";
        }

        public override void load(int ptr)
        {
            // The combo is filled on the first load, when the constructor left it empty, or when
            // the inherited reloadPage flag is set. The flag is then cleared, so later loads reuse
            // the list.
            if ((cmbNations.Items.Count == 0) || (reloadPage)) fillNationsCombo();
            reloadPage = false;

            // The int read at ptr plus PlayerStaffOffsets.AddressUsedInGame decides which wrapper
            // is built. It is a PlayerStaff when the value equals the version's PlayerStaffValue,
            // and a plain Player otherwise.
            int tmp = ProcessManager.ReadInt32(ptr + PlayerStaffOffsets.AddressUsedInGame);
            if (tmp == Global.version.MemoryAddresses.PlayerStaffValue)
            {
                currentP = new PlayerStaff(ptr);
            }
            else
            {
                currentP = new Player(ptr);
            }

            // The freeze button label is set to match whether this player is already frozen, so
            // one click toggles the right way.
            if (mainFrm.freezer.Contains(currentP)) btnFreeze.Content = mainFrm.getString("/MainWindow/Freezer/Buttons/Unfreeze/@Name"); else btnFreeze.Content = mainFrm.getString("/MainWindow/Freezer/Buttons/Freeze/@Name");

            startBinding();
            // The three relation buttons are shown only when relations exist, the list is loaded
            // and the player has a contract. These are the same conditions their handlers check.
            if ((currentP.RelationsTotal > 0) && (currentP.HasContract) && (currentP.Relations != null))
            {
                btnMakeCountryGrown.Visibility = Visibility.Visible;
                btnMakeHomeGrown.Visibility = Visibility.Visible;
                btnRegUEFA.Visibility = Visibility.Visible;
            }
            else
            {
                btnMakeCountryGrown.Visibility = Visibility.Collapsed;
                btnMakeHomeGrown.Visibility = Visibility.Collapsed;
                btnRegUEFA.Visibility = Visibility.Collapsed;
            }
        }

        void startBinding()
        {
            try
            {
                // A goalkeeper position rating above 15 opens the goalkeeper attributes. For
                // example, 16 shows them and 15 shows the technical group.
                if (currentP.Positions.Goalkeeper > 15) chkShowGKAttributes.IsChecked = true;
                else chkShowGKAttributes.IsChecked = false;

                // Cleared for every player shown, so save ignores a city picked before this
                // reload.
                changedCity = null;

                txtFirstName.Text = currentP.FirstName;
                // Each name box's MaxLength is set to the current name's length, so typed names
                // cannot grow longer than the stored name. Names changed through the pickers are
                // set from the player and are not bound; save compares them by hand.
                txtFirstName.MaxLength = txtFirstName.Text.Length;
                txtLastName.Text = currentP.LastName;
                txtLastName.MaxLength = txtLastName.Text.Length;
                txtCommonName.Text = currentP.Nickname;
                txtCommonName.MaxLength = txtCommonName.Text.Length;

                // The city box and nation combo are only updated when a value exists. A missing
                // city leaves the previous player's text in the box.
                if (currentP.CityOfBirth != null) txtCityOfBirth.Text = currentP.CityOfBirth.Name;
                if (currentP.Nation != null) cmbNations.SelectedValue = currentP.Nation.ID;
                
                // The #.00 pattern prints no digit before the point for values under 1: 85.123
                // gives "85.12%" and 0.5 gives ".50%".
                txtPotRating.Text = string.Format("{0:#.00}%", currentP.PlayerRating.PotentialRating);
                txtCurRating.Text = string.Format("{0:#.00}%", currentP.PlayerRating.ActualRating);

                // The birth date is shown in the short es-ES form, day first. save parses the box
                // with the same culture, so the pair round-trips.
                txtBorn.Text = currentP.Born.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));

                //Hash Colors
                cmbHairColour.SelectedIndex = 0;
                // The first hair item is selected as a fallback. The loop then selects the
                // rectangle whose Tag, parsed as a byte, equals the HairColour value, and an
                // unmatched colour keeps the fallback.
                for (int i = 0; i < cmbHairColour.Items.Count; i++)
                {
                    Rectangle r = (Rectangle)cmbHairColour.Items[i];
                    byte tmp;

                    if (byte.TryParse((string)r.Tag, out tmp))
                    {
                        if (tmp == (byte)currentP.HairColour)
                        {
                            cmbHairColour.SelectedIndex = i;
                            break;
                        }
                    }
                }

                // Skin tags are one higher than the stored SkinColour. A SkinColour of 3 selects
                // the rectangle tagged "4", and save subtracts 1 again. Unlike hair, there is no
                // fallback selection when nothing matches.
                for (int i = 0; i < cmbSkinColour.Items.Count; i++)
                {
                    Rectangle r = (Rectangle)cmbSkinColour.Items[i];
                    byte tmp;

                    if (byte.TryParse((string)r.Tag, out tmp))
                    {
                        if (tmp == (currentP.SkinColour+1))
                        {
                            cmbSkinColour.SelectedIndex = i;
                            break;
                        }
                    }
                }

                txtUID.Text = currentP.UID + "";

                // The ban and injury boxes are enabled only when the flag is set. The user can
                // therefore clear a ban or injury but never set one, and save writes only false.
                if (currentP.IsBanned)
                {
                    chk_Ban.IsChecked = true;
                    chk_Ban.IsEnabled = true;
                }
                else
                {
                    chk_Ban.IsEnabled = false;
                    chk_Ban.IsChecked = false;
                }

                if (currentP.IsInjured)
                {
                    chk_Injury.IsChecked = true;
                    chk_Injury.IsEnabled = true;
                }
                else
                {
                    chk_Injury.IsEnabled = false;
                    chk_Injury.IsChecked = false;
                }

                if (currentP.DeclaredForNation) chk_DeclaredForNation.IsChecked = true;
                else chk_DeclaredForNation.IsChecked = false;

                DateTime joined = currentP.JoinedCountry;
                int diff;

                // Days since the player joined the country, counted from the in-game date. save
                // turns an edited number back into JoinedCountry by subtracting that many days
                // from the same date.
                txtDaysPassed.Text = (Global.IngameDate.Subtract(joined).Days) + "";
                txtDaysPassed.IsEnabled = true;

                // The label shows PA minus CA, for example 150 − 120 gives "(30)". save recomputes
                // it after pushing the boxes.
                diff = currentP.PA - currentP.CA;
                lblCAPA_Diff.Content = "(" + diff + ")";
                // Each numeric box gets its DataContext set to the object that owns the property,
                // so the binding path is just the property name. SetBinding replaces the binding
                // made for the previous player.
                txtHeight.DataContext = currentP;
                // With the Explicit trigger, typing never updates the player. SaveFields calls
                // UpdateSource on every such binding during save, and that is the only point where
                // box text becomes player data.
                txtHeight.SetBinding(TextBox.TextProperty, new Binding("Height") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtWeight.DataContext = currentP;
                txtWeight.SetBinding(TextBox.TextProperty, new Binding("Weight") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCA.DataContext = currentP;
                txtCA.SetBinding(TextBox.TextProperty, new Binding("CA") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPA.DataContext = currentP;
                txtPA.SetBinding(TextBox.TextProperty, new Binding("PA") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCurrentRep.DataContext = currentP;
                txtCurrentRep.SetBinding(TextBox.TextProperty, new Binding("CurrentReputation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHomeRep.DataContext = currentP;
                txtHomeRep.SetBinding(TextBox.TextProperty, new Binding("HomeReputation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtWorldRep.DataContext = currentP;
                txtWorldRep.SetBinding(TextBox.TextProperty, new Binding("WorldReputation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtIntCaps.DataContext = currentP;
                txtIntCaps.SetBinding(TextBox.TextProperty, new Binding("IntCaps") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtIntGoals.DataContext = currentP;
                txtIntGoals.SetBinding(TextBox.TextProperty, new Binding("IntGoals") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSubCaps.DataContext = currentP;
                txtSubCaps.SetBinding(TextBox.TextProperty, new Binding("U21Caps") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSubGoals.DataContext = currentP;
                txtSubGoals.SetBinding(TextBox.TextProperty, new Binding("U21Goals") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAskValue.DataContext = currentP;
                txtAskValue.SetBinding(TextBox.TextProperty, new Binding("AskValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtJadeness.DataContext = currentP;
                txtJadeness.SetBinding(TextBox.TextProperty, new Binding("Jadeness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtMatchExercice.DataContext = currentP;
                txtMatchExercice.SetBinding(TextBox.TextProperty, new Binding("Condition") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtMorale.DataContext = currentP;
                txtMorale.SetBinding(TextBox.TextProperty, new Binding("Morale") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                lblValueSymb.Content = Common.GetCurrentCurrencySymb();
                lblAskValueSymb.Content = Common.GetCurrentCurrencySymb();

                txtValue.DataContext = currentP;
                txtValue.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFitness.DataContext = currentP;
                txtFitness.SetBinding(TextBox.TextProperty, new Binding("Fitness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Personality boxes bind to the player's PersonalityAttributes object; later
                // groups bind to the physical, technical, mental, hidden and goalkeeper objects
                // the same way.
                txtAdaptability.DataContext = currentP.PersonalityAttributes;
                txtAdaptability.SetBinding(TextBox.TextProperty, new Binding("Adaptability") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAmbition.DataContext = currentP.PersonalityAttributes;
                txtAmbition.SetBinding(TextBox.TextProperty, new Binding("Ambition") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtControversy.DataContext = currentP.PersonalityAttributes;
                txtControversy.SetBinding(TextBox.TextProperty, new Binding("Controversy") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLoyalty.DataContext = currentP.PersonalityAttributes;
                txtLoyalty.SetBinding(TextBox.TextProperty, new Binding("Loyalty") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPressure.DataContext = currentP.PersonalityAttributes;
                txtPressure.SetBinding(TextBox.TextProperty, new Binding("Pressure") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtProfessional.DataContext = currentP.PersonalityAttributes;
                txtProfessional.SetBinding(TextBox.TextProperty, new Binding("Professional") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSportsmanship.DataContext = currentP.PersonalityAttributes;
                txtSportsmanship.SetBinding(TextBox.TextProperty, new Binding("Sportsmanship") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTemperament.DataContext = currentP.PersonalityAttributes;
                txtTemperament.SetBinding(TextBox.TextProperty, new Binding("Temperament") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLeftFoot.DataContext = currentP.PhysicalAttributes;
                txtLeftFoot.SetBinding(TextBox.TextProperty, new Binding("LeftFoot") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtRightFoot.DataContext = currentP.PhysicalAttributes;
                txtRightFoot.SetBinding(TextBox.TextProperty, new Binding("RightFoot") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCrossing.DataContext = currentP.TechnicalAttributes;
                txtCrossing.SetBinding(TextBox.TextProperty, new Binding("Crossing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDribbling.DataContext = currentP.TechnicalAttributes;
                txtDribbling.SetBinding(TextBox.TextProperty, new Binding("Dribbling") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFinishing.DataContext = currentP.TechnicalAttributes;
                txtFinishing.SetBinding(TextBox.TextProperty, new Binding("Finishing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHeading.DataContext = currentP.TechnicalAttributes;
                txtHeading.SetBinding(TextBox.TextProperty, new Binding("Heading") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLongShots.DataContext = currentP.TechnicalAttributes;
                txtLongShots.SetBinding(TextBox.TextProperty, new Binding("LongShots") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtMarking.DataContext = currentP.TechnicalAttributes;
                txtMarking.SetBinding(TextBox.TextProperty, new Binding("Marking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtOffTheBall.DataContext = currentP.MentalAttributes;
                txtOffTheBall.SetBinding(TextBox.TextProperty, new Binding("OffTheBall") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPassing.DataContext = currentP.TechnicalAttributes;
                txtPassing.SetBinding(TextBox.TextProperty, new Binding("Passing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPenalty.DataContext = currentP.TechnicalAttributes;
                txtPenalty.SetBinding(TextBox.TextProperty, new Binding("PenaltyTaking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTackling.DataContext = currentP.TechnicalAttributes;
                txtTackling.SetBinding(TextBox.TextProperty, new Binding("Tackling") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCreativity.DataContext = currentP.MentalAttributes;
                txtCreativity.SetBinding(TextBox.TextProperty, new Binding("Creativity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAnticipation.DataContext = currentP.MentalAttributes;
                txtAnticipation.SetBinding(TextBox.TextProperty, new Binding("Anticipation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDecisions.DataContext = currentP.MentalAttributes;
                txtDecisions.SetBinding(TextBox.TextProperty, new Binding("Decisions") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPositioning.DataContext = currentP.MentalAttributes;
                txtPositioning.SetBinding(TextBox.TextProperty, new Binding("Positioning") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFirstTouch.DataContext = currentP.TechnicalAttributes;
                txtFirstTouch.SetBinding(TextBox.TextProperty, new Binding("FirstTouch") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTechnique.DataContext = currentP.TechnicalAttributes;
                txtTechnique.SetBinding(TextBox.TextProperty, new Binding("Technique") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFlair.DataContext = currentP.MentalAttributes;
                txtFlair.SetBinding(TextBox.TextProperty, new Binding("Flair") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCorner.DataContext = currentP.TechnicalAttributes;
                txtCorner.SetBinding(TextBox.TextProperty, new Binding("Corners") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTeamWork.DataContext = currentP.MentalAttributes;
                txtTeamWork.SetBinding(TextBox.TextProperty, new Binding("Teamwork") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtWorkRate.DataContext = currentP.MentalAttributes;
                txtWorkRate.SetBinding(TextBox.TextProperty, new Binding("Workrate") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLongThrows.DataContext = currentP.TechnicalAttributes;
                txtLongThrows.SetBinding(TextBox.TextProperty, new Binding("Longthrows") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAcceleration.DataContext = currentP.PhysicalAttributes;
                txtAcceleration.SetBinding(TextBox.TextProperty, new Binding("Acceleration") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSetPieces.DataContext = currentP.TechnicalAttributes;
                txtSetPieces.SetBinding(TextBox.TextProperty, new Binding("Freekicks") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStrength.DataContext = currentP.PhysicalAttributes;
                txtStrength.SetBinding(TextBox.TextProperty, new Binding("Strength") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStamia.DataContext = currentP.PhysicalAttributes;
                txtStamia.SetBinding(TextBox.TextProperty, new Binding("Stamina") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPace.DataContext = currentP.PhysicalAttributes;
                txtPace.SetBinding(TextBox.TextProperty, new Binding("Pace") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtJumping.DataContext = currentP.PhysicalAttributes;
                txtJumping.SetBinding(TextBox.TextProperty, new Binding("Jumping") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtInfluence.DataContext = currentP.MentalAttributes;
                txtInfluence.SetBinding(TextBox.TextProperty, new Binding("Influence") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDirtiness.DataContext = currentP.HiddenAttributes;
                txtDirtiness.SetBinding(TextBox.TextProperty, new Binding("Dirtiness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtBalance.DataContext = currentP.PhysicalAttributes;
                txtBalance.SetBinding(TextBox.TextProperty, new Binding("Balance") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtBravery.DataContext = currentP.MentalAttributes;
                txtBravery.SetBinding(TextBox.TextProperty, new Binding("Bravery") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtConsistency.DataContext = currentP.HiddenAttributes;
                txtConsistency.SetBinding(TextBox.TextProperty, new Binding("Consistency") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAggression.DataContext = currentP.MentalAttributes;
                txtAggression.SetBinding(TextBox.TextProperty, new Binding("Aggression") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAgility.DataContext = currentP.PhysicalAttributes;
                txtAgility.SetBinding(TextBox.TextProperty, new Binding("Agility") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtImpMatches.DataContext = currentP.HiddenAttributes;
                txtImpMatches.SetBinding(TextBox.TextProperty, new Binding("ImportantMatches") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtInjuryProne.DataContext = currentP.HiddenAttributes;
                txtInjuryProne.SetBinding(TextBox.TextProperty, new Binding("InjuryProness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                
                txtVersatility.DataContext = currentP.HiddenAttributes;
                txtVersatility.SetBinding(TextBox.TextProperty, new Binding("Versatility") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtNaturalFitness.DataContext = currentP.PhysicalAttributes;
                txtNaturalFitness.SetBinding(TextBox.TextProperty, new Binding("NaturalFitness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDetermination.DataContext = currentP.MentalAttributes;
                txtDetermination.SetBinding(TextBox.TextProperty, new Binding("Determination") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtComposure.DataContext = currentP.MentalAttributes;
                txtComposure.SetBinding(TextBox.TextProperty, new Binding("Composure") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtConcentration.DataContext = currentP.MentalAttributes;
                txtConcentration.SetBinding(TextBox.TextProperty, new Binding("Concentration") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                //GK
                txtAerialAbility.DataContext = currentP.GoalKeeperAttributes;
                // Goalkeeper boxes bind to GoalKeeperAttributes. Their group is shown or hidden by
                // the check box set at the top of this method.
                txtAerialAbility.SetBinding(TextBox.TextProperty, new Binding("AerialAbility") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCommandOfArea.DataContext = currentP.GoalKeeperAttributes;
                txtCommandOfArea.SetBinding(TextBox.TextProperty, new Binding("CommandOfArea") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCommunication.DataContext = currentP.GoalKeeperAttributes;
                txtCommunication.SetBinding(TextBox.TextProperty, new Binding("Communication") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtEccentricity.DataContext = currentP.GoalKeeperAttributes;
                txtEccentricity.SetBinding(TextBox.TextProperty, new Binding("Eccentricity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHandling.DataContext = currentP.GoalKeeperAttributes;
                txtHandling.SetBinding(TextBox.TextProperty, new Binding("Handling") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtKicking.DataContext = currentP.GoalKeeperAttributes;
                txtKicking.SetBinding(TextBox.TextProperty, new Binding("Kicking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtOneOnOnes.DataContext = currentP.GoalKeeperAttributes;
                txtOneOnOnes.SetBinding(TextBox.TextProperty, new Binding("OneOnOnes") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtReflexes.DataContext = currentP.GoalKeeperAttributes;
                txtReflexes.SetBinding(TextBox.TextProperty, new Binding("Reflexes") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtRushingOut.DataContext = currentP.GoalKeeperAttributes;
                txtRushingOut.SetBinding(TextBox.TextProperty, new Binding("RushingOut") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTendencyToPunch.DataContext = currentP.GoalKeeperAttributes;
                txtTendencyToPunch.SetBinding(TextBox.TextProperty, new Binding("TendencyToPunch") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtThrowing.DataContext = currentP.GoalKeeperAttributes;
                txtThrowing.SetBinding(TextBox.TextProperty, new Binding("Throwing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

            }
            catch(Exception t)
            {
                // A failure stops binding at that box. Boxes after it keep whatever they showed
                // for the previous player.
                MessageBox.Show(t.Message);
            }
            finally
            {
                // Colours are recomputed after all boxes are filled, or after the failure, from
                // the text they now hold.
                updateColors();
            }
        }

        private void SaveFields(int depth, DependencyObject obj)
        {
            try
            {
                // Each recursive call has its own try block. A failure in one subtree is reported
                // and logged there, and the parent carries on with its next child.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++) SaveFields(depth + 1, VisualTreeHelper.GetChild(obj, i));
                if (obj is TextBox)
                {
                    BindingExpression bindingExpression = (obj as TextBox).GetBindingExpression(TextBox.TextProperty);
                    // Only text boxes with a binding on Text are pushed. Name, city, date and days
                    // boxes are unbound, and save handles them by hand.
                    if (bindingExpression != null) bindingExpression.UpdateSource();                    
                }
            }
            catch (Exception t)
            {
                MessageBox.Show("An unexpected error occurred in FMRTE  please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR",MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(t);
            }
        }

        public override string save()
        {
            try
            {
                // The player leaves the freezer before any write and is added back at the end. The
                // freezer therefore does not hold the player while the edits are written.
                bool refreeze = false;
                if (mainFrm.freezer.Contains(currentP))
                {
                    mainFrm.freezer.RemPlayer(currentP);
                    refreeze = true;
                }

                // Every bound box on the page is pushed into its source object first, which covers
                // the attribute, reputation, ability, value and body fields.
                SaveFields(0, this);
               
                byte val;
                // Only unticking is written. A box the user cannot tick never sets a ban or
                // injury.
                if (chk_Ban.IsChecked == false) currentP.IsBanned = false;
                if (chk_Injury.IsChecked == false) currentP.IsInjured = false;


                //check difference of name
                if (!txtFirstName.Text.Equals(currentP.FirstName, StringComparison.InvariantCultureIgnoreCase)) currentP.FirstName = txtFirstName.Text;
                // Names are compared ignoring case, so a case-only edit such as "smith" to "Smith"
                // is not written. Any other difference is assigned to the player.
                if (!txtLastName.Text.Equals(currentP.LastName, StringComparison.InvariantCultureIgnoreCase)) currentP.LastName = txtLastName.Text;
                if (!txtCommonName.Text.Equals(currentP.Nickname, StringComparison.InvariantCultureIgnoreCase)) currentP.Nickname = txtCommonName.Text;

                // The selected rectangle's Tag is parsed and reduced by 1 to undo the +1 offset
                // used by startBinding. A Tag that does not parse leaves SkinColour unchanged.
                if ((cmbSkinColour.SelectedValue != null) && (((Rectangle)cmbSkinColour.SelectedValue).Tag != null))
                {
                    if (byte.TryParse((string)((Rectangle)cmbSkinColour.SelectedValue).Tag, out val))
                    {                        
                        val--;
                        currentP.SkinColour = val;
                    }
                }

                if ((cmbHairColour.SelectedValue != null) && (((Rectangle)cmbHairColour.SelectedValue).Tag != null))
                {
                    // Hair tags are stored as they are, cast to HairColour.
                    if (byte.TryParse((string)((Rectangle)cmbHairColour.SelectedValue).Tag, out val)) currentP.HairColour = (HairColour)val;
                }

                //Update difference field
                int diff = currentP.PA - currentP.CA;
                // Reads PA and CA after SaveFields, so the label shows the values just pushed.
                lblCAPA_Diff.Content = "(" + diff + ")";

                if (chk_DeclaredForNation.IsChecked == false) currentP.DeclaredForNation = false;
                else currentP.DeclaredForNation = true;

                DateTime convertedDate;
                // Parsed with the same es-ES culture used for display. Text that does not parse
                // leaves Born unchanged.
                if (DateTime.TryParse(txtBorn.Text, CultureInfo.CreateSpecificCulture("es-ES"), DateTimeStyles.None, out convertedDate)) currentP.Born = convertedDate;
                // Whatever the combo holds is written, so no selection writes a null nation.
                currentP.Nation = (Nation)cmbNations.SelectedItem;
                if (changedCity != null) currentP.CityOfBirth = changedCity;                

                double days;
                // For example, "30" sets JoinedCountry to 30 days before the in-game date. Text
                // that does not parse leaves it unchanged.
                if (double.TryParse(txtDaysPassed.Text, out days)) currentP.JoinedCountry = Global.IngameDate.AddDays(-days);

                // The player's _Rating is reset to null after all writes, as the wonderkid button
                // does after its changes.
                currentP._Rating = null;

                if (refreeze) mainFrm.freezer.AddPlayer(currentP);
                // The returned text is the localised save message for the caller; the catch
                // returns an empty string instead.
                return mainFrm.getString("/MainWindow/PlayerInformation/SaveMessage/@Name");
            }
            catch (Exception t)
            {
                MessageBox.Show("An unexpected error occurred in FMRTE  please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR",MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(t);
                return "";
            }
        }
        #endregion FieldEvents

        /// <summary>
        /// The change-city button is shown only while the pointer is over the city box. The name
        /// boxes below follow the same pattern with their own change buttons.
        /// </summary>
        private void txtCityOfBirth_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeCity.Visibility = Visibility.Visible;
        }

        private void txtCityOfBirth_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeCity.Visibility = Visibility.Collapsed;
        }

        private void FirstName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeFirstName.Visibility = Visibility.Visible;
        }

        private void FirstName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeFirstName.Visibility = Visibility.Collapsed;
        }

        private void LastName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeLastName.Visibility = Visibility.Visible;
        }

        private void LastName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeLastName.Visibility = Visibility.Collapsed;
        }

        private void CommonName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeCommonName.Visibility = Visibility.Visible;
        }

        private void CommonName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeCommonName.Visibility = Visibility.Collapsed;
        }

        private void teste(Player p)
        {
            Type t = p.GoalKeeperAttributes.GetType();
            foreach (PropertyInfo prop in t.GetProperties())
            {
            }
        }

        /// <summary>
        /// Writes the player object, not the boxes, as an XML document: an rss root holding one
        /// Player element with General, Attributes, Positions, NewPositions and PPMs children.
        /// Every value goes into a Value attribute. The file is saved as the last step, so any
        /// failure before that leaves no file.
        /// </summary>
        private void CreatePlayerXMLFile(string fname, Player p)
        {
            try {
                XmlDocument xdoc = new XmlDocument ();

                // Create the root element
                XmlElement rss;
                rss = xdoc.CreateElement("", "rss", "");
                rss.SetAttribute("version", "0.91");
                xdoc.AppendChild(rss);

                XmlElement RSSRoot = xdoc.DocumentElement;

                XmlElement PlayerInfos  = xdoc.CreateElement("Player");
                XmlElement elem  = xdoc.CreateElement("General");

                XmlElement elem1;

                elem1 = xdoc.CreateElement("GameDate");
                // Day, month and year are joined with slashes and no zero padding. The importer
                // does not read this element.
                elem1.SetAttribute("Value", Global.IngameDate.Day +"/"+ Global.IngameDate.Month + "/" + Global.IngameDate.Year);
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("Name");
                elem1.SetAttribute("Value", p.DisplayedName);
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("UID");
                elem1.SetAttribute("Value", p.UID +"" );
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("NationID");
                // A missing nation makes this line throw, which sends the export to the catch
                // block with no file written.
                elem1.SetAttribute("Value", p.Nation.ID +"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("Born");
                // Written as dd-MM-yyyy with the invariant culture, the only layout the importer
                // accepts.
                elem1.SetAttribute("Value", p.Born.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture)  );
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("Age");
                elem1.SetAttribute("Value", p.Age+"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("IntCaps");
                elem1.SetAttribute("Value", p.IntCaps+"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("IntGoals");
                elem1.SetAttribute("Value", p.IntGoals+"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("U21Caps");
                elem1.SetAttribute("Value", p.U21Caps+"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("U21Goals");
                elem1.SetAttribute("Value", p.U21Goals+"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("WorldRep");
                elem1.SetAttribute("Value", p.WorldReputation+"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("HomeRep");
                elem1.SetAttribute("Value", p.HomeReputation+"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("CurrentRep");
                elem1.SetAttribute("Value", p.CurrentReputation+"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("PA");
                elem1.SetAttribute("Value", p.PA+"");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("CA");
                elem1.SetAttribute("Value", p.CA + "");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("Price");
                // The element is named Price but holds AskValue.
                elem1.SetAttribute("Value", "" + p.AskValue);
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("Height");
                elem1.SetAttribute("Value", p.Height + "");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("Weight");
                elem1.SetAttribute("Value", p.Weight + "");
                elem.AppendChild(elem1);

                elem1 = xdoc.CreateElement("PositionsString");
                elem1.SetAttribute("Value", p.Positions.PositionsDesc + "");
                elem.AppendChild(elem1);

                PlayerInfos.AppendChild(elem);

                elem = xdoc.CreateElement("Attributes");
                

                //////GK
                XmlElement  elemX = xdoc.CreateElement(p.GoalKeeperAttributes.GetType().Name);
                // Each attribute group element is named after the runtime type name, and each
                // child after a public property with its value as text. loadXMLFileAux matches
                // parent names such as GoalKeeperAttributes, so files read back only while these
                // type names stay the same.
                Type t = p.GoalKeeperAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    elem1 = xdoc.CreateElement(prop.Name);
                    elem1.SetAttribute("Value", prop.GetValue(p.GoalKeeperAttributes, null) + "");
                    elemX.AppendChild(elem1);
                }
                elem.AppendChild(elemX);

                //////technical
                 elemX = xdoc.CreateElement(p.TechnicalAttributes.GetType().Name);
                  t = p.TechnicalAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    elem1 = xdoc.CreateElement(prop.Name);
                    elem1.SetAttribute("Value", prop.GetValue(p.TechnicalAttributes, null) + "");
                    elemX.AppendChild(elem1);
                }
                elem.AppendChild(elemX);

                ////////mental
                 elemX = xdoc.CreateElement(p.MentalAttributes.GetType().Name);
                  t = p.MentalAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    elem1 = xdoc.CreateElement(prop.Name);
                    elem1.SetAttribute("Value", prop.GetValue(p.MentalAttributes, null) + "");
                    elemX.AppendChild(elem1);
                }
                elem.AppendChild(elemX);

                //////physical
                 elemX = xdoc.CreateElement(p.PhysicalAttributes.GetType().Name);
                  t = p.PhysicalAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    elem1 = xdoc.CreateElement(prop.Name);
                    elem1.SetAttribute("Value", prop.GetValue(p.PhysicalAttributes, null) + "");
                    elemX.AppendChild(elem1);
                }
                elem.AppendChild(elemX);

                ////HIDDDEN
                 elemX = xdoc.CreateElement(p.HiddenAttributes.GetType().Name);
                  t = p.HiddenAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    elem1 = xdoc.CreateElement(prop.Name);
                    elem1.SetAttribute("Value", prop.GetValue(p.HiddenAttributes, null) + "");
                    elemX.AppendChild(elem1);
                }
                elem.AppendChild(elemX);

                ///////persoanlity
                 elemX = xdoc.CreateElement(p.PersonalityAttributes.GetType().Name);
                  t = p.PersonalityAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    elem1 = xdoc.CreateElement(prop.Name);
                    elem1.SetAttribute("Value", prop.GetValue(p.PersonalityAttributes, null) + "");
                    elemX.AppendChild(elem1);
                }
                elem.AppendChild(elemX);
                PlayerInfos.AppendChild(elem);


                ////////positions
                elem = xdoc.CreateElement("Positions");
                  // Positions and NewPositions are written the same way. The importer has no
                  // branch for them, so they are exported but not applied on import.
                  t = p.Positions.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    elem1 = xdoc.CreateElement(prop.Name);
                    elem1.SetAttribute("Value", prop.GetValue(p.Positions, null) + "");
                    elem.AppendChild(elem1);
                }
                PlayerInfos.AppendChild(elem);

                ////////New positions
                 elem = xdoc.CreateElement("NewPositions");
                  t = p.NewPositions.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    elem1 = xdoc.CreateElement(prop.Name);
                    elem1.SetAttribute("Value", prop.GetValue(p.NewPositions, null) + "");
                    elem.AppendChild(elem1);
                }
                PlayerInfos.AppendChild(elem);

                //PPmS
                elem = xdoc.CreateElement("PPMs");

                // The whole PreferedMoves value is stored in PPMVal, and then one element per bit.
                long val = p.PreferedMoves;
                elem1 = xdoc.CreateElement("PPMVal");
                elem1.SetAttribute("Value", "" + val);
                elem.AppendChild(elem1);

                byte[]  bytearr = BitConverter.GetBytes(val);
                var bits = new BitArray(bytearr);

                // Only the low 48 of the 64 bits are written. BitConverter yields the machine's
                // byte order, which on little-endian systems makes bit i of the value equal
                // BitArray index i. A value of 5 gives PPM0 = 1, PPM1 = 0, PPM2 = 1 and 0 for the
                // rest.
                for (int i = 0; i < 48; i++) {
                    elem1 = xdoc.CreateElement("PPM" + (i));
                    int bitval =  i + 1;
                    if (bits[bitval-1])
                    {
                        elem1.SetAttribute("Value", "1");
                    }
                    else elem1.SetAttribute("Value", "0");

                    elem.AppendChild(elem1);
                }
                PlayerInfos.AppendChild(elem);

            RSSRoot.AppendChild(PlayerInfos);

                xdoc.Save(fname);
            }
            catch(Exception u)
            {
                // The error box is queued on the application dispatcher with BeginInvoke, so it
                // appears asynchronously. The exception is written to the error log right away.
                App.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }, null);
                mainFrm.createErrorLog(u);
            }
        }

        /// <summary>
        /// Writes the player object as semicolon-separated sections: each one a title line, a
        /// header row and a value row. Attribute and position sections are built by reflection like
        /// the XML export, with a trailing semicolon on each row.
        /// </summary>
        private void CreatePlayerCSVFile(string fname, Player p)
        {
            StreamWriter strm = null;
            try
            {
                strm = new StreamWriter(fname);
                strm.WriteLine("Personal Information");
                strm.WriteLine("Name;ID;Nation;Born;Height;Weight;Value;Price;Int Caps;Int Goals;Sub Caps;Sub Goals");
                // Unlike the XML export, the birth date uses ToShortDateString, which follows the
                // current culture. Value and AskValue have the currency symbol appended.
                strm.WriteLine( p.DisplayedName + ";" + p.UID + ";" + p.Nation.Name + ";" + p.Born.ToShortDateString() + ";" +
                    p.Height + ";" + p.Weight + ";" + p.Value + Common.GetCurrentCurrencySymb () + ";" + p.AskValue + Common.GetCurrentCurrencySymb () + ";" + p.IntCaps + ";" + p.IntGoals + ";" + p.U21Caps + ";" + p.U21Goals);

                strm.WriteLine("");
                strm.WriteLine("Ability");
                strm.WriteLine("CA;PA;Difference");

                int diff = p.PA - p.CA;

                strm.WriteLine(p.CA + ";" + p.PA + ";" + diff);

                strm.WriteLine("");
                strm.WriteLine("Reputation");
                strm.WriteLine("Home;World;Current");
                strm.WriteLine(p.HomeReputation + ";" + p.WorldReputation + ";" + p.CurrentReputation);

                StringBuilder strvals = new StringBuilder();
                StringBuilder strnames = new StringBuilder();
                Type t;

                strm.WriteLine("");
                strm.WriteLine("GK Attributes");
                t = p.GoalKeeperAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    strvals.Append(prop.GetValue(p.GoalKeeperAttributes, null) + ";" );
                    strnames.Append(prop.Name + ";");
                }
                strm.WriteLine(strnames);
                strm.WriteLine(strvals);

                strvals = new StringBuilder();
                strnames = new StringBuilder();

                strm.WriteLine("");
                strm.WriteLine("Technical Attributes");
                t = p.TechnicalAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    strvals.Append(prop.GetValue(p.TechnicalAttributes, null) + ";");
                    strnames.Append(prop.Name + ";");
                }
                strm.WriteLine(strnames);
                strm.WriteLine(strvals);

                strvals = new StringBuilder();
                strnames = new StringBuilder();
                strm.WriteLine("");
                strm.WriteLine("Mental Attributes");
                t = p.MentalAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    strvals.Append(prop.GetValue(p.MentalAttributes, null) + ";");
                    strnames.Append(prop.Name + ";");
                }
                strm.WriteLine(strnames);
                strm.WriteLine(strvals);

                strvals = new StringBuilder();
                strnames = new StringBuilder();
                strm.WriteLine("");
                strm.WriteLine("Physical Attributes");
                t = p.PhysicalAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    strvals.Append(prop.GetValue(p.PhysicalAttributes, null) + ";");
                    strnames.Append(prop.Name + ";");
                }
                strm.WriteLine(strnames);
                strm.WriteLine(strvals);

                strvals = new StringBuilder();
                strnames = new StringBuilder();
                strm.WriteLine("");
                strm.WriteLine("Hidden Attributes");
                t = p.HiddenAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    strvals.Append(prop.GetValue(p.HiddenAttributes, null) + ";");
                    strnames.Append(prop.Name + ";");
                }
                strm.WriteLine(strnames);
                strm.WriteLine(strvals);

                strvals = new StringBuilder();
                strnames = new StringBuilder();
                strm.WriteLine("");
                strm.WriteLine("Personality Attributes");
                t = p.PersonalityAttributes.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    strvals.Append(prop.GetValue(p.PersonalityAttributes, null) + ";");
                    strnames.Append(prop.Name + ";");
                }
                strm.WriteLine(strnames);
                strm.WriteLine(strvals);

                strvals = new StringBuilder();
                strnames = new StringBuilder();
                strm.WriteLine("");
                strm.WriteLine("Positions");
                t = p.Positions.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    strvals.Append(prop.GetValue(p.Positions, null) + ";");
                    strnames.Append(prop.Name + ";");
                }
                strm.WriteLine(strnames);
                strm.WriteLine(strvals);

                strvals = new StringBuilder();
                strnames = new StringBuilder();
                strm.WriteLine("");
                strm.WriteLine("NewPositions");
                t = p.NewPositions.GetType();
                foreach (PropertyInfo prop in t.GetProperties())
                {
                    strvals.Append(prop.GetValue(p.NewPositions, null) + ";");
                    strnames.Append(prop.Name + ";");
                }
                strm.WriteLine(strnames);
                strm.WriteLine(strvals);

                strvals = null;
                strnames = null;
                strm.Close();
            }
            catch (Exception u)
            {
                App.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }, null);
                mainFrm.createErrorLog(u);
            }
            finally
            {
                // The writer is closed again in finally, so the file handle is released even after
                // an exception.
                if (strm != null) strm.Close();
            }
        }

        /// <summary>
        /// Reads an XML file written by CreatePlayerXMLFile into currentP and then refills the
        /// boxes. The p argument is not read; the importer writes through currentP.
        /// </summary>
        private void loadXMLFile(string fname, Player p)
        {
            try
            {                
                XmlDocument xmldoc = new XmlDocument();
                // With a null XmlResolver, no external DTDs or entities are fetched while the file
                // is loaded.
                xmldoc.XmlResolver = null;
                xmldoc.Load(fname);

                XmlElement RSSRoot = xmldoc.DocumentElement;
                // Each child of the root is handed to the recursive reader, which visits every
                // element below it.
                foreach (XmlNode elem in RSSRoot.ChildNodes)
                {
                    loadXMLFileAux(elem);
                }
                startBinding();
            }
            catch (Exception u)
            {
                App.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }, null);
                mainFrm.createErrorLog(u);
            }
        }

        /// <summary>
        /// Applies every attribute of elem by looking at the parent element's name, and then
        /// recurses into the children. An attribute group parent selects the matching object, a
        /// General parent selects one of the listed fields, and any other parent is read but not
        /// applied. In General, only NationID, Born, caps, goals, reputations, CA, PA, height and
        /// weight are used; Name, UID, Age, Price, GameDate and PositionsString are ignored.
        /// </summary>
        private void loadXMLFileAux(XmlNode elem)
        {
            if (elem.Attributes != null)
            {
                foreach (XmlAttribute attr in elem.Attributes)
                {
                    if (elem.ParentNode != null)
                    {
                        // Looked up with the exact, case-sensitive parent name. A file using
                        // "technicalattributes" passes the case-insensitive checks below, but prop
                        // is null, so no group value is set.
                        PropertyInfo prop = currentP.GetType().GetProperty(elem.ParentNode.Name);
                        object obj = null;
                        if (elem.ParentNode.Name.Equals ("GoalKeeperAttributes",StringComparison.InvariantCultureIgnoreCase)) obj = currentP.GoalKeeperAttributes;
                        else if (elem.ParentNode.Name.Equals("TechnicalAttributes", StringComparison.InvariantCultureIgnoreCase)) obj = currentP.TechnicalAttributes;
                        else if (elem.ParentNode.Name.Equals("MentalAttributes", StringComparison.InvariantCultureIgnoreCase)) obj = currentP.MentalAttributes;
                        else if (elem.ParentNode.Name.Equals("PhysicalAttributes", StringComparison.InvariantCultureIgnoreCase)) obj = currentP.PhysicalAttributes;
                        else if (elem.ParentNode.Name.Equals("HiddenAttributes", StringComparison.InvariantCultureIgnoreCase)) obj = currentP.HiddenAttributes;
                        else if (elem.ParentNode.Name.Equals("PersonalityAttributes", StringComparison.InvariantCultureIgnoreCase)) obj = currentP.PersonalityAttributes;
                        else if (elem.ParentNode.Name.Equals("General", StringComparison.InvariantCultureIgnoreCase))
                        {
                            //Nation
                            if (elem.Name.Equals("NationID", StringComparison.InvariantCultureIgnoreCase))
                            {
                                int ntid;
                                // The nation is replaced by the country with that ID, or by null
                                // when no country has it.
                                if (int.TryParse(attr.Value,out ntid)) currentP.Nation = ObjectManager.Countries.Find(n => n.ID == ntid);
                            }
                            else if (elem.Name.Equals("Born", StringComparison.InvariantCultureIgnoreCase))
                            {
                                DateTime born;
                                // Born must match dd-MM-yyyy, the layout the exporter writes; any
                                // other text leaves it unchanged.
                                if (DateTime.TryParseExact(attr.Value,"dd-MM-yyyy",null, DateTimeStyles.None,out born)) currentP.Born = born;
                            }
                            else if (elem.Name.Equals("IntCaps", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte ic;
                                // Caps and goals must fit a byte and reputations, CA and PA a
                                // short. For example, "300" caps fail to parse and the field keeps
                                // its value.
                                if (byte.TryParse(attr.Value, out ic)) currentP.IntCaps =ic ;
                            }
                            else if (elem.Name.Equals("IntGoals", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte ic;
                                if (byte.TryParse(attr.Value, out ic)) currentP.IntGoals = ic;
                            }
                            else if (elem.Name.Equals("U21Caps", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte ic;
                                if (byte.TryParse(attr.Value, out ic)) currentP.U21Caps = ic;
                            }
                            else if (elem.Name.Equals("U21Goals", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte ic;
                                if (byte.TryParse(attr.Value, out ic)) currentP.U21Goals = ic;
                            }
                            else if (elem.Name.Equals("WorldRep", StringComparison.InvariantCultureIgnoreCase))
                            {
                                short ic;
                                if (short.TryParse(attr.Value, out ic)) currentP.WorldReputation = ic;
                            }
                            else if (elem.Name.Equals("HomeRep", StringComparison.InvariantCultureIgnoreCase))
                            {
                                short ic;
                                if (short.TryParse(attr.Value, out ic)) currentP.HomeReputation = ic;
                            }
                            else if (elem.Name.Equals("CurrentRep", StringComparison.InvariantCultureIgnoreCase))
                            {
                                short ic;
                                if (short.TryParse(attr.Value, out ic)) currentP.CurrentReputation = ic;
                            }
                            else if (elem.Name.Equals("CA", StringComparison.InvariantCultureIgnoreCase))
                            {
                                short ic;
                                if (short.TryParse(attr.Value, out ic)) currentP.CA = ic;
                            }
                            else if (elem.Name.Equals("PA", StringComparison.InvariantCultureIgnoreCase))
                            {
                                short ic;
                                if (short.TryParse(attr.Value, out ic)) currentP.PA = ic;
                            }
                            else if (elem.Name.Equals("Height", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte ic;
                                if (byte.TryParse(attr.Value, out ic)) currentP.Height = ic;
                            }
                            else if (elem.Name.Equals("Weight", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte ic;
                                if (byte.TryParse(attr.Value, out ic)) currentP.Weight = ic;
                            }
                        }

                        // Group values must parse as sbyte, so "150" on a 100 scale is skipped. An
                        // element name the group type lacks makes GetProperty return null and the
                        // call throws; the whole import then ends in loadXMLFile's catch, with the
                        // values read so far already applied.
                        if (((prop != null) && (obj != null)))
                        {
                            sbyte i;
                            if (sbyte.TryParse(attr.Value, out i)) prop.PropertyType.GetProperty(elem.Name).SetValue(obj, i, null);
                        }
                    }
                }
            }
            // Recursion runs after the element's own attributes, so General and each group are
            // reached from the Player element through their children.
            if (elem.HasChildNodes) { foreach (XmlNode cNode in elem.ChildNodes) loadXMLFileAux(cNode); }
        }        

        private void btnUpload_Click(object sender, RoutedEventArgs e)
        {           
            try
            {
                // Opens the site in the default handler for the URL. Any exception is swallowed,
                // so a failure has no visible effect.
                System.Diagnostics.Process.Start("http://www.editor-home.example/");
            }
            catch (Exception) { }
        }

        private void btnCopyID_Click(object sender, RoutedEventArgs e)
        {
            // Copies the UID as decimal text to the clipboard.
            Common.setClipboardText(currentP.UID + "");
        }

        /// <summary>
        /// Regenerates the player with WonderKidGenerator after the shared warning dialog. Unlike
        /// the presets, this changes currentP at once and then refills every box, so unsaved box
        /// edits are lost.
        /// </summary>
        private void btnWonderKid_Click(object sender, RoutedEventArgs e)
        {
            bool proceed = false;
            if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
            {
                wndShowWarning wsw = new wndShowWarning();
                wsw.SetText = mainFrm.getString("/MainWindow/Common/AttributesReplaced/@Name", "This action will replace the attributes of this player, once this is done FMRTE cannot get the old values back.\n\rSo if you want to backup this player attributes, please Export it using the 'Export'\n\rDo you want to continue?"); ;
                wsw.SetBoolText = mainFrm.getString("/MainWindow/Common/DontShowAgain/@Name", "Dont show this message again");
                bool? result = wsw.ShowDialog();
                if ((result.GetValueOrDefault()) && (result.HasValue)) proceed = true;
                
                FMRTE_Framework.Settings.FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wsw.DontShow;
                FMRTE_Framework.Settings.FMRTESettings.Config.Save();
                wsw = null;
            }
            else proceed = true;

            if (proceed)
            {
                // The player is taken out of the freezer for the change and put back only if it
                // was frozen before, the same order save uses.
                bool refreeze = false;
                if (mainFrm.freezer.Contains(currentP))
                {
                    mainFrm.freezer.RemPlayer(currentP);
                    refreeze = true;
                }

                WonderKidGenerator.makeWonderKid(currentP);
                currentP._Rating = null;
                // Called after the rating reset, so the boxes and the rating text show the
                // regenerated player.
                startBinding();

                if (refreeze) mainFrm.freezer.AddPlayer(currentP);
            }
        }

        private void btnFreeze_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Toggles membership in the freezer and sets the button to the action that would
                // undo it. Any exception resets the label to Freeze, whatever the freezer state.
                if (!mainFrm.freezer.Contains(currentP))
                {
                    mainFrm.freezer.AddPlayer(currentP);
                    btnFreeze.Content = mainFrm.getString("/MainWindow/Freezer/Buttons/Unfreeze/@Name");
                }
                else
                {
                    mainFrm.freezer.RemPlayer(currentP);
                    btnFreeze.Content = mainFrm.getString("/MainWindow/Freezer/Buttons/Freeze/@Name");
                }
            }
            catch (Exception)
            {
                btnFreeze.Content = mainFrm.getString("/MainWindow/Freezer/Buttons/Freeze/@Name");
            }
        }

        private void btnUnfreeze_Click(object sender, RoutedEventArgs e)
        {
            // Removes the player from the freezer without updating the freeze button's label.
            mainFrm.freezer.RemPlayer(currentP);
        }

        private void btnExportCSV_Click(object sender, RoutedEventArgs e)
        {
            // No dialog is shown. The relative name makes the CSV land in the process's current
            // directory, named after the player's displayed name.
            CreatePlayerCSVFile(currentP.DisplayedName + ".csv", currentP);
        }

        private void TextBoxColoured_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox)
            {
                if (sender is TextBox)
                {
                    // Recolours the box from its text when it loses focus, so the colour follows
                    // typed values.
                    Common.updateColor((TextBox)sender);
                }
            }
        }

        private void TextBoxColoured_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is TextBox)
            {
                // Fires when startBinding gives the box a new DataContext. startBinding also
                // recolours every group at its end.
                Common.updateColor((TextBox)sender);
            }
        }
    }
}
