/*
 * Fills a scrolling list with one selector row per person record that the game context returns for
 * the current game version, and lets the user give each row a person type. The load handler builds
 * the rows and picks the prompt text. The confirm handler then checks that every row has a type
 * and that no two rows share one, flagging the failing rows. Only when the error box is still
 * empty does it copy each row's flag into the matching field of the game version and close with a
 * true result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_GlobalTasks.GlobalObjects.manager;
using FMRTE_GUI.UserControls;

namespace Dialogs
{
    internal sealed partial class staffCustomFinder_Window
    {
        /// <summary>
        /// Holds the session whose game version receives the chosen flags. The load handler sets it
        /// from the GUI user.
        /// </summary>
        private GameSession _userData;
        private string _objectIdentifier = string.Empty;
        private int _objectID = -1;
        public staffCustomFinder_Window()
        {
            InitializeComponent();
        }

        public void SetSession(GameSession session)
        {
            _userData = session;
        }
        private void staffCustomFinder_Window_OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _userData = AppServices.getInstance().getGuiUser();

                ErrorTextBox.Text = String.Empty;

                List<BaseObject> ge = GameContext.getInstance().getPersonListExceptOf(_userData.getGameVersion().ID, Sentences.person_staff, _userData);

                // Clearing first drops the placeholder row declared in the markup, so only the
                // loaded records remain.
                PersonListPanel.Children.Clear();

                foreach (var t in ge)
                {
                    var us = new userGameVersionPersonType();
                    us.load(t);
                    PersonListPanel.Children.Add(us);
                }
                // An empty list gets the no-data prompt instead of the naming instruction, and
                // leaves the panel with no rows.
                if (ge.Count > 0)
                {
                    MessageTextBox.Text = MainWindow3.getString(Strings.define_your_staff_name);
                }
                else
                {
                    MessageTextBox.Text = MainWindow3.getString(Strings.load_your_staff_no_data);
                }

            }
            catch(Exception ex)
            {
                // Any failure is shown in a message box, and the window stays open with whatever
                // was built so far.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The window has no system chrome, so a left-button press anywhere starts a drag.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }
        /// <summary>
        /// Closes with a false result and neither validates nor saves.
        /// </summary>
        private void closeWindow(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        private void buttonLoadData_Click(object sender, RoutedEventArgs e)
        {
            // The error box is reset here because its emptiness at the end is the only signal that
            // validation passed.
            ErrorTextBox.Text = String.Empty;

            foreach (userGameVersionPersonType element in PersonListPanel.Children)
            {
                bool showError = false;

                // A row without a type is flagged and skips the duplicate check.
                if (element.GetObjectType() == null)
                {
                    element.ShowError();
                    ErrorTextBox.Text = MainWindow3.getString(ResourceStrings.dod(251793013));
                    continue;
                }

                Type typeToCompare = element.GetObjectType();
                // Compares every pair of rows. For rows typed Player, Staff, Player, the first and
                // third both match, so both are flagged.
                foreach (userGameVersionPersonType objectToCompare in PersonListPanel.Children)
                {
                    if (objectToCompare != element)
                    {
                        Type typeToCompare2 = objectToCompare.GetObjectType();

                        if(typeToCompare2 != null)
                        {
                            if(typeToCompare2 == typeToCompare)
                            {
                                showError = true;
                                objectToCompare.ShowError();
                                element.ShowError();
                                ErrorTextBox.Text = MainWindow3.getString(Strings.load_your_staff_different_data_select);
                            }
                        }
                    }
                }

                // A row already flagged as the other side of a pair finds the same match on its
                // own pass, so it is not un-flagged here.
                if (!showError)
                {
                    element.HideError();
                }
            }

            if (ErrorTextBox.Text.Equals(String.Empty))
            {
                foreach (userGameVersionPersonType element in PersonListPanel.Children)
                {
                    // Only these five types are saved. For the Player row, its display name and ID
                    // are also kept.
                    if (element.GetObjectType() == typeof(Player))
                    {
                        _userData.getGameVersion().playerPersonType = element.GetObjectFlag();
                        _objectIdentifier = ((Person)element.GetObject()).DisplayedName;
                        _objectID = ((Person)element.GetObject()).ID;
                    }
                    else if (element.GetObjectType() == typeof(Staff))
                    {
                        _userData.getGameVersion().staffPersonType = element.GetObjectFlag();
                    }
                    else if (element.GetObjectType() == typeof(PlayerStaff))
                    {
                        _userData.getGameVersion().playerStaffPersonType = element.GetObjectFlag();
                    }
                    else if (element.GetObjectType() == typeof(Agent))
                    {
                        _userData.getGameVersion().agentPersonType = element.GetObjectFlag();
                    }
                    else if (element.GetObjectType() == typeof(Gamer))
                    {
                        _userData.getGameVersion().gamerPersonType = element.GetObjectFlag();
                    }
                }

                // Setting the dialog result closes the window after the flags are written.
                DialogResult = true;
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes with a false result and writes nothing.
            DialogResult = false;
        }
    }
}
