/*
 * Shows and edits one player record read from the attached game process. load builds currentP from
 * a pointer, then startBinding fills the controls. Most text boxes get explicit WPF bindings, so
 * their values reach the player only when save calls SaveFields. Names, nation, city, colours,
 * birth date and status flags are copied by hand in both directions. Preset and plus/minus buttons
 * only rewrite text box contents and therefore also take effect on save. Import, wonderkid
 * generation and the name dialogs write to the player directly. Other handlers cover exports,
 * history points, status buttons, the freezer and input filters.
 */
using FMRTE_Framework.Settings;
using FMRTE_Framework;
using FMRTE_Framework.Converters;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.WonderKid_Generator;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.windows;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using System.Windows.Threading;

namespace FMRTE_GUI.Pages
{
    internal partial class player_information : basePage
    {
        #region Données

        /// <summary>
        /// The player being edited. Only load assigns it, and every handler, startBinding and save
        /// read it without a null check, so they rely on load having run first. It holds a
        /// PlayerStaff instead of a Player when the record carries the staff marker checked in
        /// load.
        /// </summary>
        public Player currentP;
        /// <summary>
        /// A birthplace chosen in btnChangeCity_Click but not yet written. save copies it to
        /// currentP.CityOfBirth only when it is non-null. startBinding sets it back to null, so
        /// loading another player or importing a file drops a pending choice.
        /// </summary>
        City changedCity;

        bool alreadyBinded = false;

        #endregion

        #region Constructor

        public player_information()
        {
            try
            {
                // Builds the controls declared in XAML; every named control used in this class
                // exists only after this call.
                InitializeComponent();

                // Leaves the nation combo empty, so the first call to load sees a count of 0 and
                // runs fillNationsCombo.
                cmbNations.Items.Clear();
            }
            catch (Exception ex)
            {
                // A failure while building the page is reported with the exception's message and
                // Source in a message box instead of propagating out of the constructor.
                MessageBox.Show(ex.Message + "\n" + ex.Source);
            }
        }

        #endregion

        /// <summary>
        /// Points the page's "lang" XmlDataProvider resource at the language file named in the
        /// settings, under Data/Language in the application's base directory. Assigning Source
        /// makes the provider reload its document, so bindings against it show strings from the new
        /// file.
        /// </summary>
        public void reloadLang()
        {
            // TryFindResource returns null for a missing key, and the as-cast yields null for a
            // resource of another type; in both cases nothing is reloaded.
            XmlDataProvider xll = this.TryFindResource("lang") as XmlDataProvider;

            if (xll != null)
                xll.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/" + FMRTESettings.Config.Language, UriKind.Absolute);
        }

        #region Miscellaneous

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            
        }

        #endregion

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Swaps the technical group for the goalkeeper group. Hidden, unlike Collapsed, keeps the
        /// element's layout space, so the surrounding layout does not shift. startBinding triggers
        /// this by setting IsChecked for goalkeepers.
        /// </summary>
        private void chkShowGKAttributes_Checked(object sender, RoutedEventArgs e)
        {
            this.grpTechAttributes.Visibility = Visibility.Hidden;
            this.grpGKAttributes.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Reverse of the Checked handler; startBinding triggers it for a non-goalkeeper when the
        /// box was previously checked.
        /// </summary>
        private void chkShowGKAttributes_Unchecked(object sender, RoutedEventArgs e)
        {
            this.grpTechAttributes.Visibility = Visibility.Visible;
            this.grpGKAttributes.Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// Rejects a typed character when Common.PositiveAndNegativeNumbersValidator refuses it at
        /// the current caret index. Setting Handled to true in a preview text event stops the
        /// character from being inserted. Senders that are not text boxes are ignored.
        /// </summary>
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
                return;

            e.Handled = !Common.PositiveAndNegativeNumbersValidator(e.Text,
                 ((TextBox)sender).CaretIndex);

            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Same filter as NumberTextBox_PreviewTextInput, but it uses the positive-only validator,
        /// which is given no caret index.
        /// </summary>
        private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
                return;

            e.Handled = !Common.PositiveOnlyNumbersValidator(e.Text);

            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Walks the visual tree under obj depth-first, visiting children before the node itself.
        /// It adds val to every TextBox whose Text has a binding and whose text parses as an sbyte.
        /// The sum is written back only if it falls in 1..20: with +1, "15" becomes "16" and "20"
        /// stays "20"; with -1, "1" stays "1". Only the text changes here; the bound property is
        /// written later, when save pushes the explicit bindings.
        /// </summary>
        void incAttributes(int depth, DependencyObject obj, sbyte val)
        {
            for (int index = 0; index < VisualTreeHelper.GetChildrenCount(obj); index++)
                incAttributes((depth + 1), VisualTreeHelper.GetChild(obj, index), val);

            if (obj is TextBox)
            {
                BindingExpression bindingExpr = ((TextBox)obj).GetBindingExpression(TextBox.TextProperty);
                // Boxes without a binding on Text, such as the name boxes filled by hand, are
                // skipped, so only values that save will push are touched.
                if (bindingExpr != null)
                {
                    sbyte sbVal;
                    // Text outside -128..127, such as "150", or text with a suffix, such as "180
                    // cm", fails TryParse and is left alone. The compound addition wraps in the
                    // default unchecked context, so "127" + 1 gives -128, which the range test
                    // then rejects.
                    if (sbyte.TryParse(((TextBox)obj).Text, out sbVal))
                    {
                        sbVal += val;

                        if (sbVal >= 1 && sbVal <= 20)
                            ((TextBox)obj).Text = sbVal.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same tree walk as incAttributes but replaces the text of each bound TextBox
        /// with val outright, with no range test. A box is rewritten only if its current text
        /// already parses as an sbyte. For example, "12" becomes val, while "150" or "0 M" keeps
        /// its text.
        /// </summary>
        void setAttributes(int depth, DependencyObject obj, sbyte val)
        {
            for (int index = 0; index < VisualTreeHelper.GetChildrenCount(obj); index++)
                setAttributes((depth + 1), VisualTreeHelper.GetChild(obj, index), val);

            if (obj is TextBox)
            {
                BindingExpression bindingExpr = ((TextBox)obj).GetBindingExpression(TextBox.TextProperty);
                if (bindingExpr != null)
                {
                    sbyte sbVal;
                    if (sbyte.TryParse(((TextBox)obj).Text, out sbVal))
                        ((TextBox)obj).Text = val.ToString();
                }
            }
        }

        /// <summary>
        /// Hands the six attribute groups to Common.updateColors and the two foot boxes to
        /// Common.updateColor. It runs after any change that touches many boxes at once. The
        /// callers place it in finally blocks, so it runs even when the change throws part way
        /// through.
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

        #region BtnAbilities

        /// <summary>
        /// Raises every bound sbyte box in the six groups by one, with incAttributes capping at 20,
        /// and raises CA and PA by one while they are below 200. For example, CA 199 becomes 200
        /// and CA 200 stays 200. A confirmation dialog comes first unless the settings hide it.
        /// Nothing reaches the player until save.
        /// </summary>
        private void btnPlayerPlus_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false;

            try
            {
                // The dialog's DontShow choice is stored and saved through
                // FMRTESettings.Config.Save whether the user confirms or cancels. Only a
                // ShowDialog result of true counts as confirmation. Once the choice hides the
                // dialog, later presses apply at once.
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wndWarning = new wndShowWarning();

                    wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                        "Attributes will be replaced (-)");
                    wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                        "Do you want to see this message again?");

                    if (wndWarning.ShowDialog() == true)
                        ret = true;

                    FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                    FMRTESettings.Config.Save();

                    wndWarning = null;
                }
                else
                    ret = true;

                if (ret)
                {
                    incAttributes(0, this.grpGKAttributes, 1);
                    incAttributes(0, this.grpTechAttributes, 1);
                    incAttributes(0, this.grpPhysical, 1);
                    incAttributes(0, this.grpHidden, 1);
                    incAttributes(0, this.grpMental, 1);
                    incAttributes(0, this.grpPersonality, 1);

                    // CA and PA are parsed as short; text that does not parse, or a value already
                    // at the cap, is left unchanged.
                    short sVal = 0;
                    if (short.TryParse(txtCA.Text, out sVal))
                    {
                        if (sVal < 200)
                        {
                            sVal++;
                            this.txtCA.Text = sVal.ToString();
                        }
                    }

                    if (short.TryParse(txtPA.Text, out sVal))
                    {
                        if (sVal < 200)
                        {
                            sVal++;
                            this.txtPA.Text = sVal.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// Mirror of btnPlayerPlus_Click. Bound attribute boxes drop by one but never below 1, and
        /// CA and PA drop by one while they are above 1, so 2 becomes 1 and 1 stays 1. The
        /// confirmation flow is the same, and nothing is written to the player until save.
        /// </summary>
        private void btnPlayerMinus_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false;

            try
            {
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wndWarning = new wndShowWarning();

                    wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                        "Attributes will be replaced (-)");
                    wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                        "Do you want to see this message again?");

                    if (wndWarning.ShowDialog() == true)
                        ret = true;

                    FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                    FMRTESettings.Config.Save();

                    wndWarning = null;
                }
                else
                    ret = true;

                if (ret)
                {
                    incAttributes(0, this.grpGKAttributes, -1);
                    incAttributes(0, this.grpTechAttributes, -1);
                    incAttributes(0, this.grpPhysical, -1);
                    incAttributes(0, this.grpHidden, -1);
                    incAttributes(0, this.grpMental, -1);
                    incAttributes(0, this.grpPersonality, -1);

                    // The lower bound for CA and PA is 1, just as incAttributes never writes a
                    // value under 1 for attribute boxes.
                    short sVal = 0;
                    if (short.TryParse(txtCA.Text, out sVal))
                    {
                        if (sVal > 1)
                        {
                            sVal--;
                            this.txtCA.Text = sVal.ToString();
                        }
                    }

                    if (short.TryParse(txtPA.Text, out sVal))
                    {
                        if (sVal > 1)
                        {
                            sVal--;
                            this.txtPA.Text = sVal.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Legend preset. setAttributes fills every bound sbyte box in the six groups with one
        /// value. Dirtiness, injury proneness and controversy are then overwritten with a second
        /// value. The three reputation boxes get 99 and CA and PA get 200. As with all presets, the
        /// player changes only when save runs.
        /// </summary>
        private void btnPlayerLegend_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false;

            try
            {
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wndWarning = new wndShowWarning();

                    wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                        "Attributes will be replaced (-)");
                    wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                        "Do you want to see this message again?");

                    if (wndWarning.ShowDialog() == true)
                        ret = true;

                    FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                    FMRTESettings.Config.Save();

                    wndWarning = null;
                }
                else
                    ret = true;

                if (ret)
                {
                    sbyte atr = 0;
                    sbyte atr2 = 0;

                    // An AttributesMultiplier of exactly 1 selects the larger figures, here 100
                    // for attributes and 1 for the overridden ones. Any other multiplier selects
                    // 20 and 1.
                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        atr = 100;
                        atr2 = 1;
                    }
                    else
                    {
                        atr = 20;
                        atr2 = 1;
                    }

                    setAttributes(0, this.grpGKAttributes, atr);
                    setAttributes(0, this.grpTechAttributes, atr);
                    setAttributes(0, this.grpPhysical, atr);
                    setAttributes(0, this.grpHidden, atr);
                    setAttributes(0, this.grpMental, atr);
                    setAttributes(0, this.grpPersonality, atr);

                    // These overrides must come after setAttributes, which would otherwise leave
                    // these boxes at the main value. Unlike setAttributes, they are written
                    // whatever the boxes held before.
                    this.txtDirtiness.Text = atr2.ToString();
                    this.txtInjuryProne.Text = atr2.ToString();
                    this.txtControversy.Text = atr2.ToString();
                    this.txtHomeRep.Text = "99";
                    this.txtCurrentRep.Text = "99";
                    this.txtWorldRep.Text = "99";
                    this.txtCA.Text = "200";
                    this.txtPA.Text = "200";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// World class preset. Attribute boxes get 80, or 16 when the multiplier is not 1. Injury
        /// proneness, controversy and dirtiness get 10 or 2. Reputations become 199, CA 196 and PA
        /// 198.
        /// </summary>
        private void btnPlayerWorldClass_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false;

            try
            {
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wndWarning = new wndShowWarning();

                    wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                        "Attributes will be replaced (-)");
                    wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                        "Do you want to see this message again?");

                    if (wndWarning.ShowDialog() == true)
                        ret = true;

                    FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                    FMRTESettings.Config.Save();

                    wndWarning = null;
                }
                else
                    ret = true;

                if (ret)
                {
                    sbyte atr = 0;
                    sbyte atr2 = 0;

                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        atr = 80;
                        atr2 = 10;
                    }
                    else
                    {
                        atr = 16;
                        atr2 = 2;
                    }

                    setAttributes(0, this.grpGKAttributes, atr);
                    setAttributes(0, this.grpTechAttributes, atr);
                    setAttributes(0, this.grpPhysical, atr);
                    setAttributes(0, this.grpHidden, atr);
                    setAttributes(0, this.grpMental, atr);
                    setAttributes(0, this.grpPersonality, atr);

                    // Written after the group fill so these three keep the second value rather
                    // than the main one.
                    this.txtInjuryProne.Text = atr2.ToString();
                    this.txtControversy.Text = atr2.ToString();
                    this.txtDirtiness.Text = atr2.ToString();
                    this.txtHomeRep.Text = "199";
                    this.txtCurrentRep.Text = "199";
                    this.txtWorldRep.Text = "199";
                    this.txtCA.Text = "196";
                    this.txtPA.Text = "198";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// International preset. Attribute boxes get 70 or 14, and injury proneness, controversy
        /// and dirtiness get 15 or 3. CA becomes 158 and PA 190. Reputation boxes keep their
        /// current text in this preset.
        /// </summary>
        private void btnPlayerInternational_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false;

            try
            {
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wndWarning = new wndShowWarning();

                    wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                        "Attributes will be replaced (-)");
                    wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                        "Do you want to see this message again?");

                    if (wndWarning.ShowDialog() == true)
                        ret = true;

                    FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                    FMRTESettings.Config.Save();

                    wndWarning = null;
                }
                else
                    ret = true;

                if (ret)
                {
                    sbyte atr = 0;
                    sbyte atr2 = 0;

                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        atr = 70;
                        atr2 = 15;
                    }
                    else
                    {
                        atr = 14;
                        atr2 = 3;
                    }

                    setAttributes(0, this.grpGKAttributes, atr);
                    setAttributes(0, this.grpTechAttributes, atr);
                    setAttributes(0, this.grpPhysical, atr);
                    setAttributes(0, this.grpHidden, atr);
                    setAttributes(0, this.grpMental, atr);
                    setAttributes(0, this.grpPersonality, atr);

                    // Applied after the group fill for the same reason as in the other presets:
                    // setAttributes would otherwise overwrite them.
                    this.txtInjuryProne.Text = atr2.ToString();
                    this.txtControversy.Text = atr2.ToString();
                    this.txtDirtiness.Text = atr2.ToString();
                    this.txtCA.Text = "158";
                    this.txtPA.Text = "190";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Pro preset. Attribute boxes get 60 or 12. Injury proneness, controversy, temperament and
        /// dirtiness get 20 or 4. CA becomes 122 and PA 160, and reputations are left as they are.
        /// </summary>
        private void btnPlayerPro_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false;

            try
            {
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wndWarning = new wndShowWarning();

                    wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                        "Attributes will be replaced (-)");
                    wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                        "Do you want to see this message again?");

                    if (wndWarning.ShowDialog() == true)
                        ret = true;

                    FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                    FMRTESettings.Config.Save();

                    wndWarning = null;
                }
                else
                    ret = true;

                if (ret)
                {
                    sbyte atr = 0;
                    sbyte atr2 = 0;

                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        atr = 60;
                        atr2 = 20;
                    }
                    else
                    {
                        atr = 12;
                        atr2 = 4;
                    }

                    setAttributes(0, this.grpGKAttributes, atr);
                    setAttributes(0, this.grpTechAttributes, atr);
                    setAttributes(0, this.grpPhysical, atr);
                    setAttributes(0, this.grpHidden, atr);
                    setAttributes(0, this.grpMental, atr);
                    setAttributes(0, this.grpPersonality, atr);

                    this.txtInjuryProne.Text = atr2.ToString();
                    this.txtControversy.Text = atr2.ToString();
                    // Temperament is overridden in this preset and in the average one, but not in
                    // the higher presets, where it keeps the main value.
                    this.txtTemperament.Text = atr2.ToString();
                    this.txtDirtiness.Text = atr2.ToString();
                    this.txtCA.Text = "122";
                    this.txtPA.Text = "160";
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Average preset. Attribute boxes get 50 or 10, and the same four fields as the pro preset
        /// get 20 or 4. CA becomes 118 and PA 158, and reputations are untouched.
        /// </summary>
        private void btnPlayerAverage_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false;

            try
            {
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wndWarning = new wndShowWarning();

                    wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                        "Attributes will be replaced (-)");
                    wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                        "Do you want to see this message again?");

                    if (wndWarning.ShowDialog() == true)
                        ret = true;

                    FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                    FMRTESettings.Config.Save();

                    wndWarning = null;
                }
                else
                    ret = true;

                if (ret)
                {
                    sbyte atr = 0;
                    sbyte atr2 = 0;

                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                    {
                        atr = 50;
                        atr2 = 20;
                    }
                    else
                    {
                        atr = 10;
                        atr2 = 4;
                    }

                    setAttributes(0, this.grpGKAttributes, atr);
                    setAttributes(0, this.grpTechAttributes, atr);
                    setAttributes(0, this.grpPhysical, atr);
                    setAttributes(0, this.grpHidden, atr);
                    setAttributes(0, this.grpMental, atr);
                    setAttributes(0, this.grpPersonality, atr);

                    this.txtInjuryProne.Text = atr2.ToString();
                    this.txtControversy.Text = atr2.ToString();
                    this.txtTemperament.Text = atr2.ToString();
                    this.txtDirtiness.Text = atr2.ToString();
                    this.txtCA.Text = "118";
                    this.txtPA.Text = "158";

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Poor preset. Follows the same confirm, fill and recolour sequence as the others, then
        /// sets CA to 114 and PA to 118.
        /// </summary>
        private void btnPlayerPoor_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false;

            try
            {
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wndWarning = new wndShowWarning();

                    wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                        "Attributes will be replaced (-)");
                    wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                        "Do you want to see this message again?");

                    if (wndWarning.ShowDialog() == true)
                        ret = true;

                    FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                    FMRTESettings.Config.Save();

                    wndWarning = null;
                }
                else
                    ret = true;

                if (ret)
                {
                    sbyte atr = 0;

                    // This preset sets no override fields, so injury proneness, dirtiness,
                    // controversy and temperament take the same value as every other attribute.
                    // That is 10 or 2 depending on the scale.
                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                        atr = 10;
                    else
                        atr = 2;

                    setAttributes(0, this.grpGKAttributes, atr);
                    setAttributes(0, this.grpTechAttributes, atr);
                    setAttributes(0, this.grpPhysical, atr);
                    setAttributes(0, this.grpHidden, atr);
                    setAttributes(0, this.grpMental, atr);
                    setAttributes(0, this.grpPersonality, atr);

                    // CA and PA are set as plain text, so the plus and minus limits of 1 and 200
                    // do not apply to these preset values.
                    this.txtCA.Text = "114";
                    this.txtPA.Text = "118";
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                updateColors();
            }

        }
        /// <summary>
        /// Very poor preset. Every bound sbyte box gets 5, or 1 when the multiplier is not 1. There
        /// are no per-field overrides, CA becomes 113 and PA 114.
        /// </summary>
        private void btnPlayerVeryPoor_Click(object sender, RoutedEventArgs e)
        {
            bool ret = false;

            try
            {
                if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
                {
                    wndShowWarning wndWarning = new wndShowWarning();

                    wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                        "Attributes will be replaced (-)");
                    wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                        "Do you want to see this message again?");

                    if (wndWarning.ShowDialog() == true)
                        ret = true;

                    FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                    FMRTESettings.Config.Save();

                    wndWarning = null;
                }
                else
                    ret = true;


                if (ret)
                {
                    sbyte atr = 0;

                    if (FMRTESettings.Config.AttributesMultiplier == 1)
                        atr = 5;
                    else
                        atr = 1;

                    setAttributes(0, this.grpGKAttributes, atr);
                    setAttributes(0, this.grpTechAttributes, atr);
                    setAttributes(0, this.grpPhysical, atr);
                    setAttributes(0, this.grpHidden, atr);
                    setAttributes(0, this.grpMental, atr);
                    setAttributes(0, this.grpPersonality, atr);

                    this.txtCA.Text = "113";
                    this.txtPA.Text = "114";

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                updateColors();
            }

        }

        #endregion

        #region btnChangeName

        /// <summary>
        /// Opens the name search dialog in first-name mode. On confirmation with an int result, the
        /// int is assigned to currentP.FirstNameAddress and the box is reloaded from
        /// currentP.FirstName. The player is changed immediately, not at save. Because the box then
        /// equals the player's name, save's comparison leaves it alone. Cancel or any other result
        /// type changes nothing.
        /// </summary>
        private void btnChangeFirstName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var wndSearch = new FMRTE_GUI.windows.wnd_searchNames();

                wndSearch.lblTitle.Content = mainFrm.getString("Funcs.FirstName");
                wndSearch.lblInfo.Content = mainFrm.getString("Funcs.SearchString");
                wndSearch.searchType = wnd_searchNames.SearchType.PlayerFirstName;

                if (wndSearch.ShowDialog() == true)
                {
                    if (wndSearch.returnObj is int)
                    {
                        currentP.FirstNameAddress = (int)wndSearch.returnObj;
                        txtFirstName.Text = currentP.FirstName;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as btnChangeFirstName_Click for the last name: the returned int goes to
        /// LastNameAddress, and the box is refreshed from LastName.
        /// </summary>
        private void btnChangeLastName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var wndSearch = new FMRTE_GUI.windows.wnd_searchNames();

                wndSearch.lblTitle.Content = mainFrm.getString("Funcs.LastName");
                wndSearch.lblInfo.Content = mainFrm.getString("Funcs.SearchString");
                wndSearch.searchType = wnd_searchNames.SearchType.PlayerSecondName;

                if (wndSearch.ShowDialog() == true)
                {
                    if (wndSearch.returnObj is int)
                    {
                        currentP.LastNameAddress = (int)wndSearch.returnObj;
                        txtLastName.Text = currentP.LastName;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Unlike the name buttons, this one does not touch the player. It builds a City from the
        /// returned int, shows its name and keeps it in changedCity. save writes it, and
        /// startBinding or another load discards it.
        /// </summary>
        private void btnChangeCity_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var wndSearch = new FMRTE_GUI.windows.wnd_searchNames();

                wndSearch.lblTitle.Content = mainFrm.getString("Funcs.BirthPlaceP");
                wndSearch.lblInfo.Content = mainFrm.getString("Funcs.SearchString:");
                wndSearch.searchType = wnd_searchNames.SearchType.Cities;

                if (wndSearch.ShowDialog() == true)
                {
                    if (wndSearch.returnObj is int)
                    {
                        changedCity = new City((int)wndSearch.returnObj);
                        txtCityOfBirth.Text = changedCity.Name;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the other name buttons, using NickNameAddress; the box is refreshed from
        /// Nickname.
        /// </summary>
        private void btnChangeCommonName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var wndSearch = new FMRTE_GUI.windows.wnd_searchNames();

                wndSearch.lblTitle.Content = mainFrm.getString("Funcs.CommonName");
                wndSearch.lblInfo.Content = mainFrm.getString("Funcs.SearchString");
                wndSearch.searchType = wnd_searchNames.SearchType.PlayerCommonName;

                if (wndSearch.ShowDialog() == true)
                {
                    if (wndSearch.returnObj is int)
                    {
                        currentP.NickNameAddress = (int)wndSearch.returnObj;
                        txtCommonName.Text = currentP.Nickname;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// A chosen file ending in ".tactic" is parsed by loadXMLFile; any other file goes to
        /// PlayerIO.ReadPlayerAttributes. Both write straight into currentP. startBinding then
        /// reloads every control from the player, replacing unsaved edits in the boxes. EndsWith
        /// here is case-sensitive, so ".TACTIC" takes the PlayerIO path. Cancelling the dialog
        /// changes nothing.
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            string path = string.Empty;

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.FileName = "";

            fileDialog.DefaultExt = ".txt";
            fileDialog.Filter = mainFrm.getString("Funcs.FilterText") +
                "(.xml, .fmrtexml, .rtf, .cs5)|*.xml;*.fmrtexml;*.tactic;*.rtf;*.cs5";
            if (fileDialog.ShowDialog() == true)
            {
                path = fileDialog.FileName;

                if (path.EndsWith(".tactic"))
                    loadXMLFile(path, currentP);
                else
                    PlayerIO.ReadPlayerAttributes(currentP, path);

                startBinding();
            }
        }

        /// <summary>
        /// Suggests the player's displayed name as the file name and writes a .tactic file through
        /// ExportToXML. Import routes that format to loadXMLFile. Exceptions thrown by the dialog
        /// or by the export call are shown and passed to mainFrm.createErrorLog.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var fileDialog = new SaveFileDialog();
                fileDialog.FileName = currentP.DisplayedName;

                fileDialog.DefaultExt = ".tactic";
                fileDialog.Filter = mainFrm.getString("Funcs.FilterText") +
                    "(.tactic)|*.tactic";

                if (fileDialog.ShowDialog() == true)
                {
                    string path = fileDialog.FileName;
                    Exception ex;

                    currentP.ExportToXML(path, out ex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Player Attributes weren't exported!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Saves a history point for currentP at the in-game date. If one already exists for that
        /// player and date, the user is asked first, and No cancels. After saving, the status text
        /// is set only when the application's main window is a mainFrm.
        /// </summary>
        private void btnNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            if (HistoryIO.checkIfPlayerHasHistoryPointAtThisDate(currentP.ID, Global.IngameDate))
            {
                if (MessageBox.Show(mainFrm.getString("Funcs.PlayerHistory.Message"), mainFrm.getString("Funcs.PlayerHistory.Caption"), MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.No)
                    return;
            }
            HistoryIO.SavePlayerHistory(currentP);

            if (Application.Current.MainWindow is mainFrm)
            {
                mainFrm mF = (mainFrm)Application.Current.MainWindow;
                mF.statusLabel.Content = mainFrm.getString("Funcs.PlayerHistory.Suceessful");
            }
        }
        /// <summary>
        /// Registers the player and re-runs updateVisibleButtons so the four status buttons match
        /// the new state. A failure is shown and logged, and the buttons keep their previous
        /// visibility.
        /// </summary>
        private void btnRegUEFA_click(object sender, RoutedEventArgs e)
        {
            try
            {
                currentP.RegisterToUEFA();
                updateVisibleButtons();
            } catch(Exception ex)
            {
                MessageBox.Show("Error: Failure when trying to save the file!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }
        /// <summary>
        /// After MakeCountryGrown, updateVisibleButtons hides this button as soon as IsCountryGrown
        /// reports true. Failures are shown but not logged.
        /// </summary>
        private void btnMakeCountryGrown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.currentP.MakeCountryGrown();
                updateVisibleButtons();
            } catch (Exception)
            {
                MessageBox.Show("Error: Player was not made Country Grown", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Same pattern for home-grown status: the button hides once IsHomeGrown reports true after
        /// the refresh.
        /// </summary>
        private void btnMakeHomeGrown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.currentP.MakeHomeGrown();
                updateVisibleButtons();
            }
            catch (Exception)
            {
                MessageBox.Show("Error: Player was not made Country Grown", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// After the relation is removed, updateVisibleButtons hides this button when no
        /// InternationalWithdrawal relation remains in currentP.Relations.
        /// </summary>
        private void btnRemIntWithdrawal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                currentP.RemoveIntWithdrawal();
                updateVisibleButtons();
            } catch (Exception)
            {
                MessageBox.Show("Error: Player is still unable to play for the National Team !", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reformats a money box on every change. It strips the unit and currency marks, removes
        /// other non-digits except a leading minus, regroups the number and appends " M". The caret
        /// is then moved by however much the text grew or shrank.
        /// </summary>
        private void TextBoxCurrency_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            int caretIndex = textBox.CaretIndex;
            int length = textBox.Text.Length;

            KeyConverter k = new KeyConverter();

            string textTextBox = textBox.Text;

            // Removing the marks first leaves only the number for the digit filter below. It also
            // means a box reformatted by this handler can pass through it again.
            textTextBox = textTextBox.Replace("M", string.Empty);
            textTextBox = textTextBox.Replace(" ", string.Empty);
            textTextBox = textTextBox.Replace("€", string.Empty);
            textTextBox = textTextBox.Replace("£", string.Empty);
            textTextBox = textTextBox.Replace("$", string.Empty);


            // A minus sign is kept only at index 0; any other non-digit, including a decimal
            // point, is removed, so the value stays a whole number.
            for (int i = 0; i <= textTextBox.Length - 1; i++)
            {
                if (!Char.IsDigit(textTextBox[i]))
                {
                    if (i == 0 && textTextBox[i] == '-')
                    {
                        continue;
                    }
                    else
                    {
                        textTextBox = textTextBox.Remove(i, 1);
                    }
                }
            }

            // TryParse leaves d at 0 when the cleaned text does not parse.
            double d = 0;
            double.TryParse(textTextBox, out d);
            if (textTextBox != string.Empty)
            {
                // The format " #,#" puts a literal space first and inserts the current culture's
                // group separators. With comma separators, "1234" becomes " 1,234", and the box
                // then reads " 1,234 M".
                textTextBox = string.Format("{0: #,#}", d);
            }
            else
                textTextBox = "0";

            textBox.Text = textTextBox + " M";
            // The caret shifts by the change in length so it stays next to the digit just typed.
            // Typing 4 after " 123" gives " 1234 M" (7 characters, caret 5). The result " 1,234 M"
            // has 8 characters, so the caret moves to 6, right after the 4.
            int calculateCaret = caretIndex + (textBox.Text.Length - length);

            // When the text shrinks by more than the caret index, the computed index would be
            // negative, so the caret goes to the start instead.
            if (calculateCaret >= 0)
            {
                textBox.CaretIndex = calculateCaret;
            }
            else
                textBox.CaretIndex = 0;

            e.Handled = true;
        }
        /// <summary>
        /// Keeps the height box as whole digits followed by " cm". It strips the unit, deletes
        /// every non-digit (minus signs and decimal points included), shows 0 for an empty result
        /// and restores the caret as the currency handler does. For example, "18a0 cm" becomes "180
        /// cm".
        /// </summary>
        private void TextBoxHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            int caretIndex = textBox.CaretIndex;
            int length = textBox.Text.Length;

            KeyConverter k = new KeyConverter();

            string textTextBox = textBox.Text;
            textTextBox = textTextBox.Replace(" cm", string.Empty);

            for (int i = 0; i <= textTextBox.Length - 1; i++)
            {
                if (!char.IsDigit(textTextBox, i))
                {
                    textTextBox = textTextBox.Remove(i, 1);
                    // Stepping back re-examines the character that slid into position i after
                    // Remove. Without it, "1--8" would lose only one minus: the second minus would
                    // be skipped, leaving "1-8".
                    i--;
                }
            }

            // An emptied box shows "0 cm" rather than the bare unit.
            if (textTextBox == string.Empty)
                textTextBox = "0";

            textBox.Text = textTextBox + " cm";
            int calculateCaret = caretIndex + (textBox.Text.Length - length);

            if (calculateCaret >= 0)
            {
                textBox.CaretIndex = calculateCaret;
            }
            else
                textBox.CaretIndex = 0;

            e.Handled = true;
        }
        /// <summary>
        /// Same filtering as TextBoxHeight_TextChanged, with " kg" as the unit; "7x5 kg" becomes
        /// "75 kg".
        /// </summary>
        private void TextBoxWeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            int caretIndex = textBox.CaretIndex;
            int length = textBox.Text.Length;

            KeyConverter k = new KeyConverter();

            string textTextBox = textBox.Text;
            textTextBox = textTextBox.Replace(" kg", string.Empty);

            for (int i = 0; i <= textTextBox.Length - 1; i++)
            {
                if (!char.IsDigit(textTextBox, i))
                {
                    textTextBox = textTextBox.Remove(i, 1);
                    i--;
                }
            }

            if (textTextBox == string.Empty)
                textTextBox = "0";

            textBox.Text = textTextBox + " kg";
            int calculateCaret = caretIndex + (textBox.Text.Length - length);

            if (calculateCaret >= 0)
            {
                textBox.CaretIndex = calculateCaret;
            }
            else
                textBox.CaretIndex = 0;

            e.Handled = true;
        }

        /// <summary>
        /// Fills the nation combo from ObjectManager.Countries, sorted by name. load calls it on
        /// first use and whenever reloadPage is set.
        /// </summary>
        private void fillNationsCombo()
        {
            //Clean ItemsSource to be able to change the ItemsSource to Count
            this.cmbNations.ItemsSource = null;
            // Items.Clear is allowed only while ItemsSource is null; WPF throws
            // InvalidOperationException otherwise.
            this.cmbNations.Items.Clear();

            //Add cached nations to the ItemsSource
            this.cmbNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            // SelectedValuePath "ID" lets startBinding select a nation by assigning
            // currentP.Nation.ID to SelectedValue. save reads SelectedItem instead and casts it to
            // Nation.
            this.cmbNations.DisplayMemberPath = "Name";
            this.cmbNations.SelectedValuePath = "ID";
        }

        #region Binding Logic

        /// <summary>
        /// Refills the nation list when it is empty or reloadPage is set, then clears reloadPage.
        /// It reads an int at ptr plus PlayerOffsets.AddressUsedInGame. If that int equals the
        /// version's PlayerStaffValue, the record is wrapped as a PlayerStaff, otherwise as a
        /// Player. The freeze caption follows the freezer, then startBinding and
        /// updateVisibleButtons run, both of which need the new currentP.
        /// </summary>
        public override void load(int ptr)
        {
            if (cmbNations.Items.Count == 0 || reloadPage)
                fillNationsCombo();

            reloadPage = false;

            // The int read here is only compared against the version-specific value to choose the
            // wrapper type; it is not kept.
            int ptrT = ProcessManager.ReadInt32(ptr + FMRTE_Framework.Offsets.PlayerOffsets.AddressUsedInGame);

            if (ptrT == Global.version.MemoryAddresses.PlayerStaffValue)
                currentP = new PlayerStaff(ptr);
            else
                currentP = new Player(ptr);

            if (mainFrm.freezer.IsFrozen(currentP))
                btnFreeze.Content = mainFrm.getString("Funcs.Unfreeze");
            else
                btnFreeze.Content = mainFrm.getString("Funcs.Freeze");

            startBinding();
            updateVisibleButtons();

        }

        void startBinding()
        {
            try
            {
                // A goalkeeper position rating above 15 switches the page to goalkeeper
                // attributes; 15 or lower shows technical ones. IsChecked raises Checked or
                // Unchecked only when the value actually changes.
                if (currentP.Positions.Goalkeeper > 15)
                {
                    chkShowGKAttributes.IsChecked = true;
                }
                else
                {
                    chkShowGKAttributes.IsChecked = false;
                }
                // Clears any city chosen for the previous player, so save cannot write it onto
                // this one.
                changedCity = null;

                txtFirstName.Text = currentP.FirstName;
                // MaxLength equal to the loaded length stops the user typing a longer name. It
                // limits typing only, not text assigned in code, such as the search dialogs'
                // results.
                txtFirstName.MaxLength = txtFirstName.Text.Length;

                txtLastName.Text = currentP.LastName;
                txtLastName.MaxLength = txtLastName.Text.Length;

                txtCommonName.Text = currentP.Nickname;
                txtCommonName.MaxLength = txtCommonName.Text.Length;

                if (currentP.CityOfBirth != null)
                {
                    txtCityOfBirth.Text = currentP.CityOfBirth.Name;
                }

                // A nation is selected only when the player has one; an ID missing from the
                // combo's list leaves no item selected.
                if (currentP.Nation != null)
                {
                    this.cmbNations.SelectedValue = currentP.Nation.ID;
                }

                // Ratings are shown with two decimals; for example, 3.456 becomes "3.46".
                this.txtPotRating.Text = string.Format("{0:0.00}", currentP.PlayerRating.PotentialRating);
                this.txtCurRating.Text = string.Format("{0:0.00}", currentP.PlayerRating.ActualRating);

                DateTime date = currentP.Born;
                // The birth date is shown as day.month.year, and save parses it back with the same
                // culture object.
                this.txtBorn.Text = date.ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("en-UK"));

                // Hair colour starts at the first item, so a value that no item's Tag matches
                // shows that item. Each item's Tag holds the stored number as a string.
                cmbHairColour.SelectedIndex = 0;
                for (int i = 0; i < cmbHairColour.Items.Count; i++)  // try to find the value in the list
                {
                    Rectangle t = (Rectangle)this.cmbHairColour.Items[i];
                    byte temp;
                    if (Byte.TryParse((string)t.Tag, out temp))
                    {
                        if (temp == currentP.HairColour)
                        {
                            this.cmbHairColour.SelectedIndex = i;
                            break;
                        }
                    }
                }

                for (int i = 0; i < cmbSkinColour.Items.Count; i++)  // try to find the value in the list
                {
                    Rectangle t = (Rectangle)this.cmbSkinColour.Items[i];
                    byte temp;
                    if (Byte.TryParse((string)t.Tag, out temp))
                    {
                        // Skin colour tags are one higher than the stored value: SkinColour 2
                        // selects the item tagged "3", and save subtracts 1 again.
                        if (temp == currentP.SkinColour + 1)
                        {
                            this.cmbSkinColour.SelectedIndex = i;
                            break;
                        }
                    }
                }

                txtUID.Text = currentP.ID.ToString();

                // The ban box is enabled only when the player is banned, so the user can clear a
                // ban but not add one. save writes false when the box is unchecked and never
                // writes true. The injury box below follows the same rule.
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

                if (currentP.DeclaredForNation)
                    chk_DeclaredForNation.IsChecked = true;
                else
                    chk_DeclaredForNation.IsChecked = false;

                txtDaysPassed.Text = string.Empty;
                txtDaysPassed.IsEnabled = false;

                // DaysInCountry of -1 leaves the box blank and disabled, and save writes the box
                // back only while it is enabled.
                short sVal = currentP.DaysInCountry;

                if (sVal != -1)
                {
                    txtDaysPassed.Text = sVal.ToString();
                    txtDaysPassed.IsEnabled = true;
                }

                // For example, PA 170 and CA 140 show "CA/PA Diff.: 30 points"; save recomputes
                // this after writing.
                int val = currentP.PA - currentP.CA;
                this.lblCAPA_Diff.Content = "CA/PA Diff.: " + val + " points";

                // Each box gets the object that owns its property as DataContext and an Explicit
                // binding. The box shows the property's value at once, but edits reach the object
                // only when SaveFields calls UpdateSource. Calling SetBinding again on a later
                // load replaces the previous binding, so the boxes follow the new player.
                txtHeight.DataContext = this.currentP;
                txtHeight.SetBinding(TextBox.TextProperty, new Binding("Height") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtWeight.DataContext = this.currentP;
                txtWeight.SetBinding(TextBox.TextProperty, new Binding("Weight") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCA.DataContext = this.currentP;
                txtCA.SetBinding(TextBox.TextProperty, new Binding("CA") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPA.DataContext = this.currentP;
                txtPA.SetBinding(TextBox.TextProperty, new Binding("PA") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCurrentRep.DataContext = this.currentP;
                txtCurrentRep.SetBinding(TextBox.TextProperty, new Binding("CurrentReputation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHomeRep.DataContext = this.currentP;
                txtHomeRep.SetBinding(TextBox.TextProperty, new Binding("HomeReputation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtWorldRep.DataContext = this.currentP;
                txtWorldRep.SetBinding(TextBox.TextProperty, new Binding("WorldReputation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                /*National Team*/
                txtIntCaps.DataContext = this.currentP;
                txtIntCaps.SetBinding(TextBox.TextProperty, new Binding("IntCaps") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtIntGoals.DataContext = this.currentP;
                txtIntGoals.SetBinding(TextBox.TextProperty, new Binding("IntGoals") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSubCaps.DataContext = this.currentP;
                txtSubCaps.SetBinding(TextBox.TextProperty, new Binding("U21Caps") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSubGoals.DataContext = this.currentP;
                txtSubGoals.SetBinding(TextBox.TextProperty, new Binding("U21Goals") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                /*Salary and other stuff*/
                txtAskValue.DataContext = this.currentP;
                txtAskValue.SetBinding(TextBox.TextProperty, new Binding("AskValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtJadeness.DataContext = this.currentP;
                txtJadeness.SetBinding(TextBox.TextProperty, new Binding("Jadeness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtMatchExercice.DataContext = this.currentP;
                txtMatchExercice.SetBinding(TextBox.TextProperty, new Binding("Condition") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtMorale.DataContext = this.currentP;
                txtMorale.SetBinding(TextBox.TextProperty, new Binding("Morale") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Both money boxes show the symbol returned by
                // CurrencyConverter.GetCurrentCurrencySymb(false) in labels beside them.
                lblValueSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                lblAskValueSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);

                txtValue.DataContext = this.currentP;
                txtValue.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFitness.DataContext = this.currentP;
                txtFitness.SetBinding(TextBox.TextProperty, new Binding("Fitness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // From here, DataContext is one of the player's attribute objects, so each path
                // names a property of that object rather than of Player. The object chosen for a
                // box decides where save writes its value.
                txtAdaptability.DataContext = this.currentP.PersonalityAttributes;
                txtAdaptability.SetBinding(TextBox.TextProperty, new Binding("Adaptability") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAmbition.DataContext = this.currentP.PersonalityAttributes;
                txtAmbition.SetBinding(TextBox.TextProperty, new Binding("Ambition") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtControversy.DataContext = this.currentP.PersonalityAttributes;
                txtControversy.SetBinding(TextBox.TextProperty, new Binding("Controversy") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLoyalty.DataContext = this.currentP.PersonalityAttributes;
                txtLoyalty.SetBinding(TextBox.TextProperty, new Binding("Loyalty") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPressure.DataContext = this.currentP.PersonalityAttributes;
                txtPressure.SetBinding(TextBox.TextProperty, new Binding("Pressure") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtProfessional.DataContext = this.currentP.PersonalityAttributes;
                txtProfessional.SetBinding(TextBox.TextProperty, new Binding("Professionalism") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSportsmanship.DataContext = this.currentP.PersonalityAttributes;
                txtSportsmanship.SetBinding(TextBox.TextProperty, new Binding("Sportsmanship") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTemperament.DataContext = this.currentP.PersonalityAttributes;
                txtTemperament.SetBinding(TextBox.TextProperty, new Binding("Temperament") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });


                txtLeftFoot.DataContext = this.currentP.PhysicalAttributes;
                txtLeftFoot.SetBinding(TextBox.TextProperty, new Binding("LeftFoot") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtRightFoot.DataContext = this.currentP.PhysicalAttributes;
                txtRightFoot.SetBinding(TextBox.TextProperty, new Binding("RightFoot") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });


                txtCrossing.DataContext = this.currentP.TechnicalAttributes;
                txtCrossing.SetBinding(TextBox.TextProperty, new Binding("Crossing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDribbling.DataContext = this.currentP.TechnicalAttributes;
                txtDribbling.SetBinding(TextBox.TextProperty, new Binding("Dribbling") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFinishing.DataContext = this.currentP.TechnicalAttributes;
                txtFinishing.SetBinding(TextBox.TextProperty, new Binding("Finishing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHeading.DataContext = this.currentP.TechnicalAttributes;
                txtHeading.SetBinding(TextBox.TextProperty, new Binding("Heading") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLongShots.DataContext = this.currentP.TechnicalAttributes;
                txtLongShots.SetBinding(TextBox.TextProperty, new Binding("LongShots") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtMarking.DataContext = this.currentP.TechnicalAttributes;
                txtMarking.SetBinding(TextBox.TextProperty, new Binding("Marking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtOffTheBall.DataContext = this.currentP.MentalAttributes;
                txtOffTheBall.SetBinding(TextBox.TextProperty, new Binding("OffTheBall") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPassing.DataContext = this.currentP.TechnicalAttributes;
                txtPassing.SetBinding(TextBox.TextProperty, new Binding("Passing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPenalty.DataContext = this.currentP.TechnicalAttributes;
                txtPenalty.SetBinding(TextBox.TextProperty, new Binding("PenaltyTaking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTackling.DataContext = this.currentP.TechnicalAttributes;
                txtTackling.SetBinding(TextBox.TextProperty, new Binding("Tackling") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });


                txtCreativity.DataContext = this.currentP.MentalAttributes;
                txtCreativity.SetBinding(TextBox.TextProperty, new Binding("Creativity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAnticipation.DataContext = this.currentP.MentalAttributes;
                txtAnticipation.SetBinding(TextBox.TextProperty, new Binding("Anticipation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDecisions.DataContext = this.currentP.MentalAttributes;
                txtDecisions.SetBinding(TextBox.TextProperty, new Binding("Decisions") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPositioning.DataContext = this.currentP.MentalAttributes;
                txtPositioning.SetBinding(TextBox.TextProperty, new Binding("Positioning") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFirstTouch.DataContext = this.currentP.TechnicalAttributes;
                txtFirstTouch.SetBinding(TextBox.TextProperty, new Binding("FirstTouch") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTechnique.DataContext = this.currentP.TechnicalAttributes;
                txtTechnique.SetBinding(TextBox.TextProperty, new Binding("Technique") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFlair.DataContext = this.currentP.MentalAttributes;
                txtFlair.SetBinding(TextBox.TextProperty, new Binding("Flair") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCorner.DataContext = this.currentP.TechnicalAttributes;
                txtCorner.SetBinding(TextBox.TextProperty, new Binding("Corners") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTeamWork.DataContext = this.currentP.MentalAttributes;
                txtTeamWork.SetBinding(TextBox.TextProperty, new Binding("Teamwork") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtWorkRate.DataContext = this.currentP.MentalAttributes;
                txtWorkRate.SetBinding(TextBox.TextProperty, new Binding("Workrate") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLongThrows.DataContext = this.currentP.TechnicalAttributes;
                txtLongThrows.SetBinding(TextBox.TextProperty, new Binding("Longthrows") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });


                txtAcceleration.DataContext = this.currentP.PhysicalAttributes;
                txtAcceleration.SetBinding(TextBox.TextProperty, new Binding("Acceleration") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSetPieces.DataContext = this.currentP.TechnicalAttributes;
                txtSetPieces.SetBinding(TextBox.TextProperty, new Binding("Freekicks") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStrength.DataContext = this.currentP.PhysicalAttributes;
                txtStrength.SetBinding(TextBox.TextProperty, new Binding("Strength") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStamia.DataContext = this.currentP.PhysicalAttributes;
                txtStamia.SetBinding(TextBox.TextProperty, new Binding("Stamina") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPace.DataContext = this.currentP.PhysicalAttributes;
                txtPace.SetBinding(TextBox.TextProperty, new Binding("Pace") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtJumping.DataContext = this.currentP.PhysicalAttributes;
                txtJumping.SetBinding(TextBox.TextProperty, new Binding("Jumping") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtInfluence.DataContext = this.currentP.MentalAttributes;
                txtInfluence.SetBinding(TextBox.TextProperty, new Binding("Influence") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });


                txtDirtiness.DataContext = this.currentP.HiddenAttributes;
                txtDirtiness.SetBinding(TextBox.TextProperty, new Binding("Dirtiness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtBalance.DataContext = this.currentP.PhysicalAttributes;
                txtBalance.SetBinding(TextBox.TextProperty, new Binding("Balance") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtBravery.DataContext = this.currentP.MentalAttributes;
                txtBravery.SetBinding(TextBox.TextProperty, new Binding("Bravery") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtConsistency.DataContext = this.currentP.HiddenAttributes;
                txtConsistency.SetBinding(TextBox.TextProperty, new Binding("Consistency") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAggression.DataContext = this.currentP.MentalAttributes;
                txtAggression.SetBinding(TextBox.TextProperty, new Binding("Aggression") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAgility.DataContext = this.currentP.PhysicalAttributes;
                txtAgility.SetBinding(TextBox.TextProperty, new Binding("Agility") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtImpMatches.DataContext = this.currentP.HiddenAttributes;
                txtImpMatches.SetBinding(TextBox.TextProperty, new Binding("ImportantMatches") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtInjuryProne.DataContext = this.currentP.HiddenAttributes;
                txtInjuryProne.SetBinding(TextBox.TextProperty, new Binding("InjuryProness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtVersatility.DataContext = this.currentP.HiddenAttributes;
                txtVersatility.SetBinding(TextBox.TextProperty, new Binding("Versatility") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtNaturalFitness.DataContext = this.currentP.PhysicalAttributes;
                txtNaturalFitness.SetBinding(TextBox.TextProperty, new Binding("NaturalFitness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDetermination.DataContext = this.currentP.MentalAttributes;
                txtDetermination.SetBinding(TextBox.TextProperty, new Binding("Determination") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtComposure.DataContext = this.currentP.MentalAttributes;
                txtComposure.SetBinding(TextBox.TextProperty, new Binding("Composure") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtConcentration.DataContext = this.currentP.MentalAttributes;
                txtConcentration.SetBinding(TextBox.TextProperty, new Binding("Concentration") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });


                // Goalkeeper boxes are bound for every player, whichever group the checkbox shows,
                // so save pushes them too.
                txtAerialAbility.DataContext = this.currentP.GoalKeeperAttributes;
                txtAerialAbility.SetBinding(TextBox.TextProperty, new Binding("AerialAbility") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCommandOfArea.DataContext = this.currentP.GoalKeeperAttributes;
                txtCommandOfArea.SetBinding(TextBox.TextProperty, new Binding("CommandOfArea") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCommunication.DataContext = this.currentP.GoalKeeperAttributes;
                txtCommunication.SetBinding(TextBox.TextProperty, new Binding("Communication") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtEccentricity.DataContext = this.currentP.GoalKeeperAttributes;
                txtEccentricity.SetBinding(TextBox.TextProperty, new Binding("Eccentricity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHandling.DataContext = this.currentP.GoalKeeperAttributes;
                txtHandling.SetBinding(TextBox.TextProperty, new Binding("Handling") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtKicking.DataContext = this.currentP.GoalKeeperAttributes;
                txtKicking.SetBinding(TextBox.TextProperty, new Binding("Kicking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtOneOnOnes.DataContext = this.currentP.GoalKeeperAttributes;
                txtOneOnOnes.SetBinding(TextBox.TextProperty, new Binding("OneOnOnes") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtReflexes.DataContext = this.currentP.GoalKeeperAttributes;
                txtReflexes.SetBinding(TextBox.TextProperty, new Binding("Reflexes") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtRushingOut.DataContext = this.currentP.GoalKeeperAttributes;
                txtRushingOut.SetBinding(TextBox.TextProperty, new Binding("RushingOut") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTendencyToPunch.DataContext = this.currentP.GoalKeeperAttributes;
                txtTendencyToPunch.SetBinding(TextBox.TextProperty, new Binding("TendencyToPunch") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtThrowing.DataContext = this.currentP.GoalKeeperAttributes;
                txtThrowing.SetBinding(TextBox.TextProperty, new Binding("Throwing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Recolours after binding, including when a step above threw and the remaining
                // boxes still show the previous player's values.
                updateColors();
            }
        }

        /// <summary>
        /// Walks the visual tree under obj and calls UpdateSource on every TextBox Text binding,
        /// copying box contents into the bound properties. Each recursion level catches its own
        /// exceptions. A failing node therefore shows the error and logs it, and its parent's loop
        /// carries on with the remaining siblings.
        /// </summary>
        void SaveFields(int depth, DependencyObject obj)
        {
            try
            {
                for (int index = 0; index < VisualTreeHelper.GetChildrenCount(obj); index++)
                    SaveFields((depth + 1), VisualTreeHelper.GetChild(obj, index));

                if (obj is TextBox)
                {
                    BindingExpression bindingExpr = ((TextBox)obj).GetBindingExpression(TextBox.TextProperty);
                    if (bindingExpr != null)
                    {
                        bindingExpr.UpdateSource();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Failure when trying to save the file!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Writes every edit back to currentP in a fixed order. It removes the player from the
        /// freezer, pushes all bindings, copies the hand-managed fields, clears _Rating and re-adds
        /// the player to the freezer if it was there. It returns the localized saved message, or an
        /// empty string after a failure that was shown and logged.
        /// </summary>
        public override string save()
        {
            string ret;
            bool bRefreeze = false;
            try
            {
                // The freezer entry is removed only for the duration of the writes and restored
                // only when it existed before.
                if (mainFrm.freezer.IsFrozen(currentP))
                {
                    mainFrm.freezer.RemovePlayer(currentP);
                    bRefreeze = true;
                }

                SaveFields(0, this);

                // Only an unchecked box writes, and only false; see startBinding for why these
                // boxes can only be cleared.
                if (chk_Ban.IsChecked == false)
                    currentP.IsBanned = false;

                if (chk_Injury.IsChecked == false)
                    currentP.IsInjured = false;

                // The comparison is case-sensitive, so an edit that only changes letter case is
                // written too.
                if (!txtFirstName.Text.Equals(currentP.FirstName, StringComparison.Ordinal))
                    currentP.FirstName = this.txtFirstName.Text;

                if (!txtLastName.Text.Equals(currentP.LastName, StringComparison.Ordinal))
                    currentP.LastName = this.txtLastName.Text;

                if (!txtCommonName.Text.Equals(currentP.Nickname, StringComparison.Ordinal))
                    currentP.Nickname = this.txtCommonName.Text;

                // SelectedValue is cast to the Rectangle item, and its Tag is parsed as a byte; a
                // missing selection or tag leaves the colour unchanged.
                if (cmbSkinColour.SelectedValue != null && ((Rectangle)cmbSkinColour.SelectedValue).Tag != null)
                {
                    byte val;
                    if (byte.TryParse((string)((Rectangle)cmbSkinColour.SelectedValue).Tag, out val))
                    {
                        // Undoes the +1 offset applied in startBinding; tag "3" stores 2.
                        val -= 1;
                        currentP.SkinColour = val;
                    }
                }

                if (cmbHairColour.SelectedValue != null && ((Rectangle)cmbHairColour.SelectedValue).Tag != null)
                {
                    byte val;
                    if (byte.TryParse((string)((Rectangle)cmbHairColour.SelectedValue).Tag, out val))
                    {
                        currentP.HairColour = val;
                    }
                }

                // Recomputed after SaveFields has pushed CA and PA, so the label reflects the
                // values just written.
                int valCapa = currentP.PA - currentP.CA;
                this.lblCAPA_Diff.Content = "CA/PA Diff.: " + valCapa + " points";

                // An indeterminate (null) IsChecked falls into the else branch and writes true,
                // since only false equals false.
                if (this.chk_DeclaredForNation.IsChecked == false)
                    currentP.DeclaredForNation = false;
                else
                    currentP.DeclaredForNation = true;


                DateTime dt;
                // Text that does not parse as a date, such as "31.02.2000", leaves Born unchanged.
                if (DateTime.TryParse(txtBorn.Text, CultureInfo.CreateSpecificCulture("en-UK"), DateTimeStyles.None, out dt))
                {
                    currentP.Born = dt;
                }

                // SelectedItem is cast straight to Nation, so with no selection the player's
                // nation is set to null.
                currentP.Nation = (Nation)this.cmbNations.SelectedItem;

                if (changedCity != null)
                    currentP.CityOfBirth = changedCity;

                // The days box is written only while enabled, which startBinding allows only when
                // DaysInCountry was not -1, and only when the text parses as a short.
                short sTmp = 0;
                if (txtDaysPassed.IsEnabled && short.TryParse(txtDaysPassed.Text, out sTmp))
                    currentP.DaysInCountry = sTmp;
                // Cleared after all writes, as btnWonderKid_Click also does after changing
                // attributes.
                currentP._Rating = null;

                if (bRefreeze)
                    mainFrm.freezer.AddPlayer(currentP);

                ret = mainFrm.getString("Funcs.PlayerSaved");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Failure when trying to save the file!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
                ret = string.Empty;
            }

            return ret;
        }

        /// <summary>
        /// The change-city button appears only while the pointer is over the city box. Collapsed
        /// removes it from layout when the pointer leaves.
        /// </summary>
        private void txtCityOfBirth_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.btnChangeCity.Visibility = Visibility.Visible;
        }

        private void txtCityOfBirth_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.btnChangeCity.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Same hover behaviour for the first-name change button.
        /// </summary>
        private void FirstName_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.btnChangeFirstName.Visibility = Visibility.Visible;
        }

        private void FirstName_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.btnChangeFirstName.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Same hover behaviour for the last-name change button.
        /// </summary>
        private void LastName_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.btnChangeLastName.Visibility = Visibility.Visible;
        }

        private void LastName_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.btnChangeLastName.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Same hover behaviour for the common-name change button.
        /// </summary>
        private void CommonName_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.btnChangeCommonName.Visibility = Visibility.Visible;
        }

        private void CommonName_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.btnChangeCommonName.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region Exporting Player's Attributes

        /// <summary>
        /// Loads the XML file, hands each child of the root to loadXMLFileAux, which writes into
        /// currentP, and then rebinds the controls. Values applied before a failure stay in the
        /// player. The error is logged at once, while the message box is queued on the dispatcher
        /// and appears after the current handler returns.
        /// </summary>
        void loadXMLFile(string fname, Player p)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fname);

                XmlElement root = doc.DocumentElement;

                foreach (XmlNode elem in root.ChildNodes)
                {
                    loadXMLFileAux(elem);
                }

                startBinding();
            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {
                    MessageBox.Show("An error ocurred while loading attributes. Check if the file is correct!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Walks the XML tree recursively. For each attribute of an element, the parent element's
        /// name decides the target. Under one of the six attribute-group elements, the element name
        /// is the property to set, and the attribute value is parsed as an sbyte. Under "aPlayer",
        /// a fixed set of element names maps to player fields. Other parents are ignored. Every
        /// attribute of an element is applied in turn, so a later one overwrites an earlier one.
        /// </summary>
        void loadXMLFileAux(XmlNode elem)
        {
            if (elem.Attributes != null)
            {
                foreach (XmlAttribute a in elem.Attributes)
                {
                    if (elem.ParentNode != null)
                    {
                        // pi is the Player property whose name equals the parent element's name,
                        // for example TechnicalAttributes; it is null when no property has that
                        // exact name, and then the group write below is skipped.
                        PropertyInfo pi = currentP.GetType().GetProperty(elem.ParentNode.Name);
                        object obj = null;

                        //go in player
                        if (elem.ParentNode.Name.Equals("GoalKeeperAttributes", StringComparison.InvariantCultureIgnoreCase))
                            obj = currentP.GoalKeeperAttributes;
                        else if (elem.ParentNode.Name.Equals("TechnicalAttributes", StringComparison.InvariantCultureIgnoreCase))
                            obj = currentP.TechnicalAttributes;
                        else if (elem.ParentNode.Name.Equals("MentalAttributes", StringComparison.InvariantCultureIgnoreCase))
                            obj = currentP.MentalAttributes;
                        else if (elem.ParentNode.Name.Equals("PhysicalAttributes", StringComparison.InvariantCultureIgnoreCase))
                            obj = currentP.PhysicalAttributes;
                        else if (elem.ParentNode.Name.Equals("HiddenAttributes", StringComparison.InvariantCultureIgnoreCase))
                            obj = currentP.HiddenAttributes;
                        else if (elem.ParentNode.Name.Equals("PersonalityAttributes", StringComparison.InvariantCultureIgnoreCase))
                            obj = currentP.PersonalityAttributes;
                        else if (elem.ParentNode.Name.Equals("aPlayer", StringComparison.InvariantCultureIgnoreCase))
                        {
                            //go in player base
                            if (elem.Name.Equals("ClubID", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The ClubID value is parsed as an int and looked up in
                                // ObjectManager.Countries by ID; the country found is assigned to
                                // Nation.
                                int temp;
                                if (int.TryParse(a.Value, out temp))
                                    currentP.Nation =  ObjectManager.Countries.Find(n => (n.ID == temp));
                            }
                            else if (elem.Name.Equals("DOB", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // DOB must match "yyyy-MM-dd HH:mm" exactly, for example
                                // "1990-05-17 00:00"; any other form is skipped and Born keeps its
                                // value.
                                DateTime dateOfBirth;
                                if (DateTime.TryParseExact(a.Value, "yyyy-MM-dd HH:mm", null, DateTimeStyles.None, out dateOfBirth))
                                    currentP.Born = dateOfBirth;
                            }
                            else if (elem.Name.Equals("IntCaps", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Byte fields accept only 0..255; a negative or larger value fails
                                // TryParse and leaves the field as it was.
                                byte temp;
                                if (byte.TryParse(a.Value, out temp))
                                    currentP.IntCaps = temp;
                            }
                            else if (elem.Name.Equals("IntGoals", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte temp;
                                if (byte.TryParse(a.Value, out temp))
                                    currentP.IntGoals = temp;
                            }
                            else if (elem.Name.Equals("U21Caps", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte temp;
                                if (byte.TryParse(a.Value, out temp))
                                    currentP.U21Caps = temp;
                            }
                            else if (elem.Name.Equals("U21Goals", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte temp;
                                if (byte.TryParse(a.Value, out temp))
                                    currentP.U21Goals = temp;
                            }
                            else if (elem.Name.Equals("Asking", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The Asking value is parsed as a short and, as the code stands,
                                // written to WorldReputation.
                                short temp;
                                if (short.TryParse(a.Value, out temp))
                                    currentP.WorldReputation = temp;
                            }

                            else if (elem.Name.Equals("ClubReputation", StringComparison.InvariantCultureIgnoreCase))
                            {
                                short temp;
                                if (short.TryParse(a.Value, out temp))
                                    currentP.HomeReputation = temp;
                            }
                            else if (elem.Name.Equals("CurrentReputation", StringComparison.InvariantCultureIgnoreCase))
                            {
                                short temp;
                                if (short.TryParse(a.Value, out temp))
                                    currentP.CurrentReputation = temp;
                            }
                            else if (elem.Name.Equals("CA", StringComparison.InvariantCultureIgnoreCase))
                            {
                                short temp;
                                if (short.TryParse(a.Value, out temp))
                                    currentP.CA = temp;
                            }
                            else if (elem.Name.Equals("PA", StringComparison.InvariantCultureIgnoreCase))
                            {
                                short temp;
                                if (short.TryParse(a.Value, out temp))
                                    currentP.PA = temp;
                            }
                            else if (elem.Name.Equals("Height", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte temp;
                                if (byte.TryParse(a.Value, out temp))
                                    currentP.Height = temp;
                            }
                            else if (elem.Name.Equals("Weight", StringComparison.InvariantCultureIgnoreCase))
                            {
                                byte temp;
                                if (byte.TryParse(a.Value, out temp))
                                    currentP.Weight = temp;
                            }
                        }

                        //set atribute in player base
                        if (pi != null && obj != null)
                        {
                            // For example, value="15" on a Crossing element under
                            // TechnicalAttributes sets currentP.TechnicalAttributes.Crossing to
                            // 15. pi.PropertyType is the group's type, on which the element name
                            // is looked up. Values outside -128..127 fail the parse and are
                            // skipped.
                            sbyte b;
                            if (sbyte.TryParse(a.Value, out b))
                            {
                                pi.PropertyType.GetProperty(elem.Name).SetValue(obj, b, null);
                            }
                        }
                    }
                }
            }

            // Recursing into every child lets group elements be reached wherever they sit, since
            // only the parent's name decides what an element means.
            if (elem.HasChildNodes)
            {
                foreach (XmlNode xnode in elem.ChildNodes)
                {
                    loadXMLFileAux(xnode);
                }
            }
        }

        /// <summary>
        /// Shows or hides the four status buttons. They are considered only when the player has at
        /// least one relation, a contract and a non-null Relations list. The home-grown and
        /// country-grown buttons show only while the status is missing, the UEFA button always
        /// shows, and the withdrawal button shows only if such a relation exists. Otherwise all
        /// four are collapsed.
        /// </summary>
        void updateVisibleButtons()
        {
            if (currentP.RelationsTotal > 0 && currentP.HasContract && currentP.Relations != null)
            {
                if (currentP.IsHomeGrown())
                    btnMakeHomeGrown.Visibility = Visibility.Collapsed;
                else
                    btnMakeHomeGrown.Visibility = Visibility.Visible;

                if (currentP.IsCountryGrown())
                    btnMakeCountryGrown.Visibility = Visibility.Collapsed;
                else
                    btnMakeCountryGrown.Visibility = Visibility.Visible;

                btnRegUEFA.Visibility = Visibility.Visible;

                // Find returns null when no relation has type InternationalWithdrawal, which hides
                // the removal button.
                if (currentP.Relations.Find(r => r.Type == RelationType.InternationalWithdrawal) == null)
                    btnRemIntWithdrawal.Visibility = Visibility.Collapsed;
                else
                    btnRemIntWithdrawal.Visibility = Visibility.Visible;
            } else {
                btnMakeCountryGrown.Visibility = Visibility.Collapsed;
                btnMakeHomeGrown.Visibility = Visibility.Collapsed;
                btnRegUEFA.Visibility = Visibility.Collapsed;
                btnRemIntWithdrawal.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        private void btnUpload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens a fixed web address with the shell's default handler. Any exception from
                // the launch is swallowed, and nothing is reported.
                Process.Start("https://fmrte.example/");
            }
            catch (Exception)
            {
                return;
            }
        }

        private void btnCopyID_Click(object sender, RoutedEventArgs e)
        {
            // Concatenating with "" turns the numeric ID into its decimal string before it goes to
            // the clipboard.
            Common.setClipboardText(currentP.ID + "");
        }
        
        /// <summary>
        /// Runs the wonderkid generator on currentP after the same confirmation flow as the preset
        /// buttons. Unlike the presets, the generator writes the player directly rather than
        /// through the boxes.
        /// </summary>
        private void btnWonderKid_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless the game data is fully loaded.
            if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded)
                return;

            bool ret = false;

            if (!FMRTESettings.Config.HidePlayerAttributeReplacementMessage)
            {
                wndShowWarning wndWarning = new wndShowWarning();

                wndWarning.SetText = mainFrm.getString("Funcs.ReplaceWarn.Title",
                    "Attributes will be replaced (-)");
                wndWarning.SetBoolText = mainFrm.getString("Funcs.AtrReplaceWarn.Text",
                    "Do you want to see this message again?");

                if (wndWarning.ShowDialog() == true)
                    ret = true;

                FMRTESettings.Config.HidePlayerAttributeReplacementMessage = wndWarning.DontShow;
                FMRTESettings.Config.Save();

                wndWarning = null;
            }
            else
                ret = true;

            if (ret)
            {
                //check if player is freezed
                bool bReFreeze = false;
                // The player leaves the freezer while the generator rewrites it and is added back
                // afterwards only if it was frozen before.
                if (mainFrm.freezer.IsFrozen(currentP))
                {
                    mainFrm.freezer.RemovePlayer(currentP);
                    bReFreeze = true;
                }

                WonderKidGenerator.makeWonderKid(currentP);
                currentP._Rating = null;

                // Reloads every control from the changed player, which also replaces any unsaved
                // edits still in the boxes.
                this.startBinding();

                //if player was freezed freeze again
                if (bReFreeze)
                    mainFrm.freezer.AddPlayer(currentP);
            }
        }

        /// <summary>
        /// Toggles the player's membership in mainFrm.freezer and sets the button caption to the
        /// action now available. It needs the game data fully loaded. If adding or removing throws,
        /// the caption falls back to Freeze.
        /// </summary>
        private void btnFreeze_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool ret = ObjectManager.DataLoaded == GameLoadedStatus.Loaded;
                if (!ret)
                    return;

                if (!mainFrm.freezer.IsFrozen(currentP))
                {
                    mainFrm.freezer.AddPlayer(currentP);

                    btnFreeze.Content = mainFrm.getString("Funcs.Unfreeze");
                }
                else
                {
                    mainFrm.freezer.RemovePlayer(currentP);

                    btnFreeze.Content = mainFrm.getString("Funcs.Freeze");
                }
            }
            catch (Exception)
            {
                btnFreeze.Content = mainFrm.getString("Funcs.Freeze");
            }
        }

        /// <summary>
        /// Removes the player from the freezer when the game data is loaded; unlike
        /// btnFreeze_Click, it leaves the freeze button's caption as it is.
        /// </summary>
        private void btnUnfreeze_Click(object sender, RoutedEventArgs e)
        {
            bool ret = ObjectManager.DataLoaded == GameLoadedStatus.Loaded;
            if (!ret)
                return;

            mainFrm.freezer.RemovePlayer(currentP);
        }

        /// <summary>
        /// Same dialog and error handling as btnExport_Click, but it writes a .csv file through
        /// ExportToCSV.
        /// </summary>
        private void btnExportCSV_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var fileDialog = new SaveFileDialog();
                fileDialog.FileName = currentP.DisplayedName;

                fileDialog.DefaultExt = ".csv";
                fileDialog.Filter = mainFrm.getString("Funcs.FilterText") +
                    "(.csv)|*.csv";

                if (fileDialog.ShowDialog() == true)
                {
                    string path = fileDialog.FileName;
                    Exception ex;
                    currentP.ExportToCSV(path, out ex);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Player Attributes weren't exported!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Recolours a box when it loses focus, after the user has finished editing it.
        /// </summary>
        private void TextBoxColoured_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(sender is TextBox))
                return;

            Common.updateColor((TextBox)sender);
        }

        /// <summary>
        /// Raised whenever a box's DataContext changes, for example when startBinding gives it the
        /// next player's attribute object.
        /// </summary>
        private void TextBoxColoured_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is TextBox))
                return;

            Common.updateColor((TextBox)sender);
        }
    }
}
