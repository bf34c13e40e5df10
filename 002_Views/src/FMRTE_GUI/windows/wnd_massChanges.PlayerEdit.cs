/*
 * Applies one batch of edits to every player in pList, taking the values from the window's
 * controls. The user must first confirm with a Yes/No box. The edits run in a fixed order: age,
 * nation and EU flag, international caps and goals, the three reputations, CA and PA, positions,
 * contract value and asking value, and last the attribute filter. One PlayerChanges object is
 * shared by the steps; its value, incType and valL fields are overwritten before each ForEach that
 * reads them. Failures are logged and reported through the application dispatcher, and analytics
 * timing brackets the whole run.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using FMRTE_Framework.DataManagment;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_massChanges.xaml
    /// </summary>
    internal partial class wnd_massChanges : Window
    {
		/// <summary>
		/// Reads the window's controls directly, so it expects them to hold the user's final
		/// choices when it is called. Each setting is applied to the whole list before the next one
		/// starts.
		/// </summary>
		private void threadFilterPlayer_DoWork()
		{
            try
            {
                // Paired with stopAnalyticsTiming in the finally block, so timing ends on every
                // path: success, the user answering No, an empty list, or an exception.
                startAnalyticsTiming();
                // A null or empty list skips every edit and shows the message in the else branch
                // instead.
                if (this.pList != null && this.pList.Count > 0)
                {
                    // Only Yes continues. Answering No returns without changes and leaves the
                    // window open.
                    if (System.Windows.MessageBox.Show(mainFrm.getString("Mass Player Changes frmMain 2Warning, this action cannot be undone. Do you want to continue"), mainFrm.getString("Mass Player Changes Caption frmMain 1Filter Players"), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                    {
                        // Scratch variable reused by every numeric step and as the out target of
                        // both TryParse calls, so it never carries a meaningful value from one
                        // step to the next.
                        int value;
                        CustomControls.IncrementType incType;
                        // Shared by all steps that go through PlayerChanges. Each step sets value
                        // and incType just before its ForEach, so a handler sees only the settings
                        // written for its own step.
                        PlayerChanges changes = new PlayerChanges();
                        changes.window = this;
                        //age low
                        value = txtAgeLow.Value;
                        incType = txtAgeLow.IncrementType;
                        // An age of 0 means "leave ages alone".
                        if (txtAgeLow.Value != 0)
                        {
                            // SetValue writes the birth date directly instead of going through
                            // changes.SetAge. For example, with an in-game date of 15 Mar 2020 and
                            // an age of 18, every player gets 15 Mar 2002.
                            if (incType == CustomControls.IncrementType.SetValue)
                            {
                                // Year, day and month are read once, outside the loop, so every
                                // player in the list gets the identical birth date.
                                var filYear = FMRTE_Framework.GameObjects.Global.IngameDate.Year - txtAgeLow.Value;
                                var filDay = FMRTE_Framework.GameObjects.Global.IngameDate.Day;
                                var filMon = FMRTE_Framework.GameObjects.Global.IngameDate.Month;

                                this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl)
                                {
                                    pl.DateOfBirth = new DateTime(filYear, filMon, filDay);
                                });
                            }
                            else
                            {
                                // Any other increment type hands the age and its mode to
                                // changes.SetAge for each player.
                                changes.value = value;
                                changes.incType = incType;
                                this.pList.ForEach(changes.SetAge);
                            }
                        }
                        
                        //nation
                        string nation = (string)cmbNations.SelectedItem;
                        // No selection, whether null or an empty string, leaves each player's
                        // nation unchanged.
                        if (nation != string.Empty && nation != null)
                        {
                            // The name is looked up once, and that same object is assigned to
                            // every player.
                            var n = ObjectManager.Countries.Find(x => x.Name == nation);
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Nation = n; });
                        }

                        // Runs after the nation step, so the EU flag is written to each player's
                        // current Nation, including one just assigned above.
                        if (chk_EUNation.IsChecked.Value)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Nation.EuroMember = FMRTE_Framework.GameObjects.CountryEUMember.Yes; });

                        //int caps low
                        value = txtIntCapsLow.Value;
                        incType = txtIntCapsLow.IncrementType;
                        // Unlike the reputation, CA and PA steps, this check is != 0, so negative
                        // values are applied too.
                        if (txtIntCapsLow.Value != 0)
                        {
                            incType = txtIntCapsLow.IncrementType;
                            changes.value = value;
                            changes.incType = incType;
                            this.pList.ForEach(changes.SetIntCaps);

                        }
                        
                        //int goals low
                        value = txtIntGoalsLow.Value;
                        incType = txtIntGoalsLow.IncrementType;
                        // Same != 0 rule as caps: zero skips the step, negative values are passed
                        // on.
                        if (txtIntGoalsLow.Value != 0)
                        {
                            incType = txtIntGoalsLow.IncrementType;
                            changes.value = value;
                            changes.incType = incType;
                            this.pList.ForEach(changes.SetIntGoals);
                        }

                        //rep HomeLow
                        if (txtRepHomeLow.Value > 0)
                        {
                            // The reputation, CA and PA steps use > 0, so zero or negative entries
                            // skip the step entirely.
                            value = txtRepHomeLow.Value;
                            incType = txtRepHomeLow.IncrementType;
                            changes.value = value;
                            changes.incType = incType;
                            this.pList.ForEach(changes.SetHomeReputation);
                        }

                        //rep CurLow
                        if (txtRepCurLow.Value > 0)
                        {
                            // Same > 0 rule and the same value/incType handoff as home reputation.
                            value = txtRepCurLow.Value;
                            incType = txtRepCurLow.IncrementType;
                            changes.value = value;
                            changes.incType = incType;
                            this.pList.ForEach(changes.SetCurrentReputation);
                        }

                        //rep WorldLow
                        if (txtRepWorldLow.Value > 0)
                        {
                            // Same > 0 rule; changes.SetWorldReputation reads the freshly written
                            // value and incType.
                            value = txtRepWorldLow.Value;
                            incType = txtRepWorldLow.IncrementType;
                            changes.value = value;
                            changes.incType = incType;
                            this.pList.ForEach(changes.SetWorldReputation);
                        }

                        //condition CALow
                        if (txtCALow.Value > 0)
                        {
                            // CA runs before PA, so the CA-to-PA copy below is not affected by the
                            // CA value entered here.
                            value = txtCALow.Value;
                            incType = txtCALow.IncrementType;
                            changes.value = value;
                            changes.incType = incType;
                            this.pList.ForEach(changes.SetCA);
                        }

                        //condition PALow
                        if (txtPALow.Value > 0)
                        {
                            // Runs before the match check below, so any PA change made here is
                            // what gets copied into CA.
                            value = txtPALow.Value;
                            incType = txtPALow.IncrementType;
                            changes.value = value;
                            changes.incType = incType;
                            this.pList.ForEach(changes.SetPA);
                        }

                        // Copies each player's PA into CA after both the CA and PA steps. If the
                        // box is ticked, it overrides whatever the CA step set.
                        if (chk_PlayerMatchCAtoPA.IsChecked.Value)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.CA = pl.PA; });


                        //position FC
                        if (txtPositions.posFC > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.Striker = this.txtPositions.posFC; });
                        //position AMC
                        if (txtPositions.posAM > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.AttackingMidCentral = this.txtPositions.posAM; });
                        //position AML
                        if (txtPositions.posAML > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.AttackingMidLeft = this.txtPositions.posAML; });
                        //position AMR
                        if (txtPositions.posAMR > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.AttackingMidRight = this.txtPositions.posAMR; });
                        //position MC
                        if (txtPositions.posMC > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.MidfielderCentral = this.txtPositions.posMC; });
                        //position ML
                        if (txtPositions.posML > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.MidfielderLeft = this.txtPositions.posML; });
                        //position MR
                        if (txtPositions.posMR > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.MidfielderRight = this.txtPositions.posMR; });
                        //position DMC
                        if (txtPositions.posDMC > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.DefensiveMidfielder = this.txtPositions.posDMC; });
                        //position WBL
                        if (txtPositions.posWBL > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.WingBackLeft = this.txtPositions.posWBL; });
                        //position WBR
                        if (txtPositions.posWBR > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.WingBackRight = this.txtPositions.posWBR; });
                        //position DC
                        if (txtPositions.posDC > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.DefenderCentral = this.txtPositions.posDC; });
                        //position DL
                        if (txtPositions.posDL > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.DefenderLeft = this.txtPositions.posDL; });
                        //position DR
                        if (txtPositions.posDR > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.DefenderRight = this.txtPositions.posDR; });
                        //position SW
                        if (txtPositions.posSW > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.Sweeper = this.txtPositions.posSW; });
                        //position GK
                        if (txtPositions.posGK > 0)
                            this.pList.ForEach(delegate(FMRTE_Framework.GameObjects.Player pl) { pl.Positions.Goalkeeper = this.txtPositions.posGK; });

                        //contract val L20
                        if (int.TryParse(this.txtContractValueL.Text, out value))
                        {
                            // Text that is not a whole number, or is 0, leaves the value unchanged.
                            // TryParse overwrites value either way.
                            if (value != 0)
                                {
                                // Contract value travels in valL rather than value, and it has no
                                // increment type.
                                changes.valL = value;
                                this.pList.ForEach(changes.SetValue);
                            }
                        }
                        //contract Ask val L20
                        if (int.TryParse(this.txtContractAskValueL.Text, out value))
                        {
                            // value was overwritten by this TryParse, so the earlier contract
                            // value has no effect here. Text that is not a whole number, or is 0,
                            // is skipped.
                            if (value != 0)
                                {
                                // valL is replaced with the asking value before
                                // changes.SetAskValue reads it.
                                changes.valL = value;
                                this.pList.ForEach(changes.SetAskValue);
                            }
                        }
                        // Runs after every other edit. pList is passed by ref, so the method can
                        // replace the list reference the window holds.
                        PlayerAttributesFilter(ref pList);

                        // Reached only after every step finishes without throwing. Any exception
                        // skips this message and the Hide below.
                        System.Windows.MessageBox.Show(mainFrm.getString("Mass Player Changes Complete frmMain 1Filter Players"), mainFrm.getString("Mass Player Changes Caption frmMain 1Filter Players"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        // Hides the window rather than closing it.
                        base.Hide();

                    }
                }
                else
                {
                    // Shown when the list is null or empty. Nothing is edited on this path.
                    System.Windows.MessageBox.Show(mainFrm.getString("error frmMain 4pleaseWait"), mainFrm.getString("Mass Player Changes Caption frmMain 1Filter Players"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception exception)
            {
                // BeginInvoke queues the error box on the application dispatcher and returns at
                // once. The error log below is therefore written without waiting for the box to be
                // shown or dismissed.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {

                    // This text is hard-coded, unlike the other messages, which go through
                    // mainFrm.getString.
                    System.Windows.MessageBox.Show("Something has gone wrong with this operation.", "Forward", MessageBoxButton.OK, MessageBoxImage.Hand);
                    // DispatcherOperationCallback must return an object, so null is returned.
                    return null;
                }), null);
                // Records the exception that interrupted the batch. Players already edited by
                // earlier steps keep their changes.
                mainFrm.createErrorLog(exception);
            }
            finally
            {
                // Runs on every exit, matching the start call at the top.
                stopAnalyticsTiming();
            }
		}
    }
}
