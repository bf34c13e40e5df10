/*
 * Shows a game object's name and ID next to a combo box of person types. It exposes the object,
 * the chosen type and an integer flag read from game memory. load must run first: it fills the
 * combo, selects Agent when the object is an Agent, and reads the flag from process memory.
 * Callers then read the results through GetObjectType, GetObject and GetObjectFlag, and show or
 * hide the error label as needed.
 */
using FMRTE_Framework.GameObjects;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using FMRTE_Framework.Converters;
using System.Windows.Threading;
namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userGameVersionPersonType.xaml
    /// </summary>
    internal partial class userGameVersionPersonType : System.Windows.Controls.UserControl
    {
        private FMRTE_Framework.GameObjects.BaseObject currentO = null;
        /// <summary>
        /// Keeps its last value when load gets an object that is neither Agent nor Person, since
        /// only those two branches assign it.
        /// </summary>
        private int objectFlag = 0;
        
        public userGameVersionPersonType()
        {
            InitializeComponent();
        }

        public void load(FMRTE_Framework.GameObjects.BaseObject obj)
        {
            currentO = obj;
            lblError.Visibility = Visibility.Hidden;
            fillCombo();
            // Agent is tested before Person, so an Agent always takes this branch; for a Person no
            // combo entry is selected.
            if (obj is Agent)
            {
                cmbPersonType.SelectedValue = typeof(Agent);
                lblPersonName.Text = ((Agent)obj).DisplayedName;
                lblPersonID.Text = ((Agent)obj).ID + "";
                // For an Agent the flag is read at an offset (Agent.agentValueOffset); for a Person it is
                // read at the object's address itself.
                objectFlag = FMRTE_Framework.DataManagment.ProcessManager.ReadInt32(currentO.MemoryAddress + Agent.agentValueOffset);
            }
            else if (obj is Person)
            {
                lblPersonName.Text = ((Person)obj).DisplayedName;
                lblPersonID.Text = ((Person)obj).ID + "";
                objectFlag = FMRTE_Framework.DataManagment.ProcessManager.ReadInt32(currentO.MemoryAddress);
            }
          
        }

        public void save()
        {
            try
            {
             
            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.BeginInvoke(
                   DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                   {
                       MessageBox.Show(@"Este nome não pode ser salvo", @"Erro!", MessageBoxButton.OK, MessageBoxImage.Error);
                       return null;
                   }), null);

                mainFrm.createErrorLog(ex);

            }
        }

        public void ShowError()
        {
            this.lblError.Visibility = Visibility.Visible;
        }

        public void HideError()
        {
            this.lblError.Visibility = Visibility.Hidden;
        }

        public System.Type GetObjectType()
        {
            // SelectedValue is the Key of the chosen pair, which is a Type because of
            // SelectedValuePath; with nothing selected this returns null.
            System.Type selectedType = (System.Type)cmbPersonType.SelectedValue;
            return selectedType;
        }

        public BaseObject GetObject()
        {
            return this.currentO;
        }

        public int GetObjectFlag()
        {
            return this.objectFlag;
        }

        private void fillCombo()
        {
            // Cleared first so that repeated load calls do not add the five entries twice.
            this.cmbPersonType.Items.Clear();
            cmbPersonType.Items.Add(new System.Collections.Generic.KeyValuePair<System.Type, string>(typeof(Player), mainFrm.getString("player")));
            cmbPersonType.Items.Add(new System.Collections.Generic.KeyValuePair<System.Type, string>(typeof(Staff), mainFrm.getString("staff")));
            cmbPersonType.Items.Add(new System.Collections.Generic.KeyValuePair<System.Type, string>(typeof(PlayerStaff), mainFrm.getString("playerstaff")));
            cmbPersonType.Items.Add(new System.Collections.Generic.KeyValuePair<System.Type, string>(typeof(Agent), mainFrm.getString("agent")));
            cmbPersonType.Items.Add(new System.Collections.Generic.KeyValuePair<System.Type, string>(typeof(Gamer), mainFrm.getString("gamer")));

            // The combo shows each pair's localized Value while SelectedValue holds its Key, which
            // is why load can select an entry by assigning typeof(Agent).
            cmbPersonType.DisplayMemberPath = @"Value";
            cmbPersonType.SelectedValuePath = @"Key";

        }

    }
}
