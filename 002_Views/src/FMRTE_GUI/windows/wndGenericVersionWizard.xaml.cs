/*
 * A six-step WPF wizard that collects the facts needed to describe a game version the program did
 * not recognise, then saves them and reports a version code. The caller passes the version object
 * through SetGameVersion, and loading the window opens step 1. Next and Previous move between
 * steps through showStep, which shows one grid and calls loadData to fill that step's controls.
 * btnNext_Click checks the current step's input and writes it into the version object. It moves on
 * only when the check passes, so later steps depend on values stored by earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using FMRTE_GUI.UserControls;
using FMRTE_GUI.Pages;
using System.Globalization;
using Slps.ProtectionAttributes;
using Microsoft.Licensing;
using FMRTE_Framework;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wndGenericVersionWizard.xaml
    /// </summary>
    partial class wndGenericVersionWizard : Window
    {
        /// <summary>
        /// Supplied by SetGameVersion; every step reads or writes it, so it must be set before the
        /// window loads.
        /// </summary>
        FMGenericVersion gameVersion;
        /// <summary>
        /// Always between 1 and maxStep once showStep has run; btnNext_Click and btnPrev_Click move
        /// it by one.
        /// </summary>
        int currentStep = 1;
        int maxStep = 6;
        /// <summary>
        /// Set only by loadData for step 4 when no persons are found, and cleared at the start of
        /// every loadData call; while true, Next closes the dialog.
        /// </summary>
        bool abort = false;
        /// <summary>
        /// Stays -1 until a shortlist file is read in btnLoadShortlist; step 3 passes it on
        /// unchanged either way.
        /// </summary>
        int savegameID = -1;
        /// <summary>
        /// Filled in step 4 from the row typed as Player, then used by step 5's message and by
        /// btnFixItClick.
        /// </summary>
        string currentScreenPlayerName = String.Empty;
        int currentScreenPlayerID = -1;

        public wndGenericVersionWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the window is shown, because step 1 reads
        /// gameVersion.DetectedVersion as soon as the window loads.
        /// </summary>
        public void SetGameVersion(FMGenericVersion version)
        {
            gameVersion = version;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            showStep(1);
        }

        /// <summary>
        /// Hides all six step grids, makes the requested one visible, and falls back to step 1 for
        /// any other number. It then loads that step's data and updates the Previous and Next
        /// buttons.
        /// </summary>
        [Feature("Execute")]
        private void showStep(int step)
        {

            grid_STEP1.Visibility = Visibility.Hidden;
            grid_STEP2.Visibility = Visibility.Hidden;
            grid_STEP3.Visibility = Visibility.Hidden;
            grid_STEP4.Visibility = Visibility.Hidden;
            grid_STEP5.Visibility = Visibility.Hidden;
            grid_STEP6.Visibility = Visibility.Hidden;

            switch (step)
            {
                case 1: grid_STEP1.Visibility = Visibility.Visible; break;
                case 2: grid_STEP2.Visibility = Visibility.Visible; break;
                case 3: grid_STEP3.Visibility = Visibility.Visible; break;
                case 4: grid_STEP4.Visibility = Visibility.Visible; break;
                case 5: grid_STEP5.Visibility = Visibility.Visible; break;
                case 6: grid_STEP6.Visibility = Visibility.Visible; break;
                default: grid_STEP1.Visibility = Visibility.Visible; break;
            }

            // loadData runs before currentStep is updated and may set abort; the button labels
            // below are set last, so they replace whatever label loadData wrote.
            loadData(step);

            currentStep = step;

            // Previous is disabled only on step 1, so btnPrev_Click never goes below step 1.
            if (currentStep > 1) { btnPrevious.IsEnabled = true; } else { btnPrevious.IsEnabled = false; }
            // The last step, or an aborting step, relabels Next as Finish.
            if (currentStep == maxStep || abort) { btnNext.Content = mainFrm.getString("state_button_finish"); } else { btnNext.Content = mainFrm.getString("state_button_nextstep"); }

        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)

        {
            base.OnMouseLeftButtonDown(e);
            // Lets the user drag the window by pressing the left mouse button anywhere on it.
            this.DragMove();

        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;

        }

        /// <summary>
        /// Checks and stores the current step's input, then either advances one step, stays on the
        /// step with an error message, or closes the dialog.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // When step 4 found no persons, Next acts as Finish and closes the dialog with a true
            // result.
            if (abort) { this.DialogResult = true; return; }

            if (currentStep == 1)
            {
                // With the wizard option checked, step 1 needs no input and just advances.
                if (chk_UseWizzard.IsChecked.Value)
                {
                   showStep(currentStep + 1); 
                }
                else
                {
                    // Opening the web page leaves the wizard on step 1. Any failure to start the
                    // browser is ignored.
                    if (chk_CheckOnline.IsChecked.Value)
                    {
                        try
                        {
                            System.Diagnostics.Process.Start("https://versions.example/");
                        }
                        catch (Exception)
                        {
                            // Do Nothing.
                        }
                    }
                    else
                    {
                        // If none of the three options is checked, Next does nothing on step 1.
                        if (chk_UseCustomCode.IsChecked.Value)
                        {
                            // User choice custom code
                            String validation = mainFrm.fmDataContext.VersionCodes.CheckVersionCode(txtCode.Text, gameVersion.DetectedVersion);
                            // An empty result means the entered code was accepted, and the dialog
                            // closes. Otherwise the returned text is shown as the error and the
                            // wizard stays open.
                            if (!String.IsNullOrEmpty(validation))
                            {
                                MessageBox.Show(validation, mainFrm.getString("state_header_problem"), MessageBoxButton.OK, MessageBoxImage.Error);                                
                            }
                            else
                            {
                                MessageBox.Show(mainFrm.getString("waitWizzardRestart"));
                                this.DialogResult = true;                                                 
                            }
                        }
                    }
                }
            }
            else
                if (currentStep == 2)
                {
                    DateTime result;
                    // The pt-BR culture reads the date as day/month/year, matching the dd/MM/yyyy
                    // text that loadData writes for step 2.
                    bool parsed = DateTime.TryParse(date_Ingame.Text, CultureInfo.CreateSpecificCulture("pt-BR"), DateTimeStyles.None, out result);

                    if (parsed)
                    {
                        // Years outside 2008 to 3000 are rejected with the same message as an
                        // unparseable date, so 01/07/2007 fails here.
                        if (result.Year < 2008 || result.Year > 3000)
                        {
                            txtSTEP2_Error.Text = mainFrm.getString("invalidDateFormat");
                            return;
                        }

                        // The version object decides whether the entered date matches the game. A
                        // false result keeps the user on step 2 with a comparison error.
                        bool set = gameVersion.SetIngameDate(result);
                        if (set)
                        {
                            showStep(currentStep + 1);
                            return;
                        }
                        else
                        {
                            txtSTEP2_Error.Text = mainFrm.getString("invalidDateCmp");
                        }

                    }
                    else
                    {
                        txtSTEP2_Error.Text = mainFrm.getString("invalidDateFormat");
                    }
                }
                else
                    if (currentStep == 3)
                    {
                        // Step 3 has no check; it stores the shortlist ID, or -1 if no file was
                        // loaded, and moves on.
                        gameVersion.SetSaveGameID(savegameID);
                        showStep(currentStep + 1);
                    }
                    else
                        if (currentStep == 4)
                        {
                            // The error text doubles as the pass flag: any row problem below makes
                            // it non-empty, and step 4 only advances when it is still empty.
                            txtSTEP4_ERROR.Text = String.Empty;
                            foreach (userGameVersionPersonType uc in stackPersonTypes.Children)
                            {
                                bool ok = true;
                                if (uc.GetObjectType() == null)
                                {
                                    // Open Error
                                    uc.ShowError();
                                    // A row whose type could not be read is marked, but the loop
                                    // keeps checking the remaining rows.
                                    txtSTEP4_ERROR.Text = mainFrm.getString("gamerepo_person_step4_failread");
                                }
                                else
                                {
                                    Type t = uc.GetObjectType();
                                    // Compares this row with every other row, so duplicates are
                                    // found twice and both rows are marked. For example, if two of
                                    // three rows resolve to Staff, both show an error, the text
                                    // gets the duplicate message, and the third row's error is
                                    // hidden.
                                    foreach (userGameVersionPersonType uc2 in stackPersonTypes.Children)
                                    {
                                        if (uc2 == uc) continue;
                                        Type t2 = uc2.GetObjectType();
                                        if (t2 != null && t2 == t)
                                        {
                                            ok = false;
                                            uc2.ShowError();
                                            uc.ShowError();

                                            txtSTEP4_ERROR.Text = mainFrm.getString("gamerepo_person_step4_equals");
                                        }
                                    }

                                    if (ok) { uc.HideError(); }
                                }
                            }

                            // Reached with an empty error text only when every row has a type and
                            // no two rows share one.
                            if (txtSTEP4_ERROR.Text.Equals(String.Empty))
                            {
                                foreach (userGameVersionPersonType uc in stackPersonTypes.Children)
                                {
                                    // Each person type found is stored as its own flag on the
                                    // memory addresses. A type that has no row leaves its value
                                    // unchanged.
                                    if (uc.GetObjectType() == typeof(Player))
                                    {
                                        gameVersion.MemoryAddresses.PlayerValue = uc.GetObjectFlag();
                                        // The Player row's name and ID are kept for the step 5
                                        // message and for btnFixItClick.
                                        currentScreenPlayerName = ((Person)uc.GetObject()).DisplayedName;
                                        currentScreenPlayerID = ((Person)uc.GetObject()).ID;
                                    }
                                    else if (uc.GetObjectType() == typeof(Staff))
                                    {
                                        gameVersion.MemoryAddresses.StaffValue = uc.GetObjectFlag();
                                    }
                                    else if (uc.GetObjectType() == typeof(PlayerStaff))
                                    {
                                        gameVersion.MemoryAddresses.PlayerStaffValue = uc.GetObjectFlag();
                                    }
                                    else if (uc.GetObjectType() == typeof(Agent))
                                    {
                                        gameVersion.MemoryAddresses.AgentValue = uc.GetObjectFlag();
                                    }
                                    else if (uc.GetObjectType() == typeof(Gamer))
                                    {
                                        gameVersion.MemoryAddresses.GamerValue = uc.GetObjectFlag();
                                    }
                                }

                                showStep(currentStep + 1);                         
                            }
   
       
                        }
                        else
                            if (currentStep == 5)
                            {
                                // Step 5 does no checking of its own before the version object
                                // applies its finance and league settings.
                                gameVersion.SetRightFinancesAndDomesticLeague();
                                showStep(currentStep + 1);
                            }
                            else
                                if (currentStep == 6)
                                {
                                    // The last step saves the version, closes the dialog with a
                                    // true result, and then asks the main window to start its
                                    // load-game action.
                                    gameVersion.SaveToFile(false);
                                    this.DialogResult = true;
                                    mainFrm.GetInstance().btnLoadGame_Click(null, null);
                                }


        }

        /// <summary>
        /// Fills the controls of the given step each time the step is shown. Step 4 rebuilds its
        /// list from memory on every visit, so earlier row choices are not kept.
        /// </summary>
        private void loadData(int step)
        {
            // This text is only temporary, because showStep sets the final Next label after
            // loadData returns.
            btnNext.Content = "state_button_nextstep_manual";
            abort = false;
            switch (step)
            {
                case 1:
                    grid_STEP1.Visibility = Visibility.Visible;
                    txt_STEP1_MSG.Text = mainFrm.getString("initial_msg").Replace("[GAME_VERSION]", gameVersion.DetectedVersion);
                    break;
                case 2:
                    txtSTEP2_Error.Text = String.Empty;
                    // The game's stored date is converted and written as dd/MM/yyyy so that
                    // btnNext_Click can parse it back with the same culture.
                    DateTime ingame = Globals.RawListToDate(gameVersion.MemoryAddresses.CurrentDateTime.Value);
                    date_Ingame.Text = ingame.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("pt-BR"));
                    break;
                case 3:
                    // nothing.
                    break;
                case 4:
                    txtSTEP4_ERROR.Text = String.Empty;
                    // Every person found becomes one row control for the user to assign a type to.
                    List<BaseObject> persons = GameObjectReader.GetInstance().ListAll(gameVersion.MemoryAddresses.Persons, "FMRTE_Framework.GameObjects.PersonContainer", gameVersion);
                    stackPersonTypes.Children.Clear();

                    foreach (BaseObject bo in persons)
                    {
                        userGameVersionPersonType gv = new userGameVersionPersonType();
                        gv.load(bo);
                        stackPersonTypes.Children.Add(gv);                        
                    }

                    // With no persons, the wizard cannot go on, so abort turns Next into Finish.
                    if (persons.Count == 0)
                    {
                        txtSTEP4_ERROR.Text = mainFrm.getString("gamerepo_persons_none");
                        abort = true;
                        btnNext.Content = mainFrm.getString("state_button_finish");
                    }
                        
                    break;
                case 5:
                    // The [NOME] placeholder is swapped for the quoted player name from step 4.
                    // btnPrev_Click puts it back so the next visit can swap it again.
                    txt_STEP5_Msg.Text = txt_STEP5_Msg.Text.Replace("[NOME]", "'" + currentScreenPlayerName + "'");
                    txtSTEP5_ERROR.Text = String.Empty;
                    break;
                case 6:
                    // Shows the code the version object builds from all the values stored in
                    // earlier steps.
                    txtFinalCode.Text = gameVersion.GetGenericVersionCode();
                    break;
                default:
                    grid_STEP1.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Goes back one step; showStep reloads that step's data.
        /// </summary>
        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            if (currentStep == 5)
            {
                // Restores the [NOME] placeholder, because leaving step 5 would otherwise keep the
                // old name baked into the message.
                txt_STEP5_Msg.Text = txt_STEP5_Msg.Text.Replace("'" + currentScreenPlayerName + "'", "[NOME]");
            }

            showStep(currentStep - 1);
        }

        /// <summary>
        /// Reads the save-game ID from a chosen .fmf shortlist file and shows it. Cancelling the
        /// dialog leaves savegameID unchanged.
        /// </summary>
        private void btnLoadShortlist(object sender, RoutedEventArgs e)
        {
            String fname = String.Empty;
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.FileName = "";
            dlg.DefaultExt = ".fmf";
            dlg.Filter = mainFrm.getString("openfilter") + "|*.fmf";

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                fname = dlg.FileName;
                savegameID = shortlists.readShortlistID(fname);
                gameID.Content = savegameID;
            }
        }

        private void btnFixItClick(object sender, RoutedEventArgs e)
        {
            // Uses the player ID saved in step 4, which is still -1 if step 4 never succeeded.
            bool ok = gameVersion.SetActiveObject(currentScreenPlayerID);

            if (!ok)
            {
                // The failure message fills its [GAME_VERSION] placeholder with the player's name.
                txtSTEP5_ERROR.Text = mainFrm.getString("gameversionwizard_invalid_player").Replace("[GAME_VERSION]", currentScreenPlayerName);
            }
            else
            {
                lblCurrentScreenPlayer.Content = currentScreenPlayerName;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a false result and saves nothing.
            this.DialogResult = false;
        }



    }

  
}
