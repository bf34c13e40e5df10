/*
 * Code-behind for a WPF page that edits the scouting weights of one player position. load finds
 * the entry in Scout.GeneralPositions whose Position equals the position field, keeps it in
 * currentP and its slot in index, and startBinding ties the attribute text boxes to properties of
 * currentP or its attribute groups. The bindings update their source only on explicit request, so
 * save calls Common.SaveFields on the page before writing currentP back into the shared list under
 * a lock and persisting it. Import reloads the whole scouting configuration from a file and
 * rebinds to the entry at the same index, and export writes the current configuration out. The
 * other handlers filter keystrokes and reformat currency, height and weight text while keeping the
 * caret near where the user was typing.
 */
using FMRTE_Framework.Settings;
using FMRTE_Framework.Scouting;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FMRTE_Framework.Converters;
namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for rating_settings.xaml
    /// </summary>
    internal partial class rating_settings : basePage
    {



        /// <summary>
        /// Position weights currently being edited
        /// </summary>
        public GeneralPosition currentP;
        /// <summary>
        /// Position 
        /// </summary>
        public EnumPlayerGeneralPositions position;
        /// <summary>
        /// Slot of currentP in Scout.GeneralPositions, set by load and reused by import and save;
        /// it keeps its previous value, 0 on a fresh page, when load finds no matching position.
        /// </summary>
        int index;
        /// <summary>
        /// Builds the page; a failure in InitializeComponent is reported in a message box instead
        /// of being thrown, which leaves the named controls unbuilt.
        /// </summary>
        public rating_settings()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Appends the exception source so the message box shows which assembly failed
                // during construction.
                MessageBox.Show(ex.Message + @" Source: " + ex.Source);
            }                 
        }

        /// <summary>
        /// Points the page's language resource at the file for the configured language so text
        /// bound to it shows in that language.
        /// </summary>
        public void reloadLang()
        {
            XmlDataProvider xmlProvider = this.TryFindResource(@"MyResources") as XmlDataProvider;
            // When no "MyResources" resource is found, nothing changes; otherwise the URI is built
            // as an absolute path under the application folder, and assigning Source makes the
            // XmlDataProvider load the new file.
            if (xmlProvider != null) xmlProvider.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/" + FMRTESettings.Config.Language, UriKind.Absolute);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        } 

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Swaps the visible attribute group so the goalkeeper boxes take the place of the
        /// technical ones.
        /// </summary>
        private void chkShowGKAttributes_Checked(object sender, RoutedEventArgs e)
        {
            // Hidden rather than Collapsed keeps the space of both groups reserved, so the layout
            // does not jump when the checkbox toggles.
            grpTechAttributes.Visibility = Visibility.Hidden;
            grpGKAttributes.Visibility = Visibility.Visible;
        }

        private void chkShowGKAttributes_Unchecked(object sender, RoutedEventArgs e)
        {
            grpTechAttributes.Visibility = Visibility.Visible;
            grpGKAttributes.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Keystroke filter for boxes that accept signed numbers; it acts only when the sender is a
        /// TextBox.
        /// </summary>
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

            if (sender is TextBox)
            {
                // Setting Handled to true cancels the input, so the text is inserted only when the
                // validator accepts it; the caret index is passed along with the typed text.
                e.Handled = !Common.PositiveAndNegativeNumbersValidator(e.Text,
                              (sender as TextBox).CaretIndex);
                // Passes the event on to the page's own OnPreviewTextInput handling after the
                // decision is made.
                base.OnPreviewTextInput(e);
            }
        }

        /// <summary>
        /// Same filter as above for boxes that accept only positive numbers; no caret position is
        /// needed here.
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
        /// Lets the user pick a settings file, loads it into the shared scouting configuration and
        /// shows the loaded values for the same position slot.
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            string url = string.Empty;
            OpenFileDialog dialog = new OpenFileDialog
            {
                FileName = "",
                DefaultExt = ".xml",
                Filter = mainFrm.getString("textDSFiles") + "textXMLExtension",
                InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"\material\DataSettings"
            };

            // ShowDialog returns a nullable bool; GetValueOrDefault turns a null result into
            // false, so only an explicit OK continues.
            var result = dialog.ShowDialog();


            if (result.GetValueOrDefault() == true)
            {
                url = dialog.FileName;
                // Loading replaces the shared configuration, so the entry held in currentP may no
                // longer be the one in the list.
                Scout.loadScoutSettings(url);
                // Reads the entry again at the unchanged index so edits and save act on the newly
                // loaded data.
                currentP =
                    Scout.GeneralPositions[
                    index];
                // Rebinding is needed because the text boxes still hold DataContexts pointing at
                // the old objects.
                startBinding();
            }                
          
        }

        /// <summary>
        /// Writes the whole current scouting configuration to a file the user chooses; a cancelled
        /// dialog writes nothing.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                DefaultExt = ".xml",
                Filter = mainFrm.getString("textDSFiles") + "textXMLExtension",
                InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"\material\DataSettings"
            };
            var result = saveFileDialog.ShowDialog();
            string url;
            if (result.GetValueOrDefault() == true)
            {
                // Save document 
                url = saveFileDialog.FileName;
                // Saves to the chosen path instead of the default location used by save.
                Scout.saveScoutSettings(url);
            }

        }
        private void btnNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Reformats a money box after each change to the form £&lt;number&gt;k and moves the caret
        /// by as many characters as the text grew or shrank.
        /// </summary>
        private void TextBoxCurrency_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = (sender as TextBox);
            // Caret and length are captured before rewriting the text so the caret shift can be
            // computed afterwards.
            int selectionStart = textBox.CaretIndex;
            int length = textBox.Text.Length;

            System.Windows.Input.KeyConverter converter = new System.Windows.Input.KeyConverter();

            string text = textBox.Text;
            // Currency symbols and the k suffix are stripped first so the digits can be parsed and
            // the formatting reapplied.
            text = text.Replace("£", string.Empty);
            text = text.Replace("$", string.Empty);
            text = text.Replace("€", string.Empty);
            text = text.Replace("k", string.Empty);
            text = text.Replace("K", string.Empty);

            // Where the scan meets a character that is not a digit it removes it, except a '-' at
            // index 0, which is kept as the sign.
            for (int i = 0; i <= text.Length - 1; i++)
            {
                if (!char.IsDigit(text[i]))
                {
                    if ((i == 0) && (text[i] == '-'))
                    {
                        continue;
                    }
                    else
                    {
                        text = text.Remove(i, 1);
                    }
                }
            }

            double b = 0;
            // If parsing fails, b is 0; a lone "-" therefore passes the empty check below and
            // becomes "£0k".
            double.TryParse(text, out b);

            // Text that is empty after stripping shows "-" as a placeholder instead of a number.
            if (text != string.Empty)
            {
                // Example: with the caret after 2, typing 7 into "£12k" gives "£127k"; stripping
                // leaves "127", and formatting gives "£127k" again. The number is written without
                // thousands separators.
                text = string.Format("£{0}k", b);
            }
            else
            {
                text = "-";
            }
            // Formatting an already formatted value gives the same string, e.g. "£127k" stays
            // "£127k", so writing Text back settles on one value.
            textBox.Text = text;

            int newTextLength = textBox.Text.Length;
            int selectionShift = newTextLength - length;
            // Example: "12" with the caret at 2 becomes "£12k"; the length goes from 2 to 4, so
            // the caret moves to 4, the end of the text.
            int newPos = selectionStart + selectionShift;
            // A shrinking text can make newPos negative; the caret is then placed at the start
            // instead.
            if (newPos >= 0)
            {
                textBox.CaretIndex = newPos;
            }
            else
            {
                textBox.CaretIndex = 0;
            }
            // Marks the routed event handled so elements further up do not react to it.
            e.Handled = true;
        }

        /// <summary>
        /// Reformats a height box to digits followed by "m", with the same caret adjustment as the
        /// currency box.
        /// </summary>
        private void TextBoxHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = (sender as TextBox);
            int selectionStart = textBox.CaretIndex;
            int length = textBox.Text.Length;

            System.Windows.Input.KeyConverter converter = new System.Windows.Input.KeyConverter();

            string text = textBox.Text;
            // Removes the unit before checking digits; no minus sign is allowed here, so '-' is
            // removed like any other non-digit.
            text = text.Replace("m", string.Empty);

            for (int i = 0; i <= text.Length - 1; i++)
            {
                if (!char.IsDigit(text, i))
                    text = text.Remove(i, 1);
            }
            // An empty value shows as "-m"; running this handler on "-m" gives "-m" again, because
            // the '-' is stripped and the placeholder restored.
            if (text == string.Empty) text = "-";
            textBox.Text = text + "m";

            // Example: typing 0 after "18" in "18m" gives "180m" with the caret at 3; length is
            // unchanged, so the caret stays after the 0.
            int newTextLength = textBox.Text.Length;
            int selectionShift = newTextLength - length;
            int newPos = selectionStart + selectionShift;
            if (newPos >= 0)
            {
                textBox.CaretIndex = newPos;
            }
            else
            {
                textBox.CaretIndex = 0;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Reformats a weight box to digits followed by "kg", following the same steps as the
        /// height handler.
        /// </summary>
        private void TextBoxWeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = (sender as TextBox);
            int selectionStart = textBox.CaretIndex;
            int length = textBox.Text.Length;

            System.Windows.Input.KeyConverter converter = new System.Windows.Input.KeyConverter();

            string text = textBox.Text;
            // The two-letter unit is removed as a whole, so a lone 'k' or 'g' survives this step
            // and is dropped as a non-digit by the loop.
            text = text.Replace("kg", string.Empty);
            
            for (int i = 0; i <= text.Length - 1; i++)
            {
                if (!char.IsDigit(text,i))
                    text = text.Remove(i, 1);
            }
            // Empty input shows "-kg", which stays "-kg" when reformatted.
            if (text == string.Empty) text = "-";
            textBox.Text = text + "kg";

            int newTextLength = textBox.Text.Length;
            int selectionShift = newTextLength - length;
            int newPos = selectionStart + selectionShift;
            if (newPos >= 0)
            {
                textBox.CaretIndex = newPos;
            }
            else
            {
                textBox.CaretIndex = 0;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Prepares the page for the position stored in the position field; the ptr argument is not
        /// read here.
        /// </summary>
        public override void load(int ptr)
        {
            // Copies the field once so the search uses one value throughout.
            var pos = position;
            try
            {
                reloadLang();
                // Creates the scouting configuration on first use so the list can be searched.
                if (Scout.GeneralPositions == null)
                    Scout.InitScout();
                // Linear search for the first entry with this position; with no match, index is
                // left unchanged.
                for (int i = 0; i < Scout.GeneralPositions.Count; i++)
                {
                    if (Scout.GeneralPositions[i].Position == pos)
                    {
                        index = i;
                        break;
                    }
                }
                // Throws when index is outside the list, for example when the list is empty; the
                // catch below then reports it and no binding takes place.
                currentP = Scout.GeneralPositions[index];
                // Binding comes last so the text boxes point at the entry that was just selected.
                startBinding();

            }
            catch (Exception ex)
            {
                // Any load failure is shown rather than thrown, leaving the page with whatever
                // bindings it had before.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Gives each text box its source object and a binding to one property by name; an
        /// exception partway leaves the earlier boxes bound and the rest unchanged.
        /// </summary>
        private void startBinding()
        {
            try
            {
                txtWeight.DataContext = currentP;
                // Explicit means typed text is copied into currentP only when UpdateSource is
                // called on this binding, not on each keystroke or on losing focus.
                txtWeight.SetBinding(TextBox.TextProperty, new Binding("Weight") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAgePeak.DataContext = currentP;
                txtAgePeak.SetBinding(TextBox.TextProperty, new Binding("AgePeak") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Personality boxes bind to the PersonalityAttributes object of currentP, so their
                // paths are properties of that object.
                txtAdaptability.DataContext = currentP.PersonalityAttributes;
                txtAdaptability.SetBinding(TextBox.TextProperty, new Binding("adaptability") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAmbition.DataContext = currentP.PersonalityAttributes;
                txtAmbition.SetBinding(TextBox.TextProperty, new Binding("ambition") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtControversy.DataContext = currentP.PersonalityAttributes;
                txtControversy.SetBinding(TextBox.TextProperty, new Binding("controversy") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLoyalty.DataContext = currentP.PersonalityAttributes;
                txtLoyalty.SetBinding(TextBox.TextProperty, new Binding("loyalty") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPressure.DataContext = currentP.PersonalityAttributes;
                txtPressure.SetBinding(TextBox.TextProperty, new Binding("pressure") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtProfessional.DataContext = currentP.PersonalityAttributes;
                txtProfessional.SetBinding(TextBox.TextProperty, new Binding("professional") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSportsmanship.DataContext = currentP.PersonalityAttributes;
                txtSportsmanship.SetBinding(TextBox.TextProperty, new Binding("sportsmanship") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTemperament.DataContext = currentP.PersonalityAttributes;
                txtTemperament.SetBinding(TextBox.TextProperty, new Binding("temperament") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                // Technical Attributes
                txtCrossing.DataContext = currentP.TechnicalAttributes;
                // Binding paths are looked up by name at run time; if a property is renamed, the
                // box stays empty and WPF reports a binding error in the trace output instead of
                // throwing.
                txtCrossing.SetBinding(TextBox.TextProperty, new Binding("crossing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDribbling.DataContext = currentP.TechnicalAttributes;
                txtDribbling.SetBinding(TextBox.TextProperty, new Binding("dribbling") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFinishing.DataContext = currentP.TechnicalAttributes;
                txtFinishing.SetBinding(TextBox.TextProperty, new Binding("finishing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHeading.DataContext = currentP.TechnicalAttributes;
                txtHeading.SetBinding(TextBox.TextProperty, new Binding("heading") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLongShots.DataContext = currentP.TechnicalAttributes;
                txtLongShots.SetBinding(TextBox.TextProperty, new Binding("longShots") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtMarking.DataContext = currentP.TechnicalAttributes;
                txtMarking.SetBinding(TextBox.TextProperty, new Binding("marking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // txtOffTheBall binds to MentalAttributes although it sits among the technical
                // boxes; each box's source is set by its DataContext line, not by the section
                // comment.
                txtOffTheBall.DataContext = currentP.MentalAttributes;
                txtOffTheBall.SetBinding(TextBox.TextProperty, new Binding("offTheBall") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPassing.DataContext = currentP.TechnicalAttributes;
                txtPassing.SetBinding(TextBox.TextProperty, new Binding("passing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPenalty.DataContext = currentP.TechnicalAttributes;
                txtPenalty.SetBinding(TextBox.TextProperty, new Binding("penalty") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTackling.DataContext = currentP.TechnicalAttributes;
                txtTackling.SetBinding(TextBox.TextProperty, new Binding("tackling") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCreativity.DataContext = currentP.MentalAttributes;
                txtCreativity.SetBinding(TextBox.TextProperty, new Binding("creativity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAnticipation.DataContext = currentP.MentalAttributes;
                txtAnticipation.SetBinding(TextBox.TextProperty, new Binding("anticipation") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDecisions.DataContext = currentP.MentalAttributes;
                txtDecisions.SetBinding(TextBox.TextProperty, new Binding("decisions") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPositioning.DataContext = currentP.MentalAttributes;
                txtPositioning.SetBinding(TextBox.TextProperty, new Binding("positioning") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFirstTouch.DataContext = currentP.TechnicalAttributes;
                txtFirstTouch.SetBinding(TextBox.TextProperty, new Binding("firstTouch") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTechnique.DataContext = currentP.TechnicalAttributes;
                txtTechnique.SetBinding(TextBox.TextProperty, new Binding("technique") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFlair.DataContext = currentP.MentalAttributes;
                txtFlair.SetBinding(TextBox.TextProperty, new Binding("flair") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCorner.DataContext = currentP.TechnicalAttributes;
                txtCorner.SetBinding(TextBox.TextProperty, new Binding("corner") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTeamWork.DataContext = currentP.MentalAttributes;
                txtTeamWork.SetBinding(TextBox.TextProperty, new Binding("teamWork") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtWorkRate.DataContext = currentP.MentalAttributes;
                txtWorkRate.SetBinding(TextBox.TextProperty, new Binding("workRate") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLongThrows.DataContext = currentP.TechnicalAttributes;
                txtLongThrows.SetBinding(TextBox.TextProperty, new Binding("longThrows") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Physical Attributes

                txtAcceleration.DataContext = currentP.PhysicalAttributes;
                // txtSetPieces below is in this section but binds to TechnicalAttributes.
                txtAcceleration.SetBinding(TextBox.TextProperty, new Binding("acceleration") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSetPieces.DataContext = currentP.TechnicalAttributes;
                txtSetPieces.SetBinding(TextBox.TextProperty, new Binding("setPieces") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStrength.DataContext = currentP.PhysicalAttributes;
                txtStrength.SetBinding(TextBox.TextProperty, new Binding("strength") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStamia.DataContext = currentP.PhysicalAttributes;
                txtStamia.SetBinding(TextBox.TextProperty, new Binding("stamia") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPace.DataContext = currentP.PhysicalAttributes;
                txtPace.SetBinding(TextBox.TextProperty, new Binding("pace") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtJumping.DataContext = currentP.PhysicalAttributes;
                txtJumping.SetBinding(TextBox.TextProperty, new Binding("jumping") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtInfluence.DataContext = currentP.MentalAttributes;
                txtInfluence.SetBinding(TextBox.TextProperty, new Binding("influence") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Dirtiness, consistency, important matches, injury proneness and versatility read
                // from HiddenAttributes.
                txtDirtiness.DataContext = currentP.HiddenAttributes;
                txtDirtiness.SetBinding(TextBox.TextProperty, new Binding("dirtiness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				
                txtBalance.DataContext = currentP.PhysicalAttributes;
                txtBalance.SetBinding(TextBox.TextProperty, new Binding("balance") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtBravery.DataContext = currentP.MentalAttributes;
                txtBravery.SetBinding(TextBox.TextProperty, new Binding("bravery") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtConsistency.DataContext = currentP.HiddenAttributes;
                txtConsistency.SetBinding(TextBox.TextProperty, new Binding("consistency") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAggression.DataContext = currentP.MentalAttributes;
                txtAggression.SetBinding(TextBox.TextProperty, new Binding("aggression") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAgility.DataContext = currentP.PhysicalAttributes;
                txtAgility.SetBinding(TextBox.TextProperty, new Binding("agility") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtImpMatches.DataContext = currentP.HiddenAttributes;
                txtImpMatches.SetBinding(TextBox.TextProperty, new Binding("imp_matches") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtInjuryProne.DataContext = currentP.HiddenAttributes;
                txtInjuryProne.SetBinding(TextBox.TextProperty, new Binding("injury_proneness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtVersatility.DataContext = currentP.HiddenAttributes;
                txtVersatility.SetBinding(TextBox.TextProperty, new Binding("versatility") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtNaturalFitness.DataContext = currentP.PhysicalAttributes;
                txtNaturalFitness.SetBinding(TextBox.TextProperty, new Binding("naturalFitness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDetermination.DataContext = currentP.MentalAttributes;
                txtDetermination.SetBinding(TextBox.TextProperty, new Binding("determination") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtComposure.DataContext = currentP.MentalAttributes;
                txtComposure.SetBinding(TextBox.TextProperty, new Binding("composure") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtConcentration.DataContext = currentP.MentalAttributes;
                txtConcentration.SetBinding(TextBox.TextProperty, new Binding("concentration") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // GoalKeeper Attributes
                txtAerialAbility.DataContext = currentP.GoalKeeperAttributes;
                // The goalkeeper boxes live in the group that chkShowGKAttributes makes visible,
                // but they are bound here whether or not it is shown.
                txtAerialAbility.SetBinding(TextBox.TextProperty, new Binding("aerialability") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCommandOfArea.DataContext = currentP.GoalKeeperAttributes;
                txtCommandOfArea.SetBinding(TextBox.TextProperty, new Binding("commandOfArea") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCommunication.DataContext = currentP.GoalKeeperAttributes;
                txtCommunication.SetBinding(TextBox.TextProperty, new Binding("communication") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtEccentricity.DataContext = currentP.GoalKeeperAttributes;
                txtEccentricity.SetBinding(TextBox.TextProperty, new Binding("eccentricity") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHandling.DataContext = currentP.GoalKeeperAttributes;
                txtHandling.SetBinding(TextBox.TextProperty, new Binding("handling") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtKicking.DataContext = currentP.GoalKeeperAttributes;
                txtKicking.SetBinding(TextBox.TextProperty, new Binding("kicking") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtOneOnOnes.DataContext = currentP.GoalKeeperAttributes;
                txtOneOnOnes.SetBinding(TextBox.TextProperty, new Binding("one_on_ones") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtReflexes.DataContext = currentP.GoalKeeperAttributes;
                txtReflexes.SetBinding(TextBox.TextProperty, new Binding("reflexes") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtRushingOut.DataContext = currentP.GoalKeeperAttributes;
                txtRushingOut.SetBinding(TextBox.TextProperty, new Binding("rushingout") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtTendencyToPunch.DataContext = currentP.GoalKeeperAttributes;
                txtTendencyToPunch.SetBinding(TextBox.TextProperty, new Binding("punching") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtThrowing.DataContext = currentP.GoalKeeperAttributes;
                txtThrowing.SetBinding(TextBox.TextProperty, new Binding("throwing") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Stores the edited position back into the shared scouting configuration, persists it and
        /// returns the localized confirmation text.
        /// </summary>
        public override string save()
        {
            // Runs before the list is touched, so whatever it writes is in place before currentP
            // is stored and saved.
            Common.SaveFields(0, this);
            // Any other code that locks on the same list instance waits until the entry is
            // replaced and the settings are written.
            lock (Scout.GeneralPositions)
            {
                // Puts currentP back at the slot found by load or kept by import.
                Scout.GeneralPositions[index] = currentP;
                // Saves with no path given, unlike export, which writes to the file the user
                // picked.
                Scout.saveScoutSettings();
            }
           
            return mainFrm.getString("textScScoutingSystemSettingsSaved");
        }
    }
}
