namespace FMRTE_GUI.Pages {
    using FMRTE_Framework.DataManagment;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Shapes;
    using FMRTE_Framework.GameObjects;
    using FMRTE_Framework.Scouting;
    
    
    /// <summary>
    /// scout_positionalRating
    /// </summary>
    internal partial class scout_positionalRating : basePage {
        
        public scout_positionalRating()
        {
            InitializeComponent();
        }

        
        public override void load(int ptr) {
            try {
                Player currPlayer;
                if (ObjectManager.NonPlayingStaff.Find(p => p.MemoryAddress == ptr) != null) {
                    currPlayer = new PlayerStaff(ptr);
                }
                else {
                    currPlayer = new Player(ptr);
                }
				
				PlayerPositionalRating posRating = null;
				if(Scout.GeneralPositions == null)
				  Scout.InitScout();
				
                EnumPlayerPositions currPos = EnumPlayerPositions.GK;
                PlayerStatic player = new PlayerStatic(currPlayer);
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtGK.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtGKPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.SW;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtSW.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtSWPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.DL;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtDL.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtDLPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.DC;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtDC.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtDCPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.DR;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtDR.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtDRPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.WBL;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtWBL.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtWBLPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.WBR;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtWBR.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtWBRPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.DMC;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtDM.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtDMPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.ML;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtML.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtMLPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.MC;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtMC.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtMCPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.MR;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtMR.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtMRPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.AML;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtAML.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtAMLPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.AMC;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtAMC.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtAMCPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.AMR;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtAMR.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtAMRPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.FS;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtFS.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtFSPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                currPos = EnumPlayerPositions.TS;
                posRating = Scout.getPositionalPositionRating(ref player, currPos);
                this.usrCtrl_currentPos.setPositionalPosition(currPos, posRating.ActualRating);
                this.usrCtrl_potenPos.setPositionalPosition(currPos, posRating.PotentialRating);
                this.txtTS.Text = string.Format("{0:0.00}", posRating.ActualRating);
                this.txtTSPot.Text = string.Format("{0:0.00}", posRating.PotentialRating);

                colorizeRatings(this.grid1);

                player = null;
            } catch (Exception ex) {
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)delegate(object param0) {
                        MessageBox.Show(ex.Message, "MSG_ERR_TITLE_ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                        return null;
                    }, null);
            }
        }
		
		private void colorizeRatings(Grid g)
        {
            foreach (System.Windows.UIElement child in g.Children)
            {
                if (child is Grid)
                    colorizeRatings(child as Grid);
                else if(child is TextBox)
                {
                    string t = (child as TextBox).Text.Replace(",", ".");
					double d = double.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
					
					if(d <= 40)
						(child as TextBox).Foreground = mainFrm.Colors_Scout_VeryLowRating;
					else if(d <= 45)
						(child as TextBox).Foreground = mainFrm.Colors_Scout_LowRating;
					else if(d <= 50)
						(child as TextBox).Foreground = mainFrm.Colors_Scout_NormalRating;
					else if(d < 68)
						(child as TextBox).Foreground = mainFrm.Colors_Scout_GoodRating;
					else if(d < 75)
						(child as TextBox).Foreground = mainFrm.Colors_Scout_VeryGoodRating;
					else
						(child as TextBox).Foreground = mainFrm.Colors_Scout_ExcellentRating;
                }
				
            }
        }
		
    }
}
