/*
 * Shows and edits the formation settings and tendencies of a non-playing staff member chosen by
 * memory pointer. load fills the four formation combo boxes with the same 33 byte-keyed entries,
 * finds the staff in ObjectManager.NonPlayingStaff, selects its stored formations and builds one
 * userTendency control per non-null tendency. save writes each selected formation byte back to
 * that staff and has each tendency control save itself, so load must run first to set the staff
 * and build the controls. Errors in either method are logged and shown in a queued message box,
 * not rethrown.
 */
using System;
using FMRTE_Framework.DataManagment;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for staff_Tactics_Tendencies.xaml
    /// </summary>
    internal partial class staff_Tactics_Tendencies : basePage
    {
        /// <summary>
        /// Stays null when the pointer is not in the loaded staff. Save then writes nothing and returns an
        /// empty string.
        /// </summary>
        private Staff currentS ;

        //Constructor
        public staff_Tactics_Tendencies()
        { 
            InitializeComponent();
            
        }

        //Loading
        public override void load(Int32 ptr)
        {
            try
            {
                // The combos are refilled before the lookup so that the formation values set below
                // can match existing items by their byte key.
                fillCombos();

                // The match is by exact memory address; a pointer with no match leaves currentS
                // null, so the rest of load is skipped.
                currentS = ObjectManager.NonPlayingStaff.Find(p => p.MemoryAddress == ptr);
                if (currentS != null)
                {
                    // SelectedValue is matched against each item's Key (set in fillCombos), so a
                    // stored formation of 5 selects the "Formations_5_txt" entry.
                    cmbPreferredFormation.SelectedValue = currentS.PreferedFormation;
                    cmbAttFormation.SelectedValue = currentS.AttackingFormation;
                    cmbDefFormation.SelectedValue = currentS.DefensiveFormation;
                    cmbSecondPreferredFormation.SelectedValue = currentS.SecondPreferedFormation;

                    //Tendencies =======================
                    tendenciesStack.Children.Clear();
                    // A null or empty tendency list hides the whole tendencies group instead of
                    // showing an empty box.
                    if (currentS.Tendencies != null && currentS.Tendencies.Count > 0)
                    {
                        grpTendencies.Visibility = System.Windows.Visibility.Visible;
                        foreach (Tendency t in currentS.Tendencies)
                        {
                            // Null entries in the list are skipped, so the control count can be
                            // lower than Tendencies.Count.
                            if (t != null)
                            {
                                userTendency us = new userTendency();
                                // The tendency is assigned before us.load() runs, since that call
                                // reads the control's tendency.
                                us.tendency = t;
                                this.tendenciesStack.Children.Add(us);
                                us.Visibility = System.Windows.Visibility.Visible;
                                us.load();
                            }

                        }
                    }
                    else
                    {
                        grpTendencies.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
            catch(Exception er)
            {
                // The message box is queued on the UI dispatcher instead of shown inline, so the
                // error is logged without waiting for the user to close it.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                   new System.Windows.Threading.DispatcherOperationCallback(delegate
                   {
                       MessageBox.Show("Problem loading Data, please see logs or submit a bug", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                       return null;
                   }), null);

                mainFrm.createErrorLog(er);
            }
        }

        //Save
        public override string save()
        {
            try
            {
                if (currentS != null)
                {

                    // A combo with no selection leaves that formation unchanged; the cast works
                    // because every item key is a byte.
                    if (cmbPreferredFormation.SelectedValue != null)
                        currentS.PreferedFormation = (byte)cmbPreferredFormation.SelectedValue;

                    if (cmbAttFormation.SelectedValue != null)
                        currentS.AttackingFormation = (byte)cmbAttFormation.SelectedValue;

                    if (cmbDefFormation.SelectedValue != null)
                        currentS.DefensiveFormation = (byte)cmbDefFormation.SelectedValue;

                    if (cmbSecondPreferredFormation.SelectedValue != null)
                        currentS.SecondPreferedFormation = (byte)cmbSecondPreferredFormation.SelectedValue;

                    //Save Tendencies
                    foreach (FMRTE_GUI.UserControls.userTendency us in tendenciesStack.Children)
                    {
                        // Each tendency control writes its own values; this loop only triggers
                        // them in display order.
                        if (us != null)
                            us.save();
                    }

                    // The success text goes through mainFrm.getString, so the caller gets the
                    // localized message.
                    return mainFrm.getString("Record(s) Succesfully Saved!");
                }
                else
                {
                    return String.Empty;
                }
            }
            catch (Exception er)
            {
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                   new System.Windows.Threading.DispatcherOperationCallback(delegate
                   {
                       MessageBox.Show("Problem loading Data, please see logs or submit a bug", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                       return null;
                   }), null);

                mainFrm.createErrorLog(er);
                 
                // A failed save also returns an empty string, the same result as having no staff
                // loaded.
                return String.Empty;
            }

        }

        //Method to fill combobox
        private void fillCombos()
        {
            // Clearing first keeps repeated loads from stacking duplicate entries.
            cmbPreferredFormation.Items.Clear();
            cmbAttFormation.Items.Clear();
            cmbDefFormation.Items.Clear();
            cmbSecondPreferredFormation.Items.Clear();

            // The bound is inclusive, giving 33 formations numbered 0 to 32.
            for (byte i = 0; i <= 32; i++)
            {
                // The resource key is built from the index, e.g. i = 12 gives "Formations_12_txt";
                // all four combos share that text.
                String txt = mainFrm.getString("Formations_" + i + "_txt");
                cmbPreferredFormation.Items.Add(new KeyValuePair<byte, String>(i, txt));
                cmbAttFormation.Items.Add(new KeyValuePair<byte, String>(i, txt));
                cmbDefFormation.Items.Add(new KeyValuePair<byte, String>(i, txt));
                cmbSecondPreferredFormation.Items.Add(new KeyValuePair<byte, String>(i, txt));
            }

            cmbPreferredFormation.DisplayMemberPath = "Value";
            cmbAttFormation.DisplayMemberPath = "Value";
            cmbDefFormation.DisplayMemberPath = "Value";
            cmbSecondPreferredFormation.DisplayMemberPath = "Value";

            // With Key as the value path, SelectedValue reads and writes the byte formation
            // number, which load and save rely on.
            cmbPreferredFormation.SelectedValuePath = "Key";
            cmbAttFormation.SelectedValuePath = "Key";
            cmbDefFormation.SelectedValuePath = "Key";
            cmbSecondPreferredFormation.SelectedValuePath = "Key";

        }
    }
}
