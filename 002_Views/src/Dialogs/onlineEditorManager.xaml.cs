/*
 * Runs a six-step wizard inside one modal window, where each step is a grid in the XAML and only
 * one is visible at a time. setSection shows a step and records it in currentLayer, and
 * initControls fills that step with data from parentPage, so SetContext must be called before the
 * window loads. button_Continue_Click checks the current step, hands the input to parentPage and
 * then advances. Step 4 checks the role chosen for each person and stores the role flags. Step 6
 * starts the job, closes the dialog and triggers the main window's connect handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32;
using FMRTE_GUI.UserControls;
using FMRTE_Framework.GameObjects;


namespace Dialogs
{
    /// <summary>
    /// Interaction logic for onlineEditorManager.xaml
    /// </summary>
    internal sealed partial class WizardWindow : Window
    {
        #region Page_vars
        /// <summary>
        /// Source and sink for all wizard data; it is dereferenced as soon as step 1 initialises,
        /// so it must be set through SetContext before Loaded fires.
        /// </summary>
        WizardContext parentPage;

        /// <summary>
        /// Current step, 1 to maxLayer; it is only changed in setSection, after the step's controls
        /// are initialised.
        /// </summary>
        int currentLayer = 1;
        int maxLayer = 6;
        #endregion

        #region Shortlist_vars
        /// <summary>
        /// Stays -1 until a shortlist file is read in step 3, and step 3 passes it on unchecked.
        /// </summary>
        int shortlist_ID = -1;
        #endregion

        #region Coach_vars
        /// <summary>
        /// Set only when step 4 finds no people; it makes Continue close the dialog and relabels
        /// the button, and initControls resets it on every step change.
        /// </summary>
        bool canContinueOnCoach = false;
        #endregion

        #region Player_vars
        /// <summary>
        /// Captured from the Player row in step 4 and used by step 5 for the name template and the
        /// scout check.
        /// </summary>
        string thePlayerName = string.Empty;
        int thePlayerID = -1;
        #endregion

        public WizardWindow()
        {
            InitializeComponent();
        }



        #region Init

        public void SetContext(WizardContext np)
        {
            this.parentPage = np;
        }

        void this_Loaded(object sender, RoutedEventArgs e)
        {
            setSection(1);
        }


        /// <summary>
        /// Hides every step panel before showing the requested one, so exactly one panel is
        /// visible; unknown numbers fall back to step 1.
        /// </summary>
        void setSection(int section)
        {
            Step1Grid.Visibility = Visibility.Hidden;
            Step2Grid.Visibility = Visibility.Hidden;
            Step3Grid.Visibility = Visibility.Hidden;
            Step4Grid.Visibility = Visibility.Hidden;
            Step5Grid.Visibility = Visibility.Hidden;
            Step6Panel.Visibility = Visibility.Hidden;

            switch (section)
            {
                default:
                    Step1Grid.Visibility = Visibility.Visible;
                    break;
                case 1:
                    Step1Grid.Visibility = Visibility.Visible;
                    break;
                case 2:
                    Step2Grid.Visibility = Visibility.Visible;
                    break;
                case 3:
                    Step3Grid.Visibility = Visibility.Visible;
                    break;
                case 4:
                    Step4Grid.Visibility = Visibility.Visible;
                    break;
                case 5:
                    Step5Grid.Visibility = Visibility.Visible;
                    break;
                case 6:
                    Step6Panel.Visibility = Visibility.Visible;
                    break;
            }

            // initControls runs before currentLayer is updated and before the button label is
            // chosen, so the Finish label set below wins over the label initControls sets.
            initControls(section);

            currentLayer = section;

            if (currentLayer <= 1)
            {
                BackButton.IsEnabled = false;
            }
            else
            {
                BackButton.IsEnabled = true;
            }

            // Either the last step or an empty step 4 shows Finish, because Continue ends the
            // wizard in both cases.
            if (currentLayer == maxLayer || canContinueOnCoach)
            {
                NextButton.Content = MainWindow3.getString("Word_Finish");
            }
            else
            {
                NextButton.Content = MainWindow3.getString("Word_Continue");
            }
        }

        #endregion

        #region Common

        /// <summary>
        /// Lets the user drag the borderless window by pressing anywhere on it that a child control
        /// does not handle.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs = e;
            base.OnMouseLeftButtonDown(mouseButtonEventArgs);
            DragMove();
        }

        void button_Close_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window with a false result.
            DialogResult = false;
        }

        void button_Continue_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a true result when step 4 found nobody.
            if (canContinueOnCoach)
            {
                DialogResult = true;
            }

            if (currentLayer == 1)
            {


                // Step 1 offers three choices: go on with the wizard, open a web page (exceptions
                // ignored, so the wizard stays on step 1), or mark the editor as stopped.
                if (ContinueOption.IsChecked.Value)
                {
                    setSection(currentLayer + 1);
                }
                else if (WebsiteOption.IsChecked.Value)
                {
                    try
                    {
                        System.Diagnostics.Process.Start(ResourceStrings.Get(251917272));
                    }
                    catch (Exception)
                    {
                        
                    }
                }
                else if (ShortlistOption.IsChecked.Value)
                {
                    // A null or empty return means success; any other string is the error text to
                    // show, and the dialog then stays open.
                    string errorMessage = MainWindow3.Config.Manager.stopUsingComputerDuringOperation(ShortlistPathText.Text, parentPage.editorName());
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        MessageBox.Show(errorMessage, MainWindow3.getString("Word_Error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        MessageBox.Show(MainWindow3.getString("Msg_ONLINEMANAGER_SetStopSucess"));
                        DialogResult = true;
                    }
                }
            }
            else
            {
                if (currentLayer == 2)
                {
                    DateTime gameTime;
                    // Parses with the same culture that step 2 used to pre-fill the field, so an
                    // unedited date round-trips; years outside 2008 to 3000 are rejected before
                    // parentPage is asked to accept the date.
                    if (DateTime.TryParse(BirthDateText.Text, System.Globalization.CultureInfo.CreateSpecificCulture("pt-pt"), System.Globalization.DateTimeStyles.None, out gameTime))
                    {
                        if (gameTime.Year < 2008 || gameTime.Year > 3000)
                        {
                            BirthDateErrorText.Text = MainWindow3.getString("Msg_ONLINEMANAGER_ErrorInvalidDateNumber");
                        }
                        else if (parentPage.setCurrentGameDate(gameTime))
                        {
                            setSection(currentLayer + 1);
                        }
                        else
                        {
                            BirthDateErrorText.Text = MainWindow3.getString("Msg_ONLINEMANAGER_ErrorGameDate_1");
                        }
                    }
                    else
                    {
                        BirthDateErrorText.Text = MainWindow3.getString("Msg_ONLINEMANAGER_ErrorInvalidDateNumber");
                    }
                }
                else if (currentLayer == 3)
                {
                    parentPage.setShortlist(shortlist_ID);
                    setSection(currentLayer + 1);
                }
                else if (currentLayer == 4)
                {

                    // Clearing the error text first lets its final value decide whether step 4 may
                    // advance: it stays empty only if every row has a role and no two rows share a
                    // role.
                    PersonErrorText.Text = string.Empty;
                    foreach (userGameVersionPersonType myPersonType in PersonListPanel.Children)
                    {
                        bool isValid = true;
                        // A row with no role is flagged and skipped; it takes no part in the
                        // duplicate check.
                        if (myPersonType.GetObjectType() == null)
                        {
                            myPersonType.ShowError();
                            PersonErrorText.Text = MainWindow3.getString("Msg_ONLINEMANAGER_NoAction");
                            continue;
                        }
                        else
                        {
                            Type myType = myPersonType.GetObjectType();
                            // Compares this row with every other row, so duplicates are flagged on
                            // both rows; for example, rows Player, Staff, Player flag rows 1 and 3
                            // and clear row 2.
                            foreach (userGameVersionPersonType compareType in PersonListPanel.Children)
                            {
                                if (compareType == myPersonType)
                                {
                                    continue;
                                }


                                Type compType = compareType.GetObjectType();

                                if (compType != null && compType == myType)
                                {
                                    isValid = false;
                                    myPersonType.ShowError();
                                    compareType.ShowError();

                                    PersonErrorText.Text = MainWindow3.getString("Msg_Error_Type");
                                }
                            }

                            if (isValid)
                            {
                                myPersonType.HideError();
                            }
                        }
                        

                    }

                    if (PersonErrorText.Text.Equals(string.Empty))
                    {
                        // Each chosen role's flag goes to the matching property on
                        // parentPage.smallMethod(); the Player row also supplies the name and ID
                        // used in step 5.
                        foreach (userGameVersionPersonType myPersonType in PersonListPanel.Children)
                        {

                            //Player
                            if (myPersonType.GetObjectType() == typeof(Player))
                            {
                                parentPage.smallMethod().PlayerType = myPersonType.GetObjectFlag();

                                thePlayerName = ((Person)myPersonType.GetObject()).DisplayedName;
                                thePlayerID = ((Person)myPersonType.GetObject()).ID;

                            }

                            //Staff
                            if (myPersonType.GetObjectType() == typeof(Staff))
                            {
                                parentPage.smallMethod().StaffType = myPersonType.GetObjectFlag();
                            }

                            //PlayerStaff
                            if (myPersonType.GetObjectType() == typeof(PlayerStaff))
                            {
                                parentPage.smallMethod().PlayerOrStaffType = myPersonType.GetObjectFlag();
                            }

                            //Agent
                            if (myPersonType.GetObjectType() == typeof(Agent))
                            {
                                parentPage.smallMethod().AgentType = myPersonType.GetObjectFlag();
                            }

                            //Gamer
                            if (myPersonType.GetObjectType() == typeof(Gamer))
                            {
                                parentPage.smallMethod().GamerType = myPersonType.GetObjectFlag();
                            }
                        }

                        setSection(currentLayer + 1);
                        
                    }
                }
                else if (currentLayer == 5)
                {
                    // Step 5 just hands its input over; step 6 then shows
                    // parentPage.listParameters() as a summary.
                    parentPage.setInputInformation();
                    setSection(currentLayer + 1);
                }
                else if (currentLayer == 6)
                {
                    // Starts the job before the dialog result is set and the main window's connect
                    // handler is invoked.
                    parentPage.startJob(false);
                    DialogResult = true;
                    MainWindow3.GetCurrent().OnConnectClick(null, null);
                }
            }                     
        }

        void initControls(int section)
        {
            // This label is a placeholder; setSection replaces it right after this method returns.
            NextButton.Content = ResourceStrings.Get(251792628);
            canContinueOnCoach = false;

            switch (section)
            {
                default:
                    Step1Grid.Visibility = Visibility.Visible;
                    break;
                case 1:
                    Step1Grid.Visibility = Visibility.Visible;
                    GameVersionText.Text = MainWindow3.getString("Input_ONLINEMANAGER_Intro1").Replace("%1", parentPage.editorName());
                    break;
                case 2:
                    BirthDateErrorText.Text = string.Empty;
                    // Pre-fills the date with the game's current date in the culture the Continue
                    // handler parses with.
                    DateTime gameDate = ProcessMonitor.toGameDate(parentPage.smallMethod().GameInfo.CurrentDate);
                    BirthDateText.Text = gameDate.ToString(ResourceStrings.Get(251909964), System.Globalization.CultureInfo.CreateSpecificCulture("pt-pt"));
                    break;
                case 3:
                    break;
                case 4:
                    PersonErrorText.Text = string.Empty;
                    // The people list is rebuilt every time step 4 is entered, so roles chosen
                    // earlier are lost after going back to an earlier step.
                    List<BaseObject> foundObjects = GameContext.getObjects().getObjectAndFriendsByReferenceSpecific(parentPage.smallMethod().CoachToSearch, "Agentes.Editor", parentPage);
                    PersonListPanel.Children.Clear();
                    foreach (BaseObject bo in foundObjects)
                    {
                        userGameVersionPersonType personType = new userGameVersionPersonType();
                        personType.load(bo);
                        PersonListPanel.Children.Add(personType);
                    }

                    // With nobody found there is nothing to assign, so Continue is turned into a
                    // Finish that closes the dialog.
                    if (foundObjects.Count == 0)
                    {
                        PersonErrorText.Text = MainWindow3.getString("Msg_ToolTip_NoObjectFound");
                        canContinueOnCoach = true;
                        NextButton.Content = MainWindow3.getString("Word_Finish");
                    }

                    break;
                case 5:
                    // Puts the quoted player name in place of the template token; Back from step 5
                    // reverses this, so repeated visits do not stack names.
                    NameTemplateText.Text = NameTemplateText.Text.Replace(ResourceStrings.Get(251790112), @"'" + thePlayerName + @"'");
                    SelectedPersonText.Text = string.Empty;
                    break;
                case 6:
                    ReportText.Text = parentPage.listParameters();
                    break;
            }
        }

        #endregion

        #region Intro
        void button_Back_Click(object sender, RoutedEventArgs e)
        {
            if (currentLayer == 5)
            {
                // Restores the template token before leaving step 5, because re-entering step 5
                // replaces the token again.
                NameTemplateText.Text = NameTemplateText.Text.Replace(@"'" + thePlayerName + @"'", ResourceStrings.Get(251790112));
            }

            setSection(currentLayer - 1);
        }

        void button_SelectedShortlist_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg;
            string documentFileName = string.Empty;

            dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.FileName = string.Empty; // Default file name
            dlg.DefaultExt = ".csv"; // Default file extension
            dlg.Filter = MainWindow3.getString("Word_Shortlists") + " (.csv)|*.csv";

            bool? result = dlg.ShowDialog();
            // True only when the user confirmed a file; a cancelled or closed dialog leaves
            // shortlist_ID unchanged.
            if (result.GetValueOrDefault() && result.HasValue)
            {
                documentFileName = dlg.FileName;
                shortlist_ID = FMRTE_GUI.Pages.shortlists.readShortlistID(documentFileName);
                ShortlistIdLabel.Content = shortlist_ID;
            }
        }

        #endregion

        #region Choose People
        //Player
        void button_GetThePlayer_Click(object sender, RoutedEventArgs e)
        {
            // Shows the player name only if parentPage reports the scout knows this ID; otherwise
            // the text says the player can't be searched yet.
            if (!parentPage.scoutKnows(thePlayerID))
            {
                SelectedPersonText.Text = MainWindow3.getString("Msg_ONLINEMANAGER_Cant_Search_Scout_yet").Replace("%1", thePlayerName);
            }
            else
            {
                SelectedPersonLabel.Content = thePlayerName;
            }

        }
        #endregion

    }
}
