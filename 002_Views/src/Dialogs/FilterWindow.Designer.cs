using System.Collections.Generic;
using System.Windows.Controls;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    internal sealed partial class FilterWindow
    {
        private void PopulateComboBoxes()
        {
            this.ComboBox5.Items.Clear();
            this.ComboBox5.Items.Add(string.Empty);
            this.ComboBox5.Items.Add(MainWindow3.getString(StringTable.Get(251914120)));
            this.ComboBox5.Items.Add(MainWindow3.getString(StringTable.Get(251796734)));
            this.ComboBox5.Items.Add(MainWindow3.getString(StringTable.Get(251796659)));
            this.ComboBox5.Items.Add(MainWindow3.getString(StringTable.Get(251794285)));

            this.ComboBox6.Items.Clear();
            this.ComboBox6.Items.Add(string.Empty);
            this.ComboBox6.Items.Add(MainWindow3.getString(StringTable.Get(251896620)));
            this.ComboBox6.Items.Add(MainWindow3.getString(StringTable.Get(251896807)));
            this.ComboBox6.Items.Add(MainWindow3.getString(StringTable.Get(251896741)));

            this.ComboBox8.Items.Clear();
            this.ComboBox8.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Null, string.Empty));
            this.ComboBox8.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Indispensable, MainWindow3.getString(StringTable.Get(251896419))));
            this.ComboBox8.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.FirstTeam, MainWindow3.getString(StringTable.Get(251896360))));
            this.ComboBox8.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.SquadRotation, MainWindow3.getString(StringTable.Get(251896553))));
            this.ComboBox8.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Backup, MainWindow3.getString(StringTable.Get(251896494))));
            this.ComboBox8.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.HotProspect, MainWindow3.getString(StringTable.Get(251896172))));
            this.ComboBox8.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.DecentYoung, MainWindow3.getString(StringTable.Get(251896111))));
            this.ComboBox8.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.NotNeeded, MainWindow3.getString(StringTable.Get(251896306))));
            this.ComboBox8.DisplayMemberPath = StringTable.Get(251885261);
            this.ComboBox8.SelectedValuePath = StringTable.Get(251904995);

            this.ComboBox7.Items.Clear();
            this.ComboBox7.Items.Add(string.Empty);
            this.ComboBox7.Items.Add(MainWindow3.getString(StringTable.Get(251794438)));
            this.ComboBox7.Items.Add(MainWindow3.getString(StringTable.Get(251794628)));

            this.ComboBox5.SelectedIndex = 0;
            this.ComboBox6.SelectedIndex = 0;
            this.ComboBox7.SelectedIndex = 0;

            this.ComboBox10.Items.Clear();
            this.ComboBox10.Items.Add(string.Empty);
            this.ComboBox10.Items.Add(MainWindow3.getString(StringTable.Get(251913848)));
            this.ComboBox10.Items.Add(MainWindow3.getString(StringTable.Get(251796734)));
            this.ComboBox10.Items.Add(MainWindow3.getString(StringTable.Get(251796659)));
            this.ComboBox10.Items.Add(MainWindow3.getString(StringTable.Get(251794285)));

            this.ComboBox11.Items.Clear();
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.AstManager, string.Empty));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.AstManager, MainWindow3.getString(StringTable.Get(251794561))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.Chairman, MainWindow3.getString(StringTable.Get(251792236))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.Coach, MainWindow3.getString(StringTable.Get(251792213))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.Director, MainWindow3.getString(StringTable.Get(251792187))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.DirectorOfFootball, MainWindow3.getString(StringTable.Get(251792356))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.FirstTeamCoach, MainWindow3.getString(StringTable.Get(251792343))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.FitnessCoach, MainWindow3.getString(StringTable.Get(251792262))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.Free, MainWindow3.getString(StringTable.Get(251791987))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.GeneralManager, MainWindow3.getString(StringTable.Get(251791960))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.GKCoach, MainWindow3.getString(StringTable.Get(251791879))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.Manager, MainWindow3.getString(StringTable.Get(251815703))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.ManagingDirector, MainWindow3.getString(StringTable.Get(251792111))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.Physio, MainWindow3.getString(StringTable.Get(251792032))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.Scout, MainWindow3.getString(StringTable.Get(251792007))));
            this.ComboBox11.Items.Add(new KeyValuePair<JobType, string>(JobType.YouthCoach, MainWindow3.getString(StringTable.Get(251791725))));
            this.ComboBox11.DisplayMemberPath = StringTable.Get(251885261);
            this.ComboBox11.SelectedValuePath = StringTable.Get(251904995);
            this.ComboBox11.SelectedIndex = 0;
            this.ComboBox10.SelectedIndex = 0;
        }

        private void ResetLayout()
        {

        }

        private void ResetState()
        {

        }
    }
}
