/*
 * Fills the search window's contract, transfer and staff filter combo boxes with their choices,
 * and provides two timing methods with empty bodies. Each combo is cleared and then refilled, so
 * the fill can run again without stacking up duplicate entries. Every list starts with a blank
 * item at index 0, and its display text comes from mainFrm.getString lookups by key. Team status
 * and staff job type hold KeyValuePair items, so SelectedValue gives the enum while the box shows
 * the text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    internal partial class wnd_serach : Window
    {
        /// <summary>
        /// Rebuilds the player and staff filter lists. The order of the Add calls fixes each item's
        /// index: in cmbContract, index 0 is blank, 1 is the six-month text and 4 is the three-year
        /// text.
        /// </summary>
        private void fillContractTabCombos()
        {
            // Clearing first keeps repeated calls from appending a second copy of each list.
            cmbContract.Items.Clear();
            // Blank first entry, which the SelectedIndex = 0 assignment further down selects.
            cmbContract.Items.Add(string.Empty);
            cmbContract.Items.Add(mainFrm.getString("_global_6m"));
            cmbContract.Items.Add(mainFrm.getString("_global_1y"));
            cmbContract.Items.Add(mainFrm.getString("_global_2y"));
            cmbContract.Items.Add(mainFrm.getString("_global_3y"));
            cmbContractType.Items.Clear();
            cmbContractType.Items.Add(string.Empty);
            cmbContractType.Items.Add(mainFrm.getString("_global_fulltime"));
            cmbContractType.Items.Add(mainFrm.getString("_global_parttime"));
            cmbContractType.Items.Add(mainFrm.getString("_global_youth"));
            cmbTeamStatus.Items.Clear();
            // TeamStatus.Null pairs with empty text, giving this list a blank first entry whose
            // SelectedValue is still a TeamStatus.
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Null, string.Empty));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Indispensable,
                mainFrm.getString("_global_indispensable")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.FirstTeam,
                mainFrm.getString("_global_first")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.SquadRotation,
                mainFrm.getString("_global_rotation")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Backup,
                mainFrm.getString("_global_backup")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.HotProspect,
                mainFrm.getString("_global_prospect")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.DecentYoung,
                mainFrm.getString("_global_youngsters")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.NotNeeded,
                mainFrm.getString("_global_notneeded")));
            // DisplayMemberPath shows each pair's Value text, and SelectedValuePath makes
            // SelectedValue return the Key enum rather than the whole pair.
            cmbTeamStatus.DisplayMemberPath = "Value";
            cmbTeamStatus.SelectedValuePath = "Key";


            cmbTransferStatus.Items.Clear();
            cmbTransferStatus.Items.Add(string.Empty);
            cmbTransferStatus.Items.Add(mainFrm.getString("_local_to_be_sold"));
            cmbTransferStatus.Items.Add(mainFrm.getString("_local_to_be_loaned"));
            // Only these three plain-string lists are reset to their blank entry here.
            // cmbTeamStatus gets no SelectedIndex, so after its Clear it has no selection until
            // other code sets one.
            cmbContract.SelectedIndex = 0;
            cmbContractType.SelectedIndex = 0;
            cmbTransferStatus.SelectedIndex = 0;

            // Staff
            cmbStaffContract.Items.Clear();
            // Same five length entries as cmbContract, in the same order, so indexes match between
            // the player and staff contract lists.
            cmbStaffContract.Items.Add(string.Empty);
            cmbStaffContract.Items.Add(mainFrm.getString("_global_6m"));
            cmbStaffContract.Items.Add(mainFrm.getString("_global_1y"));
            cmbStaffContract.Items.Add(mainFrm.getString("_global_2y"));
            cmbStaffContract.Items.Add(mainFrm.getString("_global_3y"));
            cmbStaffJobType.Items.Clear();
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.AstManager, String.Empty));
            // Job entries follow the enum-keyed pattern of cmbTeamStatus. Their text comes from
            // _local_job_ keys, except Manager, which uses _global_manager.
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.AstManager,
                mainFrm.getString("_local_job_AstCoach")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Chairman,
                mainFrm.getString("_local_job_Chairman")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Coach,
                mainFrm.getString("_local_job_Coach")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Director,
                mainFrm.getString("_local_job_Director")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.DirectorOfFootball,
                mainFrm.getString("_local_job_DirectorOfFootball")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.FirstTeamCoach,
                mainFrm.getString("_local_job_FirstTeamCoach")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.FitnessCoach,
                mainFrm.getString("_local_job_FitnessCoach")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Free,
                mainFrm.getString("_local_job_Free")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.GeneralManager,
                mainFrm.getString("_local_job_GeneralManager")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.GKCoach,
                mainFrm.getString("_local_job_GKCoach")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Manager,
                mainFrm.getString("_global_manager")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.ManagingDirector,
                mainFrm.getString("_local_job_ManagingDirector")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Physio,
                mainFrm.getString("_local_job_Physio")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Scout,
                mainFrm.getString("_local_job_Scout")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.YouthCoach,
                mainFrm.getString("_local_job_YouthCoach")));

            cmbStaffJobType.DisplayMemberPath = "Value";
            cmbStaffJobType.SelectedValuePath = "Key";

            // Selects the first entry in each staff list; for the job list that is the item with
            // empty display text.
            cmbStaffJobType.SelectedIndex = 0;
            cmbStaffContract.SelectedIndex = 0;
        }

        /// <summary>
        /// The body is empty, so calling it has no effect.
        /// </summary>
        private void startAnalyticsTiming()
        {

        }

        /// <summary>
        /// Also empty. It pairs by name with startAnalyticsTiming but does no work.
        /// </summary>
        private void stopAnalyticsTiming()
        {

        }
    }

}
