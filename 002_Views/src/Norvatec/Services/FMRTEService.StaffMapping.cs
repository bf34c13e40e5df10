using FMRTE_Framework.GameObjects;
using System;
using System.ServiceModel;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Maps an staff to a service staff
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted staff.</returns>
        private ServiceStaff MapStaff(Staff staff)
        {
            // Create the service object
            ServiceStaff cstaff = new ServiceStaff();

            #region Mapping
            cstaff.Id = staff.ID;
            // Nationality is the nation's name, while NationalityCode is its short name.
            cstaff.Nationality = staff.Nation.ToString();
            cstaff.Name = staff.FirstName;
            cstaff.Surname = staff.LastName;
            cstaff.IsManager = staff.Job == JobType.Manager;
            cstaff.IsTrainer = staff.Job == JobType.Coach;
            // ContractType stays null when the staff has no contract, and Contract is read only
            // when HasContract is true.
            cstaff.ContractType = staff.HasContract ? staff.Contract.JobType.ToString() : null;
            // Team and Nation are read without a null check, so every staff passed in must have
            // both set or the mapping throws.
            cstaff.TeamID = staff.Team.ID;
            cstaff.TeamName = staff.Team.ToString();
            cstaff.NationalityCode = staff.Nation.ShortName;
            // ToShortDateString formats with the current thread culture, so the same birth date
            // can come out as a different string depending on where the service runs.
            cstaff.DateOfBirth = staff.DateOfBirth.ToShortDateString();
            cstaff.PersonReputation = MapReputation(staff);
            cstaff.Personality = MapPersonality(staff);
            // The game's staff mental attributes are exposed under the name ManagerRoleAttributes.
            cstaff.ManagerRoleAttributes = MapRoleAttributes(staff);
            cstaff.Coaching = MapCoachingAttributes(staff);
            cstaff.ChairmanAttributes = MapChairmanAttributes(staff);
            // Contract is null for a staff without a contract, matching the null ContractType
            // above, so callers must check for null before reading either.
            cstaff.Contract = staff.HasContract ? GetNewServiceContract(staff.Contract) : null;
            return cstaff;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service person personality
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted person personality.</returns>
        private ServicePersonPersonality MapPersonality(Staff staff)
        {
            // Create the service object
            ServicePersonPersonality cspers = new ServicePersonPersonality();

            #region Mapping
            // Every field here reads through staff.StaffPersonality.
            cspers.Adaptability = staff.StaffPersonality.Adaptability;
            cspers.Ambition = staff.StaffPersonality.Ambition;
            cspers.Loyalty = staff.StaffPersonality.Loyalty;
            cspers.Pressure = staff.StaffPersonality.Pressure;
            cspers.Professional = staff.StaffPersonality.Professional;
            cspers.Sportsmanship = staff.StaffPersonality.Sportsmanship;
            cspers.Temperament = staff.StaffPersonality.Temperament;
            cspers.Controversy = staff.StaffPersonality.Controversy;
            return cspers;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service person reputation
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted person reputation.</returns>
        private ServicePersonReputation MapReputation(Staff staff)
        {
            // Create the service object
            ServicePersonReputation cprep = new ServicePersonReputation();

            #region Mapping
            // The reputations sit directly on the staff, not on a sub-object, so no null check on
            // a child is needed here.
            cprep.CurrentReputation = staff.CurrentReputation;
            cprep.HomeReputation = staff.HomeReputation;
            cprep.WorldReputation = staff.WorldReputation;
            return cprep;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service staff role attributes
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted staff role attributes.</returns>
        private ServiceStaffRoleAttributes MapRoleAttributes(Staff staff)
        {
            // Create the service object
            ServiceStaffRoleAttributes cstaffrolatt = new ServiceStaffRoleAttributes();

            #region Mapping
            cstaffrolatt.Adapting = staff.StaffMentalAttributes.Adaptability;
            cstaffrolatt.Determination = staff.StaffMentalAttributes.Determination;
            cstaffrolatt.Judging_Player_Potential = staff.StaffMentalAttributes.JudgingPlayerPotential;
            cstaffrolatt.Judging_Player_Ability = staff.StaffMentalAttributes.JudgingPlayerAbility;
            cstaffrolatt.Knowledge_of_Game = staff.StaffMentalAttributes.TacticalKnowledge;
            cstaffrolatt.Man_Management = staff.CoachingAttributes.ManManagement;
            return cstaffrolatt;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service staff coaching attributes
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted staff coaching attributes.</returns>
        private ServiceStaffCoachingAttributes MapCoachingAttributes(Staff staff)
        {
            // Create the service object
            ServiceStaffCoachingAttributes csca = new ServiceStaffCoachingAttributes();

            #region Mapping
            csca.Attacking = staff.CoachingAttributes.Attacking;
            csca.Defending = staff.CoachingAttributes.Defending;
            csca.Fitness = staff.CoachingAttributes.Fitness;
            csca.Goalkeeping = staff.CoachingAttributes.Goalkeepers;
            csca.Mental = staff.CoachingAttributes.Mental;
            csca.Tactical = staff.CoachingAttributes.Tactical;
            csca.Technical = staff.CoachingAttributes.Technical;
            csca.Working_with_Youngsters = staff.CoachingAttributes.WorkingWithYoungsters;
            return csca;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service staff chairman attributes
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted staff chairman attributes.</returns>
        private ServiceStaffChairmanAttributes MapChairmanAttributes(Staff staff)
        {
            // Create the service object
            ServiceStaffChairmanAttributes cschaatt = new ServiceStaffChairmanAttributes();

            #region Mapping
            cschaatt.Business = staff.ChairmanAttributes.Business;
            cschaatt.Interference = staff.ChairmanAttributes.Interference;
            cschaatt.Patience = staff.ChairmanAttributes.Patience;
            cschaatt.Resources = staff.ChairmanAttributes.Resources;
            return cschaatt;
            #endregion
        }
    }
}
