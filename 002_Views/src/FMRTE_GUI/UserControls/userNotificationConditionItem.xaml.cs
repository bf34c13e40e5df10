// NAMESPACES
using NotificationManager = FMRTE_GUI.Pages.NotificationManager;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_GUI.Pages;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// User control for create/edit Notification Condition Item.
    /// </summary>
    internal partial class userNotificationConditionItem : UserControl
    {
        public userNotificationConditionItem()
        {
            InitializeComponent();
        }

        #region Methods
        /// <summary>
        /// Fills the two combo boxes by adding the items in their listing.
        /// </summary>
        private void fillCombos()
        {
            // Fill with AttributeTriggerKind
            this.cmbAttributeTriggerKind.Items.Clear();
            // Items were cleared just above, so calling load() again rebuilds the list rather than
            // duplicating it.
            foreach (NotificationManager.AttributeTriggerKind atk in Enum.GetValues(typeof(NotificationManager.AttributeTriggerKind)))
            {
                // The display text comes from getString under "attriburetrigger_" plus the enum
                // name, with the upper-cased name as the second argument.
                this.cmbAttributeTriggerKind.Items.Add(new KeyValuePair<NotificationManager.AttributeTriggerKind, String>(atk, mainFrm.getString("attriburetrigger_" + atk.ToString(), atk.ToString().ToUpper())));
            }

            // Fill with ValueChangeType
            this.cmbValueChangeType.Items.Clear();
            foreach (NotificationManager.ValueChangeType vct in Enum.GetValues(typeof(NotificationManager.ValueChangeType)))
            {
                this.cmbValueChangeType.Items.Add(new KeyValuePair<NotificationManager.ValueChangeType, String>(vct, mainFrm.getString("valuechange_" + vct.ToString(), vct.ToString().ToUpper())));
            }

            // Set proper combo boxes' properties
            this.cmbAttributeTriggerKind.DisplayMemberPath = "Value";
            this.cmbAttributeTriggerKind.SelectedValuePath = "Key";
            // Both paths must be set before SelectedIndex below. That assignment raises
            // SelectionChanged, whose handler unboxes SelectedValue as the enum, and it fails if
            // SelectedValue is still the KeyValuePair.
            this.cmbValueChangeType.DisplayMemberPath = "Value";
            this.cmbValueChangeType.SelectedValuePath = "Key";

            // Set the indexes to first one
            this.cmbValueChangeType.SelectedIndex = 0;
            this.cmbAttributeTriggerKind.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public void load()
        {
            fillCombos();
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void save()
        {
            try
            {
            }
            catch (Exception ex)
            {
                // The message box is queued on the UI dispatcher, so the error log below is
                // written without waiting for it.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate { MessageBox.Show(mainFrm.getString("saveoperationfail", "SAVE OPERATION FAILED!"), mainFrm.getString("generalerror", "General Error"), MessageBoxButton.OK, MessageBoxImage.Error); return null; }), null);

                /* Log information */
                mainFrm.createErrorLog(ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Sets the condition property text.
        /// </summary>
        /// <value>
        /// The condition property text.
        /// </value>
        public object ConditionPropertyText
        {
            // Concatenating with "" turns null into an empty caption. A value of 42 shows as "42".
            set { this.cmbObjectAttributes.Content = value + ""; }
        }

        /// <summary>
        /// Gets or sets the condition property.
        /// </summary>
        /// <value>
        /// The condition property.
        /// </value>
        public object ConditionProperty
        {
            // The attribute object lives in Tag and its caption is set separately through
            // ConditionPropertyText, so callers set both.
            get { return this.cmbObjectAttributes.Tag; }
            set { this.cmbObjectAttributes.Tag = value; }
        }

        /// <summary>
        /// Gets or sets the kind of the trigger.
        /// </summary>
        /// <value>
        /// The kind of the trigger.
        /// </value>
        public NotificationManager.AttributeTriggerKind TriggerKind
        {
            // Unboxing a null SelectedValue throws, so load() must run before this getter is read.
            // The same holds for ChangeType.
            get { return (NotificationManager.AttributeTriggerKind)this.cmbAttributeTriggerKind.SelectedValue; }
            // The enum is matched against each item's Key through SelectedValuePath. A value that
            // is not listed leaves nothing selected.
            set { this.cmbAttributeTriggerKind.SelectedValue = value; }
        }

        /// <summary>
        /// Gets or sets the type of the change.
        /// </summary>
        /// <value>
        /// The type of the change.
        /// </value>
        public NotificationManager.ValueChangeType ChangeType
        {
            get { return (NotificationManager.ValueChangeType)this.cmbValueChangeType.SelectedValue; }
            set { this.cmbValueChangeType.SelectedValue = value; }
        }

        /// <summary>
        /// Gets or sets the desired value.
        /// </summary>
        /// <value>
        /// The desired value.
        /// </value>
        public string DesiredValue
        {
            get { return this.txtValue.Text; }
            set { this.txtValue.Text = value ?? String.Empty; }
        }
        #endregion

        #region Event Methods
        #region Mandatory for High Level User Control
        /// <summary>
        /// Handles the Click event of the btnObjectProperties control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnObjectProperties_Click(object sender, RoutedEventArgs e)
        {
            // Parent is the ListBox only when this control sits directly in its Items. Otherwise
            // no row gets selected.
            if (this.Parent is ListBox)
            {
                (this.Parent as ListBox).SelectedItem = this;
            }


            if (subscribed_events.currentContextMenu != null)
            {
                // One shared context menu is reopened beside whichever row's button was clicked.
                subscribed_events.currentContextMenu.PlacementTarget = sender as Button;
                subscribed_events.currentContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnRemoveMe control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            // Only a direct StackPanel parent is handled. In any other host, nothing is removed.
            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).Children.Remove(this);
            }
        }
        #endregion

        #region Optional
        /// <summary>
        /// Handles the SelectionChanged event of the cmbValueChangeType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void cmbValueChangeType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing Items in fillCombos raises SelectionChanged with no selection, so this
            // guard skips that call.
            if (this.cmbValueChangeType.SelectedItem != null)
            {
                NotificationManager.ValueChangeType vct = (NotificationManager.ValueChangeType)this.cmbValueChangeType.SelectedValue;
                switch (vct)
                {
                    case NotificationManager.ValueChangeType.HasChanged:
                    case NotificationManager.ValueChangeType.HasDecreased:
                    case NotificationManager.ValueChangeType.HasIncreased:
                        this.stackValue.Visibility = Visibility.Collapsed;
                        if (string.IsNullOrEmpty(this.txtValue.Text))
                        {
                            // Runs only when the value field is being hidden, so an empty value
                            // never stays behind for these change kinds. Text the user already
                            // typed is kept.
                            this.txtValue.Text = "1000";
                        }
                        break;
                    default:
                        this.stackValue.Visibility = Visibility.Visible;
                        break;
                }
            }
        }
        #endregion
        #endregion
    }
}
