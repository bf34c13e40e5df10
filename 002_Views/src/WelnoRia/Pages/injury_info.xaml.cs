/*
 * Edits one injury record in a WPF page, reading it from and writing it back to an Injury object
 * built from a pointer. load creates that object, fills the five combo boxes with enum-and-label
 * pairs, then copies the record into the controls: ID and name as plain text, five numeric fields
 * through bindings that update only on explicit request, and the flags and enum choices by direct
 * assignment. save works the other way. It first calls Common.SaveFields on the page, then copies
 * check box and combo values into the same object. load must run before save, since save writes
 * through the object load stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Interaction logic for injury_info.xaml
    /// </summary>
    public partial class injury_info : basePage
    {
        /// <summary>
        /// Set only by load and used by save, so the page edits exactly one Injury per load call.
        /// </summary>
        private Injury currentI;

        /// <summary>
        /// InitializeComponent creates the named controls that load and fillCombos fill in.
        /// </summary>
        public injury_info()
        {
            this.InitializeComponent();
        }

        #region basePage Members

        public override void load(int ptr)
        {
            // The pointer is passed straight to the Injury constructor; each call replaces the
            // previous object, so later saves go to the newest record.
            currentI = new Injury(ptr);

            // Must come before the SelectedValue assignments below, because fillCombos adds the
            // items and sets SelectedValuePath to "Key". Without that, no item would match an enum
            // value.
            fillCombos();

            // Appending an empty string turns the numeric ID into text for display.
            this.txtUID.Text = currentI.ID + "";
            this.txtName.Text = currentI.Name;

            // Each of these five text boxes gets the Injury as DataContext and a binding with an
            // Explicit trigger. Edits stay in the box until an UpdateSource call on the binding,
            // and in save only the SaveFields call is given the page and its text boxes.
            this.txtMinDays.DataContext = currentI;
            this.txtMinDays.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("MinimumDays") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
            this.txtExtraDays.DataContext = currentI;
            this.txtExtraDays.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("ExtraDays") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
            this.txtInactiveRatio.DataContext = currentI;
            this.txtInactiveRatio.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("InactiveRatio") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
            this.txtOccuRatio.DataContext = currentI;
            this.txtOccuRatio.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("OccurrenceRatio") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
            this.txtMatchInjPerc.DataContext = currentI;
            this.txtMatchInjPerc.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("MatchInjuryPercentage") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });

            // Plain assignments rather than bindings, so check box changes reach the Injury only
            // through the copying steps in save.
            this.chkContagious.IsChecked = currentI.Contagious;
            this.chkRecuring.IsChecked = currentI.Recurring;
            this.chkPhysio.IsChecked = currentI.TreatmentByPhysio;
            this.chkSpecialist.IsChecked = currentI.TreatmentBySpecialist;
            this.chkInjection.IsChecked = currentI.TreatmentByInjection;
            this.chkIsolation.IsChecked = currentI.TreatmentByIsolation;

            // If a stored value has no matching Key among the items fillCombos added, the combo is
            // left with no selection and save then skips that field.
            this.cmbAgeRule.SelectedValue = currentI.AgeRule;
            this.cmbCategory.SelectedValue = currentI.Category;
            this.cmbCause.SelectedValue = currentI.Cause;
            this.cmbSeason.SelectedValue = currentI.InjurySeason;
            this.cmbSeriousness.SelectedValue = currentI.Seriousness;
        }

        /// <summary>
        /// Returns the looked-up save message on success and an empty string after any exception.
        /// </summary>
        public override string save()
        {
            string message = "";

            // Start to save values
            try
            {
                // Runs before the check box and combo copies, so if it throws, none of those
                // values are written.
                FMRTE_Framework.Converters.Common.SaveFields(0, this);

                // IsChecked is a nullable bool; when it holds null, the property is left at its
                // loaded value instead of being forced to false.
                if (chkContagious.IsChecked.HasValue)
                    currentI.Contagious = chkContagious.IsChecked.Value;

                if (chkRecuring.IsChecked.HasValue)
                    currentI.Recurring = chkRecuring.IsChecked.Value;

                if (chkPhysio.IsChecked.HasValue)
                    currentI.TreatmentByPhysio = chkPhysio.IsChecked.Value;

                if (chkSpecialist.IsChecked.HasValue)
                    currentI.TreatmentBySpecialist = chkSpecialist.IsChecked.Value;

                if (chkInjection.IsChecked.HasValue)
                    currentI.TreatmentByInjection = chkInjection.IsChecked.Value;

                if (chkIsolation.IsChecked.HasValue)
                    currentI.TreatmentByIsolation = chkIsolation.IsChecked.Value;

                // SelectedValue is the boxed enum Key of the chosen pair, so the cast unboxes it
                // back to the enum. A null selection, as after an unmatched load, keeps the
                // Injury's current value.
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

                // Reached only when every step above completed; the text is looked up under the
                // PlayerContract path.
                message = mainFrm.getString("/MainWindow/PlayerContract/SaveMessage/@Name");
            }
            catch (Exception e)
            {
                // BeginInvoke queues the message box on the dispatcher and returns at once, so the
                // error log is written and the empty message returned without waiting for the user
                // to close the box.
                Application.Current.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal,
                    new System.Windows.Threading.DispatcherOperationCallback(delegate (object unused)
                    {
                        System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                        return null;
                    }), null);

                // The exception is handed to mainFrm.createErrorLog after the message box is
                // queued.
                mainFrm.createErrorLog(e);

                // Resets the message so callers get an empty string whatever was assigned before
                // the failure.
                message = "";
            }

            return message;
        }

        private void fillCombos()
        {
            // Clearing first keeps a second load from adding each entry twice.
            cmbCategory.Items.Clear();
            // Only the enum values listed here can be chosen; a stored value outside this list
            // shows as no selection.
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Any, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Any + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Arm, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Arm + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Foot, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Foot + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Groin, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Groin + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Hand, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Hand + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Head, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Head + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Internal, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Internal + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Knee, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Knee + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Neck, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Neck + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Rehabilitation, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Rehabilitation + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Shin, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Shin + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Shoulder, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Shoulder + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.Thigh, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.Thigh + "/@Name")));
            cmbCategory.Items.Add(new KeyValuePair<Category, string>(Category.UpperBody, mainFrm.getString("/MainWindow/Attributes/Injury/Category/" + Category.UpperBody + "/@Name")));

            // Cause.Invalid is listed like the other causes, so it can be chosen and saved.
            cmbCause.Items.Clear();
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.Invalid, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.Invalid + "/@Name")));
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.CatchingBall, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.CatchingBall + "/@Name")));
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.FallImpact, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.FallImpact + "/@Name")));
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.ImpactWithPlayer, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.ImpactWithPlayer + "/@Name")));
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.Jumping, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.Jumping + "/@Name")));
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.KickingBall, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.KickingBall + "/@Name")));
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.LiftingWeights, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.LiftingWeights + "/@Name")));
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.Sprinting, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.Sprinting + "/@Name")));
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.TurningSharply, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.TurningSharply + "/@Name")));
            cmbCause.Items.Add(new KeyValuePair<Cause, string>(Cause.WearAndTear, mainFrm.getString("/MainWindow/Attributes/Injury/Cause/" + Cause.WearAndTear + "/@Name")));

            cmbSeason.Items.Clear();
            cmbSeason.Items.Add(new KeyValuePair<InjurySeason, string>(InjurySeason.Any, mainFrm.getString("/MainWindow/Attributes/Injury/InjurySeason/" + InjurySeason.Any + "/@Name")));
            cmbSeason.Items.Add(new KeyValuePair<InjurySeason, string>(InjurySeason.Summer, mainFrm.getString("/MainWindow/Attributes/Injury/InjurySeason/" + InjurySeason.Summer + "/@Name")));
            cmbSeason.Items.Add(new KeyValuePair<InjurySeason, string>(InjurySeason.Winter, mainFrm.getString("/MainWindow/Attributes/Injury/InjurySeason/" + InjurySeason.Winter + "/@Name")));

            cmbSeriousness.Items.Clear();
            // As with Cause, the Invalid value is offered as a normal choice.
            cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.Invalid, mainFrm.getString("/MainWindow/Attributes/Injury/Seriousness/" + Seriousness.Invalid + "/@Name")));
            cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.MinorInjury, mainFrm.getString("/MainWindow/Attributes/Injury/Seriousness/" + Seriousness.MinorInjury + "/@Name")));
            cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.WalkingWounded, mainFrm.getString("/MainWindow/Attributes/Injury/Seriousness/" + Seriousness.WalkingWounded + "/@Name")));
            cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.ModerateInjury, mainFrm.getString("/MainWindow/Attributes/Injury/Seriousness/" + Seriousness.ModerateInjury + "/@Name")));
            cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.SeriousInjury, mainFrm.getString("/MainWindow/Attributes/Injury/Seriousness/" + Seriousness.SeriousInjury + "/@Name")));
            cmbSeriousness.Items.Add(new KeyValuePair<Seriousness, string>(Seriousness.PotentiallyCareerThreatening, mainFrm.getString("/MainWindow/Attributes/Injury/Seriousness/" + Seriousness.PotentiallyCareerThreatening + "/@Name")));

            cmbAgeRule.Items.Clear();
            cmbAgeRule.Items.Add(new KeyValuePair<AgeRule, string>(AgeRule.Any, mainFrm.getString("/MainWindow/Attributes/Injury/AgeRule/" + AgeRule.Any + "/@Name")));
            // The age rule offers only these two choices.
            cmbAgeRule.Items.Add(new KeyValuePair<AgeRule, string>(AgeRule.Over28, mainFrm.getString("/MainWindow/Attributes/Injury/AgeRule/" + AgeRule.Over28 + "/@Name")));

            // DisplayMemberPath shows the localized label, while SelectedValuePath makes
            // SelectedValue the enum Key. Both load's assignments and save's casts depend on these
            // settings.
            cmbAgeRule.DisplayMemberPath = "Value";
            cmbAgeRule.SelectedValuePath = "Key";
            
            cmbSeriousness.DisplayMemberPath = "Value";
            cmbSeriousness.SelectedValuePath = "Key";
            
            cmbSeason.DisplayMemberPath = "Value";
            cmbSeason.SelectedValuePath = "Key";
            
            cmbCause.DisplayMemberPath = "Value";
            cmbCause.SelectedValuePath = "Key";
            
            // Category is set last; the order of these path settings has no effect, because load
            // sets each combo's selection only after fillCombos returns.
            cmbCategory.DisplayMemberPath = "Value";
            cmbCategory.SelectedValuePath = "Key";
        }

        #endregion
    }
}
