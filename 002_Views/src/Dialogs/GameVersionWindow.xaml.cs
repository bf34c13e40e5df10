/*
 * Drives a six-step wizard that fills in a GameSession: pick how to start, set a start date,
 * choose a shortlist, assign person types, confirm a person, then save and load. ShowStep hides
 * every step panel, shows the one for the requested step, calls PrepareStep to fill it from the
 * session, then sets the Back button and the Next caption. OnNextClick checks the current step,
 * writes its result to the session and only then moves forward, while OnBackClick goes back one
 * step. SetSession must be called before the window loads, because step 1 reads the session at
 * once. Step 4 records the chosen player's name and id, which step 5 and its lookup then use.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;
using Microsoft.Win32;

namespace Dialogs {
	internal sealed partial class GameVersionWindow : System.Windows.Window {
		/// <summary>
		/// Supplied by SetSession; almost every step reads or writes it, so it must be set before
		/// Loaded fires.
		/// </summary>
		private GameSession session;

        /// <summary>
        /// Step now shown, from 1 to lastStep; OnNextClick uses it to decide which step's input to
        /// check.
        /// </summary>
        private int currentStep;
        /// <summary>
        /// When currentStep equals this, the Next button reads as Finish instead of Continue.
        /// </summary>
        private int lastStep;
        /// <summary>
        /// Set by PrepareStep when step 4 finds no person types; OnNextClick then closes the dialog
        /// with a true result.
        /// </summary>
        private bool noPersons;
        /// <summary>
        /// Stays -1 unless a shortlist file is chosen; whatever it holds is passed to the session
        /// at step 3.
        /// </summary>
        private int shortlistId;
        /// <summary>
        /// Both stay at their defaults until step 4 finds a control mapped to Player.
        /// </summary>
        private string personName;
        private int personId;
		public GameVersionWindow() {
			currentStep = 1;
			lastStep = 6;
			noPersons = false;
			shortlistId = -1;
			personName = string.Empty;
			personId = -1;

            InitializeComponent();
        }
		/// <summary>
		/// Must run before the window is shown, since OnLoaded goes straight to step 1, which calls
		/// session.GetTemplateName().
		/// </summary>
		public void SetSession( GameSession value) {
			session = value;
        }
		/// <summary>
		/// The wizard always opens on step 1, whatever currentStep held before.
		/// </summary>
		private void OnLoaded( object sender,  System.Windows.RoutedEventArgs e) {
            ShowStep(1);
        }
		/// <summary>
		/// Shows exactly one step panel, fills it, and updates the buttons. Steps outside 1 to 6
		/// fall back to the step 1 panel, but currentStep still takes the value passed in.
		/// </summary>
		[Slps.ProtectionAttributes.FeatureAttribute("Execute")]
		private void ShowStep( int step) {
            // All panels are hidden first, so only the one chosen below is visible, even when
            // jumping backwards.
            PanelStep1.Visibility =  System.Windows.Visibility.Hidden;
            PanelStep2.Visibility =  System.Windows.Visibility.Hidden;
            PanelStep3.Visibility =  System.Windows.Visibility.Hidden;
            PanelStep4.Visibility =  System.Windows.Visibility.Hidden;
            PanelStep5.Visibility =  System.Windows.Visibility.Hidden;
            ConfirmStack.Visibility =  System.Windows.Visibility.Hidden;

            switch (step) { 
                case 1: PanelStep1.Visibility = System.Windows.Visibility.Visible; break;
                case 2: PanelStep2.Visibility = System.Windows.Visibility.Visible; break;
                case 3: PanelStep3.Visibility = System.Windows.Visibility.Visible; break;
                case 4: PanelStep4.Visibility = System.Windows.Visibility.Visible; break;
                case 5: PanelStep5.Visibility = System.Windows.Visibility.Visible; break;
                case 6: ConfirmStack.Visibility = System.Windows.Visibility.Visible; break;
                default: PanelStep1.Visibility = System.Windows.Visibility.Visible; break;
            }

            // PrepareStep runs before currentStep changes, so during it currentStep still holds
            // the step being left.
            PrepareStep(step);
            currentStep = step;

            // Back is disabled on step 1, so OnBackClick never asks for step 0 from the first
            // page.
            if (currentStep > 1)
            {
                BackButton.IsEnabled = true;
            }
            else {
                BackButton.IsEnabled = false;
            }

            if (currentStep == lastStep || noPersons)
            {
                NextButton.Content = MainWindow.getString("Home_NewDatabaseSteps_SuccessPage_Finish");
            }
            else {
                NextButton.Content = MainWindow.getString("Home_NewDatabaseSteps_Continue");
            }
           
        }
		/// <summary>
		/// Lets the borderless dialog be dragged from any spot that does not handle the click
		/// itself.
		/// </summary>
		protected override void OnMouseLeftButtonDown( System.Windows.Input.MouseButtonEventArgs e) {
			 System.Windows.Input.MouseButtonEventArgs args = e;
			 base.OnMouseLeftButtonDown(args);
            DragMove();
        }
		/// <summary>
		/// Fills the controls of a step from the session and resets the noPersons flag, so only
		/// step 4 can set it.
		/// </summary>
		private void PrepareStep( int step) {
            NextButton.Content = "Next";
            noPersons = false;

            switch (step) { 
                case 1: {
                    PanelStep1.Visibility = System.Windows.Visibility.Visible;
                    // Replaces the template placeholder in the localised text with the session's
                    // template name.
                    GameVersionBox.Text = MainWindow.getString("Home_NewDatabaseStepsTemplate_ChooseTemplate_Info").Replace("#[TEMPLATENAME0]", session.GetTemplateName());
                    break;
                }
                case 2: {
                    DateErrorBox.Text = string.Empty;
                    // The game's stored date is converted and shown in en-GB short form, for
                    // example 1 July 2010 as 01/07/2010, the same culture OnNextClick uses to
                    // parse it back.
                    System.DateTime startDate = AppInfo.ToGameDate(session.GetSettings().Game.Date);
                    DateBox.Text = startDate.ToString("d", System.Globalization.CultureInfo.CreateSpecificCulture("en-GB"));
                    break;
                }
                case 3: { break; }
                case 4: {
                    PersonErrorBox.Text = string.Empty;
                    // One userGameVersionPersonType control is built per person type, and
                    // PersonStack is cleared first so returning to this step does not add the same
                    // controls twice.
                    System.Collections.Generic.List<FMRTE_Framework.GameObjects.BaseObject> personTypes = GameData.GetInstance().GetPersonTypes(session.GetSettings().Version, "AWTTEAM", session);
                    PersonStack.Children.Clear();
                    System.Collections.Generic.List<FMRTE_Framework.GameObjects.BaseObject>.Enumerator enumerator = personTypes.GetEnumerator();
                    while (enumerator.MoveNext()) {
                        BaseObject personType = enumerator.Current;
                        userGameVersionPersonType control = new userGameVersionPersonType();
                        control.load(personType);
                        PersonStack.Children.Add(((System.Windows.UIElement)control));
                    }

                    // With no person types there is nothing to map, so the step shows an error and
                    // marks the wizard to finish on the next click.
                    if (personTypes.Count == 0)
                    {
                        PersonErrorBox.Text = MainWindow.getString("Home_NewDatabaseSteps_NoPerson");
                        noPersons = true;
                        NextButton.Content = MainWindow.getString("Home_NewDatabaseSteps_SuccessPage_Finish");
                    }

                    break;
                }
                case 5: {
                    // Puts the quoted player name in place of the placeholder, so "#[PERSONNAME0]
                    // ..." with name Smith becomes "'Smith' ...". The placeholder is then gone,
                    // which is why OnBackClick puts it back.
                    PersonNameBox.Text = PersonNameBox.Text.Replace("#[PERSONNAME0]", "\'" + personName + "\'");
                    LookupResultBox.Text = string.Empty;
                    break;
                }
                case 6: {
                    // The confirm page shows the session summary built from all the choices made
                    // in earlier steps.
                    NotesBox.Text = session.GetSummary();
                    break;
                }
                default: { PanelStep1.Visibility = Visibility.Visible; break; }
            }
       
        }
		/// <summary>
		/// Reads the shortlist id from the chosen .ffsl file and shows it; if the dialog is
		/// cancelled, shortlistId keeps its earlier value.
		/// </summary>
		private void OnBrowseClick( object sender,  System.Windows.RoutedEventArgs e) {
            string fileName = string.Empty;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileName = string.Empty;
            dialog.DefaultExt = ".ffsl";
            dialog.Filter = MainWindow.getString("Home_OpenNewDatabase_ExtensionFriendly") + "(*.ffsl)|*.ffsl";
            System.Nullable<bool> dialogResult = dialog.ShowDialog();
            System.Nullable<bool> result = dialogResult;

            // GetValueOrDefault is true only for a dialog that returned true, so the HasValue
            // check inside always holds.
            if (result.GetValueOrDefault()) {
                if (result.HasValue) {
                    fileName = dialog.FileName;
                    shortlistId = FMRTE_GUI.Pages.shortlists.readShortlistID(fileName);
                    ShortlistLabel.Content = shortlistId;
                }
            }
        }
		/// <summary>
		/// If the session reports the recorded personId as unavailable, an error naming the person
		/// is shown; otherwise the name is shown in PersonLabel.
		/// </summary>
		private void OnLookupClick( object sender,  System.Windows.RoutedEventArgs e) {
            if (!session.IsPersonAvailable(personId))
            {
                LookupResultBox.Text = MainWindow.getString("NewDatabase_Person0AlreadyExists").Replace("#[TEMPLATENAME0]", personName);
            }
            else {
                PersonLabel.Content = personName;
            }
        }
		/// <summary>
		/// Setting DialogResult closes a window opened with ShowDialog and hands false back to the
		/// caller.
		/// </summary>
		private void OnCancelClick( object sender,  System.Windows.RoutedEventArgs e) {
            DialogResult = false;
        }
		/// <summary>
		/// Checks the input of the current step and either shows an error and stays, or stores the
		/// result in the session and moves on.
		/// </summary>
		private void OnNextClick( object sender,  System.Windows.RoutedEventArgs e) {
                        if (noPersons) {
                            DialogResult = true;
                        }

                        if (currentStep == 1) {
                            // Only the Continue option moves to step 2; Launch and Import act here
                            // and either stay on step 1 or close the dialog.
                            if (OptionContinue.IsChecked.Value) {
                                ShowStep(currentStep + 1);
                            }
                            else if (OptionLaunchGame.IsChecked.Value) {
                                try { Process.Start(MainWindow.getString("Home_NewDatabaseWithFMConfig_Help")); }
                                catch (Exception) { }
                            }
                            else if (OptionImport.IsChecked.Value) {
                                // An empty or null string from ImportFolder means success, which
                                // closes the dialog with true; any other text is shown as the
                                // error.
                                string error = MainWindow.CurrentSession.Importer.ImportFolder(ImportPathBox.Text, session.GetTemplateName());

                                if (!string.IsNullOrEmpty(error))
                                {
                                    MessageBox.Show(error,MainWindow.getString("ERROR"),MessageBoxButton.OK,MessageBoxImage.Hand);
                                }
                                else { 
                                    MessageBox.Show(MainWindow.getString("NewDatabase_FMArtFolder_Success"));
                                    DialogResult = true;
                                }
                            }
                        }
                        else if (currentStep == 2) {
                            DateTime startDate;

                            // Parsed as en-GB, so 03/04/2010 is 3 April 2010. Text that does not
                            // parse and years outside 2008 to 3000 both get the Wrong message.
                            if (DateTime.TryParse(DateBox.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out startDate))
                            {
                                if (startDate.Year < 2008 || startDate.Year > 3000)
                                {
                                    DateErrorBox.Text = MainWindow.getString("Home_NewDatabaseSteps_UseChooseDate_Wrong");
                                }
                                else {

                                    // The session may still refuse a date in range; that case gets
                                    // the TooOld message and the wizard stays on step 2.
                                    if (session.SetStartDate(startDate))
                                    {
                                        ShowStep(currentStep + 1);
                                    }
                                    else {
                                        DateErrorBox.Text = MainWindow.getString("Home_NewDatabaseSteps_UseChooseDate_TooOld");
                                    } 
                                }
                            }
                            else {
                                DateErrorBox.Text = MainWindow.getString("Home_NewDatabaseSteps_UseChooseDate_Wrong");
                            }
                        }
                        else if (currentStep == 3) {
                            // Step 3 has no check: the shortlist id, -1 if no file was chosen, is
                            // passed on as it stands.
                            session.SetShortlist(shortlistId);
                            ShowStep(currentStep + 1);
                        }
                        else if (currentStep == 4) {
                            // The error box is cleared first because its being empty at the end is
                            // the only signal that every control passed.
                            PersonErrorBox.Text = string.Empty;

                            // Each control must have a type, and no two controls may share a type.
                            // With types Player, Staff, Player, the first and third are both
                            // flagged and the duplicate message is shown. When several errors
                            // occur, the last message written remains.
                            for (int index = 0; index < PersonStack.Children.Count; index = index + 1)
                            {
                                userGameVersionPersonType current = ((userGameVersionPersonType)PersonStack.Children[index]);
                                bool isUnique = true;

                                if (current.GetObjectType() == null)
                                {
                                    current.ShowError();
                                    PersonErrorBox.Text = MainWindow.getString("Home_NewDatabase_Step4_MissingTeam");
                                }
                                else {
                                    Type currentType = current.GetObjectType();
                                    // Every other control is compared with the current one; a
                                    // control with no type is never counted as a duplicate.
                                    IEnumerator others = PersonStack.Children.GetEnumerator();
                                    try {
                                        while (others.MoveNext()) {
                                            userGameVersionPersonType other = ((userGameVersionPersonType)others.Current);
                                            if (other == current) {
                                                continue;
                                            }

                                            Type otherType = other.GetObjectType();
                                            if (otherType != null && otherType == currentType) {
                                                isUnique = false;
                                                other.ShowError();
                                                current.ShowError();
                                                PersonErrorBox.Text = MainWindow.getString("Home_NewDatabase_Step4_DuplicateTeam");
                                            }
                                        }
                                    }
                                    finally {
                                        IDisposable disposable = (others as IDisposable);

                                        if (disposable != null) {
                                            disposable.Dispose();
                                        }
                                    }

                                    // A control's error mark is cleared only if it has a type and
                                    // matched no other control; a later control can still flag it
                                    // again.
                                    if (isUnique) {
                                        current.HideError();
                                    }
                                }
                            }

                            // All checks passed, so each mapped type's flag is copied into the
                            // session settings.
                            if (PersonErrorBox.Text.Equals(string.Empty))
                            {
                                IEnumerator controls = PersonStack.Children.GetEnumerator();
                                try {
                                    while (controls.MoveNext()) {
                                        userGameVersionPersonType control = ((userGameVersionPersonType)controls.Current);

                                        // The Player mapping also records the person's displayed
                                        // name and id for the step 5 text and lookup.
                                        if (control.GetObjectType() == typeof(Player))
                                        {
                                            session.GetSettings().PlayerFlag = control.GetObjectFlag();
                                            personName = ((Person)control.GetObject()).DisplayedName;
                                            personId = ((Person)control.GetObject()).ID;
                                            continue;
                                        }

                                        if (control.GetObjectType() == typeof(Staff))
                                        {
                                            session.GetSettings().StaffFlag = control.GetObjectFlag();
                                            continue;
                                        }

                                        if (control.GetObjectType() == typeof(PlayerStaff))
                                        {
                                            session.GetSettings().PlayerStaffFlag = control.GetObjectFlag();
                                            continue;
                                        }

                                        if (control.GetObjectType() == typeof(Agent))
                                        {
                                            session.GetSettings().AgentFlag = control.GetObjectFlag();
                                            continue;
                                        }

                                        // Gamer is the last type handled; controls of any other
                                        // type set no flag.
                                        if (control.GetObjectType() != typeof(Gamer))
                                        {
                                            continue;
                                        }

                                        session.GetSettings().GamerFlag = control.GetObjectFlag();
                                    }
                                }
                                finally {
                                    IDisposable disposable = (controls as IDisposable);

                                    if (disposable != null) {
                                        disposable.Dispose();
                                    }
                                }
                                // Advances only when validation passed; on any error the user
                                // stays on step 4 to fix the highlighted controls.
                                ShowStep(currentStep + 1);
                            }
                        }
                        else if (currentStep == 5) {
                            // Step 5 saves the person without checking the lookup result.
                            session.SavePerson();
                            ShowStep(currentStep + 1);
                        }
                        else if (currentStep == 6) {
                            // Saves the session, closes the dialog with true, then asks the main
                            // window to load the database.
                            session.Save(false);
                            DialogResult=true;
                            MainWindow.GetInstance().OnLoadClick(null, null);
                        }

        }
		/// <summary>
		/// Goes back one step without undoing anything already written to the session.
		/// </summary>
		private void OnBackClick( object sender,  System.Windows.RoutedEventArgs e) {

                        // Puts the placeholder back in place of the quoted name, so the next visit
                        // to step 5 can insert the current name again, even if step 4 chose a
                        // different person.
                        if (currentStep == 5)
                        {
                          PersonNameBox.Text =  PersonNameBox.Text.Replace("\'" + personName + "\'","#[PERSONNAME0]");
                        }

                        ShowStep(currentStep - 1);
        }
	}
}
