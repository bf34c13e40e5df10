/*
 * Lets the user edit one player's positions. load finds the player by memory address, passes its
 * positions to the usrCtr_positions control, binds each position text box to that control's
 * newPositions object and then recolours the boxes. save runs Common.SaveFields on the page, has
 * the control write its positions and returns a localized confirmation. load must run before save,
 * because the bindings and currentP are set there.
 */
using FMRTE_Framework.Converters;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FMRTE_GUI.Pages
{
	/// <summary>
	/// Interaction logic for player_positions.xaml
	/// </summary>
    partial class player_positions : basePage
    {
        public player_positions()
        {
            InitializeComponent();
        }

	    /// <summary>
	    /// Holds the player chosen by the last load. It stays null if no entry in
	    /// ObjectManager.Players has the given address.
	    /// </summary>
	    Player currentP;
        
	    public override void load(int ptr)
	    {
		    try
		    {
			    // The as cast gives null when the match is not a PlayerStaff or when nothing
			    // matches. In the first case, the second Find returns the same entry typed as
			    // Player.
			    var temp = ObjectManager.Players.Find(p => p.MemoryAddress == ptr) as PlayerStaff;

			    currentP = temp;

				if (currentP == null)
					currentP = ObjectManager.Players.Find(p => p.MemoryAddress == ptr);

			    // When no player matched, currentP is null and this line throws. The catch reports
			    // the error in a message box and the error log, and no box gets bound.
			    usrCtr_positions.loadPositions(currentP.Positions, currentP.Positions);
			    // Every box uses newPositions as its data context and binds one of its properties
			    // by name. Because the trigger is Explicit, typing changes only the box, and
			    // newPositions gets the value only when UpdateSource is called on that binding.
			    txtGK.DataContext = usrCtr_positions.newPositions;
				txtGK.SetBinding(TextBox.TextProperty, new Binding("Goalkeeper") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtSW.DataContext = usrCtr_positions.newPositions;
				txtSW.SetBinding(TextBox.TextProperty, new Binding("Sweeper") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosAMC.DataContext = usrCtr_positions.newPositions;
				txtNewPosAMC.SetBinding(TextBox.TextProperty, new Binding("AttackingMidCentral") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosAML.DataContext = usrCtr_positions.newPositions;
				txtNewPosAML.SetBinding(TextBox.TextProperty, new Binding("AttackingMidLeft") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosAMR.DataContext = usrCtr_positions.newPositions;
				txtNewPosAMR.SetBinding(TextBox.TextProperty, new Binding("AttackingMidRight") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosDC.DataContext = usrCtr_positions.newPositions;
				txtNewPosDC.SetBinding(TextBox.TextProperty, new Binding("DefenderCentral") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosDL.DataContext = usrCtr_positions.newPositions;
				txtNewPosDL.SetBinding(TextBox.TextProperty, new Binding("DefenderLeft") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosDM.DataContext = usrCtr_positions.newPositions;
				txtNewPosDM.SetBinding(TextBox.TextProperty, new Binding("DefensiveMidfielder") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosDR.DataContext = usrCtr_positions.newPositions;
				txtNewPosDR.SetBinding(TextBox.TextProperty, new Binding("DefenderRight") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosMC.DataContext = usrCtr_positions.newPositions;
				txtNewPosMC.SetBinding(TextBox.TextProperty, new Binding("MidfielderCentral") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosML.DataContext = usrCtr_positions.newPositions;
				txtNewPosML.SetBinding(TextBox.TextProperty, new Binding("MidfielderLeft") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosMR.DataContext = usrCtr_positions.newPositions;
				txtNewPosMR.SetBinding(TextBox.TextProperty, new Binding("MidfielderRight") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosST.DataContext = usrCtr_positions.newPositions;
				txtNewPosST.SetBinding(TextBox.TextProperty, new Binding("Striker") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosWBL.DataContext = usrCtr_positions.newPositions;
				txtNewPosWBL.SetBinding(TextBox.TextProperty, new Binding("WingBackLeft") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
				txtNewPosWBR.DataContext = usrCtr_positions.newPositions;
				txtNewPosWBR.SetBinding(TextBox.TextProperty, new Binding("WingBackRight") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                // This runs after all bindings are set, so the colouring sees each box with its
                // data context in place.
                updateColors();
            }
		    catch (Exception ex)
		    {
                MessageBox.Show(ex.Message);
                 mainFrm.createErrorLog(ex, "player_reputation.tabReputation_GotFocus");
            }
	    }

	    public override string save()
        {
			// Common.SaveFields runs on this page before the control writes its positions.
			Common.SaveFields(0, this);
			usrCtr_positions.savePositions();
			var result=mainFrm.getString("msg_playerPositionsSaved");
            
			return result;						

        }
        private void basePage_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void updateColors()
        {
            Common.updateColors(0, this.grpNewPos);
        }

        /// <summary>
        /// Recolours one box when the user leaves it. Senders that are not a TextBox are ignored.
        /// </summary>
        void TextBoxColoured_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(sender is TextBox))
                return;
            if (!(sender is TextBox))
                return;
            Common.updateColor((TextBox)sender);
        }

        /// <summary>
        /// Also recolours a box when its data context changes, which load triggers for each box it
        /// binds.
        /// </summary>
        void TextBoxColoured_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is TextBox))
                return;
            Common.updateColor((TextBox)sender);
        }
	}
}
