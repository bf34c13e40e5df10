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
    internal class scout_positionalRating : basePage, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Grid gridLeftSide;
        
        internal System.Windows.Controls.GroupBox grpBoxGeneralRatings;
        
        internal System.Windows.Controls.Grid grid1;
        
        internal System.Windows.Shapes.Rectangle conte;
        
        internal System.Windows.Controls.Grid col;
        
        internal System.Windows.Controls.TextBox txtGK;
        
        internal System.Windows.Controls.TextBox txtGKPot;
        
        internal System.Windows.Controls.Grid col_Copy;
        
        internal System.Windows.Controls.TextBox txtSW;
        
        internal System.Windows.Controls.TextBox txtSWPot;
        
        internal System.Windows.Controls.Grid col_Copy1;
        
        internal System.Windows.Controls.TextBox txtDL;
        
        internal System.Windows.Controls.TextBox txtDLPot;
        
        internal System.Windows.Controls.Grid col_Copy2;
        
        internal System.Windows.Controls.TextBox txtDC;
        
        internal System.Windows.Controls.TextBox txtDCPot;
        
        internal System.Windows.Controls.Grid col_Copy3;
        
        internal System.Windows.Controls.TextBox txtDR;
        
        internal System.Windows.Controls.TextBox txtDRPot;
        
        internal System.Windows.Controls.Grid col_Copy4;
        
        internal System.Windows.Controls.TextBox txtWBL;
        
        internal System.Windows.Controls.TextBox txtWBLPot;
        
        internal System.Windows.Controls.Grid col_Copy5;
        
        internal System.Windows.Controls.TextBox txtWBR;
        
        internal System.Windows.Controls.TextBox txtWBRPot;
        
        internal System.Windows.Controls.Grid col_Copy6;
        
        internal System.Windows.Controls.TextBox txtDM;
        
        internal System.Windows.Controls.TextBox txtDMPot;
        
        internal System.Windows.Controls.Grid col_Copy7;
        
        internal System.Windows.Controls.TextBox txtML;
        
        internal System.Windows.Controls.TextBox txtMLPot;
        
        internal System.Windows.Controls.Grid col_Copy8;
        
        internal System.Windows.Controls.TextBox txtMC;
        
        internal System.Windows.Controls.TextBox txtMCPot;
        
        internal System.Windows.Controls.Grid col_Copy9;
        
        internal System.Windows.Controls.TextBox txtMR;
        
        internal System.Windows.Controls.TextBox txtMRPot;
        
        internal System.Windows.Controls.Grid col_Copy10;
        
        internal System.Windows.Controls.TextBox txtAML;
        
        internal System.Windows.Controls.TextBox txtAMLPot;
        
        internal System.Windows.Controls.Grid col_Copy11;
        
        internal System.Windows.Controls.TextBox txtAMC;
        
        internal System.Windows.Controls.TextBox txtAMCPot;
        
        internal System.Windows.Controls.Grid col_Copy12;
        
        internal System.Windows.Controls.TextBox txtAMR;
        
        internal System.Windows.Controls.TextBox txtAMRPot;
        
        internal System.Windows.Controls.Grid col_Copy13;
        
        internal System.Windows.Controls.TextBox txtFS;
        
        internal System.Windows.Controls.TextBox txtFSPot;
        
        internal System.Windows.Controls.Grid col_Copy14;
        
        internal System.Windows.Controls.TextBox txtTS;
        
        internal System.Windows.Controls.TextBox txtTSPot;
        
        internal System.Windows.Controls.Grid gridRightSite;
        
        internal FMRTE_GUI.UserControls.usrControlPositions usrCtrl_currentPos;
        
        internal FMRTE_GUI.UserControls.usrControlPositions usrCtrl_potenPos;
        
        private bool _contentLoaded;
        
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
                    string t = (child as TextBox).Text.Replace(",", string.Empty);
					double d = double.Parse(t);
					
					if(d <= 45)
						(child as TextBox).Foreground = mainFrm.Colors_Scout_VeryLowRating;
					else if(d <= 40)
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
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/scoutapp;component/scout_positionalrating.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\scout_positionalRating.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.gridLeftSide = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.grpBoxGeneralRatings = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 3:
            this.grid1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 4:
            this.conte = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 5:
            this.col = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.txtGK = ((System.Windows.Controls.TextBox)(target));
            return;
            case 7:
            this.txtGKPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 8:
            this.col_Copy = ((System.Windows.Controls.Grid)(target));
            return;
            case 9:
            this.txtSW = ((System.Windows.Controls.TextBox)(target));
            return;
            case 10:
            this.txtSWPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 11:
            this.col_Copy1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 12:
            this.txtDL = ((System.Windows.Controls.TextBox)(target));
            return;
            case 13:
            this.txtDLPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 14:
            this.col_Copy2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 15:
            this.txtDC = ((System.Windows.Controls.TextBox)(target));
            return;
            case 16:
            this.txtDCPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 17:
            this.col_Copy3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 18:
            this.txtDR = ((System.Windows.Controls.TextBox)(target));
            return;
            case 19:
            this.txtDRPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 20:
            this.col_Copy4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 21:
            this.txtWBL = ((System.Windows.Controls.TextBox)(target));
            return;
            case 22:
            this.txtWBLPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 23:
            this.col_Copy5 = ((System.Windows.Controls.Grid)(target));
            return;
            case 24:
            this.txtWBR = ((System.Windows.Controls.TextBox)(target));
            return;
            case 25:
            this.txtWBRPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 26:
            this.col_Copy6 = ((System.Windows.Controls.Grid)(target));
            return;
            case 27:
            this.txtDM = ((System.Windows.Controls.TextBox)(target));
            return;
            case 28:
            this.txtDMPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 29:
            this.col_Copy7 = ((System.Windows.Controls.Grid)(target));
            return;
            case 30:
            this.txtML = ((System.Windows.Controls.TextBox)(target));
            return;
            case 31:
            this.txtMLPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 32:
            this.col_Copy8 = ((System.Windows.Controls.Grid)(target));
            return;
            case 33:
            this.txtMC = ((System.Windows.Controls.TextBox)(target));
            return;
            case 34:
            this.txtMCPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 35:
            this.col_Copy9 = ((System.Windows.Controls.Grid)(target));
            return;
            case 36:
            this.txtMR = ((System.Windows.Controls.TextBox)(target));
            return;
            case 37:
            this.txtMRPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 38:
            this.col_Copy10 = ((System.Windows.Controls.Grid)(target));
            return;
            case 39:
            this.txtAML = ((System.Windows.Controls.TextBox)(target));
            return;
            case 40:
            this.txtAMLPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 41:
            this.col_Copy11 = ((System.Windows.Controls.Grid)(target));
            return;
            case 42:
            this.txtAMC = ((System.Windows.Controls.TextBox)(target));
            return;
            case 43:
            this.txtAMCPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 44:
            this.col_Copy12 = ((System.Windows.Controls.Grid)(target));
            return;
            case 45:
            this.txtAMR = ((System.Windows.Controls.TextBox)(target));
            return;
            case 46:
            this.txtAMRPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 47:
            this.col_Copy13 = ((System.Windows.Controls.Grid)(target));
            return;
            case 48:
            this.txtFS = ((System.Windows.Controls.TextBox)(target));
            return;
            case 49:
            this.txtFSPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 50:
            this.col_Copy14 = ((System.Windows.Controls.Grid)(target));
            return;
            case 51:
            this.txtTS = ((System.Windows.Controls.TextBox)(target));
            return;
            case 52:
            this.txtTSPot = ((System.Windows.Controls.TextBox)(target));
            return;
            case 53:
            this.gridRightSite = ((System.Windows.Controls.Grid)(target));
            return;
            case 54:
            this.usrCtrl_currentPos = ((FMRTE_GUI.UserControls.usrControlPositions)(target));
            return;
            case 55:
            this.usrCtrl_potenPos = ((FMRTE_GUI.UserControls.usrControlPositions)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
