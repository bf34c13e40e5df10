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
            ServiceStaff serviceStaff = new ServiceStaff();

            #region Mapping
            serviceStaff.Id = staff.ID;
            // Nationality is the nation's name, while NationalityCode is its short name.
            serviceStaff.Nationality = staff.Nation.ToString();
            serviceStaff.Name = staff.FirstName;
            serviceStaff.Surname = staff.LastName;
            serviceStaff.IsManager = staff.Job == JobType.Manager;
            serviceStaff.IsTrainer = staff.Job == JobType.Coach;
            // ContractType stays null when the staff has no contract, and Contract is read only
            // when HasContract is true.
            serviceStaff.ContractType = staff.HasContract ? staff.Contract.JobType.ToString() : null;
            // Team and Nation are read without a null check, so every staff passed in must have
            // both set or the mapping throws.
            serviceStaff.TeamID = staff.Team.ID;
            serviceStaff.TeamName = staff.Team.ToString();
            serviceStaff.NationalityCode = staff.Nation.ShortName;
            // ToShortDateString formats with the current thread culture, so the same birth date
            // can come out as a different string depending on where the service runs.
            serviceStaff.DateOfBirth = staff.DateOfBirth.ToShortDateString();
            serviceStaff.PersonReputation = MapReputation(staff);
            serviceStaff.Personality = MapPersonality(staff);
            // The game's staff mental attributes are exposed under the name ManagerRoleAttributes.
            serviceStaff.ManagerRoleAttributes = MapRoleAttributes(staff);
            serviceStaff.Coaching = MapCoachingAttributes(staff);
            serviceStaff.ChairmanAttributes = MapChairmanAttributes(staff);
            // Contract is null for a staff without a contract, matching the null ContractType
            // above, so callers must check for null before reading either.
            serviceStaff.Contract = staff.HasContract ? GetNewServiceContract(staff.Contract) : null;
            return serviceStaff;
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
            ServicePersonPersonality servicePersonality = new ServicePersonPersonality();

            #region Mapping
            // Every field here reads through staff.StaffPersonality.
            servicePersonality.Adaptability = staff.StaffPersonality.Adaptability;
            servicePersonality.Ambition = staff.StaffPersonality.Ambition;
            servicePersonality.Loyalty = staff.StaffPersonality.Loyalty;
            servicePersonality.Pressure = staff.StaffPersonality.Pressure;
            servicePersonality.Professional = staff.StaffPersonality.Professional;
            servicePersonality.Sportsmanship = staff.StaffPersonality.Sportsmanship;
            servicePersonality.Temperament = staff.StaffPersonality.Temperament;
            servicePersonality.Controversy = staff.StaffPersonality.Controversy;
            return servicePersonality;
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
            ServicePersonReputation serviceReputation = new ServicePersonReputation();

            #region Mapping
            // The reputations sit directly on the staff, not on a sub-object, so no null check on
            // a child is needed here.
            serviceReputation.CurrentReputation = staff.CurrentReputation;
            serviceReputation.HomeReputation = staff.HomeReputation;
            serviceReputation.WorldReputation = staff.WorldReputation;
            return serviceReputation;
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
            ServiceStaffRoleAttributes serviceRoleAttributes = new ServiceStaffRoleAttributes();

            #region Mapping
            serviceRoleAttributes.Adapting = staff.StaffMentalAttributes.Adaptability;
            serviceRoleAttributes.Determination = staff.StaffMentalAttributes.Determination;
            serviceRoleAttributes.Judging_Player_Potential = staff.StaffMentalAttributes.JudgingPlayerPotential;
            serviceRoleAttributes.Judging_Player_Ability = staff.StaffMentalAttributes.JudgingPlayerAbility;
            serviceRoleAttributes.Knowledge_of_Game = staff.StaffMentalAttributes.TacticalKnowledge;
            serviceRoleAttributes.Man_Management = staff.CoachingAttributes.ManManagement;
            return serviceRoleAttributes;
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
            ServiceStaffCoachingAttributes serviceCoachingAttributes = new ServiceStaffCoachingAttributes();

            #region Mapping
            serviceCoachingAttributes.Attacking = staff.CoachingAttributes.Attacking;
            serviceCoachingAttributes.Defending = staff.CoachingAttributes.Defending;
            serviceCoachingAttributes.Fitness = staff.CoachingAttributes.Fitness;
            serviceCoachingAttributes.Goalkeeping = staff.CoachingAttributes.Goalkeepers;
            serviceCoachingAttributes.Mental = staff.CoachingAttributes.Mental;
            serviceCoachingAttributes.Tactical = staff.CoachingAttributes.Tactical;
            serviceCoachingAttributes.Technical = staff.CoachingAttributes.Technical;
            serviceCoachingAttributes.Working_with_Youngsters = staff.CoachingAttributes.WorkingWithYoungsters;
            return serviceCoachingAttributes;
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
            ServiceStaffChairmanAttributes serviceChairmanAttributes = new ServiceStaffChairmanAttributes();

            #region Mapping
            serviceChairmanAttributes.Business = staff.ChairmanAttributes.Business;
            serviceChairmanAttributes.Interference = staff.ChairmanAttributes.Interference;
            serviceChairmanAttributes.Patience = staff.ChairmanAttributes.Patience;
            serviceChairmanAttributes.Resources = staff.ChairmanAttributes.Resources;
            return serviceChairmanAttributes;
            #endregion
        }
    }
}
