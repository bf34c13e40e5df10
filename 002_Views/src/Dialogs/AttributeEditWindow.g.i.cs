namespace Dialogs
{
    internal sealed partial class AttributeEditWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector 
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
                this.PhotoImage1 = ((System.Windows.Controls.Image)(target));
                return;
            case 2:
                this.PhotoImage2 = ((System.Windows.Controls.Image)(target));
                return;
            case 3:
                this.PhotoImage3 = ((System.Windows.Controls.Image)(target));
                return;
            case 4:
                this.PhotoImage4 = ((System.Windows.Controls.Image)(target));
                return;
            case 5:
                this.PhotoImage5 = ((System.Windows.Controls.Image)(target));
                return;
            case 6:
                this.PhotoImage6 = ((System.Windows.Controls.Image)(target));
                return;
            case 7:
                this.PhotoImage7 = ((System.Windows.Controls.Image)(target));
                return;
            case 8:
                this.PhotoImage8 = ((System.Windows.Controls.Image)(target));
                return;
            case 9:
                this.PhotoImage9 = ((System.Windows.Controls.Image)(target));
                return;
            case 10:
                this.PhotoImage10 = ((System.Windows.Controls.Image)(target));
                return;
            case 11:
                this.HeaderLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 12:
                this.ActionButton = ((System.Windows.Controls.Button)(target));
                this.ActionButton.Click += new System.Windows.RoutedEventHandler(this.OnTabActionClicked);
                return;
            case 13:
                this.MainTabs = ((System.Windows.Controls.TabControl)(target));
                this.MainTabs.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler((sender, e) =>
                {
                    if (MainTabs.SelectedIndex == 0)
                    {
                        if (players != null)
                            AddButton.Content = players.Count + StringLookup.Get(-2054424410) + Localization.getString(StringLookup.Get(-2054505985));
                        else
                            AddButton.Content = Localization.getString(StringLookup.Get(-2054506122));
                    }
                    else if (MainTabs.SelectedIndex == 1)
                    {
                        if (staff != null)
                            AddButton.Content = staff.Count + StringLookup.Get(-2054424410) + Localization.getString(StringLookup.Get(-2054506048));
                        else
                            AddButton.Content = Localization.getString(StringLookup.Get(-2054506122));
                    }
                    else if (MainTabs.SelectedIndex == 2)
                    {
                        if (clubs != null)
                            AddButton.Content = clubs.Count + StringLookup.Get(-2054424410) + Localization.getString(StringLookup.Get(-2054506065));
                        else
                            AddButton.Content = Localization.getString(StringLookup.Get(-2054506122));
                    }
                });
                return;
            case 14:
                this.FirstTab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 15:
                this.SecondaryTabs = ((System.Windows.Controls.TabControl)(target));
                return;
            case 16:
                this.DefenceGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 17:
                this.PersonalGroup = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 18:
                this.NationLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 19:
                this.NationCombo = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 20:
                this.PersonalLabel1 = ((System.Windows.Controls.Label)(target));
                return;
            case 21:
                this.PersonalLabel2 = ((System.Windows.Controls.Label)(target));
                return;
            case 22:
                this.PersonalLabel3 = ((System.Windows.Controls.Label)(target));
                return;
            case 23:
                this.PersonalLabel4 = ((System.Windows.Controls.Label)(target));
                return;
            case 24:
                this.AgeInput = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 25:
                this.PersonalNumeric2 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 26:
                this.PersonalNumeric3 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 27:
                this.PersonalCheck = ((System.Windows.Controls.CheckBox)(target));
                return;
            case 28:
                this.SkillsGroup = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 29:
                this.SkillsLabel1 = ((System.Windows.Controls.Label)(target));
                return;
            case 30:
                this.SkillsLabel2 = ((System.Windows.Controls.Label)(target));
                return;
            case 31:
                this.SkillsLabel3 = ((System.Windows.Controls.Label)(target));
                return;
            case 32:
                this.SkillsNumeric1 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 33:
                this.SkillsNumeric2 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 34:
                this.SkillsNumeric3 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 35:
                this.AttributesGroup = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 36:
                this.AttributesLabel1 = ((System.Windows.Controls.Label)(target));
                return;
            case 37:
                this.AttributesLabel2 = ((System.Windows.Controls.Label)(target));
                return;
            case 38:
                this.AgilityInput = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 39:
                this.AttributesNumeric2 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 40:
                this.AttributesLabel3 = ((System.Windows.Controls.Label)(target));
                return;
            case 41:
                this.PositionCheck = ((System.Windows.Controls.CheckBox)(target));
                return;
            case 42:
                this.PositionsGroup = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 43:
                this.PlayerPositions = ((FMRTE_GUI.UserControls.userPlayerPositions)(target));
                return;
            case 44:
                this.PitchCanvas = ((System.Windows.Controls.Canvas)(target));
                return;
            case 45:
                this.ClubGroup = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 46:
                this.ClubLabel1 = ((System.Windows.Controls.Label)(target));
                return;
            case 47:
                this.ClubCombo1 = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 48:
                this.ClubLabel2 = ((System.Windows.Controls.Label)(target));
                return;
            case 49:
                this.ClubLabel3 = ((System.Windows.Controls.Label)(target));
                return;
            case 50:
                this.ClubLabel4 = ((System.Windows.Controls.Label)(target));
                return;
            case 51:
                this.ClubCombo2 = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 52:
                this.ClubLabel5 = ((System.Windows.Controls.Label)(target));
                return;
            case 53:
                this.ClubBorder1 = ((System.Windows.Controls.Border)(target));
                return;
            case 54:
                this.ClubLabel6 = ((System.Windows.Controls.Label)(target));
                return;
            case 55:
                this.ClubTextBox1 = ((System.Windows.Controls.TextBox)(target));
                return;
            case 56:
                this.ClubBorder2 = ((System.Windows.Controls.Border)(target));
                return;
            case 57:
                this.ClubLabel7 = ((System.Windows.Controls.Label)(target));
                return;
            case 58:
                this.ClubTextBox2 = ((System.Windows.Controls.TextBox)(target));
                return;
            case 59:
                this.ClubBorder3 = ((System.Windows.Controls.Border)(target));
                return;
            case 60:
                this.ClubLabel8 = ((System.Windows.Controls.Label)(target));
                return;
            case 61:
                this.ClubTextBox3 = ((System.Windows.Controls.TextBox)(target));
                return;
            case 62:
                this.ClubCombo3 = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 63:
                this.ClubLabel9 = ((System.Windows.Controls.Label)(target));
                return;
            case 64:
                this.ClubPanel = ((System.Windows.Controls.Grid)(target));
                return;
            case 65:
                this.RatingsGroup = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 66:
                this.RatingNumeric1 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 67:
                this.RatingNumeric2 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 68:
                this.RatingNumeric3 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 69:
                this.RatingNumeric4 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 70:
                this.RatingNumeric5 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 71:
                this.RatingNumeric6 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 72:
                this.RatingNumeric7 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 73:
                this.RatingNumeric8 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 74:
                this.RatingNumeric9 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 75:
                this.RatingNumeric10 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 76:
                this.RatingNumeric11 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 77:
                this.RatingNumeric12 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 78:
                this.RatingNumeric13 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 79:
                this.RatingNumeric14 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 80:
                this.FormGroup = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 81:
                this.FormNumeric1 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 82:
                this.FormNumeric2 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 83:
                this.FormNumeric3 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 84:
                this.FormNumeric4 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 85:
                this.FormNumeric5 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 86:
                this.FormNumeric6 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 87:
                this.FormNumeric7 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 88:
                this.FormNumeric8 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 89:
                this.FormNumeric9 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 90:
                this.FormNumeric10 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 91:
                this.FormNumeric11 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 92:
                this.AttackGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 93:
                this.FormGroup2 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 94:
                this.FormNumeric12 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 95:
                this.FormNumeric13 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 96:
                this.FormNumeric14 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 97:
                this.FormNumeric15 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 98:
                this.FormNumeric16 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 99:
                this.FormNumeric17 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 100:
                this.FormNumeric18 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 101:
                this.FormNumeric19 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 102:
                this.FormNumeric20 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 103:
                this.FormNumeric21 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 104:
                this.FormNumeric22 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 105:
                this.FormNumeric23 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 106:
                this.FormNumeric24 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 107:
                this.FormNumeric25 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 108:
                this.MiscGroup = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 109:
                this.MiscNumeric1 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 110:
                this.MiscNumeric2 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 111:
                this.MiscNumeric3 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 112:
                this.MiscNumeric4 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 113:
                this.MiscNumeric5 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 114:
                this.MiscNumeric6 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 115:
                this.MiscNumeric7 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 116:
                this.MiscNumeric8 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 117:
                this.PlayerPanel = ((System.Windows.Controls.Grid)(target));
                return;
            case 118:
                this.PlayerGroup1 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 119:
                this.PlayerNumeric1 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 120:
                this.PlayerNumeric2 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 121:
                this.PlayerNumeric3 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 122:
                this.PlayerNumeric4 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 123:
                this.PlayerNumeric5 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 124:
                this.PlayerNumeric6 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 125:
                this.PlayerNumeric7 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 126:
                this.PlayerNumeric8 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 127:
                this.PlayerNumeric9 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 128:
                this.PlayerGroup2 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 129:
                this.PlayerNumeric10 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 130:
                this.PlayerNumeric11 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 131:
                this.PlayerNumeric12 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 132:
                this.PlayerNumeric13 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 133:
                this.PlayerGroup3 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 134:
                this.PlayerNumeric14 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 135:
                this.PlayerNumeric15 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 136:
                this.PlayersTab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 137:
                this.PlayersPanel = ((System.Windows.Controls.Grid)(target));
                return;
            case 138:
                this.ExtraCheckList = ((System.Windows.Controls.ListBox)(target));
                return;
            case 139:
                this.SelectAllPlayersButton = ((System.Windows.Controls.Button)(target));
                this.SelectAllPlayersButton.Click += new System.Windows.RoutedEventHandler(this.CheckAllPlayers);
                return;
            case 140:
                this.ClearPlayersButton = ((System.Windows.Controls.Button)(target));
                this.ClearPlayersButton.Click += new System.Windows.RoutedEventHandler((sender, e) => {
                    for (int i = 0; i < ExtraCheckList.Items.Count; i++)
                    {
                        ((System.Windows.Controls.CheckBox)ExtraCheckList.Items[i]).IsChecked = null;
                    }
                });
                return;
            case 141:
                this.SecondTab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 142:
                this.StaffTabs = ((System.Windows.Controls.TabControl)(target));
                return;
            case 143:
                this.ReserveGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 144:
                this.StaffGroup1 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 145:
                this.StaffLabel1 = ((System.Windows.Controls.Label)(target));
                return;
            case 146:
                this.StaffCombo1 = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 147:
                this.StaffLabel2 = ((System.Windows.Controls.Label)(target));
                return;
            case 148:
                this.StaffLabel3 = ((System.Windows.Controls.Label)(target));
                return;
            case 149:
                this.StaffCheck = ((System.Windows.Controls.CheckBox)(target));
                return;
            case 150:
                this.StaffLabel4 = ((System.Windows.Controls.Label)(target));
                return;
            case 151:
                this.StaffLabel5 = ((System.Windows.Controls.Label)(target));
                return;
            case 152:
                this.AgeNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 153:
                this.HoursNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 154:
                this.OvertimeNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 155:
                this.StaffGroup2 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 156:
                this.StaffLabel6 = ((System.Windows.Controls.Label)(target));
                return;
            case 157:
                this.StaffLabel7 = ((System.Windows.Controls.Label)(target));
                return;
            case 158:
                this.StaffLabel8 = ((System.Windows.Controls.Label)(target));
                return;
            case 159:
                this.StaffNumeric4 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 160:
                this.SickDaysNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 161:
                this.StaffNumeric6 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 162:
                this.StaffGroup3 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 163:
                this.StaffLabel9 = ((System.Windows.Controls.Label)(target));
                return;
            case 164:
                this.StaffLabel10 = ((System.Windows.Controls.Label)(target));
                return;
            case 165:
                this.StaffLabel11 = ((System.Windows.Controls.Label)(target));
                return;
            case 166:
                this.BonusNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 167:
                this.PenaltyNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 168:
                this.ExcludeInactiveCheck = ((System.Windows.Controls.CheckBox)(target));
                return;
            case 169:
                this.StaffGroup4 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 170:
                this.SalaryNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 171:
                this.RatingNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 172:
                this.ExperienceNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 173:
                this.ShiftsNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 174:
                this.StaffNumeric13 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 175:
                this.LeaveNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 176:
                this.CertificatesNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 177:
                this.OvertimeRateNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 178:
                this.ExtraNumeric = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 179:
                this.BenchGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 180:
                this.StaffGroup5 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 181:
                this.StaffNumeric18 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 182:
                this.StaffNumeric19 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 183:
                this.StaffNumeric20 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 184:
                this.StaffNumeric21 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 185:
                this.StaffNumeric22 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 186:
                this.StaffNumeric23 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 187:
                this.StaffNumeric24 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 188:
                this.StaffNumeric25 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 189:
                this.StaffNumeric26 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 190:
                this.StaffNumeric27 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 191:
                this.StaffGroup6 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 192:
                this.StaffNumeric28 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 193:
                this.StaffNumeric29 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 194:
                this.StaffNumeric30 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 195:
                this.StaffNumeric31 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 196:
                this.StaffNumeric32 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 197:
                this.StaffNumeric33 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 198:
                this.StaffNumeric34 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 199:
                this.ClubPanel2 = ((System.Windows.Controls.Grid)(target));
                return;
            case 200:
                this.ClubGroup2 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 201:
                this.ClubNumeric1 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 202:
                this.ClubNumeric2 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 203:
                this.ClubNumeric3 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 204:
                this.ClubNumeric4 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 205:
                this.ClubGroup3 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 206:
                this.ClubNumeric5 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 207:
                this.ClubNumeric6 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 208:
                this.ClubNumeric7 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 209:
                this.ClubNumeric8 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 210:
                this.ClubNumeric9 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 211:
                this.ClubNumeric10 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 212:
                this.ClubNumeric11 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 213:
                this.ClubNumeric12 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 214:
                this.ClubNumeric13 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 215:
                this.ClubNumeric14 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 216:
                this.ClubNumeric15 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 217:
                this.ClubNumeric16 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 218:
                this.ClubNumeric17 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 219:
                this.ClubNumeric18 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 220:
                this.ContractPanel = ((System.Windows.Controls.Grid)(target));
                return;
            case 221:
                this.ContractGroup1 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 222:
                this.ContractNumeric1 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 223:
                this.ContractNumeric2 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 224:
                this.ContractNumeric3 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 225:
                this.ContractNumeric4 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 226:
                this.ContractNumeric5 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 227:
                this.ContractNumeric6 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 228:
                this.ContractNumeric7 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 229:
                this.ContractNumeric8 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 230:
                this.ContractGroup2 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 231:
                this.ContractNumeric9 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 232:
                this.ContractNumeric10 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 233:
                this.ContractNumeric11 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 234:
                this.ContractNumeric12 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 235:
                this.ContractGroup3 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 236:
                this.ContractNumeric13 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 237:
                this.ContractNumeric14 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 238:
                this.ContractNumeric15 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 239:
                this.ContractNumeric16 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 240:
                this.ContractNumeric17 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 241:
                this.ContractNumeric18 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 242:
                this.ContractNumeric19 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 243:
                this.ContractTab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 244:
                this.ContractPanel2 = ((System.Windows.Controls.Grid)(target));
                return;
            case 245:
                this.ContractGroup4 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 246:
                this.ContractLabel1 = ((System.Windows.Controls.Label)(target));
                return;
            case 247:
                this.ContractCombo1 = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 248:
                this.ContractLabel2 = ((System.Windows.Controls.Label)(target));
                return;
            case 249:
                this.ContractLabel3 = ((System.Windows.Controls.Label)(target));
                return;
            case 250:
                this.ContractLabel4 = ((System.Windows.Controls.Label)(target));
                return;
            case 251:
                this.ContractNumeric20 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 252:
                this.ContractNumeric21 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 253:
                this.ContractCombo2 = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 254:
                this.ContractLabel5 = ((System.Windows.Controls.Label)(target));
                return;
            case 255:
                this.ContractNumeric22 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 256:
                this.ContractLabel6 = ((System.Windows.Controls.Label)(target));
                return;
            case 257:
                this.ContractLabel7 = ((System.Windows.Controls.Label)(target));
                return;
            case 258:
                this.ContractNumeric23 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 259:
                this.ContractLabel8 = ((System.Windows.Controls.Label)(target));
                return;
            case 260:
                this.ContractNumeric24 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 261:
                this.ContractNumeric25 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 262:
                this.ContractLabel9 = ((System.Windows.Controls.Label)(target));
                return;
            case 263:
                this.ContractNumeric26 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 264:
                this.ContractGroup5 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 265:
                this.ContractLabel10 = ((System.Windows.Controls.Label)(target));
                return;
            case 266:
                this.ContractLabel11 = ((System.Windows.Controls.Label)(target));
                return;
            case 267:
                this.ContractNumeric27 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 268:
                this.AttendanceInput = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 269:
                this.ContractNumeric29 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 270:
                this.ContractLabel12 = ((System.Windows.Controls.Label)(target));
                return;
            case 271:
                this.ContractNumeric30 = ((FMRTE_GUI.CustomControls.userNumericText)(target));
                return;
            case 272:
                this.ContractLabel13 = ((System.Windows.Controls.Label)(target));
                return;
            case 273:
                this.ContractGroup6 = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 274:
                this.ContractLabel14 = ((System.Windows.Controls.Label)(target));
                return;
            case 275:
                this.ContractLabel15 = ((System.Windows.Controls.Label)(target));
                return;
            case 276:
                this.ContractLabel16 = ((System.Windows.Controls.Label)(target));
                return;
            case 277:
                this.ContractLabel17 = ((System.Windows.Controls.Label)(target));
                return;
            case 278:
                this.ContractLabel18 = ((System.Windows.Controls.Label)(target));
                return;
            case 279:
                this.ContractBorder1 = ((System.Windows.Controls.Border)(target));
                return;
            case 280:
                this.ContractLabel19 = ((System.Windows.Controls.Label)(target));
                return;
            case 281:
                this.ContractTextBox1 = ((System.Windows.Controls.TextBox)(target));
                return;
            case 282:
                this.ContractBorder2 = ((System.Windows.Controls.Border)(target));
                return;
            case 283:
                this.ContractLabel20 = ((System.Windows.Controls.Label)(target));
                return;
            case 284:
                this.ContractTextBox2 = ((System.Windows.Controls.TextBox)(target));
                return;
            case 285:
                this.ContractBorder3 = ((System.Windows.Controls.Border)(target));
                return;
            case 286:
                this.ContractLabel21 = ((System.Windows.Controls.Label)(target));
                return;
            case 287:
                this.ContractTextBox3 = ((System.Windows.Controls.TextBox)(target));
                return;
            case 288:
                this.ContractBorder4 = ((System.Windows.Controls.Border)(target));
                return;
            case 289:
                this.ContractLabel22 = ((System.Windows.Controls.Label)(target));
                return;
            case 290:
                this.ContractTextBox4 = ((System.Windows.Controls.TextBox)(target));
                return;
            case 291:
                this.ContractCombo3 = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 292:
                this.AddButton = ((System.Windows.Controls.Button)(target));
                this.AddButton.Click += new System.Windows.RoutedEventHandler((sender, e) =>
                {
                    if (childWindow == null)
                    {
                        childWindow = new SquadEditorWindow();
                        childWindow.Closing += new System.ComponentModel.CancelEventHandler((sender2, e2) =>
                        {
                            if (childWindow.HasResults == true) // ok btn was clicked
                            {
                                EditorModel selectedType = childWindow.CurrentTab;
                                if (selectedType == EditorModel.Player)
                                {
                                    players = (System.Collections.Generic.List<FMRTE_Framework.GameObjects.Player>)childWindow.GetCurrentValue();
                                    if (players != null)
                                        AddButton.Content = players.Count + StringLookup.Get(-2054424410) + Localization.getString(StringLookup.Get(-2054505985));
                                }
                                else
                                {
                                    if (selectedType == EditorModel.Staff)
                                    {
                                        staff = (System.Collections.Generic.List<FMRTE_Framework.GameObjects.Staff>)childWindow.GetCurrentValue();
                                        if (staff != null)
                                            AddButton.Content = staff.Count + StringLookup.Get(-2054424410) + Localization.getString(StringLookup.Get(-2054506048));
                                    }
                                    else
                                    {
                                        if (selectedType == EditorModel.Club)
                                        {
                                            clubs = (System.Collections.Generic.List<FMRTE_Framework.GameObjects.Club>)childWindow.GetCurrentValue();
                                            if (clubs != null)
                                                AddButton.Content = clubs.Count + StringLookup.Get(-2054424410) + Localization.getString(StringLookup.Get(-2054506065));
                                        }
                                    }
                                }
                            }
                        });
                    }
                    childWindow.HasResults = false;
                    EditorModel id_type = default(EditorModel);
                    if (MainTabs.SelectedIndex == 0) // players
                    {
                        id_type = EditorModel.Player;
                        players = null;
                    }
                    else if (MainTabs.SelectedIndex == 1) // staff
                    {
                        id_type = EditorModel.Staff;
                        staff = null;
                    }
                    else // clubs
                    {
                        id_type = EditorModel.Club;
                        clubs = null;
                    }
                    childWindow.SelectTab(id_type);
                    childWindow.DisplayWindow();
                });
                return;
            case 293:
                this.MenuButton = ((System.Windows.Controls.Button)(target));
                this.MenuButton.Click += new System.Windows.RoutedEventHandler((sender, e) =>
                {
                    if (this.MenuButton.ContextMenu != null) // check if context menu isnt null
                    {
                        this.MenuButton.ContextMenu.PlacementTarget = this;
                        this.MenuButton.ContextMenu.IsOpen = true;
                    }
                });
                return;
            case 294:
                this.CancelButton = ((System.Windows.Controls.Button)(target));
                this.CancelButton.Click += new System.Windows.RoutedEventHandler((sender, e) =>
                {
                    Hide();
                });
                return;
            }
            this.isInitialized = true;
        }
    }
}
