/*
 * Scans game memory for person objects at the address stored in the global game version and shows
 * one type selector per object found. On Next, it checks that every selector has a type chosen and
 * that no two selectors share a type. When both checks pass, it writes each selector's flag into
 * the version's memory addresses, records the player's name and ID, and closes with a true result.
 * Window_Loaded reassigns gameVersion from Global.version, so a value given through SetGameVersion
 * before loading is replaced.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using FMRTE_Framework.DataManagment;
using FMRTE_GUI.UserControls;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wndDetectPersons.xaml
    /// </summary>
    internal partial class wndDetectPersons : Window
    {
        /// <summary>
        /// Set only in btnNext_Click, from the selector whose type is Player; it stays empty until
        /// then.
        /// </summary>
        private string currentScreenPlayerName = String.Empty;			
        /// <summary>
        /// Likewise set only from the Player selector; -1 means no player has been recorded yet.
        /// </summary>
        private int currentScreenPlayerID = -1;
        private FMSupportedVersion gameVersion;


        public wndDetectPersons()
        {
            InitializeComponent();
        }

        public void SetGameVersion(FMSupportedVersion version)
        {
            gameVersion = version;
        }

        /// <summary>
        /// Данные события срабатывают при загрузке формы этого окна
        /// <para>(обработчик события Loaded, подключён в разметке формы (wndDetectPersons.xaml))</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                //  Берём текущую версию игры из объекта Global,
                //  чтобы потом иметь возможность получить доступ к объекту найденных адресов в памяти игры
                gameVersion = Global.version;
                //**********************************************************************************************

                //На сновании найденных адресов в памяти делаем autoscan (поиск по всей памяти объектов) и выводим результат
                txtSTEP4_ERROR.Text = String.Empty;
                // Builds the list of objects from the Persons address; its Count decides which
                // message is shown below.
                List<BaseObject> persons = FM_ObjectsInspector.GetInstance().CreateManyObjectsFromBytes(gameVersion.MemoryAddresses.Persons, "Player", gameVersion);

                // Clearing first keeps a repeated load from stacking a second set of selectors
                // under the first.
                stackPersonTypes.Children.Clear();
                foreach (BaseObject person in persons)
                {
                    userGameVersionPersonType person_type = new userGameVersionPersonType();
                    person_type.load(person);
                    stackPersonTypes.Children.Add(person_type);
                }

                //Сообщения о том, найден ли что нибудь в памяти
                if (persons.Count > 0)
                {
                    txtMessage.Text = mainFrm.getString("message_success_find_prs");
                }
                else
                {
                    txtMessage.Text = mainFrm.getString("message_fail_find_prs");
                }
            }
            catch (Exception ex)
            {
                // Any failure during the scan is only reported; selectors added before the failure
                // stay on screen.
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Lets the user drag the borderless window by pressing the left button anywhere on it.
            this.DragMove();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Sets a true result, but unlike btnNext_Click it writes no flags into the memory
            // addresses.
            DialogResult = true;
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            userGameVersionPersonType current = null;
            bool flag = true;
            Type current_type;
            txtSTEP4_ERROR.Text = String.Empty;

            foreach (userGameVersionPersonType item in stackPersonTypes.Children)
            {
                current = item;
                // Reset for each selector, so only a duplicate found in this pass keeps its error
                // visible.
                flag = true;
                if (current.GetObjectType() == null)
                {
                    current.ShowError();
                    txtSTEP4_ERROR.Text = mainFrm.getString("wndDetectPersons_select_type");
                    // Skips the uniqueness check, so a selector without a type keeps its error
                    // shown and the message blocks saving.
                    continue;
                }

                #region проверка уникальности выбранных типов
                //  Не пришем сейчас проверку всех полей, ищем просто совпадения, что двигло нашло то же что и программа.

                current_type = current.GetObjectType();

                // Compares against every other selector and marks both sides of a clash. For
                // example, with A=Staff, B=Staff and C=Agent, A and B show errors and C's is
                // hidden.
                foreach (userGameVersionPersonType userType in stackPersonTypes.Children)
                {
                    if (!Object.ReferenceEquals(userType, current))
                    {
                        Type item_type = userType.GetObjectType();
                        if (item_type != null && item_type == current_type) 
                        {
                            flag = false;
                            userType.ShowError();
                            current.ShowError();
                            txtSTEP4_ERROR.Text = mainFrm.getString("wndDetectPersons_select_uniq_type");
                        }
                    }
                }

                #endregion
                
                if (flag) { current.HideError(); }

            }

            // The error text doubles as the validity flag, because each failed check above leaves
            // a message in it.
            if (txtSTEP4_ERROR.Text.Equals(String.Empty))
            {
                foreach (userGameVersionPersonType userType in stackPersonTypes.Children)
                {
                    // A selector whose type matches none of these branches leaves every address
                    // value unchanged.
                    if (userType.GetObjectType() == typeof(Player))
                    {
                        gameVersion.MemoryAddresses.PlayerValue = userType.GetObjectFlag();
                        
                        // The selector's object is cast through object to Person to read the name
                        // and ID of the person found in memory.
                        currentScreenPlayerName = ((Person)(object)userType.GetObject()).DisplayedName;
                        currentScreenPlayerID = ((Person)(object)userType.GetObject()).ID;
                    }
                    else if (userType.GetObjectType() == typeof(Staff))
                    {
                        gameVersion.MemoryAddresses.StaffValue = userType.GetObjectFlag();
                    }
                    else if (userType.GetObjectType() == typeof(PlayerStaff))
                    {
                        gameVersion.MemoryAddresses.PlayerStaffValue = userType.GetObjectFlag();
                    }
                    else if (userType.GetObjectType() == typeof(Agent))
                    {
                        gameVersion.MemoryAddresses.AgentValue = userType.GetObjectFlag();
                    }
                    else if (userType.GetObjectType() == typeof(Gamer))
                    {
                        gameVersion.MemoryAddresses.GamerValue = userType.GetObjectFlag();
                    }
                }
                // Closes the modal window with success only after all flags have been stored.
                DialogResult = true;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes with a false result and leaves the memory address values untouched.
            DialogResult = false;
        }
    }
}
