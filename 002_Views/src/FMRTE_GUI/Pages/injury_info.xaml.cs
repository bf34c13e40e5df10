/*
 * Edits one injury record through a WPF page: load wraps the given pointer in an Injury, fills the
 * five combo boxes with enum and label pairs, then copies the injury's fields into the controls.
 * Five numeric fields go through text box bindings set to explicit update, while the check boxes
 * and combo boxes get plain one-time assignments. The save method first hands the whole page to
 * Common.SaveFields, then copies each check box and combo box back onto the same Injury. The load
 * method must run before save, because save reads and writes the currentI instance that load
 * creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework;
using FMRTE_Framework.Converters;
using Newtonsoft.Json;

    namespace FMRTE_GUI.Pages
    {
        /// <summary>
        /// Interaction logic for injury_info.xaml
        /// </summary>
        internal partial class injury_info : basePage
        {
            public injury_info()
            {
                InitializeComponent();
            }

            /// <summary>
            /// Holds the injury built by load; every binding and every write in save targets this
            /// one instance, so a later load call replaces what save will change.
            /// </summary>
            private Injury currentI;

            /// <summary>
            /// Each call builds a new Injury from the pointer and rebuilds all controls, so the
            /// page can be reused for another record without carrying over the earlier state.
            /// </summary>
            public override void load(Int32 ptr)
            {
                currentI = new Injury(ptr);
                // The combo items must exist before the SelectedValue assignments below, since WPF
                // matches SelectedValue against each item's Key and finds no match in an empty
                // list.
                fillCombos();

                // The ID and the name are copied as plain text with no binding, and save never
                // writes them back, so edits to these two boxes are not kept.
                txtUID.Text = currentI.ID.ToString();
                txtName.Text = currentI.Name;

                // Each text box gets its own DataContext and binding; with
                // UpdateSourceTrigger.Explicit, typing changes nothing on the Injury until
                // UpdateSource is called on that binding.
                this.txtMinDays.DataContext = this.currentI;
                this.txtMinDays.SetBinding(TextBox.TextProperty,
                    new Binding() { Path = new PropertyPath("MinimumDays"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                this.txtExtraDays.DataContext = this.currentI;
                this.txtExtraDays.SetBinding(TextBox.TextProperty,
                    new Binding() { Path = new PropertyPath("ExtraDays"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                this.txtInactiveRatio.DataContext = this.currentI;
                this.txtInactiveRatio.SetBinding(TextBox.TextProperty,
                    new Binding() { Path = new PropertyPath("InactiveRatio"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                this.txtOccuRatio.DataContext = this.currentI;
                this.txtOccuRatio.SetBinding(TextBox.TextProperty,
                    new Binding() { Path = new PropertyPath("OccurrenceRatio"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                this.txtMatchInjPerc.DataContext = this.currentI;
                this.txtMatchInjPerc.SetBinding(TextBox.TextProperty,
                    new Binding() { Path = new PropertyPath("MatchInjuryPercentage"), UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // The bool properties fill the check boxes directly, so they are never null after
                // load, and save's null checks only skip a box that a user has set to the
                // indeterminate state.
                chkContagious.IsChecked = currentI.Contagious;
                chkRecuring.IsChecked = currentI.Recurring;

                chkPhysio.IsChecked = currentI.TreatmentByPhysio;
                chkSpecialist.IsChecked = currentI.TreatmentBySpecialist;
                chkInjection.IsChecked = currentI.TreatmentByInjection;
                chkIsolation.IsChecked = currentI.TreatmentByIsolation;

                // If an injury holds an enum value that has no matching item, the combo ends up
                // with no selection, and save then skips that field instead of overwriting it.
                cmbAgeRule.SelectedValue = currentI.AgeRule;
                cmbCategory.SelectedValue = currentI.Category;
                cmbCause.SelectedValue = currentI.Cause;
                cmbSeason.SelectedValue = currentI.InjurySeason;
                cmbSeriousness.SelectedValue = currentI.Seriousness;

            }

            /// <summary>
            /// On success this returns the localized result text, and on any exception it returns
            /// String.Empty, so a caller can tell the two outcomes apart by the text.
            /// </summary>
            public override string save()
            {
                try
                {
                    // This runs before the control copies below, so an exception thrown here skips
                    // every check box and combo write.
                    Common.SaveFields(0, this);

                    // IsChecked is a nullable bool; casting or reading Value while it is null
                    // would throw, so an indeterminate box leaves the stored flag as it was.
                    if (chkContagious.IsChecked != null)
                        currentI.Contagious = (bool)chkContagious.IsChecked;
                    if (chkRecuring.IsChecked != null)
                        currentI.Recurring = (bool)chkRecuring.IsChecked;

                    if (chkPhysio.IsChecked != null)
                        currentI.TreatmentByPhysio = chkPhysio.IsChecked.Value;

                    if (chkSpecialist.IsChecked != null)
                        currentI.TreatmentBySpecialist = chkSpecialist.IsChecked.Value;

                    if (chkInjection.IsChecked != null)
                        currentI.TreatmentByInjection = chkInjection.IsChecked.Value;

                    if (chkIsolation.IsChecked != null)
                        currentI.TreatmentByIsolation = chkIsolation.IsChecked.Value;

                    // The SelectedValuePath set to Key makes SelectedValue the boxed enum value,
                    // so the cast unboxes it straight to AgeRule, for example AgeRule.Over28, with
                    // no lookup needed.
                    if (cmbAgeRule.SelectedValue != null)
                        currentI.AgeRule = (AgeRule)cmbAgeRule.SelectedValue;

                    if (cmbCategory.SelectedValue != null)
                        currentI.Category = (Category)cmbCategory.SelectedValue;

                    if (cmbCause.SelectedValue != null)
                        currentI.Cause = (Cause)cmbCause.SelectedValue;

                    if (cmbSeason.SelectedValue != null)
                        currentI.InjurySeason = (InjurySeason)cmbSeason.SelectedValue;

                    if (cmbSeriousness.SelectedValue != null)
                        currentI.Seriousness = (Seriousness)cmbSeriousness.SelectedValue;



                    return mainFrm.getString("${CS_INJARUPD_RESULT}");
                }
                catch (Exception ex)
                {
                    // The message box is queued on the application dispatcher rather than shown
                    // inline, so logging and the empty return happen right away and do not wait
                    // for the user to close the dialog.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                    {
                        MessageBox.Show("Could not update the injury...", "Update unsuccessful", MessageBoxButton.OK, MessageBoxImage.Error);
                    }));
                    mainFrm.createErrorLog(ex);
                    return String.Empty;
                }
            }

            /// <summary>
            /// Each block clears its list first so repeated loads do not pile up duplicate items,
            /// then adds one KeyValuePair per enum member, pairing the member with its localized
            /// label.
            /// </summary>
            private void fillCombos()
            {
                #region Injury Category
                cmbCategory.Items.Clear();
                // The resource key is built from the enum member's name; for Category.Arm the
                // concatenation gives "${CS_INJARUPD_CATEGORY_Arm}", so renaming a member also
                // changes the key that mainFrm.getString looks up.
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Any, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Any + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Arm, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Arm + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Foot, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Foot + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Groin, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Groin + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Hand, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Hand + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Head, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Head + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Internal, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Internal + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Knee, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Knee + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Neck, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Neck + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Rehabilitation, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Rehabilitation + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Shin, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Shin + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Shoulder, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Shoulder + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Thigh, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.Thigh + "}")));
                cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.UpperBody, mainFrm.getString("${CS_INJARUPD_CATEGORY_" + Category.UpperBody + "}")));
                #endregion

                #region Injury Cause
                cmbCause.Items.Clear();
                // Invalid is listed as a real choice, so it can be shown and selected like any
                // other cause, and save will write it back.
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.Invalid, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.Invalid + "}")));
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.CatchingBall, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.CatchingBall + "}")));
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.FallImpact, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.FallImpact + "}")));
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.ImpactWithPlayer, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.ImpactWithPlayer + "}")));
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.Jumping, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.Jumping + "}")));
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.KickingBall, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.KickingBall + "}")));
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.LiftingWeights, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.LiftingWeights + "}")));
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.Sprinting, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.Sprinting + "}")));
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.TurningSharply, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.TurningSharply + "}")));
                cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.WearAndTear, mainFrm.getString("${CS_INJARUPD_CAUSE_" + Cause.WearAndTear + "}")));
                #endregion

                #region Injury Season
                cmbSeason.Items.Clear();
                // Only three seasons are offered; an injury holding any other InjurySeason value
                // shows no selection.
                cmbSeason.Items.Add(new KeyValuePair<InjurySeason, string>(InjurySeason.Any, mainFrm.getString("${CS_INJARUPD_SEASON_" + InjurySeason.Any + "}")));
                cmbSeason.Items.Add(new KeyValuePair<InjurySeason, string>(InjurySeason.Summer, mainFrm.getString("${CS_INJARUPD_SEASON_" + InjurySeason.Summer + "}")));
                cmbSeason.Items.Add(new KeyValuePair<InjurySeason, string>(InjurySeason.Winter, mainFrm.getString("${CS_INJARUPD_SEASON_" + InjurySeason.Winter + "}")));
                #endregion

                #region Injury Seriousness
                cmbSeriousness.Items.Clear();
                // Items are added in this fixed order, which is the order the user sees in the
                // list, running from Invalid up to PotentiallyCareerThreatening.
                cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.Invalid, mainFrm.getString("${CS_INJARUPD_SERIOUS_" + Seriousness.Invalid + "}")));
                cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.MinorInjury, mainFrm.getString("${CS_INJARUPD_SERIOUS_" + Seriousness.MinorInjury + "}")));
                cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.WalkingWounded, mainFrm.getString("${CS_INJARUPD_SERIOUS_" + Seriousness.WalkingWounded + "}")));
                cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.ModerateInjury, mainFrm.getString("${CS_INJARUPD_SERIOUS_" + Seriousness.ModerateInjury + "}")));
                cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.SeriousInjury, mainFrm.getString("${CS_INJARUPD_SERIOUS_" + Seriousness.SeriousInjury + "}")));
                cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.PotentiallyCareerThreatening, mainFrm.getString("${CS_INJARUPD_SERIOUS_" + Seriousness.PotentiallyCareerThreatening + "}")));
                #endregion

                #region Injury Age Rule
                cmbAgeRule.Items.Clear();
                // The age rule keys use the AGEREULE prefix as spelled here, so for AgeRule.Over28
                // the key is "${CS_INJARUPD_AGEREULE_Over28}" and the label lookup depends on that
                // exact spelling.
                cmbAgeRule.Items.Add(new KeyValuePair<AgeRule, string>(AgeRule.Any, mainFrm.getString("${CS_INJARUPD_AGEREULE_" + AgeRule.Any + "}")));
                cmbAgeRule.Items.Add(new KeyValuePair<AgeRule, string>(AgeRule.Over28, mainFrm.getString("${CS_INJARUPD_AGEREULE_" + AgeRule.Over28 + "}")));
                #endregion

                // DisplayMemberPath shows each pair's label, and SelectedValuePath makes
                // SelectedValue return the enum Key; load's assignments and save's casts both rely
                // on these paths.
                cmbAgeRule.DisplayMemberPath = "Value";
                cmbAgeRule.SelectedValuePath = "Key";

                cmbSeriousness.DisplayMemberPath = "Value";
                cmbSeriousness.SelectedValuePath = "Key";

                cmbSeason.DisplayMemberPath = "Value";
                cmbSeason.SelectedValuePath = "Key";

                cmbCause.DisplayMemberPath = "Value";
                cmbCause.SelectedValuePath = "Key";

                // The paths are set after the items are added, and load sets SelectedValue only
                // after this method returns, so the Key lookup is already in place by then.
                cmbCategory.DisplayMemberPath = "Value";
                cmbCategory.SelectedValuePath = "Key";
            }
        }

}
