/*
 * Lets the user view and edit the scouting rating values stored for one general player position,
 * and import or export those settings as XML files. The caller sets position and then calls load.
 * load ensures Scout.GeneralPositions exists, finds the entry whose Position matches, and keeps
 * its index and the entry itself in index and currentP. startBinding then attaches every attribute
 * text box to a property of currentP. Import replaces the scout data and rebinds at the same
 * index. save calls Common.SaveFields, writes currentP back into the shared list at index under a
 * lock and persists the settings. The TextChanged handlers reformat currency, height and weight
 * boxes in place as the user types.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FMRTE_Framework.Settings;
using FMRTE_Framework.GameObjects.Credits;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Scouting;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Interaction logic for rating_settings.xaml
    /// </summary>
    public partial class rating_settings : basePage
    {
        /// <summary>
        /// The entry being edited. It is taken from Scout.GeneralPositions by load and by import,
        /// every box is bound to it or to one of its attribute groups, and save writes it back at
        /// index.
        /// </summary>
        public GeneralPosition currentP;
        /// <summary>
        /// Must be set before load runs, because load matches it against each entry's Position to
        /// choose which entry to edit.
        /// </summary>
        public FMRTE_Framework.GameObjects.EnumPlayerGeneralPositions position;

        /// <summary>
        /// Position in Scout.GeneralPositions of the entry being edited, shared by load, import and
        /// save. load only assigns it when a match is found, so with no matching entry it keeps its
        /// old value (0 on a first load) and that entry is edited instead.
        /// </summary>
        private int index;

        public rating_settings()
        {
            // An exception while building the XAML tree is shown in a message box with its source
            // instead of propagating, so the page object is still created.
            try
            {
                InitializeComponent();
            }
            catch (Exception b)
            {
                MessageBox.Show(b.Message + " " + b.Source);
            }
        }

        public void reloadLang()
        {
            // TryFindResource returns null when no resource has this key, and in that case the
            // language source is left unchanged.
            XmlDataProvider xdp = (this.TryFindResource("langBinding") as XmlDataProvider);

            // Points the provider at the language file named in the settings, under Languages next
            // to the application (pack siteoforigin). Changing Source makes every element bound to
            // langBinding pick up the new strings; load calls this first so the labels follow the
            // current language.
            if (xdp != null)
                xdp.Source = new Uri("pack://siteoforigin:,,,/Languages/" + FMRTESettings.Config.Language, UriKind.Absolute);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void chkShowGKAttributes_Checked(object sender, RoutedEventArgs e)
        {
            // Hidden, unlike Collapsed, keeps reserving the group's layout space, so the page does
            // not reflow when the groups are swapped.
            this.grpTechAttributes.Visibility = Visibility.Hidden;
            this.grpGKAttributes.Visibility = Visibility.Visible;
        }

        private void chkShowGKAttributes_Unchecked(object sender, RoutedEventArgs e)
        {
            // Reverses the checked handler, so the technical group is visible whenever the
            // goalkeeper box is unchecked.
            this.grpTechAttributes.Visibility = Visibility.Visible;
            this.grpGKAttributes.Visibility = Visibility.Hidden;
        }

        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox)
            {
                // Setting Handled to true stops the typed text from reaching the box. The
                // validator gets the caret position as well as the text, so where a character is
                // typed can affect whether it is allowed.
                e.Handled = !Common.PositiveAndNegativeNumbersValidator(e.Text, (sender as TextBox).CaretIndex);
                base.OnPreviewTextInput(e);
            }
        }

        private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox)
            {
                // Same pattern as the handler above, but the validator sees only the typed text
                // and not the caret position.
                e.Handled = !Common.PositiveOnlyNumbersValidator(e.Text);
                base.OnPreviewTextInput(e);
            }
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            string FileName = "";

            // Open document 
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            // Both import and export build the file filter label from the language strings and
            // start in the Ratings folder under the application's base directory.
            dlg.FileName = "";
            dlg.DefaultExt = ".xml";
            dlg.Filter = mainFrm.getString("/MainWindow/Attributes/Rating/DialogFileType/@Name") + " (.xml)|*.xml";
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"Ratings\";

            Nullable<bool> result = dlg.ShowDialog();

            Nullable<bool> r = result;
            // ShowDialog returns true only when the user confirms a file. Cancel or closing gives
            // false, and nothing is loaded.
            if (r.GetValueOrDefault() && r.HasValue)
            {
                FileName = dlg.FileName;

                // Loads the chosen file into Scout. currentP is then read again at the index found
                // by the last load and the boxes are rebound, because the old bindings still point
                // at the previous object. The position lookup is not repeated, so the entry shown
                // is whichever one the imported list holds at that index.
                Scout.loadScoutSettings(FileName);
                currentP = Scout.GeneralPositions[index];
                startBinding();
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            dlg.DefaultExt = ".xml";
            dlg.Filter = mainFrm.getString("/MainWindow/Attributes/Rating/DialogFileType/@Name") + " (.xml)|*.xml";
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"Ratings\";

            Nullable<bool> result = dlg.ShowDialog();
            // Process save file dialog box results 
            Nullable<bool> r = result;
            // Cancelling the save dialog leaves no file written.
            if (r.GetValueOrDefault() && r.HasValue)
            {
                // Save document 
                string filename;

                filename = (dlg.FileName);

                // Writes whatever Scout holds now. save is not called first, so text still waiting
                // in explicitly bound boxes is not part of the exported file.
                Scout.saveScoutSettings(filename);
            }
        }

        private void btnNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
        }

        private void TextBoxCurrency_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Rebuilds the box text as digits plus the currency symbol and keeps the caret near
            // where it was. Setting Text below raises TextChanged again, and that pass gets back
            // the same digits.
            TextBox t = sender as TextBox;

            int previousCaretIndex = t.CaretIndex;
            int previousTextLength = t.Text.Length;

            KeyConverter keyConverter = new KeyConverter();


            // Removes dots, the three listed currency signs and spaces first. Any dot is dropped
            // rather than read as a decimal point, so "12.5" becomes 125.
            string sValor = t.Text;
            sValor = sValor.Replace(".", "");
            sValor = sValor.Replace("€", "");
            sValor = sValor.Replace("£", "");
            sValor = sValor.Replace("$", "");
            sValor = sValor.Replace(" ", "");

            // Removes every other non-digit, keeping a '-' only at position 0. After a removal i
            // is stepped back so the character that moved into slot i is checked too. Example:
            // "1a2-3" becomes "123".
            for (int i = 0; i <= sValor.Length - 1; i++)
            {
                if (!Char.IsDigit(sValor[i]))
                {
                    if ((i == 0) && (sValor[i] != '-')) { sValor = sValor.Remove(i, 1); i--; }
                    else if (i > 0) { sValor = sValor.Remove(i, 1); i--; }
                }
            }

            double sValorNumber = 0;
            // If parsing fails, for instance when the text is only "-", the number stays 0.
            double.TryParse(sValor, out sValorNumber);


            // "#,#.###" adds group separators from the current culture, so 1234567 shows as
            // "1,234,567" under an English culture. A value of 0 formats to an empty string with
            // this pattern, so a zero amount shows only the currency symbol. Text that was emptied
            // by the cleanup becomes "0" instead.
            if (sValor != "") sValor = String.Format("{0:#,#.###}", sValorNumber);
            else sValor = "0";

            t.Text = sValor + Common.GetCurrentCurrencySymb();


            // Moves the caret by the change in text length. Example: caret 4 in "1234€" (length 5)
            // becomes "1,234€" (length 6), so the caret moves to 5. A negative result is clamped
            // to 0.
            int carretRelativeIndex = previousCaretIndex + (t.Text.Length - previousTextLength);
            if (carretRelativeIndex >= 0) t.CaretIndex = carretRelativeIndex;
            else t.CaretIndex = 0;

            // Marks the event handled so it does not bubble to parent elements.
            e.Handled = true;
        }

        private void TextBoxHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same reformatting approach as the currency box, but without a sign or grouping: only
            // digits plus the "cm" suffix survive.
            TextBox t = sender as TextBox;

            int previousCaretIndex = t.CaretIndex;
            int previousTextLength = t.Text.Length;

            KeyConverter keyConverter = new KeyConverter();


            string sValor = t.Text;
            // Strips the suffix, then the loop removes every remaining non-digit, '-' included, so
            // a height can never be negative. Example: "18a0cm" becomes "180cm", and empty text
            // becomes "0cm".
            sValor = sValor.Replace("cm", "");

            for (int i = 0; i <= sValor.Length - 1; i++)
                if (!Char.IsDigit(sValor, i))
                {
                    sValor = sValor.Remove(i, 1);
                    i--;
                }

            if (sValor == "") sValor = "0";

            t.Text = sValor + "cm";

            // Keeps the caret in place by the same length-difference rule as the currency box.
            int carretRelativeIndex = previousCaretIndex + (t.Text.Length - previousTextLength);
            if (carretRelativeIndex >= 0) t.CaretIndex = carretRelativeIndex;
            else t.CaretIndex = 0;

            e.Handled = true;
        }

        private void TextBoxWeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same as the height handler, but with the "Kg" suffix.
            TextBox t = sender as TextBox;

            int previousCaretIndex = t.CaretIndex;
            int previousTextLength = t.Text.Length;

            KeyConverter keyConverter = new KeyConverter();


            string sValor = t.Text;
            // The Replace is case-sensitive, but any leftover letters such as in "kg" are still
            // removed by the digit loop below.
            sValor = sValor.Replace("Kg", "");

            for (int i = 0; i <= sValor.Length - 1; i++)
                if (!Char.IsDigit(sValor, i))
                {
                    sValor = sValor.Remove(i, 1);
                    i--;
                }

            if (sValor == "") sValor = "0";

            // Empty or all-letter input ends up as "0Kg".
            t.Text = sValor + "Kg";

            int carretRelativeIndex = previousCaretIndex + (t.Text.Length - previousTextLength);
            if (carretRelativeIndex >= 0) t.CaretIndex = carretRelativeIndex;
            else t.CaretIndex = 0;

            e.Handled = true;
        }

        public override void load(int ptr)
        {            
            try
            {
                FMRTE_Framework.GameObjects.EnumPlayerGeneralPositions generalPosition = position;

                reloadLang();

                // Builds the scout data on first use so the lookup below has a list to search.
                if (FMRTE_Framework.Scouting.Scout.GeneralPositions == null)
                    FMRTE_Framework.Scouting.Scout.InitScout();

                // Takes the first entry whose Position equals the requested one. If two entries
                // share a position, the later ones are never edited from this page.
                for (int i = 0; i < FMRTE_Framework.Scouting.Scout.GeneralPositions.Count; i++)
                {
                    if (FMRTE_Framework.Scouting.Scout.GeneralPositions[i].Position == generalPosition)
                    {
                        index = i;
                        break;
                    }
                }

                // Reads the entry at index even when no match was found, so index must be a valid
                // position in the list. Otherwise the indexer throws and the message box below
                // reports the error.
                currentP = FMRTE_Framework.Scouting.Scout.GeneralPositions[index];

                // Binding has to follow the assignment above, because every box takes currentP or
                // one of its groups as its DataContext.
                startBinding();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }
        }

        /// <summary>
        /// Gives each box a DataContext of currentP or one of its attribute groups, plus a binding
        /// to a "Name.Value" path on it. With UpdateSourceTrigger.Explicit, typing does not write
        /// back to the object by itself; a value only reaches it when UpdateSource is called on
        /// that binding. Several path names differ from the box names (txtSetPieces to Freekicks,
        /// txtPenalty to PenaltyTaking, txtStamia to Stamina, txtCorner to Corners). A path that
        /// does not match a property fails quietly in WPF and leaves the box empty instead of
        /// throwing.
        /// </summary>
        private void startBinding()
        {
            try
            {
                txtWeight.DataContext = currentP;
                txtWeight.SetBinding(TextBox.TextProperty, new Binding("Weight") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                
                txtAgePeak.DataContext = currentP;
                txtAgePeak.SetBinding(TextBox.TextProperty, new Binding("AgePeak") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // This is the first place that dereferences currentP, so a null entry fails here.
                // Weight and AgePeak have already been rebound by then, and every box after this
                // line keeps its earlier binding.
                txtAdaptability.DataContext = currentP.PersonalityAttributes;
                txtAdaptability.SetBinding(TextBox.TextProperty, new Binding("Adaptability.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAmbition.DataContext = currentP.PersonalityAttributes;
                txtAmbition.SetBinding(TextBox.TextProperty, new Binding("Ambition.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtControversy.DataContext = currentP.PersonalityAttributes;
                txtControversy.SetBinding(TextBox.TextProperty, new Binding("Controversy.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLoyalty.DataContext = currentP.PersonalityAttributes;
                txtLoyalty.SetBinding(TextBox.TextProperty, new Binding("Loyalty.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPressure.DataContext = currentP.PersonalityAttributes;
                txtPressure.SetBinding(TextBox.TextProperty, new Binding("Pressure.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtProfessional.DataContext = currentP.PersonalityAttributes;
                txtProfessional.SetBinding(TextBox.TextProperty, new Binding("Professional.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSportsmanship.DataContext = currentP.PersonalityAttributes;
                txtSportsmanship.SetBinding(TextBox.TextProperty, new Binding("Sportsmanship.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTemperament.DataContext = currentP.PersonalityAttributes;
                txtTemperament.SetBinding(TextBox.TextProperty, new Binding("Temperament.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCrossing.DataContext = currentP.TechnicalAttributes;
                txtCrossing.SetBinding(TextBox.TextProperty, new Binding("Crossing.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDribbling.DataContext = currentP.TechnicalAttributes;
                txtDribbling.SetBinding(TextBox.TextProperty, new Binding("Dribbling.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFinishing.DataContext = currentP.TechnicalAttributes;
                txtFinishing.SetBinding(TextBox.TextProperty, new Binding("Finishing.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHeading.DataContext = currentP.TechnicalAttributes;
                txtHeading.SetBinding(TextBox.TextProperty, new Binding("Heading.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLongShots.DataContext = currentP.TechnicalAttributes;
                txtLongShots.SetBinding(TextBox.TextProperty, new Binding("LongShots.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtMarking.DataContext = currentP.TechnicalAttributes;
                txtMarking.SetBinding(TextBox.TextProperty, new Binding("Marking.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Which group each box uses is fixed here, for example OffTheBall on
                // MentalAttributes and Dirtiness on HiddenAttributes. Moving an attribute to
                // another group needs this DataContext changed as well.
                txtOffTheBall.DataContext = currentP.MentalAttributes;
                txtOffTheBall.SetBinding(TextBox.TextProperty, new Binding("OffTheBall.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPassing.DataContext = currentP.TechnicalAttributes;
                txtPassing.SetBinding(TextBox.TextProperty, new Binding("Passing.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPenalty.DataContext = currentP.TechnicalAttributes;
                txtPenalty.SetBinding(TextBox.TextProperty, new Binding("PenaltyTaking.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTackling.DataContext = currentP.TechnicalAttributes;
                txtTackling.SetBinding(TextBox.TextProperty, new Binding("Tackling.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCreativity.DataContext = currentP.MentalAttributes;
                txtCreativity.SetBinding(TextBox.TextProperty, new Binding("Creativity.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAnticipation.DataContext = currentP.MentalAttributes;
                txtAnticipation.SetBinding(TextBox.TextProperty, new Binding("Anticipation.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDecisions.DataContext = currentP.MentalAttributes;
                txtDecisions.SetBinding(TextBox.TextProperty, new Binding("Decisions.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPositioning.DataContext = currentP.MentalAttributes;
                txtPositioning.SetBinding(TextBox.TextProperty, new Binding("Positioning.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFirstTouch.DataContext = currentP.TechnicalAttributes;
                txtFirstTouch.SetBinding(TextBox.TextProperty, new Binding("FirstTouch.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTechnique.DataContext = currentP.TechnicalAttributes;
                txtTechnique.SetBinding(TextBox.TextProperty, new Binding("Technique.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtFlair.DataContext = currentP.MentalAttributes;
                txtFlair.SetBinding(TextBox.TextProperty, new Binding("Flair.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCorner.DataContext = currentP.TechnicalAttributes;
                txtCorner.SetBinding(TextBox.TextProperty, new Binding("Corners.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTeamWork.DataContext = currentP.MentalAttributes;
                txtTeamWork.SetBinding(TextBox.TextProperty, new Binding("Teamwork.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtWorkRate.DataContext = currentP.MentalAttributes;
                txtWorkRate.SetBinding(TextBox.TextProperty, new Binding("Workrate.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtLongThrows.DataContext = currentP.TechnicalAttributes;
                txtLongThrows.SetBinding(TextBox.TextProperty, new Binding("Longthrows.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAcceleration.DataContext = currentP.PhysicalAttributes;
                txtAcceleration.SetBinding(TextBox.TextProperty, new Binding("Acceleration.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtSetPieces.DataContext = currentP.TechnicalAttributes;
                txtSetPieces.SetBinding(TextBox.TextProperty, new Binding("Freekicks.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStrength.DataContext = currentP.PhysicalAttributes;
                txtStrength.SetBinding(TextBox.TextProperty, new Binding("Strength.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStamia.DataContext = currentP.PhysicalAttributes;
                txtStamia.SetBinding(TextBox.TextProperty, new Binding("Stamina.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtPace.DataContext = currentP.PhysicalAttributes;
                txtPace.SetBinding(TextBox.TextProperty, new Binding("Pace.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtJumping.DataContext = currentP.PhysicalAttributes;
                txtJumping.SetBinding(TextBox.TextProperty, new Binding("Jumping.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtInfluence.DataContext = currentP.MentalAttributes;
                txtInfluence.SetBinding(TextBox.TextProperty, new Binding("Influence.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDirtiness.DataContext = currentP.HiddenAttributes;
                txtDirtiness.SetBinding(TextBox.TextProperty, new Binding("Dirtiness.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtBalance.DataContext = currentP.PhysicalAttributes;
                txtBalance.SetBinding(TextBox.TextProperty, new Binding("Balance.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtBravery.DataContext = currentP.MentalAttributes;
                txtBravery.SetBinding(TextBox.TextProperty, new Binding("Bravery.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                
                txtConsistency.DataContext = currentP.HiddenAttributes;
                txtConsistency.SetBinding(TextBox.TextProperty, new Binding("Consistency.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                
                txtAggression.DataContext = currentP.MentalAttributes;
                txtAggression.SetBinding(TextBox.TextProperty, new Binding("Aggression.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtAgility.DataContext = currentP.PhysicalAttributes;
                txtAgility.SetBinding(TextBox.TextProperty, new Binding("Agility.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });


                txtImpMatches.DataContext = currentP.HiddenAttributes;
                txtImpMatches.SetBinding(TextBox.TextProperty, new Binding("ImportantMatches.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtInjuryProne.DataContext = currentP.HiddenAttributes;
                txtInjuryProne.SetBinding(TextBox.TextProperty, new Binding("InjuryProness.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtVersatility.DataContext = currentP.HiddenAttributes;
                txtVersatility.SetBinding(TextBox.TextProperty, new Binding("Versatility.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtNaturalFitness.DataContext = currentP.PhysicalAttributes;
                txtNaturalFitness.SetBinding(TextBox.TextProperty, new Binding("NaturalFitness.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtDetermination.DataContext = currentP.MentalAttributes;
                txtDetermination.SetBinding(TextBox.TextProperty, new Binding("Determination.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                
                txtComposure.DataContext = currentP.MentalAttributes;
                txtComposure.SetBinding(TextBox.TextProperty, new Binding("Composure.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtConcentration.DataContext = currentP.MentalAttributes;
                txtConcentration.SetBinding(TextBox.TextProperty, new Binding("Concentration.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // These goalkeeper boxes sit in grpGKAttributes, which is hidden until the
                // goalkeeper checkbox is ticked. They are bound in every case, so their values are
                // loaded whichever group is showing.
                txtAerialAbility.DataContext = currentP.GoalKeeperAttributes;
                txtAerialAbility.SetBinding(TextBox.TextProperty, new Binding("AerialAbility.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCommandOfArea.DataContext = currentP.GoalKeeperAttributes;
                txtCommandOfArea.SetBinding(TextBox.TextProperty, new Binding("CommandOfArea.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtCommunication.DataContext = currentP.GoalKeeperAttributes;
                txtCommunication.SetBinding(TextBox.TextProperty, new Binding("Communication.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtEccentricity.DataContext = currentP.GoalKeeperAttributes;
                txtEccentricity.SetBinding(TextBox.TextProperty, new Binding("Eccentricity.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtHandling.DataContext = currentP.GoalKeeperAttributes;
                txtHandling.SetBinding(TextBox.TextProperty, new Binding("Handling.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtKicking.DataContext = currentP.GoalKeeperAttributes;
                txtKicking.SetBinding(TextBox.TextProperty, new Binding("Kicking.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtOneOnOnes.DataContext = currentP.GoalKeeperAttributes;
                txtOneOnOnes.SetBinding(TextBox.TextProperty, new Binding("OneOnOnes.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtReflexes.DataContext = currentP.GoalKeeperAttributes;
                txtReflexes.SetBinding(TextBox.TextProperty, new Binding("Reflexes.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtRushingOut.DataContext = currentP.GoalKeeperAttributes;
                txtRushingOut.SetBinding(TextBox.TextProperty, new Binding("RushingOut.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtTendencyToPunch.DataContext = currentP.GoalKeeperAttributes;
                txtTendencyToPunch.SetBinding(TextBox.TextProperty, new Binding("TendencyToPunch.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtThrowing.DataContext = currentP.GoalKeeperAttributes;
                txtThrowing.SetBinding(TextBox.TextProperty, new Binding("Throwing.Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

            }
            catch (Exception bbq)
            {
                // Any binding error is shown in a message box and not rethrown, so load and import
                // carry on as if binding had worked.
                MessageBox.Show(bbq.Message);
            }
        }

        // Salva as configurações
        public override string save()
        {
            // Runs before the write-back, so whatever it changes on this page's fields is included
            // in what is stored and persisted below.
            FMRTE_Framework.Converters.Common.SaveFields(0, this);

            // The lock only serializes with other code that locks the same list object. It covers
            // the write-back and the persist together, so no other locker sees the entry replaced
            // but not yet saved.
            lock (Scout.GeneralPositions)
            {
                // Puts currentP back at the slot it came from. If import or another load has
                // replaced the list since, this writes into the new list at the old index.
                Scout.GeneralPositions[index] = currentP;
                Scout.saveScoutSettings();
            }

            // The returned text comes from the language strings, so it follows the current
            // language.
            return mainFrm.getString("/MainWindow/Attributes/Rating/SaveMessage/@Name");
        }
    }
}
